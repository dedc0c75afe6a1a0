/*
 * Draws one straight line through the middle of a picture box, either horizontally or vertically,
 * in a set thickness and colour. Each property setter stores its value and calls Invalidate, so
 * the next OnPaint redraws the line with the new settings.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace SeparatorLines
{
	internal partial class DividerLine : PictureBox
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DividerLine()
		{
			this.lineThickness = 1;
			this.lineColor = Color.Gray;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnPaint(PaintEventArgs e)
		{
			// Clearing to BackColor first wipes the previous line before the new one is drawn.
			e.Graphics.Clear(BackColor);
			Pen pen = new Pen(this.lineColor, (float)this.lineThickness);
			if (this.direction == DividerLine.LineOrientation.Horizontal)
			{
				// The line runs through the vertical midpoint; integer division means a height of
				// 5 puts it at y = 2.
				e.Graphics.DrawLine(pen, 0, this.Height / 2, this.Width, this.Height / 2);
				return;
			}
			e.Graphics.DrawLine(pen, this.Width / 2, 0, this.Width / 2, this.Height);
		}

		[Category("Setting")]
		[Description("分割线条宽度")]
		public int LineThickness
		{
			get
			{
				return this.lineThickness;
			}
			set
			{
				this.lineThickness = value;
				this.Invalidate();
			}
		}

		[Category("Setting")]
		[Description("分割线方向")]
		public DividerLine.LineOrientation Direction
		{
			get
			{
				return this.direction;
			}
			set
			{
				this.direction = value;
				this.Invalidate();
			}
		}

		[Category("Setting")]
		[Description("线条颜色")]
		public Color LineColor
		{
			get
			{
				return this.lineColor;
			}
			set
			{
				this.lineColor = value;
				this.Invalidate();
			}
		}

		private int lineThickness;

		private DividerLine.LineOrientation direction;

		private Color lineColor;
	}
}
