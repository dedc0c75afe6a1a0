/*
 * Makes a WinForms tab control that draws every tab itself. The constructor turns on user
 * painting, and OnPaint fills the background and then draws each tab's rectangle, optional border
 * and centred caption in colours held in fields. Each colour setter stores its value and calls
 * Invalidate so the control repaints. SetShowBorder and SetTextOffsetY only store their value, so
 * the change appears at the next repaint. On the first paint, the tab size is enlarged to fit the
 * widest and tallest caption.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;

namespace ColoredTabs
{
	internal class ColoredTabControl : TabControl
	{
		private Color selectedTabColor;
		private Color selectedTextColor;
		private Color unselectedTabColor;
		private Color unselectedTextColor;
		private bool showBorder;
		private Color borderColor;
		private Color selectedBorderColor;
		private Color backgroundColor;
		/// <summary>
		/// OnPaint moves the caption rectangle down by this many pixels and shortens it by the same
		/// amount. It is 0 unless set, and a negative value moves the text up.
		/// </summary>
		private int textOffsetY;
		/// <summary>
		/// Stays false until the first OnPaint measures the captions. Nothing shown resets it, so
		/// captions added or renamed later never resize the tabs.
		/// </summary>
		private bool itemSizeAdjusted;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public Color GetUnselectedTabColor()
		{
			return this.unselectedTabColor;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public void SetUnselectedTabColor(Color a)
		{
			this.unselectedTabColor = a;
			Invalidate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public Color GetSelectedTabColor()
		{
			return this.selectedTabColor;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public void SetSelectedTabColor(Color a)
		{
			this.selectedTabColor = a;
			Invalidate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public Color GetUnselectedTextColor()
		{
			return this.unselectedTextColor;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public void SetUnselectedTextColor(Color a)
		{
			this.unselectedTextColor = a;
			Invalidate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public Color GetSelectedTextColor()
		{
			return this.selectedTextColor;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public void SetSelectedTextColor(Color a)
		{
			this.selectedTextColor = a;
			Invalidate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public bool GetShowBorder()
		{
			return this.showBorder;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public void SetShowBorder(bool a)
		{
			this.showBorder = a;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public Color GetBorderColor()
		{
			return this.borderColor;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public void SetBorderColor(Color a)
		{
			this.borderColor = a;
			Invalidate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public Color GetSelectedBorderColor()
		{
			return this.selectedBorderColor;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public void SetSelectedBorderColor(Color a)
		{
			this.selectedBorderColor = a;
			Invalidate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public Color GetBackgroundColor()
		{
			return this.backgroundColor;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public void SetBackgroundColor(Color a)
		{
			this.backgroundColor = a;
			Invalidate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public int GetTextOffsetY()
		{
			return this.textOffsetY;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public void SetTextOffsetY(int a)
		{
			this.textOffsetY = a;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ColoredTabControl()
		{
			this.selectedTabColor = Color.FromArgb(251, 211, 205);
			this.selectedTextColor = SystemColors.ControlText;
			this.unselectedTabColor = Color.White;
			this.unselectedTextColor = SystemColors.ControlText;
			this.showBorder = true;
			this.borderColor = Color.FromArgb(194, 194, 194);
			this.selectedBorderColor = Color.FromArgb(219, 92, 70);
			this.backgroundColor = Color.White;
			// UserPaint together with AllPaintingInWmPaint sends all drawing, background included,
			// through OnPaint. ResizeRedraw repaints on every resize, and OptimizedDoubleBuffer
			// draws off-screen first. UpdateStyles applies these flags to the live control.
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
			UpdateStyles();
			this.SizeMode = TabSizeMode.Normal;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnPaint(PaintEventArgs a)
		{
			if (!this.itemSizeAdjusted)
			{
				// Starting at -1 covers a control with no tabs: the padding then gives only 4 by
				// 1, which the grow-only rule below drops in favour of the current ItemSize.
				float maxWidth = -1f;
				float maxHeight = -1f;
				for (int i = 0; i < this.TabCount; i++)
				{
					SizeF sizeF = a.Graphics.MeasureString(this.TabPages[i].Text, this.Font);
					if (sizeF.Width > maxWidth)
					{
						maxWidth = sizeF.Width;
					}
					if (sizeF.Height > maxHeight)
					{
						maxHeight = sizeF.Height;
					}
				}
				// Adds padding around the measured text. For example, if the widest caption
				// measures 60.4 and the tallest 15.1, padding gives 65.4 by 17.1, which the int
				// casts truncate to 65 by 17. Against an ItemSize of 58 by 20 the result is 65 by
				// 20.
				maxWidth += 5f;
				maxHeight += 2f;
				// The tab size only ever grows. If the current ItemSize is already larger in
				// either dimension, it is kept. The flag is set first: a repaint that the new size
				// causes at once must not measure again.
				this.itemSizeAdjusted = true;
				this.ItemSize = new Size(((int)maxWidth > this.ItemSize.Width) ? ((int)maxWidth) : this.ItemSize.Width, ((int)maxHeight > this.ItemSize.Height) ? ((int)maxHeight) : this.ItemSize.Height);
			}
			a.Graphics.SmoothingMode = SmoothingMode.HighQuality;
			a.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			// Centres the caption both ways on a single line. NoClip lets text that is too long
			// draw past the tab rectangle instead of being cut off.
			StringFormat stringFormat = new StringFormat
			{
				Alignment = StringAlignment.Center,
				LineAlignment = StringAlignment.Center,
				Trimming = StringTrimming.EllipsisWord,
				FormatFlags = (StringFormatFlags.NoWrap | StringFormatFlags.NoClip)
			};
			SolidBrush solidBrush = new SolidBrush(this.backgroundColor);
			a.Graphics.FillRectangle(solidBrush, this.ClientRectangle);
			SolidBrush solidBrush2 = new SolidBrush(this.unselectedTabColor);
			SolidBrush solidBrush3 = new SolidBrush(this.selectedTabColor);
			SolidBrush solidBrush4 = new SolidBrush(this.unselectedTextColor);
			SolidBrush solidBrush5 = new SolidBrush(this.selectedTextColor);
			for (int j = 0; j < TabCount; j++)
			{
				Rectangle tabRect = GetTabRect(j);
				// Shrinks each tab by 2 pixels on every side, so the background colour shows as a
				// gap between neighbouring tabs and around them.
				tabRect.Inflate(-2, -2);
				a.Graphics.FillRectangle((j == SelectedIndex) ? solidBrush3 : solidBrush2, tabRect);
				if (this.showBorder)
				{
					// Each tab gets its own pen in the border colour for its state, and the pen is
					// disposed right after the rectangle is drawn.
					Pen pen = (j == SelectedIndex) ? new Pen(this.GetSelectedBorderColor()) : new Pen(this.GetBorderColor());
					a.Graphics.DrawRectangle(pen, tabRect);
					pen.Dispose();
				}
				// Keeps the bottom edge fixed while the top moves down by textOffsetY, so the
				// centred caption drops by about half the offset.
				Rectangle rect = new Rectangle(tabRect.X, tabRect.Y + this.textOffsetY, tabRect.Width, tabRect.Height - this.textOffsetY);
				a.Graphics.DrawString(TabPages[j].Text, Font, (j == SelectedIndex) ? solidBrush5 : solidBrush4, rect, stringFormat);
			}
			// These five brushes and the format are created again on every paint, so they are
			// released here, once all the tabs are drawn.
			solidBrush.Dispose();
			solidBrush2.Dispose();
			solidBrush3.Dispose();
			solidBrush4.Dispose();
			solidBrush5.Dispose();
			stringFormat.Dispose();
		}
	}
}
