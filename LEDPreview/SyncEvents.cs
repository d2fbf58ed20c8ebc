/*
 * The signals a preview manager shares with its previewers: a previewer sets NewItemEvent when it
 * has drawn a new picture, and the manager sets ExitThreadEvent to end every preview thread.
 */
using System.Threading;

namespace LEDPreview
{
    public class SyncEvents
    {
        private readonly EventWaitHandle newItemEvent = new AutoResetEvent(false);
        private readonly EventWaitHandle exitThreadEvent = new ManualResetEvent(false);
        private readonly WaitHandle[] eventArray;

        public SyncEvents()
        {
            eventArray = new WaitHandle[] { newItemEvent, exitThreadEvent };
        }

        public EventWaitHandle NewItemEvent
        {
            get { return newItemEvent; }
        }

        public EventWaitHandle ExitThreadEvent
        {
            get { return exitThreadEvent; }
        }

        /// <summary>
        /// New item first, exit second, as WaitHandle.WaitAny reports them.
        /// </summary>
        public WaitHandle[] EventArray
        {
            get { return eventArray; }
        }

        /// <summary>
        /// Waits up to the given time; true when the preview is ending.
        /// </summary>
        public bool WaitExit(int milliseconds)
        {
            return exitThreadEvent.WaitOne(milliseconds);
        }
    }
}
