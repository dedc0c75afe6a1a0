/*
 * Flat WinForms button that swaps its background image, back color and border color as the mouse
 * hovers, presses and leaves and as Enabled changes, and can also act as a latching checked
 * button. Each mouse and enabled handler reads the same private fields: an image variant is
 * applied only if it is set, back colors only while showBackColor is on, and border colors only
 * while showBorder is on. When checkable, a click sets Checked, which repaints the border with the
 * pressed color and raises the subscribers added through AddCheckedChanged. Most properties only
 * store values that the handlers use on the next event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

namespace ButtonControls2
{
    internal class StatefulButton : Button
    {
        /// <summary>
        /// Both flags matter for the checked look: the Checked setter always stores isChecked, but
        /// it paints the border and notifies subscribers only when checkable is set.
        /// </summary>
        private bool checkable;
        private bool isChecked;
        private bool showBorder;
        private bool showBackColor;
        private Color hoverBorderColor;
        private Color pressedBorderColor;
        private Color normalBorderColor;
        private Color disabledBorderColor;
        private Color hoverBackColor;
        private Color pressedBackColor;
        private Color normalBackColor;
        private Color disabledBackColor;
        /// <summary>
        /// Delegate list of checked-changed subscribers; it is changed only through the
        /// compare-exchange loops below and is invoked from the Checked setter.
        /// </summary>
        private EventHandler checkedChanged;
        private Bitmap normalImage;
        private Bitmap hoverImage;
        private Bitmap disabledImage;
        private Bitmap pressedImage;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddCheckedChanged(EventHandler handler)
        {
            EventHandler current = checkedChanged;
            EventHandler expected;
            do
            {
                expected = current;
                EventHandler combined = (EventHandler)Delegate.Combine(expected, handler);
                // CompareExchange writes combined only if the field still holds expected, and it
                // returns what it found; if another thread changed the field after it was read,
                // that value differs from expected and the loop retries with it, so no subscriber
                // is lost.
                current = Interlocked.CompareExchange(ref checkedChanged, combined, expected);
            }
            while (current != expected);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveCheckedChanged(EventHandler handler)
        {
            EventHandler current = checkedChanged;
            EventHandler expected;
            do
            {
                expected = current;
                // Removing a handler that is not in the list returns the same delegate, so the
                // exchange succeeds on the first pass and leaves the field as it was.
                EventHandler remaining = (EventHandler)Delegate.Remove(expected, handler);
                current = Interlocked.CompareExchange(ref checkedChanged, remaining, expected);
            }
            while (current != expected);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StatefulButton()
        {
            // Defaults are white borders and transparent fills, so until colors are assigned the
            // state handlers paint exactly these.
            hoverBorderColor = Color.White;
            pressedBorderColor = Color.White;
            normalBorderColor = Color.White;
            disabledBorderColor = Color.White;
            hoverBackColor = Color.Transparent;
            pressedBackColor = Color.Transparent;
            normalBackColor = Color.Transparent;
            disabledBackColor = Color.Transparent;
            // Visual state is driven by these handlers. MouseHover fires after the pointer rests
            // over the control, not the moment it enters, so the hover look appears with a short
            // delay.
            EnabledChanged += OnButtonEnabledChanged;
            MouseLeave += OnButtonMouseLeave;
            MouseHover += OnButtonMouseHover;
            MouseDown += OnButtonMouseDown;
            MouseClick += OnButtonMouseClick;
            BackgroundImageLayout = ImageLayout.Zoom;
            // Making the built-in flat highlight colors transparent stops the framework from
            // painting its own hover and press fills over the colors chosen by the handlers.
            FlatAppearance.MouseDownBackColor = Color.Transparent;
            FlatAppearance.MouseOverBackColor = Color.Transparent;
            // A transparent fore color keeps any Text from showing over the images.
            ForeColor = Color.Transparent;
            // Flat style is what makes FlatAppearance.BorderColor, used by every handler, take
            // effect.
            FlatStyle = FlatStyle.Flat;
            BackgroundImageLayout = ImageLayout.Zoom;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnButtonMouseHover(object sender, EventArgs e)
        {
            // If no hover image is set, the image already shown stays in place instead of being
            // cleared.
            if (hoverImage != null)
            {
                BackgroundImage = hoverImage;
            }
            if (showBackColor)
            {
                BackColor = HoverBackColor;
            }
            if (showBorder)
            {
                FlatAppearance.BorderColor = hoverBorderColor;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnButtonMouseLeave(object sender, EventArgs e)
        {
            if (normalImage != null)
            {
                BackgroundImage = normalImage;
            }
            if (showBackColor)
            {
                BackColor = NormalBackColor;
            }
            if (showBorder)
            {
                FlatAppearance.BorderColor = normalBorderColor;
            }
            // This runs after the showBorder step, so a checked checkable button keeps the pressed
            // border after the pointer leaves, even when showBorder is off.
            if (checkable && isChecked)
            {
                FlatAppearance.BorderColor = pressedBorderColor;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnButtonMouseClick(object sender, MouseEventArgs e)
        {
            // A click only ever sets Checked to true. Unchecking has to be done by assigning
            // Checked false from code, and a click on an already checked button raises the event
            // again.
            if (checkable)
            {
                Checked = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnButtonMouseDown(object sender, MouseEventArgs e)
        {
            // No handler here reacts to the mouse button being released, so the pressed visuals
            // stay until a leave or hover event replaces them.
            if (pressedImage != null)
            {
                BackgroundImage = pressedImage;
            }
            if (showBackColor)
            {
                BackColor = PressedBackColor;
            }
            if (showBorder)
            {
                FlatAppearance.BorderColor = pressedBorderColor;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnButtonEnabledChanged(object sender, EventArgs e)
        {
            // Re-enabling restores the normal look without reapplying the checked border.
            // Disabling switches to the disabled variants under the same null and flag checks.
            if (Enabled)
            {
                if (normalImage != null)
                {
                    BackgroundImage = normalImage;
                }
                if (showBackColor)
                {
                    BackColor = NormalBackColor;
                }
                if (showBorder)
                {
                    FlatAppearance.BorderColor = normalBorderColor;
                }
            }
            else
            {
                if (disabledImage != null)
                {
                    BackgroundImage = disabledImage;
                }
                if (showBackColor)
                {
                    BackColor = DisabledBackColor;
                }
                if (showBorder)
                {
                    FlatAppearance.BorderColor = disabledBorderColor;
                }
            }
        }

        /// <summary>
        /// Returning false hides the dotted focus rectangle, so keyboard focus does not draw over
        /// the images.
        /// </summary>
        protected override bool ShowFocusCues
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return false;
            }
        }

        [Category("ButtonImage")]
        [Description("正常显示图片")]
        public Bitmap NormalImage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return normalImage;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Unlike the other image setters, this one shows the image at once. The hover,
                // pressed and disabled images take effect only on their next event.
                normalImage = value;
                BackgroundImage = normalImage;
            }
        }

        [Category("ButtonImage")]
        [Description("鼠标捕获时图片")]
        public Bitmap HoverImage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return hoverImage;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                hoverImage = value;
            }
        }

        [Category("ButtonImage")]
        [Description("按钮不可用时的图片")]
        public Bitmap DisabledImage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return disabledImage;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                disabledImage = value;
            }
        }

        [Category("ButtonImage")]
        [Description("按钮按下时的图片")]
        public Bitmap PressedImage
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
            }
        }

        [Category("ButtonBoider")]
        [Description("按钮hover时的边框色")]
        public Color HoverBorderColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return hoverBorderColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                hoverBorderColor = value;
            }
        }

        [Category("ButtonBoider")]
        [Description("按钮按下时的边框色")]
        public Color PressedBorderColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return pressedBorderColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                pressedBorderColor = value;
            }
        }

        [Category("ButtonBoider")]
        [Description("按钮失效时的边框色")]
        public Color DisabledBorderColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return disabledBorderColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                disabledBorderColor = value;
            }
        }

        [Category("ButtonBoider")]
        [Description("正常状态时的边框色")]
        public Color NormalBorderColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return normalBorderColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                normalBorderColor = value;
            }
        }

        [Category("ButtonBoider")]
        [Description("显示按钮背景色")]
        public bool ShowBorder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return showBorder;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Setting true paints the normal border color. Setting false hides the border:
                // when BackColor is not fully opaque (alpha below 255, e.g. Transparent with alpha
                // 0), BorderSize becomes 0; otherwise the border takes BackColor so it blends into
                // the fill.
                showBorder = value;
                if (value)
                {
                    FlatAppearance.BorderColor = normalBorderColor;
                }
                else if (BackColor.A != byte.MaxValue)
                {
                    FlatAppearance.BorderSize = 0;
                }
                else
                {
                    FlatAppearance.BorderColor = BackColor;
                }
            }
        }

        [Category("ButtonBackColor")]
        [Description("显示按钮背景色")]
        public bool ShowBackColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return showBackColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                showBackColor = value;
            }
        }

        [Category("ButtonBackColor")]
        [Description("按钮hover时的边框色")]
        public Color HoverBackColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return hoverBackColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                hoverBackColor = value;
            }
        }

        [Category("ButtonBackColor")]
        [Description("按钮按下时的边框色")]
        public Color PressedBackColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return pressedBackColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                pressedBackColor = value;
            }
        }

        [Category("ButtonBackColor")]
        [Description("按钮失效时的背景色")]
        public Color DisabledBackColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return disabledBackColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                disabledBackColor = value;
            }
        }

        [Category("ButtonBackColor")]
        [Description("正常状态时的背景色")]
        public Color NormalBackColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return normalBackColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                normalBackColor = value;
                // The color is applied at once only while ShowBackColor is on; otherwise it is
                // just stored for the next leave or enable event.
                if (showBackColor)
                {
                    BackColor = value;
                }
            }
        }

        [Category("ButtonSetting")]
        [Description("是否可以选中")]
        public bool Checkable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return checkable;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // This reapplies the border for the current checked state right away, whether or
                // not ShowBorder is on.
                checkable = value;
                if (value && isChecked)
                {
                    FlatAppearance.BorderColor = pressedBorderColor;
                }
                else
                {
                    FlatAppearance.BorderColor = normalBorderColor;
                }
            }
        }

        [Category("ButtonSetting")]
        [Description("选中状态")]
        public bool Checked
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return isChecked;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // isChecked is stored even when the button is not checkable, so turning Checkable
                // on later shows the stored state through the Checkable setter.
                isChecked = value;
                if (checkable)
                {
                    if (value)
                    {
                        FlatAppearance.BorderColor = pressedBorderColor;
                    }
                    else
                    {
                        FlatAppearance.BorderColor = normalBorderColor;
                    }
                    Invalidate();
                    // While checkable, the event fires on every assignment, even when the value
                    // has not changed, so handlers may see repeated notifications.
                    if (checkedChanged != null)
                    {
                        checkedChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
    }
}
