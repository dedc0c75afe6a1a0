/*
 * Paints menu bars, drop-down menus, image margins, separators and borders with colors from a
 * ThemeColors instance created in the constructor. The background and item overrides branch on the
 * strip type: a MenuStrip gets vertical gradients shaped by a Blend, a drop-down gets solid or
 * plain gradient fills, and other strips fall back to the base renderer. Every gradient here is
 * painted by FillGradient.
 */
using ColorSettings;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Rendering
{
    class GradientMenuRenderer : ToolStripProfessionalRenderer
    {
        /// <summary>
        /// Created once in the constructor; each override asks it for colors on every paint.
        /// </summary>
        private ThemeColors colors;

      

        [MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
		{
			// Set before the type checks, so every strip this renderer paints takes the theme text
			// color.
			e.ToolStrip.ForeColor = colors.TextColor();
			if (e.ToolStrip is ToolStripDropDown)
			{
				e.Graphics.FillRectangle(new SolidBrush(this.colors.DropDownBackground()), e.AffectedBounds);
				return;
			}
			if (e.ToolStrip is MenuStrip)
			{
				Blend blend = new Blend();
				// A factor of 0 means ToolStripStart and 1 means ToolStripEnd. At position 0.5 the
				// factor is 0.9, so the middle of the bar is 90% of the way to the end color and
				// both edges return to the start color.
				float[] positions = new float[]
				{
					0f,
					0.3f,
					0.5f,
					0.8f,
					1f
				};
				float[] factors = new float[]
				{
					0f,
					0.5f,
					0.9f,
					0.5f,
					0f
				};
				blend.Positions = positions;
				blend.Factors = factors;
				// An angle of 90 degrees runs the gradient from top to bottom.
				this.FillGradient(e.Graphics, e.AffectedBounds, this.colors.ToolStripStart(), this.colors.ToolStripEnd(), 90f, blend);
				return;
			}
			base.OnRenderToolStripBackground(e);
		}


     [MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnRenderImageMargin(ToolStripRenderEventArgs e)
		{
			this.FillGradient(e.Graphics, e.AffectedBounds, this.colors.ImageMarginStart(), this.colors.ImageMarginEnd(), 0f, null);
		}



		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
		{
			if (e.ToolStrip is MenuStrip)
			{
				if (e.Item.Selected ||
                    e.Item.Pressed)
				{
					Blend blend = new Blend();
					float[] positions = new float[]
					{
						0f,
						0.3f,
						0.5f,
						0.8f,
						1f
					};
					// Same profile as the bar background, but it peaks at 1, so the midline is
					// fully MenuItemEnd.
					float[] factors = new float[]
					{
						0f,
						0.5f,
						1f,
						0.5f,
						0f
					};
					blend.Positions = positions;
					blend.Factors = factors;
					// The rectangle starts at the origin because item painting uses the item's own
					// coordinates.
					this.FillGradient(e.Graphics, new Rectangle(0, 0, e.Item.Size.Width, e.Item.Size.Height), this.colors.MenuItemStart(), this.colors.MenuItemEnd(), 90f, blend);
					return;
				}
				base.OnRenderMenuItemBackground(e);
				return;
			} else
			{
				// An unselected drop-down item paints nothing here, so the drop-down background
				// shows through.
				if (e.ToolStrip is ToolStripDropDown)
				{
					if (e.Item.Selected)
					{
						this.FillGradient(e.Graphics, new Rectangle(0, 0, e.Item.Size.Width, e.Item.Size.Height), this.colors.DropDownItemStart(), this.colors.DropDownItemEnd(), 90f, null);
						return;
					}
				}
				else
				{
					base.OnRenderMenuItemBackground(e);
				}
			}
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
		{
			e.Graphics.DrawLine(new Pen(this.colors.SeparatorColor()), 0, 2, e.Item.Width, 2);
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
		{
			if (e.ToolStrip is ToolStripDropDown)
			{
				// With a one-pixel pen, DrawRectangle covers width+1 pixels; without the -1 the
				// right and bottom edges would be clipped.
				e.Graphics.DrawRectangle(new Pen(this.colors.BorderColor()), new Rectangle(0, 0, e.AffectedBounds.Width - 1, e.AffectedBounds.Height - 1));
				return;
			}
			base.OnRenderToolStripBorder(e);
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e)
		{
	     	// The arrow color is overwritten on the event args before the base method draws the
	     	// arrow.
	     	e.ArrowColor = Color.Red;
			base.OnRenderArrow(e);
		}



		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FillGradient(Graphics graphics, Rectangle bounds, Color startColor, Color endColor, float angle, Blend blend)
		{
			// With an angle of 0, as used for the image margin, the gradient runs from left to
			// right.
			LinearGradientBrush linearGradientBrush = new LinearGradientBrush(bounds, startColor, endColor, angle);
			if (blend != null)
			{
				linearGradientBrush.Blend = blend;
			}
			GraphicsPath graphicsPath = new GraphicsPath();
			graphicsPath.AddRectangle(bounds);
			// This smoothing mode stays set on the caller's Graphics after the fill.
			graphics.SmoothingMode = SmoothingMode.AntiAlias;
			graphics.FillPath(linearGradientBrush, graphicsPath);
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GradientMenuRenderer()
            : base()
        {
            this.colors = new ThemeColors();
        }
    }
}
