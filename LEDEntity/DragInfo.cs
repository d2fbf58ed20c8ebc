/*
 * Carries the limits for dragging a zone's display control: the control it moves within, a border
 * height and a zoom number, all stored as given without checks.
 */
using System.Windows.Forms;
using LEDEffect;
using LEDLib;
using LEDPlayData;
using LEDTools;
using LEDTypes;

namespace LEDEntity
{
	/// <summary>
	/// 拖动限制信息
	/// </summary>
	public class DragInfo
	{
		private Control control;
		private int borderHeight;
		private int zoomNum;

		public DragInfo(Control ctrl)
		{
			this.control = ctrl;
		}

		public Control Ctrl
		{
			get { return this.control; }
		}

		public int BorderHeight
		{
			get { return this.borderHeight; }
			set { this.borderHeight = value; }
		}

		public int ZoomNum
		{
			get { return this.zoomNum; }
			set { this.zoomNum = value; }
		}
	}
}
