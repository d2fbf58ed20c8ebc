/*
 * Queues partitions and parses them one at a time on a single thread-pool loop, which Run starts
 * (unless one still runs) and Stop ends. Callers add work through AddParseListItem. The loop
 * takes the head partition, calls ClientChange on it, then removes the head, always holding
 * syncRoot while it touches the list. ObjectParsing and ParseComplete mark the change from idle
 * to busy and back. Both events are raised on the pool thread, not the caller's thread. When the
 * list is empty the loop polls every 300 ms.
 */
using System.Collections.Generic;
using System.Threading;
using LEDCommon;

namespace LEDEntity
{
    public static class PartitionBackgroundWorker
    {
        /// <summary>
        /// Cleared by Stop. The loop only sees this at its next check, so a partition already being
        /// parsed finishes first.
        /// </summary>
        private static bool running = false;
        /// <summary>
        /// Set while a loop runs, under syncRoot: a Run before a stopped loop's next check lets
        /// that loop go on instead of starting a second one on the same list.
        /// </summary>
        private static bool looping = false;
        private static List<Partition> objList = new List<Partition>();
        private static object syncRoot = new object();

        /// <summary>
        /// Raised once when work begins after an idle spell, before the first partition of that
        /// batch is parsed.
        /// </summary>
        public static event Action ObjectParsing;
        /// <summary>
        /// Raised once when the list is found empty after a batch of work.
        /// </summary>
        public static event Action ParseComplete;

        private enum ParsingState { Working, Sleeping };

        /// <summary>
        /// Read and written only inside ParseProc.
        /// </summary>
        private static ParsingState state = ParsingState.Sleeping;

        public static void Run()
        {
            // Set before the work item is queued, so the loop's first check sees true.
            lock (syncRoot)
            {
                running = true;
                if (looping)
                    return;
                looping = true;
            }
            ThreadPool.QueueUserWorkItem(ParseProc);

            Logger.Log("Start BackgroundWorker");
        }

        public static void Stop()
        {
            running = false;
        }

        private static void OnObjectParsing()
        {
            if (ObjectParsing != null)
            {
                ObjectParsing();
            }
        }

        private static void OnParseComplete()
        {
            if (ParseComplete != null)
            {
                ParseComplete();
            }
        }

        /// <summary>
        /// 添加解析任务
        ///</summary>
        public static void AddParseListItem(Partition partition)
        {
             // Partitions with PartitionCanBeParsed false are dropped without notice. Duplicates
             // are accepted here and collapsed later by GetParsingObj.
             lock (syncRoot)
            {
                //添加进待解析列表
                if (partition.PartitionCanBeParsed)
                {
                    objList.Add(partition);
                }
            }
        }

        ///<summary>
        ///从列表找到要解析的对象
        ///</summary>
        private static Partition GetParsingObj()
        {
            // Returns the head without removing it and deletes every later entry equal to it. The
            // loop stops at index 1, so the head stays. For example [A,B,A,C,A] becomes [A,B,C]
            // and A is returned, so a partition queued several times is parsed once.
            lock (syncRoot)
            {
                if (objList.Count > 0)
                {
                    Partition obj = objList[0];
                    for (int i = objList.Count - 1; i > 0; i--)
                    {
                        if (objList[i] == obj)
                        {
                            objList.RemoveAt(i);
                        }
                    }
                    return obj;
                }
                return null;
            }
        }

        ///<summary>
        ///主解析线程，由线程池线程执行
        ///</summary>
        private static void ParseProc(object stateInfo)
        {
            while (true)
            {
                int objCnt = 0;
                // Only the flags and the count are read under the lock. The lock is released
                // before GetParsingObj takes it again.
                lock (syncRoot)
                {
                    if (!running)
                    {
                        looping = false;
                        return;
                    }
                    objCnt = objList.Count;
                }

                if (objCnt > 0)
                {
                    Partition partition = GetParsingObj();
                    if (partition != null)
                    {
                        if (state == ParsingState.Sleeping)//从休眠进入工作状态
                        {
                            state = ParsingState.Working;
                            OnObjectParsing();
                        }
                        // Parsing runs outside the lock, so other threads can keep adding
                        // partitions meanwhile.
                        partition.ClientChange();
                        lock (syncRoot)
                        {
                            // Only this loop removes the head, and adding only appends, so index 0
                            // is still the partition just parsed. A copy added during parsing
                            // stays at the tail and is parsed again.
                            if (objList.Count > 0)
                                objList.RemoveAt(0);
                        }
                    }
                }
                else
                {
                    if (state == ParsingState.Working)
                    {
                        state = ParsingState.Sleeping;
                        OnParseComplete();
                    }
                    // Sleeps only when idle, so queued partitions are handled back to back.
                    Thread.Sleep(300);
                }
            }
        }

    }
}
