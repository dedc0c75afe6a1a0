/*
 * Builds PowerPoint animations for one shape by adding effects to the slide's main timeline
 * sequence, with the kind chosen by an AnimationDirection value, then setting their timing,
 * behaviours and keyframe points. Many cases add an entrance that starts after the previous effect
 * and then an Appear exit, so the shape shows only briefly. The picture cases export the shape to
 * an image, build new shapes from it (text pieces, concentric circles, rings, a patterned textbox,
 * a processed full-slide picture or tiles) and delete the original. Keyframe values come from
 * StringTable lookups, and effectParameters carries case-specific settings as delimited text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using AnimationTools2;
using ImageProcessing;
using Layout;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointClipboard;
using PowerPointTools2;
using Resources3;
using ShapeArrangement;
using SlideAnimation;
using AnimationDirection = SlideAnimation.SlideAnimator.AnimationDirection;
using Rectangle = System.Drawing.Rectangle;
using Slide = Microsoft.Office.Interop.PowerPoint.Slide;

namespace SlideAnimation2
{
	internal partial class ShapeAnimator
	{
		/// <summary>
		/// Returns the last effect it added, or null when the direction has no case, when an
		/// exported image file is missing, or when a case assigns nothing. delayTime is the trigger
		/// delay of the first effect in most cases. picBlank is read only by FlashPicScale and
		/// FlashPicSmall. effectParameters is read only by FlashPicThreeCircle, FlashPicTextFrame,
		/// FlashPicEffect and FlashPicBlock/FlashPicCut. FlashScaleMove2/3 and FlashPicCut return
		/// early with their own result.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Effect BuildEffect(Slide slide, Microsoft.Office.Interop.PowerPoint.Shape shape, AnimationDirection effect, float delayTime = 0f, bool picBlank = false,
			string effectParameters = "")
		{
			// The slide size is the reference for centring shapes, fitting pictures and working
			// out full-slide scale factors in the cases below.
			var slideSize = PowerPointHelpers.GetSlideSize();

			// The seed is the hash code of a new provider object. The generator supplies the
			// random shake offsets, the random start delays and rotations of the circles, and the
			// random character count and fly direction of the text frame.
			var random =
				new Random(new RNGCryptoServiceProvider().GetHashCode());
			// Stays null for any direction the switch does not handle, and that null is what the
			// method returns.
			Effect result = null;
			switch (effect)
			{
				// The first Appear waits delayTime after the previous effect. The second Appear is
				// an exit 0.1 s later, so the shape shows for about a tenth of a second. The
				// returned effect is the exit.
				case AnimationDirection.FlashSimplex:
					result = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectAppear);

					result.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
					result.Timing.TriggerDelayTime = delayTime;
					result = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectAppear);

					result.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
					result.Exit = MsoTriState.msoTrue;
					result.Timing.TriggerDelayTime = 0.1f;
					break;
				// Zoom entrance after delayTime, then an Appear exit with no extra delay, so the
				// shape leaves as soon as the zoom ends.
				case AnimationDirection.FlashScale:
					result = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectZoom);

					result.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
					result.Timing.TriggerDelayTime = delayTime;
					result = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectAppear);

					result.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
					result.Exit = MsoTriState.msoTrue;
					break;
				case AnimationDirection.FlashScaleLite:
				case AnimationDirection.FlashScaleLiteHide:
				case AnimationDirection.FlashScaleLiteBig:
				case AnimationDirection.FlashScaleLiteBigHide:
					// All four Lite variants share one Zoom entrance. The lines below overwrite
					// the first and second keyframe values of the Zoom's second and third property
					// behaviours.
					result = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectZoom);

					result.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
					result.Timing.TriggerDelayTime = delayTime;
					// Start values are the same for every variant. The end values depend only on
					// the Hide flag: Lite and LiteBig get one pair, and the two Hide variants get
					// another. In this code Big and non-Big variants are configured the same way.
					result.Behaviors[2].PropertyEffect.Points[1].Value = StringTable.GetString2(56170);
					result.Behaviors[2].PropertyEffect.Points[2].Value =
						effect == AnimationDirection.FlashScaleLite || effect == AnimationDirection.FlashScaleLiteBig ? StringTable.GetString2(57252) : StringTable.GetString2(56186);
					result.Behaviors[3].PropertyEffect.Points[1].Value = StringTable.GetString2(56258);
					result.Behaviors[3].PropertyEffect.Points[2].Value =
						effect == AnimationDirection.FlashScaleLite || effect == AnimationDirection.FlashScaleLiteBig ? StringTable.GetString2(57276) : StringTable.GetString2(56274);
					// Only the Hide variants add an Appear exit after the zoom.
					if (effect == AnimationDirection.FlashScaleLiteHide || effect == AnimationDirection.FlashScaleLiteBigHide)
					{
						result = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectAppear);

						result.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
						result.Exit = MsoTriState.msoTrue;
					}
					break;
				case AnimationDirection.FlashScaleMove2:
				case AnimationDirection.FlashScaleMove3:
					// Splits text into two or three textboxes that zoom in together. This runs
					// only for editable text of at least two characters. Any other shape falls
					// through to the FlashSimplex call after the block.
					if (ShapeArranger.GetInstance().HasEditableText(shape) && shape.TextFrame2.TextRange.Text.Length > 1)
					{
						// This bound width is the padding source. Half of it is added to every
						// piece longer than one character, and any wrapping that remains is
						// corrected by the layout loop further down.
						var charWidth = shape.TextFrame2.TextRange.get_Characters(1, -1).BoundWidth;
						// Integer division sets the piece size. For example, Move2 on 7 characters
						// gives 3 (pieces 3 and 4), and Move3 on 7 gives 2 (pieces 2, 2 and 3).
						// Two-character text is always split in halves, even for Move3.
						var splitLength = shape.TextFrame2.TextRange.Text.Length /
							(effect == AnimationDirection.FlashScaleMove2 || shape.TextFrame2.TextRange.Text.Length == 2 ? 2 : 3);
						// PickUp stores the original's formatting, and each new textbox calls
						// Apply to copy it. So this has to happen before the textboxes are created
						// and before the original is deleted.
						shape.PickUp();
						// Collects every new textbox so the layout pass can fix wrapping,
						// alignment and positions after the effects are added.
						var list = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
						if (effect == AnimationDirection.FlashScaleMove2 || shape.TextFrame2.TextRange.Text.Length == 2)
						{
							var textRange = shape.TextFrame2.TextRange.get_Characters(1, splitLength);
							// The first piece covers the leading splitLength characters and sits
							// at their own bounds in the original shape.
							var textbox = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal,
								textRange.BoundLeft,
								textRange.BoundTop, textRange.BoundWidth + (textRange.Length == 1 ? 0f : charWidth / 2f),
								textRange.BoundHeight);

							textbox.TextFrame2.TextRange.Text = textRange.Text;
							list.Add(textbox);
							textbox.Apply();
							// Each piece gets a Zoom with the same keyframe values as the Lite
							// variants. It is triggered with the previous effect, so all pieces
							// start together after delayTime.
							result = slide.TimeLine.MainSequence.AddEffect(textbox, MsoAnimEffect.msoAnimEffectZoom);

							result.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
							result.Timing.TriggerDelayTime = delayTime;
							result.Behaviors[2].PropertyEffect.Points[1].Value = StringTable.GetString2(56170);

							result.Behaviors[2].PropertyEffect.Points[2].Value = StringTable.GetString2(57252);
							result.Behaviors[3].PropertyEffect.Points[1].Value = StringTable.GetString2(56258);

							result.Behaviors[3].PropertyEffect.Points[2].Value = StringTable.GetString2(57276);
							var motionEffect =
								result.Behaviors.Add(MsoAnimType.msoAnimTypeMotion);

							// The first and last pieces get different motion path strings, and the
							// motion starts with no delay inside the zoom. In the three-way split
							// the middle piece gets no motion behaviour.
							motionEffect.MotionEffect.Path = StringTable.GetString2(57300);

							motionEffect.Timing.TriggerDelayTime = 0f;
							// The second piece takes every remaining character and is placed flush
							// against the right edge of the first textbox, not at its own bounds.
							var textRange2 = shape.TextFrame2.TextRange.get_Characters(splitLength + 1, shape.TextFrame2.TextRange.Text.Length - splitLength);
							textbox = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal,
								textbox.Left + textbox.Width, textRange2.BoundTop,
								textRange2.BoundWidth + (textRange2.Length == 1 ? 0f : charWidth / 2f), textRange2.BoundHeight);

							textbox.TextFrame2.TextRange.Text = textRange2.Text;
							list.Add(textbox);
							textbox.Apply();
							result = slide.TimeLine.MainSequence.AddEffect(textbox, MsoAnimEffect.msoAnimEffectZoom);

							result.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
							result.Timing.TriggerDelayTime = delayTime;
							result.Behaviors[2].PropertyEffect.Points[1].Value = StringTable.GetString2(56170);

							result.Behaviors[2].PropertyEffect.Points[2].Value = StringTable.GetString2(57252);
							result.Behaviors[3].PropertyEffect.Points[1].Value = StringTable.GetString2(56258);

							result.Behaviors[3].PropertyEffect.Points[2].Value = StringTable.GetString2(57276);
							motionEffect =
								result.Behaviors.Add(MsoAnimType.msoAnimTypeMotion);

							motionEffect.MotionEffect.Path = StringTable.GetString2(57334);

							motionEffect.Timing.TriggerDelayTime = 0f;
							// The original is removed once its text has been copied into the
							// pieces, and the pieces then carry the animation.
							shape.Delete();
						}
						else if (shape.TextFrame2.TextRange.Text.Length > 2)
						{
							var textRange3 = shape.TextFrame2.TextRange.get_Characters(1, splitLength);
							var textbox2 = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal,
								textRange3.BoundLeft,
								textRange3.BoundTop, textRange3.BoundWidth + (textRange3.Length == 1 ? 0f : charWidth / 2f),
								textRange3.BoundHeight);

							textbox2.TextFrame2.TextRange.Text = textRange3.Text;
							list.Add(textbox2);
							textbox2.Apply();
							result = slide.TimeLine.MainSequence.AddEffect(textbox2, MsoAnimEffect.msoAnimEffectZoom);

							result.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
							result.Timing.TriggerDelayTime = delayTime;
							result.Behaviors[2].PropertyEffect.Points[1].Value = StringTable.GetString2(56170);

							result.Behaviors[2].PropertyEffect.Points[2].Value = StringTable.GetString2(57252);
							result.Behaviors[3].PropertyEffect.Points[1].Value = StringTable.GetString2(56258);

							result.Behaviors[3].PropertyEffect.Points[2].Value = StringTable.GetString2(57276);
							var motionEffect2 =
								result.Behaviors.Add(MsoAnimType.msoAnimTypeMotion);

							motionEffect2.MotionEffect.Path = StringTable.GetString2(57300);

							motionEffect2.Timing.TriggerDelayTime = 0f;
							// The middle piece starts right after the first and has the same
							// length. It keeps its own bounds and gets only the Zoom, with no
							// motion path.
							var textRange4 = shape.TextFrame2.TextRange.get_Characters(splitLength + 1, splitLength);
							var textbox3 = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal,
								textRange4.BoundLeft,
								textRange4.BoundTop, textRange4.BoundWidth + (textRange4.Length == 1 ? 0f : charWidth / 2f),
								textRange4.BoundHeight);

							textbox3.TextFrame2.TextRange.Text = textRange4.Text;
							list.Add(textbox3);
							textbox3.Apply();
							result = slide.TimeLine.MainSequence.AddEffect(textbox3, MsoAnimEffect.msoAnimEffectZoom);

							result.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
							result.Timing.TriggerDelayTime = delayTime;
							result.Behaviors[2].PropertyEffect.Points[1].Value = StringTable.GetString2(56170);

							result.Behaviors[2].PropertyEffect.Points[2].Value = StringTable.GetString2(57252);
							result.Behaviors[3].PropertyEffect.Points[1].Value = StringTable.GetString2(56258);

							result.Behaviors[3].PropertyEffect.Points[2].Value = StringTable.GetString2(57276);
							// The last piece takes the remainder, length minus 2 × splitLength.
							// For example, 8 characters give splitLength 2 and pieces of 2, 2 and
							// 4. It is placed flush right of the middle textbox.
							var textRange5 = shape.TextFrame2.TextRange.get_Characters(splitLength * 2 + 1, shape.TextFrame2.TextRange.Text.Length - 2 * splitLength);
							var textbox4 = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal,
								textbox3.Left + textbox3.Width, textRange5.BoundTop,
								textRange5.BoundWidth + (textRange5.Length == 1 ? 0f : charWidth / 2f), textRange5.BoundHeight);

							textbox4.TextFrame2.TextRange.Text = textRange5.Text;
							list.Add(textbox4);
							textbox4.Apply();
							result = slide.TimeLine.MainSequence.AddEffect(textbox4, MsoAnimEffect.msoAnimEffectZoom);

							result.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
							result.Timing.TriggerDelayTime = delayTime;
							result.Behaviors[2].PropertyEffect.Points[1].Value = StringTable.GetString2(56170);

							result.Behaviors[2].PropertyEffect.Points[2].Value = StringTable.GetString2(57252);
							result.Behaviors[3].PropertyEffect.Points[1].Value = StringTable.GetString2(56258);

							result.Behaviors[3].PropertyEffect.Points[2].Value = StringTable.GetString2(57276);
							var motionEffect3 =
								result.Behaviors.Add(MsoAnimType.msoAnimTypeMotion);

							motionEffect3.MotionEffect.Path = StringTable.GetString2(57334);

							motionEffect3.Timing.TriggerDelayTime = 0f;
							shape.Delete();
						}
						// Layout pass. It makes each piece a single line, aligns the joins, lays
						// the pieces side by side and centres the group on the slide.
						if (list.Count > 0)
						{
							// height starts from the first textbox created. After sorting, it is
							// forced back onto the shortest piece on every widening step.
							var height = list[0].Height;
							var allSameHeight = true;

							// Sorting by height puts the shortest piece first, and that piece is
							// widened below until CountLines reports one line.
							list = list.OrderBy(o => GetShapeHeight(o)).ToList();
							// Each try adds 5 points of width. The cap of 2000 tries limits the
							// extra width to 10000 points, so the loop ends even when the line
							// count never drops to one.
							var attempts = 2000;
							var lineCount = ShapeArranger.GetInstance().CountLines(list[0]);
							while (lineCount > 1 && attempts > 0)
							{
								list[0].Width += 5;
								list[0].Height = height;
								attempts--;
								lineCount = ShapeArranger.GetInstance().CountLines(list[0]);
								// height follows the shape after each step, so when the loop ends
								// it holds list[0]'s single-line height, the reference for the
								// other pieces.
								height = list[0].Height;
							}

							// Any piece whose height differs from that reference by more than 1e-5
							// marks the group as not uniform.
							foreach (var item in list)
							{
								if (!GeometryHelper.FloatApproxEqual(item.Height, height, 1e-05f))
								{
									allSameHeight = false;
								}
							}

							if (!allSameHeight)
							{
								// Alignment here follows the height-sorted order, not
								// left-to-right position. The first item is right-aligned, the
								// last left-aligned and any middle one centred, and all are
								// anchored to their vertical middle.
								height = list[0].Height;
								for (var i = 0; i < list.Count; i++)
								{
									list[i].TextFrame2.VerticalAnchor = MsoVerticalAnchor.msoAnchorMiddle;
									if (i == list.Count - 1)
									{
										list[i].TextFrame2.TextRange.ParagraphFormat.Alignment = MsoParagraphAlignment.msoAlignLeft;
									}
									else if (i == 0)
									{
										list[i].TextFrame2.TextRange.ParagraphFormat.Alignment = MsoParagraphAlignment.msoAlignRight;
									}
									else
									{
										list[i].TextFrame2.TextRange.ParagraphFormat.Alignment = MsoParagraphAlignment.msoAlignCenter;
									}

									// Each piece taller or shorter than the reference is widened 5
									// points at a time, with its height pinned to the reference,
									// until it fits on one line or 2000 tries run out.
									if (!GeometryHelper.FloatApproxEqual(list[i].Height, height, 1e-05f))
									{
										attempts = 2000;
										lineCount = ShapeArranger.GetInstance().CountLines(list[i]);
										while (lineCount > 1 && attempts > 0)
										{
											list[i].Width += 5;
											list[i].Height = height;
											attempts--;
											lineCount = ShapeArranger.GetInstance().CountLines(list[i]);
										}
									}
								}
							}
							// Sorting by Left restores visual order. Each later piece is then
							// placed at the right edge of the one before it and on the first
							// piece's top, so the pieces read as one run of text.
							list = list.OrderBy((Microsoft.Office.Interop.PowerPoint.Shape s) => s.Left).ToList();
							var nextLeft = list[0].Left + list[0].Width;
							for (var i = 1; i < list.Count; i++)
							{
								list[i].Left = nextLeft;
								list[i].Top = list[0].Top;
								nextLeft = list[i].Left + list[i].Width;
							}

							// The whole group is centred on the slide midpoint. The returned
							// effect is the Zoom of the last piece created, which skips the common
							// return at the end.
							ShapeArranger.GetInstance().MoveShapesToCenter(list, new PointF(slideSize.Width / 2f, slideSize.Height / 2f), true);
							return result;
						}
					}
					// Fallback for non-text shapes or text shorter than two characters. It uses
					// the plain flash with the same delay.
					result = BuildEffect(slide, shape, AnimationDirection.FlashSimplex, delayTime);

					break;
				// A 0.1 s wipe in the chosen direction after delayTime, then an Appear exit
				// straight afterwards.
				case AnimationDirection.FlashWipeLeft:
				case AnimationDirection.FlashWipeRight:
					result = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectWipe);

					result.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
					result.Timing.Duration = 0.1f;
					result.Timing.TriggerDelayTime = delayTime;

					// FlashWipeLeft wipes from the left, and FlashWipeRight, the only other value
					// that reaches this case, wipes from the right.
					result.EffectParameters.Direction =
						effect == AnimationDirection.FlashWipeLeft ? MsoAnimDirection.msoAnimDirectionLeft : MsoAnimDirection.msoAnimDirectionRight;

					result = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectAppear);

					result.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
					result.Exit = MsoTriState.msoTrue;
					break;
				// Appear after delayTime, then a path effect with its motion path replaced by a
				// shake path, then an Appear exit 0.1 s after the shaking ends.
				case AnimationDirection.FlashMShakeUD:
				case AnimationDirection.FlashMShakeLR:
					result = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectAppear);

					result.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
					result.Timing.TriggerDelayTime = delayTime;
					result = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectPathUp);

					// The UD and LR variants differ only in this path string, and the Long
					// variants below reuse the same two strings.
					result.Behaviors[1].MotionEffect.Path = effect == AnimationDirection.FlashMShakeUD
						? StringTable.GetString2(57540)
						: StringTable.GetString2(57366);

					// Each 0.25 s pass runs 3 times, so the shake lasts about 0.75 s before the
					// exit.
					result.Timing.Duration = 0.25f;
					result.Timing.RepeatCount = 3;
					result.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
					result = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectAppear);

					result.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
					result.Exit = MsoTriState.msoTrue;
					result.Timing.TriggerDelayTime = 0.1f;
					break;
				// Same pattern as the fixed shakes, but with a random path built once per call and
				// six 0.15 s repetitions.
				case AnimationDirection.FlashMShakeRand:
					result = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectAppear);

					result.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
					result.Timing.TriggerDelayTime = delayTime;
					result = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectPathUp);

					// The offsets fall in [0, 0.3) horizontally and [0, 0.2) vertically.
					// GeometryHelper.MoveTowards derives the second target point from them, and
					// all four numbers fill the path template.
					var offsetX = (float)(random.NextDouble() * 0.3);
					var offsetY = (float)(random.NextDouble() * 0.2);
					var target = GeometryHelper.MoveTowards(new PointF(0f, 0f), new PointF(offsetX, offsetY));
					// InvariantCulture keeps a period as the decimal separator in the path text on
					// any system locale.
					result.Behaviors[1].MotionEffect.Path = string.Format(System.Globalization.CultureInfo.InvariantCulture, StringTable.GetString2(57714), offsetX, offsetY, target.X, target.Y);
					result.Timing.Duration = 0.15f;
					result.Timing.RepeatCount = 6;
					result.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
					result = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectAppear);

					result.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
					result.Exit = MsoTriState.msoTrue;
					result.Timing.TriggerDelayTime = 0.1f;
					break;
				// Long shakes add only the repeated motion: no entrance, no exit and no use of
				// delayTime. Twelve 0.15 s passes give about 1.8 s of shaking.
				case AnimationDirection.FlashMShakeLongUD:
				case AnimationDirection.FlashMShakeLongLR:
					result = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectPathUp);

					// LR takes the same path string as FlashMShakeLR, and UD the same as
					// FlashMShakeUD.
					result.Behaviors[1].MotionEffect.Path = effect == AnimationDirection.FlashMShakeLongLR
						? StringTable.GetString2(57366)
						: StringTable.GetString2(57540);

					result.Timing.Duration = 0.15f;
					result.Timing.RepeatCount = 12;
					result.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
					break;
				case AnimationDirection.FlashMShakeScale:
					// The zoom comes from this class's AddZoomEffectWithPoints with false. It is
					// then given a 0.25 s duration and the delay, and followed by an Appear exit.
					result = AddZoomEffectWithPoints(slide, shape, false);

					result.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
					result.Timing.Duration = 0.25f;
					result.Timing.TriggerDelayTime = delayTime;
					result = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectAppear);

					result.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
					result.Exit = MsoTriState.msoTrue;
					break;
				// A zoom that reaches full size at 0.3 of its duration, then shrinks and turns
				// invisible by the end, followed by an Appear exit.
				case AnimationDirection.FlashMFadeScale:
					{
						// The longer side gets the ratio 0.2, and the shorter side gets 0.2 scaled
						// by the aspect ratio. For example, a 400 × 100 shape gives heightRatio
						// 100 × 0.2 / 400 = 0.05 and widthRatio 0.2.
						float widthRatio;
						float heightRatio;
						if (shape.Width > shape.Height)
						{
							heightRatio = shape.Height * 0.2f / shape.Width;
							widthRatio = 0.2f;
						}
						else
						{
							widthRatio = shape.Width * 0.2f / shape.Height;
							heightRatio = 0.2f;
						}
						result = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectZoom);

						// The second behaviour's start value is replaced, and new points at 0.3
						// and 1.0 are added, the last formatted with heightRatio. Then the point
						// at index 2 is deleted, so the new points take over from it.
						var points = result.Behaviors[2].PropertyEffect.Points;
						points[1].Value = StringTable.GetString2(57756);
						var animationPoint = points.Add();
						animationPoint.Time = 0.3f;
						animationPoint.Value = StringTable.GetString2(56186);
						animationPoint = points.Add();
						animationPoint.Time = 1f;
						animationPoint.Value = string.Format(System.Globalization.CultureInfo.InvariantCulture, StringTable.GetString2(56588), heightRatio);
						// A failed delete is ignored, in which case the keyframe that was at index
						// 2 stays in the behaviour.
						try
						{
							points[2].Delete();
						}
						catch (SystemException)
						{
						}
						// The third behaviour is rebuilt the same way, but its end value is
						// formatted with widthRatio.
						points = result.Behaviors[3].PropertyEffect.Points;
						points[1].Value = StringTable.GetString2(57756);
						animationPoint = points.Add();
						animationPoint.Time = 0.3f;
						animationPoint.Value = StringTable.GetString2(56274);
						animationPoint = points.Add();
						animationPoint.Time = 1f;
						animationPoint.Value = string.Format(System.Globalization.CultureInfo.InvariantCulture, StringTable.GetString2(56612), widthRatio);
						try
						{
							points[2].Delete();
						}
						catch (SystemException)
						{
						}
						// The visibility keyframes keep the shape visible from 0 to 0.3 and hidden
						// at 1.0, matching the point where the zoom turns to shrinking.
						var propertyEffectBehavior = result.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);

						propertyEffectBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimVisibility;
						animationPoint = propertyEffectBehavior.PropertyEffect.Points.Add();
						animationPoint.Time = 0f;
						animationPoint.Value = 1;
						animationPoint = propertyEffectBehavior.PropertyEffect.Points.Add();
						animationPoint.Time = 0.3f;
						animationPoint.Value = 1;
						animationPoint = propertyEffectBehavior.PropertyEffect.Points.Add();
						animationPoint.Time = 1f;
						animationPoint.Value = 0;
						// The whole 0.25 s zoom starts after the previous effect. delayTime is not
						// applied in this case.
						result.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
						result.Timing.Duration = 0.25f;
						result = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectAppear);

						result.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
						result.Exit = MsoTriState.msoTrue;
						break;
					}
				// When picBlank is set, the shape is first resized to the fitted rectangle from
				// ComputeFitRectangle. Then a 0.3 s grow/shrink runs after delayTime.
				case AnimationDirection.FlashPicScale:
				case AnimationDirection.FlashPicSmall:
					// FlashPicScale places the shape exactly on the fitted rectangle.
					// FlashPicSmall enlarges the rectangle by 1.3 and centres it on the slide, so
					// the later 90% scale ends near the fitted size. For example, 800 × 450
					// becomes 1040 × 585 and then shrinks to 936 × 526.5.
					if (picBlank)
					{
						var rectangleF = ShapeArranger.GetInstance().ComputeFitRectangle(slideSize, new SizeF(shape.Width, shape.Height), false);
						if (effect == AnimationDirection.FlashPicScale)
						{
							shape.Left = rectangleF.X;
							shape.Top = rectangleF.Y;
							shape.Width = rectangleF.Width;
							shape.Height = rectangleF.Height;
						}
						else
						{
							rectangleF.Width *= 1.3f;
							rectangleF.Height *= 1.3f;
							shape.Width = rectangleF.Width;
							shape.Height = rectangleF.Height;
							shape.Left = slideSize.Width / 2f - rectangleF.Width / 2f;
							shape.Top = slideSize.Height / 2f - rectangleF.Height / 2f;
						}
					}
					result = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectGrowShrink);

					result.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
					result.Timing.Duration = 0.3f;
					result.Timing.TriggerDelayTime = delayTime;
					// The scale factors are percentages: 120 grows FlashPicScale and 90 shrinks
					// FlashPicSmall.
					if (effect == AnimationDirection.FlashPicScale)
					{
						result.Behaviors[1].ScaleEffect.ByX = 120f;
						result.Behaviors[1].ScaleEffect.ByY = 120f;
					}
					else
					{
						result.Behaviors[1].ScaleEffect.ByX = 90f;
						result.Behaviors[1].ScaleEffect.ByY = 90f;
					}
					break;
				// An Appear exit extended with a scale and an opacity behaviour, so the shape
				// blows up past the slide edges while its opacity changes. delayTime is not used
				// here.
				case AnimationDirection.FlashScalePage:
					{
						result = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectAppear);

						result.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
						result.Exit = MsoTriState.msoTrue;
						var scaleEffectBehavior = result.Behaviors.Add(MsoAnimType.msoAnimTypeScale);

						scaleEffectBehavior.ScaleEffect.FromX = 100f;
						scaleEffectBehavior.ScaleEffect.FromY = 100f;
						// The factor fills the slide along the shape's longer side, plus 20%. For
						// example, a 400 × 200 shape on a slide 960 wide gives 960 / 400 × 1.2 =
						// 2.88, so the scale ends at 288%.
						var scale = shape.Width > shape.Height
							? slideSize.Width / shape.Width * 1.2f
							: slideSize.Height / shape.Height * 1.2f;
						scaleEffectBehavior.ScaleEffect.ToX = scale * 100f;
						scaleEffectBehavior.ScaleEffect.ToY = scale * 100f;
						var propertyEffectBehavior = result.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);

						propertyEffectBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimOpacity;
						var animationPoint = propertyEffectBehavior.PropertyEffect.Points.Add();
						animationPoint.Time = 0f;
						animationPoint.Value = StringTable.GetString2(57762);
						animationPoint = propertyEffectBehavior.PropertyEffect.Points.Add();
						animationPoint.Time = 1f;
						animationPoint.Value = StringTable.GetString2(57768);
						try
						{
							// Deleting the first behaviour, the one the Appear effect already had,
							// leaves the two added behaviours in charge. A failure is ignored.
							result.Behaviors[1].Delete();
						}
						catch
						{
						}
						result.Timing.Duration = 0.4f;
						break;
					}
				// The original zooms in while a copy of it plays an expanding, fading exit. The
				// returned effect is the copy's exit.
				case AnimationDirection.FlashScaleShadow:
				case AnimationDirection.FlashScaleRotateShadow:
					{
						// The copy comes from PowerPointHelper2.PasteShapeCopy. It is what carries
						// the exit.
						var shadowShape = PowerPointHelper2.PasteShapeCopy(shape, false, true, true);
						result = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectFadedZoom);

						result.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
						// The rotating variant waits an extra 0.2 s before the original's 0.35 s
						// faded zoom.
						result.Timing.TriggerDelayTime = delayTime + (effect == AnimationDirection.FlashScaleRotateShadow ? 0.2f : 0f);
						result.Timing.Duration = 0.35f;
						// The copy's exit is 0.45 s long and carries scale, opacity, width and
						// height behaviours. The rotating variant also gets a rotation behaviour
						// and its own delay of delayTime.
						result = slide.TimeLine.MainSequence.AddEffect(shadowShape, MsoAnimEffect.msoAnimEffectAppear);

						result.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
						result.Timing.Duration = 0.45f;
						result.Exit = MsoTriState.msoTrue;
						var scaleEffectBehavior2 = result.Behaviors.Add(MsoAnimType.msoAnimTypeScale);

						scaleEffectBehavior2.ScaleEffect.FromX = 100f;
						scaleEffectBehavior2.ScaleEffect.FromY = 100f;
						// This is the same full-slide factor as FlashScalePage. It sets both the
						// scale target and the width and height end values below.
						var scale = shape.Width > shape.Height
							? slideSize.Width / shape.Width * 1.2f
							: slideSize.Height / shape.Height * 1.2f;
						scaleEffectBehavior2.ScaleEffect.ToX = scale * 100f;
						scaleEffectBehavior2.ScaleEffect.ToY = scale * 100f;
						var propertyEffectBehavior = result.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);

						propertyEffectBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimOpacity;
						var animationPoint = propertyEffectBehavior.PropertyEffect.Points.Add();
						animationPoint.Time = 0f;
						animationPoint.Value = StringTable.GetString2(57762);
						animationPoint = propertyEffectBehavior.PropertyEffect.Points.Add();
						animationPoint.Time = 0.3f;
						animationPoint.Value = StringTable.GetString2(57762);
						animationPoint = propertyEffectBehavior.PropertyEffect.Points.Add();
						animationPoint.Time = 1f;
						animationPoint.Value = StringTable.GetString2(57768);
						// The width and height keyframes change by 0.1, hold from 0.1 to 0.3, then
						// move to an end value that joins a StringTable prefix with the scale
						// factor.
						propertyEffectBehavior = result.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);

						propertyEffectBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimWidth;
						animationPoint = propertyEffectBehavior.PropertyEffect.Points.Add();
						animationPoint.Time = 0f;
						animationPoint.Value = StringTable.GetString2(56170);
						animationPoint = propertyEffectBehavior.PropertyEffect.Points.Add();
						animationPoint.Time = 0.1f;
						animationPoint.Value = StringTable.GetString2(56186);
						animationPoint = propertyEffectBehavior.PropertyEffect.Points.Add();
						animationPoint.Time = 0.3f;
						animationPoint.Value = StringTable.GetString2(56186);
						animationPoint = propertyEffectBehavior.PropertyEffect.Points.Add();
						animationPoint.Time = 1f;
						animationPoint.Value = StringTable.GetString2(57774) + scale;
						propertyEffectBehavior = result.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);

						propertyEffectBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimHeight;
						animationPoint = propertyEffectBehavior.PropertyEffect.Points.Add();
						animationPoint.Time = 0f;
						animationPoint.Value = StringTable.GetString2(56258);
						animationPoint = propertyEffectBehavior.PropertyEffect.Points.Add();
						animationPoint.Time = 0.1f;
						animationPoint.Value = StringTable.GetString2(56274);
						animationPoint = propertyEffectBehavior.PropertyEffect.Points.Add();
						animationPoint.Time = 0.3f;
						animationPoint.Value = StringTable.GetString2(56274);
						animationPoint = propertyEffectBehavior.PropertyEffect.Points.Add();
						animationPoint.Time = 1f;
						animationPoint.Value = StringTable.GetString2(57792) + scale;
						if (effect == AnimationDirection.FlashScaleRotateShadow)
						{
							propertyEffectBehavior = result.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);

							propertyEffectBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimRotation;
							animationPoint = propertyEffectBehavior.PropertyEffect.Points.Add();
							animationPoint.Time = 0f;
							animationPoint.Value = StringTable.GetString2(57768);
							animationPoint = propertyEffectBehavior.PropertyEffect.Points.Add();
							animationPoint.Time = 1f;
							animationPoint.Value = StringTable.GetString2(57810);
							result.Timing.TriggerDelayTime = delayTime;
						}
						// Removes the Appear's own first behaviour so only the added behaviours
						// drive the exit, ignoring any failure. The duration is then set to 0.45 s
						// again.
						try
						{
							result.Behaviors[1].Delete();
						}
						catch
						{
						}
						result.Timing.Duration = 0.45f;
						break;
					}
				// FlashFlaotUp gets Descend, FlashFloatDown gets Ascend and FlashBreakShake gets
				// Swivel. Each runs for 0.25 s after delayTime, plus an extra vertical-position
				// bounce.
				case AnimationDirection.FlashFloatDown:
				case AnimationDirection.FlashFlaotUp:
				case AnimationDirection.FlashBreakShake:
					result = slide.TimeLine.MainSequence.AddEffect(shape,
						effect == AnimationDirection.FlashFlaotUp ? MsoAnimEffect.msoAnimEffectDescend
							: effect == AnimationDirection.FlashFloatDown ? MsoAnimEffect.msoAnimEffectAscend : MsoAnimEffect.msoAnimEffectSwivel);

					result.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
					result.Timing.TriggerDelayTime = delayTime;
					result.Timing.Duration = 0.25f;
					// The Y keyframes return to the same value at 0, 0.5 and 1, with two different
					// values at 0.25 and 0.75. So each pass leaves the shape where it started.
					var yBehavior = result.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);

					yBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimY;
					var yPoint = yBehavior.PropertyEffect.Points.Add();
					yPoint.Time = 0f;
					yPoint.Value = StringTable.GetString2(56572);
					yPoint = yBehavior.PropertyEffect.Points.Add();
					yPoint.Time = 0.25f;
					yPoint.Value = StringTable.GetString2(57820);
					yPoint = yBehavior.PropertyEffect.Points.Add();
					yPoint.Time = 0.5f;
					yPoint.Value = StringTable.GetString2(56572);
					yPoint = yBehavior.PropertyEffect.Points.Add();
					yPoint.Time = 0.75f;
					yPoint.Value = StringTable.GetString2(57844);
					yPoint = yBehavior.PropertyEffect.Points.Add();
					yPoint.Time = 1f;
					yPoint.Value = StringTable.GetString2(56572);
					// The bounce has its own timing: it starts 0.25 s into the effect, and each
					// pass is 0.05 s long, repeated 3 times.
					yBehavior.Timing.TriggerDelayTime = 0.25f;
					yBehavior.Timing.Duration = 0.05f;
					yBehavior.Timing.RepeatCount = 3;
					break;
				// Replaces the shape with centred concentric circles filled with its image. The
				// inner four zoom in with random delays, and three of them also rotate.
				case AnimationDirection.FlashPicCircleRotate1:
				case AnimationDirection.FlashPicCircleRotate2:
				case AnimationDirection.FlashPicCircleRotate3:
					{
						// The same slide tag is set by every picture case that exports an image.
						PowerPointHelpers.SetSlideTag(slide, StringTable.GetString2(57868), StringTable.GetString2(57888));
						var size = ShapeArranger.GetInstance().ComputeFitRectangle(slideSize, new SizeF(shape.Width, shape.Height), true);
						// The start diameter is the diagonal of the fitted size. For example, 960
						// × 540 gives √(921600 + 291600) ≈ 1101.5.
						var diameter = (float)Math.Sqrt(Math.Pow(size.Width, 2.0) + Math.Pow(size.Height, 2.0));
						var ringsLeft = 4;
						// With 4 rings, the step is the shorter fitted side divided by 6. For 540
						// that is 90, so the inner diameters are about 1011.5, 921.5, 831.5 and
						// 741.5.
						var ringStep = (size.Width < size.Height ? size.Width : size.Height) / (ringsLeft + 2);
						// If export leaves no file, the method returns null before creating any
						// shape, so the original is left untouched.
						var imagePath = PowerPointHelper2.ExportShapeToTempFile(shape, true, 0, 0, "");
						if (!File.Exists(imagePath))
						{
							return null;
						}
						// The outer circle keeps its outline and gets no effect, but it is filled
						// with the image along with the others.
						var circles = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
						var outerCircle = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeOval, slideSize.Width / 2f - diameter / 2f,
							slideSize.Height / 2f - diameter / 2f,
							diameter, diameter);

						circles.Add(outerCircle);
						// Inside the loop ringsLeft counts 3, 2, 1, 0. The value 3 is the largest
						// inner circle, which gets no rotation. The value 0 is the smallest
						// circle, whose start angle is chosen differently from rings 2 and 1.
						while (ringsLeft-- > 0)
						{
							diameter -= ringStep;
							var circle = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeOval, slideSize.Width / 2f - diameter / 2f,
								slideSize.Height / 2f - diameter / 2f,
								diameter, diameter);

							circle.Line.Visible = MsoTriState.msoFalse;
							result = slide.TimeLine.MainSequence.AddEffect(circle, MsoAnimEffect.msoAnimEffectFadedZoom);

							result.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
							result.Timing.Duration = 0.5f;
							// Each circle starts with the previous effect, after delayTime plus a
							// random 0 to 0.4 s, so the rings appear out of step.
							result.Timing.TriggerDelayTime = delayTime + (float)(random.NextDouble() * 0.4000000059604645);
							result.Behaviors[2].PropertyEffect.Points[1].Value = StringTable.GetString2(57064);
							result.Behaviors[3].PropertyEffect.Points[1].Value = StringTable.GetString2(57088);
							// The zoom's fourth behaviour is removed, and the start values of the
							// second and third behaviours are replaced.
							result.Behaviors[4].Delete();
							if (ringsLeft != 3)
							{
								var rotationBehavior = result.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);

								rotationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimRotation;
								var rotationPoint = rotationBehavior.PropertyEffect.Points.Add();
								rotationPoint.Time = 0f;
								// FlashPicCircleRotate1 and FlashPicCircleRotate2 swap the two
								// start angles between the smallest ring and the others.
								// FlashPicCircleRotate3 picks one of two angles at random for each
								// ring.
								if (ringsLeft == 0)
								{
									rotationPoint.Value = effect == AnimationDirection.FlashPicCircleRotate2 ? StringTable.GetString2(57900) :
										effect == AnimationDirection.FlashPicCircleRotate1 ? StringTable.GetString2(57944)
											: random.Next(2) != 1 ? StringTable.GetString2(57900) : StringTable.GetString2(57922);
								}
								else
								{
									rotationPoint.Value = effect == AnimationDirection.FlashPicCircleRotate2 ? StringTable.GetString2(57944)
										: effect == AnimationDirection.FlashPicCircleRotate1 ? StringTable.GetString2(57900)
										: random.Next(2) != 1 ? StringTable.GetString2(57944) : StringTable.GetString2(57900);
								}
								rotationPoint = rotationBehavior.PropertyEffect.Points.Add();
								rotationPoint.Time = 1f;
								rotationPoint.Value = StringTable.GetString2(57966);
							}
							circles.Add(circle);
						}
						// The image is spread over every circle in the list, the outer one
						// included, before the source shape is deleted. The returned effect is the
						// smallest circle's zoom.
						ShapeArranger.GetInstance().FillShapesWithImage(circles, imagePath, false, null, null, false);
						shape.Delete();
						break;
					}
				// Replaces the shape with nested rings filled with its image, each spun by
				// AddSpin. The outer ones are donuts and the innermost is a full oval. This case
				// never assigns result, so the method returns null for it.
				case AnimationDirection.FlashPicThreeCircle:
					{
						PowerPointHelpers.SetSlideTag(slide, StringTable.GetString2(57868), StringTable.GetString2(57888));
						var imagePath = PowerPointHelper2.ExportShapeToTempFile(shape, true, 0, 0, "");
						if (!File.Exists(imagePath))
						{
							return null;
						}
						// Each ring spec holds four numbers. The first sets the donut adjustment,
						// the second multiplies the diameter for the next ring, and the third and
						// fourth go to AddSpin.
						var defaultRings = new List<List<float>>
						{
							new List<float>
							{
								0.35f,
								0.65f,
								1.5f,
								10f
							},
							new List<float>
							{
								0.45f,
								0.55f,
								1.2f,
								20f
							},
							new List<float>
							{
								0.55f,
								0.45f,
								2.25f,
								30f
							}
						};

						// rings refers to the same list object as defaultRings, so the Clear below
						// empties the defaults as well. A fresh default list is rebuilt when too
						// few specs parse.
						var rings = defaultRings;
						// Expected format is specs separated by semicolons and numbers separated
						// by commas. A spec is dropped if it has fewer than four fields or any of
						// its first four fields fails to parse, and extra fields are ignored.
						if (!string.IsNullOrEmpty(effectParameters))
						{
							rings.Clear();
							var ringSpecs = effectParameters.Split(';');
							if (ringSpecs.Length > 0)
							{
								foreach (var ringSpec in ringSpecs)
								{
									var values = ringSpec.Split(',');
									float hole = 0f;
									float shrink = 0f;
									float scale = 0f;
									float angle = 0f;
									if (values.Length > 3 && float.TryParse(values[0], out hole) &&
										float.TryParse(values[1], out shrink) && float.TryParse(values[2], out scale) &&
										float.TryParse(values[3], out angle))
									{
										rings.Add(new List<float>
										{
											hole,
											shrink,
											scale,
											angle
										});
									}
								}
							}
						}
						// Fewer than two valid specs, including none, restores the three-ring
						// default.
						if (rings.Count < 2)
						{
							rings = new List<List<float>>
							{
								new List<float>
								{
									0.35f,
									0.65f,
									1.5f,
									10f
								},
								new List<float>
								{
									0.45f,
									0.55f,
									1.2f,
									20f
								},
								new List<float>
								{
									0.55f,
									0.45f,
									2.25f,
									30f
								}
							};
						}
						// The first ring is 1.25 times the longer slide side. For example, 960 ×
						// 540 gives 1200. With the defaults the diameters are 1200, then 1200 ×
						// 0.65 = 780, then 780 × 0.55 = 429.
						var diameter = Math.Max(slideSize.Width, slideSize.Height) * 1.25f;
						var ringShapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
						foreach (var ringParams in rings)
						{
							Microsoft.Office.Interop.PowerPoint.Shape ring = null;
							// Only the last spec makes a solid oval. For the others, its first
							// number sets the donut's hole through Adjustments[1].
							if (rings.IndexOf(ringParams) == rings.Count - 1)
							{
								ring = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeOval, 0f, 0f, diameter,
									diameter);
							}
							else
							{
								ring = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeDonut, 0f, 0f, diameter,
									diameter);

								ring.Adjustments[1] = ringParams[0];
							}
							// The next ring's diameter is derived from this ring's actual width
							// times its shrink factor, and is read before the ring is recentred.
							diameter = ring.Width * ringParams[1];
							ring.Line.Visible = MsoTriState.msoFalse;
							AddSpin(slide, ring, ringParams[2], ringParams[3]);
							// Every ring is centred on the slide midpoint whatever its size, so
							// the rings nest.
							ShapeArranger.GetInstance().MoveShapeCenterTo(ring, new PointF(slideSize.Width / 2f, slideSize.Height / 2f));
							ringShapes.Add(ring);
						}
						if (ringShapes.Count > 0)
						{
							ShapeArranger.GetInstance().FillShapesWithImage(ringShapes, imagePath, false, null, null, false);
							shape.Delete();
							try
							{
								// Builds a list of every ring Id, joined with a StringTable
								// separator, and stores it with three fixed tags on each ring
								// before SlideAnimator tags the group. Any exception in this
								// tagging is swallowed.
								var ids = "";
								foreach (var ringShape in ringShapes)
								{
									if (ids != "")
									{
										ids += StringTable.GetString2(57982);
									}
									ids += ringShape.Id.ToString();
								}
								foreach (var ringShape in ringShapes)
								{
									PowerPointHelpers.SetShapeTag(ringShape, StringTable.GetString2(57988), StringTable.GetString2(58020));
									PowerPointHelpers.SetShapeTag(ringShape, StringTable.GetString2(58044), StringTable.GetString2(58082));
									PowerPointHelpers.SetShapeTag(ringShape, StringTable.GetString2(58118), StringTable.GetString2(58150));
									PowerPointHelpers.SetShapeTag(ringShape, StringTable.GetString2(58162), ids);
								}
								SlideAnimator.GetInstance().TagShapes(ringShapes, "");
							}
							catch
							{
							}
						}
						break;
					}
				// Replaces the shape with a full-slide textbox of repeated characters whose font
				// is filled with the exported image. The characters animate one at a time.
				case AnimationDirection.FlashPicTextFrame:
					{
						PowerPointHelpers.SetSlideTag(slide, StringTable.GetString2(57868), StringTable.GetString2(57888));
						var imagePath = PowerPointHelper2.ExportShapeToTempFile(shape, true, 0, 0, "");
						if (!File.Exists(imagePath))
						{
							return null;
						}
						var textShape = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 0f, 0f,
							slideSize.Width,
							slideSize.Height);
						textShape.TextEffect.PresetShape = MsoPresetTextEffectShape.msoTextEffectShapePlainText;
						var charCount = 3;
						var animEffect = MsoAnimEffect.msoAnimEffectFly;
						var animDirection = MsoAnimDirection.msoAnimDirectionNone;
						// These eight directions are the pool for random fly directions.
						var directions = new List<MsoAnimDirection>
						{
							MsoAnimDirection.msoAnimDirectionUp,
							MsoAnimDirection.msoAnimDirectionRight,
							MsoAnimDirection.msoAnimDirectionDown,
							MsoAnimDirection.msoAnimDirectionLeft,
							MsoAnimDirection.msoAnimDirectionUpLeft,
							MsoAnimDirection.msoAnimDirectionUpRight,
							MsoAnimDirection.msoAnimDirectionDownRight,
							MsoAnimDirection.msoAnimDirectionDownLeft
						};
						// Expected format is count, effect number, direction. A first field that
						// does not parse sets charCount to 0, because TryParse zeroes its out
						// argument, and the later fields are then ignored.
						if (!string.IsNullOrEmpty(effectParameters))
						{
							var parts = effectParameters.Split(',');
							if (parts.Length > 0 && int.TryParse(parts[0], out charCount))
							{
								// A count of -1 picks a random count from 1 to 12.
								if (charCount == -1)
								{
									charCount = random.Next(12) + 1;
								}
								var effectNumber = 0;
								// A direction of -1 with the fly effect picks a random direction.
								// A missing or non-numeric direction field picks a random
								// direction whatever the effect.
								if (parts.Length > 1 && int.TryParse(parts[1], out effectNumber))
								{
									try
									{
										animEffect = (MsoAnimEffect)effectNumber;
										var directionNumber = 0;
										if (parts.Length > 2 && int.TryParse(parts[2], out directionNumber))
										{
											try
											{
												if (directionNumber == -1 && animEffect == MsoAnimEffect.msoAnimEffectFly)
												{
													animDirection = directions[random.Next(directions.Count)];
												}
												else
												{
													try
													{
														animDirection = (MsoAnimDirection)directionNumber;
													}
													catch
													{
														animDirection = MsoAnimDirection.msoAnimDirectionNone;
													}
												}
											}
											catch
											{
												animEffect = MsoAnimEffect.msoAnimEffectFly;
											}
										}
										else
										{
											animDirection = directions[random.Next(directions.Count)];
										}
									}
									catch
									{
										animEffect = MsoAnimEffect.msoAnimEffectFly;
									}
								}
							}
						}
						// The text is charCount copies of one character from the string table, in
						// a fixed font with tightened spacing and kerning.
						textShape.TextFrame2.TextRange.Text = new string(char.Parse(StringTable.GetString2(55952)), charCount);
						textShape.TextFrame2.TextRange.LanguageID = MsoLanguageID.msoLanguageIDEnglishAUS;
						textShape.TextFrame2.TextRange.Font.NameFarEast = StringTable.GetString2(56636);
						textShape.TextFrame2.TextRange.Font.Name = StringTable.GetString2(56636);
						textShape.TextFrame2.TextRange.get_Characters(-1, -1).Font.BaselineOffset = 0f;
						textShape.TextFrame2.TextRange.get_Characters(-1, -1).Font.Spacing = -0.1f;
						textShape.TextFrame2.TextRange.get_Characters(-1, -1).Font.Kerning = 12f;
						// Filling the font with the exported picture makes the characters show
						// parts of the image.
						textShape.TextFrame2.TextRange.Font.Fill.UserPicture(imagePath);
						result = slide.TimeLine.MainSequence.AddEffect(textShape, animEffect);

						result.Timing.Duration = 0.15f;
						result.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
						// The direction is set only when one was chosen, and any failure to apply
						// it is ignored.
						if (animDirection != MsoAnimDirection.msoAnimDirectionNone)
						{
							try
							{
								result.EffectParameters.Direction = animDirection;
							}
							catch
							{
							}
						}
						// Converting the effect to by-character animation returns a new effect,
						// which replaces the one added above.
						result = slide.TimeLine.MainSequence.ConvertToTextUnitEffect(result, MsoAnimTextUnitEffect.msoAnimTextUnitEffectByCharacter);
						shape.Delete();
						break;
					}
				// Applies an optional blur, ripple or twirl to the exported image and adds it as a
				// full-slide picture with a 0.5 s fade. The fade is an exit by default.
				case AnimationDirection.FlashPicEffect:
					{
						PowerPointHelpers.SetSlideTag(slide, StringTable.GetString2(57868), StringTable.GetString2(57888));
						var imagePath = PowerPointHelper2.ExportShapeToTempFile(shape, true, 0, 0, "");
						if (!File.Exists(imagePath))
						{
							return null;
						}
						// effectParameters is either a bare strength number or exit flag, effect
						// name, strength. Unparsed strength stays 60.
						var strength = 60f;
						var bareStrength = 0f;
						if (!string.IsNullOrEmpty(effectParameters) && float.TryParse(effectParameters, out bareStrength))
						{
							strength = bareStrength;
						}
						var bitmap = (Bitmap)Image.FromFile(imagePath);
						var rectangle = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
						var processed = (Bitmap)bitmap.Clone();
						var isExit = true;
						if (!string.IsNullOrEmpty(effectParameters))
						{
							var parts = effectParameters.Split(',');
							var exitValue = true;
							// The list form needs at least two fields and a parsable exit flag,
							// and strength is read only from a third field. Only the blur uses
							// strength.
							if (parts.Length > 1 && bool.TryParse(parts[0], out exitValue))
							{
								isExit = exitValue;
								var strengthValue = 60f;
								if (parts.Length > 2 && float.TryParse(parts[2], out strengthValue))
								{
									strength = strengthValue;
								}
								// The effect name is compared with three StringTable names. Any
								// other name leaves the image unchanged.
								if (parts[1] == StringTable.GetString2(58186))
								{
									ImageEffects.ApplyBlurEffect(ref processed, ref rectangle, strength, false);
								}
								else if (parts[1] == StringTable.GetString2(58198))
								{
									// Ripple and twirl use a radius of half the larger side,
									// centred on the image. For example, 800 × 600 gives radius
									// 400 at (400, 300).
									processed = ImageEffects.ApplyRippleEffect(processed, Math.Max(processed.Width, processed.Height) / 2, processed.Width / 2,
										processed.Height / 2);
								}
								else if (parts[1] == StringTable.GetString2(58214))
								{
									processed = ImageEffects.ApplyTwirlToBitmap(processed, Math.Max(processed.Width, processed.Height) / 2, processed.Width / 2,
										processed.Height / 2);
								}
							}
						}
						// Each call writes to a new temp file named with the current tick count
						// and a fixed suffix.
						var outputPath = Path.GetTempPath() + DateTime.Now.Ticks + StringTable.GetString2(58226);
						processed.Save(outputPath);
						if (File.Exists(outputPath))
						{
							// If the file was not written, result stays null. No trigger type is
							// set on the fade.
							var picture = ShapeArranger.GetInstance().AddPictureFullSlide(slide, outputPath, false);

							result = slide.TimeLine.MainSequence.AddEffect(picture, MsoAnimEffect.msoAnimEffectFade);

							result.Timing.Duration = 0.5f;
							result.Exit = (isExit ? MsoTriState.msoTrue : MsoTriState.msoFalse);
							break;
						}
						break;
					}
				// Covers the slide with a grid of rectangle tiles. FlashPicCut fills them with the
				// image and hands them to PlatformAnimation. FlashPicBlock keeps the solid colour
				// and makes each tile blink out in turn.
				case AnimationDirection.FlashPicBlock:
				case AnimationDirection.FlashPicCut:
					{
						PowerPointHelpers.SetSlideTag(slide, StringTable.GetString2(57868), StringTable.GetString2(57888));
						var imagePath = PowerPointHelper2.ExportShapeToTempFile(shape, true, 0, 0, "");
						if (!File.Exists(imagePath))
						{
							return null;
						}
						var byRows = true;
						// Each band list holds a weight first, then cell counts that are added
						// together. The default is one band of weight 1 with 2 cells.
						var defaultBands = new List<List<int>>
						{
							new List<int>
							{
								1,
								2
							}
						};

						var bands = defaultBands;
						var fillColor = 0;
						if (!string.IsNullOrEmpty(effectParameters))
						{
							// Expected format is an orientation token, then bands joined by
							// vertical bars with comma-separated numbers, then an optional colour
							// integer, all separated by semicolons. Values below 1 or not parsable
							// are dropped, and bands left empty are skipped.
							var parts = effectParameters.Split(';');
							if (parts.Length > 0 && parts[0] == StringTable.GetString2(53528) || parts[0] == StringTable.GetString2(58238))
							{
								byRows = (parts[0] == StringTable.GetString2(53528));
								var bandSpecs = parts[1].Split('|');
								if (bandSpecs.Length > 0)
								{
									var parsedBands = new List<List<int>>();
									foreach (var bandSpec in bandSpecs)
									{
										var values = bandSpec.Split(',');
										var band = new List<int>();
										foreach (var value in values)
										{
											var number = 1;
											if (int.TryParse(value, out number) && number > 0)
											{
												band.Add(number);
											}
										}
										if (band.Count > 0)
										{
											parsedBands.Add(band);
										}
									}
									if (parsedBands.Count > 0)
									{
										bands = parsedBands;
									}
								}

								var colorValue = 0;
								if (parts.Length > 2 && int.TryParse(parts[2], out colorValue))
								{
									fillColor = colorValue;
								}
							}
						}
						if (bands.Count > 0)
						{
							var totalWeight = 0;
							foreach (var band in bands)
							{
								totalWeight += band[0];
							}
							var tiles = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
							var bandOffset = 0f;
							// In row mode the bands are vertical strips whose widths share the
							// slide width by weight. For example, bands 1,2 and 2,3 on a 960 × 540
							// slide give a unit of 320, strips 320 and 640 wide, and cells 270 and
							// 180 high.
							var unit = (float)(byRows ? slideSize.Width / totalWeight : slideSize.Height / totalWeight);
							for (var b = 0; b < bands.Count; b++)
							{
								var cellOffset = 0f;
								var cellCount = 0;
								for (var k = 1; k < bands[b].Count; k++)
								{
									cellCount += bands[b][k];
								}
								var bandSize = bands[b][0] * unit;
								// A band holding only its weight has a cell count of 0, so it
								// creates no tiles.
								var cellSize = (float)(byRows ? slideSize.Height / cellCount : slideSize.Width / cellCount);
								for (var m = 0; m < cellCount; m++)
								{
									var tile = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, byRows ? bandOffset : cellOffset,
										byRows ? cellOffset : bandOffset, byRows ? bandSize : cellSize, byRows ? cellSize : bandSize);

									tile.Line.Visible = MsoTriState.msoFalse;
									tile.Fill.Solid();
									tile.Fill.ForeColor.RGB = fillColor;
									tiles.Add(tile);
									cellOffset += cellSize;
								}
								bandOffset += bandSize;
							}
							// FlashPicCut returns PlatformAnimation's result for the image-filled
							// tiles.
							if (effect == AnimationDirection.FlashPicCut)
							{
								ShapeArranger.GetInstance().FillShapesWithImage(tiles, imagePath, false, null, null, false);
								return PlatformAnimation(slide, tiles, AnimationDirection.FlashPathRand, "");
							}

							// Visibility keyframes are spaced by 1/(tiles + 1). Point 1 is
							// visible, the last is hidden, and point k + 2 is hidden only for tile
							// k. With two tiles that gives 1,0,1,0 for tile 0 and 1,1,0,0 for tile
							// 1 at times 0, 1/3, 2/3 and 1.
							var step = 1f / (tiles.Count + 1);
							for (var n = 0; n < tiles.Count; n++)
							{
								// Each tile's effect starts with the previous one and lasts 0.75
								// s, so the slots of all tiles play together.
								result = AnimationHelper.AddShapeEffect(slide.TimeLine.MainSequence, tiles[n], MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);

								result.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
								result.Timing.Duration = 0.75f;
								var visibilityBehavior = result.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);

								visibilityBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimVisibility;
								while (visibilityBehavior.PropertyEffect.Points.Count < tiles.Count + 2)
								{
									var visibilityPoint = visibilityBehavior.PropertyEffect.Points.Add();
									visibilityPoint.Time = (visibilityBehavior.PropertyEffect.Points.Count - 1) * step;
									if (visibilityBehavior.PropertyEffect.Points.Count == 1)
									{
										visibilityPoint.Value = 1;
									}
									else if (visibilityBehavior.PropertyEffect.Points.Count == tiles.Count + 2)
									{
										visibilityPoint.Value = 0;
									}
									else
									{
										visibilityPoint.Value = (visibilityBehavior.PropertyEffect.Points.Count - 2 == n ? 0 : 1);
									}
								}
								// The first behaviour is removed so the custom visibility
								// keyframes alone decide when the tile is shown. A failure is
								// ignored.
								try
								{
									result.Behaviors[1].Delete();
								}
								catch
								{
								}
							}
						}
						break;
					}
			}

			// The last effect assigned, or null when no case set one.
			return result;
		}
	}
}
