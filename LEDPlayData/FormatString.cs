/*
 * FormatString pairs a text with the positions of its data fields, and Split cuts it into
 * FormatStringItem pieces of literal text and data for drawing. Each data piece holds the same
 * FormatStringPos object found in PosList, so the draw point that drawing code writes into Pt can
 * be read back through PosList. A piece counts as data exactly when it has a Pos.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LEDPlayData
{
    /// <summary>
    /// 格式化字符串
    /// </summary>
    [Serializable]
    public class FormatString
    {
        #region 属性
        /// <summary>
        /// 格式化字符串
        /// </summary>
        private string format;
        public string Format
        {
            get { return format; }
            private set { format = value; }
        }

        /// <summary>
        /// 格式化字符串格式化数据位置列表
        /// </summary>
        private IEnumerable<FormatStringPos> posList;
        public IEnumerable<FormatStringPos> PosList
        {
            get { return posList; }
            private set { posList = value; }
        }
        #endregion

        /// <summary>
        /// 格式化字符串格式化数据位置分割
        /// </summary>
        /// <returns></returns>
        public IEnumerable<FormatStringItem> Split()
        {
            // Positions are taken in list order and must have ascending, non-overlapping indexes
            // inside the format, or Substring gets a negative or too-long length and throws. E.g.
            // "YYYY-MM" with (0,4) and (5,2) gives "YYYY" as data, "-" as literal and "MM" as
            // data.
            List<FormatStringItem> ret = new List<FormatStringItem>();
            // 是否有格式化数据
            if (PosList == null)
            {
                // Without positions the whole format is one literal piece; an empty position list
                // reaches the trailing check instead, which gives the same piece for a non-empty
                // format and no piece for an empty one.
                ret.Add(new FormatStringItem(Format, null));
            }
            else
            {
                IEnumerator<FormatStringPos> ie = PosList.GetEnumerator();
                int pos = 0;
                while (ie.MoveNext())
                {
                    // Null entries are skipped and leave pos unchanged.
                    if (ie.Current != null)
                    {
                        if (pos != ie.Current.Index)
                        {
                            ret.Add(new FormatStringItem(Format.Substring(pos, ie.Current.Index - pos), null));
                        }
                        int len = FormatPosHelper.GetFormatStringLen(Format, ie.Current);
                        ret.Add(new FormatStringItem(Format.Substring(ie.Current.Index, len), ie.Current));
                        // pos moves to the end of this field, where the next literal text starts.
                        pos = ie.Current.Index + len;
                    }
                }

                // Any text after the last field becomes a final literal piece.
                if (pos != Format.Length)
                {
                    ret.Add(new FormatStringItem(Format.Substring(pos), null));
                }
            }
            return ret;
        }

        #region 构造函数
        public FormatString(string format, IEnumerable<FormatStringPos> posList)
        {
            Format = format;
            PosList = posList;
        }
        #endregion
    }
    /// <summary>
    /// 格式化字符串格式化数据类
    /// </summary>
    [Serializable]
    public class FormatStringPos
    {
        #region 属性
        /// <summary>
        /// 数据开始位置
        /// </summary>
        private int index;
        public int Index
        {
            get { return index; }
            private set { index = value; }
        }

        /// <summary>
        /// 数据长度
        /// </summary>
        private int len;
        public int Len
        {
            get { return len; }
            private set { len = value; }
        }

        /// <summary>
        /// 绘制位置
        /// </summary>
        private System.Drawing.Point pt;
        /// <summary>
        /// Pt is the only member that can change after construction; ShowFormatString writes the
        /// data piece's draw point into it.
        /// </summary>
        public System.Drawing.Point Pt
        {
            get { return pt; }
            set { pt = value; }
        }
        #endregion

        #region 构造函数
        public FormatStringPos(int index, int len)
        {
            Index = index;
            Len = len;
        }
        #endregion
    }

    public class FormatStringItem
    {
        #region 属性
        /// <summary>
        /// 格式化字符串
        /// </summary>
        private string text;
        public string Text
        {
            get { return text; }
            private set { text = value; }
        }

        private FormatStringPos pos;
        public FormatStringPos Pos
        {
            get { return pos; }
            private set { pos = value; }
        }

        public bool IsFormatString
        {
            // A piece is data exactly when Split gave it a position.
            get { return null == Pos ? false : true; }
        }
        #endregion

        #region 构造函数
        public FormatStringItem(string text, FormatStringPos pos)
        {
            Text = text;
            Pos = pos;
        }
        #endregion
    }
}
