using PocketTable.Renderers;

namespace PocketTable.Models
{
    /// <summary>
    /// A column of text cells, edited in a text box.
    /// </summary>
    public class TextColumn : Column
    {
        public TextColumn(string text, int width) : base(text, width)
        {
        }

        internal override IRenderer CreateDefaultRenderer()
        {
            return new TextCellRenderer();
        }
    }
}
