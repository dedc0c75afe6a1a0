using System;

namespace SyvoMex
{
    /// <summary>
    /// Data for a click on a gallery item: the item's index and the column clicked.
    /// </summary>
    public class ClickEventArgs : EventArgs
    {
        private readonly int itemIndex;
        private readonly int columnIndex;

        public ClickEventArgs(int itemIndex, int columnIndex)
        {
            this.itemIndex = itemIndex;
            this.columnIndex = columnIndex;
        }

        public int ItemIndex
        {
            get { return this.itemIndex; }
        }

        public int ColumnIndex
        {
            get { return this.columnIndex; }
        }
    }
}
