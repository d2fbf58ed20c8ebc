/*
 * A pool of item numbers from 1 up to a maximum: hands out the lowest free number, marks numbers
 * used and takes them back, so that "Lunar-1", "Lunar-2" ... stay unique within a show.
 */
using System;

namespace LEDEntity
{
    [Serializable]
    public class Counting
    {
        private readonly bool[] used;

        public Counting(int max)
        {
            used = new bool[Math.Max(0, max)];
        }

        /// <summary>
        /// The lowest free number; 0 when every number is used.
        /// </summary>
        public int GetNextNumber()
        {
            int i = Array.IndexOf(used, false);
            return i < 0 ? 0 : i + 1;
        }

        /// <summary>
        /// Marks a number used; a number outside the pool is ignored.
        /// </summary>
        public void CountIt(int number)
        {
            if (number >= 1 && number <= used.Length)
                used[number - 1] = true;
        }

        /// <summary>
        /// Frees a number; a number outside the pool is ignored.
        /// </summary>
        public void RecoverNumber(int number)
        {
            if (number >= 1 && number <= used.Length)
                used[number - 1] = false;
        }

        public int GetCountedNumberCount()
        {
            int count = 0;
            foreach (bool u in used)
                if (u)
                    count++;
            return count;
        }
    }
}
