/*
 * Previews a border: draws its strip round the four edges of its rectangle and, by its effect,
 * moves the strip one cell a step clockwise or anticlockwise, or flashes it, at its speed.
 */
using System.Drawing;
using LEDCommon;
using LEDPreview;
using LEDTools;

namespace LEDEntity
{
    /// <summary>
    /// Animates a border preview. SetBorder stores the strip, effect and speed under a lock. Play
    /// takes a copy of them on each step, clears the picture, draws the strip on all four edges,
    /// and then signals a new frame. The step count drives both the strip's shift and, for the
    /// flash effects, its blinking. DrawBorder rolls the strip by the shift, wrapping it round,
    /// before handing it to the per-edge drawing.
    /// </summary>
    public class BorderPreviewer : Previewer
    {
        /// <summary>
        /// SetBorder and Play read and write strip, effect and speed only under this lock, so a
        /// step never sees a half-updated border.
        /// </summary>
        private readonly object locker = new object();
        private Bitmap strip;
        private BorderEffect borderEffect;
        private int speed;

        /// <summary>
        /// A null strip draws nothing. Speed 1 is the fastest step.
        /// </summary>
        public void SetBorder(Bitmap strip, BorderEffect effect, int speed)
        {
            lock (locker)
            {
                this.strip = strip;
                this.borderEffect = effect;
                this.speed = speed;
            }
        }

        protected override void Play(SyncEvents events, Bitmap picture, Graphics g)
        {
            int step = 0;
            int interval;
            do
            {
                Bitmap current;
                BorderEffect effect;
                lock (locker)
                {
                    current = strip;
                    effect = borderEffect;
                    // The delay is 20 ms per speed unit, and never less than 20 ms. For example,
                    // speed 3 gives 60 ms, and speed 0 gives 20 ms.
                    interval = 20 * System.Math.Max(1, speed);
                }
                lock (picture)
                {
                    // The exit check runs under the picture lock, so no frame is drawn after a
                    // stop.
                    if (events.WaitExit(0) || !Running)
                        return;
                    g.Clear(Color.Transparent);
                    // The flash effects leave every odd step blank, so the strip blinks.
                    bool flashOff = (effect == BorderEffect.Flash || effect == BorderEffect.ClockwiseFlash || effect == BorderEffect.AnticlockwiseFlash) && step % 2 == 1;
                    if (current != null && !flashOff)
                    {
                        // The shift grows with the step count: positive for the clockwise effects,
                        // negative for the anticlockwise ones, and zero otherwise.
                        int shift = effect == BorderEffect.Clockwise || effect == BorderEffect.ClockwiseFlash ? step
                            : effect == BorderEffect.Anticlockwise || effect == BorderEffect.AnticlockwiseFlash ? -step : 0;
                        DrawBorder(g, new Rectangle(Point.Empty, picture.Size), current, shift);
                    }
                }
                events.NewItemEvent.Set();
                step++;
            }
            while (!events.WaitExit(interval) && Running);
        }

        /// <summary>
        /// The strip, shifted forward by shift pixels along its length, on each edge of rect.
        /// </summary>
        private static void DrawBorder(Graphics g, Rectangle rect, Bitmap strip, int shift)
        {
            Bitmap shifted;
            lock (strip)
            {
                shifted = new Bitmap(strip.Width, strip.Height);
                // This folds any shift into 0 to width−1. For example, with width 10 and shift −3,
                // (−3 + 10) % 10 = 7.
                int offset = ((shift % strip.Width) + strip.Width) % strip.Width;
                using (Graphics sg = Graphics.FromImage(shifted))
                {
                    sg.DrawImageUnscaled(strip, offset, 0);
                    // The second copy fills the gap that the first copy leaves on the left, so the
                    // strip wraps round.
                    sg.DrawImageUnscaled(strip, offset - strip.Width, 0);
                }
            }
            using (shifted)
            {
                int h = shifted.Height;
                // The edges are drawn at 0, 90, 180 and 270 degrees: top, right, bottom, then
                // left.
                Tools.ShowSingleBorder(g, new Rectangle(rect.X, rect.Y, rect.Width, h), 0, shifted);
                Tools.ShowSingleBorder(g, new Rectangle(rect.Right - h, rect.Y, h, rect.Height), 90, shifted);
                Tools.ShowSingleBorder(g, new Rectangle(rect.X, rect.Bottom - h, rect.Width, h), 180, shifted);
                Tools.ShowSingleBorder(g, new Rectangle(rect.X, rect.Y, h, rect.Height), 270, shifted);
            }
        }
    }
}
