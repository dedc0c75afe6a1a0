/*
 * Draws a two-colour range bar in a WinForms control: a solid swatch at each end and a horizontal
 * gradient between them, rendered as a bitmap into a docked picture box. The bitmap is rebuilt
 * whenever the swatch width, either colour or the picture box size changes. Clicking a swatch
 * records which end was hit, places a drop-down colour picker below the control (or above it, near
 * the screen edge) and shows it; a committed close writes the picked colour back to that end.
 * Callers sample colours by reading pixels from the current bitmap. The picker and its host are
 * static, created by the first instance and shared by every bar.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows.Forms;
using DropdownControls;
using Resources3;

namespace ColorRangeControls
{
	internal class ColorRangeBar : DropdownHostControl
	{
		/// <summary>
		/// Width in pixels of each end swatch; UpdateLayout lowers it to a third of the picture box
		/// width when two swatches would not fit.
		/// </summary>
		private int maxWidth;

		private Color startColor;

		private Color endColor;

		private static ColorPicker colorPicker;

		private static DropDownHost<Color> dropDownHost;

		private Rectangle startRect;

		private Rectangle endRect;

		private Rectangle gradientRect;

		/// <summary>
		/// Which swatch was last pressed: 1 for start, 2 for end, -1 for none; CloseDropdown reads
		/// it to choose the colour to replace.
		/// </summary>
		private int selectedEnd;

		private IContainer components;

		private PictureBox pictureBox;

		[Browsable(true)]
		[Category("ColorBar")]
		[Description("最大宽度")]
		public int MaxWidth
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.maxWidth;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.maxWidth = value;
				// Layout runs before drawing so an oversized value is reduced first.
				this.UpdateLayout();
				this.RedrawBar();
			}
		}

		[Browsable(true)]
		[Category("ColorBar")]
		[Description("起始颜色")]
		public Color StartColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.startColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.startColor = value;
				this.RedrawBar();
			}
		}

		[Browsable(true)]
		[Category("ColorBar")]
		[Description("起始颜色")]
		public Color EndColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.endColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.endColor = value;
				this.RedrawBar();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ColorRangeBar()
		{
			this.maxWidth = 10;
			this.startColor = Color.Green;
			this.endColor = Color.Red;
			this.startRect = new Rectangle(0, 0, 10, 10);
			this.endRect = new Rectangle(0, 0, 10, 10);
			this.gradientRect = new Rectangle(0, 0, 10, 10);
			this.selectedEnd = -1;
			// Must run before UpdateLayout and RedrawBar, which both read the picture box size.
			this.InitializeComponent();
			base.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			this.UpdateLayout();
			this.RedrawBar();
			// Only the first bar creates the shared host, bound to that instance; later bars reuse
			// it.
			if (ColorRangeBar.colorPicker == null)
			{
				ColorRangeBar.dropDownHost = new DropDownHost<Color>(this);
				ColorRangeBar.colorPicker = new ColorPicker();
				ColorRangeBar.dropDownHost.SetDropdownControl(ColorRangeBar.colorPicker);
				ColorRangeBar.dropDownHost.TopMost = true;
			}
			base.DoubleBuffered = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateLayout()
		{
			// Example: box 138 wide, maxWidth 80: 160 > 138, so maxWidth becomes 46.
			if (this.maxWidth * 2 > this.pictureBox.Width)
			{
				this.maxWidth = this.pictureBox.Width / 3;
			}
			this.startRect = new Rectangle(0, 0, this.maxWidth - 1, this.pictureBox.Height);
			this.startRect = new Rectangle(this.maxWidth, 0, this.pictureBox.Width - 2 * this.maxWidth, this.pictureBox.Height);
			this.endRect = new Rectangle(this.pictureBox.Width - this.maxWidth + 1, 0, this.maxWidth - 1, this.pictureBox.Height);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RedrawBar()
		{
			// The rectangles are recomputed here. For width 138 and maxWidth 10: start covers x
			// 0–8, gradient x 10–127, end x 129–137.
			this.startRect = new Rectangle(0, 0, this.maxWidth - 1, this.pictureBox.Height);
			this.gradientRect = new Rectangle(this.maxWidth, 0, this.pictureBox.Width - 2 * this.maxWidth, this.pictureBox.Height);
			this.endRect = new Rectangle(this.pictureBox.Width - this.maxWidth + 1, 0, this.maxWidth - 1, this.pictureBox.Height);
			Bitmap bitmap = new Bitmap(this.pictureBox.Width, this.pictureBox.Height);
			Graphics graphics = Graphics.FromImage(bitmap);
			graphics.Clear(this.BackColor);
			Rectangle rect = this.startRect;
			// Shrinking by one pixel leaves a BackColor border around each swatch.
			rect.Inflate(-1, -1);
			graphics.FillRectangle(new SolidBrush(this.startColor), rect);
			rect = this.endRect;
			rect.Inflate(-1, -1);
			graphics.FillRectangle(new SolidBrush(this.endColor), rect);
			LinearGradientBrush brush = new LinearGradientBrush(this.gradientRect, this.startColor, this.endColor, LinearGradientMode.Horizontal);
			graphics.FillRectangle(brush, this.gradientRect);
			// Each redraw releases the previous bitmap before replacing it.
			if (this.pictureBox.Image != null)
			{
				this.pictureBox.Image.Dispose();
			}
			this.pictureBox.Image = bitmap;
			graphics.Dispose();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Color GetRandomColor()
		{
			Bitmap bitmap = (Bitmap)this.pictureBox.Image;
			Random random = new Random(new RNGCryptoServiceProvider().GetHashCode());
			// Next(width) yields 0 to width-1, so the sampled x stays inside the gradient, on its
			// middle row.
			return bitmap.GetPixel(random.Next(this.gradientRect.Width) + this.gradientRect.Left, this.gradientRect.Height / 2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Color GetColorAt(int index, int count)
		{
			Bitmap bitmap = (Bitmap)this.pictureBox.Image;
			// A single colour is the gradient's centre pixel; this also keeps count-1 from being
			// zero below.
			if (count == 1)
			{
				return bitmap.GetPixel(this.gradientRect.Width / 2 + this.gradientRect.Left, this.gradientRect.Height / 2);
			}
			// Example: gradient width 118 at x 10, count 5: step is 116/4 = 29. Index 0 gives x
			// 24. Index 4 gives 140, beyond the right edge 127, so it is set to 126.
			float step = (float)(this.gradientRect.Width - 2) / (float)(count - 1);
			int x = (int)((float)this.gradientRect.X + step * (float)index + 0.5f * step);
			if (x > this.gradientRect.Width + this.gradientRect.Left - 1)
			{
				x = this.gradientRect.Width + this.gradientRect.Left - 2;
			}
			return bitmap.GetPixel(x, this.gradientRect.Height / 2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void CloseDropdown(bool commit)
		{
			// Without commit, or with no swatch pressed, the colours stay as they are. Setting
			// through the properties triggers a redraw.
			if (commit && this.selectedEnd != -1)
			{
				if (this.selectedEnd == 1)
				{
					this.StartColor = ColorRangeBar.colorPicker.GetColor();
				}
				else
				{
					this.EndColor = ColorRangeBar.colorPicker.GetColor();
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PictureBox_SizeChanged(object sender, EventArgs e)
		{
			this.UpdateLayout();
			this.RedrawBar();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PictureBox_MouseDown(object sender, MouseEventArgs e)
		{
			this.selectedEnd = -1;
			if (this.startRect.Contains(e.Location))
			{
				this.selectedEnd = 1;
			}
			else if (this.endRect.Contains(e.Location))
			{
				this.selectedEnd = 2;
			}
			if (this.selectedEnd != -1)
			{
				// Location is relative to the parent, so it is converted to screen coordinates;
				// the drop-down starts 2 pixels below the control.
				Point p = base.Parent.PointToScreen(base.Location);
				p.Y += base.Height + 2;
				Rectangle rectangle = base.Parent.RectangleToScreen(base.Bounds);
				Rectangle workingArea = Screen.GetWorkingArea(this);
				// On overflow past the working area, the drop-down's right edge is aligned with
				// the control's right edge. A bottom overflow puts it directly above the control.
				// Negative coordinates are then clamped to 0.
				if (p.X + ColorRangeBar.dropDownHost.Width > workingArea.Right)
				{
					p.X = rectangle.Right - ColorRangeBar.dropDownHost.Width;
				}
				if (p.X < 0)
				{
					p.X = 0;
				}
				if (p.Y + ColorRangeBar.dropDownHost.Height > workingArea.Bottom)
				{
					p.Y = rectangle.Top - ColorRangeBar.dropDownHost.Height;
				}
				if (p.Y < 0)
				{
					p.Y = 0;
				}
				ColorRangeBar.dropDownHost.Location = p;
				// The picker opens showing the pressed end's current colour.
				ColorRangeBar.colorPicker.SetColor((this.selectedEnd == 1) ? this.startColor : this.endColor);
				ColorRangeBar.dropDownHost.ShowDropdown(this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PictureBox_MouseMove(object sender, MouseEventArgs e)
		{
			// The hand cursor appears only over the swatches, the same areas that open the picker.
			if (this.startRect.Contains(e.Location) || this.endRect.Contains(e.Location))
			{
				base.Cursor = Cursors.Hand;
				return;
			}
			base.Cursor = Cursors.Arrow;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets up the docked picture box and wires its size and mouse events to the layout, redraw
		/// and picker handlers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			this.pictureBox = new PictureBox();
			((ISupportInitialize)this.pictureBox).BeginInit();
			base.SuspendLayout();
			this.pictureBox.Dock = DockStyle.Fill;
			this.pictureBox.Location = new Point(0, 0);
			this.pictureBox.Name = StringTable.GetString2(341084);
			this.pictureBox.Size = new Size(138, 25);
			this.pictureBox.TabIndex = 0;
			this.pictureBox.TabStop = false;
			this.pictureBox.SizeChanged += this.PictureBox_SizeChanged;
			this.pictureBox.MouseDown += this.PictureBox_MouseDown;
			this.pictureBox.MouseMove += this.PictureBox_MouseMove;
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.pictureBox);
			base.Name = StringTable.GetString2(341948);
			base.Size = new Size(138, 25);
			((ISupportInitialize)this.pictureBox).EndInit();
			base.ResumeLayout(false);
		}
	}
}
