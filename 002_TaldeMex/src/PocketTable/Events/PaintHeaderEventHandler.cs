/*
 * Handler signature taking a sender and PaintHeaderEventArgs, returning nothing.
 */
namespace PocketTable.Events
{
    public delegate void PaintHeaderEventHandler(object sender, PaintHeaderEventArgs e);

}
