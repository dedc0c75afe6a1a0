using System;
using System.Drawing;
using System.Windows.Forms;


namespace TaldeMex.PocketControls
{
    /// <summary>
    /// Text cell that draws its own wrapped text and, while painting, grows or shrinks its row to
    /// fit the tallest auto-height cell in that row.
    /// </summary>
    public class PaDataGridViewMultilineTextBoxCell : DataGridViewTextBoxCell
    {
        // Methods

        public PaDataGridViewMultilineTextBoxCell()
        {
        }

        /// <summary>
        /// True unless the owning column is a PaDataGridViewMultilineTextBoxColumn with AutoHeight
        /// off. No column, or a column of another type, counts as on.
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
            this.PaintPrivate(graphics, clipBounds, cellBounds, rowIndex, cellState, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts, false, false, true);
        }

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
        /// The formatted type is string; object is the value type whenever the base reports none.
        /// </summary>
        static PaDataGridViewMultilineTextBoxCell()
        {
            formattedValueType = typeof(string);
            defaultValueType = typeof(object);
        }


        protected void PaintPrivate(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts, bool computeContentBounds, bool computeErrorIconBounds, bool paint)
        {
            if (paint && this.HasBorderPart(paintParts))
            {
                this.PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            }
            // Drawing works inside the border. With borders left 0, top 0, right 1, bottom 1,
            // Right and Bottom are 1, so a 100×22 cell becomes 99×21.
            Rectangle borderWidths = base.BorderWidths(advancedBorderStyle);
            cellBounds.Offset(borderWidths.X, borderWidths.Y);
            cellBounds.Width -= borderWidths.Right;
            cellBounds.Height -= borderWidths.Bottom;
            Point point1 = base.DataGridView.CurrentCellAddress;
            // flag1 means this cell is being edited, and its text is then left to the editing
            // control. flag2 means the cell is selected.
            bool flag1 = (point1.X == base.ColumnIndex) && (base.DataGridView.CurrentCellAddress.Y == rowIndex) && (base.DataGridView.EditingControl != null);
            bool flag2 = (cellState & DataGridViewElementStates.Selected) != DataGridViewElementStates.None;
            SolidBrush brush1 = this.HasSelectionBackgroundPart(paintParts) && (flag2 && !flag1) ? new SolidBrush(cellStyle.SelectionBackColor) : new SolidBrush(cellStyle.BackColor);
            // Nothing is filled when the borders leave no positive width or height.
            if (paint && (HasBackgroundPart(paintParts) && ((cellBounds.Width > 0) && (cellBounds.Height > 0))))
            {
                graphics.FillRectangle(brush1, cellBounds);
            }
            string text1 = "";
            if (formattedValue != null)
            {
                // A format string from the style is applied only to IFormattable values. Anything
                // else uses ToString, and null draws nothing.
                if ((formattedValue is IFormattable) && !string.IsNullOrEmpty(cellStyle.Format))
                {
                    text1 = (formattedValue as IFormattable).ToString(cellStyle.Format, cellStyle.FormatProvider);
                }
                else
                {
                    text1 = formattedValue.ToString();
                }
            }
            if ((paint && !flag1) || computeContentBounds)
            {
                if (!string.IsNullOrEmpty(text1))
                {
                    Rectangle rectangle1 = cellBounds;
                    StringFormat format1 = new StringFormat();
                    // Text drawn into a rectangle wraps to the cell width; it starts at the left
                    // and is centred vertically.
                    format1.Alignment = StringAlignment.Near;
                    format1.LineAlignment = StringAlignment.Center;
                    SolidBrush brush2 = new SolidBrush(flag2 ? cellStyle.SelectionForeColor : cellStyle.ForeColor);
                    try
                    {
                        graphics.DrawString(text1, cellStyle.Font, brush2, rectangle1, format1);
                    }
                    finally
                    {
                        if (brush2 != null)
                        {
                            brush2.Dispose();
                        }
                    }
                }
                // Only rows attached to a grid with Index 0 or above are resized; shared rows
                // report -1.
                if (this.AutoHeight && ((this.OwningRow != null) && ((this.OwningRow.DataGridView != null) && (this.OwningRow.Index >= 0))))
                {
                    // The row height is the tallest measured text among the row's auto-height
                    // cells, rounded up to whole template heights and never below one template
                    // height. With a template of 22, text 50 high gives 2 remainder 6, so 3 × 22 =
                    // 66; text 44 high stays 44.
                    int num3 = this.OwningRow.DataGridView.RowTemplate.Height;
                    foreach (DataGridViewCell cell1 in this.OwningRow.Cells)
                    {
                        if ((cell1 is PaDataGridViewMultilineTextBoxCell) && (cell1 as PaDataGridViewMultilineTextBoxCell).AutoHeight)
                        {
                            int remainder;
                            // Measured from the raw Value at the full cell width, not from the
                            // formatted text inside the border. A non-string Value reads as null
                            // here.
                            string text2 = cell1.Value as string;
                            SizeF ef1 = graphics.MeasureString(text2, cell1.InheritedStyle.Font, cell1.Size.Width);
                            int num4 = (int)ef1.Height;
                            int num5 = System.Math.DivRem(num4, this.OwningRow.DataGridView.RowTemplate.Height, out remainder);
                            num5 += remainder <= 0 ? 0 : 1;
                            num5 *= this.OwningRow.DataGridView.RowTemplate.Height;
                            if (num3 < num5)
                            {
                                num3 = num5;
                            }
                        }
                    }
                    // Height is set from inside Paint. Assigning only on a difference lets the
                    // repaint this causes settle instead of resizing again. Rows may shrink as
                    // well as grow, and a manual resize is overwritten on the next paint.
                    if (this.OwningRow.Height != num3)
                    {
                        this.OwningRow.Height = num3;
                    }
                }
            }
        }


        protected override void OnKeyPress(KeyPressEventArgs e, int rowIndex)
        {
            base.OnKeyPress(e, rowIndex);
        }

        /// <summary>
        /// Printable keys start editing, but never with Alt or Ctrl. F1–F24 are excluded explicitly
        /// because several of their key codes cast to letter characters. Space starts editing only
        /// without Shift. Every other key is left to the base rule.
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


        /// <summary>
        /// The grid creates, and may reuse, one control of this type for editing these cells.
        /// </summary>
        public override Type EditType
        {
            get
            {
                return typeof(PaDataGridViewMultilineTextBoxEditingControl);
            }
        }

        public override Type ValueType
        {
            get
            {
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


        /// <summary>
        /// The editing control may be reused from another cell, so its text is cleared before the
        /// new value goes in; a null value leaves it empty.
        /// </summary>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            PaDataGridViewMultilineTextBoxEditingControl control1 = base.DataGridView.EditingControl as PaDataGridViewMultilineTextBoxEditingControl;
            if (control1 != null)
            {
                control1.Text = "";
                if (initialFormattedValue != null)
                {
                    control1.Text = initialFormattedValue.ToString();
                }
            }
        }
        private static Type formattedValueType;
        private static Type defaultValueType;
    }
}
