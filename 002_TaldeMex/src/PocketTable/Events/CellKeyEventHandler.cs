/*
 * Handler signature taking a sender and CellKeyEventArgs, returning nothing.
 */
namespace PocketTable.Events
{
    public delegate void CellKeyEventHandler(object sender, CellKeyEventArgs e);

}
