namespace PocketTable.Events
{
    /// <summary>
    /// Data for a cell gaining or losing focus.
    /// </summary>
    public class CellFocusEventArgs : System.EventArgs
    {
    }
}
