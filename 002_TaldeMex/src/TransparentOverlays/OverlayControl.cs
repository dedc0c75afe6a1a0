/*
 * Fills a control with its BackColor at an adjustable alpha, so it paints as a tinted layer. The
 * Opaque style stops the base class from painting a background, and an extended-style bit is added
 * when the window is created. SetOpacity clamps its input to 0..255 and invalidates, so OnPaint
 * redraws with the new alpha.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace TransparentOverlays
{
	internal class OverlayControl : Control
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OverlayControl()
		{
			this.opacity = 125;
			base.SetStyle(ControlStyles.Opaque, true);
			base.CreateControl();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// Opacity becomes the alpha channel; the default 125 makes the colour about half
			// opaque (125 of 255).
			Color color = Color.FromArgb(this.opacity, this.BackColor);
			using (SolidBrush solidBrush = new SolidBrush(color))
			{
				e.Graphics.FillRectangle(solidBrush, 0, 0, this.Size.Width, this.Size.Height);
			}
			// At design time a black border, inset by one pixel, outlines the control; at run time
			// the border is drawn in the same translucent fill colour.
			if (!this.DesignMode)
			{
				using (Pen pen = new Pen(color))
				{
					e.Graphics.DrawRectangle(pen, 0, 0, base.Width, base.Height);
				}
			}
			else
			{
				e.Graphics.DrawRectangle(Pens.Black, 1, 1, base.Width - 2, base.Height - 2);
			}
		}

		protected override CreateParams CreateParams
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				CreateParams createParams = base.CreateParams;
				createParams.ExStyle |= 32;
				return createParams;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public int GetOpacity()
		{
			return this.opacity;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public void SetOpacity(int value)
		{
			// Out-of-range values are clamped: -10 stores 0 and 300 stores 255.
			if (value < 0)
			{
				this.opacity = 0;
			}
			else if (value > 255)
			{
				this.opacity = 255;
			}
			else
			{
				this.opacity = value;
			}
			base.Invalidate();
		}

		private int opacity;
	}
}
