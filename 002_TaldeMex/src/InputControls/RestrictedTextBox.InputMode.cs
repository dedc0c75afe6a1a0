namespace InputControls
{
	internal partial class RestrictedTextBox
	{
		/// <summary>
		/// Which characters the box accepts: any (Normal, Password), digits only (PInt), or letters
		/// and digits (Filename). None applies no filter.
		/// </summary>
		public enum InputMode
		{
			None,
			Normal,
			Password,
			PInt,
			Filename
		}
	}
}
