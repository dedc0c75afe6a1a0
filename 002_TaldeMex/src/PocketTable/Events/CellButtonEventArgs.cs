namespace PocketTable.Events
{
    /// <summary>
    /// Data for a click on a button drawn inside a cell.
    /// </summary>
    public class CellButtonEventArgs : System.EventArgs
    {
    }
}
