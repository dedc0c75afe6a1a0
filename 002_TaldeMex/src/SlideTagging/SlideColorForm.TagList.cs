/*
 * Lists the PowerPoint tags of the selected shapes, or of the current slide and its shapes, and
 * lets the user edit or delete the highlighted tag or set and remove a named tag across many
 * shapes. RefreshTags tracks the selection in SelectedShapes and CurrentSlide and fills tagManager
 * with one row per tag. Each row carries a SlideShapeEntry holding the owning shape or slide plus
 * the tag's name and value. ShowTag copies that entry into tagValueBox, and OnApplyClick and
 * OnRemoveClick act only on what tagValueBox holds, so a row must be shown before those buttons do
 * anything. InitSceneTypes builds the scope-to-kind map and label table that feed the two
 * cascading lists refreshed by OnSceneTypeChanged.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.PowerPoint;

using SyvoMex;
using PowerPointTools2;
using SlideAnimation;
using AnimationModels;
using Dialogs3;
using Resources3;
using ListItems;

namespace SlideTagging
{
    partial class SlideColorForm
    {
        /// <summary>
        /// Rebuilds the tag list for the shapes selected now, or for the current slide when only
        /// slides are selected. Pass false for updateOptions to leave the colour list as it
        /// are.
        /// </summary>
        private void RefreshTags(bool updateOptions = true)
        {
            // These seven option boxes are usable only while shapes are selected; the selection
            // test is repeated for each box rather than stored once.
            optionOneCheckBox.Enabled = PowerPointHelpers.HasSelectedShapes(null);
            picCheckBox.Enabled = PowerPointHelpers.HasSelectedShapes(null);
            masterCheckBox.Enabled = PowerPointHelpers.HasSelectedShapes(null);
            optionThreeCheckBox.Enabled = PowerPointHelpers.HasSelectedShapes(null);
            optionFourCheckBox.Enabled = PowerPointHelpers.HasSelectedShapes(null);
            numberCheckBox.Enabled = PowerPointHelpers.HasSelectedShapes(null);
            contentCheckBox.Enabled = PowerPointHelpers.HasSelectedShapes(null);

            // Child-shape selection is checked first so that picking items inside a group lists
            // those inner shapes rather than the whole group. If neither shapes nor slides are
            // selected, none of the branches run and the previous SelectedShapes and CurrentSlide
            // are kept.
            if (PowerPointHelpers.SelectionHasChildShapes())
            {
                ShapeRange range = PowerPointHelpers.GetSelectedLeafShapeRange();
                // Fields are reassigned only when the returned range is a different reference, and
                // CurrentSlide is taken from the range's parent so the slide always follows the
                // shapes.
                if (range != SelectedShapes)
                {
                    SelectedShapes = range;
                    CurrentSlide = SelectedShapes.Parent as Slide;
                }
            }
            else if (PowerPointHelpers.HasSelectedShapes(null))
            {
                ShapeRange range = PowerPointHelpers.GetSelectedShapeRange();
                if (range != SelectedShapes)
                {
                    SelectedShapes = range;
                    CurrentSlide = SelectedShapes.Parent as Slide;
                }
            }
            else if (PowerPointHelpers.HasSelectedSlides(null))
            {
                // PowerPoint collections are 1-based, so index 1 is the first selected slide; with
                // several slides selected, only that one is listed.
                if (PowerPointHelpers.GetSelectedSlides()[1] != CurrentSlide)
                {
                    CurrentSlide = PowerPointHelpers.GetSelectedSlides()[1];
                }
                // Clearing SelectedShapes is what routes the listing below to the slide branch
                // instead of the shape branch.
                SelectedShapes = null;
            }

            // Nothing is rebuilt, and the colour list is not reloaded, until some slide has been
            // seen.
            if (CurrentSlide != null)
            {
                if (SelectedShapes != null)
                {
                    tagStatusLabel.Text = "选中对象的情景动画";
                }
                else
                {
                    tagStatusLabel.Text = "当前幻灯片的动画情景";
                }

                // The old rows are cleared, then BeginUpdate and the EndUpdate further down
                // bracket the bulk insert.
                tagManager.Items.Clear();
                tagManager.BeginUpdate();

                if (SelectedShapes != null)
                {
                    foreach (Shape shape in SelectedShapes)
                    {
                        Tags tgs = shape.Tags;
                        // Tag indexes run from 1 to Count inclusive, matching the 1-based Tags
                        // collection; a shape with no tags adds no rows.
                        if (tgs.Count > 0)
                        {
                            for (int i = 1; i <= tgs.Count; i++)
                            {
                                TagListItem listItem = new TagListItem();
                                listItem.Text = PowerPointHelpers.GetShapeDisplayName(shape);
                                listItem.SubItems.Add(PowerPointHelpers.GetTagName(tgs, i));
                                listItem.SubItems.Add(PowerPointHelpers.GetTagValueAt(tgs, i));
                                SlideShapeEntry entry = new SlideShapeEntry();
                                entry.Shape = shape;
                                // The raw name and value are stored separately from the displayed
                                // subitems, so edits and deletes use the real tag key and not the
                                // display text.
                                entry.Tag = new KeyValuePair<string, string>(tgs.Name(i), tgs.Value(i));
                                listItem.Tag = entry;
                                tagManager.Items.AddItem(listItem);
                            }
                        }
                        // Only one level of grouping is walked: GroupItems of a top-level group
                        // are listed, and tags on the group itself were already added above.
                        if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                        {
                            foreach (Shape g_shape in shape.GroupItems)
                            {
                                tgs = g_shape.Tags;
                                if (tgs.Count > 0)
                                {
                                    for (int i = 1; i <= tgs.Count; i++)
                                    {
                                        TagListItem listItem = new TagListItem();
                                        // A child row shows the parent group's name, indented with
                                        // an arrow, while the entry points at the child shape
                                        // g_shape, so Apply and Remove act on the child. For
                                        // example, a group named G with a tagged child produces
                                        // the text "    ↑" followed by G's display name.
                                        listItem.Text = "    ↑" + PowerPointHelpers.GetShapeDisplayName(shape);
                                        listItem.SubItems.Add(PowerPointHelpers.GetTagName(tgs, i));
                                        listItem.SubItems.Add(PowerPointHelpers.GetTagValueAt(tgs, i));
                                        SlideShapeEntry entry = new SlideShapeEntry();
                                        entry.Shape = g_shape;
                                        entry.Tag = new KeyValuePair<string, string>(tgs.Name(i), tgs.Value(i));
                                        listItem.Tag = entry;
                                        tagManager.Items.AddItem(listItem);
                                    }
                                }
                            }
                        }

                    }
                }
                else
                {
                    // Slide-level tags come first, labelled through NormalizeSlideName from the
                    // slide index and name, and their entries set Slide instead of Shape.
                    Tags tgs = CurrentSlide.Tags;
                    if (tgs.Count > 0)
                    {
                        for (int i = 1; i <= tgs.Count; i++)
                        {
                            TagListItem listItem = new TagListItem();
                            listItem.Text = PowerPointHelpers.NormalizeSlideName(CurrentSlide.SlideIndex, CurrentSlide.Name);
                            listItem.SubItems.Add(PowerPointHelpers.GetTagName(tgs, i));
                            listItem.SubItems.Add(PowerPointHelpers.GetTagValueAt(tgs, i));
                            SlideShapeEntry entry = new SlideShapeEntry();
                            entry.Slide = CurrentSlide;
                            entry.Tag = new KeyValuePair<string, string>(tgs.Name(i), tgs.Value(i));
                            listItem.Tag = entry;
                            tagManager.Items.AddItem(listItem);
                        }
                    }

                    // Every shape on the slide is then listed the same way as in the selection
                    // branch, including one level of group children.
                    foreach (Shape shape in CurrentSlide.Shapes)
                    {
                        tgs = shape.Tags;
                        if (tgs.Count > 0)
                        {
                            for (int i = 1; i <= tgs.Count; i++)
                            {
                                TagListItem listItem = new TagListItem();
                                listItem.Text = PowerPointHelpers.GetShapeDisplayName(shape);
                                listItem.SubItems.Add(PowerPointHelpers.GetTagName(tgs, i));
                                listItem.SubItems.Add(PowerPointHelpers.GetTagValueAt(tgs, i));
                                SlideShapeEntry entry = new SlideShapeEntry();
                                entry.Shape = shape;
                                entry.Tag = new KeyValuePair<string, string>(tgs.Name(i), tgs.Value(i));
                                listItem.Tag = entry;
                                tagManager.Items.AddItem(listItem);
                            }
                        }
                        if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                        {
                            foreach (Shape g_shape in shape.GroupItems)
                            {
                                tgs = g_shape.Tags;
                                if (tgs.Count > 0)
                                {
                                    for (int i = 1; i <= tgs.Count; i++)
                                    {
                                        TagListItem listItem = new TagListItem();
                                        listItem.Text = "    ↑" + PowerPointHelpers.GetShapeDisplayName(shape);
                                        listItem.SubItems.Add(PowerPointHelpers.GetTagName(tgs, i));
                                        listItem.SubItems.Add(PowerPointHelpers.GetTagValueAt(tgs, i));
                                        SlideShapeEntry entry = new SlideShapeEntry();
                                        entry.Shape = g_shape;
                                        entry.Tag = new KeyValuePair<string, string>(tgs.Name(i), tgs.Value(i));
                                        listItem.Tag = entry;
                                        tagManager.Items.AddItem(listItem);
                                    }
                                }
                            }
                        }

                    }
                }
                tagManager.EndUpdate();

                // The first row is selected and shown at once so the value box matches the list
                // after each rebuild.
                if (tagManager.Items.Count > 0)
                {
                    tagManager.Items.SelectIndex(0);
                    ShowTag(tagManager.Items[0]);
                }

                // LoadColorList runs last, after the tag rows are filled, and is skipped when the
                // caller passes false.
                if (updateOptions) LoadColorList();
            }
        }

        /// <summary>
        /// The entry is kept in tagValueBox.Tag and the tag value in its Text. Rows whose Tag is
        /// not a SlideShapeEntry leave the box unchanged.
        /// </summary>
        private void ShowTag(TagListItem item)
        {
            SlideShapeEntry entry = item.Tag as SlideShapeEntry;
            if (entry != null)
            {
                tagValueBox.Text = entry.Tag.Value;
                tagValueBox.Tag = item.Tag;
            }
        }

        /// <summary>
        /// The clicked index is used directly as a position in tagManager.Items.
        /// </summary>
        private void OnTagListClick(object sender, ClickEventArgs e)
        {
            ShowTag(tagManager.Items[e.ItemIndex]);
        }

        /// <summary>
        /// The key comes from the stored entry while the value comes from whatever the user has
        /// typed into the box. Slide is tested before Shape, but an entry built by RefreshTags sets
        /// only one of them.
        /// </summary>
        private void OnApplyClick(object sender, EventArgs e)
        {
            SlideShapeEntry entry = tagValueBox.Tag as SlideShapeEntry;
            if (entry != null)
            {
                if (entry.Slide != null)
                {
                    PowerPointHelpers.SetSlideTag(entry.Slide, entry.Tag.Key, tagValueBox.Text);
                }
                else if (entry.Shape != null)
                {
                    PowerPointHelpers.SetShapeTag(entry.Shape, entry.Tag.Key, tagValueBox.Text);
                }
            }
        }

        /// <summary>
        /// Removes the tag named by the shown entry from its slide or shape. The entry stays in
        /// tagValueBox afterwards.
        /// </summary>
        private void OnRemoveClick(object sender, EventArgs e)
        {
            SlideShapeEntry entry = tagValueBox.Tag as SlideShapeEntry;
            if (entry != null)
            {
                if (entry.Slide != null)
                {
                    PowerPointHelpers.DeleteSlideTag(entry.Slide, entry.Tag.Key);
                }
                else if (entry.Shape != null)
                {
                    PowerPointHelpers.DeleteShapeTag(entry.Shape, entry.Tag.Key);
                }
            }
        }

        /// <summary>
        /// Adds (add true) or deletes (add false) tagName; tagValue is ignored on delete. With
        /// allSlides, every shape in each selected slide's Shapes.Range() is affected, and the
        /// result is false only when no slides are selected. Otherwise the selected shapes are
        /// used, and the result is false only after the warning when no shapes are selected.
        /// </summary>
        private bool SetTagValue(bool add, string tagName, string tagValue = "", bool allSlides = false)
        {
            if (allSlides)
            {
                if (PowerPointHelpers.HasSelectedSlides(null))
                {
                    SlideRange sl_range = PowerPointHelpers.GetSelectedSlides();
                    foreach (Slide item in sl_range)
                    {
                        ApplyToShapes(item.Shapes.Range(), add, tagName, tagValue);
                    }
                    return true;
                }
                return false;
            }
            else
            {
                ShapeRange shapes;
                if (PowerPointHelpers.HasSelectedShapes(null))
                {
                    shapes = PowerPointHelpers.GetSelectedShapeRange();
                    // As in RefreshTags, shapes selected inside a group replace the top-level
                    // range, so the tag lands on the inner shapes.
                    if (PowerPointHelpers.SelectionHasChildShapes())
                    {
                        shapes = PowerPointHelpers.GetSelectedLeafShapeRange();
                    }
                    return ApplyToShapes(shapes, add, tagName, tagValue);
                }
                else
                {
                    // The message texts come from StringTable by numeric id, and the call returns
                    // only after the dialog is closed.
                    MessageDisplay.Show2("no_shape_selected", this, string.Empty, MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns true in every case, including a null or empty range where nothing is changed, so
        /// SetTagValue's result shows only whether a selection existed.
        /// </summary>
        private bool ApplyToShapes(ShapeRange shapes, bool add, string tagName, string tagValue = "")
        {
            if (shapes != null && shapes.Count > 0)
            {
                foreach (Shape shape in shapes)
                {
                    if (add)
                    {
                        PowerPointHelpers.SetShapeTag(shape, tagName, tagValue);
                    }
                    else
                    {
                        PowerPointHelpers.DeleteShapeTag(shape, tagName);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Scopes map to their kinds as follows: SceneShape has three kinds, SceneText has two and
        /// SceneNumber has two. The insertion order here is the order used to fill the lists.
        /// </summary>
        private void InitSceneTypes()
        {
            sceneTypeMap.Add(SlideAnimator.FillScope.SceneShape, new List<SlideAnimator.SceneKind>());
            sceneTypeMap[SlideAnimator.FillScope.SceneShape].Add(SlideAnimator.SceneKind.ScenePicShape);
            sceneTypeMap[SlideAnimator.FillScope.SceneShape].Add(SlideAnimator.SceneKind.SceneSimpleShape);
            sceneTypeMap[SlideAnimator.FillScope.SceneShape].Add(SlideAnimator.SceneKind.SceneTurntable);

            sceneTypeMap.Add(SlideAnimator.FillScope.SceneText, new List<SlideAnimator.SceneKind>());
            sceneTypeMap[SlideAnimator.FillScope.SceneText].Add(SlideAnimator.SceneKind.SceneTitleText);
            sceneTypeMap[SlideAnimator.FillScope.SceneText].Add(SlideAnimator.SceneKind.SceneContenText);

            sceneTypeMap.Add(SlideAnimator.FillScope.SceneNumber, new List<SlideAnimator.SceneKind>());
            sceneTypeMap[SlideAnimator.FillScope.SceneNumber].Add(SlideAnimator.SceneKind.SceneTextNumber);
            sceneTypeMap[SlideAnimator.FillScope.SceneNumber].Add(SlideAnimator.SceneKind.SceneComplexNumber);

            // Labels for both scopes and kinds share privateSettings, keyed by each enum member's
            // name string, so a scope and a kind must not have the same name.
            privateSettings.Add(SlideAnimator.FillScope.SceneShape.ToString(), "形状");
            privateSettings.Add(SlideAnimator.FillScope.SceneText.ToString(), "文字");
            privateSettings.Add(SlideAnimator.FillScope.SceneNumber.ToString(), "序号");

            privateSettings.Add(SlideAnimator.SceneKind.SceneSimpleShape.ToString(), "形状填充");
            privateSettings.Add(SlideAnimator.SceneKind.ScenePicShape.ToString(), "图片填充");
            privateSettings.Add(SlideAnimator.SceneKind.SceneTurntable.ToString(), "线条共用");
            privateSettings.Add(SlideAnimator.SceneKind.SceneTitleText.ToString(), "标题信息");
            privateSettings.Add(SlideAnimator.SceneKind.SceneContenText.ToString(), "内容信息");
            privateSettings.Add(SlideAnimator.SceneKind.SceneTextNumber.ToString(), "文本符号");
            privateSettings.Add(SlideAnimator.SceneKind.SceneComplexNumber.ToString(), "插图符号");

            sceneTypeList.Items.Clear();
            foreach (var item in sceneTypeMap)
            {
                // Each list item holds the FillScope itself as its value and the label looked up
                // by that scope's name as its text.
                sceneTypeList.Items.Add(new ValueItem(item.Key, privateSettings[item.Key.ToString()], null));
            }
            // The first scope is selected by default; shapeList is refilled by OnSceneTypeChanged
            // when that handler is attached to the selection change.
            sceneTypeList.SelectedIndex = 0;
        }

        private void OnSceneTypeChanged(object sender, EventArgs e)
        {
            ValueItem selected = (ValueItem)sceneTypeList.SelectedItem;
            if (selected != null)
            {
                // Only items whose value is a FillScope are expanded, so the cast and the map
                // lookup below apply only to them.
                if (selected.ObjValue is SlideAnimator.FillScope)
                {
                    List<SlideAnimator.SceneKind> kinds = sceneTypeMap[(SlideAnimator.FillScope)selected.ObjValue];

                    // shapeList is cleared and refilled with the kinds for the chosen scope in map
                    // order. For example, choosing SceneNumber leaves exactly two items,
                    // SceneTextNumber then SceneComplexNumber.
                    shapeList.Items.Clear();
                    foreach (SlideAnimator.SceneKind item in kinds)
                    {
                        shapeList.Items.Add(new ValueItem(item, privateSettings[item.ToString()], null));
                    }
                }
            }
        }
    }
}
