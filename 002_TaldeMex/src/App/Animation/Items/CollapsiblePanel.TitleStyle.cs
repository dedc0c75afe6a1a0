namespace App.Animation.Items
{
	internal partial class CollapsiblePanel
	{
		/// <summary>
		/// How the title bar is drawn.
		/// </summary>
		public enum TitleStyle
		{
			Tab,
			Flat
		}
	}
}
