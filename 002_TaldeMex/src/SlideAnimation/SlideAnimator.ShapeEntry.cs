/*
 * Models a tree of PowerPoint shape entries for the slide animator, along with a colour-scheme
 * snapshot type and the default state of a lookup object. Each ShapeEntry wraps an interop shape
 * with a category, a scene kind, three colour choices, animation settings, an optional payload and
 * child entries. The Has… queries test an entry and then its whole subtree through small static
 * filter delegates. The Collect… methods append matching entries into a list or dictionary the
 * caller owns. Equals compares two entries structurally, recursing through their children in
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using SyvoMex.HelperTool;

namespace SlideAnimation
{
    partial class SlideAnimator
    {
        public partial class SceneLookupState
        {
            /// <summary>
            /// Fills the colour choice and both maps with fresh instances, so callers can add to
            /// IndexMap and NameMap straight after construction.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public SceneLookupState()
            {
                DefaultColor = new SlideAnimator.ColorChoice();
                IndexMap = new Dictionary<int, int>();
                NameMap = new Dictionary<int, string>();
            }
        }

        /// <summary>
        /// Holds a colour choice plus an int-to-int map and an int-to-text map. IsSameSnapshot
        /// compares the colour choice and the int map only; Texts plays no part in that comparison.
        /// </summary>
        public class ColorScheme
        {
            public SlideAnimator.ColorChoice ColorSpec;
            public Dictionary<int, int> Indexes;
            public Dictionary<int, string> Texts;

            /// <summary>
            /// Returns false for null or for an object that is not a ColorScheme. Otherwise the two
            /// Indexes maps must have equal counts and matching key/value pairs at each enumeration
            /// position, and the ColorSpec type and index must agree. The pairs are matched by
            /// position, so {1:2, 3:4} enumerated against {3:4, 1:2} fails at position 0 because
            /// key 1 is not key 3.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsSameSnapshot(object a)
            {
                if (a == null)
                {
                    return false;
                }
                var other = a as SlideAnimator.ColorScheme;
                if (other == null)
                {
                    return false;
                }
                // Equal counts are required before any pair is inspected. Two empty maps pass here
                // and skip the loop.
                var isSame = other.Indexes.Count == this.Indexes.Count;
                if (isSame && this.Indexes.Count > 0)
                {
                    for (var i = 0; i < this.Indexes.Count; i++)
                    {
                        // ElementAt walks each dictionary to position i, so both sides are read in
                        // their own enumeration order. The loop breaks at the first mismatch.
                        isSame &= (this.Indexes.ElementAt(i).Key == other.Indexes.ElementAt(i).Key && this.Indexes.ElementAt(i).Value == other.Indexes.ElementAt(i).Value);
                        if (!isSame)
                        {
                            break;
                        }
                    }
                }
                // The colour spec is checked after the maps. A type or index mismatch returns
                // false whatever the map result was.
                if (!(this.ColorSpec.ColorType == other.ColorSpec.ColorType && this.ColorSpec.Index == other.ColorSpec.Index))
                {
                    return false;
                }
                return isSame;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ColorScheme()
            {
                ColorSpec = new SlideAnimator.ColorChoice();
                Indexes = new Dictionary<int, int>();
                Texts = new Dictionary<int, string>();
            }
        }

        public partial class ShapeEntry
        {
            /// <summary>
            /// Interop shape this entry describes. It stays null when the parameterless constructor
            /// is used.
            /// </summary>
            public Microsoft.Office.Interop.PowerPoint.Shape PowerPointShape;
            public string Text;
            /// <summary>
            /// Stays -1 unless a constructor receives a shape, in which case it copies that shape's
            /// Id.
            /// </summary>
            public int ShapeId;
            public Microsoft.Office.Interop.PowerPoint.Point AnchorPoint;
            /// <summary>
            /// Together with PictureKindValue, this selects which Is…/Collect… predicates match the
            /// entry.
            /// </summary>
            public SlideAnimator.FillScope Category;
            public SlideAnimator.SceneKind PictureKindValue;
            public string Title;
            /// <summary>
            /// Child entries searched by the recursive Has… and Collect… methods and compared in
            /// order by Equals.
            /// </summary>
            public List<SlideAnimator.ShapeEntry> Children;
            /// <summary>
            /// HasRandomColor inspects this colour and the two after it.
            /// </summary>
            public SlideAnimator.ColorChoice PrimaryColor;
            public SlideAnimator.ColorChoice SecondaryColor;
            public SlideAnimator.ColorChoice TertiaryColor;
            public bool IsGrouped;
            public SyvoMex.HelperTool.SceneAnimType AnimationType;
            public List<KeyValuePair<MsoAnimProperty, string>> AnimationProperties;
            public bool IsAnimated;
            public int Level;
            /// <summary>
            /// When non-empty, this is the value the group-based Collect… methods test before
            /// adding the entry.
            /// </summary>
            public string GroupName;
            public string ImageSource;
            public bool IsHidden;
            public string Tag;
            public string Notes;
            public bool Flagged;
            public bool IsVisible;
            public bool IsEnabled;
            public string Alias;
            /// <summary>
            /// Arbitrary data. CollectPayloadNodes selects by its runtime type, and Equals compares
            /// it with the payload's own Equals.
            /// </summary>
            public object Payload;
            /// <summary>
            /// May be null. HasTransition and HasEmphasis report whether this field and Emphasis
            /// are set.
            /// </summary>
            public EffectModels.PictureShapeInfo Transition;
            public SlideModels.EmphasisInfo Emphasis;

            /// <summary>
            /// True only when both the category and the kind match. A picture kind under another
            /// category does not count.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsPictureShape()
            {
                return this.Category == SlideAnimator.FillScope.SceneShape && PictureKindValue == SlideAnimator.SceneKind.ScenePicShape;
            }

            /// <summary>
            /// MemberwiseClone is shallow, so the copy shares the Children list, the
            /// AnimationProperties list and the interop shape with this entry. Adding a child to
            /// the clone also adds it to the original.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public object Clone()
            {
                return this.MemberwiseClone();
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool HasTransition()
            {
                return !(this.Transition == null);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool HasEmphasis()
            {
                return !(this.Emphasis == null);
            }

            /// <summary>
            /// Needs Category to be the zero value of FillScope, the accessibility helper to pass,
            /// a text frame, and text in it. The &amp;&amp; chain keeps the interop text properties
            /// from being read unless the earlier checks succeed.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool HasEditableText()
            {
                return this.Category == 0 && PowerPointTools2.PowerPointHelpers.IsShapeAccessible(this.PowerPointShape) && this.PowerPointShape.HasTextFrame == MsoTriState.msoTrue && this.PowerPointShape.TextFrame2.HasText == MsoTriState.msoTrue;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsCutting()
            {
                return this.Category == SlideAnimator.FillScope.SceneCutting;
            }

            /// <summary>
            /// Three category/kind pairs count as numbered: SceneNumber with SceneTextNumber, and
            /// SceneShape with either SceneTurntable or SceneIDNumbers.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsNumberedScene()
            {
                return (this.Category == SlideAnimator.FillScope.SceneNumber && this.PictureKindValue == SlideAnimator.SceneKind.SceneTextNumber)
                    || (this.Category == SlideAnimator.FillScope.SceneShape && this.PictureKindValue == SlideAnimator.SceneKind.SceneTurntable)
                    || (this.Category == SlideAnimator.FillScope.SceneShape && this.PictureKindValue == SlideAnimator.SceneKind.SceneIDNumbers);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool HasNumberedScene()
            {
                // An entry's own state is checked before its subtree. The Filter delegates passed
                // to Any are the static FilterOne to FilterFour below.
                if (this.IsNumberedScene())
                {
                    return true;
                }

                if (this.Children.Count > 0)
                {
                    // FilterTwo calls HasNumberedScene on each child, so the search reaches every
                    // depth. Any stops at the first child whose subtree matches.
                    return this.Children.Any(FilterTwo);
                }

                return false;
            }

            /// <summary>
            /// True if this entry is smart text or has editable text in its shape, or if any
            /// descendant does. The search reaches every depth through FilterFour.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool HasTextContent()
            {
                if (this.IsSmartText() || this.HasEditableText())
                {
                    return true;
                }

                if (this.Children.Count > 0)
                {
                    return this.Children.Any(FilterFour);
                }

                return false;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool HasAnimatedNode()
            {
                // Every animation type other than SceneNone counts. Children are visited only when
                // this entry itself has no animation.
                if (this.HasAnimationType())
                {
                    return true;
                }

                if (this.Children.Count > 0)
                {
                    return this.Children.Any(FilterThree);
                }

                return false;
            }

            /// <summary>
            /// True as soon as any of the three colour choices is Color_Rand on this entry or on
            /// any descendant.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool HasRandomColor()
            {
                if (this.PrimaryColor.ColorType == SlideAnimator.ColorChoice.ColorKind.Color_Rand || SecondaryColor.ColorType == SlideAnimator.ColorChoice.ColorKind.Color_Rand || TertiaryColor.ColorType == SlideAnimator.ColorChoice.ColorKind.Color_Rand)
                {
                    return true;
                }

                if (this.Children.Count > 0)
                {
                    return this.Children.Any(FilterOne);
                }

                return false;
            }

            /// <summary>
            /// The four static filters adapt the recursive queries to the Func delegate that
            /// Enumerable.Any expects. Each one calls the matching instance method on the child.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static bool FilterOne(SlideAnimator.ShapeEntry i)
            {
                return i.HasRandomColor();
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static bool FilterTwo(SlideAnimator.ShapeEntry i)
            {
                return i.HasNumberedScene();
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static bool FilterThree(SlideAnimator.ShapeEntry i)
            {
                return i.HasAnimatedNode();
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static bool FilterFour(SlideAnimator.ShapeEntry i)
            {
                return i.HasTextContent();
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool HasAnimationType()
            {
                return this.AnimationType != SyvoMex.HelperTool.SceneAnimType.SceneNone;
            }

            /// <summary>
            /// A smart-text category with null or empty Text does not count as smart text.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsSmartText()
            {
                return (this.Category == FillScope.SceneSmartText && !string.IsNullOrEmpty(this.Text));
            }

            /// <summary>
            /// Walks the tree and adds each text-bearing entry with its text to the caller's
            /// dictionary. Dictionary.Add throws if the dictionary already holds a key equal to an
            /// entry being added.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void CollectTextByNode(ref Dictionary<SlideAnimator.ShapeEntry, string> a)
            {
                // A smart-text entry contributes its stored Text and returns at once, so none of
                // its children are visited.
                if (this.IsSmartText())
                {
                    a.Add(this, this.Text);
                    return;
                }

                if (this.HasEditableText())
                {
                    // Uses the text read live from the shape rather than the Text field captured
                    // at construction. After adding it, the method still descends into the
                    // children.
                    a.Add(this, this.PowerPointShape.TextFrame2.TextRange.Text);
                }

                if (this.Children.Count > 0)
                {
                    foreach (SlideAnimator.ShapeEntry child in this.Children)
                    {
                        child.CollectTextByNode(ref a);
                    }
                }
            }

            /// <summary>
            /// Looks only at this entry and never at its children. An entry with an empty GroupName
            /// is always added. An entry with a non-empty GroupName is added only if DiffersInGroup
            /// holds for every entry already in the list; an empty list passes because All is true
            /// on an empty sequence.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void CollectSmartPicScenes(ref List<SlideAnimator.ShapeEntry> a)
            {
                if (this.Category == SlideAnimator.FillScope.SceneSmartPic)
                {
                    if (!string.IsNullOrEmpty(this.GroupName) && !a.All(this.DiffersInGroup))
                    {
                        return;
                    }
                    a.Add(this);
                }
            }

            /// <summary>
            /// Follows the same rule as CollectSmartPicScenes for the SceneCutting category, using
            /// DiffersInGroupName as the predicate. It does not recurse.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void CollectCuttingScenes(ref List<SlideAnimator.ShapeEntry> a)
            {
                if (Category== SlideAnimator.FillScope.SceneCutting)
                {
                    if (!string.IsNullOrEmpty(this.GroupName) && !a.All(this.DiffersInGroupName))
                    {
                        return;
                    }
                    a.Add(this);
                }
            }

            /// <summary>
            /// Follows the same rule for the SceneFillRange category, using DiffersByGroupName as
            /// the predicate. It does not recurse.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void CollectFillRangeScenes(ref List<SlideAnimator.ShapeEntry> a)
            {
                if (this.Category == SlideAnimator.FillScope.SceneFillRange)
                {
                    if (!string.IsNullOrEmpty(this.GroupName) && !a.All(this.DiffersByGroupName))
                    {
                        return;
                    }
                    a.Add(this);
                }
            }

            /// <summary>
            /// Pre-order walk: a parent is added before its children, so the list comes out in tree
            /// order with every animated entry at every depth.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void CollectAnimatedNodes(ref List<SlideAnimator.ShapeEntry> a)
            {
                if (this.HasAnimationType())
                {
                    a.Add(this);
                }

                if (this.Children.Count > 0)
                {
                    foreach (SlideAnimator.ShapeEntry child in this.Children)
                    {
                        child.CollectAnimatedNodes(ref a);
                    }
                }
            }

            /// <summary>
            /// Adds a numbered-scene entry only when its payload is a ChartShape, a GridPosition,
            /// or a GroupedShape whose IsValid is true. Any other payload, including null, is
            /// skipped. The children are searched whether or not this entry was added.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void CollectPayloadNodes(ref List<SlideAnimator.ShapeEntry> a)
            {
                if (this.IsNumberedScene())
                {
                    if (this.Payload is ChartShape chartShape)
                    {
                        a.Add(this);
                    }
                    else if (this.Payload is GroupedShape groupedShape)
                    {
                        if (groupedShape.IsValid == true)
                        {
                            a.Add(this);
                        }
                    }
                    else if (this.Payload is GridPosition gridPosition)
                    {
                        a.Add(this);
                    }
                }

                if (this.Children.Count > 0)
                {
                    foreach (var child in this.Children)
                    {
                        child.CollectPayloadNodes(ref a);
                    }
                }
            }

            /// <summary>
            /// Checks, in order: the type; the child counts and each child pair (recursively, and
            /// sensitive to order); the payloads; the normalised text; then the shape comparison
            /// together with category, kind and animation type. AnimationProperties, the colours,
            /// GroupName and the other descriptive fields play no part.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override bool Equals(object a)
            {
                var other = a as SlideAnimator.ShapeEntry;
                if (other == null)
                {
                    return false;
                }

                if (this.Children.Count != other.Children.Count)
                {
                    return false;
                }

                for (var index = 0; index < this.Children.Count; index++)
                {
                    if (!this.Children[index].Equals(other.Children[index]))
                    {
                        return false;
                    }
                }

                var payloadsEqual = true;
                // When the other payload is set, this payload's own Equals decides and a null
                // payload here makes the entries unequal. When the other payload is null, the
                // entries match only if this payload is null too.
                if (other.Payload != null)
                {
                    payloadsEqual = this.Payload != null && this.Payload.Equals(other.Payload);
                }
                else
                {
                    payloadsEqual = (this.Payload == other.Payload);
                }

                // Each carriage return becomes a line feed, so "a\rb" equals "a\nb". However,
                // "a\r\nb" becomes "a\n\nb" and does not equal "a\nb".
                string thisText = this.Text.Replace("\r", "\n");
                string otherText = other.Text.Replace("\r", "\n");
                // IsSameShape is evaluated first, and because of short-circuiting the remaining
                // field comparisons run only when it returns true.
                return ShapeArrangement.ShapeArranger.GetInstance().IsSameShape(this.PowerPointShape, other.PowerPointShape, false) && (this.Category == other.Category && this.PictureKindValue == other.PictureKindValue && (payloadsEqual != false) && (thisText == otherText) && (this.AnimationType == other.AnimationType));
            }

            /// <summary>
            /// Gives every string field an empty value and every collection or colour field a new
            /// instance. PowerPointShape stays null, ShapeId stays -1, and Category and
            /// PictureKindValue keep their enum defaults.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ShapeEntry()
            {
                this.Text = "";
                this.ShapeId = -1;
                this.Title = "";
                this.Children = new List<SlideAnimator.ShapeEntry>();
                this.PrimaryColor = new SlideAnimator.ColorChoice();
                this.SecondaryColor = new SlideAnimator.ColorChoice();
                this.TertiaryColor = new SlideAnimator.ColorChoice();
                this.AnimationProperties = new List<KeyValuePair<MsoAnimProperty, string>>();
                this.GroupName = "";
                this.ImageSource = "";
                this.Tag = "";
                this.Notes = "";
                this.Alias = "";
            }

            /// <summary>
            /// Category is not set here, so it keeps the zero FillScope value, which is the one
            /// HasEditableText requires. The optional payload is stored as given, including null.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ShapeEntry(Microsoft.Office.Interop.PowerPoint.Shape a, object b = null)
            {
                this.Text = "";
                this.ShapeId = -1;
                this.Title = "";
                this.Children = new List<SlideAnimator.ShapeEntry>();
                this.PrimaryColor = new SlideAnimator.ColorChoice();
                this.SecondaryColor = new SlideAnimator.ColorChoice();
                this.TertiaryColor = new SlideAnimator.ColorChoice();
                this.AnimationProperties = new List<KeyValuePair<MsoAnimProperty, string>>();
                this.GroupName = "";
                this.ImageSource = "";
                this.Tag = "";
                this.Notes = "";
                this.Alias = "";

                this.PowerPointShape = a;
                // Reads the Id from the shape, so the shape must be non-null before this line
                // runs.
                ShapeId = this.PowerPointShape.Id;
                Payload = b;
                // Text is copied only when the shape has a text frame that contains text.
                // Otherwise it stays empty.
                if (this.PowerPointShape.HasTextFrame == MsoTriState.msoTrue && this.PowerPointShape.TextFrame2.HasText == MsoTriState.msoTrue)
                {
                    Text = this.PowerPointShape.TextFrame2.TextRange.Text;
                }
            }

            /// <summary>
            /// Does the same setup as the shape-only constructor and also sets the category and
            /// kind. The text is read from the shape for every category, smart text included.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ShapeEntry(Microsoft.Office.Interop.PowerPoint.Shape a, SlideAnimator.FillScope b, SlideAnimator.SceneKind c, object d = null)
            {
                this.Text = "";
                this.ShapeId = -1;
                this.Title = "";
                this.Children = new List<SlideAnimator.ShapeEntry>();
                this.PrimaryColor = new SlideAnimator.ColorChoice();
                this.SecondaryColor = new SlideAnimator.ColorChoice();
                this.TertiaryColor = new SlideAnimator.ColorChoice();
                this.AnimationProperties = new List<KeyValuePair<MsoAnimProperty, string>>();
                this.GroupName = "";
                this.ImageSource = "";
                this.Tag = "";
                this.Notes = "";
                this.Alias = "";

                this.PowerPointShape = a;
                ShapeId = this.PowerPointShape.Id;
                if (this.PowerPointShape.HasTextFrame == MsoTriState.msoTrue && this.PowerPointShape.TextFrame2.HasText == MsoTriState.msoTrue)
                {
                    Text = this.PowerPointShape.TextFrame2.TextRange.Text;
                }
                Category = b;
                PictureKindValue = c;

                // The payload is stored last. CollectPayloadNodes and Equals read it later.
                Payload = d;
            }
        }
    }
}
