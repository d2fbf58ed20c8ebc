/*
 * The commands of the card protocol, by their code in a frame's command byte (CardFrame). A reply
 * carries the same code with CardFrame.ReplyFlag set.
 */
namespace LEDCardFunctions
{
    public enum CommunicationOrderTypes : byte
    {
        Hello = 0x01,
        AdjustTime = 0x02,
        SetConfiguration = 0x03,
        SetDisplay = 0x04,
        SetPeriodPower = 0x05,
        SetPeriodBrightness = 0x06,
        SetBrightness = 0x07,
        SetEthernet = 0x08,
        ReadEthernet = 0x09,
        BeginSendProgram = 0x10,
        SendProgramData = 0x11,
        EndSendProgram = 0x12,
        BeginUpdateCode = 0x20,
        SendCodeData = 0x21
    }
}
