namespace App.Animation.Items
{
	internal partial class CollapsiblePanel
	{
		/// <summary>
		/// Colour scheme stored with the panel (SetColorScheme); nothing is drawn from it here.
		/// </summary>
		public enum ColorScheme
		{
		}
	}
}
