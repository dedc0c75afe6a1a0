namespace SeparatorLines
{
	internal partial class DividerLine
	{
		/// <summary>
		/// The direction the divider line runs in.
		/// </summary>
		public enum LineOrientation
		{
			Horizontal,
			Vertical
		}
	}
}
