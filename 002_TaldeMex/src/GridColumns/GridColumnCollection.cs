using System;
using System.Collections;
using System.Collections.Generic;

namespace GridColumns
{
    /// <summary>
    /// The columns of a gallery; changes redraw it.
    /// </summary>
    internal class GridColumnCollection : IEnumerable<GridColumn>
    {
        private readonly List<GridColumn> columns = new List<GridColumn>();
        private readonly Action changed;

        public GridColumnCollection(Action changed)
        {
            this.changed = changed;
        }

        public int Count
        {
            get { return this.columns.Count; }
        }

        public GridColumn this[int index]
        {
            get { return this.columns[index]; }
        }

        public void Add(GridColumn column)
        {
            this.columns.Add(column);
            this.changed();
        }

        public void AddRange(GridColumn[] items)
        {
            this.columns.AddRange(items);
            this.changed();
        }

        public void Clear()
        {
            this.columns.Clear();
            this.changed();
        }

        public IEnumerator<GridColumn> GetEnumerator()
        {
            return this.columns.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.columns.GetEnumerator();
        }
    }
}
