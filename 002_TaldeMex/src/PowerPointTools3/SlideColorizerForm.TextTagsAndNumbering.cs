/*
 * Button handlers on the colorizer form that write PowerPoint shape and slide tags from the form's
 * text boxes. Most handlers act on the selected shapes, or on every shape of the first selected
 * slide when no shapes are selected. TagTextShapes marks text shapes and can give shapes with
 * identical text a shared index tag. SetItemDescription_Click later uses that index to copy a path
 * value onto all shapes that share it. GenerateOffset_Click reads the repeat-count and duration
 * tags written by NumberShapes_Click and ApplySegmentSettings_Click, and derives an offset from
 * the centers of the first two groups it finds.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using OfficeCore = Microsoft.Office.Core;
using Ppt = Microsoft.Office.Interop.PowerPoint;
using PowerPointTools2;
using SlideAnimation;

namespace PowerPointTools3
{
	internal partial class SlideColorizerForm : App.Common.TitleBarForm
	{
		/// <summary>
		/// Walks each shape in the range and, for groups, each group item, tagging every text shape
		/// whose text is nonempty and is not one character repeated. For example "aaa" is skipped
		/// while "a" and "ab" are tagged. Each distinct text gets an index in order of first
		/// appearance, so texts "A", "B", "A" map to 0, 1, 0. The indices are written as a tag only
		/// when _bInit is true. A call with false sets the two type tags but leaves any earlier
		/// index tags alone.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void TagTextShapes(Ppt.ShapeRange _shapeRange, bool _bInit)
		{
			// Keyed by the exact text, so texts that differ only in case or whitespace get
			// separate indices.
			Dictionary<string, int> textIndices = new Dictionary<string, int>();
			int nextIndex = 0;
			List<Ppt.Shape> taggedShapes = new List<Ppt.Shape>();
			foreach (Ppt.Shape shape in _shapeRange)
			{
				// The group shape itself is never tagged; its items are tested with the same rule
				// as ungrouped shapes.
				if (shape.Type == OfficeCore.MsoShapeType.msoGroup)
				{
					foreach (Ppt.Shape groupItem in shape.GroupItems)
					{
						if (groupItem.HasTextFrame == OfficeCore.MsoTriState.msoTrue && groupItem.TextFrame2.HasText == OfficeCore.MsoTriState.msoTrue && groupItem.TextFrame2.TextRange.Text != "")
						{
							string shapeText = groupItem.TextFrame2.TextRange.Text;
							char firstChar = shapeText[0];
							// A one-character text always qualifies. A longer text qualifies only
							// if some character differs from the first, which filters out runs of
							// a single symbol.
							bool worthTagging = shapeText.Length <= 1;
							if (!worthTagging)
							{
								foreach (char ch in shapeText)
								{
									if (ch != firstChar)
									{
										worthTagging = true;
										break;
									}
								}
							}
							if (worthTagging)
							{
								taggedShapes.Add(groupItem);
								// Repeated texts keep the index of their first occurrence, and
								// nextIndex only advances for new texts.
								if (!textIndices.ContainsKey(shapeText))
								{
									textIndices.Add(shapeText, nextIndex++);
								}
								PowerPointHelpers.SetShapeTag(groupItem, Resources3.StringTable.GetString2(57988), SlideAnimator.FillScope.SceneText.ToString());
								PowerPointHelpers.SetShapeTag(groupItem, Resources3.StringTable.GetString2(58044), SlideAnimator.SceneKind.SceneTitleText.ToString());
							}
						}
					}
				}
				else
				{
					if (shape.HasTextFrame == OfficeCore.MsoTriState.msoTrue && shape.TextFrame2.HasText == OfficeCore.MsoTriState.msoTrue && shape.TextFrame2.TextRange.Text != "")
					{
						string shapeText = shape.TextFrame2.TextRange.Text;
						char firstChar = shapeText[0];
						bool worthTagging = shapeText.Length <= 1;
						if (!worthTagging)
						{
							foreach (char ch in shapeText)
							{
								if (ch != firstChar)
								{
									worthTagging = true;
									break;
								}
							}
						}
						if (worthTagging)
						{
							taggedShapes.Add(shape);
							if (!textIndices.ContainsKey(shapeText))
							{
								textIndices.Add(shapeText, nextIndex++);
							}
							PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(57988), SlideAnimator.FillScope.SceneText.ToString());
							PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(58044), SlideAnimator.SceneKind.SceneTitleText.ToString());
						}
					}
				}
			}
			// Re-reads each shape's text. Every tagged shape's text was added above, so the lookup
			// succeeds as long as the text did not change between the two passes.
			if (_bInit)
			{
				foreach (Ppt.Shape taggedShape in taggedShapes)
				{
					if (textIndices.ContainsKey(taggedShape.TextFrame2.TextRange.Text))
					{
						PowerPointHelpers.SetShapeTag(taggedShape, Resources3.StringTable.GetString2(71450), textIndices[taggedShape.TextFrame2.TextRange.Text].ToString());
					}
				}
			}
		}

		/// <summary>
		/// Uses the first selected shape, taking the first leaf shape when the selection is inside
		/// a group. If that shape has the index tag from TagTextShapes, the path text goes to every
		/// shape on the first selected slide with the same index value, at top level or directly
		/// inside a group. Duplicated texts therefore share one description. Otherwise only the
		/// top-level selected shapes receive it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetItemDescription_Click(object sender, EventArgs e)
		{
			// Proceeds only when there is a shape or child-shape selection and PathTextBox is not
			// empty.
			if (!((!PowerPointHelpers.HasSelectedShapes(null) && !PowerPointHelpers.SelectionHasChildShapes()) || this.PathTextBox.Text == ""))
			{
				Ppt.Shape shape = PowerPointHelpers.SelectionHasChildShapes() ? PowerPointHelpers.GetSelectedLeafShapeRange()[1] : PowerPointHelpers.GetSelectedShapeRange()[1];
				if (PowerPointHelpers.ShapeHasTag(shape, Resources3.StringTable.GetString2(71450)))
				{
					// Range(Missing.Value) yields all shapes of the slide, but only the first
					// selected slide is searched.
					Ppt.ShapeRange shapeRange = PowerPointHelpers.GetSelectedSlides()[1].Shapes.Range(Missing.Value);
					string str = PowerPointHelpers.GetShapeTagValue(shape, Resources3.StringTable.GetString2(71450));
					foreach (Ppt.Shape shape2 in shapeRange)
					{
						if (PowerPointHelpers.ShapeHasTag(shape2, Resources3.StringTable.GetString2(71450)) && str == PowerPointHelpers.GetShapeTagValue(shape2, Resources3.StringTable.GetString2(71450)))
						{
							PowerPointHelpers.SetShapeTag(shape2, Resources3.StringTable.GetString2(58118), this.PathTextBox.Text);
						}
						if (shape2.Type == OfficeCore.MsoShapeType.msoGroup)
						{
							foreach (Ppt.Shape shape3 in shape2.GroupItems)
							{
								if (PowerPointHelpers.ShapeHasTag(shape3, Resources3.StringTable.GetString2(71450)) && str == PowerPointHelpers.GetShapeTagValue(shape3, Resources3.StringTable.GetString2(71450)))
								{
									PowerPointHelpers.SetShapeTag(shape3, Resources3.StringTable.GetString2(58118), this.PathTextBox.Text);
								}
							}
						}
					}
				}
				else
				{
					foreach (Ppt.Shape shape4 in PowerPointHelpers.GetSelectedShapeRange())
					{
						PowerPointHelpers.SetShapeTag(shape4, Resources3.StringTable.GetString2(58118), this.PathTextBox.Text);
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ResetShapeTags_Click(object sender, EventArgs e)
		{
			if (PowerPointHelpers.HasSelectedShapes(null))
			{
				SlideAnimator.GetInstance().TagShapes(PowerPointHelpers.GetSelectedShapeRange(), "");
			}
		}

		/// <summary>
		/// Deletes the tag whose name is typed in DelayTextBox; an empty box shows a message and
		/// changes nothing. A child-shape selection takes precedence over top-level shapes. Only
		/// when neither exists does it fall back to the tags of the selected slides. Each target is
		/// checked for the tag before deleting, so targets without it are skipped.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RemoveTag_Click(object sender, EventArgs e)
		{
			if (this.DelayTextBox.Text == string.Empty)
			{
				Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(361950), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Open, "", false);
			}
			else
			{
				Ppt.ShapeRange enumerable = null;
				if (PowerPointHelpers.SelectionHasChildShapes())
				{
					enumerable = PowerPointHelpers.GetSelectedLeafShapeRange();
				}
				else
				{
					if (PowerPointHelpers.HasSelectedShapes(null))
					{
						enumerable = PowerPointHelpers.GetSelectedShapeRange();
					}
				}
				if (enumerable != null)
				{
					foreach (Ppt.Shape shape in enumerable)
					{
						if (PowerPointHelpers.ShapeHasTag(shape, this.DelayTextBox.Text))
						{
							PowerPointHelpers.DeleteShapeTag(shape, this.DelayTextBox.Text);
						}
					}
				}
				else
				{
					if (PowerPointHelpers.HasSelectedSlides(null))
					{
						Ppt.SlideRange slideRange = PowerPointHelpers.GetSelectedSlides();
						foreach (Ppt.Slide slide in slideRange)
						{
							if (PowerPointHelpers.SlideHasTag(slide, this.DelayTextBox.Text))
							{
								PowerPointHelpers.DeleteSlideTag(slide, this.DelayTextBox.Text);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The target is the selected shapes, otherwise every shape on the first selected slide;
		/// nothing happens if neither exists. Colors are applied first, then TagTextShapes runs
		/// with _bInit set from the Ctrl key. Holding Ctrl while clicking therefore also writes the
		/// shared index tags. Only top-level shapes get the tags below.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyListSettings_Click(object sender, EventArgs e)
		{
			Ppt.ShapeRange shapeRange = null;
			if (PowerPointHelpers.HasSelectedShapes(null))
			{
				shapeRange = PowerPointHelpers.GetSelectedShapeRange();
			}
			else
			{
				if (PowerPointHelpers.HasSelectedSlides(null))
				{
					shapeRange = PowerPointHelpers.GetSelectedSlides()[1].Shapes.Range(Missing.Value);
				}
			}
			if (shapeRange != null)
			{
				this.ApplyColorsToSlides(sender, e);
				this.TagTextShapes(shapeRange, PowerPointHelpers.IsControlPressed());
				foreach (Ppt.Shape shape in shapeRange)
				{
					PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(76240), Resources3.StringTable.GetString2(238390));
					PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(76290), Resources3.StringTable.GetString2(57762));
					PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(76306), this.StartValueTextBox.Text);
					PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(76390), this.EndValueTextBox.Text);
					// The hue tag is written only when the box has text, so an empty box leaves an
					// existing hue tag in place.
					if (this.HueTextBox.Text != string.Empty)
					{
						PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(76468), this.HueTextBox.Text);
					}
					// Each connector end is detached inside its own try block, so an exception at
					// one end is ignored and the other end is still attempted.
					if (shape.Connector == OfficeCore.MsoTriState.msoTrue)
					{
						try
						{
							shape.ConnectorFormat.BeginDisconnect();
						}
						catch
						{
						}
						try
						{
							shape.ConnectorFormat.EndDisconnect();
						}
						catch
						{
						}
					}
					// Connectors directly inside a group are detached the same way, but those
					// group items do not get the tags written above.
					if (shape.Type == OfficeCore.MsoShapeType.msoGroup)
					{
						foreach (Ppt.Shape shape2 in shape.GroupItems)
						{
							if (shape2.Connector == OfficeCore.MsoTriState.msoTrue)
							{
								try
								{
									shape2.ConnectorFormat.BeginDisconnect();
								}
								catch
								{
								}
								try
								{
									shape2.ConnectorFormat.EndDisconnect();
								}
								catch
								{
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Numbers the shapes in range order starting at 1 on every click, so three shapes get 1,
		/// 2, 3. Each shape also gets the repeat count from RepeatCountTextBox. Group items are not
		/// numbered.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void NumberShapes_Click(object sender, EventArgs e)
		{
			Ppt.ShapeRange shapeRange = null;
			if (PowerPointHelpers.HasSelectedShapes(null))
			{
				shapeRange = PowerPointHelpers.GetSelectedShapeRange();
			}
			else
			{
				if (PowerPointHelpers.HasSelectedSlides(null))
				{
					shapeRange = PowerPointHelpers.GetSelectedSlides()[1].Shapes.Range(Missing.Value);
				}
			}
			if (shapeRange != null)
			{
				int nextNumber = 1;
				foreach (Ppt.Shape shape in shapeRange)
				{
					PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(76682), this.RepeatCountTextBox.Text);
					PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(76638), (nextNumber++).ToString());
					// This key is the same one ApplySegmentSettings_Click fills from
					// DurationTextBox, so whichever button runs last decides the value
					// GenerateOffset_Click later filters on.
					PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(76614), Resources3.StringTable.GetString2(238420));
				}
			}
		}

		/// <summary>
		/// Writes DurationTextBox to each shape. When SmoothCheck is ticked, a second tag is set to
		/// one table value, or to another when Ctrl is held. When it is unticked, any existing
		/// value of that tag is kept.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplySegmentSettings_Click(object sender, EventArgs e)
		{
			Ppt.ShapeRange shapeRange = null;
			if (PowerPointHelpers.HasSelectedShapes(null))
			{
				shapeRange = PowerPointHelpers.GetSelectedShapeRange();
			}
			else
			{
				if (PowerPointHelpers.HasSelectedSlides(null))
				{
					shapeRange = PowerPointHelpers.GetSelectedSlides()[1].Shapes.Range(Missing.Value);
				}
			}
			if (shapeRange != null)
			{
				foreach (Ppt.Shape shape in shapeRange)
				{
					PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(76614), this.DurationTextBox.Text);
					if (this.SmoothCheck.Checked)
					{
						PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(76542), (!PowerPointHelpers.IsControlPressed()) ? Resources3.StringTable.GetString2(57762) : Resources3.StringTable.GetString2(57756));
					}
				}
			}
		}

		/// <summary>
		/// Computes a single offset string, writes it to every shape in the range and shows it in a
		/// message. In pattern mode, shapes that have a repeat-count tag and a duration tag other
		/// than two excluded values are grouped by their repeat count.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void GenerateOffset_Click(object sender, EventArgs e)
		{
			Ppt.ShapeRange shapeRange = null;
			if (PowerPointHelpers.HasSelectedShapes(null))
			{
				shapeRange = PowerPointHelpers.GetSelectedShapeRange();
			}
			else
			{
				if (PowerPointHelpers.HasSelectedSlides(null))
				{
					shapeRange = PowerPointHelpers.GetSelectedSlides()[1].Shapes.Range(Missing.Value);
				}
			}
			if (shapeRange != null)
			{
				Dictionary<string, List<Ppt.Shape>> groupsByCount = new Dictionary<string, List<Ppt.Shape>>();
				// Stays -1 unless some shape has the start tag. The last such shape decides the
				// value: 0 when it equals one table string, 1 for anything else.
				int startAxis = -1;
				string offsetText = "";
				if (this.PatternFillRadio.Checked)
				{
					foreach (Ppt.Shape shape in shapeRange)
					{
						if (PowerPointHelpers.ShapeHasTag(shape, Resources3.StringTable.GetString2(76682)) && PowerPointHelpers.ShapeHasTag(shape, Resources3.StringTable.GetString2(76614)) && PowerPointHelpers.GetShapeTagValue(shape, Resources3.StringTable.GetString2(76614)) != Resources3.StringTable.GetString2(238478) && PowerPointHelpers.GetShapeTagValue(shape, Resources3.StringTable.GetString2(76614)) != Resources3.StringTable.GetString2(238458))
						{
							string str = PowerPointHelpers.GetShapeTagValue(shape, Resources3.StringTable.GetString2(76682));
							if (!groupsByCount.ContainsKey(str))
							{
								groupsByCount.Add(str, new List<Ppt.Shape>());
							}
							groupsByCount[str].Add(shape);
						}
						if (PowerPointHelpers.ShapeHasTag(shape, Resources3.StringTable.GetString2(76306)))
						{
							startAxis = ((PowerPointHelpers.GetShapeTagValue(shape, Resources3.StringTable.GetString2(76306)) != Resources3.StringTable.GetString2(60396)) ? 1 : 0);
						}
					}
					// Needs a start tag and at least two groups. Otherwise offsetText stays empty,
					// and the empty string is still written to every shape and shown.
					if (startAxis >= 0 && groupsByCount.Count > 1)
					{
						// Only the first two entries the dictionary enumerates are compared; any
						// further groups are ignored.
						KeyValuePair<string, List<Ppt.Shape>> keyValuePair = Enumerable.ElementAt<KeyValuePair<string, List<Ppt.Shape>>>(groupsByCount, 0);
						RectangleF firstBounds = global::Layout.GeometryHelper.GetBoundsExcluding(keyValuePair.Value, 1f, 1f, null);
						RectangleF secondBounds = global::Layout.GeometryHelper.GetBoundsExcluding(Enumerable.ElementAt<KeyValuePair<string, List<Ppt.Shape>>>(groupsByCount, 1).Value, 1f, 1f, null);
						float dx = 0f;
						float dy = 0f;
						// The offset runs from the first group's bounding-box center to the
						// second's. For example, centers at X 125 and 225 with equal Y give dx 100
						// and dy 0, so the text becomes "100".
						dx = secondBounds.X + secondBounds.Width / 2f - (firstBounds.X + firstBounds.Width / 2f);
						dy = secondBounds.Y + secondBounds.Height / 2f - (firstBounds.Y + firstBounds.Height / 2f);
						// Exact float comparisons. Coinciding centers produce a fixed table string
						// instead of numbers.
						if (dx == 0f && dy == 0f)
						{
							offsetText = Resources3.StringTable.GetString2(57768);
						}
						else
						{
							if (dx == 0f || dy == 0f)
							{
								offsetText = ((dx == 0f) ? dy.ToString() : dx.ToString());
							}
							else
							{
								// When both axes differ, Ctrl keeps only the axis picked by
								// startAxis, dx for 0 and dy for 1. Without Ctrl both are joined
								// by a separator string.
								if (PowerPointHelpers.IsControlPressed())
								{
									if (startAxis == 0)
									{
										offsetText = dx.ToString();
									}
									else
									{
										offsetText = dy.ToString();
									}
								}
								else
								{
									offsetText = dx.ToString() + Resources3.StringTable.GetString2(57982) + dy.ToString();
								}
							}
						}
					}
				}
				else
				{
					// Non-pattern modes ignore geometry. Solid fill uses a fixed string; otherwise
					// the alpha and blue boxes are joined with the same separator used for dx and
					// dy.
					if (this.SolidFillRadio.Checked)
					{
						offsetText = Resources3.StringTable.GetString2(78114);
					}
					else
					{
						offsetText = this.AlphaTextBox.Text + Resources3.StringTable.GetString2(57982) + this.BlueTextBox.Text;
					}
				}
				foreach (Ppt.Shape shape2 in shapeRange)
				{
					PowerPointHelpers.SetShapeTag(shape2, Resources3.StringTable.GetString2(76442), offsetText);
				}
				Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(238498) + offsetText, null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Open, "", false);
			}
		}

		/// <summary>
		/// Reads the whole file as UTF-8, lowercases it and checks for a table substring, with the
		/// search string used as it stands. Any exception while opening or reading yields false.
		/// FileShare.ReadWrite lets the file be read while another process has it open for writing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool FileContainsMotionPath(string path)
		{
			try
			{
				using (FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				{
					// The length is cast to int, and a single Read call is expected to fill the
					// whole buffer.
					int length = (int)fileStream.Length;
					byte[] bytes = new byte[length];
					fileStream.Read(bytes, 0, bytes.Length);
					string content = Encoding.UTF8.GetString(bytes);
					return content.ToLower().Contains(Resources3.StringTable.GetString2(64226));
				}
			}
			catch
			{
			}
			return false;
		}
	}
}
