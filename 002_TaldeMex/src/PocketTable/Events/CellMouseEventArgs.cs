using System.Windows.Forms;
using PocketTable.Models;

namespace PocketTable.Events
{
    /// <summary>
    /// Data for a mouse event on a cell, with the cell and its row and column.
    /// </summary>
    public class CellMouseEventArgs : MouseEventArgs
    {
        private Cell cell;

        private int row;

        private int column;

        public CellMouseEventArgs(Cell cell, int row, int column, MouseEventArgs e) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
            this.cell = cell;
            this.row = row;
            this.column = column;
        }

        public Cell Cell
        {
            get { return this.cell; }
        }

        public int Row
        {
            get { return this.row; }
        }

        public int Column
        {
            get { return this.column; }
        }
    }
}
