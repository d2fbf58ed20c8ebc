/*
 * Records what a transport sends and receives: one timestamped line per block, with the
 * direction, the peer for sent data, and the bytes in hex. Received and sent blocks arrive on
 * different threads, so writes share one lock.
 */
using System;
using System.IO;
using LEDCommon;

namespace LEDCommunication
{
    public class CommunicationLog
    {
        private readonly object locker = new object();
        private readonly string fileName;

        public CommunicationLog(string fileName)
        {
            this.fileName = fileName;
        }

        public string FileName
        {
            get { return fileName; }
        }

        /// <summary>
        /// Received data.
        /// </summary>
        public void WriteLine(byte[] data)
        {
            Write("Recv", data);
        }

        /// <summary>
        /// Sent data; target is the peer it went to (an endpoint, a port name, or null for all).
        /// </summary>
        public void WriteLine(object target, byte[] data)
        {
            Write(string.Format("Send->{0}", target == null ? "All" : target.ToString()), data);
        }

        private void Write(string direction, byte[] data)
        {
            lock (locker)
            {
                File.AppendAllText(fileName, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1}: {2}{3}", DateTime.Now, direction, BITools.BytesToHex(data), Environment.NewLine));
            }
        }
    }
}
