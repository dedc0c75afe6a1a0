/*
 * Turns the form's current inputs into an export request and handles the images it uses. On
 * export, the word list or the picture list is validated into an OverlayConfig or a ShapeSettings.
 * The result is queued on CommandStage as a StageLoader request, and a failed check comes back as
 * a BaseResult whose Mark tells the click handler which tab to open. ApplyWordOptions and
 * ApplySlideOptions do the reverse, putting saved settings back into the controls. The image
 * helpers shrink large picture files and export selected PowerPoint shapes to temp PNGs and
 * packages, recording every temp path in TempFiles and linking each image to its package in
 * TextLookup.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using SyvoMex;
using App.Common;
using App.ColorPalette;
using AnimationModels;
using AsyncStage;
using WordCloudRequests;
using Dialogs3;
using Layout;
using PowerPointClipboard;
using PowerPointTools2;
using PowerPointWordCloud;
using PresentationSettings;
using Resources3;
using ShapeArrangement;
using Telemetry.Usage;
using WordCloudShapes;
using WordCloudRequests;

namespace Animation.Playlist
{
    internal partial class ExportForm : TitleBarForm
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnExportClicked(object sender, EventArgs e)
        {
            // The usage event is recorded before any validation, so every click is counted,
            // including ones that fail.
            UsageTracker.GetInstance().Record(StringTable.GetString2(242180), StringTable.GetString2(424272), StringTable.GetString2(60540), StringTable.GetString2(424282));
            // ViewMode 0 takes the word path and any other value takes the picture/slide path;
            // forExport is true so the export key is used, and preview is false.
            SyvoMex.BaseResult qaResult = this.ViewMode == 0 ? this.QueueWordCloudExport(true, false) : this.QueueSlideExport(true, false);
            // BaseResult is tested directly as a boolean; on failure its message is shown first,
            // then Mark decides where the user is sent.
            if (!qaResult)
            {
                MessageDisplay.Show2(qaResult.Message, null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.None, "", false);
                // Marks set by the builders below are 1001 (empty word or picture list, tab index
                // 1), 1002 (no colours, OptionsTab) and 1003 (image missing, PicturesTab); 1000
                // instead calls NotifyStartup.
                if (qaResult.Mark == 1000)
                {
                    PowerPointHelpers.GetInstance().NotifyStartup();
                    return;
                }
                if (qaResult.Mark == 1001)
                {
                    this.MainTabs.SelectTab(1);
                    return;
                }
                if (qaResult.Mark == 1002)
                {
                    this.MainTabs.SelectTab(this.OptionsTab);
                    return;
                }
                if (qaResult.Mark == 1003)
                {
                    this.MainTabs.SelectTab(this.PicturesTab);
                }
            }
        }

        /// <summary>
        /// Formats and writes one log entry, skipping it when logger is null; any exception,
        /// including a string.Format error from placeholders that don't match parms, is swallowed
        /// so logging can never break the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LogSafely(string message, params object[] parms)
        {
            try
            {
                if (this.logger != null)
                {
                    this.logger.WriteEntry(string.Format(message, parms), "");
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens DropDown under the anchor's bottom-left corner, kept inside the working area of
        /// the screen that holds this form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PositionPopupBelow(Control anchor)
        {
            Point point = anchor.PointToScreen(new Point(0, 0));
            Rectangle workingArea = Screen.GetWorkingArea(this);
            point.Y += anchor.Height;
            // Only the right edge is clamped: the popup is slid left until its right side meets
            // workingArea.Right.
            if (point.X + this.DropDown.Width > workingArea.Right)
            {
                point.X = workingArea.Right - this.DropDown.Width;
            }
            // When there is no room below, the popup is flipped above the anchor: anchor at Y 700,
            // height 20, popup height 200, bottom 800 gives 720, which overflows, so Y becomes 720
            // - 200 - 20 = 500 and the popup ends at the anchor's top.
            if (point.Y + this.DropDown.Height > workingArea.Bottom)
            {
                point.Y = point.Y - this.DropDown.Height - anchor.Height;
            }
            this.DropDown.Location = point;
            this.DropDown.ShowDropDown(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Runs only when the form becomes visible; the add buttons are enabled according to
            // whether PowerPoint currently has shapes selected, and the tabs are repainted.
            if (base.Visible)
            {
                bool preview = PowerPointHelpers.HasSelectedShapes(null);
                this.UpdateAddButtons(preview);
                this.UpdateModeButtons(false);
                this.MainTabs.Invalidate();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // ResetState is called from both OnFormClosed and afterClose, so any change to it must
            // allow it to run more than once for one close.
            base.OnFormClosed(e);
            this.ResetState();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void afterClose()
        {
            base.afterClose();
            this.ResetState();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private BaseResult QueueSlideExport(bool forExport, bool preview)
        {
            ShapeSettings settings;
            // Any validation failure is returned unchanged so its Mark reaches OnExportClicked;
            // nothing is queued in that case.
            BaseResult qaResult = this.BuildSlideOptions(out settings);
            if (!qaResult)
            {
                return qaResult;
            }
            StageLoader.LoadRequest request = new StageLoader.LoadRequest();
            // FooterText keys the export request and HintText the other request; the argument
            // order settings, preview is what the stage handler receives.
            request.SetKey(forExport ? this.FooterText : this.HintText);
            request.SetArguments(new object[]
            {
                settings,
                preview
            });
            // Only enqueues the work; the export itself runs later on CommandStage, so success
            // here means the input was valid, not that an export finished.
            this.CommandStage.EnqueueLoad(request);
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private BaseResult QueueWordCloudExport(bool forExport, bool preview)
        {
            OverlayConfig options;
            // Same flow as QueueSlideExport, but with word-cloud options and keyed by SubtitleText
            // for export or TitleText otherwise.
            BaseResult qaResult = this.BuildWordOptions(out options);
            if (!qaResult)
            {
                return qaResult;
            }
            StageLoader.LoadRequest request = new StageLoader.LoadRequest();
            request.SetKey(forExport ? this.SubtitleText : this.TitleText);
            request.SetArguments(new object[]
            {
                options,
                preview
            });
            this.CommandStage.EnqueueLoad(request);
            return true;
        }

        /// <summary>
        /// Builds the word-cloud options from the form, returning the first failed check with its
        /// Mark; options is always assigned, even on failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private BaseResult BuildWordOptions(out OverlayConfig options)
        {
            options = new OverlayConfig();
            // Image type 0 needs an existing file at CurrentImagePath; type 1 only needs a
            // non-empty value, which goes into Subtitle instead of Title; any other type skips the
            // image check.
            if (this.CurrentImageType == 0)
            {
                options.Enabled = true;
                options.Title = this.CurrentImagePath;
                if (!File.Exists(this.CurrentImagePath))
                {
                    BaseResult qaResult = new BaseResult(false, StringTable.GetString2(424308));
                    qaResult.Mark = 1003;
                    return qaResult;
                }
            }
            else if (this.CurrentImageType == 1)
            {
                options.Enabled = false;
                options.Subtitle = this.CurrentImagePath;
                if (string.IsNullOrEmpty(this.CurrentImagePath))
                {
                    BaseResult qaResult2 = new BaseResult(false, StringTable.GetString2(424308));
                    qaResult2.Mark = 1003;
                    return qaResult2;
                }
            }
            int total = 0;
            // EndEdit commits a cell still being edited so that wordItems holds the latest text
            // and weight before it is read.
            this.WordGrid.EndEdit();
            options.Weights = new Dictionary<string, int>();
            foreach (ExportForm.EntranceAnimationItem wordItem in this.wordItems)
            {
                string word = wordItem.Text;
                int time = wordItem.Time;
                // Empty words are skipped, and repeated words are merged by adding their weights:
                // a=3, b=2, a=1 gives a=4, b=2 and total 6.
                if (!string.IsNullOrEmpty(word))
                {
                    if (options.Weights.ContainsKey(word))
                    {
                        Dictionary<string, int> weights = options.Weights;
                        weights[word] = weights[word] + time;
                    }
                    else
                    {
                        options.Weights.Add(word, time);
                    }
                    total += time;
                }
            }
            // The SortModeCombo index picks a size factor, a repeat count and a minimum buffer; -1
            // (nothing selected) is treated like index 2, and any other index leaves factor 0, so
            // the buffer equals total.
            float factor = 0f;
            int repeat = 1;
            int minSize = total;
            switch (this.SortModeCombo.SelectedIndex)
            {
                case 0:
                    // For index 0 minSize stays at total, so Max(total * 0.5, total) is always
                    // total.
                    factor = 0.5f;
                    repeat = 25;
                    minSize = total;
                    break;
                case 1:
                    factor = 1f;
                    repeat = 20;
                    // Small totals are raised to a floor: with total 12, minSize = 30 + (int)(12 /
                    // 30f * 10) = 30 + 4 = 34, while scaled is 12, so the buffer is 34; at total
                    // 30 or more minSize stays total and scaled (factor 1) wins.
                    if (total < 30)
                    {
                        minSize = 30 + (int)((float)(total / 30f) * 10f);
                    }
                    break;
                case -1:
                case 2:
                    factor = 2f;
                    repeat = 10;
                    if (total < 50)
                    {
                        minSize = 50 + (int)((float)(total / 50f) * 15f);
                    }
                    break;
                case 3:
                    factor = 3f;
                    repeat = 1;
                    if (total < 80)
                    {
                        minSize = 80 + (int)((float)(total / 80f) * 25f);
                    }
                    break;
                case 4:
                    factor = 4f;
                    repeat = 1;
                    if (total < 150)
                    {
                        minSize = 150 + (int)((float)(total / 150f) * 50f);
                    }
                    break;
            }
            // The buffer is the larger of total times factor and minSize; for index 3 with total
            // 20, scaled is 60 and minSize is 80 + 6 = 86, so 86 is used.
            int scaled = (int)((float)total * factor);
            options.BufferSize2(Math.Max(scaled, minSize));
            options.RepeatCount = repeat;
            // 0.9 marks translucent and 1 opaque; Spacing 1 marks sparse. ApplyWordOptions reads
            // these exact values back into the radios.
            options.Opacity = (this.TranslucentRadio.Checked ? 0.9f : 1f);
            options.Spacing = ((this.SparseRadio.Checked ? 1 : 0));
            ValueItem fontItem = this.FontCombo.SelectedItem as ValueItem;
            if (fontItem != null)
            {
                options.FontName = (fontItem.ObjValue as string);
                options.Tag = fontItem.StrText;
            }
            int fontSize;
            // The typed size is taken as points and turned into pixels at 96/72 with integer math,
            // so 12 becomes 16 and 10 becomes 13; the result is never below RepeatCount, and text
            // that doesn't parse leaves FontSize as OverlayConfig set it.
            if (int.TryParse(this.PreviewHost.Text, out fontSize))
            {
                fontSize = fontSize * 96 / 72;
                options.FontSize = Math.Max(options.RepeatCount, fontSize);
            }
            // An empty serialization means there is nothing to draw, which is reported as Mark
            // 1001 so the word tab opens.
            if (string.IsNullOrEmpty(options.SerializeWeights()))
            {
                BaseResult qaResult3 = new BaseResult(false, StringTable.GetString2(424354));
                qaResult3.Mark = 1001;
                return qaResult3;
            }
            if (PowerPointHelpers.HasSelectedShapes(null) && this.imageSize != Size.Empty)
            {
                GeometryHelper.GetShapeRangeBounds(PowerPointHelpers.GetSelectedShapeRange(), 1f, 1f);
            }
            // With AutoApplyCheck off, colours come from the first selected palette swatch; no
            // selection fails with Mark 1002, and the second check also fails a swatch that yields
            // no colours.
            if (!this.AutoApplyCheck.Checked)
            {
                List<ColorPalettePanel.ColorSwatch> selectedSwatches = this.SwatchPanel.GetSelectedSwatches();
                if (selectedSwatches.Count == 0)
                {
                    BaseResult qaResult4 = new BaseResult(false, StringTable.GetString2(424382));
                    qaResult4.Mark = 1002;
                    return qaResult4;
                }
                if (selectedSwatches != null && selectedSwatches.Count > 0)
                {
                    List<Color> swatchColors = selectedSwatches[0].GetColors();
                    if (swatchColors != null)
                    {
                        options.Colors = swatchColors;
                    }
                }
                if (options.Colors.Count == 0)
                {
                    BaseResult qaResult5 = new BaseResult(false, StringTable.GetString2(424382));
                    qaResult5.Mark = 1002;
                    return qaResult5;
                }
            }
            else
            {
                // With AutoApplyCheck on, an empty colour list is sent.
                options.Colors = new List<Color>();
            }
            if (!this.NoOutlineCheck.Checked)
            {
                options.BorderColor = this.BorderColorPicker.Value;
            }
            else
            {
                // Color.Empty marks "no border colour"; ApplyWordOptions reads that same value
                // back to tick NoOutlineCheck.
                options.BorderColor = Color.Empty;
            }
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private BaseResult BuildSlideOptions(out ShapeSettings settings)
        {
            // Same image checks as BuildWordOptions, but written to Visible, Title and Label of a
            // ShapeSettings.
            settings = new ShapeSettings();
            if (this.CurrentImageType == 0)
            {
                settings.Visible = true;
                settings.Title = this.CurrentImagePath;
                if (!File.Exists(this.CurrentImagePath))
                {
                    BaseResult qaResult = new BaseResult(false, StringTable.GetString2(424308));
                    qaResult.Mark = 1003;
                    return qaResult;
                }
            }
            else if (this.CurrentImageType == 1)
            {
                settings.Visible = false;
                settings.Label = this.CurrentImagePath;
                if (string.IsNullOrEmpty(this.CurrentImagePath))
                {
                    BaseResult qaResult2 = new BaseResult(false, StringTable.GetString2(424308));
                    qaResult2.Mark = 1003;
                    return qaResult2;
                }
            }
            // EndEdit commits a pending grid edit before pictureItems is read; an empty list fails
            // with Mark 1001.
            this.PictureGrid.EndEdit();
            if (this.pictureItems.Count <= 0)
            {
                BaseResult qaResult3 = new BaseResult(false, StringTable.GetString2(424406));
                qaResult3.Mark = 1001;
                return qaResult3;
            }
            settings.Tags = new List<string>();
            settings.Names = new List<string>();
            // The items are sorted on a copy, so the grid's own order is left alone; items go out
            // by descending Time.
            List<ExportForm.ExitAnimationItem> sortedItems = new List<ExportForm.ExitAnimationItem>(this.pictureItems);
            sortedItems.Sort(new Comparison<ExportForm.ExitAnimationItem>(ExportForm.ExitAnimationItem.CompareByTimeDescending));
            using (List<ExportForm.ExitAnimationItem>.Enumerator enumerator = sortedItems.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    // Tags, Names and Indexes are parallel lists sharing index i (label, one of
                    // two colour-keeping strings, time); ApplySlideOptions reads them back by the
                    // same index.
                    ExportForm.ExitAnimationItem pictureItem = enumerator.Current;
                    settings.Tags.Add(pictureItem.GetLabel());
                    settings.Names.Add(pictureItem.KeepColor ? StringTable.GetString2(57762) : StringTable.GetString2(57768));
                    settings.Indexes.Add(pictureItem.Time);
                }
            }
            // The zoom is the word path's factor times 100: index 0 gives 50, 1 gives 100, 2 or -1
            // gives 200, 3 gives 300, 4 gives 400; other indexes set no zoom.
            int selectedIndex = this.SortModeCombo.SelectedIndex;
            if (selectedIndex != 0)
            {
                if (selectedIndex != 1)
                {
                    if (selectedIndex != 2 && selectedIndex != -1)
                    {
                        if (selectedIndex != 3)
                        {
                            if (selectedIndex == 4)
                            {
                                settings.SetZoom(400);
                            }
                        }
                        else
                        {
                            settings.SetZoom(300);
                        }
                    }
                    else
                    {
                        settings.SetZoom(200);
                    }
                }
                else
                {
                    settings.SetZoom(100);
                }
            }
            else
            {
                settings.SetZoom(50);
            }
            // Opacity and Thickness use the same 0.9 and 1 codes as the word path, and
            // ApplySlideOptions decodes them the same way.
            settings.Opacity = (this.TranslucentRadio.Checked ? 0.9f : 1f);
            settings.Thickness = ((this.SparseRadio.Checked ? 1 : 0));
            if (PowerPointHelpers.HasSelectedShapes(null) && this.imageSize != Size.Empty)
            {
                GeometryHelper.GetShapeRangeBounds(PowerPointHelpers.GetSelectedShapeRange(), 1f, 1f);
            }
            // Colour rules match BuildWordOptions: the first selected swatch is required unless
            // AutoApplyCheck is on, and failures carry Mark 1002.
            if (!this.AutoApplyCheck.Checked)
            {
                List<ColorPalettePanel.ColorSwatch> selectedSwatches = this.SwatchPanel.GetSelectedSwatches();
                if (selectedSwatches.Count == 0)
                {
                    BaseResult qaResult4 = new BaseResult(false, StringTable.GetString2(424382));
                    qaResult4.Mark = 1002;
                    return qaResult4;
                }
                if (selectedSwatches != null && selectedSwatches.Count > 0)
                {
                    List<Color> swatchColors = selectedSwatches[0].GetColors();
                    if (swatchColors != null)
                    {
                        settings.Colors = swatchColors;
                    }
                }
                if (settings.Colors.Count == 0)
                {
                    BaseResult qaResult5 = new BaseResult(false, StringTable.GetString2(424382));
                    qaResult5.Mark = 1002;
                    return qaResult5;
                }
            }
            else
            {
                settings.Colors = new List<Color>();
            }
            if (!this.NoOutlineCheck.Checked)
            {
                settings.Tint = this.BorderColorPicker.Value;
            }
            else
            {
                // Color.Empty stands for "no outline", and ApplySlideOptions ticks NoOutlineCheck
                // when it sees it.
                settings.Tint = Color.Empty;
            }
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplySlideOptions(ShapeSettings settings)
        {
            // Puts saved slide settings back into the controls; a null settings leaves the form
            // unchanged.
            if (settings != null)
            {
                this.NoOutlineCheck.Checked = (settings.Tint == Color.Empty);
                if (!this.NoOutlineCheck.Checked)
                {
                    this.BorderColorPicker.Value = settings.Tint;
                }
                // Opacity 0.9 is what BuildSlideOptions writes for TranslucentRadio, so exact float
                // equality matches values saved by this form.
                this.TranslucentRadio.Checked = (settings.Opacity == 0.9f);
                this.SparseRadio.Checked = (settings.Thickness == 1);
                // pictureItems is rebuilt only when Tags is present; each tag is mapped to its PNG
                // package path, and tags whose file no longer exists are skipped.
                if (settings.Tags != null)
                {
                    this.pictureItems.Clear();
                    for (int i = 0; i < settings.Tags.Count; i++)
                    {
                        string path = WordCloudHelper.GetPngPath(settings.Tags[i]);
                        if (File.Exists(path))
                        {
                            List<string> picturePaths = new List<string>();
                            picturePaths.Add(path);
                            // Each picture goes through InsertPicturesIntoSlides, and the last
                            // item in pictureItems is then taken as the one just added, so its
                            // KeepColor and Time are restored from Names[i] and Indexes[i].
                            this.InsertPicturesIntoSlides(picturePaths);
                            if (this.pictureItems.Count > 0)
                            {
                                ExportForm.ExitAnimationItem pictureItem = this.pictureItems[this.pictureItems.Count - 1];
                                // The count checks let Names and Indexes be shorter than Tags;
                                // missing entries leave the item's values as they were when it was
                                // added.
                                if (settings.Names.Count > i)
                                {
                                    pictureItem.KeepColor = (settings.Names[i] == StringTable.GetString2(57762));
                                }
                                if (settings.Indexes.Count > i)
                                {
                                    pictureItem.Time = settings.Indexes[i];
                                }
                            }
                        }
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyWordOptions(OverlayConfig config)
        {
            // Puts saved word settings back into the controls; a null config leaves the form
            // unchanged.
            if (config != null)
            {
                // wordItems is cleared and rebuilt in the order the Weights dictionary enumerates;
                // null Weights leaves the list empty.
                this.wordItems.Clear();
                if (config.Weights != null)
                {
                    foreach (KeyValuePair<string, int> keyValuePair in config.Weights)
                    {
                        ExportForm.EntranceAnimationItem wordItem = new ExportForm.EntranceAnimationItem();
                        wordItem.Text = keyValuePair.Key;
                        wordItem.Time = keyValuePair.Value;
                        this.wordItems.Add(wordItem);
                    }
                }
                this.NoOutlineCheck.Checked = (config.BorderColor == Color.Empty);
                if (!this.NoOutlineCheck.Checked)
                {
                    this.BorderColorPicker.Value = config.BorderColor;
                }
                // The font is matched on the ValueItem's string value; when no item matches, the
                // current selection is kept.
                foreach (object comboItem in this.FontCombo.Items)
                {
                    ValueItem fontItem = comboItem as ValueItem;
                    if (fontItem != null && (string)fontItem.ObjValue == config.FontName)
                    {
                        this.FontCombo.SelectedItem = comboItem;
                        break;
                    }
                }
                this.TranslucentRadio.Checked = (config.Opacity == 0.9f);
                this.SparseRadio.Checked = (config.Spacing == 1);
                // Pixels are turned back into points with integer division: 16 shows as 12, and 13
                // shows as 9.
                this.PreviewHost.Text = (config.FontSize * 72 / 96).ToString();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillWordList(Dictionary<string, int> words, bool clear)
        {
            // DataSource is cleared before wordItems changes and assigned again afterwards, so the
            // grid binds to the finished list.
            this.WordGrid.DataSource = null;
            if (clear)
            {
                // With clear false, the new words are appended after the existing ones, and
                // duplicates of existing words are not merged here.
                this.wordItems.Clear();
            }
            if (words.Count > 0)
            {
                foreach (string key in words.Keys)
                {
                    // Words past MaxWords are dropped, counting items kept from an earlier
                    // fill when clear is false.
                    if (this.wordItems.Count >= MaxWords)
                    {
                        break;
                    }
                    ExportForm.EntranceAnimationItem wordItem = new ExportForm.EntranceAnimationItem();
                    wordItem.Text = key;
                    wordItem.Time = words[key];
                    this.wordItems.Add(wordItem);
                }
            }
            this.WordGrid.DataSource = this.wordItems;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string SaveResizedImage(Image image, SizeF maxSize, bool png)
        {
            // Each call builds a new file name from a GUID in the word-cloud temp folder, ending
            // in one of two extensions chosen by png.
            string path = WordCloudHelper.GetTempFolder() + StringTable.GetString2(64546) + Guid.NewGuid().ToString(StringTable.GetString2(64534)) + (png ? StringTable.GetString2(71862) : StringTable.GetString2(71832));
            float scaleX = maxSize.Width / (float)image.Width;
            float scaleY = maxSize.Height / (float)image.Height;
            // The image is scaled by the smaller ratio to keep its aspect ratio: 600x400 into
            // 300x300 gives scales 0.5 and 0.75, so 0.5 and a 300x200 result.
            float scale = Math.Min(scaleX, scaleY);
            // Only shrinking writes a file; at scale 1 or more nothing is saved, but the path is
            // still returned, so callers can't assume the file exists.
            if (scale < 1f)
            {
                Size size = new Size((int)((float)image.Width * scale), (int)((float)image.Height * scale));
                using (Bitmap bitmap = new Bitmap(size.Width, size.Height))
                {
                    Graphics graphics = Graphics.FromImage(bitmap);
                    // JPEG has no alpha, so the canvas is filled white first; PNG output keeps
                    // transparent areas.
                    if (!png)
                    {
                        graphics.Clear(Color.White);
                    }
                    graphics.DrawImage(image, new Rectangle(0, 0, size.Width, size.Height));
                    graphics.Dispose();
                    bitmap.Save(path, png ? ImageFormat.Png : ImageFormat.Jpeg);
                }
            }
            return path;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddImagesFromDialog(bool multiselect, ExportForm.ExitAnimationItem pictureItem = null)
        {
            // Lets the user pick one or more image files and adds each as a picture item, passing
            // pictureItem through to AddImageItem.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = multiselect;
            openFileDialog.Filter = StringTable.GetString2(424442);
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                foreach (string file in openFileDialog.FileNames)
                {
                    string path = file;
                    try
                    {
                        FileInfo fileInfo = new FileInfo(path);
                        Image image = Image.FromFile(path);
                        SizeF sizeF = new SizeF(300f, 300f);
                        // A file over 524288 bytes (512 KiB), or larger than 300x300 pixels, is
                        // replaced by a downscaled PNG copy, whose path is recorded in TempFiles.
                        if (fileInfo.Length > 524288L || image.Size.Width > sizeF.Width || image.Size.Height > sizeF.Height)
                        {
                            path = this.SaveResizedImage(image, sizeF, true);
                            this.TempFiles.Add(path);
                        }
                        image.Dispose();
                        // The image is disposed before AddImageItem gets the path; the second
                        // argument is true for files picked from disk.
                        this.AddImageItem(path, true, false, pictureItem);
                    }
                    catch
                    {
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InsertPicturesIntoSlides(List<string> paths)
        {
            // Nothing happens unless PowerPoint has a selected slide; the first selected slide is
            // used, as PowerPoint collections start at 1.
            if (PowerPointHelpers.HasSelectedSlides(null))
            {
                Slide slide = PowerPointHelpers.GetSelectedSlides()[1];
                SizeF size = new SizeF(200f, 200f);
                foreach (string path in paths)
                {
                    if (File.Exists(path))
                    {
                        try
                        {
                            // Each existing file is loaded onto the slide as a shape and resized
                            // to fit within 200x200 with ComputeFitRectangle before conversion.
                            Shape shape = PowerPointHelper2.LoadPackageIntoSlide(slide, path);
                            RectangleF bounds = ShapeArranger.GetInstance().ComputeFitRectangle(size, new SizeF((float)shape.Width, (float)shape.Height), false);
                            shape.Width = bounds.Width;
                            shape.Height = bounds.Height;
                            if (shape != null)
                            {
                                // The shape is turned into a picture item and then deleted, so it
                                // only ever exists on the slide for a moment; a failure on one
                                // file is swallowed and the next is tried.
                                this.ReplaceShapeWithImage(shape, null);
                                shape.Delete();
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReplaceShapeWithImage(Shape shape, ExportForm.ExitAnimationItem pictureItem = null)
        {
            // Shapes that IsRecolorableShape rejects are ignored, and no item is added.
            bool recolorable = WordCloudShapeBuilder.IsRecolorableShape(shape);
            if (!recolorable)
            {
                return;
            }
            // A GUID PNG path is made in the temp folder, and GetPngPath gives the package path
            // that goes with it.
            string imagePath = WordCloudHelper.GetTempFolder() + StringTable.GetString2(64546) + Guid.NewGuid().ToString(StringTable.GetString2(64534)) + StringTable.GetString2(71862);
            string packagePath = WordCloudHelper.GetPngPath(imagePath);
            // Both paths are made full and lower-case so TextLookup keys match however the same
            // path is later written.
            imagePath = new FileInfo(imagePath).FullName.ToLower();
            packagePath = new FileInfo(packagePath).FullName.ToLower();
            // The image is exported first; when that fails, nothing is recorded or added.
            if (PowerPointHelper2.ExportShape(shape, imagePath, true, 0, 0) == HRESULT.S_OK)
            {
                // A package that fails to save leaves TextLookup without a link for this image,
                // but the image is still tracked and added; a repeated image path replaces its
                // earlier link.
                if (PowerPointHelper2.SaveShapeAsPackage(shape, packagePath) == HRESULT.S_OK)
                {
                    if (this.TextLookup.ContainsKey(imagePath))
                    {
                        this.TextLookup[imagePath] = packagePath;
                    }
                    else
                    {
                        this.TextLookup.Add(imagePath, packagePath);
                    }
                    this.TempFiles.Add(packagePath);
                }
                this.TempFiles.Add(imagePath);
                // HasMixedColors is passed as AddImageItem's second argument, where
                // AddImagesFromDialog passes true.
                this.AddImageItem(imagePath, WordCloudShapeBuilder.HasMixedColors(shape), true, pictureItem);
            }
        }
    }
}
