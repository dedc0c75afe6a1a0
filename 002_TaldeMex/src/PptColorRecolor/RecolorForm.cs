/*
 * Drives a PowerPoint recolor dialog. The user picks a target color and, optionally, a source
 * color to match. The user also picks which slides or shapes and which parts (fill, line, text,
 * tables, charts, background) to change. Apply walks the chosen slides or selected shapes through
 * RecolorShape, which recurses into groups, table cells (RecolorCell), and chart shapes and series
 * (RecolorSeries). Each of these replaces every matching solid color or gradient stop with the
 * target. A shared editColor plus an isUpdating guard keeps the color wheel, the wheel picker, the
 * RGB/HSL sliders and the numeric inputs in step. Edits made there are written back to whichever
 * of the source or target pickers last started the edit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Animation.Shared;
using App.Common;
using App.Controls;
using App.Controls2;
using App.Layout;
using ColorModels;
using ColorPickerHost;
using ControlRegistry;
using Controls2;
using Conversion;
using Dialogs3;
using ColorWheels;
using Labels;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointTools2;
using SyvoMex;
using SyvoMex.QuickControl;
using Resources3;
using ShapeArrangement;
using SliderControls2;
using Telemetry.Usage;
using Font = System.Drawing.Font;

namespace PptColorRecolor
{
	internal class RecolorForm : TitleBarForm
	{
		/// <summary>
		/// Set only while RefreshColorControls pushes values into the controls, so the change
		/// handlers those assignments trigger return at once instead of re-entering the refresh.
		/// </summary>
		private bool isUpdating;

		/// <summary>
		/// The color being edited, shared by the wheel, sliders and inputs; every handler updates
		/// it first and then calls RefreshColorControls to redraw all controls from it.
		/// </summary>
		private HslColor editColor;

		/// <summary>
		/// Which picker receives editColor on refresh: 0 is the source picker, 1 is the target
		/// picker, and -1 (the start value, also set by the wheel picker) writes to neither.
		/// </summary>
		private int activePickerIndex;

		private IContainer components;

		private DesignPanel designPanel;

		private ColorPicker targetColorPicker;

		private ColorPicker sourceColorPicker;

		private DefaultLabel targetColorLabel;

		private DefaultLabel colorSectionLabel;

		private PictureBox dividerPictureBox;

		private DefaultLabel scopeLabel;

		private AnimRadioButton allColorsRadioButton;

		private AnimRadioButton specificColorRadioButton;

		private RoundedButton applyButton;

		private ColorWheel colorWheel;

		private ColorPicker wheelColorPicker;

		private TrackSlider redSlider;

		private NumericUpDown2 luminanceInput;

		private NumericUpDown2 saturationInput;

		private TrackSlider luminanceSlider;

		private TrackSlider saturationSlider;

		private NumericUpDown2 hueInput;

		private TrackSlider hueSlider;

		private NumericUpDown2 blueInput;

		private TrackSlider blueSlider;

		private NumericUpDown2 greenInput;

		private TrackSlider greenSlider;

		private NumericUpDown2 redInput;

		private DefaultLabel blueLabel;

		private DefaultLabel saturationLabel;

		private DefaultLabel luminanceLabel;

		private DefaultLabel hueLabel;

		private DefaultLabel greenLabel;

		private DefaultLabel redLabel;

		private Panel scopePanel;

		private AnimRadioButton selectedShapesRadioButton;

		private AnimRadioButton selectedSlidesRadioButton;

		private AnimCheckBox chartCheckBox;

		private AnimCheckBox textCheckBox;

		private AnimCheckBox lineCheckBox;

		private AnimCheckBox tableCheckBox;

		private AnimCheckBox fillCheckBox;

		private AnimCheckBox shapeCheckBox;

		private DefaultLabel rangeSectionLabel;

		private DefaultLabel propertyLabel;

		private DefaultLabel objectLabel;

		private DefaultLabel matchLabel;

		private AnimCheckBox backgroundCheckBox;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RecolorForm()
		{
			// editColor must exist before RefreshColorControls runs; InitializeComponent must run
			// first as well, because the refresh writes into the controls it creates.
			editColor = new HslColor(Color.Red);
			activePickerIndex = -1;
			InitializeComponent();
			TopMost = true;
			RefreshColorControls();
			// Default scope is selected shapes when any are selected, otherwise selected slides;
			// the background option only applies in slide scope.
			selectedShapesRadioButton.Checked = PowerPointHelpers.HasSelectedShapes(null);
			selectedSlidesRadioButton.Checked = !selectedShapesRadioButton.Checked;
			backgroundCheckBox.Enabled = selectedSlidesRadioButton.Checked;
			ControlCache.GetInstance().RegisterControl(this, ControlCache.ControlKey2.Recolor);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		~RecolorForm()
		{
			// Unregistering here and again in afterClose means the cache entry is removed whether
			// the form is closed normally or only collected.
			ControlCache.GetInstance().UnregisterControl(ControlCache.ControlKey2.Recolor);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void afterClose()
		{
			ControlCache.GetInstance().UnregisterControl(ControlCache.ControlKey2.Recolor);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnScopeChanged(object sender, EventArgs e)
		{
			backgroundCheckBox.Enabled = selectedSlidesRadioButton.Checked;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnMatchModeChanged(object sender, EventArgs e)
		{
			// In "all colors" mode no source color is compared, so its picker is disabled;
			// InitializeComponent starts it disabled to match the default.
			sourceColorPicker.Enabled = specificColorRadioButton.Checked;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnApplyClick(object sender, EventArgs e)
		{
			// Applies in both scopes only when slides are selected; otherwise a warning is shown
			// and nothing changes.
			if (!PowerPointHelpers.HasSelectedSlides(null))
			{
				MessageDisplay.Show2(StringTable.GetString2(207396), this, StringTable.GetString2(382048), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
				return;
			}
			UsageTracker.GetInstance().Record(StringTable.GetString2(262942), StringTable.GetString2(259482), StringTable.GetString2(60540), StringTable.GetString2(331180));
			// The undo entry is opened before any change, so the edits below can be undone as one
			// step.
			PowerPointHelpers.StartUndoEntry();
			SlideRange slideRange = PowerPointHelpers.GetSelectedSlides();
			foreach (Slide slide in slideRange)
			{
				if (selectedSlidesRadioButton.Checked)
				{
					// The background is tried only if its fill is solid with a single color, or if
					// Ctrl is held down, which forces an attempt on other fills; any failure is
					// swallowed by the catch.
					if (backgroundCheckBox.Checked && (slide.Background.Fill.Type == MsoFillType.msoFillSolid && slide.Background.Fill.ForeColor.Type != MsoColorType.msoColorTypeMixed || PowerPointHelpers.IsControlPressed()))
					{
						try
						{
							Color sourceColor = sourceColorPicker.Value;
							Color targetColor = targetColorPicker.Value;
							Color color = ColorMatcher.FromBgrHex(PowerPointHelpers.ResolveColorRgb(slide.Background.Fill.ForeColor));
							if (allColorsRadioButton.Checked || ColorMatcher.IsWithinTolerance(color, sourceColor, 2))
							{
								// Unlinking from the master gives the slide its own background, so
								// the change stays on this slide instead of going to the master.
								slide.FollowMasterBackground = MsoTriState.msoFalse;
								slide.Background.Fill.Solid();
								slide.Background.Fill.ForeColor.RGB = ColorMatcher.ToBgrHex(targetColor);
								// Opacity maps to Office transparency as (255 - A) / 255: A = 255
								// gives 0 (opaque), A = 128 gives 127/255 ≈ 0.498.
								slide.Background.Fill.Transparency = ((float)(int)(byte)(255 - targetColor.A) / 255f);
							}
						}
						catch
						{
						}
					}
					{
						// In slide scope every top-level shape on the slide goes through
						// RecolorShape, whether or not the background was changed; continue then
						// skips the shape-scope block.
						foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in slide.Shapes)
						{
							RecolorShape(shape);
						}
						continue;
					}
				}
				try
				{
					// In shape scope, when the selection contains shapes inside groups, only those
					// leaf shapes are recolored; otherwise the top-level selected shapes are.
					// Errors from an empty or unusual selection are swallowed.
					if (PowerPointHelpers.SelectionHasChildShapes())
					{
						foreach (Microsoft.Office.Interop.PowerPoint.Shape childShape in PowerPointHelpers.GetSelectedLeafShapeRange())
						{
							RecolorShape(childShape);
						}
					}
					else if (PowerPointHelpers.HasSelectedShapes(null))
					{
						foreach (Microsoft.Office.Interop.PowerPoint.Shape selectedShape in PowerPointHelpers.GetSelectedShapeRange())
						{
							RecolorShape(selectedShape);
						}
					}
				}
				catch
				{
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RecolorShape(Microsoft.Office.Interop.PowerPoint.Shape shape, bool insideChart = false)
		{
			// Filters apply in order: tables need the table option, charts need the chart option,
			// and every shape (tables and charts included) needs the shape option, so clearing it
			// disables recoloring of shapes entirely.
			if (shape.Type == MsoShapeType.msoTable && !tableCheckBox.Checked)
			{
				return;
			}
			if (shape.Type == MsoShapeType.msoChart && !chartCheckBox.Checked)
			{
				return;
			}
			if (!shapeCheckBox.Checked)
			{
				return;
			}
			ShapeArranger.TagShapeName(shape, -1, StringTable.GetString2(60354));
			// insideChart stops group, table and chart recursion for shapes found inside a chart.
			// After any branch below runs, the shape's own fill, line and text are still
			// processed.
			if (!insideChart && shape.Type == MsoShapeType.msoGroup)
			{
				foreach (Microsoft.Office.Interop.PowerPoint.Shape groupItem in shape.GroupItems)
				{
					RecolorShape(groupItem);
				}
			}
			else if (!insideChart && shape.Type == MsoShapeType.msoTable)
			{
				// Table indexes are 1-based; columns are the outer loop and the row count is
				// re-read for each column.
				int count = shape.Table.Columns.Count;
				for (int i = 1; i <= count; i++)
				{
					int count2 = shape.Table.Rows.Count;
					for (int j = 1; j <= count2; j++)
					{
						RecolorCell(shape.Table.Cell(j, i));
					}
				}
			}
			else if (!insideChart && shape.Type == MsoShapeType.msoChart)
			{
				try
				{
					foreach (Microsoft.Office.Interop.PowerPoint.Shape chartShape in shape.Chart.Shapes)
					{
						// Shapes placed inside the chart are recolored with insideChart set, then
						// each data series gets its fill and line changed by RecolorSeries.
						RecolorShape(chartShape, true);
					}
					SeriesCollection seriesCollection = shape.Chart.SeriesCollection(Missing.Value);
					foreach (Series series in seriesCollection)
					{
						RecolorSeries(series);
					}
				}
				catch
				{
				}
			}
			// The picker values are read once per shape, so every part of this shape uses the same
			// source and target.
			Color sourceColor = sourceColorPicker.Value;
			Color targetColor = targetColorPicker.Value;
			if (fillCheckBox.Checked)
			{
				try
				{
					if (shape.Fill.Visible == MsoTriState.msoTrue)
					{
						// A solid fill is replaced only when its color is not mixed; with "all
						// colors" every such fill matches, otherwise the color must pass
						// IsWithinTolerance against the source with tolerance argument 2.
						if (shape.Fill.Type == MsoFillType.msoFillSolid && shape.Fill.ForeColor.Type != MsoColorType.msoColorTypeMixed)
						{
							Color color = ColorMatcher.FromBgrHex(PowerPointHelpers.ResolveColorRgb(shape.Fill.ForeColor));
							if (allColorsRadioButton.Checked || ColorMatcher.IsWithinTolerance(color, sourceColor, 2))
							{
								shape.Fill.Solid();
								shape.Fill.ForeColor.RGB = ColorMatcher.ToBgrHex(targetColor);
								shape.Fill.Transparency = (float)(int)(byte)(255 - targetColor.A) / 255f;
							}
						}
						else if (shape.Fill.Type == MsoFillType.msoFillGradient && (int)AnimationStore.CurrentAnimation.appVersion >= 2)
						{
							foreach (Microsoft.Office.Core.GradientStop gradientStop in shape.Fill.GradientStops)
							{
								Color color = ColorMatcher.FromBgrHex(PowerPointHelpers.ResolveCoreColorRgb(gradientStop.Color));
								if (allColorsRadioButton.Checked || ColorMatcher.IsWithinTolerance(color, sourceColor, 2))
								{
									try
									{
										// Each stop keeps its own transparency: the value is
										// saved, the color is replaced, and the value is written
										// back, so the target's alpha is not applied to stops.
										float transparency = gradientStop.Transparency;
										gradientStop.Color.RGB = ColorMatcher.ToBgrHex(targetColor);
										gradientStop.Transparency = transparency;
									}
									catch
									{
									}
								}
							}
						}
					}
				}
				catch
				{
				}
			}
			if (lineCheckBox.Checked)
			{
				try
				{
					// The line color is compared and replaced without checking whether the line is
					// visible; a shape without a usable line throws, and the catch skips it.
					Color color = ColorMatcher.FromBgrHex(PowerPointHelpers.ResolveColorRgb(shape.Line.ForeColor));
					if (allColorsRadioButton.Checked || ColorMatcher.IsWithinTolerance(color, sourceColor, 2))
					{
						shape.Line.ForeColor.RGB = ColorMatcher.ToBgrHex(targetColor);
						shape.Line.Transparency = (float)(int)(byte)(255 - targetColor.A) / 255f;
					}
				}
				catch
				{
				}
			}
			// Text is handled last; when the text option is off the method ends here.
			if (!textCheckBox.Checked)
			{
				return;
			}
			try
			{
				// Text is processed run by run, so only matching runs change and other colors
				// within the same text stay as they are.
				List<Microsoft.Office.Core.TextRange2> list = ShapeArranger.GetInstance().GetRunsOfShape(shape);
				foreach (Microsoft.Office.Core.TextRange2 run in list)
				{
					// Runs whose font fill is not visible are skipped.
					if (run.Font.Fill.Visible != MsoTriState.msoTrue)
					{
						continue;
					}
					if (run.Font.Fill.Type == MsoFillType.msoFillSolid && run.Font.Fill.ForeColor.Type != MsoColorType.msoColorTypeMixed)
					{
						try
						{
							Color color = ColorMatcher.FromBgrHex(PowerPointHelpers.ResolveCoreColorRgb(run.Font.Fill.ForeColor));
							if (allColorsRadioButton.Checked || ColorMatcher.IsWithinTolerance(color, sourceColor, 2))
							{
								run.Font.Fill.ForeColor.RGB = ColorMatcher.ToBgrHex(targetColor);
								run.Font.Fill.Transparency = (float)(int)(byte)(255 - targetColor.A) / 255f;
							}
						}
						catch
						{
						}
					}
					else
					{
						// Non-solid text fills are only handled when they are gradients and
						// appVersion is 2 or higher; all others are skipped.
						if (run.Font.Fill.Type != MsoFillType.msoFillGradient || (int)AnimationStore.CurrentAnimation.appVersion < 2)
						{
							continue;
						}
						foreach (Microsoft.Office.Core.GradientStop runStop in run.Font.Fill.GradientStops)
						{
							Color color = ColorMatcher.FromBgrHex(PowerPointHelpers.ResolveCoreColorRgb(runStop.Color));
							if (allColorsRadioButton.Checked || ColorMatcher.IsWithinTolerance(color, sourceColor, 2))
							{
								try
								{
									float runTransparency = runStop.Transparency;
									runStop.Color.RGB = ColorMatcher.ToBgrHex(targetColor);
									runStop.Transparency = runTransparency;
								}
								catch
								{
								}
							}
						}
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Applies the fill, border and text rules of RecolorShape to a single table cell, reading
		/// the same pickers and options.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RecolorCell(Microsoft.Office.Interop.PowerPoint.Cell cell)
		{
			Color sourceColor = sourceColorPicker.Value;
			Color targetColor = targetColorPicker.Value;
			if (fillCheckBox.Checked)
			{
				try
				{
					if (cell.Shape.Fill.Visible == MsoTriState.msoTrue)
					{
						if (cell.Shape.Fill.Type == MsoFillType.msoFillSolid && cell.Shape.Fill.ForeColor.Type != MsoColorType.msoColorTypeMixed)
						{
							Color color = ColorMatcher.FromBgrHex(PowerPointHelpers.ResolveColorRgb(cell.Shape.Fill.ForeColor));
							if (allColorsRadioButton.Checked || ColorMatcher.IsWithinTolerance(color, sourceColor, 2))
							{
								cell.Shape.Fill.Solid();
								cell.Shape.Fill.ForeColor.RGB = ColorMatcher.ToBgrHex(targetColor);
								cell.Shape.Fill.Transparency = (float)(int)(byte)(255 - targetColor.A) / 255f;
							}
						}
						else if (cell.Shape.Fill.Type == MsoFillType.msoFillGradient && (int)AnimationStore.CurrentAnimation.appVersion >= 2)
						{
							foreach (Microsoft.Office.Core.GradientStop gradientStop in cell.Shape.Fill.GradientStops)
							{
								Color color = ColorMatcher.FromBgrHex(PowerPointHelpers.ResolveCoreColorRgb(gradientStop.Color));
								if (allColorsRadioButton.Checked || ColorMatcher.IsWithinTolerance(color, sourceColor, 2))
								{
									try
									{
										float transparency = gradientStop.Transparency;
										gradientStop.Color.RGB = ColorMatcher.ToBgrHex(targetColor);
										gradientStop.Transparency = transparency;
									}
									catch
									{
									}
								}
							}
						}
					}
				}
				catch
				{
				}
			}
			if (lineCheckBox.Checked)
			{
				try
				{
					// Only the four side borders are checked; each is matched on its own, so a
					// cell can have some borders recolored and not others.
					List<PpBorderType> list = new List<PpBorderType>
					{
						PpBorderType.ppBorderLeft,
						PpBorderType.ppBorderRight,
						PpBorderType.ppBorderTop,
						PpBorderType.ppBorderBottom
					};
					for (int i = 0; i < list.Count; i++)
					{
						// A failure on one border jumps to the catch and skips the remaining
						// borders of this cell.
						Color color = ColorMatcher.FromBgrHex(PowerPointHelpers.ResolveColorRgb(cell.Borders[list[i]].ForeColor));
						if (allColorsRadioButton.Checked || ColorMatcher.IsWithinTolerance(color, sourceColor, 2))
						{
							cell.Borders[list[i]].ForeColor.RGB = ColorMatcher.ToBgrHex(targetColor);
							cell.Borders[list[i]].Transparency = (float)(int)(byte)(255 - targetColor.A) / 255f;
						}
					}
				}
				catch
				{
				}
			}
			if (!textCheckBox.Checked)
			{
				return;
			}
			try
			{
				List<Microsoft.Office.Core.TextRange2> runs = ShapeArranger.GetInstance().GetRunsOfShape(cell.Shape);
				foreach (Microsoft.Office.Core.TextRange2 run in runs)
				{
					if (run.Font.Fill.Visible != MsoTriState.msoTrue)
					{
						continue;
					}
					if (run.Font.Fill.Type == MsoFillType.msoFillSolid && run.Font.Fill.ForeColor.Type != MsoColorType.msoColorTypeMixed)
					{
						try
						{
							Color color = ColorMatcher.FromBgrHex(PowerPointHelpers.ResolveCoreColorRgb(run.Font.Fill.ForeColor));
							if (allColorsRadioButton.Checked || ColorMatcher.IsWithinTolerance(color, sourceColor, 2))
							{
								run.Font.Fill.ForeColor.RGB = ColorMatcher.ToBgrHex(targetColor);
								run.Font.Fill.Transparency = (float)(int)(byte)(255 - targetColor.A) / 255f;
							}
						}
						catch
						{
						}
					}
					else
					{
						if (run.Font.Fill.Type != MsoFillType.msoFillGradient || (int)AnimationStore.CurrentAnimation.appVersion < 2)
						{
							continue;
						}
						foreach (Microsoft.Office.Core.GradientStop runStop in run.Font.Fill.GradientStops)
						{
							Color color = ColorMatcher.FromBgrHex(PowerPointHelpers.ResolveCoreColorRgb(runStop.Color));
							if (allColorsRadioButton.Checked || ColorMatcher.IsWithinTolerance(color, sourceColor, 2))
							{
								try
								{
									float runTransparency = runStop.Transparency;
									runStop.Color.RGB = ColorMatcher.ToBgrHex(targetColor);
									runStop.Transparency = runTransparency;
								}
								catch
								{
								}
							}
						}
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Changes a chart series' fill (solid or gradient, same rules as shapes) and its line.
		/// There is no text step here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RecolorSeries(Series series)
		{
			Color sourceColor = sourceColorPicker.Value;
			Color targetColor = targetColorPicker.Value;
			if (fillCheckBox.Checked)
			{
				try
				{
					if (series.Format.Fill.Visible == MsoTriState.msoTrue)
					{
						if (series.Format.Fill.Type == MsoFillType.msoFillSolid && series.Format.Fill.ForeColor.Type != MsoColorType.msoColorTypeMixed)
						{
							Color color = ColorMatcher.FromBgrHex(PowerPointHelpers.ResolveColorRgb(series.Format.Fill.ForeColor));
							if (allColorsRadioButton.Checked || ColorMatcher.IsWithinTolerance(color, sourceColor, 2))
							{
								series.Format.Fill.Solid();
								series.Format.Fill.ForeColor.RGB = ColorMatcher.ToBgrHex(targetColor);
								series.Format.Fill.Transparency = (float)(int)(byte)(255 - targetColor.A) / 255f;
							}
						}
						else if (series.Format.Fill.Type == MsoFillType.msoFillGradient && (int)AnimationStore.CurrentAnimation.appVersion >= 2)
						{
							foreach (Microsoft.Office.Core.GradientStop gradientStop in series.Format.Fill.GradientStops)
							{
								Color color = ColorMatcher.FromBgrHex(PowerPointHelpers.ResolveCoreColorRgb(gradientStop.Color));
								if (allColorsRadioButton.Checked || ColorMatcher.IsWithinTolerance(color, sourceColor, 2))
								{
									try
									{
										float transparency = gradientStop.Transparency;
										gradientStop.Color.RGB = ColorMatcher.ToBgrHex(targetColor);
										gradientStop.Transparency = transparency;
									}
									catch
									{
									}
								}
							}
						}
					}
				}
				catch
				{
				}
			}
			if (!lineCheckBox.Checked)
			{
				return;
			}
			try
			{
				Color color = ColorMatcher.FromBgrHex(PowerPointHelpers.ResolveColorRgb(series.Format.Line.ForeColor));
				if (allColorsRadioButton.Checked || ColorMatcher.IsWithinTolerance(color, sourceColor, 2))
				{
					series.Format.Line.ForeColor.RGB = ColorMatcher.ToBgrHex(targetColor);
					series.Format.Line.Transparency = (float)(int)(byte)(255 - targetColor.A) / 255f;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Copies editColor into every color control. RGB sliders take 0–255; hue is rounded to
		/// whole degrees (0–360); saturation and luminance are scaled by 100, e.g. 0.5 → 50. The
		/// text inputs then copy the slider values, so they show the rounded numbers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshColorControls()
		{
			isUpdating = true;
			colorWheel.SetColor(editColor);
			wheelColorPicker.Value = editColor.Color;
			// Only the picker that started the current edit follows the wheel and sliders; with
			// index -1 both pickers keep their values.
			if (activePickerIndex == 0)
			{
				sourceColorPicker.Value = editColor.Color;
			}
			else if (activePickerIndex == 1)
			{
				targetColorPicker.Value = editColor.Color;
			}
			// Every assignment from here on can raise a change event; isUpdating is still true, so
			// those handlers return and no loop starts.
			redSlider.Value = editColor.Color.R;
			greenSlider.Value = editColor.Color.G;
			blueSlider.Value = editColor.Color.B;
			hueSlider.Value = Convert.ToInt32((double)editColor.GetHue());
			saturationSlider.Value = Convert.ToInt32(editColor.GetSaturation() * 100.0);
			luminanceSlider.Value = Convert.ToInt32(editColor.GetLuminance() * 100.0);
			redInput.Text = redSlider.Value.ToString();
			greenInput.Text = greenSlider.Value.ToString();
			blueInput.Text = blueSlider.Value.ToString();
			hueInput.Text = hueSlider.Value.ToString();
			saturationInput.Text = saturationSlider.Value.ToString();
			luminanceInput.Text = luminanceSlider.Value.ToString();
			isUpdating = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSourceColorChanged(Color color)
		{
			if (!isUpdating)
			{
				// Picking a source color makes it the edit target, so later wheel or slider
				// changes are written back to the source picker.
				activePickerIndex = 0;
				editColor = new HslColor(sourceColorPicker.Value);
				RefreshColorControls();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnTargetColorChanged(Color color)
		{
			if (isUpdating)
			{
				return;
			}
			activePickerIndex = 1;
			editColor = new HslColor(targetColorPicker.Value);
			try
			{
				// The chosen target color is also added to the presentation's extra colors; errors
				// (for example, no active presentation) are ignored, and the controls are
				// refreshed anyway.
				PowerPointHelpers.GetActivePresentation().ExtraColors.Add(ColorMatcher.ToBgrHex(targetColorPicker.Value));
			}
			catch
			{
			}
			RefreshColorControls();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnWheelPickerColorChanged(Color color)
		{
			if (!isUpdating)
			{
				// Choosing a color in the wheel picker detaches the edit from both pickers, so the
				// wheel and sliders can be used without changing the source or target.
				activePickerIndex = -1;
				editColor = new HslColor(wheelColorPicker.Value);
				RefreshColorControls();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnColorWheelChanged(object sender, EventArgs e)
		{
			if (!isUpdating)
			{
				// The wheel supplies a complete HSL value that replaces editColor;
				// activePickerIndex is kept, so the active picker follows.
				editColor = colorWheel.GetColor();
				RefreshColorControls();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnRedSliderChanged(object sender, EventArgs e)
		{
			if (!isUpdating)
			{
				// Only the red channel changes; green and blue come from the current color.
				// Color.FromArgb with three values gives an opaque color.
				Color color = editColor.Color;
				editColor.Color = Color.FromArgb(redSlider.Value, color.G, color.B);
				RefreshColorControls();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnGreenSliderChanged(object sender, EventArgs e)
		{
			if (!isUpdating)
			{
				Color color = editColor.Color;
				editColor.Color = Color.FromArgb(color.R, greenSlider.Value, color.B);
				RefreshColorControls();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnBlueSliderChanged(object sender, EventArgs e)
		{
			if (!isUpdating)
			{
				Color color = editColor.Color;
				editColor.Color = Color.FromArgb(color.R, color.G, blueSlider.Value);
				RefreshColorControls();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnHueSliderChanged(object sender, EventArgs e)
		{
			if (!isUpdating)
			{
				// Hue is changed through HslColor and saturation and luminance are kept; the RGB
				// sliders are recomputed by the refresh.
				editColor.SetHue(hueSlider.Value);
				RefreshColorControls();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSaturationSliderChanged(object sender, EventArgs e)
		{
			if (!isUpdating)
			{
				// The 0–100 slider value is scaled back to 0–1, e.g. 75 → 0.75.
				editColor.SetSaturation((double)saturationSlider.Value / 100.0);
				RefreshColorControls();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnLuminanceSliderChanged(object sender, EventArgs e)
		{
			if (!isUpdating)
			{
				editColor.SetLuminance((double)luminanceSlider.Value / 100.0);
				RefreshColorControls();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnRedInputChanged(object sender, EventArgs e)
		{
			if (!isUpdating)
			{
				Color color = editColor.Color;
				// The input text is parsed as a double and rounded to an int, e.g. "12.6" → 13,
				// before it replaces the red channel.
				editColor.Color = Color.FromArgb(Convert.ToInt32(Convert.ToDouble(redInput.Text)), color.G, color.B);
				RefreshColorControls();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnGreenInputChanged(object sender, EventArgs e)
		{
			if (!isUpdating)
			{
				Color color = editColor.Color;
				editColor.Color = Color.FromArgb(color.R, Convert.ToInt32(Convert.ToDouble(greenInput.Text)), color.B);
				RefreshColorControls();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnBlueInputChanged(object sender, EventArgs e)
		{
			if (!isUpdating)
			{
				Color color = editColor.Color;
				editColor.Color = Color.FromArgb(color.R, color.G, Convert.ToInt32(Convert.ToDouble(blueInput.Text)));
				RefreshColorControls();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnHueInputChanged(object sender, EventArgs e)
		{
			if (!isUpdating)
			{
				// Hue is passed unrounded here, while the hue slider path passes whole degrees.
				editColor.SetHue(Convert.ToDouble(hueInput.Text));
				RefreshColorControls();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSaturationInputChanged(object sender, EventArgs e)
		{
			if (!isUpdating)
			{
				// Saturation text is a percentage, divided by 100 before SetSaturation; the input
				// is limited to 0–100 by its MinimumValue and MaximumValue.
				editColor.SetSaturation(Convert.ToDouble(saturationInput.Text) / 100.0);
				RefreshColorControls();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnLuminanceInputChanged(object sender, EventArgs e)
		{
			if (!isUpdating)
			{
				editColor.SetLuminance(Convert.ToDouble(luminanceInput.Text) / 100.0);
				RefreshColorControls();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// components is never assigned in this class, so the check skips that disposal and
			// only the base dispose runs.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds and lays out every control. Defaults: selected shapes, all colors, all part
		/// options checked, source picker disabled, target set to a fixed red-orange. Limits: RGB
		/// inputs and sliders 0–255, hue 0–360, saturation and luminance inputs 0–100. It also
		/// wires each control to its handler: scope radios to OnScopeChanged, match radios to
		/// OnMatchModeChanged, sliders through ValueChanged, inputs through value-changed handlers,
		/// pickers and wheel through color-changed handlers, and the button to OnApplyClick.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(RecolorForm));
			designPanel = new DesignPanel();
			scopePanel = new Panel();
			selectedShapesRadioButton = new AnimRadioButton();
			selectedSlidesRadioButton = new AnimRadioButton();
			matchLabel = new DefaultLabel();
			scopeLabel = new DefaultLabel();
			allColorsRadioButton = new AnimRadioButton();
			luminanceInput = new NumericUpDown2();
			saturationInput = new NumericUpDown2();
			luminanceSlider = new TrackSlider();
			saturationSlider = new TrackSlider();
			hueInput = new NumericUpDown2();
			hueSlider = new TrackSlider();
			blueInput = new NumericUpDown2();
			blueSlider = new TrackSlider();
			greenInput = new NumericUpDown2();
			greenSlider = new TrackSlider();
			redInput = new NumericUpDown2();
			redSlider = new TrackSlider();
			colorWheel = new ColorWheel();
			wheelColorPicker = new ColorPicker();
			targetColorPicker = new ColorPicker();
			sourceColorPicker = new ColorPicker();
			blueLabel = new DefaultLabel();
			saturationLabel = new DefaultLabel();
			luminanceLabel = new DefaultLabel();
			hueLabel = new DefaultLabel();
			greenLabel = new DefaultLabel();
			redLabel = new DefaultLabel();
			targetColorLabel = new DefaultLabel();
			chartCheckBox = new AnimCheckBox();
			backgroundCheckBox = new AnimCheckBox();
			textCheckBox = new AnimCheckBox();
			lineCheckBox = new AnimCheckBox();
			tableCheckBox = new AnimCheckBox();
			fillCheckBox = new AnimCheckBox();
			shapeCheckBox = new AnimCheckBox();
			propertyLabel = new DefaultLabel();
			objectLabel = new DefaultLabel();
			specificColorRadioButton = new AnimRadioButton();
			rangeSectionLabel = new DefaultLabel();
			colorSectionLabel = new DefaultLabel();
			dividerPictureBox = new PictureBox();
			applyButton = new RoundedButton();
			designPanel.SuspendLayout();
			scopePanel.SuspendLayout();
			((ISupportInitialize)dividerPictureBox).BeginInit();
			((ISupportInitialize)applyButton).BeginInit();
			SuspendLayout();
			designPanel.BackColor = Color.White;
			designPanel.BackgroundImageLayout = ImageLayout.Stretch;
			designPanel.DrawBottomLine = true;
			designPanel.BorderColor = Color.FromArgb(216, 216, 216);
			designPanel.DrawLeftLine = true;
			designPanel.DrawRightLine = true;
			designPanel.DrawTopLine = true;
			designPanel.ShowBorder = false;
			designPanel.BorderWidth = 2;
			designPanel.Controls.Add(scopePanel);
			designPanel.Controls.Add(matchLabel);
			designPanel.Controls.Add(scopeLabel);
			designPanel.Controls.Add(allColorsRadioButton);
			designPanel.Controls.Add(luminanceInput);
			designPanel.Controls.Add(saturationInput);
			designPanel.Controls.Add(luminanceSlider);
			designPanel.Controls.Add(saturationSlider);
			designPanel.Controls.Add(hueInput);
			designPanel.Controls.Add(hueSlider);
			designPanel.Controls.Add(blueInput);
			designPanel.Controls.Add(blueSlider);
			designPanel.Controls.Add(greenInput);
			designPanel.Controls.Add(greenSlider);
			designPanel.Controls.Add(redInput);
			designPanel.Controls.Add(redSlider);
			designPanel.Controls.Add(colorWheel);
			designPanel.Controls.Add(wheelColorPicker);
			designPanel.Controls.Add(targetColorPicker);
			designPanel.Controls.Add(sourceColorPicker);
			designPanel.Controls.Add(blueLabel);
			designPanel.Controls.Add(saturationLabel);
			designPanel.Controls.Add(luminanceLabel);
			designPanel.Controls.Add(hueLabel);
			designPanel.Controls.Add(greenLabel);
			designPanel.Controls.Add(redLabel);
			designPanel.Controls.Add(targetColorLabel);
			designPanel.Controls.Add(chartCheckBox);
			designPanel.Controls.Add(backgroundCheckBox);
			designPanel.Controls.Add(textCheckBox);
			designPanel.Controls.Add(lineCheckBox);
			designPanel.Controls.Add(tableCheckBox);
			designPanel.Controls.Add(fillCheckBox);
			designPanel.Controls.Add(shapeCheckBox);
			designPanel.Controls.Add(propertyLabel);
			designPanel.Controls.Add(objectLabel);
			designPanel.Controls.Add(specificColorRadioButton);
			designPanel.Controls.Add(rangeSectionLabel);
			designPanel.Controls.Add(colorSectionLabel);
			designPanel.Location = new Point(20, 45);
			designPanel.Name = StringTable.GetString2(146706);
			designPanel.BottomBorderOffset = 0;
			designPanel.RightBorderOffset = 0;
			designPanel.Size = new Size(400, 383);
			designPanel.TabIndex = 35;
			scopePanel.Controls.Add(selectedShapesRadioButton);
			scopePanel.Controls.Add(selectedSlidesRadioButton);
			scopePanel.Location = new Point(54, 25);
			scopePanel.Margin = new Padding(0);
			scopePanel.Name = StringTable.GetString2(133030);
			scopePanel.Size = new Size(256, 24);
			scopePanel.TabIndex = 88;
			selectedShapesRadioButton.AutoSize = true;
			selectedShapesRadioButton.BackColor = Color.Transparent;
			selectedShapesRadioButton.Checked = true;
			selectedShapesRadioButton.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			selectedShapesRadioButton.ForeColor = Color.FromArgb(66, 66, 66);
			selectedShapesRadioButton.Location = new Point(97, 1);
			selectedShapesRadioButton.Name = StringTable.GetString2(395282);
			selectedShapesRadioButton.Size = new Size(74, 21);
			selectedShapesRadioButton.TabIndex = 0;
			selectedShapesRadioButton.TabStop = true;
			selectedShapesRadioButton.Text = StringTable.GetString2(182388);
			selectedShapesRadioButton.UseVisualStyleBackColor = false;
			selectedShapesRadioButton.CheckedChanged += OnScopeChanged;
			selectedSlidesRadioButton.AutoSize = true;
			selectedSlidesRadioButton.BackColor = Color.Transparent;
			selectedSlidesRadioButton.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			selectedSlidesRadioButton.ForeColor = Color.FromArgb(66, 66, 66);
			selectedSlidesRadioButton.Location = new Point(4, 2);
			selectedSlidesRadioButton.Name = StringTable.GetString2(395312);
			selectedSlidesRadioButton.Size = new Size(74, 21);
			selectedSlidesRadioButton.TabIndex = 0;
			selectedSlidesRadioButton.Text = StringTable.GetString2(190904);
			selectedSlidesRadioButton.UseVisualStyleBackColor = false;
			selectedSlidesRadioButton.CheckedChanged += OnScopeChanged;
			matchLabel.BackColor = Color.Transparent;
			matchLabel.FlatStyle = FlatStyle.Flat;
			matchLabel.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			matchLabel.ForeColor = Color.FromArgb(66, 66, 66);
			matchLabel.Location = new Point(13, 143);
			matchLabel.Margin = new Padding(0);
			matchLabel.Name = StringTable.GetString2(144640);
			matchLabel.Size = new Size(47, 17);
			matchLabel.TabIndex = 32;
			matchLabel.Text = StringTable.GetString2(395342);
			scopeLabel.BackColor = Color.Transparent;
			scopeLabel.FlatStyle = FlatStyle.Flat;
			scopeLabel.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			scopeLabel.ForeColor = Color.FromArgb(66, 66, 66);
			scopeLabel.Location = new Point(13, 29);
			scopeLabel.Margin = new Padding(0);
			scopeLabel.Name = StringTable.GetString2(142720);
			scopeLabel.Size = new Size(35, 17);
			scopeLabel.TabIndex = 32;
			scopeLabel.Text = StringTable.GetString2(395354);
			allColorsRadioButton.AutoSize = true;
			allColorsRadioButton.BackColor = Color.Transparent;
			allColorsRadioButton.Checked = true;
			allColorsRadioButton.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			allColorsRadioButton.ForeColor = Color.FromArgb(66, 66, 66);
			allColorsRadioButton.Location = new Point(67, 142);
			allColorsRadioButton.Name = StringTable.GetString2(395364);
			allColorsRadioButton.Size = new Size(74, 21);
			allColorsRadioButton.TabIndex = 0;
			allColorsRadioButton.TabStop = true;
			allColorsRadioButton.Text = StringTable.GetString2(395404);
			allColorsRadioButton.UseVisualStyleBackColor = false;
			allColorsRadioButton.CheckedChanged += OnMatchModeChanged;
			luminanceInput.BoundControl = null;
			luminanceInput.SetTagValue(null);
			luminanceInput.LayoutType = NumericUpDown2.LayoutKind.Plain;
			luminanceInput.DecimalPlaces = 0;
			luminanceInput.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			luminanceInput.ShowUnit = false;
			luminanceInput.SetHideSelection(true);
			luminanceInput.ImeMode = ImeMode.Disable;
			luminanceInput.StepSize = 1f;
			luminanceInput.ValueType = NumericTextBox.InputType.Numeric;
			luminanceInput.Location = new Point(313, 342);
			luminanceInput.Margin = new Padding(1);
			luminanceInput.MaximumValue = 100.0;
			luminanceInput.SetMaxLength(32767);
			luminanceInput.MinimumValue = 0.0;
			luminanceInput.MinimumSize = new Size(2, 18);
			luminanceInput.MixedState = false;
			luminanceInput.SetMultiline(true);
			luminanceInput.Name = StringTable.GetString2(395416);
			luminanceInput.Size = new Size(80, 24);
			luminanceInput.UnitSuffix = "";
			luminanceInput.TabIndex = 87;
			luminanceInput.Text = StringTable.GetString2(57768);
			luminanceInput.SetTextAlign(HorizontalAlignment.Left);
			luminanceInput.TextColor = SystemColors.WindowText;
			luminanceInput.AddValueChangedHandler(OnLuminanceInputChanged);
			saturationInput.BoundControl = null;
			saturationInput.SetTagValue(null);
			saturationInput.LayoutType = NumericUpDown2.LayoutKind.Plain;
			saturationInput.DecimalPlaces = 0;
			saturationInput.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			saturationInput.ShowUnit = false;
			saturationInput.SetHideSelection(true);
			saturationInput.ImeMode = ImeMode.Disable;
			saturationInput.StepSize = 0.01f;
			saturationInput.ValueType = NumericTextBox.InputType.Numeric;
			saturationInput.Location = new Point(313, 315);
			saturationInput.Margin = new Padding(1);
			saturationInput.MaximumValue = 100.0;
			saturationInput.SetMaxLength(32767);
			saturationInput.MinimumValue = 0.0;
			saturationInput.MinimumSize = new Size(2, 18);
			saturationInput.MixedState = false;
			saturationInput.SetMultiline(true);
			saturationInput.Name = StringTable.GetString2(395436);
			saturationInput.Size = new Size(80, 24);
			saturationInput.UnitSuffix = "";
			saturationInput.TabIndex = 87;
			saturationInput.Text = StringTable.GetString2(57768);
			saturationInput.SetTextAlign(HorizontalAlignment.Left);
			saturationInput.TextColor = SystemColors.WindowText;
			saturationInput.AddValueChangedHandler(OnSaturationInputChanged);
			luminanceSlider.BackColor = Color.Transparent;
			luminanceSlider.BarInnerColor = Color.FromArgb(209, 209, 209);
			luminanceSlider.BarOuterColor = Color.FromArgb(209, 209, 209);
			luminanceSlider.BarPenColor = Color.White;
			luminanceSlider.ThumbImage = null;
			luminanceSlider.ThumbSize = new Size(8, 8);
			luminanceSlider.Style = TrackSlider.SliderStyle.Flat;
			luminanceSlider.ElapsedInnerColor = Color.FromArgb(213, 92, 65);
			luminanceSlider.ElapsedOuterColor = Color.FromArgb(213, 92, 65);
			luminanceSlider.LargeChange = 5u;
			luminanceSlider.Location = new Point(165, 342);
			luminanceSlider.Name = StringTable.GetString2(395456);
			luminanceSlider.RightToLeft = RightToLeft.No;
			luminanceSlider.Size = new Size(146, 16);
			luminanceSlider.SmallChange = 1u;
			luminanceSlider.TabIndex = 86;
			luminanceSlider.ThumbOuterColor = Color.DarkGray;
			luminanceSlider.ThumbPenColor = Color.LightGray;
			luminanceSlider.ThumbInnerColor = Color.White;
			luminanceSlider.ThumbRoundRectSize = new Size(4, 4);
			luminanceSlider.MouseWheelBarPartitions = 8;
			luminanceSlider.BarHeight = 6;
			luminanceSlider.ValueChanged += OnLuminanceSliderChanged;
			saturationSlider.BackColor = Color.Transparent;
			saturationSlider.BarInnerColor = Color.FromArgb(209, 209, 209);
			saturationSlider.BarOuterColor = Color.FromArgb(209, 209, 209);
			saturationSlider.BarPenColor = Color.White;
			saturationSlider.ThumbImage = null;
			saturationSlider.ThumbSize = new Size(8, 8);
			saturationSlider.Style = TrackSlider.SliderStyle.Flat;
			saturationSlider.ElapsedInnerColor = Color.FromArgb(213, 92, 65);
			saturationSlider.ElapsedOuterColor = Color.FromArgb(213, 92, 65);
			saturationSlider.LargeChange = 5u;
			saturationSlider.Location = new Point(165, 315);
			saturationSlider.Name = StringTable.GetString2(395474);
			saturationSlider.RightToLeft = RightToLeft.No;
			saturationSlider.Size = new Size(146, 16);
			saturationSlider.SmallChange = 1u;
			saturationSlider.TabIndex = 86;
			saturationSlider.ThumbOuterColor = Color.DarkGray;
			saturationSlider.ThumbPenColor = Color.LightGray;
			saturationSlider.ThumbInnerColor = Color.White;
			saturationSlider.ThumbRoundRectSize = new Size(4, 4);
			saturationSlider.MouseWheelBarPartitions = 8;
			saturationSlider.BarHeight = 6;
			saturationSlider.ValueChanged += OnSaturationSliderChanged;
			hueInput.BoundControl = null;
			hueInput.SetTagValue(null);
			hueInput.LayoutType = NumericUpDown2.LayoutKind.Plain;
			hueInput.DecimalPlaces = 0;
			hueInput.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			hueInput.ShowUnit = false;
			hueInput.SetHideSelection(true);
			hueInput.ImeMode = ImeMode.Disable;
			hueInput.StepSize = 0.01f;
			hueInput.ValueType = NumericTextBox.InputType.Numeric;
			hueInput.Location = new Point(313, 288);
			hueInput.Margin = new Padding(1);
			hueInput.MaximumValue = 360.0;
			hueInput.SetMaxLength(32767);
			hueInput.MinimumValue = 0.0;
			hueInput.MinimumSize = new Size(2, 18);
			hueInput.MixedState = false;
			hueInput.SetMultiline(true);
			hueInput.Name = StringTable.GetString2(395492);
			hueInput.Size = new Size(80, 24);
			hueInput.UnitSuffix = "";
			hueInput.TabIndex = 87;
			hueInput.Text = StringTable.GetString2(57768);
			hueInput.SetTextAlign(HorizontalAlignment.Left);
			hueInput.TextColor = SystemColors.WindowText;
			hueInput.AddValueChangedHandler(OnHueInputChanged);
			hueSlider.BackColor = Color.Transparent;
			hueSlider.BarInnerColor = Color.FromArgb(209, 209, 209);
			hueSlider.BarOuterColor = Color.FromArgb(209, 209, 209);
			hueSlider.BarPenColor = Color.White;
			hueSlider.ThumbImage = null;
			hueSlider.ThumbSize = new Size(8, 8);
			hueSlider.Style = TrackSlider.SliderStyle.Flat;
			hueSlider.ElapsedInnerColor = Color.FromArgb(213, 92, 65);
			hueSlider.ElapsedOuterColor = Color.FromArgb(213, 92, 65);
			hueSlider.LargeChange = 5u;
			hueSlider.Location = new Point(165, 288);
			hueSlider.Maximum = 360;
			hueSlider.Name = StringTable.GetString2(395512);
			hueSlider.RightToLeft = RightToLeft.No;
			hueSlider.Size = new Size(146, 16);
			hueSlider.SmallChange = 1u;
			hueSlider.TabIndex = 86;
			hueSlider.ThumbOuterColor = Color.DarkGray;
			hueSlider.ThumbPenColor = Color.LightGray;
			hueSlider.ThumbInnerColor = Color.White;
			hueSlider.ThumbRoundRectSize = new Size(4, 4);
			hueSlider.MouseWheelBarPartitions = 8;
			hueSlider.BarHeight = 6;
			hueSlider.ValueChanged += OnHueSliderChanged;
			blueInput.BoundControl = null;
			blueInput.SetTagValue(null);
			blueInput.LayoutType = NumericUpDown2.LayoutKind.Plain;
			blueInput.DecimalPlaces = 0;
			blueInput.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			blueInput.ShowUnit = false;
			blueInput.SetHideSelection(true);
			blueInput.ImeMode = ImeMode.Disable;
			blueInput.StepSize = 0.01f;
			blueInput.ValueType = NumericTextBox.InputType.Numeric;
			blueInput.Location = new Point(313, 261);
			blueInput.Margin = new Padding(1);
			blueInput.MaximumValue = 255.0;
			blueInput.SetMaxLength(32767);
			blueInput.MinimumValue = 0.0;
			blueInput.MinimumSize = new Size(2, 18);
			blueInput.MixedState = false;
			blueInput.SetMultiline(true);
			blueInput.Name = StringTable.GetString2(395530);
			blueInput.Size = new Size(80, 24);
			blueInput.UnitSuffix = "";
			blueInput.TabIndex = 87;
			blueInput.Text = StringTable.GetString2(57768);
			blueInput.SetTextAlign(HorizontalAlignment.Left);
			blueInput.TextColor = SystemColors.WindowText;
			blueInput.AddValueChangedHandler(OnBlueInputChanged);
			blueSlider.BackColor = Color.Transparent;
			blueSlider.BarInnerColor = Color.FromArgb(209, 209, 209);
			blueSlider.BarOuterColor = Color.FromArgb(209, 209, 209);
			blueSlider.BarPenColor = Color.White;
			blueSlider.ThumbImage = null;
			blueSlider.ThumbSize = new Size(8, 8);
			blueSlider.Style = TrackSlider.SliderStyle.Flat;
			blueSlider.ElapsedInnerColor = Color.FromArgb(213, 92, 65);
			blueSlider.ElapsedOuterColor = Color.FromArgb(213, 92, 65);
			blueSlider.LargeChange = 5u;
			blueSlider.Location = new Point(165, 261);
			blueSlider.Maximum = 255;
			blueSlider.Name = StringTable.GetString2(395550);
			blueSlider.RightToLeft = RightToLeft.No;
			blueSlider.Size = new Size(146, 16);
			blueSlider.SmallChange = 1u;
			blueSlider.TabIndex = 86;
			blueSlider.ThumbOuterColor = Color.DarkGray;
			blueSlider.ThumbPenColor = Color.LightGray;
			blueSlider.ThumbInnerColor = Color.White;
			blueSlider.ThumbRoundRectSize = new Size(4, 4);
			blueSlider.MouseWheelBarPartitions = 8;
			blueSlider.BarHeight = 6;
			blueSlider.ValueChanged += OnBlueSliderChanged;
			greenInput.BoundControl = null;
			greenInput.SetTagValue(null);
			greenInput.LayoutType = NumericUpDown2.LayoutKind.Plain;
			greenInput.DecimalPlaces = 0;
			greenInput.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			greenInput.ShowUnit = false;
			greenInput.SetHideSelection(true);
			greenInput.ImeMode = ImeMode.Disable;
			greenInput.StepSize = 0.01f;
			greenInput.ValueType = NumericTextBox.InputType.Numeric;
			greenInput.Location = new Point(313, 234);
			greenInput.Margin = new Padding(1);
			greenInput.MaximumValue = 255.0;
			greenInput.SetMaxLength(32767);
			greenInput.MinimumValue = 0.0;
			greenInput.MinimumSize = new Size(2, 18);
			greenInput.MixedState = false;
			greenInput.SetMultiline(true);
			greenInput.Name = StringTable.GetString2(395568);
			greenInput.Size = new Size(80, 24);
			greenInput.UnitSuffix = "";
			greenInput.TabIndex = 87;
			greenInput.Text = StringTable.GetString2(57768);
			greenInput.SetTextAlign(HorizontalAlignment.Left);
			greenInput.TextColor = SystemColors.WindowText;
			greenInput.AddValueChangedHandler(OnGreenInputChanged);
			greenSlider.BackColor = Color.Transparent;
			greenSlider.BarInnerColor = Color.FromArgb(209, 209, 209);
			greenSlider.BarOuterColor = Color.FromArgb(209, 209, 209);
			greenSlider.BarPenColor = Color.White;
			greenSlider.ThumbImage = null;
			greenSlider.ThumbSize = new Size(8, 8);
			greenSlider.Style = TrackSlider.SliderStyle.Flat;
			greenSlider.ElapsedInnerColor = Color.FromArgb(213, 92, 65);
			greenSlider.ElapsedOuterColor = Color.FromArgb(213, 92, 65);
			greenSlider.LargeChange = 5u;
			greenSlider.Location = new Point(165, 234);
			greenSlider.Maximum = 255;
			greenSlider.Name = StringTable.GetString2(395588);
			greenSlider.RightToLeft = RightToLeft.No;
			greenSlider.Size = new Size(146, 16);
			greenSlider.SmallChange = 1u;
			greenSlider.TabIndex = 86;
			greenSlider.ThumbOuterColor = Color.DarkGray;
			greenSlider.ThumbPenColor = Color.LightGray;
			greenSlider.ThumbInnerColor = Color.White;
			greenSlider.ThumbRoundRectSize = new Size(4, 4);
			greenSlider.MouseWheelBarPartitions = 8;
			greenSlider.BarHeight = 6;
			greenSlider.ValueChanged += OnGreenSliderChanged;
			redInput.BoundControl = null;
			redInput.SetTagValue(null);
			redInput.LayoutType = NumericUpDown2.LayoutKind.Plain;
			redInput.DecimalPlaces = 0;
			redInput.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			redInput.ShowUnit = false;
			redInput.SetHideSelection(true);
			redInput.ImeMode = ImeMode.Disable;
			redInput.StepSize = 0.01f;
			redInput.ValueType = NumericTextBox.InputType.Numeric;
			redInput.Location = new Point(313, 207);
			redInput.Margin = new Padding(1);
			redInput.MaximumValue = 255.0;
			redInput.SetMaxLength(32767);
			redInput.MinimumValue = 0.0;
			redInput.MinimumSize = new Size(2, 18);
			redInput.MixedState = false;
			redInput.SetMultiline(true);
			redInput.Name = StringTable.GetString2(395606);
			redInput.Size = new Size(80, 24);
			redInput.UnitSuffix = "";
			redInput.TabIndex = 87;
			redInput.Text = StringTable.GetString2(57768);
			redInput.SetTextAlign(HorizontalAlignment.Left);
			redInput.TextColor = SystemColors.WindowText;
			redInput.AddValueChangedHandler(OnRedInputChanged);
			redSlider.BackColor = Color.Transparent;
			redSlider.BarInnerColor = Color.FromArgb(209, 209, 209);
			redSlider.BarOuterColor = Color.FromArgb(209, 209, 209);
			redSlider.BarPenColor = Color.White;
			redSlider.ThumbImage = null;
			redSlider.ThumbSize = new Size(8, 8);
			redSlider.Style = TrackSlider.SliderStyle.Flat;
			redSlider.ElapsedInnerColor = Color.FromArgb(213, 92, 65);
			redSlider.ElapsedOuterColor = Color.FromArgb(213, 92, 65);
			redSlider.LargeChange = 5u;
			redSlider.Location = new Point(165, 207);
			redSlider.Maximum = 255;
			redSlider.Name = StringTable.GetString2(395626);
			redSlider.RightToLeft = RightToLeft.No;
			redSlider.Size = new Size(146, 16);
			redSlider.SmallChange = 1u;
			redSlider.TabIndex = 86;
			redSlider.ThumbOuterColor = Color.DarkGray;
			redSlider.ThumbPenColor = Color.LightGray;
			redSlider.ThumbInnerColor = Color.White;
			redSlider.ThumbRoundRectSize = new Size(4, 4);
			redSlider.MouseWheelBarPartitions = 8;
			redSlider.BarHeight = 6;
			redSlider.ValueChanged += OnRedSliderChanged;
			colorWheel.BackColor = Color.Transparent;
			colorWheel.Location = new Point(15, 212);
			colorWheel.Name = StringTable.GetString2(341202);
			colorWheel.Size = new Size(124, 116);
			colorWheel.TabIndex = 37;
			colorWheel.AddColorChangedHandler(OnColorWheelChanged);
			wheelColorPicker.BackColor = Color.Transparent;
			wheelColorPicker.BorderColor = Color.FromArgb(216, 216, 216);
			wheelColorPicker.ShowBorder = true;
			wheelColorPicker.HoverBackColor = Color.FromArgb(242, 242, 242);
			wheelColorPicker.SwatchWidth = 60;
			wheelColorPicker.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			wheelColorPicker.ForeColor = Color.Gray;
			wheelColorPicker.Location = new Point(15, 338);
			wheelColorPicker.Margin = new Padding(0);
			wheelColorPicker.Name = StringTable.GetString2(395644);
			wheelColorPicker.ShowColorText = true;
			wheelColorPicker.ShowDropDownArrow = true;
			wheelColorPicker.Size = new Size(123, 22);
			wheelColorPicker.TabIndex = 37;
			wheelColorPicker.Value = Color.Red;
			wheelColorPicker.AddColorChangedHandler(OnWheelPickerColorChanged);
			targetColorPicker.BackColor = Color.Transparent;
			targetColorPicker.BorderColor = Color.FromArgb(216, 216, 216);
			targetColorPicker.ShowBorder = true;
			targetColorPicker.HoverBackColor = Color.FromArgb(242, 242, 242);
			targetColorPicker.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			targetColorPicker.ForeColor = Color.FromArgb(66, 66, 66);
			targetColorPicker.Location = new Point(65, 170);
			targetColorPicker.Margin = new Padding(0);
			targetColorPicker.Name = StringTable.GetString2(395664);
			targetColorPicker.ShowColorText = true;
			targetColorPicker.ShowDropDownArrow = true;
			targetColorPicker.Size = new Size(123, 22);
			targetColorPicker.TabIndex = 37;
			targetColorPicker.Value = Color.FromArgb(255, 91, 74);
			targetColorPicker.AddColorChangedHandler(OnTargetColorChanged);
			sourceColorPicker.BackColor = Color.Transparent;
			sourceColorPicker.BorderColor = Color.FromArgb(216, 216, 216);
			sourceColorPicker.ShowBorder = true;
			sourceColorPicker.HoverBackColor = Color.FromArgb(242, 242, 242);
			sourceColorPicker.Enabled = false;
			sourceColorPicker.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			sourceColorPicker.ForeColor = Color.FromArgb(66, 66, 66);
			sourceColorPicker.Location = new Point(217, 139);
			sourceColorPicker.Margin = new Padding(0);
			sourceColorPicker.Name = StringTable.GetString2(395718);
			sourceColorPicker.ShowColorText = true;
			sourceColorPicker.ShowDropDownArrow = true;
			sourceColorPicker.Size = new Size(128, 22);
			sourceColorPicker.TabIndex = 37;
			sourceColorPicker.Value = Color.Red;
			sourceColorPicker.AddColorChangedHandler(OnSourceColorChanged);
			blueLabel.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			blueLabel.ForeColor = Color.FromArgb(66, 66, 66);
			blueLabel.Location = new Point(151, 260);
			blueLabel.Name = StringTable.GetString2(144270);
			blueLabel.Size = new Size(16, 17);
			blueLabel.TabIndex = 36;
			blueLabel.Text = StringTable.GetString2(115494);
			saturationLabel.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			saturationLabel.ForeColor = Color.FromArgb(66, 66, 66);
			saturationLabel.Location = new Point(151, 314);
			saturationLabel.Name = StringTable.GetString2(144130);
			saturationLabel.Size = new Size(15, 17);
			saturationLabel.TabIndex = 36;
			saturationLabel.Text = StringTable.GetString2(115554);
			luminanceLabel.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			luminanceLabel.ForeColor = Color.FromArgb(66, 66, 66);
			luminanceLabel.Location = new Point(151, 342);
			luminanceLabel.Name = StringTable.GetString2(144020);
			luminanceLabel.Size = new Size(14, 17);
			luminanceLabel.TabIndex = 36;
			luminanceLabel.Text = StringTable.GetString2(69144);
			hueLabel.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			hueLabel.ForeColor = Color.FromArgb(66, 66, 66);
			hueLabel.Location = new Point(151, 288);
			hueLabel.Name = StringTable.GetString2(144556);
			hueLabel.Size = new Size(17, 17);
			hueLabel.TabIndex = 36;
			hueLabel.Text = StringTable.GetString2(60396);
			greenLabel.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			greenLabel.ForeColor = Color.FromArgb(66, 66, 66);
			greenLabel.Location = new Point(151, 233);
			greenLabel.Name = StringTable.GetString2(145094);
			greenLabel.Size = new Size(17, 17);
			greenLabel.TabIndex = 36;
			greenLabel.Text = StringTable.GetString2(115512);
			redLabel.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			redLabel.ForeColor = Color.FromArgb(66, 66, 66);
			redLabel.Location = new Point(151, 207);
			redLabel.Name = StringTable.GetString2(143750);
			redLabel.Size = new Size(16, 17);
			redLabel.TabIndex = 36;
			redLabel.Text = StringTable.GetString2(115482);
			targetColorLabel.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			targetColorLabel.ForeColor = Color.FromArgb(66, 66, 66);
			targetColorLabel.Location = new Point(13, 172);
			targetColorLabel.Name = StringTable.GetString2(142652);
			targetColorLabel.Size = new Size(47, 17);
			targetColorLabel.TabIndex = 36;
			targetColorLabel.Text = StringTable.GetString2(354614);
			chartCheckBox.AutoSize = true;
			chartCheckBox.BackColor = Color.Transparent;
			chartCheckBox.BindData = null;
			chartCheckBox.BRectangle = true;
			chartCheckBox.Checked = true;
			chartCheckBox.CheckState = CheckState.Checked;
			chartCheckBox.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			chartCheckBox.ForeColor = Color.FromArgb(66, 66, 66);
			chartCheckBox.Location = new Point(128, 55);
			chartCheckBox.Name = StringTable.GetString2(395764);
			chartCheckBox.Size = new Size(51, 21);
			chartCheckBox.TabIndex = 0;
			chartCheckBox.Text = StringTable.GetString2(131548);
			chartCheckBox.UseVisualStyleBackColor = false;
			backgroundCheckBox.AutoSize = true;
			backgroundCheckBox.BackColor = Color.Transparent;
			backgroundCheckBox.BindData = null;
			backgroundCheckBox.BRectangle = true;
			backgroundCheckBox.Checked = true;
			backgroundCheckBox.CheckState = CheckState.Checked;
			backgroundCheckBox.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			backgroundCheckBox.ForeColor = Color.FromArgb(66, 66, 66);
			backgroundCheckBox.Location = new Point(269, 81);
			backgroundCheckBox.Name = StringTable.GetString2(395782);
			backgroundCheckBox.Size = new Size(99, 21);
			backgroundCheckBox.TabIndex = 0;
			backgroundCheckBox.Text = StringTable.GetString2(239948);
			backgroundCheckBox.UseVisualStyleBackColor = false;
			textCheckBox.AutoSize = true;
			textCheckBox.BackColor = Color.Transparent;
			textCheckBox.BindData = null;
			textCheckBox.BRectangle = true;
			textCheckBox.Checked = true;
			textCheckBox.CheckState = CheckState.Checked;
			textCheckBox.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			textCheckBox.ForeColor = Color.FromArgb(66, 66, 66);
			textCheckBox.Location = new Point(198, 81);
			textCheckBox.Name = StringTable.GetString2(365916);
			textCheckBox.Size = new Size(63, 21);
			textCheckBox.TabIndex = 0;
			textCheckBox.Text = StringTable.GetString2(255550);
			textCheckBox.UseVisualStyleBackColor = false;
			lineCheckBox.AutoSize = true;
			lineCheckBox.BackColor = Color.Transparent;
			lineCheckBox.BindData = null;
			lineCheckBox.BRectangle = true;
			lineCheckBox.Checked = true;
			lineCheckBox.CheckState = CheckState.Checked;
			lineCheckBox.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			lineCheckBox.ForeColor = Color.FromArgb(66, 66, 66);
			lineCheckBox.Location = new Point(127, 81);
			lineCheckBox.Name = StringTable.GetString2(365884);
			lineCheckBox.Size = new Size(63, 21);
			lineCheckBox.TabIndex = 0;
			lineCheckBox.Text = StringTable.GetString2(255586);
			lineCheckBox.UseVisualStyleBackColor = false;
			tableCheckBox.AutoSize = true;
			tableCheckBox.BackColor = Color.Transparent;
			tableCheckBox.BindData = null;
			tableCheckBox.BRectangle = true;
			tableCheckBox.Checked = true;
			tableCheckBox.CheckState = CheckState.Checked;
			tableCheckBox.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			tableCheckBox.ForeColor = Color.FromArgb(66, 66, 66);
			tableCheckBox.Location = new Point(57, 55);
			tableCheckBox.Name = StringTable.GetString2(395808);
			tableCheckBox.Size = new Size(51, 21);
			tableCheckBox.TabIndex = 0;
			tableCheckBox.Text = StringTable.GetString2(131570);
			tableCheckBox.UseVisualStyleBackColor = false;
			fillCheckBox.AutoSize = true;
			fillCheckBox.BackColor = Color.Transparent;
			fillCheckBox.BindData = null;
			fillCheckBox.BRectangle = true;
			fillCheckBox.Checked = true;
			fillCheckBox.CheckState = CheckState.Checked;
			fillCheckBox.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			fillCheckBox.ForeColor = Color.FromArgb(66, 66, 66);
			fillCheckBox.Location = new Point(56, 81);
			fillCheckBox.Name = StringTable.GetString2(365868);
			fillCheckBox.Size = new Size(63, 21);
			fillCheckBox.TabIndex = 0;
			fillCheckBox.Text = StringTable.GetString2(255514);
			fillCheckBox.UseVisualStyleBackColor = false;
			shapeCheckBox.AutoSize = true;
			shapeCheckBox.BackColor = Color.Transparent;
			shapeCheckBox.BindData = null;
			shapeCheckBox.BRectangle = true;
			shapeCheckBox.Checked = true;
			shapeCheckBox.CheckState = CheckState.Checked;
			shapeCheckBox.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			shapeCheckBox.ForeColor = Color.FromArgb(66, 66, 66);
			shapeCheckBox.Location = new Point(199, 55);
			shapeCheckBox.Name = StringTable.GetString2(395826);
			shapeCheckBox.Size = new Size(155, 21);
			shapeCheckBox.TabIndex = 0;
			shapeCheckBox.Text = StringTable.GetString2(395844);
			shapeCheckBox.UseVisualStyleBackColor = false;
			propertyLabel.BackColor = Color.Transparent;
			propertyLabel.FlatStyle = FlatStyle.Flat;
			propertyLabel.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			propertyLabel.ForeColor = Color.FromArgb(66, 66, 66);
			propertyLabel.Location = new Point(13, 83);
			propertyLabel.Margin = new Padding(0);
			propertyLabel.Name = StringTable.GetString2(145290);
			propertyLabel.Size = new Size(35, 17);
			propertyLabel.TabIndex = 32;
			propertyLabel.Text = StringTable.GetString2(395872);
			objectLabel.BackColor = Color.Transparent;
			objectLabel.FlatStyle = FlatStyle.Flat;
			objectLabel.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			objectLabel.ForeColor = Color.FromArgb(66, 66, 66);
			objectLabel.Location = new Point(13, 57);
			objectLabel.Margin = new Padding(0);
			objectLabel.Name = StringTable.GetString2(145188);
			objectLabel.Size = new Size(35, 17);
			objectLabel.TabIndex = 32;
			objectLabel.Text = StringTable.GetString2(395882);
			specificColorRadioButton.AutoSize = true;
			specificColorRadioButton.BackColor = Color.Transparent;
			specificColorRadioButton.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			specificColorRadioButton.ForeColor = Color.FromArgb(66, 66, 66);
			specificColorRadioButton.Location = new Point(143, 142);
			specificColorRadioButton.Name = StringTable.GetString2(395892);
			specificColorRadioButton.Size = new Size(74, 21);
			specificColorRadioButton.TabIndex = 0;
			specificColorRadioButton.Text = StringTable.GetString2(361038);
			specificColorRadioButton.UseVisualStyleBackColor = false;
			specificColorRadioButton.CheckedChanged += OnMatchModeChanged;
			rangeSectionLabel.BackColor = Color.Transparent;
			rangeSectionLabel.FlatStyle = FlatStyle.Flat;
			rangeSectionLabel.Font = new Font(StringTable.GetString2(56636), 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			rangeSectionLabel.ForeColor = Color.FromArgb(18, 18, 18);
			rangeSectionLabel.Location = new Point(2, 4);
			rangeSectionLabel.Margin = new Padding(0);
			rangeSectionLabel.Name = StringTable.GetString2(132726);
			rangeSectionLabel.Size = new Size(113, 20);
			rangeSectionLabel.TabIndex = 32;
			rangeSectionLabel.Text = StringTable.GetString2(395930);
			colorSectionLabel.BackColor = Color.Transparent;
			colorSectionLabel.FlatStyle = FlatStyle.Flat;
			colorSectionLabel.Font = new Font(StringTable.GetString2(56636), 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			colorSectionLabel.ForeColor = Color.FromArgb(18, 18, 18);
			colorSectionLabel.Location = new Point(2, 117);
			colorSectionLabel.Margin = new Padding(0);
			colorSectionLabel.Name = StringTable.GetString2(142686);
			colorSectionLabel.Size = new Size(65, 20);
			colorSectionLabel.TabIndex = 34;
			colorSectionLabel.Text = StringTable.GetString2(395958);
			dividerPictureBox.BackgroundImage = (Image)App.Images.ImageResources2.GetDividerLine();
			dividerPictureBox.Location = new Point(105, 16);
			dividerPictureBox.Name = StringTable.GetString2(169204);
			dividerPictureBox.Size = new Size(280, 1);
			dividerPictureBox.TabIndex = 35;
			dividerPictureBox.TabStop = false;
			applyButton.AutoSize = false;
			applyButton.BorderColor = Color.FromArgb(235, 94, 71);
			applyButton.HoverBorderColor = Color.FromArgb(255, 99, 71);
			applyButton.PressedBorderColor = Color.FromArgb(230, 70, 41);
			applyButton.BorderWidth = 1;
			applyButton.FillColor = Color.FromArgb(235, 94, 71);
			applyButton.ButtonFont = new Font(StringTable.GetString2(255898), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			applyButton.DialogResult = DialogResult.None;
			applyButton.DisabledColor = Color.FromArgb(204, 204, 204);
			applyButton.Font = new Font(StringTable.GetString2(255898), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			applyButton.ForeColor = Color.White;
			applyButton.HoverColor = Color.FromArgb(255, 99, 71);
			applyButton.Location = new Point(342, 440);
			applyButton.Name = StringTable.GetString2(142986);
			applyButton.PressedColor = Color.FromArgb(230, 70, 41);
			applyButton.Radius = 2;
			applyButton.ShowBorder = false;
			applyButton.Size = new Size(80, 30);
			applyButton.TabIndex = 36;
			applyButton.TabStop = false;
			applyButton.Text = StringTable.GetString2(183460);
			applyButton.TextColor = Color.White;
			applyButton.DisabledTextColor = Color.Gray;
			applyButton.HoverTextColor = Color.White;
			applyButton.Click += OnApplyClick;
			AutoScaleDimensions = new SizeF(6f, 12f);
			AutoScaleMode = AutoScaleMode.Font;
			BackgroundImage = (Image)componentResourceManager.GetObject(StringTable.GetString2(182708));
			ClientSize = new Size(439, 489);
			Controls.Add(applyButton);
			Controls.Add(designPanel);
			Location = new Point(0, 0);
			Name = StringTable.GetString2(395970);
			Text = StringTable.GetString2(331180);
			Controls.SetChildIndex(designPanel, 0);
			Controls.SetChildIndex(applyButton, 0);
			designPanel.ResumeLayout(false);
			designPanel.PerformLayout();
			scopePanel.ResumeLayout(false);
			scopePanel.PerformLayout();
			((ISupportInitialize)dividerPictureBox).EndInit();
			((ISupportInitialize)applyButton).EndInit();
			ResumeLayout(false);
		}
	}
}
