using PocketTable.Models;

namespace PocketTable.Events
{
    /// <summary>
    /// Data for a change of a cell's check state.
    /// </summary>
    public class CellCheckBoxEventArgs : System.EventArgs
    {
        private Cell cell;
        private int row;
        private int column;

        public CellCheckBoxEventArgs(Cell cell, int row, int column)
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
