/*
 * How many rows an area lays its items on. Alone, SingleLine and Line1 are one value under the
 * names different parts use.
 */
namespace LEDCommon
{
    public enum LineMode
    {
        Alone = 0,
        SingleLine = 0,
        Line1 = 0,
        Line2 = 1,
        Line3 = 2
    }
}
