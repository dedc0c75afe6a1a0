/*
 * Lets the user record selected PowerPoint shapes as formatting sources in an item list and copy
 * their formatting onto whatever is selected later. CaptureSourceShapes turns the current
 * selection into ShapeItems, storing the Ctrl/Shift state at capture time in each item's Tag as
 * bit flags. When the item panel reports an edit through ItemEdited, the stored source is picked
 * up and applied to the current selection, optionally copying its size (bit 2) and centering on it
 * (bit 1). Separate handlers apply the color picker's value to text or solid fills, add it to the
 * presentation's extra colors, and scale and center the shapes on slides.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using App.ItemPanels;
using App.Layout;
using ButtonControls2;
using ColorPickerHost;
using SyvoMex;
using SyvoMex.PocketControls.PaButton;

namespace SlideTools
{
    internal partial class AnimationForm : App.Common.TitleBarForm, Editing.IItemEditor
    {
        /// <summary>
        /// Creates the form on the first call and returns that same form on every later call.
        /// </summary>
        public static AnimationForm GetInstance()
        {
            if (AnimationForm.instance == null)
            {
                AnimationForm.instance = new AnimationForm();
            }
            return AnimationForm.instance;
        }

        public AnimationForm()
        {
            // The startup check runs before the lists are allocated and before InitializeComponent
            // builds the controls.
            Bootstrap.StartupHelper.EnsureInitialized();
            this.copiedShapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            this.paneItems = new List<ShapeAlignment2.ShapeAligner.ShapeInfo>();
            this.pages = new Dictionary<string, string>();
            this.shapeLists = new List<List<Microsoft.Office.Interop.PowerPoint.Shape>>();
            this.InitializeComponent();
            // Registers this form with the item list as its editor, which is how ItemEdited and
            // ExitEditModel get called back.
            this.itemList.SetEditHost(this);
        }

        /// <summary>
        /// Capture path: work out the modifier flags, collect the selected shapes, drop stale items
        /// from the list, then add one named item for each new shape. If nothing is selected, it
        /// shows a warning and adds nothing.
        /// </summary>
        private void CaptureSourceShapes(object sender, EventArgs e)
        {
            List<Microsoft.Office.Interop.PowerPoint.Shape> capturedShapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            // Bit 1 is set when Ctrl is held and bit 2 when Shift is held. Holding both gives 3.
            // ItemEdited later reads bit 1 as "center" and bit 2 as "match size".
            int modifierFlags = 0;
            string extrasLabel = Resources3.StringTable.GetString2(200964);
            if (PowerPointTools2.PowerPointHelpers.IsControlPressed())
            {
                modifierFlags++;
                extrasLabel += Resources3.StringTable.GetString2(200972);
            }
            if (PowerPointTools2.PowerPointHelpers.IsShiftPressed())
            {
                modifierFlags += 2;
                extrasLabel += Resources3.StringTable.GetString2(200982);
            }
            // When the selection reaches into a group's child shapes, the out-parameter variant
            // collects them. Otherwise the top-level selected shapes are used.
            if (PowerPointTools2.PowerPointHelpers.SelectionHasChildShapes())
            {
                PowerPointTools2.PowerPointHelpers.CollectSelectedShapesOut(out capturedShapes);
            }
            else
            {
                if (PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
                {
                    capturedShapes = PowerPointTools2.PowerPointHelpers.CollectSelectedShapes();
                }
                else
                {
                    Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(200992), this, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Warning, "", false);
                    return;
                }
            }
            // PowerPoint collections are 1-based, so index 1 is the first selected slide. Its
            // normalized name goes into every item label built below.
            Microsoft.Office.Interop.PowerPoint.Slide slide = PowerPointTools2.PowerPointHelpers.GetSelectedSlides()[1];
            string slideName = PowerPointTools2.PowerPointHelpers.NormalizeSlideName(slide.SlideIndex, slide.Name);
            // copiedShapes grows with each capture. Nothing in this code clears it or removes
            // duplicates from it.
            this.copiedShapes.AddRange(capturedShapes.ToArray());
            List<ItemPanel.ShapeItem> existingItems = this.itemList.GetItems();
            // An item counts as stale when its source shape can no longer be reached, for example
            // after it was deleted from the slide. Items with a null SourceShape are left alone.
            if (existingItems != null && existingItems.Count > 0)
            {
                List<ItemPanel.ShapeItem> staleItems = new List<ItemPanel.ShapeItem>();
                foreach (ItemPanel.ShapeItem shapeItem in existingItems)
                {
                    if (shapeItem.SourceShape != null && !PowerPointTools2.PowerPointHelpers.IsShapeAccessible(shapeItem.SourceShape))
                    {
                        staleItems.Add(shapeItem);
                    }
                }
                // Removal runs over a separate list, because removing from existingItems while iterating
                // it would throw.
                Enumerable.ToList<ItemPanel.ShapeItem>(staleItems).ForEach(delegate (ItemPanel.ShapeItem item)
                {
                    existingItems.Remove(item);
                });
            }
            if (capturedShapes.Count > 0)
            {
                // This hand-written enumerator loop walks capturedShapes once in order, exactly as
                // a foreach would.
                using (List<Microsoft.Office.Interop.PowerPoint.Shape>.Enumerator enumerator = capturedShapes.GetEnumerator())
                {
                    for (; ; )
                    {
                        if (enumerator.MoveNext())
                        {
                            // A fresh ShapeFinder per shape holds the target for the MatchesShape
                            // predicate used in the duplicate check.
                            AnimationForm.ShapeFinder finder = new AnimationForm.ShapeFinder();
                            finder.Target = enumerator.Current;
                            string name = "";
                            // Groups get a label with their member count. Text shapes get one with
                            // a preview of their text. All other shapes get only the translated
                            // shape description. When the list was null, a fixed string stands in
                            // for the item number.
                            if (finder.Target.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                            {
                                name = Resources3.StringTable.GetString2(200964) + (existingItems == null ? Resources3.StringTable.GetString2(57762) : (existingItems.Count + 1).ToString()) + Resources3.StringTable.GetString2(201014) + slideName + Resources3.StringTable.GetString2(69270) + extrasLabel + Resources3.StringTable.GetString2(201022) + finder.Target.GroupItems.Count.ToString() + Resources3.StringTable.GetString2(201038) + ShapeNameTranslation.Translator.GetInstance().GetShapeText(finder.Target) + Resources3.StringTable.GetString2(69276);
                            }
                            else if (ShapeArrangement.ShapeArranger.GetInstance().HasEditableText(finder.Target))
                            {
                                // The text preview is cut to 10 characters with a suffix appended.
                                // For "Quarterly results" (17 characters) the label shows
                                // "Quarterly " plus the suffix, while "Revenue" (7) appears in
                                // full.
                                name = Resources3.StringTable.GetString2(200964) + (existingItems == null ? Resources3.StringTable.GetString2(57762) : (existingItems.Count + 1).ToString()) + Resources3.StringTable.GetString2(201014) + slideName + Resources3.StringTable.GetString2(69270) + extrasLabel + Resources3.StringTable.GetString2(201044) + (finder.Target.TextFrame2.TextRange.Text.Length > 10 ? (finder.Target.TextFrame2.TextRange.Text.Substring(0, 10) + Resources3.StringTable.GetString2(134934)) : finder.Target.TextFrame2.TextRange.Text) + Resources3.StringTable.GetString2(201038) + ShapeNameTranslation.Translator.GetInstance().GetShapeText(finder.Target) + Resources3.StringTable.GetString2(69276);
                            }
                            else
                            {
                                name = Resources3.StringTable.GetString2(200964) + (existingItems == null ? Resources3.StringTable.GetString2(57762) : (existingItems.Count + 1).ToString()) + Resources3.StringTable.GetString2(201014) + slideName + Resources3.StringTable.GetString2(69270) + extrasLabel + Resources3.StringTable.GetString2(201038) + ShapeNameTranslation.Translator.GetInstance().GetShapeText(finder.Target) + Resources3.StringTable.GetString2(69276);
                            }
                            // A shape that already has a matching item is not added again.
                            // Capturing the same selection twice therefore leaves one item per
                            // shape.
                            if (this.itemList.GetItems().FindIndex(new Predicate<ItemPanel.ShapeItem>(finder.MatchesShape)) == -1)
                            {
                                // Tag carries the modifier flags chosen at capture time, so each
                                // item remembers its own size and center options.
                                this.itemList.AddItem(new ItemPanel.ShapeItem
                                {
                                    Text = name,
                                    Tag = modifierFlags,
                                    SourceShape = finder.Target
                                });
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                // Layout is refreshed once after the whole batch, not once per added item.
                this.itemList.RefreshLayout();
            }
        }

        /// <summary>
        /// Required by the editor interface and does nothing here.
        /// </summary>
        public void ExitEditModel()
        {
        }

        /// <summary>
        /// Applies the item's stored source formatting to the current selection. It returns with a
        /// warning if the source shape is gone or if nothing is selected.
        /// </summary>
        public void ItemEdited(ItemPanel.ShapeItem item)
        {
            if (!PowerPointTools2.PowerPointHelpers.IsShapeAccessible(item.SourceShape))
            {
                Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(201056), this, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Warning, "", false);
                return;
            }
            List<Microsoft.Office.Interop.PowerPoint.Shape> selectedShapes = PowerPointTools2.PowerPointHelpers.GetSelectedShapeList();
            if (selectedShapes == null || selectedShapes.Count <= 0)
            {
                Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(201080), this, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Warning, "", false);
                return;
            }
            // Items without a Tag behave as if captured with no modifiers: formatting only, with
            // no resize and no centering.
            int modifierFlags = (item.Tag == null) ? 0 : ((int)item.Tag);
            // A group source is matched member by member. A selected group pairs its members with
            // the source's members, and a loose selected shape pairs with a single source member.
            if (item.SourceShape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
            {
                for (int i = 0; i < selectedShapes.Count; i++)
                {
                    Microsoft.Office.Interop.PowerPoint.Shape shape = selectedShapes[i];
                    if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                    {
                        for (int j = 1; j <= shape.GroupItems.Count; j++)
                        {
                            // PowerPoint group items are 1-based. When the target group has more
                            // items than the source, the source index cycles back to 1.
                            Microsoft.Office.Interop.PowerPoint.Shape shape2 = item.SourceShape.GroupItems[(j - 1) % item.SourceShape.GroupItems.Count + 1];
                            // For j from 1 to Count, j % (Count + 1) is j itself, so each target
                            // member is visited once in order. With 5 target members and a
                            // 3-member source, j = 4 uses source member 1.
                            Microsoft.Office.Interop.PowerPoint.Shape shape3 = shape.GroupItems[j % (shape.GroupItems.Count + 1)];
                            // Each pair's formatting is picked up and applied before any size
                            // or position is changed, so Apply does not undo them.
                            shape2.PickUp();
                            shape3.Apply();
                            // Bit 2 (Shift at capture) copies the paired source member's width and
                            // height onto the target.
                            if ((modifierFlags & 2) != 0)
                            {
                                shape3.Width = shape2.Width;
                                shape3.Height = shape2.Height;
                            }
                            // Bit 1 (Ctrl at capture) centers the target over its paired source
                            // member.
                            if ((modifierFlags & 1) != 0)
                            {
                                ShapeArrangement.ShapeArranger.GetInstance().CenterOnShape(shape3, shape2);
                            }
                        }
                    }
                    else
                    {
                        // The source item is paired by position: the first selected loose shape
                        // maps to source group item 1, the second to item 2. Once i + 1 exceeds
                        // the source group's item count, the index cycles back to 1.
                        Microsoft.Office.Interop.PowerPoint.Shape shape4 = item.SourceShape.GroupItems[i % item.SourceShape.GroupItems.Count + 1];
                        shape4.PickUp();
                        shape.Apply();
                        if ((modifierFlags & 2) != 0)
                        {
                            shape.Width = shape4.Width;
                            shape.Height = shape4.Height;
                        }
                        if ((modifierFlags & 1) != 0)
                        {
                            ShapeArrangement.ShapeArranger.GetInstance().CenterOnShape(shape, shape4);
                        }
                    }
                }
                // Returning here keeps the group case from also running the whole-shape path
                // below.
                return;
            }
            // A single picked-up format is applied to every selected shape, each of which then
            // follows the same size and center flags.
            item.SourceShape.PickUp();
            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape5 in selectedShapes)
            {
                shape5.Apply();
                if ((modifierFlags & 2) != 0)
                {
                    shape5.Width = item.SourceShape.Width;
                    shape5.Height = item.SourceShape.Height;
                }
                if ((modifierFlags & 1) != 0)
                {
                    ShapeArrangement.ShapeArranger.GetInstance().CenterOnShape(shape5, item.SourceShape);
                }
            }
        }

        /// <summary>
        /// With Ctrl held, this empties the presentation's extra colors. Otherwise it appends the
        /// picker's current color, converted to the BGR integer that PowerPoint's color properties
        /// take.
        /// </summary>
        private void OnRecentColorsChanged(object sender, EventArgs e)
        {
            if (PowerPointTools2.PowerPointHelpers.IsControlPressed())
            {
                PowerPointTools2.PowerPointHelpers.GetActivePresentation().ExtraColors.Clear();
                return;
            }
            PowerPointTools2.PowerPointHelpers.GetActivePresentation().ExtraColors.Add(Conversion.ColorMatcher.ToBgrHex(this.colorPicker.Value));
        }

        /// <summary>
        /// Selected text takes priority. When text is selected, only its font color changes and
        /// shapes are not touched.
        /// </summary>
        private void OnFontColorChanged(object sender, EventArgs e)
        {
            int bgrColor = Conversion.ColorMatcher.ToBgrHex(this.colorPicker.Value);
            if (PowerPointTools2.PowerPointHelpers.HasSelectedText())
            {
                PowerPointTools2.PowerPointHelpers.GetSelectedTextRange().Font.Color.RGB = bgrColor;
                return;
            }
            List<Microsoft.Office.Interop.PowerPoint.Shape> selectedShapes = PowerPointTools2.PowerPointHelpers.GetSelectedShapeList();
            // A null selection simply returns. An empty list falls through the loop and changes
            // nothing.
            if (selectedShapes == null)
            {
                return;
            }
            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in selectedShapes)
            {
                // Shapes with editable text have their text color changed. Other shapes are
                // recolored only when they have a visible solid fill, so gradient, picture and
                // hidden fills are left as they are.
                if (ShapeArrangement.ShapeArranger.GetInstance().HasEditableText(shape))
                {
                    shape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = bgrColor;
                }
                else if (shape.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue && shape.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid)
                {
                    shape.Fill.ForeColor.RGB = bgrColor;
                }
            }
        }

        private void OnPlaceholderClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Resizes and centers the shapes on a set of slides. Without an active presentation the
        /// range stays null and nothing happens.
        /// </summary>
        private void OnResizeShapesClick(object sender, EventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.SlideRange slideRange = null;
            if (PowerPointTools2.PowerPointHelpers.HasActivePresentation())
            {
                // Only a selection of more than two slides limits the work to those slides. With
                // one or two selected, every slide in the presentation is processed.
                if (PowerPointTools2.PowerPointHelpers.HasSelectedSlides(null) && PowerPointTools2.PowerPointHelpers.GetSelectedSlides().Count > 2)
                {
                    slideRange = PowerPointTools2.PowerPointHelpers.GetSelectedSlides();
                }
                else
                {
                    // Range with Type.Missing returns all slides of the presentation.
                    slideRange = PowerPointTools2.PowerPointHelpers.GetActivePresentation().Slides.Range(Type.Missing);
                }
            }
            // Ctrl decides whether shapes are scaled to fit the slide before centering. Without it
            // they are only centered.
            bool fitToSlide = PowerPointTools2.PowerPointHelpers.IsControlPressed();
            if (slideRange != null && slideRange.Count > 0)
            {
                foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in slideRange)
                {
                    Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange = slide.Shapes.Range(Type.Missing);
                    if (fitToSlide)
                    {
                        Microsoft.Office.Interop.PowerPoint.Shape shape = null;
                        // A one-shape range cannot be grouped, so the shape is used directly. A
                        // slide with no shapes is skipped.
                        if (shapeRange.Count == 0)
                        {
                            continue;
                        }
                        // Several shapes are grouped so they scale as one unit. The new group is
                        // not ungrouped afterwards, so those shapes stay grouped on the slide.
                        if (shapeRange.Count > 1)
                        {
                            shape = shapeRange.Group();
                        }
                        else
                        {
                            shape = shapeRange[1];
                        }
                        System.Drawing.SizeF size = PowerPointTools2.PowerPointHelpers.GetSlideSize();
                        // The fit box is 90% of the slide on each side. A 960 by 540 slide gives
                        // 864 by 486, and the returned rectangle's size is written back to the
                        // shape.
                        System.Drawing.RectangleF rectangleF = ShapeArrangement.ShapeArranger.GetInstance().ComputeFitRectangle(new System.Drawing.SizeF(size.Width * 0.9f, size.Height * 0.9f), new System.Drawing.SizeF(shape.Width, shape.Height), false);
                        shape.Width = rectangleF.Width;
                        shape.Height = rectangleF.Height;
                    }
                    // Centering runs for every slide in the range, whether or not Ctrl was held.
                    ShapeArrangement.ShapeArranger.GetInstance().AlignShapes(shapeRange, ShapeArrangement.ShapeArranger.AlignCommand.CenterOnSlide);
                }
            }
        }

        /// <summary>
        /// Backing field for GetInstance. It is set once, on the first call.
        /// </summary>
        private static AnimationForm instance;

        /// <summary>
        /// Receives every captured shape through AddRange in CaptureSourceShapes.
        /// </summary>
        private List<Microsoft.Office.Interop.PowerPoint.Shape> copiedShapes;

        private List<ShapeAlignment2.ShapeAligner.ShapeInfo> paneItems;

        public Dictionary<string, string> pages;

        private List<List<Microsoft.Office.Interop.PowerPoint.Shape>> shapeLists;

        private IContainer components;

        private PaStyleButton applyFormatButton;

        /// <summary>
        /// Its Value is read by both color handlers and passed through ToBgrHex before it reaches
        /// PowerPoint.
        /// </summary>
        private ColorPicker colorPicker;

        private PaStyleButton clearFormatButton;

        private PaStyleButton pickUpButton;

        /// <summary>
        /// Holds the captured ShapeItems. Each item's Tag carries its modifier flags and its
        /// SourceShape is the shape to pick up from.
        /// </summary>
        private ItemPanel itemList;

        private System.Windows.Forms.Label groupLabel;

        private System.Windows.Forms.Label sizeLabel;

        private StatefulButton sizeSpinner;

        private System.Windows.Forms.Label fontLabel;

        private PaStyleButton fontButton;

        private System.Windows.Forms.Label colorLabel;

        private PaStyleButton boldButton;

        private PaStyleButton italicButton;

        private PaStyleButton underlineButton;

        private PaStyleButton alignLeftButton;

        private PaStyleButton alignCenterButton;

        private PocketSearchBox searchBox;

        private PaStyleButton alignRightButton;

        private PaStyleButton justifyButton;

        private PaStyleButton bulletsButton;

        private PaStyleButton numberingButton;

        private PaStyleButton indentButton;

        private PaStyleButton outdentButton;

        private PaStyleButton shadowButton;

        private PaStyleButton reflectionButton;

        private System.Windows.Forms.Label shapeLabel;

        private PaStyleButton fillButton;

        private PaStyleButton outlineButton;

        private PaStyleButton effectsButton;

        private PaStyleButton rotateButton;

        private System.Windows.Forms.Label slideLabel;

        private PaStyleButton flipButton;

        private PaStyleButton groupButton;

        private PaStyleButton ungroupButton;

        private PaStyleButton duplicateButton;

        private PaStyleButton deleteButton;

        private PaStyleButton selectAllButton;

        private PaStyleButton matchButton;

        private DesignPanel optionsPanel;

        private PaStyleButton undoButton;

        private PaStyleButton redoButton;

        private System.Windows.Forms.Label statusLabel;

        private PaStyleButton copyButton;

        private PaStyleButton pasteButton;

        private PaStyleButton cutButton;

        private PaStyleButton previewButton;

        private PaStyleButton helpButton;

        private PaStyleButton closeButton;

        private PaStyleButton refreshButton;

        private PaStyleButton resetButton;

        private PaStyleButton saveButton;

        private PaStyleButton loadButton;

        private PaStyleButton exportButton;

        private PaStyleButton importButton;

        private PaStyleButton zoomInButton;

        private PaStyleButton zoomOutButton;

        private PaStyleButton fitButton;

        private PaStyleButton gridButton;

        private PaStyleButton guidesButton;

        private PaStyleButton snapButton;

        private PaStyleButton layerUpButton;

        private PaStyleButton layerDownButton;

        private PaStyleButton lockButton;

        private PaStyleButton unlockButton;
    }
}
