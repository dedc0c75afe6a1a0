namespace TableCells
{
    /// <summary>
    /// One recognised table cell: its zero-based row and column, its text, and its position
    /// (X, Y) in pixels on the recognised image.
    /// </summary>
    internal class CellInfo
    {
        public int Row;

        public int Column;

        public string Text;

        public int X;

        public int Y;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CellInfo()
        {
            Text = "";
        }
    }
}
