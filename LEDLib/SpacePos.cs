/*
 * The side of a picture that AddSpace widens.
 */
namespace LEDLib
{
    public enum SpacePos
    {
        Left,
        Right
    }
}
