using PocketTable.Editors;
using PocketTable.Models;

namespace PocketTable.Events
{
    /// <summary>
    /// Data for the editing of a cell: the cell, its row and column, and the editor used.
    /// </summary>
    public class CellEditEventArgs : System.EventArgs
    {
        private Cell cell;

        private ICellEditor editor;

        private int row;

        private int column;

        public CellEditEventArgs(Cell cell, ICellEditor editor, int row, int column)
        {
            this.cell = cell;
            this.editor = editor;
            this.row = row;
            this.column = column;
        }

        public Cell Cell
        {
            get { return this.cell; }
        }

        public ICellEditor Editor
        {
            get { return this.editor; }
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
