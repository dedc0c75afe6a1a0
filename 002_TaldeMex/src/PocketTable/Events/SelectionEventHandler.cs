/*
 * Handler signature taking a sender and SelectionEventArgs, returning nothing.
 */
namespace PocketTable.Events
{
    public delegate void SelectionEventHandler(object sender, SelectionEventArgs e);

}
