using PocketTable.Renderers;

namespace PocketTable.Models
{
    /// <summary>
    /// A column of a table: header text, width, alignment and the renderer that draws its cells.
    /// </summary>
    public abstract class Column
    {
        private int width;

        protected Column(string text, int width)
        {
            this.Text = text ?? "";
            this.width = width;
            this.Visible = true;
            this.Editable = true;
            this.DrawText = true;
            this.Alignment = ColumnAlignment.Left;
        }

        public string Text { get; set; }

        public int Width
        {
            get { return this.width; }
            set { this.width = value < 0 ? 0 : value; }
        }

        public ColumnAlignment Alignment { get; set; }

        public bool Visible { get; set; }

        /// <summary>
        /// Whether the column's cells can be edited.
        /// </summary>
        public bool Editable { get; set; }

        /// <summary>
        /// Whether the cells' text is drawn beside an image or check box.
        /// </summary>
        public bool DrawText { get; set; }

        /// <summary>
        /// Draws the column's cells; a null renderer uses the column's own default.
        /// </summary>
        public IRenderer Renderer { get; set; }

        internal abstract IRenderer CreateDefaultRenderer();
    }
}
