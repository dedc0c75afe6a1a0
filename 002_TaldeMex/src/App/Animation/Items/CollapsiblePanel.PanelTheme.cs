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
	}
}
