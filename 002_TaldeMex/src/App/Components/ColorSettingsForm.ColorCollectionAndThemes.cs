/*
 * Finds colors in PowerPoint slides that lie near a given palette, rebinds those shape, text and
 * background colors to theme color slots, and writes the form's swatch colors back into slide
 * themes. Slides go through CollectSlideBackgroundColors, which calls CollectShapeColors on each
 * shape; that method recurses into groups, table cells and chart parts. Each color is tested with
 * IsColorNear against the `colors` list, and a match is rewritten through ToThemeColorIndex. The
 * shared ColorShapes map keeps the first shape for each theme color, with null standing for a
 * slide background. RenderPreview draws the swatches into a bitmap, with dark or light mode chosen
 * by the click handlers.
 */
using App.Animation.Shared;
using App.Common;
using ColorPickerHost;
using Conversion;
using ShapeNameTranslation;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointTools2;
using Resources3;
using ShapeArrangement;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace App.Components
{
	internal partial class ColorSettingsForm : TitleBarForm
	{
		/// <summary>
		/// Handles one shape. Group members are visited with isInner false, so nested groups are
		/// walked too. Table cells and chart parts are visited with isInner true, so they are never
		/// expanded again. Fill, line and text colors are then matched and rebound in that order.
		/// Indexes 4 to 9 of `colors` are read directly, so the list must hold at least ten
		/// entries, or the exception escapes before any try block.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CollectShapeColors(List<int> colors, Microsoft.Office.Interop.PowerPoint.Shape shape, int errorValue, bool isInner = false)
		{
			// The shape is tagged before any recursion, so every group member, table cell and
			// chart part visited below is tagged as well.
			ShapeArranger.TagShapeName(shape, -1, StringTable.GetString2(60354));
			if (!isInner)
			{
				MsoShapeType type = shape.Type;
				switch (type)
				{
					case MsoShapeType.msoGroup:
						{
							foreach (Microsoft.Office.Interop.PowerPoint.Shape groupItem in shape.GroupItems)
							{
								CollectShapeColors(colors, groupItem, errorValue, false);
							}
							break;
						}
					case MsoShapeType.msoTable:
						{
							int columns = shape.Table.Columns.Count;
							// Table rows and columns are 1-based. Cell(j, i) takes the row first,
							// so j walks rows inside each column i.
							for (int i = 1; i <= columns; i++)
							{
								int rows = shape.Table.Rows.Count;
								for (int j = 1; j <= rows; j++)
								{
									CollectShapeColors(colors, shape.Table.Cell(j, i).Shape, errorValue, true);
								}
							}
							break;
						}
					case MsoShapeType.msoChart:
						{
							foreach (Microsoft.Office.Interop.PowerPoint.Shape chartShape in shape.Chart.Shapes)
							{
								CollectShapeColors(colors, chartShape, errorValue, true);
							}
							break;
						}
					default:
						{
							break;
						}
				}
			}
			// The four placeholders shift colors[4..9] to indexes 4 to 9 here too. An index found
			// in this list therefore means the same slot as the same index in `colors`, and
			// ToThemeColorIndex maps both the same way.
			List<int> accentColors = new List<int>()
			{
				-99999,
				-99999,
				-99999,
				-99999
			};
			accentColors.Add(colors[4]);
			accentColors.Add(colors[5]);
			accentColors.Add(colors[6]);
			accentColors.Add(colors[7]);
			accentColors.Add(colors[8]);
			accentColors.Add(colors[9]);
			// Fill and line colors search the accent list first, so a color close to both an early
			// entry and an accent is bound to the accent slot. Only when nothing matches there is
			// the full `colors` list searched.
			try
			{
				if (shape.Fill.Visible == MsoTriState.msoTrue)
				{
					if (shape.Fill.Type != MsoFillType.msoFillSolid)
					{
						// Gradient fills are handled only when appVersion is 2 or more. Other fill
						// types, such as pictures or patterns, are left untouched.
						if (shape.Fill.Type == MsoFillType.msoFillGradient && (int)AnimationStore.CurrentAnimation.appVersion >= 2)
						{
							foreach (GradientStop stop in shape.Fill.GradientStops)
							{
								// Each stop has its own try, so one failing stop does not stop the
								// rest of the gradient from being processed.
								try
								{
									int stopIndex = accentColors.FindIndex((int candidate) => this.IsColorNear(stop.Color.RGB, candidate, errorValue));
									if (stopIndex == -1)
									{
										stopIndex = colors.FindIndex((int candidate) => this.IsColorNear(stop.Color.RGB, candidate, errorValue));
										if (stopIndex != -1)
										{
											stop.Color.ObjectThemeColor = this.ToThemeColorIndex(stopIndex, true);
											// Only the first shape seen for a theme color is
											// recorded. Later shapes with the same slot are
											// recolored but not listed.
											if (!this.ColorShapes.ContainsKey(stop.Color.ObjectThemeColor))
											{
												this.ColorShapes.Add(stop.Color.ObjectThemeColor, shape);
											}
										}
									}
									else
									{
										stop.Color.ObjectThemeColor = this.ToThemeColorIndex(stopIndex, true);
										if (!this.ColorShapes.ContainsKey(stop.Color.ObjectThemeColor))
										{
											this.ColorShapes.Add(stop.Color.ObjectThemeColor, shape);
										}
									}
								}
								catch
								{
								}
							}
						}
					}
					else
					{
						int fillIndex = accentColors.FindIndex((int candidate) => this.IsColorNear(shape.Fill.ForeColor.RGB, candidate, errorValue));
						if (fillIndex == -1)
						{
							fillIndex = colors.FindIndex((int candidate) => this.IsColorNear(shape.Fill.ForeColor.RGB, candidate, errorValue));
							if (fillIndex != -1)
							{
								shape.Fill.ForeColor.ObjectThemeColor = this.ToThemeColorIndex(fillIndex, true);
								if (!this.ColorShapes.ContainsKey(shape.Fill.ForeColor.ObjectThemeColor))
								{
									this.ColorShapes.Add(shape.Fill.ForeColor.ObjectThemeColor, shape);
								}
							}
						}
						else
						{
							shape.Fill.ForeColor.ObjectThemeColor = this.ToThemeColorIndex(fillIndex, true);
							if (!this.ColorShapes.ContainsKey(shape.Fill.ForeColor.ObjectThemeColor))
							{
								this.ColorShapes.Add(shape.Fill.ForeColor.ObjectThemeColor, shape);
							}
						}
					}
				}
			}
			catch
			{
			}
			// The line is handled in a separate try, so a failure while reading or writing the
			// fill still lets the outline be processed.
			try
			{
				if (shape.Line.Visible == MsoTriState.msoTrue)
				{
					int lineIndex = accentColors.FindIndex((int candidate) => this.IsColorNear(shape.Line.ForeColor.RGB, candidate, errorValue));
					if (lineIndex == -1)
					{
						lineIndex = colors.FindIndex((int candidate) => this.IsColorNear(shape.Line.ForeColor.RGB, candidate, errorValue));
						if (lineIndex != -1)
						{
							shape.Line.ForeColor.ObjectThemeColor = this.ToThemeColorIndex(lineIndex, true);
							if (!this.ColorShapes.ContainsKey(shape.Line.ForeColor.ObjectThemeColor))
							{
								this.ColorShapes.Add(shape.Line.ForeColor.ObjectThemeColor, shape);
							}
						}
					}
					else
					{
						shape.Line.ForeColor.ObjectThemeColor = this.ToThemeColorIndex(lineIndex, true);
						if (!this.ColorShapes.ContainsKey(shape.Line.ForeColor.ObjectThemeColor))
						{
							this.ColorShapes.Add(shape.Line.ForeColor.ObjectThemeColor, shape);
						}
					}
				}
			}
			catch
			{
			}
			try
			{
				// Text runs search only the full `colors` list, with no accent preference. A
				// single try covers all runs, so an exception in one run skips the rest of that
				// shape's text.
				foreach (Microsoft.Office.Core.TextRange2 range in ShapeArranger.GetInstance().GetRunsOfShape(shape))
				{
					if (range.Font.Fill.Visible == MsoTriState.msoTrue)
					{
						if (range.Font.Fill.Type != MsoFillType.msoFillSolid)
						{
							if (range.Font.Fill.Type == MsoFillType.msoFillGradient)
							{
								foreach (GradientStop fontStop in range.Font.Fill.GradientStops)
								{
									try
									{
										int fontStopIndex = colors.FindIndex((int candidate) => this.IsColorNear(fontStop.Color.RGB, candidate, errorValue));
										if (fontStopIndex != -1)
										{
											fontStop.Color.ObjectThemeColor = this.ToThemeColorIndex(fontStopIndex, true);
											if (!this.ColorShapes.ContainsKey(fontStop.Color.ObjectThemeColor))
											{
												this.ColorShapes.Add(fontStop.Color.ObjectThemeColor, shape);
											}
										}
									}
									catch
									{
									}
								}
							}
						}
						else
						{
							int fontIndex = colors.FindIndex((int candidate) => this.IsColorNear(range.Font.Fill.ForeColor.RGB, candidate, errorValue));
							if (fontIndex != -1)
							{
								range.Font.Fill.ForeColor.ObjectThemeColor = this.ToThemeColorIndex(fontIndex, true);
								if (!this.ColorShapes.ContainsKey(range.Font.Fill.ForeColor.ObjectThemeColor))
								{
									this.ColorShapes.Add(range.Font.Fill.ForeColor.ObjectThemeColor, shape);
								}
							}
						}
					}
					// The text outline is checked for every run, whether or not its fill matched.
					if (range.Font.Line.Visible != MsoTriState.msoTrue)
					{
						continue;
					}
					int fontLineIndex = colors.FindIndex((int candidate) => this.IsColorNear(range.Font.Line.ForeColor.RGB, candidate, errorValue));
					if (fontLineIndex != -1)
					{
						range.Font.Line.ForeColor.ObjectThemeColor = this.ToThemeColorIndex(fontLineIndex, true);
						if (!this.ColorShapes.ContainsKey(range.Font.Line.ForeColor.ObjectThemeColor))
						{
							this.ColorShapes.Add(range.Font.Line.ForeColor.ObjectThemeColor, shape);
						}
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Treats colors as near when each of the three channels differs by at most `tolerance`,
		/// inclusive. Example: with a reference red of 100 and tolerance 8, a tested red of 92 or
		/// 108 passes and 109 fails. Both values are decoded by the same FromBgrHex call, so the
		/// byte order does not affect the result.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsColorNear(int color, int reference, int tolerance)
		{
			Color referenceColor = ColorMatcher.FromBgrHex(reference);
			Color testedColor = ColorMatcher.FromBgrHex(color);
			bool isOutside = referenceColor.G + tolerance < testedColor.G || referenceColor.G - tolerance > testedColor.G || referenceColor.B + tolerance < testedColor.B || referenceColor.B - tolerance > testedColor.B || referenceColor.R + tolerance < testedColor.R || referenceColor.R - tolerance > testedColor.R;
			return !isOutside;
		}

		/// <summary>
		/// Does nothing unless slides are selected. It walks only the selected slides, unlike
		/// CopyColorMapToClipboard, which walks all slides. ColorShapes is not cleared here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CollectSlideColors(List<int> colors, int errorValue)
		{
			if (PowerPointHelpers.HasSelectedSlides(null))
			{
				SlideRange slideRange = PowerPointHelpers.GetSelectedSlides();
				foreach (Slide slide in slideRange)
				{
					this.CollectSlideBackgroundColors(slide, colors, errorValue);
				}
			}
		}

		/// <summary>
		/// Clears ColorShapes, then matches and rebinds colors on every slide of the active
		/// presentation. Slides are recolored as well as reported. It then writes one line per
		/// recorded theme color: the slot's number, its enum name, and either " - NULL" for a
		/// background or the owning slide number and the shape's text.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CopyColorMapToClipboard(List<int> colors, int errorValue)
		{
			Microsoft.Office.Interop.PowerPoint.Presentation presentation = PowerPointHelpers.GetActivePresentation();
			if (presentation != null)
			{
				Slides slides = presentation.Slides;
				this.ColorShapes.Clear();
				foreach (Slide slide in slides)
				{
					this.CollectSlideBackgroundColors(slide, colors, errorValue);
				}
				string text = "";
				foreach (KeyValuePair<MsoThemeColorIndex, Microsoft.Office.Interop.PowerPoint.Shape> entry in this.ColorShapes)
				{
					if (entry.Value == null)
					{
						text = string.Concat(text, ((int)entry.Key).ToString(), "\t", entry.Key.ToString(), " - NULL\n");
					}
					else
					{
						Microsoft.Office.Interop.PowerPoint.Slide owningSlide = PowerPointHelpers.GetOwningSlide(entry.Value);
						text = string.Concat(text, ((int)entry.Key).ToString(), "\t", entry.Key.ToString(), " - Slide ", owningSlide.SlideNumber.ToString(), "\tShape name is: ", Translator.GetInstance().GetShapeText(entry.Value), "\n");
					}
				}
				// The clipboard is left unchanged when no theme color was recorded.
				if (text.Length > 0)
				{
					Clipboard.SetText(text);
				}
			}
		}

		/// <summary>
		/// Shapes are processed before the background. Background colors go through the
		/// PowerPointHelpers resolve methods rather than raw .RGB, and are not wrapped in an outer
		/// try.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CollectSlideBackgroundColors(Slide slide, List<int> colors, int errorValue)
		{
			Microsoft.Office.Interop.PowerPoint.Shapes shapes = slide.Shapes;
			foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes)
			{
				CollectShapeColors(colors, shape, errorValue, false);
			}

			if (slide.Background.Fill.Visible == MsoTriState.msoTrue)
			{
				if (slide.Background.Fill.Type != MsoFillType.msoFillSolid)
				{
					if (slide.Background.Fill.Type == MsoFillType.msoFillGradient && (int)AnimationStore.CurrentAnimation.appVersion >= 2)
					{
						foreach (GradientStop gradientStop in slide.Background.Fill.GradientStops)
						{
							try
							{
								int stopRgb = PowerPointHelpers.ResolveCoreColorRgb(gradientStop.Color);
								int stopIndex = colors.FindIndex((int candidate) => this.IsColorNear(stopRgb, candidate, errorValue));
								if (stopIndex != -1)
								{
									// Turning off FollowMasterBackground before the assignment
									// makes the new theme color apply to this slide's own
									// background rather than the master's.
									slide.FollowMasterBackground = MsoTriState.msoFalse;
									gradientStop.Color.ObjectThemeColor = this.ToThemeColorIndex(stopIndex, true);
									if (!this.ColorShapes.ContainsKey(gradientStop.Color.ObjectThemeColor))
									{
										// A null value marks the entry as a slide background.
										// CopyColorMapToClipboard prints such entries as NULL.
										this.ColorShapes.Add(gradientStop.Color.ObjectThemeColor, null);
									}
								}
							}
							catch
							{
							}
						}
					}
				}
				else
				{
					int backgroundRgb = PowerPointHelpers.ResolveColorRgb(slide.Background.Fill.ForeColor);
					int backgroundIndex = colors.FindIndex((int candidate) => this.IsColorNear(backgroundRgb, candidate, errorValue));
					if (backgroundIndex != -1)
					{
						slide.FollowMasterBackground = MsoTriState.msoFalse;
						slide.Background.Fill.ForeColor.ObjectThemeColor = this.ToThemeColorIndex(backgroundIndex, true);
						if (!this.ColorShapes.ContainsKey(slide.Background.Fill.ForeColor.ObjectThemeColor))
						{
							this.ColorShapes.Add(slide.Background.Fill.ForeColor.ObjectThemeColor, null);
							// Leaving here skips nothing, since this is the last step of the
							// method.
							return;
						}
					}
				}
			}
		}

		/// <summary>
		/// Index 1 is the first selected slide, because PowerPoint collections are 1-based. The
		/// form's current swatch values are written into that slide's theme.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoadFirstSlideTheme()
		{
			if (PowerPointHelpers.HasSelectedSlides(null))
			{
				this.ApplySlideTheme(PowerPointHelpers.GetSelectedSlides()[1]);
			}
		}

		/// <summary>
		/// Slides whose ThemeColorScheme is null are skipped without error.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplySlideTheme(Slide slide)
		{
			ThemeColorScheme themeColorScheme = slide.ThemeColorScheme;
			if (themeColorScheme == null)
			{
				return;
			}
			this.ApplyThemeColors(themeColorScheme);
		}

		/// <summary>
		/// Copies twelve swatches into the matching scheme slots. ToBgrHex converts each
		/// System.Drawing color to the integer form PowerPoint's RGB property expects.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyThemeColors(ThemeColorScheme scheme)
		{
			scheme.Colors(MsoThemeColorSchemeIndex.msoThemeDark1).RGB = ColorMatcher.ToBgrHex(this.dark1Swatch.Value);
			scheme.Colors(MsoThemeColorSchemeIndex.msoThemeLight1).RGB = ColorMatcher.ToBgrHex(this.light1Swatch.Value);
			scheme.Colors(MsoThemeColorSchemeIndex.msoThemeDark2).RGB = ColorMatcher.ToBgrHex(this.dark2Swatch.Value);
			scheme.Colors(MsoThemeColorSchemeIndex.msoThemeLight2).RGB = ColorMatcher.ToBgrHex(this.light2Swatch.Value);
			scheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent1).RGB = ColorMatcher.ToBgrHex(this.accent1Swatch.Value);
			scheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent2).RGB = ColorMatcher.ToBgrHex(this.accent2Swatch.Value);
			scheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent3).RGB = ColorMatcher.ToBgrHex(this.accent3Swatch.Value);
			scheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent4).RGB = ColorMatcher.ToBgrHex(this.accent4Swatch.Value);
			scheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent5).RGB = ColorMatcher.ToBgrHex(this.accent5Swatch.Value);
			scheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent6).RGB = ColorMatcher.ToBgrHex(this.accent6Swatch.Value);
			scheme.Colors(MsoThemeColorSchemeIndex.msoThemeHyperlink).RGB = ColorMatcher.ToBgrHex(this.hyperlinkSwatch.Value);
			scheme.Colors(MsoThemeColorSchemeIndex.msoThemeFollowedHyperlink).RGB = ColorMatcher.ToBgrHex(this.followedHyperlinkSwatch.Value);
		}

		/// <summary>
		/// Applies the same swatch values to every slide's own theme scheme, one slide at a time.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyThemeToAllSlides()
		{
			if (PowerPointHelpers.HasPresentationSlides())
			{
				Microsoft.Office.Interop.PowerPoint.Presentation presentation = PowerPointHelpers.GetActivePresentation();
				foreach (Slide slide in presentation.Slides)
				{
					this.ApplySlideTheme(slide);
				}
			}
		}

		/// <summary>
		/// Dark swatches switch the preview to dark mode and light swatches to light mode. Any
		/// other sender, including one that is not a ColorPicker and so becomes null, keeps the
		/// current mode. The preview is redrawn in every case.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSwatchClicked(object sender, EventArgs e)
		{
			ColorPicker picker = sender as ColorPicker;
			if (picker == this.dark1Swatch)
			{
				this.isDarkMode = true;
			}
			else if (picker == this.dark2Swatch)
			{
				this.isDarkMode = true;
			}
			else if (picker == this.light1Swatch)
			{
				this.isDarkMode = false;
			}
			else if (picker == this.light2Swatch)
			{
				this.isDarkMode = false;
			}
			this.RenderPreview();
		}

		/// <summary>
		/// Draws from top to bottom: the background, then a centered sample title in the text
		/// color, then a row of palette swatches, then two sample link texts in the hyperlink and
		/// followed-hyperlink colors. The bitmap is sized to the preview box and becomes its
		/// background image.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RenderPreview()
		{
			Image bitmap = new Bitmap(this.previewBox.Width, this.previewBox.Height);
			float top = 4f;
			Graphics graphic = Graphics.FromImage(bitmap);
			Pen pen = new Pen(Color.LightGray, 1f);
			graphic.DrawRectangle(pen, this.previewBox.ClientRectangle);
			// Dark mode pairs the dark2 background with dark1 text, and light mode pairs light2
			// with light1.
			Brush backgroundBrush = new SolidBrush((this.isDarkMode ? this.dark2Swatch.Value : this.light2Swatch.Value));
			graphic.FillRectangle(backgroundBrush, this.previewBox.ClientRectangle);
			System.Drawing.Font font = new System.Drawing.Font("Tahoma", 20f);
			SizeF titleSize = graphic.MeasureString("Pocket Chrome", font);
			Brush textBrush = new SolidBrush((this.isDarkMode ? this.dark1Swatch.Value : this.light1Swatch.Value));
			StringFormat stringFormat = new StringFormat();
			graphic.DrawString("Pocket Chrome", font, textBrush, (this.previewBox.Width - titleSize.Width) / 2f, (int)top, stringFormat);
			top += titleSize.Height;
			top += 4f;
			int spacing = 10;
			int margin = 20;
			// Splits the width left after two 20-pixel margins and the gaps between swatches.
			// Example: width 400 with 6 swatches gives (400 - 40 - 50) / 6 = 51 by integer
			// division. An empty PaletteSwatches would divide by zero.
			int swatchWidth = (this.previewBox.Width - 2 * margin - (this.PaletteSwatches.Count - 1) * spacing) / this.PaletteSwatches.Count;
			int swatchHeight = this.previewBox.Height / 2;

			for (int i = 0; i < this.PaletteSwatches.Count; i++)
			{
				Brush swatchBrush = new SolidBrush(this.PaletteSwatches[i].Value);
				// Each swatch starts one swatch width plus one gap to the right of the previous
				// one, starting at the left margin.
				System.Drawing.Rectangle swatchRectangle = new System.Drawing.Rectangle(margin + i * (spacing + swatchWidth), (int)top, swatchWidth, swatchHeight);
				graphic.FillRectangle(swatchBrush, swatchRectangle);
			}
			top += swatchHeight;
			top += 4f;
			System.Drawing.Font linkFont = new System.Drawing.Font("Tahoma", 11f, FontStyle.Underline);
			SizeF linkSize = graphic.MeasureString("GitHub", linkFont);
			Brush linkBrush = new SolidBrush(this.hyperlinkSwatch.Value);
			int linkLeft = (this.previewBox.Width - (int)linkSize.Width) / 2;
			graphic.DrawString("GitHub", linkFont, linkBrush, linkLeft, (int)top);
			Brush followedLinkBrush = new SolidBrush(this.followedHyperlinkSwatch.Value);
			// The offset truncates first: a measured width of 60.7 becomes 60, then 60 / 12 * 5 =
			// 25 pixels to the right of the first text's start.
			linkLeft += (int)linkSize.Width / 12 * 5;
			graphic.DrawString("Subject", linkFont, followedLinkBrush, linkLeft, top);
			this.previewBox.BackgroundImage = bitmap;
		}

		/// <summary>
		/// Repaints the whole form when the preview box is resized.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPreviewResized(object sender, EventArgs e)
		{
			this.Refresh();
		}

		/// <summary>
		/// Sets the mode only. The change shows on the next RenderPreview call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SelectDarkPreview(object sender, EventArgs e)
		{
			this.isDarkMode = true;
		}

		/// <summary>
		/// Reloads the current slide's colors before RestoreWindow is called.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RefreshThemeView()
		{
			this.LoadCurrentSlideColors();
			this.RestoreWindow();
		}
	}
}
