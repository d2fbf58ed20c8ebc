/*
 * Runs the preview of one show. It holds the previewers of the show's border and areas, gives
 * each one pictures of its rectangle's size and the shared signals, starts them, and on a worker
 * thread composes their pictures layer by layer into one frame of the show's size in LED cells,
 * raised through Previewing while the frame is locked. Stop only signals: the frame handler
 * blocks on the UI thread, so the UI thread must never wait for the worker. PreviewExit follows
 * on the thread that called Start.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using LEDCommon;

namespace LEDPreview
{
    public class PreviewMgr
    {
        /// <summary>
        /// The pause between two frames when no previewer signals a new picture.
        /// </summary>
        private const int FrameInterval = 40;

        private readonly List<IPreview> previewers = new List<IPreview>();
        private SyncEvents syncEvents;
        private volatile bool running;

        /// <summary>
        /// The show's size in LED cells; the frames have this size.
        /// </summary>
        public Size Size { get; set; }

        public bool CanPreview
        {
            get
            {
                lock (previewers)
                {
                    return previewers.Count > 0 && !running;
                }
            }
        }

        public event System.Action<Bitmap> Previewing;
        public event LEDCommon.Action PreviewExit;

        /// <summary>
        /// Null and previewers already held are ignored: a reloaded show adds its border again.
        /// </summary>
        public void Add(IPreview previewer)
        {
            lock (previewers)
            {
                if (previewer != null && !previewers.Contains(previewer))
                    previewers.Add(previewer);
            }
        }

        public void AddRange(IPreview[] items)
        {
            if (items == null)
                return;
            foreach (IPreview item in items)
                Add(item);
        }

        /// <summary>
        /// Removing a previewer that is not held does nothing.
        /// </summary>
        public void Remove(IPreview previewer)
        {
            lock (previewers)
            {
                previewers.Remove(previewer);
            }
        }

        /// <summary>
        /// Backgrounds and power-on pictures first, borders next, text last.
        /// </summary>
        private static int LayerOf(PreviewType type)
        {
            switch (type)
            {
                case PreviewType.PowerOn: return 0;
                case PreviewType.Base: return 1;
                case PreviewType.pvText: return 3;
                default: return 2;
            }
        }

        public void Start()
        {
            if (!CanPreview || Size.Width <= 0 || Size.Height <= 0)
                return;
            IPreview[] layers;
            lock (previewers)
            {
                layers = previewers.OrderBy(p => LayerOf(p.PvType)).ToArray();
            }
            running = true;
            syncEvents = new SyncEvents();
            foreach (IPreview p in layers)
            {
                p.BgPic = new Bitmap(System.Math.Max(1, p.Rect.Width), System.Math.Max(1, p.Rect.Height));
                p.BG = Graphics.FromImage(p.BgPic);
                p.ForePic = new Bitmap(p.BgPic.Width, p.BgPic.Height);
                p.ForeG = Graphics.FromImage(p.ForePic);
                p.SyncEvent = syncEvents;
                p.Running = true;
                p.Start();
            }
            SynchronizationContext ui = SynchronizationContext.Current;
            SyncEvents events = syncEvents;
            Size size = Size;
            Thread worker = new Thread(() => Compose(layers, events, size, ui));
            worker.IsBackground = true;
            worker.Name = "Preview";
            worker.Start();
        }

        public void Stop()
        {
            if (!running)
                return;
            running = false;
            lock (previewers)
            {
                foreach (IPreview p in previewers)
                    p.Running = false;
            }
            syncEvents.ExitThreadEvent.Set();
        }

        private void Compose(IPreview[] layers, SyncEvents events, Size size, SynchronizationContext ui)
        {
            using (Bitmap frame = new Bitmap(size.Width, size.Height))
            {
                while (WaitHandle.WaitAny(events.EventArray, FrameInterval) != 1)
                {
                    lock (frame)
                    {
                        using (Graphics g = Graphics.FromImage(frame))
                        {
                            g.Clear(Color.Black);
                            foreach (IPreview p in layers)
                            {
                                DrawLocked(g, p.BgPic, p.Rect.Location);
                                DrawLocked(g, p.ForePic, p.Rect.Location);
                            }
                        }
                    }
                    System.Action<Bitmap> handler = Previewing;
                    if (handler != null && !events.ExitThreadEvent.WaitOne(0))
                        handler(frame);
                }
            }
            foreach (IPreview p in layers)
            {
                lock (p.ForePic)
                    p.ForeG.Dispose();
                lock (p.BgPic)
                    p.BG.Dispose();
            }
            if (ui != null)
                ui.Post(state => OnPreviewExit(), null);
            else
                OnPreviewExit();
        }

        private static void DrawLocked(Graphics g, Bitmap picture, Point at)
        {
            lock (picture)
            {
                g.DrawImageUnscaled(picture, at);
            }
        }

        private void OnPreviewExit()
        {
            LEDCommon.Action handler = PreviewExit;
            if (handler != null)
                handler();
        }
    }
}
