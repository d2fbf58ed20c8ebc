/*
 * One command sent to the card with its result, and for a read the value parsed from the reply.
 */
namespace LEDCardFunctions
{
    public class CmdCommResult
    {
        public CommunicationOrderTypes Cmd { get; set; }
        public CommunicationResult CommResult { get; set; }
        public object ParsedData { get; set; }
    }
}
