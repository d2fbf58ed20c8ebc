/*
 * Carries a partition's play data, its previewer and the new enabled state in an event; the
 * properties are plain settable fields that stay null or false until assigned.
 */
using System;
using LEDPlayData;
using LEDPreview;

namespace LEDEntity
{
    public class PlayDataWrapperEnabledChangeArgs : EventArgs
    {
        private ILedPartitionPlayData playData;
        private IPreview previewer;
        private bool enabled;

        public ILedPartitionPlayData PlayData
        {
            get { return playData; }
            set { playData = value; }
        }

        public IPreview Previewer
        {
            get { return previewer; }
            set { previewer = value; }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        public PlayDataWrapperEnabledChangeArgs()
        {}
    }
}
