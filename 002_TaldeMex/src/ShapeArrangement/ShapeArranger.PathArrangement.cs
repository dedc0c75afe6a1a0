/*
 * Lays the selected shapes out along the outline of the last selected shape, the guide, and also
 * replaces shapes with pictures or with other shapes and reads the single colour of a fill or
 * line. Both arrange methods turn the guide into an SVG path unless one is passed in, then measure
 * it into subpaths made of segments. They split the shapes between subpaths by length and sample
 * evenly spaced points with SampleSegments. Each shape's centre is then moved to a point, and the
 * shape and guide are tagged with their ids. The rotating variant also sets each shape's rotation,
 * transparency and colour step by step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Layout;
using MotionPathEditing;
using SlideAnimationAlignment;

namespace ShapeArrangement
{
	internal partial class ShapeArranger
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SampleSegments(int n, List<MotionPathEditor.MeasuredSegment> analyzeResults, ref List<PointF> pts)
		{
			float totalLength = 0f;
			List<SegmentSpan> spans = new List<SegmentSpan>();
			foreach (MotionPathEditor.MeasuredSegment item in analyzeResults)
			{
				spans.Add(new SegmentSpan(totalLength, totalLength + item.Length, item.Length, item));
				totalLength += item.Length;
			}
			pts.Clear();
			int sampleCount = (int)Math.Round((double)n);
			float step = 1f / (float)sampleCount;
			for (int i = 0; i < n; i++)
			{
				PositionProbe probe = new PositionProbe();
				// Probe positions are absolute distances along the whole chain. They are converted
				// below to a fraction within the one segment that contains them.
				probe.cur = step * (float)i * totalLength;
				SegmentSpan entry = spans.Find(probe.IsInRange);
				if (entry != null)
				{
					float fraction = (probe.cur - entry.Start) / entry.Length;
					MotionPathEditor.MeasuredSegment segment = entry.Segment;
					// Fractions at or near 0 snap to the segment's first point and fractions of 1
					// or more snap to its last point. This avoids calling the interpolators at the
					// ends.
					if (Math.Abs(fraction) <= 0.0001)
					{
						pts.Add(segment.Points[0]);
					}
					else if (Math.Abs(fraction) >= 1f)
					{
						pts.Add(segment.Points[segment.Points.Count - 1]);
					}
					else if (segment.Kind == MotionPathEditor.SegmentKind.Line && segment.Points.Count >= 2)
					{
						pts.Add(GeometryHelper.GetPointAlongLine(fraction, segment.Points[0], segment.Points[1]));
					}
					else if (segment.Kind == MotionPathEditor.SegmentKind.Curve && segment.Points.Count >= 4)
					{
						pts.Add(GeometryHelper.GetBezierPointAtLength(fraction, segment.Points[0], segment.Points[1], segment.Points[2], segment.Points[3]));
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string ArrangeAlongPathAndRotate(List<Microsoft.Office.Interop.PowerPoint.Shape> shapes, float rotAngle, int rotAngleEven, int transType, int transSpeed, bool overrideDefaultByAngle = false, float overrideAngleValue = 0f, string oldPath = "")
		{
			// The last shape in the list is always the guide. Every earlier shape is placed in
			// list order.
			Microsoft.Office.Interop.PowerPoint.Shape boardShape = shapes[shapes.Count - 1];
			List<Microsoft.Office.Interop.PowerPoint.Shape> placedShapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
			for (int i = 0; i < shapes.Count - 1; i++)
			{
				placedShapes.Add(shapes[i]);
			}
			TagShapeListNames(shapes);
			if (placedShapes.Count == 1)
			{
				CenterOnShape(placedShapes[0], boardShape);
				return "";
			}
			PowerPointTools2.PowerPointHelpers.StartUndoEntry();
			SizeF slideSize = PowerPointTools2.PowerPointHelpers.GetSlideSize();
			PointF center = new PointF(boardShape.Left + boardShape.Width / 2f, boardShape.Top + boardShape.Height / 2f);
			string svgPath = oldPath;
			if (svgPath == "")
			{
				// Only reached when no earlier path was given. The conversion may also update
				// center and may still leave svgPath empty, in which case nothing is moved.
				EffectAligner.GetInstance().ConvertShapeToPath(boardShape, out svgPath, ref center, rotAngle);
			}
			if (svgPath != "")
			{
				MotionPathEditor pathEditor = new MotionPathEditor(svgPath);
				List<List<MotionPathEditor.MeasuredSegment>> analyzeResults = new List<List<MotionPathEditor.MeasuredSegment>>();
				List<double> subpathLengths = pathEditor.MeasureShapeSubpaths(boardShape, ref analyzeResults);
				List<int> shapeCounts = new List<int>();
				if (subpathLengths.Count == 1)
				{
					shapeCounts.Add(placedShapes.Count);
				}
				else
				{
					double total = subpathLengths.Sum((double r) => r);
					int assignedCount = 0;
					foreach (double item in subpathLengths)
					{
						double subpathLength = item;
						// Each subpath gets a rounded share of the shapes in proportion to its
						// length. For example, lengths 300 and 100 with 5 shapes give round(3.75)
						// = 4 and round(1.25) = 1. Math.Round rounds halves to even. A share is
						// clipped so the running total cannot pass the shape count. The first zero
						// share stops the loop, so later subpaths get no shapes.
						int share = (int)Math.Round(subpathLength / total * (double)placedShapes.Count);
						if (assignedCount + share > placedShapes.Count)
						{
							share = placedShapes.Count - assignedCount;
						}
						if (share > 0)
						{
							assignedCount += share;
							shapeCounts.Add(share);
							continue;
						}
						break;
					}
					if (assignedCount > placedShapes.Count)
					{
						int index = shapeCounts.Count - 1;
						shapeCounts[index] = shapeCounts[index] - (placedShapes.Count - assignedCount);
					}
					else if (assignedCount < placedShapes.Count)
					{
						// Shapes left over from rounding or from an early stop go to the last
						// subpath that received shapes. For example, three equal subpaths with 4
						// shapes give 1, 1, 1, and then the last becomes 2.
						int index2 = shapeCounts.Count - 1;
						shapeCounts[index2] = shapeCounts[index2] + (placedShapes.Count - assignedCount);
					}
				}
				PowerPointTools2.PowerPointHelpers.StartUndoEntry();
				int shapeIndex = 0;
				string placedIds = "";
				int firstIndex = 0;
				int lastIndex = shapeCounts.Count - 1;
				for (int k = firstIndex; k <= lastIndex; k++)
				{
					// Counts and segment lists are matched by index. Any count without a measured
					// subpath is ignored.
					if (k >= analyzeResults.Count)
					{
						break;
					}
					int n = shapeCounts[k];
					List<MotionPathEditor.MeasuredSegment> analyzeResults2 = analyzeResults[k];
					List<PointF> samplePoints = new List<PointF>();
					SampleSegments(n, analyzeResults2, ref samplePoints);
					// Targets are sample points shifted back by half the guide's size, as the
					// default offset before MoveShapeCenterTo.
					PointF centerOffset = new PointF((float)boardShape.Width / 2f, (float)boardShape.Height / 2f);
					// A nonzero rotAngle is used here as a growth amount in points. Samples and
					// four corner points around the centre are scaled uniformly by (rotAngle + W)
					// / W. For example, W = 200 and rotAngle = 20 give a scale of 1.1. The offset
					// is then recomputed from the centre of the scaled bounds.
					if (Math.Abs(rotAngle) > 1E-06)
					{
						List<PointF> pathPoints = new List<PointF>(samplePoints);
						pathPoints.Add(new PointF(center.X, center.Y));
						pathPoints.Add(new PointF(center.X, center.Y + boardShape.Height));
						pathPoints.Add(new PointF(center.X + boardShape.Width, center.Y));
						pathPoints.Add(new PointF(center.X + boardShape.Width, center.Y + boardShape.Height));
						GraphicsPath graphicsPath = BuildPolylinePath(pathPoints);
						float scaleX = (rotAngle + boardShape.Width) / boardShape.Width;
						Matrix matrix = new Matrix();
						matrix.Scale(scaleX, scaleX);
						graphicsPath.Transform(matrix);
						// samplePoints now also holds the four extra corner points after the
						// samples. Only the first n entries are read by the placing loop.
						samplePoints = new List<PointF>(graphicsPath.PathPoints);
						RectangleF bounds = graphicsPath.GetBounds();
						PointF boundsCenter = new PointF(bounds.Left + bounds.Width / 2f, bounds.Top + bounds.Height / 2f);
						centerOffset = new PointF(boundsCenter.X - center.X, boundsCenter.Y - center.Y);
					}
					// The starting angle is taken from the first sample as seen from the guide
					// centre. This needs samplePoints to be non-empty, and SampleSegments can leave it
					// empty.
					PointF firstPoint = samplePoints[0];
					PointF point = new PointF(firstPoint.X - centerOffset.X, samplePoints[0].Y - centerOffset.Y);
					// Atan2 gives degrees in (-180, 180]. This is the direction of the first
					// placed point around the guide's centre.
					double startAngle = Math.Atan2(point.Y - center.Y, point.X - center.X) * 180.0 / Math.PI;
					if (!overrideDefaultByAngle)
					{
						if ((double)boardShape.Width > slideSize.Width || (double)boardShape.Height > slideSize.Height)
						{
							startAngle += 180.0;
						}
						// Angles in [-180, 90] gain 270 and other angles become 180 minus the
						// angle. For example, 0 becomes 270 and 120 becomes 60. A guide larger
						// than the slide first gets 180 added.
						startAngle = ((!(startAngle >= -180.0) || !(startAngle <= 90.0)) ? (180.0 - startAngle) : (startAngle + 270.0));
					}
					else
					{
						startAngle = (double)overrideAngleValue;
					}
					// The seed comes from the hash code of a new provider object. A fresh seed is
					// taken for each subpath.
					Random random = new Random(new RNGCryptoServiceProvider().GetHashCode());
					// shapeIndex runs across all subpaths, so each shape is used once in the order it
					// was selected.
					for (int l = 0; l < n && l < placedShapes.Count; l++)
					{
						PointF samplePoint = samplePoints[l];
						PointF target = new PointF(samplePoint.X - centerOffset.X, samplePoints[l].Y - centerOffset.Y);
						Microsoft.Office.Interop.PowerPoint.Shape placedShape = placedShapes[shapeIndex];
						MoveShapeCenterTo(placedShapes[shapeIndex], target);
						PowerPointTools2.PowerPointHelpers.SetShapeTag(placedShapes[shapeIndex], Resources3.StringTable.GetString2(23322), string.Format(Resources3.StringTable.GetString2(61704), boardShape.Id, placedShapes[shapeIndex].Id));
						if (rotAngleEven >= 0)
						{
							if (rotAngleEven == 0)
							{
								// Even spacing is based on the total shape count, not the
								// subpath's count. For example, with 6 shapes and a start of 270,
								// l = 0, 1, 2 gives 270, 330 and 390. Because l restarts at each
								// subpath, shapes on later subpaths reuse the same angles.
								placedShape.Rotation = (float)(360.0 / placedShapes.Count * l + startAngle);
							}
							else if (LayoutOptions.MinColumns == 1)
							{
								// With LayoutOptions.MinColumns equal to 1 the steps run in
								// reverse, from count down to 1. Otherwise, when rotAngleEven is
								// positive, each shape gets a random angle.
								placedShape.Rotation = (float)(360.0 / placedShapes.Count * (placedShapes.Count - l) + startAngle);
							}
							else
							{
								placedShape.Rotation = (float)(random.NextDouble() * 360.0);
							}
						}
						try
						{
							if (placedShape.Fill.Visible == MsoTriState.msoTrue && placedShape.Fill.Type == MsoFillType.msoFillSolid && transType >= 0)
							{
								float fillTransparency = 0f;
								if (transType == 1)
								{
									// transType 1 raises transparency by transSpeed percent per
									// step. For example, transSpeed 10 at l = 3 gives 0.3. A
									// negative result wraps to 1 plus the value, so -0.3 becomes
									// 0.7. Any other non-negative transType clears transparency
									// and steps the colour instead.
									fillTransparency = (float)((double)l * ((double)transSpeed / 100.0));
								}
								if (fillTransparency < 0f)
								{
									fillTransparency = 1f + fillTransparency;
								}
								placedShape.Fill.Transparency = fillTransparency;
								if (transType != 1)
								{
									AdjustColorByStep(placedShape.Fill.ForeColor, transType, l, transSpeed);
								}
							}
						}
						catch
						{
						}
						try
						{
							// Unlike the fill, the line is changed whenever it is visible,
							// whatever its fill type.
							if (placedShape.Line.Visible == MsoTriState.msoTrue && transType >= 0)
							{
								float lineTransparency = 0f;
								if (transType == 1)
								{
									lineTransparency += (float)((double)l * ((double)transSpeed / 100.0));
								}
								if (lineTransparency < 0f)
								{
									lineTransparency = 1f + lineTransparency;
								}
								placedShape.Line.Transparency = lineTransparency;
								if (transType != 1)
								{
									AdjustColorByStep(placedShape.Line.ForeColor, transType, l, transSpeed);
								}
							}
						}
						catch
						{
						}
						// Ids build up across all subpaths, joined by a separator from the string
						// table. This list is written to the guide once placement ends.
						placedIds = placedIds + placedShapes[shapeIndex].Id.ToString() + Resources3.StringTable.GetString2(60816);
						shapeIndex++;
					}
				}
				if (placedIds != "")
				{
					PowerPointTools2.PowerPointHelpers.SetShapeTag(boardShape, Resources3.StringTable.GetString2(61732), string.Format(Resources3.StringTable.GetString2(61768), placedIds));
				}
			}
			return svgPath;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ArrangeAlongPath(List<Microsoft.Office.Interop.PowerPoint.Shape> shapes, float rotAngle, string oldPath = "")
		{
			Microsoft.Office.Interop.PowerPoint.Shape boardShape = shapes[shapes.Count - 1];
			List<Microsoft.Office.Interop.PowerPoint.Shape> placedShapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
			for (int i = 0; i < shapes.Count - 1; i++)
			{
				placedShapes.Add(shapes[i]);
			}
			TagShapeListNames(shapes);
			if (placedShapes.Count == 1)
			{
				CenterOnShape(placedShapes[0], boardShape);
				return;
			}
			PowerPointTools2.PowerPointHelpers.StartUndoEntry();
			PointF center = new PointF(boardShape.Left + boardShape.Width / 2f, boardShape.Top + boardShape.Height / 2f);
			string svgPath = oldPath;
			if (svgPath == "")
			{
				EffectAligner.GetInstance().ConvertShapeToPath(boardShape, out svgPath, ref center, rotAngle);
			}
			if (svgPath != "")
			{
				MotionPathEditor pathEditor = new MotionPathEditor(svgPath);
				List<List<MotionPathEditor.MeasuredSegment>> analyzeResults = new List<List<MotionPathEditor.MeasuredSegment>>();
				List<double> subpathLengths = pathEditor.MeasureShapeSubpaths(boardShape, ref analyzeResults);
				List<int> shapeCounts = new List<int>();
				if (subpathLengths.Count == 1)
				{
					shapeCounts.Add(placedShapes.Count);
				}
				else
				{
					double total = subpathLengths.Sum((double r) => r);
					int assignedCount = 0;
					foreach (double item in subpathLengths)
					{
						double subpathLength = item;
						int share = (int)Math.Round(subpathLength / total * (double)placedShapes.Count);
						if (assignedCount + share > placedShapes.Count)
						{
							share = placedShapes.Count - assignedCount;
						}
						if (share > 0)
						{
							assignedCount += share;
							shapeCounts.Add(share);
							continue;
						}
						break;
					}
					if (assignedCount > placedShapes.Count)
					{
						int index = shapeCounts.Count - 1;
						shapeCounts[index] = shapeCounts[index] - (placedShapes.Count - assignedCount);
					}
					else if (assignedCount < placedShapes.Count)
					{
						int index2 = shapeCounts.Count - 1;
						shapeCounts[index2] = shapeCounts[index2] + (placedShapes.Count - assignedCount);
					}
				}
				PowerPointTools2.PowerPointHelpers.StartUndoEntry();
				int shapeIndex = 0;
				string placedIds = "";
				int firstIndex = 0;
				int lastIndex = shapeCounts.Count - 1;
				for (int k = firstIndex; k <= lastIndex; k++)
				{
					if (k >= analyzeResults.Count)
					{
						break;
					}
					int count = shapeCounts[k];
					List<MotionPathEditor.MeasuredSegment> analyzeResults2 = analyzeResults[k];
					List<PointF> samplePoints = new List<PointF>();
					SampleSegments(count, analyzeResults2, ref samplePoints);
					PointF centerOffset = new PointF((float)boardShape.Width / 2f, (float)boardShape.Height / 2f);
					if (Math.Abs(rotAngle) > 1E-06)
					{
						List<PointF> pathPoints = new List<PointF>(samplePoints);
						pathPoints.Add(new PointF(center.X, center.Y));
						pathPoints.Add(new PointF(center.X, center.Y + boardShape.Height));
						pathPoints.Add(new PointF(center.X + boardShape.Width, center.Y));
						pathPoints.Add(new PointF(center.X + boardShape.Width, center.Y + boardShape.Height));
						GraphicsPath graphicsPath = BuildPolylinePath(pathPoints);
						float scaleX = (rotAngle + boardShape.Width) / boardShape.Width;
						Matrix matrix = new Matrix();
						matrix.Scale(scaleX, scaleX);
						graphicsPath.Transform(matrix);
						samplePoints = new List<PointF>(graphicsPath.PathPoints);
						RectangleF bounds = graphicsPath.GetBounds();
						PointF boundsCenter = new PointF(bounds.Left + bounds.Width / 2f, bounds.Top + bounds.Height / 2f);
						centerOffset = new PointF(boundsCenter.X - center.X, boundsCenter.Y - center.Y);
					}
					// The loop reads samplePoints[l] directly, so the point count from
					// SampleSegments must reach count for each subpath.
					for (int l = 0; l < count && l < placedShapes.Count; l++)
					{
						PointF samplePoint = samplePoints[l];
						PointF target = new PointF(samplePoint.X - centerOffset.X, samplePoints[l].Y - centerOffset.Y);
						MoveShapeCenterTo(placedShapes[shapeIndex], target);
						PowerPointTools2.PowerPointHelpers.SetShapeTag(placedShapes[shapeIndex], Resources3.StringTable.GetString2(23322), string.Format(Resources3.StringTable.GetString2(61704), boardShape.Id, placedShapes[shapeIndex].Id));
						placedIds = placedIds + placedShapes[shapeIndex].Id.ToString() + Resources3.StringTable.GetString2(60816);
						shapeIndex++;
					}
				}
				if (placedIds != "")
				{
					PowerPointTools2.PowerPointHelpers.SetShapeTag(boardShape, Resources3.StringTable.GetString2(61732), string.Format(Resources3.StringTable.GetString2(61768), placedIds));
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Microsoft.Office.Interop.PowerPoint.Shape ReplaceWithPicture(Microsoft.Office.Interop.PowerPoint.Shape modelShape, string path)
		{
			Slide parentSlide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(modelShape);
			if (modelShape.Fill.Visible == MsoTriState.msoTrue && modelShape.Fill.Type == MsoFillType.msoFillPicture || modelShape.Fill.Type == MsoFillType.msoFillTextured)
			{
				// The image is opened only to read its pixel size. It is disposed before Office
				// opens the same file.
				Image image = Image.FromFile(path);
				SizeF size = new SizeF(image.Size.Width, image.Size.Height);
				image.Dispose();
				modelShape.Fill.UserPicture(path);
				float heightScale = modelShape.Height / size.Height;
				float widthScale = modelShape.Width / size.Width;
				// Taking the larger ratio makes the picture cover the shape on both axes. For
				// example, a 200×100 shape and a 400×400 image give ratios 0.25 and 0.5. The scale
				// is 0.5, so the picture is 200×200 and the excess is cropped.
				float scale = Math.Max(heightScale, widthScale);
				modelShape.PictureFormat.Crop.PictureHeight = size.Height * scale;
				modelShape.PictureFormat.Crop.PictureWidth = size.Width * scale;
			}
			else
			{
				// Width and height of -1 insert the picture at its own size. CropPictureToSize
				// then fits it to the model's box before the swap.
				Microsoft.Office.Interop.PowerPoint.Shape shape = parentSlide.Shapes.AddPicture(path, MsoTriState.msoFalse, MsoTriState.msoTrue, 0f, 0f, -1f, -1f);
				GetInstance().CropPictureToSize(shape, new SizeF(modelShape.Width, modelShape.Height), true, 0);
				string name = modelShape.Name;
				GetInstance().ReplaceShape(modelShape, shape, false, true, true, false, true, false, true, false);
				modelShape = shape;
				modelShape.Name = name;
			}
			PowerPointTools2.PowerPointHelpers.GetPowerPointApp().StartNewUndoEntry();
			return modelShape;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ReplaceSelectedShapes(Microsoft.Office.Interop.PowerPoint.ShapeRange selectedShapes, bool applyStyle = true)
		{
			PowerPointTools2.PowerPointHelpers.StartUndoEntry();
			try
			{
				bool useFiles = PowerPointTools2.PowerPointHelpers.SelectionHasChildShapes() || PowerPointTools2.PowerPointHelpers.IsControlPressed() || selectedShapes.Count == 1;
				List<Microsoft.Office.Interop.PowerPoint.Shape> newShapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
				List<Microsoft.Office.Interop.PowerPoint.Shape> oldShapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
				if (useFiles)
				{
					FileDialog fileDialog = App.Animation.Shared.AnimationStore.CurrentAnimation.Application[MsoFileDialogType.msoFileDialogFilePicker];
					fileDialog.AllowMultiSelect = true;
					fileDialog.Filters.Add(Resources3.StringTable.GetString2(61788), Resources3.StringTable.GetString2(61902));
					fileDialog.FilterIndex = 1;
					fileDialog.ButtonName = Resources3.StringTable.GetString2(62000);
					fileDialog.Title = Resources3.StringTable.GetString2(62008);
					// Show returns -1 when the user confirms the dialog. Cancelling returns
					// without changes.
					if (fileDialog.Show() == -1)
					{
						Slide slide = selectedShapes.Parent as Slide;
						if (PowerPointTools2.PowerPointHelpers.SelectionHasChildShapes())
						{
							selectedShapes = PowerPointTools2.PowerPointHelpers.GetSelectedLeafShapeRange();
						}
						int firstItem = 1;
						int itemCount = fileDialog.SelectedItems.Count;
						for (int i = firstItem; i <= itemCount; i++)
						{
							string item = fileDialog.SelectedItems.Item(i);
							// Picture i takes the box of selected shape (i - 1) mod count + 1, so
							// files cycle over the selection. For example, 3 files and 2 shapes
							// use shapes 1, 2 and 1. Pictures that fail to load are skipped.
							Microsoft.Office.Interop.PowerPoint.Shape item2 = GetInstance().AddPictureToSlide(slide, new PointF(selectedShapes[(i - 1) % selectedShapes.Count + 1].Left, selectedShapes[(i - 1) % selectedShapes.Count + 1].Top), new SizeF(selectedShapes[(i - 1) % selectedShapes.Count + 1].Width, selectedShapes[(i - 1) % selectedShapes.Count + 1].Height), item, false, false);
							if (item2 != null)
							{
								newShapes.Add(item2);
							}
						}
					}
					else
					{
						return;
					}
					// Every selected shape is replaced, even when fewer files were picked. New
					// shapes are reused in turn by the loop below.
					oldShapes = ListShapes(selectedShapes);
				}
				else
				{
					bool shiftPressed = PowerPointTools2.PowerPointHelpers.IsShiftPressed();
					if (shiftPressed)
					{
						for (int k = 1; k <= selectedShapes.Count; k++)
						{
							// With Shift held, 1-based odd positions are replaced and even
							// positions are their replacements, pairing 1 with 2, 3 with 4 and so
							// on.
							if (k % 2 == 0)
							{
								newShapes.Add(selectedShapes[k]);
							}
							else
							{
								oldShapes.Add(selectedShapes[k]);
							}
						}
					}
					else
					{
						// The last selected shape is pasted once for each other selected shape,
						// and it is not itself replaced.
						for (int l = 1; l < selectedShapes.Count; l++)
						{
							newShapes.Add(PowerPointClipboard.PowerPointHelper2.PasteShapeCopy(selectedShapes[selectedShapes.Count], true, true, true));
							oldShapes.Add(selectedShapes[l]);
						}
					}
				}
				// With nothing on either side, an information message is shown instead of
				// replacing anything.
				if (newShapes.Count == 0 || oldShapes.Count == 0)
				{
					Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(62034), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Information, "", false);
					return;
				}
				for (int m = 0; m < oldShapes.Count; m++)
				{
					Microsoft.Office.Interop.PowerPoint.Shape oldShape = oldShapes[m];
					// Replacements cycle when there are fewer of them than shapes to replace.
					Microsoft.Office.Interop.PowerPoint.Shape newShape = newShapes[m % newShapes.Count];
					ReplaceShape(oldShape, newShape, false, false, false, applyStyle, false, false, true, false);
				}
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetUniformFillColor(Microsoft.Office.Interop.PowerPoint.Shape shape)
		{
			int result = -1;
			bool uniform = true;
			if (shape.Type != Microsoft.Office.Core.MsoShapeType.msoGroup && shape.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue && shape.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid)
			{
				result = PowerPointTools2.PowerPointHelpers.ResolveColorRgb(shape.Fill.ForeColor);
			}
			else if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
			{
				foreach (Microsoft.Office.Interop.PowerPoint.Shape groupItem in shape.GroupItems)
				{
					// Any visible non-solid fill, such as a gradient or picture, makes the group
					// non-uniform at once.
					if (groupItem.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue && groupItem.Fill.Type != Microsoft.Office.Core.MsoFillType.msoFillSolid)
					{
						uniform = false;
						break;
					}
					if (groupItem.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
					{
						if (result == -1)
						{
							result = PowerPointTools2.PowerPointHelpers.ResolveColorRgb(groupItem.Fill.ForeColor);
						}
						else if (result != PowerPointTools2.PowerPointHelpers.ResolveColorRgb(groupItem.Fill.ForeColor))
						{
							uniform = false;
							break;
						}
					}
				}
			}
			else
			{
				uniform = false;
			}
			if (!uniform || result == -1)
			{
				return -1;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetUniformLineColor(Microsoft.Office.Interop.PowerPoint.Shape shape)
		{
			int result = -1;
			bool uniform = true;
			if (shape.Type != Microsoft.Office.Core.MsoShapeType.msoGroup && shape.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
			{
				result = PowerPointTools2.PowerPointHelpers.ResolveColorRgb(shape.Line.ForeColor);
			}
			else if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
			{
				foreach (Microsoft.Office.Interop.PowerPoint.Shape groupItem in shape.GroupItems)
				{
					if (groupItem.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
					{
						if (result == -1)
						{
							result = PowerPointTools2.PowerPointHelpers.ResolveColorRgb(groupItem.Line.ForeColor);
						}
						else if (result != PowerPointTools2.PowerPointHelpers.ResolveColorRgb(groupItem.Line.ForeColor))
						{
							uniform = false;
							break;
						}
					}
				}
			}
			else
			{
				uniform = false;
			}
			if (!uniform || result == -1)
			{
				return -1;
			}
			return result;
		}
	}
}
