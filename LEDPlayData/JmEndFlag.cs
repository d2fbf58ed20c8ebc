/*
 * How an item of a show ends: by the clock (borders, clocks, calendars, readings run as long as
 * the show) or once it has played its frames (text, animation, background).
 */
namespace LEDPlayData
{
    public enum JmEndFlag
    {
        DateTime = 0,
        PlayOver = 1
    }
}
