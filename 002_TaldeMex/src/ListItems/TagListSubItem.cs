using System.Drawing;

namespace ListItems
{
    /// <summary>
    /// One cell of a gallery item: its text, check state and highlight.
    /// </summary>
    internal class TagListSubItem
    {
        private string text = "";
        private bool isChecked;
        private TagListItem owner;

        public TagListSubItem()
        {
        }

        public TagListSubItem(string text)
        {
            this.text = text ?? "";
        }

        public string Text
        {
            get { return this.text; }
            set
            {
                this.text = value ?? "";
                this.Changed();
            }
        }

        public void SetText(string value)
        {
            this.Text = value;
        }

        public bool Checked
        {
            get { return this.isChecked; }
            set
            {
                this.isChecked = value;
                this.Changed();
            }
        }

        /// <summary>
        /// Drawn in bold.
        /// </summary>
        public bool Highlighted { get; set; }

        public Color ForeColor { get; set; }

        internal void SetOwner(TagListItem item)
        {
            this.owner = item;
        }

        private void Changed()
        {
            if (this.owner != null)
            {
                this.owner.OnChanged(this);
            }
        }
    }
}
