/*
 * Previews an area whose picture follows the clock (a dial, a date, a sensor reading): while the
 * preview runs it repaints its picture through PaintProc several times a second, so a second
 * hand moves, and tells the preview manager each time.
 */
using System.Drawing;
using System.Threading;
using LEDCommon;

namespace LEDPreview
{
    public class TimingFreshPreviewer : IPreview
    {
        /// <summary>
        /// The pause between two repaints.
        /// </summary>
        private const int RefreshInterval = 250;

        private Thread thread;

        public Graphics ForeG { get; set; }
        public Bitmap ForePic { get; set; }
        public Graphics BG { get; set; }
        public Effect Effect
        {
            get { return default(Effect); }
        }
        public Bitmap BgPic { get; set; }
        public PreviewType PvType { get; set; }
        public Rectangle Rect { get; set; }
        public bool Running { get; set; }
        public SyncEvents SyncEvent { get; set; }

        /// <summary>
        /// Draws the area's picture at the top-left of the Graphics it is given.
        /// </summary>
        public System.Action<Graphics> PaintProc { get; set; }

        /// <summary>
        /// Starts repainting when the preview manager has handed in the pictures and signals; a
        /// second call while it repaints does nothing.
        /// </summary>
        public void Start()
        {
            SyncEvents events = SyncEvent;
            if (events == null || !Running || (thread != null && thread.IsAlive))
                return;
            Bitmap picture = ForePic;
            Graphics g = ForeG;
            thread = new Thread(() => Refresh(events, picture, g));
            thread.IsBackground = true;
            thread.Start();
        }

        private void Refresh(SyncEvents events, Bitmap picture, Graphics g)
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
