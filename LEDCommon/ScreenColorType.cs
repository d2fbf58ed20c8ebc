/*
 * The colours a screen's LEDs have. The values ascend with the colour count, because a border or
 * area whose colour count exceeds the screen's is switched off. The names are language keys.
 */
namespace LEDCommon
{
    public enum ScreenColorType
    {
        R = 1,
        RG = 2,
        RGB = 3
    }
}
