/*
 * Turns a PowerPoint selection into a SlideLayoutExporter model, classifies how its shapes are
 * arranged, and computes new positions for an arrange command. LoadSlideState builds the model:
 * shapes keyed by id, with their ids in selection order. AnalyzeLayout runs the detectors in a
 * fixed order, and each one runs only while the label kind is still None. The detectors write the
 * shared layout object: label kind, Groups, orientation flags, interval markers and node tree.
 * ComputeLayout then reads that label kind and those groups or nodes and returns, per shape id, a
 * new ShapeRect left/top. AnalyzeLayout must run before ComputeLayout for the result to reflect a
 * detected arrangement.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using Packing;
using Diagram;
using Layout;
using PageMarking;
using SlideRendering;
using SpatialIndexing;
using Resources3;
using ShapeArrangement;
using PowerPointTools2;
using Layout4;
namespace SlideLayout
{
	/// <summary>
	/// Holds only static methods. The public constructor creates an instance with no state.
	/// </summary>
	internal class LayoutEngine
	{
		/// <summary>
		/// Picks the placement routine from the label kind set during analysis. Every group-style
		/// kind goes to ArrangeGroups, which is the only path that uses `vertical`. Hierarchy goes
		/// to ArrangeHierarchy. Any other kind returns an empty dictionary, so nothing moves.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Dictionary<int, PointF> ComputeLayout(SlideLayoutExporter layout, ArrangeMode mode, bool vertical = false)
		{
			Dictionary<int, PointF> result = null;
			AlignmentMode labelKind = layout.GetLabelKind();
			switch (labelKind)
			{
				case AlignmentMode.Grid:
				case AlignmentMode.Bands:
				case AlignmentMode.Pattern:
				case AlignmentMode.Neighborhood:
				case AlignmentMode.Mixed:
				case AlignmentMode.Scattered:
				case AlignmentMode.Cluster:
					{
						result = ArrangeGroups(layout, mode, vertical);
						break;
					}
				case AlignmentMode.Hierarchy:
					{
						result = ArrangeHierarchy(layout, mode);
						break;
					}
				default:
					{
						result = new Dictionary<int, PointF>();
						break;
					}
			}
			return result;
		}

		/// <summary>
		/// The four whole-selection modes ignore groups and go to ArrangeShapes. Every other mode
		/// places groups one after another. First it picks the most common internal layout among
		/// the groups (offsets, centering, containment). It then rebuilds each group to that
		/// template and spaces the groups evenly inside the frame the groups originally spanned.
		/// With zero or one group, or a mode outside the two direction lists, the result is empty.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Dictionary<int, PointF> ArrangeGroups(SlideLayoutExporter layout, ArrangeMode mode, bool vertical = false)
		{
			if (mode == ArrangeMode.StackCenter || mode == ArrangeMode.ArrangeRow || mode == ArrangeMode.ArrangeColumn || mode == ArrangeMode.ArrangeCircle)
			{
				return ArrangeShapes(layout, mode);
			}
			Dictionary<int, PointF> positions = new Dictionary<int, PointF>();
			List<List<Shape2>> groups = layout.Groups;
			if (groups.Count > 1)
			{
				RectangleF totalBounds = RectangleF.Empty;
				List<RectangleF> groupBounds = new List<RectangleF>();
				for (int i = 0; i < groups.Count; i++)
				{
					List<Shape2> group = groups[i];
					RectangleF bounds = SlideLayoutExporter.GetGroupBounds(group);
					groupBounds.Add(bounds);
				}
				// The union of the original group bounds is the frame for alignment and spacing.
				// It stays fixed even though sortedBounds is recomputed further down.
				totalBounds = GetUnionBounds(groupBounds);
				List<List<Shape2>> sortedGroups = new List<List<Shape2>>();
				List<RectangleF> sortedBounds = new List<RectangleF>();
				// Direction 0 orders groups top to bottom (ties by left) and is used by the modes
				// that stack groups in a column. CenterOnSelection and CenterOnSlide are in this
				// list, so they use 0 whatever `vertical` is. Direction 1 orders groups left to
				// right (ties by top). Any other mode ends up at -1 and returns no positions.
				int direction = (mode == ArrangeMode.AlignLeft || mode == ArrangeMode.AlignRight || mode == ArrangeMode.DistributeVertically || mode == ArrangeMode.AlignCenter || mode == ArrangeMode.CenterOnSelection || mode == ArrangeMode.CenterOnSlide) ? 0 : -1;
				if (direction == -1)
				{
					direction = ((mode == ArrangeMode.AlignTop || mode == ArrangeMode.AlignBottom || mode == ArrangeMode.DistributeHorizontally || mode == ArrangeMode.AlignMiddle) ? 1 : -1);
				}
				if (direction == -1)
				{
					return positions;
				}
				// Stable insertion sort. Each group goes before the first already-sorted group
				// that is strictly later on the primary axis, or equal on it and later on the
				// other axis. Equal keys keep input order. Example with direction 0: tops 50, 10,
				// 50 at lefts 0, 0, -5 sort to 10, then 50 at -5, then 50 at 0.
				for (int j = 0; j < groupBounds.Count; j++)
				{
					RectangleF current = groupBounds[j];
					int insertAt = 0;
					for (int k = 0; k < sortedBounds.Count; k++)
					{
						RectangleF other = sortedBounds[k];
						if ((direction == 0 && (other.Y > current.Y || (other.Y == current.Y && other.X > current.X))) || (direction == 1 && (other.X > current.X || (other.X == current.X && other.Y > current.Y))))
						{
							break;
						}
						insertAt++;
					}
					sortedGroups.Insert(insertAt, groups[j]);
					sortedBounds.Insert(insertAt, current);
				}
				// Three parallel per-group lists, one entry per shape: the shape's offset from the
				// group's top-left, its centering code inside the group, and a Point packing the
				// container index (X) with the centering code inside that container (Y).
				List<List<PointF>> offsetSets = new List<List<PointF>>();
				List<List<int>> alignmentSets = new List<List<int>>();
				List<List<Point>> containerSets = new List<List<Point>>();
				for (int groupIndex = 0; groupIndex < groups.Count; groupIndex++)
				{
					List<Shape2> group = sortedGroups[groupIndex];
					RectangleF rect = sortedBounds[groupIndex];
					List<PointF> offsets = new List<PointF>();
					List<int> alignments = new List<int>();
					List<Point> containers = new List<Point>();
					for (int shapeIndex = 0; shapeIndex < group.Count; shapeIndex++)
					{
						Shape2 shape = group[shapeIndex];
						offsets.Add(new PointF(shape.GetBounds().Left - rect.Left, shape.GetBounds().Top - rect.Top));
						int containerAlignment = 0;
						int containerIndex = -1;
						// Looks for a container. It must be a shape with a different id and
						// different bounds that fully contains this shape, has a z-order index no
						// higher than this one, and has this shape centered inside it on either
						// axis within 1 point. The first match wins. Without a match,
						// containerIndex stays -1.
						for (int otherIndex = 0; otherIndex < group.Count; otherIndex++)
						{
							Shape2 other = group[otherIndex];
							if (other.GetLayer() != shape.GetLayer() && !other.GetBounds().Equals(shape.GetBounds()) && other.GetBounds().Contains(shape.GetBounds()))
							{
								if (other.GetIndex() <= shape.GetIndex())
								{
									containerAlignment = GetCenterAlignment(other.GetBounds(), shape.GetBounds(), shape.GetHidden(), -1, 1f);
									if (containerAlignment > 0)
									{
										containerIndex = otherIndex;
										break;
									}
								}
							}
						}
						int alignment;
						// Only shapes with no container are tested for centering in the group. The
						// test runs on the axis the direction allows, with a 2.5 point tolerance.
						// Contained shapes get 0 because their position comes from the container
						// instead.
						if (containerIndex < 0)
						{
							alignment = GetCenterAlignment(rect, shape.GetBounds(), shape.GetHidden(), direction, 2.5f);
						}
						else
						{
							alignment = 0;
						}
						alignments.Add(alignment);
						containers.Add(new Point(containerIndex, containerAlignment));
					}
					offsetSets.Add(offsets);
					alignmentSets.Add(alignments);
					containerSets.Add(containers);
				}
				// Returns the index, in sorted order, of a group whose signature is the most
				// frequent. The template's per-shape entries are then applied by position to every
				// group, so groups must list corresponding shapes in the same order and have no
				// more shapes than the template. SortGroupMembers arranges shapes to fit this.
				int best = PickMostCommonPattern(offsetSets, alignmentSets, containerSets);
				if (best == -1)
				{
					return positions;
				}
				List<PointF> bestOffsets = offsetSets[best];
				List<int> bestAlignments = alignmentSets[best];
				List<Point> bestContainers = containerSets[best];
				int count = sortedGroups.Count;
				// Recomputes each group's rectangle as if its shapes sat at the template offsets.
				// Offsets on centered or contained axes are set to 0 here, so only the group's
				// extent matters. Example: widths 100 and 40, with the second centered, give a
				// width of 100.
				for (int groupIndex = 0; groupIndex < sortedGroups.Count; groupIndex++)
				{
					List<Shape2> group = sortedGroups[groupIndex];
					RectangleF groupRect = sortedBounds[groupIndex];
					float minX = 0f;
					float maxX = 0f;
					float minY = 0f;
					float maxY = 0f;
					for (int shapeIndex = 0; shapeIndex < group.Count; shapeIndex++)
					{
						Shape2 shape = group[shapeIndex];
						float x = bestOffsets[shapeIndex].X;
						float y = bestOffsets[shapeIndex].Y;
						int alignment = bestAlignments[shapeIndex];
						int containerIndex = bestContainers[shapeIndex].X;
						if (alignment == 1 || alignment == 3 || containerIndex >= 0)
						{
							x = 0f;
						}
						if (alignment == 2 || alignment == 3 || containerIndex >= 0)
						{
							y = 0f;
						}
						float shapeLeft = x + groupRect.Left;
						float shapeRight = shapeLeft + shape.GetBounds().Width;
						float shapeTop = y + groupRect.Top;
						float shapeBottom = shapeTop + shape.GetBounds().Height;
						if (shapeIndex == 0)
						{
							minX = shapeLeft;
							maxX = shapeRight;
							minY = shapeTop;
							maxY = shapeBottom;
						}
						else
						{
							minX = Math.Min(minX, shapeLeft);
							maxX = Math.Max(maxX, shapeRight);
							minY = Math.Min(minY, shapeTop);
							maxY = Math.Max(maxY, shapeBottom);
						}
					}
					sortedBounds[groupIndex] = new RectangleF(minX, minY, maxX - minX, maxY - minY);
				}
				float left = totalBounds.Left;
				float right = totalBounds.Right;
				float top = totalBounds.Top;
				float bottom = totalBounds.Bottom;
				float totalWidth = 0f;
				float totalHeight = 0f;
				foreach (RectangleF sortedRect in sortedBounds)
				{
					totalWidth += sortedRect.Width;
					totalHeight += sortedRect.Height;
				}
				// count is at least 2 here, so the division is defined. Example: frame width 500
				// with three groups 100 wide gives (500 - 300) / 2 = 100 between groups. Spacing
				// turns negative when groups are larger than the frame.
				float spacingX = (right - left - totalWidth) / (float)(count - 1);
				float spacingY = (bottom - top - totalHeight) / (float)(count - 1);
				// Keeps the frame's size and moves it so it is centered on the slide.
				if (mode == ArrangeMode.CenterOnSlide)
				{
					SizeF slideSize = layout.SlideSize;
					float width = right - left;
					float height = bottom - top;
					left = (slideSize.Width - width) / 2f;
					right = left + width;
					top = (slideSize.Height - height) / 2f;
					bottom = top + height;
				}
				float cursorX = left;
				float cursorY = top;
				// Decides which cursor moves after each group: down for column-style modes, right
				// for row-style modes. For the two Center modes it depends on `vertical`.
				bool stepDown = mode == ArrangeMode.AlignLeft || mode == ArrangeMode.AlignRight || mode == ArrangeMode.AlignCenter || mode == ArrangeMode.DistributeVertically || ((mode == ArrangeMode.CenterOnSlide || mode == ArrangeMode.CenterOnSelection) && !vertical);
				bool stepRight = mode == ArrangeMode.AlignTop || mode == ArrangeMode.AlignBottom || mode == ArrangeMode.AlignMiddle || mode == ArrangeMode.DistributeHorizontally || ((mode == ArrangeMode.CenterOnSlide || mode == ArrangeMode.CenterOnSelection) && vertical);
				for (int groupIndex = 0; groupIndex < sortedGroups.Count; groupIndex++)
				{
					List<Shape2> group = sortedGroups[groupIndex];
					RectangleF groupRect = sortedBounds[groupIndex];
					for (int shapeIndex = 0; shapeIndex < group.Count; shapeIndex++)
					{
						Shape2 shape = group[shapeIndex];
						if (shape != null)
						{
							int layer = shape.GetLayer();
							// Positions are keyed by shape id. A shape listed in more than one
							// group keeps its first placement.
							if (!positions.ContainsKey(layer))
							{
								float x = cursorX;
								float y = cursorY;
								// Picks the group's top-left inside the frame. Align modes pin one
								// edge or the centre on the cross axis. The Distribute modes keep
								// the group's own cross-axis coordinate from its recomputed
								// rectangle.
								switch (mode)
								{
									case ArrangeMode.AlignLeft:
										x = left;
										y = cursorY;
										break;
									case ArrangeMode.AlignRight:
										x = right - groupRect.Width;
										y = cursorY;
										break;
									case ArrangeMode.AlignCenter:
										x = left + (right - left - groupRect.Width) / 2f;
										y = cursorY;
										break;
									case ArrangeMode.AlignTop:
										x = cursorX;
										y = top;
										break;
									case ArrangeMode.AlignBottom:
										x = cursorX;
										y = bottom - groupRect.Height;
										break;
									case ArrangeMode.AlignMiddle:
										x = cursorX;
										y = top + (bottom - top - groupRect.Height) / 2f;
										break;
									case ArrangeMode.DistributeHorizontally:
										x = cursorX;
										y = groupRect.Top;
										break;
									case ArrangeMode.DistributeVertically:
										x = groupRect.Left;
										y = cursorY;
										break;
									case ArrangeMode.CenterOnSelection:
									case ArrangeMode.CenterOnSlide:
										if (vertical)
										{
											x = cursorX;
											y = top + (bottom - top - groupRect.Height) / 2f;
										}
										else
										{
											x = left + (right - left - groupRect.Width) / 2f;
											y = cursorY;
										}
										break;
								}
								// Adds the shape's template offset inside the group, including any
								// centering in the group or in its container chain.
								PointF offset = GetNestedOffset(shapeIndex, groupRect, group, bestOffsets, bestAlignments, bestContainers);
								x += offset.X;
								y += offset.Y;
								// GetBounds and ShapeRect can differ, so the move from current to
								// target bounds is applied to ShapeRect. Example: ShapeRect.X 100,
								// bounds X 95, target 200 gives 205.
								float newX = shape.ShapeRect.X + (x - shape.GetBounds().X);
								float newY = shape.ShapeRect.Y + (y - shape.GetBounds().Y);
								positions.Add(shape.GetLayer(), new PointF(newX, newY));
							}
						}
					}
					// Advances by this group's size plus the even spacing, so the last group ends
					// at the frame edge.
					if (stepDown)
					{
						cursorY += groupRect.Height + spacingY;
					}
					if (stepRight)
					{
						cursorX += groupRect.Width + spacingX;
					}
				}
			}
			return positions;
		}

		/// <summary>
		/// Rebuilds a hierarchy from the node tree made by DetectHierarchy. It learns the most
		/// common gaps (parent to first child, sibling to sibling) and the indent for each level,
		/// then lays the nodes out again and shifts the block for align modes. `horizontal` stacks
		/// nodes downwards and indents along x. Otherwise nodes run in columns right to left and
		/// indent along y. The Distribute modes keep each node's current indent coordinate.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Dictionary<int, PointF> ArrangeHierarchy(SlideLayoutExporter layout, ArrangeMode mode)
		{
			Dictionary<int, PointF> positions = new Dictionary<int, PointF>();
			List<LayoutNode> nodes = layout.GetGroupRenderers();
			if (nodes != null && nodes.Count > 0)
			{
				bool horizontal = (mode == ArrangeMode.AlignLeft || mode == ArrangeMode.AlignRight || mode == ArrangeMode.AlignCenter || mode == ArrangeMode.DistributeVertically);
				bool keepPosition = mode == ArrangeMode.DistributeVertically || mode == ArrangeMode.DistributeHorizontally;
				// DetectHierarchy stores the whole sorted selection as Groups[0], so these bounds
				// cover every node.
				RectangleF bounds = SlideLayoutExporter.GetGroupBounds(layout.Groups[0]);
				Dictionary<string, List<float>> gapSamples = new Dictionary<string, List<float>>();
				Dictionary<int, List<float>> indentSamples = new Dictionary<int, List<float>>();
				float origin = horizontal ? bounds.Left : bounds.Top;
				CollectSpacings(layout.GetGroupRenderers(), origin, horizontal, ref gapSamples, ref indentSamples);
				Dictionary<string, float> gaps = new Dictionary<string, float>();
				Dictionary<int, float> indents = new Dictionary<int, float>();
				foreach (string key in gapSamples.Keys)
				{
					List<float> samples = gapSamples[key];
					gaps.Add(key, GetMostCommonValue(samples));
				}
				foreach (int level in indentSamples.Keys)
				{
					List<float> samples = indentSamples[level];
					indents.Add(level, GetMostCommonValue(samples));
				}
				float start = horizontal ? bounds.Left : bounds.Top;
				// A downward stack starts at the top. Columns start at the right edge minus the
				// first node's width because the cursor then moves leftwards.
				float cursor = horizontal ? bounds.Top : (bounds.Right - nodes[0].OwnerShape.GetBounds().Width);
				Dictionary<int, RectangleF> placed = LayoutNodes(layout.GetGroupRenderers(), horizontal, keepPosition, start, ref cursor, gaps, indents);
				RectangleF placedBounds = GetUnionBounds(placed.Values);
				float offsetX = 0f;
				float offsetY = 0f;
				// Shifts the placed block so the chosen edge or centre matches the original
				// bounds. Example for AlignRight: bounds left 100, width 300; placed left 120,
				// width 200; the offset is 200 - 100... precisely 300 - 200 + (100 - 120) = 80,
				// which moves the right edge from 320 to 400. Distribute modes get no shift.
				if (mode == ArrangeMode.AlignLeft)
				{
					offsetX = bounds.Left - placedBounds.Left;
				}
				else if (mode == ArrangeMode.AlignRight)
				{
					offsetX = bounds.Width - placedBounds.Width + (bounds.Left - placedBounds.Left);
				}
				else if (mode == ArrangeMode.AlignCenter)
				{
					offsetX = (bounds.Width - placedBounds.Width) / 2f + (bounds.Left - placedBounds.Left);
				}
				else if (mode == ArrangeMode.AlignTop)
				{
					offsetY = bounds.Top - placedBounds.Top;
				}
				else if (mode == ArrangeMode.AlignBottom)
				{
					offsetY = bounds.Height - placedBounds.Height + (bounds.Top - placedBounds.Top);
				}
				else if (mode == ArrangeMode.AlignMiddle)
				{
					offsetY = (bounds.Height - placedBounds.Height) / 2f + (bounds.Top - placedBounds.Top);
				}
				foreach (KeyValuePair<int, RectangleF> pair in placed)
				{
					// Placed keys are shape ids, so each one maps back to its shape. The bounds to
					// ShapeRect conversion is the same as in ArrangeGroups.
					Shape2 shape = layout.GetShapesById()[pair.Key];
					float left = pair.Value.X + offsetX;
					float top = pair.Value.Y + offsetY;
					float newX = shape.ShapeRect.X + (left - shape.GetBounds().X);
					float newY = shape.ShapeRect.Y + (top - shape.GetBounds().Y);
					positions.Add(pair.Key, new PointF(newX, newY));
				}
			}
			return positions;
		}

		/// <summary>
		/// Handles the whole-selection modes. Every shape is arranged around the centre of the
		/// union of all shape bounds. A shape is returned only when its truncated integer left or
		/// top changes. Example: 100.4 to 100.9 truncates to 100 both times, so the move is
		/// dropped.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Dictionary<int, PointF> ArrangeShapes(SlideLayoutExporter layout, ArrangeMode mode)
		{
			Dictionary<int, PointF> positions = new Dictionary<int, PointF>();
			RectangleF bounds = SlideLayoutExporter.GetShapeBounds(layout.GetShapesById().Values.ToArray<Shape2>());
			if (mode == ArrangeMode.StackCenter)
			{
				PointF center = new PointF(bounds.X + bounds.Width / 2f, bounds.Y + bounds.Height / 2f);
				foreach (KeyValuePair<int, Shape2> pair in layout.GetShapesById())
				{
					Shape2 shape = pair.Value;
					PointF target = new PointF(center.X - shape.GetBounds().Width / 2f, center.Y - shape.GetBounds().Height / 2f);
					float newX = shape.ShapeRect.X + (target.X - shape.GetBounds().X);
					float newY = shape.ShapeRect.Y + (target.Y - shape.GetBounds().Y);
					if ((int)newX != (int)shape.ShapeRect.X || (int)newY != (int)shape.ShapeRect.Y)
					{
						positions.Add(pair.Key, new PointF(newX, newY));
					}
				}
			}
			else if (mode == ArrangeMode.ArrangeRow)
			{
				// Fixed 10 point gap between neighbours. Example: widths 50, 70 and 80 give a row
				// of 200 + 20 = 220 that starts 110 left of the centre.
				int spacing = 10;
				float totalWidth = 0f;
				foreach (KeyValuePair<int, Shape2> pair in layout.GetShapesById())
				{
					Shape2 shape = pair.Value;
					totalWidth += shape.GetBounds().Width;
				}
				totalWidth += (float)((layout.GetShapesById().Count - 1) * spacing);
				PointF center = new PointF(bounds.X + bounds.Width / 2f, bounds.Y + bounds.Height / 2f);
				float cursorX = center.X - totalWidth / 2f;
				// Order follows GetShapeIds. Ids with no entry in the dictionary are skipped and
				// take no space.
				foreach (int id in layout.GetShapeIds())
				{
					if (layout.GetShapesById().ContainsKey(id))
					{
						Shape2 shape = layout.GetShapesById()[id];
						PointF target = new PointF(cursorX, center.Y - shape.GetBounds().Height / 2f);
						float newX = shape.ShapeRect.X + (target.X - shape.GetBounds().X);
						float newY = shape.ShapeRect.Y + (target.Y - shape.GetBounds().Y);
						if ((int)newX != (int)shape.ShapeRect.X || (int)newY != (int)shape.ShapeRect.Y)
						{
							positions.Add(shape.GetLayer(), new PointF(newX, newY));
						}
						cursorX += shape.GetBounds().Width;
						cursorX += (float)spacing;
					}
				}
			}
			else if (mode == ArrangeMode.ArrangeColumn)
			{
				int spacing = 10;
				float totalHeight = 0f;
				foreach (KeyValuePair<int, Shape2> pair in layout.GetShapesById())
				{
					Shape2 shape = pair.Value;
					totalHeight += shape.GetBounds().Height;
				}
				totalHeight += (float)((layout.GetShapesById().Count - 1) * spacing);
				PointF center = new PointF(bounds.X + bounds.Width / 2f, bounds.Y + bounds.Height / 2f);
				float cursorY = center.Y - totalHeight / 2f;
				foreach (int id in layout.GetShapeIds())
				{
					if (layout.GetShapesById().ContainsKey(id))
					{
						Shape2 shape = layout.GetShapesById()[id];
						PointF target = new PointF(center.X - shape.GetBounds().Width / 2f, cursorY);
						float newX = shape.ShapeRect.X + (target.X - shape.GetBounds().X);
						float newY = shape.ShapeRect.Y + (target.Y - shape.GetBounds().Y);
						if ((int)newX != (int)shape.ShapeRect.X || (int)newY != (int)shape.ShapeRect.Y)
						{
							positions.Add(shape.GetLayer(), new PointF(newX, newY));
						}
						cursorY += shape.GetBounds().Height;
						cursorY += (float)spacing;
					}
				}
			}
			else if (mode == ArrangeMode.ArrangeCircle)
			{
				// The radius is the largest shape diagonal. Example: a 30 by 40 shape gives 50.
				double radius = 0.0;
				foreach (KeyValuePair<int, Shape2> pair in layout.GetShapesById())
				{
					Shape2 shape = pair.Value;
					double diagonal = Math.Sqrt(Math.Pow((double)shape.GetBounds().Height, 2.0) + Math.Pow((double)shape.GetBounds().Width, 2.0));
					radius = Math.Max(radius, diagonal);
				}
				PointF center = new PointF(bounds.X + bounds.Width / 2f, bounds.Y + bounds.Height / 2f);
				int position = 0;
				// The angle step is 360/count degrees converted to radians. Position 0 sits
				// straight above the centre. Because y grows downwards, later positions go
				// clockwise: with four shapes they land at top, right, bottom and left.
				double step = 0.017453292222222222 * (360.0 / (double)layout.GetShapesById().Count);
				foreach (int id in layout.GetShapeIds())
				{
					if (layout.GetShapesById().ContainsKey(id))
					{
						Shape2 shape = layout.GetShapesById()[id];
						float pointX = center.X + (float)(radius * Math.Sin(step * (double)position));
						float pointY = center.Y - (float)(radius * Math.Cos(step * (double)position));
						// Subtracting half the size puts the shape's centre, not its corner, on
						// the circle point.
						float newX = shape.ShapeRect.X + (pointX - shape.GetBounds().X - shape.GetBounds().Width / 2f);
						float newY = shape.ShapeRect.Y + (pointY - shape.GetBounds().Y - shape.GetBounds().Height / 2f);
						if ((int)newX != (int)shape.ShapeRect.X || (int)newY != (int)shape.ShapeRect.Y)
						{
							positions.Add(shape.GetLayer(), new PointF(newX, newY));
						}
						position++;
					}
				}
			}
			return positions;
		}

		/// <summary>
		/// Walks the node tree recursively and collects samples. For each node it records its
		/// indent relative to `origin`, which is the parent's position for children. It also
		/// records the gap to its first child and the gap to the previous sibling. Gap keys are
		/// formatted from a level pair, with (level, level+1) for parent-child and (level, level)
		/// for siblings. LayoutNodes builds the same keys to look the values up.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void CollectSpacings(List<LayoutNode> nodes, float origin, bool horizontal, ref Dictionary<string, List<float>> gaps, ref Dictionary<int, List<float>> indents)
		{
			if (nodes != null)
			{
				if (nodes.Count != 0)
				{
					int level = nodes[0].Level;
					List<float> childGaps = new List<float>();
					List<float> siblingGaps = new List<float>();
					List<float> levelIndents = new List<float>();
					for (int i = 0; i < nodes.Count; i++)
					{
						LayoutNode node = nodes[i];
						float position;
						if (!horizontal)
						{
							position = node.OwnerShape.GetBounds().Top;
						}
						else
						{
							position = node.OwnerShape.GetBounds().Left;
						}
						// Indent is measured on the indent axis: left edges for a downward stack,
						// top edges for columns.
						float indent = position - origin;
						levelIndents.Add(indent);
						CollectSpacings(node.Children, position, horizontal, ref gaps, ref indents);
						if (node.Children != null)
						{
							if (node.Children.Count > 0)
							{
								LayoutNode child = node.Children[0];
								float childGap;
								if (horizontal)
								{
									// In a downward stack the gap runs from the parent's bottom to
									// the child's top. In right-to-left columns it runs from the
									// child's right edge to the parent's left edge.
									childGap = child.OwnerShape.GetBounds().Top - node.OwnerShape.GetBounds().Bottom;
								}
								else
								{
									childGap = node.OwnerShape.GetBounds().Left - child.OwnerShape.GetBounds().Right;
								}
								childGaps.Add(childGap);
							}
						}
						if (i != 0)
						{
							LayoutNode previous = nodes[i - 1];
							float siblingGap;
							if (horizontal)
							{
								// Sibling gaps use each node's Bounds rather than its owner
								// shape's bounds.
								siblingGap = node.Bounds.Top - previous.Bounds.Bottom;
							}
							else
							{
								siblingGap = previous.Bounds.Left - node.Bounds.Right;
							}
							siblingGaps.Add(siblingGap);
						}
					}
					if (childGaps.Count > 0)
					{
						string key = string.Format(StringTable.GetString2(68016), level, level + 1);
						if (!gaps.ContainsKey(key))
						{
							gaps.Add(key, new List<float>());
						}
						gaps[key].AddRange(childGaps);
					}
					if (siblingGaps.Count > 0)
					{
						string key2 = string.Format(StringTable.GetString2(68036), level, level);
						if (!gaps.ContainsKey(key2))
						{
							gaps.Add(key2, new List<float>());
						}
						gaps[key2].AddRange(siblingGaps);
					}
					if (levelIndents.Count > 0)
					{
						// Indents are filed under the first node's level, so every node in one
						// sibling list is expected to share that level.
						if (!indents.ContainsKey(nodes[0].Level))
						{
							indents.Add(nodes[0].Level, new List<float>());
						}
						indents[nodes[0].Level].AddRange(levelIndents);
					}
				}
			}
		}

		/// <summary>
		/// Places nodes depth first. `cursor` is passed by ref, so after a subtree is placed, the
		/// next sibling continues where that subtree ended. A node's indent position is start plus
		/// the learned indents of every level from 0 to its own. Example: indents 0, 20 and 15 put
		/// a level-2 node at start + 35.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Dictionary<int, RectangleF> LayoutNodes(List<LayoutNode> nodes, bool horizontal, bool keepPosition, float start, ref float cursor, Dictionary<string, float> gaps, Dictionary<int, float> indents)
		{
			Dictionary<int, RectangleF> placed = new Dictionary<int, RectangleF>();
			if (nodes != null)
			{
				if (nodes.Count > 0)
				{
					for (int i = 0; i < nodes.Count; i++)
					{
						LayoutNode node = nodes[i];
						int level = node.Level;
						float position = start;
						if (keepPosition)
						{
							float current;
							if (!horizontal)
							{
								current = node.OwnerShape.GetBounds().Top;
							}
							else
							{
								current = node.OwnerShape.GetBounds().Left;
							}
							position = current;
						}
						else
						{
							for (int j = level; j >= 0; j--)
							{
								position += (indents.ContainsKey(j) ? indents[j] : 0f);
							}
						}
						if (horizontal)
						{
							placed.Add(node.OwnerShape.GetLayer(), new RectangleF(position, cursor, node.OwnerShape.GetBounds().Width, node.OwnerShape.GetBounds().Height));
						}
						else
						{
							placed.Add(node.OwnerShape.GetLayer(), new RectangleF(cursor, position, node.OwnerShape.GetBounds().Width, node.OwnerShape.GetBounds().Height));
						}
						// Moves past the node itself: down by its height, or left by its width for
						// columns.
						cursor = (horizontal ? (cursor + node.OwnerShape.GetBounds().Height) : (cursor - node.OwnerShape.GetBounds().Width));
						string childKey = string.Format(StringTable.GetString2(68016), level, level + 1);
						string siblingKey = string.Format(StringTable.GetString2(68036), level, level);
						if (node.Children != null && node.Children.Count > 0)
						{
							if (gaps.ContainsKey(childKey))
							{
								// The parent-to-child gap goes before the children. It is
								// subtracted when columns run leftwards.
								cursor += (horizontal ? gaps[childKey] : (-gaps[childKey]));
							}
							Dictionary<int, RectangleF> childPlaced = LayoutNodes(node.Children, horizontal, keepPosition, start, ref cursor, gaps, indents);
							foreach (KeyValuePair<int, RectangleF> pair in childPlaced)
							{
								// If a layer is already placed, its first rectangle is kept.
								if (!placed.ContainsKey(pair.Key))
								{
									placed.Add(pair.Key, pair.Value);
								}
							}
						}
						// The sibling gap is added only between siblings, not after the last one.
						if (i < nodes.Count - 1)
						{
							if (gaps.ContainsKey(siblingKey))
							{
								cursor += (horizontal ? gaps[siblingKey] : (-gaps[siblingKey]));
							}
						}
					}
				}
			}
			return placed;
		}

		/// <summary>
		/// Returns a shape's offset from its group's top-left under the template. A contained shape
		/// is first centered on the chosen axes inside its container, whose own offset comes from
		/// the same recursion. After that, centering in the group overrides either axis. Example:
		/// group width 200 and shape width 50 with code 1 give x = 75.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PointF GetNestedOffset(int index, RectangleF groupRect, List<Shape2> shapes, List<PointF> offsets, List<int> alignments, List<Point> containers)
		{
			Shape2 shape = shapes[index];
			int alignment = alignments[index];
			int containerIndex = containers[index].X;
			int containerAlignment = containers[index].Y;
			float x = offsets[index].X;
			float y = offsets[index].Y;
			if (containerIndex >= 0 && containerIndex < shapes.Count)
			{
				Shape2 container = shapes[containerIndex];
				PointF containerOffset = GetNestedOffset(containerIndex, groupRect, shapes, offsets, alignments, containers);
				if (containerAlignment == 1 || containerAlignment == 3)
				{
					x = (container.GetBounds().Width - shape.GetBounds().Width) / 2f + containerOffset.X;
				}
				if (containerAlignment == 2 || containerAlignment == 3)
				{
					y = (container.GetBounds().Height - shape.GetBounds().Height) / 2f + containerOffset.Y;
				}
			}
			if (alignment == 1 || alignment == 3)
			{
				x = (groupRect.Width - shape.GetBounds().Width) / 2f;
			}
			if (alignment == 2 || alignment == 3)
			{
				y = (groupRect.Height - shape.GetBounds().Height) / 2f;
			}
			return new PointF(x, y);
		}

		/// <summary>
		/// Returns 0 for not centered, 1 for centered horizontally, 2 for vertically and 3 for
		/// both. Direction 0 tests only the vertical axis, 1 only the horizontal, -1 both. An axis
		/// is not tested when the inner shape has the same extent or shares an edge. Hidden-text
		/// shapes get double tolerance. Example: outer top 0, height 100; inner height 40, top 31;
		/// the centred top is 30 and the difference is 1, so it counts.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static int GetCenterAlignment(RectangleF outer, RectangleF inner, bool hidden, int direction, float tolerance = 2.5f)
		{
			int result = 0;
			if (hidden)
			{
				tolerance *= 2f;
			}
			bool centeredVertically = outer.Height != inner.Height && inner.Top != outer.Top && inner.Bottom != outer.Bottom && (direction == 0 || direction == -1);
			bool centeredHorizontally = outer.Width != inner.Width && inner.Left != outer.Left && inner.Right != outer.Right && (direction == 1 || direction == -1);
			if (centeredVertically)
			{
				float centeredTop = (outer.Height - inner.Height) / 2f + outer.Top;
				centeredVertically = (Math.Abs(inner.Top - centeredTop) <= tolerance);
			}
			if (centeredHorizontally)
			{
				float centeredLeft = (outer.Width - inner.Width) / 2f + outer.Left;
				centeredHorizontally = (Math.Abs(inner.Left - centeredLeft) <= tolerance);
			}
			if (centeredVertically && centeredHorizontally)
			{
				result = 3;
			}
			else if (centeredHorizontally)
			{
				result = 1;
			}
			else if (centeredVertically)
			{
				result = 2;
			}
			return result;
		}

		/// <summary>
		/// Buckets values by truncating them to integers. It returns the value at which a bucket
		/// first reached the highest count. Example: [12.3, 20.0, 12.8] returns 12.8. If no bucket
		/// repeats, it returns the first value. An empty list, or a single negative value, returns
		/// 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static float GetMostCommonValue(List<float> values)
		{
			if (values.Count == 0 || (values.Count == 1 && values[0] < 0f))
			{
				return 0f;
			}
			int bestCount = 0;
			float result = 0f;
			Dictionary<int, int> occurrences = new Dictionary<int, int>();
			foreach (float value in values)
			{
				int rounded = (int)value;
				if (!occurrences.ContainsKey(rounded))
				{
					occurrences.Add(rounded, 0);
				}
				int occurrence = occurrences[rounded] + 1;
				if (bestCount < occurrence)
				{
					bestCount = occurrence;
					result = value;
				}
				occurrences[rounded] = occurrence;
			}
			if (bestCount > 1)
			{
				return result;
			}
			return values[0];
		}

		/// <summary>
		/// Builds one text signature per group. Each shape contributes its formatted offset, with a
		/// container marker or a centered marker on the axes they govern. Identical signatures are
		/// counted, and the group at which a signature first became the most frequent wins. Returns
		/// -1 only for empty lists, and 0 when every signature is empty.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static int PickMostCommonPattern(List<List<PointF>> offsetSets, List<List<int>> alignmentSets, List<List<Point>> containerSets)
		{
			if (offsetSets.Count == 0 || alignmentSets.Count == 0)
			{
				return -1;
			}
			Dictionary<string, int> occurrences = new Dictionary<string, int>();
			int bestCount = 0;
			int result = 0;
			for (int i = 0; i < offsetSets.Count; i++)
			{
				string signature = "";
				List<PointF> offsets = offsetSets[i];
				List<int> alignments = alignmentSets[i];
				List<Point> containers = containerSets[i];
				for (int j = 0; j < offsets.Count; j++)
				{
					PointF offset = offsets[j];
					int alignment = alignments[j];
					int containerIndex = containers[j].X;
					int containerAlignment = containers[j].Y;
					string xText = offset.X.ToString(StringTable.GetString2(57768));
					string yText = offset.Y.ToString(StringTable.GetString2(57768));
					if (containerIndex >= 0)
					{
						if (containerAlignment == 1 || containerAlignment == 3)
						{
							xText = string.Format(StringTable.GetString2(68056), containerIndex);
						}
						if (containerAlignment == 2 || containerAlignment == 3)
						{
							yText = string.Format(StringTable.GetString2(68056), containerIndex);
						}
					}
					else
					{
						if (alignment == 1 || alignment == 3)
						{
							xText = StringTable.GetString2(64558);
						}
						if (alignment == 2 || alignment == 3)
						{
							yText = StringTable.GetString2(64558);
						}
					}
					string entry = string.Format(StringTable.GetString2(68072), xText, yText);
					signature += entry;
				}
				if (!string.IsNullOrEmpty(signature))
				{
					if (!occurrences.ContainsKey(signature))
					{
						occurrences.Add(signature, 0);
					}
					int occurrence = occurrences[signature] + 1;
					occurrences[signature] = occurrence;
					if (occurrence > bestCount)
					{
						bestCount = occurrence;
						result = i;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Smallest rectangle covering every input. A null or empty collection gives
		/// RectangleF.Empty.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static RectangleF GetUnionBounds(ICollection<RectangleF> rects)
		{
			if (rects == null || rects.Count == 0)
			{
				return RectangleF.Empty;
			}
			RectangleF first = rects.First<RectangleF>();
			float left = first.Left;
			float right = first.Right;
			float top = first.Top;
			float bottom = first.Bottom;
			foreach (RectangleF rect in rects)
			{
				left = Math.Min(left, rect.Left);
				right = Math.Max(right, rect.Right);
				top = Math.Min(top, rect.Top);
				bottom = Math.Max(bottom, rect.Bottom);
			}
			return new RectangleF(left, top, right - left, bottom - top);
		}

		/// <summary>
		/// Converts each shape in the range. Ignorable shapes and repeated ids are dropped, and ids
		/// are kept in selection order next to the dictionary. When the range has shapes, the slide
		/// of the first one (COM ranges are 1-based) supplies the slide size, background fill type
		/// and fill colour. DetectPattern compares these with each shape's fill values.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static SlideLayoutExporter LoadSlideState(Microsoft.Office.Interop.PowerPoint.ShapeRange range)
		{
			SlideLayoutExporter layout = new SlideLayoutExporter();
			layout.SetShapesById(new Dictionary<int, Shape2>());
			foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in range)
			{
				Shape2 item = CreateShape(shape);
				if (item != null && !item.GetLocked() && !layout.GetShapesById().ContainsKey(item.GetLayer()))
				{
					layout.GetShapesById().Add(item.GetLayer(), item);
					layout.GetShapeIds().Add(item.GetLayer());
				}
			}
			if (range.Count > 0)
			{
				Microsoft.Office.Interop.PowerPoint.Slide slide = PowerPointHelpers.GetOwningSlide(range[1]);
				layout.SlideSize = PowerPointHelpers.GetSlideSize();
				layout.SetPageNumber((int)slide.Background.Fill.Type);
				layout.SetPageTotal(slide.Background.Fill.ForeColor.RGB);
			}
			return layout;
		}

		/// <summary>
		/// Copies the properties the detectors and arrange routines need from a COM shape. The
		/// locked flag depends on the selected flag, so the selected flag must be set first. Locked
		/// shapes return early with no geometry or font data. Text bounds come from the text range
		/// when the hidden flag is set, and otherwise equal the visual bounds.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Shape2 CreateShape(Microsoft.Office.Interop.PowerPoint.Shape shape)
		{
			Shape2 item = new Shape2();
			item.SetLayer(shape.Id);
			item.SetSelected(ShapeArranger.GetInstance().HasEditableText(shape));
			item.SetHidden(ShapeArranger.GetInstance().IsTransparentTextShape(shape));
			item.SetLocked(IsIgnorable(shape, item.GetSelected()));
			if (item.GetLocked())
			{
				return item;
			}
			item.ShapeRect = new RectangleF(shape.Left, shape.Top, shape.Width, shape.Height);
			item.SetBounds(GeometryHelper.GetShapeBounds(shape, 1f, 1f));
			item.SetTextBounds(item.GetHidden() ? new RectangleF(shape.TextFrame.TextRange.BoundLeft, shape.TextFrame.TextRange.BoundTop, shape.TextFrame.TextRange.BoundWidth, shape.TextFrame.TextRange.BoundHeight) : item.GetBounds());
			if (item.GetSelected())
			{
				item.Text = shape.TextFrame.TextRange.Text;
			}
			float fontSize = item.GetSelected() ? shape.TextFrame.TextRange.Font.Size : 0f;
			string fontName = "";
			bool bold = false;
			if (item.GetSelected())
			{
				// Font name, bold and size come from the first run whose text is not blank. If
				// there is none, the size stays at the whole text range's font size and the name
				// stays empty.
				List<Microsoft.Office.Core.TextRange2> runs = ShapeArranger.GetInstance().GetRunsOfShape(shape);
				if (runs != null)
				{
					foreach (Microsoft.Office.Core.TextRange2 run in runs)
					{
						string runText = run.Text.Trim();
						if (!string.IsNullOrEmpty(runText))
						{
							fontName = run.Font.Name;
							bold = (run.Font.Bold == Microsoft.Office.Core.MsoTriState.msoTrue);
							fontSize = run.Font.Size;
							break;
						}
					}
				}
				fontName = (string.IsNullOrEmpty(fontName) ? "" : fontName);
			}
			// Font name is cut to 20 characters, or padded with repeats of a table string until it
			// is at least 20 long, so the font keys built from it have a steady width.
			if (fontName.Length > 20)
			{
				fontName = fontName.Substring(0, 20);
			}
			while (fontName.Length < 20)
			{
				fontName += StringTable.GetString2(64558);
			}
			item.FontName = fontName;
			item.SetBold(bold);
			item.SetFontSize(fontSize);
			item.Rotation = shape.Rotation;
			item.SetFilled(shape.VerticalFlip == Microsoft.Office.Core.MsoTriState.msoTrue);
			item.SetOutlined(shape.HorizontalFlip == Microsoft.Office.Core.MsoTriState.msoTrue);
			item.ShapeType = (int)shape.Type;
			item.SetGroup((int)shape.AutoShapeType);
			item.SetOrder((int)shape.Fill.Type);
			item.SetPriority(shape.Fill.ForeColor.RGB);
			item.SetVisible(shape.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue);
			item.SetIndex(shape.ZOrderPosition);
			return item;
		}

		/// <summary>
		/// Placeholders of the listed types never count as ignorable. Text boxes, placeholders,
		/// auto shapes and freeforms count as ignorable when both fill and line are hidden, unless
		/// they hold non-blank text. When `hasText` is false they are ignorable whatever their
		/// text. Every other shape type is kept.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsIgnorable(Microsoft.Office.Interop.PowerPoint.Shape shape, bool hasText)
		{
			if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder)
			{
				List<Microsoft.Office.Interop.PowerPoint.PpPlaceholderType> list = new List<Microsoft.Office.Interop.PowerPoint.PpPlaceholderType>();
				list.Add(Microsoft.Office.Interop.PowerPoint.PpPlaceholderType.ppPlaceholderMixed);
				list.Add(Microsoft.Office.Interop.PowerPoint.PpPlaceholderType.ppPlaceholderObject);
				list.Add(Microsoft.Office.Interop.PowerPoint.PpPlaceholderType.ppPlaceholderChart);
				list.Add(Microsoft.Office.Interop.PowerPoint.PpPlaceholderType.ppPlaceholderBitmap);
				list.Add(Microsoft.Office.Interop.PowerPoint.PpPlaceholderType.ppPlaceholderMediaClip);
				list.Add(Microsoft.Office.Interop.PowerPoint.PpPlaceholderType.ppPlaceholderOrgChart);
				list.Add(Microsoft.Office.Interop.PowerPoint.PpPlaceholderType.ppPlaceholderTable);
				list.Add(Microsoft.Office.Interop.PowerPoint.PpPlaceholderType.ppPlaceholderSlideNumber);
				list.Add(Microsoft.Office.Interop.PowerPoint.PpPlaceholderType.ppPlaceholderDate);
				list.Add(Microsoft.Office.Interop.PowerPoint.PpPlaceholderType.ppPlaceholderVerticalObject);
				list.Add(Microsoft.Office.Interop.PowerPoint.PpPlaceholderType.ppPlaceholderPicture);
				List<Microsoft.Office.Interop.PowerPoint.PpPlaceholderType> keptTypes = list;
				if (keptTypes.Contains(shape.PlaceholderFormat.Type))
				{
					return false;
				}
			}
			bool result = false;
			bool ignorable;
			if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoTextBox || shape.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder || shape.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || shape.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform)
			{
				if (shape.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoFalse && shape.Line.Visible == Microsoft.Office.Core.MsoTriState.msoFalse)
				{
					if (hasText)
					{
						ignorable = string.IsNullOrEmpty(shape.TextFrame.TextRange.Text.Trim());
					}
					else
					{
						ignorable = true;
					}
				}
				else
				{
					ignorable = false;
				}
			}
			else
			{
				ignorable = false;
			}
			result = ignorable;
			return result;
		}

		/// <summary>
		/// Converts every shape on the slide and keeps the non-ignorable ones. Repeated ids are not
		/// filtered here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static List<Shape2> CollectSlideShapes(Microsoft.Office.Interop.PowerPoint.Slide slide)
		{
			List<Shape2> list = new List<Shape2>();
			if (slide != null)
			{
				foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in slide.Shapes)
				{
					Shape2 item = CreateShape(shape);
					if (item != null && !item.GetLocked())
					{
						list.Add(item);
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Tries the detectors in order, and each one runs only while no kind is set: patterns in
		/// the selection, then a neighbourhood search, then a free-layout fallback. The
		/// neighbourhood search replaces the selection with nearby slide shapes. If it finds
		/// nothing, the original ids and shapes are put back so the fallback sees the user's
		/// selection.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void AnalyzeLayout(ref SlideLayoutExporter layout, Microsoft.Office.Interop.PowerPoint.Slide slide)
		{
			if (layout != null)
			{
				if (layout.GetLabelKind() == AlignmentMode.None)
				{
					DetectLayoutPattern(ref layout);
				}
				if (layout.GetLabelKind() == AlignmentMode.None)
				{
					List<int> ids = new List<int>();
					Dictionary<int, Shape2> shapes = new Dictionary<int, Shape2>();
					foreach (int id in layout.GetShapeIds())
					{
						if (layout.GetShapesById().ContainsKey(id))
						{
							Shape2 value = layout.GetShapesById()[id];
							ids.Add(id);
							shapes.Add(id, value);
						}
					}
					DetectNeighborhood(ref layout, slide);
					if (layout.GetLabelKind() == AlignmentMode.None)
					{
						layout.GetShapeIds().Clear();
						layout.GetShapesById().Clear();
						foreach (int id in ids)
						{
							layout.GetShapeIds().Add(id);
							layout.GetShapesById().Add(id, shapes[id]);
						}
					}
				}
				if (layout.GetLabelKind() == AlignmentMode.None)
				{
					DetectFreeLayout(ref layout);
				}
			}
		}

		/// <summary>
		/// Needs at least 4 shapes. Hierarchy is tried first when all shapes are valid. Grid and
		/// pattern detection run only when the shape count is composite, since equal groups need a
		/// count that factors. Example: 6 and 4 qualify, while 7 does not because no divisor up to
		/// 2 divides it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void DetectLayoutPattern(ref SlideLayoutExporter layout)
		{
			if (layout != null)
			{
				if (layout.GetShapesById().Count >= 4)
				{
					if (layout.AreAllShapesValid())
					{
						DetectHierarchy(ref layout);
					}
					if (layout.GetLabelKind() == AlignmentMode.None)
					{
						int count = layout.GetShapesById().Keys.Count;
						int divisor = 2;
						int limit = (int)Math.Sqrt((double)count);
						bool isPrime = true;
						while (divisor <= limit)
						{
							if (count % divisor == 0)
							{
								isPrime = false;
								break;
							}
							divisor++;
						}
						if (!isPrime)
						{
							DetectGrid(ref layout);
							// Pattern detection runs only when grid detection left at most one
							// group. It reads the markers DetectGrid has just stored.
							if (layout.Groups.Count <= 1)
							{
								DetectPattern(ref layout);
							}
							bool notNumbered = !layout.GetIsNumbered();
							bool notLabelled = !layout.GetIsLabelled();
							// If no orientation flag was set, any kind these detectors chose is
							// cleared. This includes a Pattern made of a single group.
							if (notNumbered && notLabelled)
							{
								layout.SetLabelKind(AlignmentMode.None);
							}
						}
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void DetectHierarchy(ref SlideLayoutExporter layout)
		{
			RangeMarker horizontalMarker = new RangeMarker();
			RangeMarker verticalMarker = new RangeMarker();
			foreach (Shape2 shape in layout.GetShapesById().Values)
			{
				int left = (int)shape.GetTextBounds().Left;
				int right = (int)shape.GetTextBounds().Right;
				int top = (int)shape.GetTextBounds().Top;
				int bottom = (int)shape.GetTextBounds().Bottom;
				horizontalMarker.AddInterval(new Point(left, right));
				verticalMarker.AddInterval(new Point(top, bottom));
			}
			// Proceeds only when exactly one of the two interval markers reports more than one.
			if ((horizontalMarker.GetLastCount() > 1 || verticalMarker.GetLastCount() > 1) && (horizontalMarker.GetLastCount() <= 1 || verticalMarker.GetLastCount() <= 1))
			{
				// Rows sort top to bottom, then left to right. Otherwise shapes sort by right
				// edge, largest first, then top to bottom. The loop steps back until it reaches a
				// shape that should come earlier.
				bool byRows = verticalMarker.GetLastCount() >= horizontalMarker.GetLastCount();
				bool byColumns = !byRows;
				List<Shape2> sorted = new List<Shape2>();
				List<string> fontKeys = new List<string>();
				foreach (Shape2 shape in layout.GetShapesById().Values)
				{
					int insertAt = sorted.Count;
					while (insertAt > 0)
					{
						Shape2 previous = sorted[insertAt - 1];
						if (byRows)
						{
							if (previous.GetBounds().Top < shape.GetBounds().Top)
							{
								break;
							}
							if (previous.GetBounds().Top == shape.GetBounds().Top && previous.GetBounds().Left < shape.GetBounds().Left)
							{
								break;
							}
						}
						else
						{
							if (previous.GetBounds().Right > shape.GetBounds().Right)
							{
								break;
							}
							if (previous.GetBounds().Right == shape.GetBounds().Right && previous.GetBounds().Top < shape.GetBounds().Top)
							{
								break;
							}
						}
						insertAt--;
					}
					sorted.Insert(insertAt, shape);
					string fontKey = string.Format(StringTable.GetString2(68094), shape.FontName, shape.GetBold().GetHashCode(), shape.GetFontSize());
					if (!fontKeys.Contains(fontKey))
					{
						fontKeys.Add(fontKey);
					}
				}
				// A hierarchy needs at least two distinct font keys (name, bold, size). The sorted
				// list becomes the single group, and the tree is built from it. UpdateBounds(0) is
				// called on each top-level node before the tree is stored.
				if (fontKeys.Count > 1)
				{
					layout.SetLabelKind(AlignmentMode.Hierarchy);
					layout.Groups = new List<List<Shape2>>();
					layout.Groups.Add(sorted);
					layout.SetIsLabelled(byColumns);
					layout.SetIsNumbered(byRows);
					List<LayoutNode> nodes = BuildNodeTree(sorted);
					foreach (LayoutNode node in nodes)
					{
						node.UpdateBounds(0);
					}
					layout.SetGroupRenderers(nodes);
				}
			}
		}

		/// <summary>
		/// Buckets shapes by a similarity key and, when every bucket has the same size, forms group
		/// i from the i-th shape of each bucket. Example: three titles and three boxes make three
		/// title-plus-box groups. The groups depend on dictionary order and on each bucket's member
		/// order.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void DetectPattern(ref SlideLayoutExporter layout)
		{
			bool isLabelled = false;
			bool isNumbered = false;
			AlignmentMode kind = AlignmentMode.None;
			List<List<Shape2>> groups = new List<List<Shape2>>();
			Dictionary<string, List<Shape2>> similar = new Dictionary<string, List<Shape2>>();
			foreach (Shape2 shape in layout.GetShapesById().Values)
			{
				int width = (int)shape.GetBounds().Width;
				int height = (int)shape.GetBounds().Height;
				string textKey = "";
				int rotation = (int)shape.Rotation;
				int remainder;
				// Positive odd values are bumped to the next even number, so 51 becomes 52 and
				// rotation 45 becomes 46. Small differences then share a key.
				Math.DivRem(width, 2, out remainder);
				if (remainder > 0)
				{
					width++;
				}
				Math.DivRem(height, 2, out remainder);
				if (remainder > 0)
				{
					height++;
				}
				Math.DivRem(rotation, 2, out remainder);
				if (remainder > 0)
				{
					rotation++;
				}
				string styleKey = string.Format(StringTable.GetString2(68128), new object[]
				{
					rotation,
					shape.GetFilled().GetHashCode(),
					shape.GetOutlined().GetHashCode()
				});
				// Text-like shapes are keyed by font instead of size. This covers the hidden flag,
				// or text shapes with fill type 1 matching the background's fill type and colour
				// and no visible line. Their size is collapsed to 1.
				if (shape.GetHidden() || (shape.GetSelected() && shape.GetOrder() == 1 && layout.GetPageNumber() == 1 && shape.GetPriority() == layout.GetPageTotal() && !shape.GetVisible()))
				{
					width = 1;
					height = 1;
					textKey = string.Format(StringTable.GetString2(68072), shape.FontName + StringTable.GetString2(64552) + shape.GetBold().GetHashCode(), (int)shape.GetFontSize());
				}
				else if (shape.ShapeType == 1)
				{
					int group = shape.GetGroup();
					textKey = group.ToString();
				}
				string key = string.Format(StringTable.GetString2(68158), new object[]
				{
					shape.ShapeType,
					width,
					height,
					styleKey,
					shape.GetSelected(),
					shape.GetOrder(),
					textKey
				});
				if (!similar.ContainsKey(key))
				{
					similar.Add(key, new List<Shape2>());
				}
				similar[key].Add(shape);
			}
			// Requires at least two buckets, all the same nonzero size. A mismatch stops matching.
			bool matched = (similar.Count >= 2);
			Dictionary<int, List<Shape2>> columns = null;
			if (matched)
			{
				columns = new Dictionary<int, List<Shape2>>();
				int count = similar[similar.Keys.ElementAt<string>(0)].Count;
				foreach (KeyValuePair<string, List<Shape2>> pair in similar)
				{
					if (pair.Value.Count == 0 || pair.Value.Count != count)
					{
						matched = false;
						break;
					}
					for (int i = 0; i < pair.Value.Count; i++)
					{
						if (!columns.ContainsKey(i))
						{
							columns.Add(i, new List<Shape2>());
						}
						Shape2 value = pair.Value[i];
						columns[i].Add(value);
					}
				}
			}
			if (matched)
			{
				for (int j = 0; j < columns.Count; j++)
				{
					List<Shape2> item = columns[j];
					groups.Add(item);
				}
				if (groups.Count > 1)
				{
					// Orientation uses the first group's bounds and the interval markers that
					// DetectGrid stored on the layout.
					ChooseOrientation(SlideLayoutExporter.GetGroupBounds(columns[0]), layout.GetSummaryWriter().GetLastCount(), layout.GetIndexWriter().GetLastCount(), out isLabelled, out isNumbered);
				}
				kind = AlignmentMode.Pattern;
			}
			layout.SetLabelKind(kind);
			layout.Groups = groups;
			layout.SetIsLabelled(isLabelled);
			layout.SetIsNumbered(isNumbered);
		}

		/// <summary>
		/// Merges overlapping text bounds into regions. Two or more regions holding the same count
		/// of at least two shapes form a Grid, oriented by ChooseOrientation. Otherwise it tries
		/// bands: a shape joins each column interval containing its left edge and each row interval
		/// containing its top edge. Markers and regions are always written back.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void DetectGrid(ref SlideLayoutExporter layout)
		{
			bool isLabelled = false;
			bool isNumbered = false;
			AlignmentMode kind = AlignmentMode.None;
			List<List<Shape2>> groups = new List<List<Shape2>>();
			Dictionary<int, RectangleF> textBounds = new Dictionary<int, RectangleF>();
			Dictionary<int, Shape2> shapesById = new Dictionary<int, Shape2>();
			foreach (Shape2 shape in layout.GetShapesById().Values)
			{
				RectangleF value = shape.GetTextBounds();
				textBounds.Add(shape.GetLayer(), value);
				shapesById.Add(shape.GetLayer(), shape);
			}
			Dictionary<BoundingRegion, List<int>> regions = GroupOverlapping(textBounds);
			bool found = false;
			RangeMarker horizontalMarker = new RangeMarker();
			RangeMarker verticalMarker = new RangeMarker();
			foreach (KeyValuePair<BoundingRegion, List<int>> pair in regions)
			{
				int left = (int)pair.Key.Left;
				int right = (int)pair.Key.Right;
				int top = (int)pair.Key.Top;
				int bottom = (int)pair.Key.Bottom;
				horizontalMarker.AddInterval(new Point(left, right));
				verticalMarker.AddInterval(new Point(top, bottom));
			}
			// Assumes at least one shape, so regions is not empty. DetectLayoutPattern guarantees
			// four.
			int count = regions.Values.First<List<int>>().Count;
			found = (regions.Keys.Count >= 2 && count >= 2);
			if (found)
			{
				foreach (List<int> ids in regions.Values)
				{
					found = (ids.Count == count);
					if (!found)
					{
						break;
					}
				}
			}
			if (found)
			{
				ChooseOrientation(regions.Keys.First<BoundingRegion>().ToRectangle(), horizontalMarker.GetLastCount(), verticalMarker.GetLastCount(), out isLabelled, out isNumbered);
				if (isLabelled || isNumbered)
				{
					foreach (List<int> ids in regions.Values)
					{
						groups.Add(layout.GetShapesByIds(ids));
					}
					kind = AlignmentMode.Grid;
				}
			}
			if (!found)
			{
				Dictionary<int, List<Shape2>> chosen = null;
				Dictionary<int, List<Shape2>> columns = new Dictionary<int, List<Shape2>>();
				Dictionary<int, List<Shape2>> rows = new Dictionary<int, List<Shape2>>();
				foreach (KeyValuePair<int, RectangleF> entry in textBounds)
				{
					int left = (int)entry.Value.Left;
					int top = (int)entry.Value.Top;
					List<Point> horizontalIntervals = horizontalMarker.GetIntervals();
					for (int i = 0; i < horizontalIntervals.Count; i++)
					{
						Point interval = horizontalIntervals[i];
						if (interval.X <= left && interval.Y >= left)
						{
							if (!columns.ContainsKey(i))
							{
								columns.Add(i, new List<Shape2>());
							}
							columns[i].Add(shapesById[entry.Key]);
						}
					}
					List<Point> verticalIntervals = verticalMarker.GetIntervals();
					for (int j = 0; j < verticalIntervals.Count; j++)
					{
						Point interval = verticalIntervals[j];
						if (interval.X <= top && interval.Y >= top)
						{
							if (!rows.ContainsKey(j))
							{
								rows.Add(j, new List<Shape2>());
							}
							rows[j].Add(shapesById[entry.Key]);
						}
					}
				}
				if (columns.Count >= 2 || rows.Count >= 2)
				{
					List<Shape2> band = columns.Values.ElementAt<List<Shape2>>(0);
					RectangleF bandBounds = SlideLayoutExporter.GetGroupBounds(band);
					// Tracks the spread of band areas and band member counts for each axis.
					int columnMaxArea = (int)(bandBounds.Width * bandBounds.Height);
					int columnMinArea = columnMaxArea;
					int columnMaxCount = (columns.Count < 2) ? int.MaxValue : band.Count;
					int columnMinCount = (columns.Count < 2) ? int.MinValue : columnMaxCount;
					band = rows.Values.ElementAt<List<Shape2>>(0);
					bandBounds = SlideLayoutExporter.GetGroupBounds(band);
					int rowMaxArea = (int)(bandBounds.Width * bandBounds.Height);
					int rowMinArea = rowMaxArea;
					int rowMaxCount = (rows.Count < 2) ? int.MaxValue : band.Count;
					int rowMinCount = (rows.Count < 2) ? int.MaxValue : rowMaxCount;
					if (columns.Count >= 2)
					{
						foreach (List<Shape2> column in columns.Values)
						{
							bandBounds = SlideLayoutExporter.GetGroupBounds(column);
							int area = (int)(bandBounds.Width * bandBounds.Height);
							columnMaxArea = Math.Max(columnMaxArea, area);
							columnMinArea = Math.Min(columnMinArea, area);
							columnMaxCount = Math.Max(columnMaxCount, column.Count);
							columnMinCount = Math.Min(columnMinCount, column.Count);
						}
					}
					if (rows.Count >= 2)
					{
						foreach (List<Shape2> row in rows.Values)
						{
							bandBounds = SlideLayoutExporter.GetGroupBounds(row);
							int area = (int)(bandBounds.Width * bandBounds.Height);
							rowMaxArea = Math.Max(rowMaxArea, area);
							rowMinArea = Math.Min(rowMinArea, area);
							rowMaxCount = Math.Max(rowMaxCount, row.Count);
							rowMinCount = Math.Min(rowMinCount, row.Count);
						}
					}
					// An axis is even when it has two or more bands that all hold the same count
					// of at least two shapes.
					bool columnsEven = columns.Count >= 2 && columnMaxCount == columnMinCount && columnMaxCount >= 2;
					bool rowsEven = rows.Count >= 2 && rowMaxCount == rowMinCount && rowMaxCount >= 2;
					if (columnsEven && rowsEven)
					{
						// When both axes are even, the axis whose band areas vary less wins, with
						// ties going to rows. Example: column areas 1000 to 3000 (spread 2000)
						// against row areas 1500 to 1800 (spread 300) picks rows.
						if (columnMaxArea - columnMinArea >= rowMaxArea - rowMinArea)
						{
							chosen = rows;
						}
						else
						{
							chosen = columns;
						}
					}
					else if (columnsEven)
					{
						chosen = columns;
					}
					else if (rowsEven)
					{
						chosen = rows;
					}
				}
				if (chosen != null)
				{
					if (chosen.Count > 1)
					{
						if (chosen.Values.First<List<Shape2>>().Count > 1)
						{
							// Columns mark the layout as labelled and rows mark it as numbered.
							isLabelled = (chosen == columns);
							isNumbered = !isLabelled;
							foreach (List<Shape2> item in chosen.Values)
							{
								groups.Add(item);
							}
							kind = AlignmentMode.Bands;
						}
					}
				}
			}
			layout.SetIsLabelled(isLabelled);
			layout.SetIsNumbered(isNumbered);
			layout.Groups = groups;
			layout.SetSummaryWriter(horizontalMarker);
			layout.SetIndexWriter(verticalMarker);
			layout.SetLabelKind(kind);
			layout.SetPageWriters(new List<BoundingRegion>(regions.Keys));
			// Orders each group's members so that corresponding shapes line up by position across
			// groups.
			if (layout.Groups.Count > 1)
			{
				SortGroupMembers(ref layout);
			}
		}

		/// <summary>
		/// Looks for a pattern among nearby slide shapes when the selection alone has none. It
		/// needs 4 to 99 shapes on the slide and at least 4 non-ignorable ones, and indexes all of
		/// them spatially. The selection then grows along its narrow axis by half the average
		/// selected width or height. The search runs backwards when the selection's centre lies
		/// past the slide's middle on that axis.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void DetectNeighborhood(ref SlideLayoutExporter layout, Microsoft.Office.Interop.PowerPoint.Slide slide)
		{
			if (layout != null)
			{
				if (slide != null)
				{
					layout.SetLabelKind(AlignmentMode.None);
					if (slide.Shapes.Count >= 4)
					{
						if (slide.Shapes.Count < 100)
						{
							Dictionary<int, Shape2> slideShapes = new Dictionary<int, Shape2>();
							foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in slide.Shapes)
							{
								Shape2 item = CreateShape(shape);
								if (item != null && !item.GetLocked() && !slideShapes.ContainsKey(item.GetLayer()))
								{
									slideShapes.Add(item.GetLayer(), item);
								}
							}
							if (slideShapes.Count >= 4)
							{
								float averageWidth = 0f;
								float averageHeight = 0f;
								foreach (KeyValuePair<int, Shape2> pair in layout.GetShapesById())
								{
									averageWidth += pair.Value.GetBounds().Width;
									averageHeight += pair.Value.GetBounds().Height;
								}
								averageWidth /= (float)layout.GetShapesById().Count;
								averageHeight /= (float)layout.GetShapesById().Count;
								RectangleF bounds = SlideLayoutExporter.GetShapeBounds(layout.GetShapesById().Values.ToArray<Shape2>());
								GridIndex index = new GridIndex(slideShapes);
								index.BuildIndex();
								bool tall = bounds.Width <= bounds.Height;
								bool searchBackwards = false;
								float dx = 0f;
								float dy = 0f;
								if (tall)
								{
									dx = averageWidth / 2f;
									SizeF slideSize = layout.SlideSize;
									searchBackwards = (slideSize.Width / 2f < bounds.Left + bounds.Width / 2f);
								}
								else
								{
									dy = averageHeight / 2f;
									searchBackwards = (layout.SlideSize.Height / 2f < bounds.Top + bounds.Height / 2f);
								}
								ExpandSearch(ref layout, slideShapes, index, 1, new SizeF(dx, dy), searchBackwards);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Fallback for more than two shapes. It is a Cluster when the text bounds merge into one
		/// region, or when both markers report one. Otherwise it is Scattered, with one flag per
		/// axis that has several intervals. Every shape becomes its own group in id order, and
		/// isBordered is always true in this branch.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void DetectFreeLayout(ref SlideLayoutExporter layout)
		{
			if (layout.GetShapesById().Count > 2)
			{
				AlignmentMode kind = AlignmentMode.None;
				Dictionary<int, RectangleF> textBounds = new Dictionary<int, RectangleF>();
				foreach (KeyValuePair<int, Shape2> pair in layout.GetShapesById())
				{
					Shape2 shape = pair.Value;
					RectangleF rect = shape.GetTextBounds();
					textBounds.Add(shape.GetLayer(), rect);
				}
				bool isLabelled = false;
				bool isNumbered = false;
				bool isBordered = false;
				Dictionary<BoundingRegion, List<int>> regions = GroupOverlapping(textBounds);
				RangeMarker horizontalMarker = new RangeMarker();
				RangeMarker verticalMarker = new RangeMarker();
				foreach (KeyValuePair<BoundingRegion, List<int>> pair in regions)
				{
					int left = (int)pair.Key.Left;
					int right = (int)pair.Key.Right;
					int top = (int)pair.Key.Top;
					int bottom = (int)pair.Key.Bottom;
					horizontalMarker.AddInterval(new Point(left, right));
					verticalMarker.AddInterval(new Point(top, bottom));
				}
				isBordered = (layout.GetShapesById().Count >= 3);
				if (regions.Count == 1 || (horizontalMarker.GetLastCount() == 1 && verticalMarker.GetLastCount() == 1))
				{
					kind = AlignmentMode.Cluster;
				}
				else
				{
					kind = AlignmentMode.Scattered;
					isLabelled = (horizontalMarker.GetLastCount() > 1);
					isNumbered = (verticalMarker.GetLastCount() > 1);
				}
				layout.SetLabelKind(kind);
				layout.SetIsBordered(isBordered);
				layout.SetIsLabelled(isLabelled);
				layout.SetIsNumbered(isNumbered);
				layout.SetSummaryWriter(horizontalMarker);
				layout.SetIndexWriter(verticalMarker);
				layout.SetPageWriters(new List<BoundingRegion>(regions.Keys));
				layout.Groups.Clear();
				if (kind == AlignmentMode.Cluster || kind == AlignmentMode.Scattered)
				{
					foreach (int id in layout.GetShapeIds())
					{
						List<Shape2> item = new List<Shape2>
						{
							layout.GetShapesById()[id]
						};
						layout.Groups.Add(item);
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds each group with members ordered by a formatted key. The key covers text kind,
		/// size rounded up to even (1 for text shapes), rotation, flags, font, position and
		/// z-order. Position is left then top for numbered layouts, top then left otherwise.
		/// Members with the same key keep their order. The aim is that the i-th shape matches
		/// across groups.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void SortGroupMembers(ref SlideLayoutExporter layout)
		{
			List<List<Shape2>> sortedGroups = new List<List<Shape2>>();
			bool isNumbered = layout.GetIsNumbered();
			for (int i = 0; i < layout.Groups.Count; i++)
			{
				List<Shape2> group = layout.Groups[i];
				Dictionary<string, List<Shape2>> byKey = new Dictionary<string, List<Shape2>>();
				foreach (Shape2 shape in group)
				{
					int width = shape.GetSelected() ? 1 : ((int)shape.ShapeRect.Width);
					int height = shape.GetSelected() ? 1 : ((int)shape.ShapeRect.Height);
					int rotation = (int)shape.Rotation;
					int remainder;
					Math.DivRem(width, 2, out remainder);
					if (remainder > 0)
					{
						width++;
					}
					Math.DivRem(height, 2, out remainder);
					if (remainder > 0)
					{
						height++;
					}
					Math.DivRem(rotation, 2, out remainder);
					if (remainder > 0)
					{
						rotation++;
					}
					float left = shape.GetBounds().Left;
					float top = shape.GetBounds().Top;
					string fontName = shape.FontName;
					int textKind = (shape.GetHidden() ? 2 : (shape.GetSelected() ? 1 : 0)).GetHashCode();
					string key = string.Format(StringTable.GetString2(68216), new object[]
					{
						textKind,
						width,
						height,
						rotation,
						shape.GetOutlined().GetHashCode(),
						shape.GetFilled().GetHashCode(),
						(int)shape.GetFontSize(),
						fontName,
						shape.GetBold().GetHashCode(),
						isNumbered ? left : top,
						isNumbered ? top : left,
						shape.GetIndex()
					});
					if (!byKey.ContainsKey(key))
					{
						byKey.Add(key, new List<Shape2>());
					}
					byKey[key].Add(shape);
				}
				List<Shape2> sorted = new List<Shape2>();
				List<string> keys = new List<string>(byKey.Keys);
				keys.Sort();
				foreach (string key in keys)
				{
					List<Shape2> collection = byKey[key];
					sorted.AddRange(collection);
				}
				sortedGroups.Add(sorted);
			}
			layout.Groups = sortedGroups;
		}

		/// <summary>
		/// When the marker counts differ, the axis with more intervals decides: more vertical ones
		/// mean numbered, otherwise labelled. Otherwise the aspect ratio decides with a 15% margin.
		/// Example: 200 by 100 gives a threshold of 30 and a difference of 100, so numbered.
		/// Near-square bounds set both flags.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void ChooseOrientation(RectangleF bounds, int horizontalCount, int verticalCount, out bool isLabelled, out bool isNumbered)
		{
			isNumbered = false;
			isLabelled = false;
			if (horizontalCount > 1 || verticalCount > 1)
			{
				if (horizontalCount != verticalCount)
				{
					isNumbered = (verticalCount > horizontalCount);
					isLabelled = !isNumbered;
					return;
				}
			}
			float width = bounds.Right - bounds.Left;
			float height = bounds.Bottom - bounds.Top;
			float threshold = Math.Max(width, height) * 0.15f;
			if (width - height > threshold)
			{
				isNumbered = true;
				isLabelled = false;
				return;
			}
			if (height - width > threshold)
			{
				isNumbered = false;
				isLabelled = true;
				return;
			}
			isNumbered = true;
			isLabelled = true;
		}

		/// <summary>
		/// The first shape's font key defines this level. Each later shape with the same key starts
		/// a sibling, and the shapes in between become the current node's children, built
		/// recursively. Example: fonts A, B, B, A, B give A[B, B] and A[B]. Reaching the last shape
		/// flushes the pending children into the current node.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static List<LayoutNode> BuildNodeTree(List<Shape2> shapes)
		{
			List<LayoutNode> list = new List<LayoutNode>();
			if (shapes.Count == 0)
			{
				return list;
			}
			string fontKey = string.Format(StringTable.GetString2(68094), shapes[0].FontName, shapes[0].GetBold().GetHashCode(), shapes[0].GetFontSize());
			List<Shape2> children = new List<Shape2>();
			LayoutNode current = new LayoutNode(shapes[0], fontKey);
			list.Add(current);
			for (int i = 1; i < shapes.Count; i++)
			{
				Shape2 shape = shapes[i];
				string text = string.Format(StringTable.GetString2(68094), shape.FontName, shape.GetBold().GetHashCode(), shape.GetFontSize());
				if (text == fontKey || i == shapes.Count - 1)
				{
					if (text != fontKey)
					{
						children.Add(shape);
					}
					List<LayoutNode> childNodes = BuildNodeTree(children);
					current.Children = childNodes;
					if (text == fontKey)
					{
						current = new LayoutNode(shape, fontKey);
						list.Add(current);
						children = new List<Shape2>();
					}
				}
				else
				{
					children.Add(shape);
				}
			}
			return list;
		}

		/// <summary>
		/// Greedy merge. Each region starts from the first remaining rectangle and absorbs every
		/// rectangle it overlaps. The scan restarts at 0 after each merge, because the grown region
		/// may now reach rectangles it skipped earlier. Each region maps to the ids it absorbed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Dictionary<BoundingRegion, List<int>> GroupOverlapping(Dictionary<int, RectangleF> rects)
		{
			Dictionary<BoundingRegion, List<int>> regions = new Dictionary<BoundingRegion, List<int>>();
			List<RectangleF> remaining = new List<RectangleF>(rects.Values);
			List<int> remainingIds = new List<int>(rects.Keys);
			while (remaining.Count > 0)
			{
				List<int> ids = new List<int>();
				BoundingRegion region = new BoundingRegion(remaining[0]);
				remaining.RemoveAt(0);
				ids.Add(remainingIds[0]);
				remainingIds.RemoveAt(0);
				int i = 0;
				while (i < remaining.Count)
				{
					if (region.Overlaps(remaining[i]))
					{
						region.AddRect(remaining[i], true);
						remaining.RemoveAt(i);
						ids.Add(remainingIds[i]);
						remainingIds.RemoveAt(i);
						i = 0;
					}
					else
					{
						i++;
					}
				}
				regions.Add(region, ids);
			}
			return regions;
		}

		/// <summary>
		/// Builds four wider search rectangles: one step forward, one step back, two steps forward
		/// and two steps back. Only one axis of `step` is nonzero. Searching backwards reorders
		/// them to back1, forward1, back2, forward2. Only a rectangle that captures a different
		/// number of shapes than the current selection is tried, as the new selection.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void ExpandSearch(ref SlideLayoutExporter layout, Dictionary<int, Shape2> slideShapes, GridIndex index, int depth, SizeF step, bool searchBackwards)
		{
			float width = step.Width;
			float height = step.Height;
			RectangleF bounds = SlideLayoutExporter.GetShapeBounds(layout.GetShapesById().Values.ToArray<Shape2>());
			List<RectangleF> candidates = new List<RectangleF>();
			candidates.Add(new RectangleF(bounds.X, bounds.Y, bounds.Width + width, bounds.Height + height));
			candidates.Add(new RectangleF(bounds.X - width, bounds.Y - height, bounds.Width + width, bounds.Height + height));
			candidates.Add(new RectangleF(bounds.X, bounds.Y, bounds.Width + width * 2f, bounds.Height + height * 2f));
			candidates.Add(new RectangleF(bounds.X - width * 2f, bounds.Y - height * 2f, bounds.Width + width * 2f, bounds.Height + height * 2f));
			if (searchBackwards)
			{
				RectangleF item = candidates[1];
				candidates.RemoveAt(1);
				candidates.Insert(0, item);
				item = candidates[3];
				candidates.RemoveAt(3);
				candidates.Insert(2, item);
			}
			int count = layout.GetShapesById().Count;
			foreach (RectangleF candidate in candidates)
			{
				List<int> found = index.FindIntersecting(candidate);
				if (count != found.Count)
				{
					// Replaces the selection with the shapes found that are non-ignorable, then
					// reruns pattern detection on them.
					layout.GetShapesById().Clear();
					layout.GetShapeIds().Clear();
					layout.SetLabelKind(AlignmentMode.None);
					foreach (int id in found)
					{
						if (!layout.GetShapesById().ContainsKey(id) && slideShapes.ContainsKey(id))
						{
							layout.GetShapesById().Add(id, slideShapes[id]);
							layout.GetShapeIds().Add(id);
						}
					}
					DetectLayoutPattern(ref layout);
					if (layout.HasLabelKind())
					{
						bool isLabelled = layout.GetIsLabelled();
						bool isNumbered = layout.GetIsNumbered();
						// After a hit, tries to grow once more at depth - 1. If that deeper search
						// ends without a kind, this level's flags, groups and selection are
						// restored. The kind is then set to Neighborhood either way. If no
						// candidate hits, the last tried selection stays with kind None, and
						// AnalyzeLayout replaces it.
						if (depth > 0)
						{
							List<List<Shape2>> savedGroups = new List<List<Shape2>>(layout.Groups);
							ExpandSearch(ref layout, slideShapes, index, depth - 1, step, searchBackwards);
							if (!layout.HasLabelKind())
							{
								layout.SetIsLabelled(isLabelled);
								layout.SetIsNumbered(isNumbered);
								layout.Groups = savedGroups;
								layout.GetShapesById().Clear();
								layout.GetShapeIds().Clear();
								layout.SetLabelKind(AlignmentMode.None);
								foreach (int id in found)
								{
									if (!layout.GetShapesById().ContainsKey(id) && slideShapes.ContainsKey(id))
									{
										layout.GetShapesById().Add(id, slideShapes[id]);
										layout.GetShapeIds().Add(id);
									}
								}
							}
						}
						layout.SetLabelKind(AlignmentMode.Neighborhood);
						return;
					}
				}
			}
		}

		public LayoutEngine()
		{
		}
	}
}
