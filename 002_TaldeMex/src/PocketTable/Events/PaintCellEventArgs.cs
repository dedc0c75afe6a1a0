namespace PocketTable.Events
{
    /// <summary>
    /// Data for painting one cell.
    /// </summary>
    public class PaintCellEventArgs : System.EventArgs
    {
    }
}
