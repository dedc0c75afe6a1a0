/*
 * Builds two kinds of PowerPoint animation from the current shape selection.
 * ApplyTextPictureAnimation exports each selected shape, or each line of one text shape when
 * Control is held, to a temporary image. It picture-fills one character of a new centred text box
 * with each image, deletes the originals and animates the text box character by character.
 * ApplyPeekAnimation chooses a key shape and a direction from how the shapes are laid out, gives
 * the key a fade-zoom and makes every other shape peek in alongside it. Both methods return S_OK
 * on success, and the sort-key delegates are created once and reused.
 */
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
		public static HRESULT ApplyTextPictureAnimation(SlideAnimation.SlideAnimator.AnimationDirection animationDirection, ShapeRange shapeRange, String sXML_In = "", Stream SBinaryXML_In = null) {
			// The originals are listed before the text box is added, so the final deletion loop
			// removes only the selected shapes and never the new box.
			List<Shape> originalShapes = ShapeArranger.GetInstance().ListShapes(shapeRange);
			Slide slide = shapeRange.Parent as Slide;
			int count = shapeRange.Count;
			SizeF sizeF = PowerPointHelpers.GetSlideSize();
			// The box is centred on the slide and sized like the first selected shape, which
			// serves as the reference size for every picture character.
			Shape textBox = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, sizeF.Width / 2f - shapeRange[1].Width / 2f, sizeF.Height / 2f - shapeRange[1].Height / 2f, shapeRange[1].Width, shapeRange[1].Height);
			String tempPath = Path.GetTempPath();
			textBox.TextEffect.PresetShape = MsoPresetTextEffectShape.msoTextEffectShapePlainText;
			// The box gets one placeholder character per selected shape, since each character
			// later carries one shape's image as its fill.
			textBox.TextFrame2.TextRange.Text = new string(char.Parse(StringTable.GetString2(55952)), count);
			textBox.TextFrame2.TextRange.LanguageID = MsoLanguageID.msoLanguageIDEnglishAUS;
			textBox.TextFrame2.TextRange.Font.NameFarEast = StringTable.GetString2(56636);
			textBox.TextFrame2.TextRange.Font.Name = StringTable.GetString2(56636);
			// Control held with one editable text shape switches to line mode: each line of that
			// text becomes its own picture character instead of the shape as a whole.
			if (PowerPointHelpers.IsControlPressed() && shapeRange.Count == 1 && ShapeArranger.GetInstance().HasEditableText(shapeRange[1])) {
				if (shapeRange[1].TextFrame2.TextRange.Text.Contains(StringTable.GetString2(70792)) || shapeRange[1].TextFrame2.TextRange.Text.Contains(StringTable.GetString2(62736))) {
					List<string> textPieces = new List<string>();
					// When the first marker string is present, the text is split on vertical tabs;
					// otherwise it is split on carriage returns, giving one piece per line.
					if (shapeRange[1].TextFrame2.TextRange.Text.Contains(StringTable.GetString2(70792))) {
						textPieces.AddRange(shapeRange[1].TextFrame2.TextRange.Text.Split(new char[]
						{
							'\v'
						}).ToArray<string>());
					} else {
						textPieces.AddRange(shapeRange[1].TextFrame2.TextRange.Text.Split(new char[]
						{
							'\r'
						}).ToArray<string>());
					}
					// The placeholder text is rebuilt so the character count matches the number of
					// text pieces rather than the number of shapes.
					textBox.TextFrame2.TextRange.Text = new string(char.Parse(StringTable.GetString2(55952)), textPieces.Count);
					for (int i = 0; i < textPieces.Count; i++) {
						// Each piece is rendered from a copy of the source shape, which carries
						// its formatting, so the source text itself stays unchanged until the
						// final deletion.
						Shape pieceCopy = PowerPointHelper2.PasteShapeCopy(shapeRange[1], true, true, true);
						pieceCopy.TextFrame2.TextRange.Text = textPieces[i];
						// With wrapping off, each piece stays on one line in the exported image.
						pieceCopy.TextFrame.WordWrap = MsoTriState.msoFalse;
						if (i == 0) {
							// Only the first piece sets the box height, so all characters share
							// one line height.
							textBox.Height = pieceCopy.Height;
						}
						// The file time alone can repeat within one tick, so the loop index is
						// added to keep each piece's file name distinct.
						String imagePath = tempPath + String.Format(StringTable.GetString2(56670), DateTime.Now.ToFileTime(), i);
						PowerPointHelper2.ExportShape(pieceCopy, imagePath, true, 0, 0);
						try {
							if (System.IO.File.Exists(imagePath)) {
								// Character positions are 1-based, so piece i fills character i +
								// 1. If the export or the fill throws, the exception is swallowed
								// and that character keeps its plain fill.
								textBox.TextFrame2.TextRange.get_Characters(i + 1, 1).Font.Fill.UserPicture(imagePath);
								System.IO.File.Delete(imagePath);
							}
						} catch (System.SystemException) {
						}
						pieceCopy.Delete();
					}
				} else {
					// In single-picture mode, the whole shape becomes one image. Here count is 1,
					// so the text has exactly one character to fill.
					String imagePath = tempPath + String.Format(StringTable.GetString2(56670), DateTime.Now.ToFileTime(), 0);
					PowerPointHelper2.ExportShape(shapeRange[1], imagePath, true, 0, 0);
					try {
						if (System.IO.File.Exists(imagePath)) {
							textBox.TextFrame2.TextRange.get_Characters(1, 1).Font.Fill.UserPicture(imagePath);
							System.IO.File.Delete(imagePath);
						}
					} catch (System.SystemException) {
					}
				}
			} else {
				// The 1-based j indexes both the shape range and the text characters, so shape j
				// fills character j.
				for (int j = 1; j <= count; j++) {
					String imagePath = tempPath + String.Format(StringTable.GetString2(56670), DateTime.Now.ToFileTime(), j);
					PowerPointHelper2.ExportShape(shapeRange[j], imagePath, true, 0, 0);
					try {
						if (System.IO.File.Exists(imagePath)) {
							textBox.TextFrame2.TextRange.get_Characters(j, 1).Font.Fill.UserPicture(imagePath);
							System.IO.File.Delete(imagePath);
						}
					} catch (System.SystemException) {
					}
				}
			}
			// Clearing the baseline offset and applying negative spacing with kerning runs across
			// every character, condensing the pictures into one tight row.
			textBox.TextFrame2.TextRange.get_Characters(-1, -1).Font.BaselineOffset = 0f;
			textBox.TextFrame2.TextRange.get_Characters(-1, -1).Font.Spacing = -100f;
			textBox.TextFrame2.TextRange.get_Characters(-1, -1).Font.Kerning = 12f;
			Effect effect = null;
			// A binary XML stream takes precedence over a file path. If neither is given, or
			// neither yields an effect, the built-in effect below is used.
			if (SBinaryXML_In != null) {
				effect = AnimationXmlReader.GetInstance().FindEffectInStream(SBinaryXML_In, new KeyValuePair<SlideAnimation.SlideAnimator.AnimationGroup, int>(SlideAnimation.SlideAnimator.AnimationGroup.Sp_Normal, 0), 1, textBox, null);
			} else if (sXML_In != "") {
				effect = AnimationXmlReader.GetInstance().FindEffectInFile(sXML_In, new KeyValuePair<SlideAnimation.SlideAnimator.AnimationGroup, int>(SlideAnimation.SlideAnimator.AnimationGroup.Sp_Normal, 0), 1, textBox, null);
			}
			bool usesBuiltInEffect = false;
			if (effect == null) {
				// The built-in effect shows the unit at time 0 and hides it again at 0.499 s
				// within a 0.5 s effect, so each unit flashes for about half a second.
				effect = slide.TimeLine.MainSequence.AddEffect(textBox, MsoAnimEffect.msoAnimEffectCustom, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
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
				// Converting to by-character makes the show-and-hide pair play once per character,
				// so the pictures flash in turn.
				effect = slide.TimeLine.MainSequence.ConvertToTextUnitEffect(effect, MsoAnimTextUnitEffect.msoAnimTextUnitEffectByCharacter);
				usesBuiltInEffect = true;
			}
			// Effects that run by paragraph or mixed units, and the built-in effect, are forced to
			// by-character. They then get a character separation value of 100 through the copier.
			if (effect.EffectInformation.TextUnitEffect == MsoAnimTextUnitEffect.msoAnimTextUnitEffectByParagraph || effect.EffectInformation.TextUnitEffect == MsoAnimTextUnitEffect.msoAnimTextUnitEffectMixed || usesBuiltInEffect) {
				effect = slide.TimeLine.MainSequence.ConvertToTextUnitEffect(effect, MsoAnimTextUnitEffect.msoAnimTextUnitEffectByCharacter);
				float value = 100f;
				AnimationCopier.GetInstance().CopyEffectAnimation(AnimationCopier.AnimationProperty.AnimCharSepDur, textBox, effect, value);
			}
			// The originals are deleted only after every image has been exported and applied,
			// because the exports read from these shapes.
			foreach (Shape originalShape in originalShapes) {
				originalShape.Delete();
			}
			// Tagging sits in a catch-all, so a failure here leaves the animated box in place and
			// the method still returns S_OK.
			try {
				PowerPointHelpers.SetShapeTag(textBox, StringTable.GetString2(57988), StringTable.GetString2(70410));
				PowerPointHelpers.SetShapeTag(textBox, StringTable.GetString2(58044), StringTable.GetString2(70432));
				PowerPointHelpers.SetShapeTag(textBox, StringTable.GetString2(58118), StringTable.GetString2(70798));
				PowerPointHelpers.SetShapeTag(textBox, StringTable.GetString2(70810), StringTable.GetString2(70562));
				// A colour is registered only for a visible solid font fill. A colorId of -1 means
				// no registration, and then the colour tags are skipped.
				if (textBox.TextFrame2.TextRange.Font.Fill.Type == MsoFillType.msoFillSolid && textBox.TextFrame2.TextRange.Font.Fill.Visible == MsoTriState.msoTrue) {
					int colorId = SlideAnimation.SlideAnimator.GetInstance().RegisterShapeId(slide, PowerPointHelpers.ResolveCoreColorRgb(textBox.TextFrame2.TextRange.Font.Fill.ForeColor), "");
					if (colorId != -1) {
						PowerPointHelpers.SetShapeTag(textBox, StringTable.GetString2(69600), SlideAnimation.SlideAnimator.ColorChoice.ColorKind.Color_Theme.ToString());
						PowerPointHelpers.SetShapeTag(textBox, StringTable.GetString2(69634), colorId.ToString());
					}
				}
				SlideAnimation.SlideAnimator.GetInstance().TagShapes(PowerPointHelpers.ToShapeRange(new List<Shape>
				{
					textBox
				}), "");
			} catch {
			}
			return HRESULT.S_OK;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static HRESULT ApplyPeekAnimation(SlideAnimation.SlideAnimator.AnimationDirection animationDirection, ShapeRange shapeRange) {
			GeometryHelper.GetShapeRangeBounds(shapeRange, 1f, 1f);
			List<ShapeBounds> boundsList = new List<ShapeBounds>();
			// boundsList keeps selection order, which the fallback case depends on when it takes
			// the last element.
			foreach (Shape shapeItem in shapeRange) {
				boundsList.Add(new ShapeBounds(shapeItem, GeometryHelper.GetShapeBounds(shapeItem, 1f, 1f)));
			}
			MsoAnimDirection direction = MsoAnimDirection.msoAnimDirectionLeft;
			Shape keyShape = null;
			// With more than two shapes, the key and direction come from gap analysis. With fewer,
			// the second shape is the key and the direction comes from its angle.
			if (shapeRange.Count > 2) {
				List<ShapeBounds> dd = boundsList;
				// The sort-key delegate is created on first use and stored for later calls.
				if (itemLeftGetter == null) {
					itemLeftGetter = new Func<ShapeBounds, float>(GetBoundsLeft);
				}
				List<ShapeBounds> byLeft = Enumerable.ToList<ShapeBounds>(Enumerable.OrderBy<ShapeBounds, float>(dd, itemLeftGetter));
				float spanStart = byLeft[0].Bounds.Left;
				float spanEnd = byLeft[0].Bounds.Left + byLeft[0].Bounds.Width;
				int gapCount = 0;
				int keyIndex = 0;
				bool inOverlap = false;
				// Sweep the shapes left to right, merging those whose left edge falls inside the
				// current span. gapCount counts gaps, and the sweep stops at two gaps. For example,
				// spans 0-10, 5-15 and 30-40 give one gap with keyIndex = 2, so the key is the third
				// shape and the direction is left.
				for (int index = 1; index < byLeft.Count; index++) {
					if (byLeft[index].Bounds.Left >= spanStart && byLeft[index].Bounds.Left <= spanEnd) {
						float itemEnd = byLeft[index].Bounds.Left + byLeft[index].Bounds.Width;
						spanEnd = ((spanEnd < itemEnd) ? itemEnd : spanEnd);
						inOverlap = true;
					} else {
						gapCount++;
						if (inOverlap) {
							// keyIndex is updated only when the gap follows an overlapping run.
							// Otherwise it stays 0, which points at the leftmost shape.
							keyIndex = index;
						}
						inOverlap = false;
						spanEnd = byLeft[index].Bounds.Left + byLeft[index].Bounds.Width;
						spanStart = byLeft[index].Bounds.Left;
						if (gapCount >= 2) {
							break;
						}
					}
				}
				// Exactly one gap means two groups, and the key shape is taken at keyIndex.
				if (gapCount == 1) {
					keyShape = byLeft[keyIndex].Shape;
					// keyIndex 0 means the gap came straight after a lone leftmost shape, which
					// becomes the key and gets direction right. Otherwise the key is the first
					// shape after an overlapping run, with direction left.
					direction = ((keyIndex == 0) ? MsoAnimDirection.msoAnimDirectionRight : MsoAnimDirection.msoAnimDirectionLeft);
				} else {
					// noHorizontalGap records that everything overlapped horizontally, meaning no gap was
					// found.
					bool noHorizontalGap = gapCount == 0;
					List<ShapeBounds> ee = boundsList;
					if (itemTopGetter == null) {
						itemTopGetter = new Func<ShapeBounds, float>(GetBoundsTop);
					}
					// The vertical pass repeats the horizontal sweep on top edges and heights,
					// with the counters reset.
					List<ShapeBounds> byTop = Enumerable.ToList<ShapeBounds>(Enumerable.OrderBy<ShapeBounds, float>(ee, itemTopGetter));
					spanStart = byTop[0].Bounds.Top;
					spanEnd = byTop[0].Bounds.Top + byTop[0].Bounds.Height;
					gapCount = 0;
					keyIndex = 0;
					inOverlap = false;
					for (int index = 1; index < byTop.Count; index++) {
						if (byTop[index].Bounds.Top >= spanStart && byTop[index].Bounds.Top <= spanEnd) {
							float itemEnd = byTop[index].Bounds.Top + byTop[index].Bounds.Height;
							spanEnd = ((spanEnd < itemEnd) ? itemEnd : spanEnd);
							inOverlap = true;
						} else {
							gapCount++;
							if (inOverlap) {
								keyIndex = index;
							}
							inOverlap = false;
							spanEnd = byTop[index].Bounds.Top + byTop[index].Bounds.Height;
							spanStart = byTop[index].Bounds.Top;
							if (gapCount >= 2) {
								break;
							}
						}
					}
					if (gapCount == 1) {
						keyShape = byTop[keyIndex].Shape;
						// This mirrors the horizontal rule. A lone topmost shape gives direction
						// bottom; the first shape after an overlapping run gives direction top.
						direction = ((keyIndex == 0) ? MsoAnimDirection.msoAnimDirectionBottom : MsoAnimDirection.msoAnimDirectionTop);
					} else {
						bool noVerticalGap = gapCount == 0;
						// No horizontal gap with two or more vertical gaps picks the topmost shape
						// and direction bottom. The mirrored case picks the leftmost shape and
						// direction right.
						if (noHorizontalGap && !noVerticalGap) {
							keyShape = byTop[0].Shape;
							direction = MsoAnimDirection.msoAnimDirectionBottom;
						} else if (!noHorizontalGap && noVerticalGap) {
							keyShape = byLeft[0].Shape;
							direction = MsoAnimDirection.msoAnimDirectionRight;
						} else {
							// When both passes are inconclusive, the last shape in selection order
							// becomes the key, and its angle from the slide centre sets the
							// direction.
							keyShape = boundsList[boundsList.Count - 1].Shape;
							GeometryHelper.GetShapeCenter(keyShape);
							SizeF sizeF = PowerPointHelpers.GetSlideSize();
							double angle = GeometryHelper.GetAngleToShape(new PointF(sizeF.Width / 2f, sizeF.Height / 2f), keyShape);
							// The four branches split the angle into 90-degree sectors. An angle
							// of 0 gives left and 90 gives up; a value outside -180..180 leaves
							// the default of left.
							if ((angle >= -180.0 && angle < -135.0) || (angle >= 135.0 && angle <= 180.0)) {
								direction = MsoAnimDirection.msoAnimDirectionRight;
							} else if (angle >= -135.0 && angle < -45.0) {
								direction = MsoAnimDirection.msoAnimDirectionDown;
							} else if (angle >= -45.0 && angle < 45.0) {
								direction = MsoAnimDirection.msoAnimDirectionLeft;
							} else if (angle >= 45.0 && angle < 135.0) {
								direction = MsoAnimDirection.msoAnimDirectionUp;
							}
						}
					}
				}
			} else {
				keyShape = shapeRange[2];
				GeometryHelper.GetShapeCenter(keyShape);
				SizeF sizeF2 = PowerPointHelpers.GetSlideSize();
				double angle = GeometryHelper.GetAngleToShape(new PointF(sizeF2.Width / 2f, sizeF2.Height / 2f), keyShape);
				// This is the same sector mapping used for the fallback case above, applied to the
				// second shape.
				if ((angle >= -180.0 && angle < -135.0) || (angle >= 135.0 && angle <= 180.0)) {
					direction = MsoAnimDirection.msoAnimDirectionRight;
				} else if (angle >= -135.0 && angle < -45.0) {
					direction = MsoAnimDirection.msoAnimDirectionDown;
				} else if (angle >= -45.0 && angle < 45.0) {
					direction = MsoAnimDirection.msoAnimDirectionLeft;
				} else if (angle >= 45.0 && angle < 135.0) {
					direction = MsoAnimDirection.msoAnimDirectionUp;
				}
			}
			// Without a key shape, no effects are added and S_FAILED is returned.
			if (keyShape == null) {
				return HRESULT.S_FAILED;
			}
			Slide slide = shapeRange.Parent as Slide;
			// Every non-key shape copies its duration from the key's fade-zoom effect, so all of
			// them take the same time.
			Effect effect = ShapeAnimator.GetInstance().AddFadeZoomEffect(keyShape, 0.5f, 0.5f, 3);
			foreach (ShapeBounds shapeBounds in boundsList) {
				if (shapeBounds.Shape != keyShape) {
					// Each peek effect is created on click and then switched to with-previous, so
					// every shape starts together with the key's effect on one click.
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
