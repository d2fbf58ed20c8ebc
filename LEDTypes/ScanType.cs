/*
 * A module's scan: how many rows share one driver (ScanNumber, shown as "1/N S") and the language
 * key describing the module type.
 */
using System;

namespace LEDTypes
{
    [Serializable]
    public struct ScanType
    {
        public int ScanNumber;
        public string Infomation;
    }
}
