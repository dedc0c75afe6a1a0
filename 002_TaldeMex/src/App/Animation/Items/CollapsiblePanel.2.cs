namespace App.Animation.Items
{
	internal partial class CollapsiblePanel
	{
		/// <summary>
		/// Look set by SetTheme: header images, colours and font.
		/// </summary>
		public enum PanelTheme
		{
			Tab,
			Flat,
			LargeList,
			Orange
		}

		/// <summary>
		/// How the title bar is drawn.
		/// </summary>
		public enum TitleStyle
		{
			Tab,
			Flat
		}

		/// <summary>
		/// Colour scheme stored with the panel (SetColorScheme); nothing is drawn from it here.
		/// </summary>
		public enum ColorScheme
		{
		}
	}
}
