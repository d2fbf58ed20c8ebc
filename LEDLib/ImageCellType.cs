/*
 * The cell a drawn background repeats: a horizontal line, a point or a rectangle.
 */
namespace LEDLib
{
    public enum ImageCellType
    {
        HLine,
        Point,
        Rectangle
    }
}
