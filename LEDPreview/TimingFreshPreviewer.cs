/*
 * Previews an area whose picture follows the clock (a dial, a date, a sensor reading): while the
 * preview runs it repaints its picture through PaintProc several times a second, so a second
 * hand moves, and tells the preview manager each time.
 */
using System.Drawing;

namespace LEDPreview
{
    public class TimingFreshPreviewer : Previewer
    {
        /// <summary>
        /// The pause between two repaints.
        /// </summary>
        private const int RefreshInterval = 250;

        /// <summary>
        /// Draws the area's picture at the top-left of the Graphics it is given.
        /// </summary>
        public System.Action<Graphics> PaintProc { get; set; }

        protected override void Play(SyncEvents events, Bitmap picture, Graphics g)
        {
            do
            {
                lock (picture)
                {
                    if (events.WaitExit(0) || !Running)
                        return;
                    g.Clear(Color.Black);
                    System.Action<Graphics> paint = PaintProc;
                    if (paint != null)
                        paint(g);
                }
                events.NewItemEvent.Set();
            }
            while (!events.WaitExit(RefreshInterval) && Running);
        }
    }
}
