/*
 * The settings of a sensor reading area as the older card format packs them: the sensor, the area
 * inside its border, the digits before and after the point, the alarm value and the normal and
 * alarm card colours, the font, and where the reading is drawn.
 */
using System;
using System.Drawing;

namespace LEDTypes
{
    [Serializable]
    public struct S_Industry
    {
        public int flag;
        public int sensorNum;
        public int x;
        public int y;
        public int width;
        public int height;
        public int intDigits;
        public int decimalDigits;
        public int temperatureEnable;
        public int alarmValue;
        public byte normalColor;
        public byte alarmColor;
        public Font libraryFont;
        public int temperatureX;
        public int temperatureY;
    }
}
