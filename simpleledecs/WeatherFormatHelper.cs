/*
 * Caches the weather service's provinces and their cities in weather.xml under
 * PathManager.WeatherPath and serves them to combo boxes. Load reads the file into the shared
 * static doc, or calls Make to build and save it from WeatherHelper when the file is absent. The
 * province and city methods read doc first and query WeatherHelper only when the cache gives
 * nothing.
 */
using LEDCommon;
using LEDEntity;
using LEDTools;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace simpleledecs
{

    /// <summary>
    /// 天气预报格式帮助类
    /// </summary>
    public static class WeatherFormatHelper
    {
        /// <summary>
        /// Shared by all methods, and empty until Load reads an existing file.
        /// </summary>
        public static XmlDocument doc = new XmlDocument();
        public static readonly string weathername = "weather.xml";
        private static string filename;

        /// <summary>
        /// 加载天气记录文件，如果文件不存在则生成
        /// </summary>
        public static void Load()
        {
            filename = Path.Combine(PathManager.WeatherPath, weathername);
            if (!File.Exists(filename))
            {
                Make();
            }
            else
            {
                // Only this branch fills the static doc; after Make runs, doc stays empty until
                // the next Load, so the lookups below go to WeatherHelper.
                doc.Load(filename);
            }
        }

        /// <summary>
        /// 获取天气记录信息
        /// </summary>
        public static void Make()
        {
            // The existence check makes Make do nothing when the cache file is already there.
            filename = Path.Combine(PathManager.WeatherPath, weathername);
            if (!File.Exists(filename))
            {
                // This local XmlDocument shadows the static doc field, so the data built here
                // reaches only the file.
                XmlDocument doc = new XmlDocument();

                XmlNode dec = doc.CreateNode(XmlNodeType.XmlDeclaration, "", "");
                doc.AppendChild(dec);
                XmlElement root = doc.CreateElement("", "Root", "");
                doc.AppendChild(root);
                XmlNode RootNode = doc.SelectSingleNode("Root");
                // When the province list is null nothing is written, and the next Load tries
                // again.
                string[] pros = WeatherHelper.WebXmlGetSupportProvice();
                if (pros != null)
                {
                    foreach (string p in pros)
                    {
                        // Layout: Root holds one Provinces element per province, each with a
                        // Province text and, when the city list is not null, a Citys element of
                        // City children.
                        XmlElement ProvincesNode = doc.CreateElement("Provinces");
                        XmlElement ProvinceNode = doc.CreateElement("Province");
                        ProvinceNode.InnerText = p;
                        ProvincesNode.AppendChild(ProvinceNode);
                        string[] citys = WeatherHelper.WebXmlGetSupportCity(p);
                        if (citys != null)
                        {
                            XmlElement CitysNode = doc.CreateElement("Citys");
                            foreach (string c in citys)
                            {
                                XmlElement CityNode = doc.CreateElement("City");
                                CityNode.InnerText = c;
                                CitysNode.AppendChild(CityNode);
                            }
                            ProvincesNode.AppendChild(CitysNode);
                        }

                        RootNode.AppendChild(ProvincesNode);
                    }
                    try
                    {
                        // A failed save is only logged and leaves no file, so the next Load calls
                        // Make again.
                        doc.Save(filename);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(ex.Message);
                    }
                }
            }
        }

        public static void InitWeatherSoure(ComboBox box)
        {
            box.Items.Clear();
            box.Items.Add(Tools.GetMsgFunc("ChinaWeather"));
            box.SelectedIndex = 0;
        }

        /// <summary>
        /// Index 0 is the today entry and index 1 the future one.
        /// </summary>
        public static void InitPredictDays(ComboBox box)
        {
            box.Items.Clear();
            box.Items.Add(Tools.GetMsgFunc("Today"));
            box.Items.Add(Tools.GetMsgFunc("Future"));
            box.SelectedIndex = 0;
        }

        public static void InitProvinceComboBox(ComboBox box)
        {
            box.Items.Clear();
            try
            {
                // A missing element, such as a Provinces node without Province, throws and is
                // swallowed, keeping whatever items were added so far.
                XmlNode node = doc["Root"];
                if (node != null)
                {
                    if (node.ChildNodes != null)
                    {
                        foreach (XmlNode cNode in node.ChildNodes)
                        {
                            box.Items.Add(cNode["Province"].InnerText);
                        }
                    }
                }
            }
            catch
            {
            }

            // The web query runs only when the cache yielded no province; its failures are
            // swallowed too.
            if (box.Items.Count == 0)
            {
                try	//web上获取失败通常是因为网头上不了网
                {
                    string[] provs = WeatherHelper.WebXmlGetSupportProvice();
                    if (provs != null)
                    {
                        box.Items.Clear();
                        foreach (string prov in provs)
                        {
                            box.Items.Add(prov);
                        }
                    }
                }
                catch
                {
                }
            }
            if (box.Items.Count > 0)
            {
                box.SelectedIndex = 0;
            }
        }

        public static string[] GetCitysFromProvince(string province)
        {
            List<string> result = new List<string>();
            result.Clear();
            try
            {
                XmlNode node = doc["Root"];
                if (node.ChildNodes != null)
                {
                    if (node.ChildNodes.Count > 0)
                    {
                        foreach (XmlNode cNode in node.ChildNodes)
                        {
                            // The match is exact and the loop stops at the first matching
                            // province; a province cached without Citys throws here, and the
                            // result stays empty.
                            if (cNode["Province"].InnerText == province)
                            {
                                foreach (XmlNode child in cNode["Citys"].ChildNodes)
                                {
                                    result.Add(child.InnerText);
                                }
                                break;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            // An empty result, whether from no match, no cities or an exception, falls through to
            // WeatherHelper, and whatever that returns is passed back unchanged.
            if (result.Count == 0)
            {
                return WeatherHelper.WebXmlGetSupportCity(province);
            }
            else
            {
                return result.ToArray();
            }
        }
    }
}
