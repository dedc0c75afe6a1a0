namespace HotKeyEvents
{
	/// <summary>
	/// Carries the pressed hotkey to handlers, which read its name and identifier through the
	/// accessors below.
	/// </summary>
	internal class HotKeyEventArgs : global::System.EventArgs
	{
		private global::HotKeys2.HotKey hotKey;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public HotKeyEventArgs(global::HotKeys2.HotKey hotKey)
		{
			this.hotKey = hotKey;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public global::HotKeys2.HotKey GetHotKey()
		{
			return hotKey;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string KeyName()
		{
			return hotKey.Name;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public global::SyvoMex.HelperTool.PocketHotKeyId KeyId()
		{
			// The identifier comes from the hotkey itself, so handlers can tell keys apart without
			// comparing names.
			return hotKey.GetHotKeyId();
		}
	}
}
