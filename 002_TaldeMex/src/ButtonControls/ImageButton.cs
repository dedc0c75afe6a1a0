/*
 * Makes a flat Windows Forms button whose background image, back color and border color follow
 * four looks: normal, hover, pressed and disabled. The constructor subscribes four private
 * handlers to EnabledChanged, MouseLeave, MouseHover and MouseDown. Each handler shows the image
 * stored for its look when one is set. It applies the matching back color only while ShowBackColor
 * is true, and the matching border color only while ShowBorder is true. The public properties
 * mostly just store values for the handlers to read later; only NormalImage, NormalBackColor and
 * ShowBorder change what is on screen as soon as they are set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;

using System.Runtime.CompilerServices;


namespace ButtonControls
{
    /// <summary>
    /// Each look is applied only when its event fires. Changing a hover, pressed or disabled value
    /// while the button is already in that look shows nothing until that event fires again.
    /// </summary>
    class ImageButton : System.Windows.Forms.Button
    {
        /// <summary>
        /// Gates every border-color change made by the handlers; while false they leave
        /// FlatAppearance.BorderColor as it is.
        /// </summary>
        private bool showBorder;
        /// <summary>
        /// Gates every BackColor change made by the handlers and by the NormalBackColor setter;
        /// while false the button keeps whatever BackColor it was given.
        /// </summary>
        private bool showBackColor;
        /// <summary>
        /// Border colors start as White and back colors as Transparent, so turning on ShowBorder or
        /// ShowBackColor before setting any colors gives a white border and a transparent
        /// background.
        /// </summary>
        private Color hoverBorderColor = Color.White;
        private Color pressedBorderColor = Color.White;
        private Color normalBorderColor = Color.White;
        private Color disabledBorderColor = Color.White;
        private Color hoverBackColor = Color.Transparent;
        private Color pressedBackColor = Color.Transparent;
        private Color normalBackColor = Color.Transparent;
        private Color disabledBackColor = Color.Transparent;
        /// <summary>
        /// A null state image makes the handler for that state leave the current BackgroundImage in
        /// place instead of clearing it; e.g. with no hoverImage, hovering keeps showing the normal
        /// image.
        /// </summary>
        private Bitmap normalImage;
        private Bitmap hoverImage;
        private Bitmap disabledImage;
        private Bitmap pressedImage;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ImageButton()
        {
            // Subscribing here means every ImageButton reacts to these state changes without the
            // owning form wiring anything up.
            this.EnabledChanged += new EventHandler(OnButtonEnabledChanged);
           
            this.MouseLeave += new EventHandler(OnButtonMouseLeave);
            // MouseHover is raised only after the pointer has rested over the button for a moment,
            // not as soon as it enters, so the hover look appears with a short delay.
            this.MouseHover += new EventHandler(OnButtonMouseHover);
            this.MouseDown += new MouseEventHandler(OnButtonMouseDown);
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            // Clearing the flat style's own hover and press tints keeps them from covering the
            // colors and images the handlers set.
            this.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            // A transparent ForeColor keeps any Text from showing over the images.
            this.ForeColor = System.Drawing.Color.Transparent;
            // FlatAppearance settings, including the border color the handlers change, are used
            // only when FlatStyle is Flat.
            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BackgroundImageLayout = ImageLayout.Zoom;
        }
        
        /// <summary>
        /// Returning false stops the dotted focus rectangle from being drawn over the image when
        /// the button has keyboard focus.
        /// </summary>
        protected override bool ShowFocusCues
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return false;
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnButtonMouseHover(object a, EventArgs b)
        {
            // Hover look, in the same order as every handler: image if one is set, then back color
            // and border color if their switches are on.
            if (this.hoverImage != null)
            {
                this.BackgroundImage = this.hoverImage;
            }
            if (this.showBackColor)
            {
                this.BackColor = this.HoverBackColor;
            }
            if (this.showBorder)
            {
                this.FlatAppearance.BorderColor = this.hoverBorderColor;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnButtonMouseLeave(object a, EventArgs b)
        {
            // Restores the normal look. The enabled branch of OnButtonEnabledChanged repeats these
            // same three steps, so the two must be kept in step when either changes.
            if (this.normalImage != null)
            {
                this.BackgroundImage = this.normalImage;
            }
            if (this.showBackColor)
            {
                this.BackColor = this.NormalBackColor;
            }
            if (this.showBorder)
            {
                this.FlatAppearance.BorderColor = this.normalBorderColor;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnButtonMouseDown(object a, MouseEventArgs b)
        {
            // Applied when any mouse button goes down over the control, not only the left one.
            if (this.pressedImage != null)
            {
                this.BackgroundImage = this.pressedImage;
            }
            if (this.showBackColor)
            {
                this.BackColor = this.PressedBackColor;
            }
            if (this.showBorder)
            {
                this.FlatAppearance.BorderColor = this.pressedBorderColor;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnButtonEnabledChanged(object a, EventArgs b)
        {
            // Enabled picks the normal look and disabled the disabled look. The return after the
            // border step ends the method just as reaching the end would.
            if (this.Enabled)
            {
                if (this.normalImage != null)
                {
                    this.BackgroundImage = this.normalImage;
                }
                if (this.showBackColor)
                {
                    this.BackColor = this.NormalBackColor;
                }
                if (this.showBorder)
                {
                    this.FlatAppearance.BorderColor = this.normalBorderColor;
                    return;
                }
            }
            else
            {
                // When disabledImage is null the disabled button keeps the last image it showed,
                // e.g. the hover image if it was disabled while hovered.
                if (this.disabledImage != null)
                {
                    this.BackgroundImage = this.disabledImage;
                }
                if (this.showBackColor)
                {
                    this.BackColor = this.DisabledBackColor;
                }
                if (this.showBorder)
                {
                    this.FlatAppearance.BorderColor = this.disabledBorderColor;
                }
            }
        }
        
        [Category("ButtonImage"), Description("正常显示图片")]
        public Bitmap NormalImage
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.normalImage;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Unlike the other image setters, this one shows the image at once, and assigning
                // null clears the background image.
                this.normalImage = value;
                this.BackgroundImage = this.normalImage;
            }
        }
        [Category("ButtonImage"), Description("鼠标捕获时图片")]
        public Bitmap HoverImage
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.hoverImage;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Only stored; the hover image is shown at the next MouseHover.
                this.hoverImage = value;
            }
        }
        [Category("ButtonImage"), Description("按钮不可用时的图片")]
        public Bitmap DisabledImage
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.disabledImage;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Only stored; it is shown at the next EnabledChanged that disables the button, so
                // setting it on an already disabled button does not change the display.
                this.disabledImage = value;
            }
        }
        [Category("ButtonImage"), Description("按钮按下时的图片")]
        public Bitmap PressedImage
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.pressedImage;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.pressedImage = value;
            }
        }
        [Category("ButtonBoider"), Description("按钮hover时的边框色")]
        public Color HoverBorderColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.hoverBorderColor;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.hoverBorderColor = value;
            }
        }
        [Category("ButtonBoider"), Description("按钮按下时的边框色")]
        public Color PressedBorderColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.pressedBorderColor;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.pressedBorderColor = value;
            }
        }
        [Category("ButtonBoider"), Description("按钮失效时的边框色")]
        public Color DisabledBorderColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.disabledBorderColor;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.disabledBorderColor = value;
            }
        }
        [Category("ButtonBoider"), Description("正常状态时的边框色")]
        public Color NormalBorderColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.normalBorderColor;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.normalBorderColor = value;
            }
        }
        [Category("ButtonBoider"), System.ComponentModel.Description("显示按钮背景色")]
        public bool ShowBorder
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.showBorder;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Turning the border on only sets its color to the normal border color. Turning it
                // off hides the border in one of two ways, depending on BackColor.
                this.showBorder = value;
                if (value)
                {
                    this.FlatAppearance.BorderColor = this.normalBorderColor;
                    return;
                }
                // When BackColor is not fully opaque (alpha below 255, e.g. Transparent with alpha
                // 0), the border width is set to 0. When BackColor is opaque, e.g. solid gray, the
                // border keeps its width and is painted gray to match the background.
                if (this.BackColor.A != 255)
                {
                    this.FlatAppearance.BorderSize = 0;
                    return;
                }
                this.FlatAppearance.BorderColor = this.BackColor;
            }
        }
        [Category("ButtonBackColor"), System.ComponentModel.Description("显示按钮背景色")]
        public bool ShowBackColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.showBackColor;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Only stored: switching it on does not repaint BackColor, which changes at the
                // next state event or NormalBackColor assignment.
                this.showBackColor = value;
            }
        }
        [Category("ButtonBackColor"), Description("按钮hover时的边框色")]
        public Color HoverBackColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.hoverBackColor;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.hoverBackColor = value;
            }
        }
        [System.ComponentModel.Description("按钮按下时的边框色"), Category("ButtonBackColor")]
        public Color PressedBackColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.pressedBackColor;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.pressedBackColor = value;
            }
        }
        [Category("ButtonBackColor"), Description("按钮失效时的背景色")]
        public Color DisabledBackColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.disabledBackColor;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.disabledBackColor = value;
            }
        }
        [Category("ButtonBackColor"), Description("正常状态时的背景色")]
        public Color NormalBackColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.normalBackColor;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Applied at once only while showBackColor is already true, so order matters.
                // Setting NormalBackColor before ShowBackColor leaves BackColor unchanged until
                // the next MouseLeave or re-enable.
                this.normalBackColor = value;
                if (this.showBackColor)
                {
                    this.BackColor = value;
                }
            }
        }
    }
}
