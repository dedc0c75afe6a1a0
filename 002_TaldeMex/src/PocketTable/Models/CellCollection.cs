using System.Collections;
using System.Collections.Generic;

namespace PocketTable.Models
{
    /// <summary>
    /// The cells of one row; adding a cell makes the row its owner.
    /// </summary>
    public class CellCollection : IEnumerable<Cell>
    {
        private readonly Row owner;
        private readonly List<Cell> cells = new List<Cell>();

        public CellCollection(Row owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return this.cells.Count; }
        }

        public Cell this[int index]
        {
            get { return index >= 0 && index < this.cells.Count ? this.cells[index] : null; }
        }

        public void Add(Cell cell)
        {
            cell.SetRow(this.owner);
            this.cells.Add(cell);
        }

        public void AddRange(IEnumerable<Cell> items)
        {
            foreach (Cell cell in items)
            {
                this.Add(cell);
            }
        }

        public int IndexOf(Cell cell)
        {
            return this.cells.IndexOf(cell);
        }

        public IEnumerator<Cell> GetEnumerator()
        {
            return this.cells.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.cells.GetEnumerator();
        }
    }
}
