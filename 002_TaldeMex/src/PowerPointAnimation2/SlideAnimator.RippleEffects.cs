/*
 * Builds PowerPoint animations for a selection of shapes: a chain in which each shape moves, fades
 * and scales onto the last shape, and ripple effects that draw unfilled oval rings around each
 * shape and animate them growing and fading. Each builder first tries to load an effect for its
 * target from an animation XML stream, then from a file, and builds its own effect only when
 * neither yields one. All effects are appended to the owning slide's main timeline sequence. The
 * ripple builders then change trigger types so that one click starts the first effect and the rest
 * follow on their own. ApplyRippleByPreset picks between the single-ring and multi-ring ripple.
 */
namespace PowerPointAnimation2 {

	internal partial class SlideAnimator {

		/// <summary>
		/// Treats the last list entry as the target and animates every other shape toward it, so
		/// the list needs at least one shape. The target gets a loaded effect or a zoom effect.
		/// Each other shape gets a fade, motion and scale effect that carries its center to the
		/// target's center at the target's size. connector and direction are passed by ref so a
		/// caller can hand in a line from an earlier call, which gets an exit wipe before being
		/// replaced. Always returns S_OK.
		/// </summary>
		private static SyvoMex.HRESULT AnimateShapeChain(
			System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape> shapes,
			ref Microsoft.Office.Interop.PowerPoint.Shape connector,
			ref Microsoft.Office.Interop.PowerPoint.MsoAnimDirection direction,
			bool drawConnector = false,
			int delayOrder = -1,
			string effectFile = "",
			System.IO.Stream effectStream = null)
		{
			// Every effect and connector line is added to the slide that owns the first shape.
			Microsoft.Office.Interop.PowerPoint.Slide slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(shapes[0]);
			// Motion offsets and scale factors below are all measured against this target.
			Microsoft.Office.Interop.PowerPoint.Shape target = shapes[shapes.Count - 1];
			System.Drawing.SizeF slideSize = PowerPointTools2.PowerPointHelpers.GetSlideSize();
			System.Drawing.PointF targetCenter = Layout.GeometryHelper.GetShapeCenter(target);
			Microsoft.Office.Interop.PowerPoint.Effect effect = null;
			if( effectStream != null ) {
				effect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInStream(
					effectStream,
					new System.Collections.Generic.KeyValuePair<SlideAnimation.SlideAnimator.AnimationGroup, int>(
						SlideAnimation.SlideAnimator.AnimationGroup.Sp_Normal, 0), 1, target, null);
			} else if( effectFile != "" ) {
				effect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInFile(
					effectFile,
					new System.Collections.Generic.KeyValuePair<SlideAnimation.SlideAnimator.AnimationGroup, int>(
						SlideAnimation.SlideAnimator.AnimationGroup.Sp_Normal, 0), 1, target, null);
			}
			// A stream takes priority over a file. If neither gives an effect, the target falls
			// back to a zoom effect built from its points.
			if( effect == null ) {
				effect = SlideAnimation2.ShapeAnimator.GetInstance().AddZoomEffectWithPoints(slide, target, false);
			}
			bool connectorDrawn = false;
			System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Effect> effects =
				new System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Effect>();
			// The loop stops before the last index, so the target itself never gets a motion
			// effect.
			for( int index = 0; index < shapes.Count - 1; index++ ) {
				System.Drawing.PointF center = Layout.GeometryHelper.GetShapeCenter(shapes[index]);
				// Scale is a percentage of the current shape's size. For example, a target 200
				// wide over a shape 100 wide gives 200, and a target half as tall gives 50. A zero
				// width or height yields an infinite float.
				float scaleX = target.Width / shapes[index].Width * 100f;
				float scaleY = target.Height / shapes[index].Height * 100f;
				// The motion path end point is the center offset as a fraction of the slide size.
				// For example, centers at x 200 and 500 on a 960-wide slide give 300 / 960 =
				// 0.3125. InvariantCulture keeps a '.' decimal separator in the XML whatever the
				// locale.
				string motionXml = string.Format(
					System.Globalization.CultureInfo.InvariantCulture,
					"<CAnimateMotion origin=\"layout\" path=\"M -1.66667E-6 0 L {0} {1} E\" pathEditMode=\"relative\"> <TPL><TNL> <TME tmFilter=\"0, 0; .2, .5; .8, .5; 1, 1\"/></TNL></TPL><C><SCtx objTyp=\"Shape\" spid=\"11\" grpId=\"0\"/></C></CAnimateMotion>",
					(targetCenter.X - center.X) / slideSize.Width,
					(targetCenter.Y - center.Y) / slideSize.Height);
				effects.Add(SlideAnimation2.ShapeAnimator.GetInstance().AddFadeMotionScaleEffect(slide, shapes[index], motionXml, scaleX, scaleY, true));
				// Once a connector has been handled, the remaining shapes only get their motion
				// effect, so a call draws at most one connector.
				if( connectorDrawn ) {
					continue;
				}
				if( drawConnector ) {
					connectorDrawn = true;
					// A connector carried in from a caller is wiped out with the old direction,
					// timed with the previous effect, before the variable is pointed at the new
					// line.
					if( connector != null ) {
						effect = slide.TimeLine.MainSequence.AddEffect(
							connector,
							Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectWipe,
							Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone,
							Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
						effect.Exit = Microsoft.Office.Core.MsoTriState.msoTrue;
						effect.EffectParameters.Direction = direction;
						effect.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
					}
					// The new line runs from the current shape's center to the target's center and
					// overwrites the ref connector the caller sees.
					connector = slide.Shapes.AddLine(center.X, center.Y, targetCenter.X, targetCenter.Y);
					// The angle is bucketed into 90-degree sectors, each mapped to one wipe
					// direction. For example, 0 degrees falls in [-45, 45) and gives Left, and 100
					// falls in [45, 135) and gives Up. An angle outside -180..180 or NaN leaves
					// the previous direction in place.
					float angle = (float)Layout.GeometryHelper.GetAngleDegrees(center, targetCenter);
					if( angle >= -180f && angle < -135f || angle >= 135f && angle <= 180f ) {
						direction = Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionRight;
					} else if( angle >= -135f && angle < -45f ) {
						direction = Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionDown;
					} else if( angle >= -45f && angle < 45f ) {
						direction = Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionLeft;
					} else if( angle >= 45f && angle < 135f ) {
						direction = Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionUp;
					}
					// The new line gets an entrance wipe that uses the direction just chosen and
					// plays with the previous effect.
					Microsoft.Office.Interop.PowerPoint.Effect wipeEffect = slide.TimeLine.MainSequence.AddEffect(
						connector,
						Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectWipe,
						Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone,
						Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
					wipeEffect.EffectParameters.Direction = direction;
					wipeEffect.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
					// Styling failures are swallowed, so the line keeps its default look and the
					// animation still completes.
					try {
						// The line is sent to the back so the shapes are drawn over it, and both
						// ends get oval heads.
						connector.ZOrder(Microsoft.Office.Core.MsoZOrderCmd.msoSendToBack);
						connector.Line.Weight = 3f;
						connector.Line.BeginArrowheadStyle = Microsoft.Office.Core.MsoArrowheadStyle.msoArrowheadOval;
						connector.Line.EndArrowheadStyle = Microsoft.Office.Core.MsoArrowheadStyle.msoArrowheadOval;
					} catch {
					}
				}
			}
			// Only delay orders 1 and 2 stagger the shape effects, over a span of 0.05 s per
			// effect; with 4 effects that span is 0.2 s. Any other value leaves their timing as
			// created.
			if( delayOrder == 1 ) {
				AnimationDemo.AnimationSettingsForm.ApplyStaggeredDelays(effects, 0f, 0.05f * effects.Count, 1);
			} else if( delayOrder == 2 ) {
				AnimationDemo.AnimationSettingsForm.ApplyStaggeredDelays(effects, 0f, 0.05f * effects.Count, 2);
			}
			return SyvoMex.HRESULT.S_OK;
		}

		/// <summary>
		/// Runs the shape chain for a shape range with no connector. The chain is ordered by the
		/// arranger's ListShapes, so its last entry becomes the target. The chain's result is
		/// ignored and S_OK is always returned.
		/// </summary>
		public static SyvoMex.HRESULT ApplyOrderedAnimation(
			SlideAnimation.SlideAnimator.AnimationDirection animationDirection,
			Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange,
			string effectFile = "",
			System.IO.Stream effectStream = null)
		{
			System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape> shapes =
				ShapeArrangement.ShapeArranger.GetInstance().ListShapes(shapeRange);
			// The undo entry is opened before any shape or effect is added, so all changes from
			// this call are recorded after it.
			PowerPointTools2.PowerPointHelpers.StartUndoEntry();
			Microsoft.Office.Interop.PowerPoint.Shape connector = null;
			Microsoft.Office.Interop.PowerPoint.MsoAnimDirection direction =
				Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionBottomLeft;
			System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape> orderedShapes = shapes;
			bool drawConnector = false;
			int delayOrder;
			// TriggerOnOrderDes maps to delay order 2 and TriggerOnOrder to 1. Every other
			// direction gives -1, meaning no staggering.
			switch( animationDirection ) {
			case SlideAnimation.SlideAnimator.AnimationDirection.TriggerOnOrderDes:
				delayOrder = 2;
				break;
			case SlideAnimation.SlideAnimator.AnimationDirection.TriggerOnOrder:
				delayOrder = 1;
				break;
			default:
				delayOrder = -1;
				break;
			}
			PowerPointAnimation2.SlideAnimator.AnimateShapeChain(orderedShapes, ref connector, ref direction, drawConnector, delayOrder, effectFile, effectStream);
			return SyvoMex.HRESULT.S_OK;
		}

		/// <summary>
		/// Routes HotRipple to the single-ring ripple and WaterRipple to the multi-ring ripple. Any
		/// other direction returns S_FAILED without touching the slide.
		/// </summary>
		public static SyvoMex.HRESULT ApplyRippleByPreset(
			SlideAnimation.SlideAnimator.AnimationDirection animationDirection,
			Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange,
			string options = "",
			string effectFile = "",
			System.IO.Stream effectStream = null)
		{
			if( animationDirection == SlideAnimation.SlideAnimator.AnimationDirection.HotRipple ) {
				return PowerPointAnimation2.SlideAnimator.ApplyHotRipple(shapeRange, options, effectFile, effectStream);
			} else if( animationDirection == SlideAnimation.SlideAnimator.AnimationDirection.WaterRipple ) {
				return PowerPointAnimation2.SlideAnimator.ApplyWaterRipple(shapeRange, options, effectFile, effectStream);
			}
			return SyvoMex.HRESULT.S_FAILED;
		}

		/// <summary>
		/// Builds the fast ring animation: a custom effect with three property behaviors, each
		/// starting after 0.01 s and lasting 0.49 s. Width and height go from 0 to twice the shape
		/// size at 85% of the time and three times at the end. Opacity goes from 1 to 0.9 at 80%
		/// and to 0 at the end, so the ring bursts outward and vanishes.
		/// </summary>
		private static Microsoft.Office.Interop.PowerPoint.Effect AddGrowFadeEffect(
			Microsoft.Office.Interop.PowerPoint.Slide slide,
			Microsoft.Office.Interop.PowerPoint.Shape shape)
		{
			Microsoft.Office.Interop.PowerPoint.Effect effect = slide.TimeLine.MainSequence.AddEffect(shape,
				Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectCustom,
				Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone,
				Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
			// The custom effect's first built-in behavior is set to start with no delay.
			effect.Behaviors[1].Timing.TriggerDelayTime = 0f;
			Microsoft.Office.Interop.PowerPoint.AnimationBehavior behavior =
				effect.Behaviors.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty, -1);
			behavior.PropertyEffect.Property = Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimWidth;
			behavior.Timing.TriggerDelayTime = 0.01f;
			behavior.Timing.Duration = 0.49f;
			Microsoft.Office.Interop.PowerPoint.AnimationPoint point = behavior.PropertyEffect.Points.Add(-1);
			point.Time = 0f; point.Value = 0;
			point = behavior.PropertyEffect.Points.Add(-1);
			// "#ppt_w" and "#ppt_h" are PowerPoint formula tokens for the shape's own width and
			// height, so the keyframes scale with whatever ring they animate.
			point.Time = 0.85f; point.Value = "#ppt_w*2";
			point = behavior.PropertyEffect.Points.Add(-1);
			point.Time = 1f; point.Value = "#ppt_w*3";
			behavior = effect.Behaviors.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty, -1);
			behavior.PropertyEffect.Property = Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimHeight;
			behavior.Timing.TriggerDelayTime = 0.01f;
			behavior.Timing.Duration = 0.49f;
			point = behavior.PropertyEffect.Points.Add(-1);
			point.Time = 0f; point.Value = 0;
			point = behavior.PropertyEffect.Points.Add(-1);
			point.Time = 0.85f; point.Value = "#ppt_h*2";
			point = behavior.PropertyEffect.Points.Add(-1);
			point.Time = 1f; point.Value = "#ppt_h*3";
			behavior = effect.Behaviors.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty, -1);
			behavior.PropertyEffect.Property = Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimOpacity;
			behavior.Timing.TriggerDelayTime = 0.01f;
			behavior.Timing.Duration = 0.49f;
			point = behavior.PropertyEffect.Points.Add(-1);
			point.Time = 0f; point.Value = 1;
			point = behavior.PropertyEffect.Points.Add(-1);
			point.Time = 0.8f; point.Value = 0.9f;
			point = behavior.PropertyEffect.Points.Add(-1);
			point.Time = 1f; point.Value = 0;
			return effect;
		}

		/// <summary>
		/// Draws one unfilled oval ring around the shape's center and returns its animation, either
		/// loaded or the fast grow-and-fade. options is either "Key,Value|Key,Value" with LineWidth
		/// and LineColor, or a single integer color. Pairs with an unknown key or an unparsable
		/// value are ignored.
		/// </summary>
		public static Microsoft.Office.Interop.PowerPoint.Effect CreateHighlightRing(
			Microsoft.Office.Interop.PowerPoint.Shape shape,
			string options = "",
			string effectFile = "",
			System.IO.Stream effectStream = null)
		{
			System.Drawing.PointF center = Layout.GeometryHelper.GetShapeCenter(shape);
			float lineWidth = 5f;
			// The default color is stored as a BGR integer, which is the form written to
			// ForeColor.RGB below.
			int lineColor = Conversion.ColorMatcher.ToBgrHex(System.Drawing.Color.OrangeRed);
			if( options != "" ) {
				string[] parts = options.Split(new char[]{ '|'});
				if( parts.Length > 0 ) {
					foreach( string part in parts ) {
						string[] pair = part.Split(new char[]{ ','});
						if( pair.Length >= 2 ) {
							float widthValue = 0f;
							int colorValue = 0;
							// LineWidth only sets how far the ring sits outside the shape. The
							// drawn line weight is fixed at 2 further down.
							if( pair[0] == "LineWidth" && float.TryParse(pair[1], out widthValue) ) {
								lineWidth = widthValue;
							} else if( pair[0] == "LineColor" && int.TryParse(pair[1], out colorValue) ) {
								lineColor = colorValue;
							}
						}
					}
				}
			}
			// For a non-square shape the ring size is half the diagonal; for example, 300×400 has
			// diagonal 500 and gives 250. A square uses its side, so 100×100 gives 100.
			float diameter = (float)(System.Math.Sqrt(System.Math.Pow(shape.Width, 2) + System.Math.Pow(shape.Height, 2)) / 2);
			if( shape.Width == shape.Height ) {
				diameter = shape.Width;
			}
			Microsoft.Office.Interop.PowerPoint.Slide slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(shape);
			// The ring's box is centered on the shape and padded by lineWidth on each side; with
			// diameter 250 and width 5 that is a 260-point square.
			Microsoft.Office.Interop.PowerPoint.Shape ring = slide.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeOval,
				center.X - diameter / 2f - lineWidth, center.Y - diameter / 2f - lineWidth, diameter + 2f * lineWidth, diameter + 2f * lineWidth);
			ring.Fill.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
			ring.Line.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
			ring.Line.Weight = 2f;
			int plainColor = -1;
			// If the whole options string is a plain integer such as "255", it replaces the color.
			// A failed parse leaves lineColor unchanged.
			if( int.TryParse(options, out plainColor) ) {
				lineColor = plainColor;
			}
			ring.Line.ForeColor.RGB = lineColor;
			Microsoft.Office.Interop.PowerPoint.Effect effect = null;
			if( effectStream != null ) {
				effect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInStream(
					effectStream,
					new System.Collections.Generic.KeyValuePair<SlideAnimation.SlideAnimator.AnimationGroup, int>(
						SlideAnimation.SlideAnimator.AnimationGroup.Sp_Normal, 0), 1, ring, null);
			} else if( effectFile != "" ) {
				effect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInFile(
					effectFile,
					new System.Collections.Generic.KeyValuePair<SlideAnimation.SlideAnimator.AnimationGroup, int>(
						SlideAnimation.SlideAnimator.AnimationGroup.Sp_Normal, 0), 1, ring, null);
			}
			// The fallback runs only when no stream or file produced an effect for the ring.
			if( effect == null ) {
				effect = PowerPointAnimation2.SlideAnimator.AddGrowFadeEffect(slide, ring);
			}
			return effect;
		}

		/// <summary>
		/// Gives each shape in the range one highlight ring. The first ring keeps the click trigger
		/// and every later ring plays after the previous one, so a single click runs them one after
		/// another. Always returns S_OK.
		/// </summary>
		public static SyvoMex.HRESULT ApplyHotRipple(
			Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange,
			string options,
			string effectFile = "",
			System.IO.Stream effectStream = null)
		{
			bool isFirst = true;
			foreach( Microsoft.Office.Interop.PowerPoint.Shape shape in shapeRange ) {
				Microsoft.Office.Interop.PowerPoint.Effect effect = PowerPointAnimation2.SlideAnimator.CreateHighlightRing(shape, options, effectFile, effectStream);
				if( isFirst ) {
					isFirst = false;
				} else {
					effect.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
				}
			}
			return SyvoMex.HRESULT.S_OK;
		}

		/// <summary>
		/// Builds the slow ring animation: the same width, height and opacity shape as
		/// AddGrowFadeEffect, but over 2 s. The middle keyframe sits at 70%, where width and height
		/// reach twice the size and opacity drops to 0.6, before reaching three times the size and
		/// full transparency.
		/// </summary>
		private static Microsoft.Office.Interop.PowerPoint.Effect AddSlowGrowFadeEffect(
			Microsoft.Office.Interop.PowerPoint.Slide slide,
			Microsoft.Office.Interop.PowerPoint.Shape shape)
		{
			Microsoft.Office.Interop.PowerPoint.Effect effect = slide.TimeLine.MainSequence.AddEffect(shape,
				Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectCustom,
				Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone,
				Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
			effect.Timing.Duration = 2f;
			effect.Behaviors[1].Timing.TriggerDelayTime = 0f;
			Microsoft.Office.Interop.PowerPoint.AnimationBehavior behavior =
				effect.Behaviors.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty, -1);
			behavior.PropertyEffect.Property = Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimWidth;
			behavior.Timing.TriggerDelayTime = 0.01f;
			behavior.Timing.Duration = 2f;
			Microsoft.Office.Interop.PowerPoint.AnimationPoint point = behavior.PropertyEffect.Points.Add(-1);
			point.Time = 0f; point.Value = 0;
			point = behavior.PropertyEffect.Points.Add(-1);
			point.Time = 0.7f; point.Value = "#ppt_w*2";
			point = behavior.PropertyEffect.Points.Add(-1);
			point.Time = 1f; point.Value = "#ppt_w*3";
			behavior = effect.Behaviors.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty, -1);
			behavior.PropertyEffect.Property = Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimHeight;
			behavior.Timing.TriggerDelayTime = 0.01f;
			behavior.Timing.Duration = 2f;
			point = behavior.PropertyEffect.Points.Add(-1);
			point.Time = 0f; point.Value = 0;
			point = behavior.PropertyEffect.Points.Add(-1);
			point.Time = 0.7f; point.Value = "#ppt_h*2";
			point = behavior.PropertyEffect.Points.Add(-1);
			point.Time = 1f; point.Value = "#ppt_h*3";
			behavior = effect.Behaviors.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty, -1);
			behavior.PropertyEffect.Property = Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimOpacity;
			behavior.Timing.TriggerDelayTime = 0.01f;
			behavior.Timing.Duration = 2f;
			point = behavior.PropertyEffect.Points.Add(-1);
			point.Time = 0f; point.Value = 1;
			point = behavior.PropertyEffect.Points.Add(-1);
			point.Time = 0.7f; point.Value = 0.6f;
			point = behavior.PropertyEffect.Points.Add(-1);
			point.Time = 1f; point.Value = 0;
			return effect;
		}

		/// <summary>
		/// Draws ringCount concentric unfilled rings around one shape and animates each with a
		/// loaded effect or the slow grow-and-fade. The rings are offset in time so they spread out
		/// like ripples. Options use the same "Key,Value|..." form, adding Space, Count and
		/// DelayTime. A Count of zero or less draws no rings.
		/// </summary>
		public static SyvoMex.HRESULT AddRippleRings(
			Microsoft.Office.Interop.PowerPoint.Shape shape,
			bool isFirst,
			string options,
			string effectFile = "",
			System.IO.Stream effectStream = null)
		{
			System.Drawing.PointF center = Layout.GeometryHelper.GetShapeCenter(shape);
			// ringOffset starts as the LineWidth option and grows by spacing for each ring. With
			// defaults and diameter 100, the offsets are 1, 41 and 81, giving ring boxes of 102,
			// 182 and 262.
			float ringOffset = 1f;
			float spacing = 40f;
			int ringCount = 3;
			int lineColor = Conversion.ColorMatcher.ToBgrHex(System.Drawing.Color.FromArgb(217, 217, 217));
			float delayTime = 0.75f;
			if( options != "" ) {
				string[] parts = options.Split(new char[]{ '|'});
				if( parts.Length > 0) {
					foreach( string part in parts ) {
						string[] pair = part.Split(new char[]{ ','});
						if( pair.Length >= 2 ) {
							float widthValue = 0f;
							float spaceValue = 0f;
							float delayValue = 0f;
							int colorValue = 0;
							int countValue = 0;
							if( pair[0] == "LineWidth" && float.TryParse(pair[1], out widthValue) ) {
								ringOffset = widthValue;
							} else if( pair[0] == "LineColor" && int.TryParse(pair[1], out colorValue) ) {
								lineColor = colorValue;
							} else if( pair[0] == "Space" && float.TryParse(pair[1], out spaceValue) ) {
								spacing = spaceValue;
							} else if( pair[0] == "Count" && int.TryParse(pair[1], out countValue) ) {
								ringCount = countValue;
							} else if( pair[0] == "DelayTime" && float.TryParse(pair[1], out delayValue) ) {
								delayTime = delayValue;
							}
						}
					}
				}
			}
			// The ring base size is half the diagonal, or the side for a square, as in
			// CreateHighlightRing.
			float diameter = (float)(System.Math.Sqrt(System.Math.Pow(shape.Width, 2) + System.Math.Pow(shape.Height, 2)) / 2);
			if( shape.Width == shape.Height ) {
				diameter = shape.Width;
			}
			Microsoft.Office.Interop.PowerPoint.Slide slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(shape);
			System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Effect> effects =
				new System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Effect>();
			for( int ringIndex = 0; ringIndex < ringCount; ringIndex++ ) {
				Microsoft.Office.Interop.PowerPoint.Shape ring = slide.Shapes.AddShape(
					Microsoft.Office.Core.MsoAutoShapeType.msoShapeOval,
					center.X - diameter / 2f - ringOffset, center.Y - diameter / 2f - ringOffset, diameter + 2f * ringOffset, diameter + 2f * ringOffset);
				ringOffset += spacing;
				ring.Fill.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
				ring.Line.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
				ring.Line.Weight = 2f;
				ring.Line.ForeColor.RGB = lineColor;
				Microsoft.Office.Interop.PowerPoint.Effect effect = null;
				if( effectStream != null ) {
					effect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInStream(
						effectStream,
						new System.Collections.Generic.KeyValuePair<SlideAnimation.SlideAnimator.AnimationGroup, int>(
							SlideAnimation.SlideAnimator.AnimationGroup.Sp_Normal, 0), 1, ring, null);
				} else if( effectFile != "" ) {
					effect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInFile(
						effectFile,
						new System.Collections.Generic.KeyValuePair<SlideAnimation.SlideAnimator.AnimationGroup, int>(
							SlideAnimation.SlideAnimator.AnimationGroup.Sp_Normal, 0), 1, ring, null);
				}
				if( effect == null ) {
					effect = PowerPointAnimation2.SlideAnimator.AddSlowGrowFadeEffect(slide, ring);
				}
				// Only ring 0 of the first shape keeps the click trigger. Every other ring plays
				// with the previous effect, delayed by delayTime times its index: with the default
				// 0.75 that is 0, 0.75 and 1.5 s. Ring 0 of a later shape therefore starts with no
				// delay.
				if( ringIndex != 0 || !isFirst ) {
					effect.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
					effect.Timing.TriggerDelayTime = delayTime * ringIndex;
				}
				effects.Add(effect);
			}
			// The ring effects collected for this shape are passed on together for grouping.
			SlideAnimation2.ShapeAnimator.GetInstance().GroupConsecutiveEffects(effects, 10);
			return SyvoMex.HRESULT.S_OK;
		}

		/// <summary>
		/// Adds ripple rings to each shape in the range. Only the first shape is flagged as first,
		/// so one click starts its first ring and every other ring in the range follows from it.
		/// Always returns S_OK.
		/// </summary>
		public static SyvoMex.HRESULT ApplyWaterRipple(
			Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange,
			string options,
			string effectFile = "",
			System.IO.Stream effectStream = null)
		{
			bool isFirst = true;
			foreach( Microsoft.Office.Interop.PowerPoint.Shape shape in shapeRange ) {
				PowerPointAnimation2.SlideAnimator.AddRippleRings(shape, isFirst, options, effectFile, effectStream);
				if( isFirst ) {
					isFirst = false;
				}
			}
			return SyvoMex.HRESULT.S_OK;
		}

		/// <summary>
		/// Returns the shape whose center is nearest the center of the range's combined bounds. The
		/// range must hold at least one shape, and indexing is 1-based as in PowerPoint
		/// collections.
		/// </summary>
		private static Microsoft.Office.Interop.PowerPoint.Shape FindClosestShape(
			Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange)
		{
			System.Drawing.RectangleF bounds =
				Layout.GeometryHelper.GetShapeRangeBounds(shapeRange, 1f, 1f);
			System.Drawing.PointF center =
				new System.Drawing.PointF(bounds.Left + bounds.Width / 2f, bounds.Top + bounds.Height / 2f);
			Microsoft.Office.Interop.PowerPoint.Shape closest = shapeRange[1];
			double minDistance = Layout.GeometryHelper.GetPointDistance(center,
				Layout.GeometryHelper.GetShapeCenter(closest));
			for( int index = 2; index <= shapeRange.Count; index++ ) {
				double distance = Layout.GeometryHelper.GetPointDistance(center,
					Layout.GeometryHelper.GetShapeCenter(shapeRange[index]));
				// The strict comparison keeps the earlier shape when two shapes are the same
				// distance away.
				if( distance < minDistance ) {
					minDistance = distance;
					closest = shapeRange[index];
				}
			}
			return closest;
		}
	}
}
