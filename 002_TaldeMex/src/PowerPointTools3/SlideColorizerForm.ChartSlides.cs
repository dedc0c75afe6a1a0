/*
 * Builds an animated ranked bar-chart slide from a selected PowerPoint table, or from three
 * built-in sample series when no table with data is selected. BuildChartSlide adds a blank slide,
 * lays out one bar, one name label and one value label per period for each series, and records
 * each row's vertical centre in rowCenters. It then walks the periods in order: the first period
 * only fades in value labels, and each later period calls AddBarAnimations with the bars sorted by
 * that period's value. ChartSeries.ShapeCount is shared state holding each bar's current row, so
 * periods must be processed in order. OnInputSubmitClick parses two comma-separated numbers from a
 * text box and passes them to ShapeAnimator for the first selected shape.
 */
using App.Common;
using Conversion;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointTools2;
using SlideAnimation2;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace PowerPointTools3
{
	internal partial class SlideColorizerForm : TitleBarForm
	{
		/// <summary>
		/// Builds the animations for one period, one bar per pass, taking bars in the order of the
		/// dictionary of this period's values. The running count is the rank each bar moves to,
		/// and ShapeCount still holds the rank from the previous period until the end of each pass.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddBarAnimations(Slide slide, SizeF slideSize, Dictionary<ChartSeries, float> values, float maxValue, float maxWidth, int index, Dictionary<int, float> rowCenters, bool hasHeaders)
		{
			// Bars arrive in descending order of this period's value, so rank 0 is the top row and
			// rank n-1 the bottom.
			int rank = 0;
			foreach (KeyValuePair<ChartSeries, float> item in values)
			{
				ChartSeries key = item.Key;
				// A path effect is used as the container on the bar, but its own motion is deleted
				// below, so only the property behaviors added here drive the bar.
				Microsoft.Office.Interop.PowerPoint.Effect effect = slide.TimeLine.MainSequence.AddEffect(key.TitleShape, MsoAnimEffect.msoAnimEffectPathUp, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
				effect.Timing.Duration = 1f;
				// The first bar of a period takes the click only when there are no headers; with
				// headers, the header fade has already taken the click, so every effect in the
				// period runs with it.
				effect.Timing.TriggerType = ((hasHeaders || rank > 0) ? MsoAnimTriggerType.msoAnimTriggerWithPrevious : MsoAnimTriggerType.msoAnimTriggerOnPageClick);
				AnimationBehavior animationBehavior = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
				animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimWidth;
				AnimationPoint animationPoint = animationBehavior.PropertyEffect.Points.Add();
				animationPoint.Time = 0f;
				animationPoint.Value = Resources3.StringTable.GetString2(57152);
				animationPoint = animationBehavior.PropertyEffect.Points.Add();
				animationPoint.Time = 1f;
				// The end width is a ratio to the bar's width as drawn on the slide. For example,
				// with maxValue 100 and maxWidth 360, a bar drawn at 36 points for a first value
				// of 10 gets 50 / 100 * 360 / 36 = 5 for a value of 50.
				animationPoint.Value = Resources3.StringTable.GetString2(57774) + (item.Value / maxValue * maxWidth / key.TitleShape.Width).ToString(System.Globalization.CultureInfo.InvariantCulture);
				animationBehavior = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
				animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimX;
				animationPoint = animationBehavior.PropertyEffect.Points.Add();
				animationPoint.Time = 0f;
				animationPoint.Value = Resources3.StringTable.GetString2(57768);
				animationPoint.Formula = Resources3.StringTable.GetString2(201302);
				animationPoint = animationBehavior.PropertyEffect.Points.Add();
				animationPoint.Time = 1f;
				animationPoint.Value = Resources3.StringTable.GetString2(57762);
				float targetCenter = rowCenters[rank];
				// Animations never move the shape itself, so Top is still the first-period row,
				// and the offset is measured from there as a fraction of slide height. For
				// example, with rows centred at 210, 270 and 330 on a 540-point slide, a bar drawn
				// in row 0 that moves to rank 2 gets (330 - 210) / 540 ≈ 0.222.
				string yOffsetValue = Resources3.StringTable.GetString2(57234) + ((targetCenter - (key.TitleShape.Top + key.TitleShape.Height / 2f)) / slideSize.Height).ToString();
				animationBehavior = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
				animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimY;
				animationPoint = animationBehavior.PropertyEffect.Points.Add();
				animationPoint.Time = 0f;
				animationPoint.Value = Resources3.StringTable.GetString2(56404);
				animationPoint = animationBehavior.PropertyEffect.Points.Add();
				animationPoint.Time = 1f;
				animationPoint.Value = yOffsetValue;
				try
				{
					// Behaviors[1] is the behavior the effect already had when AddEffect returned,
					// not one added above. Deleting it leaves only the property animations, and a
					// failed delete is ignored.
					effect.Behaviors[1].Delete();
				}
				catch
				{
				}
				// The name label moves by the same offset as its bar, so it stays beside the bar.
				Microsoft.Office.Interop.PowerPoint.Effect effect2 = slide.TimeLine.MainSequence.AddEffect(key.BodyShape, MsoAnimEffect.msoAnimEffectPathUp, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
				effect2.Timing.Duration = 1f;
				effect2.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
				animationBehavior = effect2.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
				animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimY;
				animationPoint = animationBehavior.PropertyEffect.Points.Add();
				animationPoint.Time = 0f;
				animationPoint.Value = Resources3.StringTable.GetString2(56404);
				animationPoint = animationBehavior.PropertyEffect.Points.Add();
				animationPoint.Time = 1f;
				animationPoint.Value = yOffsetValue;
				try
				{
					effect2.Behaviors[1].Delete();
				}
				catch
				{
				}
				// Shapes holds one value label per entry of Widths in period order. Index is at
				// least 1 here, so shape is the previous period's label and shape2 is this
				// period's.
				Microsoft.Office.Interop.PowerPoint.Shape shape = key.Shapes[index - 1];
				Microsoft.Office.Interop.PowerPoint.Shape shape2 = key.Shapes[index];
				// The new value label fades in after a 0.5 second delay and slides from the old
				// label's place to its own.
				Microsoft.Office.Interop.PowerPoint.Effect effect3 = slide.TimeLine.MainSequence.AddEffect(shape2, MsoAnimEffect.msoAnimEffectFade, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
				effect3.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
				effect3.Timing.Duration = 0.5f;
				effect3.Timing.TriggerDelayTime = 0.5f;
				animationBehavior = effect3.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
				animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimX;
				animationPoint = animationBehavior.PropertyEffect.Points.Add();
				animationPoint.Time = 0f;
				// The X start is the horizontal distance from the new label's centre to the old
				// one's, as a fraction of slide width, so the label starts where the old label
				// sits.
				animationPoint.Value = Resources3.StringTable.GetString2(57216) + ((shape.Left + shape.Width / 2f - (shape2.Left + shape2.Width / 2f)) / slideSize.Width).ToString(System.Globalization.CultureInfo.InvariantCulture);
				animationPoint = animationBehavior.PropertyEffect.Points.Add();
				animationPoint.Time = 1f;
				animationPoint.Value = Resources3.StringTable.GetString2(56556);
				animationBehavior = effect3.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
				animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimY;
				animationPoint = animationBehavior.PropertyEffect.Points.Add();
				animationPoint.Time = 0f;
				// The Y start uses the row the bar held in the previous period; ShapeCount has not
				// yet been updated for this pass.
				animationPoint.Value = Resources3.StringTable.GetString2(57234) + ((rowCenters[key.ShapeCount] - (key.TitleShape.Top + key.TitleShape.Height / 2f)) / slideSize.Height).ToString(System.Globalization.CultureInfo.InvariantCulture);
				animationPoint = animationBehavior.PropertyEffect.Points.Add();
				animationPoint.Time = 1f;
				animationPoint.Value = yOffsetValue;
				// The old label exits while moving toward the new label's spot and the new row, so
				// the two labels cross-fade along the same track.
				effect3 = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectFade, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
				effect3.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
				effect3.Exit = MsoTriState.msoTrue;
				effect3.Timing.Duration = 0.8f;
				effect3.Timing.TriggerDelayTime = 0.2f;
				animationBehavior = effect3.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
				animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimX;
				animationPoint = animationBehavior.PropertyEffect.Points.Add();
				animationPoint.Time = 0f;
				animationPoint.Value = Resources3.StringTable.GetString2(56346);
				animationPoint = animationBehavior.PropertyEffect.Points.Add();
				animationPoint.Time = 1f;
				animationPoint.Value = Resources3.StringTable.GetString2(57216) + ((shape2.Left + shape2.Width / 2f - (shape.Left + shape.Width / 2f)) / slideSize.Width).ToString(System.Globalization.CultureInfo.InvariantCulture);
				animationBehavior = effect3.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
				animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimY;
				animationPoint = animationBehavior.PropertyEffect.Points.Add();
				animationPoint.Time = 0f;
				animationPoint.Value = Resources3.StringTable.GetString2(56404);
				animationPoint = animationBehavior.PropertyEffect.Points.Add();
				animationPoint.Time = 1f;
				animationPoint.Value = yOffsetValue;
				// The rank is stored only after all of this bar's effects have used the previous
				// rank, so it is ready for the next period's call.
				key.ShapeCount = rank;
				rank++;
			}
		}

		/// <summary>
		/// Creates the chart slide after the first selected slide, builds every bar and label from
		/// the first period's ranking, and then adds header fades and per-period animations. A
		/// period's bar moves all happen together.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void BuildChartSlide(object sender, EventArgs e)
		{
			// The slide collection is 1-based. The new blank slide is inserted directly after the
			// first selected slide and replaces that reference.
			Slide Slide = PowerPointHelpers.GetSelectedSlides()[1];
			Slide = PowerPointHelpers.GetActivePresentation().Slides.Add(Slide.SlideIndex + 1, PpSlideLayout.ppLayoutBlank);
			List<ChartSeries> series = new List<ChartSeries>();
			int rowCount = 0;
			int columnCount = 0;
			List<string> headers = new List<string>();
			if (PowerPointHelpers.HasSelectedShapes(null))
			{
				Microsoft.Office.Interop.PowerPoint.Shape Shape = PowerPointHelpers.GetSelectedShapeRange()[1];
				// Only a table as the first selected shape supplies data; any other selection
				// leaves series empty and falls through to the sample data.
				if (Shape.Type == MsoShapeType.msoTable)
				{
					// In the table, column 1 holds series names from row 2 down, and later columns
					// hold one period each. A cell that isn't a number counts as 0.
					rowCount = Shape.Table.Rows.Count;
					columnCount = Shape.Table.Columns.Count;
					for (int i = 1; i <= columnCount; i++)
					{
						if (i == 1)
						{
							for (int j = 2; j <= rowCount; j++)
							{
								series.Add(new ChartSeries
								{
									Name = Shape.Table.Cell(j, i).Shape.TextFrame2.TextRange.Text
								});
							}
						}
						else
						{
							for (int k = 2; k <= rowCount; k++)
							{
								float width;
								if (!float.TryParse(Shape.Table.Cell(k, i).Shape.TextFrame2.TextRange.Text, out width)) width = 0f;
								// Table row 2 holds the first series, so row k maps to series k -
								// 2.
								series[k - 2].Widths.Add(width);
							}
						}
					}
					// Row 1, from column 2 on, holds one header per period.
					for (int l = 2; l <= columnCount; l++)
					{
						headers.Add(Shape.Table.Cell(1, l).Shape.TextFrame2.TextRange.Text);
					}
				}
			}
			// This also covers a table with only a header row. Headers are cleared so the sample
			// data gets no header animations.
			if (series.Count == 0)
			{
				ChartSeries firstSeries = new ChartSeries
				{
					Name = Resources3.StringTable.GetString2(201356)
				};
				List<float> firstWidths = new List<float>();
				firstWidths.Add(10f);
				firstWidths.Add(13f);
				firstWidths.Add(24f);
				firstWidths.Add(69f);
				firstWidths.Add(99f);
				firstWidths.Add(36f);
				firstWidths.Add(78f);
				firstWidths.Add(43f);
				firstSeries.Widths = firstWidths;
				series.Add(firstSeries);
				ChartSeries secondSeries = new ChartSeries
				{
					Name = Resources3.StringTable.GetString2(201366)
				};
				List<float> secondWidths = new List<float>();
				secondWidths.Add(6f);
				secondWidths.Add(10f);
				secondWidths.Add(23f);
				secondWidths.Add(59f);
				secondWidths.Add(69f);
				secondWidths.Add(66f);
				secondWidths.Add(88f);
				secondWidths.Add(93f);
				secondSeries.Widths = secondWidths;
				series.Add(secondSeries);
				ChartSeries thirdSeries = new ChartSeries
				{
					Name = Resources3.StringTable.GetString2(201376)
				};
				List<float> thirdWidths = new List<float>();
				thirdWidths.Add(12f);
				thirdWidths.Add(11f);
				thirdWidths.Add(23f);
				thirdWidths.Add(79f);
				thirdWidths.Add(99f);
				thirdWidths.Add(45f);
				thirdWidths.Add(66f);
				thirdWidths.Add(27f);
				thirdSeries.Widths = thirdWidths;
				series.Add(thirdSeries);
				headers.Clear();
			}
			SizeF sizeF = PowerPointHelpers.GetSlideSize();
			float maxWidth = sizeF.Width / 2f;
			float barLeft = sizeF.Width / 4f;
			float gap = 20f;
			float margin = gap;
			// The bars share the height left after the gaps and two margins. For example, 3 series
			// on a 540-point slide give (540 - 40 - 40) / 3 ≈ 153.3.
			float barHeight = (sizeF.Height - gap * (float)(series.Count - 1) - 2f * margin) / (float)series.Count;
			float maxBarHeight = 40f;
			// A height above 40 is capped at 40 and the margin is recomputed so the block is
			// centred. In the example above, margin = (540 - 120 - 40) / 2 = 190, so the bars
			// start at 190, 250 and 310.
			while (margin >= 0f && (barHeight < 0f || barHeight > maxBarHeight))
			{
				if (barHeight > maxBarHeight)
				{
					barHeight = maxBarHeight;
					margin = (sizeF.Height - barHeight * (float)series.Count - gap * (float)(series.Count - 1)) / 2f;
					break;
				}
				// A negative height means too many rows. The gap shrinks eightfold and the margin
				// is set to 60 before the height is recomputed.
				gap /= 8f;
				margin = 60f;
				barHeight = (sizeF.Height - gap * (float)(series.Count - 1) - 2f * margin) / (float)series.Count;
			}
			float maxValue = 0f;
			foreach (ChartSeries item in series)
			{
				// maxValue is the largest value in any period of any series, so every width is
				// scaled against one shared maximum. Max throws on an empty list, so each series
				// needs at least one value.
				float seriesMax = item.Widths.Max();
				if (maxValue < seriesMax)
				{
					maxValue = seriesMax;
				}
			}
			// The drawn row order matches the first period's ranking, and ShapeCount starts as
			// that rank.
			series = series.OrderByDescending((ChartSeries w) => w.Widths.First()).ToList();
			int rank = 0;
			foreach (ChartSeries item2 in series)
			{
				item2.ShapeCount = rank++;
			}
			rank = 0;
			Dictionary<int, float> rowCenters = new Dictionary<int, float>();
			foreach (ChartSeries item3 in series)
			{
				Stopwatch stopwatch = new Stopwatch();
				stopwatch.Start();
				// The bar's width is its first value scaled to maxWidth, and the row's top is the
				// margin plus one bar height and one gap for each rank above it.
				Microsoft.Office.Interop.PowerPoint.Shape Shape2 = Slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, barLeft, margin + (float)rank * (barHeight + gap), item3.Widths[0] / maxValue * maxWidth, barHeight);
				Shape2.Fill.Visible = MsoTriState.msoTrue;
				Shape2.Fill.Solid();
				Shape2.Fill.ForeColor.RGB = ColorMatcher.RandomBgrHex();
				Shape2.Line.Visible = MsoTriState.msoFalse;
				item3.TitleShape = Shape2;
				// The name box ends 30 points left of the bar, and its text is right-aligned
				// toward the bar.
				Microsoft.Office.Interop.PowerPoint.Shape Shape3 = Slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, barLeft - 130f, margin + (float)rank * (barHeight + gap), 100f, barHeight);
				Shape3.TextFrame2.TextRange.Text = item3.Name;
				Shape3.TextFrame2.TextRange.ParagraphFormat.Alignment = MsoParagraphAlignment.msoAlignRight;
				Shape3.TextFrame2.MarginTop = 0f;
				Shape3.TextFrame2.MarginBottom = 0f;
				Shape3.TextFrame2.TextRange.Font.Size = 10f;
				Shape3.TextFrame2.AutoSize = MsoAutoSize.msoAutoSizeShapeToFitText;
				item3.BodyShape = Shape3;
				foreach (float item4 in item3.Widths)
				{
					float singles = item4;
					// Each value label is placed where the bar's right end would be for that
					// value, on the bar's drawn row. Every label gets a fade entrance later, so
					// each appears only when its period comes.
					Microsoft.Office.Interop.PowerPoint.Shape Shape4 = Slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, Shape2.Left + singles / maxValue * maxWidth, Shape2.Top, 100f, barHeight);
					Shape4.TextFrame2.TextRange.Text = singles.ToString(Resources3.StringTable.GetString2(365058));
					Shape4.TextFrame2.TextRange.ParagraphFormat.Alignment = MsoParagraphAlignment.msoAlignLeft;
					Shape4.TextFrame2.MarginTop = 0f;
					Shape4.TextFrame2.MarginBottom = 0f;
					Shape4.TextFrame2.TextRange.Font.Size = 8f;
					Shape4.TextFrame2.AutoSize = MsoAutoSize.msoAutoSizeShapeToFitText;
					item3.Shapes.Add(Shape4);
				}
				// The row centre is keyed by rank, so AddBarAnimations can look up a target row by
				// the bar's new rank.
				rowCenters.Add(rank, Shape2.Top + Shape2.Height / 2f);
				rank++;
			}
			List<Microsoft.Office.Interop.PowerPoint.Shape> headerShapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
			foreach (string header in headers)
			{
				// All header boxes sit in the same centred spot in the top margin; the animations
				// show one at a time.
				Microsoft.Office.Interop.PowerPoint.Shape Shape5 = Slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, sizeF.Width / 2f - 200f, margin / 2f, 400f, margin);
				Shape5.TextFrame2.TextRange.Text = header;
				Shape5.TextFrame2.TextRange.ParagraphFormat.Alignment = MsoParagraphAlignment.msoAlignCenter;
				Shape5.TextFrame2.MarginTop = 0f;
				Shape5.TextFrame2.MarginBottom = 0f;
				Shape5.TextFrame2.TextRange.Font.Size = 16f;
				Shape5.TextFrame2.AutoSize = MsoAutoSize.msoAutoSizeShapeToFitText;
				headerShapes.Add(Shape5);
			}
			// The period count is taken from the first series; a table gives every series the same
			// count.
			int count = series[0].Widths.Count;
			for (int index = 0; index < count; index++)
			{
				if (headerShapes.Count > 0)
				{
					if (index == 0)
					{
						// The first header appears together with the opening effects, without a
						// click.
						Microsoft.Office.Interop.PowerPoint.Effect effect = Slide.TimeLine.MainSequence.AddEffect(headerShapes[index], MsoAnimEffect.msoAnimEffectFade, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
						effect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
						effect.Timing.Duration = 1f;
					}
					else
					{
						// Each later header takes a click, and the previous header fades out with
						// it.
						Microsoft.Office.Interop.PowerPoint.Effect effect2 = Slide.TimeLine.MainSequence.AddEffect(headerShapes[index], MsoAnimEffect.msoAnimEffectFade, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
						effect2.Timing.Duration = 1f;
						effect2.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerOnPageClick;
						effect2 = Slide.TimeLine.MainSequence.AddEffect(headerShapes[index - 1], MsoAnimEffect.msoAnimEffectFade, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
						effect2.Exit = MsoTriState.msoTrue;
						effect2.Timing.Duration = 1f;
						effect2.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
					}
				}
				if (index == 0)
				{
					foreach (ChartSeries item6 in series)
					{
						// In the first period no bar moves; only the first value labels fade in.
						Microsoft.Office.Interop.PowerPoint.Effect effect3 = Slide.TimeLine.MainSequence.AddEffect(item6.Shapes[index], MsoAnimEffect.msoAnimEffectFade, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
						effect3.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
						effect3.Timing.Duration = 0.8f;
						effect3.Timing.TriggerDelayTime = 0.2f;
					}
				}
				else
				{
					// Bars are ranked by their value in this period.
					Dictionary<ChartSeries, float> pairs = series.ToDictionary((ChartSeries w) => w, (ChartSeries w) => w.Widths[index]);
					// Sorting into a new dictionary gives AddBarAnimations the bars in descending
					// order of this period's value.
					Dictionary<ChartSeries, float> sorted = pairs.OrderByDescending((KeyValuePair<ChartSeries, float> w) => w.Value).ToDictionary((KeyValuePair<ChartSeries, float> w) => w.Key, (KeyValuePair<ChartSeries, float> w) => w.Value);
					AddBarAnimations(Slide, sizeF, sorted, maxValue, maxWidth, index, rowCenters, headerShapes.Count > 0);
				}
			}
		}

		/// <summary>
		/// Reads two comma-separated fields from ShadowAngleTextBox: the first is parsed as a
		/// float, the second as an int. With fewer than two fields, a failed parse or no selection,
		/// nothing happens; fields after the second are ignored.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnInputSubmitClick(object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(ShadowAngleTextBox.Text) && PowerPointHelpers.HasSelectedShapes(null))
			{
				string[] parts = ShadowAngleTextBox.Text.Split(',');
				int sourceIndex = 0;
				float cornerRadius = 0f;
				if (parts.Length > 1 && float.TryParse(parts[0], out cornerRadius) && int.TryParse(parts[1], out sourceIndex))
				{
					ShapeAnimator.GetInstance().FillRandomNumbers(PowerPointHelpers.GetSelectedShapeRange()[1], true, true, sourceIndex, cornerRadius);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPlaceholderClick(object sender, EventArgs e)
		{
		}
	}
}
