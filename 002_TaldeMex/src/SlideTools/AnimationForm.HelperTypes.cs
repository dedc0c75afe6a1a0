/*
 * Helper types for the animation form. ShapeGroup bundles an animation's label, its start and end
 * placeholder shapes, its order, its linked shapes and their percentage offsets. ShapeBounds
 * stores a shape's position, size and rotation. Small static selectors and single-field matcher
 * classes hold one captured value (a shape, an index or a key/value pair) and serve as predicates
 * or projections over groups, pairs and document properties. Static classes hold dynamic call-site
 * fields.
 */
namespace SlideTools
{
    using Microsoft.Office.Core;
    using Microsoft.Office.Interop.PowerPoint;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Runtime.CompilerServices;

    internal partial class AnimationForm : App.Common.TitleBarForm, Editing.IItemEditor
    {
        /// <summary>动画配置类</summary>
        internal class ShapeGroup
        {
            public string Label = "";// 动画名称
            public Shape FirstShape;// 动画开始的占位图形
            public Shape SecondShape;// 动画结束的占位图形
            /// <summary>
            /// FirstCoordinate reads Offsets[0] and OffsetLookup reads Offsets[index], so this list
            /// must hold enough entries for those reads or they throw ArgumentOutOfRangeException.
            /// </summary>
            public List<float> Offsets = new List<float>();// 关联图形的百分比位置（1-n内的值对应Ids）
            public int Order;// 动画顺序
            public List<Shape> Shapes = new List<Shape>();// 关联图形
            public string Tag = "";// 占位图形的排序，不可见图形的间距距离和顺序
        }

        /// <summary>图形原始位置信息</summary>
        public class ShapeBounds
        {
            public Shape Source;
            /// <summary>
            /// The empty Rectangle converts implicitly to RectangleF, and the constructor always
            /// overwrites it.
            /// </summary>
            public RectangleF Bounds = Rectangle.Empty;
            public float Rotation;
            /// <summary>
            /// Copies Left, Top, Width, Height and Rotation once, at construction. Later moves or
            /// rotations of the shape leave this record unchanged.
            /// </summary>
            public ShapeBounds(Shape a)
            {
                Source = a;
                Bounds = new RectangleF(a.Left, a.Top, a.Width, a.Height);
                Rotation = a.Rotation;
            }
        }

        /// <summary>
        /// Returns the slide's SlideIndex, its 1-based position in the presentation.
        /// </summary>
        private static int SlideIndexOf(Slide a)
        {
            return a.SlideIndex;
        }

        /// <summary>
        /// Also returns SlideIndex, the same value as SlideIndexOf.
        /// </summary>
        private static int SlideNumberOf(Slide a)
        {
            return a.SlideIndex;
        }

        /// <summary>
        /// Throws if the group's Offsets list is empty.
        /// </summary>
        private static float FirstCoordinate(ShapeGroup a)
        {
            return a.Offsets[0];
        }

        private static ShapeGroup PassThrough(ShapeGroup a)
        {
            return a;
        }

        /// <summary>
        /// Returns the pair's float value. GetEntryWeight does the same.
        /// </summary>
        private static float GetEntryValue(KeyValuePair<ShapeGroup, float> a)
        {
            return a.Value;
        }

        private static ShapeGroup GetEntryKey(KeyValuePair<ShapeGroup, float> a)
        {
            return a.Key;
        }

        private static float GetEntryWeight(KeyValuePair<ShapeGroup, float> a)
        {
            return a.Value;
        }

        /// <summary>
        /// Returns the float key of a position-to-rectangle pair.
        /// </summary>
        private static float GetKeyPosition(KeyValuePair<float, RectangleF> a)
        {
            return a.Key;
        }

        private sealed class ShapeFinder
        {
            public Shape Target;

            /// <summary>
            /// Casting both sides to object forces reference equality, so an item matches only when
            /// its SourceShape is the very same object instance as Target.
            /// </summary>
            public bool MatchesShape(App.ItemPanels.ItemPanel.ShapeItem ii)
            {
                return (object)ii.SourceShape == (object)this.Target;
            }
        }

        private sealed class OffsetLookup
        {
            public int index;

            /// <summary>
            /// Reads the offset at the captured index for each group passed in, e.g. index 2 gives
            /// p.Offsets[2].
            /// </summary>
            public float GetOffset(ShapeGroup p)
            {
                return p.Offsets[this.index];
            }
        }

        private sealed class NameValuePairMatcher
        {
            public KeyValuePair<string, string> Pair;

            /// <summary>
            /// Compares only the property name with Pair.Key, using case-sensitive ordinal string
            /// equality. Pair.Value is ignored. MatchesPropertyKey applies the same test.
            /// </summary>
            public bool MatchesPropertyName(DocumentProperty ll)
            {
                return ll.Name == this.Pair.Key;
            }

            public bool MatchesPropertyKey(DocumentProperty ll)
            {
                return ll.Name == this.Pair.Key;
            }
        }

        private sealed class NameValueEntryMatcher
        {
            public KeyValuePair<string, string> Pair;

            /// <summary>
            /// Same name-only test as NameValuePairMatcher. HasNamedProperty is identical.
            /// </summary>
            public bool IsNamedProperty(DocumentProperty ll)
            {
                return ll.Name == this.Pair.Key;
            }

            public bool HasNamedProperty(DocumentProperty ll)
            {
                return ll.Name == this.Pair.Key;
            }
        }

        private static class PresentationCallSites
        {
            /// <summary>
            /// Static dynamic call site that yields a Presentation from an object. It is null until
            /// assigned.
            /// </summary>
            public static CallSite<Func<CallSite, object, Presentation>> PresentationSite;
        }

        private static class CallSiteCache
        {
            /// <summary>
            /// Shared static call sites, typed by their delegate signatures, for dynamic
            /// conversions, property get and set, and unary and binary operations. Each field is
            /// null until assigned.
            /// </summary>
            public static CallSite<Func<CallSite, object, DocumentProperties>> DocumentPropertiesSite;
            public static CallSite<Func<CallSite, object, string>> PropertyNameSite;
            public static CallSite<Func<CallSite, string, object, object>> SetPropertySite;
            public static CallSite<Func<CallSite, object, string, object>> GetItemSite;
            public static CallSite<Func<CallSite, string, object, object>> SetItemSite;
            public static CallSite<Func<CallSite, object, object>> ToObjectSite;
            public static CallSite<Func<CallSite, object, DocumentProperties>> DocumentPropertiesCastSite;
            public static CallSite<Func<CallSite, object, string>> NameCastSite;
            public static CallSite<Func<CallSite, string, object, object>> SetValueSite;
            public static CallSite<Func<CallSite, object, string, object>> GetValueSite;
            public static CallSite<Func<CallSite, string, object, object>> AssignSite;
            public static CallSite<Func<CallSite, object, bool>> ToBoolSite;
            public static CallSite<Func<CallSite, object, object, object>> BinaryOperationSite;
            public static CallSite<Func<CallSite, object, object>> UnaryOperationSite;
        }
    }
}
