/*
 * Queues weather areas and fetches their forecasts one at a time on a single thread-pool loop,
 * which Run starts and Stop ends, so the web service is never called on the UI thread. Callers add
 * work through AddParseListItem; the loop calls GetWeatherFromInternet on the head area, whose
 * callback therefore runs on the pool thread. When the queue is empty the loop polls every 300 ms.
 */
using System.Collections.Generic;
using System.Threading;
using LEDCommon;

namespace LEDEntity
{
    public static class WeatherBackgroundWorker
    {
        private static bool running = false;
        private static List<Zone_Weather> objList = new List<Zone_Weather>();
        private static object syncRoot = new object();

        public static void Run()
        {
            running = true;
            ThreadPool.QueueUserWorkItem(FetchProc);

            Logger.Log("Start WeatherBackgroundWorker");
        }

        public static void Stop()
        {
            running = false;
        }

        /// <summary>
        /// An area queued again before its turn is fetched once.
        /// </summary>
        public static void AddParseListItem(Zone_Weather zone)
        {
            lock (syncRoot)
            {
                if (!objList.Contains(zone))
                {
                    objList.Add(zone);
                }
            }
        }

        private static void FetchProc(object stateInfo)
        {
            while (running)
            {
                Zone_Weather zone = null;
                lock (syncRoot)
                {
                    if (objList.Count > 0)
                    {
                        zone = objList[0];
                        objList.RemoveAt(0);
                    }
                }

                if (zone != null)
                {
                    zone.GetWeatherFromInternet();
                }
                else
                {
                    Thread.Sleep(300);
                }
            }
        }
    }
}
