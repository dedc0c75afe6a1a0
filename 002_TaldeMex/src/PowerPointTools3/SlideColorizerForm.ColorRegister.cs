/*
 * Writes PowerPoint slide and shape tags whose values come from SlideAnimation.SlideAnimator
 * enums, and keeps a per-slide registry that maps colors to indexes. RegisterColorClick adds the
 * preview panel's color to a slide tag that stores index and color pairs, and ReadColorMap parses
 * that tag back into a dictionary keyed by color. ApplyColorsClick works on the selected shapes,
 * or on every shape of the first selected slide. In preview-all mode it marks the background,
 * fills, lines and text as random colors. Otherwise it tags only those parts whose current color
 * is in the registry, giving each the matching index. Both click handlers end with RefreshTagList
 * so the form shows the new tags, and a color must be registered before the index path can tag
 * anything.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

using Dialogs3;
using PowerPointTools2;

using Font = System.Drawing.Font;

namespace PowerPointTools3 {
    partial class SlideColorizerForm:App.Common.TitleBarForm {

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyColorsClick(object sender, EventArgs e) {
            // Nothing is tagged unless at least one of the four targets is checked; with all of
            // them cleared the handler returns before it reads the selection or refreshes the tag
            // list.
            if (!BackgroundCheckBox.Checked && !FillCheckBox.Checked && !LineCheckBox.Checked && !AutoPlayCheck.Checked) {
                return;
            }
            // Both stay null when neither shapes nor slides are selected, and the tagging blocks
            // below test them before they use them.
            ShapeRange shapes = null;
            Slide slide = null;
            if (PowerPointHelpers.HasSelectedShapes(null)) {
                shapes = PowerPointHelpers.GetSelectedShapeRange();
                // Parent is cast with as, so slide is null when the shapes' parent is not a Slide;
                // the background step is then skipped while the shapes are still tagged.
                slide = shapes.Parent as Slide;
            } else if (PowerPointHelpers.HasSelectedSlides(null)) {
                // Slide collections are 1-based in the PowerPoint object model, so [1] is the
                // first selected slide and any other selected slides are ignored; Range with
                // Missing takes all shapes on that slide.
                slide = PowerPointHelpers.GetSelectedSlides()[1];
                shapes = slide.Shapes.Range(System.Reflection.Missing.Value);
            }
            // Preview-all marks the checked targets with Color_Rand without looking at their
            // current colors, then returns before the registry is read, so it works even on a
            // slide with no registered colors.
            if (PreviewAllRadio.Checked) {
                if (slide != null) {
                    // Only a solid background is marked here; unlike the index path further down,
                    // the fill's Visible state is not tested.
                    if (BackgroundCheckBox.Checked && slide.Background.Fill.Type == MsoFillType.msoFillSolid) {
                        PowerPointHelpers.SetSlideTag(slide, Resources3.StringTable.GetString2(75550), SlideAnimation.SlideAnimator.ColorChoice.ColorKind.Color_Rand.ToString());
                    }
                }
                if (shapes != null) {
                    if (FillCheckBox.Checked || LineCheckBox.Checked || AutoPlayCheck.Checked) {
                        foreach (Shape shape in shapes) {
                            if (FillCheckBox.Checked) {
                                // For a group, every child gets Color_Rand plus the shared second
                                // tag, while the group shape itself gets a separate fixed value
                                // under the same key.
                                if (shape.Type == MsoShapeType.msoGroup) {
                                    foreach (Shape child in shape.GroupItems) {
                                        PowerPointHelpers.SetShapeTag(child, Resources3.StringTable.GetString2(69680), SlideAnimation.SlideAnimator.ColorChoice.ColorKind.Color_Rand.ToString());
                                        PowerPointHelpers.SetShapeTag(child, Resources3.StringTable.GetString2(69714), Resources3.StringTable.GetString2(237912));
                                    }
                                    PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(69680), Resources3.StringTable.GetString2(77288));
                                    PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(69714), Resources3.StringTable.GetString2(237912));
                                } else {
                                    PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(69680), SlideAnimation.SlideAnimator.ColorChoice.ColorKind.Color_Rand.ToString());
                                    PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(69714), Resources3.StringTable.GetString2(237912));
                                }
                            }
                            if (LineCheckBox.Checked) {
                                if (shape.Type == MsoShapeType.msoGroup) {
                                    foreach (Shape child in shape.GroupItems) {
                                        PowerPointHelpers.SetShapeTag(child, Resources3.StringTable.GetString2(69760), SlideAnimation.SlideAnimator.ColorChoice.ColorKind.Color_Rand.ToString());
                                        PowerPointHelpers.SetShapeTag(child, Resources3.StringTable.GetString2(69794), Resources3.StringTable.GetString2(237912));
                                    }
                                    PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(69760), Resources3.StringTable.GetString2(77312));
                                    PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(69794), Resources3.StringTable.GetString2(237912));
                                } else {
                                    PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(69760), SlideAnimation.SlideAnimator.ColorChoice.ColorKind.Color_Rand.ToString());
                                    PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(69794), Resources3.StringTable.GetString2(237912));
                                }
                            }
                            // Group children are tagged under the same two keys the index path
                            // uses for text color, but the group itself and ungrouped shapes get
                            // two other keys here.
                            if (AutoPlayCheck.Checked) {
                                if (shape.Type == MsoShapeType.msoGroup) {
                                    foreach (Shape child in shape.GroupItems) {
                                        PowerPointHelpers.SetShapeTag(child, Resources3.StringTable.GetString2(69600), SlideAnimation.SlideAnimator.ColorChoice.ColorKind.Color_Rand.ToString());
                                        PowerPointHelpers.SetShapeTag(child, Resources3.StringTable.GetString2(69634), Resources3.StringTable.GetString2(237912));
                                    }
                                    PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(237924), Resources3.StringTable.GetString2(237746));
                                    PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(237956), Resources3.StringTable.GetString2(237912));
                                } else {
                                    PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(237924), SlideAnimation.SlideAnimator.ColorChoice.ColorKind.Color_Rand.ToString());
                                    PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(237956), Resources3.StringTable.GetString2(237912));
                                }
                            }
                            // Scene tags are written only when both keys are absent, so a shape
                            // that already carries either one keeps its existing scope and kind
                            // untouched.
                            if (!PowerPointHelpers.ShapeHasTag(shape, Resources3.StringTable.GetString2(57988)) && !PowerPointHelpers.ShapeHasTag(shape, Resources3.StringTable.GetString2(58044))) {
                                PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(57988), SlideAnimation.SlideAnimator.FillScope.SceneShape.ToString());
                                PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(58044), SlideAnimation.SlideAnimator.SceneKind.SceneSimpleShape.ToString());
                            }
                        }
                    }
                }
                RefreshTagList();
                return;
            }
            // The registry maps a color int to its index; an empty map (no tag, or no entry that
            // parses) stops the handler with a warning before anything is tagged.
            Dictionary<int, int> colorMap = ReadColorMap(slide);
            if (colorMap.Count <= 0) {
                MessageDisplay.Show2(Resources3.StringTable.GetString2(238000), null, Resources3.StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true,
                    Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                return;
            }
            if (slide != null) {
                // The background must be visible and solid; its resolved color is looked up
                // exactly, so a color that differs from a registered one by a single unit is not
                // matched.
                if (BackgroundCheckBox.Checked && slide.Background.Fill.Visible == MsoTriState.msoTrue && slide.Background.Fill.Type == MsoFillType.msoFillSolid) {
                    int backgroundColor = PowerPointHelpers.ResolveColorRgb(slide.Background.Fill.ForeColor);
                    if (colorMap.ContainsKey(backgroundColor)) {
                        PowerPointHelpers.SetSlideTag(slide, Resources3.StringTable.GetString2(75550), SlideAnimation.SlideAnimator.ColorChoice.ColorKind.Color_Theme.ToString());
                        PowerPointHelpers.SetSlideTag(slide, Resources3.StringTable.GetString2(75528), colorMap[backgroundColor].ToString());
                    }
                }
            }
            if (shapes != null) {
                if (FillCheckBox.Checked || LineCheckBox.Checked || AutoPlayCheck.Checked) {
                    // changed records whether any part of this shape, or of any child in a group,
                    // found its color in the registry, so scene tags go only on shapes that
                    // actually received an index.
                    foreach (Shape shape in shapes) {
                        bool changed = false;
                        // For a group, only the children are tested and tagged with kind and
                        // index; the group shape itself can receive only the scene tags below.
                        if (shape.Type == MsoShapeType.msoGroup) {
                            foreach (Shape child in shape.GroupItems) {
                                // Only solid, visible fills are compared, so gradient, picture or
                                // hidden fills keep whatever tags they had.
                                if (FillCheckBox.Checked && child.Fill.Type == MsoFillType.msoFillSolid && child.Fill.Visible == MsoTriState.msoTrue) {
                                    int fillColor = PowerPointHelpers.ResolveColorRgb(child.Fill.ForeColor);
                                    if (colorMap.ContainsKey(fillColor)) {
                                        changed = true;
                                        PowerPointHelpers.SetShapeTag(child, Resources3.StringTable.GetString2(69680), SlideAnimation.SlideAnimator.ColorChoice.ColorKind.Color_Theme.ToString());
                                        PowerPointHelpers.SetShapeTag(child, Resources3.StringTable.GetString2(69714), colorMap[fillColor].ToString());
                                    }
                                }
                                // Lines need only be visible; their fore color is resolved and
                                // looked up in the same way as fills.
                                if (LineCheckBox.Checked && child.Line.Visible == MsoTriState.msoTrue) {
                                    int lineColor = PowerPointHelpers.ResolveColorRgb(child.Line.ForeColor);
                                    if (colorMap.ContainsKey(lineColor)) {
                                        changed = true;
                                        PowerPointHelpers.SetShapeTag(child, Resources3.StringTable.GetString2(69760), SlideAnimation.SlideAnimator.ColorChoice.ColorKind.Color_Theme.ToString());
                                        PowerPointHelpers.SetShapeTag(child, Resources3.StringTable.GetString2(69794), colorMap[lineColor].ToString());
                                    }
                                }
                                // The color of the whole text range is compared, so a single
                                // lookup decides the text tag for all the text in the shape.
                                if (AutoPlayCheck.Checked && child.HasTextFrame == MsoTriState.msoTrue) {
                                    int textColor = PowerPointHelpers.ResolveColorRgb(child.TextFrame.TextRange.Font.Color);
                                    if (colorMap.ContainsKey(textColor)) {
                                        changed = true;
                                        PowerPointHelpers.SetShapeTag(child, Resources3.StringTable.GetString2(69600), SlideAnimation.SlideAnimator.ColorChoice.ColorKind.Color_Theme.ToString());
                                        PowerPointHelpers.SetShapeTag(child, Resources3.StringTable.GetString2(69634), colorMap[textColor].ToString());
                                    }
                                }
                            }
                        } else {
                            if (FillCheckBox.Checked && shape.Fill.Type == MsoFillType.msoFillSolid && shape.Fill.Visible == MsoTriState.msoTrue) {
                                int fillColor = PowerPointHelpers.ResolveColorRgb(shape.Fill.ForeColor);
                                if (colorMap.ContainsKey(fillColor)) {
                                    changed = true;
                                    PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(69680), SlideAnimation.SlideAnimator.ColorChoice.ColorKind.Color_Theme.ToString());
                                    PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(69714), colorMap[fillColor].ToString());
                                }
                            }
                            if (LineCheckBox.Checked && shape.Line.Visible == MsoTriState.msoTrue) {
                                int lineColor = PowerPointHelpers.ResolveColorRgb(shape.Line.ForeColor);
                                if (colorMap.ContainsKey(lineColor)) {
                                    changed = true;
                                    PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(69760), SlideAnimation.SlideAnimator.ColorChoice.ColorKind.Color_Theme.ToString());
                                    PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(69794), colorMap[lineColor].ToString());
                                }
                            }
                            if (AutoPlayCheck.Checked && shape.HasTextFrame == MsoTriState.msoTrue) {
                                int textColor = PowerPointHelpers.ResolveColorRgb(shape.TextFrame.TextRange.Font.Color);
                                if (colorMap.ContainsKey(textColor)) {
                                    changed = true;
                                    PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(69600), SlideAnimation.SlideAnimator.ColorChoice.ColorKind.Color_Theme.ToString());
                                    PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(69634), colorMap[textColor].ToString());
                                }
                            }
                        }
                        // If nothing matched, the shape is left completely unchanged, including
                        // its scene tags.
                        if (changed) {
                            if (!PowerPointHelpers.ShapeHasTag(shape, Resources3.StringTable.GetString2(57988)) && !PowerPointHelpers.ShapeHasTag(shape, Resources3.StringTable.GetString2(58044))) {
                                PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(57988), SlideAnimation.SlideAnimator.FillScope.SceneShape.ToString());
                                PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(58044), SlideAnimation.SlideAnimator.SceneKind.SceneSimpleShape.ToString());
                            }
                        }
                    }
                }
            }
            // The tag list is refreshed even when no shape matched, as long as the registry was
            // not empty.
            RefreshTagList();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Dictionary<int, int> ReadColorMap(Slide slide) {
            // Keys are colors and values are indexes, the reverse of the stored order: a tag of
            // "0,255|1,65280" becomes {255: 0, 65280: 1}. A missing or null tag gives an empty
            // map.
            Dictionary<int, int> map = new Dictionary<int, int>();
            if (PowerPointHelpers.SlideHasTag(slide, Resources3.StringTable.GetString2(74254))) {
                string tagValue = PowerPointHelpers.GetSlideTagValue(slide, Resources3.StringTable.GetString2(74254));
                if (tagValue != null) {
                    string[] entries = tagValue.Split(new char[] { '|' });
                    if (entries.Length > 0) {
                        foreach (string entry in entries) {
                            int index = -1;
                            int color = -1;
                            string[] parts = entry.Split(new char[] { ',' });
                            // Entries with fewer than two comma-separated parts, or parts that are
                            // not integers, are skipped silently; any parts after the second are
                            // ignored.
                            if (parts.Length >= 2 && int.TryParse(parts[0], out index) && int.TryParse(parts[1], out color)) {
                                // When a color appears twice, the first index wins: "0,255|3,255"
                                // yields {255: 0}.
                                if (!map.ContainsKey(color)) {
                                    map.Add(color, index);
                                }
                            }
                        }
                    }
                }
            }
            // Callers treat Count zero as "no registry": ApplyColorsClick warns and stops, and
            // RegisterColorClick then starts indexing at 0.
            return map;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RegisterColorClick(object sender, EventArgs e) {
            if (PowerPointHelpers.HasSelectedSlides(null)) {
                // The preview panel's color becomes the int key stored in the registry, which
                // ApplyColorsClick later compares with the colors returned by ResolveColorRgb.
                int color = Conversion.ColorMatcher.ToBgrHex(PreviewPanel.Value);
                // Only the first selected slide is updated, even when several slides are selected.
                Slide slide = PowerPointHelpers.GetSelectedSlides()[1];
                if (PowerPointHelpers.SlideHasTag(slide, Resources3.StringTable.GetString2(74254))) {
                    Dictionary<int, int> colorMap = ReadColorMap(slide);
                    // A color that is already registered changes nothing, and the tag list is not
                    // refreshed either.
                    if (!colorMap.ContainsKey(color)) {
                        // The new index is the entry count before the add, so with two colors
                        // registered the new color gets index 2.
                        colorMap.Add(color, colorMap.Count);
                        // This test always passes right after an Add, so the tag is always
                        // rewritten when a new color is added.
                        if (colorMap.Count > 0) {
                            string serialized = "";
                            // The whole tag is rebuilt from the map, writing the index before the
                            // color to match parts[0] and parts[1] in ReadColorMap; for the tag to
                            // read back, the two separators must be ',' and '|'. Entries that
                            // ReadColorMap dropped as malformed or duplicate are not written
                            // again.
                            foreach (KeyValuePair<int, int> pair in colorMap) {
                                if (serialized == "") {
                                    serialized = pair.Value.ToString() + Resources3.StringTable.GetString2(57982) + pair.Key.ToString();
                                } else {
                                    serialized += Resources3.StringTable.GetString2(60816) + pair.Value.ToString() + Resources3.StringTable.GetString2(57982) + pair.Key.ToString();
                                }
                            }
                            PowerPointHelpers.SetSlideTag(slide, Resources3.StringTable.GetString2(74254), serialized);
                            RefreshTagList();
                        }
                    }
                } else {
                    // With no tag yet, the first entry is produced by a format string whose only
                    // argument is the color, so the format text supplies everything else in the
                    // entry. A tag that exists but holds nothing parseable takes the branch above
                    // instead and starts at index 0.
                    PowerPointHelpers.SetSlideTag(slide, Resources3.StringTable.GetString2(74254), string.Format(Resources3.StringTable.GetString2(361562), color));
                    RefreshTagList();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private int NextColorIndex(Dictionary<int, int> dictColorFrequent) {
            if (dictColorFrequent.Count == 0) {
                return 1;
            }
            List<int> lsFrequents = new List<int>();
            foreach (KeyValuePair<int, int> pair in dictColorFrequent) {
                lsFrequents.Add(pair.Value);
            }
            // Sorting ascending puts the maximum last; the keys (colors) play no part in the
            // result.
            lsFrequents.Sort();
            return lsFrequents[lsFrequents.Count - 1] + 1;
        }
    }
}
