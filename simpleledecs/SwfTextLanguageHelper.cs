/*
 * Keeps a list of text animation effect names taken from SwfTextResourceManager and translates
 * between those names and their localized display names. Load must run before the lookups, because
 * they only search the stored list. The lookups call Tools.GetMsgFunc each time, so results follow
 * the current language rather than the one active at load.
 */
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using LEDEntity;
using System.Windows.Forms;
using LEDTools;
using LEDCommon;
using LEDEffect;

namespace simpleledecs
{
    public static class SwfTextLanguageHelper
    {
        private class SwfTextEffect
        {
            public string Name { get; set; }
            public string DisplayNames { get; set; }
        }
        /// <summary>
        /// Filled only by Load; the DisplayNames stored there are not read by the lookups.
        /// </summary>
        static List<SwfTextEffect> swftextList = new List<SwfTextEffect>();
        public static void Load()
        {
            // Clearing first lets Load be called again without adding duplicates. When
            // SwfTextMovies is null, the list stays empty.
            swftextList.Clear();
            if (SwfTextResourceManager.SwfTextMovies == null) { return; }
            foreach (var swf in SwfTextResourceManager.SwfTextMovies)
            {
                SwfTextEffect effect = new SwfTextEffect();
                effect.Name = swf.MovieData.Name;
                effect.DisplayNames = Tools.GetMsgFunc(effect.Name);
                swftextList.Add(effect);
            }
        }
        public static IEnumerable<string> GetEffectDisplayNames()
        {
            List<string> list = new List<string>();
            foreach (var item in swftextList)
            {
                list.Add(Tools.GetMsgFunc(item.Name));
            }
            return list;
        }
        /// <summary>
        /// Reverse lookup by translated text: the first effect whose translation matches wins, and
        /// null is returned when none does.
        /// </summary>
        public static string GetEffectName(string displayName)
        {
            foreach (var item in swftextList)
            {
                if(displayName == Tools.GetMsgFunc(item.Name))
                    return item.Name;
            }
            return null;
        }
        /// <summary>
        /// Returns null for names not loaded, so callers can tell unknown effects apart.
        /// </summary>
        public static string GetEffectDisplayName(string name)
        {
            foreach (var item in swftextList)
            {
                if (name == item.Name)
                    return Tools.GetMsgFunc(name);
            }
            return null;
        }
    }
}
