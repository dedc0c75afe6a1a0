/*
 * A strip of up to ten color swatch buttons followed by a dashed "+" button, laid out left to
 * right inside a bordered panel. Colors arrive in bulk through LoadColors or one at a time when
 * the "+" button picks a random color, and GetColors reads them back in display order. Swatches
 * that are removed or cleared go into a pool and are reused by later additions instead of being
 * recreated. After any change to the swatch list, ArrangeButtons repositions every button and
 * decides whether "+" stays visible.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using App.Layout;
using ColorPickerControls;
using Layout;
namespace ColorPalette
{
    /// <summary>
    /// このコントロールは自身が追加した色を全て消去してしまうので外部から色追加は禁止しなければならない。
    /// </summary>
    class PaletteControl : System.Windows.Forms.UserControl
    {
        #region フィールド

        private AddButton _addButton;

        /// <summary>
        /// Upper limit on displayed swatches; AddColor ignores requests past it and ArrangeButtons
        /// hides the "+" button once it is reached.
        /// </summary>
        private int _maxCount;

        private Size _buttonSize;

        /// <summary>
        /// Top-left offset of the first button inside the panel, already DPI-scaled by the
        /// constructor.
        /// </summary>
        private Point _origin;

        private int _spacing;

        private DesignPanel _panel;

        /// <summary>
        /// Swatches taken off the panel but kept with their delete handler attached, so AddColor
        /// can reuse them; taken from index 0 first.
        /// </summary>
        private List<ColorDropdownButton> _pooledButtons;

        /// <summary>
        /// Swatches currently shown, in the same order as their left-to-right position and as the
        /// list GetColors returns.
        /// </summary>
        private List<ColorDropdownButton> _colorButtons;

        #endregion フィールド

        #region コンストラクタ

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PaletteControl()
        {
            this._maxCount = 10;
            this._buttonSize = new Size(24, 24);
            this._origin = new Point(GeometryHelper.ScaleIntToDpi(9), GeometryHelper.ScaleIntToDpi(9));
            this._spacing = GeometryHelper.ScaleIntToDpi(5);
            this._pooledButtons = new List<ColorDropdownButton>();
            this._colorButtons = new List<ColorDropdownButton>();
            this._panel = new DesignPanel();
            this._panel.Dock = DockStyle.Fill;
            this._panel.Margin = new Padding(0);
            this._panel.Padding = new Padding(0);
            this._panel.ShowBorder = true;
            this._panel.DrawBottomLine = false;
            this._panel.BorderColor = Color.FromArgb(194, 194, 194);
            this.Controls.Add(this._panel);
            this._addButton = new AddButton();
            // The "+" button starts at the unscaled size here; OnSizeChanged later replaces it
            // with the DPI-scaled size.
            this._addButton.Size = this._buttonSize;
            this._addButton.Click += new System.EventHandler(this.OnAddButtonClick);
            this._panel.Controls.Add(this._addButton);
            // With no swatches yet, this places "+" at the origin and makes it visible if the
            // control is enabled.
            this.ArrangeButtons();
        }

        #endregion コンストラクタ


        #region プライベートメソッド

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnAddButtonClick(object sender, EventArgs e)
        {
            // 新規
            System.Random r = new System.Random(Guid.NewGuid().GetHashCode());
            // Each click creates a generator seeded from a new Guid's hash code; Next(256) yields
            // 0 to 255 per channel, and the color is added and laid out right away.
            this.AddColor(Color.FromArgb(r.Next(256), r.Next(256), r.Next(256)), true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadColors(List<Color> colors)
        {
            // Clearing and adding both skip layout so that the whole list is arranged only once at
            // the end; entries beyond the limit are dropped silently by AddColor.
            this.ClearColors(false);
            foreach (var sampleColor in colors)
            {
                this.AddColor(sampleColor, false);
            }
            this.ArrangeButtons();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearColors(bool arrange)
        {
            foreach (ColorDropdownButton btn in this._colorButtons)
            {
                // A swatch is detached only if the panel still holds it, but it goes to the pool
                // either way.
                if (this._panel.Controls.Contains(btn))
                {
                    this._panel.Controls.Remove(btn);
                }
                this._pooledButtons.Add(btn);
            }
            this._colorButtons.Clear();
            if (arrange)
            {
                this.ArrangeButtons();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ArrangeButtons()
        {
            int i = 0;
            foreach (ColorDropdownButton prevBtn in this._colorButtons)
            {
                prevBtn.Top = this._origin.Y;
                // Each slot is one scaled button width plus the spacing. If ScaleIntToDpi left
                // values unchanged, with spacing 5, width 24 and origin 9, the third swatch (i =
                // 2) would sit at 2 * 29 + 9 = 67.
                prevBtn.Left = i * (this._spacing + GeometryHelper.ScaleIntToDpi(this._buttonSize.Width)) + this._origin.X;
                i++;
            }
            // Uses the same rule as OnEnabledChanged: "+" shows only while enabled and below the
            // limit, so removing a swatch from a full palette brings it back.
            this._addButton.Visible = this.Enabled && this._colorButtons.Count < this._maxCount;
            this._addButton.Top = this._origin.Y;
            // After the loop, i equals the swatch count, so "+" takes the slot just after the last
            // swatch.
            this._addButton.Left = i * (this._spacing + GeometryHelper.ScaleIntToDpi(this._buttonSize.Width)) + this._origin.X;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveColorAt(int index)
        {
            // Out-of-range indexes do nothing; the swatch is also left in place when the panel no
            // longer contains it.
            if (index >= 0 && this._colorButtons.Count > index)
            {
                if (this._panel.Controls.Contains(this._colorButtons[index]))
                {
                    this._panel.Controls.Remove(this._colorButtons[index]);
                    this._pooledButtons.Add(this._colorButtons[index]);
                    this._colorButtons.RemoveAt(index);
                    this.ArrangeButtons();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddColor(Color color, bool arrange)
        {
            // Once the limit is reached the color is discarded without error and the pool is left
            // as it is.
            if (this._colorButtons.Count >= this._maxCount)
            {
                return;//最大値を超えてる
            }
            ColorDropdownButton btn = null;
            if (this._pooledButtons.Count > 0)
            {
                // A pooled button already has its size and delete handler, so only its color and
                // placement are set below.
                btn = this._pooledButtons[0];
                this._pooledButtons.RemoveAt(0);
            }
            else
            {
                btn = new ColorDropdownButton();
                btn.Size = GeometryHelper.ScaleSizeToDpi(this._buttonSize);
                btn.ShowDeleteButton = true;
                // The closure captures this particular button. Because the button returns to the
                // pool with the handler still attached, each button is subscribed only once,
                // however often it is reused. The Contains check means a delete request from a
                // button that is not currently displayed is ignored.
                btn.DeleteRequested += delegate
                {
                    if (this._colorButtons.Contains(btn))
                    {
                        this.RemoveColorAt(this._colorButtons.IndexOf(btn));
                    }
                };
            }
            btn.Color = color;
            this._colorButtons.Add(btn);

            // The new swatch joins the panel at whatever position it had before; its real position
            // comes from ArrangeButtons, either here or in the caller's single arrange.
            this._panel.Controls.Add(btn);
            if (arrange)
            {
                this.ArrangeButtons();
            }
        }
        #endregion プライベートメソッド


        #region パブリックメソッド

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<Color> GetColors()
        {
            // Builds a new list each call, so callers can change it without affecting the
            // swatches.
            List<Color> ret = new List<Color>();
            foreach (ColorDropdownButton btn in this._colorButtons)
            {
                ret.Add(btn.Color);
            }
            return ret;
        }

        #endregion パブリックメソッド

        #region Control用メソッド

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Pooled buttons are resized as well, so a reused swatch already has the current
            // scaled size when AddColor brings it back.
            this._addButton.Size = GeometryHelper.ScaleSizeToDpi(this._buttonSize);
            foreach (var btn in this._pooledButtons)
            {
                btn.Size = GeometryHelper.ScaleSizeToDpi(this._buttonSize);
            }
            foreach (var btn in this._colorButtons)
            {
                btn.Size = GeometryHelper.ScaleSizeToDpi(this._buttonSize);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnEnabledChanged(EventArgs e)
        {
            // Recomputes only visibility, not position, because enabling does not move any button.
            this._addButton.Visible = this.Enabled ? this._colorButtons.Count < this._maxCount : false;
            if (this.DesignMode == false)
            {
                // The background follows the enabled state only at run time, so the designer keeps
                // whatever BackColor is set there.
                this.BackColor = this.Enabled ? Color.White : Color.FromArgb(241, 241, 241);
            }
            base.OnEnabledChanged(e);
        }

        #endregion Control用メソッド

        /// <summary>
        /// A custom-drawn "+" button whose look depends on the hover and pressed flags set by the
        /// mouse overrides; Click comes from the Control base class.
        /// </summary>
        private class AddButton : Control
        {
            private Color _normalForeColor;
            private Color _hoverForeColor;
            private Color _pressedForeColor;
            private Color _disabledForeColor;

            private Color _normalBackColor;
            private Color _hoverBackColor;
            private Color _pressedBackColor;
            private Color _disabledBackColor;

            private bool _isHovering;
            private bool _isPressed;
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
            {
                base.OnPaint(pe);
                this.DrawButton(pe.Graphics);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            protected override void OnMouseEnter(EventArgs e)
            {
                // The flag is checked first so that repeated enter events repaint only once.
                if (!this._isHovering)
                {
                    this._isHovering = true;
                    this.Invalidate();
                }
                base.OnMouseEnter(e);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            protected override void OnMouseLeave(EventArgs e)
            {
                if (this._isHovering)
                {
                    this._isHovering = false;
                    this.Invalidate();
                }
                base.OnMouseLeave(e);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            protected override void OnMouseDown(MouseEventArgs e)
            {
                // Any mouse button sets the pressed look, and OnMouseUp clears it again.
                if (!this._isPressed)
                {
                    this._isPressed = true;
                    this.Invalidate();
                }
                base.OnMouseDown(e);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            protected override void OnMouseUp(MouseEventArgs e)
            {
                if (this._isPressed)
                {
                    this._isPressed = false;
                    this.Invalidate();
                }
                base.OnMouseUp(e);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private void DrawButton(Graphics g)
            {
                Color backColor = this._normalBackColor;
                Color foreColor = this._normalForeColor;
                // Precedence is disabled, then pressed, then hovering, so a pressed button that is
                // also hovered draws in the pressed colors.
                if (this.Enabled == false)
                {
                    backColor = this._disabledBackColor;
                    foreColor = this._disabledForeColor;
                }
                else if (this._isPressed)
                {
                    backColor = this._pressedBackColor;
                    foreColor = this._pressedForeColor;
                }
                else if (this._isHovering)
                {
                    backColor = this._hoverBackColor;
                    foreColor = this._hoverForeColor;
                }

                // One pixel narrower and shorter than the control because DrawRectangle paints one
                // pixel past the given width and height, which keeps the dashed border fully
                // visible.
                Rectangle backRect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
                Rectangle plusRect = new Rectangle(this.Padding.Left, this.Padding.Top, this.Width - this.Padding.Left - this.Padding.Right, this.Height - this.Padding.Top - this.Padding.Bottom);

                g.FillRectangle(new SolidBrush(backColor), backRect);
                int padding = GeometryHelper.ScaleIntToDpi(5); //プラスの余白
                // The padded rectangle only decides whether the plus is drawn at all; the strokes
                // themselves run from the scaled inset to the opposite inset, centered on the
                // control.
                if (plusRect.Width > 0 && plusRect.Height > 0)
                {
                    Pen pen = new Pen(foreColor);
                    //横-
                    var p1 = new Point(padding, this.Height / 2);
                    var p2 = new Point(this.Width - padding, this.Height / 2);
                    //縦|
                    var p3 = new Point(this.Width / 2, padding);
                    var p4 = new Point(this.Width / 2, this.Height - padding);

                    g.DrawLine(pen, p1, p2);
                    g.DrawLine(pen, p3, p4);
                }
                Pen penRect = new Pen(foreColor);
                // Dash lengths are scaled with the rest of the layout, and DashStyle.Custom makes
                // the pen use this pattern.
                penRect.DashPattern = new float[] { GeometryHelper.ScaleIntToDpi(4), GeometryHelper.ScaleIntToDpi(2) };
                penRect.DashStyle = DashStyle.Custom;
                g.DrawRectangle(penRect, backRect);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public AddButton()
            {
                // Hover and pressed share the same foreground color and differ only in background;
                // disabled reuses the normal foreground over a grey background.
                this._normalForeColor = Color.FromArgb(210, 210, 210);
                this._hoverForeColor = Color.FromArgb(235, 94, 71);
                this._pressedForeColor = Color.FromArgb(235, 94, 71);
                this._disabledForeColor = Color.FromArgb(210, 210, 210);
                this._normalBackColor = Color.FromArgb(250, 250, 250);
                this._hoverBackColor = Color.FromArgb(255, 241, 239);
                this._pressedBackColor = Color.FromArgb(251, 211, 205);
                this._disabledBackColor = Color.FromArgb(241, 241, 241);
            }
        }
    }
}
