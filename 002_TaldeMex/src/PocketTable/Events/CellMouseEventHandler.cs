/*
 * Handler signature taking a sender and CellMouseEventArgs, returning nothing.
 */
namespace PocketTable.Events
{
    public delegate void CellMouseEventHandler(object sender, CellMouseEventArgs e);

}
