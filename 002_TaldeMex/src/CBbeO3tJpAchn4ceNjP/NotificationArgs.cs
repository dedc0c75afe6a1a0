using System;

namespace CBbeO3tJpAchn4ceNjP
{
	/// <summary>
	/// Payload of a shape notification.
	/// </summary>
	internal class NotificationArgs : EventArgs
	{
	}
}
