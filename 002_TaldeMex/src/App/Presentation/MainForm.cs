/*
 * Fills the form's scrollable property panel for the current slide selection by stacking up to
 * five sections one under another: colors, named items, actions, labels and values. Each section
 * has a TableLayoutPanel whose rows come in pairs, an auto-sized row holding the controls and a
 * fixed gap row below it. Rows kept from an earlier call are reused by position and only get new
 * text, tags and ranges. Rows beyond them are created along with their controls and event
 * handlers. A null context hides the scroll bar and switches to tab page 1, while a non-null one
 * ends on tab page 0 after calling ResizeToContent with the stacked height.
 */
using App.Common;
using App.Controls;
using App.Controls2;
using App.Images;
using ButtonControls2;
using Controls2;
using Labels;
using Layout;
using PowerPointTools2;
using Resources3;
using SlideAnimation;
using ButtonImages;
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace App.Presentation
{
    partial class MainForm : TitleBarForm
    {
        /// <summary>
        /// Rebuilds every property section for the given selection context and stacks the visible
        /// ones top to bottom inside scrollPanel. It returns true when the content fits, or when
        /// there is nothing to show. It returns false only when the stacked height exceeds the
        /// panel and newShelfButton is hidden. Any SystemException also yields true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool RebuildPanels(SlideAnimator.SlideContext context)
        {
            try
            {
                // Every return path, the SystemException handler included, clears isBusy again, so
                // the flag is set only while this method runs.
                isBusy = true;
                // Layout is suspended on the panels being rebuilt so that setting sizes and
                // locations and adding rows does not start a layout pass for each change. Both the
                // null-context path and the normal path resume these panels before returning.
                scrollPanel.SuspendLayout();
                colorSection.SuspendLayout();
                colorHost.SuspendLayout();
                actionSection.SuspendLayout();
                contentPanel.SuspendLayout();
                labelSection.SuspendLayout();
                labelHost.SuspendLayout();
                valueSection.SuspendLayout();
                valueHost.SuspendLayout();

                // A null context means there is no selection to show. The panel is collapsed to
                // its current height without scrolling, clicking it runs SearchFromBox, and the
                // form switches to the search page.
                if (context == null)
                {
                    scrollPanel.AutoScroll = false;
                    scrollPanel.VerticalScroll.Visible = false;
                    ResizeToContent(scrollPanel.Height);
                    scrollPanel.SetBounds(0, 0, scrollPanel.Width, scrollPanel.Height);
                    // Removing the handler before adding it keeps exactly one SearchFromBox
                    // subscription however often this path runs. Delegates to the same method on
                    // the same instance compare equal, and removing one that is not attached does
                    // nothing.
                    scrollPanel.Click -= new EventHandler(SearchFromBox);
                    scrollPanel.Click += new EventHandler(SearchFromBox);
                    // Layout must resume here because this path returns early and never reaches
                    // the ResumeLayout calls at the end of the method.
                    scrollPanel.ResumeLayout();
                    scrollPanel.Update();
                    colorSection.ResumeLayout();
                    colorHost.ResumeLayout();
                    actionSection.ResumeLayout();
                    contentPanel.ResumeLayout();
                    labelSection.ResumeLayout();
                    labelHost.ResumeLayout();
                    valueSection.ResumeLayout();
                    valueHost.ResumeLayout();
                    // The search view reloads only when the tab is not already on page 1.
                    // The suggestions must already be loaded. Reselecting the page that is already showing
                    // does not reload it.
                    if (suggestionsLoaded && tabs.SelectedIndex != 1)
                    {
                        LoadSuggestionsAsync();
                    }
                    // The reload check above reads SelectedIndex before this call changes the
                    // page. Moving the check after this call would compare against the newly
                    // selected page instead.
                    tabs.SelectTabByIndex(1);
                    // overlayPanel is hidden only for the null context; the normal path shows it
                    // again.
                    overlayPanel.Visible = false;
                    isBusy = false;
                    return true;
                }

                // Child locations in a scrolled panel are relative to the current scroll offset.
                // Resetting the offset to zero first makes the Location values set below plain
                // content coordinates measured from the top.
                scrollPanel.AutoScrollPosition = new Point(0, 0);
                listHostPanel.Invalidate();
                // On the normal path the SearchFromBox click handler is detached, so clicking the
                // panel searches only while the panel is empty.
                scrollPanel.Click -= new EventHandler(SearchFromBox);
                scrollPanel.AutoScroll = true;
                scrollPanel.VerticalScroll.Visible = true;
                overlayPanel.Visible = true;

                // These sizes are scaled to DPI once and reused. scrollBarWidth is left free on
                // the right of every section. rowGap is the height of each gap row and of the
                // space under each header. padding is used only by the value section's rows.
                int scrollBarWidth = GeometryHelper.ScaleIntToDpi(22);
                // top is the y position where the next visible section starts. Each shown section
                // is placed at top and then moves top to its own bottom, so hidden sections take
                // no space.
                int top = 0;
                int padding = GeometryHelper.ScaleIntToDpi(8);
                int rowGap = GeometryHelper.ScaleIntToDpi(3);
                // anyVisible becomes true as soon as any section has content. If it stays false,
                // the panel is collapsed near the end and the method returns true.
                bool anyVisible = false;

                bool hasColors = context.HasIndexes();
                colorSection.Visible = hasColors;
                // The form caption depends only on whether the context is a shape or a text
                // selection. Any other context gets the second string.
                if (context.IsShapeSelection() || context.IsTextSelection())
                {
                    Text = StringTable.GetString2(358814);
                }
                else
                {
                    Text = StringTable.GetString2(77906);
                }

                // Colors section: each indexed color gets a caption label, a ColorSwatch holding
                // the color, and a toggle button.
                if (hasColors)
                {
                    anyVisible = true;
                    // The colors and their names are two dictionaries keyed by the same color
                    // index. A name is used only when the names dictionary has that key.
                    Dictionary<int, Color> colors = context.GetIndexColors();
                    Dictionary<int, string> colorNames = context.GetTexts();
                    colorHost.Visible = true;
                    // hostTop places the row host one rowGap below colorHeader. It is also the
                    // height of the section above its rows.
                    int hostTop = colorHeader.Top + colorHeader.Height + rowGap;
                    GeometryHelper.MeasureTextSize(StringTable.GetString2(358826), new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134));
                    colorSection.Location = new Point(0, top);
                    int rowHeight = 0;
                    // Rows follow the dictionary's enumeration order. m is both the row-pair
                    // number and the base of the 1-based fallback caption.
                    for (int m = 0; m < colors.Count; m++)
                    {
                        KeyValuePair<int, Color> entry = colors.ElementAt(m);
                        string caption;
                        // A stored name is used unless it is missing or equals the string compared
                        // here. Otherwise the caption is the format string filled with m + 1, so
                        // the third color without a name gets 3.
                        if (colorNames.ContainsKey(entry.Key) && colorNames[entry.Key] != StringTable.GetString2(358844))
                        {
                            caption = colorNames[entry.Key];
                        }
                        else
                        {
                            caption = string.Format(StringTable.GetString2(358854), m + 1);
                        }

                        // Row pair m occupies table rows 2m and 2m+1, so it already exists once
                        // RowStyles has at least 2(m+1) entries. With 4 row styles from an earlier
                        // call, colors 0 and 1 are reused, and color 2, which needs 6, is built
                        // new.
                        if (2 * (m + 1) <= colorTable.RowStyles.Count)
                        {
                            // Reused controls are looked up by cell and type; a cell holding
                            // another type, or nothing, gives null and is skipped. Their handlers
                            // were attached when they were created and are not attached again,
                            // since adding them twice would run each handler twice per event.
                            DefaultLabel nameLabel = colorTable.GetControlFromPosition(0, 2 * m) as DefaultLabel;
                            if (nameLabel != null)
                            {
                                nameLabel.Text = caption;
                                // rowHeight keeps the tallest control seen in any row so far, and
                                // the host height later sizes every row with that single value.
                                if (rowHeight < nameLabel.Height)
                                {
                                    rowHeight = nameLabel.Height;
                                }
                            }
                            ColorSwatch swatch = colorTable.GetControlFromPosition(1, 2 * m) as ColorSwatch;
                            if (swatch != null)
                            {
                                swatch.Value = entry.Value;
                                // The swatch's Tag holds the color index, so its handlers can tell
                                // which entry it edits.
                                swatch.Tag = entry.Key;
                                if (rowHeight < swatch.Height)
                                {
                                    rowHeight = swatch.Height;
                                }
                            }
                        }
                        else
                        {
                            // When the table has no controls yet, its leftover row styles and the
                            // host's children are cleared so the first new pair lands at rows 0
                            // and 1. The table is added back to the now-empty host after the loop.
                            if (colorTable.Controls.Count < 1)
                            {
                                colorHost.Controls.Clear();
                                colorTable.RowStyles.Clear();
                            }

                            // New caption labels are gray 9-point text with a hand cursor. They
                            // are tagged with the color index, and clicking one runs
                            // OnRemoveItemClick.
                            DefaultLabel nameLabel = new DefaultLabel();
                            nameLabel.Text = caption;
                            nameLabel.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
                            nameLabel.ForeColor = Color.Gray;
                            nameLabel.Name = StringTable.GetString2(358876);
                            nameLabel.TextAlign = ContentAlignment.MiddleLeft;
                            nameLabel.Tag = entry.Key;
                            nameLabel.Margin = Padding.Empty;
                            nameLabel.Cursor = Cursors.Hand;
                            nameLabel.MouseHover += new EventHandler(OnLinkMouseHover);
                            nameLabel.MouseLeave += new EventHandler(OnLinkMouseLeave);
                            nameLabel.Click += new EventHandler(OnRemoveItemClick);
                            if (rowHeight < nameLabel.Height)
                            {
                                rowHeight = nameLabel.Height;
                            }

                            ColorSwatch swatch = new ColorSwatch();
                            swatch.Value = entry.Value;
                            swatch.Tag = entry.Key;
                            swatch.Name = StringTable.GetString2(358898);
                            swatch.Size = GeometryHelper.ScaleSizeToDpi(new Size(130, 17));
                            swatch.TabIndex = 103;
                            // The swatch reports edits through its own ColorChangedHandler
                            // delegate, registered with AddColorChanged rather than a standard
                            // event.
                            swatch.AddColorChanged(new ColorSwatch.ColorChangedHandler(OnSwatchColorChanged));
                            swatch.Margin = Padding.Empty;
                            HelpToolTip.SetToolTip(swatch, StringTable.GetString2(358934));
                            if (rowHeight < swatch.Height)
                            {
                                rowHeight = swatch.Height;
                            }

                            // The toggle button swaps between three bitmaps for its normal, hover
                            // and pressed states and draws no border.
                            StatefulButton toggleButton = new StatefulButton();
                            toggleButton.BackgroundImageLayout = ImageLayout.Zoom;
                            toggleButton.HoverImage = ImageResources2.GetBitmap04();
                            toggleButton.NormalImage = ImageResources2.GetBitmap05();
                            toggleButton.PressedImage = ImageResources2.GetBitmap06();
                            toggleButton.FlatAppearance.BorderSize = 0;
                            toggleButton.Margin = Padding.Empty;
                            toggleButton.Size = GeometryHelper.ScaleSizeToDpi(new Size(20, 20));
                            toggleButton.FlatStyle = FlatStyle.Flat;
                            // The toggle button's Tag is the swatch itself, not the color index,
                            // so OnToggleClicked receives the swatch of its own row.
                            toggleButton.Tag = swatch;
                            toggleButton.Click += new EventHandler(OnToggleClicked);
                            HelpToolTip.SetToolTip(toggleButton, StringTable.GetString2(358948));
                            if (rowHeight < toggleButton.Height)
                            {
                                rowHeight = toggleButton.Height;
                            }

                            // Each entry adds an auto-sized row and an absolute gap row of rowGap
                            // height. Controls go into the first of the two, which is
                            // RowStyles.Count - 2 after both are added. Starting from no styles,
                            // the first entry's controls go to row 0 and the second entry's to row
                            // 2.
                            colorTable.RowStyles.Add(new RowStyle());
                            colorTable.RowStyles.Add(new RowStyle(SizeType.Absolute, rowGap));
                            // Column 0 holds the caption, column 1 the swatch and column 2 the
                            // toggle button; the reuse branch reads the same columns back.
                            colorTable.Controls.Add(nameLabel, 0, colorTable.RowStyles.Count - 2);
                            colorTable.Controls.Add(swatch, 1, colorTable.RowStyles.Count - 2);
                            colorTable.Controls.Add(toggleButton, 2, colorTable.RowStyles.Count - 2);
                        }
                    }
                    // RowCount and the host height count only this call's colors; rows kept from
                    // an earlier, longer list are not removed here.
                    colorTable.RowCount = colors.Count * 2;
                    colorHost.Location = new Point(colorHeader.Location.X + 6, hostTop);
                    colorHost.Width = colorSection.Width - GeometryHelper.ScaleIntToDpi(20);
                    // All rows are sized by the shared rowHeight. With a tallest control of 20 and
                    // a rowGap of 3, four colors give a host 92 high.
                    colorHost.Height = (rowHeight + rowGap) * colors.Count;
                    if (colorHost.Controls.Count < 1)
                    {
                        colorHost.Controls.Add(colorTable);
                    }
                    // The section width leaves scrollBarWidth free on the right so a vertical
                    // scroll bar does not cover the rows.
                    colorSection.Width = scrollPanel.Width - scrollBarWidth;
                    colorSection.Height = hostTop + colorHost.Height;
                    // top moves to the bottom of this section. A section at 0 that is 120 high
                    // sets top to 120 for the next section.
                    top = colorSection.Height + colorSection.Location.Y;
                }

                List<SlideAnimator.ShapeEntry> namedItems = new List<SlideAnimator.ShapeEntry>();
                // The context fills lists passed by reference. Each list starts empty here, so its
                // count afterwards reflects only what the context supplied.
                context.CollectNamedItems(ref namedItems);
                bool hasNamed = namedItems.Count > 0;
                namedSection.Visible = hasNamed;
                // Named-items section: each entry gets a title label, a browse button, a label
                // with the shape's display name, and a run button.
                if (hasNamed)
                {
                    anyVisible = true;
                    namedHost.Visible = true;
                    // nameSize is the measured size of a fixed sample string in nameFont. Its
                    // width caps both the title and the shape name below.
                    Font nameFont = new Font(StringTable.GetString2(56636), 9f);
                    SizeF nameSize = GeometryHelper.MeasureTextSize(StringTable.GetString2(358960), nameFont);
                    int index = 0;
                    int rowHeight = 0;
                    foreach (SlideAnimator.ShapeEntry item in namedItems)
                    {
                        string title = item.Title;
                        // An empty title becomes a fixed prefix plus the entry's 1-based position,
                        // so the first entry, if untitled, ends in 1.
                        if (item.Title == "")
                        {
                            title = StringTable.GetString2(153656) + (index + 1).ToString();
                        }
                        string shortTitle = title;
                        string shapeName = PowerPointHelpers.GetShapeDisplayName(item.PowerPointShape);
                        // Both strings are passed by reference so the helper can replace them with
                        // shortened text. title keeps the full text and only shortTitle is shown.
                        GeometryHelper.TruncateTextToFit(nameSize.Width, ref shortTitle, nameFont, null);
                        GeometryHelper.TruncateTextToFit(nameSize.Width, ref shapeName, nameFont, null);
                        string browseText = StringTable.GetString2(153578);

                        // The reuse rule matches the colors section, with entry index in row pair
                        // 2·index. Only existing controls of the expected type in columns 0, 2, 4
                        // and 6 are refreshed.
                        if (2 * (index + 1) <= namedTable.RowStyles.Count)
                        {
                            DefaultLabel titleLabel = namedTable.GetControlFromPosition(0, 2 * index) as DefaultLabel;
                            if (titleLabel != null)
                            {
                                titleLabel.Text = string.Format(StringTable.GetString2(154302), shortTitle);
                                // The +2 matches the two-pixel top margin that newly created title
                                // labels get.
                                if (titleLabel.Height + 2 > rowHeight)
                                {
                                    rowHeight = titleLabel.Height + 2;
                                }
                            }
                            RoundedButton browseButton = namedTable.GetControlFromPosition(2, 2 * index) as RoundedButton;
                            if (browseButton != null)
                            {
                                browseButton.Text = browseText;
                                // Browse buttons are tagged with the whole entry, while run
                                // buttons get only its PowerPointShape. The handlers read these
                                // different Tag types.
                                browseButton.Tag = item;
                                if (browseButton.Height > rowHeight)
                                {
                                    rowHeight = browseButton.Height;
                                }
                            }
                            DefaultLabel shapeLabel = namedTable.GetControlFromPosition(4, 2 * index) as DefaultLabel;
                            if (shapeLabel != null)
                            {
                                shapeLabel.Text = string.Format(StringTable.GetString2(57112), shapeName);
                                if (shapeLabel.Height + 2 > rowHeight)
                                {
                                    rowHeight = shapeLabel.Height + 2;
                                }
                            }
                            StatefulButton runButton = namedTable.GetControlFromPosition(6, 2 * index) as StatefulButton;
                            if (runButton != null)
                            {
                                runButton.Tag = item.PowerPointShape;
                                if (runButton.Height > rowHeight)
                                {
                                    rowHeight = runButton.Height;
                                }
                            }
                        }
                        else
                        {
                            // This resets the empty table exactly as the colors section does, so
                            // the first created pair starts at row 0.
                            if (namedTable.Controls.Count < 1)
                            {
                                namedTable.RowStyles.Clear();
                                namedHost.Controls.Clear();
                            }

                            DefaultLabel titleLabel = new DefaultLabel();
                            titleLabel.Text = string.Format(StringTable.GetString2(154302), shortTitle);
                            titleLabel.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
                            titleLabel.ForeColor = Color.Gray;
                            titleLabel.Name = StringTable.GetString2(358876);
                            titleLabel.TextAlign = ContentAlignment.MiddleLeft;
                            titleLabel.Margin = new Padding(0, 2, 0, 0);
                            if (titleLabel.Height + 2 > rowHeight)
                            {
                                rowHeight = titleLabel.Height + 2;
                            }

                            // Browse buttons are white rounded buttons with a gray border. Their
                            // text and border take the hover color, and clicking one runs
                            // OnBrowseFileClick.
                            RoundedButton browseButton = new RoundedButton();
                            browseButton.Text = browseText;
                            browseButton.ShowBorder = true;
                            browseButton.TextColor = Color.FromArgb(51, 51, 51);
                            browseButton.HoverTextColor = Color.FromArgb(255, 58, 24);
                            browseButton.FillColor = Color.White;
                            browseButton.HoverColor = Color.White;
                            browseButton.PressedColor = Color.FromArgb(25, 255, 58, 24);
                            browseButton.BorderColor = Color.FromArgb(194, 194, 194);
                            browseButton.HoverBorderColor = Color.FromArgb(255, 58, 24);
                            // The button font is 12 pixels (GraphicsUnit.Pixel), while the labels
                            // use 9 points.
                            browseButton.Font = new Font(StringTable.GetString2(56636), 12f, FontStyle.Regular, GraphicsUnit.Pixel, 134);
                            browseButton.ForeColor = SystemColors.MenuHighlight;
                            browseButton.Size = GeometryHelper.ScaleSizeToDpi(new Size(75, 24));
                            browseButton.Name = StringTable.GetString2(142652);
                            browseButton.TabIndex = 101;
                            browseButton.Tag = item;
                            HelpToolTip.SetToolTip(browseButton, browseText);
                            browseButton.Click += new EventHandler(OnBrowseFileClick);
                            browseButton.Margin = Padding.Empty;
                            if (browseButton.Height > rowHeight)
                            {
                                rowHeight = browseButton.Height;
                            }

                            // The shape-name label is tagged with the entry but gets no click or
                            // hover handlers, unlike the caption labels in the colors section.
                            DefaultLabel shapeLabel = new DefaultLabel();
                            shapeLabel.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
                            shapeLabel.ForeColor = Color.Gray;
                            shapeLabel.Name = StringTable.GetString2(142652);
                            shapeLabel.TabIndex = 101;
                            shapeLabel.Text = string.Format(StringTable.GetString2(57112), shapeName);
                            shapeLabel.Tag = item;
                            shapeLabel.TextAlign = ContentAlignment.MiddleLeft;
                            shapeLabel.Margin = Padding.Empty;
                            if (shapeLabel.Height > rowHeight)
                            {
                                rowHeight = shapeLabel.Height;
                            }

                            // The run button uses three images for its normal, hover and pressed
                            // states, and clicking it runs OnExecuteCommandClick with the shape in
                            // Tag.
                            StatefulButton runButton = new StatefulButton();
                            runButton.BackgroundImageLayout = ImageLayout.Zoom;
                            runButton.HoverImage = ImageResources2.GetImage37();
                            runButton.NormalImage = ImageResources2.GetImage382();
                            runButton.PressedImage = ImageResources2.GetImage392();
                            runButton.FlatAppearance.BorderSize = 0;
                            runButton.Margin = Padding.Empty;
                            runButton.Size = GeometryHelper.ScaleSizeToDpi(new Size(20, 20));
                            runButton.FlatStyle = FlatStyle.Flat;
                            runButton.Tag = item.PowerPointShape;
                            runButton.Click += new EventHandler(OnExecuteCommandClick);
                            HelpToolTip.SetToolTip(runButton, StringTable.GetString2(153610));
                            if (rowHeight < runButton.Height)
                            {
                                rowHeight = runButton.Height;
                            }

                            // Controls go into the even columns 0, 2, 4 and 6; this method puts
                            // nothing in the odd columns.
                            namedTable.RowStyles.Add(new RowStyle());
                            namedTable.RowStyles.Add(new RowStyle(SizeType.Absolute, rowGap));
                            namedTable.Controls.Add(titleLabel, 0, namedTable.RowStyles.Count - 2);
                            namedTable.Controls.Add(browseButton, 2, namedTable.RowStyles.Count - 2);
                            namedTable.Controls.Add(shapeLabel, 4, namedTable.RowStyles.Count - 2);
                            namedTable.Controls.Add(runButton, 6, namedTable.RowStyles.Count - 2);
                        }
                        index++;
                    }
                    // RowCount is two table rows per named entry of this call.
                    namedTable.RowCount = namedItems.Count * 2;
                    int namedTop = namedHeader.Top + namedHeader.Height + rowGap;
                    namedHost.Width = namedSection.Width - GeometryHelper.ScaleIntToDpi(20);
                    // The host height uses the shared rowHeight. Three entries with a tallest
                    // control of 24 and a rowGap of 3 give 81.
                    namedHost.Height = (rowHeight + rowGap) * namedItems.Count;
                    namedSection.Location = new Point(0, top);
                    namedSection.Width = scrollPanel.Width - scrollBarWidth;
                    // This section adds 4 scaled pixels below its host, a margin the colors
                    // section does not have.
                    namedSection.Height = namedHost.Height + namedTop + GeometryHelper.ScaleIntToDpi(4);
                    namedHost.Location = new Point(namedHeader.Location.X + 6, namedTop);
                    if (namedHost.Controls.Count < 1)
                    {
                        namedHost.Controls.Add(namedTable);
                    }
                    // top moves past the named section whether or not the colors section was
                    // shown.
                    top = namedSection.Height + namedSection.Location.Y;
                }

                List<SlideAnimator.ShapeEntry> alignedItems = new List<SlideAnimator.ShapeEntry>();
                // The action section draws on eight entry lists and one index-to-string map. It is
                // shown when any of them is non-empty.
                context.CollectAlignedItems(ref alignedItems);
                List<SlideAnimator.ShapeEntry> hiddenItems = new List<SlideAnimator.ShapeEntry>();
                context.CollectHiddenItems(ref hiddenItems);
                List<SlideAnimator.ShapeEntry> lockedItems = new List<SlideAnimator.ShapeEntry>();
                context.CollectLockedItems(ref lockedItems);
                Dictionary<int, string> labelMap = new Dictionary<int, string>();
                context.BuildLabelMap(ref labelMap);
                List<SlideAnimator.ShapeEntry> groupedItems = new List<SlideAnimator.ShapeEntry>();
                context.CollectGroupedItems(ref groupedItems);
                List<SlideAnimator.ShapeEntry> taggedItems = new List<SlideAnimator.ShapeEntry>();
                context.CollectTaggedItems(ref taggedItems);
                List<SlideAnimator.ShapeEntry> removedItems = new List<SlideAnimator.ShapeEntry>();
                context.CollectRemovedItems(ref removedItems);
                List<SlideAnimator.ShapeEntry> placedItems = new List<SlideAnimator.ShapeEntry>();
                context.CollectPlacedItems(ref placedItems);
                List<SlideAnimator.ShapeEntry> styledItems = new List<SlideAnimator.ShapeEntry>();
                context.CollectStyledItems(ref styledItems);

                // A single non-empty list or map is enough to show the action section; the rows
                // for each group are added below.
                bool hasActions = alignedItems.Count > 0 || hiddenItems.Count > 0 || lockedItems.Count > 0 || labelMap.Count > 0
                    || groupedItems.Count > 0 || taggedItems.Count > 0 || removedItems.Count > 0 || placedItems.Count > 0 || styledItems.Count > 0;
                actionSection.Visible = hasActions;
                // targetControl is visible only while there are no removed items. This is set even
                // when the action section stays hidden.
                targetControl.Visible = removedItems.Count == 0;
                if (hasActions)
                {
                    anyVisible = true;
                    contentPanel.Visible = true;
                    // sourceControl follows whether aligned items exist, whatever the automatic
                    // grouping later keeps.
                    sourceControl.Visible = alignedItems.Count > 0;
                    // rowTop, tableHeight and rowCount are running totals. They are passed by
                    // reference through every BuildRows call and the label-map loop, so each group
                    // of rows continues after the previous one in layoutTable and adds to the same
                    // height.
                    int rowTop = 0;
                    int tableHeight = 0;
                    int rowCount = 0;
                    List<SlideAnimator.ShapeEntry> pictureItems;
                    bool merged = false;
                    // With IsAutomatic set, only the first entry of each named group becomes a
                    // picture row. Entries with an empty or null GroupName are always kept. For
                    // example, groups A, A, B and an unnamed entry give 3 rows.
                    if (context.IsAutomatic)
                    {
                        pictureItems = new List<SlideAnimator.ShapeEntry>();
                        List<string> groupNames = new List<string>();
                        foreach (SlideAnimator.ShapeEntry item in alignedItems)
                        {
                            if (string.IsNullOrEmpty(item.GroupName) || groupNames.IndexOf(item.GroupName) == -1)
                            {
                                pictureItems.Add(item);
                                groupNames.Add(item.GroupName);
                                // merged ends up true exactly when IsAutomatic is set and
                                // alignedItems is not empty, since the first entry is always kept.
                                // Only the picture rows' BuildRows call receives it.
                                merged = true;
                            }
                        }
                    }
                    else
                    {
                        // Without IsAutomatic the aligned list is used unchanged and merged stays
                        // false.
                        pictureItems = alignedItems;
                    }

                    // The call order fixes the order of row groups in layoutTable: picture,
                    // hidden, locked, placed and styled rows, then label-map rows, then grouped,
                    // tagged and removed rows. Reordering the calls changes which existing rows
                    // each group reuses.
                    if (pictureItems.Count > 0)
                    {
                        BuildRows(pictureItems, ref rowTop, rowGap, StringTable.GetString2(238154), new EventHandler(HandleInsertPicture), ref tableHeight, ref rowCount, merged);
                    }
                    BuildRows(hiddenItems, ref rowTop, rowGap, StringTable.GetString2(143160), new EventHandler(HandleAddFile), ref tableHeight, ref rowCount, false);
                    BuildRows(lockedItems, ref rowTop, rowGap, StringTable.GetString2(358978), new EventHandler(HandleUpdateItem), ref tableHeight, ref rowCount, false);
                    // Placed and styled rows both run HandleRemoveItem; only their caption string
                    // differs.
                    BuildRows(placedItems, ref rowTop, rowGap, StringTable.GetString2(275426), new EventHandler(HandleRemoveItem), ref tableHeight, ref rowCount, false);
                    BuildRows(styledItems, ref rowTop, rowGap, StringTable.GetString2(358990), new EventHandler(HandleRemoveItem), ref tableHeight, ref rowCount, false);

                    int mapIndex = 0;
                    int mapRowHeight = 0;
                    // Label-map rows are built here rather than by BuildRows because each needs
                    // its own caption and button text and is tagged with a key/value pair.
                    foreach (KeyValuePair<int, string> pair in labelMap)
                    {
                        string caption;
                        string buttonText;
                        // Key 0 gets one caption and picks its button text by comparing its value
                        // with a fixed string. Every other key gets a second caption and the
                        // default button text.
                        if (pair.Key == 0)
                        {
                            caption = StringTable.GetString2(153904);
                            buttonText = pair.Value == StringTable.GetString2(78068) ? StringTable.GetString2(153918) : StringTable.GetString2(153932);
                        }
                        else
                        {
                            caption = StringTable.GetString2(153944);
                            buttonText = StringTable.GetString2(153932);
                        }

                        // Label-map rows come after the rowCount rows placed so far, so entry
                        // mapIndex uses row pair 2·(mapIndex + rowCount). With 3 rows already
                        // placed, the first map entry is at row 6 and is reused only when
                        // RowStyles has at least 8 entries.
                        if (2 * (mapIndex + rowCount + 1) <= layoutTable.RowStyles.Count)
                        {
                            DefaultLabel nameLabel = layoutTable.GetControlFromPosition(0, 2 * (mapIndex + rowCount)) as DefaultLabel;
                            if (nameLabel != null)
                            {
                                nameLabel.Text = string.Format(StringTable.GetString2(154302), caption);
                                if (nameLabel.Height + 2 > mapRowHeight)
                                {
                                    mapRowHeight = nameLabel.Height + 2;
                                }
                            }
                            RoundedButton applyButton = layoutTable.GetControlFromPosition(2, 2 * (mapIndex + rowCount)) as RoundedButton;
                            if (applyButton != null)
                            {
                                applyButton.Text = buttonText;
                                // Tag is the KeyValuePair itself, boxed, and HandleApplyFile
                                // reaches it through the clicked button.
                                applyButton.Tag = pair;
                                if (applyButton.Height > mapRowHeight)
                                {
                                    mapRowHeight = applyButton.Height;
                                }
                            }
                        }
                        else
                        {
                            // The empty-table reset clears contentPanel here. The table is added
                            // back to it after all row groups.
                            if (layoutTable.Controls.Count < 1)
                            {
                                layoutTable.RowStyles.Clear();
                                contentPanel.Controls.Clear();
                            }

                            DefaultLabel nameLabel = new DefaultLabel();
                            nameLabel.Text = string.Format(StringTable.GetString2(154302), caption);
                            nameLabel.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
                            nameLabel.ForeColor = Color.Gray;
                            nameLabel.Name = StringTable.GetString2(358876);
                            nameLabel.TextAlign = ContentAlignment.MiddleLeft;
                            nameLabel.Margin = new Padding(0, 2, 0, 0);
                            if (nameLabel.Height + 2 > mapRowHeight)
                            {
                                mapRowHeight = nameLabel.Height + 2;
                            }

                            // Apply buttons use the same rounded white style as the browse buttons
                            // in the named section, and clicking one runs HandleApplyFile.
                            RoundedButton applyButton = new RoundedButton();
                            applyButton.Text = buttonText;
                            applyButton.ShowBorder = true;
                            applyButton.TextColor = Color.FromArgb(51, 51, 51);
                            applyButton.HoverTextColor = Color.FromArgb(255, 58, 24);
                            applyButton.FillColor = Color.White;
                            applyButton.HoverColor = Color.White;
                            applyButton.PressedColor = Color.FromArgb(25, 255, 58, 24);
                            applyButton.BorderColor = Color.FromArgb(194, 194, 194);
                            applyButton.HoverBorderColor = Color.FromArgb(255, 58, 24);
                            applyButton.Font = new Font(StringTable.GetString2(56636), 12f, FontStyle.Regular, GraphicsUnit.Pixel, 134);
                            applyButton.ForeColor = SystemColors.MenuHighlight;
                            applyButton.Size = GeometryHelper.ScaleSizeToDpi(new Size(75, 24));
                            applyButton.Name = StringTable.GetString2(142652);
                            applyButton.TabIndex = 101;
                            applyButton.Tag = pair;
                            HelpToolTip.SetToolTip(applyButton, buttonText);
                            applyButton.Click += new EventHandler(HandleApplyFile);
                            applyButton.Margin = Padding.Empty;
                            if (applyButton.Height > mapRowHeight)
                            {
                                mapRowHeight = applyButton.Height;
                            }

                            layoutTable.RowStyles.Add(new RowStyle());
                            layoutTable.RowStyles.Add(new RowStyle(SizeType.Absolute, rowGap));
                            layoutTable.Controls.Add(nameLabel, 0, layoutTable.RowStyles.Count - 2);
                            layoutTable.Controls.Add(applyButton, 2, layoutTable.RowStyles.Count - 2);
                            rowTop += mapRowHeight + rowGap;
                        }
                        mapIndex++;
                    }
                    // After the loop the map rows join the running totals. rowCount grows by the
                    // number of map entries and tableHeight by that count times (mapRowHeight +
                    // rowGap), so two entries with a tallest control of 24 and a gap of 3 add 54.
                    rowCount += mapIndex;
                    tableHeight += (mapRowHeight + rowGap) * mapIndex;

                    // These three groups follow the label-map rows, using the updated rowCount as
                    // their starting offset.
                    BuildRows(groupedItems, ref rowTop, rowGap, StringTable.GetString2(359004), new EventHandler(OnPictureButtonClicked), ref tableHeight, ref rowCount, false);
                    BuildRows(taggedItems, ref rowTop, rowGap, StringTable.GetString2(359016), new EventHandler(HandleReplaceByName), ref tableHeight, ref rowCount, false);
                    BuildRows(removedItems, ref rowTop, rowGap, StringTable.GetString2(359028), new EventHandler(HandleSetPicture), ref tableHeight, ref rowCount, false);

                    int actionTop = actionHeader.Top + actionHeader.Height + rowGap;
                    // RowCount covers every row group, at two table rows per entry.
                    layoutTable.RowCount = 2 * rowCount;
                    contentPanel.Location = new Point(actionHeader.Location.X + 6, actionTop);
                    contentPanel.Width = actionSection.Width - GeometryHelper.ScaleIntToDpi(20);
                    // contentPanel is exactly tableHeight tall, so the action section ends where
                    // the last row group ends.
                    contentPanel.Height = tableHeight;
                    // layoutTable is added to contentPanel on every call. The other sections add
                    // their table only when the host is empty.
                    contentPanel.Controls.Add(layoutTable);
                    actionSection.Location = new Point(0, top);
                    actionSection.Width = scrollPanel.Width - scrollBarWidth;
                    actionSection.Height = actionTop + tableHeight;
                    top = actionSection.Height + actionSection.Location.Y;
                }

                Dictionary<SlideAnimator.ShapeEntry, string> labels = new Dictionary<SlideAnimator.ShapeEntry, string>();
                // Labels section: the context supplies a map from each entry to its current text.
                context.CollectLabels(ref labels);
                bool hasLabels = labels.Count > 0;
                labelSection.Visible = hasLabels;
                if (hasLabels)
                {
                    anyVisible = true;
                    labelHost.Visible = true;
                    GeometryHelper.MeasureTextSize(StringTable.GetString2(359040), labelHeader.Font);
                    int labelIndex = 1;
                    int rowHeight = 0;
                    List<string> seenTags = new List<string>();
                    int skipped = 0;
                    foreach (KeyValuePair<SlideAnimator.ShapeEntry, string> pair in labels)
                    {
                        // Entries sharing a non-empty Tag are shown once: the first one gets a row
                        // and later ones only raise skipped. Entries with an empty Tag are never
                        // skipped. For Tags a, a and empty, two rows appear and skipped is 1.
                        if (pair.Key.Tag != "" && seenTags.IndexOf(pair.Key.Tag) != -1)
                        {
                            skipped++;
                        }
                        else
                        {
                            if (pair.Key.Tag != "")
                            {
                                seenTags.Add(pair.Key.Tag);
                            }
                            // labelIndex counts shown rows only and starts at 1. It is the suffix
                            // of a fallback caption, and labelIndex - 1 is the row pair used.
                            string caption = pair.Key.Title;
                            if (caption == "")
                            {
                                // The prefix of an untitled entry's caption depends on whether its
                                // Category is SceneSmartText.
                                caption = (pair.Key.Category == SlideAnimator.FillScope.SceneSmartText ? StringTable.GetString2(359072) : StringTable.GetString2(359058)) + labelIndex.ToString();
                            }

                            // Row pair labelIndex - 1 already exists once RowStyles has
                            // 2·labelIndex entries.
                            if (2 * labelIndex <= labelTable.RowStyles.Count)
                            {
                                DefaultLabel nameLabel = labelTable.GetControlFromPosition(0, 2 * (labelIndex - 1)) as DefaultLabel;
                                if (nameLabel != null)
                                {
                                    nameLabel.Text = string.Format(StringTable.GetString2(154302), caption);
                                    // A reused label and text box are both re-tagged with the
                                    // current entry, because the row may now show a different
                                    // entry than when it was created.
                                    nameLabel.Tag = pair.Key;
                                    if (nameLabel.Height + GeometryHelper.ScaleIntToDpi(2) > rowHeight)
                                    {
                                        rowHeight = nameLabel.Height + GeometryHelper.ScaleIntToDpi(2);
                                    }
                                }
                                // The reused text box gets the entry's current text. Its
                                // value-changed handler stays as attached at creation.
                                NumericUpDown2 textBox = labelTable.GetControlFromPosition(2, 2 * (labelIndex - 1)) as NumericUpDown2;
                                if (textBox != null)
                                {
                                    textBox.Tag = pair.Key;
                                    textBox.Text = pair.Value;
                                    if (textBox.Height > rowHeight)
                                    {
                                        rowHeight = textBox.Height;
                                    }
                                }
                            }
                            else
                            {
                                // The empty-table reset clears labelHost; the table is added back
                                // after the loop if the host is still empty.
                                if (labelTable.Controls.Count < 1)
                                {
                                    labelTable.RowStyles.Clear();
                                    labelHost.Controls.Clear();
                                }

                                DefaultLabel nameLabel = new DefaultLabel();
                                nameLabel.Text = string.Format(StringTable.GetString2(154302), caption);
                                nameLabel.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
                                nameLabel.ForeColor = Color.Gray;
                                nameLabel.Name = StringTable.GetString2(359084);
                                nameLabel.TextAlign = ContentAlignment.MiddleLeft;
                                nameLabel.Margin = new Padding(0, GeometryHelper.ScaleIntToDpi(2), 0, 0);
                                nameLabel.Tag = pair.Key;
                                nameLabel.Cursor = Cursors.Hand;
                                nameLabel.MouseHover += new EventHandler(OnLinkMouseHover);
                                nameLabel.MouseLeave += new EventHandler(OnLinkMouseLeave);
                                nameLabel.Click += new EventHandler(OnItemClick);
                                if (nameLabel.Height + GeometryHelper.ScaleIntToDpi(2) > rowHeight)
                                {
                                    rowHeight = nameLabel.Height + GeometryHelper.ScaleIntToDpi(2);
                                }

                                // New text boxes are NumericUpDown2 controls in TextOnly layout
                                // with String input, multiline, showing the entry's text.
                                NumericUpDown2 textBox = new NumericUpDown2();
                                textBox.BoundControl = null;
                                textBox.LayoutType = NumericUpDown2.LayoutKind.TextOnly;
                                textBox.DecimalPlaces = 2;
                                textBox.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
                                textBox.TextColor = Color.FromArgb(40, 40, 40);
                                textBox.ShowUnit = false;
                                textBox.SetHideSelection(true);
                                textBox.ImeMode = ImeMode.Disable;
                                textBox.StepSize = 1f;
                                textBox.ValueType = NumericTextBox.InputType.String;
                                textBox.Margin = new Padding(0);
                                textBox.MaximumValue = 99d;
                                textBox.SetMaxLength(32767);
                                textBox.MinimumValue = 1d;
                                textBox.MinimumSize = new Size(0, 18);
                                textBox.MixedState = false;
                                textBox.SetMultiline(true);
                                textBox.Name = StringTable.GetString2(154472);
                                textBox.TabIndex = 101;
                                textBox.Tag = pair.Key;
                                textBox.Text = pair.Value;
                                textBox.SetTextAlign(HorizontalAlignment.Left);
                                textBox.Size = GeometryHelper.ScaleSizeToDpi(new Size(160, 20));
                                // Edits reach OnTextChanged through the box's value-changed
                                // handler, and the box's Tag identifies the entry.
                                textBox.AddValueChangedHandler(new EventHandler(OnTextChanged));
                                if (textBox.Height > rowHeight)
                                {
                                    rowHeight = textBox.Height;
                                }

                                labelTable.RowStyles.Add(new RowStyle());
                                labelTable.RowStyles.Add(new RowStyle(SizeType.Absolute, rowGap));
                                labelTable.Controls.Add(nameLabel, 0, labelTable.RowStyles.Count - 2);
                                labelTable.Controls.Add(textBox, 2, labelTable.RowStyles.Count - 2);
                            }
                            labelIndex++;
                        }
                    }
                    labelTable.RowCount = labels.Count * 2;
                    int labelTop = labelHeader.Top + labelHeader.Height + rowGap;
                    labelHost.Width = labelSection.Width - GeometryHelper.ScaleIntToDpi(20);
                    // The host height counts only shown rows. With 5 labels, 1 skipped, a
                    // rowHeight of 22 and a rowGap of 3, the host is 100 high.
                    labelHost.Height = (rowHeight + rowGap) * (labels.Count - skipped);
                    labelSection.Location = new Point(0, top);
                    labelSection.Width = scrollPanel.Width - scrollBarWidth;
                    labelSection.Height = labelHost.Height + labelTop;
                    labelHost.Location = new Point(labelHeader.Location.X + 6, labelTop);
                    if (labelHost.Controls.Count < 1)
                    {
                        labelHost.Controls.Add(labelTable);
                    }
                    // top moves past the labels section, ready for the value section.
                    top = labelSection.Height + labelSection.Location.Y;
                }

                // Values section: three sources share one table and valueIndex, so checked-item
                // rows come first, then weight rows, then node rows.
                List<SlideAnimator.ShapeEntry> checkedItems = new List<SlideAnimator.ShapeEntry>();
                context.CollectCheckedItems(ref checkedItems);
                Dictionary<int, float> weights = new Dictionary<int, float>();
                context.BuildWeights(ref weights);
                List<SlideAnimator.ShapeEntry> selectedItems = new List<SlideAnimator.ShapeEntry>();
                context.CollectSelectedItems(ref selectedItems);
                bool hasValues = checkedItems.Count > 0 || weights.Count > 0 || selectedItems.Count > 0;
                valueSection.Visible = hasValues;
                if (hasValues)
                {
                    anyVisible = true;
                    // inputSize is measured from a fixed sample string in the header font and sets
                    // the height of new value boxes.
                    SizeF inputSize = GeometryHelper.MeasureTextSize(StringTable.GetString2(359106), valueHeader.Font);
                    valueHost.Visible = true;
                    // layoutTop starts at half the padding and grows by rowHeight + rowGap +
                    // padding per row. Only new node labels read it.
                    int layoutTop = (int)(padding / 2f);
                    int valueIndex = 0;
                    int rowHeight = 0;
                    // hostHeight adds rowHeight + rowGap after each row, using the running maximum
                    // at that moment. Rows whose tallest controls are 20 and then 22, with a gap
                    // of 3, give 23 + 25 = 48.
                    int hostHeight = 0;

                    foreach (SlideAnimator.ShapeEntry item in checkedItems)
                    {
                        string caption = item.Title;
                        if (item.Title == "")
                        {
                            caption = StringTable.GetString2(359124) + (valueIndex + 1).ToString();
                        }

                        if (2 * (valueIndex + 1) <= valueTable.RowStyles.Count)
                        {
                            DefaultLabel nameLabel = valueTable.GetControlFromPosition(0, 2 * valueIndex) as DefaultLabel;
                            if (nameLabel != null)
                            {
                                nameLabel.Text = string.Format(StringTable.GetString2(154302), caption);
                                if (nameLabel.Height + GeometryHelper.ScaleIntToDpi(2) > rowHeight)
                                {
                                    rowHeight = nameLabel.Height + GeometryHelper.ScaleIntToDpi(2);
                                }
                                nameLabel.Tag = item;
                            }
                            NumericUpDown2 valueBox = valueTable.GetControlFromPosition(2, 2 * valueIndex) as NumericUpDown2;
                            if (valueBox != null)
                            {
                                if (valueBox.Height > rowHeight)
                                {
                                    rowHeight = valueBox.Height;
                                }
                                // The payload's runtime type sets the box's range and text. A
                                // ChartShape uses ParagraphIndex as the maximum and shows
                                // ShapeId2, a GroupedShape shows its Index, and a GridPosition
                                // shows its Row, each with a minimum of 1. Any other payload
                                // leaves the box's Tag, range and text as they were.
                                if (item.Payload is SlideAnimator.ChartShape)
                                {
                                    SlideAnimator.ChartShape chart = (SlideAnimator.ChartShape)item.Payload;
                                    valueBox.Tag = item;
                                    valueBox.MinimumValue = 1d;
                                    valueBox.MaximumValue = chart.ParagraphIndex;
                                    valueBox.Text = chart.ShapeId2.ToString();
                                }
                                else if (item.Payload is SlideAnimator.GroupedShape)
                                {
                                    valueBox.Tag = item;
                                    valueBox.MinimumValue = 1d;
                                    valueBox.MaximumValue = 9999d;
                                    valueBox.Text = ((SlideAnimator.GroupedShape)item.Payload).Index.ToString();
                                }
                                else if (item.Payload is SlideAnimator.GridPosition)
                                {
                                    valueBox.Tag = item;
                                    valueBox.MinimumValue = 1d;
                                    valueBox.MaximumValue = 9999999d;
                                    valueBox.Text = ((SlideAnimator.GridPosition)item.Payload).Row.ToString();
                                }
                            }
                        }
                        else
                        {
                            if (valueTable.Controls.Count < 1)
                            {
                                valueTable.RowStyles.Clear();
                                valueHost.Controls.Clear();
                            }

                            // New checked-item labels are tagged with the entry, and clicking one
                            // runs OnItemClick.
                            DefaultLabel nameLabel = new DefaultLabel();
                            nameLabel.Text = string.Format(StringTable.GetString2(154302), caption);
                            nameLabel.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
                            nameLabel.ForeColor = Color.Gray;
                            nameLabel.Name = StringTable.GetString2(358876);
                            nameLabel.TextAlign = ContentAlignment.MiddleLeft;
                            nameLabel.Margin = new Padding(0, GeometryHelper.ScaleIntToDpi(2), 0, 0);
                            if (nameLabel.Height + GeometryHelper.ScaleIntToDpi(2) > rowHeight)
                            {
                                rowHeight = nameLabel.Height + GeometryHelper.ScaleIntToDpi(2);
                            }
                            nameLabel.Tag = item;
                            nameLabel.Cursor = Cursors.Hand;
                            nameLabel.MouseHover += new EventHandler(OnLinkMouseHover);
                            nameLabel.MouseLeave += new EventHandler(OnLinkMouseLeave);
                            nameLabel.Click += new EventHandler(OnItemClick);

                            // A new value box starts as a spinner with integer input and a range
                            // of 0 to int.MaxValue. The payload branch below narrows the range for
                            // known payload types.
                            NumericUpDown2 valueBox = new NumericUpDown2();
                            valueBox.BackColor = Color.Silver;
                            valueBox.BoundControl = null;
                            valueBox.LayoutType = NumericUpDown2.LayoutKind.WithSpinner;
                            valueBox.DecimalPlaces = 2;
                            valueBox.ShowUnit = true;
                            valueBox.SetHideSelection(true);
                            valueBox.StepSize = 1f;
                            valueBox.ValueType = NumericTextBox.InputType.Integer;
                            valueBox.Margin = new Padding(GeometryHelper.ScaleIntToDpi(1));
                            valueBox.MaximumValue = 2147483647d;
                            valueBox.SetMaxLength(32767);
                            valueBox.MinimumValue = 0d;
                            valueBox.MinimumSize = new Size(0, 18);
                            valueBox.MixedState = false;
                            valueBox.SetMultiline(true);
                            valueBox.Name = StringTable.GetString2(153680);
                            valueBox.UnitSuffix = "";
                            valueBox.TabIndex = 95;
                            valueBox.SetTextAlign(HorizontalAlignment.Left);
                            // The height is the measured text height plus 0.8 of padding,
                            // truncated and then DPI-scaled. A measured height of 16 with padding
                            // 8 gives 22 before scaling.
                            valueBox.Size = GeometryHelper.ScaleSizeToDpi(new Size(150, (int)(inputSize.Height + padding * 0.8)));
                            if (valueBox.Height > rowHeight)
                            {
                                rowHeight = valueBox.Height;
                            }
                            // OnOptionValueChanged is attached before the payload branch sets the
                            // range and text.
                            valueBox.AddValueChangedHandler(new EventHandler(OnOptionValueChanged));
                            if (item.Payload is SlideAnimator.ChartShape)
                            {
                                SlideAnimator.ChartShape chart = (SlideAnimator.ChartShape)item.Payload;
                                valueBox.Tag = item;
                                valueBox.MinimumValue = 1d;
                                valueBox.MaximumValue = chart.ParagraphIndex;
                                valueBox.Text = chart.ShapeId2.ToString();
                            }
                            else if (item.Payload is SlideAnimator.GroupedShape)
                            {
                                valueBox.Tag = item;
                                valueBox.MinimumValue = 1d;
                                valueBox.MaximumValue = 9999d;
                                valueBox.Text = ((SlideAnimator.GroupedShape)item.Payload).Index.ToString();
                            }
                            else if (item.Payload is SlideAnimator.GridPosition)
                            {
                                valueBox.Tag = item;
                                valueBox.MinimumValue = 1d;
                                valueBox.MaximumValue = 9999d;
                                valueBox.Text = ((SlideAnimator.GridPosition)item.Payload).Row.ToString();
                            }

                            valueTable.RowStyles.Add(new RowStyle());
                            valueTable.RowStyles.Add(new RowStyle(SizeType.Absolute, rowGap));
                            valueTable.Controls.Add(nameLabel, 0, valueTable.RowStyles.Count - 2);
                            valueTable.Controls.Add(valueBox, 2, valueTable.RowStyles.Count - 2);
                        }
                        valueIndex++;
                        // hostHeight and layoutTop advance for every checked entry, including one
                        // whose payload matched no branch.
                        hostHeight += rowHeight + rowGap;
                        layoutTop += rowHeight + rowGap + padding;
                    }

                    // Weight keys 0, 1 and 2 each get their own caption; every other key shares a
                    // fourth caption.
                    foreach (KeyValuePair<int, float> pair in weights)
                    {
                        string weightName;
                        if (pair.Key == 0)
                        {
                            weightName = StringTable.GetString2(359136);
                        }
                        else if (pair.Key == 1)
                        {
                            weightName = StringTable.GetString2(359148);
                        }
                        else if (pair.Key == 2)
                        {
                            weightName = StringTable.GetString2(359160);
                        }
                        else
                        {
                            weightName = StringTable.GetString2(359170);
                        }
                        // Keys 0 and 1 accept 1 to 99, and every other key accepts -9999 to 9999.
                        bool isRatio = pair.Key == 0 || pair.Key == 1;

                        if (2 * (valueIndex + 1) <= valueTable.RowStyles.Count)
                        {
                            DefaultLabel nameLabel = valueTable.GetControlFromPosition(0, 2 * valueIndex) as DefaultLabel;
                            if (nameLabel != null)
                            {
                                nameLabel.Text = string.Format(StringTable.GetString2(154302), weightName);
                                if (nameLabel.Height + GeometryHelper.ScaleIntToDpi(2) > rowHeight)
                                {
                                    rowHeight = nameLabel.Height + GeometryHelper.ScaleIntToDpi(2);
                                }
                            }
                            NumericUpDown2 valueBox = valueTable.GetControlFromPosition(2, 2 * valueIndex) as NumericUpDown2;
                            if (valueBox != null)
                            {
                                // Weight boxes are tagged with the integer key, not a ShapeEntry,
                                // so within this table the Tag type differs between weight rows
                                // and the checked-item and node rows.
                                valueBox.Tag = pair.Key;
                                valueBox.MinimumValue = isRatio ? 1 : -9999;
                                valueBox.MaximumValue = isRatio ? 99 : 9999;
                                // The float is shown with float.ToString(), which follows the
                                // current culture, so 2.5 may appear as "2,5".
                                valueBox.Text = pair.Value.ToString();
                                if (valueBox.Height > rowHeight)
                                {
                                    rowHeight = valueBox.Height;
                                }
                            }
                        }
                        else
                        {
                            if (valueTable.Controls.Count < 1)
                            {
                                valueTable.RowStyles.Clear();
                                valueHost.Controls.Clear();
                            }

                            DefaultLabel nameLabel = new DefaultLabel();
                            nameLabel.Text = string.Format(StringTable.GetString2(154302), weightName);
                            nameLabel.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
                            nameLabel.ForeColor = Color.Gray;
                            nameLabel.Name = StringTable.GetString2(358876);
                            nameLabel.TextAlign = ContentAlignment.MiddleLeft;
                            nameLabel.Margin = new Padding(0, GeometryHelper.ScaleIntToDpi(2), 0, 0);
                            if (nameLabel.Height + GeometryHelper.ScaleIntToDpi(2) > rowHeight)
                            {
                                rowHeight = nameLabel.Height + GeometryHelper.ScaleIntToDpi(2);
                            }

                            NumericUpDown2 valueBox = new NumericUpDown2();
                            valueBox.BackColor = Color.Silver;
                            valueBox.BoundControl = null;
                            valueBox.LayoutType = NumericUpDown2.LayoutKind.WithSpinner;
                            valueBox.DecimalPlaces = 2;
                            valueBox.ShowUnit = true;
                            valueBox.SetHideSelection(true);
                            valueBox.StepSize = 1f;
                            valueBox.ValueType = isRatio ? NumericTextBox.InputType.Integer : NumericTextBox.InputType.Integer;
                            valueBox.Margin = new Padding(1);
                            valueBox.MaximumValue = 2147483647d;
                            valueBox.SetMaxLength(32767);
                            valueBox.MinimumValue = 0d;
                            valueBox.MinimumSize = new Size(0, 18);
                            valueBox.MixedState = false;
                            valueBox.SetMultiline(true);
                            valueBox.Name = StringTable.GetString2(153680);
                            valueBox.UnitSuffix = "";
                            valueBox.TabIndex = 95;
                            valueBox.SetTextAlign(HorizontalAlignment.Left);
                            valueBox.Size = GeometryHelper.ScaleSizeToDpi(new Size(150, (int)(inputSize.Height + padding * 0.8)));
                            // New weight boxes report edits to OnFloatValueChanged. Their range is
                            // set after the defaults above, so the key-based limits replace 0 to
                            // int.MaxValue.
                            valueBox.AddValueChangedHandler(new EventHandler(OnFloatValueChanged));
                            valueBox.Tag = pair.Key;
                            valueBox.MinimumValue = isRatio ? 1 : -9999;
                            valueBox.MaximumValue = isRatio ? 99 : 9999;
                            valueBox.Text = pair.Value.ToString();
                            if (valueBox.Height > rowHeight)
                            {
                                rowHeight = valueBox.Height;
                            }

                            valueTable.RowStyles.Add(new RowStyle());
                            valueTable.RowStyles.Add(new RowStyle(SizeType.Absolute, rowGap));
                            valueTable.Controls.Add(nameLabel, 0, valueTable.RowStyles.Count - 2);
                            valueTable.Controls.Add(valueBox, 2, valueTable.RowStyles.Count - 2);
                        }
                        valueIndex++;
                        hostHeight += rowHeight + rowGap;
                        layoutTop += rowHeight + rowGap + padding;
                    }

                    // seenLabels and nodeNumber deduplicate and number the node rows independently
                    // of valueIndex, which keeps counting from the earlier rows.
                    List<string> seenLabels = new List<string>();
                    int nodeNumber = 1;
                    foreach (SlideAnimator.ShapeEntry item in selectedItems)
                    {
                        // Only entries whose payload is a ShapeNode produce a row. Other entries
                        // are skipped without advancing valueIndex or nodeNumber.
                        if (!(item.Payload is SlideAnimator.ShapeNode))
                        {
                            continue;
                        }
                        SlideAnimator.ShapeNode node = (SlideAnimator.ShapeNode)item.Payload;
                        // Each node Label is shown once: the first node with that Label gets a row
                        // and later ones are skipped. Labels x, y and x give two rows, numbered 1
                        // and 2.
                        if (seenLabels.IndexOf(node.Label) != -1)
                        {
                            continue;
                        }
                        seenLabels.Add(node.Label);
                        // nodeNumber counts shown node rows only, so captions stay consecutive
                        // when nodes are skipped.
                        string caption = StringTable.GetString2(359180) + nodeNumber.ToString();
                        nodeNumber++;

                        if (2 * (valueIndex + 1) <= valueTable.RowStyles.Count)
                        {
                            DefaultLabel nameLabel = valueTable.GetControlFromPosition(0, 2 * valueIndex) as DefaultLabel;
                            if (nameLabel != null)
                            {
                                nameLabel.Text = string.Format(StringTable.GetString2(154302), caption);
                                nameLabel.Tag = item;
                                if (nameLabel.Height + GeometryHelper.ScaleIntToDpi(2) > rowHeight)
                                {
                                    rowHeight = nameLabel.Height + GeometryHelper.ScaleIntToDpi(2);
                                }
                            }
                            NumericUpDown2 valueBox = valueTable.GetControlFromPosition(2, 2 * valueIndex) as NumericUpDown2;
                            if (valueBox != null)
                            {
                                if (valueBox.Height > rowHeight)
                                {
                                    rowHeight = valueBox.Height;
                                }
                                valueBox.Tag = item;
                                // The box's minimum, maximum and text come from the node's
                                // StepCount, Opacity and SpeedFactor, in that order.
                                valueBox.MinimumValue = node.StepCount;
                                valueBox.MaximumValue = node.Opacity;
                                valueBox.Text = node.SpeedFactor.ToString();
                            }
                        }
                        else
                        {
                            if (valueTable.Controls.Count < 1)
                            {
                                valueTable.RowStyles.Clear();
                                valueHost.Controls.Clear();
                            }

                            DefaultLabel nameLabel = new DefaultLabel();
                            nameLabel.Text = string.Format(StringTable.GetString2(154302), caption);
                            nameLabel.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
                            nameLabel.ForeColor = Color.Gray;
                            nameLabel.Name = StringTable.GetString2(358876);
                            nameLabel.TextAlign = ContentAlignment.MiddleLeft;
                            // Only node labels get an explicit Location, set half a padding above
                            // layoutTop.
                            nameLabel.Location = new Point(0, (int)(layoutTop - padding / 2f));
                            nameLabel.Margin = new Padding(0, GeometryHelper.ScaleIntToDpi(2), 0, 0);
                            nameLabel.Tag = item;
                            nameLabel.Cursor = Cursors.Hand;
                            nameLabel.MouseHover += new EventHandler(OnLinkMouseHover);
                            nameLabel.MouseLeave += new EventHandler(OnLinkMouseLeave);
                            nameLabel.Click += new EventHandler(OnItemClick);
                            if (nameLabel.Height + GeometryHelper.ScaleIntToDpi(2) > rowHeight)
                            {
                                rowHeight = nameLabel.Height + GeometryHelper.ScaleIntToDpi(2);
                            }

                            NumericUpDown2 valueBox = new NumericUpDown2();
                            valueBox.BackColor = Color.Silver;
                            valueBox.BoundControl = null;
                            valueBox.LayoutType = NumericUpDown2.LayoutKind.WithSpinner;
                            valueBox.DecimalPlaces = 2;
                            valueBox.ShowUnit = true;
                            valueBox.SetHideSelection(true);
                            valueBox.StepSize = 1f;
                            valueBox.ValueType = NumericTextBox.InputType.Integer;
                            valueBox.Margin = new Padding(1);
                            valueBox.MaximumValue = 2147483647d;
                            valueBox.SetMaxLength(32767);
                            valueBox.MinimumValue = 0d;
                            valueBox.MinimumSize = new Size(0, 18);
                            valueBox.MixedState = false;
                            valueBox.SetMultiline(true);
                            valueBox.Name = StringTable.GetString2(153680);
                            valueBox.UnitSuffix = "";
                            valueBox.TabIndex = 95;
                            valueBox.SetTextAlign(HorizontalAlignment.Left);
                            valueBox.Size = GeometryHelper.ScaleSizeToDpi(new Size(150, (int)(inputSize.Height + padding * 0.8)));
                            if (valueBox.Height > rowHeight)
                            {
                                rowHeight = valueBox.Height;
                            }
                            valueBox.AddValueChangedHandler(new EventHandler(OnOptionValueChanged));
                            valueBox.Tag = item;
                            valueBox.MinimumValue = node.StepCount;
                            valueBox.MaximumValue = node.Opacity;
                            valueBox.Text = node.SpeedFactor.ToString();

                            valueTable.RowStyles.Add(new RowStyle());
                            valueTable.RowStyles.Add(new RowStyle(SizeType.Absolute, rowGap));
                            valueTable.Controls.Add(nameLabel, 0, valueTable.RowStyles.Count - 2);
                            valueTable.Controls.Add(valueBox, 2, valueTable.RowStyles.Count - 2);
                        }
                        valueIndex++;
                        hostHeight += rowHeight + rowGap;
                        layoutTop += rowHeight + rowGap + padding;
                    }

                    // RowCount covers the rows of all three sources, two table rows per shown row.
                    valueTable.RowCount = valueIndex * 2;
                    int valueTop = valueHeader.Top + valueHeader.Height + rowGap;
                    valueSection.Location = new Point(0, top);
                    valueSection.Width = scrollPanel.Width - scrollBarWidth;
                    // The section height is the accumulated row heights plus the header offset,
                    // with no extra margin below.
                    valueSection.Height = hostHeight + valueTop;
                    // In this section the host's 6-pixel offset from the header is DPI-scaled,
                    // unlike the unscaled offset the other sections use.
                    valueHost.Location = new Point(valueHeader.Location.X + GeometryHelper.ScaleIntToDpi(6), valueTop);
                    valueHost.Width = valueSection.Width - GeometryHelper.ScaleIntToDpi(20);
                    valueHost.Height = hostHeight;
                    if (valueHost.Controls.Count < 1)
                    {
                        valueHost.Controls.Add(valueTable);
                    }
                    top = valueSection.Height + valueSection.Location.Y;
                }

                // scrollPanel resumes last, after every section inside it has been sized and
                // placed.
                colorSection.ResumeLayout();
                colorHost.ResumeLayout();
                actionSection.ResumeLayout();
                contentPanel.ResumeLayout();
                labelSection.ResumeLayout();
                labelHost.ResumeLayout();
                valueSection.ResumeLayout();
                valueHost.ResumeLayout();
                scrollPanel.ResumeLayout();

                bool fits;
                // When no section was shown, the panel collapses as on the null-context path, but
                // the click search stays detached and the tab still moves to page 0.
                if (!anyVisible)
                {
                    scrollPanel.AutoScroll = false;
                    scrollPanel.VerticalScroll.Visible = false;
                    ResizeToContent(scrollPanel.Height);
                    scrollPanel.SetBounds(0, 0, scrollPanel.Width, scrollPanel.Height);
                    scrollPanel.Invalidate();
                    fits = true;
                }
                else
                {
                    // When the stacked sections are taller than the panel, the panel is widened by
                    // the same 22 scaled pixels reserved as scrollBarWidth. The vertical bar is
                    // then shown and the horizontal bar hidden.
                    if (top > scrollPanel.Height)
                    {
                        scrollPanel.Width += GeometryHelper.ScaleIntToDpi(22);
                        scrollPanel.VerticalScroll.Visible = true;
                        scrollPanel.HorizontalScroll.Visible = false;
                    }
                    // ResizeToContent receives the full stacked height top, whether or not the
                    // content overflowed.
                    ResizeToContent(top);
                    // Content that overflows still counts as fitting when newShelfButton is visible.
                    // It is reported as not fitting only when it overflows with newShelfButton hidden.
                    fits = !(top > scrollPanel.Height && !newShelfButton.Visible);
                }

                // Switching to page 0 sits in a catch that discards any exception, so a failure
                // here still clears isBusy and returns the computed result.
                try
                {
                    if (tabs.SelectedIndex != 0)
                    {
                        tabs.SelectTabByIndex(0);
                    }
                }
                catch
                {
                }
                isBusy = false;
                return fits;
            }
            catch (SystemException)
            {
                // isBusy is cleared here as well, so a failed rebuild does not leave the flag set.
                isBusy = false;
                return true;
            }
        }
    }
}
