/*
 * The property page of an area kind, which is also its picture in the tree.
 */
namespace LEDTypes
{
    public enum PropertyPageIndex
    {
        Animation = 4,
        Background = 5
    }
}
