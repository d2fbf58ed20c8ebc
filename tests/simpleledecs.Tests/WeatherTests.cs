using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using LEDCommon;
using LEDEntity;
using LEDEntity.cn.com.webxml.www;
using LEDPlayData;
using LEDTools;
using WeatherService;
using Xunit;

namespace simpleledecs.Tests
{
    public class WeatherTests
    {
        /// <summary>
        /// The weather service stand-in, started at the address the program's setting names. Mono
        /// reads application settings from the entry program's config, which under the test runner
        /// is not App.config, so WeatherHelper's client is given the setting's address here.
        /// </summary>
        private static WeatherServer StartService()
        {
            XmlDocument config = new XmlDocument();
            config.Load(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
            string url = config.SelectSingleNode("//setting[@name='LEDEntity_cn_com_webxml_www_WeatherWebService']/value").InnerText;
            WeatherWebService client = (WeatherWebService)typeof(WeatherHelper).GetField("webxmlWeather", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            client.Url = url;
            WeatherServer server = new WeatherServer(new Uri(url).GetLeftPart(UriPartial.Authority) + "/");
            server.Start();
            return server;
        }

        [Fact]
        public void WeatherHelperGetsProvincesCitiesAndForecast()
        {
            WeatherServer server = StartService();
            try
            {
                Assert.Contains("Guangdong", WeatherHelper.WebXmlGetSupportProvice());
                Assert.Equal(new[] { "Guangzhou", "Jiangmen" }, WeatherHelper.WebXmlGetSupportCity("Guangdong"));
                string[] forecast = WeatherHelper.WebXmlGetWeather("Jiangmen");
                Assert.Equal(23, forecast.Length);
                // [1] city, [6] today's weather, as Page_Weather reads them.
                Assert.Equal("Jiangmen", forecast[1]);
                Assert.EndsWith("Rain", forecast[6]);
                // An unknown city gets the short answer, which Page_Weather (Length > 20) ignores.
                Assert.True(WeatherHelper.WebXmlGetWeather("Atlantis").Length <= 20);
            }
            finally
            {
                server.Stop();
            }
            // With no service every lookup fails to null.
            Assert.Null(WeatherHelper.WebXmlGetSupportProvice());
            Assert.Null(WeatherHelper.WebXmlGetSupportCity("Guangdong"));
            Assert.Null(WeatherHelper.WebXmlGetWeather("Jiangmen"));
        }

        [Fact]
        public void WeatherXmlIsBuiltFromTheServiceAndServesOffline()
        {
            string file = Path.Combine(PathManager.WeatherPath, WeatherFormatHelper.weathername);
            string shipped = File.Exists(file) ? File.ReadAllText(file) : null;
            File.Delete(file);
            try
            {
                WeatherServer server = StartService();
                try
                {
                    WeatherFormatHelper.Load();
                }
                finally
                {
                    server.Stop();
                }
                XmlDocument made = new XmlDocument();
                made.Load(file);
                Assert.Equal(3, made.SelectNodes("/Root/Provinces/Province").Count);

                // Offline, the province box and the city lists come from the file.
                WeatherFormatHelper.Load();
                ComboBox box = new ComboBox();
                WeatherFormatHelper.InitProvinceComboBox(box);
                Assert.Equal(new[] { "Beijing", "Guangdong", "Shanghai" }, box.Items.Cast<string>());
                Assert.Equal(0, box.SelectedIndex);
                Assert.Equal(new[] { "Guangzhou", "Jiangmen" }, WeatherFormatHelper.GetCitysFromProvince("Guangdong"));
            }
            finally
            {
                if (shipped != null)
                {
                    File.WriteAllText(file, shipped);
                }
            }
        }

        [Fact]
        public void EffectListComesFromTheLanguageFileWithItsExitOptions()
        {
            EffectEventHelper.LoadEffects();
            ComboBox effects = new ComboBox();
            ComboBox exits = new ComboBox();
            EffectEventHelper.ReloadAndSetEffectAndClearTypeCboIndex(effects, new[] { 1, 2, 251 }, 251, exits, 3);
            Assert.Equal(new[] { "Move right", "Fall down", "Address display" }, effects.Items.Cast<string>());
            Assert.Equal(5, exits.Items.Count);
            Assert.Equal(3, exits.SelectedIndex);
            // Choosing "Move right" gives the two clear options with "keep" (index 1) chosen.
            effects.Text = "Move right";
            EffectEventHelper.EffectCboIndexChanged(effects, exits);
            Assert.Equal(2, exits.Items.Count);
            Assert.Equal(1, exits.SelectedIndex);
            Assert.Equal(1, EffectEventHelper.GetEffectCboCodeByText("Move right"));
        }

        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        private static string AreaText(Zone_Weather zone)
        {
            using (RichTextBox box = new RichTextBox())
            {
                box.LoadFile(zone.RtfObj.Path);
                return box.Text;
            }
        }

        /// <summary>
        /// Runs the window's messages until done holds and the area worker has parsed all it was
        /// given (its queue empty and itself idle again).
        /// </summary>
        private static void WaitFor(System.Func<bool> done)
        {
            Type worker = typeof(PartitionBackgroundWorker);
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!(done() && ((List<Partition>)worker.GetField("objList", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Count == 0
                && worker.GetField("state", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null).ToString() == "Sleeping"))
            {
                Assert.True(DateTime.Now < end);
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Form1's "Add weather" with the service standing by: a province and city chosen on
        /// Page_Weather fetch the forecast, and the ticked items become the area's text pages in
        /// one frame of its play data; an unknown city gets the short answer and leaves them.
        /// </summary>
        [Fact]
        public void ChosenCityFillsTheWeatherAreaAndAnUnknownCityLeavesIt()
        {
            WeatherServer server = StartService();
            Tools.GetMsgFunc = Form1.GetXmlString;
            BackgroundWorkers.Start();
            try
            {
                using (Form1 form = new Form1())
                {
                    form.Show();
                    ((ToolStripMenuItem)Field(form, "addWeatherMenuItem")).PerformClick();
                    Zone_Weather zone = (Zone_Weather)((TreeView)Field(form, "treeView")).SelectedNode.Tag;
                    Page_Weather page = form.Controls.OfType<Page_Weather>().Single();
                    Assert.True(page.Visible);
                    // The area's own city is fetched first; as a user would, the test chooses once
                    // that forecast is shown.
                    WaitFor(() => AreaText(zone).StartsWith(zone.City + ";"));
                    ((ComboBox)Field(page, "comboBoxProvince")).SelectedItem = "Guangdong";
                    ((ComboBox)Field(page, "comboBoxCity")).SelectedItem = "Jiangmen";
                    WaitFor(() => AreaText(zone).StartsWith("Jiangmen;"));
                    string text = AreaText(zone);
                    // City, weather, temperature, wind, report and index are ticked; the next days not.
                    Assert.Contains("Rain;", text);
                    Assert.DoesNotContain("Dec 19", text);
                    List<Bitmap> pages = ((List<Frame>)typeof(ImageTextPlayData).GetField("frames", BindingFlags.NonPublic | BindingFlags.Instance)
                        .GetValue(zone.GetPlayDatas().Last())).Single().bmps.ToList();
                    Assert.True(pages.Count > 1);
                    Assert.Equal(zone.GetFrameCount(), pages.Count);
                    Assert.All(pages, p => Assert.Equal(zone.RectWithoutBorder.Size, p.Size));

                    bool fetched = false;
                    System.Action<string[]> refresh = zone.RefreshWeatherInfo;
                    zone.RefreshWeatherInfo = info => { refresh(info); fetched = true; };
                    zone.City = "Atlantis";
                    WaitFor(() => fetched);
                    Assert.Equal(text, AreaText(zone));
                    Assert.Equal(pages.Count, zone.GetFrameCount());
                }
            }
            finally
            {
                server.Stop();
            }
        }

        /// <summary>
        /// A weather area filled in by hand on Page_Weather: showing another area in between leaves
        /// its items and ticks as they were, an edit keeps the chosen font size, and a text file
        /// that cannot be written is reported instead of being tried for ever.
        /// </summary>
        [Fact]
        public void ManualAreaKeepsItsItemsTicksAndFontAndAnUnwritableFileIsReported()
        {
            Tools.GetMsgFunc = Form1.GetXmlString;
            BackgroundWorkers.Start();
            using (Form1 form = new Form1())
            {
                form.Show();
                ToolStripMenuItem add = (ToolStripMenuItem)Field(form, "addWeatherMenuItem");
                TreeView tree = (TreeView)Field(form, "treeView");
                add.PerformClick();
                TreeNode first = tree.SelectedNode;
                Zone_Weather zone = (Zone_Weather)first.Tag;
                Page_Weather page = form.Controls.OfType<Page_Weather>().Single();
                System.Func<string, Control> box = name => (Control)Field(page, name);
                ((CheckBox)box("checkBoxManual")).Checked = true;
                box("textBoxWeather").Text = "Sunny";
                ((ComboBox)box("comboBoxFontSize")).SelectedItem = "20";
                ((CheckBox)box("checkBoxWind")).Checked = false;
                using (RichTextBox text = new RichTextBox())
                {
                    text.LoadFile(zone.RtfObj.Path);
                    Assert.StartsWith("Sunny;", text.Text);
                    Assert.Equal(20, text.SelectionFont.Size);
                }

                add.PerformClick();
                ((CheckBox)box("checkBoxManual")).Checked = true;
                box("textBoxCity").Text = "Here";
                box("textBoxWeather").Text = "Snow";
                tree.SelectedNode = first;
                Assert.Equal("Sunny", box("textBoxWeather").Text);
                Assert.Equal("Sunny", zone.WeatherData.Weather);
                Assert.False(((CheckBox)box("checkBoxWind")).Checked);

                zone.RtfObj.Path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "weather.rtf");
                Assert.ThrowsAny<IOException>(() => box("textBoxWeather").Text = "Fog");
                // The areas are parsed before the window goes.
                WaitFor(() => true);
            }
        }
    }
}
