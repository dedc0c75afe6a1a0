/*
 * Lists the fonts used on the chosen slides of the active PowerPoint presentation and shows where
 * each font occurs. It also lets the user replace or export fonts and keep favourites. LoadFonts
 * fills the shared slideFonts cache through CollectSlideFonts, CollectShapeFonts and
 * CollectShapeTextRanges, then adds up the per-slide counts into the grid. ShowFontDetails reads
 * the same cache to build a tree of slides, fonts, shapes and text, reloading first if
 * IsCacheValid finds a cached object that no longer responds. Favourites are a name-to-use-count
 * map stored in an XML file whose path comes from the registry; picking one applies the font and
 * raises its count.
 */
using SyvoMex;
using SyvoMex.PocketControls.PaButton;
using SyvoMex.QuickControl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Runtime.CompilerServices;
using App.Common;
using App.Animation.Shared;
using Controls;
using ButtonControls2;
using Dialogs3;
using FontReplacer;
using Galleries;
using ShapeNameTranslation;
using GridColumns;
using ListItems;
using PowerPointTools2;
using RegistryAccess;
using Resources3;
using ShapeArrangement;
using XmlDom;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using Microsoft.Win32;
using Font = System.Drawing.Font;

namespace FontChecker
{
    /// <summary>
    /// Tool window built on TitleBarForm; its constructor is private, so the only instance is the
    /// one the static constructor creates.
    /// </summary>
    internal class FontCheckerForm : TitleBarForm
    {
        /// <summary>
        /// Set once by the static constructor; every caller of GetInstance gets this same object.
        /// </summary>
        private static FontCheckerForm instance;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static FontCheckerForm GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// Cache keyed by slide, then by font name, holding where each font occurs.
        /// CollectSlideFonts clears and refills it, and LoadFonts, ShowFontDetails, IsCacheValid
        /// and GetSlideFonts read it. The field is readonly, so the dictionary stays the same
        /// object across reloads.
        /// </summary>
        private readonly Dictionary<Slide, Dictionary<string, FontUsage>> slideFonts;

        /// <summary>
        /// Path of the favourites XML file; it keeps the value set at the start of the constructor
        /// when the registry lookup fails.
        /// </summary>
        private string favoritesFilePath;
        /// <summary>
        /// Occurrences of one font on one slide: Runs has one entry per shape, and Total counts
        /// text ranges over all of them. A font found in three ranges of one shape and two of
        /// another gives Runs.Count 2 and Total 5.
        /// </summary>
        public class FontUsage
        {
            public List<FontRun> Runs;
            public int Total;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public FontUsage()
            {
                Runs = new List<FontRun>();
            }
        }

        /// <summary>
        /// Text ranges of one font inside one shape; CollectShapeFonts looks for an existing run by
        /// comparing Shape with == before adding a new one.
        /// </summary>
        public class FontRun
        {
            public Shape Shape;
            public List<TextRange2> TextRanges;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public FontRun(Shape shape)
            {
                TextRanges = new List<TextRange2>();
                Shape = shape;
            }
        }

        /// <summary>
        /// Favourite font name mapped to how often ApplyFavoriteFont has used it.
        /// RefreshFavoriteList replaces it with a copy ordered by that count, so the field is not
        /// readonly.
        /// </summary>
        private Dictionary<string, long> favoriteFonts;

        /// <summary>
        /// Sets up the fields before InitializeComponent, then works out the favourites path, loads
        /// favourites and adds the two grid columns. The path must be known before LoadFavorites,
        /// which reads the file and ends in RefreshFavoriteList, filling the combo box and saving.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private FontCheckerForm()
        {
            slideFonts = new Dictionary<Slide, Dictionary<string, FontUsage>>();
            favoritesFilePath = "";
            favoriteFonts = new Dictionary<string, long>();
            InitializeComponent();
            // Any failure while reading or writing the registry is ignored and leaves
            // favoritesFilePath as set above, and the favourites load still runs.
            try
            {
                RegistryHelper registry = RegistryHelper.GetInstance();
                string baseFolder = registry.GetValue(Registry.CurrentUser, StringTable.GetString2(107422), StringTable.GetString2(107498));
                // When the path value is absent, the default path (base folder plus a fixed
                // suffix) is both stored in the registry and used; otherwise the stored value is
                // read instead.
                if (!registry.ValueExists(Registry.CurrentUser, StringTable.GetString2(94354), StringTable.GetString2(352358)))
                {
                    registry.SetValue(Registry.CurrentUser, StringTable.GetString2(94354), StringTable.GetString2(352358), baseFolder + StringTable.GetString2(352390), RegistryValueKind.String);
                    favoritesFilePath = baseFolder + StringTable.GetString2(352390);
                }
                else
                {
                    favoritesFilePath = registry.GetValue(Registry.CurrentUser, StringTable.GetString2(94354), StringTable.GetString2(352358));
                }
            }
            catch
            {
            }

            LoadFavorites();
            // Layout is suspended while both columns are added, so the grid lays out once at
            // ResumeLayout.
            gridFonts.SuspendLayout();
            GridColumn nameColumn = new GridColumn();
            nameColumn.Text = StringTable.GetString2(352450);
            // The name column takes half the grid width and the count column the rest minus 20
            // pixels; at the designer width of 214 that is 107 and 214 - 107 - 20 = 87.
            nameColumn.Width = Convert.ToInt32(gridFonts.Width * 0.5f);
            nameColumn.TextAlignment = ContentAlignment.MiddleCenter;
            gridFonts.Columns.Add(nameColumn);
            GridColumn countColumn = new GridColumn();
            countColumn.Text = StringTable.GetString2(352460);
            countColumn.TextAlignment = ContentAlignment.MiddleCenter;
            countColumn.Width = gridFonts.Width - nameColumn.Width - 20;
            gridFonts.Columns.Add(countColumn);
            gridFonts.ResumeLayout();
        }

        /// <summary>
        /// Favourites are saved on every list refresh (RefreshFavoriteList); the finalizer saves them once more.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        ~FontCheckerForm()
        {
            SaveFavorites();
        }

        /// <summary>
        /// Returns the live cache itself, so the caller sees later reloads and anything it changes
        /// affects this form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Dictionary<Slide, Dictionary<string, FontUsage>> GetSlideFonts()
        {
            return slideFonts;
        }

        /// <summary>
        /// Rebuilds the grid from the current scope. It collects fonts per slide, adds up each
        /// font's Total over all slides, and adds one row per font with that sum; a font with Total
        /// 3 on one slide and 2 on another shows 5. The detail area is reset to the placeholder, so
        /// a caller that wants the tree calls ShowFontDetails afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadFonts()
        {
            Presentation presentation = PowerPointHelpers.GetActivePresentation();
            // In selected-slides scope with nothing selected, or with an empty presentation, it
            // returns before touching the grid, so the previous rows and cache stay as they were.
            if ((radioSelectedSlides.Checked == true && !PowerPointHelpers.HasSelectedSlides(null)) || presentation.Slides.Count == 0)
            {
                return;
            }

            gridFonts.BeginUpdate();
            gridFonts.Items.Clear();
            // The scope radio button picks between the current slide selection and a range over
            // every slide.
            SlideRange slideRange = radioSelectedSlides.Checked == true ? PowerPointHelpers.GetSelectedSlides() : presentation.Slides.Range();
            CollectSlideFonts(slideRange);
            // Names are summed with the default case-sensitive comparer, so names that differ only
            // in case get separate rows.
            Dictionary<string, int> fontTotals = new Dictionary<string, int>();
            foreach (var dic in slideFonts)
            {
                foreach (var fontEntry in dic.Value)
                {
                    if (!fontTotals.ContainsKey(fontEntry.Key))
                    {
                        fontTotals.Add(fontEntry.Key, 0);
                    }

                    fontTotals[fontEntry.Key] += fontEntry.Value.Total;
                }
            }

            foreach(var pair in fontTotals)
            {
                var item = new TagListItem();
                item.Text = pair.Key;
                item.Tag = pair.Key;
                // The installed flag goes into CustomData for OnGridMenuOpening, which casts it
                // back to bool; fonts that are not installed are drawn in red.
                var isFontExist = ShapeArranger.FontRegistry.IsFontInstalled(item.Text);
                item.CustomData = isFontExist;
                item.ForeColor = isFontExist ? Color.Black : Color.Red;
                item.ValueSubItem.SetText(pair.Value.ToString());
                gridFonts.Items.AddItem(item);
            }
            gridFonts.EndUpdate();
            gridFonts.NeedsRedraw = true;
            pictureBoxPlaceholder.Visible = true;
            treeViewDetails.Visible = false;
            // Replace and export need at least one row; adding a favourite also needs a selected
            // row.
            buttonReplace.Enabled = buttonExport.Enabled = gridFonts.Items.Count > 0;
            buttonAddFavorite.Enabled = gridFonts.Items.Count > 0 && gridFonts.SelectedItems.Count > 0;
        }

        /// <summary>
        /// Clears the shared cache and fills it slide by slide, skipping slides where no text range
        /// was found. It returns the same dictionary held in slideFonts. An exception on any slide
        /// ends the loop, leaving the slides already collected in the cache.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Dictionary<Slide, Dictionary<string, FontUsage>> CollectSlideFonts(SlideRange slideRange)
        {
            // Clearing first means slides no longer in scope drop out of the cache.
            slideFonts.Clear();
            try
            {
                foreach (Slide slide in slideRange)
                {
                    var fonts = CollectShapeFonts(slide);
                    if (fonts.Count > 0)
                    {
                        slideFonts.Add(slide, fonts);
                    }
                }

            }
            catch
            {
            }

            return slideFonts;
        }

        /// <summary>
        /// Groups every text range of every shape on the slide by font name and, within a font, by
        /// shape, counting each range once in Total. Shapes inside groups, tables and charts come
        /// back from CollectShapeTextRanges as their own keys, so runs are recorded against those
        /// inner shapes rather than the container on the slide.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Dictionary<string, FontUsage> CollectShapeFonts(Slide slide)
        {
            Dictionary<string, FontUsage> keyValuePairs = new Dictionary<string, FontUsage>();
            foreach (Shape shape in slide.Shapes)
            {
                // A fresh map for each shape on the slide; CollectShapeTextRanges fills it with
                // one entry per text-bearing shape found under that shape.
                var rangecollections = new Dictionary<Shape, List<TextRange2>>();
                CollectShapeTextRanges(shape, ref rangecollections);
                foreach (var ranges in rangecollections)
                {
                    foreach (var tr in ranges.Value)
                    {
                        // The font name read from each range is the key, compared
                        // case-sensitively.
                        if (!keyValuePairs.ContainsKey(tr.Font.Name))
                        {
                            keyValuePairs.Add(tr.Font.Name, new FontUsage());
                        }

                        FontRun item;
                        // One FontRun per shape per font: a second range of the same font in the
                        // same shape joins the existing run.
                        item = keyValuePairs[tr.Font.Name].Runs.Find(rr => rr.Shape == ranges.Key);
                        if (item == null)
                        {
                            item = new FontRun(ranges.Key);
                            keyValuePairs[tr.Font.Name].Runs.Add(item);
                        }

                        item.TextRanges.Add(tr);
                        // Total counts ranges, not shapes, so it is at least Runs.Count.
                        keyValuePairs[tr.Font.Name].Total++;
                    }
                }
            }

            return keyValuePairs;
        }

        /// <summary>
        /// Walks a shape and records the text ranges of each text-bearing shape under it, keyed by
        /// that shape, as returned by ShapeArranger.GetRunsOfShape. Groups recurse into their
        /// items, tables add each cell's shape, and charts recurse into their inner shapes with
        /// checkChartRecursion set. With that flag set the group, table and chart branches are
        /// skipped, so a chart's inner shapes are only checked for a text frame. A key that already
        /// exists is overwritten, not duplicated.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CollectShapeTextRanges(Shape shape, ref Dictionary<Shape, List<TextRange2>> ranges, bool checkChartRecursion = false)
        {
            if (checkChartRecursion == false && shape.Type == MsoShapeType.msoGroup)
            {
                foreach (Shape item in shape.GroupItems)
                {
                    CollectShapeTextRanges(item, ref ranges, false);
                }
                return;
            }
            else if (checkChartRecursion == false && shape.Type == MsoShapeType.msoTable)
            {
                // Table rows and columns are numbered from 1 in the PowerPoint object model, so
                // the loops run from 1 to Count inclusive. Cell shapes are added without a text
                // frame check.
                for (int row = 1; row <= shape.Table.Rows.Count; row++)
                {
                    for (int col = 1; col <= shape.Table.Columns.Count; col++)
                    {
                        Shape item = shape.Table.Cell(row, col).Shape;
                        if (!ranges.ContainsKey(item))
                        {
                            ranges.Add(item, ShapeArranger.GetInstance().GetRunsOfShape(item));
                        }
                        else
                        {
                            ranges[item] = ShapeArranger.GetInstance().GetRunsOfShape(item);
                        }
                    }
                }

                return;
            }
            else if (checkChartRecursion == false && shape.Type == MsoShapeType.msoChart)
            {

                foreach (Shape chartShape in shape.Chart.Shapes)
                {
                    CollectShapeTextRanges(chartShape, ref ranges, true);
                }

                return;

            }
            else if (shape.HasTextFrame != MsoTriState.msoTrue)
            {
                return;
            }


            if (ranges.ContainsKey(shape))
            {
                ranges[shape] = ShapeArranger.GetInstance().GetRunsOfShape(shape);
            }
            else
            {
                ranges.Add(shape, ShapeArranger.GetInstance().GetRunsOfShape(shape));
            }
        }

        /// <summary>
        /// Updates the tooltip and button states for the current selection, then shows the tree for
        /// the clicked row's font only.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnGridItemClick(object sender, ClickEventArgs e)
        {
            if (gridFonts.Items.Count > 0 && gridFonts.SelectedItems.Count > 0)
            {
                HelpToolTip.SetToolTip(gridFonts, StringTable.GetString2(352472));
            }
            else
            {
                HelpToolTip.SetToolTip(gridFonts, "");
            }

            buttonReplace.Enabled = buttonExport.Enabled = gridFonts.Items.Count > 0 && gridFonts.SelectedItems.Count > 0;
            buttonAddFavorite.Enabled = gridFonts.Items.Count > 0 && gridFonts.SelectedItems.Count > 0;
            // The font name comes from the row's Tag, which LoadFonts set to the same name as the
            // row text.
            ShowFontDetails(new List<string>(new[] { gridFonts.Items[e.ItemIndex].Tag.ToString() }), false);
        }

        /// <summary>
        /// Shows the help tooltip only while a row is selected and clears it otherwise; unlike
        /// OnGridItemClick it leaves the buttons alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnGridControlChanged(object sender, ControlEventArgs e)
        {
            if (gridFonts.Items.Count > 0 && gridFonts.SelectedItems.Count > 0)
            {
                HelpToolTip.SetToolTip(gridFonts, StringTable.GetString2(352472));
            }
            else
            {
                HelpToolTip.SetToolTip(gridFonts, "");
            }
        }

        /// <summary>
        /// Double-clicking a row exports that font through ExportFont; a click that hits no row is
        /// ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnGridMouseDoubleClick(object sender, MouseEventArgs e)
        {
            TagListItem item = gridFonts.HitTestItem(e.X, e.Y);
            if (item != null)
            {
                ExportFont(item);
            }
        }

        /// <summary>
        /// Rebuilds the detail tree for the fonts in showNames, matched ignoring case, or for every
        /// font when showAll is set. The levels are slide, font, shape and text range, each with
        /// its own Name string and a Tag of Slide, font name, Shape or TextRange2; OnLocateClick
        /// and OnTreeNodeMouseClick depend on these. A null or empty showNames shows the
        /// placeholder picture instead, which is what the calls without arguments produce.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowFontDetails(List<string> showNames = null, bool showAll = false, int slideId = -1)
        {
            treeViewDetails.Nodes.Clear();
            // Slides, shapes or ranges may have been deleted since the last load; if touching any
            // of them throws, the cache is rebuilt before the tree is built.
            if (!IsCacheValid())
            {
                LoadFonts();
            }
            if (showNames != null && showNames.Count > 0)
            {
                pictureBoxPlaceholder.Visible = false;
                treeViewDetails.Visible = true;
                // slideCount numbers the cached slides from 1 for comparison with slideId; the
                // default of -1 turns that comparison off.
                int slideCount = 0;
                foreach (var dic in slideFonts)
                {
                    slideCount++;
                    if (slideId != -1 && slideCount != slideId)
                    {
                        break;
                    }
                    // A slide node is made only when at least one of its fonts is wanted, so
                    // slides with no match add nothing.
                    if (dic.Value.Any(fontEntry => showAll || showNames.FindIndex(name => string.Equals(name, fontEntry.Key, StringComparison.CurrentCultureIgnoreCase)) != -1))
                    {
                        TreeNode slideNode = new TreeNode();
                        slideNode.Text = PowerPointHelpers.NormalizeSlideName(dic.Key.SlideIndex, dic.Key.Name);
                        slideNode.ImageIndex = 1;
                        slideNode.Name = StringTable.GetString2(113098);
                        slideNode.NodeFont = new Font(StringTable.GetString2(56636), 8f, FontStyle.Bold, GraphicsUnit.Point, Convert.ToByte(134));
                        slideNode.Tag = dic.Key;
                        treeViewDetails.Nodes.Add(slideNode);
                        foreach (var cacheFonts in dic.Value)
                        {
                            if (!showAll && showNames.FindIndex(name => string.Equals(name, cacheFonts.Key, StringComparison.CurrentCultureIgnoreCase)) == -1)
                            {
                                continue;
                            }
                            TreeNode fontNode = new TreeNode();
                            // The font line formats the name, its number of shapes (Runs.Count)
                            // and its number of ranges (Total).
                            fontNode.Text = string.Format(StringTable.GetString2(352510), cacheFonts.Key, cacheFonts.Value.Runs.Count, cacheFonts.Value.Total);
                            fontNode.Tag = cacheFonts.Key;
                            fontNode.ImageIndex = 2;
                            fontNode.Name = StringTable.GetString2(352544);
                            slideNode.Nodes.Add(fontNode);
                            var isAnyNodeExpanded = false;
                            foreach (var font in cacheFonts.Value.Runs)
                            {
                                // A shape that throws while its node is built, for example because
                                // its name can no longer be read, is left out and the other shapes
                                // still appear.
                                try
                                {
                                    TreeNode shapeNode = new TreeNode();
                                    shapeNode.Text = string.Format(StringTable.GetString2(352556), Translator.GetInstance().TranslateText(StringTable.GetString2(64452), font.Shape.Name), font.TextRanges.Count);
                                    shapeNode.Tag = font.Shape;
                                    shapeNode.ImageIndex = 3;
                                    shapeNode.Name = StringTable.GetString2(62950);
                                    fontNode.Nodes.Add(shapeNode);
                                    foreach (var item in font.TextRanges)
                                    {
                                        // A range whose text can no longer be read is left out
                                        // without stopping the rest of the shape.
                                        try
                                        {
                                            TreeNode itemNode = new TreeNode();
                                            itemNode.Text = item.Text;
                                            itemNode.Tag = item;
                                            itemNode.Name = StringTable.GetString2(130002);
                                            itemNode.ImageIndex = 4;
                                            shapeNode.Nodes.Add(itemNode);
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    // Only shapes with fewer than 20 ranges are expanded, and the
                                    // font node opens only if one of its shapes did. For a font in
                                    // shapes with 5 and 30 ranges, the first shape opens, the
                                    // second stays closed and the font node opens.
                                    if (font.TextRanges.Count < 20)
                                    {
                                        isAnyNodeExpanded = true;
                                        shapeNode.Expand();
                                    }
                                }
                                catch
                                {

                                }
                            }
                            if (isAnyNodeExpanded)
                            {
                                fontNode.Expand();
                            }
                        }
                        slideNode.Expand();
                    }
                }
            }
            else
            {
                pictureBoxPlaceholder.Visible = true;
                treeViewDetails.Visible = false;
            }
        }

        /// <summary>
        /// Touches one property of every cached slide, shape and text range; the first one that
        /// throws makes the result false. An empty cache gives true. The values read are thrown
        /// away: only whether the read succeeds matters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsCacheValid()
        {
            foreach (var slideItem in slideFonts)
            {
                try
                {
                    var slideName = slideItem.Key.Name;
                }
                catch
                {
                    return false;
                }
                foreach (var cacheFonts in slideItem.Value)
                {
                    foreach (var font in cacheFonts.Value.Runs)
                    {
                        try
                        {
                            var shapeName = font.Shape.Name;
                        }
                        catch
                        {
                            return false;
                        }
                        foreach (var item in font.TextRanges)
                        {
                            try
                            {
                                var count = item.Count;
                            }
                            catch
                            {
                                return false;
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Refreshes the button states after a click on a row. On a right click over a row it
        /// stores that row in contextMenuGrid.Tag before showing the menu, and OnGridMenuOpening,
        /// OnReplaceFontClick and OnAddFavoriteMenuClick read the row back from there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnGridMouseClick(object sender, MouseEventArgs e)
        {
            TagListItem item = gridFonts.HitTestItem(e.X, e.Y);
            if (item != null)
            {
                buttonAddFavorite.Enabled = buttonReplace.Enabled = buttonExport.Enabled = gridFonts.Items.Count > 0 && gridFonts.SelectedItems.Count > 0;
            }

            if (e.Button == MouseButtons.Right && item != null)
            {
                contextMenuGrid.Tag = item;
                contextMenuGrid.Show(gridFonts, e.Location);
            }
        }

        /// <summary>
        /// Before the grid menu opens, picks the export item's caption from the row's installed
        /// flag and stores the flag in the item's Tag. The cast to bool expects CustomData as
        /// LoadFonts set it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnGridMenuOpening(object sender, CancelEventArgs e)
        {
            TagListItem item = contextMenuGrid.Tag as TagListItem;
            if (item != null)
            {
                menuItemExportFont.Text = item == null || (bool)item.CustomData ? StringTable.GetString2(352580) : StringTable.GetString2(132406);
                menuItemExportFont.Tag = (bool)item.CustomData;
            }

        }

        /// <summary>
        /// Unlike the other grid menu items, export acts on the first selected row rather than the
        /// row stored in the menu's Tag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnExportFontClick(object sender, EventArgs e)
        {
            TagListItem item = gridFonts.Items.GetFirstSelected();
            if (item != null)
            {
                ExportFont(item);
            }
        }

        /// <summary>
        /// Opens the replace dialog for the right-clicked row's font; on OK the grid is rebuilt and
        /// the tree shows that font again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnReplaceFontClick(object sender, EventArgs e)
        {
            TagListItem item = contextMenuGrid.Tag as TagListItem;
            if (item == null)
            {
                return;
            }

            string fName = item.ToString();

            var replaceForm = new FontReplaceForm(fName);
            if (replaceForm.ShowModalWithHook(null) == DialogResult.OK)
            {
                LoadFonts();
                ShowFontDetails(new List<string>(new[] { fName }), false);
            }
        }

        /// <summary>
        /// Adds the right-clicked font with a use count of 0, and RefreshFavoriteList then reorders
        /// the combo box and saves. An existing favourite is left unchanged and nothing is
        /// refreshed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnAddFavoriteMenuClick(object sender, EventArgs e)
        {
            TagListItem item = contextMenuGrid.Tag as TagListItem;
            if (item == null)
            {
                return;
            }

            string fontName = item.ToString();
            if (!favoriteFonts.ContainsKey(fontName))
            {
                favoriteFonts.Add(fontName, 0);
                RefreshFavoriteList();
            }
        }

        /// <summary>
        /// On a right click, stores the node in contextMenuTree.Tag and shows the menu just below
        /// the node. Locate is disabled on font nodes, recognised by their Name, because
        /// OnLocateClick has no branch for them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTreeNodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                Rectangle bounds = e.Node.Bounds;
                Point menuLocation = new Point(bounds.X, e.Node.Bounds.Y + e.Node.Bounds.Height);
                contextMenuTree.Tag = e.Node;
                menuItemLocate.Enabled = !e.Node.Name.Contains(StringTable.GetString2(352544));
                contextMenuTree.Show(treeViewDetails, menuLocation);
            }
        }

        /// <summary>
        /// Selects the object behind the node stored by OnTreeNodeMouseClick, walking up parents to
        /// reach the slide. A text node's parent is its shape and its great-grandparent its slide;
        /// a shape node's grandparent is its slide. The slide is selected first, then the shape,
        /// then the text, so the shape and text are selected on the slide just brought into view.
        /// Any SystemException, such as from a deleted object or a failed cast leaving null, is
        /// ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLocateClick(object sender, EventArgs e)
        {
            try
            {
                TreeNode node = contextMenuTree.Tag as TreeNode;
                // Node kinds are told apart by checking the node's Name for the strings
                // ShowFontDetails assigned to each level.
                if (node.Name.Contains(StringTable.GetString2(130002)))
                {
                    Slide slide = node.Parent.Parent.Parent.Tag as Slide;
                    slide.Select();
                    Shape shape = node.Parent.Tag as Shape;
                    shape.Select(MsoTriState.msoTrue);
                    TextRange2 textRange = node.Tag as TextRange2;
                    textRange.Select();
                }
                else if (node.Name.Contains(StringTable.GetString2(62950)))
                {
                    Slide slide = node.Parent.Parent.Tag as Slide;
                    slide.Select();
                    Shape shape = node.Tag as Shape;
                    shape.Select(MsoTriState.msoTrue);
                }
                else if (node.Name.Contains(StringTable.GetString2(113098)))
                {
                    Slide slide = node.Tag as Slide;
                    slide.Select();
                }
            }
            catch (SystemException)
            {
            }
        }

        /// <summary>
        /// Opens the replace dialog with the right-clicked tree node. On OK the grid is rebuilt and
        /// the tree shows the selected row's font, or the first row's when none is selected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnReplaceNodeClick(object sender, EventArgs e)
        {
            TreeNode node = contextMenuTree.Tag as TreeNode;
            FontReplaceForm replaceForm = new FontReplaceForm(node);
            if (replaceForm.ShowModalWithHook(null) == DialogResult.OK)
            {
                LoadFonts();
                ShowFontDetails(new List<string>(new[] { gridFonts.Items[gridFonts.Items.GetSelectedIndex() == -1 ? 0 : gridFonts.Items.GetSelectedIndex()].Tag.ToString() }), false);
            }
        }

        /// <summary>
        /// A scope change reloads the grid and returns the detail area to the placeholder, because
        /// ShowFontDetails is called without names.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnScopeChanged(object sender, EventArgs e)
        {
            LoadFonts();
            ShowFontDetails();
        }

        /// <summary>
        /// The title bar refresh button does the same reload as a scope change.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void buttonRefresh_Click(object sender, EventArgs e)
        {
            LoadFonts();
            ShowFontDetails();
        }

        /// <summary>
        /// Entry point for callers outside the form: restores the window before reloading.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReloadFonts()
        {
            RestoreWindow();

            LoadFonts();
            ShowFontDetails();
        }

        /// <summary>
        /// Hides the window instead of closing it, then raises the termination event and gives
        /// focus back to the application.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void buttonExit_Click(object sender, EventArgs e)
        {
            HideWindow();

            RaiseTerminated();
            AnimationStore.CurrentAnimation.Application.Activate();
        }


        /// <summary>
        /// Adds each selected row's font that is not yet a favourite, with count 0.
        /// RefreshFavoriteList, which also saves, runs only when at least one font was new.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnAddFavoritesClick(object sender, EventArgs e)
        {
            if (gridFonts.SelectedItems.Count > 0)
            {
                bool newFontAdded = false;
                foreach (TagListItem item in gridFonts.SelectedItems)
                {
                    string fName = item.Tag.ToString();
                    if (!favoriteFonts.ContainsKey(fName))
                    {
                        favoriteFonts.Add(fName, 0);
                        newFontAdded = true;
                    }
                }
                if (newFontAdded)
                {
                    RefreshFavoriteList();
                }
            }
        }

        /// <summary>
        /// Index 0 is the entry RefreshFavoriteList puts first, so only later entries can be
        /// removed. Setting SelectedIndex back to 0 raises SelectedIndexChanged, which
        /// ApplyFavoriteFont ignores at that index.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRemoveFavoriteClick(object sender, EventArgs e)
        {
            if (comboFavorites.SelectedIndex > 0)
            {
                string fontName = (string)comboFavorites.SelectedItem;
                if (favoriteFonts.ContainsKey(fontName))
                {
                    comboFavorites.Items.Remove(comboFavorites.SelectedItem);
                    favoriteFonts.Remove(fontName);
                    comboFavorites.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Reads favourites from the file into favoriteFonts, replacing what was there, then
        /// refreshes the combo box whether or not the read worked. Each child of the root needs a
        /// name attribute and a count attribute that parses as a long. Children missing either, or
        /// repeating an earlier name, are skipped, so the first occurrence wins. Any exception ends
        /// the read and keeps the entries already added.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadFavorites()
        {
            if (EnsureFavoritesFile())
            {
                try
                {
                    EncryptedXmlDocument document = new EncryptedXmlDocument();
                    // A null XmlResolver stops the load from resolving external resources such as
                    // a DTD.
                    document.XmlResolver = null;
                    document.Load(favoritesFilePath);
                    if (document != null)
                    {
                        favoriteFonts.Clear();
                        // A missing root is replaced by a new element added to the in-memory
                        // document only; nothing is saved here, and the new root has no children
                        // to read.
                        XmlNode root = document.SelectSingleNode(StringTable.GetString2(352588));
                        if (root == null)
                        {
                            root = document.CreateElement(StringTable.GetString2(352616));
                            document.AppendChild(root);
                        }
                        if (root.HasChildNodes)
                        {
                            foreach (XmlNode node in root.ChildNodes)
                            {
                                long count = 0;
                                if (((XmlElement)node).HasAttribute(StringTable.GetString2(73210)) && ((XmlElement)node).HasAttribute(StringTable.GetString2(73210)) && !favoriteFonts.ContainsKey(((XmlElement)node).GetAttribute(StringTable.GetString2(73210))) && long.TryParse(((XmlElement)node).GetAttribute(StringTable.GetString2(128310)), out count))
                                {
                                    favoriteFonts.Add(((XmlElement)node).GetAttribute(StringTable.GetString2(73210)), count);
                                }
                            }
                        }
                    }

                }
                catch
                {
                }
            }

            RefreshFavoriteList();
        }

        /// <summary>
        /// Writes favourites back only when there is at least one, so an empty map leaves the file
        /// as it was. It loads the file, empties the root, writes one element per favourite with
        /// name and count attributes in the map's current order, and saves over the same path.
        /// Failures are ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveFavorites()
        {
            if (favoriteFonts.Count > 0 && EnsureFavoritesFile())
            {

                try
                {
                    EncryptedXmlDocument document = new EncryptedXmlDocument();
                    document.XmlResolver = null;
                    document.Load(favoritesFilePath);
                    if (document != null)
                    {
                        XmlNode root = document.SelectSingleNode(StringTable.GetString2(352588));
                        if (root == null)
                        {
                            root = document.CreateElement(StringTable.GetString2(352616));
                            document.AppendChild(root);
                        }

                        root.RemoveAll();
                        foreach (var item in favoriteFonts)
                        {
                            XmlElement element = document.CreateElement(StringTable.GetString2(352544));
                            element.SetAttribute(StringTable.GetString2(73210), item.Key);
                            element.SetAttribute(StringTable.GetString2(128310), item.Value.ToString());
                            root.AppendChild(element);
                        }
                        document.Save(favoritesFilePath);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Rebuilds the combo box from favoriteFonts sorted by use count, highest first, after a
        /// fixed first entry; with no favourites, a single placeholder entry is shown. With counts
        /// A = 2 and B = 5 the entries are the first entry, B, A. Selecting index 0 raises
        /// SelectedIndexChanged, which ApplyFavoriteFont ignores there, and the list is then saved.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshFavoriteList()
        {
            comboFavorites.Items.Clear();
            if (favoriteFonts.Count > 0)
            {
                // OrderByDescending is a stable sort, so favourites with equal counts keep their
                // relative order.
                favoriteFonts = favoriteFonts.OrderByDescending(pair => pair.Value).ToDictionary(pair => pair.Key, pair => pair.Value);
                comboFavorites.Items.Add(StringTable.GetString2(352642));
                foreach (var item in favoriteFonts)
                {
                    comboFavorites.Items.Add(item.Key);
                }
            }
            else
            {
                comboFavorites.Items.Add(StringTable.GetString2(352668));
            }

            comboFavorites.SelectedIndex = 0;
            SaveFavorites();
        }

        /// <summary>
        /// Applies the chosen favourite to the first kind of selection found: selected text, else
        /// selected shapes, else every shape on the selected slides. The favourite's count then
        /// goes up by one, even when nothing was selected, and RefreshFavoriteList reorders and
        /// saves. Its reset to index 0 calls this handler again, which then does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyFavoriteFont(object sender, EventArgs e)
        {
            if (comboFavorites.SelectedIndex > 0)
            {
                if (PowerPointHelpers.HasSelectedText())
                {
                    TextRange2 textRange = PowerPointHelpers.GetSelectedCharacters();
                    // Name, NameAscii and NameFarEast all get the same font so that both Latin and
                    // East Asian characters change.
                    textRange.Font.Name = (string)comboFavorites.SelectedItem;
                    textRange.Font.NameAscii = (string)comboFavorites.SelectedItem;
                    textRange.Font.NameFarEast = (string)comboFavorites.SelectedItem;
                }
                else if (PowerPointHelpers.HasSelectedShapes(null))
                {
                    // When the selection reaches into groups, the leaf shapes are used instead of
                    // the selected top-level shapes.
                    ShapeRange shapes = PowerPointHelpers.SelectionHasChildShapes() ? PowerPointHelpers.GetSelectedLeafShapeRange() : PowerPointHelpers.GetSelectedShapeRange();
                    foreach (Shape shape in shapes)
                    {
                        ShapeArranger.GetInstance().ApplyFontToShape(shape, (string)comboFavorites.SelectedItem, "", false);
                    }
                }
                else if (PowerPointHelpers.HasSelectedSlides(null))
                {
                    SlideRange srange = PowerPointHelpers.GetSelectedSlides();
                    foreach (Slide slide in srange)
                    {
                        foreach (Shape shape in slide.Shapes)
                        {
                            ShapeArranger.GetInstance().ApplyFontToShape(shape, (string)comboFavorites.SelectedItem, "", false);
                        }
                    }
                }
                if (favoriteFonts.ContainsKey((string)comboFavorites.SelectedItem))
                {
                    favoriteFonts[(string)comboFavorites.SelectedItem] += 1;
                }
                RefreshFavoriteList();
            }
        }

        /// <summary>
        /// Opens the replace dialog with the first selected row's font, or an empty name when no
        /// row is selected; OK reloads the grid and resets the detail area.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnReplaceClick(object sender, EventArgs e)
        {
            FontReplaceForm replaceForm = new FontReplaceForm(gridFonts.SelectedItems.Count > 0 ? gridFonts.SelectedItems[0].Tag.ToString() : "");
            if (replaceForm.ShowModalWithHook(null) == DialogResult.OK)
            {
                LoadFonts();
                ShowFontDetails();
            }
        }

        /// <summary>
        /// With one selected row, exports through ExportFont and its save dialog. With several, it
        /// asks for a folder once, copies each installed font's file there over any file of the
        /// same name, and starts a process from a formatted string for each font that is not
        /// installed. Copy failures are skipped per font. After the loop a message is shown and a
        /// process is started with the folder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnExportClick(object sender, EventArgs e)
        {
            if (gridFonts.SelectedItems.Count > 0)
            {
                Dictionary<TagListItem, bool> selectedFonts = new Dictionary<TagListItem, bool>();
                foreach (TagListItem item in gridFonts.SelectedItems)
                {
                    string fontName = item.Tag.ToString();
                    // The installed check runs for every row before any dialog appears, and each
                    // result is kept beside its row.
                    selectedFonts.Add(item, ShapeArranger.FontRegistry.IsFontInstalled(fontName));
                }
                if (selectedFonts.Count == 1)
                {
                    ExportFont(selectedFonts.ElementAt(0).Key);
                }
                else if (selectedFonts.Count > 1)
                {
                    using (FolderBrowserDialog folderDialog = new FolderBrowserDialog())
                    {
                        folderDialog.Description = StringTable.GetString2(352694);
                        folderDialog.ShowNewFolderButton = true;
                        if (folderDialog.ShowDialog() == DialogResult.OK)
                        {
                            string targetFolder = folderDialog.SelectedPath;
                            // The folder is created before copying in case the chosen path does
                            // not exist yet.
                            PathHelper.DirectoryCreate(targetFolder);
                            foreach (var item in selectedFonts)
                            {
                                string fontName = item.Key.Tag.ToString();
                                if (item.Value == true)
                                {
                                    try
                                    {
                                        var fontFile = ShapeArranger.FontRegistry.GetFontFile(fontName);
                                        // The target name is the folder, a separator string and
                                        // the font name. The extension of the source file is
                                        // carried over.
                                        var destPath = targetFolder + StringTable.GetString2(64546) + fontName + Path.GetExtension(fontFile);
                                        File.Copy(fontFile, destPath, true);
                                    }
                                    catch
                                    {
                                    }
                                }
                                else
                                {
                                    Process.Start(string.Format(StringTable.GetString2(352720), fontName));
                                }
                            }
                            MessageDisplay.Show2(StringTable.GetString2(149528), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
                            Process.Start(StringTable.GetString2(63376), targetFolder);
                        }
                    }
                }
                else
                {
                    MessageDisplay.Show2(StringTable.GetString2(352816), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
                }
            }

        }

        /// <summary>
        /// Splits the grid's fonts into installed and not installed and builds a text listing both
        /// groups, each name followed by a fixed separator string. For fonts that are not installed
        /// it adds one formatted line per font. The text goes to the clipboard only when some font
        /// is not installed. A process per missing font is started only when fewer than 10 are
        /// missing, so with 12 missing none is started.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnAfterFormDoubleClick()
        {
            string copyTo = "";
            List<string> InstalledFonts = new List<string>();
            List<string> fontToInstall = new List<string>();
            foreach (TagListItem item in gridFonts.Items)
            {
                string fontName = item.Tag.ToString();
                if (ShapeArranger.FontRegistry.IsFontInstalled(fontName))
                {
                    InstalledFonts.Add(fontName);
                }
                else
                {
                    fontToInstall.Add(fontName);
                }
            }
            if (InstalledFonts.Count > 0 || fontToInstall.Count > 0)
            {
                copyTo += StringTable.GetString2(352846);
                if (InstalledFonts.Count > 0)
                {
                    // The installed names are sorted before they are written.
                    InstalledFonts.Sort();
                    copyTo += StringTable.GetString2(352872);
                    foreach (string font in InstalledFonts)
                    {
                        copyTo += font + StringTable.GetString2(56770);
                    }
                }
                if (fontToInstall.Count > 0)
                {
                    copyTo += StringTable.GetString2(352896);
                    foreach (string font in fontToInstall)
                    {
                        copyTo += font + StringTable.GetString2(56770);
                    }
                    // The missing names are written once in grid order, then sorted before their
                    // formatted lines are added.
                    fontToInstall.Sort();
                    foreach (string font in fontToInstall)
                    {
                        copyTo += string.Format(StringTable.GetString2(352720), font) + StringTable.GetString2(56770);
                        if (fontToInstall.Count < 10)
                        {
                            Process.Start(string.Format(StringTable.GetString2(352720), font));
                        }
                    }
                    Clipboard.SetText(copyTo);
                }
            }
        }

        /// <summary>
        /// For an installed font whose file exists, asks for a target with a save dialog, copies
        /// the file there over any existing file, shows a message and starts a process with the
        /// source file path. An installed font whose file cannot be found does nothing. A font that
        /// is not installed starts a process from the same formatted string OnExportClick uses. Any
        /// exception, including a failed copy, is ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportFont(TagListItem item)
        {
            try
            {
                string fontName = item.Tag.ToString();
                if (ShapeArranger.FontRegistry.IsFontInstalled(fontName))
                {
                    string fontFile = ShapeArranger.FontRegistry.GetFontFile(fontName);
                    if (File.Exists(fontFile))
                    {
                        using (var saveFileDialog = new System.Windows.Forms.SaveFileDialog())
                        {
                            saveFileDialog.Title = StringTable.GetString2(352920);
                            saveFileDialog.Filter = StringTable.GetString2(352940);
                            if (saveFileDialog.ShowDialog() == DialogResult.OK)
                            {
                                File.Copy(fontFile, saveFileDialog.FileName, true);
                                MessageDisplay.Show2(StringTable.GetString2(149528), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
                                Process.Start(StringTable.GetString2(63376), StringTable.GetString2(63396) + fontFile);
                            }
                        }
                    }
                }
                else
                {
                    Process.Start(string.Format(StringTable.GetString2(352720), fontName));
                
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns true when the favourites file exists and loads with a root element. For a
        /// missing file, or one without a root, it saves a new document holding only an empty root
        /// element to that path and returns true. A load or save that throws a SystemException,
        /// which covers XML parse and file errors, returns false, and in that case nothing is
        /// written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool EnsureFavoritesFile()
        {
            try
            {
                if (File.Exists(favoritesFilePath))
                {
                    EncryptedXmlDocument document = new EncryptedXmlDocument();
                    document.XmlResolver = null;
                    document.Load(favoritesFilePath);
                    if (document == null)
                    {
                        return false;
                    }
                    else if (document.DocumentElement != null)
                    {
                        return true;
                    }
                }
                EncryptedXmlDocument newDocument = new EncryptedXmlDocument();
                newDocument.CreateXmlDeclaration(StringTable.GetString2(71912), StringTable.GetString2(71922), null);
                XmlElement rootElement = newDocument.CreateElement(StringTable.GetString2(352616));
                newDocument.AppendChild(rootElement);
                // Saving replaces whatever is at the path.
                newDocument.Save(favoritesFilePath);
            }
            catch (SystemException)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Disposes the designer container, and the components it owns, only when called from
        /// Dispose, then lets the base form release the rest.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing == true && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Container that owns the image list and both context menus, so disposing it releases
        /// them.
        /// </summary>
        private IContainer components;

        private Label labelFonts;
        private Panel panelScope;
        private AnimRadioButton radioAllSlides;
        private AnimRadioButton radioSelectedSlides;
        /// <summary>
        /// Shares location and size with pictureBoxPlaceholder; LoadFonts and ShowFontDetails show
        /// one and hide the other.
        /// </summary>
        private TreeView treeViewDetails;
        /// <summary>
        /// Font grid: each row's Tag holds the font name and CustomData the installed flag.
        /// </summary>
        private AnimationGallery gridFonts;
        /// <summary>
        /// Image order matters: ShowFontDetails uses indices 1 to 4 for slide, font, shape and text
        /// nodes, and 0 is the tree's default.
        /// </summary>
        private ImageList imageListTree;
        private ContextMenuStrip contextMenuTree;
        private ToolStripSeparator toolStripSeparator;
        private ToolStripMenuItem menuItemLocate;
        private ToolStripMenuItem menuItemReplaceNode;
        private ContextMenuStrip contextMenuGrid;
        private ToolStripMenuItem menuItemReplaceFont;
        private ToolStripMenuItem menuItemExportFont;
        private ToolStripMenuItem menuItemAddFavorite;
        private Label labelFavorites;
        /// <summary>
        /// Index 0 holds the first entry or placeholder added by RefreshFavoriteList; favourites
        /// follow in descending use count.
        /// </summary>
        private FlatComboBox comboFavorites;
        private PaStyleButton buttonExport;
        private PaStyleButton buttonAddFavorite;
        private PaStyleButton buttonReplace;
        private StatefulButton buttonRemoveFavorite;
        private PictureBox pictureBoxPlaceholder;

        /// <summary>
        /// Creates and places the controls and connects each event to its handler. The scope radio
        /// buttons go to OnScopeChanged, the grid clicks to their handlers, both context menus to
        /// their items, and the favourites combo to ApplyFavoriteFont. The selected-slides scope
        /// starts checked, and the tree and placeholder picture occupy the same rectangle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FontCheckerForm));
            labelFonts = new Label();
            panelScope = new Panel();
            radioAllSlides = new AnimRadioButton();
            radioSelectedSlides = new AnimRadioButton();
            treeViewDetails = new TreeView();
            imageListTree = new ImageList(components);
            gridFonts = new AnimationGallery();
            contextMenuTree = new ContextMenuStrip(components);
            menuItemLocate = new ToolStripMenuItem();
            menuItemReplaceNode = new ToolStripMenuItem();
            toolStripSeparator = new ToolStripSeparator();
            contextMenuGrid = new ContextMenuStrip(components);
            menuItemReplaceFont = new ToolStripMenuItem();
            menuItemExportFont = new ToolStripMenuItem();
            menuItemAddFavorite = new ToolStripMenuItem();
            labelFavorites = new Label();
            comboFavorites = new FlatComboBox();
            buttonExport = new PaStyleButton();
            buttonAddFavorite = new PaStyleButton();
            buttonReplace = new PaStyleButton();
            buttonRemoveFavorite = new StatefulButton();
            pictureBoxPlaceholder = new PictureBox();
            panelScope.SuspendLayout();
            contextMenuTree.SuspendLayout();
            contextMenuGrid.SuspendLayout();
            ((ISupportInitialize)pictureBoxPlaceholder).BeginInit();
            SuspendLayout();
            // 
            // ExitButton
            // 
            ExitButton.FlatAppearance.BorderColor = Color.White;
            ExitButton.FlatAppearance.BorderSize = 0;
            ExitButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
            ExitButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
            ExitButton.Location = new Point(25, 8);
            // 
            // labelFonts
            // 
            labelFonts.AutoSize = true;
            labelFonts.Font = new Font(StringTable.GetString2(56636), 10.5f);
            labelFonts.ForeColor = Color.FromArgb(16, 16, 16);
            labelFonts.Location = new Point(14, 40);
            labelFonts.Name = StringTable.GetString2(146722);
            labelFonts.Size = new Size(93, 20);
            labelFonts.TabIndex = 2;
            labelFonts.Text = StringTable.GetString2(353036);
            // 
            // panelScope
            // 
            panelScope.Controls.Add(radioAllSlides);
            panelScope.Controls.Add(radioSelectedSlides);
            panelScope.ForeColor = Color.FromArgb(66, 66, 66);
            panelScope.Location = new Point(26, 65);
            panelScope.Name = StringTable.GetString2(146706);
            panelScope.Size = new Size(215, 27);
            panelScope.TabIndex = 3;
            // 
            // radioAllSlides
            // 
            radioAllSlides.AutoSize = true;
            radioAllSlides.BackColor = Color.Transparent;
            radioAllSlides.Font = new Font(StringTable.GetString2(56636), 9f);
            radioAllSlides.Location = new Point(89, 3);
            radioAllSlides.Name = StringTable.GetString2(353052);
            radioAllSlides.Size = new Size(62, 21);
            radioAllSlides.TabIndex = 3;
            radioAllSlides.Text = StringTable.GetString2(353072);
            radioAllSlides.UseVisualStyleBackColor = false;
            radioAllSlides.CheckedChanged += new EventHandler(this.OnScopeChanged);
            // 
            // radioSelectedSlides
            // 
            radioSelectedSlides.AutoSize = true;
            radioSelectedSlides.BackColor = Color.Transparent;
            radioSelectedSlides.Checked = true;
            radioSelectedSlides.Font = new Font(StringTable.GetString2(56636), 9f);
            radioSelectedSlides.Location = new Point(3, 3);
            radioSelectedSlides.Name = StringTable.GetString2(353082);
            radioSelectedSlides.Size = new Size(74, 21);
            radioSelectedSlides.TabIndex = 3;
            radioSelectedSlides.TabStop = true;
            radioSelectedSlides.Text = StringTable.GetString2(190904);
            radioSelectedSlides.UseVisualStyleBackColor = false;
            radioSelectedSlides.CheckedChanged += new EventHandler(this.OnScopeChanged);
            // 
            // treeViewDetails
            // 
            treeViewDetails.ImageIndex = 0;
            treeViewDetails.ImageList = imageListTree;
            treeViewDetails.Location = new Point(250, 100);
            treeViewDetails.Name = StringTable.GetString2(353106);
            treeViewDetails.SelectedImageIndex = 0;
            treeViewDetails.Size = new Size(236, 289);
            treeViewDetails.TabIndex = 95;
            treeViewDetails.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.OnTreeNodeMouseClick);
            // 
            // imageListTree
            // 
            imageListTree.ImageStream = ((ImageListStreamer)(resources.GetObject(StringTable.GetString2(247094))));
            imageListTree.TransparentColor = Color.Transparent;
            imageListTree.Images.SetKeyName(0, StringTable.GetString2(353134));
            imageListTree.Images.SetKeyName(1, StringTable.GetString2(353190));
            imageListTree.Images.SetKeyName(2, StringTable.GetString2(353250));
            imageListTree.Images.SetKeyName(3, StringTable.GetString2(353306));
            imageListTree.Images.SetKeyName(4, StringTable.GetString2(353360));
            // 
            // gridFonts
            // 
            gridFonts.AllowColumnResize = false;
            gridFonts.AllowMultiselect = false;
            gridFonts.AlternateBackground = Color.DarkGreen;
            gridFonts.AlternatingColors = false;
            gridFonts.AutoHeight = true;
            gridFonts.BackColor = Color.White;
            gridFonts.BackgroundStretchToFit = true;
            gridFonts.CheckBoxes = false;
            gridFonts.ControlStyle = PocketGLControlStyles.SuperFlat;
            gridFonts.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(134));
            gridFonts.FullRowSelect = true;
            gridFonts.GridColor = Color.LightGray;
            gridFonts.GridLines = PocketGLGridLines.gridBoth;
            gridFonts.GridLineStyle = PocketGLGridLineStyles.gridDashed;
            gridFonts.GridTypes = PocketGLGridTypes.gridOnExists;
            gridFonts.HeaderHeight = 20;
            gridFonts.HeaderVisible = true;
            gridFonts.HeaderWordWrap = false;
            gridFonts.HotColumnTracking = false;
            gridFonts.HotItemTracking = false;
            gridFonts.HotTrackingColor = Color.LightGray;
            gridFonts.HoverEvents = false;
            gridFonts.HoverTime = 1;
            gridFonts.ImageList = null;
            gridFonts.ImeMode = ImeMode.Disable;
            gridFonts.ItemHeight = 16;
            gridFonts.ItemWordWrap = false;
            gridFonts.Location = new Point(27, 100);
            gridFonts.Margin = new Padding(0);
            gridFonts.Name = StringTable.GetString2(353414);
            gridFonts.Selectable = true;
            gridFonts.SelectedTextColor = Color.Black;
            gridFonts.SelectionColor = Color.FromArgb(251, 211, 205);
            gridFonts.ShowBorder = true;
            gridFonts.ShowFocusRect = false;
            gridFonts.Size = new Size(214, 237);
            gridFonts.SortType = SortTypes.InsertionSort;
            gridFonts.SuperFlatHeaderColor = Color.White;
            gridFonts.TabIndex = 94;
            gridFonts.AddItemClickHandler(new AnimationGallery.RowSource(this.OnGridItemClick));
            gridFonts.MouseClick += new MouseEventHandler(this.OnGridMouseClick);
            gridFonts.MouseDoubleClick += new MouseEventHandler(this.OnGridMouseDoubleClick);
            // 
            // contextMenuTree
            // 
            contextMenuTree.Items.AddRange(new ToolStripItem[] {
            menuItemLocate,
            menuItemReplaceNode});
            contextMenuTree.Name = StringTable.GetString2(160328);
            contextMenuTree.Size = new Size(101, 48);
            // 
            // menuItemLocate
            // 
            menuItemLocate.Image = App.Images.ImageResources2.Image22();
            menuItemLocate.Name = StringTable.GetString2(353454);
            menuItemLocate.Size = new Size(100, 22);
            menuItemLocate.Text = StringTable.GetString2(353492);
            menuItemLocate.Click += new EventHandler(this.OnLocateClick);
            // 
            // menuItemReplaceNode
            // 
            menuItemReplaceNode.Image = App.Images.ImageResources2.Type50();
            menuItemReplaceNode.Name = StringTable.GetString2(353500);
            menuItemReplaceNode.Size = new Size(100, 22);
            menuItemReplaceNode.Text = StringTable.GetString2(62000);
            menuItemReplaceNode.Click += new EventHandler(this.OnReplaceNodeClick);
            // 
            // toolStripSeparator
            // 
            toolStripSeparator.Name = StringTable.GetString2(180928);
            toolStripSeparator.Size = new Size(6, 6);
            // 
            // contextMenuGrid
            // 
            contextMenuGrid.Items.AddRange(new ToolStripItem[] {
            menuItemReplaceFont,
            menuItemExportFont,
            menuItemAddFavorite});
            contextMenuGrid.Name = StringTable.GetString2(353540);
            contextMenuGrid.Size = new Size(153, 92);
            contextMenuGrid.Opening += new CancelEventHandler(this.OnGridMenuOpening);
            // 
            // menuItemReplaceFont
            // 
            menuItemReplaceFont.Name = StringTable.GetString2(353564);
            menuItemReplaceFont.Size = new Size(152, 22);
            menuItemReplaceFont.Text = StringTable.GetString2(62000);
            menuItemReplaceFont.Click += new EventHandler(this.OnReplaceFontClick);
            // 
            // menuItemExportFont
            // 
            menuItemExportFont.Name = StringTable.GetString2(353598);
            menuItemExportFont.Size = new Size(152, 22);
            menuItemExportFont.Text = StringTable.GetString2(352580);
            menuItemExportFont.Click += new EventHandler(this.OnExportFontClick);
            // 
            // menuItemAddFavorite
            // 
            menuItemAddFavorite.Name = StringTable.GetString2(353630);
            menuItemAddFavorite.Size = new Size(152, 22);
            menuItemAddFavorite.Text = StringTable.GetString2(353674);
            menuItemAddFavorite.Click += new EventHandler(this.OnAddFavoriteMenuClick);
            // 
            // labelFavorites
            // 
            labelFavorites.AutoSize = true;
            labelFavorites.Font = new Font(StringTable.GetString2(56636), 10.5f);
            labelFavorites.ForeColor = Color.FromArgb(16, 16, 16);
            labelFavorites.Location = new Point(14, 343);
            labelFavorites.Name = StringTable.GetString2(146602);
            labelFavorites.Size = new Size(93, 20);
            labelFavorites.TabIndex = 2;
            labelFavorites.Text = StringTable.GetString2(353682);
            // 
            // comboFavorites
            // 
            comboFavorites.BackColor = Color.White;
            comboFavorites.SetTag(null);
            comboFavorites.HoverBorderColor = Color.Red;
            comboFavorites.BorderColor = Color.DarkGray;
            comboFavorites.DrawMode = DrawMode.OwnerDrawVariable;
            comboFavorites.DropDownStyle = ComboBoxStyle.DropDownList;
            comboFavorites.FlatStyle = FlatStyle.Flat;
            comboFavorites.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(134));
            comboFavorites.ForeColor = Color.Black;
            comboFavorites.FormattingEnabled = true;
            comboFavorites.SetArrowColor(Color.Black);
            comboFavorites.SetItemHeight(15);
            comboFavorites.Location = new Point(26, 371);
            comboFavorites.MaxDropDownItems = 12;
            comboFavorites.Name = StringTable.GetString2(353698);
            comboFavorites.SetHighlightColor(Color.FromArgb(234, 234, 234));
            comboFavorites.Size = new Size(188, 21);
            comboFavorites.TabIndex = 96;
            comboFavorites.SelectedIndexChanged += new EventHandler(this.ApplyFavoriteFont);
            // 
            // buttonExport
            // 
            buttonExport.ButtonStyle = PaStyleButton.PaButtonStyle.WhiteBlack;
            buttonExport.Location = new Point(410, 68);
            buttonExport.Name = StringTable.GetString2(353732);
            buttonExport.Size = new Size(78, 21);
            buttonExport.TabIndex = 97;
            buttonExport.Text = StringTable.GetString2(353762);
            buttonExport.Click += new EventHandler(this.OnExportClick);
            // 
            // buttonAddFavorite
            // 
            buttonAddFavorite.ButtonStyle = PaStyleButton.PaButtonStyle.WhiteBlack;
            buttonAddFavorite.Location = new Point(250, 68);
            buttonAddFavorite.Name = StringTable.GetString2(353774);
            buttonAddFavorite.Size = new Size(78, 21);
            buttonAddFavorite.TabIndex = 97;
            buttonAddFavorite.Text = StringTable.GetString2(353806);
            buttonAddFavorite.Click += new EventHandler(this.OnAddFavoritesClick);
            // 
            // buttonReplace
            // 
            buttonReplace.ButtonStyle = PaStyleButton.PaButtonStyle.WhiteBlack;
            buttonReplace.Location = new Point(330, 68);
            buttonReplace.Name = StringTable.GetString2(353818);
            buttonReplace.Size = new Size(78, 21);
            buttonReplace.TabIndex = 97;
            buttonReplace.Text = StringTable.GetString2(353850);
            buttonReplace.Click += new EventHandler(this.OnReplaceClick);
            // 
            // buttonRemoveFavorite
            // 
            buttonRemoveFavorite.BackColor = Color.Transparent;
            buttonRemoveFavorite.BackgroundImage = App.Images.ImageResources2.Import16();
            buttonRemoveFavorite.BackgroundImageLayout = ImageLayout.Stretch;
            buttonRemoveFavorite.DisabledImage = App.Images.ImageResources2.Up16();
            buttonRemoveFavorite.HoverImage = App.Images.ImageResources2.Down16();
            buttonRemoveFavorite.NormalImage = App.Images.ImageResources2.Import16();
            buttonRemoveFavorite.PressedImage = App.Images.ImageResources2.GreenNew16();
            buttonRemoveFavorite.DisabledBorderColor = Color.White;
            buttonRemoveFavorite.DisabledBackColor = Color.Transparent;
            buttonRemoveFavorite.FlatAppearance.BorderColor = Color.FromArgb(230, 230, 230);
            buttonRemoveFavorite.FlatAppearance.BorderSize = 0;
            buttonRemoveFavorite.FlatAppearance.CheckedBackColor = Color.Transparent;
            buttonRemoveFavorite.FlatAppearance.MouseDownBackColor = Color.Transparent;
            buttonRemoveFavorite.FlatAppearance.MouseOverBackColor = Color.Transparent;
            buttonRemoveFavorite.FlatStyle = FlatStyle.Flat;
            buttonRemoveFavorite.Font = new Font(StringTable.GetString2(56636), 8f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(134));
            buttonRemoveFavorite.ForeColor = Color.White;
            buttonRemoveFavorite.HoverBorderColor = Color.White;
            buttonRemoveFavorite.HoverBackColor = Color.Transparent;
            buttonRemoveFavorite.Location = new Point(217, 373);
            buttonRemoveFavorite.Margin = new Padding(0);
            buttonRemoveFavorite.Name = StringTable.GetString2(353862);
            buttonRemoveFavorite.NormalBorderColor = Color.White;
            buttonRemoveFavorite.NormalBackColor = Color.Transparent;
            buttonRemoveFavorite.PressedBorderColor = Color.White;
            buttonRemoveFavorite.PressedBackColor = Color.Transparent;
            buttonRemoveFavorite.ShowBorder = false;
            buttonRemoveFavorite.ShowBackColor = false;
            buttonRemoveFavorite.Size = new Size(18, 18);
            buttonRemoveFavorite.TabIndex = 98;
            buttonRemoveFavorite.UseVisualStyleBackColor = false;
            buttonRemoveFavorite.Click += new EventHandler(this.OnRemoveFavoriteClick);
            // 
            // pictureBoxPlaceholder
            // 
            pictureBoxPlaceholder.BorderStyle = BorderStyle.FixedSingle;
            pictureBoxPlaceholder.Image = App.Images.ImageResources2.ImageResource61();
            pictureBoxPlaceholder.Location = new Point(250, 100);
            pictureBoxPlaceholder.Name = StringTable.GetString2(353884);
            pictureBoxPlaceholder.Size = new Size(236, 289);
            pictureBoxPlaceholder.SizeMode = PictureBoxSizeMode.CenterImage;
            pictureBoxPlaceholder.TabIndex = 99;
            pictureBoxPlaceholder.TabStop = false;
            // 
            // FontCheckerForm
            // 
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            BackgroundImage = ((Image)(resources.GetObject(StringTable.GetString2(182708))));
            ClientSize = new Size(508, 416);
            Controls.Add(pictureBoxPlaceholder);
            Controls.Add(buttonRemoveFavorite);
            Controls.Add(buttonReplace);
            Controls.Add(buttonAddFavorite);
            Controls.Add(buttonExport);
            Controls.Add(comboFavorites);
            Controls.Add(gridFonts);
            Controls.Add(labelFavorites);
            Controls.Add(labelFonts);
            Controls.Add(panelScope);
            Controls.Add(treeViewDetails);
            Location = new Point(0, 0);
            Name = StringTable.GetString2(353910);
            ShowRefreshButton = true;
            Text = StringTable.GetString2(331792);
            Controls.SetChildIndex(this.treeViewDetails, 0);
            Controls.SetChildIndex(this.panelScope, 0);
            Controls.SetChildIndex(this.labelFonts, 0);
            Controls.SetChildIndex(this.labelFavorites, 0);
            Controls.SetChildIndex(this.gridFonts, 0);
            Controls.SetChildIndex(this.comboFavorites, 0);
            Controls.SetChildIndex(this.buttonExport, 0);
            Controls.SetChildIndex(this.buttonAddFavorite, 0);
            Controls.SetChildIndex(this.buttonReplace, 0);
            Controls.SetChildIndex(this.buttonRemoveFavorite, 0);
            Controls.SetChildIndex(this.pictureBoxPlaceholder, 0);
            panelScope.ResumeLayout(false);
            panelScope.PerformLayout();
            contextMenuTree.ResumeLayout(false);
            contextMenuGrid.ResumeLayout(false);
            ((ISupportInitialize)pictureBoxPlaceholder).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Creates the single instance when the class is first used, so the constructor's registry
        /// and favourites work runs at that point.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static FontCheckerForm()
        {
            instance = new FontCheckerForm();
        }
    }
}
