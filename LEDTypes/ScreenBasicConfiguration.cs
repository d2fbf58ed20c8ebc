/*
 * A screen's basic settings: its card address, size, colours and gray levels, and the network
 * addresses last read from or written to its card.
 */
using System;
using LEDCommon;

namespace LEDTypes
{
    [Serializable]
    public class ScreenBasicConfiguration
    {
        public int ScreenAddress { get; set; } = 1;
        public int ScreenWidth { get; set; } = 64;
        public int ScreenHeight { get; set; } = 32;
        public ScreenColorType ScreenColor { get; set; } = ScreenColorType.R;
        /// <summary>
        /// Gray levels of each colour: 1 (on or off), 4, 8, 16, ... 256. The picture data holds
        /// one bit plane per gray bit (LedPlayDataHelper.GetGrayLevelBits).
        /// </summary>
        public int ScreenGray { get; set; } = 1;
        public string ScreenIP { get; set; } = string.Empty;
        public string ScreenNetMask { get; set; } = string.Empty;
        public string ScreenGateWay { get; set; } = string.Empty;
        public string ScreenServerIP { get; set; } = string.Empty;
        public string ScreenMAC { get; set; } = string.Empty;
        public int ScreenPort { get; set; } = 4612;
        public int ScreenServerPort { get; set; } = 6666;
    }
}
