/*
 * Completion of a write made of several commands (firmware update, show sending): one result a
 * command, in the order sent; the package command's entry is its last package's.
 */
using System.Collections.Generic;

namespace LEDCardFunctions
{
    public class CommonGroupWriteDataCompleteArgs
    {
        public IEnumerable<CmdCommResult> WriteDataResultList { get; set; }
    }
}
