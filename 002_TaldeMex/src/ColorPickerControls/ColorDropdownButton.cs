/*
 * A button-like control that shows its Color as a swatch and, on a single left click, opens a
 * color picker popup just below itself. Every instance shares one static picker and one popup
 * host, built by the first constructor call; each instance hooks the picker's change event, and
 * that handler closes the popup. ShowColorForm places the host on screen and preselects the
 * button's color, and CloseDropdown(true) copies the picked color back through the Color setter,
 * which repaints and raises ColorChanged. Hover and press flags choose the paint colors, and with
 * ShowDeleteButton on, clicking a small X in the corner raises DeleteRequested.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using DropdownControls;
using Layout;

namespace ColorPickerControls
{
    internal class ColorDropdownButton : DropdownHostControl
    {
        /// <summary>
        /// Static, so one picker and one popup host serve every button in the process.
        /// </summary>
        private static ColorPicker colorPicker = null;
        private static DropDownHost<Color> dropDownHost = null;

        public ColorDropdownButton()
        {
            base.BorderStyle = BorderStyle.None;
            this.Padding = new Padding(3);//边缘设置
            // Only the first instance builds the popup, and the host gets that first button as its
            // constructor argument; later buttons reuse both.
            if (colorPicker == null)
            {
                dropDownHost = new DropDownHost<Color>(this);
                colorPicker = new ColorPicker();
                dropDownHost.SetContent(colorPicker);
                dropDownHost.TopMost = true;
            }
            // Every instance attaches the same static handler, so the shared picker's event
            // carries one subscription per button constructed.
            colorPicker.ColorChanged += new EventHandler(OnColorPickerChanged);
        }

        // 下拉框颜色更改
        public event EventHandler ColorChanged;
        protected void OnColorChanged()
        {
            if (ColorChanged != null)
            {
                ColorChanged(this, EventArgs.Empty);
            }
        }

        public event EventHandler DeleteRequested;
        protected void OnDeleteRequested()
        {
            if (DeleteRequested != null)
            {
                DeleteRequested(this, EventArgs.Empty);
            }
        }

        /// <summary>背景颜色设置【0，0，0，0】为透明色。</summary>
        public Color Color
        {
            get
            {
                return color;
            }
            set
            {
                // Assigning the color it already has does nothing: no repaint and no ColorChanged.
                if (color != value)
                {
                    color = value;
                    this.Invalidate();
                    OnColorChanged();
                }
            }
        }

        /// <summary>
        /// This is the control's Padding; the default matches the 3-pixel padding set in the
        /// constructor, and DrawButton insets the swatch by it.
        /// </summary>
        [DefaultValue(typeof(Padding), "3, 3, 3, 3")]
        public Padding InnerPadding
        {
            get { return this.Padding; }
            set { this.Padding = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BorderStyle HiddenBorderStyle
        {
            get { return base.BorderStyle; }
            // The value is discarded, so the border stays as the constructor set it; the property
            // is also hidden from the designer and not serialized.
            set { ; }
        }

        /// <summary>删除按钮。</summary>
        [Description("显示删除按钮"), DefaultValue(false)]
        public bool ShowDeleteButton
        {
            get 
            { 
                return this.showDeleteButton; 
            }
            set 
            { 
                this.showDeleteButton = value; 
            }
        }

        protected override void OnMouseEnter(EventArgs args)
        {
            if (!mouseIn)
            {
                mouseIn = true;
                this.Invalidate();
            }
            base.OnMouseEnter(args);
        }

        protected override void OnMouseLeave(EventArgs args)
        {
            if (mouseIn)
            {
                mouseIn = false;
                this.Invalidate();
            }
            base.OnMouseLeave(args);
        }

        protected override void OnMouseDown(MouseEventArgs args)
        {
            if (!mousePress)
            {
                mousePress = true;
                this.Invalidate();
            }
            base.OnMouseDown(args);
        }

        protected override void OnMouseUp(MouseEventArgs args)
        {
            if (mousePress)
            {
                mousePress = false;
                this.Invalidate();
            }
            base.OnMouseUp(args);
        }

        /// <summary>
        /// The delete hit area is tested first and only exists once a hovered paint has drawn it; a
        /// click inside it raises DeleteRequested and does not open the picker.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs args)
        {
            // 下拉窗口
            if (this.showDeleteButton && this.deleteColorBounds != Rectangle.Empty && this.deleteColorBounds.Contains(args.Location))
            {
                OnDeleteRequested();
            }
            else if (args.Button == MouseButtons.Left && args.Clicks == 1)
            {
                // Location is relative to the parent, so the parent converts it to screen
                // coordinates; the popup then starts 2 pixels below the bottom edge.
                Point p = this.Parent.PointToScreen(this.Location);
                p.Y += this.Height + 2;
                ShowColorForm(p);
            }
            base.OnMouseClick(args);
        }

        protected override void OnPaint(PaintEventArgs args)
        {
            base.OnPaint(args);
            DrawButton(args.Graphics);
        }

        private void DrawButton(Graphics graphics)
        {
            Color c1 = DefaultNormalBackColor;
            Color c2 = DefaultNormalBorderColor;

            // Pressed takes priority over hover; with neither, the normal pair is used.
            if (mousePress)
            {
                c1 = DefaultPressBackColor;
                c2 = DefaultPressBorderColor;
            }
            else if (mouseIn)
            {
                c1 = DefaultFocusBackColor;
                c2 = DefaultFocusBorderColor;
            }

            // One pixel smaller than the control because DrawRectangle strokes width+1 by
            // height+1; a 40x20 control gives 39x19, so the outline ends on the last pixel.
            Rectangle rectOutside = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
            Rectangle rectInside = new Rectangle(this.InnerPadding.Left, this.InnerPadding.Top, this.Width - this.InnerPadding.Left - this.InnerPadding.Right, this.Height - this.InnerPadding.Top - this.InnerPadding.Bottom);

            graphics.FillRectangle(new SolidBrush(c1), rectOutside);

            // Padding as large as the control leaves zero or negative size, and the swatch is then
            // skipped.
            if (rectInside.Width > 0 && rectInside.Height > 0)
            {
                graphics.FillRectangle(new SolidBrush(this.Color), rectInside);
            }

            graphics.DrawRectangle(new Pen(c2), rectOutside);

            // 绘制删除按钮
            if (this.showDeleteButton && this.mouseIn)
            {
                // Stored here so OnMouseClick can hit-test it; if scaling leaves 8 and 9
                // unchanged, a 40-wide control gets x 31 to 39, covering the outline's last
                // column.
                this.deleteColorBounds = new Rectangle(rectOutside.Right - GeometryHelper.ScaleIntToDpi(8), rectOutside.Top, GeometryHelper.ScaleIntToDpi(9), GeometryHelper.ScaleIntToDpi(9));
                graphics.FillRectangle(new SolidBrush(Color.FromArgb(130, 0, 0, 0)), this.deleteColorBounds);
                // The two diagonals are inset one pixel from each corner and together draw the X.
                Point p1 = new Point(this.deleteColorBounds.Left + 1, this.deleteColorBounds.Top + 1);
                Point p2 = new Point(this.deleteColorBounds.Right - 2, this.deleteColorBounds.Bottom - 2);
                Point p3 = new Point(this.deleteColorBounds.Right - 2, this.deleteColorBounds.Top + 1);
                Point p4 = new Point(this.deleteColorBounds.Left + 1, this.deleteColorBounds.Bottom - 2);
                Pen p = new Pen(Color.FromArgb(255, 255, 255));
                graphics.DrawLine(p, p1, p2);
                graphics.DrawLine(p, p3, p4);
            }
        }

        private void ShowColorForm(Point p)
        {
            // The button's own screen rectangle is used when the popup overflows: it is then
            // aligned to the button's right edge or moved above its top.
            Rectangle rectWindow = this.Parent.RectangleToScreen(this.Bounds);
            Rectangle rectScreen = Screen.GetWorkingArea(this);

            // With a working area ending at 1920, a 300-wide host and p.X 1800, 2100 overflows, so
            // the host's right edge is lined up with the button's.
            if (p.X + dropDownHost.Width > rectScreen.Right)
            {
                p.X = rectWindow.Right - dropDownHost.Width;
            }
            if (p.X < 0)
            {
                p.X = 0;
            }

            if (p.Y + dropDownHost.Height > rectScreen.Bottom)
            {
                p.Y = rectWindow.Top - dropDownHost.Height;
            }
            // After flipping, the position is still clamped to 0 so the popup's top-left corner
            // never goes negative.
            if (p.Y < 0)
            {
                p.Y = 0;
            }

            dropDownHost.Location = p;
            // The picker is shared by all buttons, so it is reset to this button's color before
            // each showing.
            colorPicker.SelectColor(this.Color);
            dropDownHost.ShowDropdown(this);
        }

        /// <summary>
        /// Accepting copies the picker's selection through the Color setter, so ColorChanged fires
        /// only if it differs; otherwise the color stays unchanged.
        /// </summary>
        public override void CloseDropdown(bool accept)
        {
            if (accept)
            {
                this.Color = colorPicker.GetSelectedColor();
            }
        }

        /// <summary>
        /// Static because the host is static: any change in the shared picker closes the popup,
        /// whichever button opened it.
        /// </summary>
        private static void OnColorPickerChanged(object sender, EventArgs e)
        {
            dropDownHost.CloseDropdown();
        }

        #region Attribute

        private Color color = Color.Empty;
        private bool showDeleteButton = false;

        /// <summary>
        /// Rectangle.Empty until a paint with the delete button shown and the mouse inside sets it.
        /// </summary>
        private Rectangle deleteColorBounds = Rectangle.Empty;
        private bool mouseIn = false;
        private bool mousePress = false;

        /// <summary>
        /// Normal, hover and pressed pairs chosen in DrawButton; hover and pressed share one border
        /// color.
        /// </summary>
        private Color DefaultNormalBorderColor = Color.FromArgb(210, 210, 210);
        private Color DefaultFocusBorderColor = Color.FromArgb(235, 94, 71);
        private Color DefaultPressBorderColor = Color.FromArgb(235, 94, 71);
        private Color DefaultNormalBackColor = Color.FromArgb(250, 250, 250);
        private Color DefaultFocusBackColor = Color.FromArgb(255, 241, 239);
        private Color DefaultPressBackColor = Color.FromArgb(251, 211, 205);

        #endregion Attribute
    }
}
