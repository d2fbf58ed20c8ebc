/*
 * Previews an area that plays a list of pictures: each picture enters the area's rectangle by its
 * frame's effect (moving in from a side, or at once), one cell a step at the frame's speed, stays
 * for its stay time and is cleared or kept by its exit type. Animation pictures follow each other
 * without effect or stay. The list is the area's own and is read live: the area refills it in
 * place, so each pass plays a snapshot of it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using LEDCommon;
using LEDPlayData;

namespace LEDPreview
{
    public class MultiActPreviewer : Previewer
    {
        /// <summary>
        /// Milliseconds a step lasts per unit of speed, and the wait while the list is empty.
        /// </summary>
        private const int StepTime = 10;
        private const int IdleTime = 100;

        private readonly bool isAnimation;
        private List<FrameEachPicture> frameList;
        private Effect effect;

        public MultiActPreviewer(bool isAnimation)
        {
            this.isAnimation = isAnimation;
        }

        /// <summary>
        /// The effect of the picture playing now.
        /// </summary>
        public override Effect Effect
        {
            get { return effect; }
        }

        /// <summary>
        /// The effects the card supports; a picture whose effect is not among them appears at once.
        /// Null allows every effect.
        /// </summary>
        public int[] Effects { get; set; }

        public void SetFrameList(List<FrameEachPicture> list)
        {
            frameList = list;
        }

        private FrameEachPicture[] Snapshot()
        {
            List<FrameEachPicture> list = frameList;
            while (list != null)
            {
                try
                {
                    return list.ToArray();
                }
                catch (ArgumentException)
                {
                    // The area changed the list while it was copied: copy again.
                }
            }
            return new FrameEachPicture[0];
        }

        protected override void Play(SyncEvents events, Bitmap picture, Graphics g)
        {
            while (Running && !events.WaitExit(0))
            {
                FrameEachPicture[] frames = Snapshot();
                if (frames.Length == 0 && events.WaitExit(IdleTime))
                    return;
                foreach (FrameEachPicture frame in frames)
                {
                    if (frame.bmp != null && !ShowFrame(events, picture, g, frame))
                        return;
                }
            }
        }

        /// <summary>
        /// The start offset of an entering picture of the given size, and its step, by effect.
        /// </summary>
        private Point EntranceStart(Effect e, Size size)
        {
            if (isAnimation || (Effects != null && Array.IndexOf(Effects, (int)e) < 0))
                return Point.Empty;
            switch (e)
            {
                case Effect.右移: return new Point(-size.Width, 0);
                case Effect.瓜落下: return new Point(0, -size.Height);
                case Effect.瓜升起: return new Point(0, size.Height);
                case Effect.Single_:
                case Effect.Single_X: return new Point(size.Width, 0);
                default: return Point.Empty;
            }
        }

        /// <summary>
        /// Plays one picture; false when the preview ended meanwhile.
        /// </summary>
        private bool ShowFrame(SyncEvents events, Bitmap picture, Graphics g, FrameEachPicture frame)
        {
            Bitmap bmp;
            try
            {
                lock (frame.bmp)
                {
                    bmp = frame.bmp.Clone() as Bitmap;
                }
            }
            catch (ArgumentException)
            {
                // The area disposed the picture while renewing its list.
                return true;
            }
            using (bmp)
            {
                effect = (Effect)frame.attr.effect;
                int stepTime = StepTime * Math.Max(1, (int)frame.attr.speed);
                Point at = EntranceStart(effect, picture.Size);
                while (true)
                {
                    if (!Draw(events, picture, g, bmp, at))
                        return false;
                    if (at == Point.Empty)
                        break;
                    at.X -= Math.Sign(at.X);
                    at.Y -= Math.Sign(at.Y);
                    if (events.WaitExit(stepTime))
                        return false;
                }
                int stay = isAnimation ? stepTime : frame.attr.stayTime * 1000;
                if (events.WaitExit(Math.Max(stay, StepTime)))
                    return false;
                // Exit type 0 clears the area; any other keeps the picture until the next one.
                if (!isAnimation && frame.attr.exitType == 0)
                    return Draw(events, picture, g, null, Point.Empty);
                return true;
            }
        }

        private bool Draw(SyncEvents events, Bitmap picture, Graphics g, Bitmap bmp, Point at)
        {
            lock (picture)
            {
                if (events.WaitExit(0) || !Running)
                    return false;
                g.Clear(Color.Black);
                if (bmp != null)
                    g.DrawImageUnscaled(bmp, at);
            }
            events.NewItemEvent.Set();
            return true;
        }
    }
}
