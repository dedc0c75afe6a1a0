using GridColumns;
using ListItems;

namespace ItemCollections
{
    /// <summary>
    /// What changed in a gallery: the kind of change and, where it applies, the item, sub item
    /// and column concerned.
    /// </summary>
    internal class ItemChangedEventArgs : System.EventArgs
    {
        private readonly SyvoMex.ChangedTypes changedType;
        private readonly TagListItem item;
        private readonly TagListSubItem subItem;
        private readonly GridColumn column;

        public ItemChangedEventArgs(SyvoMex.ChangedTypes changedType, TagListItem item, TagListSubItem subItem, GridColumn column)
        {
            this.changedType = changedType;
            this.item = item;
            this.subItem = subItem;
            this.column = column;
        }

        public SyvoMex.ChangedTypes ChangedType
        {
            get { return this.changedType; }
        }

        public TagListItem Item
        {
            get { return this.item; }
        }

        public TagListSubItem SubItem
        {
            get { return this.subItem; }
        }

        public GridColumn Column
        {
            get { return this.column; }
        }
    }
}
