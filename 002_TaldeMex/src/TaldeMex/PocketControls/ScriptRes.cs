namespace TaldeMex.PocketControls
{
	/// <summary>
	/// Fixed strings of the grid controls.
	/// </summary>
	internal static class ScriptRes
	{
		/// <summary>
		/// Date format with year, month and day; the quoted separators stay slashes under every
		/// culture.
		/// </summary>
		internal static string yyyyMdWithoutCulture
		{
			get { return "yyyy'/'M'/'d"; }
		}
	}
}
