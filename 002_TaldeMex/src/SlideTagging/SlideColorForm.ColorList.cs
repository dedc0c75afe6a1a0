/*
 * Tags the slide background and the fill, line and text of shapes in the current selection with
 * color instructions, and lists the color entries that ParseShapeTags returns for CurrentSlide.
 * ApplyButton_Click takes its targets from the selected shapes or, failing that, the first
 * selected slide. It then does one of two things. In one mode it marks each chosen property
 * Color_Rand. In the other it matches each property's resolved color against the ParseShapeTags
 * dictionary and records the matching entry. LoadColorList fills colorList from that same
 * dictionary and stores each ColorEntry in the item's Tag, which ColorList_ItemClick reads back to
 * update hexLabel and colorPicker.
 */
using System;
using System.Drawing;
using System.Linq;
using Galleries;
using SyvoMex.QuickControl;
using SyvoMex;
using Microsoft.Office.Interop.PowerPoint;
using ListItems;
using PowerPointTools2;
using Conversion;
using Microsoft.Office.Core;
using ColorPickerHost;
using App.TextInput;
using Dialogs3;
using SlideAnimation;
using Resources3;
using System.Reflection;
using Office = Microsoft.Office.Core;

namespace SlideTagging
{
    internal partial class SlideColorForm : App.Common.TitleBarForm
    {
        /// <summary>
        /// The handler sets tags rather than colors. When ApplyColorRadio is checked, every ticked
        /// property is tagged Color_Rand. Otherwise only properties whose current color appears in
        /// the parsed dictionary are tagged, as Color_Theme plus that entry.
        /// </summary>
        void ApplyButton_Click(object sender, EventArgs e)
        {
            // With none of the four property boxes ticked there is nothing to tag, so it returns
            // before reading the selection and without calling RefreshTags.
            if (!backgroundCheckBox.Checked && !fillCheckBox.Checked && !lineCheckBox.Checked && !textCheckBox.Checked) return;
            ShapeRange shapes = null;
            Slide slide = null;
            // Selected shapes take priority, and their slide comes from Parent; the as-cast leaves
            // slide null when the parent is not a Slide, so the background step is skipped. If
            // only slides are selected, index 1 is the first item of PowerPoint's 1-based
            // collection and all of its shapes are used. With neither selected, both stay null and
            // the tagging blocks are skipped.
            if (PowerPointHelpers.HasSelectedShapes(null)) { shapes = PowerPointHelpers.GetSelectedShapeRange(); slide = shapes.Parent as Slide; }
            else if (PowerPointHelpers.HasSelectedSlides(null)) { slide = PowerPointHelpers.GetSelectedSlides()[1]; shapes = slide.Shapes.Range(Missing.Value); }
            if (ApplyColorRadio.Checked)
            {
                if (slide != null)
                {
                    // The background is tagged only when its fill is solid; any other fill type
                    // gets no tag in this mode.
                    if (backgroundCheckBox.Checked)
                        if (slide.Background.Fill.Type == MsoFillType.msoFillSolid) PowerPointHelpers.SetSlideTag(slide, StringTable.GetString2(75550), ((SlideAnimator.ColorChoice.ColorKind.Color_Rand)).ToString());
                }
                if (shapes != null)
                {
                    // The shape loop runs only if a shape property is ticked, so a background-only
                    // run never adds the scene tags below.
                    if (fillCheckBox.Checked || lineCheckBox.Checked || textCheckBox.Checked)
                        foreach (Shape shape in shapes)
                        {
                            if (fillCheckBox.Checked)
                                if (shape.Type == MsoShapeType.msoGroup)
                                {
                                    // For a group, each child gets its own Color_Rand tag. The
                                    // group itself gets a fixed string-table value under the same
                                    // key, so both levels carry the fill key pair.
                                    foreach (Shape child in shape.GroupItems)
                                    {
                                        PowerPointHelpers.SetShapeTag(child, StringTable.GetString2(69680), ((SlideAnimator.ColorChoice.ColorKind.Color_Rand)).ToString());
                                        PowerPointHelpers.SetShapeTag(child, StringTable.GetString2(69714), StringTable.GetString2(237912));
                                    }
                                    PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(69680), StringTable.GetString2(77288));
                                    PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(69714), StringTable.GetString2(237912));
                                }
                                else
                                {
                                    PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(69680), ((SlideAnimator.ColorChoice.ColorKind.Color_Rand)).ToString());
                                    PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(69714), StringTable.GetString2(237912));
                                }
                            // Line tagging mirrors the fill branch, with its own key pair and its
                            // own fixed value for the group shape.
                            if (lineCheckBox.Checked)
                                if (shape.Type == MsoShapeType.msoGroup)
                                {
                                    foreach (Shape child in shape.GroupItems)
                                    {
                                        PowerPointHelpers.SetShapeTag(child, StringTable.GetString2(69760), ((SlideAnimator.ColorChoice.ColorKind.Color_Rand)).ToString());
                                        PowerPointHelpers.SetShapeTag(child, StringTable.GetString2(69794), StringTable.GetString2(237912));
                                    }
                                    PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(69760), StringTable.GetString2(77312));
                                    PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(69794), StringTable.GetString2(237912));
                                }
                                else
                                {
                                    PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(69760), ((SlideAnimator.ColorChoice.ColorKind.Color_Rand)).ToString());
                                    PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(69794), StringTable.GetString2(237912));
                                }
                            if (textCheckBox.Checked)
                                if (shape.Type == MsoShapeType.msoGroup)
                                {
                                    // Text follows the same child-then-group pattern, but here the
                                    // group shape is written under a different key pair from the
                                    // one its children receive.
                                    foreach (Shape child in shape.GroupItems)
                                    {
                                        PowerPointHelpers.SetShapeTag(child, StringTable.GetString2(69600), ((SlideAnimator.ColorChoice.ColorKind.Color_Rand)).ToString());
                                        PowerPointHelpers.SetShapeTag(child, StringTable.GetString2(69634), StringTable.GetString2(237912));
                                    }
                                    PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(237924), StringTable.GetString2(237746));
                                    PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(237956), StringTable.GetString2(237912));
                                }
                                else
                                {
                                    PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(237924), ((SlideAnimator.ColorChoice.ColorKind.Color_Rand)).ToString());
                                    PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(237956), StringTable.GetString2(237912));
                                }
                            // The two scene tags are added only when the shape has neither, so any
                            // existing scene setting is kept. In this mode every shape in the
                            // range reaches this check, grouped or not.
                            if (!PowerPointHelpers.ShapeHasTag(shape, StringTable.GetString2(57988)) && !PowerPointHelpers.ShapeHasTag(shape, StringTable.GetString2(58044)))
                            {
                                PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(57988), ((SlideAnimator.FillScope.SceneShape)).ToString());
                                PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(58044), ((SlideAnimator.SceneKind.SceneSimpleShape)).ToString());
                            }
                        }
                }
                // Both modes finish with RefreshTags(true) once tagging is done.
                RefreshTags(true);
            }
            else
            {
                // The dictionary is keyed by the value ResolveColorRgb returns, so every color
                // below is resolved the same way before lookup.
                var dict = ParseShapeTags(slide);
                // An empty dictionary leaves nothing to match against, so a message is shown and
                // the method returns before any tag is written or refreshed.
                if (dict.Count <= 0)
                {
                    MessageDisplay.Show2(StringTable.GetString2(238000), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.Type_String, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Empty, "", false);
                    return;
                }
                if (slide != null)
                    if (backgroundCheckBox.Checked)
                        if (slide.Background.Fill.Visible == MsoTriState.msoTrue && slide.Background.Fill.Type == MsoFillType.msoFillSolid)
                        {
                            var key = PowerPointHelpers.ResolveColorRgb(slide.Background.Fill.ForeColor);
                            if (dict.ContainsKey(key))
                            {
                                PowerPointHelpers.SetSlideTag(slide, StringTable.GetString2(75550), ((SlideAnimator.ColorChoice.ColorKind.Color_Theme)).ToString());
                                PowerPointHelpers.SetSlideTag(slide, StringTable.GetString2(75528), dict[key].ToString());
                            }
                        }
                if (shapes != null)
                {
                    if (fillCheckBox.Checked || lineCheckBox.Checked || textCheckBox.Checked)
                        foreach (Shape shape in shapes)
                        {
                            // This flag records whether any property of the shape matched, or for
                            // a group any property of any child; only then does the shape get
                            // scene tags.
                            var triggered = false;
                            // A group is matched only through its children, so the group shape's
                            // own fill, line and text are never read. The group shape, not the
                            // child, is what receives the scene tags.
                            if (shape.Type == MsoShapeType.msoGroup)
                            {
                                foreach (Shape child in shape.GroupItems)
                                {
                                    // Fill counts only when solid and visible, line only when
                                    // visible, and text only when a text frame exists. A property
                                    // that passes its check but whose color is absent from the
                                    // dictionary stays untagged.
                                    if (fillCheckBox.Checked && child.Fill.Type == MsoFillType.msoFillSolid && child.Fill.Visible == MsoTriState.msoTrue)
                                    {
                                        var color = PowerPointHelpers.ResolveColorRgb(child.Fill.ForeColor);
                                        if (dict.ContainsKey(color))
                                        {
                                            triggered = true;
                                            PowerPointHelpers.SetShapeTag(child, StringTable.GetString2(69680), ((SlideAnimator.ColorChoice.ColorKind.Color_Theme)).ToString());
                                            PowerPointHelpers.SetShapeTag(child, StringTable.GetString2(69714), dict[color].ToString());
                                        }
                                    }
                                    if (lineCheckBox.Checked && child.Line.Visible == MsoTriState.msoTrue)
                                    {
                                        var color = PowerPointHelpers.ResolveColorRgb(child.Line.ForeColor);
                                        if (dict.ContainsKey(color))
                                        {
                                            triggered = true;
                                            PowerPointHelpers.SetShapeTag(child, StringTable.GetString2(69760), ((SlideAnimator.ColorChoice.ColorKind.Color_Theme)).ToString());
                                            PowerPointHelpers.SetShapeTag(child, StringTable.GetString2(69794), dict[color].ToString());
                                        }
                                    }
                                    if (textCheckBox.Checked && child.HasTextFrame == MsoTriState.msoTrue)
                                    {
                                        // The text color comes from the font of the frame's whole
                                        // TextRange.
                                        var color = PowerPointHelpers.ResolveColorRgb(child.TextFrame.TextRange.Font.Color);
                                        if (dict.ContainsKey(color))
                                        {
                                            triggered = true;
                                            PowerPointHelpers.SetShapeTag(child, StringTable.GetString2(69600), ((SlideAnimator.ColorChoice.ColorKind.Color_Theme)).ToString());
                                            PowerPointHelpers.SetShapeTag(child, StringTable.GetString2(69634), dict[color].ToString());
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Example: a solid, visible fill resolving to key K, with K in the
                                // dictionary, gets Color_Theme and the string form of dict[K]. If
                                // K is missing, nothing is written for the fill and triggered is
                                // left as it was.
                                if (fillCheckBox.Checked && shape.Fill.Type == MsoFillType.msoFillSolid && shape.Fill.Visible == MsoTriState.msoTrue)
                                {
                                    var color = PowerPointHelpers.ResolveColorRgb(shape.Fill.ForeColor);
                                    if (dict.ContainsKey(color))
                                    {
                                        triggered = true;
                                        PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(69680), ((SlideAnimator.ColorChoice.ColorKind.Color_Theme)).ToString());
                                        PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(69714), dict[color].ToString());
                                    }
                                }
                                if (lineCheckBox.Checked && shape.Line.Visible == MsoTriState.msoTrue)
                                {
                                    var color = PowerPointHelpers.ResolveColorRgb(shape.Line.ForeColor);
                                    if (dict.ContainsKey(color))
                                    {
                                        triggered = true;
                                        PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(69760), ((SlideAnimator.ColorChoice.ColorKind.Color_Theme)).ToString());
                                        PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(69794), dict[color].ToString());
                                    }
                                }
                                if (textCheckBox.Checked && shape.HasTextFrame == MsoTriState.msoTrue)
                                {
                                    var color = PowerPointHelpers.ResolveColorRgb(shape.TextFrame.TextRange.Font.Color);
                                    if (dict.ContainsKey(color))
                                    {
                                        triggered = true;
                                        PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(69600), ((SlideAnimator.ColorChoice.ColorKind.Color_Theme)).ToString());
                                        PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(69634), dict[color].ToString());
                                    }
                                }
                            }
                            // The keep-existing rule from the Color_Rand mode applies here as
                            // well, but only to shapes where at least one property matched.
                            if (triggered)
                                if (!PowerPointHelpers.ShapeHasTag(shape, StringTable.GetString2(57988)) && !PowerPointHelpers.ShapeHasTag(shape, StringTable.GetString2(58044)))
                                {
                                    PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(57988), ((SlideAnimator.FillScope.SceneShape)).ToString());
                                    PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(58044), ((SlideAnimator.SceneKind.SceneSimpleShape)).ToString());
                                }
                        }
                }
                RefreshTags(true);
            }
        }
        /// <summary>
        /// The handler reads back the ColorEntry that LoadColorList stored in the clicked item's
        /// Tag. It shows the entry's Name in hexLabel and the color built from its ShapeIndex in
        /// colorPicker. Both controls keep the entry in their Tag.
        /// </summary>
        void ColorList_ItemClick(object sender, ClickEventArgs e)
        {
            var dict = (ColorEntry)colorList.Items[e.ItemIndex].Tag;
            hexLabel.Text = dict.Name; hexLabel.Tag = dict;
            colorPicker.Value = ColorMatcher.FromBgrHex(dict.ShapeIndex); colorPicker.Tag = dict;
        }
        /// <summary>
        /// Rebuilds colorList from ParseShapeTags(CurrentSlide), turning each dictionary key into a
        /// Color with FromBgrHex for the RGB column.
        /// </summary>
        void LoadColorList()
        {
            // Clear runs before BeginUpdate, and EndUpdate below is reached whether or not the
            // dictionary has entries.
            colorList.Items.Clear(); colorList.BeginUpdate();
            var te = ParseShapeTags(CurrentSlide);
            if (CurrentSlide.Background.Fill.Type == MsoFillType.msoFillSolid)
            {
                PowerPointHelpers.ResolveColorRgb(CurrentSlide.Background.Fill.ForeColor);
            }
            // The list's Tag is reset first, so an empty result does not leave the previous
            // dictionary attached. It holds the dictionary only when there are entries.
            colorList.Tag = null;
            if (te.Count > 0)
            {
                colorList.Tag = te;
                foreach (var entry in te)
                {
                    var citem = new TagListItem();
                    citem.Text = entry.Value.Name;
                    // Each row shows Name, then SlideIndex, then the key's red, green and blue
                    // through a string-table format. For example, a key converting to R=255,
                    // G=128, B=0 passes 255, 128 and 0 as the format arguments.
                    var color = ColorMatcher.FromBgrHex(entry.Key); citem.SubItems.Add(entry.Value.SlideIndex.ToString()); citem.SubItems.Add(string.Format(StringTable.GetString2(237876), color.R, color.G, color.B));
                    citem.Tag = entry.Value;
                    colorList.Items.AddItem(citem);
                }
            }
            colorList.EndUpdate();
            // When rows exist, the first one is selected and the label and picker are set as
            // ColorList_ItemClick would set them, so they match the new first row. With no rows,
            // both controls keep their previous text, value and Tag.
            if (colorList.Items.Count > 0)
            {
                colorList.Items.SelectIndex(0);
                var dict = (ColorEntry)colorList.Items[0].Tag;
                // The picker's Tag is the same ColorEntry object held by the first item and by
                // hexLabel.
                colorPicker.Value = ColorMatcher.FromBgrHex(dict.ShapeIndex); colorPicker.Tag = colorList.Items[0].Tag;
                hexLabel.Text = dict.Name; hexLabel.Tag = dict;
            }
        }
    }
}
