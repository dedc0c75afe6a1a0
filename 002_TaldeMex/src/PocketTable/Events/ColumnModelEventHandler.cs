/*
 * Handler signature taking a sender and ColumnModelEventArgs, returning nothing.
 */
namespace PocketTable.Events
{
    public delegate void ColumnModelEventHandler(object sender, ColumnModelEventArgs e);

}
