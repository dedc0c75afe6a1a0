/*
 * Builds PowerPoint animation timelines for a range of shapes on one slide. BuildAnimationSequence
 * walks the shapes in order and gives each one an effect from EffectFactory, built from the stream
 * when one is given and otherwise from the key. When the factory yields nothing, a shape's own
 * effect falls back to a grow/shrink scale, and moving on to the next shape adds an effect on the
 * previous one. In the click-trigger mode these effects are keyed to shape clicks in interactive
 * sequences. In the other mode each page-click lead gets staggered follower effects on the other
 * shapes through AddFollowerEffects. BuildPairwiseSequence instead passes each consecutive pair of
 * shapes to AnimateShapePair.
 */
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.Collections.Generic;
using System.IO;
using SyvoMex;
using System.Drawing;
using System.Windows.Forms;
using Layout;
using EffectFactories;
using Formatting;
using System.Runtime.CompilerServices;
using TriggerMode = Data.AnimationTypes.TriggerMode;
using PlaybackSpeed = Data.AnimationTypes.PlaybackSpeed;

namespace SlideAnimations
{
   	partial class AnimationBuilder
	{
		[MethodImpl(MethodImplOptions.NoInlining)] 
		private static void AddFollowerEffects(Effect leadEffect, ShapeRange shapes, string effectKey = "",Stream effectStream = null, string style = "")
		{
				// The lead's shape, sequence and trigger type are read once, so every follower
				// joins the same sequence and copies the lead's click trigger.
				Shape leadShape = leadEffect.Shape;
				Sequence sequence = leadEffect.Parent as Sequence;
				bool isTriggered = (leadEffect.Timing.TriggerType == MsoAnimTriggerType.msoAnimTriggerOnShapeClick);
				SizeF slideSize = AppState.GetSlideSize();
				PointF leadPosition = GeometryMath.GetPosition(leadShape);
				// Each follower runs for a third of the lead's duration plus 0.1 s. For example, a
				// 1.5 s lead gives 0.6 s followers.
				float duration = leadEffect.Timing.Duration / (3f) +0.1f;
				// The lead's second half is split into equal steps across the whole range, lead
				// included. With a 1.5 s lead and 3 shapes the step is 0.75 / 3 = 0.25 s.
				float delayStep = leadEffect.Timing.Duration / (2f) / shapes.Count;
				int index = 0;
				foreach ( Shape shape in shapes)
				{
					// The lead shape is skipped, so index counts only followers and starts at 1
					// for the first one.
					if (shape != leadShape)
					{
						index++;

						Effect effect = null;
						// Two style values build a hand-made custom effect, any other non-empty
						// style goes through EffectFactory, and an empty style adds no follower at
						// all.
						if (style == "热词")
						{
							// Any COM failure while building this effect is swallowed. The
							// follower may then be missing or only partly built, and the loop
							// still moves on to the next shape.
							try
							{
								if (isTriggered)
								{
									effect = sequence.AddTriggerEffect(shape, MsoAnimEffect.msoAnimEffectCustom, MsoAnimTriggerType.msoAnimTriggerOnShapeClick, shape);
									effect.Timing.TriggerShape = leadEffect.Timing.TriggerShape;
								}
								else
									effect = sequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectCustom);
								// Width and height are each keyframed at times 0, 0.5 and 1 of the
								// effect's duration, and the values are written as strings.
								AnimationBehavior behavior = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
								behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimWidth;
								AnimationPoint point = behavior.PropertyEffect.Points.Add();
								point.Time = 0;
								point.Value = Convert.ToInt32(268738.0416666667).ToString();
								point = behavior.PropertyEffect.Points.Add();
								point.Time = 0.5f;
								point.Value = Convert.ToInt32(-233512.5).ToString();
								point = behavior.PropertyEffect.Points.Add();
								point.Time = 1;
								point.Value = Convert.ToInt32(-132481.2).ToString();

								behavior = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
								behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimHeight;
								point = behavior.PropertyEffect.Points.Add();
								point.Time = 0;
								point.Value = Convert.ToInt32(0.0).ToString();
								point = behavior.PropertyEffect.Points.Add();
								point.Time = 0.5f;
								point.Value = Convert.ToInt32(-43831.6).ToString();
								point = behavior.PropertyEffect.Points.Add();
								point.Time = 1;
								point.Value = Convert.ToInt32(-49700.6).ToString();

								try
								{
									// The behaviors collection is 1-based, so this deletes
									// whichever behavior sits first after the adds. A failure is
									// ignored.
									effect.Behaviors[1].Delete();
								}
								catch { }
							}
							catch { }
						}
						else if (style == "双击")
						{
							PointF shapeTopLeft = GeometryMath.GetPosition(shape);
							// The middle keyframe of the motion is computed from the vector
							// between the shape's top-left corner and this point, so it depends on
							// where the lead sits.
							PointF shapeCenter = GeometryMath.GetCenterPoint(leadPosition, shapeTopLeft, 12);
							// The offset is expressed as a fraction of the slide size. For
							// example, a 96 pt offset on a 960 pt wide slide gives 0.1.
							float shapedDestX = (shapeCenter.X - shapeTopLeft.X) / slideSize.Width;
							float shapedDestY = (shapeCenter.Y - shapeTopLeft.Y) / slideSize.Height;

							if (isTriggered)
							{
								effect = sequence.AddTriggerEffect(shape, MsoAnimEffect.msoAnimEffectCustom, MsoAnimTriggerType.msoAnimTriggerOnShapeClick, shape);
								effect.Timing.TriggerShape = leadEffect.Timing.TriggerShape;
							}
							else
								effect = sequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectCustom);
							AnimationBehavior behavior = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
							behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimX;
							AnimationPoint point = behavior.PropertyEffect.Points.Add();
							point.Time = 0;
							point.Value = Convert.ToInt32(430933).ToString();
							point = behavior.PropertyEffect.Points.Add();
							point.Time = 0.5f;
							// The computed fraction is spliced into a fixed value string between
							// constant parts. Only the middle keyframe varies with the shape.
							point.Value = "1.55556E-6 "+ shapedDestX +" L 1.04167E-6 2.59259E-6";
							point = behavior.PropertyEffect.Points.Add();
							point.Time = 1;
							point.Value = Convert.ToInt32(430933).ToString();

							behavior = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
							behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimY;
							point = behavior.PropertyEffect.Points.Add();
							point.Time = 0;
							point.Value = Convert.ToInt32(215611).ToString();
							point = behavior.PropertyEffect.Points.Add();
							point.Time = 0.5f;
							point.Value = "1.1358E-6 " + shapedDestY + " L 1.04167E-6 2.59259E-6";
							point = behavior.PropertyEffect.Points.Add();
							point.Time = 1;
							point.Value = Convert.ToInt32(215611).ToString();

							try
							{
								effect.Behaviors[1].Delete();
							}
							catch { }
						}
						else if (style != "")
						{ 
							if (isTriggered)
							{
								// The stream takes precedence over the key. If neither is given,
								// effect stays null and no follower is added for this shape.
								if (effectStream != null)
								{
									effect = EffectFactory.GetInstance().AddEffectFromStream(effectStream, new KeyValuePair<PlaybackSpeed, int>(PlaybackSpeed.Sp_Normal, 0), isTriggered ? 3 : 3, shape, leadEffect.Timing.TriggerShape);
								}
								else if (effectKey != "")
								{
									effect = EffectFactory.GetInstance().AddEffectFromKey(effectKey, new KeyValuePair<PlaybackSpeed, int>(PlaybackSpeed.Sp_Normal, 0), isTriggered ? 3 : 3, shape, leadEffect.Timing.TriggerShape);
								}

							}
							else
							{
								if (effectStream != null)
								{
									effect = EffectFactory.GetInstance().AddEffectFromStream(effectStream, new KeyValuePair<PlaybackSpeed, int>(PlaybackSpeed.Sp_Normal, 0), isTriggered ? 3 : 3, shape, null);
								}
								else if (effectKey != "")
								{
									effect = EffectFactory.GetInstance().AddEffectFromKey(effectKey, new KeyValuePair<PlaybackSpeed, int>(PlaybackSpeed.Sp_Normal, 0), isTriggered ? 3 : 3, shape, null);
								}

							}
						}

						// The follower's trigger is overwritten to run with the previous effect
						// after it is created, whatever trigger it was made with. It is then
						// delayed past half the lead's duration plus one step per follower; with
						// the numbers above the first three start at 1.0, 1.25 and 1.5 s.
						if (effect != null)
						{
							effect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
							effect.Timing.Duration = duration;
							effect.Timing.TriggerDelayTime = leadEffect.Timing.Duration / 2f + delayStep * index;
						}
					}
				}
		}
		[MethodImpl(MethodImplOptions.NoInlining)] 
		public static HRESULT BuildAnimationSequence(TriggerMode mode, ShapeRange shapes, string effectKey = "", Stream effectStream = null, string style = "")
		{
			
				// The slide is taken from the range's parent and is used only for the fallback
				// effects.
				Slide slide = shapes.Parent as Slide;
				Shape previous = null;
				// In this mode every shape gets its own interactive trigger. Clicking a shape
				// grows it, and the earlier shape's return effect is keyed to that same click.
				if (mode == TriggerMode.TriggerOntrigger)
				{
            foreach (Shape shape in shapes)
            {
							Effect effect = null;
							if (effectStream != null)
							{
								// The third argument is 1 for a shape's own effect and 2 for the
								// follow-up effect on a shape. The last argument is the shape
								// whose click triggers it.
								effect = EffectFactory.GetInstance().AddEffectFromStream(effectStream, new KeyValuePair<PlaybackSpeed, int>(PlaybackSpeed.Sp_Normal, 0), 1, shape, shape);
							}else if(effectKey != "")
							{
								effect = EffectFactory.GetInstance().AddEffectFromKey(effectKey, new KeyValuePair<PlaybackSpeed, int>(PlaybackSpeed.Sp_Normal, 0), 1, shape, shape);
							}

							// The fallback opens a new interactive sequence per effect and scales
							// the shape from 100 to 150 percent. Only the first shape is set to
							// start on a page click; later ones run with the previous effect.
							if (effect == null)
							{
								Sequence sequence = slide.TimeLine.InteractiveSequences.Add();
								effect = sequence.AddTriggerEffect(shape, MsoAnimEffect.msoAnimEffectGrowShrink, MsoAnimTriggerType.msoAnimTriggerOnShapeClick, shape);
								effect.Timing.TriggerType = (previous == null ? MsoAnimTriggerType.msoAnimTriggerOnPageClick :MsoAnimTriggerType.msoAnimTriggerWithPrevious) ;
								effect.Behaviors[1].ScaleEffect.FromX = 100;
								effect.Behaviors[1].ScaleEffect.FromY = 100;
								effect.Behaviors[1].ScaleEffect.ToX = 150;
								effect.Behaviors[1].ScaleEffect.ToY = 150;
							}
							// From the second shape on, the previous shape is shrunk back from 150
							// to 100 percent when the current shape is clicked, so only the most
							// recently clicked shape stays enlarged.
							if (previous != null)
							{
								Effect returnEffect = null;
								if (effectStream != null)
								{
									returnEffect = EffectFactory.GetInstance().AddEffectFromStream(effectStream, new KeyValuePair<PlaybackSpeed, int>(PlaybackSpeed.Sp_Normal, 0), 2, previous, shape);
								}
								else if (effectKey != "")
								{
									returnEffect = EffectFactory.GetInstance().AddEffectFromKey(effectKey, new KeyValuePair<PlaybackSpeed, int>(PlaybackSpeed.Sp_Normal, 0), 2, previous, shape);
								}
								
								if (returnEffect == null)
								{
									Sequence returnSequence = slide.TimeLine.InteractiveSequences.Add();
									returnEffect = returnSequence.AddTriggerEffect(previous, MsoAnimEffect.msoAnimEffectGrowShrink, MsoAnimTriggerType.msoAnimTriggerOnShapeClick, shape);
									returnEffect.Behaviors[1].ScaleEffect.FromX = 150;
									returnEffect.Behaviors[1].ScaleEffect.FromY = 150;
									returnEffect.Behaviors[1].ScaleEffect.ToX = 100;
									returnEffect.Behaviors[1].ScaleEffect.ToY = 100;
								}
								returnEffect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
							}
							previous = shape;
			}
						// After the loop the last shape gets a follow-up effect keyed to a click
						// on itself. An empty range skips this step because previous is still
						// null.
						if (previous != null)
						{
							Effect lastEffect = null;
							if (effectStream != null)
							{
								lastEffect = EffectFactory.GetInstance().AddEffectFromStream(effectStream, new KeyValuePair<PlaybackSpeed, int>(PlaybackSpeed.Sp_Normal, 0), 2, previous, previous);
							}
							else if (effectKey != "")
							{
								lastEffect = EffectFactory.GetInstance().AddEffectFromKey(effectKey, new KeyValuePair<PlaybackSpeed, int>(PlaybackSpeed.Sp_Normal, 0), 2, previous, previous);
							}

							if (lastEffect == null)
							{
								Sequence lastSequence = slide.TimeLine.InteractiveSequences.Add();
								lastEffect = lastSequence.AddTriggerEffect(previous, MsoAnimEffect.msoAnimEffectGrowShrink, MsoAnimTriggerType.msoAnimTriggerOnShapeClick, previous);
								lastEffect.Behaviors[1].ScaleEffect.FromX = 150;
								lastEffect.Behaviors[1].ScaleEffect.FromY = 150;
								lastEffect.Behaviors[1].ScaleEffect.ToX = 100;
								lastEffect.Behaviors[1].ScaleEffect.ToY = 100;
							}
				}
				}
				else
				{
		
			// In this mode each shape's effect, together with the previous shape's follow-up
			// effect, becomes a page-click step that carries followers.
			foreach(Shape shape in shapes)
            {
							Effect returnEffect = null;
							// The previous shape's follow-up effect has no fallback. If the
							// factory returns one, it becomes the page-click lead and every other
							// shape in the range gets a follower timed against it.
							if (previous != null)
							{
								if (effectStream != null)
								{
									returnEffect = EffectFactory.GetInstance().AddEffectFromStream(effectStream, new KeyValuePair<PlaybackSpeed, int>(PlaybackSpeed.Sp_Normal, 0), 2, previous, null);
								}
								else if (effectKey != "")
								{
									returnEffect = EffectFactory.GetInstance().AddEffectFromKey(effectKey, new KeyValuePair<PlaybackSpeed, int>(PlaybackSpeed.Sp_Normal, 0), 2, previous, null);
								}
								if (returnEffect != null)
								{
									returnEffect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerOnPageClick;
									AddFollowerEffects(returnEffect, shapes, effectKey, effectStream, style);
								}
							}

							Effect effect = null;
							if (effectStream != null)
							{
								effect = EffectFactory.GetInstance().AddEffectFromStream(effectStream, new KeyValuePair<PlaybackSpeed, int>(PlaybackSpeed.Sp_Normal, 0), 1, shape, null);
							}
							else if (effectKey != "")
							{
								effect = EffectFactory.GetInstance().AddEffectFromKey(effectKey, new KeyValuePair<PlaybackSpeed, int>(PlaybackSpeed.Sp_Normal, 0), 1, shape, null);
							}

							// The fallback goes to the main sequence as a 100 to 150 percent
							// scale.
							if (effect == null)
							{
								effect = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectGrowShrink, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
								effect.Timing.TriggerType = (previous == null ? MsoAnimTriggerType.msoAnimTriggerOnPageClick : MsoAnimTriggerType.msoAnimTriggerWithPrevious);
								effect.Behaviors[1].ScaleEffect.FromX = 100;
								effect.Behaviors[1].ScaleEffect.FromY = 100;
								effect.Behaviors[1].ScaleEffect.ToX = 150;
								effect.Behaviors[1].ScaleEffect.ToY = 150;
							}
							// When there was no follow-up effect, as always for the first shape,
							// the shape's own effect becomes the page-click lead and gets the
							// followers. Otherwise the own effect runs with the follow-up click,
							// except for the range's first shape (shapes[1], 1-based).
							if (returnEffect == null)
							{
								effect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerOnPageClick;
								AddFollowerEffects(effect, shapes, effectKey,effectStream, style);
							}
							else
							{
								if(shape == shapes[1])
									effect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerOnPageClick;
								else
									effect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
							}
						previous = shape;
			}
						// The last shape's follow-up effect is added with no trigger shape, and
						// its result is not used. No fallback is made if the factory returns
						// nothing.
						if (previous != null)
						{
							if (effectStream != null)
							{
								EffectFactory.GetInstance().AddEffectFromStream(effectStream, new KeyValuePair<PlaybackSpeed, int>(PlaybackSpeed.Sp_Normal, 0), 2, previous, null);
							}
							else if (effectKey != "")
							{
								EffectFactory.GetInstance().AddEffectFromKey(effectKey, new KeyValuePair<PlaybackSpeed, int>(PlaybackSpeed.Sp_Normal, 0), 2, previous, null);
							}
						}
				}
				// S_OK is returned in every case, including an empty range.
				return HRESULT.S_OK;
		}
		[MethodImpl(MethodImplOptions.NoInlining)] 
		public static HRESULT BuildPairwiseSequence(TriggerMode mode, ShapeRange shapes, string effectKey = "",Stream effectStream = null)
		{
			// The range is 1-based. Starting previous at the first shape makes the loop skip it,
			// so n shapes give n - 1 adjacent pairs.
			Shape previous = shapes[1];
			HRESULT result = HRESULT.S_OK;
			foreach(Shape shape in shapes)
			{
				if (previous != shape)
				{
					// Each pair gets a fresh null path shape and a bottom-left direction, so
					// nothing AnimateShapePair writes back through ref carries over to the next
					// pair.
					List<Shape> pair = new List<Shape>() { previous, shape };
					Shape pathShape = null;
					MsoAnimDirection direction = MsoAnimDirection.msoAnimDirectionBottomLeft;
					result = AnimateShapePair(pair, ref pathShape, ref direction, false, -1, effectKey, effectStream);
					previous = shape;
				}
			}
			// Only the last pair's result is returned. A range with fewer than two shapes returns
			// S_OK without calling AnimateShapePair.
			return result;
		}
  }
}
