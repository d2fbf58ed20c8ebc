/*
 * What the previewers share: the pictures and signals the preview manager hands them, and a
 * start that plays on a thread of its own once the manager has handed them in, on the background
 * picture for the background layer (PowerOn) and on the foreground picture otherwise.
 */
using System.Drawing;
using System.Threading;
using LEDCommon;

namespace LEDPreview
{
    public abstract class Previewer : IPreview
    {
        private Thread thread;

        public Graphics ForeG { get; set; }
        public Bitmap ForePic { get; set; }
        public Graphics BG { get; set; }
        public virtual Effect Effect
        {
            get { return default(Effect); }
        }
        public Bitmap BgPic { get; set; }
        public PreviewType PvType { get; set; }
        public Rectangle Rect { get; set; }
        public bool Running { get; set; }
        public SyncEvents SyncEvent { get; set; }

        /// <summary>
        /// A second call while it plays does nothing.
        /// </summary>
        public void Start()
        {
            SyncEvents events = SyncEvent;
            if (events == null || !Running || (thread != null && thread.IsAlive))
                return;
            bool background = PvType == PreviewType.PowerOn;
            Bitmap picture = background ? BgPic : ForePic;
            Graphics g = background ? BG : ForeG;
            thread = new Thread(() => Play(events, picture, g));
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Draws into the picture, under a lock on it, until the preview ends.
        /// </summary>
        protected abstract void Play(SyncEvents events, Bitmap picture, Graphics g);
    }
}
