/*
 * Handler signature taking a sender and CellCheckBoxEventArgs, returning nothing.
 */
namespace PocketTable.Events
{
    public delegate void CellCheckBoxEventHandler(object sender, CellCheckBoxEventArgs e);

}
