/*
 * Stream helpers.
 */
using System.IO;

namespace LEDTools
{
    public static class StreamExt
    {
        /// <summary>
        /// Copies the rest of the source to the destination.
        /// </summary>
        public static void CopyTo(Stream source, Stream destination)
        {
            source.CopyTo(destination);
        }
    }
}
