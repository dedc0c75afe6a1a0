/*
 * Edits and stores the colour mapping of the current slide, and handles picture replacement,
 * animation export and import, and copying and pasting of tags. Each ColorGrid row carries a
 * KeyValuePair tag pairing a key with a colour encoded by ColorMatcher.ToBgrHex. Changing or
 * randomising colours rewrites those row tags, rebuilds a key-to-colour map from them, serialises
 * it into one slide tag and mirrors new values into ThemeCombo items. The colour mode combo writes
 * a pair of slide tags holding a mode kind and a value. The tag copy needs ReloadShapeData to fill
 * CopiedShapeProperties or ShapePropertyList before ApplyShapeProperties can write anything back.
 */
namespace PowerPointTools3
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;
    using Microsoft.Office.Interop.PowerPoint;
    using App.Common;
    using App.Animation.Shared;
    using AnimationModels;
    using Conversion;
    using Dialogs3;
    using PowerPointTools2;
    using SyvoMex;
    using Resources3;
    using ShapeArrangement;
    using SlideAnimation;
    using ListItems;

    internal partial class SlideColorizerForm : TitleBarForm
    {
        /// <summary>
        /// 切换主题颜色的时候，改变主题的颜色
        /// </summary>
        private void ApplyColorToMatches(System.Drawing.Color cc)
        {
            // Nothing is changed when no slide is current, so the cast and the map read below only
            // run against a live slide.
            if (this.CurrentSlide != null)
            {
                // ColorValueInput.Tag must hold a KeyValuePair<int, int> (key, encoded colour) for
                // the row being edited; any other tag type makes this unboxing cast throw.
                KeyValuePair<int, int> oldValue = (KeyValuePair<int, int>)ColorValueInput.Tag;

                // The map already stored on the slide is read first; the rebuild below only
                // happens when no stored value equals the edited row's key.
                Dictionary<int, int> newMap = ReadColorMap(CurrentSlide);
                if (!newMap.ContainsValue(oldValue.Key))
                {
                    // The stored map is emptied and rebuilt from every grid row, so the saved tag
                    // always reflects the grid's current contents rather than a partial patch.
                    newMap.Clear();
                    foreach (TagListItem pc in ColorGrid.Items)
                    {
                        KeyValuePair<int, int> tagValue = (KeyValuePair<int, int>)pc.Tag;
                        if (tagValue.Key == oldValue.Key)
                        {
                            // Only the row whose key matches the edited key gets the new colour
                            // text and a new tag; the other rows keep their existing tags and go
                            // into the map unchanged.
                            pc.SubItems[1].Text = string.Format(StringTable.GetString2(361604), cc.R, cc.G, cc.B);
                            tagValue = new KeyValuePair<int, int>(oldValue.Key, ColorMatcher.ToBgrHex(cc));
                            pc.Tag = tagValue;
                        }

                        // Dictionary.Add throws on a repeated key, so every grid row must have a
                        // distinct key for the rebuild to finish.
                        newMap.Add(tagValue.Key, tagValue.Value);
                    }

                    //颜色主题改变
                    foreach (object item in ThemeCombo.Items)
                    {
                        ValueItem comboItem = item as ValueItem;
                        if (comboItem != null)
                        {
                            KeyValuePair<int, int> index = (KeyValuePair<int, int>)comboItem.GetTag();
                            if (index.Key == oldValue.Key)
                            {
                                comboItem.SetTag(index);
                            }
                        }
                    }

                    // The pairs are joined into one string, with a separator between key and value
                    // and a second separator between pairs. Example: pairs (1, 255) and (2, 65280)
                    // give "1", sep, "255", sep2, "2", sep, "65280", with no leading sep2 before
                    // the first pair.
                    string result = "";
                    foreach (KeyValuePair<int, int> pair in newMap)
                    {
                        if (result == "")
                            result = pair.Key.ToString() + StringTable.GetString2(57982) + pair.Value.ToString();
                        else
                            result = result + StringTable.GetString2(60816) + pair.Key.ToString() + StringTable.GetString2(57982) + pair.Value.ToString();
                    }
                    // The serialised map overwrites the slide tag, so whatever ReadColorMap
                    // returns next time comes from this string.
                    PowerPointHelpers.SetSlideTag(this.CurrentSlide, StringTable.GetString2(74254), result);
                }
            }
        }

        private void OnPageItemClick(object sender, ClickEventArgs e)
        {
            // e.ItemIndex indexes ColorGrid.Items directly, so the clicked row's stored pair is
            // what ShowColorPairValue displays.
            TagListItem pc = ColorGrid.Items[e.ItemIndex];
            ShowColorPairValue(pc);
        }

        /// <summary>
        /// 应用到当前页
        /// </summary>
        private void OnApplyButtonClick(object sender, EventArgs e)
        {
            if (this.CurrentSlide == null)
                return;

            // Only the keys of the selected rows are collected; the colours travel with the
            // slide's stored map, not with this list.
            List<int> mapKeys = new List<int>();
            foreach (TagListItem pc in ColorGrid.SelectedItems)
            {
                KeyValuePair<int, int> tagValue = (KeyValuePair<int, int>)pc.Tag;
                mapKeys.Add(tagValue.Key);
            }
            // With no rows selected nothing is applied and the list is not refreshed.
            if (mapKeys.Count > 0)
            {
                // The list is refreshed after the mapping is applied so the grid shows the slide's
                // resulting state.
                SlideAnimator.GetInstance().ApplyColorMappings(this.CurrentSlide, mapKeys);
                RefreshColorList();
            }
        }

        /// <summary>
        /// 随机生成颜色
        /// </summary>
        private void OnRandomizeClick(object sender, EventArgs e)
        {
            // Every row gets a new random colour, so this map ends up with one entry per grid row,
            // keyed like the row tags.
            Dictionary<int, int> pcMap = new Dictionary<int, int>();
            foreach (TagListItem pc in ColorGrid.Items)
            {
                KeyValuePair<int, int> tagValue = (KeyValuePair<int, int>)pc.Tag;

                // The row text and the row tag are both updated so the display and the stored
                // value stay in step.
                Color c = ColorMatcher.RandomColor();
                pc.SubItems[1].Text = string.Format(StringTable.GetString2(361604), c.R, c.G, c.B);
                tagValue = new KeyValuePair<int, int>(tagValue.Key, ColorMatcher.ToBgrHex(c));
                pc.Tag = tagValue;

                // As in ApplyColorToMatches, a repeated row key makes Dictionary.Add throw.
                pcMap.Add(tagValue.Key, tagValue.Value);
            }

            //统一颜色主题，刷新对象列表颜色
            foreach (object item in ThemeCombo.Items)
            {
                ValueItem comboItem = item as ValueItem;
                if (comboItem != null)
                {
                    // Theme entries whose key matches a randomised row take the new colour;
                    // entries with keys that have no grid row keep their old value.
                    KeyValuePair<int, int> index = (KeyValuePair<int, int>)comboItem.GetTag();
                    if (pcMap.ContainsKey(index.Key))
                    {
                        comboItem.SetTag(new KeyValuePair<int, int>(index.Key, pcMap[index.Key]));
                    }
                }
            }

            // Same serialisation as in ApplyColorToMatches: the first pair has no leading pair
            // separator, each later pair is prefixed with one.
            string result = "";
            foreach (KeyValuePair<int, int> pair in pcMap)
            {
                if (result == "")
                    result = pair.Key.ToString() + StringTable.GetString2(57982) + pair.Value.ToString();
                else
                    result = result + StringTable.GetString2(60816) + pair.Key.ToString() + StringTable.GetString2(57982) + pair.Value.ToString();
            }
            // Unlike ApplyColorToMatches, this path writes the tag without checking CurrentSlide
            // first.
            PowerPointHelpers.SetSlideTag(this.CurrentSlide, StringTable.GetString2(74254), result);

            {
                //设置参数
                {
                    // In theme mode (index 1) the mode and value tags are rewritten from the
                    // selected theme item, because its colour may just have been replaced by the
                    // randomisation above.
                    if (ColorModeCombo.SelectedIndex == 1)
                    {
                        AnimationModels.ValueItem unifySelect = ThemeCombo.SelectedItem as AnimationModels.ValueItem;
                        if (unifySelect != null)
                        {
                            KeyValuePair<int, int> index = (KeyValuePair<int, int>)unifySelect.GetTag();
                            // The first tag records the mode kind as the enum name; the second
                            // records the theme key, not the colour, so the colour is resolved
                            // through the key.
                            PowerPointHelpers.SetSlideTag(this.CurrentSlide, StringTable.GetString2(75550), SlideAnimator.ColorChoice.ColorKind.Color_Theme.ToString());
                            PowerPointHelpers.SetSlideTag(this.CurrentSlide, StringTable.GetString2(75528), index.Key.ToString());
                            // The picker is set to the theme item's decoded colour so it shows the
                            // colour that mode will use.
                            ColorValuePicker.Value = ColorMatcher.FromBgrHex(index.Value);
                        }
                    }
                }
            }
        }

        private void OnModeChanged(object sender, EventArgs e)
        {
            if (this.CurrentSlide == null)
                return;    

            // Index 0 removes both tags, which leaves the slide with no colour mode recorded.
            if (ColorModeCombo.SelectedIndex == 0)
            {
                // Both the mode tag and the value tag are removed together, so they are never left
                // half set.
                PowerPointHelpers.DeleteSlideTag(this.CurrentSlide, StringTable.GetString2(75550));
                PowerPointHelpers.DeleteSlideTag(this.CurrentSlide, StringTable.GetString2(75528));
                return;
            }
            else
                if (ColorModeCombo.SelectedIndex == 1)
                {
                    // Theme mode (index 1) writes nothing when ThemeCombo has no ValueItem
                    // selected, so the tags keep their previous values.
                    AnimationModels.ValueItem unifySelect = ThemeCombo.SelectedItem as AnimationModels.ValueItem;
                    if (unifySelect != null)
                    {
                        KeyValuePair<int, int> index = (KeyValuePair<int, int>)unifySelect.GetTag();
                        PowerPointHelpers.SetSlideTag(this.CurrentSlide, StringTable.GetString2(75550), SlideAnimator.ColorChoice.ColorKind.Color_Theme.ToString());
                        PowerPointHelpers.SetSlideTag(this.CurrentSlide, StringTable.GetString2(75528), index.Key.ToString());
                        ColorValuePicker.Value = ColorMatcher.FromBgrHex(index.Value);
                    }
                }
                else
                    if (ColorModeCombo.SelectedIndex == 2)
                    {
                        // Random mode (index 2) stores a fixed value string from the string table
                        // instead of a colour or key.
                        PowerPointHelpers.SetSlideTag(this.CurrentSlide, StringTable.GetString2(75550), SlideAnimator.ColorChoice.ColorKind.Color_Rand.ToString());
                        PowerPointHelpers.SetSlideTag(this.CurrentSlide, StringTable.GetString2(75528), StringTable.GetString2(78068));
                    }
                    else
                    {
                        // Every other index is treated as explicit RGB mode, storing the picker's
                        // colour encoded through ToBgrHex as a decimal integer string.
                        PowerPointHelpers.SetSlideTag(this.CurrentSlide, StringTable.GetString2(75550), SlideAnimator.ColorChoice.ColorKind.Color_RGB.ToString());
                        PowerPointHelpers.SetSlideTag(this.CurrentSlide, StringTable.GetString2(75528), ColorMatcher.ToBgrHex(ColorValuePicker.Value).ToString());
                    }

        }

        private void OnThemeSelectionChanged(object sender, EventArgs e)
        {
            // Theme changes only touch the slide tags while theme mode is selected; in other modes
            // picking a theme has no effect here.
            if (ColorModeCombo.SelectedIndex == 1)
            {
                AnimationModels.ValueItem unifySelect = ThemeCombo.SelectedItem as AnimationModels.ValueItem;
                if (unifySelect != null)
                {
                    KeyValuePair<int, int> index = (KeyValuePair<int, int>)unifySelect.GetTag();
                    PowerPointHelpers.SetSlideTag(this.CurrentSlide, StringTable.GetString2(75550), SlideAnimator.ColorChoice.ColorKind.Color_Theme.ToString());
                    PowerPointHelpers.SetSlideTag(this.CurrentSlide, StringTable.GetString2(75528), index.Key.ToString());
                    ColorValuePicker.Value = ColorMatcher.FromBgrHex(index.Value);
                }
            }
        }

        /// <summary>
        /// 选择一张图片，使用这张图片作为填充颜色
        /// </summary>
        private void OnPickImageClick(object sender, EventArgs e)
        {
            Shape shape = null;
            // When the selection reaches shapes inside a group, the first leaf shape is used;
            // otherwise the first selected shape; with neither, nothing happens.
            if (PowerPointHelpers.SelectionHasChildShapes())
            {
                shape = PowerPointHelpers.GetSelectedLeafShapeRange()[1];
            }
            else
                if (PowerPointHelpers.HasSelectedShapes(null))
                {
                    shape = PowerPointHelpers.GetSelectedShapeRange()[1];
                }
            if (shape != null)
            {
                // The Office file picker is used rather than a WinForms dialog.
                Microsoft.Office.Core.FileDialog fileDialog = AnimationStore.CurrentAnimation.Application.FileDialog[Microsoft.Office.Core.MsoFileDialogType.msoFileDialogFilePicker];
                fileDialog.AllowMultiSelect = true;
                fileDialog.Filters.Add(StringTable.GetString2(61788), StringTable.GetString2(61902));
                fileDialog.FilterIndex = 1;
                fileDialog.ButtonName = StringTable.GetString2(157042);
                fileDialog.Title = StringTable.GetString2(62008);
                // Office FileDialog.Show returns -1 when the user confirms and 0 when cancelled.
                if (fileDialog.Show() == -1)
                {
                    Slide currentPage = PowerPointHelpers.GetOwningSlide(shape);
                    // Even with multi-select on, only the first chosen file is used.
                    string fileName = fileDialog.SelectedItems.Item(1);
                    // The picture is added to the shape's own slide with the shape's left, top,
                    // width and height, so it takes exactly the old shape's place.
                    Shape newShape = ShapeArranger.GetInstance().AddPictureToSlide(currentPage, new PointF(shape.Left, shape.Top), new SizeF(shape.Width, shape.Height), fileName, false, false);
                    // The new picture then replaces the original shape; the boolean flags choose
                    // which attributes ReplaceShape carries over.
                    ShapeArranger.GetInstance().ReplaceShape(shape, newShape, false, false, false, true, false, false, true, false);
                }
            }
        }

        /// <summary>
        /// 导出为gif
        /// </summary>
        private void OnExportClick(object sender, EventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.ShapeRange shapes = null;
            // Selected shapes take priority over selected slides when choosing what to export.
            if (PowerPointHelpers.HasSelectedShapes(null))
            {
                shapes = PowerPointHelpers.GetSelectedShapeRange();
                // A shape selection with no animation effect at all is rejected with a message and
                // the method stops, so no save dialog appears.
                if (!PowerPointHelpers.ShapeRangeHasAnyEffect(shapes))
                {
                    MessageDisplay.Show2(StringTable.GetString2(238612), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.Notification_Error, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Slide_1, "", false);
                    return;
                }
            }
            else
                if (PowerPointHelpers.HasSelectedSlides(null))
                {
                    // For a slide selection only the first selected slide counts, and only if it
                    // has animations; then all of its shapes are exported.
                    if (PowerPointHelpers.HasAnimationsOnSlide(PowerPointHelpers.GetSelectedSlides()[1]))
                    {
                        shapes = PowerPointHelpers.GetSelectedSlides()[1].Shapes.Range();
                    }
                }
            // shapes stays null when nothing suitable was selected, and that case falls through to
            // the second message.
            if (shapes != null)
            {
                System.Windows.Forms.SaveFileDialog save = new System.Windows.Forms.SaveFileDialog();
                save.Title = StringTable.GetString2(361628);
                save.Filter = StringTable.GetString2(361652);
                if (save.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The stopwatch only wraps the export call, so the reported time leaves out
                    // the time spent in the dialog.
                    System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
                    watch.Start();
                    string gifPath = save.FileName;
                    // gifPath is passed by ref, so the export call can replace the chosen path;
                    // the active presentation's name is passed along with the shapes.
                    SlideAnimator.GetInstance().ExportShapeGroups(shapes, PowerPointHelpers.GetActivePresentation().Name, ref gifPath);
                    watch.Stop();
                    // TotalSeconds is formatted into the completion message, for example 2.5 for
                    // an export that took two and a half seconds.
                    MessageDisplay.Show2(string.Format(StringTable.GetString2(361698), watch.Elapsed.TotalSeconds), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.Notification_Error, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Slide_1, "", false);
                    return;
                }
            }
            else
            {
                MessageDisplay.Show2(StringTable.GetString2(238770), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.Notification_Error, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Slide_1, "", false);
            }
        }

        /// <summary>
        /// 插入gif文件
        /// </summary>
        private void OnImportClick(object sender, EventArgs e)
        {
            // Only one file can be chosen; cancelling the dialog does nothing.
            OpenFileDialog save = new System.Windows.Forms.OpenFileDialog();
            save.Title = StringTable.GetString2(361724);
            save.Multiselect = false;
            save.Filter = StringTable.GetString2(361744);
            if (save.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Stopwatch watch = new Stopwatch();
                watch.Start();
                string gifPath = save.FileName;
                // ApplyFromFile returns an HRESULT, and only S_OK leads to the timing message; any
                // other result shows nothing to the user.
                HRESULT hr = SlideAnimator.GetInstance().ApplyFromFile(gifPath, false, "");
                watch.Stop(); if(hr == HRESULT.S_OK) { 
                    MessageDisplay.Show2(string.Format(StringTable.GetString2(238916), watch.Elapsed.TotalSeconds), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.Notification_Error, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Slide_1, "", false);
                }
            }
        }

        /// <summary>
        /// 复制格式
        /// </summary>
        private void ReloadShapeData(object sender, EventArgs e)
        {
            // Tags are captured from the first match in this order: shapes inside a group, then
            // top-level shapes, then slides.
            if (PowerPointHelpers.SelectionHasChildShapes())
            {
                if (CopiedShapeProperties != null)
                    CopiedShapeProperties.Clear();
                // For grouped children the tags of the whole selected shape list are merged into
                // the single CopiedShapeProperties dictionary.
                CopiedShapeProperties = PowerPointHelpers.GetShapeListTags(PowerPointHelpers.GetSelectedShapeList());
            }
            else
                if (PowerPointHelpers.HasSelectedShapes(null))
                {
                    // Holding Ctrl captures one tag dictionary per selected shape, in selection
                    // order, into ShapePropertyList; CopiedShapeProperties is left as it was.
                    if (PowerPointHelpers.IsControlPressed())
                    {
                        if (ShapePropertyList != null)
                            ShapePropertyList.Clear();
                        Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange = PowerPointHelpers.GetSelectedShapeRange();
                        foreach (Shape shape in shapeRange)
                        {
                            Dictionary<string, string> dict = PowerPointHelpers.GetShapeTags(shape);
                            // ShapePropertyList is appended to after being cleared, so it ends up
                            // with exactly one entry per selected shape.
                            ShapePropertyList.Add(dict);
                        }
                    }
                    else
                    {
                        // Without Ctrl, both stores are emptied and only the first selected
                        // shape's tags are kept, so a later paste copies that one shape's tags.
                        if (CopiedShapeProperties != null)
                            CopiedShapeProperties.Clear();
                        if (ShapePropertyList != null)
                            ShapePropertyList.Clear();
                        CopiedShapeProperties = PowerPointHelpers.GetShapeTags(PowerPointHelpers.GetSelectedShapeRange()[1]);
                    }
                }
                else
                    if (PowerPointHelpers.HasSelectedSlides(null))
                    {
                        // For a slide selection only the first selected slide's tags are captured.
                        if (CopiedShapeProperties != null)
                            CopiedShapeProperties.Clear();
                        CopiedShapeProperties = PowerPointHelpers.GetSlideTags(PowerPointHelpers.GetSelectedSlides()[1]);
                    }
        }

        /// <summary>
        /// 格式刷
        /// </summary>
        private void ApplyShapeProperties(object sender, EventArgs e)
        {
            // Pasting needs something captured in either store; ShapePropertyList is read here
            // without a null check.
            if ((CopiedShapeProperties != null && CopiedShapeProperties.Count > 0) || ShapePropertyList.Count > 0)
            {
                // The paste target is picked with the same priority as the capture: grouped
                // children, then shapes, then slides.
                if (PowerPointHelpers.SelectionHasChildShapes())
                {
                    Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange = PowerPointHelpers.GetSelectedLeafShapeRange();
                    foreach (Shape shape in shapeRange)
                    {
                        // Each leaf shape receives every captured key; keys the target already has
                        // are overwritten and other keys on it are left alone.
                        foreach (KeyValuePair<string, string> pair in CopiedShapeProperties)
                        {
                            PowerPointHelpers.SetShapeTag(shape, pair.Key, pair.Value);
                        }
                    }
                }
                else
                    if (PowerPointHelpers.HasSelectedShapes(null))
                    {
                        // The per-shape list from a Ctrl capture takes priority over the single
                        // dictionary when pasting onto top-level shapes.
                        if (ShapePropertyList.Count > 0)
                        {
                            Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange = PowerPointHelpers.GetSelectedShapeRange();
                            for (int i = 0; i < shapeRange.Count; i++)
                            {
                                // Captured dictionaries are reused in a cycle. Example: 3 captured
                                // and 5 selected gives shapes 1 to 5 the dictionaries 0, 1, 2, 0,
                                // 1.
                                foreach (KeyValuePair<string, string> pair in ShapePropertyList[i % ShapePropertyList.Count])
                                {
                                    // ShapeRange indexing starts at 1, hence i + 1 against the
                                    // zero-based loop counter.
                                    PowerPointHelpers.SetShapeTag(shapeRange[i + 1], pair.Key, pair.Value);
                                }
                            }
                        }
                        else
                        {
                            // Without a per-shape list, every selected shape gets the same
                            // captured dictionary.
                            Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange = PowerPointHelpers.GetSelectedShapeRange();
                            foreach (Shape shape in shapeRange)
                            {
                                foreach (KeyValuePair<string, string> pair in CopiedShapeProperties)
                                {
                                    PowerPointHelpers.SetShapeTag(shape, pair.Key, pair.Value);
                                }
                            }
                        }
                    }
                    else
                        if (PowerPointHelpers.HasSelectedSlides(null))
                        {
                            // Slide targets receive the single captured dictionary as slide tags
                            // on every selected slide.
                            Microsoft.Office.Interop.PowerPoint.SlideRange slideRange = PowerPointHelpers.GetSelectedSlides();
                            foreach (Slide slide in slideRange)
                            {
                                foreach (KeyValuePair<string, string> pair in CopiedShapeProperties)
                                {
                                    PowerPointHelpers.SetSlideTag(slide, pair.Key, pair.Value);
                                }
                            }
                        }
            }
        }
    }
}
