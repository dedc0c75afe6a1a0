/*
 * Draws a flat, owner-painted push button whose font and fill, border and text colors come from
 * one of five fixed static sets chosen by ButtonStyle, then narrowed by state: disabled first,
 * pressed next, hover next, normal last. Mouse handlers and property setters only update fields
 * such as _hover and _isDown and call Invalidate, and all drawing happens in OnPaint through
 * DrawBackground. On each paint GetColorBytype resolves the colors and, through createImages,
 * builds four one-color bitmaps from Image. These stay cached until clearImage disposes them when
 * Image or ButtonStyle changes. DrawBackground then fills a rounded or square path, lays out the
 * image and text, and strokes the outline.
 */
#region using
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
#endregion

namespace SyvoMex.PocketControls.PaButton {
    /// <summary>
    /// Derives from Control rather than Button, so everything visible comes from the OnPaint
    /// override further down.
    /// </summary>
    public class PaStyleButton : Control, ISupportInitialize {
        // The designer of some forms brackets the button's set-up with BeginInit/EndInit; nothing to defer here.
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        #region 相关枚举
        /// <summary>
        /// 按钮样式
        /// </summary>      
        public enum PaButtonStyle {
            /// <summary>
            /// Default:橙底+白字+橙边(默认模式)
            /// </summary>            
            Default = 0,
            /// <summary>
            /// White:白底+橙字+灰边
            /// </summary>
            White = 1,
            /// <summary>
            /// Concel:白底+灰字+灰边
            /// </summary>
            Cancel = 2,
            /// <summary>
            /// Blank:透底+橙字+下划线（空白模式）
            /// </summary>
            Blank = 3,
            /// <summary>
            /// WhiteBlack:白底+黑字+橙边，hover时橙字
            /// </summary>
            WhiteBlack = 4,
        }
        #endregion

        #region default样式相关变量
        /// <summary>
        // default模式下，图标的样式
        /// </summary>
        private  PaButtonStyle _buttonStyle;
        /// <summary>
        ///default模式下,图片
        /// </summary>
        private  Image _image;
        /// <summary>
        ///default模式下,is rounded?
        /// </summary>
        private bool _roundCorner;
        /// <summary>
        ///default模式下,Display Borde?
        /// </summary>
        private bool _showBorder;
        /// <summary>
        /// default模式下，hover状态的图片
        /// </summary>
        private Bitmap _imageHover, _imageDisable, _imageDown, _imageNormal;
        /// <summary>
        /// default模式下，hover状态
        /// </summary>
        private bool _hover;
        /// <summary>
        /// default模式下，down状态
        /// </summary>
        private bool _isDown;
        #endregion

        #region default主题色相关
        /// <summary>
        /// Theme values are static, so all buttons share one Font instance per style. Code that
        /// receives a font from GetColorBytype must not dispose it.
        /// </summary>
        private static Font _normalFont = new Font("宋体", 9);
        /// <summary>
        /// In this set the back and border values are equal in every state, so a drawn border does
        /// not stand out from the fill.
        /// </summary>
        private static Color _normalBackColor = Color.FromArgb(235, 94, 71);
        private static Color _normalBorderColor = Color.FromArgb(235, 94, 71);
        private static Color _normalTextColor = Color.FromArgb(255, 255, 255);
        private static Color _hoverBackColor = Color.FromArgb(247, 115, 93);
        private static Color _hoverBorderColor = Color.FromArgb(247, 115, 93);
        private static Color _hoverTextColor = Color.FromArgb(255, 255, 255);
        private static Color _downBackColor = Color.FromArgb(221, 82, 66);
        private static Color _downBorderColor = Color.FromArgb(221, 82, 66);
        private static Color _downTextColor = Color.FromArgb(255, 255, 255);
        private static Color _disabledBackColor = Color.FromArgb(188, 188, 188);
        private static Color _disabledBorderColor = Color.FromArgb(188, 188, 188);
        private static Color _disabledTextColor = Color.FromArgb(255, 255, 255);
        #endregion

        #region white样式主题色
        /// <summary>
        /// Each set holds a font plus colors for the normal, hover, down and disabled states.
        /// GetColorBytype reads them, and the set's text colors also tint the image masks built by
        /// createImages.
        /// </summary>
        private static Font _normalFont_white = new Font("宋体", 9);
        private static Color _normalBackColor_white = Color.FromArgb(235, 94, 71);
        private static Color _normalBorderColor_white = Color.FromArgb(255, 255, 255);
        private static Color _normalTextColor_white = Color.FromArgb(235, 94, 71);
        private static Color _hoverBackColor_white = Color.FromArgb(235, 94, 71);
        private static Color _hoverBorderColor_white = Color.FromArgb(255, 243, 241);
        private static Color _hoverTextColor_white = Color.FromArgb(235, 94, 71);
        private static Color _downBackColor_white = Color.FromArgb(235, 94, 71);
        private static Color _downBorderColor_white = Color.FromArgb(250, 210, 205);
        private static Color _downTextColor_white = Color.FromArgb(235, 94, 71);
        private static Color _disabledBackColor_white = Color.FromArgb(188, 188, 188);
        private static Color _disabledBorderColor_white = Color.FromArgb(246, 246, 246);
        private static Color _disabledTextColor_white = Color.FromArgb(188, 188, 188);
        #endregion
        #region cancel样式主题色
        /// <summary>
        /// This set is used when ButtonStyle is Cancel, so its four text colors are also the colors
        /// of any image drawn on a Cancel button.
        /// </summary>
        private static Font _normalFont_cancel = new Font("宋体", 9);
        private static Color _normalBackColor_cancel = Color.FromArgb(220, 220, 220);
        private static Color _normalBorderColor_cancel = Color.FromArgb(255, 255, 255);
        private static Color _normalTextColor_cancel = Color.FromArgb(164, 164, 164);
        private static Color _hoverBackColor_cancel = Color.FromArgb(247,115, 93);
        private static Color _hoverBorderColor_cancel = Color.FromArgb(255, 255, 255);
        private static Color _hoverTextColor_cancel = Color.FromArgb(247, 115, 93);
        private static Color _downBackColor_cancel = Color.FromArgb(222, 84, 61);
        private static Color _downBorderColor_cancel = Color.FromArgb(255, 255, 255);
        private static Color _downTextColor_cancel = Color.FromArgb(222, 84, 61);
        private static Color _disabledBackColor_cancel = Color.FromArgb(220, 220, 220);
        private static Color _disabledBorderColor_cancel = Color.FromArgb(246, 246, 246);
        private static Color _disabledTextColor_cancel = Color.FromArgb(164, 164, 164);
        #endregion

        #region blank样式
        /// <summary>
        /// The Blank set underlines its font and makes every back and border color Transparent, so
        /// the fill and outline leave nothing visible and only text and image show.
        /// </summary>
        private static Font _normalFont_blank = new Font("宋体", 9,FontStyle.Underline);
        private static Color _normalBackColor_blank = Color.Transparent;
        private static Color _normalBorderColor_blank = Color.Transparent;
        private static Color _normalTextColor_blank = Color.FromArgb(235, 94, 71);
        private static Color _hoverBackColor_blank = Color.Transparent;
        private static Color _hoverBorderColor_blank = Color.Transparent;
        private static Color _hoverTextColor_blank =  Color.FromArgb(245, 112, 96);
        private static Color _downBackColor_blank = Color.Transparent;
        private static Color _downBorderColor_blank = Color.Transparent;
        private static Color _downTextColor_blank = Color.FromArgb(221, 82, 66);
        private static Color _disabledBackColor_blank = Color.Transparent;
        private static Color _disabledBorderColor_blank = Color.Transparent;
        private static Color _disabledTextColor_blank = Color.FromArgb(188, 188, 188);
        #endregion
        #region whiteblack样式
        /// <summary>
        /// In this set the disabled text value equals the normal one, so a disabled WhiteBlack
        /// button differs from an enabled one only in fill and border.
        /// </summary>
        private static Font _normalFont_whiteblack = new Font("宋体", 9);
        private static Color _normalBackColor_whiteblack =Color.FromArgb(170,170,170);
        private static Color _normalBorderColor_whiteblack = Color.White;
        private static Color _normalTextColor_whiteblack = Color.FromArgb(66, 66, 66);
        private static Color _hoverBackColor_whiteblack =Color.FromArgb(231, 110, 89);
        private static Color _hoverBorderColor_whiteblack = Color.FromArgb(255,241,239);
        private static Color _hoverTextColor_whiteblack =Color.FromArgb(66, 66, 66);
        private static Color _downBackColor_whiteblack =Color.FromArgb(231, 110, 89);
        private static Color _downBorderColor_whiteblack =Color.FromArgb(251, 211, 205);
        private static Color _downTextColor_whiteblack =Color.FromArgb(66, 66, 66);
        private static Color _disabledBackColor_whiteblack =Color.FromArgb(220,220,220);
        private static Color _disabledBorderColor_whiteblack =Color.FromArgb(246,246,246);
        private static Color _disabledTextColor_whiteblack =Color.FromArgb(66,66,66);
        #endregion

        #region public property

        /// <summary>
        /// UserPaint, AllPaintingInWmPaint and OptimizedDoubleBuffer make OnPaint draw each frame
        /// off-screen, so hover and press repaints do not flicker. ResizeRedraw repaints the whole
        /// control after a resize, and Selectable lets it take focus. Border and rounded corners
        /// start on to match their DefaultValue(true) attributes, and 83x29 is the size named in
        /// the Size description.
        /// </summary>
        public PaStyleButton() {
           
            this._showBorder = true;
            this._roundCorner = true;
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.Size = new System.Drawing.Size(83, 29);
        }

        /// <summary>
        /// 设置按钮样式
        /// </summary>
        [Category("ButtonSetting")]
        [Description("按钮样式--\r\nDefault:白字,橙底,橙边\r\nWhite:橙字,白底,灰边\r\nCancel:白底,灰字,灰边,hover时橙字(取消模式)\r\nBlank:透底,橙字,透边,下划线(空白模式)\r\nWhiteBlack:白底,黑字,橙边,hover时橙字")]
        [DefaultValue(PaButtonStyle.Default)]
        public PaButtonStyle ButtonStyle {
            get {
                return this._buttonStyle;
            }
            set {
                // The field starts at 0, which is Default and matches the DefaultValue attribute.
                // A new style discards the cached image masks because they are tinted with the old
                // style's text colors; the next paint rebuilds them.
                if (value != this._buttonStyle) {
                    this._buttonStyle = value;
                    clearImage();
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// default模式下,设置图片
        /// </summary>
        [Category("ButtonSetting")]
        [Description("按钮图片")]
        [DefaultValue(null)]
        public Image Image {
            get {
                return _image;
            }
            set {
                // The image is compared by reference, so assigning the same Image object again
                // after editing its pixels does not rebuild the masks. clearImage disposes only
                // the derived bitmaps, so the assigned Image stays owned by the caller. Null turns
                // image drawing off.
                if (this._image != value) {
                    this._image = value;
                    clearImage();
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// default模式下,是否显示圆弧
        /// </summary>
        [Category("ButtonSetting")]
        [Description("显示圆角")]
        [DefaultValue(true)]
        public bool RoundCorner {
            get {
                return _roundCorner;
            }
            set {
                // Applies to every style, not only Default, because DrawBackground reads it
                // whatever ButtonStyle is. No cache reset is needed because it changes only the
                // path.
                if (_roundCorner != value) {
                    _roundCorner = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// default模式下，是否显示边框
        /// </summary>
        [Category("ButtonSetting")]
        [Description("绘制边框")]
        [DefaultValue(true)]
        public bool ShowBorder {
            get {
                return _showBorder;
            }
            set {
                // Applies to every style as well. When it is off and corners are rounded,
                // DrawBackground still strokes the path once more.
                if (_showBorder != value) {
                    _showBorder = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Overridden so a text change triggers a repaint, because DrawBackground draws the text
        /// itself. Setting the same string skips the repaint.
        /// </summary>
        public override string Text {
            get {
                return base.Text;
            }
            set {
                if (base.Text != value) {
                    base.Text = value;
                    this.Invalidate();
                }
            }
        }
        
        /// <summary>
        /// Redeclared with new only to carry this Description; it forwards straight to the base
        /// Size.
        /// </summary>
        [Description("控件大小,以像素为单位\r标准弹窗按钮尺寸83*29")]
        public new System.Drawing.Size Size { get { return base.Size; }set { base.Size = value; } }
        #endregion

        /// <summary>
        /// 清空缓存的按钮图片
        /// </summary>
        private void clearImage() {
            // createImages fills all four bitmaps together, so they are normally all set or all
            // null. Each one is still checked. Setting them back to null is what makes
            // createImages rebuild them on the next paint.
            if (_imageNormal != null) {
                _imageNormal.Dispose();
                _imageNormal = null;
            }
            if (_imageHover != null) {
                _imageHover.Dispose();
                _imageHover = null;
            }
            if (_imageDisable != null) {
                _imageDisable.Dispose();
                _imageDisable = null;
            }

            if (_imageDown != null) {
                _imageDown.Dispose();
                _imageDown = null;
            }
        }

        /// <summary>
        /// 制作hover、down、disable状态的图片
        /// </summary>
        private void createImages(Color normalColor, Color hoverColor, Color downColor, Color disabledColor) {
            // Called on every paint through GetColorBytype, but it does the pixel work only once.
            // The null test on _imageNormal acts as the cache check, so the colors passed on later
            // calls are ignored until clearImage empties the cache.
            if (_image == null) { return; }

            if (_imageNormal == null) {
                // Copying Image into a Bitmap makes GetPixel usable for any Image type, and the
                // copy is disposed after the loop. The four new bitmaps start fully transparent,
                // so pixels that fail the test stay see-through.
                using (var bmp = new Bitmap(_image)) {
                    int w = bmp.Width, h = bmp.Height;
                    _imageNormal = new Bitmap(bmp.Width, bmp.Height);
                    _imageHover = new Bitmap(bmp.Width, bmp.Height);
                    _imageDisable = new Bitmap(bmp.Width, bmp.Height);
                    _imageDown = new Bitmap(bmp.Width, bmp.Height);
                    for (int y = 0; y < h; y++) {
                        for (int x = 0; x < w; x++) {
                            // Pixels with alpha above 120 of 255 become one solid state color,
                            // turning the image into a single-color silhouette. For example, alpha
                            // 200 is painted and alpha 100 stays transparent. The source colors
                            // are dropped, and the GetPixel/SetPixel cost grows with width times
                            // height.
                            if (bmp.GetPixel(x, y).A > 120) {
                                this._imageNormal.SetPixel(x, y, normalColor);
                                this._imageHover.SetPixel(x, y, hoverColor);
                                this._imageDisable.SetPixel(x, y, disabledColor);
                                this._imageDown.SetPixel(x, y, downColor);
                            }
                        }
                    }
                }
            }
        }

        #region default事件处理
        /// <summary>
        /// ResizeRedraw from the constructor already repaints on resize; this call invalidates the
        /// whole control too.
        /// </summary>
        protected override void OnResize(EventArgs e) {
            base.OnResize(e);
            this.Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e) {
            base.OnMouseMove(e);
            // Hover is set from whether the point lies inside ClientRectangle, so a move event
            // from outside the client area clears it. Invalidating only when the flag changes
            // avoids a repaint on every mouse move.
            bool hover = ClientRectangle.Contains(e.Location);
            if (hover != _hover) {
                _hover = hover;
               
                this.Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e) {
            // Only hover is cleared here; _isDown stays as it is until OnMouseUp.
            base.OnMouseLeave(e);
            if (_hover) {
                _hover = false;
               
                this.Invalidate();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e) {
            base.OnMouseDown(e);
            // Set for any mouse button, not only the left one. The pressed look wins over hover in
            // both getColorByState and DrawBackground.
            _isDown = true;
          
            this.Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e) {
            base.OnMouseUp(e);
            // Cleared wherever the pointer is on release, so the look falls back to hover or
            // normal.
            _isDown = false;
           
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);

            // All visible content, fill included, is drawn here rather than left to base.OnPaint.
            DrawBackground(e.Graphics);
        }

        #endregion

        /// <summary>
        /// 绘制背景
        /// </summary>
        /// <param name="g"></param>
        private void DrawBackground(Graphics g) {
            Color backColor, borderColor, textColor; Font font;
            GetColorBytype(out borderColor, out backColor, out textColor, out font);
            // The image is picked with the same priority getColorByState uses: disabled, then
            // pressed, then hover, then normal. When Image is null every cached bitmap is null, so
            // only text can be drawn.
            Image image = _imageNormal;

            // 未激活状态--按钮只含有一种图片，背景色需适配
            if (!Enabled) {
                image = _imageDisable;
            }

            //1. 激活+鼠标按下--按钮只含有一种图片，背景色需适配
            if (Enabled && _isDown) {
                image = _imageDown;
            }

            //2. 鼠标悬浮--按钮只含有一种图片，背景色需适配
            if (Enabled && !_isDown && _hover) {
                image = _imageHover;
            }

            // One pixel is taken off each size so the one-pixel outline on the right and bottom
            // stays inside the client area. For example, 83x29 gives a path over 82x28.
            Rectangle r = new Rectangle(0, 0, Width - 1, Height - 1);
            // A radius of 3 gives small rounded corners, and 0 makes GetRoundPath return a plain
            // rectangle.
            GraphicsPath path = GetRoundPath(r, _roundCorner ? 3 : 0);
            g.FillPath(new SolidBrush(backColor), path);

            // 绘制文字
            if (image != null && !String.IsNullOrEmpty(Text)) {

                // The first guess centers the image in the left half. With r of 82x28 and a 16x16
                // image: X = (41 - 16) / 2 = 12 and Y = (28 - 16) / 2 = 6.
                Rectangle imgRect = new Rectangle((r.Width / 2 - image.Width) / 2, (r.Height - image.Height) / 2, image.Width, image.Height);
                if (imgRect.X < r.X)
                    r.X = r.X;
                if (imgRect.Y < r.Y)
                    r.Y = r.Y;

                SizeF szF = g.MeasureString(Text, font);

                Rectangle tr = new Rectangle(0, 0, r.Width, r.Height);
                // There are three cases. If the image reaches past the middle, the text gets the
                // right half. If image and text each fit their half, the two are centered together
                // as one group. Otherwise the text takes everything right of the image.
                bool isRightImg = imgRect.Right > r.Width / 2;
                bool isRightTxt = szF.Width > r.Width / 2;
                if (isRightImg) {
                    // For example, a 50-wide image gives X = (41 - 50) / 2 = -4 and Right = 46 >
                    // 41. The text then sits at X 41 with width 41, and the image starts left of
                    // the control edge.
                    tr.X = r.Width / 2;
                    tr.Width = r.Width / 2;
                }else if (!isRightImg && !isRightTxt) {
                    // With text 30 wide: tr.Width = 31, total = 47, imgRect.X = (82 - 47) / 2 = 17
                    // and tr.X = 17 + 16 + 1 = 34. That leaves a one-pixel gap after the image.
                    tr.Width = (int)szF.Width + 1;
                    int total = imgRect.Width + tr.Width;

                    imgRect.X = (r.Width - total) / 2;
                    tr.X = imgRect.Right + 1;
                }else if (!isRightImg && isRightTxt) {
                    // With text 50 wide, which is over 41, the image stays at X 12 and tr spans
                    // from 29 to 82, width 53.
                    tr.X = imgRect.Right + 1;
                    tr.Width=r.Width-tr.X; 
                }
                g.DrawImage(image, imgRect);

                // The text is centered both ways inside tr, so tr only sets the area it is
                // centered in. DrawString wraps or clips long text to that rectangle.
                StringFormat sf = new StringFormat();
                sf.LineAlignment = StringAlignment.Center;
                sf.Alignment = StringAlignment.Center;
                g.DrawString(Text, font, new SolidBrush(textColor), tr, sf);
            } else if (!String.IsNullOrEmpty(Text)) {
                StringFormat sf = new StringFormat();
                sf.LineAlignment = StringAlignment.Center;
                sf.Alignment = StringAlignment.Center;
                // Without an image, the text is centered in the whole path rectangle.
                g.DrawString(Text, font, new SolidBrush(textColor), r, sf);
                
            } else if (image != null) {
                // Without text, the image is centered in the whole rectangle; a 16x16 image in
                // 82x28 lands at 33, 6.
                Rectangle imgRect = new Rectangle((r.Width - image.Width) / 2, (r.Height - image.Height) / 2, image.Width, image.Height);
                if (imgRect.X < r.X)
                    r.X = r.X;
                if (imgRect.Y < r.Y)
                    r.Y = r.Y;
                g.DrawImage(image, imgRect);
            }
            if ((_roundCorner ==true)&&(_showBorder == false)) { g.DrawPath(new Pen(backColor), path); }//if round corner but no border,necessary to draw border again

            // For Blank every back and border color is Transparent, so neither this stroke nor the
            // fill shows.
            if (_showBorder)
                g.DrawPath(new Pen(borderColor), path);
        }

        /// <summary>
        /// 根据状态和样式设置按钮字体、背景色、文字色、边框色
        /// </summary>
        /// <param name="backColor"></param>
        /// <param name="borderColor"></param>
        /// <param name="textColor"></param>
        /// <param name="font"></param>
        private void GetColorBytype(out Color backColor, out Color borderColor, out Color textColor, out Font font) {
            // Each case resolves three state colors through getColorByState, picks the style's
            // font, and has createImages tint the masks with the same style's four text colors, so
            // the image follows the text palette. Default and any value outside the four named
            // cases use the default set.
            switch (_buttonStyle) {
                case PaButtonStyle.White:
                    backColor = getColorByState(Enabled, _hover, _isDown, _normalBackColor_white, _hoverBackColor_white, _downBackColor_white, _disabledBackColor_white);
                    borderColor = getColorByState(Enabled, _hover, _isDown, _normalBorderColor_white, _hoverBorderColor_white, _downBorderColor_white, _disabledBorderColor_white);
                    textColor = getColorByState(Enabled, _hover, _isDown, _normalTextColor_white, _hoverTextColor_white, _downTextColor_white, _disabledTextColor_white);
                    font = _normalFont_white;
                    createImages(_normalTextColor_white, _hoverTextColor_white, _downTextColor_white, _disabledTextColor_white);
                    return;
                case PaButtonStyle.Cancel:
                    backColor = getColorByState(Enabled, _hover, _isDown, _normalBackColor_cancel, _hoverBackColor_cancel, _downBackColor_cancel, _disabledBackColor_cancel);
                    borderColor = getColorByState(Enabled, _hover, _isDown, _normalBorderColor_cancel, _hoverBorderColor_cancel, _downBorderColor_cancel, _disabledBorderColor_cancel);
                    textColor = getColorByState(Enabled, _hover, _isDown, _normalTextColor_cancel, _hoverTextColor_cancel, _downTextColor_cancel, _disabledTextColor_cancel);
                    font = _normalFont_cancel;
                    createImages(_normalTextColor_cancel, _hoverTextColor_cancel, _downTextColor_cancel, _disabledTextColor_cancel);
                    return;
                case PaButtonStyle.Blank:
                    backColor = getColorByState(Enabled, _hover, _isDown, _normalBackColor_blank, _hoverBackColor_blank, _downBackColor_blank, _disabledBackColor_blank);
                    borderColor = getColorByState(Enabled, _hover, _isDown, _normalBorderColor_blank, _hoverBorderColor_blank, _downBorderColor_blank, _disabledBorderColor_blank);
                    textColor = getColorByState(Enabled, _hover, _isDown, _normalTextColor_blank, _hoverTextColor_blank, _downTextColor_blank, _disabledTextColor_blank);
                    font = _normalFont_blank;
                    createImages(_normalTextColor_blank, _hoverTextColor_blank, _downTextColor_blank, _disabledTextColor_blank);
                    return;
                case PaButtonStyle.WhiteBlack:
                    backColor = getColorByState(Enabled, _hover, _isDown, _normalBackColor_whiteblack, _hoverBackColor_whiteblack, _downBackColor_whiteblack, _disabledBackColor_whiteblack);
                    borderColor = getColorByState(Enabled, _hover, _isDown, _normalBorderColor_whiteblack, _hoverBorderColor_whiteblack, _downBorderColor_whiteblack, _disabledBorderColor_whiteblack);
                    textColor = getColorByState(Enabled, _hover, _isDown, _normalTextColor_whiteblack, _hoverTextColor_whiteblack, _downTextColor_whiteblack, _disabledTextColor_whiteblack);
                    font = _normalFont_whiteblack;
                    createImages(_normalTextColor_whiteblack, _hoverTextColor_whiteblack, _downTextColor_whiteblack, _disabledTextColor_whiteblack);
                    return;
                default:
                    backColor = getColorByState(Enabled, _hover, _isDown, _normalBackColor, _hoverBackColor, _downBackColor, _disabledBackColor);
                    borderColor = getColorByState(Enabled, _hover, _isDown, _normalBorderColor, _hoverBorderColor, _downBorderColor, _disabledBorderColor);
                    textColor = getColorByState(Enabled, _hover, _isDown, _normalTextColor, _hoverTextColor, _downTextColor, _disabledTextColor);
                    font = _normalFont;
                    createImages(_normalTextColor, _hoverTextColor, _downTextColor, _disabledTextColor);
                    return;
            }
        }

        /// <summary>
        /// 通过hover、down、enabled属性获取背景颜色
        /// </summary>
        /// <param name="isEnabled"></param>
        /// <param name="hover"></param>
        /// <param name="isDown"></param>
        /// <param name="normal"></param>
        /// <param name="hoverColor"></param>
        /// <param name="isdown"></param>
        /// <param name="disable"></param>
        /// <returns></returns>
        private static Color getColorByState(bool isEnabled, bool hover, bool isDown, Color normal, Color hoverColor, Color isdown, Color disable) {
            // Disabled beats pressed, pressed beats hover, and hover beats normal. For example,
            // enabled with hover and down both true returns the down color, and disabled with
            // hover true returns the disabled color.
            if (!isEnabled)
                return disable;
            if (isDown)
                return isdown;
            if (hover)
                return hoverColor;
            return normal;
        }

        /// <summary>
        /// 获取圆角或直角轨迹
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="radius"></param>
        /// <returns></returns>
        private static System.Drawing.Drawing2D.GraphicsPath GetRoundPath(Rectangle rect, int radius) {

            // Each corner is a 90-degree arc in a box 2*radius wide. They go clockwise from the
            // top-left (starting at 180) through the top-right (270), bottom-right (0) and
            // bottom-left (90). With radius 3 each arc box is 6x6.
            GraphicsPath path = new GraphicsPath();

            if (radius > 0) {
                path.AddArc(rect.X, rect.Y, radius * 2, radius * 2, 180, 90);
                // Straight edges are added only while the radius is below half the side. GDI+
                // joins consecutive segments of one open figure with a line, so the outline stays
                // connected even when a line is skipped.
                if (radius < rect.Width / 2)
                    path.AddLine(rect.X + radius, rect.Y, rect.Right - radius * 2, rect.Y);
                path.AddArc(rect.X + rect.Width - radius * 2, rect.Y, radius * 2, radius * 2, 270, 90);
                if (radius < rect.Height / 2)
                    path.AddLine(rect.Right, rect.Y + radius * 2, rect.Right, rect.Y + rect.Height - radius * 2);
                path.AddArc(rect.X + rect.Width - radius * 2, rect.Y + rect.Height - radius * 2, radius * 2, radius * 2, 0, 90);
                if (radius < rect.Width / 2)
                    path.AddLine(rect.Right - radius * 2, rect.Bottom, rect.X + radius * 2, rect.Bottom);
                path.AddArc(rect.X, rect.Bottom - radius * 2, radius * 2, radius * 2, 90, 90);
                if (radius < rect.Height / 2)
                    path.AddLine(rect.X, rect.Bottom - radius * 2, rect.X, rect.Y + radius * 2);
                // Closing the figure joins the last arc back to the first, giving FillPath and
                // DrawPath a closed outline.
                path.CloseFigure();
            }
            else {
                // Radius 0, or any negative radius, gives the plain rectangle.
                path.AddRectangle(rect);
            }

            return path;
        }
    }
}
