/*
 * The direction of a clock's time difference from the computer's clock: index 0 of the jet lag
 * combo box is ahead, index 1 behind.
 */
namespace LEDCommon
{
    public enum JetLag
    {
        Positive = 0,
        Negative = 1
    }
}
