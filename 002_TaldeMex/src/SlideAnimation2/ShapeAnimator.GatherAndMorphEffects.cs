/*
 * Builds PowerPoint main-sequence animations: a pulse of enlarging, fading copies, small dots that
 * run through sampled outline points, gather motions toward fixed values or a target shape, and
 * morph effects that carry a shape from another shape's or text range's bounds. Range-based entry
 * points take the slide from the range's parent and get the shape list from the ShapeArranger
 * singleton, then call the per-shape methods. Every morph goes through AddPositionEffect, which
 * creates the effect and its position and scale behaviors; callers then append rotation, font-size
 * or colour behaviors. Several methods read Control.ModifierKeys when they run, so held Ctrl,
 * Shift or Alt keys change what is built.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SlideAnimation2
{
    using PowerPoint = Microsoft.Office.Interop.PowerPoint;
    using Office = Microsoft.Office.Core;
	internal partial class ShapeAnimator
	{
		/// <summary>
		/// Gives shape a Zoom effect on click, then three pasted copies that each grow from 100% to
		/// 150% and fade out over 0.75 s before being hidden, which makes rings spread out from the
		/// shape.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void AddPulseZoomAnimation (PowerPoint.Slide slide, PowerPoint.Shape shape, int count)
		{
			var zoomEffect = slide.TimeLine.MainSequence.AddEffect (shape, PowerPoint.MsoAnimEffect.msoAnimEffectZoom, PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
			zoomEffect.EffectParameters.Direction = PowerPoint.MsoAnimDirection.msoAnimDirectionOutBottom;
			int pass = 0;
			// The post-increment compares 0, 1 and 2 against 3, so the body runs three times, with
			// pass equal to 1, 2 and 3 inside it.
			while(pass ++ < 3)
			{
				// The pulse behaviors go on a fresh copy made on each pass, not on shape itself.
				var copy = PowerPointClipboard.PowerPointHelper2.PasteShapeCopy (shape, false, true, true);
				var effect = AnimationTools2.AnimationHelper.AddShapeEffect (slide.TimeLine.MainSequence, copy, PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
				var behavior = effect.Behaviors.Add (PowerPoint.MsoAnimType.msoAnimTypeScale, -1);
				behavior.ScaleEffect.FromX = 100;
				behavior.ScaleEffect.FromY = 100;
				behavior.ScaleEffect.ToX = 150;
				behavior.ScaleEffect.ToY = 150;
				behavior.Timing.Duration = 0.75f;
				behavior = effect.Behaviors.Add (PowerPoint.MsoAnimType.msoAnimTypeFilter, -1);
				behavior.FilterEffect.Type = PowerPoint.MsoAnimFilterEffectType.msoAnimFilterEffectTypeFade;
				// Reveal is false, so the fade runs from visible to invisible while the copy
				// scales up.
				behavior.FilterEffect.Reveal = Office.MsoTriState.msoFalse;
				behavior.Timing.Duration = 0.75f;
				behavior = effect.Behaviors.Add (PowerPoint.MsoAnimType.msoAnimTypeSet, -1);
				behavior.SetEffect.Property = PowerPoint.MsoAnimProperty.msoAnimVisibility;
				behavior.Timing.Duration = 0.001f;
				// The visibility set starts at 0.749 s and lasts 0.001 s, so it ends at 0.75 s,
				// together with the scale and fade behaviors.
				behavior.Timing.TriggerDelayTime = 0.749f;
				// The first copy starts after the Zoom effect ends; the second and third copies
				// start with the copy before them.
				effect.Timing.TriggerType = pass == 1 ? PowerPoint.MsoAnimTriggerType.msoAnimTriggerAfterPrevious : PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
				if(pass > 1)
				{
					// Staggers the later copies: pass 2 waits 0.1 s and pass 3 waits 0.2 s.
					effect.Timing.TriggerDelayTime = 0.1f * (pass - 1);
				}
			}
		}
		
		/// <summary>
		/// Expands the range into single shapes and gives each one its own dot trail; slide is null
		/// when the range's parent is not a Slide.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void AnimateOutlineDotsRange (PowerPoint.ShapeRange range)
		{
			var slide = range.Parent as PowerPoint.Slide;
			AnimateShapes (slide, ShapeArrangement.ShapeArranger.GetInstance ().ListShapes (range));
		}
		
		/// <summary>
		/// Works through the list in order, appending each shape's dot effects after the previous
		/// shape's; an empty list adds nothing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void AnimateShapes (PowerPoint.Slide slide, System.Collections.Generic.List<PowerPoint.Shape> shapes)
		{
			foreach(var shape in shapes)
			{
				AddOutlineDotsAnimation (slide, shape);
			}
		}
		
		/// <summary>
		/// For every point sampled from the shape, adds an effect on a 15-point oval that sets its
		/// X and Y from that point, shrinks it to 0% and fades it out over 0.5 s, then hides it. If
		/// no points are returned, nothing is added to the slide.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void AddOutlineDotsAnimation (PowerPoint.Slide slide, PowerPoint.Shape shape)
		{
			var points = ShapeArrangement.ShapeArranger.GetInstance ().SamplePathPoints (shape, 7);
			if(points.Count > 0)
			{
				var slideSize = PowerPointTools2.PowerPointHelpers.GetSlideSize ();
				float delayStep = 0.01f;
				var dots = new System.Collections.Generic.List<PowerPoint.Shape> ();
				// The number of passes is the sum of the held modifiers: Ctrl adds 1, Shift 2 and
				// Alt 4, so Ctrl+Shift gives 3 passes and no modifier gives 1.
				int passes = 1;
				if(Control.ModifierKeys != Keys.None)
				{
					passes = 0;
					if((Control.ModifierKeys & Keys.Control) == Keys.Control) passes++;
					if((Control.ModifierKeys & Keys.Shift) == Keys.Shift) passes += 2;
					if((Control.ModifierKeys & Keys.Alt) == Keys.Alt) passes += 4;
				}
				if(passes < 1) passes = 1;
				while(passes-- > 0)
				{
					// index is reset on each pass, so the first dot of every pass waits for its
					// own click.
					int index = 0;
					foreach(var point in points)
					{
						// IndexOf returns the first equal element, so a point equal to an earlier
						// one maps to that earlier slot.
						int pointIndex = points.IndexOf (point);
						PowerPoint.Shape dot = null;
						if(pointIndex < dots.Count)
						{
							dot = dots[pointIndex];
						}
						else
						{
							// A new dot is placed just off the top-left corner of the slide; where
							// it shows during the show comes from the X and Y behaviors below.
							dot = slide.Shapes.AddShape (Office.MsoAutoShapeType.msoShapeOval, -20f, -20f, 15f, 15f);
						}
						dot.Line.Visible = Office.MsoTriState.msoFalse;
						var effect = AnimationTools2.AnimationHelper.AddShapeEffect (slide.TimeLine.MainSequence, dot, PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
						var behavior = effect.Behaviors.Add (PowerPoint.MsoAnimType.msoAnimTypeProperty, -1);
						behavior.Timing.Duration = 0.5f;
						behavior.PropertyEffect.Property = PowerPoint.MsoAnimProperty.msoAnimX;
						var animPoint = behavior.PropertyEffect.Points.Add ();
						animPoint.Time = 0f;
						// Positions are fractions of the slide size: a point at X = 480 on a
						// 960-wide slide gives 0.5. The end value formats the same fraction with a
						// string-table template.
						animPoint.Value = Convert.ToString (point.X / slideSize.Width);
						animPoint = behavior.PropertyEffect.Points.Add ();
						animPoint.Time = 1f;
						animPoint.Value = string.Format (Resources3.StringTable.GetString2 (58408), point.X / slideSize.Width);
						behavior = effect.Behaviors.Add (PowerPoint.MsoAnimType.msoAnimTypeProperty, -1);
						behavior.Timing.Duration = 0.5f;
						behavior.PropertyEffect.Property = PowerPoint.MsoAnimProperty.msoAnimY;
						animPoint = behavior.PropertyEffect.Points.Add ();
						animPoint.Time = 0f;
						animPoint.Value = Convert.ToString (point.Y / slideSize.Height);
						animPoint = behavior.PropertyEffect.Points.Add ();
						animPoint.Time = 1f;
						animPoint.Value = string.Format (Resources3.StringTable.GetString2 (58408), point.Y / slideSize.Height);
						// Scaling from 100 to 0 and fading out together make the dot shrink away
						// over the same 0.5 s.
						behavior = effect.Behaviors.Add (PowerPoint.MsoAnimType.msoAnimTypeScale, -1);
						behavior.Timing.Duration = 0.5f;
						behavior.ScaleEffect.FromX = 100;
						behavior.ScaleEffect.FromY = 100;
						behavior.ScaleEffect.ToX = 0;
						behavior.ScaleEffect.ToY = 0;
						behavior = effect.Behaviors.Add (PowerPoint.MsoAnimType.msoAnimTypeFilter, -1);
						behavior.Timing.Duration = 0.5f;
						behavior.FilterEffect.Type = PowerPoint.MsoAnimFilterEffectType.msoAnimFilterEffectTypeFade;
						behavior.FilterEffect.Reveal = Office.MsoTriState.msoFalse;
						behavior = effect.Behaviors.Add (PowerPoint.MsoAnimType.msoAnimTypeSet, -1);
						behavior.Timing.Duration = 0.001f;
						// The visibility set ends at 0.5 s, so the dot is hidden when the shrink
						// and fade finish.
						behavior.Timing.TriggerDelayTime = 0.499f;
						behavior.SetEffect.Property = PowerPoint.MsoAnimProperty.msoAnimVisibility;
						behavior.SetEffect.To = 0;
						// The first dot keeps its on-click trigger and index becomes 1. Each later
						// dot starts with the previous one after index × 0.01 s, measured after
						// the increment: the second dot waits 0.02 s and the third 0.03 s.
						if(index ++ > 0)
						{
							effect.Timing.TriggerDelayTime = index * delayStep;
							effect.Timing.TriggerType = PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Expands the range into single shapes and gathers them; toCenter is passed on unchanged.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void GatherShapeRange (PowerPoint.ShapeRange range, bool toCenter = true)
		{
			var slide = range.Parent as PowerPoint.Slide;
			GatherShapes (slide, ShapeArrangement.ShapeArranger.GetInstance ().ListShapes (range), toCenter);
		}
		
		/// <summary>
		/// With toCenter false, the last shape in the list is the target and is skipped, so every
		/// other shape moves toward it; this case needs a non-empty list, because shapes[-1]
		/// throws. With toCenter true, the target is null and no shape is skipped.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void GatherShapes (PowerPoint.Slide slide, System.Collections.Generic.List<PowerPoint.Shape> shapes, bool toCenter = true)
		{
			PowerPoint.Shape target = toCenter ? null : shapes[shapes.Count - 1];
			foreach(var shape in shapes)
			{
				if(shape != target)
				{
					AddGatherAnimation (slide, shape, target);
				}
			}
		}
		
		/// <summary>
		/// Adds a 0.5 s effect that animates X and Y from string-table start values to either
		/// string-table end values (when target is null) or the target's centre as a fraction of
		/// the slide. For example, a target centred at X = 720 on a 960-wide slide gives "0.75".
		/// Modifier keys are read on each call.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void AddGatherAnimation (PowerPoint.Slide slide, PowerPoint.Shape shape, PowerPoint.Shape target = null)
		{
			var slideSize = PowerPointTools2.PowerPointHelpers.GetSlideSize ();
			var effect = AnimationTools2.AnimationHelper.AddShapeEffect (slide.TimeLine.MainSequence, shape, PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
			var behavior = effect.Behaviors.Add (PowerPoint.MsoAnimType.msoAnimTypeProperty, -1);
			behavior.Timing.Duration = 0.5f;
			behavior.Timing.TriggerDelayTime = 0f;
			behavior.PropertyEffect.Property = PowerPoint.MsoAnimProperty.msoAnimX;
			var point = behavior.PropertyEffect.Points.Add ();
			point.Time = 0f;
			point.Value = Resources3.StringTable.GetString2 (56346);
			point = behavior.PropertyEffect.Points.Add ();
			point.Time = 1f;
			point.Value = target == null ? Resources3.StringTable.GetString2 (56556) : (Layout.GeometryHelper.GetShapeCenter (target).X / slideSize.Width).ToString ();
			behavior = effect.Behaviors.Add (PowerPoint.MsoAnimType.msoAnimTypeProperty, -1);
			behavior.Timing.Duration = 0.5f;
			behavior.Timing.TriggerDelayTime = 0f;
			behavior.PropertyEffect.Property = PowerPoint.MsoAnimProperty.msoAnimY;
			point = behavior.PropertyEffect.Points.Add ();
			point.Time = 0f;
			point.Value = Resources3.StringTable.GetString2 (56404);
			point = behavior.PropertyEffect.Points.Add ();
			point.Time = 1f;
			point.Value = target == null ? Resources3.StringTable.GetString2 (56572) : (Layout.GeometryHelper.GetShapeCenter (target).Y / slideSize.Height).ToString ();
			// With Ctrl held, height and width are also animated, toward the target's size as a
			// fraction of the slide size when a target is given.
			if((Control.ModifierKeys & Keys.Control) == Keys.Control)
			{
				behavior = effect.Behaviors.Add (PowerPoint.MsoAnimType.msoAnimTypeProperty, -1);
				behavior.Timing.Duration = 0.5f;
				behavior.Timing.TriggerDelayTime = 0f;
				behavior.PropertyEffect.Property = PowerPoint.MsoAnimProperty.msoAnimHeight;
				point = behavior.PropertyEffect.Points.Add ();
				point.Time = 0f;
				point.Value = Resources3.StringTable.GetString2 (57184);
				point = behavior.PropertyEffect.Points.Add ();
				point.Time = 1f;
				point.Value = target == null ? Resources3.StringTable.GetString2 (56258) : (target.Height / slideSize.Height).ToString ();
				behavior = effect.Behaviors.Add (PowerPoint.MsoAnimType.msoAnimTypeProperty, -1);
				behavior.Timing.Duration = 0.5f;
				behavior.Timing.TriggerDelayTime = 0f;
				behavior.PropertyEffect.Property = PowerPoint.MsoAnimProperty.msoAnimWidth;
				point = behavior.PropertyEffect.Points.Add ();
				point.Time = 0f;
				point.Value = Resources3.StringTable.GetString2 (57152);
				point = behavior.PropertyEffect.Points.Add ();
				point.Time = 1f;
				point.Value = target == null ? Resources3.StringTable.GetString2 (56170) : (target.Width / slideSize.Width).ToString ();
			}
			// With Shift held, rotation is also animated, toward the target's Rotation in degrees
			// when a target is given.
			if((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
			{
				behavior = effect.Behaviors.Add (PowerPoint.MsoAnimType.msoAnimTypeProperty, -1);
				behavior.Timing.Duration = 0.5f;
				behavior.Timing.TriggerDelayTime = 0f;
				behavior.PropertyEffect.Property = PowerPoint.MsoAnimProperty.msoAnimRotation;
				point = behavior.PropertyEffect.Points.Add ();
				point.Time = 0f;
				point.Value = Resources3.StringTable.GetString2 (58448);
				point = behavior.PropertyEffect.Points.Add ();
				point.Time = 1f;
				point.Value = target == null ? Resources3.StringTable.GetString2 (57966) : target.Rotation.ToString ();
			}
		}
		
		/// <summary>
		/// Moves shape from the bounds of textRange by calling AddPositionEffect, then adds
		/// font-size and rotation behaviors when they differ. The rotation is compared with the
		/// shape that holds textRange. The effect is returned so callers can set its trigger.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PowerPoint.Effect AddTextMorphEffect (PowerPoint.Shape shape, PowerPoint.TextRange textRange, bool setOnly)
		{
			var sourceShape = ShapeArrangement.ShapeArranger.GetInstance ().GetShapeFromTextRange (textRange);
			var effect = AddPositionEffect (shape, new System.Drawing.RectangleF (textRange.BoundLeft, textRange.BoundTop, textRange.BoundWidth, textRange.BoundHeight), setOnly);
			// Font size is only compared when the shape holds non-empty text.
			if(shape.TextFrame2.HasText == Office.MsoTriState.msoTrue && shape.TextFrame2.TextRange.Text != "")
			{
				float rangeSize = textRange.Font.Size;
				float shapeSize = shape.TextFrame2.TextRange.Font.Size;
				// No font behavior is added when either size reads -1 or the two sizes are equal.
				if(rangeSize != shapeSize && rangeSize != -1 && shapeSize != -1)
				{
					var behavior = effect.Behaviors.Add (PowerPoint.MsoAnimType.msoAnimTypeProperty, -1);
					behavior.PropertyEffect.Property = PowerPoint.MsoAnimProperty.msoAnimTextFontSize;
					// The start value is the size ratio: a 24-point range over a 12-point shape
					// gives "2". When setOnly is true the end value is the same ratio, so the size
					// is held rather than animated.
					behavior.PropertyEffect.From = (rangeSize / shapeSize).ToString ();
					behavior.PropertyEffect.To = setOnly ? (rangeSize / shapeSize).ToString () : Resources3.StringTable.GetString2 (57762);
				}
			}
			// Rotation is only added when the angles differ by more than 1e-5. It runs from the
			// text's shape angle to this shape's angle, or stays at the text's angle when setOnly
			// is true.
			if(!Layout.GeometryHelper.FloatApproxEqual (shape.Rotation, sourceShape.Rotation, 1e-5f))
			{
				var rotation = effect.Behaviors.Add (PowerPoint.MsoAnimType.msoAnimTypeRotation, -1);
				rotation.RotationEffect.From = sourceShape.Rotation;
				rotation.RotationEffect.To = setOnly ? sourceShape.Rotation : shape.Rotation;
			}
			return effect;
		}
		
		/// <summary>
		/// Moves shape from the bounds of source, then adds rotation and fill-colour behaviors when
		/// they differ from source.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PowerPoint.Effect AddShapeMorphEffect (PowerPoint.Shape shape, PowerPoint.Shape source, bool setOnly)
		{
			var effect = AddPositionEffect (shape, new System.Drawing.RectangleF (source.Left, source.Top, source.Width, source.Height), setOnly);
			if(!Layout.GeometryHelper.FloatApproxEqual (shape.Rotation, source.Rotation, 1e-5f))
			{
				var rotation = effect.Behaviors.Add (PowerPoint.MsoAnimType.msoAnimTypeRotation, -1);
				rotation.RotationEffect.From = source.Rotation;
				rotation.RotationEffect.To = setOnly ? source.Rotation : shape.Rotation;
			}
			try
			{
				// Colour is only animated when both fills are visible and solid and their RGB
				// values differ. Any exception inside this block is discarded, and the effect is
				// still returned.
				if(shape.Fill.Visible == Office.MsoTriState.msoTrue && shape.Fill.Type == Office.MsoFillType.msoFillSolid && source.Fill.Visible == Office.MsoTriState.msoTrue && source.Fill.Type == Office.MsoFillType.msoFillSolid)
				{
					if(source.Fill.ForeColor.RGB != shape.Fill.ForeColor.RGB)
					{
						var color = effect.Behaviors.Add (PowerPoint.MsoAnimType.msoAnimTypeColor, -1);
						color.ColorEffect.From.RGB = source.Fill.ForeColor.RGB;
						color.ColorEffect.To.RGB = setOnly ? source.Fill.ForeColor.RGB : shape.Fill.ForeColor.RGB;
					}
				}
			}
			catch
			{
			}
			return effect;
		}
		
		/// <summary>
		/// Creates an on-click effect that carries shape from the centre and size of bounds. With
		/// setOnly, it snaps the X and Y position there in 0.1 s. Otherwise it follows a 0.5 s
		/// motion path from the centre of bounds to the shape's own centre, with an opacity change
		/// between string-table values.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PowerPoint.Effect AddPositionEffect (PowerPoint.Shape shape, System.Drawing.RectangleF bounds, bool setOnly = false)
		{
			var slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide (shape);
			var effect = AnimationTools2.AnimationHelper.AddShapeEffect (slide.TimeLine.MainSequence, shape, PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
			var slideSize = PowerPointTools2.PowerPointHelpers.GetSlideSize ();
			PowerPoint.AnimationBehavior behavior = null;
			if(setOnly)
			{
				effect.Timing.Duration = 0.1f;
				behavior = effect.Behaviors.Add (PowerPoint.MsoAnimType.msoAnimTypeSet, -1);
				behavior.SetEffect.Property = PowerPoint.MsoAnimProperty.msoAnimX;
				// The set targets are fractions of the slide size: Left 100 and Width 200 on a
				// 960-wide slide give (100 + 100) / 960 ≈ 0.208.
				behavior.SetEffect.To = (bounds.Left + bounds.Width / 2) / slideSize.Width;
				behavior = effect.Behaviors.Add (PowerPoint.MsoAnimType.msoAnimTypeSet, -1);
				behavior.SetEffect.Property = PowerPoint.MsoAnimProperty.msoAnimY;
				behavior.SetEffect.To = (bounds.Top + bounds.Height / 2) / slideSize.Height;
				behavior.Timing.Duration = 0.1f;
			}
			else
			{
				effect.Timing.Duration = 0.5f;
				var path = new System.Collections.Generic.List<PointF> ();
				var points = new System.Collections.Generic.List<PointF> ();
				// The path runs from the centre of bounds to the shape's current centre, so the
				// animation ends with the shape where it already sits.
				points.Add (new System.Drawing.PointF (bounds.Left + bounds.Width / 2, bounds.Top + bounds.Height / 2));
				points.Add (Layout.GeometryHelper.GetShapeCenter (shape));
				path = points;
				behavior = effect.Behaviors.Add (PowerPoint.MsoAnimType.msoAnimTypeMotion, -1);
				behavior.MotionEffect.Path = BuildPolylinePath (path, shape);
				behavior.Timing.Duration = 0.5f;
				behavior = effect.Behaviors.Add (PowerPoint.MsoAnimType.msoAnimTypeProperty, -1);
				behavior.PropertyEffect.Property = PowerPoint.MsoAnimProperty.msoAnimOpacity;
				behavior.PropertyEffect.From = Resources3.StringTable.GetString2 (56546);
				behavior.PropertyEffect.To = Resources3.StringTable.GetString2 (57762);
			}
			// A scale behavior is added only when the width or height differs from bounds by more
			// than 1e-5. Each axis starts at bounds / shape × 100: a 50-wide bounds on a 100-wide
			// shape gives FromX 50.
			if(!Layout.GeometryHelper.FloatApproxEqual (shape.Width, bounds.Width, 1e-5f) || !Layout.GeometryHelper.FloatApproxEqual (shape.Height, bounds.Height, 1e-5f))
			{
				behavior = effect.Behaviors.Add (PowerPoint.MsoAnimType.msoAnimTypeScale, -1);
				if(Layout.GeometryHelper.FloatApproxEqual (shape.Width, bounds.Width, 1e-5f))
				{
					behavior.ScaleEffect.FromX = 100f;
				}
				else
				{
					behavior.ScaleEffect.FromX = (float)(bounds.Width / shape.Width * 100);
				}
				if(Layout.GeometryHelper.FloatApproxEqual (shape.Height, bounds.Height, 1e-5f))
				{
					behavior.ScaleEffect.FromY = 100;
				}
				else
				{
					behavior.ScaleEffect.FromY = (float)(bounds.Height / shape.Height * 100);
				}
				// setOnly holds the start scale; otherwise the shape scales back to 100% with the
				// motion.
				if(setOnly)
				{
					behavior.ScaleEffect.ToX = behavior.ScaleEffect.FromX;
					behavior.ScaleEffect.ToY = behavior.ScaleEffect.FromY;
					behavior.Timing.Duration = 0.1f;
				}
				else
				{
					behavior.ScaleEffect.ToX = 100f;
					behavior.ScaleEffect.ToY = 100f;
					behavior.Timing.Duration = 0.5f;
				}
			}
			return effect;
		}
		
		/// <summary>
		/// Builds effects on the source slide that carry the source text to the target text's place
		/// and size. The collected effects are placed at index 1 of the source slide's main
		/// sequence.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void AddTextMorphBetweenSlides (PowerPoint.Slide sourceSlide, PowerPoint.TextRange sourceText, PowerPoint.Slide targetSlide, PowerPoint.TextRange targetText)
		{
			var sourceShape = ShapeArrangement.ShapeArranger.GetInstance ().GetShapeFromTextRange (sourceText);
			var targetShape = ShapeArrangement.ShapeArranger.GetInstance ().GetShapeFromTextRange (targetText);
			var effects = new System.Collections.Generic.List<PowerPoint.Effect> ();
			// When the source text is all of its shape's trimmed text, the shape itself is
			// morphed. A set-only effect first holds it at the target's bounds, then an animated
			// effect runs, both after the previous effect. Only the animated effect is collected.
			if(sourceText.Text.Trim () == sourceShape.TextFrame2.TextRange.Text.Trim ())
			{
				var effect = AddTextMorphEffect (sourceShape, targetText, true);
				effect.Timing.TriggerType = PowerPoint.MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
				effect = AddTextMorphEffect (sourceShape, targetText, false);
				effect.Timing.TriggerType = PowerPoint.MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
				effects.Add (effect);
			}
			else
			{
				// Otherwise the shape's formatting is picked up, only the source text is copied
				// and pasted onto the source slide, and the formatting is applied to the paste.
				// Paste()[1] is the first pasted shape, because Office collections are 1-based.
				sourceShape.PickUp ();
				sourceText.Copy ();
				var copy = sourceSlide.Shapes.Paste ()[1];
				copy.Apply ();
				// Centres the copy on the source text's bounds, so the morph starts from where
				// that text sits within its shape.
				ShapeArrangement.ShapeArranger.GetInstance ().MoveShapeCenterTo (copy, new System.Drawing.PointF (sourceText.BoundLeft + sourceText.BoundWidth / 2, sourceText.BoundTop + sourceText.BoundHeight / 2));
				var morphEffect = AddTextMorphEffect (copy, targetText, true);
				morphEffect.Timing.TriggerType = PowerPoint.MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
				morphEffect = AddTextMorphEffect (copy, targetText, false);
				morphEffect.Timing.TriggerType = PowerPoint.MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
				effects.Add (morphEffect);
				// After the morph, the copy gets an exit Appear effect and the source shape then
				// an entry Appear effect, each after the previous one.
				var appearEffect = sourceSlide.TimeLine.MainSequence.AddEffect (copy, PowerPoint.MsoAnimEffect.msoAnimEffectAppear, PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
				appearEffect.Timing.TriggerType = PowerPoint.MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
				appearEffect.Exit = Office.MsoTriState.msoTrue;
				effects.Add (appearEffect);
				appearEffect = sourceSlide.TimeLine.MainSequence.AddEffect (sourceShape, PowerPoint.MsoAnimEffect.msoAnimEffectAppear, PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
				appearEffect.Timing.TriggerType = PowerPoint.MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
				effects.Add (appearEffect);
			}
			// For a different target slide, the target slide's entry transition is set to none. On
			// the same slide, the target shape gets an exit Appear effect that runs with the
			// previous one.
			if(targetSlide != sourceSlide)
			{
				targetSlide.SlideShowTransition.EntryEffect = PowerPoint.PpEntryEffect.ppEffectNone;
			}
			else
			{
				var exitEffect = targetSlide.TimeLine.MainSequence.AddEffect (targetShape, PowerPoint.MsoAnimEffect.msoAnimEffectAppear, PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
				exitEffect.Timing.TriggerType = PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
				exitEffect.Exit = Office.MsoTriState.msoTrue;
				effects.Add (exitEffect);
			}
			GetInstance ().PlaceEffectsAtIndex (sourceSlide, effects, 1);
		}
	}
}
