/*
 * Completion of a read from the card; Data.ParsedData holds the value read when it succeeded.
 */
namespace LEDCardFunctions
{
    public class CommonReadDataCompleteArgs
    {
        public CmdCommResult Data { get; set; }
    }
}
