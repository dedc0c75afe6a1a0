namespace PocketTable.Models
{
    /// <summary>
    /// The position of a cell in a table: its row index and column index.
    /// </summary>
    public struct CellPos
    {
        public int Row;

        public int Column;

        public CellPos(int row, int column)
        {
            Row = row;
            Column = column;
        }
    }
}
