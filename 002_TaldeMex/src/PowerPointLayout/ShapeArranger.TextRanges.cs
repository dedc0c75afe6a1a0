/*
 * Replaces and fits text in PowerPoint shapes, and lists text ranges through both the classic
 * TextFrame/TextRange model and the Office TextFrame2/TextRange2 model. FitTextToShape either sets
 * the text in one assignment or passes it to ReplaceRunTexts, which spreads the new string over
 * the shape's existing runs and can recolour runs against a background bitmap. It then widens or
 * narrows the box, or shrinks font sizes, and restores the box's vertical centre. The Get* helpers
 * step a 1-based index until the call returns an empty range or throws, and the Count* methods
 * return the sizes of those lists.
 */
using Microsoft.Office.Core;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
using TextFrame = Microsoft.Office.Interop.PowerPoint.TextFrame;
using TextRange = Microsoft.Office.Interop.PowerPoint.TextRange;

namespace PowerPointLayout
{
	internal partial class ShapeArranger
	{
		/// <summary>
		/// Each run receives the next slice of the text. The slice is as long as the run's old text
		/// after the strings for keys 54130 and 55926 are removed. The last run, or a run whose
		/// Length exceeds what is left, takes the whole remainder. Example: runs "Ab" and "Cde"
		/// with text "Hello" become "He" and "llo". Runs reached after the text is used up are set
		/// to "".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ReplaceRunTexts(Shape textBox, string text, Bitmap backImg = null)
		{
			List<TextRange2> list = new List<TextRange2>();
			list = GetFrameRuns(textBox);
			int num = 0;
			int num2 = 0;
			SizeF slideSize = Formatting.AppState.GetSlideSize();
			// This is the scale from slide points to bitmap pixels, taken from the width ratio and
			// applied to both axes. Example: a 1920-pixel image on a 960-point slide gives 2, so a
			// run at BoundLeft 100 is sampled from pixel 200. Without an image it is 0 and no
			// sampling happens.
			float num3 = backImg != null ? (float)backImg.Width / slideSize.Width : 0f;
			new SizeF(textBox.TextFrame2.TextRange.BoundWidth, textBox.TextFrame2.TextRange.BoundHeight);
			foreach (TextRange2 item in list)
			{
				if (text.Length <= num2)
				{
					item.Text = "";
					num++;
					continue;
				}
				string text2 = item.Text;
				text2 = text2.Replace(Localization.Strings.D72t4iZ4Ada(54130), "");
				text2 = text2.Replace(Localization.Strings.D72t4iZ4Ada(55926), "");
				int num4 = text2.Length;
				// Example: a run holding "Hello world" (Length 11) with only "Hi" still to place
				// gets num4 = 2, so the Substring call stays inside the text.
				if (item.Length > text.Length - num2 || list.IndexOf(item) == list.Count - 1)
				{
					num4 = text.Length - num2;
				}
				item.Text = text.Substring(num2, num4);
				// The contrast check runs only for runs that received text, have a solid font
				// fill, and have a background image to sample.
				if (num4 > 0 && backImg != null && item.Font.Fill.Type == MsoFillType.msoFillSolid)
				{
					int colorValue = Formatting.AppState.ResolveCoreColorRgb(item.Font.Fill.ForeColor);
					Color fontColor = ColorHelpers.ColorConverter.FromOleRgb(colorValue);
					// The run's bounds are scaled into pixel space and truncated to whole pixels
					// before cropping.
					RectangleF rect = new RectangleF((int)((float)item.BoundLeft * num3), (int)((float)item.BoundTop * num3), (int)((float)item.BoundWidth * num3), (int)((float)item.BoundHeight * num3));
					Bitmap bitmap = null;
					// If Clone or the colour analysis throws, for example on a rectangle outside
					// the image, the run keeps its colour and the loop goes on.
					try
					{
						bitmap = backImg.Clone(rect, PixelFormat.Format32bppArgb);
						if (bitmap != null)
						{
							Color backgroundColor = ifcVomiORvw3RfJr2BR.BitmapColorAnalyzer.GetDominantColor(bitmap);
							// The colour changes only when the run colour and the sampled
							// background give the same IsDarkBrightness result. Then it becomes white
							// (16777215 is 0xFFFFFF) in one case and black in the other; mixed
							// results keep the existing colour.
							if (ColorHelpers.ColorConverter.IsDarkBrightness(fontColor) && ColorHelpers.ColorConverter.IsDarkBrightness(backgroundColor))
							{
								item.Font.Fill.ForeColor.RGB = 16777215;
							}
							else if (!ColorHelpers.ColorConverter.IsDarkBrightness(fontColor) && !ColorHelpers.ColorConverter.IsDarkBrightness(backgroundColor))
							{
								item.Font.Fill.ForeColor.RGB = 0;
							}
						}
					}
					catch
					{
					}
					// Disposal sits in its own try so the cropped bitmap is released even when the
					// colour step failed.
					try
					{
						if (bitmap != null)
						{
							bitmap.Dispose();
						}
					}
					catch
					{
					}
				}
				// The offset advances by the characters written, so the next run starts where this
				// one ended.
				num2 += num4;
				num++;
			}
			if (num >= list.Count)
			{
				return;
			}
			int num5 = list.Count - num;
			try
			{
				while (num5-- > 0 && list.Count > 0)
				{
					list[list.Count - 1].Delete();
				}
			}
			catch
			{
			}
			// Runs are fetched again after the deletes above, because deleting changes the shape's
			// run collection.
			list = GetFrameRuns(textBox);
			num5 = list.Count - num;
			if (num >= list.Count)
			{
				return;
			}
			num5 = list.Count - num;
			try
			{
				while (num5-- > 0 && list.Count > 0)
				{
					list[list.Count - 1].Delete();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Group members, table cells and chart shapes are handled by recursion. A leaf shape with
		/// a text frame gets the name in its general, East Asian and ASCII font slots. An exception
		/// at this level ends the walk of this shape's remaining children, while each child catches
		/// its own failures.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetFontForShape(Shape item, string textFontName)
		{
			try
			{
				if (item.Type == MsoShapeType.msoGroup)
				{
					foreach (Shape groupItem in item.GroupItems)
					{
						SetFontForShape(groupItem, textFontName);
					}
				}
				else if (item.Type == MsoShapeType.msoTable)
				{
					// Table rows and columns are 1-based in the interop model.
					for (int i = 1; i <= item.Table.Rows.Count; i++)
					{
						for (int j = 1; j <= item.Table.Columns.Count; j++)
						{
							Shape item2 = item.Table.Cell(i, j).Shape;
							SetFontForShape(item2, textFontName);
						}
					}
				}
				else if (item.Type == MsoShapeType.msoChart)
				{
					foreach (Shape shape in item.Chart.Shapes)
					{
						SetFontForShape(shape, textFontName);
					}
				}
				else if (item.HasTextFrame == MsoTriState.msoTrue)
				{
					item.TextFrame2.TextRange.Font.Name = textFontName;
					item.TextFrame2.TextRange.Font.NameFarEast = textFontName;
					item.TextFrame2.TextRange.Font.NameAscii = textFontName;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Returns false only when the shape has no text frame, and true otherwise. With
		/// changeFirst, the default, the whole text is replaced at once, and the method returns
		/// before any fitting or re-centring. Otherwise the text goes through ReplaceRunTexts, then
		/// mode 0 or mode 1 fitting runs. Any other mode only re-centres.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool FitTextToShape(Shape textBox, string newText, int mode, bool changeFirst = true, bool autoSize = true, Bitmap backImg = null, bool onlyShrink = false)
		{
			if (textBox.HasTextFrame != MsoTriState.msoTrue)
			{
				return false;
			}
			int num = 1;
			float boundHeight = textBox.TextFrame2.TextRange.BoundHeight;
			float boundWidth = textBox.TextFrame2.TextRange.BoundWidth;
			// The line count and bounds are taken before the text changes and serve as targets for
			// the fitting loops. An empty text counts as one line.
			num = ((string.IsNullOrEmpty(textBox.TextFrame2.TextRange.Text)) ? 1 : GetInstance().CountLines(textBox));
			// The centre is recorded so the box can be put back around it after its size changes.
			float num2 = textBox.Top + textBox.Height / 2f;
			float num3 = textBox.Left + textBox.Width / 2f;
			SizeF slideSize = Formatting.AppState.GetSlideSize();
			// The safe area is the slide inset by 20 points on each side. Example: a 960x540 slide
			// gives the area (20, 20, 920, 500).
			RectangleF rect = new RectangleF(20f, 20f, slideSize.Width - 40f, slideSize.Height - 40f);
			if (rect.Width < 0f)
			{
				rect.Size = new SizeF(slideSize.Width, rect.Height);
			}
			if (rect.Width < 0f)
			{
				rect.Size = new SizeF(rect.Width, slideSize.Height);
			}
			if (changeFirst)
			{
				textBox.TextFrame2.TextRange.Text = newText;
				return true;
			}
			// This caps the number of passes in each fitting loop and is reset before each loop,
			// so a loop that never converges still ends.
			int num4 = 2000;
			ReplaceRunTexts(textBox, newText, backImg);
			List<TextRange2> list = new List<TextRange2>();
			list = GetFrameRuns(textBox);
			// Vertical text decides whether mode 1 measures width or height, and whether Left is
			// re-centred at the end.
			bool flag = textBox.TextFrame.Orientation == MsoTextOrientation.msoTextOrientationVertical || textBox.TextFrame.Orientation == MsoTextOrientation.msoTextOrientationVerticalFarEast;
			if (mode == 0)
			{
				// Mode 0 widens the box 5 points at a time until the line count is no more than
				// the original. Example: text that was one line and now wraps to three is widened
				// until it fits on one line again, or until 2000 steps pass.
				int num5 = GetInstance().CountLines(textBox);
				while (num5 > num && num4-- > 0)
				{
					textBox.Width += 5f;
					num5 = GetInstance().CountLines(textBox);
				}
				num4 = 2000;
				// The box is then narrowed, while it stays wider than one step, until the text
				// bounds fit horizontally inside the safe area. This can undo part of the
				// widening above.
				while ((textBox.TextFrame2.TextRange.BoundLeft < rect.Left || textBox.TextFrame2.TextRange.BoundLeft + textBox.TextFrame2.TextRange.BoundWidth > rect.Right) && textBox.Width > 5f && num4-- > 0)
				{
					textBox.Width -= 5f;
				}
			}
			else if (mode == 1)
			{
				// Mode 1 lowers every run's font size by one point per pass while the text
				// overflows its original bounds. Horizontal text is judged by height and vertical
				// text by width. With onlyShrink, growth in either dimension counts as overflow.
				// The loop stops once no run is above 1 point.
				float boundHeight2 = textBox.TextFrame2.TextRange.BoundHeight;
				float boundWidth2 = textBox.TextFrame2.TextRange.BoundWidth;
				while (((onlyShrink && (boundWidth2 > boundWidth || boundHeight2 > boundHeight)) || (flag && boundWidth2 > boundWidth) || (!flag && boundHeight2 > boundHeight)) && num4-- > 0)
				{
					bool flag2 = false;
					foreach (TextRange2 item in list)
					{
						if (item.Font.Size > 1f)
						{
							item.Font.Size -= 1f;
							flag2 = true;
						}
					}
					if (!flag2)
					{
						break;
					}
					boundHeight2 = textBox.TextFrame2.TextRange.BoundHeight;
					boundWidth2 = textBox.TextFrame2.TextRange.BoundWidth;
				}
				num4 = 2000;
				// A second pass keeps shrinking until the text bounds lie inside the safe area.
				// The bounds are re-read from the shape on each check.
				while (!rect.Contains(new RectangleF(textBox.TextFrame2.TextRange.BoundLeft, textBox.TextFrame2.TextRange.BoundTop, textBox.TextFrame2.TextRange.BoundWidth, textBox.TextFrame2.TextRange.BoundHeight)) && num4-- > 0)
				{
					bool flag3 = false;
					foreach (TextRange2 item2 in list)
					{
						if (item2.Font.Size > 1f)
						{
							item2.Font.Size -= 1f;
							flag3 = true;
						}
					}
					if (!flag3)
					{
						break;
					}
				}
			}
			// Top is always restored around the saved vertical centre. Left is restored only for
			// vertical text, so horizontal text keeps its left edge as mode 0 changes the width.
			textBox.Top = num2 - textBox.Height / 2f;
			if (flag)
			{
				textBox.Left = num3 - textBox.Width / 2f;
			}
			return true;
		}

		/// <summary>
		/// Walks the parent chain from the range to its TextFrame and then to that frame's Shape.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Shape GetShapeFromTextRange(TextRange textRange)
		{
			return (textRange.Parent as TextFrame).Parent as Shape;
		}

		/// <summary>
		/// The parent of a TextRange2 may be either the PowerPoint or the Office TextFrame2 interop
		/// type, so both are tried. Any other parent gives null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Shape GetShapeFromTextRange2(TextRange2 textRange)
		{
			if (textRange.Parent is Microsoft.Office.Interop.PowerPoint.TextFrame2)
			{
				return (textRange.Parent as Microsoft.Office.Interop.PowerPoint.TextFrame2).Parent as Shape;
			}
			if (textRange.Parent is Microsoft.Office.Core.TextFrame2)
			{
				return (textRange.Parent as Microsoft.Office.Core.TextFrame2).Parent as Shape;
			}
			return null;
		}

		/// <summary>
		/// Only autoshapes, freeforms, placeholders and text boxes with text can count. Text
		/// consisting only of the strings for keys 54130, 66470 and 55926 counts as not visible.
		/// Null or a COM exception gives false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool HasVisibleText(Shape shape)
		{
			if (shape == null)
			{
				return false;
			}
			try
			{
				switch (shape.Type)
				{
				case MsoShapeType.msoAutoShape:
				case MsoShapeType.msoFreeform:
				case MsoShapeType.msoPlaceholder:
				case MsoShapeType.msoTextBox:
					if (shape.HasTextFrame == MsoTriState.msoTrue && (shape.TextFrame.HasText == MsoTriState.msoTrue || shape.TextFrame2.HasText == MsoTriState.msoTrue))
					{
						string text = shape.TextFrame2.TextRange.Text;
						text = text.Replace(Localization.Strings.D72t4iZ4Ada(54130), "");
						text = text.Replace(Localization.Strings.D72t4iZ4Ada(66470), "");
						text = text.Replace(Localization.Strings.D72t4iZ4Ada(55926), "");
						return !string.IsNullOrEmpty(text);
					}
					break;
				}
			}
			catch
			{
			}
			return false;
		}

		/// <summary>
		/// Because &amp;&amp; binds tighter than ||, this is true for a visible picture fill, or
		/// any textured fill, or a shape of picture or linked-picture type.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsPictureFilled(Shape shape)
		{
			if (shape == null)
			{
				return false;
			}
			try
			{
				return shape.Fill.Visible == MsoTriState.msoTrue && shape.Fill.Type == MsoFillType.msoFillPicture || shape.Fill.Type == MsoFillType.msoFillTextured || shape.Type == MsoShapeType.msoLinkedPicture || shape.Type == MsoShapeType.msoPicture;
			}
			catch
			{
			}
			return false;
		}

		/// <summary>
		/// True only for a text-bearing shape of the four text types whose fill and outline are
		/// both hidden.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsTransparentTextBox(Shape shape)
		{
			if (shape == null)
			{
				return false;
			}
			try
			{
				switch (shape.Type)
				{
				case MsoShapeType.msoAutoShape:
				case MsoShapeType.msoFreeform:
				case MsoShapeType.msoPlaceholder:
				case MsoShapeType.msoTextBox:
					if (shape.HasTextFrame == MsoTriState.msoTrue && (shape.TextFrame.HasText == MsoTriState.msoTrue || shape.TextFrame2.HasText == MsoTriState.msoTrue))
					{
						return shape.Fill.Visible == MsoTriState.msoFalse && shape.Line.Visible == MsoTriState.msoFalse;
					}
					break;
				}
			}
			catch
			{
			}
			return false;
		}

		/// <summary>
		/// A text-bearing shape of the four text types is always true. Any other shape, including
		/// those types without text, is true only when its fill or outline is visible.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool HasTextOrVisibleFill(Shape shape)
		{
			if (shape == null)
			{
				return false;
			}
			try
			{
				switch (shape.Type)
				{
				case MsoShapeType.msoAutoShape:
				case MsoShapeType.msoFreeform:
				case MsoShapeType.msoPlaceholder:
				case MsoShapeType.msoTextBox:
					if (shape.HasTextFrame == MsoTriState.msoTrue && (shape.TextFrame.HasText == MsoTriState.msoTrue || shape.TextFrame2.HasText == MsoTriState.msoTrue))
					{
						return true;
					}
					break;
				}
				return shape.Fill.Visible == MsoTriState.msoTrue || shape.Line.Visible == MsoTriState.msoTrue;
			}
			catch
			{
			}
			return false;
		}

		/// <summary>
		/// True for the four text types whenever they have a text frame, whether or not it holds
		/// text.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool CanHoldText(Shape shape)
		{
			if (shape == null)
			{
				return false;
			}
			try
			{
				switch (shape.Type)
				{
				case MsoShapeType.msoAutoShape:
				case MsoShapeType.msoFreeform:
				case MsoShapeType.msoPlaceholder:
				case MsoShapeType.msoTextBox:
					return shape.HasTextFrame == MsoTriState.msoTrue;
				}
			}
			catch
			{
			}
			return false;
		}

		/// <summary>
		/// Each Count* method returns the size of the list built by the matching Get* method, so it
		/// shares that method's stopping rules and its handling of empty frames.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int CountIndexedRuns(Shape shape)
		{
			List<TextRange2> list = GetIndexedTextRuns(shape);
			return list.Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int CountLines(Shape shape)
		{
			List<TextRange2> list = GetTextRange2Lines(shape);
			return list.Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int CountWords(Shape shape)
		{
			List<TextRange2> list = GetTextRange2Words(shape);
			return list.Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int CountRuns(Shape shape)
		{
			List<TextRange2> list = GetFrameRuns(shape);
			return list.Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int CountCharacters(Shape shape, int step = 1)
		{
			List<TextRange2> list = GetTextRange2Characters(shape, step);
			return list.Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int CountRangeRuns(TextRange2 textrange)
		{
			List<TextRange2> list = GetRangeRuns(textrange);
			return list.Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int CountRangeLines(TextRange2 textrange)
		{
			List<TextRange2> list = GetRangeLines(textrange);
			return list.Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int CountRangeWords(TextRange2 textrange)
		{
			List<TextRange2> list = GetRangeWords(textrange);
			return list.Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int CountRangeCharacters(TextRange2 textrange)
		{
			List<TextRange2> list = GetRangeCharacters(textrange);
			return list.Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int CountRangeCharacterGroups(TextRange2 textrange, int step = 1)
		{
			List<TextRange2> list = GetRangeCharacterGroups(textrange, step);
			return list.Count;
		}

		/// <summary>
		/// The index counts up from 1. Because num is not changed inside the loop, the loop ends
		/// only on an empty range or an exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<TextRange> GetParagraphs(Shape shape)
		{
			List<TextRange> list = new List<TextRange>();
			if (shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame.HasText == MsoTriState.msoTrue)
			{
				int num = shape.TextFrame.TextRange.Text.Length;
				int num2 = 1;
				while (num > 0)
				{
					try
					{
						TextRange textRange = shape.TextFrame.TextRange.Paragraphs(num2++);
						if (textRange == null || textRange.Text == "")
						{
							break;
						}
						list.Add(textRange);
					}
					catch
					{
						break;
					}
				}
			}
			return list;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<TextRange> GetLines(Shape shape)
		{
			List<TextRange> list = new List<TextRange>();
			if (shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame.HasText == MsoTriState.msoTrue)
			{
				int num = shape.TextFrame.TextRange.Text.Length;
				int num2 = 1;
				while (num > 0)
				{
					try
					{
						TextRange textRange = shape.TextFrame.TextRange.Lines(num2++);
						if (textRange == null || textRange.Text == "")
						{
							break;
						}
						list.Add(textRange);
					}
					catch
					{
						break;
					}
				}
			}
			return list;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<TextRange> GetWords(Shape shape)
		{
			List<TextRange> list = new List<TextRange>();
			if (shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame.HasText == MsoTriState.msoTrue)
			{
				int num = shape.TextFrame.TextRange.Text.Length;
				int num2 = 1;
				while (num > 0)
				{
					try
					{
						TextRange textRange = shape.TextFrame.TextRange.Words(num2++);
						if (textRange == null || textRange.Text == "")
						{
							break;
						}
						list.Add(textRange);
					}
					catch
					{
						break;
					}
				}
			}
			return list;
		}

		/// <summary>
		/// With no text, the frame's single empty range is returned, so a shape with a text frame
		/// always yields at least one element. At most text-length indexes are tried.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<TextRange> GetRuns(Shape shape)
		{
			List<TextRange> list = new List<TextRange>();
			if (shape.HasTextFrame == MsoTriState.msoTrue)
			{
				if (shape.TextFrame.HasText == MsoTriState.msoTrue)
				{
					int num = shape.TextFrame.TextRange.Text.Length;
					for (int num2 = 1; num-- != 0; num2++)
					{
						try
						{
							TextRange textRange = shape.TextFrame.TextRange.Runs(num2);
							if (textRange == null || textRange.Text == "")
							{
								break;
							}
							list.Add(textRange);
						}
						catch
						{
							break;
						}
					}
				}
				else
				{
					list.Add(shape.TextFrame.TextRange);
				}
			}
			return list;
		}

		/// <summary>
		/// The start moves by step on each pass. Example: step 2 on "abcde" yields "ab", "cd" and
		/// "e", and then the empty range at position 7 ends the loop.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<TextRange> GetCharacters(Shape shape, int step = 1)
		{
			List<TextRange> list = new List<TextRange>();
			if (shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame.HasText == MsoTriState.msoTrue)
			{
				int num = shape.TextFrame.TextRange.Text.Length;
				int num2 = 1;
				while (num-- != 0)
				{
					try
					{
						TextRange textRange = shape.TextFrame.TextRange.Characters(num2, step);
						if (textRange == null || textRange.Text == "")
						{
							break;
						}
						num2 += step;
						list.Add(textRange);
					}
					catch
					{
						break;
					}
				}
			}
			return list;
		}

		/// <summary>
		/// The TextRange2 indexer is called with 1-based positions, with at most as many attempts
		/// as the text has characters.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<TextRange2> GetIndexedTextRuns(Shape shape)
		{
			List<TextRange2> list = new List<TextRange2>();
			if (shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame.HasText == MsoTriState.msoTrue)
			{
				int num = shape.TextFrame2.TextRange.Text.Length;
				int num2 = 1;
				while (num-- != 0)
				{
					try
					{
						TextRange2 textRange = shape.TextFrame2.TextRange[num2++];
						if (textRange == null || textRange.Text == "")
						{
							break;
						}
						list.Add(textRange);
					}
					catch
					{
						break;
					}
				}
			}
			return list;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<TextRange2> GetTextRange2Lines(Shape shape)
		{
			List<TextRange2> list = new List<TextRange2>();
			if (shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame.HasText == MsoTriState.msoTrue)
			{
				int num = shape.TextFrame2.TextRange.Text.Length;
				int num2 = 1;
				while (num-- != 0)
				{
					try
					{
						// Lines follow the current wrapping, so this count changes as
						// FitTextToShape changes the box width.
						TextRange2 textRange = shape.TextFrame2.TextRange.get_Lines(num2++);
						if (textRange == null || textRange.Text == "")
						{
							break;
						}
						list.Add(textRange);
					}
					catch
					{
						break;
					}
				}
			}
			return list;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<TextRange2> GetTextRange2Words(Shape shape)
		{
			List<TextRange2> list = new List<TextRange2>();
			if (shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame.HasText == MsoTriState.msoTrue)
			{
				int num = shape.TextFrame2.TextRange.Text.Length;
				int num2 = 1;
				while (num-- != 0)
				{
					try
					{
						TextRange2 textRange = shape.TextFrame2.TextRange.get_Words(num2++);
						if (textRange == null || textRange.Text == "")
						{
							break;
						}
						list.Add(textRange);
					}
					catch
					{
						break;
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Both ReplaceRunTexts and FitTextToShape rely on this list. An empty frame yields its
		/// single whole range, which ReplaceRunTexts treats as the last run, so all of the new text
		/// goes into it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<TextRange2> GetFrameRuns(Shape shape)
		{
			List<TextRange2> list = new List<TextRange2>();
			if (shape.HasTextFrame == MsoTriState.msoTrue)
			{
				if (shape.TextFrame.HasText == MsoTriState.msoTrue)
				{
					int num = shape.TextFrame2.TextRange.Text.Length;
					int num2 = 1;
					while (num-- != 0)
					{
						try
						{
							TextRange2 textRange = shape.TextFrame2.TextRange.get_Runs(num2++);
							if (textRange == null || textRange.Text == "")
							{
								break;
							}
							list.Add(textRange);
						}
						catch
						{
							break;
						}
					}
				}
				else if (shape.TextFrame2 != null)
				{
					list.Add(shape.TextFrame2.TextRange);
				}
			}
			return list;
		}

		/// <summary>
		/// The step is handled as in GetCharacters: each entry covers step characters from a start
		/// that advances by step.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<TextRange2> GetTextRange2Characters(Shape shape, int step = 1)
		{
			List<TextRange2> list = new List<TextRange2>();
			if (shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame.HasText == MsoTriState.msoTrue)
			{
				int num = shape.TextFrame2.TextRange.Text.Length;
				int num2 = 1;
				while (num-- != 0)
				{
					try
					{
						TextRange2 textRange = shape.TextFrame2.TextRange.get_Characters(num2, step);
						if (textRange == null || textRange.Text == "")
						{
							break;
						}
						num2 += step;
						list.Add(textRange);
					}
					catch
					{
						break;
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Works on a given range instead of a shape, so no text-frame check is made. An empty
		/// range gives zero attempts and an empty list.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<TextRange2> GetRangeRuns(TextRange2 textrange)
		{
			List<TextRange2> list = new List<TextRange2>();
			int num = textrange.Text.Length;
			int num2 = 1;
			while (num-- != 0)
			{
				try
				{
					TextRange2 textRange = textrange[num2++];
					if (textRange == null || textRange.Text == "")
					{
						break;
					}
					list.Add(textRange);
				}
				catch
				{
					break;
				}
			}
			return list;
		}
	}
}
