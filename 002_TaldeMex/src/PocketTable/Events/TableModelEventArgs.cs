namespace PocketTable.Events
{
    /// <summary>
    /// Data for rows added to or removed from a table model.
    /// </summary>
    public class TableModelEventArgs : System.EventArgs
    {
    }
}
