/*
 * Declares a contract only, with no behaviour; implementers supply paired bitmaps and drawing
 * surfaces, plus a start method.
 */
namespace LEDPreview
{
    using LEDCommon;
    using System.Drawing;

    public interface IPreview
    {
        Graphics ForeG { get; set; }
        //绘制图像
        Bitmap ForePic { get; set; }
        Graphics BG { get; set; }
        /// <summary>
        /// Only this property has no setter, so callers of the interface can read the effect but
        /// not replace it.
        /// </summary>
        Effect Effect { get; }
        Bitmap BgPic { get; set; }
        //指定当前的Preview类型
        PreviewType PvType { get; set; }
        Rectangle Rect { get; set; }
        bool Running { get; set; }
        SyncEvents SyncEvent { get; set; }

        void Start();
    }
}
