namespace PocketTable.Events
{
    /// <summary>
    /// Data for a change to the columns of a column model.
    /// </summary>
    public class ColumnModelEventArgs : System.EventArgs
    {
    }
}
