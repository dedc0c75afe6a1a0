/*
 * Builds and maintains a drop-down panel of rows, one for each item the analyzer held by
 * SlideInspector reports for the current slide content, where each row has a clickable title and
 * an action button. RenewBox only marks the panel stale, and OnBeforeDropDown rebuilds it lazily
 * before it is shown, so the analyzer is queried at most once per stale period. BuildItems gathers
 * nine entry lists and a placeholder map and then lays rows out top to bottom in a fixed category
 * order, reusing ShapeItem panels by index. A button click is routed by the row's current ItemKind
 * to one handler. Each handler takes file paths from the clipboard or an open-file dialog and
 * passes them to SlideAnimator.
 */
namespace ShapeSelector
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using App.Controls;
    using FloatBox;
    using Labels;
    using Layout;
    using PowerPointClipboard;
    using PowerPointInspection;
    using PowerPointTools2;
    using Resources3;
    using ShapeArrangement;
    using Shared.Ui;
    using SlideAnimation;
    using Telemetry.Usage;
    using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
    using ShapeRange = Microsoft.Office.Interop.PowerPoint.ShapeRange;
    using Slide = Microsoft.Office.Interop.PowerPoint.Slide;
    using ShapeEntry = SlideAnimation.SlideAnimator.ShapeEntry;

    /// <summary>
    /// Hosts the rows as child controls and resizes itself to fit them, so the host drop-down has
    /// to recalculate its size after every rebuild.
    /// </summary>
    internal class ShapeSelectorDropDown : BaseControl
    {
        /// <summary>
        /// Set by RenewBox and cleared at the start of BuildItems, so a rebuild only runs again
        /// after another RenewBox.
        /// </summary>
        private bool needsRebuild;
        /// <summary>
        /// Pool of row panels indexed by position; it grows on demand and never shrinks, so rows
        /// survive Controls.Clear and are rebound on the next build.
        /// </summary>
        private List<ShapeItem> items;
        /// <summary>
        /// Designer container created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private IContainer components;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ShapeSelectorDropDown()
        {
            // The pool must exist before any build, since GetOrCreateItem reads its Count.
            this.items = new List<ShapeItem>();
            this.InitializeComponent();
            this.BackColor = Color.White;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void RenewBox()
        {
            // Only flags the panel; the expensive analyzer queries wait until the drop-down is
            // about to open.
            base.RenewBox();
            this.needsRebuild = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnBeforeDropDown()
        {
            base.OnBeforeDropDown();
            // When nothing changed, the existing rows are kept and only their title colors are
            // refreshed below.
            if (this.needsRebuild)
            {
                this.BuildItems();
                // Runs after BuildItems so that the colors and HostContent.Tag reflect the current
                // PowerPoint selection.
                this.RefreshSelection();
            }
            // Runs on every opening, rebuilt or not, because shapes may have been added or removed
            // on the slide since the last build.
            this.UpdateTitleColors();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ShapeItem GetOrCreateItem(int index)
        {
            // A new row is made only when index equals or passes the pool size; callers ask for
            // indices 0, 1, 2, … in order, so the pool grows one row at a time.
            if (this.items.Count <= index)
            {
                // Every row shares the panel's Hints tooltip component.
                ShapeItem item = new ShapeItem(this.Hints);
                // This handler is attached once, when the row is created, and it reads
                // item.itemKind at click time, so a reused row dispatches by whatever kind its
                // latest Bind gave it. The sender passed on is the action button, whose Tag holds
                // the bound entry or placeholder pair.
                item.ButtonClick += delegate (object sender, EventArgs e) {
                    switch (item.itemKind)
                    {
                        case ShapeItem.ItemKind.InsertPicture:
                            this.OnInsertPicture(item.actionButton, EventArgs.Empty);
                            break;

                        case ShapeItem.ItemKind.ShapeFill:
                            this.OnSetShapeFill(item.actionButton, EventArgs.Empty);
                            break;

                        case ShapeItem.ItemKind.ShapeFormat:
                            this.OnSetShapeFormat(item.actionButton, EventArgs.Empty);
                            break;

                        case ShapeItem.ItemKind.TextCharacters:
                            this.OnApplyToCharacters(item.actionButton, EventArgs.Empty);
                            break;

                        case ShapeItem.ItemKind.PlaceholderFill:
                            this.OnApplyPlaceholderFill(item.actionButton, EventArgs.Empty);
                            break;

                        case ShapeItem.ItemKind.NamedShapes:
                            this.OnApplyToNamedShapes(item.actionButton, EventArgs.Empty);
                            break;

                        case ShapeItem.ItemKind.ShapePicture:
                            this.OnApplyShapePicture(item.actionButton, EventArgs.Empty);
                            break;

                        // Both scene kinds go to the same handler; the category only changes the
                        // default title the row gets in BuildItems.
                        case ShapeItem.ItemKind.ScenePicture:
                            this.OnApplyScenePicture(item.actionButton, EventArgs.Empty);
                            break;

                        case ShapeItem.ItemKind.SceneLayerPicture:
                            this.OnApplyScenePicture(item.actionButton, EventArgs.Empty);
                            break;
                    }
                };
                // Title clicks bubble up as ItemSelected so the panel can recolor every row's
                // title after PowerPoint's selection changes.
                item.ItemSelected += new EventHandler(this.OnItemSelected);
                this.items.Add(item);
            }
            // Returns the pooled row whether new or reused; the caller must rebind it, since a
            // reused row still carries its old kind, text and tags.
            return this.items[index];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PlaceItem(ShapeItem item, ref int top, int spacing, int left)
        {
            // Advances the running y offset by the row height plus spacing; e.g. with top 9,
            // height 20 and spacing 8, the row sits at 9 and the next one at 37.
            item.Top = top;
            item.Left = left;
            top += item.Height;
            top += spacing;
            // Rows are re-added after BuildItems cleared Controls, so the child order matches the
            // layout order.
            this.Controls.Add(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshSelection()
        {
            // With no analyzer there is nothing to match against, and the rows and tags are left
            // as they are.
            if (SlideInspector.analyzer == null)
            {
                return;
            }
            // Only the entries from CollectAlignedItems (the InsertPicture category) take part in
            // selection matching.
            List<ShapeEntry> pictureEntries = new List<ShapeEntry>();
            SlideInspector.analyzer.CollectAlignedItems(ref pictureEntries);
            if (pictureEntries.Count > 0)
            {
                ShapeEntry selectedEntry = null;
                ShapeRange range;
                // When shapes are selected, the first aligned entry whose shape lies in the
                // selected range becomes HostContent.Tag; without a match the whole list is stored
                // there instead, so readers of Tag must handle both types.
                if (PowerPointHelpers.HasSelectedShapes(null))
                {
                    range = PowerPointHelpers.GetSelectedShapeRange();
                    // Swaps in the leaf-level range when the selection has child shapes, so shapes
                    // inside a selected group can still be matched.
                    if (PowerPointHelpers.SelectionHasChildShapes())
                    {
                        range = PowerPointHelpers.GetSelectedLeafShapeRange();
                    }
                    foreach (ShapeEntry entry in pictureEntries)
                    {
                        // The first match in list order wins, even if the selection holds shapes
                        // of several entries.
                        if (ShapeArranger.GetInstance().RangeContainsShape(range, entry.PowerPointShape, false))
                        {
                            selectedEntry = entry;
                            break;
                        }
                    }
                }
                if (selectedEntry == null)
                {
                    this.HostContent.Tag = pictureEntries;
                }
                else
                {
                    this.HostContent.Tag = selectedEntry;
                }
                // Walks only the rows currently on the panel, not the whole pool.
                foreach (Control control in this.Controls)
                {
                    // Affects only rows whose title tag is a Shape; rows bound to a ShapeEntry or
                    // to a placeholder (null tag) keep their colors. It sets the row panel's
                    // ForeColor, while UpdateTitleColors sets the title label's.
                    if ((control is ShapeItem) && (((ShapeItem) control).titleLabel.Tag is Shape))
                    {
                        Shape shape = ((ShapeItem) control).titleLabel.Tag as Shape;
                        // Gray when ContainsShape does not report the shape, otherwise the same
                        // color Bind uses for a shape that is found.
                        if ((shape == null) || !PowerPointHelpers.ContainsShape(shape))
                        {
                            control.ForeColor = Color.Gray;
                        }
                        else
                        {
                            control.ForeColor = Color.FromArgb(0xba, 0x44, 0x2f);
                        }
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool BuildItems()
        {
            // Cleared before the early returns too, so an absent analyzer or an empty result does
            // not trigger repeated rebuilds on every opening.
            this.needsRebuild = false;
            // Detaches the rows without disposing them; the pooled rows are reused below.
            this.Controls.Clear();
            // The empty state is a 1×1 panel, which holds whenever this method returns false.
            this.Size = new Size(1, 1);
            if (SlideInspector.analyzer == null)
            {
                return false;
            }
            // Panel width, spacing and left margin go through ScaleIntToDpi; if it returns its
            // input unchanged they are 158, 8 and 10, leaving a 10-pixel margin on each side of
            // the 138-wide rows.
            int width = GeometryHelper.ScaleIntToDpi(0x9e);
            int spacing = GeometryHelper.ScaleIntToDpi(8);
            int left = GeometryHelper.ScaleIntToDpi(10);
            List<ShapeEntry> pictureEntries = new List<ShapeEntry>();
            List<ShapeEntry> frameEntries = new List<ShapeEntry>();
            List<ShapeEntry> maskEntries = new List<ShapeEntry>();
            // Placeholders come as key/text pairs rather than entries, and the rows built from
            // them carry the pair itself as the button tag.
            Dictionary<int, string> placeholderTexts = new Dictionary<int, string>();
            List<ShapeEntry> iconEntries = new List<ShapeEntry>();
            List<ShapeEntry> namedShapeEntries = new List<ShapeEntry>();
            List<ShapeEntry> shapePictureEntries = new List<ShapeEntry>();
            List<ShapeEntry> sceneEntries = new List<ShapeEntry>();
            List<ShapeEntry> sceneLayerEntries = new List<ShapeEntry>();
            // Each collector fills its own list, and the lists map one to one onto the row
            // categories laid out below.
            SlideInspector.analyzer.CollectAlignedItems(ref pictureEntries);
            SlideInspector.analyzer.CollectHiddenItems(ref frameEntries);
            SlideInspector.analyzer.CollectLockedItems(ref maskEntries);
            SlideInspector.analyzer.BuildLabelMap(ref placeholderTexts);
            SlideInspector.analyzer.CollectGroupedItems(ref iconEntries);
            SlideInspector.analyzer.CollectTaggedItems(ref namedShapeEntries);
            SlideInspector.analyzer.CollectRemovedItems(ref shapePictureEntries);
            SlideInspector.analyzer.CollectPlacedItems(ref sceneEntries);
            SlideInspector.analyzer.CollectStyledItems(ref sceneLayerEntries);
            // If any one collection has content the panel is rebuilt; otherwise the method returns
            // false with the panel left at 1×1.
            if ((pictureEntries.Count > 0) || (frameEntries.Count > 0) || (maskEntries.Count > 0) || (placeholderTexts.Count > 0) || (iconEntries.Count > 0) || (namedShapeEntries.Count > 0) || (shapePictureEntries.Count > 0) || (sceneEntries.Count > 0) || (sceneLayerEntries.Count > 0))
            {
                // Same selection matching as in RefreshSelection, repeated here so HostContent.Tag
                // is set even when the drop-down has not opened yet.
                ShapeEntry selectedEntry = null;
                ShapeRange range;
                if (PowerPointHelpers.HasSelectedShapes(null))
                {
                    range = PowerPointHelpers.GetSelectedShapeRange();
                    if (PowerPointHelpers.SelectionHasChildShapes())
                    {
                        range = PowerPointHelpers.GetSelectedLeafShapeRange();
                    }
                    foreach (ShapeEntry entry in pictureEntries)
                    {
                        if (ShapeArranger.GetInstance().RangeContainsShape(range, entry.PowerPointShape, false))
                        {
                            selectedEntry = entry;
                            break;
                        }
                    }
                }
                if (selectedEntry == null)
                {
                    this.HostContent.Tag = pictureEntries;
                }
                else
                {
                    this.HostContent.Tag = selectedEntry;
                }
                int index = 0;
                // Rows start one scaled top margin down; the same margin is added back at the
                // bottom when the panel is sized.
                int top = GeometryHelper.ScaleIntToDpi(9);
                List<ShapeEntry> visibleEntries = new List<ShapeEntry>();
                bool grouped = false;
                List<string> groupNames;
                // In automatic mode the aligned entries are reduced to one row per group, and
                // entries with an empty GroupName each get their own row.
                if (SlideInspector.analyzer.IsAutomatic)
                {
                    groupNames = new List<string>();
                    foreach (ShapeEntry entry in pictureEntries)
                    {
                        // Keeps an entry if it has no group name or its group name is not seen
                        // yet; e.g. groups [g1, g1, empty, g2] keep entries 1, 3 and 4.
                        if (string.IsNullOrEmpty(entry.GroupName) || (groupNames.IndexOf(entry.GroupName) == -1))
                        {
                            visibleEntries.Add(entry);
                            groupNames.Add(entry.GroupName);
                            // Becomes true as soon as any entry is kept, so in automatic mode
                            // every InsertPicture row gets the grouped title suffix in Bind.
                            grouped = true;
                        }
                    }
                }
                else
                {
                    // In manual mode the list itself is used, so every aligned entry gets its own
                    // row.
                    visibleEntries = pictureEntries;
                }
                if (visibleEntries.Count > 0)
                {
                    foreach (ShapeEntry entry in visibleEntries)
                    {
                        ShapeItem pictureItem = this.GetOrCreateItem(index);
                        // The number in the default title is the entry's position in the full
                        // pictureEntries list, not in visibleEntries, so after deduplication the
                        // numbers can skip, e.g. 1 and 3. A category with a single entry gets an
                        // empty string as its number.
                        pictureItem.Bind(ShapeItem.ItemKind.InsertPicture, entry, string.Format(StringTable.GetString2(153762), (pictureEntries.Count > 1) ? ((pictureEntries.IndexOf(entry) + 1)).ToString() : ""), grouped);
                        index++;
                        this.PlaceItem(pictureItem, ref top, spacing, left);
                    }
                }
                // The categories follow a fixed order: pictures, frames, masks, icons, named
                // shapes, shape pictures, scenes and scene layers, then placeholders last. The
                // running index keeps pooled rows consecutive across all of them.
                foreach (ShapeEntry entry in frameEntries)
                {
                    ShapeItem frameItem = this.GetOrCreateItem(index);
                    // Frames, masks and icons get the fill, format and per-character picture
                    // actions, as their ItemKind values follow this category order.
                    frameItem.Bind(ShapeItem.ItemKind.ShapeFill, entry, string.Format(StringTable.GetString2(153776), (frameEntries.Count > 1) ? ((frameEntries.IndexOf(entry) + 1)).ToString() : ""), false);
                    index++;
                    this.PlaceItem(frameItem, ref top, spacing, left);
                }
                foreach (ShapeEntry entry in maskEntries)
                {
                    ShapeItem maskItem = this.GetOrCreateItem(index);
                    maskItem.Bind(ShapeItem.ItemKind.ShapeFormat, entry, string.Format(StringTable.GetString2(153794), (maskEntries.Count > 1) ? ((maskEntries.IndexOf(entry) + 1)).ToString() : ""), false);
                    index++;
                    this.PlaceItem(maskItem, ref top, spacing, left);
                }
                foreach (ShapeEntry entry in iconEntries)
                {
                    ShapeItem iconItem = this.GetOrCreateItem(index);
                    iconItem.Bind(ShapeItem.ItemKind.TextCharacters, entry, string.Format(StringTable.GetString2(153812), (iconEntries.Count > 1) ? ((iconEntries.IndexOf(entry) + 1)).ToString() : ""), false);
                    index++;
                    this.PlaceItem(iconItem, ref top, spacing, left);
                }
                foreach (ShapeEntry entry in namedShapeEntries)
                {
                    ShapeItem namedItem = this.GetOrCreateItem(index);
                    namedItem.Bind(ShapeItem.ItemKind.NamedShapes, entry, string.Format(StringTable.GetString2(153830), (namedShapeEntries.Count > 1) ? ((namedShapeEntries.IndexOf(entry) + 1)).ToString() : ""), false);
                    index++;
                    this.PlaceItem(namedItem, ref top, spacing, left);
                }
                foreach (ShapeEntry entry in shapePictureEntries)
                {
                    ShapeItem shapePictureItem = this.GetOrCreateItem(index);
                    shapePictureItem.Bind(ShapeItem.ItemKind.ShapePicture, entry, string.Format(StringTable.GetString2(153848), (shapePictureEntries.Count > 1) ? ((shapePictureEntries.IndexOf(entry) + 1)).ToString() : ""), false);
                    index++;
                    this.PlaceItem(shapePictureItem, ref top, spacing, left);
                }
                foreach (ShapeEntry entry in sceneEntries)
                {
                    ShapeItem sceneItem = this.GetOrCreateItem(index);
                    sceneItem.Bind(ShapeItem.ItemKind.ScenePicture, entry, string.Format(StringTable.GetString2(153866), (sceneEntries.Count > 1) ? ((sceneEntries.IndexOf(entry) + 1)).ToString() : ""), false);
                    index++;
                    this.PlaceItem(sceneItem, ref top, spacing, left);
                }
                foreach (ShapeEntry entry in sceneLayerEntries)
                {
                    ShapeItem sceneLayerItem = this.GetOrCreateItem(index);
                    sceneLayerItem.Bind(ShapeItem.ItemKind.SceneLayerPicture, entry, string.Format(StringTable.GetString2(153884), (sceneLayerEntries.Count > 1) ? ((sceneLayerEntries.IndexOf(entry) + 1)).ToString() : ""), false);
                    index++;
                    this.PlaceItem(sceneLayerItem, ref top, spacing, left);
                }
                // Each placeholder pair gets one row whose title and button text depend on its
                // key, and for key 0 also on its text.
                foreach (KeyValuePair<int, string> pair in placeholderTexts)
                {
                    string title = "";
                    string buttonText = "";
                    // Key 0 picks its button text by comparing the pair's text with a string from
                    // the table; every other key gets a fixed title with the default button text.
                    if (pair.Key == 0)
                    {
                        title = StringTable.GetString2(153904);
                        if (pair.Value == StringTable.GetString2(78068))
                        {
                            buttonText = StringTable.GetString2(153918);
                        }
                        else
                        {
                            buttonText = StringTable.GetString2(153932);
                        }
                    }
                    else
                    {
                        title = StringTable.GetString2(153944);
                        buttonText = StringTable.GetString2(153932);
                    }
                    ShapeItem placeholderItem = this.GetOrCreateItem(index);
                    placeholderItem.BindPlaceholder(pair, title, buttonText);
                    index++;
                    this.PlaceItem(placeholderItem, ref top, spacing, left);
                }
                // Height removes the spacing added after the last row and adds the bottom margin;
                // e.g. with no scaling, three rows of height 20 end with top = 9 + 3×28 = 93, so
                // the height is 93 − 8 + 9 = 94.
                this.Size = new Size(width, ((top - spacing) + GeometryHelper.ScaleIntToDpi(9)));
                // The host drop-down is told to re-measure and re-lay out, since the panel's size
                // has just changed.
                this.HostContent.DropDown.Items.RecalculateSize();
                this.HostContent.DropDown.LayoutChildren();
                return true;
            }
            // Reached only when every collection was empty; the panel stays cleared at 1×1.
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSetShapeFill(object sender, EventArgs e)
        {
            // Logs a usage event with four string-table values before any checks, so it is
            // recorded even when the action does nothing.
            UsageTracker.GetInstance().Record(StringTable.GetString2(153452), StringTable.GetString2(153958), StringTable.GetString2(153470), StringTable.GetString2(153968));
            RoundedButton button = sender as RoundedButton;
            if (button != null)
            {
                ShapeEntry entry = button.Tag as ShapeEntry;
                // Goes ahead only with an analyzer, an entry tagged on the button and a shape
                // whose Name is not empty.
                if (((SlideInspector.analyzer != null) && (entry != null)) && (entry.PowerPointShape.Name != ""))
                {
                    List<string> files = new List<string>();
                    // Holding Control takes file paths from the clipboard instead; if the
                    // clipboard yields none, the dialog below opens anyway.
                    if (PowerPointHelpers.IsControlPressed())
                    {
                        files = PowerPointHelper2.GetClipboardFilePaths();
                    }
                    // A cancelled dialog gives an empty list, so the action ends quietly.
                    if (files.Count == 0)
                    {
                        files = this.ChooseFiles(false, StringTable.GetString2(154002), StringTable.GetString2(154032));
                    }
                    if (files.Count > 0)
                    {
                        // Only the first path is used.
                        string path = files[0];
                        SlideAnimator.GetInstance().SetShapeFillPicture(SlideInspector.analyzer, entry, path);
                        // The panel is rebuilt straight away, without waiting for RenewBox,
                        // because the entries have changed.
                        this.OnOpened();
                        this.BuildItems();
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnInsertPicture(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(153452), StringTable.GetString2(153958), StringTable.GetString2(153470), StringTable.GetString2(154044));
            // Auto-close is turned off while a dialog may be open, so the drop-down stays up, and
            // it is turned on again at the end on every path that returns normally.
            this.HostContent.SetAutoClose(false);
            RoundedButton button = sender as RoundedButton;
            if (button != null)
            {
                ShapeEntry entry = button.Tag as ShapeEntry;
                if (((SlideInspector.analyzer != null) && (entry != null)) && (entry.PowerPointShape.Name != ""))
                {
                    List<string> files = new List<string>();
                    if (PowerPointHelpers.IsControlPressed())
                    {
                        files = PowerPointHelper2.GetClipboardFilePaths();
                    }
                    if (files.Count == 0)
                    {
                        files = this.ChooseFiles(false, StringTable.GetString2(62008), StringTable.GetString2(154032));
                    }
                    if (files.Count > 0)
                    {
                        string path = files[0];
                        // The new picture goes on the slide that owns the entry's shape, at that
                        // shape's left/top position and with its width and height.
                        Slide slide = PowerPointHelpers.GetOwningSlide(entry.PowerPointShape);
                        bool isEnabled = entry.IsEnabled;
                        Shape shape = ShapeArranger.GetInstance().AddPictureToSlide(slide, new PointF(entry.PowerPointShape.Left, entry.PowerPointShape.Top), new SizeF(entry.PowerPointShape.Width, entry.PowerPointShape.Height), path, false, isEnabled);
                        // Hands the new shape to SlideAnimator along with the entry, with all
                        // three flags true.
                        SlideAnimator.GetInstance().DuplicateSceneItem(SlideInspector.analyzer, entry, shape, true, true, true);
                        this.OnOpened();
                        this.BuildItems();
                    }
                }
            }
            this.HostContent.SetAutoClose(true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSetShapeFormat(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(153452), StringTable.GetString2(153958), StringTable.GetString2(153470), StringTable.GetString2(154072));
            RoundedButton button = sender as RoundedButton;
            if (button != null)
            {
                ShapeEntry entry = button.Tag as ShapeEntry;
                if (((SlideInspector.analyzer != null) && (entry != null)) && (entry.PowerPointShape.Name != ""))
                {
                    List<string> files = new List<string>();
                    if (PowerPointHelpers.IsControlPressed())
                    {
                        files = PowerPointHelper2.GetClipboardFilePaths();
                    }
                    if (files.Count == 0)
                    {
                        files = this.ChooseFiles(false, StringTable.GetString2(154002), StringTable.GetString2(154032));
                    }
                    if (files.Count > 0)
                    {
                        string path = files[0];
                        SlideAnimator.GetInstance().SetShapeFormatPicture(SlideInspector.analyzer, entry, path);
                        this.OnOpened();
                        this.BuildItems();
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnApplyToCharacters(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(154106), StringTable.GetString2(154114), StringTable.GetString2(153470), StringTable.GetString2(154124));
            RoundedButton button = sender as RoundedButton;
            if (button != null)
            {
                ShapeEntry entry = button.Tag as ShapeEntry;
                if (((SlideInspector.analyzer != null) && (entry != null)) && (entry.PowerPointShape.Name != ""))
                {
                    // Control and the clipboard work as in the other handlers, but here the dialog
                    // allows multiple selection.
                    List<string> files = new List<string>();
                    if (PowerPointHelpers.IsControlPressed())
                    {
                        files = PowerPointHelper2.GetClipboardFilePaths();
                    }
                    if (files.Count == 0)
                    {
                        files = this.ChooseFiles(true, StringTable.GetString2(154156), StringTable.GetString2(154186));
                    }
                    if (files.Count > 0)
                    {
                        // Unlike the single-file handlers, this one passes every chosen path in
                        // order.
                        SlideAnimator.GetInstance().ApplyPictureToCharacters(SlideInspector.analyzer, entry, files.ToArray());
                        this.OnOpened();
                        this.BuildItems();
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnApplyPlaceholderFill(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(154106), StringTable.GetString2(154114), StringTable.GetString2(153470), StringTable.GetString2(154198));
            RoundedButton button = sender as RoundedButton;
            if (button != null)
            {
                try
                {
                    // The button tag of a placeholder row is the key/text pair set by
                    // BindPlaceholder; any other tag makes this cast throw, and the empty catch
                    // below swallows it.
                    KeyValuePair<int, string> pair = (KeyValuePair<int, string>) button.Tag;
                    if (SlideInspector.analyzer != null)
                    {
                        List<string> files = new List<string>();
                        if (PowerPointHelpers.IsControlPressed())
                        {
                            files = PowerPointHelper2.GetClipboardFilePaths();
                        }
                        if (files.Count == 0)
                        {
                            files = this.ChooseFiles(true, StringTable.GetString2(62008), StringTable.GetString2(154186));
                        }
                        if (files.Count > 0)
                        {
                            // The FloatBox state is set to Suspended before the fill is applied;
                            // the panel is not rebuilt afterwards, unlike the shape-level
                            // handlers.
                            FloatBoxForm.SetFloatBoxState(FloatBoxForm.FloatBoxState.Suspended);
                            string path = files[0];
                            SlideAnimator.GetInstance().ApplyPictureFill(SlideInspector.analyzer, pair, path);
                            this.OnOpened();
                        }
                    }
                }
                catch
                {
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnApplyToNamedShapes(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(154106), StringTable.GetString2(154114), StringTable.GetString2(153470), StringTable.GetString2(154198));
            RoundedButton button = sender as RoundedButton;
            if (button != null)
            {
                try
                {
                    ShapeEntry entry = button.Tag as ShapeEntry;
                    if ((SlideInspector.analyzer != null) && (entry != null))
                    {
                        List<string> files = new List<string>();
                        if (PowerPointHelpers.IsControlPressed())
                        {
                            files = PowerPointHelper2.GetClipboardFilePaths();
                        }
                        if (files.Count == 0)
                        {
                            files = this.ChooseFiles(true, StringTable.GetString2(62008), StringTable.GetString2(154186));
                        }
                        if (files.Count > 0)
                        {
                            FloatBoxForm.SetFloatBoxState(FloatBoxForm.FloatBoxState.Suspended);
                            string path = files[0];
                            // Applies the first file by the entry's Alias rather than by its
                            // shape. This path has no check that the shape's Name is not empty,
                            // and exceptions are swallowed.
                            SlideAnimator.GetInstance().ApplyPictureToNamedShapes(SlideInspector.analyzer, entry.Alias, path);
                            this.OnOpened();
                        }
                    }
                }
                catch
                {
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnApplyShapePicture(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(154106), StringTable.GetString2(154114), StringTable.GetString2(153470), StringTable.GetString2(154220));
            RoundedButton button = sender as RoundedButton;
            if (button != null)
            {
                ShapeEntry entry = button.Tag as ShapeEntry;
                if (((SlideInspector.analyzer != null) && (entry != null)) && (entry.PowerPointShape.Name != ""))
                {
                    List<string> files = new List<string>();
                    if (PowerPointHelpers.IsControlPressed())
                    {
                        files = PowerPointHelper2.GetClipboardFilePaths();
                    }
                    if (files.Count == 0)
                    {
                        files = this.ChooseFiles(true, StringTable.GetString2(62008), StringTable.GetString2(154186));
                    }
                    if (files.Count > 0)
                    {
                        string path = files[0];
                        // Multiple selection is allowed in the dialog, but only the first path is
                        // applied, and the panel is not rebuilt afterwards.
                        SlideAnimator.GetInstance().ApplyShapePicture(SlideInspector.analyzer, entry, path);
                        this.OnOpened();
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnApplyScenePicture(object sender, EventArgs e)
        {
            // Records with a different set of string-table values from the other handlers; it
            // serves both the ScenePicture and SceneLayerPicture kinds.
            UsageTracker.GetInstance().Record(StringTable.GetString2(63692), StringTable.GetString2(154252), StringTable.GetString2(60540), StringTable.GetString2(154262));
            RoundedButton button = sender as RoundedButton;
            if (button != null)
            {
                ShapeEntry entry = button.Tag as ShapeEntry;
                if (((SlideInspector.analyzer != null) && (entry != null)) && (entry.PowerPointShape.Name != ""))
                {
                    List<string> files = new List<string>();
                    if (PowerPointHelpers.IsControlPressed())
                    {
                        files = PowerPointHelper2.GetClipboardFilePaths();
                    }
                    if (files.Count == 0)
                    {
                        files = this.ChooseFiles(true, StringTable.GetString2(62008), StringTable.GetString2(154186));
                    }
                    if (files.Count > 0)
                    {
                        string path = files[0];
                        // Uses the first path, like the other single-file handlers, and does not
                        // rebuild the panel.
                        SlideAnimator.GetInstance().ApplyScenePicture(SlideInspector.analyzer, entry, path);
                        this.OnOpened();
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateTitleColors()
        {
            // Sets title label colors, not panel colors, for rows whose title tag is a Shape; the
            // color depends on whether ContainsShape reports that shape.
            foreach (Control control in this.Controls)
            {
                if ((control is ShapeItem) && (((ShapeItem) control).titleLabel.Tag is Shape))
                {
                    Shape shape = ((ShapeItem) control).titleLabel.Tag as Shape;
                    if ((shape != null) && PowerPointHelpers.ContainsShape(shape))
                    {
                        ((ShapeItem) control).titleLabel.ForeColor = Color.FromArgb(0xba, 0x44, 0x2f);
                    }
                    else
                    {
                        ((ShapeItem) control).titleLabel.ForeColor = Color.FromArgb(0x42, 0x42, 0x42);
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<string> ChooseFiles(bool multiselect, string title, string okText)
        {
            // Returns an empty list when the dialog is cancelled, which callers use as the "do
            // nothing" signal.
            List<string> files = new List<string>();
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Multiselect = multiselect;
            // The filter string comes from the string table, and FilterIndex 1 picks its first
            // entry, since the index is 1-based.
            dialog.Filter = StringTable.GetString2(63474);
            dialog.FilterIndex = 1;
            dialog.Title = title;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                files.AddRange(dialog.FileNames);
            }
            return files;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Disposes only the designer container; the child rows are handled by the base
            // control's disposal.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnItemSelected(object sender, EventArgs e)
        {
            // A title click may have changed PowerPoint's selection, so every row's title color is
            // evaluated again.
            this.UpdateTitleColors();
        }

        /// <summary>
        /// One row: a title label on the left that selects the shape, and an action button filling
        /// the rest of the width that raises ButtonClick. BuildItems rebinds it each time it is
        /// reused.
        /// </summary>
        private class ShapeItem : Panel
        {
            /// <summary>
            /// Set by Bind or BindPlaceholder; the owner's click handler reads it to choose the
            /// action.
            /// </summary>
            public ShapeItem.ItemKind itemKind;
            /// <summary>
            /// Its Tag holds the bound ShapeEntry, or null for placeholder rows, and the hover,
            /// leave and click handlers branch on it.
            /// </summary>
            public DefaultLabel titleLabel;
            /// <summary>
            /// Its Tag is the value the action handlers read: a ShapeEntry, or a key/text pair for
            /// placeholder rows.
            /// </summary>
            public RoundedButton actionButton;
            /// <summary>
            /// Shared with the owner panel and not owned by the row.
            /// </summary>
            private ToolTip toolTip;

            /// <summary>
            /// Raised with the action button as sender; the owner dispatches on itemKind.
            /// </summary>
            public event EventHandler ButtonClick;

            /// <summary>
            /// Raised after a title click has selected shapes in PowerPoint.
            /// </summary>
            public event EventHandler ItemSelected;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ShapeItem(ToolTip toolTip)
            {
                this.toolTip = toolTip;
                this.BorderStyle = BorderStyle.None;
                // Unscaled, the row is 138×20, with a 79-wide title label and a 59-wide button.
                this.Size = new Size(GeometryHelper.ScaleIntToDpi(0x8a), GeometryHelper.ScaleIntToDpi(20));
                this.titleLabel = new DefaultLabel();
                this.titleLabel.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
                this.titleLabel.ForeColor = Color.FromArgb(0x42, 0x42, 0x42);
                this.titleLabel.TextAlign = ContentAlignment.MiddleCenter;
                this.titleLabel.Location = new Point(0, 0);
                this.titleLabel.Size = new Size(GeometryHelper.ScaleIntToDpi(0x4f), this.Size.Height);
                this.titleLabel.BackColor = Color.Transparent;
                this.titleLabel.MouseHover += new EventHandler(this.OnTitleMouseHover);
                this.titleLabel.MouseLeave += new EventHandler(this.OnTitleMouseLeave);
                this.titleLabel.Click += new EventHandler(this.OnTitleClick);
                this.actionButton = new RoundedButton();
                this.actionButton.ShowBorder = true;
                this.actionButton.TextColor = Color.FromArgb(0x33, 0x33, 0x33);
                this.actionButton.HoverTextColor = Color.FromArgb(0xff, 0x3a, 0x18);
                this.actionButton.FillColor = Color.White;
                this.actionButton.HoverColor = Color.White;
                this.actionButton.PressedColor = Color.FromArgb(0x19, 0xff, 0x3a, 0x18);
                this.actionButton.BorderColor = Color.FromArgb(0xc2, 0xc2, 0xc2);
                this.actionButton.HoverBorderColor = Color.FromArgb(0xff, 0x3a, 0x18);
                this.actionButton.Font = this.titleLabel.Font;
                this.actionButton.ForeColor = SystemColors.MenuHighlight;
                // The button starts where the label ends and fills the rest of the row, so its
                // width depends on both sizes set above.
                this.actionButton.Location = new Point(this.titleLabel.Width, 0);
                this.actionButton.Size = new Size(this.Size.Width - this.titleLabel.Width, this.Size.Height);
                this.actionButton.TabIndex = 0x65;
                this.actionButton.Click += new EventHandler(this.OnActionButtonClick);
                this.Controls.Add(this.titleLabel);
                this.Controls.Add(this.actionButton);
                // Keeps the button on top of the label, which is bound to the left side of the
                // row.
                this.actionButton.BringToFront();
                // The tooltip text is the same string table value that Bind uses as the button
                // text.
                this.toolTip.SetToolTip(this.actionButton, StringTable.GetString2(153622));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void BindPlaceholder(KeyValuePair<int, string> placeholder, string title, string buttonText)
            {
                // Placeholder rows are gray and have a null title tag, so hovering has no effect
                // and a title click finds no entry.
                this.itemKind = ItemKind.PlaceholderFill;
                this.titleLabel.ForeColor = Color.Gray;
                this.titleLabel.Text = string.Format(StringTable.GetString2(154302), title);
                this.titleLabel.Tag = null;
                this.actionButton.Text = buttonText;
                // The whole key/text pair is stored so OnApplyPlaceholderFill can pass it on
                // unchanged.
                this.actionButton.Tag = placeholder;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Bind(ItemKind kind, ShapeEntry entry, string defaultTitle, bool grouped = false)
            {
                this.itemKind = kind;
                // An empty entry title falls back to the numbered default title from BuildItems.
                string title = entry.Title;
                if (entry.Title == "")
                {
                    title = defaultTitle;
                }
                // Appends a string-table suffix to the title; BuildItems passes true only for
                // InsertPicture rows in automatic mode.
                if (grouped)
                {
                    title = title + StringTable.GetString2(154292);
                }
                // Gray when ContainsShape does not report the entry's shape, otherwise the
                // highlight color shared with UpdateTitleColors.
                this.titleLabel.ForeColor = !PowerPointHelpers.ContainsShape(entry.PowerPointShape) ? Color.Gray : Color.FromArgb(0xba, 0x44, 0x2f);
                string text = string.Format(StringTable.GetString2(154302), title);
                // Cuts the formatted text to fit the 79-unit title width (scaled) in the label's
                // font.
                GeometryHelper.TruncateTextToFit(GeometryHelper.ScaleIntToDpi(0x4f), ref text, this.titleLabel.Font, null);
                this.titleLabel.Text = text;
                // Both the label and the button carry the same entry, so a title click and a
                // button click act on the same shape.
                this.titleLabel.Tag = entry;
                this.actionButton.Text = StringTable.GetString2(153622);
                this.actionButton.Tag = entry;
                // Brought to the front again on every rebind, so the button stays above the label
                // on a reused row.
                this.actionButton.BringToFront();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private void OnTitleClick(object sender, EventArgs e)
            {
                DefaultLabel label = sender as DefaultLabel;
                if (label != null)
                {
                    try
                    {
                        // A Shape tag is selected directly; any other tag is cast to ShapeEntry,
                        // where a null tag gives a null entry and other types throw into the empty
                        // catch.
                        if (label.Tag is Shape)
                        {
                            Shape shape = (Shape) label.Tag;
                            if (shape != null)
                            {
                                shape.Select(Microsoft.Office.Core.MsoTriState.msoTrue);
                                if (this.ItemSelected != null)
                                {
                                    this.ItemSelected(this.titleLabel, EventArgs.Empty);
                                }
                            }
                        }
                        else
                        {
                            ShapeEntry entry = (ShapeEntry) label.Tag;
                            if (entry != null)
                            {
                                // In automatic mode a grouped entry selects every shape FindShapes
                                // returns for it; if that list is empty, it falls back to
                                // selecting only the entry's own shape.
                                if (SlideInspector.analyzer.IsAutomatic && !string.IsNullOrEmpty(entry.GroupName))
                                {
                                    List<Shape> groupShapes = SlideInspector.analyzer.FindShapes(entry);
                                    if (groupShapes.Count > 0)
                                    {
                                        ShapeArranger.GetInstance().SelectShapes(groupShapes);
                                        if (this.ItemSelected != null)
                                        {
                                            this.ItemSelected(this.titleLabel, EventArgs.Empty);
                                        }
                                        return;
                                    }
                                }
                                // Selects the entry's shape through the PowerPoint interop call
                                // with msoTrue, then raises ItemSelected.
                                entry.PowerPointShape.Select(Microsoft.Office.Core.MsoTriState.msoTrue);
                                if (this.ItemSelected != null)
                                {
                                    this.ItemSelected(this.titleLabel, EventArgs.Empty);
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private void OnTitleMouseHover(object sender, EventArgs e)
            {
                DefaultLabel label = sender as DefaultLabel;
                // Rows with a null title tag, such as placeholder rows, get no hover color.
                if ((label != null) && (label.Tag != null))
                {
                    label.ForeColor = SystemColors.MenuHighlight;
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private void OnTitleMouseLeave(object sender, EventArgs e)
            {
                DefaultLabel label = sender as DefaultLabel;
                if (label != null)
                {
                    // Only a Shape tag that ContainsShape reports gets the highlight color back; a
                    // ShapeEntry tag always goes back to the default dark gray.
                    if ((label.Tag is Shape) && PowerPointHelpers.ContainsShape((Shape) label.Tag))
                    {
                        label.ForeColor = Color.FromArgb(0xba, 0x44, 0x2f);
                    }
                    else
                    {
                        label.ForeColor = Color.FromArgb(0x42, 0x42, 0x42);
                    }
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private void OnActionButtonClick(object sender, EventArgs e)
            {
                // Passes the action button as sender, not the row, because the owner's handlers
                // read the button's Tag.
                if (this.ButtonClick != null)
                {
                    this.ButtonClick(this.actionButton, EventArgs.Empty);
                }
            }

            /// <summary>
            /// The row categories; GetOrCreateItem switches on these values to choose the action
            /// handler, and BuildItems assigns them by the list each entry came from.
            /// </summary>
            internal enum ItemKind
            {
                InsertPicture = 0,
                ShapeFill = 1,
                ShapeFormat = 2,
                TextCharacters = 3,
                PlaceholderFill = 4,
                NamedShapes = 5,
                ShapePicture = 6,
                /// <summary>
                /// Routes to the same handler as SceneLayerPicture.
                /// </summary>
                ScenePicture = 7,
                SceneLayerPicture = 8
            }
        }
    }
}
