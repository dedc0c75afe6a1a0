using PocketTable.Renderers;

namespace PocketTable.Models
{
    /// <summary>
    /// A column that shows each cell's image, with its text when DrawText is set.
    /// </summary>
    public class ImageColumn : Column
    {
        public ImageColumn(string text, int width) : base(text, width)
        {
            this.Editable = false;
            this.DrawText = false;
        }

        internal override IRenderer CreateDefaultRenderer()
        {
            return new ImageCellRenderer();
        }
    }
}
