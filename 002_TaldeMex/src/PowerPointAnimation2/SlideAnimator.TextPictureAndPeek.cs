using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Animation2;
using SyvoMex;
using Layout;
using ShapeArrangement;
using AnimationImport;
using PowerPointTools2;
using SlideAnimation2;
using PowerPointClipboard;
using Resources3;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
using ShapeRange = Microsoft.Office.Interop.PowerPoint.ShapeRange;

namespace PowerPointAnimation2 {
	internal partial class SlideAnimator {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static HRESULT ApplyTextPictureAnimation(SlideAnimation.SlideAnimator.AnimationDirection animationDirection, ShapeRange SRange_0, String sXML_In = "", Stream SBinaryXML_In = null) {
			// Take the list of selected shapes before the text box is added, so the cleanup loop
			// near the end deletes only the original shapes.
			List<Shape> list = ShapeArranger.GetInstance().ListShapes(SRange_0);
			Slide slide = SRange_0.Parent as Slide;
			int count = SRange_0.Count;
			SizeF sizeF = PowerPointHelpers.GetSlideSize();
			// The text box takes the size of the first selected shape and is centred on the slide.
			// For example, on a 960x540 slide a 200x100 shape puts it at (380, 220).
			Shape shape = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, sizeF.Width / 2f - SRange_0[1].Width / 2f, sizeF.Height / 2f - SRange_0[1].Height / 2f, SRange_0[1].Width, SRange_0[1].Height);
			String tempPath = Path.GetTempPath();
			shape.TextEffect.PresetShape = MsoPresetTextEffectShape.msoTextEffectShapePlainText;
			// One placeholder character per selected shape. Each character's font fill later
			// becomes a picture of one shape, and characters are numbered from 1.
			shape.TextFrame2.TextRange.Text = new string(char.Parse(StringTable.GetString2(55952)), count);
			shape.TextFrame2.TextRange.LanguageID = MsoLanguageID.msoLanguageIDEnglishAUS;
			shape.TextFrame2.TextRange.Font.NameFarEast = StringTable.GetString2(56636);
			shape.TextFrame2.TextRange.Font.Name = StringTable.GetString2(56636);
			// With Control held and a single text shape selected, each line or paragraph of its
			// text gets its own character instead of the whole shape.
			if (PowerPointHelpers.IsControlPressed() && SRange_0.Count == 1 && ShapeArranger.GetInstance().HasEditableText(SRange_0[1])) {
				if (SRange_0[1].TextFrame2.TextRange.Text.Contains(StringTable.GetString2(70792)) || SRange_0[1].TextFrame2.TextRange.Text.Contains(StringTable.GetString2(62736))) {
					List<string> list2 = new List<string>();
					// A vertical tab marks a line break inside a paragraph. Paragraphs are
					// separated by carriage returns, so the split character must match the test
					// above.
					if (SRange_0[1].TextFrame2.TextRange.Text.Contains(StringTable.GetString2(70792))) {
						list2.AddRange(SRange_0[1].TextFrame2.TextRange.Text.Split(new char[]
						{
							'\v'
						}).ToArray<string>());
					} else {
						list2.AddRange(SRange_0[1].TextFrame2.TextRange.Text.Split(new char[]
						{
							'\r'
						}).ToArray<string>());
					}
					// Replace the placeholder text so there is one character per split piece.
					// Empty pieces still get a character.
					shape.TextFrame2.TextRange.Text = new string(char.Parse(StringTable.GetString2(55952)), list2.Count);
					for (int i = 0; i < list2.Count; i++) {
						// A temporary copy holds one piece of text so it can be rendered to an
						// image. It is deleted at the end of each pass.
						Shape shape2 = PowerPointHelper2.PasteShapeCopy(SRange_0[1], true, true, true);
						shape2.TextFrame2.TextRange.Text = list2[i];
						shape2.TextFrame.WordWrap = MsoTriState.msoFalse;
						if (i == 0) {
							// Only the first piece sets the box height, so all characters share
							// one line height.
							shape.Height = shape2.Height;
						}
						// The file time plus the index keeps the file names distinct within one
						// loop, even if the clock does not change between passes.
						String text = tempPath + String.Format(StringTable.GetString2(56670), DateTime.Now.ToFileTime(), i);
						PowerPointHelper2.ExportShape(shape2, text, true, 0, 0);
						// If the export or picture fill fails, that character keeps its plain fill
						// and the loop goes on.
						try {
							if (System.IO.File.Exists(text)) {
								shape.TextFrame2.TextRange.get_Characters(i + 1, 1).Font.Fill.UserPicture(text);
								System.IO.File.Delete(text);
							}
						} catch (System.SystemException) {
						}
						shape2.Delete();
					}
				} else {
					String text2 = tempPath + String.Format(StringTable.GetString2(56670), DateTime.Now.ToFileTime(), 0);
					PowerPointHelper2.ExportShape(SRange_0[1], text2, true, 0, 0);
					try {
						if (System.IO.File.Exists(text2)) {
							shape.TextFrame2.TextRange.get_Characters(1, 1).Font.Fill.UserPicture(text2);
							System.IO.File.Delete(text2);
						}
					} catch (System.SystemException) {
					}
				}
			} else {
				for (int j = 1; j <= count; j++) {
					String text3 = tempPath + String.Format(StringTable.GetString2(56670), DateTime.Now.ToFileTime(), j);
					PowerPointHelper2.ExportShape(SRange_0[j], text3, true, 0, 0);
					try {
						if (System.IO.File.Exists(text3)) {
							shape.TextFrame2.TextRange.get_Characters(j, 1).Font.Fill.UserPicture(text3);
							System.IO.File.Delete(text3);
						}
					} catch (System.SystemException) {
					}
				}
			}
			// Negative spacing pulls the picture-filled characters together so they overlap
			// instead of sitting side by side.
			shape.TextFrame2.TextRange.get_Characters(-1, -1).Font.BaselineOffset = 0f;
			shape.TextFrame2.TextRange.get_Characters(-1, -1).Font.Spacing = -100f;
			shape.TextFrame2.TextRange.get_Characters(-1, -1).Font.Kerning = 12f;
			Effect effect = null;
			// A binary stream takes priority over an XML path. If neither yields an effect, a
			// built-in one is made below.
			if (SBinaryXML_In != null) {
				effect = AnimationXmlReader.GetInstance().FindEffectInStream(SBinaryXML_In, new KeyValuePair<SlideAnimation.SlideAnimator.AnimationGroup, int>(SlideAnimation.SlideAnimator.AnimationGroup.Sp_Normal, 0), 1, shape, null);
			} else if (sXML_In != "") {
				effect = AnimationXmlReader.GetInstance().FindEffectInFile(sXML_In, new KeyValuePair<SlideAnimation.SlideAnimator.AnimationGroup, int>(SlideAnimation.SlideAnimator.AnimationGroup.Sp_Normal, 0), 1, shape, null);
			}
			bool flag = false;
			if (effect == null) {
				// The built-in effect makes each unit visible at once, keeps it for 0.5 s, then
				// hides it at 0.499 s for 0.001 s. Played by character, this flashes each picture
				// in turn.
				effect = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectCustom, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
				AnimationBehavior animationBehavior = effect.Behaviors.Add(MsoAnimType.msoAnimTypeSet, -1);
				animationBehavior.SetEffect.Property = MsoAnimProperty.msoAnimVisibility;
				animationBehavior.SetEffect.To = 1;
				animationBehavior.Timing.Duration = 0.5f;
				animationBehavior.Timing.TriggerDelayTime = 0f;
				animationBehavior = effect.Behaviors.Add(MsoAnimType.msoAnimTypeSet, -1);
				animationBehavior.SetEffect.Property = MsoAnimProperty.msoAnimVisibility;
				animationBehavior.SetEffect.To = 0;
				animationBehavior.Timing.Duration = 0.001f;
				animationBehavior.Timing.TriggerDelayTime = 0.499f;
				effect.Timing.Duration = 0.5f;
				effect = slide.TimeLine.MainSequence.ConvertToTextUnitEffect(effect, MsoAnimTextUnitEffect.msoAnimTextUnitEffectByCharacter);
				flag = true;
			}
			// Paragraph or mixed effects, and the built-in one, are forced to run by character
			// with a fixed separation, so each picture appears separately.
			if (effect.EffectInformation.TextUnitEffect == MsoAnimTextUnitEffect.msoAnimTextUnitEffectByParagraph || effect.EffectInformation.TextUnitEffect == MsoAnimTextUnitEffect.msoAnimTextUnitEffectMixed || flag) {
				effect = slide.TimeLine.MainSequence.ConvertToTextUnitEffect(effect, MsoAnimTextUnitEffect.msoAnimTextUnitEffectByCharacter);
				float value = 100f;
				AnimationCopier.GetInstance().CopyEffectAnimation(AnimationCopier.AnimationProperty.AnimCharSepDur, shape, effect, value);
			}
			// The originals are removed only after every export has been read into a character
			// fill.
			foreach (Shape shape2 in list) {
				shape2.Delete();
			}
			// Tagging failures are swallowed, so the method still returns S_OK without tags.
			try {
				PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(57988), StringTable.GetString2(70410));
				PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(58044), StringTable.GetString2(70432));
				PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(58118), StringTable.GetString2(70798));
				PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(70810), StringTable.GetString2(70562));
				if (shape.TextFrame2.TextRange.Font.Fill.Type == MsoFillType.msoFillSolid && shape.TextFrame2.TextRange.Font.Fill.Visible == MsoTriState.msoTrue) {
					int num = SlideAnimation.SlideAnimator.GetInstance().RegisterShapeId(slide, PowerPointHelpers.ResolveCoreColorRgb(shape.TextFrame2.TextRange.Font.Fill.ForeColor), "");
					// A result of -1 means no id was registered, and then the colour tags are left
					// off.
					if (num != -1) {
						PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(69600), SlideAnimation.SlideAnimator.ColorChoice.ColorKind.Color_Theme.ToString());
						PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(69634), num.ToString());
					}
				}
				SlideAnimation.SlideAnimator.GetInstance().TagShapes(PowerPointHelpers.ToShapeRange(new List<Shape>
				{
					shape
				}), "");
			} catch {
			}
			return HRESULT.S_OK;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static HRESULT ApplyPeekAnimation(SlideAnimation.SlideAnimator.AnimationDirection animationDirection, ShapeRange SRange_0) {
			GeometryHelper.GetShapeRangeBounds(SRange_0, 1f, 1f);
			List<ShapeBounds> list = new List<ShapeBounds>();
			foreach (Shape shapeItem in SRange_0) {
				list.Add(new ShapeBounds(shapeItem, GeometryHelper.GetShapeBounds(shapeItem, 1f, 1f)));
			}
			MsoAnimDirection direction = MsoAnimDirection.msoAnimDirectionLeft;
			Shape shape2 = null;
			// Three or more shapes: look for one shape that stands apart from the others, first
			// along the horizontal axis, then along the vertical axis.
			if (SRange_0.Count > 2) {
				List<ShapeBounds> dd = list;
				if (itemLeftGetter == null) {
					itemLeftGetter = new Func<ShapeBounds, float>(GetBoundsLeft);
				}
				List<ShapeBounds> list2 = Enumerable.ToList<ShapeBounds>(Enumerable.OrderBy<ShapeBounds, float>(dd, itemLeftGetter));
				float num = list2[0].Bounds.Left;
				float num2 = list2[0].Bounds.Left + list2[0].Bounds.Width;
				int num3 = 0;
				int num4 = 0;
				bool flag = false;
				// Sweep the shapes left to right, merging those whose left edge falls inside the
				// current span. num3 counts gaps, and the sweep stops at two gaps. For example,
				// spans 0-10, 5-15 and 30-40 give one gap with num4 = 2, so the key is the third
				// shape and the direction is left.
				for (int num5 = 1; num5 < list2.Count; num5++) {
					if (list2[num5].Bounds.Left >= num && list2[num5].Bounds.Left <= num2) {
						float num6 = list2[num5].Bounds.Left + list2[num5].Bounds.Width;
						num2 = ((num2 < num6) ? num6 : num2);
						flag = true;
					} else {
						num3++;
						if (flag) {
							// num4 is updated only when the gap follows an overlapping run.
							// Otherwise it stays 0, which points at the leftmost shape.
							num4 = num5;
						}
						flag = false;
						num2 = list2[num5].Bounds.Left + list2[num5].Bounds.Width;
						num = list2[num5].Bounds.Left;
						if (num3 >= 2) {
							break;
						}
					}
				}
				// Exactly one gap means two groups, and the key shape is taken at num4.
				if (num3 == 1) {
					shape2 = list2[num4].Shape;
					direction = ((num4 == 0) ? MsoAnimDirection.msoAnimDirectionRight : MsoAnimDirection.msoAnimDirectionLeft);
				} else {
					// flag2 records that everything overlapped horizontally, meaning no gap was
					// found.
					bool flag2 = num3 == 0;
					List<ShapeBounds> ee = list;
					if (itemTopGetter == null) {
						itemTopGetter = new Func<ShapeBounds, float>(GetBoundsTop);
					}
					List<ShapeBounds> list3 = Enumerable.ToList<ShapeBounds>(Enumerable.OrderBy<ShapeBounds, float>(ee, itemTopGetter));
					num = list3[0].Bounds.Top;
					num2 = list3[0].Bounds.Top + list3[0].Bounds.Height;
					num3 = 0;
					num4 = 0;
					flag = false;
					for (int num7 = 1; num7 < list3.Count; num7++) {
						if (list3[num7].Bounds.Top >= num && list3[num7].Bounds.Top <= num2) {
							float num8 = list3[num7].Bounds.Top + list3[num7].Bounds.Height;
							num2 = ((num2 < num8) ? num8 : num2);
							flag = true;
						} else {
							num3++;
							if (flag) {
								num4 = num7;
							}
							flag = false;
							num2 = list3[num7].Bounds.Top + list3[num7].Bounds.Height;
							num = list3[num7].Bounds.Top;
							if (num3 >= 2) {
								break;
							}
						}
					}
					if (num3 == 1) {
						shape2 = list3[num4].Shape;
						direction = ((num4 == 0) ? MsoAnimDirection.msoAnimDirectionBottom : MsoAnimDirection.msoAnimDirectionTop);
					} else {
						bool flag3 = num3 == 0;
						// If the shapes overlap on one axis only, they form a single row or
						// column, and the first shape along the other axis is taken as the key.
						if (flag2 && !flag3) {
							shape2 = list3[0].Shape;
							direction = MsoAnimDirection.msoAnimDirectionBottom;
						} else if (!flag2 && flag3) {
							shape2 = list2[0].Shape;
							direction = MsoAnimDirection.msoAnimDirectionRight;
						} else {
							// Otherwise, the last shape in selection order is the key, and the
							// direction comes from its angle to the slide centre.
							shape2 = list[list.Count - 1].Shape;
							GeometryHelper.GetShapeCenter(shape2);
							SizeF sizeF = PowerPointHelpers.GetSlideSize();
							double num9 = GeometryHelper.GetAngleToShape(new PointF(sizeF.Width / 2f, sizeF.Height / 2f), shape2);
							// The four 90-degree sectors around the centre map to entrance
							// directions. Angles of 135 degrees and above, or below -135, map to
							// Right.
							if ((num9 >= -180.0 && num9 < -135.0) || (num9 >= 135.0 && num9 <= 180.0)) {
								direction = MsoAnimDirection.msoAnimDirectionRight;
							} else if (num9 >= -135.0 && num9 < -45.0) {
								direction = MsoAnimDirection.msoAnimDirectionDown;
							} else if (num9 >= -45.0 && num9 < 45.0) {
								direction = MsoAnimDirection.msoAnimDirectionLeft;
							} else if (num9 >= 45.0 && num9 < 135.0) {
								direction = MsoAnimDirection.msoAnimDirectionUp;
							}
						}
					}
				}
			} else {
				// With two or fewer shapes, the second selected shape is the key, so this path
				// needs at least two shapes.
				shape2 = SRange_0[2];
				GeometryHelper.GetShapeCenter(shape2);
				SizeF sizeF2 = PowerPointHelpers.GetSlideSize();
				double num10 = GeometryHelper.GetAngleToShape(new PointF(sizeF2.Width / 2f, sizeF2.Height / 2f), shape2);
				if ((num10 >= -180.0 && num10 < -135.0) || (num10 >= 135.0 && num10 <= 180.0)) {
					direction = MsoAnimDirection.msoAnimDirectionRight;
				} else if (num10 >= -135.0 && num10 < -45.0) {
					direction = MsoAnimDirection.msoAnimDirectionDown;
				} else if (num10 >= -45.0 && num10 < 45.0) {
					direction = MsoAnimDirection.msoAnimDirectionLeft;
				} else if (num10 >= 45.0 && num10 < 135.0) {
					direction = MsoAnimDirection.msoAnimDirectionUp;
				}
			}
			if (shape2 == null) {
				return HRESULT.S_FAILED;
			}
			Slide slide = SRange_0.Parent as Slide;
			// The key shape fades and zooms in. Each other shape peeks in with it and copies its
			// duration, so everything plays on one click.
			Effect effect = ShapeAnimator.GetInstance().AddFadeZoomEffect(shape2, 0.5f, 0.5f, 3);
			foreach (ShapeBounds shapeBounds in list) {
				if (shapeBounds.Shape != shape2) {
					Effect effect2 = slide.TimeLine.MainSequence.AddEffect(shapeBounds.Shape, MsoAnimEffect.msoAnimEffectPeek, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
					effect2.EffectParameters.Direction = direction;
					effect2.Timing.Duration = effect.Timing.Duration;
					effect2.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
				}
			}
			return HRESULT.S_OK;
		}
	}
}
