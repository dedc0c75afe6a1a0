/*
 * A Windows Forms button that changes look while the pointer is over it, either by swapping
 * background images or by swapping colours. Each property stores its value in a field. The image
 * and style setters call ApplyStyle, while the colour setters write straight to BackColor and
 * FlatAppearance. The constructor sets defaults and wires the hover and leave handlers, which read
 * those same fields and must agree on which mode applies.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ImageButtons
{
    internal partial class PictureButton : Button
    {
        /// <summary>
        /// Used as BackgroundImage when ApplyStyle runs in the Image style and again on mouse
        /// leave.
        /// </summary>
        private Image normalImage;
        /// <summary>
        /// Swapped in on hover only while the style is Image and this is non-null; otherwise hover
        /// falls back to selectedColor.
        /// </summary>
        private Image selectedImage;
        /// <summary>
        /// Chooses between image swapping and colour swapping in both mouse handlers.
        /// </summary>
        private PictureButton.ButtonStyle2 style;
        private Color backgroundColor;
        private Color selectedColor;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PictureButton()
        {
            // Defaults are the Color style, red at rest and yellow-green under the pointer.
            style = PictureButton.ButtonStyle2.Color;
            backgroundColor = Color.Red;
            selectedColor = Color.YellowGreen;
            // A zero border with the Flat style leaves only the colour or image visible.
            FlatAppearance.BorderSize = 0;
            // The three FlatAppearance colours follow backgroundColor and selectedColor, so the
            // flat renderer draws the configured colours on hover or press, not a system default.
            FlatAppearance.CheckedBackColor = backgroundColor;
            FlatAppearance.MouseDownBackColor = selectedColor;
            FlatAppearance.MouseOverBackColor = selectedColor;
            FlatStyle = FlatStyle.Flat;
            BackColor = backgroundColor;
            // Stretch scales whichever image is set to the button's full size.
            BackgroundImageLayout = ImageLayout.Stretch;
            // MouseHover fires after the pointer rests briefly, so the selected look appears after
            // a short pause rather than on entry.
            MouseHover += OnButtonMouseHover;
            MouseLeave += OnButtonMouseLeave;
        }

        [Category("ButtonImage")]
        [Description("显示背景图片")]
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
                // Shown at once only in the Image style; in the Color style the value is only
                // stored.
                ApplyStyle();
            }
        }

        [Category("ButtonImage")]
        [Description("选中button背景图片")]
        public Image SelectedImage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return selectedImage;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                selectedImage = value;
                // ApplyStyle never displays selectedImage, which appears only on hover.
                ApplyStyle();
            }
        }

        [Category("ButtonImage")]
        [Description("button样式")]
        public PictureButton.ButtonStyle2 Style
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return style;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                style = value;
                // Switching to Image shows normalImage at once; switching to Color leaves the
                // current image until the next mouse leave clears it.
                ApplyStyle();
            }
        }

        [Category("ButtonColor")]
        [Description("button背景颜色")]
        public Color BackgroundColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return backgroundColor;
            }
            // Applied at once; the new colour shows immediately.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                backgroundColor = value;
                BackColor = value;
                FlatAppearance.CheckedBackColor = value;
            }
        }

        [Category("ButtonColor")]
        [Description("button选中颜色")]
        public Color SelectedColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return selectedColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                selectedColor = value;
                // The control's own BackColor takes this colour only when the hover handler runs.
                FlatAppearance.MouseDownBackColor = value;
                FlatAppearance.MouseOverBackColor = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyStyle()
        {
            if (style == PictureButton.ButtonStyle2.Image)
            {
                // A null normalImage clears the background image.
                BackgroundImage = normalImage;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnButtonMouseHover(object sender, EventArgs e)
        {
            // Example: in the Image style with no selected image, control falls to the else
            // branch, so the button turns selectedColor and loses its image while hovered.
            if (style == PictureButton.ButtonStyle2.Image && selectedImage != null)
            {
                BackgroundImage = selectedImage;
            }
            else
            {
                BackColor = selectedColor;
                BackgroundImage = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnButtonMouseLeave(object sender, EventArgs e)
        {
            // Must mirror the hover test exactly; with no selected image it restores
            // backgroundColor and, in the Image style, the normal image.
            if (style == PictureButton.ButtonStyle2.Image && selectedImage != null)
            {
                BackgroundImage = normalImage;
            }
            else
            {
                BackColor = backgroundColor;
                BackgroundImage = style == PictureButton.ButtonStyle2.Image ? normalImage : null;
            }
        }

        /// <summary>
        /// Returning false keeps the dotted focus rectangle from being drawn, even after keyboard
        /// focus.
        /// </summary>
        protected override bool ShowFocusCues
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return false;
            }
        }
    }
}
