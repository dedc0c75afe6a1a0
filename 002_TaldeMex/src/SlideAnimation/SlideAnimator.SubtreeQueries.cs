/*
 * Adds recursive tree queries to ShapeEntry and lookup, comparison and colour helpers to
 * SlideContext. Most ShapeEntry predicates come with a Collect method that walks the subtree
 * depth-first and appends each matching node to a list the caller owns, and five of them also have
 * a Has...InSubtree check that stops at the first match. Each node is visited before its children,
 * so a parent always comes before its descendants in the list. SlideContext runs these walks and
 * other checks over its top-level Entries, compares two contexts field by field and item by item,
 * and turns its ColorScheme indexes into Color values. The SlideContext constructor creates every
 * list empty, so the collectors can append to them at once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using SlideContexts;
using Microsoft.Office.Interop.PowerPoint;
using SyvoMex;

namespace SlideAnimation
{
	internal partial class SlideAnimator
	{
		public partial class ShapeEntry
		{
			/// <summary>
			/// True when this node is a scene shape whose picture kind is ScenePicShape; otherwise
			/// it searches the children recursively. A node with no children gives false.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool HasPictureInSubtree()
			{
				bool result;
				if (this.Category == SlideAnimator.FillScope.SceneShape && this.PictureKindValue == SlideAnimator.SceneKind.ScenePicShape)
				{
					result = true;
				}
				else
				{
					// Any returns at the first child whose subtree matches, so the rest of the
					// branch is not searched.
					result = (this.Children.Count > 0 && this.Children.Any((SlideAnimator.ShapeEntry i) => i.HasPictureInSubtree()));
				}
				return result;
			}

			/// <summary>
			/// Appends this node before recursing, so for a root picture with a plain child that
			/// holds a picture grandchild the list grows by [root, grandchild]. Unlike
			/// HasPictureInSubtree, this test checks only PictureKindValue and not Category.
			/// </summary>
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

			/// <summary>
			/// A target match is an entry whose IsAnimated flag is set.
			/// </summary>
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

			/// <summary>
			/// Appends every animated entry in the subtree in depth-first order; the list is only
			/// appended to and is never cleared or checked for duplicates.
			/// </summary>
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

			/// <summary>
			/// Reads the Flagged field; the two methods below use it to search and gather flagged
			/// nodes.
			/// </summary>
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

			/// <summary>
			/// Returns the IsVisible field, so HasLockedInSubtree and CollectLocked pick entries
			/// that have IsVisible set.
			/// </summary>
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

			/// <summary>
			/// True when Alias differs from the empty string; a null Alias also counts as tagged,
			/// because null != "" holds.
			/// </summary>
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

			/// <summary>
			/// Compares AnimationType with SceneTimeLine. Only a collector uses this test; it has
			/// no subtree check.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool IsTimelineType()
			{
				return this.AnimationType == SyvoMex.HelperTool.SceneAnimType.SceneTimeLine;
			}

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

			/// <summary>
			/// Selectable means a grouped scene shape, or any entry whose picture kind is
			/// ScenePicShape, whatever its category.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool IsSelectableShape()
			{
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

			/// <summary>
			/// An entry counts as anchored when its AnchorPoint is not null.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool HasAnchorPoint()
			{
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

			/// <summary>
			/// True for the node itself or for any node in its subtree. The search stops at the
			/// first branch that holds param.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool ContainsNode(SlideAnimator.ShapeEntry param)
			{
				return param == this || (this.Children.Count > 0 && this.Children.Any((SlideAnimator.ShapeEntry p) => p.ContainsNode(param)));
			}

			/// <summary>
			/// These three private helpers each return true when the other entry's GroupName
			/// differs from this one's, using the string inequality operator, so null and "" count
			/// as different.
			/// </summary>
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
				// True when this context has a Source set.
				return this.Source != null;
			}

			/// <summary>
			/// Tests only the top-level entries with HasRandomColor; an empty Entries list gives
			/// false without calling Any.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool AnyPrimaryMatch()
			{
				return this.Entries.Count > 0 && this.Entries.Any(MatchPrimary);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool AnySecondaryMatch()
			{
				return this.Entries.Count > 0 && this.Entries.Any(MatchSecondary);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool AnyTertiaryMatch()
			{
				return this.Entries.Count > 0 && this.Entries.Any(MatchTertiary);
			}

			/// <summary>
			/// The matcher holds the other context so that its IsNotSameItem can be passed to
			/// Where. Two contexts match only when the four id strings are equal, they share the
			/// same Slide2 object, the colour schemes are the same snapshot, the entry counts match
			/// and no entry fails IsNotSameItem. Any other object type or null gives false, and
			/// fields such as SceneExtra, the offsets and the scales are not compared.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool IsSameAs(object a)
			{
				ItemIndexMatcher matcher = new ItemIndexMatcher();
				matcher.data = a as SlideAnimator.SlideContext;
				return matcher.data != null && (string.Equals(this.SceneId, matcher.data.SceneId) && string.Equals(this.SceneName, matcher.data.SceneName) && string.Equals(this.SceneVersion, matcher.data.SceneVersion) && string.Equals(this.ShapeIdList, matcher.data.ShapeIdList) && object.ReferenceEquals(this.Slide2, matcher.data.Slide2) && this.ColorScheme.IsSameSnapshot(matcher.data.ColorScheme) && this.Entries.Count == matcher.data.Entries.Count && !this.Entries.Where(matcher.IsNotSameItem).Any<SlideAnimator.ShapeEntry>());
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool HasIndexes()
			{
				// ColorScheme is a public field and can be replaced after construction, so it is
				// checked for null before its Indexes count is read.
				return this.ColorScheme != null && this.ColorScheme.Indexes.Count > 0;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public Dictionary<int, Color> GetIndexColors()
			{
				// Keeps each index key and turns its int value into a Color through GetPairColor.
				return this.ColorScheme.Indexes.ToDictionary<KeyValuePair<int, int>, int, Color>(GetPairKey, GetPairColor);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public Dictionary<int, string> GetTexts()
			{
				// Hands back the scheme's Texts dictionary as is, with no conversion.
				return this.ColorScheme.Texts;
			}

			/// <summary>
			/// SceneId, SceneName, SceneVersion and ShapeIdList are the strings that IsSameAs
			/// compares.
			/// </summary>
			public string SceneId;

			public string SceneName;

			public string SceneVersion;

			public string ShapeIdList;

			public string SceneExtra;

			public bool IsAutomatic;

			public bool ReverseOrder;

			public int PrimaryOffset;

			public int SecondaryOffset;

			public float PrimaryScale;

			public float SecondaryScale;

			public List<string> SettingValues;

			/// <summary>
			/// IsSameAs compares this slide by reference, not by content.
			/// </summary>
			public Slide Slide2;

			public SlideAnimator.ColorScheme ColorScheme;

			/// <summary>
			/// The top-level entries. The context-wide queries here start from them and reach
			/// children through ShapeEntry.
			/// </summary>
			public List<SlideAnimator.ShapeEntry> Entries;

			public bool HasItems;

			public List<SlideAnimator.ShapeEntry> PictureEntries;

			public List<SlideAnimator.ShapeEntry> TargetEntries;

			public List<SlideAnimator.ShapeEntry> FlaggedEntries;

			public List<SlideAnimator.ShapeEntry> LockedEntries;

			public List<SlideAnimator.ShapeEntry> TaggedEntries;

			public List<SlideAnimator.ShapeEntry> AnimatedEntries;

			public List<SlideAnimator.ShapeEntry> SelectableEntries;

			public List<SlideAnimator.ShapeEntry> PointEntries;

			public List<SlideAnimator.ShapeEntry> SceneEntries;

			public List<SlideAnimator.ShapeEntry> ShapeSet10;

			/// <summary>
			/// Maps an entry to a string, the same shape of map that CollectLabels fills.
			/// </summary>
			public Dictionary<SlideAnimator.ShapeEntry, string> TextEntries;

			public List<SlideAnimator.ShapeEntry> ShapeSet11;

			public List<SlideAnimator.ShapeEntry> ShapeSet12;

			public List<SlideAnimator.ShapeEntry> ShapeSet13;

			public List<SlideAnimator.ShapeEntry> ShapeSet14;

			public SlideContextSource Source;

			public bool IsApplied;

			public bool IsDirty;

			public bool FillAllShapes;

			public BackgroundModels.BackgroundInfo LayoutInfo;

			/// <summary>
			/// Strings start empty and every list, map and the colour scheme start as new
			/// instances, so the id list can be split and the lists filled without null checks.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public SlideContext()
			{
				SceneId = "";
				SceneName = "";
				SceneVersion = "";
				ShapeIdList = "";
				SceneExtra = "";
				SettingValues = new List<string>();
				ColorScheme = new SlideAnimator.ColorScheme();
				Entries = new List<SlideAnimator.ShapeEntry>();
				PictureEntries = new List<SlideAnimator.ShapeEntry>();
				TargetEntries = new List<SlideAnimator.ShapeEntry>();
				FlaggedEntries = new List<SlideAnimator.ShapeEntry>();
				LockedEntries = new List<SlideAnimator.ShapeEntry>();
				TaggedEntries = new List<SlideAnimator.ShapeEntry>();
				AnimatedEntries = new List<SlideAnimator.ShapeEntry>();
				SelectableEntries = new List<SlideAnimator.ShapeEntry>();
				PointEntries = new List<SlideAnimator.ShapeEntry>();
				SceneEntries = new List<SlideAnimator.ShapeEntry>();
				ShapeSet10 = new List<SlideAnimator.ShapeEntry>();
				TextEntries = new Dictionary<SlideAnimator.ShapeEntry, string>();
				ShapeSet11 = new List<SlideAnimator.ShapeEntry>();
				ShapeSet12 = new List<SlideAnimator.ShapeEntry>();
				ShapeSet13 = new List<SlideAnimator.ShapeEntry>();
				ShapeSet14 = new List<SlideAnimator.ShapeEntry>();
			}

			/// <summary>
			/// True when one of the top-level entries holds the given entry in its subtree.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool AllItemsMatch(SlideAnimator.ShapeEntry a)
			{
				// The matcher holds the target entry so that its Matches method can be passed to
				// Any as a method group.
				SlideContext.AllItemsMatcher matcher = new SlideContext.AllItemsMatcher();
				matcher.param = a;
				// An empty Entries list gives false.
				return this.Entries.Count > 0 && this.Entries.Any(matcher.Matches);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool HasAnyVisibleItem()
			{
				// Tests only the top-level entries with HasTextContent.
				return this.Entries.Count > 0 && this.Entries.Any(MatchText);
			}

			/// <summary>
			/// Adds the text of every text entry, walking each top-level entry in order.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void CollectLabels(ref Dictionary<SlideAnimator.ShapeEntry, string> a)
			{
				foreach (SlideAnimator.ShapeEntry entry in this.Entries)
				{
					// Each entry adds to the same dictionary through the ref parameter, so results
					// from every top-level entry end up in one map.
					entry.CollectTextByNode(ref a);
				}
			}

			/// <summary>
			/// Adds every timeline entry, the ones that carry a ShapeNode payload.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void CollectSelectedItems(ref List<SlideAnimator.ShapeEntry> a)
			{
				foreach (SlideAnimator.ShapeEntry entry in this.Entries)
				{
					// Shares one list across all top-level entries, so the results follow entry
					// order and then depth-first order within each entry.
					entry.CollectTimelines(ref a);
				}
			}

			/// <summary>
			/// The entries, top-level or children, that share the given entry's group name; the
			/// entry alone when it has no group name.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public List<SlideAnimator.ShapeEntry> FindByName(SlideAnimator.ShapeEntry a)
			{
				List<SlideAnimator.ShapeEntry> result = new List<SlideAnimator.ShapeEntry>();
				// An entry without a group name, null or empty, stands alone and skips the search.
				if (string.IsNullOrEmpty(a.GroupName))
				{
					result.Add(a);
					return result;
				}
				// Searches only two levels, the top-level entries and their direct children. A
				// member deeper down is not found, and that includes the given entry itself when
				// it sits deeper.
				foreach (SlideAnimator.ShapeEntry entry in this.Entries)
				{
					// The IndexOf check keeps each entry once; for group "g" on top-level X and
					// its child Y the result is [X, Y].
					if (entry.GroupName == a.GroupName && result.IndexOf(entry) == -1)
					{
						result.Add(entry);
					}
					foreach (SlideAnimator.ShapeEntry child in entry.Children)
					{
						if (child.GroupName == a.GroupName && result.IndexOf(child) == -1)
						{
							result.Add(child);
						}
					}
				}
				return result;
			}

			/// <summary>
			/// The live shapes of FindByName's entries.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public List<Shape> FindShapes(SlideAnimator.ShapeEntry a)
			{
				// Entries whose shape fails IsShapeAccessible are dropped before PowerPointShape
				// is read, and the FindByName order is kept.
				return this.FindByName(a).Where(IsEntryShapeAccessible).Select(GetEntryShape).ToList();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private static bool MatchPrimary(SlideAnimator.ShapeEntry a)
			{
				return a.HasRandomColor();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private static bool MatchSecondary(SlideAnimator.ShapeEntry a)
			{
				return a.HasNumberedScene();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private static bool MatchTertiary(SlideAnimator.ShapeEntry a)
			{
				return a.HasAnimatedNode();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private static bool MatchText(SlideAnimator.ShapeEntry a)
			{
				return a.HasTextContent();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private static bool IsEntryShapeAccessible(SlideAnimator.ShapeEntry a)
			{
				return PowerPointTools2.PowerPointHelpers.IsShapeAccessible(a.PowerPointShape);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private static Shape GetEntryShape(SlideAnimator.ShapeEntry a)
			{
				return a.PowerPointShape;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private static int GetPairKey(KeyValuePair<int, int> a)
			{
				// Passes the index key through unchanged, so GetIndexColors keeps the keys it gets
				// from Indexes.
				return a.Key;
			}

			/// <summary>
			/// Scheme values are BGR colour numbers, as the slide tag stores them.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			private static Color GetPairColor(KeyValuePair<int, int> a)
			{
				return Conversion.ColorMatcher.FromBgrHex(a.Value);
			}
		}
	}
}
