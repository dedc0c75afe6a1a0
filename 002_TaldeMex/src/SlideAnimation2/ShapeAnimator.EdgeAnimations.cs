/*
 * Builds PowerPoint animations on a slide from a selection of shapes. One method places a picture
 * of each selected shape in one character of a new textbox and animates the text character by
 * character, showing each picture for about half a second. The edge animation picks a base shape
 * (a line first, otherwise the most elongated shape), finds its two end points and angle, and maps
 * the angle to a wipe direction. It then builds a hit region around the base, makes the shapes
 * whose centers fall inside it candidates, and attaches every other shape to its nearest
 * candidate. Finally it adds a wipe on the base and timed zoom and ascend or descend effects for
 * the rest; a last method passes each shape that holds text to AnimateNumberSequence.
 */
using Microsoft.Office.Interop.PowerPoint;
using Animation2;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using Dialogs3;
using SlideAnimation2;
using SlideAnimation;
using Layout;
using ShapeArrangement;
using PowerPointClipboard;
using SyvoMex;
using Resources3;

namespace SlideAnimation2 {
    using Office = Microsoft.Office.Core;
	internal partial class ShapeAnimator {
		/// <summary>
		/// 为文本创建打字机转换方式的动画
		/// </summary>
		public void AnimateTextCharacters(ShapeRange shapes) {
			Slide slide = shapes.Parent as Slide;
			int nShape = shapes.Count;

			// The textbox sits at the slide origin and takes the first shape's size. It holds one
			// placeholder character per selected shape, so three shapes give characters 1 to 3,
			// indexed like the 1-based shapes.
			Shape s = slide.Shapes.AddTextbox(Office.MsoTextOrientation.msoTextOrientationHorizontal, 0, 0, shapes[1].Width, shapes[1].Height);
			string tmpDir = Path.GetTempPath();

			s.TextEffect.PresetShape = Office.MsoPresetTextEffectShape.msoTextEffectShapePlainText;
			s.TextFrame2.TextRange.Text = new string(Convert.ToChar(59408), nShape);
			s.TextFrame2.TextRange.LanguageID = Office.MsoLanguageID.msoLanguageIDEnglishAUS;
			s.TextFrame2.TextRange.Font.NameFarEast = "微软雅黑";
			s.TextFrame2.TextRange.Font.Name = "微软雅黑";

			for (int i = 1; i <= nShape; i++) {
				// The file time and the index i keep the temporary file names apart within one
				// call; each file is deleted once its picture has been applied.
				string tempPic = tmpDir + string.Format("AnimationForText_{0}_Tmp_Pic_{1}.png", DateTime.Now.ToFileTime(), i);
				PowerPointHelper2.ExportShape(shapes[i], tempPic, true, 0, 0);

				// If the export left no file, that character keeps its default fill. Any
				// SystemException from filling or deleting is swallowed, so the loop goes on to
				// the next shape.
				try {
					if (File.Exists(tempPic)) {
						s.TextFrame2.TextRange.get_Characters(i, 1).Font.Fill.UserPicture(tempPic);
						File.Delete(tempPic);
					}
				} catch (SystemException) {
				}
			}

			// Baseline offset 0, spacing -100 and kerning 12 are all set on the range from
			// get_Characters(-1, -1), after every picture fill is done.
			s.TextFrame2.TextRange.get_Characters(-1, -1).Font.BaselineOffset = 0;
			s.TextFrame2.TextRange.get_Characters(-1, -1).Font.Spacing = -100;
			s.TextFrame2.TextRange.get_Characters(-1, -1).Font.Kerning = 12;

			// The custom effect is appended at the end of the main sequence on click. It is then
			// converted to a per-character effect, so the behaviours below play for each character
			// in turn.
			Effect effect = slide.TimeLine.MainSequence.AddEffect(s, MsoAnimEffect.msoAnimEffectCustom, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
			effect = slide.TimeLine.MainSequence.ConvertToTextUnitEffect(effect, MsoAnimTextUnitEffect.msoAnimTextUnitEffectByCharacter);

			// The first set behaviour makes the character visible for 0.5s. The second hides it at
			// 0.499s for 0.001s, so each character shows for about half a second and is hidden
			// again just before the 0.5s effect ends.
			AnimationBehavior behavior = effect.Behaviors.Add(MsoAnimType.msoAnimTypeSet, -1);
			behavior.SetEffect.Property = MsoAnimProperty.msoAnimVisibility;
			behavior.SetEffect.To = 1;
			behavior.Timing.Duration = 0.5f;
			behavior.Timing.TriggerDelayTime = 0;

			behavior = effect.Behaviors.Add(MsoAnimType.msoAnimTypeSet, -1);
			behavior.SetEffect.Property = MsoAnimProperty.msoAnimVisibility;
			behavior.SetEffect.To = 0;
			behavior.Timing.Duration = 0.001f;
			behavior.Timing.TriggerDelayTime = 0.499f;
			effect.Timing.Duration = 0.5f;

			float time = 100f;
			// AnimCharSepDur with the value 100 is applied last, after the behaviours and the
			// effect duration are already in place.
			AnimationCopier.GetInstance().CopyEffectAnimation(AnimationCopier.AnimationProperty.AnimCharSepDur, s, effect, time);
		}

		#region MoveIn

		/// <summary>
		/// 获取所给形状的运动方向起始点和结束点
		/// </summary>
		public KeyValuePair<PointF, PointF> GetEdgePoints(Shape pShape, bool isWidthBigger, out float rotation) {
			PointF left, right;
			// Lines take their end points and angle from SlideAnimator; the shape's own rotation
			// is not applied to them here.
			if (pShape.Type == Office.MsoShapeType.msoLine) {
				SlideAnimator.GetInstance().GetLineEndpoints(pShape, out left, out right, out rotation);
			} else {
				// Otherwise the axis runs through the center along the chosen side. For example, a
				// 200x50 shape at (10,20) with isWidthBigger gives (10,45) and (210,45).
				if (isWidthBigger) {
					left = new PointF(pShape.Left, pShape.Top + pShape.Height / 2);
					right = new PointF(pShape.Left + pShape.Width, pShape.Top + pShape.Height / 2);
				} else {
					left = new PointF(pShape.Left + pShape.Width / 2, pShape.Top);
					right = new PointF(pShape.Left + pShape.Width / 2, pShape.Top + pShape.Height);
				}

				PointF center = new PointF(pShape.Left + pShape.Width / 2, pShape.Top + pShape.Height / 2);
				// Both ends are rotated about the center by the shape's rotation so they match
				// what appears on the slide. The returned angle runs from the key point to the
				// value point.
				left = GeometryHelper.RotatePoint(center, left, pShape.Rotation);
				right = GeometryHelper.RotatePoint(center, right, pShape.Rotation);

				rotation = (float)GeometryHelper.GetAngleDegrees(left, right);
			}

			return new KeyValuePair<PointF, PointF>(left, right);
		}

		/// <summary>
		/// 选取一个宽和高差别最大的图形,直线优先
		/// </summary>
		public HRESULT FindLargestShape(ShapeRange shapeRange, out Shape oMaximumShape, out bool bIsWidthBigger) {
			// Indexing is 1-based. The last shape wins outright if it is a line; failing that, the
			// first shape wins if it is a line.
			Shape pLastShape = shapeRange[shapeRange.Count];
			if (pLastShape.Type == Office.MsoShapeType.msoLine) {
				bIsWidthBigger = pLastShape.Width > pLastShape.Height;
				oMaximumShape = pLastShape;
				return HRESULT.S_OK;
			}
			if (shapeRange[1].Type == Office.MsoShapeType.msoLine) {
				oMaximumShape = shapeRange[1];
				bIsWidthBigger = oMaximumShape.Width > oMaximumShape.Height;
				return HRESULT.S_OK;
			}

			// fMaximum starts at 1, so a non-line shape needs a side ratio above 1 to be chosen. A
			// shape whose width equals its height matches neither branch and is never picked.
			// Example: 300x100 (ratio 3) beats 100x250 (ratio 2.5).
			float fMaximum = 1;
			oMaximumShape = null;
			bIsWidthBigger = true;
			foreach (Shape pShape in shapeRange) {
				float fRadio = 1;
				if (pShape.Width > pShape.Height) {
					if (pShape.Type != Office.MsoShapeType.msoLine) {
						fRadio = pShape.Width / pShape.Height;
						if (fMaximum < fRadio) {
							fMaximum = fRadio;
							bIsWidthBigger = true;
							oMaximumShape = pShape;
						}
					} else {
						// A line inside the loop is taken if nothing is chosen yet. It is also
						// taken if its length beats the chosen shape's side named by
						// bIsWidthBigger. Its length then becomes fMaximum, which raises the bar
						// for later non-line ratios.
						if (oMaximumShape == null) {
							bIsWidthBigger = true;
							oMaximumShape = pShape;
						} else if ((bIsWidthBigger && oMaximumShape.Width < pShape.Width) || (!bIsWidthBigger && oMaximumShape.Height < pShape.Width)) {
							fMaximum = pShape.Width;
							bIsWidthBigger = true;
							oMaximumShape = pShape;
						}
					}
				} else if (pShape.Height > pShape.Width) {
					if (pShape.Type != Office.MsoShapeType.msoLine) {
						fRadio = pShape.Height / pShape.Width;
						if (fMaximum < fRadio) {
							fMaximum = fRadio;
							bIsWidthBigger = false;
							oMaximumShape = pShape;
						}
					} else {
						if (oMaximumShape == null) {
							bIsWidthBigger = false;
							oMaximumShape = pShape;
						} else if ((bIsWidthBigger && oMaximumShape.Width < pShape.Height) || (!bIsWidthBigger && oMaximumShape.Height < pShape.Height)) {
							fMaximum = pShape.Height;
							bIsWidthBigger = false;
							oMaximumShape = pShape;
						}
					}
				}
			}
			// No shape qualified, for example when every shape is square.
			if (oMaximumShape == null) {
				return HRESULT.S_FAILED;
			}
			return HRESULT.S_OK;
		}

		/// <summary>
		/// 选取那些宽和高至少相差2倍的图形
		/// </summary>
		public Dictionary<Shape, bool> FindElongatedShapes(ShapeRange shapeRange) {
			// Lines are always included, with true meaning width is the longer side. Other shapes
			// need a ratio strictly above 2, so a 100x50 shape (exactly 2) is left out.
			Dictionary<Shape, bool> dictionary = new Dictionary<Shape, bool>();
			foreach (Shape pShape in shapeRange) {
				if (pShape.Type == Office.MsoShapeType.msoLine) {
					dictionary.Add(pShape, pShape.Width > pShape.Height);
				} else {
					float fMinDist = 2;
					if (pShape.Width > pShape.Height && pShape.Width / pShape.Height > fMinDist) {
						dictionary.Add(pShape, true);
					} else if (pShape.Height > pShape.Width && pShape.Height / pShape.Width > fMinDist) {
						dictionary.Add(pShape, false);
					}
				}
			}
			return dictionary;
		}


		/// <summary>
		/// 其它图形从上，下，左或右移动到被选择的长方体里
		/// </summary>
		public void AnimateShapesFromEdge(ShapeRange shapeRange) {
			Shape originalBaseShape = null;
			bool isWidthBigger = true;

			// If no base shape is found, a warning is shown and nothing is animated.
			if (FindLargestShape(shapeRange, out originalBaseShape, out isWidthBigger) != HRESULT.S_OK || originalBaseShape == null) {
				MessageDisplay.Show2(StringTable.GetString2(56694), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
				return;
			}

			float rotation = 0;
			KeyValuePair<PointF, PointF> line = GetEdgePoints(originalBaseShape, isWidthBigger, out rotation);
			// The angle selects the wipe direction: 30 gives Left, 90 gives Up, -90 gives Down and
			// ±180 gives Right. Left stays the default for any angle outside -180 to 180.
			MsoAnimDirection fly = MsoAnimDirection.msoAnimDirectionLeft;
			if ((rotation >= -180 && rotation < -135) || (rotation >= 135 && rotation <= 180)) {
				fly = MsoAnimDirection.msoAnimDirectionRight;
			} else if (rotation >= -135 && rotation < -45) {
				fly = MsoAnimDirection.msoAnimDirectionDown;
			} else if (rotation >= -45 && rotation < 45) {
				fly = MsoAnimDirection.msoAnimDirectionLeft;
			} else if (rotation >= 45 && rotation < 135) {
				fly = MsoAnimDirection.msoAnimDirectionUp;
			}

			GraphicsPath _GraphicsPath = new GraphicsPath();
			// For lines and zero-width shapes, the region is the polygon through ShapeArranger's
			// edge anchor points, built with the parameter 7.
			if (originalBaseShape.Type == Office.MsoShapeType.msoLine
				|| originalBaseShape.Width == 0) {
				List<PointF> PointF_List = null;
				ShapeArranger.GetInstance().GetEdgeAnchorPoints(originalBaseShape, out PointF_List, 7f);
				_GraphicsPath.AddPolygon(PointF_List.ToArray());
			} else {
				bool hasPolygon = false;

				// A freeform with exactly one path uses its own outline of Bezier curves and line
				// runs. Freeforms with more paths, and all other shapes, fall through to the band
				// below.
				if (originalBaseShape.Type == Office.MsoShapeType.msoFreeform) {
					List<List<ShapeArranger.PathSection>> PointF_List_List = new List<List<ShapeArranger.PathSection>>();
					ShapeArranger.GetInstance().ReadShapePathSegments(originalBaseShape, ref PointF_List_List, true);
					if (PointF_List_List.Count == 1) {
						foreach (ShapeArranger.PathSection Point in PointF_List_List[0]) {
							if (Point.Kind == ShapeArranger.PathSection.SectionKind.Section_Curve) {
								_GraphicsPath.AddBezier(Point.Points[0], Point.Points[1], Point.Points[2], Point.Points[3]);
							} else {
								_GraphicsPath.AddLines(Point.Points.ToArray());
							}
						}
						hasPolygon = true;
					}
				}
				if (!hasPolygon) {
					// Fallback region is a band offset 7 points at right angles to the base
					// line on each side, so it has the same width whatever the line's slope.
					float dx = line.Value.X - line.Key.X, dy = line.Value.Y - line.Key.Y;
					float len = (float)Math.Sqrt(dx * dx + dy * dy);
					// Example: a base from (0,0) to (100,0) gives dx=100, dy=0, len=100 and an
					// offset of (0,7). The corners are then (0,-7), (100,-7), (100,7) and (0,7).
					// When len is 0, the offset is (7,7).
					float offX = len > 0 ? -dy / len * 7 : 7, offY = len > 0 ? dx / len * 7 : 7;
					PointF[] PointF_Array = new PointF[4] {
						new PointF(line.Key.X - offX, line.Key.Y - offY),
						new PointF(line.Value.X - offX, line.Value.Y - offY),
						new PointF(line.Value.X + offX, line.Value.Y + offY),
						new PointF(line.Key.X + offX, line.Key.Y + offY),
					};
					_GraphicsPath.AddPolygon(PointF_Array);
				}
			}
			// A shape becomes a candidate when its center lies inside the region or on its outline
			// drawn with a 2-wide pen. Its CenterPoint is replaced by GetReflectedPoint against
			// the base ends, and SortKey is that point's distance from the base start.
			List<ShapeCandidate> structShapeList = new List<ShapeCandidate>();
			Pen _Pen = new Pen(System.Drawing.Color.Black, 2);
			foreach (Shape p in shapeRange) {
				if (p != originalBaseShape) {
					PointF center = GeometryHelper.GetShapeCenter(p);
					if (_GraphicsPath.IsVisible(center)
						|| _GraphicsPath.IsOutlineVisible(center, _Pen)) {
						ShapeCandidate struShape = new ShapeCandidate(p);
						struShape.CenterPoint = GeometryHelper.GetReflectedPoint(line.Key, line.Value, center);
						struShape.SortKey = (float)GeometryHelper.GetPointDistance(line.Key, struShape.CenterPoint);
						structShapeList.Add(struShape);
					}
				}
			}

			// With no candidates, a warning is shown and no effects are added at all.
			if (structShapeList.Count == 0) {
				MessageDisplay.Show2(StringTable.GetString2(56732), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
				return;
			}

			// 其余形状归入离其在基准线上的投影点最近的形状
			foreach (Shape p in shapeRange) {
				if (p != originalBaseShape) {
					// ShapeFilter matches shapes already held as candidates, so only the other
					// shapes get attached below.
					ShapeFilter filter = new ShapeFilter();
					filter.TargetShape = p;
					if (structShapeList.FindIndex(filter.Matches) == -1) {
						PointF center = GeometryHelper.GetShapeCenter(p);
						bool visible = true;
						// For a left or right wipe, a vertical line through the center meets the
						// base via GetWeightedPoint. If that point lies below the center (greater
						// Y), visible is false and the shape later descends instead of ascending;
						// for up and down, visible stays true.
						if (fly == MsoAnimDirection.msoAnimDirectionLeft || fly == MsoAnimDirection.msoAnimDirectionRight) {
							PointF start = new PointF(center.X, -9999999f);
							PointF end = new PointF(center.X, 9999999f);
							start = GeometryHelper.GetWeightedPoint(line.Key, line.Value, start, end);
							if (start.Y > center.Y) {
								visible = false;
							}
							center = start;
						} else {
							PointF start = new PointF(-9999999f, center.Y);
							PointF end = new PointF(9999999f, center.Y);
							center = GeometryHelper.GetWeightedPoint(line.Key, line.Value, start, end);
						}

						// The nearest candidate by distance wins. VisibleFlags and GroupedShapes
						// are appended in step, so equal indices describe the same shape.
						double minDistance = 99999999999.0;
						ShapeCandidate nearest = null;
						foreach (ShapeCandidate candidate in structShapeList) {
							double distance = GeometryHelper.GetPointDistance(center, candidate.CenterPoint);
							if (distance < minDistance) {
								minDistance = distance;
								nearest = candidate;
							}
						}
						if (nearest != null) {
							nearest.VisibleFlags.Add(visible);
							nearest.GroupedShapes.Add(p);
						}
					}
				}
			}

			// Example: 3 candidates give 1.2 * 3.5 = 4.2s for the base wipe.
			float frame_sum = 1.2f * (structShapeList.Count + 0.5f);
			Slide pSlide = shapeRange.Parent as Slide;
			float dist = (float)GeometryHelper.GetPointDistance(line.Key, line.Value);

			Effect effect1 = pSlide.TimeLine.MainSequence.AddEffect(originalBaseShape,
			                                                        MsoAnimEffect.msoAnimEffectWipe,
			                                                        MsoAnimateByLevel.msoAnimateLevelNone,
			                                                        MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
			effect1.EffectParameters.Direction = fly;
			effect1.Timing.Duration = frame_sum;

			// ShapeCandidate's own comparison sets the sort order, and the effects are appended to
			// the sequence in that order.
			structShapeList.Sort();
			foreach (ShapeCandidate struShape in structShapeList) {
				// The delay is proportional to the distance along the base. A SortKey of 50 on a
				// base of length 200 with frame_sum 4.2 gives 1.05s.
				float frame1 = struShape.SortKey / dist * frame_sum;

				Effect effect2 = pSlide.TimeLine.MainSequence.AddEffect(struShape.Shape,
				                                                        MsoAnimEffect.msoAnimEffectZoom,
				                                                        MsoAnimateByLevel.msoAnimateLevelNone,
				                                                        MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
				effect2.Timing.Duration = 1.2f * 0.5f;
				// Setting the trigger to with-previous chains these zooms to the wipe's click; the
				// delays alone create the stagger.
				effect2.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
				effect2.Timing.TriggerDelayTime = frame1;

				// On behaviours 2 and 3 of the zoom, the second point moves to mid-time. Three
				// points are then added at 0.8, 0.9 and 1, with magnitudes falling from 360000 to
				// 250000; behaviour 3 uses the negated values.
				AnimationPoints _AnimationPoints = effect2.Behaviors[2].PropertyEffect.Points;
				AnimationPoint _AnimationPoint = _AnimationPoints[2];
				_AnimationPoint.Time = 0.5f;
				_AnimationPoint.Value = "<p:sldsz cx=\"360000\" cy=\"360000\"/>";

				_AnimationPoint = _AnimationPoints.Add();
				_AnimationPoint.Time = 0.8f;
				_AnimationPoint.Value = "<p:sldsz cx=\"320000\" cy=\"320000\"/>";

				_AnimationPoint = _AnimationPoints.Add();
				_AnimationPoint.Time = 0.9f;
				_AnimationPoint.Value = "<p:sldsz cx=\"280000\" cy=\"280000\"/>";

				_AnimationPoint = _AnimationPoints.Add();
				_AnimationPoint.Time = 1;
				_AnimationPoint.Value = "<p:sldsz cx=\"250000\" cy=\"250000\"/>";

				_AnimationPoints = effect2.Behaviors[3].PropertyEffect.Points;
				_AnimationPoint = _AnimationPoints[2];
				_AnimationPoint.Time = 0.5f;
				_AnimationPoint.Value = "<p:sldsz cx=\"-360000\" cy=\"-360000\"/>";

				_AnimationPoint = _AnimationPoints.Add();
				_AnimationPoint.Time = 0.8f;
				_AnimationPoint.Value = "<p:sldsz cx=\"-320000\" cy=\"-320000\"/>";

				_AnimationPoint = _AnimationPoints.Add();
				_AnimationPoint.Time = 0.9f;
				_AnimationPoint.Value = "<p:sldsz cx=\"-280000\" cy=\"-280000\"/>";

				_AnimationPoint = _AnimationPoints.Add();
				_AnimationPoint.Time = 1;
				_AnimationPoint.Value = "<p:sldsz cx=\"-250000\" cy=\"-250000\"/>";

				// Index walks VisibleFlags in step with GroupedShapes.
				int Index = 0;
				foreach (Shape p in struShape.GroupedShapes) {
					Effect effect = pSlide.TimeLine.MainSequence.AddEffect(p,
					                                                       (struShape.VisibleFlags[Index++]) ? MsoAnimEffect.msoAnimEffectAscend : MsoAnimEffect.msoAnimEffectDescend,
					                                                       MsoAnimateByLevel.msoAnimateLevelNone,
					                                                       MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
					// Grouped shapes start 20% into their candidate's zoom, which is 0.6 * 0.2 =
					// 0.12s after frame1.
					effect.Timing.TriggerDelayTime = frame1 + effect2.Timing.Duration * 0.2f;
					effect.Timing.Duration = 1.2f * 0.5f;
					effect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
				}
			}
		}
		#endregion

		/// <summary>
		/// Only shapes that have a text frame containing text are passed on, each with the same
		/// flag; all others are skipped.
		/// </summary>
		public void AnimateTextFrames(ShapeRange shapeRange, bool flag) {
			foreach (Shape pShape in shapeRange) {
				if (pShape.HasTextFrame == Office.MsoTriState.msoTrue && pShape.TextFrame.HasText == Office.MsoTriState.msoTrue) {
					AnimateNumberSequence(pShape, pShape.TextFrame.TextRange, flag);
				}
			}
		}
	}
}
