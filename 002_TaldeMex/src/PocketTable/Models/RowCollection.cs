using System.Collections;
using System.Collections.Generic;

namespace PocketTable.Models
{
    /// <summary>
    /// The rows of a table model; changes redraw the table and raise its RowAdded and
    /// RowRemoved events.
    /// </summary>
    public class RowCollection : IEnumerable<Row>
    {
        private readonly TableModel owner;
        private readonly List<Row> rows = new List<Row>();

        public RowCollection(TableModel owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return this.rows.Count; }
        }

        public Row this[int index]
        {
            get { return this.rows[index]; }
        }

        public void Add(Row row)
        {
            row.SetTableModel(this.owner);
            this.rows.Add(row);
            this.owner.OnRowAdded();
        }

        public void AddRange(IEnumerable<Row> items)
        {
            foreach (Row row in items)
            {
                this.Add(row);
            }
        }

        public void Remove(Row row)
        {
            if (this.rows.Remove(row))
            {
                row.SetTableModel(null);
                this.owner.OnRowRemoved();
            }
        }

        public void RemoveAt(int index)
        {
            this.Remove(this.rows[index]);
        }

        public void Clear()
        {
            if (this.rows.Count == 0)
            {
                return;
            }
            foreach (Row row in this.rows)
            {
                row.SetTableModel(null);
            }
            this.rows.Clear();
            this.owner.OnRowRemoved();
        }

        public int IndexOf(Row row)
        {
            return this.rows.IndexOf(row);
        }

        public IEnumerator<Row> GetEnumerator()
        {
            return this.rows.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.rows.GetEnumerator();
        }
    }
}
