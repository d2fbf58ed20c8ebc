/*
 * Checks the background effect generator and the two movie libraries it draws from. Drawn, movie
 * and file kinds must each give frames of the asked 64 by 32 size; a missing file gives an empty
 * array, and the plain colour kind gives null. The libraries are static lists that each load
 * replaces, so every test that picks a movie loads its folder first. A last test round-trips a
 * text movie's parameters through XML on a reused element.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using LEDCommon;
using LEDEffect;
using LEDLib;
using Xunit;

namespace simpleledecs.Tests
{
    public class EffectTests
    {
        /// <summary>
        /// The size asked of every kind and checked on every frame.
        /// </summary>
        private static readonly Size Asked = new Size(64, 32);

        /// <summary>
        /// Null, an empty array, or any frame of another size fails here.
        /// </summary>
        private static void AssertFrames(Bitmap[] frames)
        {
            Assert.NotNull(frames);
            Assert.NotEmpty(frames);
            Assert.All(frames, f => Assert.Equal(Asked, f.Size));
        }

        [Theory]
        [InlineData(BgType.FensanFrame, ImageCellType.Rectangle)]
        [InlineData(BgType.DuikaiFrame, ImageCellType.Rectangle)]
        [InlineData(BgType.DuikaiFrame, ImageCellType.Point)]
        [InlineData(BgType.DuikaiFrame, ImageCellType.HLine)]
        [InlineData(BgType.LeftRight, ImageCellType.Point)]
        [InlineData(BgType.Gif, ImageCellType.Rectangle)]
        [InlineData(BgType.GifStretch, ImageCellType.Rectangle)]
        public void EachDrawnKindGivesFramesOfTheAskedSize(BgType type, ImageCellType cell)
        {
            // The same arguments go to every case, with only the kind and cell type varying;
            // GifPath points at a shipped cell picture.
            BgEffectArgs args = new BgEffectArgs
            {
                BgType = type, DisplaySize = Asked, CellType = cell, CellCount = 4,
                Colors = new[] { Color.Red, Color.Lime, Color.Blue },
                GifPath = PathManager.BackgroundGifCellPath + "cell.gif"
            };
            // DataReady must accept the arguments before frames are asked for.
            Assert.True(args.DataReady);
            AssertFrames(BgEffectGenerator.GetBitmaps(args));
        }

        [Fact]
        public void MovieAndFileKindsPlayTheShippedMovies()
        {
            // Fills the static movie list from the shipped folder so Star can be picked from it.
            SwfBackgroundResourceManager.LoadBackgroundMovies(PathManager.BackgroundSwfPath);
            SwfMovie star = SwfBackgroundResourceManager.BackgroundMovies.First(m => m.MovieData.Name == "Star");
            AssertFrames(BgEffectGenerator.GetBitmaps(new BgEffectArgs { BgType = BgType.Animation, DisplaySize = Asked, Movie = star }));

            // A subtitle's background reaches the Picture generator through FlashPath.
            string flash = PathManager.FixedFlashPath + "01_01_Wave.swf";
            // Both kinds take the same file through FlashPath and must draw it.
            foreach (BgType type in new[] { BgType.Picture, BgType.ekSubTitleBg })
                AssertFrames(BgEffectGenerator.GetBitmaps(new BgEffectArgs { BgType = type, DisplaySize = Asked, FlashPath = flash }));
            // A GIF file goes through the Picture kind the same way.
            AssertFrames(BgEffectGenerator.GetBitmaps(new BgEffectArgs { BgType = BgType.Picture, DisplaySize = Asked, FlashPath = PathManager.BackgroundPromotionPath + "promotion.gif" }));
            // A path to no file gives an empty array rather than null.
            Assert.Empty(BgEffectGenerator.GetBitmaps(new BgEffectArgs { BgType = BgType.Picture, DisplaySize = Asked, FlashPath = "a.png" }));
            // The Color kind returns null instead of frames, so callers must tell null apart from
            // empty.
            Assert.Null(BgEffectGenerator.GetBitmaps(new BgEffectArgs { BgType = BgType.Color, DisplaySize = Asked }));
        }

        [Fact]
        public void LibrariesLoadFromTheShippedFoldersAndTheEmbeddedDefault()
        {
            SwfBackgroundResourceManager.LoadBackgroundMovies(PathManager.BackgroundSwfPath);
            // The names are sorted, since load order is not what is checked.
            Assert.Equal(new[] { "Star", "Wave" }, SwfBackgroundResourceManager.BackgroundMovies.Select(m => m.MovieData.Name).OrderBy(n => n));
            SwfMovie wave = SwfBackgroundResourceManager.BackgroundMovies.First(m => m.MovieData.Name == "Wave");
            // Wave's two background properties read back as colours, in their stored order.
            Assert.Equal(new object[] { ColorTranslator.FromHtml("#00FF00"), ColorTranslator.FromHtml("#0000FF") }, wave.BgProperties.Select(p => p.Value));
            Assert.Contains("Wave", wave.MovieData.Xml);
            // Clone shares the same MovieData object rather than copying it.
            Assert.Same(wave.MovieData, wave.Clone().MovieData);

            string empty = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(empty);
            try
            {
                // With nothing found, the list falls back to a single built-in Star whose bytes
                // equal the shipped Star.swf.
                SwfBackgroundResourceManager.LoadBackgroundMovies(empty);
                SwfMovie dft = SwfBackgroundResourceManager.BackgroundMovies.Single();
                Assert.Equal("Star", dft.MovieData.Name);
                Assert.Equal(File.ReadAllBytes(PathManager.BackgroundSwfPath + "Star.swf"), dft.MovieData.Data);
                Assert.Equal(2, dft.BgProperties.Count);
            }
            finally
            {
                // A non-recursive delete throws on a non-empty folder, so it also checks that the
                // load wrote nothing here.
                Directory.Delete(empty);
            }

            // Text movies have their own static list, loaded from their own folder.
            SwfTextResourceManager.LoadSwfTextMovies(PathManager.SwfTextPath);
            SwfMovie explode = SwfTextResourceManager.SwfTextMovies.Single();
            Assert.Equal("Explode", explode.MovieData.Name);
            Assert.Equal("Welcome", explode.MovieParam.MovieString);
        }

        [Fact]
        public void SwfTextParamSurvivesItsXmlOnAReusedElement()
        {
            // One element is reused for two writes, as a cache would be.
            XmlElement cache = new XmlDocument().CreateElement("AnimationNew");
            // The first write leaves "old" on the element, and the second write must replace it.
            new SwfTextParam { MovieString = "old" }.GetXmlValue(cache);
            SwfTextParam param = new SwfTextParam
            {
                MovieString = "Hi <&>", MovieColor1 = Color.FromArgb(255, 10, 20, 30),
                MovieTextSpace = "2", MovieFontSize = "10.5", MovieFontFamily = "Arial"
            };
            string xml = param.GetXmlValue(cache).OuterXml;

            SwfTextParam back = new SwfTextParam();
            // The text is parsed into a fresh document, so the escaping of < and & in MovieString
            // is exercised.
            back.SetXmlValue(new XmlDocument { InnerXml = xml }.DocumentElement);
            // Colours compare by ToArgb, since Color equality also compares how a colour was made.
            Assert.Equal(new object[] { "Hi <&>", param.MovieColor1.ToArgb(), "2", "10.5", "Arial" },
                new object[] { back.MovieString, back.MovieColor1.ToArgb(), back.MovieTextSpace, back.MovieFontSize, back.MovieFontFamily });
        }
    }
}
