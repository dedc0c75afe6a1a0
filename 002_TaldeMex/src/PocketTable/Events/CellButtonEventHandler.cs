/*
 * Handler signature taking a sender and CellButtonEventArgs, returning nothing.
 */
namespace PocketTable.Events
{
    public delegate void CellButtonEventHandler(object sender, CellButtonEventArgs e);

}
