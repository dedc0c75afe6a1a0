using System.Runtime.CompilerServices;

namespace SlideAnimation
{
	internal partial class SlideAnimator
	{
		public partial class SlideContext
		{
			/// <summary>
			/// Carries the other context for IsSameAs; entries are compared by position, so the
			/// caller checks first that both entry lists have the same length.
			/// </summary>
			internal sealed class ItemIndexMatcher
			{
				public SlideAnimator.SlideContext data;

				[MethodImpl(MethodImplOptions.NoInlining)]
				public ItemIndexMatcher()
				{
				}

				[MethodImpl(MethodImplOptions.NoInlining)]
				public bool IsNotSameItem(SlideAnimator.ShapeEntry t, int i)
				{
					return !t.Equals(data.Entries[i]);
				}
			}
		}
	}
}
