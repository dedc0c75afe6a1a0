namespace FloatBox
{
	internal partial class FloatBoxForm
	{
		/// <summary>
		/// 悬浮框状态. Disabled blocks every refresh until reset; Suspended blocks unforced refreshes;
		/// the other states let a refresh show the box.
		/// </summary>
		public enum FloatBoxState
		{
			Normal,
			Disabled,
			Suspended,
			AttachedToActiveWindow,
			AF_Show
		}
	}
}
