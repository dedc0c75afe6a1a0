using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using D4HmVwyHYVrR0btAKOa;
using Microsoft.Office.Interop.PowerPoint;
using SyvoMex;

namespace SlideAnimation
{
	internal partial class SlideAnimator
	{
		public partial class ShapeEntry
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool HasPictureInSubtree()
			{
				bool result;
				// Unlike CollectPictures, this test also requires Category to be SceneShape before
				// a picture kind counts as a hit.
				if (this.Category == SlideAnimator.FillScope.SceneShape && this.PictureKindValue == SlideAnimator.SceneKind.ScenePicShape)
				{
					result = true;
				}
				else
				{
					// Any stops at the first child subtree that answers true, so the whole tree is
					// walked only when nothing matches.
					result = (this.Children.Count > 0 && this.Children.Any((SlideAnimator.ShapeEntry i) => i.HasPictureInSubtree()));
				}
				return result;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void CollectPictures(ref List<SlideAnimator.ShapeEntry> a)
			{
				if (this.PictureKindValue == SlideAnimator.SceneKind.ScenePicShape)
				{
					a.Add(this);
				}
				if (this.Children.Count > 0)
				{
					foreach (SlideAnimator.ShapeEntry i in this.Children)
					{
						i.CollectPictures(ref a);
					}
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool IsTargetMatch()
			{
				return this.IsAnimated;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool HasTargetMatchInSubtree()
			{
				bool result;
				if (this.IsTargetMatch())
				{
					result = true;
				}
				else
				{
					result = (this.Children.Count > 0 && this.Children.Any((SlideAnimator.ShapeEntry i) => i.HasTargetMatchInSubtree()));
				}
				return result;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void CollectTargetMatches(ref List<SlideAnimator.ShapeEntry> a)
			{
				if (this.IsTargetMatch())
				{
					a.Add(this);
				}
				if (this.Children.Count > 0)
				{
					foreach (SlideAnimator.ShapeEntry i in this.Children)
					{
						i.CollectTargetMatches(ref a);
					}
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool IsFlagged()
			{
				return this.Flagged;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool HasFlaggedInSubtree()
			{
				bool result;
				if (this.IsFlagged())
				{
					result = true;
				}
				else
				{
					result = (this.Children.Count > 0 && this.Children.Any((SlideAnimator.ShapeEntry i) => i.HasFlaggedInSubtree()));
				}
				return result;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void CollectFlagged(ref List<SlideAnimator.ShapeEntry> a)
			{
				if (this.IsFlagged())
				{
					a.Add(this);
				}
				if (this.Children.Count > 0)
				{
					foreach (SlideAnimator.ShapeEntry i in this.Children)
					{
						i.CollectFlagged(ref a);
					}
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool IsLocked()
			{
				return this.IsVisible;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool HasLockedInSubtree()
			{
				bool result;
				if (this.IsLocked())
				{
					result = true;
				}
				else
				{
					result = (this.Children.Count > 0 && this.Children.Any((SlideAnimator.ShapeEntry i) => i.HasLockedInSubtree()));
				}
				return result;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void CollectLocked(ref List<SlideAnimator.ShapeEntry> a)
			{
				if (this.IsLocked())
				{
					a.Add(this);
				}
				if (this.Children.Count > 0)
				{
					foreach (SlideAnimator.ShapeEntry i in this.Children)
					{
						i.CollectLocked(ref a);
					}
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool HasTag()
			{
				return this.Alias != "";
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool HasTaggedInSubtree()
			{
				bool result;
				if (this.HasTag())
				{
					result = true;
				}
				else
				{
					result = (this.Children.Count > 0 && this.Children.Any((SlideAnimator.ShapeEntry i) => i.HasTaggedInSubtree()));
				}
				return result;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void CollectTagged(ref List<SlideAnimator.ShapeEntry> a)
			{
				if (this.HasTag())
				{
					a.Add(this);
				}
				if (this.Children.Count > 0)
				{
					foreach (SlideAnimator.ShapeEntry i in this.Children)
					{
						i.CollectTagged(ref a);
					}
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool IsTimelineType()
			{
				// Only the exact SceneTimeLine animation type counts; all other types are skipped.
				return this.AnimationType == HelperTool.SceneAnimType.SceneTimeLine;
			}

			/// <summary>
			/// Collects in the same pre-order as the other Collect methods, appending to the
			/// caller's list without clearing it.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void CollectTimelines(ref List<SlideAnimator.ShapeEntry> a)
			{
				if (this.IsTimelineType())
				{
					a.Add(this);
				}
				if (this.Children.Count > 0)
				{
					foreach (SlideAnimator.ShapeEntry i in this.Children)
					{
						i.CollectTimelines(ref a);
					}
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool IsSelectableShape()
			{
				// A node qualifies either as a grouped SceneShape or as a picture of any category.
				return (this.Category == SlideAnimator.FillScope.SceneShape && this.IsGrouped) || this.PictureKindValue == SlideAnimator.SceneKind.ScenePicShape;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void CollectSelectable(ref List<SlideAnimator.ShapeEntry> a)
			{
				if (this.IsSelectableShape())
				{
					a.Add(this);
				}
				if (this.Children.Count > 0)
				{
					foreach (SlideAnimator.ShapeEntry i in this.Children)
					{
						i.CollectSelectable(ref a);
					}
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool HasAnchorPoint()
			{
				// Being present is enough: the value of the anchor point is not examined.
				return this.AnchorPoint != null;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void CollectAnchored(ref List<SlideAnimator.ShapeEntry> a)
			{
				if (this.HasAnchorPoint())
				{
					a.Add(this);
				}
				if (this.Children.Count > 0)
				{
					foreach (SlideAnimator.ShapeEntry i in this.Children)
					{
						i.CollectAnchored(ref a);
					}
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool ContainsNode(SlideAnimator.ShapeEntry param)
			{
				return param == this || (this.Children.Count <= 0 || this.Children.All((SlideAnimator.ShapeEntry p) => p.ContainsNode(param)));
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private bool DiffersInGroup(SlideAnimator.ShapeEntry a)
			{
				return a.GroupName != this.GroupName;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private bool DiffersInGroupName(SlideAnimator.ShapeEntry a)
			{
				return a.GroupName != this.GroupName;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private bool DiffersByGroupName(SlideAnimator.ShapeEntry a)
			{
				return a.GroupName != this.GroupName;
			}
		}

		public partial class SlideContext
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool HasSource()
			{
				return this.Source != null;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool AnyPrimaryMatch()
			{
				// An empty shape list gives false. The same holds for the secondary and tertiary
				// checks, which differ only in their predicate.
				return this.Shapes.Count > 0 && this.Shapes.Any(MatchPrimary);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool AnySecondaryMatch()
			{
				return this.Shapes.Count > 0 && this.Shapes.Any(MatchSecondary);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool AnyTertiaryMatch()
			{
				return this.Shapes.Count > 0 && this.Shapes.Any(MatchTertiary);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool IsSameAs(object a)
			{
				// The matcher carries the other context so the IsNotSameItem predicate can compare
				// each shape against it. The cast yields null for any object that is not a
				// SlideContext, and the method then returns false.
				ItemIndexMatcher matcher = new ItemIndexMatcher();
				matcher.data = a as SlideAnimator.SlideContext;
				// Checks run cheapest first and stop at the first mismatch. Slide2 must be the
				// very same object, not an equal one. The per-shape comparison only runs once both
				// shape lists have the same length, so the IsNotSameItem predicate never meets a
				// list of a different size.
				return matcher.data != null && (string.Equals(this.Text1, matcher.data.Text1) && string.Equals(this.Text2, matcher.data.Text2) && string.Equals(this.Text3, matcher.data.Text3) && string.Equals(this.ShapeIdList, matcher.data.ShapeIdList) && object.ReferenceEquals(this.Slide2, matcher.data.Slide2) && this.Scheme.IsSameSnapshot(matcher.data.Scheme) && this.Shapes.Count == matcher.data.Shapes.Count && !this.Shapes.Where(matcher.IsNotSameItem).Any<SlideAnimator.ShapeEntry>());
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool HasIndexes()
			{
				// True only when a scheme exists and holds at least one index, which is the state
				// GetIndexColors relies on.
				return this.Scheme != null && this.Scheme.Indexes.Count > 0;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public Dictionary<int, Color> GetIndexColors()
			{
				// Each scheme index becomes one entry whose key comes from GetPairKey and whose
				// colour comes from GetPairColor. The source is itself a dictionary, so its keys
				// cannot collide. Call HasIndexes first, because a null Scheme would fail here.
				return this.Scheme.Indexes.ToDictionary<KeyValuePair<int, int>, int, Color>(GetPairKey, GetPairColor);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public Dictionary<int, string> GetTexts()
			{
				// Returns the scheme's own dictionary instance, so changes made through the result
				// alter the scheme as well.
				return this.Scheme.Texts;
			}

			public string Text1;

			public string Text2;

			public string Text3;

			public string ShapeIdList;

			public string Text4;

			public bool Option1;

			public bool Option2;

			public int PrimaryOffset;

			public int SecondaryOffset;

			public float PrimaryScale;

			public float SecondaryScale;

			public List<string> Labels;

			public Slide Slide2;

			public SlideAnimator.ColorScheme Scheme;

			public List<SlideAnimator.ShapeEntry> Shapes;

			public bool Option3;

			public List<SlideAnimator.ShapeEntry> ShapeSet1;

			public List<SlideAnimator.ShapeEntry> ShapeSet2;

			public List<SlideAnimator.ShapeEntry> ShapeSet3;

			public List<SlideAnimator.ShapeEntry> ShapeSet4;

			public List<SlideAnimator.ShapeEntry> ShapeSet5;

			public List<SlideAnimator.ShapeEntry> ShapeSet6;

			public List<SlideAnimator.ShapeEntry> ShapeSet7;

			public List<SlideAnimator.ShapeEntry> ShapeSet8;

			public List<SlideAnimator.ShapeEntry> ShapeSet9;

			public List<SlideAnimator.ShapeEntry> ShapeSet10;

			public Dictionary<SlideAnimator.ShapeEntry, string> ShapeLabels;

			public List<SlideAnimator.ShapeEntry> ShapeSet11;

			public List<SlideAnimator.ShapeEntry> ShapeSet12;

			public List<SlideAnimator.ShapeEntry> ShapeSet13;

			public List<SlideAnimator.ShapeEntry> ShapeSet14;

			public DOLFY0yoOnhbbrkQIfd Source;
		}
	}
}
