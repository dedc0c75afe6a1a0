/*
 * Walks the selected slides and records the colors on each slide's background and shapes as tags,
 * so that every colored element points to an entry in a palette kept per slide. The palette starts
 * from what ParseShapeTags reads back from the slide. Each RGB value that is not yet in it gets a
 * new entry, and that entry's SlideIndex is written into a tag on the element that used the color.
 * The form's checkboxes choose which solid backgrounds, fills, lines and text are scanned. After a
 * slide's elements are tagged, the whole palette is written into one slide tag and RefreshTags is
 * called.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using App.Common;
using Microsoft.Office.Core;
using PowerPointTools2;
using Resources3;
using SlideAnimation;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
using Slide = Microsoft.Office.Interop.PowerPoint.Slide;
using SlideRange = Microsoft.Office.Interop.PowerPoint.SlideRange;

namespace SlideTagging
{
	internal partial class SlideColorForm : TitleBarForm
	{
		/// <summary>
		/// Event handler that does nothing unless PowerPointHelpers reports selected slides. Each
		/// selected slide is handled on its own, with its own palette.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RecolorSlides(object sender, EventArgs e)
		{
			if (PowerPointHelpers.HasSelectedSlides(null))
			{
				SlideRange slideRange = PowerPointHelpers.GetSelectedSlides();
				foreach (Slide slide in slideRange)
				{
					// The palette is keyed by RGB, so a color used by several elements has a
					// single entry. For example, two shapes with the same fill both get that
					// entry's SlideIndex.
					Dictionary<int, ColorEntry> palette = ParseShapeTags(slide);
					int rgb = -1;
					if (slide.Background.Fill.Type == MsoFillType.msoFillSolid && backgroundCheckBox.Checked)
					{
						rgb = PowerPointHelpers.ResolveColorRgb(slide.Background.Fill.ForeColor);
						if (!palette.ContainsKey(rgb))
						{
							// The new name is a table prefix plus the current count, so with 3
							// entries already present the suffix is 3. NextFreeOrder sees the
							// palette before this entry is added, because arguments are evaluated
							// before Add runs.
							palette.Add(rgb, new ColorEntry(StringTable.GetString2(78314) + palette.Count, NextFreeOrder(palette), rgb));
						}
						PowerPointHelpers.SetSlideTag(slide, StringTable.GetString2(75550), SlideAnimator.ColorChoice.ColorKind.Color_Theme.ToString());
						// The entry is guaranteed to exist at this point, so the indexer cannot
						// throw for a missing key.
						PowerPointHelpers.SetSlideTag(slide, StringTable.GetString2(75528), palette[rgb].SlideIndex.ToString());
					}
					else if (slide.Background.Fill.Type == MsoFillType.msoFillGradient)
					{
						// Any exception here is swallowed. If it comes while reading stops,
						// palette entries added so far remain and are still written into the
						// palette tag later. If it comes while writing tags, the slide may keep
						// only some of the gradient tags.
						try
						{
							string stopsText = "";
							foreach (GradientStop gradientStop in slide.Background.Fill.GradientStops)
							{
								// The separator goes only between stops, never before the first
								// one.
								if (stopsText != "")
								{
									stopsText += StringTable.GetString2(60816);
								}
								rgb = PowerPointHelpers.ResolveCoreColorRgb(gradientStop.Color);
								if (!palette.ContainsKey(rgb))
								{
									palette.Add(rgb, new ColorEntry(StringTable.GetString2(78314) + palette.Count, NextFreeOrder(palette), rgb));
								}
								// Each stop is formatted from its position, its palette index, its
								// transparency and the literal "1".
								stopsText += string.Format(StringTable.GetString2(81252), gradientStop.Position, palette[rgb].SlideIndex, gradientStop.Transparency, 1.ToString());
							}
							// A gradient with no stops leaves the slide's background tags
							// unchanged.
							if (stopsText != "")
							{
								PowerPointHelpers.SetSlideTag(slide, StringTable.GetString2(75550), SlideAnimator.ColorChoice.ColorKind.Color_Gradient.ToString());
								PowerPointHelpers.SetSlideTag(slide, StringTable.GetString2(75528), stopsText);
								PowerPointHelpers.SetSlideTag(slide, StringTable.GetString2(90344), slide.Background.Fill.GradientColorType.ToString());
								// The gradient degree is recorded only for one-color gradients.
								if (slide.Background.Fill.GradientColorType == MsoGradientColorType.msoGradientOneColor)
								{
									PowerPointHelpers.SetSlideTag(slide, StringTable.GetString2(90470), slide.Background.Fill.GradientDegree.ToString());
								}
								PowerPointHelpers.SetSlideTag(slide, StringTable.GetString2(90382), slide.Background.Fill.PresetGradientType.ToString());
								PowerPointHelpers.SetSlideTag(slide, StringTable.GetString2(90410), slide.Background.Fill.GradientStyle.ToString());
								PowerPointHelpers.SetSlideTag(slide, StringTable.GetString2(90440), slide.Background.Fill.GradientAngle.ToString());
								PowerPointHelpers.SetSlideTag(slide, StringTable.GetString2(90502), slide.Background.Fill.GradientVariant.ToString());
							}
						}
						catch
						{
						}
					}
					if (slide.Shapes.Count > 0)
					{
						// When all three checkboxes are cleared, shapes are not visited at all, so
						// the scene tags below are not set either.
						if (fillCheckBox.Checked || lineCheckBox.Checked || textCheckBox.Checked)
						{
							foreach (Shape shape in slide.Shapes)
							{
								if (shape.Type == MsoShapeType.msoGroup)
								{
									// Each member of a group is tagged on its own. The group shape
									// itself gets fixed values after this loop.
									foreach (Shape groupItem in shape.GroupItems)
									{
										if (fillCheckBox.Checked && groupItem.Fill.Type == MsoFillType.msoFillSolid && groupItem.Fill.Visible == MsoTriState.msoTrue)
										{
											rgb = PowerPointHelpers.ResolveColorRgb(groupItem.Fill.ForeColor);
											if (!palette.ContainsKey(rgb))
											{
												palette.Add(rgb, new ColorEntry(StringTable.GetString2(78314) + palette.Count, NextFreeOrder(palette), rgb));
											}
											PowerPointHelpers.SetShapeTag(groupItem, StringTable.GetString2(69680), SlideAnimator.ColorChoice.ColorKind.Color_Theme.ToString());
											PowerPointHelpers.SetShapeTag(groupItem, StringTable.GetString2(69714), palette[rgb].SlideIndex.ToString());
										}
										if (lineCheckBox.Checked && groupItem.Line.Visible == MsoTriState.msoTrue)
										{
											rgb = PowerPointHelpers.ResolveColorRgb(groupItem.Line.ForeColor);
											if (!palette.ContainsKey(rgb))
											{
												palette.Add(rgb, new ColorEntry(StringTable.GetString2(78314) + palette.Count, NextFreeOrder(palette), rgb));
											}
											PowerPointHelpers.SetShapeTag(groupItem, StringTable.GetString2(69760), SlideAnimator.ColorChoice.ColorKind.Color_Theme.ToString());
											PowerPointHelpers.SetShapeTag(groupItem, StringTable.GetString2(69794), palette[rgb].SlideIndex.ToString());
										}
										// For group members, text is taken only when the font fill
										// of TextFrame2 is solid. Ungrouped shapes instead require
										// TextFrame2 to report that it has text.
										if (textCheckBox.Checked && groupItem.HasTextFrame == MsoTriState.msoTrue && groupItem.TextFrame2.TextRange.Font.Fill.Type == MsoFillType.msoFillSolid)
										{
											rgb = PowerPointHelpers.ResolveColorRgb(groupItem.TextFrame.TextRange.Font.Color);
											if (!palette.ContainsKey(rgb))
											{
												palette.Add(rgb, new ColorEntry(StringTable.GetString2(78314) + palette.Count, NextFreeOrder(palette), rgb));
											}
											PowerPointHelpers.SetShapeTag(groupItem, StringTable.GetString2(69600), SlideAnimator.ColorChoice.ColorKind.Color_Theme.ToString());
											PowerPointHelpers.SetShapeTag(groupItem, StringTable.GetString2(69634), palette[rgb].SlideIndex.ToString());
										}
									}
									// These six tags overwrite whatever the group shape held,
									// using fixed table strings in place of a kind and an index.
									PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(69680), StringTable.GetString2(77288));
									PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(69714), StringTable.GetString2(78328));
									PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(69760), StringTable.GetString2(77312));
									PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(69794), StringTable.GetString2(237710));
									PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(69600), StringTable.GetString2(237746));
									PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(69634), StringTable.GetString2(237770));
								}
								else
								{
									if (fillCheckBox.Checked && shape.Fill.Type == MsoFillType.msoFillSolid && shape.Fill.Visible == MsoTriState.msoTrue)
									{
										rgb = PowerPointHelpers.ResolveColorRgb(shape.Fill.ForeColor);
										if (!palette.ContainsKey(rgb))
										{
											palette.Add(rgb, new ColorEntry(StringTable.GetString2(78314) + palette.Count, NextFreeOrder(palette), rgb));
										}
										PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(69680), SlideAnimator.ColorChoice.ColorKind.Color_Theme.ToString());
										PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(69714), palette[rgb].SlideIndex.ToString());
									}
									if (lineCheckBox.Checked && shape.Line.Visible == MsoTriState.msoTrue)
									{
										rgb = PowerPointHelpers.ResolveColorRgb(shape.Line.ForeColor);
										if (!palette.ContainsKey(rgb))
										{
											palette.Add(rgb, new ColorEntry(StringTable.GetString2(78314) + palette.Count, NextFreeOrder(palette), rgb));
										}
										PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(69760), SlideAnimator.ColorChoice.ColorKind.Color_Theme.ToString());
										PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(69794), palette[rgb].SlideIndex.ToString());
									}
									if (textCheckBox.Checked && shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame2.HasText == MsoTriState.msoTrue)
									{
										rgb = PowerPointHelpers.ResolveColorRgb(shape.TextFrame.TextRange.Font.Color);
										if (!palette.ContainsKey(rgb))
										{
											palette.Add(rgb, new ColorEntry(StringTable.GetString2(78314) + palette.Count, NextFreeOrder(palette), rgb));
										}
										PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(69600), SlideAnimator.ColorChoice.ColorKind.Color_Theme.ToString());
										PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(69634), palette[rgb].SlideIndex.ToString());
									}
								}
								// Scene tags are added only when both are absent. A shape that
								// already has either of them keeps its existing values. This
								// applies to groups and to single shapes alike.
								if (!PowerPointHelpers.ShapeHasTag(shape, StringTable.GetString2(57988)) && !PowerPointHelpers.ShapeHasTag(shape, StringTable.GetString2(58044)))
								{
									PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(57988), SlideAnimator.FillScope.SceneShape.ToString());
									PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(58044), SlideAnimator.SceneKind.SceneSimpleShape.ToString());
								}
							}
						}
					}
					// A slide that yields no colors gets no palette tag, and RefreshTags is not
					// called for it.
					if (palette.Count <= 0)
					{
						continue;
					}
					string paletteText = "";
					foreach (KeyValuePair<int, ColorEntry> entry in palette)
					{
						if (paletteText == "")
						{
							// Each entry is written as index, RGB key and name, joined by one
							// separator. Entries are joined by the same separator used between
							// gradient stops, so two entries produce index, rgb, name, then the
							// stop separator, then index, rgb, name.
							paletteText = entry.Value.SlideIndex.ToString() + StringTable.GetString2(57982) + entry.Key + StringTable.GetString2(57982) + entry.Value.Name;
						}
						else
						{
							paletteText = paletteText + StringTable.GetString2(60816) + entry.Value.SlideIndex + StringTable.GetString2(57982) + entry.Key + StringTable.GetString2(57982) + entry.Value.Name;
						}
					}
					PowerPointHelpers.SetSlideTag(slide, StringTable.GetString2(74254), paletteText);
					// Runs once for each slide that was given a palette tag, after that tag is
					// written.
					RefreshTags(true);
				}
			}
		}
	}
}
