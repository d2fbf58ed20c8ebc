/*
 * The settings of a clock area as the older card format packs them: the area inside its border,
 * the time difference code, where the date and week are drawn and in which card colour, the
 * hands' widths, colours and lengths, the dial background and the font.
 */
using System;
using System.Drawing;

namespace LEDTypes
{
    [Serializable]
    public struct S_Watch
    {
        public int flag;
        public int x;
        public int y;
        public int width;
        public int height;
        public int jetLag;
        public int yearEnable;
        public byte yearColor;
        public int yearX;
        public int yearY;
        public int monthEnable;
        public byte monthColor;
        public int monthX;
        public int monthY;
        public int dayEnable;
        public byte dayColor;
        public int dayX;
        public int dayY;
        public int weekEnable;
        public byte weekColor;
        public int weekX;
        public int weekY;
        public int hourWidth;
        public byte hourColor;
        public int hourLength;
        public int minuteWidth;
        public byte minuteColor;
        public int minuteLength;
        public int secondWidth;
        public byte secondColor;
        public int secondLength;
        public Bitmap bkBmp;
        public Font LibraryFont;
    }
}
