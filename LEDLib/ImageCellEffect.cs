/*
 * An extra effect laid over a cell animation; None leaves the cells as drawn.
 */
namespace LEDLib
{
    public enum ImageCellEffect
    {
        None
    }
}
