/*
 * Helpers shared by the whole program: the message lookup that the main window sets at start,
 * and the small conversions the parts share.
 */
namespace LEDTools
{
    public static class Tools
    {
        /// <summary>
        /// Looks a message key up in the current language; the main window sets it at start.
        /// Until then a key stands for itself.
        /// </summary>
        public static LEDCommon.Func<string, string> GetMsgFunc = key => key;

        /// <summary>
        /// The family name of the system's default font, the font new texts start with.
        /// </summary>
        public static string GetDefaultFontname()
        {
            return System.Drawing.SystemFonts.DefaultFont.FontFamily.Name;
        }
    }
}
