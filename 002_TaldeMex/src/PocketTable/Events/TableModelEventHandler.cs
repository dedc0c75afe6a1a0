/*
 * Handler signature taking a sender and TableModelEventArgs, returning nothing.
 */
namespace PocketTable.Events
{
    public delegate void TableModelEventHandler(object sender, TableModelEventArgs e);

}
