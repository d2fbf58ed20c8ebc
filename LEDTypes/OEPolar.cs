/*
 * Polarity of the module's output-enable line. The names are language keys.
 */
namespace LEDTypes
{
    public enum OEPolar
    {
        OEPositive = 0,
        OENegative = 1
    }
}
