using System.Collections;
using System.Collections.Generic;

namespace PocketTable.Models
{
    public class ColumnCollection : IEnumerable<Column>
    {
        private readonly List<Column> columns = new List<Column>();

        public int Count
        {
            get { return this.columns.Count; }
        }

        public Column this[int index]
        {
            get { return index >= 0 && index < this.columns.Count ? this.columns[index] : null; }
        }

        public void Add(Column column)
        {
            this.columns.Add(column);
        }

        public int IndexOf(Column column)
        {
            return this.columns.IndexOf(column);
        }

        public IEnumerator<Column> GetEnumerator()
        {
            return this.columns.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.columns.GetEnumerator();
        }
    }
}
