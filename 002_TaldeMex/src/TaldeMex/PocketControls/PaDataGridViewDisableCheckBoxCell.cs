/*
 * A check-box cell that paints its own glyph beside a caption and toggles its value on each
 * mouse-down. Paint picks one of two paths by Enabled. When it is true, DrawOldPaint draws only a
 * disabled, unchecked glyph and ignores the value. When it is false, the base cell paints first
 * and DrawValuePaint overdraws the background, the border and a glyph matching the value. The
 * isVal field is shared: the click handler sets it on each toggle, and DrawValuePaint measures
 * with it and then refreshes it from the value through GetPaintType.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace TaldeMex.PocketControls
{
    public class PaDataGridViewDisableCheckBoxCell : DataGridViewCheckBoxCell
    {
        #region Constructors
        /// <summary>
        /// 构造方法
        /// </summary>
        public PaDataGridViewDisableCheckBoxCell()
        {
            // Enabled starts false, so a new cell takes the DrawValuePaint path and shows its
            // value, with an empty caption beside the glyph.
            isVal = CheckBoxState.UncheckedNormal;
            this.Enabled = false;
            this.Text = "";
        }
        #endregion

        #region Properties
        /// <summary>
        /// Glyph state last set by a click or by DrawValuePaint. Both paint paths measure the glyph
        /// with it, but only DrawValuePaint draws with it, after refreshing it from the value.
        /// </summary>
        private CheckBoxState isVal;
        /// <summary>
        /// Paint reads this field directly. True selects DrawOldPaint, which draws a disabled
        /// unchecked glyph whatever the value is; false selects the path that shows the value.
        /// </summary>
        private bool _enabled;
        /// <summary>
        /// 是否允许选中
        /// </summary>
        public bool Enabled
        {
            set
            {
                _enabled = value;
            }
            get
            {
                return _enabled;
            }
        }

        /// <summary>
        /// Kept in its own field and checked only by OnMouseDown and OnMouseUp here, where true
        /// swallows the click before the base cell sees it.
        /// </summary>
        private bool _readOnly;
        /// <summary>
        /// 是否只读
        /// </summary>
        public bool ReadOnly
        {
            set
            {
                _readOnly = value;
            }
            get
            {
                return _readOnly;
            }
        }

        /// <summary>
        /// Caption handed to the check-box renderer on both paint paths.
        /// </summary>
        private string _text;
        /// <summary>
        /// DISABLED状态显示的文本
        /// </summary>
        public string Text
        {
            set
            {
                _text = value;
            }
            get
            {
                return _text;
            }
        }
        #endregion

        #region rewrite functions
        /// <summary>
        /// Toggles the value on every mouse-down instead of leaving it to the base cell's click
        /// handling. It raises CellValueChanged for the clicked column and row, so listeners see
        /// each flip at once.
        /// </summary>
        protected override void OnMouseDown(DataGridViewCellMouseEventArgs e)
        {
            if (ReadOnly)
                return;

            base.OnMouseDown(e);

            // Convert.ToBoolean treats null as false, so an empty cell becomes true on the first
            // click. A string such as "True" converts, while a string that is not a Boolean throws
            // FormatException here.
            if (!Convert.ToBoolean(this.Value))
            {
                this.Value = true;
                isVal = CheckBoxState.CheckedNormal;

                DataGridViewCellEventArgs _e = new DataGridViewCellEventArgs(e.ColumnIndex, e.RowIndex);
                this.RaiseCellValueChanged(_e);
            }
            else
            {
                this.Value = false;
                isVal = CheckBoxState.UncheckedNormal;

                DataGridViewCellEventArgs _e = new DataGridViewCellEventArgs(e.ColumnIndex, e.RowIndex);
                this.RaiseCellValueChanged(_e);
            }

        }

        /// <summary>
        /// The ReadOnly check keeps the base mouse-up from running when mouse-down was blocked.
        /// </summary>
        protected override void OnMouseUp(DataGridViewCellMouseEventArgs e)
        {
            if (ReadOnly)
                return;

            base.OnMouseUp(e);
        }

        /// <summary>
        /// base.Clone copies only base-class state, so the three custom properties are copied by
        /// hand. The grid clones its template cell this way when it creates rows.
        /// </summary>
        public override object Clone()
        {
            PaDataGridViewDisableCheckBoxCell c = (PaDataGridViewDisableCheckBoxCell)base.Clone();
            c.Enabled = this.Enabled;
            c.Text = this.Text;
            c.ReadOnly = this.ReadOnly;
            return c;
        }

        /// <summary>
        /// In the false branch the base paint runs first, then DrawValuePaint fills the whole cell
        /// again, so only the custom glyph and caption stay visible.
        /// </summary>
        protected override void
            Paint(Graphics graphics,
                Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
                DataGridViewElementStates elementState, object value,
                object formattedValue, string errorText,
                DataGridViewCellStyle cellStyle,
                DataGridViewAdvancedBorderStyle advancedBorderStyle,
                DataGridViewPaintParts paintParts)
        {
            if (_enabled)//启用时使用原始绘制方法
            {
                DrawOldPaint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts, _text);
            }
            else//禁用时使用自定义绘制方法
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
                DrawValuePaint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts, _text);
            }
        }

        private void DrawOldPaint(
            Graphics graphics,
                Rectangle clipBounds,
                Rectangle cellBounds,
                int rowIndex,
                DataGridViewElementStates elementState,
                object value,
                object formattedValue,
                string errorText,
                DataGridViewCellStyle cellStyle,
                DataGridViewAdvancedBorderStyle
                advancedBorderStyle,
                DataGridViewPaintParts paintParts,
                string displayText)
        {
            Rectangle textBounds = new Rectangle();
            // First paint the borders and background of the cell.
            bool isEditing;
            {
                Point point;

                point = this.DataGridView.CurrentCellAddress;
                // True only when this cell is the grid's current cell and an editing control is
                // open; it keeps the selection color off a cell being edited.
                isEditing = point.X == ColumnIndex
                            && this.DataGridView.CurrentCellAddress.Y == rowIndex
                            && !(this.DataGridView.EditingControl == null);
            }

            bool cellSelected;
            cellSelected = (elementState & DataGridViewElementStates.Selected) != 0;

            // The selection color is used only when the Background part is requested, the cell is
            // selected and it is not being edited. Every other case fills with BackColor, even
            // when the Background part was not requested.
            if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background
                && cellSelected && !isEditing)
            {
                SolidBrush cellBackground = new SolidBrush(cellStyle.SelectionBackColor);
                graphics.FillRectangle(cellBackground, cellBounds);
                cellBackground.Dispose();
            }
            else
            {
                SolidBrush cellBackground = new SolidBrush(cellStyle.BackColor);
                graphics.FillRectangle(cellBackground, cellBounds);
                cellBackground.Dispose();
            }

            if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);


            // The glyph sits 3 pixels from the left edge and is centered vertically by integer
            // division: a 22-pixel-high cell with a 13-pixel glyph gives an offset of (22 - 13) /
            // 2 = 4.
            Size s = CheckBoxRenderer.GetGlyphSize(graphics, isVal);
            Point loc = new Point(cellBounds.X, cellBounds.Y);
            loc.X += 3;
            loc.Y += (cellBounds.Height - s.Height) / 2;

            // The caption box starts 2 pixels past the glyph width, and its height is trimmed so
            // the box ends level with the glyph. With the same numbers, 22 - (22 - 13) / 2 - 1 =
            // 17, which matches the glyph bottom at 4 + 13, and TextFormatFlags.Bottom seats the
            // text on that line.
            textBounds.X = CheckBoxRenderer.GetGlyphSize(graphics, CheckBoxState.UncheckedNormal).Width + cellBounds.X + 2;
            textBounds.Y = cellBounds.Y;
            textBounds.Width = cellBounds.Width - CheckBoxRenderer.GetGlyphSize(graphics, CheckBoxState.UncheckedNormal).Width;
            textBounds.Height = cellBounds.Height - (cellBounds.Height - CheckBoxRenderer.GetGlyphSize(graphics, CheckBoxState.UncheckedNormal).Width) / 2 - 1;


            // The state is fixed at UncheckedDisabled with focus off, so this path never shows the
            // cell's value.
            CheckBoxRenderer.DrawCheckBox(graphics, loc, textBounds, displayText, SystemFonts.DefaultFont, TextFormatFlags.Bottom, false, CheckBoxState.UncheckedDisabled);

        }

        /// <summary>
        /// Fills the background and paints the border whatever paintParts asks for. It then draws a
        /// disabled unchecked glyph whose corner sits 7 pixels up and left of the cell center: a 40
        /// x 22 cell at (0, 0) puts it at (13, 4).
        /// </summary>
        private void DrawPointPaint(
            Graphics graphics,
                Rectangle clipBounds,
                Rectangle cellBounds,
                int rowIndex,
                DataGridViewElementStates elementState,
                object value,
                object formattedValue,
                string errorText,
                DataGridViewCellStyle cellStyle,
                DataGridViewAdvancedBorderStyle
                advancedBorderStyle,
                DataGridViewPaintParts paintParts)
        {
            // First paint the borders and background of the cell.
            bool isEditing;
            {
                Point point;

                point = this.DataGridView.CurrentCellAddress;
                isEditing = point.X == ColumnIndex
                            && this.DataGridView.CurrentCellAddress.Y == rowIndex
                            && !(this.DataGridView.EditingControl == null);
            }

            bool cellSelected;
            cellSelected = (elementState & DataGridViewElementStates.Selected) != 0;

            if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background
                && cellSelected && !isEditing)
            {
                SolidBrush cellBackground = new SolidBrush(cellStyle.SelectionBackColor);
                graphics.FillRectangle(cellBackground, cellBounds);
                cellBackground.Dispose();
            }
            else
            {
                SolidBrush cellBackground = new SolidBrush(cellStyle.BackColor);
                graphics.FillRectangle(cellBackground, cellBounds);
                cellBackground.Dispose();
            }

            PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);

            Rectangle rect = cellBounds;
            Rectangle borderwidths = this.BorderWidths(advancedBorderStyle);
            rect.X += borderwidths.X;
            rect.Y += borderwidths.Y;
            rect.Height -= borderwidths.Height;
            rect.Width -= borderwidths.Width;

            Point loc = new Point(cellBounds.X + cellBounds.Width / 2 - 7, cellBounds.Y + cellBounds.Height / 2 - 7);
            CheckBoxRenderer.DrawCheckBox(graphics, loc, CheckBoxState.UncheckedDisabled);
        }

        private void DrawValuePaint(Graphics graphics,
                Rectangle clipBounds,
                Rectangle cellBounds,
                int rowIndex,
                DataGridViewElementStates elementState,
                object value,
                object formattedValue,
                string errorText,
                DataGridViewCellStyle cellStyle,
                DataGridViewAdvancedBorderStyle
                advancedBorderStyle,
                DataGridViewPaintParts paintParts,
                string displayText)
        {
            // Uses the same background, border and layout as DrawOldPaint, but the glyph state
            // comes from the cell's value, so this is the path that shows checked or unchecked.
            Rectangle textBounds = new Rectangle();
            // First paint the borders and background of the cell.
            bool isEditing;
            {
                Point point;

                point = this.DataGridView.CurrentCellAddress;
                isEditing = point.X == ColumnIndex
                            && this.DataGridView.CurrentCellAddress.Y == rowIndex
                            && !(this.DataGridView.EditingControl == null);
            }

            bool cellSelected;
            cellSelected = (elementState & DataGridViewElementStates.Selected) != 0;

            if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background
                && cellSelected && !isEditing)
            {
                SolidBrush cellBackground = new SolidBrush(cellStyle.SelectionBackColor);
                graphics.FillRectangle(cellBackground, cellBounds);
                cellBackground.Dispose();
            }
            else
            {
                SolidBrush cellBackground = new SolidBrush(cellStyle.BackColor);
                graphics.FillRectangle(cellBackground, cellBounds);
                cellBackground.Dispose();
            }

            if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);

            // Measured with the isVal left by the last click or paint, before GetPaintType
            // refreshes it below.
            Size s = CheckBoxRenderer.GetGlyphSize(graphics, isVal);
            Point loc = new Point(cellBounds.X, cellBounds.Y);
            loc.X += 3;
            loc.Y += (cellBounds.Height - s.Height) / 2;

            textBounds.X = CheckBoxRenderer.GetGlyphSize(graphics, CheckBoxState.UncheckedNormal).Width + cellBounds.X + 2;
            textBounds.Y = cellBounds.Y;
            textBounds.Width = cellBounds.Width - CheckBoxRenderer.GetGlyphSize(graphics, CheckBoxState.UncheckedNormal).Width;
            textBounds.Height = cellBounds.Height - (cellBounds.Height - CheckBoxRenderer.GetGlyphSize(graphics, CheckBoxState.UncheckedNormal).Width) / 2 - 1;

            // Refreshing here also brings isVal in step when code, not a click, changed the value.
            isVal = GetPaintType();
            CheckBoxRenderer.DrawCheckBox(graphics, loc, textBounds, displayText, SystemFonts.DefaultFont, TextFormatFlags.Bottom, false, isVal);
        }

        /// <summary>
        /// Maps the value to a glyph state. It falls back to unchecked for null, for empty text,
        /// for text that bool.TryParse rejects, and for any exception. Only Boolean text counts:
        /// true or "True" paints checked, while an integer 1 paints unchecked because "1" does not
        /// parse.
        /// </summary>
        private CheckBoxState GetPaintType()
        {
            try
            {
                if (this == null) return CheckBoxState.UncheckedNormal;
                if (this.Value == null) return CheckBoxState.UncheckedNormal;
                if (string.IsNullOrEmpty(this.Value.ToString())) return CheckBoxState.UncheckedNormal;

                if (TypeValidate(this.Value))
                {
                    return Convert.ToBoolean(this.Value) ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal;
                }
                return CheckBoxState.UncheckedNormal;
            }
            catch
            {

                return CheckBoxState.UncheckedNormal;
            }
        }

        /// <summary>
        /// Reports only whether the value's text parses as a Boolean; the parsed result is
        /// discarded and GetPaintType converts again.
        /// </summary>
        private bool TypeValidate(object obj)
        {
            if (obj == null) return false;
            if (string.IsNullOrEmpty(obj.ToString()))
                return false;
            bool val = false;
            return bool.TryParse(obj.ToString(), out val);
        }
        #endregion
    }
}
