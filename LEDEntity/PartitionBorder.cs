/*
 * Holds the border of one zone, whose place and size follow a zone control scaled by zoomNum
 * through Tools.GetActualSize. DrawToItemBmp paints the border image along the four edges.
 * getParam packs the same scaled geometry with the effect and speed for the controller. The
 * control reference is not serialized, so after deserialization PartitionCtrl must be set again
 * before either method runs; zoomNum starts at 0 until ZoomNum is set.
 */
using System;
using System.Drawing;
using LEDTypes;
using System.Windows.Forms;
using LEDPlayData;
using LEDCommon;
using LEDTools;

namespace LEDEntity {
    [Serializable]
    public class PartitionBorder : Border {
        #region 通信类型
        private S_PartitionBorder param;
        #endregion
        #region 字段
        [NonSerialized]
        private Control partitionCtrl;
        private int zoomNum;
        #endregion


        #region 属性
        public int ZoomNum {
            set { zoomNum = value; }
        }
        public Control PartitionCtrl {
            set { partitionCtrl = value; }
        }
        #endregion

        #region 类函数
        public void ChangeLanguage() {
        }
        #endregion
        PartitionBorderPlayData playData = new PartitionBorderPlayData();
        #region 构造方法
        public PartitionBorder(Control partitionCtrl):base(){
            this.partitionCtrl = partitionCtrl;
        }
        #endregion

        #region 显示类函数
        public int zoneBorder()
        {
            return 0;
        }

            #region 做通讯
        public object getParam()
        {
            UIParamToParam();
            return param;
        }

        #endregion
        #region 类函数
        public void DrawToItemBmp(Graphics g)
        {
            if (this.Enabled)
            {
                // The border thickness is BorderHeight, and each side is one strip of that
                // thickness. Example: a control at 0,0 sized 64×32 with thickness 2 gives top
                // (0,0,64,2), right (62,2,2,30), bottom (0,30,62,2) and left (0,2,2,28), so the
                // strips never overlap.
                int borderW = this.BorderHeight;
                int x = Tools.GetActualSize(partitionCtrl.Left, zoomNum);
                int y = Tools.GetActualSize(partitionCtrl.Top, zoomNum);
                int width = Tools.GetActualSize(partitionCtrl.Width, zoomNum);
                int height = Tools.GetActualSize(partitionCtrl.Height, zoomNum);
                // Right and bottom are scaled from the control's own Right and Bottom rather than
                // being computed from the scaled x and width.
                int absRight = Tools.GetActualSize(partitionCtrl.Right, zoomNum);
                int absBottom = Tools.GetActualSize(partitionCtrl.Bottom, zoomNum);
                Rectangle topRect = new Rectangle(x, y, width, borderW);
                Rectangle rightRect = new Rectangle(absRight - borderW, y + borderW, borderW, height - borderW);
                Rectangle bottomRect = new Rectangle(x, absBottom - borderW, width - borderW, borderW);
                Rectangle leftRect = new Rectangle(x, y + borderW, borderW, height - borderW * 2);
                // The same image is drawn on every side, turned by 0, 90, 180 and 270 degrees to
                // follow the edge.
                Tools.ShowSingleBorder(g, topRect, 0, this.Bmp);
                Tools.ShowSingleBorder(g, rightRect, 90, this.Bmp);
                Tools.ShowSingleBorder(g, bottomRect, 180, this.Bmp);
                Tools.ShowSingleBorder(g, leftRect, 270, this.Bmp);
            }
        }
        #endregion
        #region 隐藏类函数
        //将获得的信息存储至结构体param中
        private void UIParamToParam()
        {
            // Position and size are taken from the control, not from the X, Y, Width and Height
            // kept in playData; the picture item size comes from playData's top image.
            param.flag = 11;
            param.x = Tools.GetActualSize(partitionCtrl.Left, zoomNum);
            param.y = Tools.GetActualSize(partitionCtrl.Top, zoomNum);
            param.width = Tools.GetActualSize(partitionCtrl.Width, zoomNum);
            param.height = Tools.GetActualSize(partitionCtrl.Height, zoomNum);
            param.picItemWidth = Bmp.Width;
            param.picItemHeight = Bmp.Height;
            param.picItemCount = 4;
            param.effect = uiParam.playTypeIndex;
            // Sent counting from one and capped at 255: index 0 gives 1, index 300 gives 255.
            param.speed = Math.Min(uiParam.playSpeedIndex + 1, 255);
        }
        #endregion
        #endregion

        /// <summary>
        /// Effect, speed, period and step live only in playData, while the image and geometry setters below also
        /// update the base class.
        /// </summary>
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
        /// Returns the live instance, so changes made through it reach this border's properties.
        /// </summary>
        public override ILedPartitionPlayData GetPlayData()
        {
            return playData;
        }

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

        #region 对playData映射的属性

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
