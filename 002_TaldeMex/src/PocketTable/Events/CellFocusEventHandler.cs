/*
 * Handler signature taking a sender and CellFocusEventArgs, returning nothing.
 */
namespace PocketTable.Events
{
    public delegate void CellFocusEventHandler(object sender, CellFocusEventArgs e);

}
