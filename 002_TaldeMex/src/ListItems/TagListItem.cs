using System.ComponentModel;
using System.Drawing;
using Galleries;
using ItemCollections;

namespace ListItems
{
    /// <summary>
    /// A row of a gallery: its cells (the first holds the item's text), its selection, a tag and
    /// colours.
    /// </summary>
    [TypeConverter(typeof(ItemTypeConverters.ItemTypeConverter))]
    internal class TagListItem
    {
        private readonly TagListSubItemCollection subItems;
        private bool selected;
        private ItemChangedHandler changedHandler;

        public TagListItem()
        {
            this.subItems = new TagListSubItemCollection(this);
            this.subItems.Add(new TagListSubItem());
            this.ForeColor = Color.Empty;
            this.BackColor = Color.Empty;
        }

        public TagListItem(AnimationGallery parent) : this()
        {
            this.Parent = parent;
        }

        /// <summary>
        /// The cells, one per column.
        /// </summary>
        public TagListSubItemCollection SubItems
        {
            get { return this.subItems; }
        }

        /// <summary>
        /// The second cell, which galleries use for the value column.
        /// </summary>
        public TagListSubItem ValueSubItem
        {
            get { return this.subItems[1]; }
        }

        public string Text
        {
            get { return this.subItems[0].Text; }
            set { this.subItems[0].Text = value; }
        }

        public object Tag { get; set; }

        /// <summary>
        /// Any further data the caller keeps with the item.
        /// </summary>
        public object CustomData { get; set; }

        public Color ForeColor { get; set; }

        public Color BackColor { get; set; }

        public bool Checked
        {
            get { return this.subItems[0].Checked; }
            set { this.subItems[0].Checked = value; }
        }

        public bool Selected
        {
            get { return this.selected; }
            set
            {
                if (this.selected == value)
                {
                    return;
                }
                this.selected = value;
                this.OnChanged(null);
            }
        }

        public AnimationGallery Parent { get; set; }

        public void AddChangedHandler(ItemChangedHandler handler)
        {
            this.changedHandler += handler;
        }

        public void RemoveChangedHandler(ItemChangedHandler handler)
        {
            this.changedHandler -= handler;
        }

        internal void OnChanged(TagListSubItem subItem)
        {
            if (this.changedHandler != null)
            {
                this.changedHandler(this, new ItemChangedEventArgs(SyvoMex.ChangedTypes.ItemCollectionChanged, this, subItem, null));
            }
        }
    }
}
