/*
 * Polarity of the module's data line: whether a lit LED takes a 1 or a 0 bit. The names are language keys.
 */
namespace LEDTypes
{
    public enum DataPolar
    {
        DataPositive = 0,
        DataNegative = 1
    }
}
