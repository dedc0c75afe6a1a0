/*
 * Provides a DataGridView text-box cell that holds DateTime values, edits them through
 * PaDataGridViewCalendarEditingControl and draws itself. The constructor sets the style format.
 * The grid then calls InitializeEditingControl, which copies the cell's value, or the current
 * time, into the hosted editor. Paint hands off to PaintPrivate, which draws the border, fills the
 * background and draws the formatted text. Small predicates test single flags of the paint-part
 * and element-state sets.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;

namespace TaldeMex.PocketControls
{
    public class PaDataGridViewCalendarCell : DataGridViewTextBoxCell
    {
        public PaDataGridViewCalendarCell()
            : base()
        {
            // This format string is used again in PaintPrivate, where it applies only when the
            // value being drawn implements IFormattable.
            this.Style.Format = ScriptRes.yyyyMdWithoutCulture;
        }
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            try
            {
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
                // The grid creates the editing control from EditType, so the control is expected
                // to be a PaDataGridViewCalendarEditingControl.
                PaDataGridViewCalendarEditingControl ctl = DataGridView.EditingControl as PaDataGridViewCalendarEditingControl;
                // A non-null Value is unboxed as DateTime. A null Value, as in an empty cell,
                // makes the editor start at the current date and time.
                if (Value != null)
                {
                    ctl.Value = (DateTime)this.Value;
                }
                else
                {
                    ctl.Value = System.DateTime.Now;
                }
            }
            catch
            {
            }
        }
        protected override void OnClick(DataGridViewCellEventArgs e)
        {
            base.OnClick(e);
        }
        /// <summary>
        /// The grid reads this to decide which control to create and host while the cell is edited.
        /// </summary>
        public override Type EditType
        {
            get
            {
                // Return the type of the editing control that PaDataGridViewCalendarCell uses.
                return typeof(PaDataGridViewCalendarEditingControl);
            }
        }

        // Return the type of the value that PaDataGridViewCalendarCell contains.
        public override Type ValueType
        {
            get
            {
                return typeof(DateTime);
            }
        }
        /// <summary>
        /// A new row's cell shows the time at which this getter runs, not a fixed date.
        /// </summary>
        public override object DefaultNewRowValue
        {
            get
            {
                // Use the current date and time as the default value.
                return System.DateTime.Now;
            }
        }
        protected override void Paint(
            Graphics graphics,
            Rectangle clipBounds,
            Rectangle cellBounds,
            int rowIndex,
            DataGridViewElementStates cellState,
            object value,
            object formattedValue,
            string errorText,
            DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            // Only formattedValue is passed on, and content bounds are not computed, so this call
            // only draws.
            PaintPrivate(graphics, clipBounds, cellBounds, rowIndex, cellState,
                formattedValue, errorText, cellStyle,
                advancedBorderStyle, paintParts, false, /*computeErrorIconBounds*/false, /*paint*/true);
        }
        /// <summary>
        /// Each helper reports whether one flag is present in the combined paint-part or state
        /// value.
        /// </summary>
        bool HasBorderPart(DataGridViewPaintParts paintParts)
        {
            return ((paintParts & DataGridViewPaintParts.Border) != DataGridViewPaintParts.None);
        }
        bool HasSelectionBackgroundPart(DataGridViewPaintParts paintParts)
        {
            return ((paintParts & DataGridViewPaintParts.SelectionBackground) != DataGridViewPaintParts.None);
        }
        bool HasBackgroundPart(DataGridViewPaintParts paintParts)
        {
            return ((paintParts & DataGridViewPaintParts.Background) != DataGridViewPaintParts.None);
        }
        bool HasFocusPart(DataGridViewPaintParts paintParts)
        {
            return ((paintParts & DataGridViewPaintParts.Focus) != DataGridViewPaintParts.None);
        }
        bool IsSelected(DataGridViewElementStates state)
        {
            return (state & DataGridViewElementStates.Selected) != DataGridViewElementStates.None;
        }
        internal static bool HasContentForegroundPart(DataGridViewPaintParts paintParts)
        {
            return ((paintParts & DataGridViewPaintParts.ContentForeground) != DataGridViewPaintParts.None);
        }
        protected void PaintPrivate(
            Graphics graphics,
            Rectangle clipBounds,
            Rectangle cellBounds,
            int rowIndex,
            DataGridViewElementStates cellState,
            object formattedValue,
            string errorText,
            DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts,
            bool computeContentBounds,
            bool computeErrorIconBounds,
            bool paint)
        {
            // The border is drawn against the full cell bounds, before those bounds are shrunk to
            // the interior.
            if (paint && HasBorderPart(paintParts))
            {
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            }

            SolidBrush cellForeBrush;
            // The bounds are shifted by the left and top widths, then narrowed and shortened. For
            // example, with left 0, top 0, right 1 and bottom 1, a 100x22 cell becomes 99x21 at
            // the same origin.
            Rectangle borderWidths = BorderWidths(advancedBorderStyle);
            cellBounds.Offset(borderWidths.X, borderWidths.Y);
            cellBounds.Width -= borderWidths.Right;
            cellBounds.Height -= borderWidths.Bottom;

            // Determine the correct colors and fonts

            bool inEditMode = DataGridView.CurrentCellAddress.X == ColumnIndex && DataGridView.CurrentCellAddress.Y == rowIndex &&
                DataGridView.EditingControl != null;
            // The edit-mode test above needs the current cell to be this column and row, and it
            // needs a live editing control.
            bool cellSelected = (cellState & DataGridViewElementStates.Selected) != 0;

            // The selection colour is skipped while the cell is being edited, so the normal back
            // colour shows around the editor.
            if (HasSelectionBackgroundPart(paintParts) && cellSelected && !inEditMode)
            {
                cellForeBrush = new SolidBrush(cellStyle.SelectionBackColor);
            }
            else
            {
                cellForeBrush = new SolidBrush(cellStyle.BackColor);
            }
            if (paint && HasBackgroundPart(paintParts))
            {
                // A border can leave a zero or negative size, and the fill is skipped in that
                // case.
                if ((cellBounds.Width > 0) && (cellBounds.Height > 0))
                {
                    graphics.FillRectangle(cellForeBrush, cellBounds);
                }
            }

            string s = "";
            if (formattedValue != null)
            {
                // A string does not implement IFormattable, so an already formatted string is
                // drawn as it is. A DateTime is formatted with the style's Format and
                // FormatProvider.
                if (formattedValue is IFormattable && !string.IsNullOrEmpty(cellStyle.Format))
                {
                    s = ((IFormattable)formattedValue).ToString(cellStyle.Format, cellStyle.FormatProvider);
                }
                else
                {
                    s = formattedValue.ToString();
                }
            }
            // While the cell is in edit mode the text is not drawn, because the editing control
            // shows the value over the cell.
            if ((paint && !inEditMode) || computeContentBounds)
            {
                // Paint the text.
                if (!String.IsNullOrEmpty(s))
                {
                    Rectangle textBounds = cellBounds;
                    // The text is left-aligned and centred vertically in the interior bounds, with
                    // no padding applied.
                    StringFormat sf = new StringFormat();
                    sf.Alignment = StringAlignment.Near;
                    sf.LineAlignment = StringAlignment.Center;
                    // When the cell is selected, the text uses SelectionForeColor, whatever the
                    // selection-background flag says.
                    SolidBrush brush = new SolidBrush(cellSelected ? cellStyle.SelectionForeColor : cellStyle.ForeColor);
                    // The text brush is disposed in the finally block, so it is released even if
                    // DrawString throws.
                    try
                    {
                        graphics.DrawString(s, cellStyle.Font, brush, textBounds, sf);
                    }
                    finally
                    {
                        if (brush != null)
                            brush.Dispose();
                    }
                }
            }
        }
    }
}
