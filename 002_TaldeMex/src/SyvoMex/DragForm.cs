using System.Drawing;
using System.Windows.Forms;

namespace SyvoMex
{
    /// <summary>
    /// Borderless floating window that shows the picture of the item being dragged under the
    /// pointer. UpdateState true means the next drag may resize it and load a new picture.
    /// </summary>
    internal class DragForm : Form
    {
        public bool UpdateState;

        public DragForm()
        {
            this.UpdateState = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.StartPosition = FormStartPosition.Manual;
            this.Opacity = 0.7;
            this.BackgroundImageLayout = ImageLayout.Stretch;
        }

        /// <summary>
        /// Shows the given picture, stretched over the whole window.
        /// </summary>
        public void putImage(Image image)
        {
            this.BackgroundImage = image;
        }
    }
}
