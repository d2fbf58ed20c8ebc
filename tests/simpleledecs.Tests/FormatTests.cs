/*
 * Checks the text helpers that offer formats to the areas. The date, time and week helpers map
 * between language-file texts and format strings, with positions marking where each field goes.
 * The fixed flash helper lists a folder of preset files by names parsed from the file names. The
 * main window offers its own colour editor. The helpers keep static state that Load fills, so
 * Tools.GetMsgFunc is set first and the flash helper is reloaded from its shipped folder at the
 * end.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LEDCommon;
using LEDPlayData;
using LEDTools;
using Xunit;

namespace simpleledecs.Tests
{
    public class FormatTests
    {
        [Fact]
        public void FormatHelpersMapTheLanguageFileTextsToTheirFormatsAndBack()
        {
            Tools.GetMsgFunc = Form1.GetXmlString;
            DateFormatHelper.Load();
            TimeFormatHelper.Load();
            WeekFormatHelper.Load();

            // The text 2017-02-22 maps to yyyy-MM-dd, whose year, month and day begin at indexes
            // 0, 5 and 8.
            DateFormat date = DateFormatHelper.GetFormat("2017-02-22");
            Assert.Equal("yyyy-MM-dd", date.Format);
            Assert.Equal(new[] { 0, 5, 8 }, date.GetPosList().Select(p => p.Index));
            Assert.Equal("2017-02-22", DateFormatHelper.GetText("yyyy-MM-dd"));
            TimeFormat time = TimeFormatHelper.GetFormat("12:23");
            Assert.Equal("HH:mm", time.Format);
            // A format without seconds has no seconds position.
            Assert.Null(time.SecondPos);
            Assert.Equal("12:23", TimeFormatHelper.GetText("HH:mm"));
            WeekFormat week = WeekFormatHelper.GetFormat("Sun");
            // The week texts end with Sat, while this format's own text reads back as Sun.
            Assert.Equal("Sat", week.WeekLib.Last());
            Assert.Equal("Sun", WeekFormatHelper.GetText(week.Format));

            // The settings, read as message keys as the clock area reads them, name the first
            // entries; what matches nothing falls back to those.
            string dateKey = Tools.GetMsgFunc(ConfigurationManager.AppSettings["DefaultDateFormat"]);
            Assert.Equal("2017/02/22", DateFormatHelper.GetText(dateKey));
            // The time setting is used directly as a format, not as a message key.
            Assert.Equal("12:23:30", TimeFormatHelper.GetText(ConfigurationManager.AppSettings["DefaultTimeFormat"]));
            string weekKey = Tools.GetMsgFunc(ConfigurationManager.AppSettings["DefaultWeekFormat"]);
            Assert.Equal("Sunday", WeekFormatHelper.GetText(weekKey));
            // An unknown text falls back to the default date format.
            Assert.Equal(dateKey, DateFormatHelper.GetFormat("no such text").Format);
            string[] days = Enum.GetNames(typeof(DayOfWeek));
            // Start 2 with length 1 replaces one character after the first two with today's
            // English day name from days, giving "[ " + name + " ]".
            Assert.Equal("[ " + DateTime.Now.DayOfWeek + " ]", new WeekFormat(weekKey, null, days, new FormatStringPos(2, 1)).GetWeekString());
            // Length -1 runs the field to the end of the format, wherever it starts.
            WeekFormat tail = new WeekFormat("Day: X", null, days, FormatPosHelper.GetFormatStringPos("5,-1"));
            // In "Day: X" the X is at index 5, so the five characters before it stay and X becomes
            // today's name.
            Assert.Equal("Day: " + DateTime.Now.DayOfWeek, tail.GetWeekString());
            // Split cuts the format at the field, giving the literal text and then the field's own
            // text.
            Assert.Equal(new[] { "Day: ", "X" }, new FormatString(tail.Format, tail.GetPosList()).Split().Select(i => i.Text));
        }

        [Fact]
        public void FixedFlashHelperListsAFolderByTheNamesItParses()
        {
            Tools.GetMsgFunc = Form1.GetXmlString;
            string dir = Path.Combine(Path.GetTempPath(), "flash_" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            try
            {
                // The name's underscore parts are -c0a1, 06 and cn.fish: the second part becomes
                // the type and the third, without its extension, the display name.
                string fish = Path.Combine(dir, "-c0a1_06_cn.fish");
                File.WriteAllText(fish, "");
                File.WriteAllText(Path.Combine(dir, "01_01_Wave.swf"), "");
                // A file that is no preset, here one whose name has no underscore, is passed over.
                File.WriteAllText(Path.Combine(dir, "Thumbs.db"), "");
                // Load replaces the helper's static list with this folder's presets.
                FixedFlashHelper.Load(dir);
                using (ComboBox box = new ComboBox())
                {
                    FixedFlashHelper.InitComboBox(box);
                    // Ordinal order puts the capital W before the lowercase c.
                    Assert.Equal(new[] { "Wave", "cn" }, box.Items.Cast<string>().OrderBy(n => n, StringComparer.Ordinal));
                }
                // The full path is kept, so a display name leads back to its file.
                Assert.Equal(fish, FixedFlashHelper.GetFlashFilename("cn"));
                Assert.Equal("06", FixedFlashHelper.GetFlashType("cn"));
                Assert.Equal("cn", FixedFlashHelper.GetFlashDisplayname(fish));
                // An unknown display name has no type.
                Assert.Null(FixedFlashHelper.GetFlashType("none"));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
            // Reloading the shipped folder restores the static list for later tests; its Wave
            // preset is type 01.
            FixedFlashHelper.Load(PathManager.FixedFlashPath);
            Assert.Equal("01", FixedFlashHelper.GetFlashType("Wave"));
        }

        [Fact]
        public void ColourPropertiesInTheMainWindowOfferTheSevenLedColours()
        {
            using (Form1 form = new Form1())
            {
                // Queried while a main window exists, the ForeColor property of any Label reports
                // the custom editor and its colour list.
                PropertyDescriptor colour = TypeDescriptor.GetProperties(typeof(Label))["ForeColor"];
                Assert.IsType<MyColorEditor>(colour.GetEditor(typeof(UITypeEditor)));
                // The standard values are exactly these seven colours, in this order.
                Assert.Equal(new[] { Color.Red, Color.Lime, Color.Yellow, Color.Aqua, Color.Blue, Color.Fuchsia, Color.White },
                    colour.Converter.GetStandardValues().Cast<Color>());
            }
        }
    }
}
