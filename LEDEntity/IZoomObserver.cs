/*
 * Observer contract whose parameterless Zoom call passes no zoom value.
 */
namespace LEDEntity
{
    ///<summary>
    ///缩放观察者接口
    ///</summary>
    public interface IZoomObserver
    {
        void Zoom();
    }
}
