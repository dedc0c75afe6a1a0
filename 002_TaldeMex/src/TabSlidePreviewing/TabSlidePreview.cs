/*
 * Keeps bitmap snapshots of a slide manager's current and previous pages and paints them in place
 * of the live controls. Page-change events from the manager refresh the snapshots, and each paint
 * draws them at the offsets the manager reports for each page. The snapshot bitmaps are created
 * once, sized from the current page's client area, and reused until the control is disposed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using PaintedControls;
using TabSlideHost;
using System.Windows.Forms;

namespace TabSlidePreviewing
{
    [ToolboxItem(false)]
    class TabSlidePreview: PaintedControl
    {
        /// <summary>
        /// Stays null when the constructor receives null, and then no page-change handler or
        /// dispose handler is registered.
        /// </summary>
        private TabSlideManager manager;
        private Bitmap currentBitmap;
        private Control currentControl;
        private Bitmap previousBitmap;
        private Control previousControl;

        public TabSlidePreview(TabSlideManager slideManager)
        {
            Initialize(slideManager);
        }

        private void Initialize(TabSlideManager slideManager)
        {
            if (slideManager == null)
            {
                return;
            }

            manager = slideManager;
            manager.AddPageChanged(OnPageChanged);
            Disposed += OnDisposed;
        }

        /// <summary>
        /// Bitmaps are allocated only on the first call and then overwritten in place. The previous
        /// snapshot is redrawn only while an animation runs with a previous page, so otherwise it
        /// keeps its older image.
        /// </summary>
        private void CaptureSnapshots()
        {
            if (currentBitmap == null)
            {
                Size size = manager.GetCurrentPage().GetControl().ClientSize;

                currentBitmap = new Bitmap(size.Width, size.Height);
                previousBitmap = new Bitmap(size.Width, size.Height);
            }

            DrawControlToBitmap(manager.GetCurrentPage().GetControl(), currentBitmap);
            currentControl = manager.GetCurrentPage().GetControl();
            if (manager.IsAnimating() && manager.GetPreviousPage() != null)
            {
                DrawControlToBitmap(manager.GetPreviousPage().GetControl(), previousBitmap);
                previousControl = manager.GetPreviousPage().GetControl();
            }
        }

        private void DrawControlToBitmap(Control control, Bitmap bitmap)
        {
            // Clearing to the control's back color first keeps pixels from an earlier snapshot out
            // of areas the control leaves unpainted.
            Graphics graphics = Graphics.FromImage(bitmap);
            graphics.Clear(control.BackColor);
            graphics.Dispose();
            control.DrawToBitmap(bitmap, control.ClientRectangle);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (manager.Enabled)
            {
                Graphics graphics = e.Graphics;
                // A transparent page background is swapped for white so the preview is cleared to
                // an opaque color.
                Color backColor = manager.GetCurrentPage().GetControl().BackColor == Color.Transparent ? Color.White : manager.GetCurrentPage().GetControl().BackColor;
                graphics.Clear(backColor);
                // The previous page is drawn first, so the current page covers it wherever their
                // positions overlap.
                if (manager.IsAnimating() && previousBitmap != null)
                {
                    graphics.DrawImage(previousBitmap, manager.GetPreviousPage().Position);
                }

                if (currentBitmap != null)
                {
                    graphics.DrawImage(currentBitmap, manager.GetCurrentPage().Position);
                }
            }
        }

        private void OnPageChanged(object sender, EventArgs e)
        {
            CaptureSnapshots();
        }

        /// <summary>
        /// The first call only allocates the bitmaps and returns without drawing anything into
        /// them.
        /// </summary>
        public void RefreshPreview()
        {
            if (currentBitmap == null)
            {
                Size size = manager.GetCurrentPage().GetControl().ClientSize;

                currentBitmap = new Bitmap(size.Width, size.Height);
                previousBitmap = new Bitmap(size.Width, size.Height);
                return;
            }

            DrawControlToBitmap(manager.GetCurrentPage().GetControl(), currentBitmap);
            previousControl = manager.GetCurrentPage().GetControl();
        }

        /// <summary>
        /// The old previous bitmap is disposed before it is replaced, so its image resources are
        /// released rather than left for the finalizer.
        /// </summary>
        public void CloneCurrentBitmap()
        {
            if (currentBitmap != null)
            {
                if (previousBitmap != null)
                {
                    previousBitmap.Dispose();
                }
                previousBitmap = new Bitmap(currentBitmap);
            }
        }

        /// <summary>
        /// Nulling the fields after disposal makes the null checks in painting skip the released
        /// bitmaps.
        /// </summary>
        private void OnDisposed(object sender, EventArgs e)
        {
            if (previousBitmap != null)
            {
                previousBitmap.Dispose();
            }
            previousBitmap = null;
            if (currentBitmap != null)
            {
                currentBitmap.Dispose();
            }
            currentBitmap = null;
        }
    }
}
