namespace PocketTable.Events
{
    /// <summary>
    /// Data for painting one column header.
    /// </summary>
    public class PaintHeaderEventArgs : System.EventArgs
    {
    }
}
