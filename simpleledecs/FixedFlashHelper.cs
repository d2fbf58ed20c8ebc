/*
 * Keeps one shared, static list of preset programs built from the files in a folder and serves it
 * to the UI. Load must run first. InitComboBox fills a combo box with display names, and the
 * lookups map a chosen display name back to its file path or type, or a path back to its display
 * name. Each Load replaces the whole list.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace simpleledecs
{
    public static class FixedFlashHelper
    {
        private static List<FixedFlashUI> fixedflashlist = new List<FixedFlashUI>();

        public static void Load(string path)
        {
            // Clearing first means a null or empty path leaves the list empty rather than keeping
            // an earlier folder's entries.
            fixedflashlist.Clear();
            if (!string.IsNullOrEmpty(path))
            {
                string[] filenames = Directory.GetFiles(path);
                foreach (var item in filenames)
                {
                    //-c0a1_06_cn.fish
                    string filename = Path.GetFileNameWithoutExtension(item);
                    // A name without an underscore followed by two type characters is no preset,
                    // as "Thumbs" or "a_1", and is skipped.
                    if (filename.IndexOf('_') < 0 || filename.IndexOf('_') + 3 > filename.Length)
                    {
                        continue;
                    }
                    string pri = filename.Substring(0, filename.IndexOf('_'));
                    string type = filename.Substring(filename.IndexOf('_') + 1, 2);
                    // Name is taken after the last underscore, so with a single underscore, as in
                    // "a_06", type and name are both "06".
                    string name = filename.Substring(filename.LastIndexOf('_') + 1);
                    if (!string.IsNullOrEmpty(pri) && !string.IsNullOrEmpty(type) && !string.IsNullOrEmpty(name))
                    {
                        // The display name is the localized message found by name, and the full
                        // path is kept as the file name.
                        FixedFlashUI flash = new FixedFlashUI(pri, type, name, LEDTools.Tools.GetMsgFunc(name), item);
                        fixedflashlist.Add(flash);
                    }
                }
            }
        }

        public static void InitComboBox(ComboBox box)
        {
            box.Items.Clear();
            if (fixedflashlist.Count > 0)
            {
                foreach (var item in fixedflashlist)
                {
                    box.Items.Add(item.DisplayName);
                }
                // Selecting the first preset keeps the box from starting blank whenever presets
                // exist.
                box.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Each lookup returns the first matching entry, and null when nothing matches or the list
        /// is empty.
        /// </summary>
        public static string GetFlashFilename(string displayname)
        {
            if (fixedflashlist.Count > 0)
            {
                foreach (var item in fixedflashlist)
                {
                    if (item.DisplayName == displayname)
                    {
                        return item.FileName;
                    }
                }
            }
            return null;
        }

        public static string GetFlashDisplayname(string filename)
        {
            if (fixedflashlist.Count > 0)
            {
                foreach (var item in fixedflashlist)
                {
                    if (item.FileName == filename)
                    {
                        return item.DisplayName;
                    }
                }
            }
            return null;
        }

        public static string GetFlashType(string displayname)
        {
            if (fixedflashlist.Count > 0)
            {
                foreach (var item in fixedflashlist)
                {
                    if (item.DisplayName == displayname)
                    {
                        return item.Type;
                    }
                }
            }
            return null;
        }
    }

    /// <summary>
    /// 固定节目
    /// </summary>
    public class FixedFlashUI
    {
        private string priority;
        private string type;
        private string name;
        private string displayName;
        private string filename;

        public string Priority { get => priority; set => priority = value; }

        public string Type { get => type; set => type = value; }

        public string Name { get => name; set => name = value; }

        public string DisplayName { get => displayName; set => displayName = value; }

        public string FileName { get => filename; set => filename = value; }

        public FixedFlashUI(
            string priority,
            string type,
            string name,
            string displayName,
            string filename
            )
        {
            this.Priority = priority;
            this.Type = type;
            this.Name = name;
            this.DisplayName = displayName;
            this.FileName = filename;
        }
    }
}
