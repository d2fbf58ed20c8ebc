/*
 * Draws text filled with an evenly spaced multi-colour gradient on black and packages it for the
 * display. Page effects render the text wrapped to the display width and pass it through
 * GetFullBmp. The result is returned whole or cut into display-height pages. The single-line
 * effects split the text into 20-character pieces, each rendered at its measured size and fitted
 * to the display height. Both paths use the private renderer, whose brush comes from the bitmap
 * rectangle or GetPointByAngle and whose positions come from GetColorBelendAvgPositions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using LEDLib;
using LEDCommon;

namespace LEDEntity
{
    public static class GraphicHelper
    {
        public static IEnumerable<Bitmap> CreateGradientText(string text, string font, int fontSize, Size displaySize,
            Effect e, int lineSpace,
            Color[] colors, bool rectBlend, float angle)
        {

            List<Bitmap> bmps = new List<Bitmap>();
            string rtf = RtfHelper.CreateRtfFile(text, font, fontSize, Color.Red);
            // Effects Single_X and Single_ produce a row of one-line pieces; every other effect
            // produces wrapped text.
            bool showSinglePage = (e != Effect.Single_X && e != Effect.Single_);

            if (showSinglePage)
            {
                // The RTF serves only to measure how tall the text runs when wrapped at the
                // display width; the drawing itself uses DrawString into a bitmap of that size.
                int height = RtfHelper.MessureRtfHeight(rtf, displaySize.Width);
                Bitmap fullBmp = CreateGradientText(text, font, fontSize, new Size(displaySize.Width, height), rectBlend, colors, GetColorBelendAvgPositions(colors), angle);

                var bmp = GetFullBmp(fullBmp, displaySize, lineSpace);
                // Single_Page keeps the trimmed text as one bitmap, however tall; other effects
                // cut it with CutBmpByHeight at the display height and lineSpace.
                if (e == Effect.Single_Page)
                {
                    bmps.Add(bmp);
                }
                else
                {
                    bmps.AddRange(BITools.CutBmpByHeight(bmp, displaySize.Height, lineSpace));
                }
            }
            else
            {
                string newText = text.Replace("\n", "");

                int i = 0;
                using (Bitmap bmp = new Bitmap(100, 100))
                {
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        using (Font textFont = new Font(font, fontSize))
                        {
                            int step = GraphicHelper.GetStepByFontSize(fontSize);
                            while (i < newText.Length)
                            {
                                // Pieces are 20 characters long whatever the font size, with the
                                // last one shorter: 45 characters give 20, 20 and 5.
                                var tempText = newText.Substring(i, Math.Min(step, newText.Length - i));
                                SizeF textSize = g.MeasureString(tempText, textFont);
                                Size pieceSize = Size.Round(textSize);
                                pieceSize.Width += 2;

                                Bitmap tempBmp = CreateGradientText(tempText, font, fontSize, pieceSize, rectBlend,
                                    colors, GetColorBelendAvgPositions(colors), angle);

                                var centeredBmp = BITools.GetVerticalCenterBmp(tempBmp,
                                    new Size(tempBmp.Width, displaySize.Height), true);

                                var retBmp = BITools.GetHorizontallyNoBlackBmp(centeredBmp, true);

                                bmps.Add(retBmp);
                                i += tempText.Length;
                            }


                        }
                    }
                }
            }
            return bmps.ToArray();
        }

        /// <summary>
        /// Gives a 10-pixel gradient vector from the origin for 0, 45, 90 or 135 degrees, and falls
        /// back to horizontal for any other angle. A LinearGradientBrush tiles beyond its two
        /// points by default, so the colours repeat about every 10 pixels in that direction.
        /// </summary>
        static void GetPointByAngle(int angle, out Point p1, out Point p2)
        {
            int count = 10;
            p1 = new Point();
            switch (angle)
            {
                case 0:
                    p2 = new Point(count, 0);
                    break;
                case 45:
                    p2 = new Point(count, count);
                    break;
                case 90:
                    p2 = new Point(0, count);
                    break;
                case 135:
                    p2 = new Point(-count, count);
                    break;
                default:
                    p2 = new Point(count, 0);
                    break;
            }
        }

        static Bitmap CreateGradientText(string text, string font, int fontSize, Size displaySize,
            bool rectBlend, Color[] colors, float[] positions,  float angle)
        {
            Bitmap bmp = BITools.NewBmp(displaySize.Width, displaySize.Height);

            Rectangle rect = new Rectangle(0, 0, bmp.Width, bmp.Height);

            LinearGradientBrush brush;
            // With rectBlend the gradient spans the whole bitmap at the given angle. The Blue and
            // Red passed to either constructor are replaced by InterpolationColors.
            if (rectBlend)
            {
                brush = new LinearGradientBrush(rect, Color.Blue, Color.Red, angle);
            }
            else
            {
                Point p1, p2;
                GetPointByAngle((int)angle, out p1, out p2);
                brush = new LinearGradientBrush(p1, p2, Color.Blue, Color.Red);
            }

            // Colours and positions pair by index, so the arrays need equal length.
            // GetColorBelendAvgPositions gives that only for two or more colours.
            ColorBlend colorBlend = new ColorBlend()
            {
                Colors = colors,
                Positions = positions
            };

            brush.InterpolationColors = colorBlend;

            using (Graphics g = Graphics.FromImage(bmp))
            {
                using (Font textFont = new Font(font, fontSize))
                {
                    g.Clear(Color.Black);
                    g.DrawString(text, textFont, brush, rect);
                }
            }
            brush.Dispose();
            return bmp;
        }

        static int GetStepByFontSize(int fontSize)
        {
            return 20;
        }

        /// <summary>
        /// Spreads one position per colour evenly from 0 to 1, so four colours give 0, 1/3, 2/3 and
        /// 1. Fewer than two colours still give the two ends, 0 and 1.
        /// </summary>
        static float[] GetColorBelendAvgPositions(Color[] colors)
        {
            List<float> posList = new List<float>() { 0.0f };
            for (int i = 1; i <= colors.Length - 2; ++i)
            {
                posList.Add(1.0f * i / (colors.Length - 1));
            }
            posList.Add(1.0f);

            return posList.ToArray();
        }



        /// <summary>
        /// Takes the first piece CutBmpByHeight returns for the full height and runs it through
        /// ClearBlackBlockVertically and then ClearBlackBlockHorizontally. The result is centred
        /// across the display width at its own height.
        /// </summary>
        public static Bitmap GetFullBmp(
            Bitmap fullBmp,
            Size displaySize,
            int lineSpace)
        {
            Bitmap retBmp;
            IEnumerable<Bitmap> bmpsList = BITools.CutBmpByHeight(fullBmp, fullBmp.Height, lineSpace);
            IEnumerator<Bitmap> item = bmpsList.GetEnumerator();
            if (item.MoveNext())
            {
                Bitmap tempBmp = item.Current;
                retBmp = BITools.ClearBlackBlockVertically(tempBmp);
                // When the trim returns a new bitmap, the one passed in is disposed; when the same
                // object comes back, it is kept.
                if (!object.ReferenceEquals(retBmp, tempBmp) && tempBmp != null)
                {
                    tempBmp.Dispose();
                }
                tempBmp = BITools.ClearBlackBlockHorizontally(retBmp, true, true);
                if (tempBmp != null)
                {
                    retBmp = BITools.ShowCenterBmp(tempBmp, new Size(displaySize.Width, tempBmp.Height));
                    tempBmp.Dispose();
                }
            }
            else
            {
                // If no piece comes back, fullBmp itself is trimmed, and it is disposed only when
                // a different bitmap is returned.
                retBmp = BITools.ClearBlackBlockVertically(fullBmp);
                if (!object.ReferenceEquals(retBmp, fullBmp))
                {
                    fullBmp.Dispose();
                }
            }
            return retBmp;
        }
    }
}
