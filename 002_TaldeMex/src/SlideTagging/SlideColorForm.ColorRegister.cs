/*
 * Builds a colour palette for PowerPoint slides, stores it as a slide tag, and tags backgrounds
 * and shapes with references to palette entries. RecolorSlides2 handles every selected slide. It
 * starts from the palette returned by ParseShapeTags and adds each new colour found in the
 * background or in shape fills, lines and text, as the form's check boxes allow. It then writes
 * the palette back to the slide and calls RefreshTags, TagTextShapes and TagPictureShapes.
 * RegisterSlideColor adds the colour from colorIndexBox to the palette of the first selected
 * slide, or warns if that colour is already there. Both handlers key the palette dictionary by the
 * integer colour value and write it out in the same text layout.
 */
using System;
using System.Collections.Generic;
using O12 = Microsoft.Office.Core;
namespace SlideTagging
{
	internal partial class SlideColorForm : App.Common.TitleBarForm
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void RecolorSlides2(object sender, System.EventArgs e)
		{
			// All work, including the tag writes, happens only when the helper reports a slide
			// selection.
			if (PowerPointTools2.PowerPointHelpers.HasSelectedSlides(null))
			{
				Microsoft.Office.Interop.PowerPoint.SlideRange slideRange = PowerPointTools2.PowerPointHelpers.GetSelectedSlides();
				foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in slideRange)
				{
					// Starting from the palette already read from this slide means colours that
					// are already stored keep their entries and slot numbers, and only unseen
					// colours are appended.
					Dictionary<int, SlideColorForm.ColorEntry> palette = this.ParseShapeTags(slide);
					// Every branch assigns rgb before using it as a key, so this starting value is
					// never looked up in the palette.
					int rgb = -1;
					// The background check box gates only solid backgrounds. A gradient background
					// falls through to the next branch and is tagged whether or not the box is
					// checked.
					if (slide.Background.Fill.Type == O12.MsoFillType.msoFillSolid && this.backgroundCheckBox.Checked)
					{
						rgb = PowerPointTools2.PowerPointHelpers.ResolveColorRgb(slide.Background.Fill.ForeColor);
						// The dictionary is keyed by colour, so a colour used many times creates
						// one entry. A new entry's name ends in the palette size before the add,
						// so the fourth distinct colour gets the suffix 3.
						if (!palette.ContainsKey(rgb))
						{
							palette.Add(rgb, new SlideColorForm.ColorEntry(Resources3.StringTable.GetString2(78314) + palette.Count.ToString(), this.NextFreeOrder(palette), rgb));
						}
						PowerPointTools2.PowerPointHelpers.SetSlideTag(slide, Resources3.StringTable.GetString2(75550), SlideAnimation.SlideAnimator.ColorChoice.ColorKind.Color_Theme.ToString());
						// The tag stores the entry's SlideIndex rather than the raw colour, so the
						// background points at a palette slot.
						PowerPointTools2.PowerPointHelpers.SetSlideTag(slide, Resources3.StringTable.GetString2(75528), palette[rgb].SlideIndex.ToString());
					}
					else if (slide.Background.Fill.Type == O12.MsoFillType.msoFillGradient)
					{
						// Any exception while reading the gradient is swallowed. Palette entries
						// added for earlier stops stay in the dictionary even if the slide's
						// gradient tags are never written.
						try
						{
							string stopsText = "";
							foreach (O12.GradientStop gradientStop in slide.Background.Fill.GradientStops)
							{
								// The separator goes only between stops. The first stop has none,
								// so three stops give A sep B sep C.
								if (stopsText != "")
								{
									stopsText += Resources3.StringTable.GetString2(60816);
								}
								rgb = PowerPointTools2.PowerPointHelpers.ResolveCoreColorRgb(gradientStop.Color);
								if (!palette.ContainsKey(rgb))
								{
									palette.Add(rgb, new SlideColorForm.ColorEntry(Resources3.StringTable.GetString2(78314) + palette.Count.ToString(), this.NextFreeOrder(palette), rgb));
								}
								// Each stop records its position, the palette slot of its colour,
								// its transparency and a constant 1, so the gradient points at
								// palette slots rather than fixed colours.
								stopsText += string.Format(Resources3.StringTable.GetString2(81252), new object[]
								{
									gradientStop.Position,
									palette[rgb].SlideIndex,
									gradientStop.Transparency,
									1.ToString()
								});
							}
							// The gradient tags are written only if at least one stop was read.
							// The remaining fill settings are kept alongside the stop list.
							if (stopsText != "")
							{
								PowerPointTools2.PowerPointHelpers.SetSlideTag(slide, Resources3.StringTable.GetString2(75550), SlideAnimation.SlideAnimator.ColorChoice.ColorKind.Color_Gradient.ToString());
								PowerPointTools2.PowerPointHelpers.SetSlideTag(slide, Resources3.StringTable.GetString2(75528), stopsText);
								PowerPointTools2.PowerPointHelpers.SetSlideTag(slide, Resources3.StringTable.GetString2(90344), slide.Background.Fill.GradientColorType.ToString());
								// The gradient degree is recorded only for one-colour gradients;
								// other gradient types skip that tag.
								if (slide.Background.Fill.GradientColorType == O12.MsoGradientColorType.msoGradientOneColor)
								{
									PowerPointTools2.PowerPointHelpers.SetSlideTag(slide, Resources3.StringTable.GetString2(90470), slide.Background.Fill.GradientDegree.ToString());
								}
								PowerPointTools2.PowerPointHelpers.SetSlideTag(slide, Resources3.StringTable.GetString2(90382), slide.Background.Fill.PresetGradientType.ToString());
								PowerPointTools2.PowerPointHelpers.SetSlideTag(slide, Resources3.StringTable.GetString2(90410), slide.Background.Fill.GradientStyle.ToString());
								PowerPointTools2.PowerPointHelpers.SetSlideTag(slide, Resources3.StringTable.GetString2(90440), slide.Background.Fill.GradientAngle.ToString());
								PowerPointTools2.PowerPointHelpers.SetSlideTag(slide, Resources3.StringTable.GetString2(90502), slide.Background.Fill.GradientVariant.ToString());
							}
						}
						catch
						{
						}
					}
					// If the slide has no shapes, or all three check boxes are clear, this whole
					// pass is skipped, and so are the scene tags below.
					if (slide.Shapes.Count > 0 && (this.fillCheckBox.Checked || this.lineCheckBox.Checked || this.textCheckBox.Checked))
					{
						foreach (object obj in slide.Shapes)
						{
							Microsoft.Office.Interop.PowerPoint.Shape shape = (Microsoft.Office.Interop.PowerPoint.Shape)obj;
							// For a group, each child is examined and tagged on its own. The group
							// shape itself then gets the same six tag names with fixed table
							// values instead of palette slots.
							if (shape.Type == O12.MsoShapeType.msoGroup)
							{
								foreach (Microsoft.Office.Interop.PowerPoint.Shape groupItem in shape.GroupItems)
								{
									// A fill counts only when it is solid and visible. Pattern,
									// picture or gradient fills add nothing to the palette.
									if (this.fillCheckBox.Checked && groupItem.Fill.Type == O12.MsoFillType.msoFillSolid && groupItem.Fill.Visible == O12.MsoTriState.msoTrue)
									{
										rgb = PowerPointTools2.PowerPointHelpers.ResolveColorRgb(groupItem.Fill.ForeColor);
										if (!palette.ContainsKey(rgb))
										{
											palette.Add(rgb, new SlideColorForm.ColorEntry(Resources3.StringTable.GetString2(78314) + palette.Count.ToString(), this.NextFreeOrder(palette), rgb));
										}
										PowerPointTools2.PowerPointHelpers.SetShapeTag(groupItem, Resources3.StringTable.GetString2(69680), SlideAnimation.SlideAnimator.ColorChoice.ColorKind.Color_Theme.ToString());
										PowerPointTools2.PowerPointHelpers.SetShapeTag(groupItem, Resources3.StringTable.GetString2(69714), palette[rgb].SlideIndex.ToString());
									}
									// Unlike the fill test, the line test checks only visibility
									// and not the fill type of the line.
									if (this.lineCheckBox.Checked && groupItem.Line.Visible == O12.MsoTriState.msoTrue)
									{
										rgb = PowerPointTools2.PowerPointHelpers.ResolveColorRgb(groupItem.Line.ForeColor);
										if (!palette.ContainsKey(rgb))
										{
											palette.Add(rgb, new SlideColorForm.ColorEntry(Resources3.StringTable.GetString2(78314) + palette.Count.ToString(), this.NextFreeOrder(palette), rgb));
										}
										PowerPointTools2.PowerPointHelpers.SetShapeTag(groupItem, Resources3.StringTable.GetString2(69760), SlideAnimation.SlideAnimator.ColorChoice.ColorKind.Color_Theme.ToString());
										PowerPointTools2.PowerPointHelpers.SetShapeTag(groupItem, Resources3.StringTable.GetString2(69794), palette[rgb].SlideIndex.ToString());
									}
									// Inside groups, text is taken only when the text frame's font
									// fill is solid. The ungrouped branch below instead requires
									// that the frame contains text.
									if (this.textCheckBox.Checked && groupItem.HasTextFrame == O12.MsoTriState.msoTrue && groupItem.TextFrame2.TextRange.Font.Fill.Type == O12.MsoFillType.msoFillSolid)
									{
										rgb = PowerPointTools2.PowerPointHelpers.ResolveColorRgb(groupItem.TextFrame.TextRange.Font.Color);
										if (!palette.ContainsKey(rgb))
										{
											palette.Add(rgb, new SlideColorForm.ColorEntry(Resources3.StringTable.GetString2(78314) + palette.Count.ToString(), this.NextFreeOrder(palette), rgb));
										}
										PowerPointTools2.PowerPointHelpers.SetShapeTag(groupItem, Resources3.StringTable.GetString2(69600), SlideAnimation.SlideAnimator.ColorChoice.ColorKind.Color_Theme.ToString());
										PowerPointTools2.PowerPointHelpers.SetShapeTag(groupItem, Resources3.StringTable.GetString2(69634), palette[rgb].SlideIndex.ToString());
									}
								}
								// These six writes run after the child loop and overwrite any
								// values the group shape already had for these tag names.
								PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(69680), Resources3.StringTable.GetString2(77288));
								PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(69714), Resources3.StringTable.GetString2(78328));
								PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(69760), Resources3.StringTable.GetString2(77312));
								PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(69794), Resources3.StringTable.GetString2(237710));
								PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(69600), Resources3.StringTable.GetString2(237746));
								PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(69634), Resources3.StringTable.GetString2(237770));
							}
							else
							{
								// Each ungrouped shape can receive up to three pairs of tags, for
								// fill, line and text. Each pair holds a kind marker and the
								// palette slot of the colour found.
								if (this.fillCheckBox.Checked && shape.Fill.Type == O12.MsoFillType.msoFillSolid && shape.Fill.Visible == O12.MsoTriState.msoTrue)
								{
									rgb = PowerPointTools2.PowerPointHelpers.ResolveColorRgb(shape.Fill.ForeColor);
									if (!palette.ContainsKey(rgb))
									{
										palette.Add(rgb, new SlideColorForm.ColorEntry(Resources3.StringTable.GetString2(78314) + palette.Count.ToString(), this.NextFreeOrder(palette), rgb));
									}
									PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(69680), SlideAnimation.SlideAnimator.ColorChoice.ColorKind.Color_Theme.ToString());
									PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(69714), palette[rgb].SlideIndex.ToString());
								}
								if (this.lineCheckBox.Checked && shape.Line.Visible == O12.MsoTriState.msoTrue)
								{
									rgb = PowerPointTools2.PowerPointHelpers.ResolveColorRgb(shape.Line.ForeColor);
									if (!palette.ContainsKey(rgb))
									{
										palette.Add(rgb, new SlideColorForm.ColorEntry(Resources3.StringTable.GetString2(78314) + palette.Count.ToString(), this.NextFreeOrder(palette), rgb));
									}
									PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(69760), SlideAnimation.SlideAnimator.ColorChoice.ColorKind.Color_Theme.ToString());
									PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(69794), palette[rgb].SlideIndex.ToString());
								}
								if (this.textCheckBox.Checked && shape.HasTextFrame == O12.MsoTriState.msoTrue && shape.TextFrame2.HasText == O12.MsoTriState.msoTrue)
								{
									rgb = PowerPointTools2.PowerPointHelpers.ResolveColorRgb(shape.TextFrame.TextRange.Font.Color);
									if (!palette.ContainsKey(rgb))
									{
										palette.Add(rgb, new SlideColorForm.ColorEntry(Resources3.StringTable.GetString2(78314) + palette.Count.ToString(), this.NextFreeOrder(palette), rgb));
									}
									PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(69600), SlideAnimation.SlideAnimator.ColorChoice.ColorKind.Color_Theme.ToString());
									PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(69634), palette[rgb].SlideIndex.ToString());
								}
							}
							// Both scene tags are written only when neither one exists yet, so
							// values set earlier are kept. This runs for group and ungrouped
							// shapes alike.
							if (!PowerPointTools2.PowerPointHelpers.ShapeHasTag(shape, Resources3.StringTable.GetString2(57988)) && !PowerPointTools2.PowerPointHelpers.ShapeHasTag(shape, Resources3.StringTable.GetString2(58044)))
							{
								PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(57988), SlideAnimation.SlideAnimator.FillScope.SceneShape.ToString());
								PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(58044), SlideAnimation.SlideAnimator.SceneKind.SceneSimpleShape.ToString());
							}
						}
					}
					// Each entry is written as slot, separator, colour key, separator, name, with
					// entries joined by the other separator and in the dictionary's enumeration
					// order. For example, two entries give s1:k1:n1 J s2:k2:n2.
					if (palette.Count > 0)
					{
						string paletteText = "";
						foreach (KeyValuePair<int, SlideColorForm.ColorEntry> keyValuePair in palette)
						{
							if (paletteText == "")
							{
								paletteText = keyValuePair.Value.SlideIndex.ToString() + Resources3.StringTable.GetString2(57982) + keyValuePair.Key.ToString() + Resources3.StringTable.GetString2(57982) + keyValuePair.Value.Name;
							}
							else
							{
								paletteText = string.Concat(new string[]
								{
									paletteText,
									Resources3.StringTable.GetString2(60816),
									keyValuePair.Value.SlideIndex.ToString(),
									Resources3.StringTable.GetString2(57982),
									keyValuePair.Key.ToString(),
									Resources3.StringTable.GetString2(57982),
									keyValuePair.Value.Name
								});
							}
						}
						PowerPointTools2.PowerPointHelpers.SetSlideTag(slide, Resources3.StringTable.GetString2(74254), paletteText);
						// RefreshTags runs once for each slide whose palette is non-empty, inside
						// the slide loop.
						this.RefreshTags(true);
					}
					// Range called with Missing returns all of the slide's shapes. Text and
					// picture tagging run here regardless of the check boxes.
					Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange = slide.Shapes.Range(System.Reflection.Missing.Value);
					if (shapeRange.Count > 0)
					{
						this.TagTextShapes(shapeRange, true);
						this.TagPictureShapes(shapeRange);
					}
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void RegisterSlideColor(object sender, System.EventArgs e)
		{
			if (PowerPointTools2.PowerPointHelpers.HasSelectedSlides(null))
			{
				// The duplicate test below compares this converted value with the palette keys, so
				// it must use the same integer form as those keys.
				int colorScm = Conversion.ColorMatcher.ToBgrHex(this.colorIndexBox.Value);
				// Interop collections are one-based, so index 1 is the first selected slide, and
				// only that slide is changed.
				Microsoft.Office.Interop.PowerPoint.Slide slide = PowerPointTools2.PowerPointHelpers.GetSelectedSlides()[1];
				// A slide with no palette tag gets a palette holding only the chosen colour, built
				// from a format string. The handler then returns without parsing or adding
				// anything.
				if (!PowerPointTools2.PowerPointHelpers.SlideHasTag(slide, Resources3.StringTable.GetString2(74254)))
				{
					PowerPointTools2.PowerPointHelpers.SetSlideTag(slide, Resources3.StringTable.GetString2(74254), string.Format(Resources3.StringTable.GetString2(237850), colorScm));
					this.RefreshTags(true);
					return;
				}
				Dictionary<int, SlideColorForm.ColorEntry> palette = this.ParseShapeTags(slide);
				if (!palette.ContainsKey(colorScm))
				{
					// Here the name number is the palette size plus one, while the index comes
					// from NextFreeOrder, as in the recolour path.
					palette.Add(colorScm, new SlideColorForm.ColorEntry(Resources3.StringTable.GetString2(78314) + (palette.Count + 1).ToString(), this.NextFreeOrder(palette), colorScm));
					// This test always passes here, because an entry was just added.
					if (palette.Count > 0)
					{
						string paletteText = "";
						foreach (KeyValuePair<int, SlideColorForm.ColorEntry> keyValuePair in palette)
						{
							if (paletteText == "")
							{
								// The layout matches the one in RecolorSlides2, so ParseShapeTags
								// can read either result back.
								paletteText = keyValuePair.Value.SlideIndex.ToString() + Resources3.StringTable.GetString2(57982) + keyValuePair.Key.ToString() + Resources3.StringTable.GetString2(57982) + keyValuePair.Value.Name.ToString();
							}
							else
							{
								paletteText = string.Concat(new string[]
								{
									paletteText,
									Resources3.StringTable.GetString2(60816),
									keyValuePair.Value.SlideIndex.ToString(),
									Resources3.StringTable.GetString2(57982),
									keyValuePair.Key.ToString(),
									Resources3.StringTable.GetString2(57982),
									keyValuePair.Value.Name.ToString()
								});
							}
						}
						PowerPointTools2.PowerPointHelpers.SetSlideTag(slide, Resources3.StringTable.GetString2(74254), paletteText);
						this.RefreshTags(true);
						return;
					}
				}
				else
				{
					// When the colour is already registered, the warning names the existing entry
					// and the palette is left unchanged.
					Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(237806) + palette[colorScm].Name, this, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Warning, "", false);
				}
			}
		}
	}
}
