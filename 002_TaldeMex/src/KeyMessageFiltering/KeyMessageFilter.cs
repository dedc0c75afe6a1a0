/*
 * Passes keyboard window messages from the message loop to a replaceable client, whose answer says
 * whether each is consumed; with no client, or any other message code, it returns false and normal
 * dispatch continues.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Windows.Forms;
using PocketTable.Editors;
using PocketTable.Win32;
using Bootstrap;
namespace KeyMessageFiltering
{
	internal class KeyMessageFilter : IMessageFilter
	{
		/// <summary>
		/// Null turns filtering off; SetClient may replace it at any time.
		/// </summary>
		private PocketTable.Editors.IKeyMessageFilterClient client;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public KeyMessageFilter(PocketTable.Editors.IKeyMessageFilterClient filterClient)
		{
			StartupHelper.EnsureInitialized();
			client = filterClient;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PocketTable.Editors.IKeyMessageFilterClient GetClient()
		{
			return client;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetClient(PocketTable.Editors.IKeyMessageFilterClient filterClient)
		{
			client = filterClient;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool PreFilterMessage(ref Message message)
		{
			if (GetClient() == null)
			{
				return false;
			}
			if (message.Msg != 256 && message.Msg != 260 && message.Msg != 257 && message.Msg != 261)
			{
				return false;
			}
			// Demanded before the handle is mapped to a control; throws when the caller lacks
			// permission for all windows.
			UIPermission uIPermission = new UIPermission(UIPermissionWindow.AllWindows);
			uIPermission.Demand();
			Control control = Control.FromChildHandle(message.HWnd);
			IntPtr wParam = message.WParam;
			// Both casts keep only the low 32 bits of the pointer-sized parameters.
			int keyCode = (int)wParam.ToInt64();
			int keyFlags = (int)message.LParam.ToInt64();
			return GetClient().ProcessKeyMessage(control, (WindowMessage)message.Msg, keyCode, keyFlags);
		}
	}
}
