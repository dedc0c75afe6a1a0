/*
 * Adds per-page colors and two bitmaps to a TabPage: an image for the normal state and one for the
 * selected state, which OwnerDrawTabControl's image style draws. It also raises a first-show
 * notification on the page's first paint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace App.Tabs.Pages
{
    class ColoredTabPage:TabPage
    {
        private Color tabBackColor;
        public void SetTabBackColor(Color color)
        {
            tabBackColor = color;
        }

        public Color GetTabBackColor()
        {
            return tabBackColor;
        }

        private Color tabBorderColor;
        private Color secondaryColor;
        public void SetTabBorderColor(Color color)
        {
            tabBorderColor = color;
        }

        public Color GetTabBorderColor()
        {
            return tabBorderColor;
        }

        /// <summary>
        /// Writes the same field as SetTabBorderColor, so both getters return the value from
        /// whichever setter ran last.
        /// </summary>
        public void ApplyTabBorderColor(Color color)
        {
            tabBorderColor = color;
        }

        public Color ReadTabBorderColor()
        {
            return tabBorderColor;
        }

        private Bitmap tabImage;
        public void SetTabImage(Bitmap image)
        {
            tabImage = image;
        }

        public Bitmap GetTabImage()
        {
            return tabImage;
        }

        /// <summary>
        /// When this is null, the owning control draws a resource image for the selected tab
        /// instead.
        /// </summary>
        private Bitmap selectedTabImage;
        public void SetSelectedTabImage(Bitmap image)
        {
            selectedTabImage = image;
        }

        public Bitmap GetSelectedTabImage()
        {
            return selectedTabImage;
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
        }

        private bool firstShown;
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The flag is set before the handlers run, so a handler that causes another paint
            // cannot raise the notification again. It fires once per page instance, on its first
            // paint rather than when the page is selected.
            if (!firstShown)
            {
                firstShown = true;
                OnFirstShow();
            }
        }

        /// <summary>
        /// Handlers added after the first paint are never called.
        /// </summary>
        private EventHandler firstShow;
        public void AddFirstShowHandler(EventHandler handler)
        {
            firstShow += handler;
        }

        public void RemoveFirstShowHandler(EventHandler handler)
        {
            firstShow -= handler;
        }

        protected virtual void OnFirstShow()
        {
            if (firstShow != null)
                firstShow(this, EventArgs.Empty);
        }

        public ColoredTabPage()
        {
            tabBackColor = Color.Black;
            tabBorderColor = Color.Red;
            secondaryColor = Color.Pink;
        }
    }
}
