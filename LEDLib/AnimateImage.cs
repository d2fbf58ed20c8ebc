/*
 * Plays an animated image file (a GIF, or a still picture as one frame) through ImageAnimator:
 * each frame change advances the image's active frame, under a lock on the image, and raises
 * OnFrameChanged. Bmps copies every frame.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace LEDLib
{
    public class AnimateImage
    {
        private readonly Image image;
        private readonly int frameCount;
        private bool playing;

        public event EventHandler OnFrameChanged;

        public AnimateImage(Image image)
        {
            this.image = image;
            frameCount = ImageAnimator.CanAnimate(image) ? image.GetFrameCount(FrameDimension.Time) : 1;
        }

        /// <summary>
        /// The image showing its current frame; lock it while drawing from it.
        /// </summary>
        public Image Image
        {
            get { return image; }
        }

        public int FrameCount
        {
            get { return frameCount; }
        }

        /// <summary>
        /// A new bitmap of every frame, in play order.
        /// </summary>
        public IEnumerable<Bitmap> Bmps
        {
            get
            {
                List<Bitmap> bmps = new List<Bitmap>();
                lock (image)
                {
                    for (int i = 0; i < frameCount; i++)
                    {
                        if (frameCount > 1)
                            image.SelectActiveFrame(FrameDimension.Time, i);
                        bmps.Add(new Bitmap(image));
                    }
                }
                return bmps;
            }
        }

        public void Play()
        {
            if (!playing && frameCount > 1)
            {
                playing = true;
                ImageAnimator.Animate(image, FrameChanged);
            }
        }

        public void Stop()
        {
            if (playing)
            {
                playing = false;
                ImageAnimator.StopAnimate(image, FrameChanged);
            }
        }

        private void FrameChanged(object sender, EventArgs e)
        {
            lock (image)
            {
                ImageAnimator.UpdateFrames(image);
            }
            if (OnFrameChanged != null)
                OnFrameChanged(this, e);
        }
    }
}
