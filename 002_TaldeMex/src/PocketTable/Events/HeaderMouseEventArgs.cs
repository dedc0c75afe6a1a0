namespace PocketTable.Events
{
    /// <summary>
    /// Data for a mouse event on a column header.
    /// </summary>
    public class HeaderMouseEventArgs : System.EventArgs
    {
    }
}
