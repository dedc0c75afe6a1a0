/*
 * Declares the handler signature for events that pass DataGridViewRowSelectCancelEventArgs.
 */
namespace TaldeMex.PocketControls
{
    public delegate void DataGridViewRowSelectCancelEventHandler(object sender, DataGridViewRowSelectCancelEventArgs e);
}
