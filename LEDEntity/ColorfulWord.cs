/*
 * A serializable value type that bundles a text with its font, colours, angle, effect and timing
 * values; assignment copies it whole.
 */
using LEDCommon;
using LEDPlayData;
using System;
using System.Drawing;

namespace LEDEntity
{
    [Serializable]
    public struct ColorfulWord
    {
        public string text;
        public string font;
        public int fontSize;
        public Color[] colors;
        public int angle;
        public bool rectBlend;
        public Effect effect;
        public int speed;
        public int stay;
        public int exit;
        public int lineSpace;
    }
}
