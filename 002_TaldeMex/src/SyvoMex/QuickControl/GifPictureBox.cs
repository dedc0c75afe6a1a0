using System.Windows.Forms;

namespace SyvoMex.QuickControl
{
    /// <summary>
    /// Picture box for animated GIFs (loading and preview pictures). The frames are played by the
    /// PictureBox itself; double buffering keeps the animation from flickering.
    /// </summary>
    public class GifPictureBox : PictureBox
    {
        public GifPictureBox()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.SizeMode = PictureBoxSizeMode.CenterImage;
        }
    }
}
