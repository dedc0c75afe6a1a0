/*
 * Draws a one-pixel border around a picture box, with the border color following the control's
 * state: disabled, hovered or normal. The mouse overrides set or clear one shared hover flag and
 * request a repaint only when it changes. OnPaint then reads that flag together with Enabled to
 * choose the color, drawing after the base image so the border sits on top.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace App.Controls3
{
    internal class HoverBorderPictureBox : PictureBox
    {
        private Color hoverBorderColor;

        private Color normalBorderColor;

        private Color disabledBorderColor;

        /// <summary>
        /// Set by mouse move or hover and cleared by mouse leave; it is read only in OnPaint.
        /// </summary>
        private bool isHovered = false;

        [Category("ButtonFalt")]
        [Description("按钮hover时的边框色")]
        [DefaultValue(typeof(Color), "247, 115, 93")]
        public Color HoverBorderColor
        {
            get { return this.hoverBorderColor; }
            set { this.hoverBorderColor = value; }
        }

        [Description("按钮失效时的边框色")]
        [Category("ButtonFalt")]
        [DefaultValue(typeof(Color), "241,241,241")]
        public Color DisabledBorderColor
        {
            get { return this.disabledBorderColor; }
            set { this.disabledBorderColor = value; }
        }

        [DefaultValue(typeof(Color), "241,241,241")]
        [Category("ButtonFalt")]
        [Description("正常状态时的边框色")]
        public Color NormalBorderColor
        {
            get { return this.normalBorderColor; }
            set { this.normalBorderColor = value; }
        }

        /// <summary>
        /// These values match the DefaultValue attributes, so the designer treats the initial
        /// colors as defaults.
        /// </summary>
        public HoverBorderPictureBox()
        {
            this.hoverBorderColor = Color.FromArgb(247, 115, 93);
            this.normalBorderColor = Color.FromArgb(241, 241, 241);
            this.disabledBorderColor = Color.FromArgb(241, 241, 241);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // The guard means a stream of mouse-move events causes one repaint on entry rather
            // than one per movement.
            if (!this.isHovered)
            {
                this.isHovered = true;
                base.Invalidate();
            }
        }

        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);
            if (!this.isHovered)
            {
                this.isHovered = true;
                base.Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Repaints only if a hover was recorded, so leaving without a prior move or hover
            // draws nothing new.
            if (this.isHovered)
            {
                this.isHovered = false;
                base.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Disabled is checked first, so a disabled control shows the disabled color even while
            // the hover flag is still set.
            if (!base.Enabled)
            {
                // A solid one-pixel line on all four edges of the client rectangle.
                ControlPaint.DrawBorder(e.Graphics, base.ClientRectangle, this.disabledBorderColor, 1, ButtonBorderStyle.Solid, this.disabledBorderColor, 1, ButtonBorderStyle.Solid, this.disabledBorderColor, 1, ButtonBorderStyle.Solid, this.disabledBorderColor, 1, ButtonBorderStyle.Solid);
                return;
            }
            if (this.isHovered)
            {
                ControlPaint.DrawBorder(e.Graphics, base.ClientRectangle, this.hoverBorderColor, 1, ButtonBorderStyle.Solid, this.hoverBorderColor, 1, ButtonBorderStyle.Solid, this.hoverBorderColor, 1, ButtonBorderStyle.Solid, this.hoverBorderColor, 1, ButtonBorderStyle.Solid);
                return;
            }
            ControlPaint.DrawBorder(e.Graphics, base.ClientRectangle, this.normalBorderColor, 1, ButtonBorderStyle.Solid, this.normalBorderColor, 1, ButtonBorderStyle.Solid, this.normalBorderColor, 1, ButtonBorderStyle.Solid, this.normalBorderColor, 1, ButtonBorderStyle.Solid);
        }
    }
}
