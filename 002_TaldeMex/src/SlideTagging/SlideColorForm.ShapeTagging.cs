/*
 * Handlers that write and read PowerPoint tags on the current selection. Most of them pick a
 * target shape range: the selected shapes, or else every shape on the first selected slide. They
 * then write tag name/value pairs taken from string-table entries and form controls, and call
 * RefreshTags(false) at the end. ApplyShapeTags first runs RecolorSlides and TagTextShapes and
 * then detaches connector ends, while ApplyGroupedTags groups shapes by an existing tag to measure
 * the centre offset between two groups. LoadTags reads tags back into PublicSettings or
 * ShapeTagList, depending on what is selected and whether Ctrl is held.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.TextInput;

using Controls2;

using Resources3;

using System.Windows.Forms;
using App.Common;
using Dialogs3;
using PowerPointTools2;
using Layout;
using SlideAnimation;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using System.Drawing;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;

namespace SlideTagging
{
   partial class SlideColorForm : TitleBarForm
    {
        /// <summary>
        /// Tags picture-like shapes in the range; for a group it tests only the shapes in
        /// GroupItems, never the group shape itself.
        /// </summary>
        void TagPictureShapes(ShapeRange shapes)
        {
            foreach (Shape shape in shapes)
            {
                //枚举分组中的对象
                if (shape.Type == MsoShapeType.msoGroup)
                {
                    foreach (Shape child in shape.GroupItems)
                    {
                        if (IsPictureShape(child))
                        {
                            MarkAsScenePicture(child);
                        }
                    }
                    // Skipping the rest of the loop means a group whose own fill is a picture is
                    // not tagged; only its items are tested.
                    continue;
                }

                if (IsPictureShape(shape))
                {
                    MarkAsScenePicture(shape);
                }
            }
        }

        /// <summary>
        /// True for a textured or picture fill as well as for linked and embedded pictures, so an
        /// ordinary autoshape with a picture fill also counts.
        /// </summary>
        static bool IsPictureShape(Shape shape)
        {
            return shape.Fill.Type == MsoFillType.msoFillTextured
                || shape.Fill.Type == MsoFillType.msoFillPicture
                || shape.Type == MsoShapeType.msoLinkedPicture
                || shape.Type == MsoShapeType.msoPicture;
        }

        /// <summary>
        /// The last two values come from enum member names through ToString, so renaming those
        /// members changes the stored tag text.
        /// </summary>
        static void MarkAsScenePicture(Shape shape)
        {
            PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(58118), StringTable.GetString2(238378));
            PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(57988), SlideAnimator.FillScope.SceneShape.ToString());
            PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(58044), SlideAnimator.SceneKind.ScenePicShape.ToString());
        }

        void ApplyShapeTags(object sender, EventArgs e)
        {
            ShapeRange shapes = null;
            // Shapes win over slides, and only slide [1] is used because Office collections are
            // 1-based. With neither selected, shapes stays null and the handler does nothing, not
            // even a refresh.
            if (PowerPointHelpers.HasSelectedShapes(null))
            {
                shapes = PowerPointHelpers.GetSelectedShapeRange();
            }
            else if (PowerPointHelpers.HasSelectedSlides(null))
            {
                shapes = PowerPointHelpers.GetSelectedSlides()[1].Shapes.Range();
            }

            if (shapes != null)
            {
                // Recoloring and text tagging run before the shape tags, and Ctrl at click time
                // also writes the distinct-text index tags.
                RecolorSlides(sender, e);
                // Ctrl is read at this moment, after recoloring, not when the form opened.
                TagTextShapes(shapes, PowerPointHelpers.IsControlPressed());
                foreach (Shape shape in shapes)
                {
                    PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(76240), StringTable.GetString2(238390));
                    PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(76290), StringTable.GetString2(57762));
                    // ApplyGroupedTags reads this same key back and compares it with the same
                    // enabled value to set its direction to 0 (match) or 1.
                    PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(76306), EnabledRadio.Checked ? StringTable.GetString2(60396) : StringTable.GetString2(115572));
                    // The box text is stored as typed, empty included.
                    PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(76390), ValueBox.Text);
                    if (SecondaryRadio.Checked == true)
                    {
                        // Written only in secondary mode; otherwise any earlier value under this
                        // key stays on the shape.
                        PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(76468), EnabledRadio.Checked ? StringTable.GetString2(57756) : StringTable.GetString2(57762));
                    }
                    //断开连接
                    if (shape.Connector == MsoTriState.msoTrue)
                    {
                        // Each end is detached in its own try so that a failure on the begin end
                        // does not stop the end-side detach; failures are ignored.
                        try
                        {
                            shape.ConnectorFormat.BeginDisconnect();
                        }
                        catch
                        {
                        }
                        try
                        {
                            shape.ConnectorFormat.EndDisconnect();
                        }
                        catch
                        {
                        }
                    }
                    //枚举分组中的对象
                    if (shape.Type == MsoShapeType.msoGroup)
                    {
                        // Only connectors among the group's items are detached here; the tags
                        // above go on the group shape, not on its items.
                        foreach (Shape child in shape.GroupItems)
                        {
                            //断开连接
                            if (child.Connector == MsoTriState.msoTrue)
                            {
                                try
                                {
                                    child.ConnectorFormat.BeginDisconnect();
                                }
                                catch
                                {
                                }
                                try
                                {
                                    child.ConnectorFormat.EndDisconnect();
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }
                //刷新
                RefreshTags(false);
            }
        }

        void NumberShapes(object sender, EventArgs e)
        {
            ShapeRange shapes = null;
            if (PowerPointHelpers.HasSelectedShapes(null))
            {
                shapes = PowerPointHelpers.GetSelectedShapeRange();
            }
            else if (PowerPointHelpers.HasSelectedSlides(null))
            {
                shapes = PowerPointHelpers.GetSelectedSlides()[1].Shapes.Range();
            }

            if (shapes != null)
            {
                // The order number starts at 1 and follows the range's enumeration order, so three
                // selected shapes get "1", "2" and "3" and all share the same name tag.
                int index = 1;

                foreach (Shape shape in shapes)
                {
                    //名称
                    PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(76682), NameBox.Text);
                    //排序
                    PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(76638), index++.ToString());
                    // This writes the same mode key and value that ApplyModeTags writes for combo
                    // index 3 or higher.
                    PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(76614), StringTable.GetString2(238420));
                }
                //刷新
                RefreshTags(false);
            }
        }

        void ApplyModeTags(object sender, EventArgs e)
        {
            ShapeRange shapes = null;
            if (PowerPointHelpers.HasSelectedShapes(null))
            {
                shapes = PowerPointHelpers.GetSelectedShapeRange();
            }
            else if (PowerPointHelpers.HasSelectedSlides(null))
            {
                shapes = PowerPointHelpers.GetSelectedSlides()[1].Shapes.Range();
            }

            if (shapes != null)
            {
                string mode;

                foreach (Shape shape in shapes)
                {
                    // Index 0, 1 and 2 each map to their own value, and any other index (including
                    // -1 with nothing chosen) falls back to the default value also written by
                    // NumberShapes. The first two values are the ones ApplyGroupedTags excludes
                    // from grouping.
                    mode = ModeComboBox.SelectedIndex == 0 ? StringTable.GetString2(238478) : ModeComboBox.SelectedIndex == 1 ? StringTable.GetString2(238458) : ModeComboBox.SelectedIndex == 2 ? StringTable.GetString2(238438) : StringTable.GetString2(238420);
                    PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(76614), mode);
                    if (ApplyCheckBox.Checked == true)
                    {
                        // Written only when the apply box is checked; unchecked invert gives the
                        // first value and checked invert the second.
                        PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(76542), !InvertCheckBox.Checked ? StringTable.GetString2(57762) : StringTable.GetString2(57756));
                    }
                }
                //刷新
                RefreshTags(false);
            }
        }

        void ApplyGroupedTags(object sender, EventArgs e)
        {
            ShapeRange shapes = null;
            if (PowerPointHelpers.HasSelectedShapes(null))
            {
                shapes = PowerPointHelpers.GetSelectedShapeRange();
            }
            else if (PowerPointHelpers.HasSelectedSlides(null))
            {
                shapes = PowerPointHelpers.GetSelectedSlides()[1].Shapes.Range();
            }

            if (shapes != null)
            {
                //分组所有元素
                Dictionary<string, List<Shape>> shaperanges = new Dictionary<string, List<Shape>>();
                //-1为未设置
                int direction = -1;
                // An empty offset means no tag is written below, although the message is still
                // shown.
                string offset = "";

                if (PositionRadio.Checked == true)
                {
                    foreach (Shape shape in shapes)
                    {
                        // A shape joins a group only if it has both the name and mode tags and its
                        // mode is neither of the two excluded values. Groups are keyed by the name
                        // tag value, so shapes numbered together by NumberShapes land in one list.
                        if (PowerPointHelpers.ShapeHasTag(shape, StringTable.GetString2(76682)) && PowerPointHelpers.ShapeHasTag(shape, StringTable.GetString2(76614)) && PowerPointHelpers.GetShapeTagValue(shape, StringTable.GetString2(76614)) != StringTable.GetString2(238478) && PowerPointHelpers.GetShapeTagValue(shape, StringTable.GetString2(76614)) != StringTable.GetString2(238458))
                        {
                            string name = PowerPointHelpers.GetShapeTagValue(shape, StringTable.GetString2(76682));
                            if (!shaperanges.ContainsKey(name))
                            {
                                shaperanges.Add(name, new List<Shape>());
                            }
                            shaperanges[name].Add(shape);
                        }

                        if (PowerPointHelpers.ShapeHasTag(shape, StringTable.GetString2(76306)))
                        {
                            // The direction comes from the last shape in the range that carries
                            // this tag, because later matches overwrite earlier ones.
                            direction = PowerPointHelpers.GetShapeTagValue(shape, StringTable.GetString2(76306)) == StringTable.GetString2(60396) ? 0 : 1;
                        }
                    }
                    // This needs a direction and at least two name groups; only the first two
                    // groups in the dictionary's enumeration are compared, and any further groups
                    // are ignored.
                    if (direction >= 0 && shaperanges.Count > 1)
                    {
                        var firstGroup = shaperanges.ElementAt(0);
                        //对象区域
                        RectangleF firstBounds = GeometryHelper.GetBoundsExcluding(firstGroup.Value, 1f, 1f, null);
                        var secondGroup = shaperanges.ElementAt(1);
                        //对象区域
                        RectangleF secondBounds = GeometryHelper.GetBoundsExcluding(secondGroup.Value, 1f, 1f, null);

                        float offsetX = 0;
                        float offsetY = 0;

                        //计算偏移值
                        offsetX = secondBounds.X + secondBounds.Width / 2 - (firstBounds.X + firstBounds.Width / 2);
                        offsetY = secondBounds.Y + secondBounds.Height / 2 - (firstBounds.Y + firstBounds.Height / 2);

                        // The offset runs from the first group's centre to the second's. For
                        // centres (100,50) and (160,50), offsetX = 60 and offsetY = 0, so the
                        // one-axis branch stores "60".
                        if (offsetX == 0 && offsetY == 0)
                        {
                            offset = StringTable.GetString2(57768);
                        }
                        else if (offsetX == 0 || offsetY == 0)
                        {
                            // When exactly one axis is zero, the other axis is stored alone; float
                            // ToString uses the current culture's number format.
                            offset = offsetX == 0 ? offsetY.ToString() : offsetX.ToString();
                        }
                        else
                        {
                            // For a diagonal move, Ctrl keeps a single axis chosen by the
                            // direction (0 gives X, 1 gives Y). Without Ctrl both are joined, so
                            // (60,-20) becomes "60", the separator, then "-20".
                            if (PowerPointHelpers.IsControlPressed())
                            {
                                if (direction == 0)
                                {
                                    offset = offsetX.ToString();
                                }
                                else
                                {
                                    offset = offsetY.ToString();
                                }
                            }
                            else
                            {
                                offset = offsetX.ToString() + StringTable.GetString2(57982) + offsetY.ToString();
                            }
                        }
                    }
                }
                else if (FixedTextRadio.Checked == true)
                {
                    // The fixed-text mode stores a constant offset and does not look at the
                    // shapes' geometry.
                    offset = StringTable.GetString2(78114);
                }
                else if (SuffixBox.Text != "" && PrefixBox.Text != "")
                {
                    // This is used only when both boxes are filled, and it uses the same separator
                    // as the X/Y pair.
                    offset = PrefixBox.Text + StringTable.GetString2(57982) + SuffixBox.Text;
                }

                if (offset != "")
                {
                    foreach (Shape shape in shapes)
                    {
                        // The offset goes on every shape in the range, not only on those that were
                        // grouped.
                        PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(76442), offset);
                    }
                }

                // This message shows the resulting offset; when the offset is empty, only the
                // prefix text appears.
                MessageDisplay.Show2(StringTable.GetString2(238498) + offset, this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Utility, "x6btUyHabS4KAcIsZ0p", false);
                //刷新
                RefreshTags(false);
            }
        }

        /// <summary>
        /// FindTextBox supplies the tag name and ReplaceTextBox its value. In all-slides mode,
        /// slide-level tags are written on every selected slide, with no check for empty text.
        /// </summary>
        void ReplaceTextInSlides(object sender, EventArgs e)
        {
            //所有幻灯片
            if (AllSlidesRadio.Checked && PowerPointHelpers.HasSelectedSlides(null))
            {
                var slides = PowerPointHelpers.GetSelectedSlides();
                foreach (Slide slide in slides)
                {
                    PowerPointHelpers.SetSlideTag(slide, FindTextBox.Text, ReplaceTextBox.Text);
                }
            }
            else if (ReplaceRadio.Checked && FindTextBox.Text != "" && ReplaceTextBox.Text != "")
            {
                // Selected shapes go through SetTagValue; without shapes, every shape on every
                // selected slide is tagged, not just on the first slide as in the handlers above.
                if (PowerPointHelpers.HasSelectedShapes(null))
                {
                    SetTagValue(true, FindTextBox.Text, ReplaceTextBox.Text, false);
                }
                else if (PowerPointHelpers.HasSelectedSlides(null))
                {
                    var slides = PowerPointHelpers.GetSelectedSlides();
                    foreach (Slide slide in slides)
                    {
                        foreach (Shape shape in slide.Shapes)
                        {
                            // Items inside groups are not visited; only the top-level shapes of
                            // each slide get the tag.
                            PowerPointHelpers.SetShapeTag(shape, FindTextBox.Text, ReplaceTextBox.Text);
                        }
                    }
                }
            }
            //刷新
            RefreshTags(false);
        }

        /// <summary>
        /// This mirrors ReplaceTextInSlides and removes the tag instead, using the same conditions,
        /// so the shape branch also requires ReplaceTextBox to be filled.
        /// </summary>
        void DeleteTagInSlides(object sender, EventArgs e)
        {
            //所有幻灯片
            if (AllSlidesRadio.Checked && PowerPointHelpers.HasSelectedSlides(null))
            {
                var slides = PowerPointHelpers.GetSelectedSlides();
                foreach (Slide slide in slides)
                {
                    // In all-slides mode this removes a slide-level tag, leaving the tags on the
                    // slide's shapes untouched.
                    PowerPointHelpers.DeleteSlideTag(slide, FindTextBox.Text);
                }
            }
            else if (ReplaceRadio.Checked && FindTextBox.Text != "" && ReplaceTextBox.Text != "")
            {
                if (PowerPointHelpers.HasSelectedShapes(null))
                {
                    SetTagValue(false, FindTextBox.Text, ReplaceTextBox.Text, false);
                }
                else if (PowerPointHelpers.HasSelectedSlides(null))
                {
                    var slides = PowerPointHelpers.GetSelectedSlides();
                    foreach (Slide slide in slides)
                    {
                        foreach (Shape shape in slide.Shapes)
                        {
                            //删除标记
                            PowerPointHelpers.DeleteShapeTag(shape, FindTextBox.Text);
                        }
                    }
                }
            }
            //刷新
            RefreshTags(false);
        }

        /// <summary>
        /// Checks run in order: child shapes inside a selected group first, then selected shapes,
        /// then slides. Only one branch runs per call.
        /// </summary>
        void LoadTags(object sender, EventArgs e)
        {
            if (PowerPointHelpers.SelectionHasChildShapes())
            {
                //清除
                if (PublicSettings != null)
                {
                    // Clear empties the old dictionary in place before the new one is assigned, so
                    // any other reference to the previous object also sees it empty.
                    PublicSettings.Clear();
                }
                PublicSettings = PowerPointHelpers.GetShapeListTags(PowerPointHelpers.GetSelectedShapeList());
            }
            else if (PowerPointHelpers.HasSelectedShapes(null))
            {
                // With Ctrl held, only ShapeTagList is rebuilt with one tag dictionary per
                // selected shape, in selection order, and PublicSettings is left as it was.
                if (PowerPointHelpers.IsControlPressed())
                {
                    //清除
                    if (ShapeTagList != null)
                    {
                        ShapeTagList.Clear();
                    }

                    ShapeRange selectedShapes = PowerPointHelpers.GetSelectedShapeRange();

                    foreach (Shape shape in selectedShapes)
                    {
                        Dictionary<string, string> tags = PowerPointHelpers.GetShapeTags(shape);
                        ShapeTagList.Add(tags);
                    }
                }
                else
                {
                    //清除
                    if (PublicSettings != null)
                    {
                        PublicSettings.Clear();
                    }
                    if (ShapeTagList != null)
                    {
                        ShapeTagList.Clear();
                    }
                    // Without Ctrl, both stores are cleared and only the first selected shape's
                    // tags are loaded, even when several shapes are selected.
                    PublicSettings = PowerPointHelpers.GetShapeTags(PowerPointHelpers.GetSelectedShapeRange()[1]);
                }
            }
            else if (PowerPointHelpers.HasSelectedSlides(null))
            {
                //清除
                if (PublicSettings != null)
                {
                    PublicSettings.Clear();
                }
                // Only the first selected slide's own tags are read; tags on its shapes are not.
                PublicSettings = PowerPointHelpers.GetSlideTags(PowerPointHelpers.GetSelectedSlides()[1]);
            }
        }
    }
}
