/*
 * Holds a canvas element's flags, bounds, border color, state, location and tag, with empty
 * virtual DrawItem hooks for subclasses to override.
 */
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Imaging;
using System.Media;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;


using Ionic.Zip;

using Size = System.Drawing.Size;
using Rectangle = System.Drawing.Rectangle;
using Font = System.Drawing.Font;
using Image = System.Drawing.Image;
using Timer = System.Windows.Forms.Timer;
using MessageBox = System.Windows.Forms.MessageBox;

using System.Xml.Serialization;

namespace Canvas.Items
{
    class CanvasItem
    {
        public bool IsSelected;
        public bool IsActive;
        public bool IsFocused;

        public Rectangle Bounds;
        public Color BorderColor;
        public ItemState State;
        public Point Location;

        public object Tag;

        /// <summary>
        /// The overloads differ only in the info type passed, which picks paint or layout drawing;
        /// neither draws anything here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void DrawItem(Graphics graphics, ItemPaintInfo paintInfo) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void DrawItem(Graphics graphics, ItemLayoutInfo layoutInfo) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CanvasItem()
        {
            // Bounds and Location both start at the origin but are separate fields, so changing
            // one does not move the other.
            Bounds = new Rectangle(0, 0, 40, 40);
            BorderColor = Color.Black;
            State = ItemState.Normal;
            Location = Point.Empty;
        }
    }
}
