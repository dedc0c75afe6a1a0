/*
 * Handler signature taking a sender and CellEditEventArgs, returning nothing.
 */
namespace PocketTable.Events
{
    public delegate void CellEditEventHandler(object sender, CellEditEventArgs e);

}
