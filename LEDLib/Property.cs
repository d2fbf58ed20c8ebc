/*
 * One named setting of a background movie, read from its library's Property.xml. GetValue turns
 * the XML text into the value's type.
 */
using System;
using System.Drawing;
using System.Globalization;

namespace LEDLib
{
    [Serializable]
    public class Property
    {
        public string Name { get; private set; }
        public object Value { get; set; }
        public bool ReadOnly { get; private set; }
        public bool Visible { get; private set; }

        public Property(string name, object value, bool readOnly, bool visible)
        {
            Name = name;
            Value = value;
            ReadOnly = readOnly;
            Visible = visible;
        }

        /// <summary>
        /// "true"/"false" give a bool, whole numbers an int, other numbers a double, "#RRGGBB" a
        /// Color; any other text stays a string.
        /// </summary>
        public static object GetValue(string text)
        {
            bool b;
            int i;
            double d;
            if (bool.TryParse(text, out b))
                return b;
            if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
                return i;
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                return d;
            if (text.StartsWith("#"))
                return ColorTranslator.FromHtml(text);
            return text;
        }
    }
}
