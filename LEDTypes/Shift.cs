/*
 * The clock edge on which the module shifts data in. The names are language keys.
 */
namespace LEDTypes
{
    public enum Shift
    {
        ShiftRise = 0,
        ShiftFall = 1
    }
}
