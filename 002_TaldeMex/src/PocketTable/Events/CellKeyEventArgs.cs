using System.Windows.Forms;

namespace PocketTable.Events
{
    /// <summary>
    /// Data for a key pressed or released while a cell has focus, with the cell's row and column.
    /// </summary>
    public class CellKeyEventArgs : KeyEventArgs
    {
        private int row;

        private int column;

        public CellKeyEventArgs(int row, int column, Keys keyData) : base(keyData)
        {
            this.row = row;
            this.column = column;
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
