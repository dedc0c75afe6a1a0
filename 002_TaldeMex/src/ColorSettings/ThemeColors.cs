/*
 * Holds the thirteen colors of a dark menu theme, each with a getter and a setter method rather
 * than a property. Most come in start and end pairs that the renderer passes to a linear gradient,
 * while the text, background, separator, shadow and border colors stand alone. The constructor
 * fills every field with a default, so an instance is usable without calling any setter, and the
 * setters overwrite a field with no checks.
 */
using System.Drawing;
using System.Runtime.CompilerServices;

namespace ColorSettings
{
    /// <summary>
    /// A plain mutable holder: no method depends on another and nothing is validated, so any Color,
    /// including Color.Empty or a transparent one, is stored as given.
    /// </summary>
    class ThemeColors
    {
     /// <summary>
     /// The renderer assigns this as the ForeColor of every strip whose background it paints, so it
     /// sets the menu text color.
     /// </summary>
     private Color textColor;

        /// <summary>
        /// Left and right ends of the image margin gradient; the renderer draws it at angle 0, so
        /// the start color is the left edge.
        /// </summary>
        private Color imageMarginStart;
        private Color imageMarginEnd;
        /// <summary>
        /// Solid fill behind the whole drop-down area, with no gradient.
        /// </summary>
        private Color dropDownBackground;
        /// <summary>
        /// Top and bottom of the vertical gradient on a selected drop-down item.
        /// </summary>
        private Color dropDownItemStart;
        private Color dropDownItemEnd;
        /// <summary>
        /// Pair for a selected or pressed top-level item; its blend returns to the start color at
        /// both edges, so the end color shows only near the middle.
        /// </summary>
        private Color menuItemStart;
        private Color menuItemEnd;
        /// <summary>
        /// Color of the one-pixel separator line.
        /// </summary>
        private Color separatorColor;
        private Color shadowColor;
        /// <summary>
        /// Pair for the menu bar background, which also uses a blend that comes close to the end
        /// color in the middle.
        /// </summary>
        private Color toolStripStart;
        private Color toolStripEnd;
        /// <summary>
        /// Outline drawn around drop-downs.
        /// </summary>
        private Color borderColor;

        #region public getters and setters
        /// <summary>
        /// Because Color is a struct, each getter hands back a copy, and changing that copy does
        /// not alter the stored field.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Color TextColor()
        {
            return this.textColor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetTextColor(Color value)
        {
            this.textColor = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Color ImageMarginStart()
        {
            return this.imageMarginStart;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetImageMarginStart(Color value)
        {
            this.imageMarginStart = value;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public Color ImageMarginEnd()
        {
            return this.imageMarginEnd;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetImageMarginEnd(Color value)
        {
            this.imageMarginEnd = value;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public Color DropDownBackground()
        {
            return this.dropDownBackground;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetDropDownBackground(Color value)
        {
            this.dropDownBackground = value;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public Color DropDownItemStart()
        {
            return this.dropDownItemStart;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetDropDownItemStart(Color value)
        {
            this.dropDownItemStart = value;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public Color DropDownItemEnd()
        {
            return this.dropDownItemEnd;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetDropDownItemEnd(Color value)
        {
            this.dropDownItemEnd = value;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public Color MenuItemStart()
        {
            return this.menuItemStart;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetMenuItemStart(Color value)
        {
            this.menuItemStart = value;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public Color MenuItemEnd()
        {
            return this.menuItemEnd;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetMenuItemEnd(Color value)
        {
            this.menuItemEnd = value;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public Color SeparatorColor()
        {
            return this.separatorColor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetSeparatorColor(Color value)
        {
            this.separatorColor = value;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public Color ShadowColor()
        {
            return this.shadowColor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetShadowColor(Color value)
        {
            this.shadowColor = value;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public Color ToolStripStart()
        {
            return this.toolStripStart;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetToolStripStart(Color value)
        {
            this.toolStripStart = value;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public Color ToolStripEnd()
        {
            return this.toolStripEnd;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetToolStripEnd(Color value)
        {
            this.toolStripEnd = value;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public Color BorderColor()
        {
            return this.borderColor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetBorderColor(Color value)
        {
            this.borderColor = value;
        } 
#endregion

        /// <summary>
        /// FromArgb with three arguments gives an opaque color (alpha 255). For example, the image
        /// margin runs from gray 113 on the left to gray 58 on the right, and the menu bar runs
        /// from 93 at the top toward 34.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ThemeColors()
        {
            this.textColor = Color.White;
            this.imageMarginStart = Color.FromArgb(113, 113, 113);
            this.imageMarginEnd = Color.FromArgb(58, 58, 58);
            this.dropDownBackground = Color.FromArgb(34, 34, 34);
            this.dropDownItemStart = Color.Orange;
            this.dropDownItemEnd = Color.FromArgb(160, 100, 20);
            this.menuItemStart = Color.FromArgb(52, 106, 159);
            this.menuItemEnd = Color.FromArgb(73, 124, 174);
            this.separatorColor = Color.Gray;
            this.shadowColor = Color.Black;
            this.toolStripStart = Color.FromArgb(93, 93, 93);
            this.toolStripEnd = Color.FromArgb(34, 34, 34);
            this.borderColor = Color.FromArgb(40, 96, 151);
        }
    }
}
