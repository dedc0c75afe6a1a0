using System.Collections;
using System.Collections.Generic;

namespace ListItems
{
    /// <summary>
    /// The cells of a gallery item, one per column.
    /// </summary>
    internal class TagListSubItemCollection : IEnumerable<TagListSubItem>
    {
        private readonly TagListItem owner;
        private readonly List<TagListSubItem> items = new List<TagListSubItem>();

        public TagListSubItemCollection(TagListItem owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return this.items.Count; }
        }

        /// <summary>
        /// The cell of a column; cells up to it are created empty when missing.
        /// </summary>
        public TagListSubItem this[int index]
        {
            get
            {
                while (this.items.Count <= index)
                {
                    this.Add(new TagListSubItem());
                }
                return this.items[index];
            }
        }

        /// <summary>
        /// The cell of a column, or null when the item has no cell there.
        /// </summary>
        public TagListSubItem Get(int index)
        {
            return index >= 0 && index < this.items.Count ? this.items[index] : null;
        }

        public TagListSubItem Add(string text)
        {
            return this.Add(new TagListSubItem(text));
        }

        public TagListSubItem Add(TagListSubItem item)
        {
            item.SetOwner(this.owner);
            this.items.Add(item);
            this.owner.OnChanged(item);
            return item;
        }

        public IEnumerator<TagListSubItem> GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.items.GetEnumerator();
        }
    }
}
