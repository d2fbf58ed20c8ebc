/*
 * Holds a border around the whole program and packs it for the display controller. Its image,
 * position, size, effect, speed, period and step live in a BorderPlayData that GetPlayData hands
 * out. The image and geometry setters also write to the base class, so both copies stay equal.
 * getParam fills the communication structure from uiParam each time it is called.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LEDEntity;
using LEDPlayData;
using LEDTypes;
using LEDCommon;
using LEDPreview;

namespace LEDEntity
{
    [Serializable]
    public class ProgramBorder : Border
    {
        #region 通信类型
        /// <summary>
        /// Refilled by UIParamToParam on every getParam call.
        /// </summary>
        private S_ProgramBorder param;
        #endregion

        #region 字段
        BorderPlayData playData = new BorderPlayData();
        #endregion
        #region 属性

        /// <summary>
        /// Reads from playData, so a value set only on the base class is not seen here.
        /// </summary>
        public override Bitmap Bmp
        {
            get
            {
                return playData.TopBmp;
            }
            set
            {
                playData.TopBmp = value;
                base.Bmp = value;
            }
        }
        #endregion
        #region 构造方法
        public ProgramBorder()
            : base()
        {

        }
        #endregion

        #region 显示类函数
        public int zoneBorder()
        {
            return 0;
        }

            #region 做通讯
        /// <summary>
        /// Refreshes param from uiParam before returning it, so each call reflects the current
        /// settings.
        /// </summary>
        public object getParam()
        {
            UIParamToParam();
            return param;
        }

        #region 类函数
        public void DrawToItemBmp(Graphics g)
        {
            
        }
        #endregion

        #region 隐藏类函数
        //将获得的信息存储至结构体param中
        private void UIParamToParam()
        {
            param.flag = 1;
            param.width = 8;
            // The height and the four images below come from Bmp, which is playData's top image.
            param.height = Bmp.Height;
            param.count = 4;
            param.effect = uiParam.playTypeIndex;//type
            // The speed index counts from zero and is sent counting from one: index 0 becomes
            // speed 1.
            param.speed = uiParam.playSpeedIndex + 1;
            param.step = 1;   
            // Four images to match count: the original, then copies rotated by 180, 270 and 90
            // degrees. The copies are clones, so Bmp itself is never rotated.
            param.bmps = new Bitmap[4];
            param.bmps[0] = Bmp;
            Bitmap bmp = Bmp.Clone() as Bitmap;
            bmp.RotateFlip(RotateFlipType.Rotate180FlipNone);
            param.bmps[1] = bmp;

            bmp = Bmp.Clone() as Bitmap;
            bmp.RotateFlip(RotateFlipType.Rotate270FlipNone);
            param.bmps[2] = bmp;

            bmp = Bmp.Clone() as Bitmap;
            bmp.RotateFlip(RotateFlipType.Rotate90FlipNone);
            param.bmps[3] = bmp;
        }
        #endregion
        #endregion
        #endregion

        #region 对playData映射的属性

        /// <summary>
        /// Period, effect, speed and step are kept only in playData, unlike the geometry properties
        /// below, which also update the base class.
        /// </summary>
        public override int Period
        {
            get
            {
                return playData.Period;
            }
            set
            {
                playData.Period = value;
            }
        }

        public override int Effect
        {
            get
            {
                return playData.Effect;
            }
            set
            {
                playData.Effect = value;
            }
        }

        public override int Speed
        {
            get
            {
                return playData.Speed;
            }
            set
            {
                playData.Speed = value;
            }
        }

        public override int Step
        {
            get
            {
                return playData.Step;
            }
            set
            {
                playData.Step = value;
            }
        }

        /// <summary>
        /// Returns the live instance, so changes made through it show up in this border's
        /// properties.
        /// </summary>
        public override ILedPartitionPlayData GetPlayData()
        {
            return playData;
        }

        public override int X
        {
            get
            {
                return playData.X;
            }
            set
            {
                playData.X = value;
                base.X = value;
            }
        }

        public override int Width
        {
            get
            {
                return playData.Width;
            }
            set
            {
                playData.Width = value;
                base.Width = value;
            }
        }
        public override int Y
        {
            get
            {
                return playData.Y;
            }
            set
            {
                playData.Y = value;
                base.Y = value;
            }
        }

        public override int Height
        {
            get
            {
                return playData.Height;
            }
            set
            {
                playData.Height = value;
                base.Height = value;
            }
        }


        #endregion

    }
}
