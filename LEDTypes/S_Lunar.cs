/*
 * The settings of a lunar calendar area as the older card format packs them: the area inside its
 * border, and for the year, the month and day, and the solar term whether each is shown (0 shown,
 * 1 hidden), its card colour and where it is drawn; and the font.
 */
using System;
using System.Drawing;

namespace LEDTypes
{
    [Serializable]
    public struct S_Lunar
    {
        public int flag;
        public int x;
        public int y;
        public int width;
        public int height;
        public int heavenlyStemsEnable;
        public byte heavenlyStemsColor;
        public int heavenlyStemsX;
        public int heavenlyStemsY;
        public int lunarEnable;
        public byte lunarColor;
        public int lunarX;
        public int lunarY;
        public int solarTermsEnable;
        public byte solarTermsColor;
        public int solarTermsX;
        public int solarTermsY;
        public Font libraryFont;
    }
}
