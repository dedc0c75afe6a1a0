/*
 * Records a PowerPoint shape's state over time as a list of timed snapshots, then turns the
 * changes between them into custom animation effects on the shape's slide. The constructor takes
 * the first snapshot. AppendFrame and TryAddFrame each take another snapshot of the same shape and
 * place it right after the last one, so frames sit back to back. Each frame has a start (OffsetX),
 * a length (OffsetY) and EndTime = OffsetX + OffsetY. BuildEffect and BuildEffects first merge
 * neighbouring frames whose source matches, which rewrites the builder's own list, then work on
 * cloned frames to add effects to the main sequence. BuildEffect makes one effect with a
 * multi-point behavior per changing property, while BuildEffects makes one effect per pair of
 * neighbouring frames.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using Microsoft.Office.Interop.PowerPoint;
using ShapeSnapshots;

namespace SlideFrameAnimation
{
	/// <summary>
	/// Callers read frames by index through the accessors below, which throw on an out-of-range
	/// index as List&lt;T&gt; does.
	/// </summary>
	internal class FrameAnimationBuilder
	{
		/// <summary>
		/// Snapshots the shape at once, so the builder always starts with one frame at time 0
		/// lasting one second. The capturePicture flag is kept and handed to every later snapshot
		/// as well.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public FrameAnimationBuilder(Shape shape, bool capturePicture = true)
		{
			this.capturePicture = true;
			this.frames = new List<ShapeSnapshot>();
			this.TargetShape = shape;
			this.capturePicture = capturePicture;
			ShapeSnapshot frame = new ShapeSnapshot(shape, capturePicture);
			frame.OffsetX = 0f;
			frame.EndTime = 1f;
			frame.OffsetY = 1f;
			this.frames.Add(frame);
		}

		/// <summary>
		/// Adds a snapshot with a fixed one-second length, starting at the last frame's EndTime,
		/// without checking whether anything changed. For example, on a new builder it adds a frame
		/// from 1 to 2, and a second call adds one from 2 to 3.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AppendFrame()
		{
			ShapeSnapshot frame = new ShapeSnapshot(this.TargetShape, this.capturePicture);
			frame.OffsetX = this.frames[this.frames.Count - 1].EndTime;
			frame.OffsetY = 1f;
			frame.EndTime = frame.OffsetX + frame.OffsetY;
			this.frames.Add(frame);
		}

		/// <summary>
		/// Adds a snapshot only if its source differs from the last frame's; otherwise it returns
		/// false and keeps nothing. The duration argument sets the new frame's length.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool TryAddFrame(float duration)
		{
			ShapeSnapshot frame = new ShapeSnapshot(this.TargetShape, this.capturePicture);
			bool unchanged = this.frames.Count > 0 && this.frames[this.frames.Count - 1].SameSourceAs(frame);
			bool result;
			if (unchanged)
			{
				result = false;
			}
			else
			{
				// While only the constructor's frame exists, its one-second placeholder length is
				// replaced by duration, so both frames get the same length. Example:
				// TryAddFrame(0.5) on a new builder gives the first frame 0 to 0.5 and the new one
				// 0.5 to 1.0, and a following TryAddFrame(2) adds 1.0 to 3.0.
				bool isFirst = this.frames.Count == 1;
				if (isFirst)
				{
					this.frames[this.frames.Count - 1].OffsetY = duration;
					this.frames[this.frames.Count - 1].EndTime = duration + this.frames[this.frames.Count - 1].OffsetX;
				}
				frame.OffsetX = this.frames[this.frames.Count - 1].EndTime;
				frame.OffsetY = duration;
				frame.EndTime = frame.OffsetX + frame.OffsetY;
				this.frames.Add(frame);
				result = true;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetFrameCount()
		{
			return this.frames.Count;
		}

		/// <summary>
		/// Returns the Picture of the frame at that index; each frame was snapshotted with the
		/// capturePicture flag given to the constructor.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Image GetFrameImage(int index)
		{
			return this.frames[index].Picture;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ShapeSnapshot GetFrame(int index)
		{
			return this.frames[index];
		}

		/// <summary>
		/// Returns -1 when the frame is not in the list, as List&lt;T&gt;.IndexOf does, comparing
		/// with Equals.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int IndexOfFrame(ShapeSnapshot frame)
		{
			return this.frames.IndexOf(frame);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ShapeSnapshot GetLastFrame()
		{
			return this.frames[this.frames.Count - 1];
		}

		/// <summary>
		/// Calls Detach on the earliest frame only and leaves later frames as they are.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DetachFirstFrame()
		{
			this.frames[0].Detach();
		}

		/// <summary>
		/// Returns one effect or null; showMessage only controls the warning dialogs, not the
		/// result. Calling it rewrites the builder's frame list by merging matching neighbours, so
		/// a later call sees the merged frames.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Microsoft.Office.Interop.PowerPoint.Effect BuildEffect(bool showMessage = true)
		{
			// With a single frame there is nothing to animate, so control goes straight to the
			// dialog and the null return at the end.
			bool hasFrames = this.frames.Count > 1;
			if (hasFrames)
			{
				int count = this.frames.Count;
				for (int i = 0; i < count - 1; i++)
				{
					ShapeSnapshot next = this.frames[i + 1];
					bool same = this.frames[i].SameSourceAs(next);
					// When frames i and i+1 share a source, one of them is dropped. At index 0 the
					// first frame is removed and all timings are rebuilt from 0, so the animation
					// begins with the next frame. Elsewhere frame i takes on the next frame's
					// length, so frames 1–2 and 2–3.5 become one frame 1–3.5.
					if (same)
					{
						bool isFirst = i == 0;
						if (isFirst)
						{
							this.frames.RemoveAt(0);
							this.RecalculateTimings();
						}
						else
						{
							this.frames[i].OffsetY += next.OffsetY;
							this.frames[i].EndTime = this.frames[i].OffsetX + this.frames[i].OffsetY;
							this.frames.RemoveAt(i + 1);
						}
						// count is refreshed after each removal so the loop bound follows the
						// shorter list.
						count = this.frames.Count;
					}
				}
				// Merging can leave a single frame, in which case control falls through to the
				// final dialog and null.
				bool stillHasFrames = this.frames.Count > 1;
				if (stillHasFrames)
				{
					Microsoft.Office.Interop.PowerPoint.Effect effect = null;
					// The slide is looked up once from the target shape. The slide size turns
					// positions and sizes into fractions of the slide.
					Microsoft.Office.Interop.PowerPoint.Slide slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(this.TargetShape);
					SizeF slideSize = PowerPointTools2.PowerPointHelpers.GetSlideSize();
					// Each property type gets its own pass over a fresh clone list, so collapsing
					// frames for one property does not change the list used for the next.
					foreach (SyvoMex.FrameInfoPropType propType in Enum.GetValues(typeof(SyvoMex.FrameInfoPropType)))
					{
						List<ShapeSnapshot> merged = this.CloneFrames();
						count = merged.Count;
						int j = 0;
						// Unlike the first pass, j only advances when the property changes, so a
						// whole run of equal values collapses into its first frame. A match at
						// index 0 drops the leading frame without retiming, so merged[0] keeps its
						// own start. For frames starting at 0, 1 and 2 where the property first
						// changes at the third, merged keeps the frames at 1 and 2, and the
						// behavior starts at 1.
						while (j < count - 1)
						{
							ShapeSnapshot nextFrame = merged[j + 1];
							bool samePropery = merged[j].SamePropertyAs(nextFrame, propType);
							if (samePropery)
							{
								bool isFirst = j == 0;
								if (isFirst)
								{
									merged.RemoveAt(0);
								}
								else
								{
									merged[j].OffsetY += nextFrame.OffsetY;
									merged[j].EndTime = merged[j].OffsetX + merged[j].OffsetY;
									merged.RemoveAt(j + 1);
								}
								count = merged.Count;
							}
							else
							{
								j++;
							}
						}
						// A property that never changes is left with one frame and adds nothing.
						bool changes = merged.Count > 1;
						if (changes)
						{
							bool noEffect = effect == null;
							if (noEffect)
							{
								// The effect is created for the first property that needs one and
								// is shared by every later property's behavior, so each call adds
								// at most one click-triggered effect to the main sequence.
								effect = slide.TimeLine.MainSequence.AddEffect(this.TargetShape, MsoAnimEffect.msoAnimEffectCustom, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
							}
							// span runs from the first kept frame's start to the end of the
							// second-last kept frame, which for back-to-back frames is the last
							// frame's start; in the example above it is 2 - 1 = 1. Each point's
							// Time is its start scaled into 0..1 over that span, so the first
							// point sits at 0 and, for back-to-back frames, the last at 1.
							float span = merged[merged.Count - 2].EndTime - merged[0].OffsetX;
							float start = merged[0].OffsetX;
							// Width and height behaviors are skipped for a target shape that the
							// arranger reports as a transparent text shape. Every other property
							// is animated, and width and height are too when TargetShape is null.
							bool animate = this.TargetShape == null || !ShapeArrangement.ShapeArranger.GetInstance().IsTransparentTextShape(this.TargetShape) || (propType != SyvoMex.FrameInfoPropType.Prop_WIDTH && propType != SyvoMex.FrameInfoPropType.Prop_HEIGHT);
							if (animate)
							{
								AnimationBehavior animationBehavior = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty, -1);
								// The behavior is delayed to the first kept frame's start and
								// lasts the span, so its points line up with the frames' absolute
								// times.
								animationBehavior.Timing.TriggerDelayTime = merged[0].OffsetX;
								animationBehavior.Timing.Duration = span;
								// Each case sets the animated property and adds one point per kept
								// frame; continue then moves to the next property type.
								switch (propType)
								{
								case SyvoMex.FrameInfoPropType.Prop_VISIBLE:
									animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimVisibility;
									for (int k = 0; k < merged.Count; k++)
									{
										AnimationPoint point = animationBehavior.PropertyEffect.Points.Add(-1);
										point.Time = (merged[k].OffsetX - start) / span;
										point.Value = (merged[k].Source.Snapshot.IsVisible ? 1 : 0);
									}
									continue;
								case SyvoMex.FrameInfoPropType.Prop_POSX:
									animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimX;
									for (int k = 0; k < merged.Count; k++)
									{
										// Position uses the shape's centre divided by the slide
										// width, so a centre at 360 on a 720-wide slide gives 0.5.
										float value = merged[k].Source.Snapshot.CenterX / slideSize.Width;
										AnimationPoint point = animationBehavior.PropertyEffect.Points.Add(-1);
										point.Time = (merged[k].OffsetX - start) / span;
										point.Value = value;
									}
									continue;
								case SyvoMex.FrameInfoPropType.Prop_POSY:
									animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimY;
									for (int k = 0; k < merged.Count; k++)
									{
										float value = merged[k].Source.Snapshot.CenterY / slideSize.Height;
										AnimationPoint point = animationBehavior.PropertyEffect.Points.Add(-1);
										point.Time = (merged[k].OffsetX - start) / span;
										point.Value = value;
									}
									continue;
								case SyvoMex.FrameInfoPropType.Prop_WIDTH:
									animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimWidth;
									for (int k = 0; k < merged.Count; k++)
									{
										// Sizes are fractions of the slide size in the same way as
										// positions.
										float value = merged[k].Source.Snapshot.Width / slideSize.Width;
										AnimationPoint point = animationBehavior.PropertyEffect.Points.Add(-1);
										point.Time = (merged[k].OffsetX - start) / span;
										point.Value = value;
									}
									continue;
								case SyvoMex.FrameInfoPropType.Prop_HEIGHT:
									animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimHeight;
									for (int k = 0; k < merged.Count; k++)
									{
										float value = merged[k].Source.Snapshot.Height / slideSize.Height;
										AnimationPoint point = animationBehavior.PropertyEffect.Points.Add(-1);
										point.Time = (merged[k].OffsetX - start) / span;
										point.Value = value;
									}
									continue;
								case SyvoMex.FrameInfoPropType.Prop_ROTATE:
									animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimRotation;
									for (int k = 0; k < merged.Count; k++)
									{
										// Rotation is passed through unscaled.
										float value = merged[k].Source.Snapshot.Rotation;
										AnimationPoint point = animationBehavior.PropertyEffect.Points.Add(-1);
										point.Time = (merged[k].OffsetX - start) / span;
										point.Value = value;
									}
									continue;
								case SyvoMex.FrameInfoPropType.Prop_VISIBLEFILL:
									animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimShapeFillOn;
									for (int k = 0; k < merged.Count; k++)
									{
										AnimationPoint point = animationBehavior.PropertyEffect.Points.Add(-1);
										point.Time = (merged[k].OffsetX - start) / span;
										point.Value = (merged[k].Source.Snapshot.FillVisible ? 1 : 0);
									}
									continue;
								case SyvoMex.FrameInfoPropType.Prop_FILLCOLOR:
									animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimShapeFillColor;
									for (int k = 0; k < merged.Count; k++)
									{
										// Colors go in as the integer stored in the snapshot.
										int value = merged[k].Source.Snapshot.FillColor;
										AnimationPoint point = animationBehavior.PropertyEffect.Points.Add(-1);
										point.Time = (merged[k].OffsetX - start) / span;
										point.Value = value;
									}
									continue;
								case SyvoMex.FrameInfoPropType.Prop_VISIBLELINE:
									animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimShapeLineOn;
									for (int k = 0; k < merged.Count; k++)
									{
										AnimationPoint point = animationBehavior.PropertyEffect.Points.Add(-1);
										point.Time = (merged[k].OffsetX - start) / span;
										point.Value = (merged[k].Source.Snapshot.LineVisible ? 1 : 0);
									}
									continue;
								case SyvoMex.FrameInfoPropType.Prop_LINECOLOR:
									animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimShapeLineColor;
									for (int k = 0; k < merged.Count; k++)
									{
										int value = merged[k].Source.Snapshot.LineColor;
										AnimationPoint point = animationBehavior.PropertyEffect.Points.Add(-1);
										point.Time = (merged[k].OffsetX - start) / span;
										point.Value = value;
									}
									continue;
								case SyvoMex.FrameInfoPropType.Prop_TRANSPARENT:
									animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimOpacity;
									for (int k = 0; k < merged.Count; k++)
									{
										AnimationPoint point = animationBehavior.PropertyEffect.Points.Add(-1);
										point.Time = (merged[k].OffsetX - start) / span;
										// Opacity is the complement of fill transparency, so a
										// transparency of 0.25 becomes 0.75.
										point.Value = 1f - merged[k].Source.Snapshot.FillTransparency;
									}
									continue;
								case SyvoMex.FrameInfoPropType.Prop_FONTNAME:
									animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimTextFontName;
									for (int k = 0; k < merged.Count; k++)
									{
										AnimationPoint point = animationBehavior.PropertyEffect.Points.Add(-1);
										point.Time = (merged[k].OffsetX - start) / span;
										point.Value = merged[k].Source.Snapshot.FontName;
									}
									continue;
								case SyvoMex.FrameInfoPropType.Prop_FONTCOLOR:
									animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimTextFontColor;
									for (int k = 0; k < merged.Count; k++)
									{
										int value = merged[k].Source.Snapshot.FontColor;
										AnimationPoint point = animationBehavior.PropertyEffect.Points.Add(-1);
										point.Time = (merged[k].OffsetX - start) / span;
										point.Value = value;
									}
									continue;
								case SyvoMex.FrameInfoPropType.Prop_FONTSIZE:
									animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimTextFontSize;
									for (int k = 0; k < merged.Count; k++)
									{
										// Font size is given as a ratio to the first kept frame's
										// size, so the first point is 1, and a change from 20 to
										// 30 gives 1.5.
										float value = merged[k].Source.Snapshot.FontSize / merged[0].Source.Snapshot.FontSize;
										AnimationPoint point = animationBehavior.PropertyEffect.Points.Add(-1);
										point.Time = (merged[k].OffsetX - start) / span;
										point.Value = value;
									}
									continue;
								case SyvoMex.FrameInfoPropType.Prop_FONTBOLD:
									animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimTextFontBold;
									for (int k = 0; k < merged.Count; k++)
									{
										AnimationPoint point = animationBehavior.PropertyEffect.Points.Add(-1);
										point.Time = (merged[k].OffsetX - start) / span;
										point.Value = (merged[k].Source.Snapshot.FontBold ? 1 : 0);
									}
									continue;
								case SyvoMex.FrameInfoPropType.Prop_FONTITA:
									animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimTextFontItalic;
									for (int k = 0; k < merged.Count; k++)
									{
										AnimationPoint point = animationBehavior.PropertyEffect.Points.Add(-1);
										point.Time = (merged[k].OffsetX - start) / span;
										point.Value = (merged[k].Source.Snapshot.FontItalic ? 1 : 0);
									}
									continue;
								case SyvoMex.FrameInfoPropType.Prop_FONTUNDERLINE:
									animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimTextFontUnderline;
									for (int k = 0; k < merged.Count; k++)
									{
										AnimationPoint point = animationBehavior.PropertyEffect.Points.Add(-1);
										point.Time = (merged[k].OffsetX - start) / span;
										point.Value = (merged[k].Source.Snapshot.FontUnderline ? 1 : 0);
									}
									// break ends the switch, which is also the end of the loop
									// body, so here it acts like continue.
									break;
								default:
									continue;
								}
							}
						}
					}
					// The dialog is shown when an effect was made. When merging left several
					// frames but no property changed, null is returned with no dialog.
					bool created = effect != null;
					if (created)
					{
						if (showMessage)
						{
							Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(408850), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Warning, "", false);
						}
					}
					return effect;
				}
			}
			// Reached only when one frame or fewer remain; this dialog uses a different string
			// from the one after a created effect.
			if (showMessage)
			{
				Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(408868), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Warning, "", false);
			}
			return null;
		}

		/// <summary>
		/// Runs the same merge pass as BuildEffect, which rewrites the builder's frames, but adds
		/// one effect per neighbouring pair of frames instead of one effect overall. The returned
		/// list is empty when no pair differs in any property, and null when one frame or fewer
		/// remain.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<Microsoft.Office.Interop.PowerPoint.Effect> BuildEffects(bool showMessage = true)
		{
			bool hasFrames = this.frames.Count > 1;
			if (hasFrames)
			{
				int count = this.frames.Count;
				for (int i = 0; i < count - 1; i++)
				{
					ShapeSnapshot next = this.frames[i + 1];
					bool same = this.frames[i].SameSourceAs(next);
					if (same)
					{
						bool isFirst = i == 0;
						if (isFirst)
						{
							this.frames.RemoveAt(0);
							this.RecalculateTimings();
						}
						else
						{
							this.frames[i].OffsetY += next.OffsetY;
							this.frames[i].EndTime = this.frames[i].OffsetX + this.frames[i].OffsetY;
							this.frames.RemoveAt(i + 1);
						}
						count = this.frames.Count;
					}
				}
				bool stillHasFrames = this.frames.Count > 1;
				if (stillHasFrames)
				{
					List<Microsoft.Office.Interop.PowerPoint.Effect> effects = new List<Microsoft.Office.Interop.PowerPoint.Effect>();
					Microsoft.Office.Interop.PowerPoint.Slide slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(this.TargetShape);
					SizeF slideSize = PowerPointTools2.PowerPointHelpers.GetSlideSize();
					List<ShapeSnapshot> snapshots = this.CloneFrames();
					// Step j compares frames j-1 and j. The step takes the earlier frame's length
					// and is placed at the earlier frame's start.
					for (int j = 1; j < snapshots.Count; j++)
					{
						Microsoft.Office.Interop.PowerPoint.Effect effect = null;
						// For frames at 0 (length 0.5), 0.5 (length 2) and 2.5, the first step
						// lasts 0.5 with delay 0, and the second lasts 2 with delay 0.5.
						float duration = snapshots[j - 1].OffsetY;
						float timing = snapshots[j - 1].OffsetX;
						foreach (SyvoMex.FrameInfoPropType propType in Enum.GetValues(typeof(SyvoMex.FrameInfoPropType)))
						{
							ShapeSnapshot previous = snapshots[j - 1];
							// Only properties that differ between the two frames get a behavior.
							// The pair's effect is created for the first such property and shared
							// by the rest.
							bool changed = !snapshots[j].SamePropertyAs(previous, propType);
							if (changed)
							{
								bool noEffect = effect == null;
								if (noEffect)
								{
									effect = slide.TimeLine.MainSequence.AddEffect(this.TargetShape, MsoAnimEffect.msoAnimEffectCustom, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
								}
								AnimationBehavior animationBehavior = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty, -1);
								// Behaviors start with their effect and last the step's length;
								// the effect's own delay places the step in time.
								animationBehavior.Timing.TriggerDelayTime = 0f;
								animationBehavior.Timing.Duration = duration;
								// Each case adds exactly two points: the earlier frame's value at
								// time 0 and the later frame's value at time 1.
								switch (propType)
								{
								case SyvoMex.FrameInfoPropType.Prop_VISIBLE:
									animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimVisibility;
									for (int k = j - 1; k <= j; k++)
									{
										AnimationPoint point = animationBehavior.PropertyEffect.Points.Add(-1);
										point.Time = ((k == j) ? 1f : 0f);
										point.Value = (snapshots[k].Source.Snapshot.IsVisible ? 1 : 0);
									}
									continue;
								case SyvoMex.FrameInfoPropType.Prop_POSX:
									animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimX;
									for (int k = j - 1; k <= j; k++)
									{
										// Positions and sizes are slide fractions, as in
										// BuildEffect.
										float value = snapshots[k].Source.Snapshot.CenterX / slideSize.Width;
										AnimationPoint point = animationBehavior.PropertyEffect.Points.Add(-1);
										point.Time = ((k == j) ? 1f : 0f);
										point.Value = value;
									}
									continue;
								case SyvoMex.FrameInfoPropType.Prop_POSY:
									animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimY;
									for (int k = j - 1; k <= j; k++)
									{
										float value = snapshots[k].Source.Snapshot.CenterY / slideSize.Height;
										AnimationPoint point = animationBehavior.PropertyEffect.Points.Add(-1);
										point.Time = ((k == j) ? 1f : 0f);
										point.Value = value;
									}
									continue;
								case SyvoMex.FrameInfoPropType.Prop_WIDTH:
									animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimWidth;
									for (int k = j - 1; k <= j; k++)
									{
										float value = snapshots[k].Source.Snapshot.Width / slideSize.Width;
										AnimationPoint point = animationBehavior.PropertyEffect.Points.Add(-1);
										point.Time = ((k == j) ? 1f : 0f);
										point.Value = value;
									}
									continue;
								case SyvoMex.FrameInfoPropType.Prop_HEIGHT:
									animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimHeight;
									for (int k = j - 1; k <= j; k++)
									{
										float value = snapshots[k].Source.Snapshot.Height / slideSize.Height;
										AnimationPoint point = animationBehavior.PropertyEffect.Points.Add(-1);
										point.Time = ((k == j) ? 1f : 0f);
										point.Value = value;
									}
									continue;
								case SyvoMex.FrameInfoPropType.Prop_ROTATE:
									animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimRotation;
									for (int k = j - 1; k <= j; k++)
									{
										float value = snapshots[k].Source.Snapshot.Rotation;
										AnimationPoint point = animationBehavior.PropertyEffect.Points.Add(-1);
										point.Time = ((k == j) ? 1f : 0f);
										point.Value = value;
									}
									continue;
								case SyvoMex.FrameInfoPropType.Prop_VISIBLEFILL:
									animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimShapeFillOn;
									for (int k = j - 1; k <= j; k++)
									{
										AnimationPoint point = animationBehavior.PropertyEffect.Points.Add(-1);
										point.Time = ((k == j) ? 1f : 0f);
										point.Value = (snapshots[k].Source.Snapshot.FillVisible ? 1 : 0);
									}
									continue;
								case SyvoMex.FrameInfoPropType.Prop_FILLCOLOR:
									animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimShapeFillColor;
									for (int k = j - 1; k <= j; k++)
									{
										int value = snapshots[k].Source.Snapshot.FillColor;
										AnimationPoint point = animationBehavior.PropertyEffect.Points.Add(-1);
										point.Time = ((k == j) ? 1f : 0f);
										point.Value = value;
									}
									continue;
								case SyvoMex.FrameInfoPropType.Prop_VISIBLELINE:
									animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimShapeLineOn;
									for (int k = j - 1; k <= j; k++)
									{
										AnimationPoint point = animationBehavior.PropertyEffect.Points.Add(-1);
										point.Time = ((k == j) ? 1f : 0f);
										point.Value = (snapshots[k].Source.Snapshot.LineVisible ? 1 : 0);
									}
									continue;
								case SyvoMex.FrameInfoPropType.Prop_LINECOLOR:
									animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimShapeLineColor;
									for (int k = j - 1; k <= j; k++)
									{
										int value = snapshots[k].Source.Snapshot.LineColor;
										AnimationPoint point = animationBehavior.PropertyEffect.Points.Add(-1);
										point.Time = ((k == j) ? 1f : 0f);
										point.Value = value;
									}
									continue;
								case SyvoMex.FrameInfoPropType.Prop_TRANSPARENT:
									animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimOpacity;
									for (int k = j - 1; k <= j; k++)
									{
										AnimationPoint point = animationBehavior.PropertyEffect.Points.Add(-1);
										point.Time = ((k == j) ? 1f : 0f);
										point.Value = 1f - snapshots[k].Source.Snapshot.FillTransparency;
									}
									continue;
								case SyvoMex.FrameInfoPropType.Prop_FONTNAME:
									animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimTextFontName;
									for (int k = j - 1; k <= j; k++)
									{
										AnimationPoint point = animationBehavior.PropertyEffect.Points.Add(-1);
										point.Time = ((k == j) ? 1f : 0f);
										point.Value = snapshots[k].Source.Snapshot.FontName;
									}
									continue;
								case SyvoMex.FrameInfoPropType.Prop_FONTCOLOR:
									animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimTextFontColor;
									for (int k = j - 1; k <= j; k++)
									{
										int value = snapshots[k].Source.Snapshot.FontColor;
										AnimationPoint point = animationBehavior.PropertyEffect.Points.Add(-1);
										point.Time = ((k == j) ? 1f : 0f);
										point.Value = value;
									}
									continue;
								case SyvoMex.FrameInfoPropType.Prop_FONTSIZE:
									animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimTextFontSize;
									for (int k = j - 1; k <= j; k++)
									{
										// The ratio uses the very first frame's font size, not the
										// pair's earlier frame, so every step's sizes are relative
										// to the same base.
										float value = snapshots[k].Source.Snapshot.FontSize / snapshots[0].Source.Snapshot.FontSize;
										AnimationPoint point = animationBehavior.PropertyEffect.Points.Add(-1);
										point.Time = ((k == j) ? 1f : 0f);
										point.Value = value;
									}
									continue;
								case SyvoMex.FrameInfoPropType.Prop_FONTBOLD:
									animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimTextFontBold;
									for (int k = j - 1; k <= j; k++)
									{
										AnimationPoint point = animationBehavior.PropertyEffect.Points.Add(-1);
										point.Time = ((k == j) ? 1f : 0f);
										point.Value = (snapshots[k].Source.Snapshot.FontBold ? 1 : 0);
									}
									continue;
								case SyvoMex.FrameInfoPropType.Prop_FONTITA:
									animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimTextFontItalic;
									for (int k = j - 1; k <= j; k++)
									{
										AnimationPoint point = animationBehavior.PropertyEffect.Points.Add(-1);
										point.Time = ((k == j) ? 1f : 0f);
										point.Value = (snapshots[k].Source.Snapshot.FontItalic ? 1 : 0);
									}
									continue;
								case SyvoMex.FrameInfoPropType.Prop_FONTUNDERLINE:
									animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimTextFontUnderline;
									for (int k = j - 1; k <= j; k++)
									{
										AnimationPoint point = animationBehavior.PropertyEffect.Points.Add(-1);
										point.Time = ((k == j) ? 1f : 0f);
										point.Value = (snapshots[k].Source.Snapshot.FontUnderline ? 1 : 0);
									}
									break;
								default:
									continue;
								}
							}
						}
						bool created = effect != null;
						if (created)
						{
							// Each step runs with the previous item in the main sequence,
							// replacing the click trigger it was added with. Its delay and
							// duration come from the earlier frame.
							effect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
							effect.Timing.Duration = duration;
							effect.Timing.TriggerDelayTime = timing;
							effects.Add(effect);
						}
					}
					// Here the dialog appears when no step produced an effect, the opposite
					// condition from BuildEffect; the empty list is still returned.
					bool noneCreated = effects.Count == 0;
					if (noneCreated)
					{
						if (showMessage)
						{
							Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(408850), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Warning, "", false);
						}
					}
					return effects;
				}
			}
			// Reached only when one frame or fewer remain; the caller gets null rather than an
			// empty list.
			if (showMessage)
			{
				Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(408868), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Warning, "", false);
			}
			return null;
		}

		/// <summary>
		/// Lays the frames end to end from time 0, keeping each length: lengths 1, 0.5 and 2 give
		/// starts 0, 1 and 1.5 and ends 1, 1.5 and 3.5. It is used after the first frame is
		/// dropped, so the rest shift back to start at 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RecalculateTimings()
		{
			float time = 0f;
			foreach (ShapeSnapshot frame in this.frames)
			{
				frame.OffsetX = time;
				frame.EndTime = frame.OffsetX + frame.OffsetY;
				time += frame.OffsetY;
			}
		}

		/// <summary>
		/// Returns a new list holding each frame's Clone in the same order, so removals made while
		/// merging per property leave the builder's own list untouched.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private List<ShapeSnapshot> CloneFrames()
		{
			List<ShapeSnapshot> list = new List<ShapeSnapshot>();
			foreach (ShapeSnapshot frame in this.frames)
			{
				list.Add(frame.Clone());
			}
			return list;
		}

		/// <summary>
		/// The shape every snapshot is taken from and that effects are added to. It is public and
		/// writable, so reassigning it sends later snapshots and effects to another shape.
		/// </summary>
		public Shape TargetShape;

		/// <summary>
		/// Passed to the ShapeSnapshot constructor for every frame.
		/// </summary>
		private bool capturePicture;

		/// <summary>
		/// Frames in time order. The list starts with one frame, and since frames are removed only
		/// while more than one remains, it never becomes empty.
		/// </summary>
		private List<ShapeSnapshot> frames;
	}
}
