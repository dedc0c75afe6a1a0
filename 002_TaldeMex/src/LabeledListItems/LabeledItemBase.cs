namespace LabeledListItems
{
	/// <summary>
	/// Base of list entries that show a short label and carry a longer text; list controls show
	/// the longer text as the entry's tooltip.
	/// </summary>
	internal abstract class LabeledItemBase
	{
		/// <summary>
		/// The text shown as the entry's tooltip.
		/// </summary>
		public abstract string GetDisplayText();
	}
}
