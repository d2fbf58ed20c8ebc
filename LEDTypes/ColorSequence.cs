/*
 * The order in which the module takes the colour planes of a picture. The names are language keys.
 */
namespace LEDTypes
{
    public enum ColorSequence
    {
        RGB = 0,
        RBG = 1,
        GRB = 2,
        GBR = 3,
        BRG = 4,
        BGR = 5
    }
}
