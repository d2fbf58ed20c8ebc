/*
 * How a border strip moves round its rectangle, in the order the border pages list them; the
 * names are language keys.
 */
namespace LEDCommon
{
    public enum BorderEffect
    {
        Static = 0,
        Clockwise,
        Anticlockwise,
        Flash,
        ClockwiseFlash,
        AnticlockwiseFlash
    }
}
