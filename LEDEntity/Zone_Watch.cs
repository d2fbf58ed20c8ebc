/*
 * Keeps the settings of an analog clock zone in a WatchPlayData object and draws them in two ways.
 * The forwarding properties read and write that object, and the editor preview, the merged show
 * bitmap and the fit check all pass those settings to WatchPlayDataHelper.GetDialBmp for the
 * rectangle inside the border. A second path, UIParamToParam and PaintHelper, works from the
 * uiParam struct instead. It paints markers, caption and date or week separators onto a black
 * background bitmap in param, and records where the date and week digits sit in zone coordinates.
 * The control and the previewer are not serialized, so AfterDeserialize must rebuild them before
 * the zone is used.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Configuration;
using System.Runtime.Serialization;
using LEDCommon;
using LEDPlayData;
using LEDTools;
using LEDTypes;
using LEDPreview;
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace LEDEntity
{
	[Serializable()]
	public class Zone_Watch : Partition, IGetPropertyPageIndex, IPackFile, IPartitionAfterDeserialize, ICloneable
	{
		/// <summary>
		/// Item codes that PaintHelper passes to ShowItem to choose which part of the clock to
		/// draw.
		/// </summary>
		private const int DialFlag = 1;
		private const int ClockWheelFlag = 2;
		private const int DisplayTxtFlag = 3;
		private const int DateFlag = 4;
		private const int WeekFlag = 5;
		private const int SizeNotShow = 0;
		/// <summary>
		/// ShowDial compares point types with these values: 0 draws a circle bitmap, 1 a
		/// square, 2 an Arabic numeral and 3 a Roman numeral.
		/// </summary>
		private const int TypeIsCircle = 0;
		private const int TypeIsRectangle = 1;
		private const int TypeIsDigital = 2;
		private const int TypeIsRoman = 3;
		private const int offset = 0;
		/// <summary>
		/// These match the enable values UIParamToParam writes: 0 when the date or week is shown, 1
		/// when it is hidden.
		/// </summary>
		private const byte ShowFlag = 0;
		private const byte NotShowFlag = 1;
		/// <summary>
		/// Holds the values UIParamToParam and the Show* drawing helpers fill: the border-inset
		/// rectangle, colours, hand lengths, date and week positions and the background bitmap.
		/// </summary>
		private S_Watch param;
		[NonSerialized]
		private DraggablePictureBox displayCtrl;

		/// <summary>
		/// Every property down to WeekFormat2 forwards to playData, so playData is the one store
		/// for these settings, and the serialized zone carries them with it.
		/// </summary>
		public byte JetLag { get { return playData.JetLag; } set { playData.JetLag = value; } }
		public Color HourWheelColor { get { return playData.HourWheelColor; } set { playData.HourWheelColor = value; } }
		public Color MinuteWheelColor { get { return playData.MinuteWheelColor; } set { playData.MinuteWheelColor = value; } }
		public Color SecondWheelColor { get { return playData.SecondWheelColor; } set { playData.SecondWheelColor = value; } }
		public Color HourPointColor { get { return playData.HourPointColor; } set { playData.HourPointColor = value; } }
		public Color MinutePointColor { get { return playData.MinutePointColor; } set { playData.MinutePointColor = value; } }
		public Color Hour369PointColor { get { return playData.Hour369PointColor; } set { playData.Hour369PointColor = value; } }
		public int HourPointSize { get { return playData.HourPointSize; } set { playData.HourPointSize = value; } }
		public int MinutePointSize { get { return playData.MinutePointSize; } set { playData.MinutePointSize = value; } }
		public int Hour369PointSize { get { return playData.Hour369PointSize; } set { playData.Hour369PointSize = value; } }
		public Font Ft { get { return playData.LibFont; } set { playData.LibFont = value; } }
		public int HourWheelWidth { get { return playData.HourWheelWidth; } set { playData.HourWheelWidth = value; } }
		public int MinuteWheelWidth { get { return playData.MinuteWheelWidth; } set { playData.MinuteWheelWidth = value; } }
		public int SecondWheelWidth { get { return playData.SecondWheelWidth; } set { playData.SecondWheelWidth = value; } }
		public String Text { get { return playData.Text; } set { playData.Text = value; } }
		public String WeekHead { get { return playData.WeekHead; } set { playData.WeekHead = value; } }
		public String Week { get { return playData.Week; } set { playData.Week = value; } }
		public DialPointType HourPointType { get { return playData.HourPointType; } set { playData.HourPointType = value; } }
		public DialPointType MinutePointType { get { return playData.MinutePointType; } set { playData.MinutePointType = value; } }
		public DialPointType Hour369PointType { get { return playData.Hour369PointType; } set { playData.Hour369PointType = value; } }
		public bool ShowWeek { get { return playData.ShowWeek; } set { playData.ShowWeek = value; } }
		public bool ShowDate { get { return playData.ShowDate; } set { playData.ShowDate = value; } }
		public DateFormat DateFormat2 { get { return playData.DateFormat2; } set { playData.DateFormat2 = value; } }
		public WeekFormat WeekFormat2 { get { return playData.WeekFormat2; } set { playData.WeekFormat2 = value; } }
		public override Layer ShowLayer
		{
			get
			{
				return Layer.First;
			}
		}
		public override bool HaveBackground
		{
			get
			{
				// The zone reports a background only while its border is enabled.
				return borderObj.Enabled;
			}
		}
		public override int TreeImgIndex
		{
			get
			{
				return 7;
			}
		}
		/// <summary>
		/// The setter writes into displayCtrl, so it can only be used after the constructor or
		/// AfterDeserialize has created the control.
		/// </summary>
		public KeyEventHandler OnDelKey { set { displayCtrl.OnDelKey = value; } }

		public override PictureBox DisplayCtrl
		{
			get
			{
				return displayCtrl;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool Navigationable
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// The zone has no frames: no bitmap list, frame index -1, and the frame navigation methods
		/// below do nothing.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public List<Bitmap> BmpList { get { return null; } }
		[System.ComponentModel.Browsable(false)]
		public int BmpFrameIndex { get { return -1; } set { } }
		public override bool CanAddToProgram(LEDProgram program)
		{
			// Whether the zone fits is decided by the program, which is handed this zone.
			return program.CanReceiveDial(this);
		}
		public override Size DefaultSize
		{
			get
			{
				return new Size(64, 64);
			}
		}

		#region ICloneable Members
		public object Clone()
		{
			// Builds a fresh zone through the constructor, so the copy gets its own control,
			// border and previewer, and then copies the settings over it.
			Zone_Watch p = new Zone_Watch(null, posAndSizeToTextBox);
			// uiParam is a struct, so this assignment copies its fields; the Font and strings
			// inside it are shared references.
			p.uiParam = uiParam;
			// The copy gets its own tree node whose Tag points back at the copy, so selecting the
			// node finds the copy and not this zone.
			p.node = new TreeNode();
			p.node.Tag = p;
			p.node.ImageIndex = this.TreeImgIndex;
			p.node.SelectedImageIndex = this.TreeImgIndex;
			p.borderObj.UIPm = borderObj.UIPm;
			p.displayCtrl.Width = displayCtrl.Width;
			p.displayCtrl.Height = displayCtrl.Height;
			p.posAndSize = posAndSize;
			p.X = X;
			p.Y = Y;
			p.Width = Width;
			p.Height = Height;
			p.Ft = Ft;
			p.Hour369PointColor = Hour369PointColor;
			p.Hour369PointSize = Hour369PointSize;
			p.Hour369PointType = Hour369PointType;
			p.HourPointColor = HourPointColor;
			p.HourPointSize = HourPointSize;
			p.HourPointType = HourPointType;
			p.HourWheelColor = HourWheelColor;
			p.HourWheelWidth = HourWheelWidth;
			p.JetLag = JetLag;
			p.MinutePointColor = MinutePointColor;
			p.MinutePointSize = MinutePointSize;
			p.MinutePointType = MinutePointType;
			p.MinuteWheelColor = MinuteWheelColor;
			p.MinuteWheelWidth = MinuteWheelWidth;
			p.SecondWheelColor = SecondWheelColor;
			p.SecondWheelWidth = SecondWheelWidth;
			p.ShowDate = ShowDate;
			p.ShowWeek = ShowWeek;
			p.Text = Text;
			p.WeekHead = WeekHead;
			p.Week = Week;
			p.BorderEnableFlag = BorderEnableFlag;
			p.BorderEffect = BorderEffect;
			p.BorderSpeed = BorderSpeed;
			p.BorderIndex = BorderIndex;
			p.BorderColor = BorderColor;
			// The border bitmap is cloned so the two zones never share one Bitmap and disposing
			// one leaves the other intact.
			Bitmap bmp = BorderBmp;
			if (null != bmp)
			{
				bmp = bmp.Clone() as Bitmap;
			}
			p.BorderBmp = bmp;
			return p;
		}
		#endregion

		public override void ChangeLanguage()
		{
		}

		public override void ClientChange()
		{
			// The rectangle is updated before the redraw, so the drawing uses the new size.
			UpdateRect();
			Redraw();
		}

		public override bool SizeValid()
		{
			// Unpacks the stored JetLag byte into a JetLag value and a minute offset, which is the
			// form GetDialBmp takes.
			JetLag jetLag;
			int diffMinutes;
			BITools.FromJetLag(JetLag, out jetLag, out diffMinutes);
			// The dial is drawn on the inner rectangle only for its layout; the bitmap is disposed
			// when the block ends, and the checks run inside it, after the call, when they read
			// the text positions WatchPlayDataHelper exposes.
			using (Bitmap dialBmp = WatchPlayDataHelper.GetDialBmp(RectWithoutBorder, true, Text, Ft, ShowDate, ShowWeek, WeekHead, Week, MinutePointSize, MinutePointType, MinutePointColor,
				Hour369PointType, Hour369PointColor, Hour369PointSize, HourPointColor, HourPointSize, HourPointType, HourWheelColor, HourWheelWidth, MinuteWheelColor,
				MinuteWheelWidth, SecondWheelColor, SecondWheelWidth, jetLag, diffMinutes))
			{
				bool valid = true;
				// With the date shown, year, month and day must all lie inside the inner
				// rectangle; with it hidden the check starts as true.
				if (ShowDate)
				{
					valid = RectWithoutBorder.Contains(WatchPlayDataHelper.YearPt)
						&& RectWithoutBorder.Contains(WatchPlayDataHelper.MonthPt)
						&& RectWithoutBorder.Contains(WatchPlayDataHelper.DayPt);
				}
				// The week test runs only when the date check passed, so one failure is enough to
				// report an invalid size.
				if (ShowWeek && valid)
				{
					valid = valid && RectWithoutBorder.Contains(WatchPlayDataHelper.WeekPt);
				}
				return valid;
			}
		}

		[NonSerialized]
		private TimingFreshPreviewer previewer = new TimingFreshPreviewer();
		/// <summary>
		/// The field initializer runs before the constructor body, so the property setters there
		/// already have an object to write to.
		/// </summary>
		private WatchPlayData playData = new WatchPlayData();
		public Zone_Watch(DragInfo dragLimitInfo, UpdatePartitionPosAndSizeToTextBoxDelegate posAndSizeProc)
		{
			// The picture box calls back into this zone to ask whether it is selected, to paint
			// and to report clicks; drag resizes are queued for background parsing.
			displayCtrl = new DraggablePictureBox(dragLimitInfo, IsSelected, PicturePaint, DisplayCtrlClicked);
			displayCtrl.SizeChangeByDrag += DisplayCtrlDragSizeChange;
			posAndSizeToTextBox = posAndSizeProc;
			displayCtrl.UpdatePosAndSize += UpdatePosAndSizeToTextBox;
			// The border wraps the same control, so the border and the dial share one surface.
			borderObj = new PartitionBorder(displayCtrl);
			HourWheelColor = Color.Red;
			HourPointColor = Color.Red;
			MinuteWheelColor = Color.Red;
			MinutePointColor = Color.Red;
			SecondWheelColor = Color.Red;
			Hour369PointColor = Color.Red;
			// The default font size comes from application settings; int.Parse throws when
			// DftFontSize is missing or not an integer, so the configuration must hold it.
			Ft = new Font(Tools.GetDefaultFontname(), int.Parse(ConfigurationManager.AppSettings["DftFontSize"]));
			ShowWeek = false;
			ShowDate = false;
			Text = Tools.GetMsgFunc("BeiJing");
			// The default offset is built from type 0 and value 0 and stored as a byte, the form
			// FromJetLag unpacks.
			JetLag = (byte)Tools.GetJetLag(0, 0);
			WeekHead = null;
			// The week text starts as today's name, so a new zone shows the current weekday.
			Week = Tools.GetWeekStr(DateTime.Now.DayOfWeek);
			HourPointSize = 3;
			Hour369PointSize = 3;
			MinutePointSize = 1;
			HourWheelWidth = 1;
			MinuteWheelWidth = 1;
			SecondWheelWidth = 1;
			// The previewer paints through PreviewPaint, which reads the same playData settings as
			// GenerateShowBmp.
			previewer.PaintProc = PreviewPaint;
			// Both formats are built last, after the localized texts they use can be loaded.
			InitDateFormat();
			InitWeekFormat();
		}
		public override void UpdateUIParamToControls()
		{

		}
		[Serializable]
		public struct UIParam
		{
			public Color hourColor;
			public Color minuteColor;
			public Color secondColor;
			public Color hourPointColor;
			public Color point369Color;
			public Color minutePointColor;
			public int hourWidthIndex;
			public int hourWidth;
			public int minuteWidth;
			public int minuteWidthIndex;
			public int secondWidth;
			public int secondWidthIndex;
			public int minutePointType;
			public int minutePointSize;
			public int minutePointSizeIndex;
			public int point369Type;
			public int point369Size;
			public int point369SizeIndex;
			public int hourPointType;
			public int hourPointSize;
			public int hourPointSizeIndex;
			public String displayTxt;
			public Font txtFont;
			public String fontName;
			public int fontSize;
			public bool showDate;
			public bool showWeek;
			public string week;
			public JetLag jetLagType;
			public int jetLagValue;
		}

		public UIParam uiParam;

		public void UpdateNavigationCtrl()
		{
		}

		public void ShowPrevFrame()
		{
		}

		public void ShowNextFrame()
		{
		}

		public void ShowFirstFrame()
		{
		}

		public void ShowLastFrame()
		{
		}

		public int GetPropertyPageIndex()
		{
			// Same index as TreeImgIndex; both return 7 for this zone type.
			return 7;
		}

		/// <summary>
		/// Rebuilds everything serialization skipped: the tree node link, the previewer, the
		/// picture box with its callbacks, and the border's link to that control.
		/// </summary>
		public void AfterDeserialize(TreeNode treeNode, DragInfo dragLimitInfo, UpdatePartitionPosAndSizeToTextBoxDelegate[] posAndSizeProcs, UpdateNavigationCtrlDelegate updateNavigation, KeyEventHandler deleteKeyProc)
		{
			node = treeNode;
			Selected = false;
			previewer = new TimingFreshPreviewer();
			previewer.PaintProc = PreviewPaint;
			displayCtrl = new DraggablePictureBox(dragLimitInfo, IsSelected, PicturePaint, DisplayCtrlClicked);
			displayCtrl.SizeChangeByDrag += DisplayCtrlDragSizeChange;
			// The array holds one position callback per zone type, and this zone uses index 5.
			posAndSizeToTextBox = posAndSizeProcs[5];
			displayCtrl.UpdatePosAndSize += UpdatePosAndSizeToTextBox;
			borderObj.AfterDeserialize();
			// The border is restored and sized before the control is placed, so ClientChange below
			// redraws with a valid border.
			borderObj.SetRect(BorderRect);
			borderObj.PartitionCtrl = displayCtrl;
			// Cell coordinates become pixels by multiplying by the cell width for the zoom level,
			// e.g. X = 10 at 4 pixels per cell puts the control at 40.
			displayCtrl.Left = X * Tools.ZoomNumToCellWidth(ZoomNum);
			displayCtrl.Top = Y * Tools.ZoomNumToCellWidth(ZoomNum);
			displayCtrl.Width = Width * Tools.ZoomNumToCellWidth(ZoomNum);
			displayCtrl.Height = Height * Tools.ZoomNumToCellWidth(ZoomNum);

			// ClientChange recomputes the rectangle and redraws once everything above is in place.
			ClientChange();
			// Set last because the setter writes into the displayCtrl created above.
			OnDelKey = deleteKeyProc;
		}

		public void PackFile(Stream destStream)
		{
		}

		public void UnPackFile(Stream sourceStream)
		{
		}

		private void DisplayCtrlDragSizeChange()
		{
			// A drag resize does not redraw at once; the zone is queued for
			// PartitionBackgroundWorker to process.
			PartitionBackgroundWorker.AddParseListItem(this);
		}
		/// <summary>
		/// Copies uiParam into param, measured inside the border: with X = 0, Width = 64 and a
		/// border of 2, x becomes 2 and width 60.
		/// </summary>
		private void UIParamToParam()
		{
			param.flag = LedPlayDataContants.WatchFlag;
			param.x = X + borderObj.BorderHeight;
			param.y = Y + borderObj.BorderHeight;
			param.width = Width - borderObj.BorderHeight * 2;
			param.height = Height - borderObj.BorderHeight * 2;
			// The time zone type and value from the page are packed into one code by
			// Tools.GetJetLag.
			param.jetLag = Tools.GetJetLag(uiParam.jetLagType, uiParam.jetLagValue);
			// Showing the date writes 0 (ShowFlag) into all three enables, hiding it writes 1
			// (NotShowFlag).
			if (uiParam.showDate)
			{
				param.yearEnable = ShowFlag;
				param.monthEnable = ShowFlag;
				param.dayEnable = ShowFlag;
			}
			else
			{
				param.yearEnable = NotShowFlag;
				param.monthEnable = NotShowFlag;
				param.dayEnable = NotShowFlag;
			}
			if (uiParam.showWeek)
			{
				param.weekEnable = ShowFlag;
			}
			else
			{
				param.weekEnable = NotShowFlag;
			}
			// Date and week colours are always red here, matching the fixed red the Show* helpers
			// draw with.
			param.yearColor = Tools.GetColorCode(Color.Red);
			param.monthColor = Tools.GetColorCode(Color.Red);
			param.dayColor = Tools.GetColorCode(Color.Red);
			param.weekColor = Tools.GetColorCode(Color.Red);

			param.hourWidth = uiParam.hourWidth;
			param.hourColor = Tools.GetColorCode(uiParam.hourColor);
			param.minuteWidth = uiParam.minuteWidth;
			param.minuteColor = Tools.GetColorCode(uiParam.minuteColor);
			param.secondWidth = uiParam.secondWidth;
			param.secondColor = Tools.GetColorCode(uiParam.secondColor);
			// The background is a black bitmap of the display size; PaintHelper with paintNumbers
			// false paints markers, caption and separators on it but leaves out the hands and the
			// changing digits.
			param.bkBmp = new Bitmap(this.DisplaySize.Width, this.DisplaySize.Height);
			using (Graphics g = Graphics.FromImage(param.bkBmp))
			{
				g.Clear(Color.Black);
				// Drawing here also fills param with the date and week positions the Show* helpers
				// record.
				PaintHelper(g, false);
			}
			param.LibraryFont = uiParam.txtFont;
		}

		public void Start()
		{
		}

		public void PreparePreviewData()
		{
		}

		protected override void GenerateShowBmp()
		{
			JetLag jetLag;
			int diffMinutes;
			// Like SizeValid and PreviewPaint, this draws the dial from the playData settings
			// inside the border; the three copies of the call must be kept in step.
			BITools.FromJetLag(JetLag, out jetLag, out diffMinutes);
			using (Bitmap dialBmp = WatchPlayDataHelper.GetDialBmp(RectWithoutBorder, true, Text, Ft, ShowDate, ShowWeek, WeekHead, Week, MinutePointSize, MinutePointType, MinutePointColor,
				Hour369PointType, Hour369PointColor, Hour369PointSize, HourPointColor, HourPointSize, HourPointType, HourWheelColor, HourWheelWidth, MinuteWheelColor,
				MinuteWheelWidth, SecondWheelColor, SecondWheelWidth, jetLag, diffMinutes))
			{
				// The border bitmap and the dial are combined into one Width by Height bitmap,
				// which becomes bmpShow; dialBmp itself is disposed after the merge.
				MergeBmp mergeBmp = new MergeBmp(Width, Height, borderObj.Bmp, dialBmp);
				bmpShow = mergeBmp.Merge();
			}
		}
		private void PreviewPaint(Graphics g)
		{
			JetLag jetLag;
			int diffMinutes;
			BITools.FromJetLag(JetLag, out jetLag, out diffMinutes);
			using (Bitmap dialBmp = WatchPlayDataHelper.GetDialBmp(RectWithoutBorder, true, Text, Ft, ShowDate, ShowWeek, WeekHead, Week, MinutePointSize, MinutePointType, MinutePointColor,
				Hour369PointType, Hour369PointColor, Hour369PointSize, HourPointColor, HourPointSize, HourPointType, HourWheelColor, HourWheelWidth, MinuteWheelColor,
				MinuteWheelWidth, SecondWheelColor, SecondWheelWidth, jetLag, diffMinutes))
			{
				// The dial is drawn at the top-left of the Graphics the previewer hands in.
				g.DrawImage(dialBmp, 0, 0);
			}
		}

		private void InitDateFormat()
		{
			// The format text comes from a localized message named in application settings; the
			// three positions mirror the offsets ShowDateFunc slices for year, month and day (0
			// and 4, 5 and 2, 8 and 2).
			this.DateFormat2 = new DateFormat(Tools.GetMsgFunc(ConfigurationManager.AppSettings["DefaultDateFormat"]),
				new FormatStringPos(0, 4), new FormatStringPos(5, 2), new FormatStringPos(8, 2));
		}
		private void InitWeekFormat()
		{
			// Ordered Sunday first, the same order as System.DayOfWeek, so a DayOfWeek value cast
			// to int indexes the right name.
			string[] weekStrs = new string[]
				{
					Tools.GetMsgFunc("Sunday"),
					Tools.GetMsgFunc("Monday"),
					Tools.GetMsgFunc("Tuesday"),
					Tools.GetMsgFunc("Wednesday"),
					Tools.GetMsgFunc("Thursday"),
					Tools.GetMsgFunc("Friday"),
					Tools.GetMsgFunc("Saturday")
				};
			// The position (2, 1) mirrors ShowWeekFunc, which treats the character at index 2 of
			// the week text as the changing part.
			this.WeekFormat2 = new WeekFormat(Tools.GetMsgFunc(ConfigurationManager.AppSettings["DefaultWeekFormat"]), null, weekStrs, new FormatStringPos(2, 1));
		}

		[OnDeserialized()]
		private void OnDeserialized(StreamingContext context)
		{
			if (null == DateFormat2)
			{
				InitDateFormat();
			}
			if (null == WeekFormat2)
			{
				InitWeekFormat();
			}
		}

		/// <summary>
		/// Lays the clock out on the display size: centre in the middle and radius half the shorter
		/// side minus 5, e.g. 64 by 48 gives centre (32, 24) and radius 19. The dial always comes
		/// first, the hands only when paintNumbers is true, then the caption and the date or week
		/// below the centre.
		/// </summary>
		public void PaintHelper(Graphics g, bool paintNumbers)
		{
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			bool offsetAdded = true;
			int centerX = DisplaySize.Width / 2;
			int centerY = DisplaySize.Height / 2;
			int radius;
			int margin = 5;
			if (DisplaySize.Width > DisplaySize.Height)
			{
				radius = DisplaySize.Height / 2 - margin;
			}
			else
			{
				radius = DisplaySize.Width / 2 - margin;
			}
			int itemX = 0;
			int itemY = 0;
			ShowItem(DialFlag, centerX, centerY, radius, ref itemX, ref itemY, g, paintNumbers, ref offsetAdded);
			if (paintNumbers)
				ShowItem(ClockWheelFlag, centerX, centerY, radius, ref itemX, ref itemY, g, paintNumbers, ref offsetAdded);
			// The caption is centred horizontally and its middle sits half a radius above the
			// centre.
			Size size = TextRenderer.MeasureText(uiParam.displayTxt, uiParam.txtFont, new Size(0, 0), TextFormatFlags.NoPadding);
			itemX = centerX - size.Width / 2;
			itemY = centerY - radius / 2 - size.Height / 2;
			ShowItem(DisplayTxtFlag, centerX, centerY, radius, ref itemX, ref itemY, g, paintNumbers, ref offsetAdded);
			// shownCount counts the shown items of date and week; with none shown, neither case runs
			// and nothing is drawn below the centre.
			int shownCount = 0;
			if (uiParam.showDate)
				shownCount++;
			if (uiParam.showWeek)
				shownCount++;
			Size weekSize;
			int gap = 0;
			switch (shownCount)
			{
				// With one item, the date or the week is centred horizontally with its middle half
				// a radius below the centre.
				case 1:
					if (uiParam.showDate)
					{
						size = TextRenderer.MeasureText(DateTime.Now.ToString("yyyy/MM/dd"), uiParam.txtFont, new Size(0, 0), TextFormatFlags.NoPadding);
						itemX = centerX - size.Width / 2;
						itemY = centerY + radius / 2 - size.Height / 2;
						ShowItem(DateFlag, centerX, centerY, radius, ref itemX, ref itemY, g, paintNumbers, ref offsetAdded);
					}
					else
					{
						size = TextRenderer.MeasureText(uiParam.week, uiParam.txtFont, new Size(0, 0), TextFormatFlags.NoPadding);
						itemX = centerX - size.Width / 2;
						itemY = centerY + radius / 2 - size.Height / 2;
						ShowItem(WeekFlag, centerX, centerY, radius, ref itemX, ref itemY, g, paintNumbers, ref offsetAdded);
					}
					break;
				// With both shown, the space from the centre to the rim minus both text heights is
				// split into three equal gaps; with radius 27 and heights 8 and 8, gap is 3, the date
				// starts at centerY + 3 and the week at centerY + 14.
				case 2:
					gap = 0;
					size = TextRenderer.MeasureText(DateTime.Now.ToString("yyyy/MM/dd"), uiParam.txtFont, new Size(0, 0), TextFormatFlags.NoPadding);
					weekSize = TextRenderer.MeasureText(uiParam.week, uiParam.txtFont, new Size(0, 0), TextFormatFlags.NoPadding);
					gap = (radius - size.Height - weekSize.Height) / 3;
					itemX = centerX - size.Width / 2;
					itemY = centerY + gap;
					ShowItem(DateFlag, centerX, centerY, radius, ref itemX, ref itemY, g, paintNumbers, ref offsetAdded);
					itemX = centerX - weekSize.Width / 2;
					// The week starts one gap below the bottom of the date line.
					itemY += gap + size.Height;
					ShowItem(WeekFlag, centerX, centerY, radius, ref itemX, ref itemY, g, paintNumbers, ref offsetAdded);
					break;
			}
		}

		/// <summary>
		/// Sends each item code to its drawing method; itemX is passed by reference so the date and
		/// week helpers leave it at the end of the text they drew.
		/// </summary>
		private void ShowItem(int itemFlag, int centerX, int centerY, int radius, ref int itemX, ref int itemY, Graphics g, bool paintNumbers, ref bool offsetAdded)
		{
			if (DialFlag == itemFlag)
			{
				ShowDial(centerX, centerY, radius, g, paintNumbers, ref offsetAdded);
			}
			else if (ClockWheelFlag == itemFlag)
			{
				ShowWheel(centerX, centerY, radius, g, paintNumbers, ref offsetAdded);
			}
			else if (DateFlag == itemFlag)
			{
				ShowDateFunc(ref itemX, itemY, g, paintNumbers, ref offsetAdded);
			}
			else if (WeekFlag == itemFlag)
			{
				ShowWeekFunc(ref itemX, itemY, g, paintNumbers, ref offsetAdded);
			}
			else if (DisplayTxtFlag == itemFlag)
			{
				ShowDisplayTxt(ref itemX, itemY, g);
			}
		}

		private Bitmap GetDotBmp(Color clr)
		{
			// A one-pixel bitmap of the colour, used for markers of size 1.
			Bitmap bmp = new Bitmap(1, 1);
			bmp.SetPixel(0, 0, clr);
			return bmp;
		}
		private Bitmap GetRectBmp(Color clr, int width)
		{
			// Width 1 reuses the dot; any other width gives a solid square of that side.
			if (width == 1)
				return GetDotBmp(clr);
			else
			{
				Bitmap bmp = new Bitmap(width, width);
				using (Graphics g = Graphics.FromImage(bmp))
				{
					g.Clear(clr);
				}
				return bmp;
			}
		}
		/// <summary>
		/// Returns a small round marker for sizes 1 to 4 and null for any other size; sizes 3 and 4
		/// paint on black so the corners stay black.
		/// </summary>
		private Bitmap GetCircleBmp(Color clr, int radius)
		{
			switch (radius)
			{
				case 1:
					return GetDotBmp(clr);
				case 2:
					return GetRectBmp(clr, 2);
				case 3:
					// Size 3 is a plus sign: a horizontal and a vertical line through the middle
					// pixel.
					Bitmap bmp3 = new Bitmap(3, 3);
					using (Graphics g = Graphics.FromImage(bmp3))
					using (Pen pen = new Pen(clr))
					{
						g.Clear(Color.Black);
						g.DrawLine(pen, new Point(0, 1), new Point(2, 1));
						g.DrawLine(pen, new Point(1, 0), new Point(1, 2));
					}
					return bmp3;
				case 4:
					// Size 4 is a filled square with its four corner pixels left black.
					Bitmap bmp = new Bitmap(4, 4);
					using (Graphics g = Graphics.FromImage(bmp))
					using (Pen pen = new Pen(clr))
					{
						g.Clear(Color.Black);
						g.DrawLine(pen, new Point(1, 0), new Point(2, 0));
						g.DrawLine(pen, new Point(0, 1), new Point(3, 1));
						g.DrawLine(pen, new Point(0, 2), new Point(3, 2));
						g.DrawLine(pen, new Point(1, 3), new Point(2, 3));
					}
					return bmp;
				default:
					return null;
			}
		}

		private void ShowDial(int centerX, int centerY, int radius, Graphics g, bool paintNumbers, ref bool offsetAdded)
		{
			float f;
			if (SizeNotShow != uiParam.minutePointSize)
			{
				f = uiParam.minutePointSize;
				int x = 0;
				int y = 0;
				// Puts a minute marker every 6 degrees but skips multiples of 30, which belong to
				// the hour markers: 48 markers in all.
				for (int i = 6; i < 360; i += 6)
				{
					if (i % 30 == 0)
					{
						continue;
					}
					// Sine for x and minus cosine for y start at twelve o'clock and go clockwise
					// with y growing downward; half the marker size is subtracted so the bitmap is
					// centred, e.g. size 3 moves it back 1 pixel.
					x = (int)(centerX + Math.Sin(i * Math.PI / 180) * radius - uiParam.minutePointSize / 2);
					y = (int)(centerY + -Math.Cos(i * Math.PI / 180) * radius - uiParam.minutePointSize / 2);
					if (TypeIsCircle == uiParam.minutePointType)
					{
						using (Bitmap mark = GetCircleBmp(uiParam.minutePointColor, uiParam.minutePointSize)) g.DrawImage(mark, x, y);
					}
					else if (TypeIsRectangle == uiParam.minutePointType)
						using (Bitmap mark = GetRectBmp(uiParam.minutePointColor, uiParam.minutePointSize)) g.DrawImage(mark, x, y);
				}
			}
			// When the 3, 6, 9 and 12 markers look the same as the other hour markers, the hour
			// loop draws all twelve and the separate loop below is skipped.
			bool same369 = ((uiParam.hourPointType == uiParam.point369Type) && (uiParam.hourPointColor == uiParam.point369Color)
				&& (uiParam.hourPointSize == uiParam.point369Size));
			string[] Roman = { "I", "II", "III", "IV", "V", "VI", "VII", "VIII", "IX", "X", "XI", "XII" };
			Color clr;
			if (SizeNotShow != uiParam.hourPointSize)
			{
				f = uiParam.hourPointSize;
				int x = 0;
				int y = 0;
				// i is the angle and j the hour number, from 30 degrees and hour 1 to 360 degrees
				// and hour 12.
				for (int i = 30, j = 1; i <= 360; i += 30, j++)
				{
					clr = uiParam.hourPointColor;
					// Quarter hours are left to the 3-6-9 loop unless their style matches the hour
					// markers.
					if (i % 90 == 0)
					{
						clr = uiParam.point369Color;
						if (!same369)
							continue;
					}
					x = (int)(centerX + (float)(Math.Sin(i * Math.PI / 180) * radius) - uiParam.hourPointSize / 2);
					y = (int)(centerY - (float)(Math.Cos(i * Math.PI / 180) * radius) - uiParam.hourPointSize / 2);
					if (TypeIsCircle == uiParam.hourPointType)
					{
						using (Bitmap mark = GetCircleBmp(uiParam.hourPointColor, uiParam.hourPointSize)) g.DrawImage(mark, x, y);
					}
					else if (TypeIsRectangle == uiParam.hourPointType)
						using (Bitmap mark = GetRectBmp(uiParam.hourPointColor, uiParam.hourPointSize)) g.DrawImage(mark, x, y);
					else if (TypeIsDigital == uiParam.hourPointType)
					{
						// Numerals are moved back by half their measured size so the text is
						// centred on the marker point.
						x -= TextRenderer.MeasureText(g, j.ToString(), null, new Size(0, 0), TextFormatFlags.NoPadding).Width / 2;
						y -= TextRenderer.MeasureText(g, j.ToString(), null, new Size(0, 0), TextFormatFlags.NoPadding).Height / 2;
						TextRenderer.DrawText(g, j.ToString(), null, new Point(x, y), uiParam.hourPointColor, TextFormatFlags.NoPadding);
					}
					else if (TypeIsRoman == uiParam.hourPointType)
					{
						// j runs from 1 to 12, so Roman[j - 1] is the numeral for hour j.
						x -= TextRenderer.MeasureText(g, Roman[j - 1], null, new Size(0, 0), TextFormatFlags.NoPadding).Width / 2;
						y -= TextRenderer.MeasureText(g, Roman[j - 1], null, new Size(0, 0), TextFormatFlags.NoPadding).Height / 2;
						TextRenderer.DrawText(g, Roman[j - 1], null, new Point(x, y), uiParam.hourPointColor, TextFormatFlags.NoPadding);
					}
				}
			}
			if (!same369)
			{
				if (SizeNotShow != uiParam.point369Size)
				{
					f = uiParam.point369Size;
					int x = 0;
					int y = 0;
					// Visits only the quarter hours, 90 to 360 degrees, with j stepping 2, 5, 8,
					// 11.
					for (int i = 90, j = 2; i <= 360; i += 90, j += 3)
					{
						x = (int)(centerX + Math.Sin(i * Math.PI / 180) * radius - uiParam.point369Size / 2);
						y = (int)(centerY + -Math.Cos(i * Math.PI / 180) * radius - uiParam.point369Size / 2);
						if (TypeIsCircle == uiParam.point369Type)
						{
							using (Bitmap mark = GetCircleBmp(uiParam.point369Color, uiParam.point369Size)) g.DrawImage(mark, x, y);
						}
						else if (TypeIsRectangle == uiParam.point369Type)
							using (Bitmap mark = GetRectBmp(uiParam.point369Color, uiParam.point369Size)) g.DrawImage(mark, x, y);
						else if (TypeIsDigital == uiParam.point369Type)
						{
							x -= TextRenderer.MeasureText(g, j.ToString(), null, new Size(0, 0), TextFormatFlags.NoPadding).Width / 2;
							y -= TextRenderer.MeasureText(g, j.ToString(), null, new Size(0, 0), TextFormatFlags.NoPadding).Height / 2;
							TextRenderer.DrawText(g, (j + 1).ToString(), null, new Point(x, y), uiParam.point369Color, TextFormatFlags.NoPadding);
						}
						else if (TypeIsRoman == uiParam.point369Type)
						{
							// With j at 2, 5, 8 and 11, Roman[j] is III, VI, IX and XII, the
							// numerals for those angles.
							x -= TextRenderer.MeasureText(g, Roman[j], null, new Size(0, 0), TextFormatFlags.NoPadding).Width / 2;
							y -= TextRenderer.MeasureText(g, Roman[j], null, new Size(0, 0), TextFormatFlags.NoPadding).Height / 2;
							TextRenderer.DrawText(g, Roman[j], null, new Point(x, y), uiParam.point369Color, TextFormatFlags.NoPadding);
						}
					}
				}
			}
		}
		private void ShowWheel(int centerX, int centerY, int radius, Graphics g, bool paintNumbers, ref bool offsetAdded)
		{
			PointF pt1, pt2;
			pt1 = new PointF();
			pt2 = new PointF();
            // Hands are fractions of the radius, and every hand gets a short tail of length
            // hourLength / 10 + 1 behind the centre; for radius 27 that is hour 13, minute 16,
            // second 21 and tail 2.
            int hourLength = (int)(radius * 0.5);
            int minuteLength = (int)(radius * 0.6);
            int secondLength = (int)(radius * 0.8);
			int tailLength = hourLength / 10 + 1;
			// The lengths are stored in param as well as used to draw.
			param.hourLength = hourLength;
			param.minuteLength = minuteLength;
			param.secondLength = secondLength;
			// The shown time is the current time moved by the page's time zone settings.
			DateTime dt = Tools.GetDatetime(uiParam.jetLagType, uiParam.jetLagValue);
			//hour
			float angle = (dt.Hour % 12 + dt.Minute / 60.0f + dt.Second / (60 * 60.0f)) / 12 * 360;
			angle = (float)(angle * Math.PI / 180);
			// pt1 is the tail end, on the opposite side of the centre from the tip in pt2.
			pt1.X = (float)(centerX - tailLength * Math.Sin(angle));
			pt1.Y = (float)(centerY + tailLength * Math.Cos(angle));
			pt2.X = (float)(centerX + hourLength * Math.Sin(angle));
			pt2.Y = (float)(centerY + -hourLength * Math.Cos(angle));
			using (Pen pen = new Pen(uiParam.hourColor, uiParam.hourWidth)) g.DrawLine(pen, pt1, pt2);
			//minute
			angle = (dt.Minute + dt.Second / 60.0f) / 60 * 360;
			angle = (float)(angle * Math.PI / 180);
			pt1.X = (float)(centerX - tailLength * Math.Sin(angle));
			pt1.Y = (float)(centerY + tailLength * Math.Cos(angle));
			pt2.X = (float)(centerX + minuteLength * Math.Sin(angle));
			pt2.Y = (float)(centerY + -minuteLength * Math.Cos(angle));
			using (Pen pen = new Pen(uiParam.minuteColor, uiParam.minuteWidth)) g.DrawLine(pen, pt1, pt2);
			//second
			angle = dt.Second / 60.0f * 360;
			angle = (float)(angle * Math.PI / 180);
			pt1.X = (float)(centerX - tailLength * Math.Sin(angle));
			pt1.Y = (float)(centerY + tailLength * Math.Cos(angle));
			pt2.X = (float)(centerX + secondLength * Math.Sin(angle));
			pt2.Y = (float)(centerY + -secondLength * Math.Cos(angle));
			using (Pen pen = new Pen(uiParam.secondColor, uiParam.secondWidth)) g.DrawLine(pen, pt1, pt2);
		}

		private void ShowDateFunc(ref int x, int y, Graphics g, bool paintNumbers, ref bool offsetAdded)
		{
			TextFormatFlags flags = TextFormatFlags.NoPadding;
			// Positions stored in param are in zone coordinates: the local y plus the zone's Y and
			// the border width.
			param.dayY = param.monthY = param.yearY = y + Y + borderObj.BorderHeight;
			param.yearX = x + X + borderObj.BorderHeight;
			DateTime dt = Tools.GetDatetime(uiParam.jetLagType, uiParam.jetLagValue);
			string str = dt.ToString("yyyy/MM/dd");
			// Digits are drawn only when paintNumbers is true, but x still moves past them, so
			// with false the separators land where they would sit beside the digits.
			if (paintNumbers)
			{
				// The indices assume the text as yyyy/MM/dd with one-character separators: year 0
				// to 3, separator 4, month 5 to 6, separator 7, day 8 to 9.
				TextRenderer.DrawText(g, str.Substring(0, 4), uiParam.txtFont, new Point(x, y), Color.Red, flags);
			}
			Size size = TextRenderer.MeasureText(g, str.Substring(0, 4), uiParam.txtFont, new Size(0, 0), flags);
			x += size.Width;
			TextRenderer.DrawText(g, str.Substring(4, 1), uiParam.txtFont, new Point(x, y), Color.Red, flags);
			x += TextRenderer.MeasureText(g, str.Substring(4, 1), uiParam.txtFont, new Size(0, 0), flags).Width;
			// Month and day positions are taken after the preceding separator has been added to x.
			param.monthX = x + X + borderObj.BorderHeight;
			if (paintNumbers)
			{
				TextRenderer.DrawText(g, str.Substring(5, 2), uiParam.txtFont, new Point(x, y), Color.Red, flags);
			}
			size = TextRenderer.MeasureText(g, str.Substring(5, 2), uiParam.txtFont, new Size(0, 0), flags);
			x += size.Width;
			TextRenderer.DrawText(g, str.Substring(7, 1), uiParam.txtFont, new Point(x, y), Color.Red, flags);
			x += TextRenderer.MeasureText(g, str.Substring(7, 1), uiParam.txtFont, new Size(0, 0), flags).Width;
			param.dayX = x + X + borderObj.BorderHeight;
			if (paintNumbers)
			{
				TextRenderer.DrawText(g, str.Substring(8, 2), uiParam.txtFont, new Point(x, y), Color.Red, flags);
			}
			size = TextRenderer.MeasureText(g, str.Substring(8, 2), uiParam.txtFont, new Size(0, 0), flags);
			x += size.Width;
			// Whatever follows the day (nothing for yyyy/MM/dd) is drawn after it.
			TextRenderer.DrawText(g, str.Substring(10), uiParam.txtFont, new Point(x, y), Color.Red, flags);
			x += TextRenderer.MeasureText(g, str.Substring(10), uiParam.txtFont, new Size(0, 0), flags).Width;
		}

		private void ShowWeekFunc(ref int x, int y, Graphics g, bool paintNumbers, ref bool offsetAdded)
		{
			TextFormatFlags flags = TextFormatFlags.NoPadding;
			// The week text must have at least 3 characters: the first two are always drawn, the
			// third only with paintNumbers, and weekX records where that third character starts.
			param.weekY = y + Y + borderObj.BorderHeight;
			TextRenderer.DrawText(g, uiParam.week.Substring(0, 2), uiParam.txtFont, new Point(x, y), Color.Red, flags);
			x += TextRenderer.MeasureText(g, uiParam.week.Substring(0, 2), uiParam.txtFont, new Size(0, 0), flags).Width;
			param.weekX = x + X + borderObj.BorderHeight;
			if (paintNumbers)
			{
				TextRenderer.DrawText(g, uiParam.week.Substring(2, 1), uiParam.txtFont, new Point(x, y), Color.Red, flags);
			}
			x += TextRenderer.MeasureText(g, uiParam.week.Substring(2, 1), uiParam.txtFont, new Size(0, 0), flags).Width;
		}
		private void ShowDisplayTxt(ref int x, int y, Graphics g)
		{
			// The caption is always drawn in red, with TextRenderer's default padding rather than
			// NoPadding.
			TextRenderer.DrawText(g, uiParam.displayTxt, uiParam.txtFont, new Point(x, y), Color.Red);
		}

		protected override IPreview GetPreviewInterface()
		{
			// The previewer built in the constructor or in AfterDeserialize serves as this zone's
			// preview.
			return previewer;
		}
		protected override void XChanged()
		{
			// Each position or size change copies the inner rectangle into playData and the
			// previewer before the base handler runs, so both match the border-inset area.
			playData.X = RectWithoutBorder.X;
			previewer.Rect = RectWithoutBorder;
			base.XChanged();
		}
		protected override void YChanged()
		{
			playData.Y = RectWithoutBorder.Y;
			previewer.Rect = RectWithoutBorder;
			base.YChanged();
		}
		protected override void WidthChanged()
		{
			playData.Width = RectWithoutBorder.Width;
			previewer.Rect = RectWithoutBorder;
			base.WidthChanged();
		}
		protected override void HeightChanged()
		{
			playData.Height = RectWithoutBorder.Height;
			previewer.Rect = RectWithoutBorder;
			base.HeightChanged();
		}

		protected override ILedPartitionPlayData GetPlayData()
		{
			return playData;
		}

		public override void ChangeName(LEDCommon.Func<string, string> getNameFunc)
		{
			// Only renames when a tree node exists; the name is built from the localized word for
			// a watch and the zone's number.
			if (null != node)
				node.Text = GenerateName(getNameFunc("Watch"), Number);
		}
	}
}
