/*
 * Paints a DataGridView combo box cell by hand rather than through the base painting. Paint
 * forwards to PaintPrivate, which paints the border and shrinks the bounds to the area inside it.
 * It then fills the background, draws a small gray marker near the right edge and writes the
 * formatted text to the left of that marker. A cell under edit gets no text and no selection
 * background. KeyEntersEditMode widens the set of keys that open the editor.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace TaldeMex.PocketControls
{
	public class PaDataGridViewComboBoxCell : global::System.Windows.Forms.DataGridViewComboBoxCell
	{
		public PaDataGridViewComboBoxCell()
		{
		}

		/// <summary>
		/// Passes formattedValue instead of value, requests no content or error icon bounds, and
		/// sets paint to true.
		/// </summary>
		protected override void Paint(global::System.Drawing.Graphics graphics, global::System.Drawing.Rectangle clipBounds, global::System.Drawing.Rectangle cellBounds, int rowIndex, global::System.Windows.Forms.DataGridViewElementStates cellState, object value, object formattedValue, string errorText, global::System.Windows.Forms.DataGridViewCellStyle cellStyle, global::System.Windows.Forms.DataGridViewAdvancedBorderStyle advancedBorderStyle, global::System.Windows.Forms.DataGridViewPaintParts paintParts)
		{
			this.PaintPrivate(graphics, clipBounds, cellBounds, rowIndex, cellState, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts, false, false, true);
		}

		private bool HasBorderPart(global::System.Windows.Forms.DataGridViewPaintParts paintParts)
		{
			return (paintParts & global::System.Windows.Forms.DataGridViewPaintParts.Border) != global::System.Windows.Forms.DataGridViewPaintParts.None;
		}

		private bool HasSelectionBackgroundPart(global::System.Windows.Forms.DataGridViewPaintParts paintParts)
		{
			return (paintParts & global::System.Windows.Forms.DataGridViewPaintParts.SelectionBackground) != global::System.Windows.Forms.DataGridViewPaintParts.None;
		}

		private bool HasBackgroundPart(global::System.Windows.Forms.DataGridViewPaintParts paintParts)
		{
			return (paintParts & global::System.Windows.Forms.DataGridViewPaintParts.Background) != global::System.Windows.Forms.DataGridViewPaintParts.None;
		}

		private bool HasFocusPart(global::System.Windows.Forms.DataGridViewPaintParts paintParts)
		{
			return (paintParts & global::System.Windows.Forms.DataGridViewPaintParts.Focus) != global::System.Windows.Forms.DataGridViewPaintParts.None;
		}

		private bool IsSelected(global::System.Windows.Forms.DataGridViewElementStates states)
		{
			return (states & global::System.Windows.Forms.DataGridViewElementStates.Selected) != global::System.Windows.Forms.DataGridViewElementStates.None;
		}

		internal static bool HasContentForegroundPart(global::System.Windows.Forms.DataGridViewPaintParts paintParts)
		{
			return (paintParts & global::System.Windows.Forms.DataGridViewPaintParts.ContentForeground) != global::System.Windows.Forms.DataGridViewPaintParts.None;
		}

		/// <summary>
		/// The border, background and text are drawn only when paint is true and the matching bit
		/// is set in paintParts.
		/// </summary>
		protected void PaintPrivate(global::System.Drawing.Graphics graphics, global::System.Drawing.Rectangle clipBounds, global::System.Drawing.Rectangle cellBounds, int rowIndex, global::System.Windows.Forms.DataGridViewElementStates cellState, object formattedValue, string errorText, global::System.Windows.Forms.DataGridViewCellStyle cellStyle, global::System.Windows.Forms.DataGridViewAdvancedBorderStyle advancedBorderStyle, global::System.Windows.Forms.DataGridViewPaintParts paintParts, bool computeContentBounds, bool computeErrorIconBounds, bool paint)
		{
			try
			{
				if (paint && HasBorderPart(paintParts))
				{
					this.PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
				}
				// BorderWidths puts the left and top widths in X and Y and the right and bottom
				// widths in Width and Height, so Right and Bottom are the horizontal and vertical
				// sums; a 100x20 cell with 1-pixel borders becomes a 98x18 area starting one pixel
				// in.
				global::System.Drawing.Rectangle rectangle = this.BorderWidths(advancedBorderStyle);
				cellBounds.Offset(rectangle.X, rectangle.Y);
				cellBounds.Width -= rectangle.Right;
				cellBounds.Height -= rectangle.Bottom;
				global::System.Drawing.SolidBrush solidBrush;
				bool editing;
				// The cell counts as edited only when it is the grid's current cell and an editing
				// control exists; a cell with no grid is treated as not edited.
				if (this.DataGridView != null)
				{
					global::System.Drawing.Point currentCellAddress = this.DataGridView.CurrentCellAddress;
					editing = (currentCellAddress.X == this.ColumnIndex && this.DataGridView.CurrentCellAddress.Y == rowIndex && this.DataGridView.EditingControl != null);
				}
				else
				{
					editing = false;
				}
				bool isSelected = (cellState & global::System.Windows.Forms.DataGridViewElementStates.Selected) != global::System.Windows.Forms.DataGridViewElementStates.None;
				if (HasSelectionBackgroundPart(paintParts) && isSelected && !editing)
				{
					solidBrush = new global::System.Drawing.SolidBrush(cellStyle.SelectionBackColor);
				}
				else
				{
					solidBrush = new global::System.Drawing.SolidBrush(cellStyle.BackColor);
				}
				if (paint && HasBackgroundPart(paintParts) && cellBounds.Width > 0 && cellBounds.Height > 0)
				{
					graphics.FillRectangle(solidBrush, cellBounds);
				}
				string text = "";
				if (formattedValue != null)
				{
					// A Format string applies only to IFormattable values; anything else uses
					// ToString, and null leaves the text empty.
					if (formattedValue is IFormattable && !string.IsNullOrEmpty(cellStyle.Format))
					{
						text = ((IFormattable)formattedValue).ToString(cellStyle.Format, cellStyle.FormatProvider);
					}
					else
					{
						text = formattedValue.ToString();
					}
				}
				// A 6-pixel pen with a triangle end cap over a 1-pixel vertical segment gives a
				// small pointed mark, 8 pixels in from the right edge and at the vertical middle
				// of the trimmed bounds.
				using (global::System.Drawing.Pen pen = new global::System.Drawing.Pen(global::System.Drawing.Brushes.Gray))
				{
					pen.EndCap = global::System.Drawing.Drawing2D.LineCap.Triangle;
					pen.Width = 6f;
					PointF point = cellBounds.Location;
					point.X += cellBounds.Width - 8f;
					point.Y += cellBounds.Height / 2;
					PointF pt = point;
					pt.Y += 1f;
					graphics.DrawLine(pen, point, pt);
				}
				// An edited cell gets no text, because its editing control covers it, unless
				// content bounds were requested.
				if (paint && !editing || computeContentBounds)
				{
					if (!string.IsNullOrEmpty(text))
					{
						Rectangle rect = cellBounds;
						// Narrowing by 12 pixels keeps the text clear of the marker.
						rect.Width -= 12;
						StringFormat stringFormat = new StringFormat();
						stringFormat.Alignment = PaGrid.MapHorizontalAlignment(cellStyle.Alignment);
						stringFormat.LineAlignment = PaGrid.MapVerticalAlignment(cellStyle.Alignment);
						using (global::System.Drawing.SolidBrush solidBrush2 = new global::System.Drawing.SolidBrush(isSelected ? cellStyle.SelectionForeColor : cellStyle.ForeColor))
						{
							graphics.DrawString(text, cellStyle.Font, solidBrush2, rect, stringFormat);
						}
					}
				}
			}
			catch (global::System.Exception)
			{
			}
		}

		protected override void OnKeyPress(global::System.Windows.Forms.KeyPressEventArgs e, int rowIndex)
		{
			base.OnKeyPress(e, rowIndex);
		}

		public override bool KeyEntersEditMode(global::System.Windows.Forms.KeyEventArgs e)
		{
			// Editing starts on letter or digit key codes, keypad keys up to Divide, the OEM
			// punctuation range and Space without Shift, all only without Alt or Control;
			// otherwise the base class decides. F1 to F24 are excluded because their codes cast to
			// letters, for example F1 is 112, which is 'p'.
			return (char.IsLetterOrDigit((char)e.KeyCode) && (e.KeyCode < Keys.F1 || e.KeyCode > Keys.F24) || (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.Divide || (e.KeyCode >= Keys.OemSemicolon && e.KeyCode <= Keys.OemBackslash || (e.KeyCode == Keys.Space && !e.Shift)))) && !e.Alt && !e.Control || base.KeyEntersEditMode(e);
		}
	}
}
