/*
 * Builds the catalog and option lists behind the batch editor's combo boxes, handles the editor's
 * button and status events, and fills the edit fields from the current selection. LoadCatalogs and
 * LoadOptionLists fill shared list fields and default type ids, which ShowSelectedEntries and
 * ShowCurrentItems later bind to combo boxes. The same string-table entries name both the
 * attribute maps and the categories matched on display, so each category is tied to one catalog
 * level and one option list. Both Show methods call ApplyEdits first, then clear applyEdits while
 * they repopulate the controls, and set it again at the end. Most button handlers record a usage
 * event before they switch the view mode through SetViewMode.
 */
using System;
using System.Windows.Forms;

namespace BatchProcessing
{
    internal partial class BatchProcessForm : WebViewBase.BrowserHostControl
    {
        #region 公共方法

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void HideOverlay()
        {
            // The null check lets this run before the logger control exists; in that case nothing
            // happens.
            if (logger != null)
            {
                logger.Visible = false;
            }
        }

        /// <summary>
        /// Reloads on every call. ShowSelectedEntries and ShowCurrentItems call it only when the
        /// level list they need is null or empty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void EnsureCatalogsLoaded()
        { 
            LoadCatalogs();
        }

        /// <summary>
        /// Fills the four level lists and the child map from the exporter, then picks a default for
        /// each level: the first item's TypeId, plus the TypeId of the first child listed under
        /// that type. A default keeps its earlier value when its level list is null or empty, or
        /// when the child map has no entry for the chosen type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void LoadCatalogs()
        {
            // 获取类型列表
            SlideExport.SlideExporter.QueryTypeCatalog(out TopLevelItems, out SecondLevelItems, out ThirdLevelItems, out FourthLevelItems, out ChildItemsByType);

            if (SecondLevelItems != null && SecondLevelItems.Count > 0)
            {
                fileType = SecondLevelItems[0].TypeId;

                if (ChildItemsByType != null)
                {
                    if (ChildItemsByType.ContainsKey(fileType))
                    {
                        fileTags = ChildItemsByType[fileType][0].TypeId;
                    }
                }
            }

            if (TopLevelItems != null && TopLevelItems.Count > 0)
            {
                pictureType = TopLevelItems[0].TypeId;

                if (ChildItemsByType != null)
                {
                    if (ChildItemsByType.ContainsKey(pictureType))
                    {
                        captionText = ChildItemsByType[pictureType][0].TypeId;
                    }
                }
            }

            // The third-level defaults (footerText and noteText) are the type and summary that
            // ShowCurrentItems gives to new records it creates for untagged items.
            if (ThirdLevelItems != null && ThirdLevelItems.Count > 0)
            {
                footerText = ThirdLevelItems[0].TypeId;

                if (ChildItemsByType != null)
                {
                    if (ChildItemsByType.ContainsKey(footerText))
                    {
                        noteText = ChildItemsByType[footerText][0].TypeId;
                    }
                }
            }

            if (FourthLevelItems != null && FourthLevelItems.Count > 0)
            {
                fourthLevelTypeId = FourthLevelItems[0].TypeId;

                if (ChildItemsByType != null)
                {
                    if (ChildItemsByType.ContainsKey(fourthLevelTypeId))
                    {
                        fourthLevelChildTypeId = ChildItemsByType[fourthLevelTypeId][0].TypeId;
                    }
                }
            }
        }

        /// <summary>
        /// Builds four option lists, one per attribute map. Each key/value pair becomes a ValueItem
        /// with a null third argument, in the order the map enumerates. Every call replaces each
        /// list with a fresh one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void LoadOptionLists()
        {
            var items = SlideExport.SlideExporter.FetchAttributeMap(Resources3.StringTable.GetString2(72424));
            TopLevelOptions = new System.Collections.Generic.List<AnimationModels.ValueItem>();
            foreach (var item in items)
            {
                TopLevelOptions.Add(new AnimationModels.ValueItem(item.Key, item.Value, null));
            }

            items = SlideExport.SlideExporter.FetchAttributeMap(Resources3.StringTable.GetString2(63876));
            SecondLevelOptions = new System.Collections.Generic.List<AnimationModels.ValueItem>();
            foreach (var item in items)
            {
                SecondLevelOptions.Add(new AnimationModels.ValueItem(item.Key, item.Value, null));
            }

            items = SlideExport.SlideExporter.FetchAttributeMap(Resources3.StringTable.GetString2(72384));
            ThirdLevelOptions = new System.Collections.Generic.List<AnimationModels.ValueItem>();
            foreach (var item in items)
            {
                ThirdLevelOptions.Add(new AnimationModels.ValueItem(item.Key, item.Value, null));
            }

            items = SlideExport.SlideExporter.FetchAttributeMap(Resources3.StringTable.GetString2(72488));
            FourthLevelOptions = new System.Collections.Generic.List<AnimationModels.ValueItem>();
            foreach (var item in items)
            {
                FourthLevelOptions.Add(new AnimationModels.ValueItem(item.Key, item.Value, null));
            }
        }

        #endregion

        #region 界面事件

        /// <summary>
        /// The || short-circuits, so ImportSelectedShapes runs only when the list view holds no
        /// photos. The view switches to Photos only if photos were already there or the import
        /// reports success.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnTopLevelSelectionChanged(object sender, EventArgs e)
        {
            if (itemListView.GetPhotos().Count > 0 || ImportSelectedShapes())
            {
                SetViewMode(EditorState.Photos, true);
            }
        }

        /// <summary>
        /// Same pattern as the top-level handler, but it imports files, passing an empty string,
        /// rather than selected shapes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnChildSelectionChanged(object sender, EventArgs e)
        {
            if (itemListView.GetPhotos().Count > 0 || ImportFiles(""))
            {
                SetViewMode(EditorState.Photos, true);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnStateThreeRequested(object sender, EventArgs e)
        {
            SetViewMode(EditorState.Effects, true);
        }

        /// <summary>
        /// Unlike OnChildSelectionChanged, this imports without checking existing photos and
        /// without switching the view mode.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFilterRequested(object sender, EventArgs e)
        {
            ImportFiles("");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnValidationRequested(object sender, EventArgs e)
        {
            ImportSelectedShapes();
        }

        /// <summary>
        /// Same pattern again, with ImportSlides as the fallback source of photos.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnThirdLevelChanged(object sender, EventArgs e)
        {
            if (itemListView.GetPhotos().Count > 0 || ImportSlides())
            {
                SetViewMode(EditorState.Photos, true);
            }
        }

        /// <summary>
        /// The usage record is written before CommitChanges runs, so it is logged even if the
        /// commit then fails.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSaveClicked(object sender, EventArgs e)
        {
            Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(128018), Resources3.StringTable.GetString2(173118), Resources3.StringTable.GetString2(72318), Resources3.StringTable.GetString2(173128));
            CommitChanges();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnDiscardClicked(object sender, EventArgs e)
        {
            Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(128018), Resources3.StringTable.GetString2(173164), Resources3.StringTable.GetString2(72318), Resources3.StringTable.GetString2(173174));
            StartProcessing();
        }

        /// <summary>
        /// The add, edit and cancel handlers pass identical string-table keys to the usage tracker,
        /// so they log the same event. This one clears every item before returning to the library
        /// view.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnAddClicked(object sender, EventArgs e)
        {
            Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(128018), Resources3.StringTable.GetString2(173210), Resources3.StringTable.GetString2(72318), Resources3.StringTable.GetString2(173220));
            RemoveAllItems();
            SetViewMode(EditorState.Library, true);
        }

        /// <summary>
        /// Differs from OnAddClicked only in releasing the shape slides instead of removing all
        /// items before the library view is shown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnEditClicked(object sender, EventArgs e)
        {
            Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(128018), Resources3.StringTable.GetString2(173210), Resources3.StringTable.GetString2(72318), Resources3.StringTable.GetString2(173220));
            ReleaseShapeSlides();
            SetViewMode(EditorState.Library, true);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnStatusChanged(object sender, EventArgs e)
        {
            // When the label shows string-table entry 173252, no mode change happens.
            // OnErrorTextChanged checks errorLabel against the same entry.
            if (secondLabel.Text == Resources3.StringTable.GetString2(173252))
            {
                return;
            }

            // importProgress 0 maps to the photos view and 1 to the effects view; any other value leaves the
            // mode unchanged. The false argument is passed where the button handlers pass true.
            if (importProgress == 0)
            {
                SetViewMode(EditorState.Photos, false);
                return;
            }
            else if (importProgress == 1)
            {
                SetViewMode(EditorState.Effects, false);
                return;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnErrorTextChanged(object sender, EventArgs e)
        {
            if (errorLabel.Text == Resources3.StringTable.GetString2(173252))
            {
                return;
            }

            // Any error-label text other than entry 173252 leads to a library request with a fixed
            // key and an empty second argument.
            RequestLibrary(Resources3.StringTable.GetString2(173260), "");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnBrowseImageClicked(object sender, EventArgs e)
        {
            // Works only when exactly one effect item is current and its Tag holds a SlideEntry;
            // otherwise the click does nothing.
            if (CurrentEntries != null && CurrentEntries.Count == 1)
            {
                var entry = CurrentEntries[0].Tag as SlideEffects2.SlideEntry;

                if (entry != null)
                {
                    var openDialog = new OpenFileDialog();
                    openDialog.Filter = Resources3.StringTable.GetString2(173302);
                    openDialog.Multiselect = false;

                    if (openDialog.ShowDialog() == DialogResult.OK)
                    {
                        System.IO.FileInfo tempFile = new System.IO.FileInfo(openDialog.FileName);

                        // 文件大于1M
                        if (tempFile.Length > 1048576)
                        {
                            return;
                        }

                        if (previewBox.Image != null)
                        {
                            // The placeholder is compared by reference, so the object
                            // GetPlaceholderImage returns is never disposed. Disposing a loaded
                            // image also frees the file that Image.FromFile kept open.
                            if (previewBox.Image != App.Images.ImageResources2.GetPlaceholderImage())
                            {
                                // 释放
                                previewBox.Image.Dispose();
                                previewBox.Image = (System.Drawing.Image)App.Images.ImageResources2.GetPlaceholderImage();
                            }
                        }

                        previewBox.SizeMode = PictureBoxSizeMode.CenterImage;

                        // The exporter attaches the chosen file to the entry, which is passed by
                        // ref. The preview is then read from the entry's stored path, the
                        // concatenation of GetNotes() and GetSoundPath(), not from the dialog's
                        // file name.
                        SlideExport.SlideExporter.AttachFileToRecord(openDialog.FileName, ref entry);

                        System.Drawing.Image img = System.Drawing.Image.FromFile(entry.GetNotes() + entry.GetSoundPath());
                        previewBox.Image = img;
                        previewBox.SizeMode = PictureBoxSizeMode.Zoom;
                    }
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnCancelClicked(object sender, EventArgs e)
        {
            Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(128018), Resources3.StringTable.GetString2(173210), Resources3.StringTable.GetString2(72318), Resources3.StringTable.GetString2(173220));
            // Only sets the flag; nothing in this handler stops work directly.
            cancelRequested = true;
        }

        #endregion

        #region 辅助方法

        /// <summary>
        /// Shows a list of slide entries in the footer edit fields. A field keeps a value only when
        /// every entry agrees on it. For example, titles "A", "A", "B" give an empty title box.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ShowSelectedEntries(System.Collections.Generic.List<SlideEffects2.SlideEntry> entries)
        {
            if (SecondLevelItems == null || SecondLevelItems.Count == 0)
            {
                EnsureCatalogsLoaded();
            }

            // ApplyEdits runs while applyEdits still has its previous value and before any field
            // below is overwritten.
            ApplyEdits();

            // applyEdits stays false from here to the end of the method, covering every
            // DataSource, SelectedValue and Text assignment below.
            applyEdits = false;

            footerLayout.Enabled = entries != null && entries.Count > 0;
            SelectedItems = new System.Collections.Generic.List<SlideEffects2.SlideEntry>();
            string category = "";
            string title = "";
            string type = "";
            string summary = "";
            string tags = "";
            string outputFolder = "";

            // The first entry seeds each value. The loop includes that entry again, which keeps
            // the seed, and any later mismatch turns the value into "". Once a value is blank it
            // stays blank.
            if (entries != null && entries.Count > 0)
            {
                category = entries[0].GetCategory();
                title = entries[0].Title;
                type = entries[0].Type;
                summary = entries[0].GetSummary();
                tags = entries[0].Tags;
                outputFolder = entries[0].GetOutputFolder();

                foreach (var entry in entries)
                {
                    category = category == entry.GetCategory() ? category : "";
                    title = title == entry.Title ? title : "";
                    type = type == entry.Type ? type : "";
                    summary = summary == entry.GetSummary() ? summary : "";
                    tags = tags == entry.Tags ? tags : "";
                    outputFolder = outputFolder == entry.GetOutputFolder() ? outputFolder : "";
                    SelectedItems.Add(entry);
                }
            }

            topLevelCombo.Enabled = true;
            categoryComboBox.Enabled = true;
            primaryCombo.Enabled = true;

            // Clearing all three data sources first means categoryComboBox stays unbound unless a
            // known type is found further down.
            topLevelCombo.DataSource = null;
            categoryComboBox.DataSource = null;
            primaryCombo.DataSource = null;

            // Only three categories bind lists here. Any other value, including the blank from
            // mixed or missing entries, disables the three combos. The third-level category is
            // handled by ShowCurrentItems instead.
            if (category == Resources3.StringTable.GetString2(72424))
            {
                topLevelCombo.DataSource = TopLevelItems;
                topLevelCombo.ClearSelectionIfAllowed();

                primaryCombo.DataSource = TopLevelOptions;
                primaryCombo.ClearSelectionIfAllowed();
            }
            else if (category == Resources3.StringTable.GetString2(63876))
            {
                topLevelCombo.DataSource = SecondLevelItems;
                topLevelCombo.ClearSelectionIfAllowed();

                primaryCombo.DataSource = SecondLevelOptions;
                primaryCombo.ClearSelectionIfAllowed();
            }
            else if (category == Resources3.StringTable.GetString2(72488))
            {
                topLevelCombo.DataSource = FourthLevelItems;
                topLevelCombo.ClearSelectionIfAllowed();

                primaryCombo.DataSource = FourthLevelOptions;
                primaryCombo.ClearSelectionIfAllowed();
            }
            else
            {
                topLevelCombo.Enabled = false;
                categoryComboBox.Enabled = false;
                primaryCombo.Enabled = false;
            }

            thumbnailSelector.Text = title;

            // The child list for the shared type becomes the category combo's source. An empty
            // shared summary, from mixed values or none, leaves nothing selected.
            if (topLevelCombo.Enabled && !string.IsNullOrEmpty(type))
            {
                topLevelCombo.SelectedValue = type;

                if (ChildItemsByType.ContainsKey(type))
                {
                    categoryComboBox.DataSource = ChildItemsByType[type];

                    if (string.IsNullOrEmpty(summary))
                    {
                        categoryComboBox.ClearSelectionIfAllowed();
                    }
                    else
                    {
                        categoryComboBox.SelectedValue = summary;
                    }
                }
            }

            if (primaryCombo.Enabled && !string.IsNullOrEmpty(outputFolder))
            {
                primaryCombo.SelectedValue = outputFolder;
            }

            pageSelector.Text = tags;

            applyEdits = true;
        }

        /// <summary>
        /// Shows effect list items in the alternate edit fields, creating a SlideEntry for any item
        /// whose Tag is still null. Each new entry gets the third-level defaults from LoadCatalogs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ShowCurrentItems(System.Collections.Generic.List<EffectPanels.EffectListPanel.EffectItem> items)
        {
            if (ThirdLevelItems == null || ThirdLevelItems.Count == 0)
            {
                EnsureCatalogsLoaded();
            }

            // As in ShowSelectedEntries, pending edits are applied before applyEdits is cleared
            // and the fields are refilled.
            ApplyEdits();

            applyEdits = false;

            editFieldsLayout.Enabled = items != null && items.Count > 0;
            CurrentEntries = new System.Collections.Generic.List<EffectPanels.EffectListPanel.EffectItem>();
            string category = "";
            string title = "";
            string type = "";
            string summary = "";
            string tags = "";
            string outputFolder = "";
            string errMsg = "";

            if (items != null && items.Count > 0)
            {
                // The first item is tagged before it is cast, because the cast below needs a
                // SlideEntry. The loop's null check then skips it.
                if (items[0].Tag == null)
                {
                    var record = SlideExport.SlideExporter.CreateAnimationRecord(items[0], items[0].Effect, out errMsg);
                    record.Type = footerText;
                    record.SetSummary(noteText);
                    items[0].Tag = record;
                    // The item's active state follows whether the new record reports itself
                    // complete.
                    itemNotifier.SetItemActive(items[0], record.IsComplete());
                }

                var firstEntry = (SlideEffects2.SlideEntry)items[0].Tag;

                // The category is fixed rather than compared across items. So the alternate combos
                // are enabled whenever at least one item is shown, and disabled for a null or
                // empty list.
                category = Resources3.StringTable.GetString2(72384);
                title = firstEntry.Title;
                type = firstEntry.Type;
                summary = firstEntry.GetSummary();
                outputFolder = firstEntry.GetOutputFolder();
                tags = firstEntry.Tags;

                foreach (var item in items)
                {
                    var entry = item.Tag as SlideEffects2.SlideEntry;

                    if (entry == null)
                    {
                        // Uses the item's own effect for its record.
                        entry = SlideExport.SlideExporter.CreateAnimationRecord(item, item.Effect, out errMsg);
                        entry.Type = footerText;
                        entry.SetSummary(noteText);
                        item.Tag = entry;
                        itemNotifier.SetItemActive(item, entry.IsComplete());
                    }

                    // Same blank-on-mismatch rule as ShowSelectedEntries, applied to five fields;
                    // category is not part of it.
                    title = title == entry.Title ? title : "";
                    type = type == entry.Type ? type : "";
                    summary = summary == entry.GetSummary() ? summary : "";
                    outputFolder = outputFolder == entry.GetOutputFolder() ? outputFolder : "";
                    tags = tags == entry.Tags ? tags : "";
                    CurrentEntries.Add(item);
                }
            }

            altTypeComboBox.Enabled = true;
            altCategoryComboBox.Enabled = true;
            altThemeComboBox.Enabled = true;

            altTypeComboBox.DataSource = null;
            altCategoryComboBox.DataSource = null;
            altThemeComboBox.DataSource = null;

            if (category == Resources3.StringTable.GetString2(72384))
            {
                altTypeComboBox.DataSource = ThirdLevelItems;
                altTypeComboBox.ClearSelectionIfAllowed();

                altThemeComboBox.DataSource = ThirdLevelOptions;
                altThemeComboBox.ClearSelectionIfAllowed();
            }
            else
            {
                altTypeComboBox.Enabled = false;
                altCategoryComboBox.Enabled = false;
                altThemeComboBox.Enabled = false;
            }

            altTitleTextBox.Text = title;

            // The type and category are restored only when every item shares a non-empty type. The
            // category list comes from the child map under that type.
            if (altTypeComboBox.Enabled && !string.IsNullOrEmpty(type))
            {
                altTypeComboBox.SelectedValue = type;

                if (ChildItemsByType.ContainsKey(type))
                {
                    altCategoryComboBox.DataSource = ChildItemsByType[type];

                    if (string.IsNullOrEmpty(summary))
                    {
                        altCategoryComboBox.ClearSelectionIfAllowed();
                    }
                    else
                    {
                        altCategoryComboBox.SelectedValue = summary;
                    }
                }
            }

            if (altThemeComboBox.Enabled && !string.IsNullOrEmpty(outputFolder))
            {
                altThemeComboBox.SelectedValue = outputFolder;
            }

            altTagsTextBox.Text = tags;

            // 图片设置
            var previousImage = previewBox.Image;
            // With exactly one item, its image file is shown if it exists and the placeholder
            // otherwise. With none or several, the box shows the placeholder, is disabled, and
            // gets a light grey background, RGB 246, 246, 246.
            if (CurrentEntries.Count == 1)
            {
                var entry = CurrentEntries[0].Tag as SlideEffects2.SlideEntry;

                if (System.IO.File.Exists(entry.GetNotes() + entry.GetSoundPath()))
                {
                    System.Drawing.Image img = System.Drawing.Image.FromFile(entry.GetNotes() + entry.GetSoundPath());
                    previewBox.Image = img;
                    previewBox.SizeMode = PictureBoxSizeMode.Zoom;
                }
                else
                {
                    previewBox.Image = (System.Drawing.Image)App.Images.ImageResources2.GetPlaceholderImage();
                    previewBox.SizeMode = PictureBoxSizeMode.CenterImage;
                }

                previewBox.Enabled = true;
                previewBox.BackColor = System.Drawing.Color.Transparent;
            }
            else
            {
                previewBox.Image = (System.Drawing.Image)App.Images.ImageResources2.GetPlaceholderImage();
                previewBox.SizeMode = PictureBoxSizeMode.CenterImage;
                previewBox.Enabled = false;
                previewBox.BackColor = System.Drawing.Color.FromArgb(246, 246, 246);
            }

            // The old image is disposed only when it was replaced and is not the placeholder
            // object, so the shared placeholder and the image now shown both stay usable.
            if (previousImage != null && previousImage != previewBox.Image && previousImage != App.Images.ImageResources2.GetPlaceholderImage())
            {
                previousImage.Dispose();
            }

            // Set again only after the preview is updated, so everything this method changed
            // happened with applyEdits false.
            applyEdits = true;
        }

        #endregion
    }
}
