/*
 * Defines the shared vocabulary for screen content: content item kinds, page repeat modes, a
 * position-and-size rectangle, screen edit states and weather forecast field names, plus callback
 * signatures through which editing code reports selection, renumbering, navigation refreshes and
 * new rectangle values.
 */
using System;

namespace LEDEntity
{
    ///<summary>
    ///屏幕、分区中的节目单元类型（字幕、图片、表格等）
    ///</summary>
    [Serializable]
    public enum ImgTxtItemType
    {
        ///<summary>
        ///文字
        ///</summary>
        Text,
        ///<summary>
        ///图片
        ///</summary>
        Bmp,
        ///<summary>
        ///表格
        ///</summary>
        Grid,
        ///<summary>
        ///彩色字体       
        ///</summary>
        ColorfulWord,
        ///<summary>
        ///swf动画字幕
        ///</summary>
        SwfText
    }

    ///<summary>
    //内容选择变化时发生的事件
    ///</summary>
    public delegate bool IsSelectedDelegate();

    ///<summary>
    ///页面的播放方式
    ///按次数播放
    ///无限次播放
    ///</summary>
    public enum PlayCountMode
    {
        /// <summary>
        /// With no explicit values, EndlessPlay is 0 and PlayByCount is 1, so a default-initialised
        /// PlayCountMode means endless play.
        /// </summary>
        EndlessPlay,
        PlayByCount
    }

    ///<summary>
    ///修改分区序号时发生的事件
    ///</summary>
    public delegate void RecoverItemNumDelegate(int itemNum);

    ///<summary>
    ///修改节目编号时发生的事件
    ///</summary>
    public delegate void RecoverPartitionNumDelegate(Partition par);

    ///<summary>
    ///位置与大小结构体
    ///</summary>
    [Serializable]
    public struct S_PosAndSize
    {
        /// <summary>
        /// As a struct, S_PosAndSize is copied on assignment, so changing a copy leaves the
        /// original untouched; all four fields start at 0.
        /// </summary>
        public int x;
        public int y;
        public int width;
        public int height;
    }

    ///<summary>
    ///当前屏幕状态：
    ///原始
    ///修改
    ///新建
    ///</summary>
    public enum ScreenState
    {
        /// <summary>
        /// Orgin is 0, so a default ScreenState value means the original state.
        /// </summary>
        Orgin,
        Modified,
        New
    }

    ///<summary>
    ///刷新屏幕导航栏的委托
    ///</summary>
    public delegate void UpdateNavigationCtrlDelegate(Object sender);

    ///<summary>
    ///刷新XTextBox的委托
    ///</summary>
    public delegate void UpdatePartitionPosAndSizeToTextBoxDelegate(int x, int y, int width, int height);

    ///<summary>
    ///Web服务返回XML字符串类型枚举
    ///WebXmlWeatherType.xxx表示天气预报标签中，前者的兄弟标签，如
    ///weatherXML.Root.Element("City").NextNode.ToString()即可返回
    ///<City>江门</City>
    ///</summary>
    public enum WebXmlWeatherType
    {
        /// <summary>
        /// Values run from 0 in declaration order, so inserting a member renumbers every member
        /// after it.
        /// </summary>
        Province,
        City,
        CityCode,
        CityPictureName,
        LastRefreshTime,
        Temperature,
        Weather,
        Wind,
        TrendStart,
        TrendEnd,
        WeatherDetail,
        Indexs,
        //第二天 
        NextDayTemperature,
        NextDayWeather,
        NextDayWind,
        NextDayTrendStart,
        NextDayTrendEnd,
        //第三天 
        ThirdDayTemperature,
        ThirdDayWeather,
        ThirdDayWind,
        ThirdDayTrendStart,
        ThirdDayTrendEnd,
        CityIntroduction
    }
}
