/*
 * A Panel that paints an optional border in its background and, only inside the designer, red
 * dotted guide lines with size labels. The border uses ShowBorder, the per-side flags and the two
 * offsets, and is read on each background paint. Guide lines come from the VerticalLines and
 * HorizontalLines strings. ParseLengths turns each string into a list of lengths on every paint,
 * and DrawDesignLines draws a line at each running total. The guide-line setters invalidate the
 * panel only when the value changes, so assigning the same value does not repaint.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing;
namespace App.Layout {
	/// <summary>
	/// 空白画布,用于设计参照
	/// </summary>
	class DesignPanel : Panel {

		/// <summary>
		/// 绘制范围边框
		/// </summary>
		[Category("Penel Expand Infomations")]
		[Description("边框线宽")]
		public bool ShowBorder {
			get;
			set;
		}
		/// <summary>
		/// 边框颜色
		/// </summary>
		[Category("Penel Expand Infomations")]
		[Description("边框颜色")]
		public Color BorderColor {
			get;
			set;
		}
		/// <summary>
		/// 边框线宽
		/// </summary>
		[Category("Penel Expand Infomations")]
		[Description("边框线宽")]
		public int BorderWidth {
			get;
			set;
		}
		/// <summary>
		/// 显示上边框
		/// </summary>
		[Category("Penel Expand Infomations")]
		[Description("仅上边框")]
		public bool DrawTopLine {
			get;
			set;
		}
		/// <summary>
		/// 显示下边框
		/// </summary>
		[Category("Penel Expand Infomations")]
		[Description("仅下边框")]
		public bool DrawBottomLine {
			get;
			set;
		}
		/// <summary>
		/// 显示左边框
		/// </summary>
		[Category("Penel Expand Infomations")]
		[Description("仅左边框")]
		public bool DrawLeftLine
		{
			get;
			set;
		}
		/// <summary>
		/// 显示右边框
		/// </summary>
		[Category("Penel Expand Infomations")]
		[Description("仅右边框")]
		public bool DrawRightLine
		{
			get;
			set;
		}
		/// <summary>
		/// 右边框偏移
		/// </summary>
		[Category("Penel Expand Infomations")]
		[Description("右边框偏移")]
		public int RightBorderOffset {
			get;
			set;
		}

		/// <summary>
		/// 下边框偏移
		/// </summary>
		[Category("Penel Expand Infomations")]
		[Description("下边框偏移")]
		public int BottomBorderOffset {
			get;
			set;
		}

		public DesignPanel() {
			// ShowBorder is not set here, so it starts false and no border is drawn until it is
			// enabled; both offsets start at 0.
			BorderColor = Color.FromArgb(216, 216, 216);
			this.DoubleBuffered = true;
			BorderWidth = 2;
			DrawTopLine = true;
			DrawBottomLine = true;
			DrawLeftLine = true;
			DrawRightLine = true;
			verticalLines = "";
			horizontalLines = "";
			showLabels = true;
			// Created once and reused for every label; the family name comes from the string
			// table, at size 6.
			labelFont = new Font(Resources3.StringTable.GetString2(65752), 6);
		}
		protected override void OnPaintBackground(PaintEventArgs e) {
			base.OnPaintBackground(e);
			try {
				if (ShowBorder) {
					Pen pen = new Pen(BorderColor, BorderWidth);
					// When all four sides are on, a single rectangle is drawn. With Width 200 and
					// RightBorderOffset 10, its right edge sits at x = 190.
					if (DrawTopLine && DrawRightLine && DrawLeftLine && DrawBottomLine) {//四遍都有线时
						e.Graphics.DrawRectangle(pen, new Rectangle(0, 0, this.Width - RightBorderOffset, this.Height - BottomBorderOffset));
					}
					else {
						if (DrawTopLine) {
							e.Graphics.DrawLine(pen, new Point(0, 0), new Point(this.Width - RightBorderOffset, 0));//绘制边框线
						}
						if (DrawRightLine) {
							// The right line runs the full height and ignores BottomBorderOffset;
							// the left line below does the same, starting at x = 0.
							e.Graphics.DrawLine(pen, new Point(this.Width - RightBorderOffset, 0), new Point(this.Width - RightBorderOffset, this.Height));//绘制边框线
						}
						if (DrawBottomLine) {
							e.Graphics.DrawLine(pen, new Point(0, this.Height - BottomBorderOffset), new Point(this.Width - RightBorderOffset, this.Height - BottomBorderOffset));//绘制边框线
						}
						if (DrawLeftLine) {
							e.Graphics.DrawLine(pen, new Point(0, 0), new Point(0, this.Height));//绘制边框线
						}
					}
				}				
			}
			catch { }
		}
		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			// Guide lines appear only at design time and never in a running form.
			if (this.DesignMode) {
				DrawDesignLines(e.Graphics);
			}
		}
		string verticalLines;
		string horizontalLines;
		bool showLabels;
		[DefaultValue("")]
		[Description("显示设计垂直线段,以逗号格开")]
		[Category("DesignMode")]
		public string VerticalLines {
			get {
				return verticalLines;
			}
			set {
				// The comparison skips Invalidate when the new string equals the current one.
				if (value != verticalLines) {
					verticalLines = value;
					this.Invalidate();
				}
			}
		}
		[DefaultValue("")]
		[Description("显示设计水平线段,以逗号格开")]
		[Category("DesignMode")]
		public string HorizontalLines {
			get {
				return horizontalLines;
			}
			set {
				if (value != horizontalLines) {
					horizontalLines = value;
					this.Invalidate();
				}
			}
		}
		[Description("显示设计线的位置文字")]
		[Category("DesignMode")]
		[DefaultValue(true)]
		public bool ShowLabels {
			get {
				return showLabels;
			}
			set {
				if (value != showLabels) {
					showLabels = value;
					this.Invalidate();
				}
			}
		}

		void DrawDesignLines(Graphics graphics) {
			// Both lists are parsed again on each paint; nothing is cached between paints except
			// the font.
			List<int> columns = ParseLengths(verticalLines);
			List<int> rows = ParseLengths(horizontalLines);
			Pen pen = new Pen(Color.Red);
			//绘制虚线的属性
			pen.DashStyle = DashStyle.Custom;
			pen.DashPattern = new float[] { 1, 2 };

			// Lengths add up cumulatively. With VerticalLines "50,30" and Width 100, lines fall at
			// x = 50 and x = 80. The label "50" is centred over 0–50 and "30" over 50–80.
			int position = 0;
			// sf centres each column label horizontally at the top of its span; sf2 places each
			// row label at the left, centred vertically.
			StringFormat sf = new StringFormat(StringFormatFlags.NoWrap);
			sf.LineAlignment = StringAlignment.Near;
			sf.Alignment = StringAlignment.Center;

			StringFormat sf2 = new StringFormat(StringFormatFlags.NoWrap);
			sf2.LineAlignment = StringAlignment.Center;
			sf2.Alignment = StringAlignment.Near;
			foreach (int length in columns) {
				position += length;
				// A line whose running total reaches or passes Width is skipped. The total still
				// grows, so later lines are skipped too while lengths are non-negative.
				if (position < this.Width) {
					Rectangle rec = new Rectangle(position - length, 0, length, this.Height);
					graphics.DrawLine(pen,
							position, 0,
							position, this.Height);//绘制边框线
					if (showLabels) {
						//rec 中点
						graphics.DrawString(length.ToString(), labelFont, Brushes.Red, rec, sf);//绘制文字
					}
				}
			}
			// Reset so row positions start again from the top edge.
			position = 0;

			foreach (int length in rows) {
				position += length;
				if (position < this.Height) {
					Rectangle rec = new Rectangle(0, position - length, this.Width, length);
					graphics.DrawLine(pen,
							0, position,
							this.Width, position);//绘制边框线
					if (showLabels) {
						//rec 中点
						graphics.DrawString(length.ToString(), labelFont, Brushes.Red, rec, sf2);//绘制文字
					}
				}
			}
		}
		//缓存字体
		Font labelFont;
		/// <summary>
		/// Null or empty text gives an empty list. Parts that do not parse as integers are dropped
		/// silently, so "10, x,20" yields [10, 20]. Whitespace around each part is trimmed before
		/// parsing.
		/// </summary>
		List<int> ParseLengths(string text) {
			List<int> result = new List<int>();
			if (!string.IsNullOrEmpty(text)) {
				// One string-table value is replaced with another before splitting, so the split
				// below sees only commas as separators.
				text = text.Replace(
						Resources3.StringTable.GetString2(80434),
						Resources3.StringTable.GetString2(57982));
				string[] parts = text.Split(new char[] { ',' });
				foreach (string part in parts) {
					int value = 0;
					//可能是数字
					if (int.TryParse(part.Trim(), out value)) {
						result.Add(value);
					}
				}
			}
			return result;
		}
	}
}
