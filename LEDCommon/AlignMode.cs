/*
 * Horizontal alignment of an area's text. Center, HCenter and Middle are one value under the
 * names different parts use.
 */
namespace LEDCommon
{
    public enum AlignMode
    {
        Left = 0,
        Center = 1,
        HCenter = 1,
        Middle = 1,
        Right = 2
    }
}
