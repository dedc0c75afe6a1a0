using System;

namespace ShapeNotifications
{
	/// <summary>
	/// Payload of a shape notification.
	/// </summary>
	internal class NotificationArgs : EventArgs
	{
	}
}
