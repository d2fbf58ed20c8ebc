/*
 * What a card exchange gives back: a message key for the user and the raw reply payload (status
 * byte first), empty when no reply came.
 */
namespace LEDCardFunctions
{
    public class CommunicationResultData
    {
        public string Text { get; set; }
        public byte[] Data { get; set; }
    }
}
