// Stand-in for PowerPoint itself (the host, which does not run here): a slide's animation timeline, in memory.
// It keeps the effects that the add-in adds, moves and deletes, in order; it plays nothing. Timing and the
// effects' other settings keep what the add-in sets (see OfficeObject.cs).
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
            Insert(effect, Index);
            return (Effect)effect.Self;
        }

        public Effect AddTriggerEffect(Shape pShape, MsoAnimEffect effectId, MsoAnimTriggerType trigger, Shape pTriggerShape)
        {
            Effect effect = AddEffect(pShape, effectId, MsoAnimateByLevel.msoAnimateLevelNone, trigger, -1);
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

        // The conversions change the effect in place here; it keeps its place in the sequence.
        public Effect ConvertToAfterEffect(Effect Effect)
        {
            return Effect;
        }

        public Effect ConvertToAnimateBackground(Effect Effect)
        {
            return Effect;
        }

        public Effect ConvertToBuildLevel(Effect Effect)
        {
            return Effect;
        }

        public Effect ConvertToTextUnitEffect(Effect Effect)
        {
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
            Behaviors = Create<AnimationBehaviors>(new BehaviorList(this));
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

        public void MoveTo(int toPos)
        {
            sequence.Effects.Remove(this);
            sequence.Effects.Insert(toPos - 1, this);
        }

        public void MoveAfter(Effect Effect)
        {
            sequence.Effects.Remove(this);
            sequence.Effects.Insert(sequence.Effects.IndexOf(ModelOf<EffectModel>(Effect)) + 1, this);
        }

        public void MoveBefore(Effect Effect)
        {
            sequence.Effects.Remove(this);
            sequence.Effects.Insert(sequence.Effects.IndexOf(ModelOf<EffectModel>(Effect)), this);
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
        readonly List<OfficeObject> items = new List<OfficeObject>();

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
            get { return items.Count; }
        }

        public AnimationBehavior get_Item(int Index)
        {
            return (AnimationBehavior)items[Index - 1].Self;
        }

        public AnimationBehavior Add(MsoAnimType Type, int Index)
        {
            var behavior = new OfficeObject();
            Create<AnimationBehavior>(behavior);
            behavior.Set("Type", Type);
            items.Insert(Index < 1 || Index > items.Count ? items.Count : Index - 1, behavior);
            return (AnimationBehavior)behavior.Self;
        }

        public IEnumerator GetEnumerator()
        {
            return items.Select(b => b.Self).ToList().GetEnumerator();
        }

        internal void CopyFrom(BehaviorList other)
        {
            foreach (OfficeObject behavior in other.items)
            {
                var copy = new OfficeObject();
                Create<AnimationBehavior>(copy);
                copy.CopyValuesFrom(behavior);
                items.Add(copy);
            }
        }
    }
}
