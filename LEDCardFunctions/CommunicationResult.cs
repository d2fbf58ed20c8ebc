/*
 * The result of one card exchange: how it ended and what came back.
 */
namespace LEDCardFunctions
{
    public class CommunicationResult
    {
        public LedCommunicationResult Result { get; set; }
        public CommunicationResultData ResultData { get; set; }
    }
}
