// Stand-in for PowerPoint itself (the host, which does not run here): a slide's animation timeline, in memory.
// It keeps the effects that the add-in adds, moves and deletes, in order, each with its behaviours and a property
// behaviour's points, in order; it plays nothing. A new effect brings one behaviour, as PowerPoint's presets do (a
// motion-path preset its motion, any other a set of the shape's visibility), and its timing starts as PowerPoint's
// (half a second, once, no restart); a new behaviour's timing starts with its effect's duration. The sequence's
// conversions (build level, text unit, after-effect, background) change the effect in place, and its effect
// information reports them. Timing, effect parameters and the behaviours' other settings keep what the add-in sets
// (see OfficeObject.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace PowerPointStandIn
{
    public class TimeLineModel : OfficeObject
    {
        internal readonly SequenceModel Main;
        internal readonly List<SequenceModel> Interactive = new List<SequenceModel>();

        public TimeLineModel(SlideModel slide)
        {
            Main = new SequenceModel(this);
            Create<Sequence>(Main);
            InteractiveSequences = Create<Sequences>(new SequenceList(this));
            Slide = slide;
        }

        internal SlideModel Slide { get; private set; }

        public Sequence MainSequence
        {
            get { return (Sequence)Main.Self; }
        }

        public Sequences InteractiveSequences { get; private set; }

        internal IEnumerable<SequenceModel> All
        {
            get { return new[] { Main }.Concat(Interactive); }
        }

        /// <summary>Removes the effects of a shape that is deleted from the slide.</summary>
        internal void Forget(ShapeModel shape)
        {
            foreach (SequenceModel sequence in All)
                sequence.Effects.RemoveAll(e => e.Target == shape || (e.Target != null && e.Target.IsInside(shape)));
        }
    }

    public class SequenceList : OfficeObject
    {
        readonly TimeLineModel timeLine;

        public SequenceList(TimeLineModel timeLine)
        {
            this.timeLine = timeLine;
        }

        public int Count
        {
            get { return timeLine.Interactive.Count; }
        }

        public Sequence get_Item(int Index)
        {
            return (Sequence)timeLine.Interactive[Index - 1].Self;
        }

        public Sequence Add(int Index)
        {
            var sequence = new SequenceModel(timeLine);
            Create<Sequence>(sequence);
            timeLine.Interactive.Insert(Index < 1 || Index > timeLine.Interactive.Count ? timeLine.Interactive.Count : Index - 1, sequence);
            return (Sequence)sequence.Self;
        }

        public IEnumerator GetEnumerator()
        {
            return timeLine.Interactive.Select(s => s.Self).ToList().GetEnumerator();
        }
    }

    public class SequenceModel : OfficeObject
    {
        internal readonly TimeLineModel TimeLine;
        internal readonly List<EffectModel> Effects = new List<EffectModel>();

        public SequenceModel(TimeLineModel timeLine)
        {
            TimeLine = timeLine;
        }

        public int Count
        {
            get { return Effects.Count; }
        }

        public Effect get_Item(int Index)
        {
            return (Effect)Effects[Index - 1].Self;
        }

        public IEnumerator GetEnumerator()
        {
            return Effects.Select(e => e.Self).ToList().GetEnumerator();
        }

        public object Parent
        {
            get { return TimeLine.Self; }
        }

        public Effect AddEffect(Shape Shape, MsoAnimEffect effectId, MsoAnimateByLevel Level, MsoAnimTriggerType trigger, int Index)
        {
            var effect = new EffectModel(this, Shape, effectId);
            Create<Effect>(effect);
            ((Effect)effect.Self).Timing.TriggerType = trigger;
            effect.Information.Set("BuildByLevelEffect", Level);
            // It brings the behaviour its preset starts with: a motion-path preset its motion, any other showing the shape.
            bool path = effectId >= MsoAnimEffect.msoAnimEffectPathCircle && effectId <= MsoAnimEffect.msoAnimEffectPathRight;
            AnimationBehavior first = effect.Behaviors.Add(path ? MsoAnimType.msoAnimTypeMotion : MsoAnimType.msoAnimTypeSet, -1);
            if (!path)
                first.SetEffect.Property = MsoAnimProperty.msoAnimVisibility;
            Insert(effect, Index);
            return (Effect)effect.Self;
        }

        public Effect AddTriggerEffect(Shape pShape, MsoAnimEffect effectId, MsoAnimTriggerType trigger, Shape pTriggerShape, string bookmark, MsoAnimateByLevel Level)
        {
            Effect effect = AddEffect(pShape, effectId, Level, trigger, -1);
            effect.Timing.TriggerShape = pTriggerShape;
            return effect;
        }

        public Effect Clone(Effect Effect, int Index)
        {
            EffectModel copy = ModelOf<EffectModel>(Effect).CopyTo(this, Effect.Shape);
            Effects.Remove(copy);
            Insert(copy, Index);
            return (Effect)copy.Self;
        }

        public Effect FindFirstAnimationFor(Shape Shape)
        {
            EffectModel found = Effects.FirstOrDefault(e => e.Target == ModelOf<ShapeModel>(Shape));
            return found == null ? null : (Effect)found.Self;
        }

        // The conversions change the effect in place here; it keeps its place in the sequence, and its effect
        // information reports the new setting.
        public Effect ConvertToAfterEffect(Effect Effect, MsoAnimAfterEffect After, int DimColor)
        {
            ModelOf<EffectModel>(Effect).Information.Set("AfterEffect", After);
            if (After == MsoAnimAfterEffect.msoAnimAfterEffectDim)
                Effect.EffectInformation.Dim.RGB = DimColor;
            return Effect;
        }

        public Effect ConvertToAnimateBackground(Effect Effect, MsoTriState AnimateBackground)
        {
            ModelOf<EffectModel>(Effect).Information.Set("AnimateBackground", AnimateBackground);
            return Effect;
        }

        public Effect ConvertToBuildLevel(Effect Effect, MsoAnimateByLevel Level)
        {
            ModelOf<EffectModel>(Effect).Information.Set("BuildByLevelEffect", Level);
            return Effect;
        }

        public Effect ConvertToTextUnitEffect(Effect Effect, MsoAnimTextUnitEffect unitEffect)
        {
            ModelOf<EffectModel>(Effect).Information.Set("TextUnitEffect", unitEffect);
            return Effect;
        }

        /// <summary>Puts an effect at a 1-based index; -1 (or past the end) appends it.</summary>
        internal void Insert(EffectModel effect, int index)
        {
            Effects.Insert(index < 1 || index > Effects.Count ? Effects.Count : index - 1, effect);
        }
    }

    public class EffectModel : OfficeObject
    {
        readonly SequenceModel sequence;

        public EffectModel(SequenceModel sequence, Shape shape, MsoAnimEffect effectType)
        {
            this.sequence = sequence;
            Shape = shape;
            Set("EffectType", effectType);
            Set("Timing", NewChild<Timing>("Duration", 0.5f, "RepeatCount", 1, "Restart", MsoAnimEffectRestart.msoAnimEffectRestartNever));
            Set("EffectInformation", NewChild<EffectInformation>());
            Behaviors = Create<AnimationBehaviors>(new BehaviorList(this));
        }

        /// <summary>A plain child object (timing, effect information) that starts with the given values (name, value...).</summary>
        internal static object NewChild<T>(params object[] values) where T : class
        {
            var child = new OfficeObject();
            Create<T>(child);
            for (int i = 0; i < values.Length; i += 2)
                child.Set((string)values[i], values[i + 1]);
            return child.Self;
        }

        /// <summary>The effect information, which the add-in reads and the sequence's conversions set.</summary>
        internal OfficeObject Information
        {
            get
            {
                object information;
                TryGet("EffectInformation", out information);
                return ModelOf<OfficeObject>(information);
            }
        }

        internal float Duration
        {
            get
            {
                object timing;
                TryGet("Timing", out timing);
                return ((Timing)timing).Duration;
            }
        }

        internal ShapeModel Target
        {
            get { return Shape == null ? null : ModelOf<ShapeModel>(Shape); }
        }

        public Shape Shape { get; set; }

        public object Parent
        {
            get { return sequence.Self; }
        }

        public int Index
        {
            get { return sequence.Effects.IndexOf(this) + 1; }
        }

        public AnimationBehaviors Behaviors { get; private set; }

        public void Delete()
        {
            sequence.Effects.Remove(this);
        }

        /// <summary>Moves the effect to a 1-based place of its sequence; a place outside it is refused, and nothing moves.</summary>
        public void MoveTo(int toPos)
        {
            if (toPos < 1 || toPos > sequence.Effects.Count)
                throw new ArgumentOutOfRangeException("toPos");
            sequence.Effects.Remove(this);
            sequence.Effects.Insert(toPos - 1, this);
        }

        public void MoveAfter(Effect Effect)
        {
            MoveBeside(Effect, 1);
        }

        public void MoveBefore(Effect Effect)
        {
            MoveBeside(Effect, 0);
        }

        /// <summary>
        /// Moves the effect just before (0) or after (1) another effect of its sequence; beside itself it stays, and an
        /// effect of another sequence is refused.
        /// </summary>
        void MoveBeside(Effect Effect, int after)
        {
            EffectModel other = ModelOf<EffectModel>(Effect);
            if (other == this)
                return;
            if (other.sequence != sequence)
                throw new ArgumentException("The effect is not in this sequence.", "Effect");
            sequence.Effects.Remove(this);
            sequence.Effects.Insert(sequence.Effects.IndexOf(other) + after, this);
        }

        /// <summary>A copy of this effect, with its settings and behaviors, for a shape, at the end of a sequence.</summary>
        internal EffectModel CopyTo(SequenceModel target, Shape shape)
        {
            var copy = new EffectModel(target, shape, 0);
            Create<Effect>(copy);
            copy.CopyValuesFrom(this);
            ModelOf<BehaviorList>(copy.Behaviors).CopyFrom(ModelOf<BehaviorList>(Behaviors));
            target.Effects.Add(copy);
            return copy;
        }
    }

    public class BehaviorList : OfficeObject
    {
        readonly EffectModel effect;
        internal readonly List<BehaviorModel> Items = new List<BehaviorModel>();

        public BehaviorList(EffectModel effect)
        {
            this.effect = effect;
        }

        public object Parent
        {
            get { return effect.Self; }
        }

        public int Count
        {
            get { return Items.Count; }
        }

        public AnimationBehavior get_Item(int Index)
        {
            return (AnimationBehavior)Items[Index - 1].Self;
        }

        public AnimationBehavior Add(MsoAnimType Type, int Index)
        {
            var behavior = new BehaviorModel(this, effect.Duration);
            Create<AnimationBehavior>(behavior);
            behavior.Set("Type", Type);
            Items.Insert(Index < 1 || Index > Items.Count ? Items.Count : Index - 1, behavior);
            return (AnimationBehavior)behavior.Self;
        }

        public IEnumerator GetEnumerator()
        {
            return Items.Select(b => b.Self).ToList().GetEnumerator();
        }

        internal void CopyFrom(BehaviorList other)
        {
            foreach (BehaviorModel behavior in other.Items)
            {
                var copy = new BehaviorModel(this, 0);
                Create<AnimationBehavior>(copy);
                copy.CopyFrom(behavior);
                Items.Add(copy);
            }
        }
    }

    /// <summary>A behaviour of an effect: its timing and type-specific settings, and a property behaviour's points.</summary>
    public class BehaviorModel : OfficeObject
    {
        readonly BehaviorList list;

        public BehaviorModel(BehaviorList list, float duration)
        {
            this.list = list;
            Set("Timing", EffectModel.NewChild<Timing>("Duration", duration, "RepeatCount", 1));
            PropertyEffect = Create<PropertyEffect>(new PropertyEffectModel());
        }

        public object Parent
        {
            get { return list.Self; }
        }

        public PropertyEffect PropertyEffect { get; private set; }

        public void Delete()
        {
            list.Items.Remove(this);
        }

        internal void CopyFrom(BehaviorModel other)
        {
            CopyValuesFrom(other);
            ModelOf<PropertyEffectModel>(PropertyEffect).CopyFrom(ModelOf<PropertyEffectModel>(other.PropertyEffect));
        }
    }

    public class PropertyEffectModel : OfficeObject
    {
        public PropertyEffectModel()
        {
            Points = Create<AnimationPoints>(new PointList());
        }

        public AnimationPoints Points { get; private set; }

        internal void CopyFrom(PropertyEffectModel other)
        {
            CopyValuesFrom(other);
            ModelOf<PointList>(Points).CopyFrom(ModelOf<PointList>(other.Points));
        }
    }

    /// <summary>The points of a property behaviour, in order; each keeps its time, value and formula.</summary>
    public class PointList : OfficeObject
    {
        internal readonly List<PointModel> Items = new List<PointModel>();

        public int Count
        {
            get { return Items.Count; }
        }

        public AnimationPoint get_Item(int Index)
        {
            return (AnimationPoint)Items[Index - 1].Self;
        }

        /// <summary>Adds a point at a 1-based index; -1 (or past the end) appends it.</summary>
        public AnimationPoint Add(int Index)
        {
            var point = new PointModel(this);
            Create<AnimationPoint>(point);
            Items.Insert(Index < 1 || Index > Items.Count ? Items.Count : Index - 1, point);
            return (AnimationPoint)point.Self;
        }

        public IEnumerator GetEnumerator()
        {
            return Items.Select(p => p.Self).ToList().GetEnumerator();
        }

        internal void CopyFrom(PointList other)
        {
            CopyValuesFrom(other);
            foreach (PointModel point in other.Items)
                ModelOf<PointModel>(Add(-1)).CopyValuesFrom(point);
        }
    }

    public class PointModel : OfficeObject
    {
        readonly PointList list;

        public PointModel(PointList list)
        {
            this.list = list;
        }

        public void Delete()
        {
            list.Items.Remove(this);
        }
    }
}
