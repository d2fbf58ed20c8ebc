/*
 * Constants that tag serialized play data: a three-byte Header that marks it, one flag byte per
 * kind of content, and the size in bytes of the frame length field.
 */
namespace LEDPlayData
{
    /// <summary>
    /// Unlike const, static readonly fields are read at run time, so other assemblies see changed
    /// values without being rebuilt.
    /// </summary>
    public static class LedPlayDataContants
    {
        #region 静态成员变量

        #region 序列化

        /// <summary>
        /// 播放数据头，用于协议打包协商、视图生成协商
        /// </summary>
        public static readonly byte[] Header = { 0xBB, 0xCC, 0xDD };

        #endregion

        #region 视图语言时空

        /// <summary>
        /// 编辑信息栏程序标记
        /// </summary>
        public static readonly byte ProgramFlag = 0x00;

        /// <summary>
        /// 分区图片边框父类标记
        /// </summary>
        public static readonly byte ProgramBorderFlag = 0x01;

        /// <summary>
        /// 图文混排信息栏程序标记
        /// </summary>
        public static readonly byte ImageTextFlag = 0x02;

        /// <summary>
        /// 日期标记
        /// </summary>
        public static readonly byte DateTimeFlag = 0x05;

        /// <summary>
        /// 计时标记
        /// </summary>
        public static readonly byte WatchFlag = 0x06;

        /// <summary>
        /// 农历标记
        /// </summary>
        public static readonly byte LunarFlag = 0x07;

        /// <summary>
        /// No other flag in this class shares 0x08, so it tells this content apart from the rest.
        /// </summary>
        public static readonly byte TimingFlag = 0x08;

        /// <summary>
        /// 温湿度标记
        /// </summary>
        public static readonly byte HumitureFlag = 0x0A;

        /// <summary>
        /// 分区边框部分父类标记
        /// </summary>
        public static readonly byte PartitionBorderFlag = 0x0B;

        /// <summary>
        /// 背景部分父类标记
        /// </summary>
        public static readonly byte BackgroundFlag = 0x0C;

        /// <summary>
        /// 协议长度字段长度
        /// </summary>
        public static readonly int LenOfFrameSize = 2;

        #endregion
        #endregion
    }
}
