/*
 * The mark a clock face draws at an hour or minute: a dot, a bar, an Arabic or a Roman numeral.
 * The values are those of Zone_Watch's TypeIs* constants.
 */
namespace LEDCommon
{
    public enum DialPointType
    {
        PointDial = 0,
        RectDial = 1,
        NumberDial = 2,
        RomanDial = 3
    }
}
