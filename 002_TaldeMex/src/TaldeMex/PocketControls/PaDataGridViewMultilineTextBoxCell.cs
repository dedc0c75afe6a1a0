/*
 * A DataGridView text cell that draws its own border, background and text, and makes its row tall
 * enough for wrapped multi-line text. Paint sends each call to PaintPrivate, which paints only the
 * parts named in the paint-part flags and leaves the text alone while the cell is being edited.
 * PaintPrivate then measures the wrapped text of each auto-height cell of this kind in the row and
 * sets the row height to a whole multiple of the row template height. Editing uses
 * PaDataGridViewMultilineTextBoxEditingControl, which InitializeEditingControl fills from the
 * formatted value. The static fields fix the formatted type as string and the fallback value type
 * as object.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace TaldeMex.PocketControls
{
    public class PaDataGridViewMultilineTextBoxCell : DataGridViewTextBoxCell
    {
        // Methods

        public PaDataGridViewMultilineTextBoxCell()
        {
        }

        /// <summary>
        /// True unless the owning column is a PaDataGridViewMultilineTextBoxColumn whose AutoHeight
        /// is off, so a cell with no column or a column of another type counts as auto-height.
        /// </summary>
        public bool AutoHeight
        {
            get
            {
                PaDataGridViewMultilineTextBoxColumn column1 = base.OwningColumn as PaDataGridViewMultilineTextBoxColumn;
                if ((column1 != null) && !column1.AutoHeight)
                {
                    return false;
                }
                return true;
            }
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // Passes paint as true and both compute flags as false, so the text and row-height
            // step runs only when this cell is not being edited.
            this.PaintPrivate(graphics, clipBounds, cellBounds, rowIndex, cellState, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts, false, false, true);
        }

        /// <summary>
        /// This and the next Has...Part helpers report whether one flag is set in the paint-part
        /// mask.
        /// </summary>
        private bool HasBorderPart(DataGridViewPaintParts paintParts)
        {
            if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.None)
            {
                return false;
            }
            return true;
        }

        private bool HasSelectionBackgroundPart(DataGridViewPaintParts paintParts)
        {
            if ((paintParts & DataGridViewPaintParts.SelectionBackground) == DataGridViewPaintParts.None)
            {
                return false;
            }
            return true;
        }

        private bool HasBackgroundPart(DataGridViewPaintParts paintParts)
        {
            if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.None)
            {
                return false;
            }
            return true;
        }

        private bool HasFocusPart(DataGridViewPaintParts paintParts)
        {
            if ((paintParts & DataGridViewPaintParts.Focus) == DataGridViewPaintParts.None)
            {
                return false;
            }
            return true;
        }

        private bool IsSelected(DataGridViewElementStates cellState)
        {
            if ((cellState & DataGridViewElementStates.Selected) == DataGridViewElementStates.None)
            {
                return false;
            }
            return true;
        }


        internal static bool HasContentForegroundPart(DataGridViewPaintParts paintParts)
        {
            if ((paintParts & DataGridViewPaintParts.ContentForeground) == DataGridViewPaintParts.None)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Sets the type that FormattedValueType returns, and the type that ValueType falls back to
        /// when the base has none.
        /// </summary>
        static PaDataGridViewMultilineTextBoxCell()
        {
            formattedValueType = typeof(string);
            defaultValueType = typeof(object);
        }


        protected void PaintPrivate(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts, bool computeContentBounds, bool computeErrorIconBounds, bool paint)
        {
            // The border is drawn on the full cell rectangle, before the rectangle is shrunk for
            // the background and text.
            if (paint && this.HasBorderPart(paintParts))
            {
                this.PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            }
            // Moves the rectangle in by the left and top border widths, and takes the right and
            // bottom widths off its size.
            Rectangle borderWidths = base.BorderWidths(advancedBorderStyle);
            cellBounds.Offset(borderWidths.X, borderWidths.Y);
            cellBounds.Width -= borderWidths.Right;
            cellBounds.Height -= borderWidths.Bottom;
            // Reads the grid's current cell, so the cell must belong to a DataGridView when it is
            // painted.
            Point currentCell = base.DataGridView.CurrentCellAddress;
            // isEditing means this cell is being edited, and its text is then left to the editing
            // control. isSelected means the cell is selected.
            bool isEditing = (currentCell.X == base.ColumnIndex) && (base.DataGridView.CurrentCellAddress.Y == rowIndex) && (base.DataGridView.EditingControl != null);
            bool isSelected = (cellState & DataGridViewElementStates.Selected) != DataGridViewElementStates.None;
            // The selection colour is used only when the selection-background part is requested
            // and the cell is selected and not being edited. Otherwise BackColor is used.
            SolidBrush backBrush = this.HasSelectionBackgroundPart(paintParts) && (isSelected && !isEditing) ? new SolidBrush(cellStyle.SelectionBackColor) : new SolidBrush(cellStyle.BackColor);
            // The fill is skipped when the border widths leave no area.
            if (paint && (HasBackgroundPart(paintParts) && ((cellBounds.Width > 0) && (cellBounds.Height > 0))))
            {
                graphics.FillRectangle(backBrush, cellBounds);
            }
            // Text stays empty for a null value. An IFormattable value uses the style's Format,
            // for example a DateTime with Format "d", when a format is set.
            string text = "";
            if (formattedValue != null)
            {
                if ((formattedValue is IFormattable) && !string.IsNullOrEmpty(cellStyle.Format))
                {
                    text = (formattedValue as IFormattable).ToString(cellStyle.Format, cellStyle.FormatProvider);
                }
                else
                {
                    text = formattedValue.ToString();
                }
            }
            // When computeContentBounds is true, this block also runs while the cell is being
            // edited.
            if ((paint && !isEditing) || computeContentBounds)
            {
                if (!string.IsNullOrEmpty(text))
                {
                    Rectangle textBounds = cellBounds;
                    // Text is left-aligned and vertically centred. Drawing into a rectangle wraps
                    // it at the cell width.
                    StringFormat format = new StringFormat();
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Center;
                    // The text colour depends only on selection, not on the edit state or the
                    // paint-part flags as the background does.
                    SolidBrush textBrush = new SolidBrush(isSelected ? cellStyle.SelectionForeColor : cellStyle.ForeColor);
                    try
                    {
                        graphics.DrawString(text, cellStyle.Font, textBrush, textBounds, format);
                    }
                    finally
                    {
                        if (textBrush != null)
                        {
                            textBrush.Dispose();
                        }
                    }
                }
                // Runs only for a row that belongs to a grid and has a real index. A shared row
                // has index -1.
                if (this.AutoHeight && ((this.OwningRow != null) && ((this.OwningRow.DataGridView != null) && (this.OwningRow.Index >= 0))))
                {
                    // Starts at the template height, so the row never becomes shorter than the
                    // template.
                    int rowHeight = this.OwningRow.DataGridView.RowTemplate.Height;
                    foreach (DataGridViewCell cell in this.OwningRow.Cells)
                    {
                        if ((cell is PaDataGridViewMultilineTextBoxCell) && (cell as PaDataGridViewMultilineTextBoxCell).AutoHeight)
                        {
                            int remainder;
                            // Measures the raw Value as a string, not the formatted text. A value
                            // that is not a string gives null here.
                            string cellText = cell.Value as string;
                            SizeF textSize = graphics.MeasureString(cellText, cell.InheritedStyle.Font, cell.Size.Width);
                            int textHeight = (int)textSize.Height;
                            // Rounds the text height up to whole template-height lines. For
                            // example, a template height of 22 and a measured height of 50 give 2
                            // remainder 6, then 3, then 66.
                            int neededHeight = System.Math.DivRem(textHeight, this.OwningRow.DataGridView.RowTemplate.Height, out remainder);
                            neededHeight += remainder <= 0 ? 0 : 1;
                            neededHeight *= this.OwningRow.DataGridView.RowTemplate.Height;
                            if (rowHeight < neededHeight)
                            {
                                rowHeight = neededHeight;
                            }
                        }
                    }
                    // Sets the height only when it differs, so painting does not reassign an
                    // unchanged height.
                    if (this.OwningRow.Height != rowHeight)
                    {
                        this.OwningRow.Height = rowHeight;
                    }
                }
            }
        }


        protected override void OnKeyPress(KeyPressEventArgs e, int rowIndex)
        {
            base.OnKeyPress(e, rowIndex);
        }

        /// <summary>
        /// Printable keys start editing when Alt and Control are not held. These are letters and
        /// digits, numeric keypad keys through Divide, OEM punctuation keys and space without
        /// Shift. F1–F24 are excluded because their key codes, cast to char, are letters, such as
        /// F1 (112) as 'p'. Any other key is left to the base rule.
        /// </summary>
        public override bool KeyEntersEditMode(KeyEventArgs e)
        {
            return (((char.IsLetterOrDigit((char)e.KeyCode) && ((e.KeyCode < Keys.F1) || (e.KeyCode > Keys.F24)))
                    || ((e.KeyCode >= Keys.NumPad0) && (e.KeyCode <= Keys.Divide))
                    || ((e.KeyCode >= Keys.OemSemicolon) && (e.KeyCode <= Keys.Oem102))
                    || ((e.KeyCode == Keys.Space) && !e.Shift))
                    && (!e.Alt && !e.Control))
                || base.KeyEntersEditMode(e);
        }


        public override Type EditType
        {
            get
            {
                // The grid creates and reuses an instance of this type when the cell enters edit
                // mode.
                return typeof(PaDataGridViewMultilineTextBoxEditingControl);
            }
        }

        public override Type ValueType
        {
            get
            {
                // Falls back to object when the base has no value type.
                Type type1 = base.ValueType;
                if (type1 != null)
                {
                    return type1;
                }
                return defaultValueType;
            }
            set
            {
                base.ValueType = value;
            }
        }


        public override Type FormattedValueType
        {
            get
            {
                return formattedValueType;
            }
        }


        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            PaDataGridViewMultilineTextBoxEditingControl control1 = base.DataGridView.EditingControl as PaDataGridViewMultilineTextBoxEditingControl;
            if (control1 != null)
            {
                // The text is cleared first, so a null initial value leaves the control empty
                // rather than showing text from an earlier edit.
                control1.Text = "";
                if (initialFormattedValue != null)
                {
                    control1.Text = initialFormattedValue.ToString();
                }
            }
        }
        /// <summary>
        /// Shared by all cells, and set once by the static constructor.
        /// </summary>
        private static Type formattedValueType;
        private static Type defaultValueType;
    }
}
