/*
 * Computes slide positions for a parent's child shapes and adds PowerPoint entrance animations to
 * shapes. ArrangeNodes reads the placement already stored for the parent, or the parent's EndY and
 * offsetX where a branch allows none. It walks the children in order, stacking them by padded
 * size, and adds a NodePlacement for each one in the matched branch. Each Position is divided by
 * slideSize into a fraction, and Depth is set to 90, -90 or 0. Several branches read
 * placements[parent] directly, so a parent must be placed before its children. AnimateShapes adds
 * one effect per shape to the slide's main sequence, chains all but the first to start with the
 * previous one, and hands the list to ApplyStaggeredDelays.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using Layout;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Resources3;

namespace SlideAnimation2
{
	internal partial class ShapeAnimator
	{
		/// <summary>
		/// The branch is chosen by vertical, angle, the first child's Duration (one value decides
		/// for all children) and, in one case, the parent's Duration. Each is compared within 1e-5
		/// to 0, 90 or -90. Each child size is padded by (1 + spacing), so spacing 1 doubles it. If
		/// no branch matches, for example not vertical with child Duration 45, nothing is added.
		/// Add throws on a child already in placements, and a zero slideSize, the default, makes
		/// every position infinite or NaN.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ArrangeNodes(Dictionary<ShapeAnimator.AnimatedShape, ShapeAnimator.NodePlacement> placements, List<ShapeAnimator.AnimatedShape> children, ShapeAnimator.AnimatedShape parent, bool vertical, float angle, float offsetX = 0f, SizeF slideSize = default(SizeF), float spacing = 1f)
		{
			// Null or empty children return before children[0] is read.
			if (children == null || children.Count < 1)
			{
				return;
			}
			float childDuration = children[0].Duration;
			float parentDuration = parent.Duration;
			if (vertical)
			{
				if (GeometryHelper.FloatApproxEqual(angle, 90f, 1E-05f))
				{
					// Children with Duration 0 in a 90° vertical layout go in a row along x with
					// Depth 90. Each child's padded height is its x step and its padded width its
					// y offset, so width and height swap roles.
					if (GeometryHelper.FloatApproxEqual(childDuration, 0f, 1E-05f))
					{
						float x = 0f;
						float y = 0f;
						// Stored positions are fractions, so multiplying by slideSize turns them
						// back into slide units before half the parent's padded size is added.
						if (placements.ContainsKey(parent))
						{
							y = placements[parent].Position.Y * slideSize.Height + parent.ActualSize.Height * (1f + spacing) / 2f;
							x = placements[parent].Position.X * slideSize.Width + parent.ActualSize.Width * (1f + spacing) / 2f;
						}
						else
						{
							// With no stored parent placement, the row starts at offsetX plus the
							// parent's width, and half the parent's unpadded height below EndY.
							x = offsetX + parent.ActualSize.Width;
							y = parent.EndY + parent.ActualSize.Height / 2f;
						}
						foreach (ShapeAnimator.AnimatedShape child in children)
						{
							// With spacing 1, a child 20 high and 50 wide gets height 40 and width
							// 100. Starting from x 0, y 100 on a 1000 by 500 slide, its position
							// is (20/1000, 50/500) = (0.02, 0.1), and x then advances to 40.
							float height = child.ActualSize.Height * (1f + spacing);
							float width = child.ActualSize.Width * (1f + spacing);
							placements.Add(child, new ShapeAnimator.NodePlacement
							{
								Position = new PointF((x + height / 2f) / slideSize.Width, (y - width / 2f) / slideSize.Height),
								Depth = 90f
							});
							x += height;
						}
					}
					else
					{
						// A non-zero child Duration requires the parent to be in placements, or
						// the indexer throws KeyNotFoundException. Children form a column with
						// Depth 0, and y decreases by each padded height.
						float x = placements[parent].Position.X * slideSize.Width + parent.ActualSize.Height * (1f + spacing) / 2f;
						float y = placements[parent].Position.Y * slideSize.Height - parent.ActualSize.Width * (1f + spacing) / 2f;
						foreach (ShapeAnimator.AnimatedShape child in children)
						{
							float height = child.ActualSize.Height * (1f + spacing);
							float width = child.ActualSize.Width * (1f + spacing);
							placements.Add(child, new ShapeAnimator.NodePlacement
							{
								Position = new PointF((x + width / 2f) / slideSize.Width, (y + height / 2f) / slideSize.Height),
								Depth = 0f
							});
							y -= height;
						}
					}
				}
				else
				{
					// A vertical angle other than 90 mirrors the 90 case: children go to the left
					// of the parent with Depth -90, and x decreases by each padded height.
					if (GeometryHelper.FloatApproxEqual(childDuration, 0f, 1E-05f))
					{
						float x = 0f;
						float y = 0f;
						if (placements.ContainsKey(parent))
						{
							x = placements[parent].Position.X * slideSize.Width - parent.ActualSize.Width * (1f + spacing) / 2f;
							y = placements[parent].Position.Y * slideSize.Height + parent.ActualSize.Height * (1f + spacing) / 2f;
						}
						else
						{
							// With no stored parent, the row starts at offsetX and half the padded
							// parent height below EndY.
							x = offsetX;
							y = parent.EndY + parent.ActualSize.Height * (1f + spacing) / 2f;
						}
						foreach (ShapeAnimator.AnimatedShape child in children)
						{
							float height = child.ActualSize.Height * (1f + spacing);
							float width = child.ActualSize.Width * (1f + spacing);
							placements.Add(child, new ShapeAnimator.NodePlacement
							{
								Position = new PointF((x - height / 2f) / slideSize.Width, (y - width / 2f) / slideSize.Height),
								Depth = -90f
							});
							x -= height;
						}
					}
					else
					{
						// Builds a column starting left of and above the parent's stored centre,
						// with y decreasing and Depth 0; the parent must already be placed.
						float x = placements[parent].Position.X * slideSize.Width - parent.ActualSize.Height * (1f + spacing) / 2f;
						float y = placements[parent].Position.Y * slideSize.Height - parent.ActualSize.Width * (1f + spacing) / 2f;
						foreach (ShapeAnimator.AnimatedShape child in children)
						{
							float height = child.ActualSize.Height * (1f + spacing);
							float width = child.ActualSize.Width * (1f + spacing);
							placements.Add(child, new ShapeAnimator.NodePlacement
							{
								Position = new PointF((x - width / 2f) / slideSize.Width, (y - height / 2f) / slideSize.Height),
								Depth = 0f
							});
							y -= height;
						}
					}
				}
			}
			else if (GeometryHelper.FloatApproxEqual(childDuration, 0f, 1E-05f))
			{
				// In horizontal mode with child Duration 0, the parent's Duration picks the
				// anchor. A parent Duration other than 0, 90 or -90 places nothing.
				if (GeometryHelper.FloatApproxEqual(parentDuration, 0f, 1E-05f))
				{
					// A parent with Duration 0 is anchored only by EndY and offsetX, so it need
					// not be in placements. Example: EndY 300 and parent height 40 give y 280. A
					// child 20 high with spacing 1 takes 40, is centred at 260, and the next child
					// starts at 240.
					float y = parent.EndY - parent.ActualSize.Height / 2f;
					foreach (ShapeAnimator.AnimatedShape child in children)
					{
						float height = child.ActualSize.Height * (1f + spacing);
						float width = child.ActualSize.Width * (1f + spacing);
						placements.Add(child, new ShapeAnimator.NodePlacement
						{
							Position = new PointF((offsetX + width / 2f) / slideSize.Width, (y - height / 2f) / slideSize.Height),
							Depth = 0f
						});
						y -= height;
					}
				}
				else if (GeometryHelper.FloatApproxEqual(parentDuration, 90f, 1E-05f))
				{
					// For a parent at Duration 90, the column starts half the parent's padded
					// width above its stored centre, plus one unpadded parent height. It sits
					// right of that centre by half the parent's padded height.
					float y = placements[parent].Position.Y * slideSize.Height - parent.ActualSize.Width * (1f + spacing) / 2f + parent.ActualSize.Height;
					float x = placements[parent].Position.X * slideSize.Width + parent.ActualSize.Height * (1f + spacing) / 2f;
					foreach (ShapeAnimator.AnimatedShape child in children)
					{
						float height = child.ActualSize.Height * (1f + spacing);
						float width = child.ActualSize.Width * (1f + spacing);
						placements.Add(child, new ShapeAnimator.NodePlacement
						{
							Position = new PointF((x + width / 2f) / slideSize.Width, (y - height / 2f) / slideSize.Height),
							Depth = 0f
						});
						y -= height;
					}
				}
				else if (GeometryHelper.FloatApproxEqual(parentDuration, -90f, 1E-05f))
				{
					// For -90, the start y is reduced in two steps, by half the padded parent
					// height and then half the padded parent width. x sits left of the centre by
					// half the padded height.
					float y = placements[parent].Position.Y * slideSize.Height - parent.ActualSize.Height * (1f + spacing) / 2f;
					y -= parent.ActualSize.Width * (1f + spacing) / 2f;
					float x = placements[parent].Position.X * slideSize.Width - parent.ActualSize.Height * (1f + spacing) / 2f;
					foreach (ShapeAnimator.AnimatedShape child in children)
					{
						float height = child.ActualSize.Height * (1f + spacing);
						float width = child.ActualSize.Width * (1f + spacing);
						placements.Add(child, new ShapeAnimator.NodePlacement
						{
							Position = new PointF((x - width / 2f) / slideSize.Width, (y - height / 2f) / slideSize.Height),
							Depth = 0f
						});
						y -= height;
					}
				}
			}
			else if (GeometryHelper.FloatApproxEqual(childDuration, -90f, 1E-05f))
			{
				// Child Duration -90 in horizontal mode lays a row leftward from the parent's
				// padded left edge with Depth -90; the parent must be in placements.
				float y = placements[parent].Position.Y * slideSize.Height + parent.ActualSize.Height * (1f + spacing) / 2f;
				float x = placements[parent].Position.X * slideSize.Width - parent.ActualSize.Width * (1f + spacing) / 2f;
				foreach (ShapeAnimator.AnimatedShape child in children)
				{
					float height = child.ActualSize.Height * (1f + spacing);
					float width = child.ActualSize.Width * (1f + spacing);
					placements.Add(child, new ShapeAnimator.NodePlacement
					{
						Position = new PointF((x - height / 2f) / slideSize.Width, (y - width / 2f) / slideSize.Height),
						Depth = -90f
					});
					x -= height;
				}
			}
			else if (GeometryHelper.FloatApproxEqual(childDuration, 90f, 1E-05f))
			{
				// Child Duration 90 mirrors the -90 case rightward, with x growing by each padded
				// height and Depth 90.
				float y = placements[parent].Position.Y * slideSize.Height + parent.ActualSize.Height * (1f + spacing) / 2f;
				float x = placements[parent].Position.X * slideSize.Width + parent.ActualSize.Width * (1f + spacing) / 2f;
				foreach (ShapeAnimator.AnimatedShape child in children)
				{
					float height = child.ActualSize.Height * (1f + spacing);
					float width = child.ActualSize.Width * (1f + spacing);
					placements.Add(child, new ShapeAnimator.NodePlacement
					{
						Position = new PointF((x + height / 2f) / slideSize.Width, (y - width / 2f) / slideSize.Height),
						Depth = 90f
					});
					x += height;
				}
			}
		}

		/// <summary>
		/// Styles 0 to 5 each pick an effect; any other style adds nothing. In every style the
		/// first effect keeps the starting trigger and every later one runs WithPrevious, so one
		/// trigger starts the whole group. Any exception is swallowed by the outer catch, so
		/// effects added before a failure stay on the slide.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AnimateShapes(Slide slide, List<Shape> shapes, int style = 1)
		{
			try
			{
                // pulseEffect is only assigned in style 4.
                Effect pulseEffect;
                switch (style)
                {
                    case 0:
                    case 1:
                    case 2:
                        {
                            List<Effect> effects = new List<Effect>();
                            foreach (Shape shape in shapes)
                            {
                                // Styles 0 and 2 use FadedZoom and style 1 plain Fade, each
                                // lasting 0.5 s.
                                Effect effect = slide.TimeLine.MainSequence.AddEffect(shape, (style == 0 || style == 2) ? MsoAnimEffect.msoAnimEffectFadedZoom : MsoAnimEffect.msoAnimEffectFade, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                                // AddEffect is always called with OnPageClick, then the trigger is
                                // reset here, so only the effect added while effects.Count is 0
                                // keeps OnPageClick.
                                effect.Timing.TriggerType = ((effects.Count > 0) ? MsoAnimTriggerType.msoAnimTriggerWithPrevious : MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                                effect.Timing.Duration = 0.5f;
                                if (style == 2)
                                {
                                    // Style 2 adds a full-intensity bounce at the end of each
                                    // effect.
                                    effect.Timing.BounceEnd = MsoTriState.msoTrue;
                                    effect.Timing.BounceEndIntensity = 1f;
                                }
                                effects.Add(effect);
                            }
                            // Effects are listed in the order of shapes, which is the order
                            // ApplyStaggeredDelays receives them.
                            AnimationDemo.AnimationSettingsForm.ApplyStaggeredDelays(effects, 0f, 0.5f, 0);
                            break;
                        }
                    case 3:
                        {
                            List<Effect> effects = new List<Effect>();
                            foreach (Shape shape in shapes)
                            {
                                Effect effect = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectBounce, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                                effect.Timing.TriggerType = ((effects.Count > 0) ? MsoAnimTriggerType.msoAnimTriggerWithPrevious : MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                                effect.Timing.Duration = 0.5f;
                                try
                                {
                                    // Behaviors is 1-based, and deleting index 3 before 2 keeps
                                    // index 2 pointing at the same behavior. If a delete fails,
                                    // the error is ignored and the effect is still collected.
                                    effect.Behaviors[3].Delete();
                                    effect.Behaviors[2].Delete();
                                }
                                catch
                                {
                                }
                                effects.Add(effect);
                            }
                            AnimationDemo.AnimationSettingsForm.ApplyStaggeredDelays(effects, 0f, 0.5f, 0);
                            break;
                        }
                    case 4:
                        {
                            List<Effect> effects = new List<Effect>();
                            foreach (Shape shape in shapes)
                            {
                                // Style 4 runs in two passes, and this first pass adds an Appear
                                // effect per shape.
                                Effect effect = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectAppear, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                                effect.Timing.TriggerType = ((effects.Count > 0) ? MsoAnimTriggerType.msoAnimTriggerWithPrevious : MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                                effects.Add(effect);
                            }
                            // Clearing the list only forgets the Appear effects; they stay in the
                            // main sequence, and only the pulse effects built below are staggered.
                            effects.Clear();
                            foreach (Shape shape in shapes)
                            {
                                pulseEffect = AnimationTools2.AnimationHelper.AddShapeEffect(slide.TimeLine.MainSequence, shape, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                                // The first pulse starts AfterPrevious, so the pulse group follows
                                // the Appear group instead of waiting for another click.
                                pulseEffect.Timing.TriggerType = ((effects.Count > 0) ? MsoAnimTriggerType.msoAnimTriggerWithPrevious : MsoAnimTriggerType.msoAnimTriggerAfterPrevious);
                                pulseEffect.Timing.Duration = 0.5f;
                                // Width keyframes fall at 0, 0.188, 0.25, 0.438, 0.625, 0.813 and
                                // 1 of the behavior's 0.5 s, so 0.188 is about 0.094 s. The first
                                // and last keyframes use the same string entry, so width ends
                                // where it began.
                                AnimationBehavior animationBehavior = pulseEffect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
                                animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimWidth;
                                animationBehavior.Timing.Duration = 0.5f;
                                animationBehavior.Timing.TriggerDelayTime = 0f;
                                AnimationPoint animationPoint = animationBehavior.PropertyEffect.Points.Add();
                                animationPoint.Time = 0f;
                                animationPoint.Value = StringTable.GetString2(56170);
                                animationPoint = animationBehavior.PropertyEffect.Points.Add();
                                animationPoint.Time = 0.188f;
                                animationPoint.Value = StringTable.GetString2(59740);
                                animationPoint = animationBehavior.PropertyEffect.Points.Add();
                                animationPoint.Time = 0.25f;
                                animationPoint.Value = StringTable.GetString2(56210);
                                animationPoint = animationBehavior.PropertyEffect.Points.Add();
                                animationPoint.Time = 0.438f;
                                animationPoint.Value = StringTable.GetString2(59764);
                                animationPoint = animationBehavior.PropertyEffect.Points.Add();
                                animationPoint.Time = 0.625f;
                                animationPoint.Value = StringTable.GetString2(57252);
                                animationPoint = animationBehavior.PropertyEffect.Points.Add();
                                animationPoint.Time = 0.813f;
                                animationPoint.Value = StringTable.GetString2(59788);
                                animationPoint = animationBehavior.PropertyEffect.Points.Add();
                                animationPoint.Time = 1f;
                                animationPoint.Value = StringTable.GetString2(56170);
                                animationBehavior = pulseEffect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
                                // Height uses the same seven times with its own values, again
                                // closing on its starting entry.
                                animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimHeight;
                                animationBehavior.Timing.Duration = 0.5f;
                                animationBehavior.Timing.TriggerDelayTime = 0f;
                                animationPoint = animationBehavior.PropertyEffect.Points.Add();
                                animationPoint.Time = 0f;
                                animationPoint.Value = StringTable.GetString2(56258);
                                animationPoint = animationBehavior.PropertyEffect.Points.Add();
                                animationPoint.Time = 0.188f;
                                animationPoint.Value = StringTable.GetString2(59814);
                                animationPoint = animationBehavior.PropertyEffect.Points.Add();
                                animationPoint.Time = 0.25f;
                                animationPoint.Value = StringTable.GetString2(56274);
                                animationPoint = animationBehavior.PropertyEffect.Points.Add();
                                animationPoint.Time = 0.438f;
                                animationPoint.Value = StringTable.GetString2(56298);
                                animationPoint = animationBehavior.PropertyEffect.Points.Add();
                                animationPoint.Time = 0.625f;
                                animationPoint.Value = StringTable.GetString2(56322);
                                animationPoint = animationBehavior.PropertyEffect.Points.Add();
                                animationPoint.Time = 0.813f;
                                animationPoint.Value = StringTable.GetString2(59838);
                                animationPoint = animationBehavior.PropertyEffect.Points.Add();
                                animationPoint.Time = 1f;
                                animationPoint.Value = StringTable.GetString2(56258);
                                try
                                {
                                    // Removes the behavior at index 1 of the 1-based collection. A
                                    // failure is ignored, so the effect is still listed.
                                    pulseEffect.Behaviors[1].Delete();
                                }
                                catch
                                {
                                }
                                effects.Add(pulseEffect);
                            }
                            AnimationDemo.AnimationSettingsForm.ApplyStaggeredDelays(effects, 0f, 0.5f, 0);
                            break;
                        }
                    case 5:
                        {
                            List<Effect> effects = new List<Effect>();
                            foreach (Shape shape in shapes)
                            {
                                // Style 5 builds a custom 1 s entrance, and its first effect uses
                                // OnShapeClick instead of OnPageClick.
                                Effect effect = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectCustom, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                                effect.Timing.TriggerType = ((effects.Count > 0) ? MsoAnimTriggerType.msoAnimTriggerWithPrevious : MsoAnimTriggerType.msoAnimTriggerOnShapeClick);
                                effect.Timing.Duration = 1f;
                                AnimationBehavior animationBehavior = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
                                // X and Y move from their first value to a second over 0.001 s, a
                                // near-instant jump before the visible motion.
                                animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimX;
                                animationBehavior.Timing.Duration = 0.001f;
                                animationBehavior.Timing.TriggerDelayTime = 0f;
                                AnimationPoint animationPoint = animationBehavior.PropertyEffect.Points.Add();
                                animationPoint.Time = 0f;
                                animationPoint.Value = StringTable.GetString2(56556);
                                animationPoint = animationBehavior.PropertyEffect.Points.Add();
                                animationPoint.Time = 1f;
                                animationPoint.Value = StringTable.GetString2(59864);
                                animationBehavior = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
                                animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimY;
                                animationBehavior.Timing.Duration = 0.001f;
                                animationBehavior.Timing.TriggerDelayTime = 0f;
                                animationPoint = animationBehavior.PropertyEffect.Points.Add();
                                animationPoint.Time = 0f;
                                animationPoint.Value = StringTable.GetString2(56572);
                                animationPoint = animationBehavior.PropertyEffect.Points.Add();
                                animationPoint.Time = 1f;
                                animationPoint.Value = StringTable.GetString2(59932);
                                animationBehavior = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
                                // Opacity rises from 0 to 1 starting at 0.002 s, and 0.002 + 0.998
                                // = 1 s, the effect's full duration.
                                animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimOpacity;
                                animationBehavior.Timing.Duration = 0.998f;
                                animationBehavior.Timing.TriggerDelayTime = 0.002f;
                                animationPoint = animationBehavior.PropertyEffect.Points.Add();
                                animationPoint.Time = 0f;
                                animationPoint.Value = 0;
                                animationPoint = animationBehavior.PropertyEffect.Points.Add();
                                animationPoint.Time = 1f;
                                animationPoint.Value = 1;
                                // Scale shrinks from 500% to 100% between 0.001 s and 1 s.
                                animationBehavior = effect.Behaviors.Add(MsoAnimType.msoAnimTypeScale);
                                animationBehavior.Timing.Duration = 0.999f;
                                animationBehavior.Timing.TriggerDelayTime = 0.001f;
                                animationBehavior.ScaleEffect.FromX = 500f;
                                animationBehavior.ScaleEffect.FromY = 500f;
                                animationBehavior.ScaleEffect.ToX = 100f;
                                animationBehavior.ScaleEffect.ToY = 100f;
                                animationBehavior = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
                                // From 0.286 s to 1 s (0.286 + 0.714), Y and then X move back to
                                // the same string entries the first Y and X behaviors started
                                // from.
                                animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimY;
                                animationBehavior.Timing.Duration = 0.714f;
                                animationBehavior.Timing.TriggerDelayTime = 0.286f;
                                animationPoint = animationBehavior.PropertyEffect.Points.Add();
                                animationPoint.Time = 0f;
                                animationPoint.Value = StringTable.GetString2(60000);
                                animationPoint = animationBehavior.PropertyEffect.Points.Add();
                                animationPoint.Time = 1f;
                                animationPoint.Value = StringTable.GetString2(56572);
                                animationBehavior = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
                                animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimX;
                                animationBehavior.Timing.Duration = 0.714f;
                                animationBehavior.Timing.TriggerDelayTime = 0.286f;
                                animationPoint = animationBehavior.PropertyEffect.Points.Add();
                                animationPoint.Time = 0f;
                                animationPoint.Value = StringTable.GetString2(60018);
                                animationPoint = animationBehavior.PropertyEffect.Points.Add();
                                animationPoint.Time = 1f;
                                animationPoint.Value = StringTable.GetString2(56556);
                                effects.Add(effect);
                            }
                            AnimationDemo.AnimationSettingsForm.ApplyStaggeredDelays(effects, 0f, 0.5f, 0);
                            break;
                        }
                }
            }
			catch
			{
			}
        }
    }
}
