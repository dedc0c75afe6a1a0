using System.Drawing;

namespace GridColumns
{
    /// <summary>
    /// A column of a gallery: its header text, width and alignment.
    /// </summary>
    internal class GridColumn
    {
        private int width = 100;

        public GridColumn()
        {
            this.Text = "";
            this.Name = "";
            this.ImageIndex = -1;
            this.TextAlignment = ContentAlignment.MiddleLeft;
            this.EmbeddedType = SyvoMex.PocketGLActivatedEmbeddedTypes.None;
        }

        public string Text { get; set; }

        public string Name { get; set; }

        public int Width
        {
            get { return this.width; }
            set { this.width = value < 0 ? 0 : value; }
        }

        public ContentAlignment TextAlignment { get; set; }

        /// <summary>
        /// Index in the gallery's image list of the header image, or -1.
        /// </summary>
        public int ImageIndex { get; set; }

        public bool Editable { get; set; }

        /// <summary>
        /// Whether a header click sorts the items by this column.
        /// </summary>
        public bool Sortable { get; set; }

        public SyvoMex.PocketGLActivatedEmbeddedTypes EmbeddedType { get; set; }
    }
}
