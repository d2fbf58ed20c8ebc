/*
 * Declares the delegates and small interfaces shared by display entities; several of the
 * interfaces are internal to the assembly. Callers can hold entities through these contracts, so a
 * partition such as Zone_Lunar takes part by implementing, for example, ILanguage,
 * IGetPropertyPageIndex, IPackFile and IPartitionAfterDeserialize.
 */
namespace LEDEntity
{
    using LEDEffect;
    using LEDTools;
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    public delegate bool CreateBorderQueryDelegate();

    /// <summary>
    /// 带特效的
    /// </summary>
    public interface IAnimationable
    {
        void GenerateAnimation();
        void Relocate(LEDCommon.Func<string, SwfMovie> getMovieFunc);
    }

    public interface IBmpNavigation
    {
        int BmpFrameIndex { get; set; }
        int GetFrameCount();
        void ShowPrevFrame();
        void ShowNextFrame();
        void ShowFirstFrame();
        void ShowLastFrame();
    }

    /// <summary>
    /// 改变颜色
    /// </summary>
    internal interface IChangeColor
    {
        void ChangeColor(LEDCommon.ScreenColorType color);
    }
    /// <summary>
    /// 改变名称
    /// </summary>
    public interface IChangeName
    {
        void ChangeName(LEDCommon.Func<string, string> getNameFunc);
    }
    /// <summary>
    /// 改变大小
    /// </summary>
    internal interface IChangeSize
    {
        void ChangeSize(Size sz);
    }
    /// <summary>
    /// 带分辨率信息的过滤接口
    /// </summary>
    internal interface ICounting
    {
        int Number { get; set; }
    }

    public interface IFullPreview
    {
        IEnumerable<FullPreviewData> GetFullPreviewData();
    }
    /// <summary>
    /// 把配置文件中属性栏页面的序号和属性接口联系起来
    /// </summary>
    public interface IGetPropertyPageIndex
    {
        /// <summary>
        /// Zone_Lunar answers 8 here.
        /// </summary>
        int GetPropertyPageIndex();
    }

    public interface IIntersectsWith
    {
        /// <summary>
        /// Zone_Lunar reports Layer.Lowest through this property.
        /// </summary>
        LEDTypes.Layer ShowLayer { get; }
        Rectangle Rect { get; }
        bool IntersectsWith(IIntersectsWith iIntersect);
    }

    public interface ILanguage
    {
        void ChangeLanguage();
    }

    public interface IPackFile
    {
        void PackFile(System.IO.Stream destStream);
        void UnPackFile(System.IO.Stream sourceStream);
    }

    public interface IPartitionAfterDeserialize
    {
        /// <summary>
        /// Called on an object restored from a stream to rebuild the parts that were not
        /// serialized. Zone_Lunar creates its picture box from dragLimitInfo, takes its callback
        /// from index 6 of posAndSizeProcs and binds deleteKeyProc last.
        /// </summary>
        void AfterDeserialize(System.Windows.Forms.TreeNode treeNode, DragInfo dragLimitInfo,
            UpdatePartitionPosAndSizeToTextBoxDelegate[] posAndSizeProcs, UpdateNavigationCtrlDelegate updateNavigation,
            System.Windows.Forms.KeyEventHandler deleteKeyProc);
    }

    /// <summary>
    /// 负责对象接收、更新等操作的接口
    /// </summary>
    public interface IReceiveObj
    {
        void ReceiveObj(object obj);
        void ChangeColor();
        void UpdateObjParamToControls();
    }

    /// <summary>
    /// 带选择信息的过滤接口
    /// </summary>
    internal interface ISelect
    {
        bool Selected { get; set; }
    }
    /// <summary>
    /// 带序号的过滤接口
    /// </summary>
    public interface ISubitemCounting
    {
        int GetNextItemNum();
        void MakeNumUsed(int itemNum);
        void RecoverItemNum(int itemNum);
    }
}
