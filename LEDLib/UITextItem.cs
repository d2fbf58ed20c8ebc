/*
 * One text of a UI item in one language; ImageCellEffectItem holds a set of them.
 */
namespace LEDLib
{
    public class UITextItem
    {
    }
}
