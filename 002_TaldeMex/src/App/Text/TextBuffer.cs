/*
 * A diagram shape item that carries a public text string.
 */
namespace App.Text
{
    class TextBuffer : DiagramShapes.ShapeItem
    {
        public string Text;
        public TextBuffer()
        {
            // Starts as empty, not null.
            Text = "";
        }
    }
}
