/*
 * Holds the types nested in SlideAnimator: three enums that classify shapes, scenes and animation
 * effects; several ShapeEntry subclasses that override Equals to compare their fields; plain
 * holders for follow, effect, preset, export and size settings; and small matcher classes. Each
 * matcher keeps one or two captured values in public fields and exposes predicate methods that
 * compare a candidate against them, so the fields must be set before a method is passed to a
 * search. ResizeWorkItem is the one type that does real work. It processes an image file, stores
 * the resulting path on its owning SlideAnimator, and then posts a callback to a
 * SynchronizationContext.
 */
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.Collections.Generic;
using System.Threading;
namespace SlideAnimation
{
    internal partial class SlideAnimator
    {
        /// <summary>
        /// Classifies a shape by its role on a slide. AnimationEntry uses Shape_Other as its
        /// default, and AnimationLookup.MatchesShapeType compares against these values.
        /// </summary>
        public enum ShapeKind
        {
            Shape_BakcGround,
            Shape_Title,
            Shape_SubTitle,
            Shape_Text,
            Shape_Pictire,
            Shape_Line,
            Shape_Other
        }
        /// <summary>
        /// Scene categories; the member names are kept exactly as declared.
        /// </summary>
        public enum SceneKind
        {
            SceneTitleText,
            SceneContenText,
            SceneTextNumber,
            SceneComplexNumber,
            ScenePicShape,
            SceneTurntable,
            SceneSimpleShape,
            SceneIDNumbers,
            SceneSmartSiglText,
            SceneSmartGroupText,
            SceneSmartShapePic,
            SceneSmartGroupPic,
            SceneSmartSlidePic,
            SceneCutting,
            SceneFillRange,
        }
        /// <summary>
        /// Effect and option values used as AnimationPreset.EffectType. The members are in
        /// declaration order without explicit values, so None is 0 and each later member is one
        /// higher. Inserting a member in the middle changes the numeric value of every member after
        /// it, which matters anywhere these values are stored or compared as integers.
        /// </summary>
        public enum AnimationDirection
        {
            None,
            LineFollow,
            StepFollow,
            StepPointFollow,
            StepConten1Follow,
            StepConten2Follow,
            Direction_Incrase,
            Direction_Decrase,
            TriggerOntrigger,
            TriggerOnTime,
            TriggerOnOrder,
            TriggerOnOrderDes,
            MulPairsPK,
            MulPairsPKSp,
            MulPairsPKLastSp,
            HotRipple,
            WaterRipple,
            SizeShow,
            FrameShow,
            ColorShow,
            ScaleColorShow,
            NoneLine,
            WithLine1,
            WithLine2,
            PathCure,
            PathLine,
            StepByPair,
            StepByStep,
            Directin_H,
            Directin_V,
            Directin_H1,
            Directin_V1,
            Direction_In,
            Direction_Out,
            PointStart,
            PointCustom,
            PointLineStart,
            PointLineEnd,
            PointCureStart,
            PointCureEnd,
            FlashSimplex,
            FlashScale,
            FlashScaleLite,
            FlashScaleLiteHide,
            FlashScaleLiteBig,
            FlashScaleLiteBigHide,
            FlashScaleMove2,
            FlashScaleMove3,
            FlashWipeLeft,
            FlashWipeRight,
            FlashMShakeUD,
            FlashMShakeLR,
            FlashMShakeRand,
            FlashMShakeLongUD,
            FlashMShakeLongLR,
            FlashMShakeScale,
            FlashMFadeScale,
            FlashKeyWord,
            FlashSplitWord,
            FlashSplitChar,
            FlashSplitWordInScren,
            FlashSplitCharInScren,
            FlashBlackWhiteScren,
            FlashShapeBig,
            FlashShapeSmall,
            FlashPicScale,
            FlashPicSmall,
            FlashRand,
            FlashScalePage,
            FlashScaleShadow,
            FlashScaleRotateShadow,
            FlashFloatDown,
            FlashFlaotUp,
            FlashBreakShake,
            FlashPicCircleRotate1,
            FlashPicCircleRotate2,
            FlashPicCircleRotate3,
            FlashPathRand,
            FlashPathHRand,
            FlashPathVRand,
            FlashMoveOut,
            FlashMoveIn,
            FlashMoved,
            FlashCharScaleFade,
            FlashPicThreeCircle,
            FlashPicTextFrame,
            FlashPicApear,
            FlashPicEffect,
            FlashPicBlock,
            FlashPicCut,
            Direction_FromCenter,
            Direction_FromSelf
        }
        public partial class SlideContext
        {
            internal sealed partial class AllItemsMatcher
            {
                /// <summary>
                /// The entry to look for. It must be assigned before Matches is used, because
                /// Matches passes it straight to ContainsNode on each candidate.
                /// </summary>
                public SlideAnimator.ShapeEntry param;

                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                public bool Matches(SlideAnimator.ShapeEntry pp)
                {
                    // A candidate matches when its own ContainsNode reports that it holds param.
                    // The test runs from the candidate's side, not from param's side.
                    return pp.ContainsNode(param);
                }
            }
        }
        public class ChartShape : ShapeEntry
        {
            /// <summary>
            /// Together with the three fields below, this makes up the identity compared in Equals.
            /// </summary>
            public uint ShapeId2;
            public uint ParagraphIndex;
            public bool IsFirstEnabled;
            public bool IsLastEnabled;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ChartShape()
            {
                IsFirstEnabled = true;
                IsLastEnabled = true;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ChartShape(uint a, int b = -1, bool c = true, bool d = true)
            {
                // These defaults are overwritten by c and d a few lines below, so the parameters
                // decide the final values.
                IsFirstEnabled = true;
                IsLastEnabled = true;
                ShapeId2 = a;
                if (b == -1)
                {
                    ParagraphIndex = ShapeId2;
                }
                else
                {
                    ParagraphIndex = (uint) (b);
                }
                IsFirstEnabled = c;
                IsLastEnabled = d;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override bool Equals(object a)
            {
                // The as-cast means that a null argument, or an object of another ShapeEntry
                // subclass such as GridPosition, compares unequal instead of throwing.
                ChartShape other = a as ChartShape;
                if (other == null)
                {
                    return false;
                }
                // All four fields must match. Two chart entries for the same shape that differ
                // only in their first or last flag are not equal.
                return ShapeId2.Equals(other.ShapeId2) && ParagraphIndex.Equals(other.ParagraphIndex) && IsFirstEnabled.Equals(other.IsFirstEnabled) && IsLastEnabled.Equals(other.IsLastEnabled);
            }
        }
        public class GroupedShape : ShapeEntry
        {
            /// <summary>
            /// Index and IsValid together form the identity compared in Equals.
            /// </summary>
            public int Index;
            public bool IsValid;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public GroupedShape()
            {
                IsValid = true;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public GroupedShape(int a, bool b)
            {
                // The true default is replaced by b right after, so with this constructor IsValid
                // always equals the argument.
                IsValid = true;
                Index = a;
                IsValid = b;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override bool Equals(object a)
            {
                GroupedShape other = a as GroupedShape;
                if (other == null)
                {
                    return false;
                }
                // Both the index and the validity flag must match; for example, (3, true) and (3,
                // false) are different entries.
                return Index.Equals(other.Index) && IsValid.Equals(other.IsValid);
            }
        }
        public class GridPosition : ShapeEntry
        {
            /// <summary>
            /// With the parameterless constructor, Row and Column both stay 0, so such an entry
            /// equals new GridPosition(0, 0).
            /// </summary>
            public int Row;
            public int Column;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public GridPosition()
            {
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public GridPosition(int a, int b)
            {
                Row = a;
                Column = b;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override bool Equals(object a)
            {
                GridPosition other = a as GridPosition;
                if (other == null)
                {
                    return false;
                }
                // Equal only when both coordinates match, so (1, 2) and (2, 1) are different
                // positions.
                return Row.Equals(other.Row) && Column.Equals(other.Column);
            }
        }
        public class ShapeNode : ShapeEntry
        {
            /// <summary>
            /// Starts as an empty string, not null; the constructor sets it.
            /// </summary>
            public string Label;
            /// <summary>
            /// The PowerPoint shape this node describes. LineShapeFilter compares candidate shapes
            /// against it.
            /// </summary>
            public Microsoft.Office.Interop.PowerPoint.Shape TargetShape;
            public SyvoMex.HelperTool.TimeLineLTDiretion Direction;
            public SyvoMex.HelperTool.TimeLineLTalign Alignment;
            public SyvoMex.HelperTool.TimeLineLTPos Position;
            public bool IsEnabled2;
            public float StartOffset;
            public float EndOffset;
            public int SpeedFactor;
            public int StepCount;
            public int Opacity;
            public int Delay;
            public bool IsReversed;
            public int Order;
            public bool AutoResize;
            public int ExtraLength;
            public int GroupIndex;
            /// <summary>
            /// Not set by the constructor, so it is null until assigned.
            /// </summary>
            public FollowOptions Follow;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ShapeNode(Microsoft.Office.Interop.PowerPoint.Shape a)
            {
                // Defaults for a new node: centred position, enabled, speed and step count of 1,
                // opacity 99, auto-resize on. A Delay of -1 is the starting value, distinct from a zero
                // delay.
                Label = "";
                Position = SyvoMex.HelperTool.TimeLineLTPos.Center;
                IsEnabled2 = true;
                SpeedFactor = 1;
                StepCount = 1;
                Opacity = 99;
                Delay = -1;
                AutoResize = true;
                TargetShape = a;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override bool Equals(object a)
            {
                ShapeNode other = a as ShapeNode;
                if (other == null)
                {
                    return false;
                }
                // Equality compares only the timing and layout settings. Label, TargetShape,
                // StepCount, Opacity, Order, AutoResize, ExtraLength, GroupIndex and Follow are ignored,
                // so two nodes for different shapes can compare equal. StartOffset and EndOffset
                // are compared exactly as floats.
                return Direction.Equals(other.Direction) && Alignment.Equals(other.Alignment) && Position.Equals(other.Position) && IsEnabled2.Equals(other.IsEnabled2) && StartOffset.Equals(other.StartOffset) && EndOffset.Equals(other.EndOffset) && SpeedFactor.Equals(other.SpeedFactor) && Delay.Equals(other.Delay) && IsReversed.Equals(other.IsReversed);
            }
        }
        /// <summary>
        /// Follow settings attached to a ShapeNode through its Follow field.
        /// </summary>
        public class FollowOptions
        {
            public SyvoMex.HelperTool.FollowType FollowKind;
            public string Text;
            public int FollowIndex;
            public string Caption;
            public int Duration;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public FollowOptions()
            {
                // Defaults to Content with empty text and caption; FollowIndex and Duration start
                // at 0.
                FollowKind = SyvoMex.HelperTool.FollowType.Content;
                Text = "";
                Caption = "";
            }
        }
        public class EffectHolder
        {
            /// <summary>
            /// Null until assigned; the parameterless constructor leaves it unset.
            /// </summary>
            public EffectModels.PictureShapeInfo Effect;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public EffectHolder()
            {
            }
        }
        /// <summary>
        /// Pairs an emphasis source with the shapes it applies to.
        /// </summary>
        public class ShapeGroup
        {
            public SlideModels.EmphasisInfo Source;
            public List<Microsoft.Office.Interop.PowerPoint.Shape> Shapes;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ShapeGroup()
            {
                // The list starts empty rather than null, so callers can add shapes without
                // checking first.
                Shapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            }
        }
        public class AnimationPreset
        {
            public string Name;
            public string Description;
            /// <summary>
            /// Not set by the constructor, so both this and EffectType keep their enum default of 0
            /// until assigned.
            /// </summary>
            public SlideAnimator.AnimationSolution Category;
            public SlideAnimator.AnimationDirection EffectType;
            public string Tag;
            public string Notes;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public AnimationPreset(string a)
            {
                // Every string field starts empty. Name is then overwritten by the argument, so
                // passing null leaves Name null while the other three stay empty.
                Name = "";
                Description = "";
                Tag = "";
                Notes = "";
                Name = a;
            }
        }
        public class AnimationEntry
        {
            public SlideAnimator.ShapeKind ShapeType;
            public SlideAnimator.AnimationSequence RuleKind;
            /// <summary>
            /// AnimationLookup.MatchesTypeCode compares this integer against an AnimationSolution
            /// value cast to int.
            /// </summary>
            public int TypeCode;
            public int Weight;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public AnimationEntry()
            {
                // Shape_Other is the starting type. RuleKind, TypeCode and Weight keep their
                // defaults of 0.
                ShapeType = SlideAnimator.ShapeKind.Shape_Other;
            }
        }
        public class ExportSettings
        {
            public bool Enabled;
            public int Quality;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ExportSettings()
            {
                // Quality starts at 2 and Enabled starts false.
                Quality = 2;
            }
        }
        public class Dimensions
        {
            /// <summary>
            /// Both dimensions start at 0; the constructor sets nothing.
            /// </summary>
            public int Width;
            public int Height;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public Dimensions()
            {
            }
        }
        private sealed class ChildMatcher
        {
            /// <summary>
            /// Must be assigned before MatchesChild is used, since its Alias is read on every call.
            /// </summary>
            public SlideAnimator.ShapeEntry childParm;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ChildMatcher()
            {
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool MatchesChild(SlideAnimator.ShapeEntry pp)
            {
                // A candidate matches when its Alias equals the captured entry's Alias under that
                // type's == operator. No other field is compared.
                return pp.Alias == childParm.Alias;
            }
        }
        private sealed class BehaviorMatcher
        {
            /// <summary>
            /// Must be set before either predicate runs, because both read
            /// behavior.PropertyEffect.Property.
            /// </summary>
            public AnimationBehavior behavior;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public BehaviorMatcher()
            {
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsSameProperty(KeyValuePair<MsoAnimProperty, string> pp)
            {
                return pp.Key == behavior.PropertyEffect.Property;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsSameEffectProperty(KeyValuePair<MsoAnimProperty, string> pp)
            {
                return pp.Key == behavior.PropertyEffect.Property;
            }
        }
        private sealed class SlideNumberMatcher
        {
            /// <summary>
            /// The slide whose tag is read on every call, so it must be set first.
            /// </summary>
            public Slide slide;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public SlideNumberMatcher()
            {
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool MatchesSlideNumber(int t)
            {
                return t.ToString() == PowerPointTools2.PowerPointHelpers.GetSlideTagValue(slide, Resources3.StringTable.GetString2(75528));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool MatchesSlideNumberAlt(int t)
            {
                return t.ToString() == PowerPointTools2.PowerPointHelpers.GetSlideTagValue(slide, Resources3.StringTable.GetString2(75528));
            }
        }
        private sealed class GradientStopState
        {
            /// <summary>
            /// Carried alongside the stop data; MatchesStopIndex does not use it.
            /// </summary>
            public SlideAnimator.SlideNumberMatcher SlideMatcher;
            /// <summary>
            /// MatchesStopIndex reads element 1, so the list needs at least two entries when the
            /// predicate runs.
            /// </summary>
            public List<float> stopData;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public GradientStopState()
            {
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool MatchesStopIndex(int t)
            {
                // The float is truncated toward zero before comparing; for example, a stored 2.9
                // matches t = 2 and not t = 3.
                return t == (int)stopData[1];
            }
        }
        private sealed class SlideHolder
        {
            /// <summary>
            /// The slide whose tag is compared; it must be assigned before MatchesSlideNumber runs.
            /// </summary>
            public Slide slide;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public SlideHolder()
            {
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool MatchesSlideNumber(int t)
            {
                // Matches only when the decimal text of t is exactly the tag value read from the
                // slide.
                return t.ToString() == PowerPointTools2.PowerPointHelpers.GetSlideTagValue(slide, Resources3.StringTable.GetString2(75528));
            }
        }
        private sealed class SlideNumberChecker
        {
            /// <summary>
            /// Assigned before either method runs; both read the same tag from this slide.
            /// </summary>
            public Slide slide;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public SlideNumberChecker()
            {
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool MatchesSlide(int t)
            {
                return t.ToString() == PowerPointTools2.PowerPointHelpers.GetSlideTagValue(slide, Resources3.StringTable.GetString2(75528));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool MatchesSlideAlt(int t)
            {
                return t.ToString() == PowerPointTools2.PowerPointHelpers.GetSlideTagValue(slide, Resources3.StringTable.GetString2(75528));
            }
        }
        private sealed class LineShapeFilter
        {
            /// <summary>
            /// The node whose TargetShape each candidate shape is compared against.
            /// </summary>
            public SlideAnimator.ShapeNode lineShape;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public LineShapeFilter()
            {
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool MatchesLineShape(Microsoft.Office.Interop.PowerPoint.Shape s)
            {
                return ShapeArrangement.ShapeArranger.GetInstance().IsSameShape(lineShape.TargetShape, s, false);
            }
        }
        private sealed class NewShapeFilter
        {
            /// <summary>
            /// The reference shape, with Owner supplying the comparison; both fields must be set
            /// before MatchesNewShape runs.
            /// </summary>
            public Microsoft.Office.Interop.PowerPoint.Shape newShape;
            public SlideAnimator Owner;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public NewShapeFilter()
            {
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool MatchesNewShape(Microsoft.Office.Interop.PowerPoint.Shape o)
            {
                return Owner.HaveMatchingTags(o, newShape);
            }
        }
        private sealed class AnimationLookup
        {
            /// <summary>
            /// Read only by MatchesTypeCode, and spType only by MatchesShapeType, so each field
            /// needs to be set only for the predicate that uses it.
            /// </summary>
            public SlideAnimator.AnimationEntry data;
            public SlideAnimator.ShapeKind spType;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public AnimationLookup()
            {
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool MatchesShapeType(SlideAnimator.AnimationEntry dd)
            {
                return dd.ShapeType == spType;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool MatchesTypeCode(SlideAnimator.AnimationSolution t)
            {
                return (int)t == data.TypeCode;
            }
        }
        private sealed class ColorMatch
        {
            /// <summary>
            /// The reference colour; both predicates compare candidates against it.
            /// </summary>
            public System.Drawing.Color Color;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ColorMatch()
            {
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool MatchesColor(System.Drawing.Color cc)
            {
                return Conversion.ColorMatcher.IsWithinTolerance(cc, Color, 0);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool MatchesColorAlt(System.Drawing.Color cc)
            {
                return Conversion.ColorMatcher.IsWithinTolerance(cc, Color, 0);
            }
        }
        private sealed class TempFileHolder
        {
            /// <summary>
            /// The image path read by ResizeWorkItem, and Owner is the animator that receives the
            /// result. Both are shared through one instance.
            /// </summary>
            public string tempFile;
            public SlideAnimator Owner;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public TempFileHolder()
            {
            }
        }
        private sealed class ResizeWorkItem
        {
            public SlideAnimator.TempFileHolder TempHolder;
            /// <summary>
            /// Target size for the processed image; it is truncated to whole units when used.
            /// </summary>
            public System.Drawing.SizeF tarSizeF;
            /// <summary>
            /// Context that receives the follow-up callback, so it must not be null when
            /// RenderThumbnail runs.
            /// </summary>
            public SynchronizationContext context;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ResizeWorkItem()
            {
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void RenderThumbnail()
            {
                // SizeF.ToSize truncates each dimension; for example, 120.7 by 80.4 becomes 120 by
                // 80. The owner's delaySeconds is passed as the second argument.
                TempHolder.Owner.replacementPicturePath = ImageProcessing.ImageEffects.ProcessImageOnline(TempHolder.tempFile, TempHolder.Owner.delaySeconds, tarSizeF.ToSize());
                // The current tick count is captured after processing finishes and passed as the
                // callback's state argument.
                long ticks = DateTime.Now.Ticks;
                // Post queues ReplaceShapePicture on the context without waiting for it, so this
                // method returns before the picture is replaced.
                context.Post(new SendOrPostCallback(TempHolder.Owner.ReplaceShapePicture), ticks);
            }
        }
    }
}
