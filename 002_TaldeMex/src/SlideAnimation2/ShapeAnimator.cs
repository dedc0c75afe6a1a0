/*
 * Builds and reorders PowerPoint animation effects for selected shapes and slides. The reorder
 * entry points gather effects from a slide's main sequence whose shape is in a chosen list, then
 * either reverse them in place or move them as a block to the top, the end or a given index. The
 * morph methods pair shapes and add, for each pair, an entrance effect on one shape and exit
 * effects on the others, with motion and scale behaviors that make one shape appear to turn into
 * the other. The static delegate fields are ordering keys created on first use and reused by later
 * calls.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Resources3;
using Dialogs3;
using ShapeArrangement;
using Layout;
using PowerPointTools2;

namespace SlideAnimation2
{
	internal partial class ShapeAnimator
	{
		/// <summary>
		/// Shared instance handed out by GetInstance.
		/// </summary>
		private static ShapeAnimator Instance;

		private string label;

		private bool isEnabled;

		private static Func<Effect, int> indexSelector;

		private static Func<Effect, int> reverseIndexSelector;

		private static Func<Effect, int> endIndexSelector;

		private static Func<Effect, int> positionSelector;

		private static Func<Effect, int> effectIndexSelector;

		private static Func<EffectTimingSource, float> LeftSortKey2;

		private static Func<EffectTimingSource, float> TopSortKey2;

		private static Func<ScaleBehaviorSource, float> TopSortKey;

		private static Func<ScaleBehaviorSource, float> LeftSortKey;

		private static Func<ScaleBehaviorSource, float> FirstSortKey;

		private static Func<ScaleBehaviorSource, float> SecondSortKey;

		private static Func<ScaleBehaviorSource, float> motionOffsetXSelector;

		private static Func<ScaleBehaviorSource, float> motionOffsetYSelector;

		private static Func<ScaleBehaviorSource, float> durationSelector;

		private static Func<ScaleBehaviorSource, float> delaySelector;

		private static Func<Slide, int> slideIndexCache;

		private static Func<Shape, float> shapeWidthSelector;

		private static Func<Shape, float> shapeHeightSelector;

		private static Func<Shape, float> shapeLeftSelector;

		private static Func<Effect, int> effectOrderSelector2;

		private static Func<Effect, int> effectOrderSelector;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ShapeAnimator GetInstance()
		{
			return ShapeAnimator.Instance;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Sequence GetParentSequence(Effect effect)
		{
			return effect.Parent as Sequence;
		}

		public bool IsEnabled
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.isEnabled;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.isEnabled = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ReorderSelectedEffects()
		{
			// Three outcomes: nothing selected shows a message; slides but no shapes reverses each
			// selected slide's whole main sequence after an OK from the user; selected shapes
			// reverses only their effects on the first shape's slide.
			if (!PowerPointHelpers.HasSelectedSlides(null))
			{
				MessageDisplay.Show2(StringTable.GetString2(55958), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
				return;
			}
			if (!PowerPointHelpers.HasSelectedShapes(null))
			{
				if (!PowerPointHelpers.HasAnimationsInSlides())
				{
					MessageDisplay.Show2(StringTable.GetString2(55990), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
					return;
				}
				if (MessageDisplay.Show2(StringTable.GetString2(56016), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false) == DialogResult.OK)
				{
					List<Slide> selectedSlides = PowerPointHelpers.GetSelectedSlideList();
					foreach (Slide selectedSlide in selectedSlides)
					{
						List<Effect> slideEffects = new List<Effect>();
						foreach (Effect effect in selectedSlide.TimeLine.MainSequence)
						{
							slideEffects.Add(effect);
						}
						if (slideEffects.Count > 0)
						{
							this.ReverseEffectOrder(selectedSlide, slideEffects);
						}
					}
				}
				return;
			}
			List<Effect> selectedEffects = new List<Effect>();
			List<Shape> selectedShapes = new List<Shape>();
			PowerPointHelpers.CollectSelectedShapesOut(out selectedShapes);
			Slide slide = PowerPointHelpers.GetOwningSlide(selectedShapes[0]);
			bool hasAnimations = false;
			// The loop stops at the first hit, so at most one slide check sets the flag.
			using (List<Shape>.Enumerator enumerator3 = selectedShapes.GetEnumerator())
			{
				while (enumerator3.MoveNext())
				{
					Shape selectedShape = enumerator3.Current;
					if (PowerPointHelpers.HasAnimationsOnSlide(slide))
					{
						hasAnimations = true;
						break;
					}
				}
			}
			if (!hasAnimations)
			{
				MessageDisplay.Show2(StringTable.GetString2(55990), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
				return;
			}
			// Effects are collected in main sequence order, keeping only those whose shape appears
			// in the selection.
			foreach (Effect effect in slide.TimeLine.MainSequence)
			{
				Shape shape = effect.Shape;
				if (ShapeArranger.GetInstance().IndexOfShapeInList(selectedShapes, shape, false) != -1)
				{
					selectedEffects.Add(effect);
				}
			}
			if (selectedEffects.Count > 0)
			{
				this.ReverseEffectOrder(slide, selectedEffects);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ReorderEffectsForShapes(List<Shape> shapes, int position, bool showMessage = true)
		{
			if (shapes == null || shapes.Count <= 0)
			{
				return;
			}
			List<Effect> shapeEffects = new List<Effect>();
			Slide slide = PowerPointHelpers.GetOwningSlide(shapes[0]);
			bool hasAnimations = false;
			using (List<Shape>.Enumerator enumerator = shapes.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					Shape selectedShape = enumerator.Current;
					if (PowerPointHelpers.HasAnimationsOnSlide(slide))
					{
						hasAnimations = true;
						break;
					}
				}
			}
			// With showMessage false the method does not return here; it goes on scanning, and
			// PlaceEffectsAtIndex runs only if matching effects were found.
			if (!hasAnimations && showMessage)
			{
				MessageDisplay.Show2(StringTable.GetString2(55990), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
				return;
			}
			foreach (Effect effect in slide.TimeLine.MainSequence)
			{
				Shape shape = effect.Shape;
				if (ShapeArranger.GetInstance().IndexOfShapeInList(shapes, shape, false) != -1)
				{
					shapeEffects.Add(effect);
				}
			}
			if (shapeEffects.Count > 0)
			{
				this.PlaceEffectsAtIndex(slide, shapeEffects, position);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ReorderSelectionByPosition(int position)
		{
			if (!PowerPointHelpers.HasSelectedShapes(null))
			{
				MessageDisplay.Show2(StringTable.GetString2(56064), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
				return;
			}
			List<Shape> shapes = new List<Shape>();
			PowerPointHelpers.CollectSelectedShapesOut(out shapes);
			this.ReorderEffectsForShapes(shapes, position, true);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void MoveEffectsToPositions(List<Effect> effects, List<int> positions)
		{
			// Each effect is paired with the position at the same list index, clamped to the
			// sequence length. For example, with positions [2, 5] and four effects in the
			// sequence, the first goes to 2, the second to 4, and a third effect goes right after
			// the second.
			if (effects.Count > 0 && positions.Count > 0)
			{
				Sequence sequence = effects[0].Parent as Sequence;
				Effect previous = null;
				for (int i = 0; i < effects.Count; i++)
				{
					Effect effect = effects[i];
					if (i < positions.Count)
					{
						int targetIndex = positions[i];
						if (sequence.Count < targetIndex)
						{
							targetIndex = sequence.Count;
						}
						effect.MoveTo(targetIndex);
					}
					else if (previous != null)
					{
						effect.MoveAfter(previous);
					}
					previous = effect;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void MoveEffectsTo(List<Effect> effects, int position)
		{
			if (effects.Count > 0)
			{
				Sequence sequence = effects[0].Parent as Sequence;
				for (int i = 0; i < effects.Count; i++)
				{
					Effect effect = effects[i];
					// Every effect targets the same clamped index, one after another.
					int targetIndex = position;
					if (sequence.Count < targetIndex)
					{
						targetIndex = sequence.Count;
					}
					effect.MoveTo(targetIndex);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReverseEffectOrder(Slide slide, List<Effect> effects)
		{
			if (ShapeAnimator.indexSelector == null)
			{
				ShapeAnimator.indexSelector = new Func<Effect, int>(EffectIndexOf);
			}
			// Effects are sorted by the cached key, then swapped pairwise from both ends inward;
			// with an odd count the middle effect stays put.
			effects = effects.OrderBy(ShapeAnimator.indexSelector).ToList<Effect>();
			for (int i = 0; i < effects.Count / 2; i++)
			{
				if (effects.Count - 1 - i < effects.Count)
				{
					Effect effect = effects[effects.Count - 1 - i];
					// The first effect's index is read before either move. Example: effects at 2
					// and 5; moving the one at 2 to 5 shifts the other to 4, and moving that one
					// to the saved 2 pushes nothing past 5, so the two have traded places.
					int index = effects[i].Index;
					effects[i].MoveTo(effect.Index);
					effect.MoveTo(index);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void PlaceEffectsAtIndex(Slide slide, List<Effect> effects, int position)
		{
			// When the given effects make up the whole main sequence, there is nothing to place
			// them against and the order is left alone.
			if (slide.TimeLine.MainSequence.Count <= effects.Count)
			{
				return;
			}
			// num counts the other effects; any position at or past that count is treated as the
			// end of the sequence.
			int num = slide.TimeLine.MainSequence.Count - effects.Count;
			if (position >= num)
			{
				position = -1;
			}
			if (position == 0)
			{
				if (ShapeAnimator.reverseIndexSelector == null)
				{
					ShapeAnimator.reverseIndexSelector = new Func<Effect, int>(EffectSortIndex);
				}
				// Sequence indexes start at 1, so each effect is moved to the front. The list is
				// reversed first because the last one moved ends up first. For example, sorted [X,
				// Y] becomes [Y, X]; Y goes to 1, then X goes to 1, leaving X, Y at the top.
				effects = effects.OrderBy(ShapeAnimator.reverseIndexSelector).ToList<Effect>();
				effects.Reverse();
				using (List<Effect>.Enumerator enumerator = effects.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						Effect current = enumerator.Current;
						current.MoveTo(1);
					}
					return;
				}
			}
			if (position == -1)
			{
				if (ShapeAnimator.endIndexSelector == null)
				{
					ShapeAnimator.endIndexSelector = new Func<Effect, int>(EffectPosition);
				}
				// Each effect in sorted order is sent to the current last index, so they end at
				// the bottom in that order.
				effects = effects.OrderBy(ShapeAnimator.endIndexSelector).ToList<Effect>();
				using (List<Effect>.Enumerator enumerator2 = effects.GetEnumerator())
				{
					while (enumerator2.MoveNext())
					{
						Effect current2 = enumerator2.Current;
						current2.MoveTo(slide.TimeLine.MainSequence.Count);
					}
					return;
				}
			}
			if (ShapeAnimator.positionSelector == null)
			{
				ShapeAnimator.positionSelector = new Func<Effect, int>(EffectSequenceIndex);
			}
			// This uses the same reverse-then-move trick as the top case, so the sorted block
			// starts at position.
			effects = effects.OrderBy(ShapeAnimator.positionSelector).ToList<Effect>();
			effects.Reverse();
			using (List<Effect>.Enumerator enumerator3 = effects.GetEnumerator())
			{
				while (enumerator3.MoveNext())
				{
					Effect current3 = enumerator3.Current;
					current3.MoveTo(position);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AnimateShapeRange(ShapeRange range)
		{
			List<Shape> shapes = ShapeArranger.GetInstance().ListShapes(range);
			// One undo entry is opened before the effects are added.
			PowerPointHelpers.StartUndoEntry();
			this.AddMorphPathAnimations(shapes);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddMorphPathAnimations(List<Shape> shapes)
		{
			Slide slide = PowerPointHelpers.GetOwningSlide(shapes[0]);
			// Pairs shapes as (entering key, exiting list). Shapes are taken two at a time,
			// because the i++ inside the loop skips the partner. An odd last shape joins the last
			// entry's list. For example, A, B, C gives {B: [A, C]}.
			Dictionary<Shape, List<Shape>> dictionary = new Dictionary<Shape, List<Shape>>();
			for (int i = 0; i < shapes.Count; i++)
			{
				if (i + 1 < shapes.Count)
				{
					dictionary.Add(shapes[i + 1], new List<Shape>());
					dictionary[shapes[i + 1]].Add(shapes[i++]);
				}
				else
				{
					dictionary.ElementAt(dictionary.Count - 1).Value.Add(shapes[i]);
				}
			}
			SizeF sizeF = PowerPointHelpers.GetSlideSize();
			// Only the first entering effect in a call triggers on click; all later effects,
			// entrance and exit, run with the previous one.
			bool flag = true;
			foreach (KeyValuePair<Shape, List<Shape>> current in dictionary)
			{
				PointF pointF = GeometryHelper.GetShapeCenter(current.Value[0]);
				PointF pointF2 = GeometryHelper.GetShapeCenter(current.Key);
				// The scale starts at the exiting shape's size as a percentage of the entering
				// shape. For example, widths 50 and 100 give FromX 50, which grows to 100.
				float width = current.Value[0].Width / current.Key.Width * 100f;
				float height = current.Value[0].Height / current.Key.Height * 100f;
				// The motion offset is the center difference as a fraction of the slide size. For
				// example, centers at x 200 and 500 on a slide 1000 wide give -0.3.
				// InvariantCulture keeps a dot as the decimal mark in the path text whatever the
				// user's locale.
				string text = string.Format(System.Globalization.CultureInfo.InvariantCulture, StringTable.GetString2(56094), (pointF.X - pointF2.X) / sizeF.Width, (pointF.Y - pointF2.Y) / sizeF.Height);
				Effect effect = slide.TimeLine.MainSequence.AddEffect(current.Key, MsoAnimEffect.msoAnimEffectFade, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
				if (!flag)
				{
					effect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
				}
				else
				{
					flag = false;
				}
				AnimationBehavior animationBehavior = effect.Behaviors.Add(MsoAnimType.msoAnimTypeMotion, -1);
				animationBehavior.MotionEffect.Path = text;
				animationBehavior.Timing.TriggerDelayTime = 0f;
				// Both behaviors start at once and last as long as the effect, so movement,
				// scaling and fade run together.
				animationBehavior.Timing.Duration = effect.Timing.Duration;
				animationBehavior = effect.Behaviors.Add(MsoAnimType.msoAnimTypeScale, -1);
				animationBehavior.ScaleEffect.FromX = width;
				animationBehavior.ScaleEffect.FromY = height;
				animationBehavior.ScaleEffect.ToX = 100f;
				animationBehavior.ScaleEffect.ToY = 100f;
				animationBehavior.Timing.TriggerDelayTime = 0f;
				animationBehavior.Timing.Duration = effect.Timing.Duration;
				// Each exiting shape moves toward the entering shape's center, the mirror of the
				// entrance offset (0.3 in the example above). It scales from 100 percent to the
				// entering shape's size relative to its own.
				for (int i = 0; i < current.Value.Count; i++)
				{
					pointF = GeometryHelper.GetShapeCenter(current.Value[i]);
					width = current.Key.Width / current.Value[i].Width * 100f;
					height = current.Key.Height / current.Value[i].Height * 100f;
					text = string.Format(System.Globalization.CultureInfo.InvariantCulture, StringTable.GetString2(56132), (pointF2.X - pointF.X) / sizeF.Width, (pointF2.Y - pointF.Y) / sizeF.Height);
					Effect effect2 = slide.TimeLine.MainSequence.AddEffect(current.Value[i], MsoAnimEffect.msoAnimEffectFade, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
					effect2.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
					// Marking the effect as an exit turns the fade into a fade-out.
					effect2.Exit = MsoTriState.msoTrue;
					animationBehavior = effect2.Behaviors.Add(MsoAnimType.msoAnimTypeMotion, -1);
					animationBehavior.MotionEffect.Path = text;
					animationBehavior.Timing.TriggerDelayTime = 0f;
					animationBehavior.Timing.Duration = effect2.Timing.Duration;
					animationBehavior = effect2.Behaviors.Add(MsoAnimType.msoAnimTypeScale, -1);
					animationBehavior.ScaleEffect.FromX = 100f;
					animationBehavior.ScaleEffect.FromY = 100f;
					animationBehavior.ScaleEffect.ToX = width;
					animationBehavior.ScaleEffect.ToY = height;
					animationBehavior.Timing.TriggerDelayTime = 0f;
					animationBehavior.Timing.Duration = effect2.Timing.Duration;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AnimateShapesPairwise(ShapeRange range)
		{
			// ShapeRange indexing starts at 1, so this is the first shape. Each step then morphs
			// the previous shape into the current one.
			Shape shape = range[1];
			PowerPointHelpers.StartUndoEntry();
			foreach (Shape current in range)
			{
				// The first shape is skipped when it is the same reference as shape, so it is only
				// used as the start of the first pair.
				if (shape != current)
				{
					List<Shape> list = new List<Shape>();
					list.Add(shape);
					list.Add(current);
					List<Shape> shapes = list;
					// Each call builds {current: [previous]} and resets the click flag, so every
					// pair in the chain becomes its own click step.
					this.AddMorphPathAnimations(shapes);
					shape = current;
				}
			}
		}
	}
}
