using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace SlideAnimation
{
	internal partial class SlideAnimator
	{
		/// <summary>
		/// One collector per kind of entry the scene panels list. Each walks the top-level entries
		/// in order and lets the entry's own Collect method add itself and its children, appending
		/// to the caller's list without clearing it, like CollectLabels and CollectSelectedItems.
		/// </summary>
		public partial class SlideContext
		{
			/// <summary>
			/// Picture entries, replaced by a new picture (DuplicateSceneItem).
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void CollectAlignedItems(ref List<SlideAnimator.ShapeEntry> a)
			{
				foreach (SlideAnimator.ShapeEntry entry in this.Entries)
				{
					entry.CollectPictures(ref a);
				}
			}

			/// <summary>
			/// Entries marked for a picture fill (IsAnimated), as SetShapeFillPicture requires.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void CollectHiddenItems(ref List<SlideAnimator.ShapeEntry> a)
			{
				foreach (SlideAnimator.ShapeEntry entry in this.Entries)
				{
					entry.CollectTargetMatches(ref a);
				}
			}

			/// <summary>
			/// Entries with an anchor point (chart points), as SetShapeFormatPicture requires.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void CollectLockedItems(ref List<SlideAnimator.ShapeEntry> a)
			{
				foreach (SlideAnimator.ShapeEntry entry in this.Entries)
				{
					entry.CollectAnchored(ref a);
				}
			}

			/// <summary>
			/// Flagged entries, whose text characters take one picture each
			/// (ApplyPictureToCharacters).
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void CollectGroupedItems(ref List<SlideAnimator.ShapeEntry> a)
			{
				foreach (SlideAnimator.ShapeEntry entry in this.Entries)
				{
					entry.CollectFlagged(ref a);
				}
			}

			/// <summary>
			/// Entries with an alias, filled together by that alias (ApplyPictureToNamedShapes).
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void CollectTaggedItems(ref List<SlideAnimator.ShapeEntry> a)
			{
				foreach (SlideAnimator.ShapeEntry entry in this.Entries)
				{
					entry.CollectTagged(ref a);
				}
			}

			/// <summary>
			/// Smart-layout pictures, one per group name (ApplyShapePicture).
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void CollectRemovedItems(ref List<SlideAnimator.ShapeEntry> a)
			{
				foreach (SlideAnimator.ShapeEntry entry in this.Entries)
				{
					entry.CollectSmartPicScenes(ref a);
				}
			}

			/// <summary>
			/// Cut-out entries, one per group name (ApplyScenePicture).
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void CollectPlacedItems(ref List<SlideAnimator.ShapeEntry> a)
			{
				foreach (SlideAnimator.ShapeEntry entry in this.Entries)
				{
					entry.CollectCuttingScenes(ref a);
				}
			}

			/// <summary>
			/// Fill-range entries, one per group name (ApplyScenePicture).
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void CollectStyledItems(ref List<SlideAnimator.ShapeEntry> a)
			{
				foreach (SlideAnimator.ShapeEntry entry in this.Entries)
				{
					entry.CollectFillRangeScenes(ref a);
				}
			}

			/// <summary>
			/// Media entries (IsLocked reads IsVisible, which marks media), replaced by
			/// ReplaceMediaShape.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void CollectNamedItems(ref List<SlideAnimator.ShapeEntry> a)
			{
				foreach (SlideAnimator.ShapeEntry entry in this.Entries)
				{
					entry.CollectLocked(ref a);
				}
			}

			/// <summary>
			/// Numbered entries whose payload carries a number (ChartShape, valid GroupedShape or
			/// GridPosition).
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void CollectCheckedItems(ref List<SlideAnimator.ShapeEntry> a)
			{
				foreach (SlideAnimator.ShapeEntry entry in this.Entries)
				{
					entry.CollectPayloadNodes(ref a);
				}
			}

			/// <summary>
			/// The picture-fill targets of the slide settings: key i is the index of the setting in
			/// SettingValues, the value its text (the background marker or a placeholder tag value,
			/// as ApplyPictureFill reads the pair). Empty settings are left out.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void BuildLabelMap(ref Dictionary<int, string> a)
			{
				for (int i = 0; i < this.SettingValues.Count; i++)
				{
					if (!string.IsNullOrEmpty(this.SettingValues[i]))
					{
						a.Add(i, this.SettingValues[i]);
					}
				}
			}

			/// <summary>
			/// The slide's numeric settings by key, as SlideAnimator.ApplyAnimation(context, key,
			/// value) writes them back: 0 and 1 the two offsets, 2 and 3 the two scales. A value of
			/// zero is the same as an absent tag (offsets are read only when above zero) and is left
			/// out.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void BuildWeights(ref Dictionary<int, float> a)
			{
				if (this.PrimaryOffset > 0)
				{
					a.Add(0, this.PrimaryOffset);
				}
				if (this.SecondaryOffset > 0)
				{
					a.Add(1, this.SecondaryOffset);
				}
				if (this.PrimaryScale != 0f)
				{
					a.Add(2, this.PrimaryScale);
				}
				if (this.SecondaryScale != 0f)
				{
					a.Add(3, this.SecondaryScale);
				}
			}

			/// <summary>
			/// True when a top-level entry is a smart-layout picture (it carries picture layout
			/// info).
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool IsShapeSelection()
			{
				return this.Entries.Count > 0 && this.Entries.Any(MatchTransition);
			}

			/// <summary>
			/// True when a top-level entry is a smart-layout text (it carries emphasis info).
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool IsTextSelection()
			{
				return this.Entries.Count > 0 && this.Entries.Any(MatchEmphasis);
			}

			/// <summary>
			/// True when an entry or one of its children is media, the entries CollectNamedItems
			/// lists.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool HasAnyTaggedItem()
			{
				return this.Entries.Count > 0 && this.Entries.Any(MatchMedia);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private static bool MatchTransition(SlideAnimator.ShapeEntry a)
			{
				return a.HasTransition();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private static bool MatchEmphasis(SlideAnimator.ShapeEntry a)
			{
				return a.HasEmphasis();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private static bool MatchMedia(SlideAnimator.ShapeEntry a)
			{
				return a.HasLockedInSubtree();
			}
		}
	}
}
