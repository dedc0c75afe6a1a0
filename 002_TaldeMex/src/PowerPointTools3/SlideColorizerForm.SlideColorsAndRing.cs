/*
 * Tags PowerPoint slides and shapes with color and scene metadata that the slide animator reads,
 * and backs the form's buttons for cloning effects, filling shapes from a file and building a
 * shape ring. ApplyColorsToSlides reads the solid or gradient color of each selected slide's
 * background, shape fills, lines and fonts. It gives each distinct RGB value an index in one
 * per-slide dictionary and writes that index into the tag of every element using the color. It
 * then stores the whole color-to-index map on the slide. The handlers share the form's controls
 * and the PowerPointHelpers tag calls, so the checkboxes and the combo box decide which parts of a
 * slide get tagged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using SyvoMex;
using System.Security.Cryptography;
using ListItems;
using Microsoft.Office.Interop.PowerPoint;
using Conversion;
using Microsoft.Office.Core;
using ColorPickerHost;
using Tools;
using PowerPointTools2;
using Controls;
using App.Common;
using SlideAnimation;
using ShapeArrangement;
using Resources3;

namespace PowerPointTools3
{
    partial class SlideColorizerForm : TitleBarForm
    {
        /// <summary>
        /// Handles each selected slide on its own, keeping one map per slide from RGB value to
        /// color index. Background, then shapes, add entries to that map, and at the end the map is
        /// serialized into the slide's color_back_rand tag. With no slide selected nothing happens.
        /// </summary>
        void ApplyColorsToSlides(object a, EventArgs b)
        {
            // The Random is seeded from the hash code of a new RNGCryptoServiceProvider object.
            // Only the line-color branch below uses it, to vary the keys it retries.
            Random ranColor = new Random(
                new RNGCryptoServiceProvider().GetHashCode()
                );

            if (PowerPointHelpers.HasSelectedSlides(null))
            {
                Microsoft.Office.Interop.PowerPoint.SlideRange sl = PowerPointHelpers.GetSelectedSlides();
                foreach (Microsoft.Office.Interop.PowerPoint.Slide s in sl)
                {
                    // The map returned by ReadColorMap seeds this slide's entries, and each new
                    // RGB value seen below is added to it. So a color that is already in the map
                    // keeps its index, and every element with that RGB shares one index.
                    Dictionary<int, int> dicColor = ReadColorMap(s);
                    int c = -1;
                    // A solid background is tagged only when BackgroundCheckBox is checked. A
                    // gradient background is tagged whatever that box says, and other fill types
                    // get no background tags.
                    if (s.Background.Fill.Type == MsoFillType.msoFillSolid && BackgroundCheckBox.Checked)
                    {
                        c = PowerPointHelpers.ResolveColorRgb(s.Background.Fill.ForeColor);
                        if (!dicColor.ContainsKey(c))
                            dicColor.Add(c, NextColorIndex(dicColor));

                        PowerPointHelpers.SetSlideTag(s, ShapeAttribute.color_back, SlideAnimator.ColorChoice.ColorKind.Color_Theme.ToString());
                        PowerPointHelpers.SetSlideTag(s, ShapeAttribute.color_back_value, dicColor[c].ToString());
                    }
                    else if (s.Background.Fill.Type == MsoFillType.msoFillGradient)
                    {
                        // Any exception while reading the gradient is swallowed. The slide still
                        // goes on to shape processing, and because the tags are written only after
                        // the stop loop, a failure inside the loop leaves no gradient tags.
                        try
                        {
                            // Builds one entry per gradient stop in the form
                            // position_index|transparency_1, joined with semicolons. For example,
                            // a stop at position 0 whose color got index 2, with transparency 0,
                            // gives "0_2|0_1".
                            string cp = "";
                            foreach (GradientStop gs in s.Background.Fill.GradientStops)
                            {
                                if (cp != "")
                                    cp += ";";

                                c = PowerPointHelpers.ResolveCoreColorRgb(gs.Color);
                                int t = -1;
                                if (!dicColor.ContainsKey(c))
                                {
                                    t = NextColorIndex(dicColor);
                                    dicColor.Add(c, t);
                                }
                                cp += string.Format("{0}_{1}|{2}_{3}", gs.Position, dicColor[c], gs.Transparency, 1);
                            }

                            // An empty string means the gradient had no stops, and then no
                            // gradient tags are written.
                            if (cp != "")
                            {
                                PowerPointHelpers.SetSlideTag(s, ShapeAttribute.color_back, SlideAnimator.ColorChoice.ColorKind.Color_Gradient.ToString());
                                PowerPointHelpers.SetSlideTag(s, ShapeAttribute.color_back_value, cp);
                                PowerPointHelpers.SetSlideTag(s, ShapeAttribute.color_gtype, s.Background.Fill.GradientColorType.ToString());
                                // The gradient degree is stored only for one-color gradients. The
                                // other gradient properties are stored for every gradient.
                                if (s.Background.Fill.GradientColorType == MsoGradientColorType.msoGradientOneColor)
                                    PowerPointHelpers.SetSlideTag(s, ShapeAttribute.color_gdegree, s.Background.Fill.GradientDegree.ToString());

                                PowerPointHelpers.SetSlideTag(s, ShapeAttribute.color_gstyle, s.Background.Fill.PresetGradientType.ToString());
                                PowerPointHelpers.SetSlideTag(s, ShapeAttribute.color_gstyle2, s.Background.Fill.GradientStyle.ToString());
                                PowerPointHelpers.SetSlideTag(s, ShapeAttribute.color_gangle, s.Background.Fill.GradientAngle.ToString());
                                PowerPointHelpers.SetSlideTag(s, ShapeAttribute.color_gvariant, s.Background.Fill.GradientVariant.ToString());
                            }
                        }
                        catch { }
                    }

                    if (s.Shapes.Count > 0)
                    {
                        // Shapes are visited only if at least one of fill, line or font tagging is
                        // enabled. When none is, the scene tags below are not added either.
                        if (FillCheckBox.Checked || LineCheckBox.Checked || AutoPlayCheck.Checked)
                        {
                            foreach (Microsoft.Office.Interop.PowerPoint.Shape sp in s.Shapes)
                            {
                                // For a group, each child gets its own color tags. The group shape
                                // itself then gets fixed values from the string table for all six
                                // color tags, so the group carries no single color of its own.
                                if (sp.Type == MsoShapeType.msoGroup)
                                {
                                    foreach (Microsoft.Office.Interop.PowerPoint.Shape sp2 in sp.GroupItems)
                                    {
                                        if (FillCheckBox.Checked && sp2.Fill.Type == MsoFillType.msoFillSolid && sp2.Fill.Visible == MsoTriState.msoTrue)
                                        {
                                            c = PowerPointHelpers.ResolveColorRgb(sp2.Fill.ForeColor);
                                            if (!dicColor.ContainsKey(c))
                                                dicColor.Add(c, NextColorIndex(dicColor));

                                            PowerPointHelpers.SetShapeTag(sp2, ShapeAttribute.color_fill, SlideAnimator.ColorChoice.ColorKind.Color_Theme.ToString());
                                            PowerPointHelpers.SetShapeTag(sp2, ShapeAttribute.color_fill_value, dicColor[c].ToString());
                                        }
                                        if (LineCheckBox.Checked && sp2.Line.Visible == MsoTriState.msoTrue)
                                        {
                                            c = PowerPointHelpers.ResolveColorRgb(sp2.Line.ForeColor);
                                            if (!dicColor.ContainsKey(c))
                                                dicColor.Add(c, NextColorIndex(dicColor));

                                            PowerPointHelpers.SetShapeTag(sp2, ShapeAttribute.color_line, SlideAnimator.ColorChoice.ColorKind.Color_Theme.ToString());
                                            PowerPointHelpers.SetShapeTag(sp2, ShapeAttribute.color_line_value, dicColor[c].ToString());
                                        }
                                        // For a child inside a group, the font is tagged when the
                                        // TextFrame2 font fill is solid. For a top-level shape it
                                        // is tagged when the text frame has text. In both cases
                                        // the RGB is read from the older TextFrame font color.
                                        if (AutoPlayCheck.Checked && sp2.HasTextFrame == MsoTriState.msoTrue && sp2.TextFrame2.TextRange.Font.Fill.Type == MsoFillType.msoFillSolid)
                                        {
                                            c = PowerPointHelpers.ResolveColorRgb(sp2.TextFrame.TextRange.Font.Color);
                                            if (!dicColor.ContainsKey(c))
                                                dicColor.Add(c, NextColorIndex(dicColor));

                                            PowerPointHelpers.SetShapeTag(sp2, ShapeAttribute.color_font, SlideAnimator.ColorChoice.ColorKind.Color_Theme.ToString());
                                            PowerPointHelpers.SetShapeTag(sp2, ShapeAttribute.color_font_value, dicColor[c].ToString());
                                        }
                                    }
                                    PowerPointHelpers.SetShapeTag(sp, ShapeAttribute.color_fill, StringTable.GetString2(77288));
                                    PowerPointHelpers.SetShapeTag(sp, ShapeAttribute.color_fill_value, StringTable.GetString2(78328));
                                    PowerPointHelpers.SetShapeTag(sp, ShapeAttribute.color_line, StringTable.GetString2(77312));
                                    PowerPointHelpers.SetShapeTag(sp, ShapeAttribute.color_line_value, StringTable.GetString2(237710));
                                    PowerPointHelpers.SetShapeTag(sp, ShapeAttribute.color_font, StringTable.GetString2(237746));
                                    PowerPointHelpers.SetShapeTag(sp, ShapeAttribute.color_font_value, StringTable.GetString2(237770));
                                }
                                else
                                {
                                    if (FillCheckBox.Checked && sp.Fill.Type == MsoFillType.msoFillSolid && sp.Fill.Visible == MsoTriState.msoTrue)
                                    {
                                        c = PowerPointHelpers.ResolveColorRgb(sp.Fill.ForeColor);
                                        if (!dicColor.ContainsKey(c))
                                            dicColor.Add(c, NextColorIndex(dicColor));

                                        PowerPointHelpers.SetShapeTag(sp, ShapeAttribute.color_fill, SlideAnimator.ColorChoice.ColorKind.Color_Theme.ToString());
                                        PowerPointHelpers.SetShapeTag(sp, ShapeAttribute.color_fill_value, dicColor[c].ToString());
                                    }
                                    if (LineCheckBox.Checked && sp.Line.Visible == MsoTriState.msoTrue)
                                    {
                                        c = PowerPointHelpers.ResolveColorRgb(sp.Line.ForeColor);
                                        // Unlike the other branches, a new line color gets its key
                                        // from the low 32 bits of the current tick count and not
                                        // from NextColorIndex. Up to ten retries add a random 0–99
                                        // to a fresh tick value while the key is already taken.
                                        // After the tenth try the last value is used even if it
                                        // still collides, which is possible because dictionary
                                        // values may repeat.
                                        if (!dicColor.ContainsKey(c))
                                        {
                                            DateTime nnow = DateTime.Now;
                                            int cn = (int)nnow.Ticks;
                                            int max_times = 10;
                                            while (max_times-- > 0 && dicColor.ContainsValue(cn))
                                                cn = (int)DateTime.Now.Ticks + ranColor.Next(100);

                                            dicColor.Add(c, cn);
                                        }
                                        PowerPointHelpers.SetShapeTag(sp, ShapeAttribute.color_line, SlideAnimator.ColorChoice.ColorKind.Color_Theme.ToString());
                                        PowerPointHelpers.SetShapeTag(sp, ShapeAttribute.color_line_value, dicColor[c].ToString());
                                    }
                                    if (AutoPlayCheck.Checked && sp.HasTextFrame == MsoTriState.msoTrue && sp.TextFrame2.HasText == MsoTriState.msoTrue)
                                    {
                                        c = PowerPointHelpers.ResolveColorRgb(sp.TextFrame.TextRange.Font.Color);
                                        if (!dicColor.ContainsKey(c))
                                            dicColor.Add(c, NextColorIndex(dicColor));

                                        PowerPointHelpers.SetShapeTag(sp, ShapeAttribute.color_font, SlideAnimator.ColorChoice.ColorKind.Color_Theme.ToString());
                                        PowerPointHelpers.SetShapeTag(sp, ShapeAttribute.color_font_value, dicColor[c].ToString());
                                    }
                                }
                                // Scene tags are added only when the shape has neither tag yet, so
                                // a scene type set earlier (for example by CreateShapeRing) is not
                                // overwritten. This covers every top-level shape, groups included.
                                if (!PowerPointHelpers.ShapeHasTag(sp, ShapeAttribute.scene_type) && !PowerPointHelpers.ShapeHasTag(sp, ShapeAttribute.scene_simple))
                                {
                                    PowerPointHelpers.SetShapeTag(sp, ShapeAttribute.scene_type, SlideAnimator.FillScope.SceneShape.ToString());
                                    PowerPointHelpers.SetShapeTag(sp, ShapeAttribute.scene_simple, SlideAnimator.SceneKind.SceneSimpleShape.ToString());
                                }
                            }
                        }
                    }

                    // Serializes the map as index_rgb_1 entries joined by semicolons, in the
                    // dictionary's enumeration order. For example, entries 16711680→0 and 65280→1
                    // give "0_16711680_1;1_65280_1". The tag list is refreshed only when the map
                    // is non-empty.
                    if (dicColor.Count > 0)
                    {
                        string cp = "";
                        foreach (KeyValuePair<int, int> kv in dicColor)
                        {
                            if (cp == "")
                                cp = kv.Value.ToString() + "_" + kv.Key.ToString();
                            else
                                cp += ";" + kv.Value.ToString() + "_" + kv.Key.ToString();

                            cp += "_1";
                        }
                        PowerPointHelpers.SetSlideTag(s, ShapeAttribute.color_back_rand, cp);
                        RefreshTagList();
                    }
                }
            }
        }

        /// <summary>
        /// Works only on the first selected slide, since interop collections are 1-based. The first
        /// effect of the first interactive sequence is the one copied. With two or more sequences
        /// it is cloned into the second sequence at index -1, and with exactly one it is cloned
        /// back into that same sequence. With none, nothing happens.
        /// </summary>
        void CloneAnimationSequence(object a, EventArgs b)
        {
            Microsoft.Office.Interop.PowerPoint.Slide s = PowerPointHelpers.GetSelectedSlides()[1];
            if (s.TimeLine.InteractiveSequences.Count > 1)
            {
                s.TimeLine.InteractiveSequences[2].Clone(s.TimeLine.InteractiveSequences[1][1], -1);
            }
            else
            {
                if (s.TimeLine.InteractiveSequences.Count > 0)
                    s.TimeLine.InteractiveSequences[1].Clone(s.TimeLine.InteractiveSequences[1][1]);
            }
        }

        void OnNoOpClick(object a, EventArgs b)
        {
        }

        /// <summary>
        /// Asks for a single .json file and passes its path, with the current shape selection, to
        /// ShapeArranger.FillShapesWithImage. It does nothing if no shape is selected, the dialog
        /// is cancelled, or the chosen file no longer exists.
        /// </summary>
        void ImportFileToShape(object a, EventArgs b)
        {
            if (PowerPointHelpers.HasSelectedShapes(null))
            {
                Microsoft.Office.Interop.PowerPoint.ShapeRange sr = PowerPointHelpers.GetSelectedShapeRange();
                System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
                dialog.Title = "替换形状";
                dialog.Multiselect = false;
                dialog.Filter = "动画文件|*.json";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    if (System.IO.File.Exists(dialog.FileName))
                    {
                        ShapeArranger.GetInstance().FillShapesWithImage(sr, dialog.FileName, false, null, null);
                    }
                }
            }
        }

        /// <summary>
        /// The ring count is parsed from PathTextBox. Text that is not a number, or a value below
        /// 1, makes the handler do nothing. BuildShapeRing works on the first selected slide and
        /// fills output with lists of shapes grouped under keys 0, 1 and 2.
        /// </summary>
        void CreateShapeRing(object a, EventArgs b)
        {
            int ringCount = 1;
            if (int.TryParse(PathTextBox.Text, out ringCount) && ringCount >= 1)
            {
                Dictionary<int, List<Microsoft.Office.Interop.PowerPoint.Shape>> output = new Dictionary<int, List<Microsoft.Office.Interop.PowerPoint.Shape>>();
                ShapeArranger.GetInstance().BuildShapeRing(PowerPointHelpers.GetSelectedSlides()[1], ringCount, 360f, 360f, 480f, 270f, true, false, true, ref output);
                // The shape stored under key 0 becomes the anchor for keys 1 and 2. Their tags are
                // written onto it and their format strings include its Id, so key 0 has to be
                // enumerated before the other keys.
                Microsoft.Office.Interop.PowerPoint.Shape shape = null;
                if (output.Count > 0)
                {
                    foreach (KeyValuePair<int, List<Microsoft.Office.Interop.PowerPoint.Shape>> kv in output)
                    {
                        if (kv.Key == 0)
                        {
                            // The anchor loses its outline and is tagged as a turntable scene
                            // shape. Because of this tag, a later ApplyColorsToSlides run leaves
                            // its scene type unchanged.
                            kv.Value[0].Line.Visible = MsoTriState.msoFalse;
                            shape = kv.Value[0];
                            PowerPointHelpers.SetShapeTag(shape, ShapeAttribute.scene_type, SlideAnimator.FillScope.SceneShape.ToString());
                            PowerPointHelpers.SetShapeTag(shape, ShapeAttribute.scene_simple, SlideAnimator.SceneKind.SceneTurntable.ToString());
                        }
                        else if (kv.Key == 1)
                        {
                            // The anchor records how many key-1 shapes there are and gets fixed
                            // fill tags from the string table.
                            PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(77028), kv.Value.Count.ToString());
                            PowerPointHelpers.SetShapeTag(shape, ShapeAttribute.color_fill, StringTable.GetString2(77288));
                            PowerPointHelpers.SetShapeTag(shape, ShapeAttribute.color_fill_value, StringTable.GetString2(78328));

                            foreach (Microsoft.Office.Interop.PowerPoint.Shape sShape in kv.Value)
                            {

                                // Each key-1 shape gets a solid fill in a random color. It is
                                // tagged with a string built from the anchor Id and the shape's
                                // position in the list, and is marked as a random-color fill.
                                sShape.Fill.Solid();
                                sShape.Fill.ForeColor.RGB = ColorMatcher.RandomBgrHex();
                                PowerPointHelpers.SetShapeTag(sShape, ShapeAttribute.color_animation, string.Format(StringTable.GetString2(72208), shape.Id, kv.Value.IndexOf(sShape)));

                                PowerPointHelpers.SetShapeTag(sShape, ShapeAttribute.color_fill, SlideAnimator.ColorChoice.ColorKind.Color_Rand.ToString());
                                PowerPointHelpers.SetShapeTag(sShape, ShapeAttribute.color_fill_value, StringTable.GetString2(78068));

                            }
                        }
                        else if (kv.Key == 2)
                        {
                            // The anchor records how many key-2 shapes there are. Each of those
                            // shapes is tagged with a string built from the anchor Id and its
                            // current text.
                            PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(77068), kv.Value.Count.ToString());
                            foreach (Microsoft.Office.Interop.PowerPoint.Shape sShape in kv.Value)
                            {
                                PowerPointHelpers.SetShapeTag(sShape, ShapeAttribute.text, string.Format(StringTable.GetString2(72208), shape.Id, sShape.TextFrame2.TextRange.Text));
                            }
                        }

                    }

                }
            }
        }

        /// <summary>
        /// The list item's Tag must hold a KeyValuePair&lt;int,int&gt; of index and color, or the
        /// cast throws. The color part is converted from BGR form for the input control. The pair
        /// is also kept on the control's Tag so later edits know which map entry they belong to.
        /// </summary>
        void ShowColorPairValue(TagListItem a)
        {
            KeyValuePair<int, int> tag =
                (KeyValuePair<int, int>)a.Tag;

            ColorValueInput.Value = ColorMatcher.FromBgrHex(tag.Value);
            ColorValueInput.Tag = a.Tag;
        }

        /// <summary>
        /// Writes an RGB background tag only when a current slide exists and the color mode combo
        /// is at index 3. The stored value is taken from ColorValuePicker converted to BGR form,
        /// not from the Color passed in.
        /// </summary>
        void ApplyRgbColorToSlide(Color a)
        {
            if (CurrentSlide != null && ColorModeCombo.SelectedIndex == 3)
            {
                PowerPointHelpers.SetSlideTag(CurrentSlide, ShapeAttribute.color_back, SlideAnimator.ColorChoice.ColorKind.Color_RGB.ToString());
                PowerPointHelpers.SetSlideTag(CurrentSlide, ShapeAttribute.color_back_value, ColorMatcher.ToBgrHex(ColorValuePicker.Value).ToString());
            }
        }
    }
}
