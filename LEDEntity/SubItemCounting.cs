/*
 * A number pool seen through ISubitemCounting, the contract a screen offers its shows and a show
 * its kinds of area.
 */
using System;

namespace LEDEntity
{
    [Serializable]
    public class SubItemCounting : Counting, ISubitemCounting
    {
        public SubItemCounting(int max)
            : base(max)
        {
        }

        public int GetNextItemNum()
        {
            return GetNextNumber();
        }

        public void MakeNumUsed(int itemNum)
        {
            CountIt(itemNum);
        }

        public void RecoverItemNum(int itemNum)
        {
            RecoverNumber(itemNum);
        }

        public int GetUsedNumCount()
        {
            return GetCountedNumberCount();
        }
    }
}
