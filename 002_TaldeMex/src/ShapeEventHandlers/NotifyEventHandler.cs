/*
 * Declares the delegate signature for events that carry NotificationArgs.
 */
using System.Windows.Forms;
using ShapeNotifications;

namespace ShapeEventHandlers
{
	internal delegate void NotifyEventHandler(object sender, NotificationArgs e);
}
