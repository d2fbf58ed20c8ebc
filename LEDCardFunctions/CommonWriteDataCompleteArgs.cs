/*
 * Completion of a write of one command (network settings, brightness).
 */
namespace LEDCardFunctions
{
    public class CommonWriteDataCompleteArgs
    {
        public CommunicationResult WriteDataResult { get; set; }
    }
}
