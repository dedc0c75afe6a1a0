/*
 * Applies random or graded changes to the shapes selected in PowerPoint. It is the handler part of
 * a tool window whose selected tab decides what kind of change is made. ApplyAlignment is the
 * entry point. It requires selected slides and shapes, tags the shape names and records a usage
 * event. It then branches on the tab: colors (0), size (1), position (2), rotation (3) or font and
 * shape ranges (4). Radio buttons and text boxes on the form pick each variant and supply its
 * numbers, and several position modes read the selectedBounds list held elsewhere in the class.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using App.Common;
using App.Animation.Shared;
using PowerPointTools2;
using ShapeArrangement;
using Telemetry.Usage;
using Resources3;
using Conversion;
using SlideGridLayout;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
using ShapeRange = Microsoft.Office.Interop.PowerPoint.ShapeRange;
using TextRange = Microsoft.Office.Interop.PowerPoint.TextRange;

namespace Office.TextStyling
{
	internal partial class FontAccessor : TitleBarForm
	{
		/// <summary>
		/// Either collects the Font2 objects of chosen text pieces (radioFillSet checked) or
		/// collects the shapes themselves, then passes them with max, min and spacing to
		/// ApplyFontTransparency or ApplyShapeTransparency. With radioFillSet checked, shapes
		/// without a text frame add nothing.
		/// </summary>
		private void ArrangeTextFonts(ShapeRange selection)
		{
			// Convert.ToSingle throws on non-numeric text, and neither this method nor
			// ApplyAlignment catches it.
			float min = Convert.ToSingle(rangeMinInput.Text);
			float max = Convert.ToSingle(rangeMaxInput.Text);
			// The two bounds may be typed in either order; entries 80 and 20 become min 20 and max
			// 80. Note that max is passed before min further down.
			float first = min;
			float second = max;
			min = Math.Min(first, second);
			max = Math.Max(first, second);
			float spacing = Convert.ToSingle(spacingInput.Text);
			var shapes = new List<Shape>();
			var fonts = new List<Font2>();
			foreach (Shape shape in selection)
			{
				if (radioFillSet.Checked)
				{
					if (ShapeArranger.GetInstance().HasTextFrameShape(shape))
					{
						// Picks the pieces by radio: characters at count 1, words, runs, or an
						// empty list when none of the three is checked.
						List<TextRange2> ranges = paragraphRunsRadio.Checked ? ShapeArranger.GetInstance().GetCharactersOfShape(shape, 1)
							: allRunsRadio.Checked ? ShapeArranger.GetInstance().GetWordsOfShape(shape)
							: radioTextFillOne.Checked ? ShapeArranger.GetInstance().GetRunsOfShape(shape)
							: new List<TextRange2>();
						// The whole text range is added on top of the pieces, so with no piece
						// radio set the list holds just the whole text.
						if (includeTextFrameRadio.Checked)
							ranges.Add(shape.TextFrame2.TextRange);
						fonts.AddRange(ranges.Select(range => GetFont(range)));
					}
				}
				else
				{
					shapes.Add(shape);
				}
			}
			if (!radioFillSet.Checked)
			{
				ApplyShapeTransparency(shapes, max, min, spacing);
				return;
			}
			ApplyFontTransparency(fonts, max, min, spacing);
		}

		protected override void buttonExit_Click(object sender, EventArgs e)
		{
			// Hides the window, signals termination, then activates the PowerPoint application so
			// it takes focus back.
			HideWindow();
			RaiseTerminated();
			AnimationStore.CurrentAnimation.Application.Activate();
		}

        private void ApplyAlignment(object sender, EventArgs e)
		{
			// Does nothing unless both slides and shapes are selected.
			if (PowerPointHelpers.HasSelectedSlides(null) && PowerPointHelpers.HasSelectedShapes(null))
			{
				ShapeRange selection = PowerPointHelpers.GetSelectedShapeRange();
				ShapeArranger.TagShapeRangeNames(selection);
				// The seed is the hash code of a new RNGCryptoServiceProvider object. One Random
				// serves every position mode in this call.
				Random random = new Random(new RNGCryptoServiceProvider().GetHashCode());
				if (mainTabControl.SelectedIndex == 0)
				{
					UsageTracker.GetInstance().Record(StringTable.GetString2(263130), StringTable.GetString2(230222), StringTable.GetString2(60540), StringTable.GetString2(354714));
					// Counts top-level selected shapes, not group members, so it stays within the
					// selection.Count passed to GetColorAt and all members of a group share one
					// index.
					int traversalIndex = 0;
					foreach (Shape shape in selection)
					{
						var shapeList = new List<Shape>();
						// A group is opened one level into its member shapes; any other shape is
						// handled on its own.
						if (shape.Type == MsoShapeType.msoGroup)
							shapeList.AddRange(shape.GroupItems.Cast<Shape>());
						else
							shapeList.Add(shape);
						foreach (Shape subShape in shapeList)
						{
							try
							{
							// evenSpacingRadio gives a fresh random color per subshape. Otherwise
							// checkFillEnabled takes the graded color for traversalIndex out of
							// selection.Count (the third of five shapes asks for index 2 of 5),
							// else a random picker color. ToBgrHex yields the int that the RGB
							// properties take.
							int color = evenSpacingRadio.Checked ? ColorMatcher.ToBgrHex(ColorMatcher.RandomColor()) : ColorMatcher.ToBgrHex(checkFillEnabled.Checked ? indexPicker.GetColorAt(traversalIndex, selection.Count) : indexPicker.GetRandomColor());
								// Each subshape gets at most one target, checked in order: fill,
								// then line, then text. Fill and line require HasVisibleLineOrFill
								// to report a visible fill or line.
								if (fillColorRadio.Checked && ShapeArranger.GetInstance().HasVisibleLineOrFill(subShape, false))
									subShape.Fill.ForeColor.RGB = color;
								else if (lineColorRadio.Checked && ShapeArranger.GetInstance().HasVisibleLineOrFill(subShape, true))
									subShape.Line.ForeColor.RGB = color;
								else if (radioFontOne.Checked && subShape.HasTextFrame == MsoTriState.msoTrue && subShape.TextFrame.HasText == MsoTriState.msoTrue)
								{
									// If the custom count text is not an integer, TryParse fails
									// and the whole text range stays as the only piece.
									int position = 1;
									List<TextRange> ranges = new List<TextRange>();
									ranges.Add(subShape.TextFrame.TextRange);
									if (firstRunRadio.Checked == true)
									{
										ranges = ShapeArranger.GetInstance().GetCharacterRanges(subShape, 1);
									}
									else if (lastRunRadio.Checked == true)
									{
										ranges = ShapeArranger.GetInstance().GetWordRanges(subShape);
									}
									else if (customCountRadio.Checked == true && int.TryParse(customCountInput.Text, out position))
									{
										ranges = ShapeArranger.GetInstance().GetCharacterRanges(subShape, position);
									}
									for (int i = 0; i < ranges.Count; i++)
									{
										TextRange itemRange = ranges[i];
										// fontColorRadio gives every piece the subshape's color.
										// Otherwise each piece gets its own color, random or
										// graded by i over ranges.Count, so four words use indices
										// 0 to 3 of 4.
										if (fontColorRadio.Checked)
											itemRange.Font.Color.RGB = color;
										else
										{
											var color2 = color;
											if (evenSpacingRadio.Checked)
												color2 = ColorMatcher.ToBgrHex(ColorMatcher.RandomColor());
											else
												color2 = ColorMatcher.ToBgrHex(indexPicker.GetColorAt(i, ranges.Count));
											itemRange.Font.Color.RGB = color2;
										}
									}
								}
							}
							catch { }
							}
							// This increment sits outside the try, so a shape whose recoloring
							// throws (the empty catch swallows it) still advances the index.
							traversalIndex++;
						}
					}
					else if (mainTabControl.SelectedIndex == 2)
					{
						UsageTracker.GetInstance().Record(StringTable.GetString2(263130), StringTable.GetString2(124070), StringTable.GetString2(60540), StringTable.GetString2(354734));
						if (radioTransparencyNone.Checked)
						{
							// Random placement over the whole slide.
							SizeF size = PowerPointHelpers.GetSlideSize();
							foreach (Shape item in selection)
							{
								item.Left = (float)(random.NextDouble() * size.Width);
								item.Top = (float)(random.NextDouble() * size.Height);
								// A shape past the right edge is pulled back inside with a random
								// 0 to 9 point gap. On a 960-wide slide, a 200-wide shape at Left
								// 900 ends at 751 to 760. The bottom edge is handled the same way.
								if (item.Left + item.Width > size.Width) item.Left = size.Width - item.Width - random.Next(10);
								if (item.Top + item.Height > size.Height) item.Top = size.Height - item.Height - random.Next(10);
							}
						}
						else
						{
							if (radioTransparencyGradient.Checked)
							{
								// The min bounds come from the left and top edges, the max bounds
								// from the right and bottom edges (X+Width, Y+Height) of
								// selectedBounds. The list must hold at least one entry.
								float minX = selectedBounds[0].X, minY = selectedBounds[0].Y;
								float maxX = minX, maxY = minY;
								foreach (var item in selectedBounds)
								{
									var refX = item.X + item.Width; var refY = item.Y + item.Height;
									if (item.X < minX) minX = item.X;
									if (refX > maxX) maxX = refX;
                                    if (item.Y < minY) minY = item.Y;
                                    if (refY > maxY) maxY = refY;
                                }
								// Each shape lands at random inside the box, then is clamped so
								// its right and bottom edges stay within maxX and maxY.
								foreach (Shape item in selection)
								{
									item.Left = (float)(random.NextDouble() * (maxX - minX) + minX);
									if (item.Left + item.Width > maxX) item.Left = maxX - item.Width;
									item.Top = (float)(random.NextDouble() * (maxY - minY) + minY);
									if (item.Top + item.Height > maxY) item.Top = maxY - item.Height;
								}
							}
							else if (pairBoundsRadio.Checked)
							{
								// Uses only the last two entries of selectedBounds, so the list
								// needs at least two. The box spans both rectangles.
								var @ref = selectedBounds[selectedBounds.Count - 1];
								float minXTop = Math.Min(@ref.Left, selectedBounds[selectedBounds.Count - 2].Left);
								var rightX = selectedBounds[selectedBounds.Count - 1].Right;
								@ref = selectedBounds[selectedBounds.Count - 2];
								float maxXTop = Math.Max(rightX, @ref.Right);
								@ref = selectedBounds[selectedBounds.Count - 1];
								var topY = @ref.Top;
                                @ref = selectedBounds[selectedBounds.Count - 2];
								float minYTop = Math.Min(topY, @ref.Top);
								@ref = selectedBounds[selectedBounds.Count - 1];
								var bottomY = @ref.Bottom;
                                @ref = selectedBounds[selectedBounds.Count - 2];
								float maxYTop = Math.Max(bottomY, @ref.Bottom);
								foreach (Shape item in selection)
								{
									item.Left = (float)(random.NextDouble() * (maxXTop - minXTop) + minXTop);
									if (item.Left + item.Width > maxXTop) item.Left = maxXTop - item.Width;
									item.Top = (float)(random.NextDouble() * (maxYTop - minYTop) + minYTop);
									if (item.Top + item.Height > maxYTop) item.Top = maxYTop - item.Height;
								}
							}
							else if (radioTransparencyFixed.Checked)
							{
								// Horizontal only: the box runs from the least Left to the
								// greatest Right over all bounds, and Top is left unchanged.
								var @ref = selectedBounds[0];
								float minX = @ref.Left, maxX = minX;
								foreach (var item in selectedBounds)
								{
									if (item.Left < minX) minX = item.Left;
									if (item.Right > maxX) maxX = item.Right;
								}
								foreach (Shape item in selection)
								{
									item.Left = (float)(random.NextDouble() * (maxX - minX) + minX);
									if (item.Left + item.Width > maxX) item.Left = maxX - item.Width;
								}
							}
							else if (radioWidthOnly.Checked)
							{
								// Vertical only, the same approach as the horizontal mode but
								// using Top and Bottom.
								var @ref = selectedBounds[0];
								float minY = @ref.Top, maxY = minY;
								foreach (var item in selectedBounds)
								{
									if (item.Top < minY) minY = item.Top;
									if (item.Bottom > maxY) maxY = item.Bottom;
								}
								foreach (Shape item in selection)
								{
									item.Top = (float)(random.NextDouble() * (maxY - minY) + minY);
									if (item.Top + item.Height > maxY) item.Top = maxY - item.Height;
								}
							}
							else if (radioTransparencyRandom.Checked)
							{
							// ShapeRange indices are 1-based, so selection[selection.Count] is the
							// last shape; it stays put as the anchor.
							var distance = Convert.ToSingle(fontMaxBox.Text);
							var reference = selection[selection.Count];
							float refY2 = reference.Top + reference.Height / 2;
							// Walks backward, placing each shape left of the previously placed one
							// with a gap of distance. With the anchor at Left 500, a 100-wide
							// shape and distance 10, that shape gets Left 390.
							for (int i = selection.Count - 1; i >= 1; i--)
							{
								selection[i].Left = reference.Left - selection[i].Width - distance;
								// refY2 minus half the last shape's height equals the last shape's
								// Top, so every shape takes that Top.
								selection[i].Top = refY2 - selection[selection.Count].Height / 2;
								reference = selection[i];
							}
						}
						else if (radioFillTextured.Checked)
						{
							var distance = Convert.ToSingle(fontMinBox.Text);
							var reference = selection[selection.Count];
							float refX2 = reference.Left + reference.Width / 2;
							for (int i = selection.Count - 1; i >= 1; i--)
							{
								// By the same arithmetic every shape takes the last shape's Left,
								// while each shape stacks above the previous one with a gap of
								// distance.
								selection[i].Left = refX2 - selection[selection.Count].Width / 2;
								selection[i].Top = reference.Top - selection[i].Height - distance;
								reference = selection[i];
							}
						}
						else if (cascadeDownRadio.Checked)
						{
							// A chain starting from the last shape: shape 1 is put at its
							// bottom-right corner, shape 2 at shape 1's, and so on.
							var reference = selection[selection.Count];
							for (int i = 1; i <= selection.Count - 1; i++)
							{
								selection[i].Left = reference.Left + reference.Width;
								selection[i].Top = reference.Top + reference.Height;
								reference = selection[i];
							}
						}
						else if (cascadeUpRadio.Checked)
						{
							// Like the downward chain, but each shape's bottom meets the previous
							// top, so the chain climbs to the right.
							var reference = selection[selection.Count];
							for (int i = 1; i <= selection.Count - 1; i++)
							{
								selection[i].Left = reference.Left + reference.Width;
								selection[i].Top = reference.Top - selection[i].Height;
								reference = selection[i];
							}
						}
						else if (gridArrangeRadio.Checked)
						{
							SlideLayoutHelper.ScatterShapes(selection, 10, 10, true);
						}
					}
				}
				else if(mainTabControl.SelectedIndex == 1)
				{
					UsageTracker.GetInstance().Record(StringTable.GetString2(263130), StringTable.GetString2(123640), StringTable.GetString2(60540), StringTable.GetString2(354754));
					// When both dimensions are checked, one ResizeShapes call with the last flag
					// true handles them and returns. Otherwise there is one call per checked
					// dimension. Without alignRadio, font sizes are randomized instead.
					if (alignRadio.Checked)
					{
						if (checkWidth.Checked && checkHeight.Checked)
						{
							ResizeShapes(selection, true, centerCheck.Checked, true);
							return;
						}
						if (checkWidth.Checked) ResizeShapes(selection, true, centerCheck.Checked, false);
						if (checkHeight.Checked) ResizeShapes(selection, false, centerCheck.Checked, false);
					}
					else
					{
						RandomizeFontSizes(selection);
					}
				}
				else if (mainTabControl.SelectedIndex == 3)
				{
					UsageTracker.GetInstance().Record(StringTable.GetString2(263130), StringTable.GetString2(331860), StringTable.GetString2(60540), StringTable.GetString2(354774));
					ApplyRandomRotation(selection);
				}
				else if (mainTabControl.SelectedIndex == 4)
				{
					UsageTracker.GetInstance().Record(StringTable.GetString2(263130), StringTable.GetString2(263564), StringTable.GetString2(60540), StringTable.GetString2(354794));
					ArrangeTextFonts(selection);
				}
			}
		}

		private void UpdatePanelEnabled(object sender, EventArgs e)
		{
			// The options panel can be used only while radioFontOne, the text target on the color
			// tab, is checked.
			optionsPanel.Enabled = radioFontOne.Checked;
		}

		/// <summary>
		/// Empty handler; changing the bound control has no effect.
		/// </summary>
		private void OnNoOpChanged(object sender, EventArgs e)
		{
		}

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components; base.Dispose runs whether or not it
            // exists.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
	}
}
