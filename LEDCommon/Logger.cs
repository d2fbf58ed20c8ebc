/*
 * Writes timestamped lines to the program's log file. Transports log from socket and serial
 * threads, so every write is serialized on one lock; a failed write is dropped rather than
 * breaking the caller.
 */
using System;
using System.IO;

namespace LEDCommon
{
    public static class Logger
    {
        private static readonly object locker = new object();

        /// <summary>
        /// The log file, beside the program.
        /// </summary>
        public static string LogFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log.txt");

        public static void Log(string msg)
        {
            lock (locker)
            {
                try
                {
                    File.AppendAllText(LogFile, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1}{2}", DateTime.Now, msg, Environment.NewLine));
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }
    }
}
