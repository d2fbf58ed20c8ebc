/*
 * Loads a folder of Flash background clips into one shared static list, and falls back to a
 * built-in clip when none load. For each .swf file it reads the clip bytes and a .xml file with
 * the same base name. It then looks up that name's settings in the folder's Property.xml and wraps
 * all three as a SwfMovie. Callers read the list through BackgroundMovies after
 * LoadBackgroundMovies has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml;
using LEDLib;
using LEDEffect.Properties;
using System.Windows.Forms;
using LEDCommon.Properties;
using LEDTools;


namespace LEDEffect
{
    /// <summary>
    /// 背景flash资源管理类
    /// </summary>
    public static class SwfBackgroundResourceManager
    {
        /// <summary>
        /// Shared by every caller. LoadBackgroundMovies clears and refills it, so BackgroundMovies
        /// always reflects the most recent load.
        /// </summary>
        static List<SwfMovie> backgroundMovies = new List<SwfMovie>();
        /// <summary>
        /// 返回加载的所有背景
        /// </summary>
        public static IEnumerable<SwfMovie> BackgroundMovies
        {
            get
            {
                // Returns the live list rather than a copy, so a later load changes what an
                // earlier caller enumerates.
                return backgroundMovies;
            }
        }

        /// <summary>
        /// 加载背景文件
        /// </summary>
        /// <param name="path">文件夹地址</param>
        public static void LoadBackgroundMovies(string path)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // Clearing first means each call replaces the previous set instead of appending to it.
            backgroundMovies.Clear();
            // Any failure here, such as a missing folder or Property.xml, or malformed XML, is
            // logged. Clips added before the failure stay in the list.
            try
            {
                DirectoryInfo dirInfo = new DirectoryInfo(path);
                FileInfo[] files = dirInfo.GetFiles();
                // Property.xml must sit in the same folder. Its Root element holds one child per
                // clip name, and that child's own children are the clip's settings.
                string fileName = Path.Combine(path, "Property.xml");
                xmlDoc.Load(fileName);
                XmlNode node = xmlDoc["Root"];
                if (files.Length > 0)
                {
                    foreach (FileInfo file in files)
                    {
                        // Accepts any extension whose upper-cased text contains SWF, so both .swf
                        // and .SWF match.
                        if (file.Extension.ToUpper().Contains("SWF"))
                        {
                            string filePath = file.FullName;
                            // Swaps the last three characters for xml, so D:\Bg\Wave.swf pairs
                            // with D:\Bg\Wave.xml. A clip without that file is skipped.
                            string xmlFile = filePath.Substring(0, filePath.Length - 3) + "xml";
                            if (!File.Exists(xmlFile))
                                continue;
                            // Takes the file name without its extension, which gives Wave for the
                            // path above. This name is the element looked up under Root.
                            string swfName = Path.GetFileNameWithoutExtension(filePath);
                            EffectData data = new EffectData();
                            data.Data = File.ReadAllBytes(filePath);
                            data.Name = swfName;
                            // Encoding.Default is the system ANSI code page on .NET Framework.
                            data.Xml = Encoding.Default.GetString(File.ReadAllBytes(xmlFile));
                            XmlNode xNode = node[swfName];
                            // A clip with no matching element in Property.xml is not added, even
                            // though its files were already read.
                            if (xNode != null)
                            {
                                PropertyList props = new PropertyList();
                                foreach (XmlNode n in xNode.ChildNodes)
                                {
                                    // Each child element becomes one property named after the
                                    // element, with its inner text converted by Property.GetValue.
                                    Property p = new Property(n.Name, Property.GetValue(n.InnerText), false, true);
                                    props.Add(p);
                                }
                                SwfMovie mov = new SwfMovie(data, null);
                                mov.BgProperties = props;
                                backgroundMovies.Add(mov);
                            }
                        }

                    }

                }
            }
            catch (Exception ex)
            {
                LEDCommon.Logger.Log(string.Format("SwfBackgroundResourceManager Exception:{0}", ex.Message));
            }
            // 默认的背景
            if (backgroundMovies.Count == 0)
            {
                // Reached only when nothing was loaded. The clip, its XML and its settings all
                // come from embedded resources.
                EffectData data = new EffectData();
                data.Data = LEDEffect.Properties.Resources.defaultbackground;
                data.Xml = LEDEffect.Properties.Resources.defaultbackgroundxml;

                // Reuses the same XmlDocument; LoadXml replaces whatever Property.xml content it
                // held.
                xmlDoc.LoadXml(LEDEffect.Properties.Resources.defaultbackgroundroperty);
                XmlNode node = xmlDoc["Root"];
                if (node != null)
                {
                    // Only the first child of Root is used. Its element name becomes the clip name
                    // and its children become the settings, as for folder clips.
                    XmlNode xNode = node.ChildNodes[0];
                    data.Name = xNode.Name;
                    if (xNode != null)
                    {
                        PropertyList props = new PropertyList();
                        foreach (XmlNode n in xNode.ChildNodes)
                        {
                            Property p = new Property(n.Name, Property.GetValue(n.InnerText), false, true);
                            props.Add(p);
                        }
                        SwfMovie mov = new SwfMovie(data, null);
                        mov.BgProperties = props;
                        backgroundMovies.Add(mov);
                    }
                }
            }

        }
    }

    /// <summary>
    /// Holds one background clip: its effect data, optional text parameters, and the property list
    /// the loader assigns. The parameterless constructor leaves all three null.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(SwfMovieConverter))]
    public class SwfMovie
    {
        public EffectData MovieData { get; set; }
        public SwfTextParam MovieParam { get; set; }
        public PropertyList BgProperties { get; set; }

        public SwfMovie(EffectData data, SwfTextParam param)
        {
            MovieData = data;
            MovieParam = param;
        }

        public SwfMovie Clone()
        {
            // MovieData is shared with the copy and MovieParam is cloned; a background movie has
            // none, and neither has its copy. BgProperties is not carried over, so the copy's
            // property list starts null.
            return new SwfMovie(this.MovieData, this.MovieParam == null ? null : this.MovieParam.Clone());
        }

        public SwfMovie()
        {
        }
    }
}
