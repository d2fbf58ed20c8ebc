/*
 * The play data of a show: its items (border and areas), when it plays (dates, times, weekdays,
 * and which of them count) and how often. GenerateData numbers the items in the order they were
 * added and writes the show block (layout in LedPlayDataLayout).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LEDTypes;

namespace LEDPlayData
{
    [Serializable]
    public class LedProgramPlayData
    {
        private List<ILedPartitionPlayData> items = new List<ILedPartitionPlayData>();
        /// <summary>
        /// Bit 0 Monday .. bit 6 Sunday; a set bit keeps the show off that day.
        /// </summary>
        private byte disabledWeek;
        /// <summary>
        /// Bit 0 by date, bit 1 by time, bit 2 by weekday.
        /// </summary>
        private byte playMode;
        private int playCount;

        public DateTime StartDate { get; set; } = DateTime.Today;
        public DateTime EndDate { get; set; } = DateTime.Today;
        public DateTime StartTime { get; set; } = DateTime.Today;
        public DateTime EndTime { get; set; } = DateTime.Today;

        /// <summary>
        /// Adds an item once; null and items already held are skipped (a reloaded show adds its
        /// border again).
        /// </summary>
        public void Add(ILedPartitionPlayData item)
        {
            if (item != null && !items.Contains(item))
                items.Add(item);
        }

        public void AddRange(ILedPartitionPlayData[] range)
        {
            foreach (ILedPartitionPlayData item in range)
                Add(item);
        }

        public void Remove(ILedPartitionPlayData item)
        {
            items.Remove(item);
        }

        public void RemoveRange(ILedPartitionPlayData[] range)
        {
            foreach (ILedPartitionPlayData item in range)
                Remove(item);
        }

        public void Clear()
        {
            items.Clear();
        }

        public bool BackgroundExist()
        {
            return items.Any(item => item is BackgroundPlayData);
        }

        /// <summary>
        /// Takes the weekdays the show plays on (true = played), Monday first.
        /// </summary>
        public void SetDisableWeek(bool monday, bool tuesday, bool wednesday, bool thursday, bool friday, bool saturday, bool sunday)
        {
            bool[] days = { monday, tuesday, wednesday, thursday, friday, saturday, sunday };
            disabledWeek = 0;
            for (int i = 0; i < days.Length; i++)
            {
                if (!days[i])
                    disabledWeek |= (byte)(1 << i);
            }
        }

        public void SetPlayMode(bool byDate, bool byTime, bool byWeek)
        {
            playMode = (byte)((byDate ? 1 : 0) | (byTime ? 2 : 0) | (byWeek ? 4 : 0));
        }

        /// <summary>
        /// How many times the show plays before the next one; 0 plays it without end.
        /// </summary>
        public void SetPlayCount(int count)
        {
            playCount = count;
        }

        public byte[] GenerateData(ScreenBasicConfiguration screen, DisplayConfiguration display,
                                   int rThreshold, int gThreshold, int bThreshold)
        {
            MemoryStream ms = new MemoryStream();
            ms.Write(LedPlayDataContants.Header, 0, LedPlayDataContants.Header.Length);
            ms.WriteByte(LedPlayDataContants.ProgramFlag);
            ms.WriteByte(playMode);
            foreach (DateTime date in new[] { StartDate, EndDate })
            {
                LedPlayDataLayout.WriteInt(ms, date.Year, 2);
                ms.WriteByte((byte)date.Month);
                ms.WriteByte((byte)date.Day);
            }
            foreach (DateTime time in new[] { StartTime, EndTime })
            {
                ms.WriteByte((byte)time.Hour);
                ms.WriteByte((byte)time.Minute);
                ms.WriteByte((byte)time.Second);
            }
            ms.WriteByte(disabledWeek);
            LedPlayDataLayout.WriteInt(ms, playCount, 2);
            ms.WriteByte((byte)items.Count);
            for (int i = 0; i < items.Count; i++)
            {
                items[i].Number = i + 1;
                byte[] data = items[i].GenerateData(screen, display, rThreshold, gThreshold, bThreshold);
                LedPlayDataLayout.WriteInt(ms, data.Length, 4);
                ms.Write(data, 0, data.Length);
            }
            return ms.ToArray();
        }
    }
}
