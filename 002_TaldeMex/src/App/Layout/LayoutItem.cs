/*
 * Holds one layout entry's labels, offset, scale and visibility and lock flags in public fields
 * set by the constructor.
 */
namespace App.Layout
{
	internal class LayoutItem
	{
		public string Subtitle;

		public string Category;

		public string Title;

		public float Offset;

		public float Scale;

		public bool IsVisible;

		public bool IsLocked;

		public string Note;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public LayoutItem(string title, float offset = 0f, float scale = 0f, bool isVisible = false, bool isLocked = false, string subtitle = "", string category = "自定义")
		{
			Subtitle = "";
			Category = "";
			Title = "";
			// The scale argument overwrites this 1 two lines later, so an item built without a
			// scale gets 0.
			Scale = 1f;
			// Note has no parameter, so every new item starts with an empty note.
			Note = "";
			Title = title;
			Offset = offset;
			Scale = scale;
			IsVisible = isVisible;
			IsLocked = isLocked;
			Subtitle = subtitle;
			Category = category;
		}
	}
}
