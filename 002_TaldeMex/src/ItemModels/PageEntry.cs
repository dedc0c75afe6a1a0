using System.Runtime.CompilerServices;

namespace ItemModels
{
	internal class PageEntry
	{
		public string Id;

		public string Title;

		public string Description;

		public string Tags;

		public string Subtitle;

		public string Comment;

		public string Source;

		public string Category;

		public bool IsHidden;

		public bool IsPrimary;

		public bool IsLocked;

		public bool IsPinned;

		public bool IsVisible;

		public object Extra;

		public string Icon;

		public bool Enabled;

		/// <summary>
		/// For a motion-path entry: whether the first behaviour of the effect is removed when the
		/// path is applied.
		/// </summary>
		public bool IsDeleteMotion;

		/// <summary>
		/// Stays null unless the stored record carries a timing value.
		/// </summary>
		public Office.ShapeXml.Base.AnimationStoreBase.EffectTiming Schedule;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PageEntry()
		{
			// Only these four strings start empty; the other string fields stay null until a
			// loader sets them.
			this.Description = "";
			this.Tags = "";
			this.Comment = "";
			this.Icon = "";
		}
	}
}
