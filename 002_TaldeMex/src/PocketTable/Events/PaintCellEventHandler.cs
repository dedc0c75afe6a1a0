/*
 * Handler signature taking a sender and PaintCellEventArgs, returning nothing.
 */
namespace PocketTable.Events
{
    public delegate void PaintCellEventHandler(object sender, PaintCellEventArgs e);

}
