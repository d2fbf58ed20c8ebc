/*
 * Stand-in for the Flash movie player (see README, Stand-ins): the real one plays a library movie
 * and captures its frames. This one draws plain frames itself, as many as the movie's SWF header
 * counts, each a new bitmap of the asked size: a text movie's text sliding in from the right in
 * its font, size, colour and letter spacing; a background movie filled with the colours of its
 * properties in turn. Generate draws them; FormAmPlayer runs it.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using LEDLib;

namespace LEDEffect
{
    public class AnimationPlayer
    {
        private readonly Size size;
        private readonly SwfMovie movie;
        private Bitmap[] bmps = new Bitmap[0];

        public AnimationPlayer(Size size, SwfMovie movie)
        {
            this.size = size;
            this.movie = movie;
        }

        /// <summary>
        /// The frames of one play-through; empty until Generate has run or when there is no movie.
        /// </summary>
        public Bitmap[] Bmps
        {
            get { return bmps; }
        }

        public void Generate()
        {
            List<Bitmap> frames = new List<Bitmap>();
            if (movie != null)
            {
                int count = SwfHeader.FrameCount(movie.MovieData.Data);
                for (int i = 0; i < count; i++)
                {
                    Bitmap bmp = ImageHelper.NewBmp(size.Width, size.Height);
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        if (movie.MovieParam != null)
                            DrawText(g, movie.MovieParam, count == 1 ? 0 : size.Width * (count - 1 - i) / (count - 1));
                        else
                            DrawBackground(g, movie.BgProperties, i);
                    }
                    frames.Add(bmp);
                }
            }
            bmps = frames.ToArray();
        }

        private void DrawText(Graphics g, SwfTextParam param, int x)
        {
            float fontSize = string.IsNullOrEmpty(param.MovieFontSize) ? 12f : float.Parse(param.MovieFontSize, CultureInfo.InvariantCulture);
            int space = string.IsNullOrEmpty(param.MovieTextSpace) ? 0 : int.Parse(param.MovieTextSpace, CultureInfo.InvariantCulture);
            using (Font font = new Font(param.MovieFontFamily ?? FontFamily.GenericSansSerif.Name, fontSize, GraphicsUnit.Pixel))
            using (Brush brush = new SolidBrush(param.MovieColor1))
            {
                foreach (char c in param.MovieString ?? string.Empty)
                {
                    string s = c.ToString();
                    SizeF cs = g.MeasureString(s, font, PointF.Empty, StringFormat.GenericTypographic);
                    g.DrawString(s, font, brush, x, (size.Height - cs.Height) / 2, StringFormat.GenericTypographic);
                    x += (int)System.Math.Ceiling(cs.Width) + space;
                }
            }
        }

        private static void DrawBackground(Graphics g, PropertyList props, int frame)
        {
            List<Color> colors = new List<Color>();
            foreach (Property p in props ?? new PropertyList())
            {
                if (p.Value is Color)
                    colors.Add((Color)p.Value);
            }
            if (colors.Count > 0)
                g.Clear(colors[frame % colors.Count]);
        }
    }
}
