/*
 * Abstract base for the optional frame around a partition. It keeps the UI choices and enabled
 * state, and mirrors bitmap, effect, speed and rectangle into a BorderPreviewer for live preview.
 * The base geometry and Bmp getters return 0 or null, and their setters ignore the value and only
 * refresh the previewer. Real values must therefore come from derived overrides. Setting Enabled
 * raises PlayDataWrapperEnableChanged, carrying the previewer and GetPlayData. Bitmaps passed to
 * the previewer are clones taken while the source is locked.
 */
using System;
using System.Runtime.Serialization;
using LEDPreview;
using System.Drawing;
using LEDCommon;
using LEDPlayData;

namespace LEDEntity
{
    [Serializable]
    public abstract class Border: IChangeColor, IChangeSize
    {
        //----------select------------------------
        protected UIParam uiParam = new UIParam();

        //----------Event--------------------------
        public event EventHandler<PlayDataWrapperEnabledChangeArgs> PlayDataWrapperEnableChanged;

        /// <summary>
        /// These delegates are NonSerialized, so they are null after deserialization until
        /// reassigned.
        /// </summary>
        [NonSerialized]
        public LEDCommon.Action borderChanged;
        [NonSerialized]
        public CreateBorderQueryDelegate createBorder;

        [NonSerialized]
        public LEDCommon.Action afterCreateBorder;

        /// <summary>
        /// Exposed as Index.
        /// </summary>
        private int bmpCboIndex;
        private ScreenColorType color;
        private bool enabled;


        /// <summary>
        /// Deserialization does not run the constructor or field initializers, so the NonSerialized
        /// previewer would be null. It is rebuilt here from Bmp, Effect and Speed as the derived
        /// class reports them.
        /// </summary>
        [OnDeserialized()]
        private void OnDeserialized(StreamingContext context)
        {
            borderParticipant = new BorderPreviewer();
            borderParticipant.SetBorder(CreatePreviewBorderBmp(Bmp), (BorderEffect)this.Effect, this.Speed);
        }


        /// <summary>
        /// Replaces the whole struct and pushes its bmp through SetBmp, which also applies its play
        /// type and speed.
        /// </summary>
        public UIParam UIPm
        {
            get { return uiParam; }
            set
            {
                uiParam = value;
                SetBmp(value.bmp);
            }
        }

        public int Index { get { return this.bmpCboIndex; } set { this.bmpCboIndex = value; } }
        public ScreenColorType Color { get { return this.color; } set { this.color = value; } }


        public abstract int Period
        { get; set; }

        public abstract int Effect
        { get; set; }

        public abstract int Speed
        { get; set; }

        public abstract int Step
        { get; set; }

        [NonSerialized]
        private BorderPreviewer borderParticipant = new BorderPreviewer();


        /// <summary>
        /// The base getter is null. The base setter hands a clone of the value to the previewer
        /// with the current Effect and Speed.
        /// </summary>
        public virtual Bitmap Bmp
        {
            get { return null; }
            set
            {
                borderParticipant.SetBorder(CreatePreviewBorderBmp(value), (BorderEffect)this.Effect, this.Speed);

            }
        }

        /// <summary>
        /// Null gives null. The lock on the source serialises the clone with BorderHeight, which
        /// locks the same Bmp.
        /// </summary>
        private Bitmap CreatePreviewBorderBmp(Bitmap source)
        {
            if (source == null ) return null;
            lock (source)
            {
                return source.Clone() as Bitmap;
            }
        }

        /// <summary>
        /// The setter ignores the value and rebuilds the preview rectangle from the X, Y, Width and
        /// Height getters, so only overriding getters get real values into the previewer.
        /// </summary>
        public virtual int X
        {
            get { return 0; }
            set { UpdatePreviewRect(); }
        }

        private void UpdatePreviewRect()
        {
            borderParticipant.Rect = new Rectangle(X, Y, Width, Height);
        }

        public virtual int Width
        {
            get { return 0; }
            set { UpdatePreviewRect(); }
        }

        public virtual int Y
        {
            get { return 0; }
            set { UpdatePreviewRect(); }
        }

        public virtual int Height
        {
            get { return 0; }
            set { UpdatePreviewRect(); }
        }

        /// <summary>
        /// The Bmp setter first pushes the bitmap with Effect and Speed. The second SetBorder then
        /// replaces that with uiParam's play type and speed indices, so the uiParam values are what
        /// the previewer keeps.
        /// </summary>
        public void SetBmp(Bitmap bmp)
        {
            Bmp = bmp;
            if (borderParticipant != null)
            {
                borderParticipant.SetBorder(CreatePreviewBorderBmp(bmp), (BorderEffect)uiParam.playTypeIndex, uiParam.playSpeedIndex);
            }
        }

        /// <summary>
        /// Returns 0 when disabled. When enabled it returns Bmp's height under a lock on Bmp, which
        /// throws if Bmp is null.
        /// </summary>
        public int BorderHeight
        {
            get
            {
                if (Enabled)
                {
                    lock (Bmp)
                    {
                        return Bmp.Height;
                    }
                }
                return 0;
            }
        }

        public bool Enabled
        {
            get
            {
                return enabled;
            }
            // Raises the event on every set, even when the value does not change.
            set
            {
                enabled = value;
                this.OnPlayDataWrapperEnableChange();
            }
        }

        public void SetRect(Rectangle rect)
        {
            borderParticipant.Rect = rect;
        }

        public IPreview GetPreviewInterface()
        {
            return borderParticipant;
        }

        private void OnPlayDataWrapperEnableChange()
        {
            if (PlayDataWrapperEnableChanged != null)
            {
                PlayDataWrapperEnableChanged(this, new PlayDataWrapperEnabledChangeArgs { Enabled = this.Enabled, Previewer = this.GetPreviewInterface(), PlayData = this.GetPlayData() });
            }

        }

        private void OnBorderEnableChanged()
        {
        }

        public Border()
        {
           borderParticipant.PvType = PreviewType.Base;
        }

        public abstract ILedPartitionPlayData GetPlayData();

        public void AfterDeserialize()
        {
        }

        /// <summary>
        /// Does nothing unless the border is enabled. It hands the previewer a clone of Bmp with
        /// the current Effect and Speed.
        /// </summary>
        public void RetrieveBorderUIParam()
        {
            if (Enabled)
                borderParticipant.SetBorder(CreatePreviewBorderBmp(Bmp), (BorderEffect)Effect, Speed);
        }

        public void SetEnabled(bool enabled)
        {
        }

        public void BorderCtrlsEventProc(object sender)
        {
        }

        public object Clone()
        {
            return null;
        }

        public byte[] GenerateData()
        {
            return null;
        }

        public void UpdateBorderParamBack()
        {
        }

        public void Redraw()
        {
        }


        public void DoSpecialEffects(Graphics g, int effectCode)
        {
        }


        private void RadioButtonChanged()
        {
        }


        private void UpdateCtrlsState()
        {
        }

        #region struct
        /// <summary>
        /// A value type, so UIPm returns a copy. bmp is NonSerialized and comes back null after
        /// deserialization.
        /// </summary>
        [Serializable]
        public struct UIParam
        {
            public bool borderEnabled;
            public ScreenColorType selColor;
            public int borderComboIndex;
            public int playTypeIndex;
            public int playSpeedIndex;
            [NonSerialized]
            public Bitmap bmp;
        }

        #endregion


        /// <summary>
        /// Disables the border when the stored Color has a larger numeric value than the new one.
        /// For example, stored 2 and new 1 disables it, while equal or larger values leave it
        /// alone. The stored Color itself is not changed.
        /// </summary>
        public void ChangeColor(ScreenColorType color)
        {
            if (Enabled)
            {
                int storedColor = (int)this.Color;
                if (storedColor > (int)color)
                {
                    Enabled = false;
                }
            }
        }

        /// <summary>
        /// Applies only while enabled. Each assignment refreshes the preview rectangle, so the
        /// previewer is updated twice.
        /// </summary>
        public void ChangeSize(Size sz)
        {
            if (enabled)
            {

                this.Width = sz.Width;
                this.Height = sz.Height;

            }
        }

        /// <summary>
        /// Gives 1 for an enabled border and 0 otherwise.
        /// </summary>
        public int Count()
        {
            if (Enabled) return 1;
            return 0;
        }
    }
}
