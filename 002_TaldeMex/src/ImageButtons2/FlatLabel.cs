/*
 * A PictureBox that behaves as a clickable button (IButtonControl), painting its own image and
 * text and changing both with mouse and keyboard state. Mouse handlers set the isHovered and
 * isPressed flags and swap Image and ForeColor among the normal, hover and pressed values; each
 * assignment invalidates, and OnPaint redraws. PreProcessMessage turns Space into a press and
 * release followed by a click, and Enter into an immediate click, by calling the same mouse
 * handlers with a null argument. OnPaint asks CalculateLayout for the image and text rectangles
 * for the current layoutStyle, then draws the optional underline and badge relative to the text
 * rectangle.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Layout;

namespace ImageButtons2
{
	internal class FlatLabel : PictureBox, IButtonControl
	{
		public enum FlatLabelStyle
		{
			ImageLeft,
			TextLeft,
			ImageLeftFixed,
			ImageTop
		}

		/// <summary>
		/// Holds the result reported through IButtonControl; only values the DialogResult setter
		/// accepts are stored.
		/// </summary>
		private DialogResult dialogResult;

		/// <summary>
		/// The three state images are shown through Image by the mouse handlers; each setter
		/// applies its image at once only while the matching state is current.
		/// </summary>
		private Image hoverImage;

		private Image pressedImage;

		private Image normalImage;

		/// <summary>
		/// Set by the mouse handlers only while enableButtonEffect is true, so with the effect off
		/// both stay false.
		/// </summary>
		private bool isHovered;

		private bool isPressed;

		private bool isDefault;

		/// <summary>
		/// Set by a Space key-down, and cleared by an Escape or Tab key-up while set, or when focus
		/// is lost.
		/// </summary>
		private bool isSpaceDown;

		/// <summary>
		/// Owned by this control and disposed in Dispose.
		/// </summary>
		private ToolTip toolTip = new ToolTip();

		/// <summary>
		/// Chooses the branch of CalculateLayout used on every paint; ImageTop unless changed.
		/// </summary>
		private FlatLabelStyle layoutStyle = FlatLabelStyle.ImageTop;

		/// <summary>
		/// Gap between image and text in the ImageTop, ImageLeft and TextLeft layouts; the setter
		/// stores the value unscaled.
		/// </summary>
		private int imageTextSpacing = GeometryHelper.ScaleIntToDpi(0);

		private bool showBadge;

		/// <summary>
		/// Half the badge circle's diameter, and the offset used to place a badge image.
		/// </summary>
		private int badgeSize = GeometryHelper.ScaleIntToDpi(2);

		private Color badgeColor = Color.FromArgb(235, 94, 71);

		/// <summary>
		/// When false, the mouse handlers leave state, image and colour alone and only call the
		/// base handlers, so keyboard presses lose their pressed look as well.
		/// </summary>
		private bool enableButtonEffect = true;

		private Image badgeImage;

		private bool showUnderline;

		/// <summary>
		/// Pen width of the underline drawn in OnPaint.
		/// </summary>
		private int underlineWidth = GeometryHelper.ScaleIntToDpi(1);

		private Color hoverForeColor = Color.DarkGray;

		private Color normalForeColor = Color.Gray;

		private Color pressedForeColor = Color.Cornsilk;

		private string toolTipText;

		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("Appearance")]
		public override Color ForeColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return base.ForeColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Invalidates so that the colour swaps made by the mouse handlers repaint at once.
				base.ForeColor = value;
				Invalidate();
			}
		}

		public DialogResult DialogResult
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return dialogResult;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Undefined numeric values are ignored silently; for example, assigning
				// (DialogResult)99 keeps the previous result.
				if (Enum.IsDefined(typeof(DialogResult), value))
				{
					dialogResult = value;
				}
			}
		}

		[Category("Appearance")]
		[Description("Image to show when the button is hovered over.")]
		public Image HoverImage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return hoverImage;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// When not hovered, the new image first appears on the next mouse move over the
				// control.
				hoverImage = value;
				if (isHovered)
				{
					Image = value;
				}
			}
		}

		[Category("Appearance")]
		public Color HoverForeColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return hoverForeColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Nothing repaints here; the colour shows the next time a mouse handler assigns
				// ForeColor.
				hoverForeColor = value;
			}
		}

		[Category("Appearance")]
		public Color NormalForeColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return normalForeColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				normalForeColor = value;
			}
		}

		[Category("Appearance")]
		public Color PressedForeColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return pressedForeColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				pressedForeColor = value;
			}
		}

		[Category("Appearance")]
		[Description("Image to show when the button is depressed.")]
		public Image PressedImage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return pressedImage;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				pressedImage = value;
				if (isPressed)
				{
					Image = value;
				}
			}
		}

		[Category("Appearance")]
		[Description("Image to show when the button is not in any other state.")]
		public Image NormalImage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return normalImage;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				normalImage = value;
				// Shown at once only in the idle state; otherwise it returns on mouse leave or on
				// a release outside the control.
				if (!isHovered && !isPressed)
				{
					Image = value;
				}
			}
		}

		[Category("Appearance")]
		[Description("The text associated with the control.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override string Text
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return base.Text;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Repainting after a change happens in OnTextChanged.
				base.Text = value;
			}
		}

		[Description("The font used to display text in the control.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("Appearance")]
		[Browsable(true)]
		public override Font Font
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return base.Font;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				base.Font = value;
			}
		}

		[Description("当鼠标放在控件可见处的提示文本")]
		public string ToolTipText
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return toolTipText;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Read only in OnMouseEnter, so a change shows the next time the pointer enters.
				toolTipText = value;
			}
		}

		[Category("Appearance")]
		[Description("控件布局")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public FlatLabelStyle LayoutStyle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return layoutStyle;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// No repaint is requested; the new layout applies on the next paint.
				layoutStyle = value;
			}
		}

		[Category("Appearance")]
		[Description("控件图片与文字之间间隔")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int ImageTextSpacing
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return imageTextSpacing;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				imageTextSpacing = value;
				Invalidate();
			}
		}

		[Category("Appearance")]
		[Description("显示红点")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ShowBadge
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return showBadge;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				showBadge = value;
				Invalidate();
			}
		}

		[Browsable(true)]
		[Description("显示红点大小")]
		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int BadgeSize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return badgeSize;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// The stored value is already DPI-scaled, so the getter returns the scaled number
				// rather than the one assigned.
				badgeSize = GeometryHelper.ScaleIntToDpi(value);
				Invalidate();
			}
		}

		[Description("显示红点颜色")]
		[Category("Appearance")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Color BadgeColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return badgeColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				badgeColor = value;
				Invalidate();
			}
		}

		[Description("是否拥有赋予button效果")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("Behavior")]
		[Browsable(true)]
		public bool EnableButtonEffect
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return enableButtonEffect;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				enableButtonEffect = value;
			}
		}

		[Category("Appearance")]
		[Description("红点上显示的图片")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Image BadgeImage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return badgeImage;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				badgeImage = value;
				Invalidate();
			}
		}

		[Category("Appearance")]
		[Description("显示下划线")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public bool ShowUnderline
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return showUnderline;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// ShowUnderline and UnderlineWidth do not invalidate; the change appears on the
				// next paint.
				showUnderline = value;
			}
		}

		[Category("Appearance")]
		[Description("下划线线宽")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int UnderlineWidth
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return underlineWidth;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				underlineWidth = value;
			}
		}

		[Description("Controls how the ImageButton will handle image placement and control sizing.")]
		public PictureBoxSizeMode ImagePlacement
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// OnPaint draws the image itself at its pixel size, so this mode does not scale
				// what is drawn.
				return SizeMode;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				SizeMode = value;
			}
		}

		[Description("Controls what type of border the ImageButton should have.")]
		public BorderStyle Border
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return BorderStyle;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				BorderStyle = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new Image Image
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return base.Image;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Hides the base Image so that every state swap ends in Invalidate and a repaint
				// through OnPaint.
				base.Image = value;
				Invalidate();
			}
		}

		/// <summary>
		/// This and the members that follow rename base PictureBox members and hide them from the
		/// property grid and designer serialization.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ImageLayout BackgroundLayout
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return base.BackgroundImageLayout;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				base.BackgroundImageLayout = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Image BackgroundPicture
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return base.BackgroundImage;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				base.BackgroundImage = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string ImageSource
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ImageLocation;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				ImageLocation = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Image ErrorPicture
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ErrorImage;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				ErrorImage = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Image InitialPicture
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return InitialImage;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				InitialImage = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool WaitForLoad
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return WaitOnLoad;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				WaitOnLoad = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public FlatLabel()
		{
			// ForeColor goes through the override and invalidates; the size is in unscaled pixels.
			BackColor = Color.Transparent;
			// This colour differs from normalForeColor, so the first mouse leave or release
			// outside the control switches the text to normalForeColor.
			ForeColor = Color.FromArgb(147, 140, 140);
			Size = new Size(75, 23);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void NotifyDefault(bool value)
		{
			// Only records the flag; nothing in painting or key handling reads it.
			if (isDefault != value)
			{
				isDefault = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void PerformClick()
		{
			// Raises Click directly through the base OnClick, whatever enableButtonEffect is set
			// to.
			base.OnClick(EventArgs.Empty);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnMouseEnter(EventArgs e)
		{
			// Only the empty string is excluded, so a null ToolTipText also passes; hiding first
			// deactivates the tooltip before it is reactivated with the text.
			if (ToolTipText != string.Empty)
			{
				HideToolTip();
				ShowToolTip(ToolTipText);
			}
			base.OnMouseEnter(e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (enableButtonEffect)
			{
				// Hover is set here and not in OnMouseEnter, so it takes effect at the first move;
				// each move assigns ForeColor and so invalidates again.
				isHovered = true;
				ForeColor = hoverForeColor;
				if (isPressed)
				{
					// The identity check avoids reassigning, and repainting, the same pressed
					// image on every move while the button is held.
					if (pressedImage != null && (object)Image != (object)pressedImage)
					{
						Image = pressedImage;
					}
				}
				else if (hoverImage != null)
				{
					Image = hoverImage;
				}
				else
				{
					Image = normalImage;
				}
			}
			base.OnMouseMove(e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnMouseLeave(EventArgs e)
		{
			if (enableButtonEffect)
			{
				isHovered = false;
				ForeColor = normalForeColor;
				Image = normalImage;
			}
			base.OnMouseLeave(e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (enableButtonEffect)
			{
				// Taking focus lets PreProcessMessage see keys and OnLostFocus later release the
				// pressed state.
				Focus();
				ForeColor = PressedForeColor;
				isPressed = true;
				// With no pressedImage the current image stays, so only the colour marks the
				// press.
				if (pressedImage != null)
				{
					Image = pressedImage;
				}
			}
			base.OnMouseDown(e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (enableButtonEffect)
			{
				// Keyboard calls pass a null e, which is only handed on to the base handler.
				isPressed = false;
				if (isHovered)
				{
					// With no hoverImage the image shown during the press, which may be
					// pressedImage, stays until the next mouse move selects normalImage.
					if (hoverImage != null)
					{
						Image = hoverImage;
					}
					ForeColor = HoverForeColor;
				}
				else
				{
					ForeColor = normalForeColor;
					Image = normalImage;
				}
			}
			base.OnMouseUp(e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool PreProcessMessage(ref Message msg)
		{
			// These are Win32 keyboard messages: 257 is WM_KEYUP and 256 is WM_KEYDOWN, with the
			// virtual-key code in WParam (32 Space, 13 Enter, 27 Escape, 9 Tab). Space and Enter
			// key-ups and key-downs return true, so base key processing never runs for them.
			if (msg.Msg == 257)
			{
				// After Space down has pressed the control, Space up releases and clicks, while
				// Escape or Tab up releases without a click.
				if (isSpaceDown)
				{
					if ((int)msg.WParam == 32)
					{
						OnMouseUp(null);
						PerformClick();
					}
					else if ((int)msg.WParam == 27 || (int)msg.WParam == 9)
					{
						isSpaceDown = false;
						OnMouseUp(null);
					}
				}
				// Both keys are swallowed on key-up even when no press was pending.
				if ((int)msg.WParam == 32 || (int)msg.WParam == 13)
				{
					return true;
				}
			}
			if (msg.Msg == 256)
			{
				// Space down only shows the pressed look; the click waits for the key-up.
				if ((int)msg.WParam == 32)
				{
					isSpaceDown = true;
					OnMouseDown(null);
				}
				else if ((int)msg.WParam == 13)
				{
					// Enter clicks on key-down at once, with no pressed look.
					PerformClick();
					return true;
				}
				// Repeats the Space test after the if-else so Space key-downs are swallowed too.
				if ((int)msg.WParam == 32)
				{
					return true;
				}
			}
			return base.PreProcessMessage(ref msg);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnLostFocus(EventArgs e)
		{
			// Without this a Space press that loses focus before its key-up would keep the pressed
			// image and colour.
			isSpaceDown = false;
			OnMouseUp(null);
			base.OnLostFocus(e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics graphics = e.Graphics;
			Rectangle imageRect = default(Rectangle);
			Rectangle textRect = default(Rectangle);
			graphics.CompositingQuality = CompositingQuality.HighQuality;
			graphics.SmoothingMode = SmoothingMode.AntiAlias;
			// Both rectangles stay empty when there is neither image nor text.
			CalculateLayout(out imageRect, out textRect);
			if (Image != null)
			{
				// CalculateLayout sizes imageRect to the image, so the whole image is copied at
				// its pixel size with no scaling.
				graphics.DrawImage(Image, imageRect, new Rectangle(0, 0, Image.Width, Image.Height), GraphicsUnit.Pixel);
			}
			// The text is centred both ways inside textRect; with image-only layouts the rectangle
			// and the text are empty.
			StringFormat format = new StringFormat();
			format.Alignment = StringAlignment.Center;
			format.LineAlignment = StringAlignment.Center;
			graphics.DrawString(Text, Font, new SolidBrush(ForeColor), textRect, format);
			if (showUnderline)
			{
				// The line is inset 3 pixels each side, matching the 6 pixels the layouts add to
				// measured text width, and moved down half the pen width; with width 3 it sits 1
				// pixel below textRect.
				Point start = new Point(textRect.Left + 3, textRect.Bottom + underlineWidth / 2);
				Point end = new Point(textRect.Right - 3, textRect.Bottom + underlineWidth / 2);
				Color lineColor = ControlPaint.Light(ForeColor);
				graphics.DrawLine(new Pen(lineColor, (float)underlineWidth), start, end);
			}
			// The badge sits on the top-right corner of textRect even when that rectangle is
			// empty; for badgeSize 4, Right 100 and Top 20 the circle is (92,16,8,8), centred on
			// (96,20).
			if (showBadge)
			{
				if (badgeImage != null)
				{
					// The badge image keeps its own size, with its left edge at the circle's left
					// edge and its vertical centre on the text's top edge.
					Rectangle badgeImageRect = new Rectangle(textRect.Right - 2 * badgeSize, textRect.Top - badgeImage.Height / 2, badgeImage.Width, badgeImage.Height);
					graphics.DrawImage(badgeImage, badgeImageRect, new Rectangle(0, 0, badgeImage.Width, badgeImage.Height), GraphicsUnit.Pixel);
				}
				else
				{
					Rectangle badgeRect = new Rectangle(textRect.Right - 2 * badgeSize, textRect.Top - badgeSize, 2 * badgeSize, 2 * badgeSize);
					graphics.FillEllipse(new SolidBrush(BadgeColor), badgeRect);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// The tooltip is disposed only on an explicit dispose; the field is cleared either
			// way.
			if (disposing && toolTip != null)
			{
				toolTip.Dispose();
			}
			toolTip = null;
			base.Dispose(disposing);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnTextChanged(EventArgs e)
		{
			// Refresh repaints at once, before handlers of the base TextChanged event run.
			Refresh();
			base.OnTextChanged(e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CalculateLayout(out Rectangle imageRect, out Rectangle textRect)
		{
			// Each style handles three cases, text only, image only and both; the image-only case
			// always centres the image, and with neither both rectangles stay empty.
			imageRect = Rectangle.Empty;
			textRect = Rectangle.Empty;
			SizeF textSize = GeometryHelper.MeasureTextSize(Text, Font);
			// Fixed margins ignore Padding and imageTextSpacing: for Width 100 and a 16-pixel
			// image, the image is at x 4 and the text at x 21 with width 75, ending at 96.
			if (layoutStyle == FlatLabelStyle.ImageLeftFixed)
			{
				if (Image == null && !string.IsNullOrEmpty(Text))
				{
					textRect = new Rectangle(3, 0, Width - 6, Height);
					return;
				}
				if (Image != null && string.IsNullOrEmpty(Text))
				{
					imageRect = new Rectangle((Width - Image.Width) / 2, (Height - Image.Height) / 2, Image.Width, Image.Height);
					return;
				}
				if (Image != null && !string.IsNullOrEmpty(Text))
				{
					imageRect = new Rectangle(4, (Height - Image.Height) / 2, Image.Width, Image.Height);
					textRect = new Rectangle(imageRect.Right + 1, 0, Width - 8 - imageRect.Width - 1, Height);
					return;
				}
			}
			else if (layoutStyle == FlatLabelStyle.ImageTop)
			{
				if (Image == null && !string.IsNullOrEmpty(Text))
				{
					// Text alone is placed at the padding's top-left corner and is not centred.
					textRect = new Rectangle(Padding.Left, Padding.Top, (int)textSize.Width + 6, (int)textSize.Height);
					return;
				}
				if (Image != null && string.IsNullOrEmpty(Text))
				{
					imageRect = new Rectangle((Width - Image.Width) / 2, (Height - Image.Height) / 2, Image.Width, Image.Height);
					return;
				}
				if (Image != null && !string.IsNullOrEmpty(Text))
				{
					// The centring subtracts Padding.Horizontal without adding Padding.Left: for
					// Width 100, padding 5 on each side and a 32-pixel image, x is (100-32-10)/2 =
					// 29.
					imageRect = new Rectangle((Width - Image.Width - Padding.Horizontal) / 2, Padding.Top, Image.Width, Image.Height);
					// The text sits imageTextSpacing below the image, with its measured width plus
					// 6 centred in the same way.
					textRect = new Rectangle((Width - (int)textSize.Width - 6 - Padding.Horizontal) / 2, imageRect.Bottom + imageTextSpacing, (int)textSize.Width + 6, (int)textSize.Height);
					return;
				}
			}
			else if (layoutStyle == FlatLabelStyle.ImageLeft)
			{
				if (Image == null && !string.IsNullOrEmpty(Text))
				{
					textRect = new Rectangle(3, 0, Width - 6, Height);
					return;
				}
				if (Image != null && string.IsNullOrEmpty(Text))
				{
					imageRect = new Rectangle((Width - Image.Width) / 2, (Height - Image.Height) / 2, Image.Width, Image.Height);
					return;
				}
				if (Image != null && !string.IsNullOrEmpty(Text))
				{
					imageRect = new Rectangle(Padding.Left, (Height - Image.Height) / 2, Image.Width, Image.Height);
					// The text fills the rest of the width: for Width 100, padding 2 on each side,
					// a 16-pixel image and spacing 4, the text starts at 22 with width 76, ending
					// at Width minus Padding.Right.
					textRect = new Rectangle(imageRect.Right + imageTextSpacing, 0, Width - Padding.Horizontal - imageRect.Width - imageTextSpacing, Height);
					return;
				}
			}
			else if (layoutStyle == FlatLabelStyle.TextLeft)
			{
				if (Image == null && !string.IsNullOrEmpty(Text))
				{
					textRect = new Rectangle(3, 0, Width - 6, Height);
					return;
				}
				if (Image != null && string.IsNullOrEmpty(Text))
				{
					imageRect = new Rectangle((Width - Image.Width) / 2, (Height - Image.Height) / 2, Image.Width, Image.Height);
					return;
				}
				if (Image != null && !string.IsNullOrEmpty(Text))
				{
					// The text height is centred within the height left after padding, with no
					// Padding.Top offset, while the image to its right adds Padding.Top to its
					// centred position.
					textRect = new Rectangle(Padding.Left, (Height - Padding.Vertical - (int)textSize.Height) / 2, (int)textSize.Width + 6, (int)textSize.Height);
					imageRect = new Rectangle(textRect.Right + imageTextSpacing, Padding.Top + (Height - Image.Height - Padding.Vertical) / 2, Image.Width, Image.Height);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowToolTip(string text)
		{
			// Reactivates the tooltip, which HideToolTip turns off, then attaches the text to this
			// control.
			toolTip.Active = true;
			toolTip.SetToolTip(this, text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HideToolTip()
		{
			toolTip.Active = false;
		}
	}
}
