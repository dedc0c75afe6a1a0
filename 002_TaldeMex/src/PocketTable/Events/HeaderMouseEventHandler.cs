/*
 * Handler signature taking a sender and HeaderMouseEventArgs, returning nothing.
 */
namespace PocketTable.Events
{
    public delegate void HeaderMouseEventHandler(object sender, HeaderMouseEventArgs e);

}
