/*
 * A PowerPoint side pane that previews and applies animated effects for word clouds, in a text
 * kind and an icon kind, that are tagged on slide shapes. When the drop-down opens,
 * OnBeforeDropDown reads the selection and sets the current tag and cloud type, and on the first
 * visit to a tag it caches that tag's settings, shape index, position and offset in dictionaries
 * keyed by the tag. Two embedded browser controls offer effects, and OnEffectSelected records the
 * chosen effect and shows a preview, fetching one if none is cached. The apply buttons go through
 * ApplyAnimation, which loads a missing preview first and then inserts the new shapes or picture
 * and removes the old ones. Closing the pane deletes the temporary files listed in the icon
 * settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SyvoMex;
using SyvoMex.PocketControls.PaButton;
using TaldeMex.PocketFloats.FloatControls;
using TaldeMex.PocketUIDlgs.PocketWordCloud;
using Microsoft.Office.Interop.PowerPoint;

namespace WordCloudUi
{
    internal class WordCloudPane : Shared.Ui.BaseControl
    {

        /// <summary>
        /// The dictionaries and strings are created before InitializeComponent, and
        /// InitializeBrowsers runs after it because it needs the browser controls to exist. The
        /// final forced RefreshButtonState sets the button text and images even when the current
        /// level equals the default value of lastLevel.
        /// </summary>
        public WordCloudPane()
        {
            this.textCloudFrames = new Dictionary<string, Dictionary<string, WordCloudRequests.FrameSequence>>();
            this.iconCloudLayouts = new Dictionary<string, Dictionary<string, PresentationCollections.ShapeItemList>>();
            this.textCloudConfigs = new Dictionary<string, WordCloudRequests.OverlayConfig>();
            this.iconCloudSettings = new Dictionary<string, PresentationSettings.ShapeSettings>();
            this.shapeIndexes = new Dictionary<string, int>();
            this.positions = new Dictionary<string, Point>();
            this.offsets = new Dictionary<string, int>();
            this.currentTag = "";
            this.currentPage = -1;
            this.currentEffect = "";
            this.textPreviewLocation = "";
            this.iconPreviewLocation = "";
            this.InitializeComponent();
            this.InitializeBrowsers();

            this.AttachEventHandlers();
            RefreshButtonState(true);
        }

        /// <summary>
        /// button3 opens the effect editor and button2 reloads the preview; these are the two small
        /// image buttons over the preview picture.
        /// </summary>
        private void AttachEventHandlers()
        {
            this.SettingButton.Click += SettingButton_Click;
            this.SettingAllButton.Click += SettingAllButton_Click;
            this.button3.Click += EditEffectButton_Click;
            this.button2.Click += RefreshButton_Click;
        }

        /// <summary>
        /// Runs the base close logic first, then removes the temporary files gathered for icon
        /// clouds.
        /// </summary>
        public override void BeforeClose()
        {
            base.BeforeClose();
            this.DeleteTempFiles();
        }

        /// <summary>
        /// Only icon settings are scanned, and each entry in Tags is treated as a file path. For
        /// each path, both the file and the PNG path derived from it are deleted if present. A
        /// delete that throws is ignored, so one locked file doesn't stop the rest.
        /// </summary>
        private void DeleteTempFiles()
        {
            var settingsList = iconCloudSettings.Values;
            foreach (PresentationSettings.ShapeSettings settings in settingsList)
            {
                if (settings != null && settings.Tags != null)
                {
                    foreach (String file in settings.Tags)
                    {
                        if (System.IO.File.Exists(file))
                        {
                            try
                            {
                                System.IO.File.Delete(file);
                            }
                            catch { }
                        }
                        String pngPath = PowerPointWordCloud.WordCloudHelper.GetPngPath(file);
                        if (System.IO.File.Exists(pngPath))
                        {
                            try
                            {
                                System.IO.File.Delete(pngPath);
                            }
                            catch { }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the current level from the shared helper and rebuilds the buttons only when it
        /// differs from lastLevel or force is true, so repeated calls with an unchanged level leave
        /// the UI alone. The level is returned in every case, which lets ApplyAnimation refresh the
        /// buttons and branch on the level with a single call.
        /// </summary>
        private PowerPointTools2.PowerPointHelpers.RefreshLevel RefreshButtonState(bool force = false)
        {
            PowerPointTools2.PowerPointHelpers.RefreshLevel t = PowerPointTools2.PowerPointHelpers.GetInstance().GetState();
            if ((t != this.lastLevel) || force)
            {
                // Level None hides the apply-all button and shows a save label.
                // ApplyAnimation then exits before doing any work.
                if (t == PowerPointTools2.PowerPointHelpers.RefreshLevel.None)
                {
                    this.SettingButton.Image = App.Images.ImageResources2.GetImage32();
                    this.SettingButton.Text = "保存动画";
                    this.SetHint(this.SettingButton, "点击保存动画信息");
                    this.SettingAllButton.Visible = false;
                }
                else if (t == PowerPointTools2.PowerPointHelpers.RefreshLevel.Basic)
                {
                    this.SettingButton.Image = App.Images.ImageResources2.GetImage332();
                    this.SettingButton.Text = "设置动画";
                    this.SetHint(this.SettingButton, "点击设置动画信息");
                    this.SettingAllButton.Visible = true;
                    this.SettingAllButton.Image = App.Images.ImageResources2.GetImage332();
                    this.SettingAllButton.Text = "全部设置";
                    this.SetHint(this.SettingAllButton, "点击全部设置动画信息");
                }
                else if (t == PowerPointTools2.PowerPointHelpers.RefreshLevel.Standard || t == PowerPointTools2.PowerPointHelpers.RefreshLevel.Enhanced || t == PowerPointTools2.PowerPointHelpers.RefreshLevel.Full)
                {
                    this.SettingButton.Image = null;
                    this.SettingButton.Text = "设置动画";
                    this.SetHint(this.SettingButton, "当前选中的动画未设置过");
                    this.SettingAllButton.Visible = true;
                    this.SettingAllButton.Image = null;
                    this.SettingAllButton.Text = "全部设置";
                    this.SetHint(this.SettingAllButton, "当前选中的动画均未设置过");
                }
                this.lastLevel = t;
            }
            return t;
        }

        private void SettingAllButton_Click(Object sender, EventArgs e)
        {
            Telemetry.Usage.UsageTracker.GetInstance().Record("文字云动画", "全部设置", Resources3.StringTable.GetString2(72738), "点击\"设置动画\"");
            ApplyAnimation(true);
        }

        private void SettingButton_Click(Object sender, EventArgs e)
        {
            Telemetry.Usage.UsageTracker.GetInstance().Record("文字云动画", "设置动画", Resources3.StringTable.GetString2(72738), "点击\"设置动画\"");
            ApplyAnimation(false);
        }

        /// <summary>
        /// Always makes a fresh request, even when a preview for this tag and effect is cached; the
        /// load methods replace the cached entry on success. With an unknown type nothing happens.
        /// </summary>
        private void RefreshButton_Click(Object sender, EventArgs e)
        {
            Telemetry.Usage.UsageTracker.GetInstance().Record("文字云动画", "刷新动画", Resources3.StringTable.GetString2(72738), "点击\"刷新动画\"");
            switch (this.currentType)
            {
                case WordCloudType.TextPicture:
                case WordCloudType.TextShape:
                    this.LoadTextCloudPreview(this.currentTag, this.currentEffect);
                    return;
                case WordCloudType.IconPicture:
                case WordCloudType.IconShape:
                    this.LoadIconCloudPreview(this.currentTag, this.currentEffect);
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// The config or settings is null when no tag is current or the tag was never cached, and
        /// that null is passed on to the editor unchanged.
        /// </summary>
        private void EditEffectButton_Click(Object sender, EventArgs e)
        {
            Telemetry.Usage.UsageTracker.GetInstance().Record("文字云动画", "编辑特效", Resources3.StringTable.GetString2(72738), "点击\"编辑特效\"");
            WordCloudRequests.OverlayConfig config = !String.IsNullOrEmpty(currentTag) && this.textCloudConfigs.ContainsKey(this.currentTag) ? this.textCloudConfigs[this.currentTag] : null;
            PresentationSettings.ShapeSettings settings = !String.IsNullOrEmpty(currentTag) && this.iconCloudSettings.ContainsKey(this.currentTag) ? this.iconCloudSettings[this.currentTag] : null;
            switch (this.currentType)
            {
                case WordCloudType.TextPicture:
                case WordCloudType.TextShape:
                    Animation.Playlist.ExportForm.ApplyPictureToSelection(config);
                    return;
                case WordCloudType.IconPicture:
                case WordCloudType.IconShape:
                    Animation.Playlist.ExportForm.ProcessSelectedShapes(settings);
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// asPicture picks between inserting a single picture and inserting separate shapes.
        /// Calling RefreshButtonState without force updates the buttons only if the level changed
        /// since the last check.
        /// </summary>
        private void ApplyAnimation(bool asPicture)
        {
            PowerPointTools2.PowerPointHelpers.RefreshLevel t = RefreshButtonState(false);
            if (t == PowerPointTools2.PowerPointHelpers.RefreshLevel.None)
            {
                // At this level no animation is applied; the click only sends a usage report and
                // records an event.
                PowerPointTools2.PowerPointHelpers.GetInstance().SendUsageReport();
                Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(57762), Resources3.StringTable.GetString2(57762), Resources3.StringTable.GetString2(57762), "用户点击或进入");
                return;
            }
            // Nothing happens until both a tag and an effect have been chosen. result starts as
            // success, so a tag found in neither cache quietly does nothing and shows no message.
            if (!String.IsNullOrEmpty(currentTag) && !String.IsNullOrEmpty(currentEffect))
            {
                BaseResult result = (BaseResult)true;
                if (this.textCloudConfigs.ContainsKey(currentTag))
                {
                    // When the frames for this tag and effect are not cached yet, they are fetched
                    // first, and the apply step runs only if that fetch worked. For example,
                    // choosing an effect and clicking apply before its preview finished loading
                    // takes this path.
                    if (!this.textCloudFrames.ContainsKey(this.currentTag) || !this.textCloudFrames[this.currentTag].ContainsKey(this.currentEffect))
                    {
                        result = LoadTextCloudPreview(this.currentTag, this.currentEffect);
                    }
                    if ((Boolean)result)
                    {
                        result = ApplyTextCloud(asPicture);
                    }
                }
                else if (iconCloudSettings.ContainsKey(currentTag))
                {
                    if (!this.iconCloudLayouts.ContainsKey(this.currentTag) || !this.iconCloudLayouts[this.currentTag].ContainsKey(this.currentEffect))
                    {
                        result = LoadIconCloudPreview(this.currentTag, this.currentEffect);
                    }
                    if ((Boolean)result)
                    {
                        result = ApplyIconCloud(asPicture);
                    }
                }
                // One warning covers a failed load, a refused quota check or a failed insert, and
                // shows whatever message the failing step set.
                if (!(Boolean)result)
                {
                    Dialogs3.MessageDisplay.Show2(result.Message, this.ParentForm, "文字云动画", Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Warning, "", false);
                }
            }
        }

        /// <summary>
        /// Fails unless frames for the current tag and effect are cached, so ApplyAnimation loads
        /// them first. The per-tag offset and position cached by OnBeforeDropDown are copied onto
        /// the frames before inserting. Those keys are always present here, because
        /// OnBeforeDropDown adds positions and offsets in the same step that adds the config.
        /// </summary>
        private BaseResult ApplyTextCloud(Boolean asPicture)
        {
            BaseResult result = (BaseResult)false;
            if (this.textCloudFrames.ContainsKey(currentTag) && this.textCloudFrames[currentTag].ContainsKey(currentEffect))
            {
                WordCloudRequests.OverlayConfig config = this.textCloudConfigs[this.currentTag];
                // The cached config object is updated in place, so it carries the current effect
                // name into the insert call.
                config.Enabled = false;
                config.Subtitle = this.currentEffect;
                WordCloudRequests.FrameSequence frames = this.textCloudFrames[currentTag][currentEffect];
                // The stored values are mapped as read: offset to OffsetX, position.X to OffsetY
                // and position.Y to Duration. For example, offset 12 and position (30, 500) give
                // OffsetX 12, OffsetY 30 and Duration 500.
                frames.OffsetX = this.offsets[currentTag];
                frames.OffsetY = this.positions[currentTag].X;
                frames.Duration = this.positions[currentTag].Y;
                result = PowerPointWordCloud.WordCloudHelper.CheckUsageQuota(asPicture ? WordCloudType.TextPicture : WordCloudType.TextShape, false);
                if ((Boolean)result)
                {
                    // The shapes carrying this tag are collected before the insert, so the list
                    // holds only the old cloud and never the shapes that are about to be added.
                    List<Microsoft.Office.Interop.PowerPoint.Shape> oldShapes = PowerPointWordCloud.WordCloudHelper.FindShapesByTag(currentTag);
                    if (asPicture)
                    {
                        result = PowerPointWordCloud.WordCloudHelper.InsertWordCloudPicture(frames, config, currentTag);
                    }
                    else
                    {
                        int shapeIndex = -1;
                        // Without a stored index the value stays -1; OnBeforeDropDown stores an
                        // index only when the shape data gives one of zero or more.
                        if (shapeIndexes.ContainsKey(currentTag)) { shapeIndex = shapeIndexes[currentTag]; }
                        result = PowerPointWordCloud.WordCloudHelper.InsertWordCloudShapes(frames, config, shapeIndex, currentTag);
                    }
                    // The old shapes are deleted only when the insert succeeded.
                    if ((Boolean)result)
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape oldShape in oldShapes)
                    {
                        oldShape.Delete();
                    }
                }
                if ((Boolean)result)
                {
                    result = PowerPointWordCloud.WordCloudHelper.CheckUsageQuota(asPicture ? WordCloudType.TextPicture : WordCloudType.TextShape, true);
                }
            }
            return result;
        }

        /// <summary>
        /// Mirrors ApplyTextCloud for icon clouds, building from the cached layout and settings.
        /// The same cached offset and position go to Columns, Rows and Capacity, so offset 4 and
        /// position (3, 12) give 4 columns, 3 rows and capacity 12.
        /// </summary>
        private BaseResult ApplyIconCloud(Boolean asPicture)
        {
            BaseResult result = (BaseResult)false;
            if (this.iconCloudLayouts.ContainsKey(currentTag) && this.iconCloudLayouts[currentTag].ContainsKey(currentEffect))
            {
                PresentationSettings.ShapeSettings settings = this.iconCloudSettings[this.currentTag];
                settings.Visible = false;
                settings.Label = this.currentEffect;
                PresentationCollections.ShapeItemList layout = this.iconCloudLayouts[currentTag][currentEffect];
                layout.Columns = this.offsets[currentTag];
                layout.Rows = this.positions[currentTag].X;
                layout.Capacity = this.positions[currentTag].Y;
                // Items with no Tag are pointed at the PNG derived from their Text when that file
                // exists, and their Shape is cleared. Items whose Tag is already set, or whose PNG
                // is missing, are left as they are.
                foreach (PresentationShapes.ShapeItem item in layout)
                {
                    if (String.IsNullOrEmpty(item.Tag))
                    {
                        String pngPath = PowerPointWordCloud.WordCloudHelper.GetPngPath(item.Text);
                        if (System.IO.File.Exists(pngPath))
                        {
                            item.Tag = pngPath;
                            item.Shape = null;
                        }
                    }
                }
                result = PowerPointWordCloud.WordCloudHelper.CheckUsageQuota(asPicture ? WordCloudType.IconPicture : WordCloudType.IconShape, false);
                
                if ((Boolean)result)
                {
                    // As in ApplyTextCloud, the old tagged shapes are collected before the insert
                    // and deleted only if the insert succeeded.
                    List<Microsoft.Office.Interop.PowerPoint.Shape> oldShapes = PowerPointWordCloud.WordCloudHelper.FindShapesByTag(currentTag);
                    if (asPicture)
                    {
                        result = WordCloudShapes.WordCloudShapeBuilder.InsertWordCloudPicture(layout, settings, currentTag);
                    }
                    else
                    {
                        int shapeIndex = -1;
                        if (shapeIndexes.ContainsKey(currentTag)) { shapeIndex = shapeIndexes[currentTag]; }
                        result = WordCloudShapes.WordCloudShapeBuilder.InsertWordCloudShapes(layout, settings, shapeIndex, currentTag);
                    }
                    if ((Boolean)result)
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape oldShape in oldShapes)
                    {
                        oldShape.Delete();
                    }
                }
                
                // The second quota call, with true, runs only when every earlier step succeeded.
                if ((Boolean)result)
                {
                    result = PowerPointWordCloud.WordCloudHelper.CheckUsageQuota(asPicture ? WordCloudType.IconPicture : WordCloudType.IconShape, true);
                }
            }
            return result;
        }

        /// <summary>
        /// Requests frames for one tag and effect and, on success, caches them under [tag][effect]
        /// and shows the first frame. It fails without a request when the tag or effect is empty or
        /// the tag has no cached config. On a failed request the cache and the preview image stay
        /// unchanged.
        /// </summary>
        private BaseResult LoadTextCloudPreview(String tag, String effect)
        {
            BaseResult result = (BaseResult)false;
            if (!String.IsNullOrEmpty(tag) && !String.IsNullOrEmpty(effect) && this.textCloudConfigs.ContainsKey(tag))
            {
                // DoEvents lets the pane paint the loading overlay before the request, which runs
                // on the UI thread and blocks it.
                ShowLoading();
                System.Windows.Forms.Application.DoEvents();
                WordCloudRequests.OverlayConfig config = this.textCloudConfigs[tag];
                config.Enabled = false;
                config.Subtitle = effect;
                WordCloudRequests.FrameSequence frames = null;
                result = PowerPointWordCloud.WordCloudHelper.SendWordCloudRequest(config, out frames);
                if ((Boolean)result)
                {
                    // The inner dictionary is normally created by OnBeforeDropDown; it is created
                    // here too so the add can't fail. A second load of the same effect overwrites
                    // the entry.
                    if (!this.textCloudFrames.ContainsKey(tag))
                    {
                        this.textCloudFrames.Add(tag, new Dictionary<string, WordCloudRequests.FrameSequence>());
                    }
                    if (this.textCloudFrames[tag].ContainsKey(effect))
                    {
                        this.textCloudFrames[tag][effect] = frames;
                    }
                    else
                    {
                        this.textCloudFrames[tag].Add(effect, frames);
                    }
                    this.picturePreview.Image = frames.FirstImage();
                }
                HideLoading();
            }
            return result;
        }

        /// <summary>
        /// The icon counterpart of LoadTextCloudPreview: it fetches a layout for the cached
        /// settings, caches it under [tag][effect] and shows its thumbnail. The same empty-argument
        /// and missing-tag checks apply.
        /// </summary>
        private BaseResult LoadIconCloudPreview(String tag, String effect)
        {
            BaseResult result = (BaseResult)false;
            if (!String.IsNullOrEmpty(tag) && !String.IsNullOrEmpty(effect) && this.iconCloudSettings.ContainsKey(tag))
            {
                ShowLoading();
                System.Windows.Forms.Application.DoEvents();
                PresentationSettings.ShapeSettings settings = this.iconCloudSettings[tag];
                settings.Visible = false;
                settings.Label = effect;
                PresentationCollections.ShapeItemList layout = null;
                result = WordCloudShapes.WordCloudShapeBuilder.FetchCloudLayout(settings, out layout);
                if ((Boolean)result)
                {
                    if (!this.iconCloudLayouts.ContainsKey(tag))
                    {
                        this.iconCloudLayouts.Add(tag, new Dictionary<string, PresentationCollections.ShapeItemList>());
                    }
                    if (this.iconCloudLayouts[tag].ContainsKey(effect))
                    {
                        this.iconCloudLayouts[tag][effect] = layout;
                    }
                    else
                    {
                        this.iconCloudLayouts[tag].Add(effect, layout);
                    }
                    this.picturePreview.Image = layout.GetThumbnail();
                }
                HideLoading();
            }
            return result;
        }

                /// <summary>
                /// Builds a five-row layout: the preview panel at 178 pixels, a 6-pixel gap, the
                /// two browser controls filling the remaining height, a 10-pixel gap and a 29-pixel
                /// button row. The button row centres its two 116-pixel buttons with a 6-pixel gap
                /// between them, using two 50% side columns. The two browsers overlap in one panel,
                /// and only one is shown at a time.
                /// </summary>
                private void InitializeComponent()
        {
                        this.tableLayoutPanel1 = (new System.Windows.Forms.TableLayoutPanel());
                                    this.panel2 = (new App.Layout.DesignPanel());
                                                                this.mediaItem_shape = (new WebBrowserHost.BrowserControl());
                                                                this.mediaItem_picture = (new WebBrowserHost.BrowserControl());
                                                this.panel1 = (new App.Layout.DesignPanel());
                                                                this.button2 = (new ButtonControls2.StatefulButton());
                                                                this.button3 = (new ButtonControls2.StatefulButton());
                                                                this.picturePreview = (new System.Windows.Forms.PictureBox());
                                    this.tableLayoutPanel2 = (new System.Windows.Forms.TableLayoutPanel());
                                    this.SettingButton = (new SyvoMex.PocketControls.PaButton.PaStyleButton());
                                    this.SettingAllButton = (new SyvoMex.PocketControls.PaButton.PaStyleButton());
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picturePreview)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            //
            // tableLayoutPanel1
            //
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 4);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(6, 6);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 178F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(288, 538);
            this.tableLayoutPanel1.TabIndex = 0;
            //
            // panel2
            //
            this.panel2.DrawBottomLine = true;
            this.panel2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.panel2.DrawLeftLine = true;
            this.panel2.DrawRightLine = true;
            this.panel2.DrawTopLine = true;
            this.panel2.ShowBorder = true;
            this.panel2.BorderWidth = 2;
            this.panel2.Controls.Add(this.mediaItem_shape);
            this.panel2.Controls.Add(this.mediaItem_picture);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 184);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.BottomBorderOffset = 0;
            this.panel2.RightBorderOffset = 0;
            this.panel2.Padding = new System.Windows.Forms.Padding(1);
            this.panel2.Size = new System.Drawing.Size(288, 315);
            this.panel2.TabIndex = 1;
            //
            // mediaItem_shape
            //
            this.mediaItem_shape.Location = new System.Drawing.Point(25, 148);
            this.mediaItem_shape.Margin = new System.Windows.Forms.Padding(0);
            this.mediaItem_shape.MinimumSize = new System.Drawing.Size(20, 20);
            this.mediaItem_shape.Name = "mediaItem_shape";
            this.mediaItem_shape.ScriptErrorsSuppressed = true;
            this.mediaItem_shape.Size = new System.Drawing.Size(203, 97);
            this.mediaItem_shape.TabIndex = 2;
            //
            // mediaItem_picture
            //
            this.mediaItem_picture.Location = new System.Drawing.Point(16, 14);
            this.mediaItem_picture.Margin = new System.Windows.Forms.Padding(0);
            this.mediaItem_picture.MinimumSize = new System.Drawing.Size(20, 20);
            this.mediaItem_picture.Name = "mediaItem_picture";
            this.mediaItem_picture.ScriptErrorsSuppressed = true;
            this.mediaItem_picture.Size = new System.Drawing.Size(203, 97);
            this.mediaItem_picture.TabIndex = 2;
            //
            // panel1
            //
            this.panel1.DrawBottomLine = true;
            this.panel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.panel1.DrawLeftLine = true;
            this.panel1.DrawRightLine = true;
            this.panel1.DrawTopLine = true;
            this.panel1.ShowBorder = true;
            this.panel1.BorderWidth = 2;
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.button3);
            this.panel1.Controls.Add(this.picturePreview);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.BottomBorderOffset = 0;
            this.panel1.RightBorderOffset = 0;
            this.panel1.Padding = new System.Windows.Forms.Padding(1);
            this.panel1.Size = new System.Drawing.Size(288, 178);
            this.panel1.TabIndex = 0;
            //
            // button2
            //
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.BackgroundImage = ((System.Drawing.Image) (App.Images.ImageResources2.ImageResource10()));
            this.button2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.button2.DisabledImage = ((System.Drawing.Bitmap) (App.Images.ImageResources2.ImageResource08()));
            this.button2.HoverImage = ((System.Drawing.Bitmap) (App.Images.ImageResources2.ImageResource09()));
            this.button2.NormalImage = ((System.Drawing.Bitmap) (App.Images.ImageResources2.ImageResource10()));
            this.button2.PressedImage = ((System.Drawing.Bitmap) (App.Images.ImageResources2.ImageResource11()));
            this.button2.DisabledBorderColor = System.Drawing.Color.White;
            this.button2.DisabledBackColor = System.Drawing.Color.Transparent;
            this.button2.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.button2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.ForeColor = System.Drawing.Color.Transparent;
            this.button2.HoverBorderColor = System.Drawing.Color.White;
            this.button2.HoverBackColor = System.Drawing.Color.Transparent;
            this.button2.Location = new System.Drawing.Point(256, 118);
            this.button2.Name = "button2";
            this.button2.NormalBorderColor = System.Drawing.Color.White;
            this.button2.NormalBackColor = System.Drawing.Color.Transparent;
            this.button2.PressedBorderColor = System.Drawing.Color.White;
            this.button2.PressedBackColor = System.Drawing.Color.Transparent;
            this.button2.ShowBorder = false;
            this.button2.ShowBackColor = false;
            this.button2.Size = new System.Drawing.Size(20, 20);
            this.button2.TabIndex = 1;
            this.button2.UseVisualStyleBackColor = true;
            //
            // button3
            //
            this.button3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button3.BackgroundImage = ((System.Drawing.Image) (App.Images.ImageResources2.GetBitmap48()));
            this.button3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.button3.DisabledImage = ((System.Drawing.Bitmap) (App.Images.ImageResources2.GetBitmap46()));
            this.button3.HoverImage = ((System.Drawing.Bitmap) (App.Images.ImageResources2.GetBitmap47()));
            this.button3.NormalImage = ((System.Drawing.Bitmap) (App.Images.ImageResources2.GetBitmap48()));
            this.button3.PressedImage = ((System.Drawing.Bitmap) (App.Images.ImageResources2.GetBitmap49()));
            this.button3.DisabledBorderColor = System.Drawing.Color.White;
            this.button3.DisabledBackColor = System.Drawing.Color.Transparent;
            this.button3.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.button3.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button3.ForeColor = System.Drawing.Color.Transparent;
            this.button3.HoverBorderColor = System.Drawing.Color.White;
            this.button3.HoverBackColor = System.Drawing.Color.Transparent;
            this.button3.Location = new System.Drawing.Point(256, 144);
            this.button3.Name = "button3";
            this.button3.NormalBorderColor = System.Drawing.Color.White;
            this.button3.NormalBackColor = System.Drawing.Color.Transparent;
            this.button3.PressedBorderColor = System.Drawing.Color.White;
            this.button3.PressedBackColor = System.Drawing.Color.Transparent;
            this.button3.ShowBorder = false;
            this.button3.ShowBackColor = false;
            this.button3.Size = new System.Drawing.Size(20, 20);
            this.button3.TabIndex = 1;
            this.button3.UseVisualStyleBackColor = true;
            //
            // picturePreview
            //
            this.picturePreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picturePreview.Location = new System.Drawing.Point(1, 1);
            this.picturePreview.Name = "picturePreview";
            this.picturePreview.Size = new System.Drawing.Size(286, 176);
            this.picturePreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picturePreview.TabIndex = 0;
            this.picturePreview.TabStop = false;
            //
            // tableLayoutPanel2
            //
            this.tableLayoutPanel2.ColumnCount = 5;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 116F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 116F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.SettingButton, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.SettingAllButton, 1, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 509);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(288, 29);
            this.tableLayoutPanel2.TabIndex = 1;
            //
            // SettingButton
            //
            this.SettingButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SettingButton.Location = new System.Drawing.Point(147, 0);
            this.SettingButton.Margin = new System.Windows.Forms.Padding(0);
            this.SettingButton.Name = "SettingButton";
            this.SettingButton.Size = new System.Drawing.Size(116, 29);
            this.SettingButton.TabIndex = 0;
            this.SettingButton.Text = "设置动画";
            //
            // SettingAllButton
            //
            this.SettingAllButton.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.White;
            this.SettingAllButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SettingAllButton.Location = new System.Drawing.Point(25, 0);
            this.SettingAllButton.Margin = new System.Windows.Forms.Padding(0);
            this.SettingAllButton.Name = "SettingAllButton";
            this.SettingAllButton.Size = new System.Drawing.Size(116, 29);
            this.SettingAllButton.TabIndex = 0;
            this.SettingAllButton.Text = "全部设置";
            //
            // WordCloudPgEffectParams
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "WordCloudPgEffectParams";
            this.Padding = new System.Windows.Forms.Padding(6, 6, 6, 10);
            this.Size = new System.Drawing.Size(300, 554);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picturePreview)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
                
                /// <summary>
                /// Runs each time the drop-down opens. When the selected shape carries a word-cloud
                /// tag other than the current one, that tag becomes current and the matching
                /// browser is shown. On the first visit to a tag, its stored data is read from the
                /// shape and cached. A selection with no tag, or one whose shape can't be found,
                /// clears the current tag. Reselecting the same tag changes nothing, so the chosen
                /// effect is kept.
                /// </summary>
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public override void OnBeforeDropDown()
        {
            base.OnBeforeDropDown();
            RefreshButtonState();
            WordCloudType cloudType = WordCloudType.Unkown;
            string tag = "";
            ShapeRange selection = PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange();
            Shape tagShape = null;
            if(selection != null) {
                                tag = PowerPointWordCloud.WordCloudHelper.FindWordCloudTag(selection, out cloudType, out tagShape);
            }
            // The tag is compared with currentTag before anything else, so switching between
            // slides that hold the same tag keeps the cached state and the chosen effect.
            if(tag != currentTag && !string.IsNullOrEmpty(tag) && tagShape != null)
            {
                                this.currentTag = tag;
                                this.currentType = cloudType;
                                if(currentType == WordCloudType.TextPicture || currentType == WordCloudType.TextShape)
                {
                                        #region 文字云

                    picturePreview.ImageLocation = textPreviewLocation;
                                        mediaItem_picture.Visible = true;
                                        mediaItem_shape.Visible = false;
                                        // currentPage is 0 for text clouds and 1 for icon clouds.
                                        // Switching kinds clears currentEffect, so an effect
                                        // chosen for one kind is never applied to the other.
                                        if(currentPage != 0)
                    {
                    
                                                currentEffect = "";
                                                currentPage = 0;
                    }
                                        // Shape data is read only once per tag; later visits use
                                        // the cache. If the read returns null, nothing is cached,
                                        // and the next opening tries again.
                                        if(!this.textCloudConfigs.ContainsKey(this.currentTag))
                    {
                                                    int shapeIndex = -1;
                                                    int offset = 0;
                                                    Point position = new Point(0, 0);
                                                    WordCloudRequests.OverlayConfig config = PowerPointWordCloud.WordCloudHelper.ReadTextShapeData(tagShape, out shapeIndex, out offset, out position);
                                                    if(config != null)
                        {
                                                        this.textCloudConfigs.Add(this.currentTag, config);
                                                        this.textCloudFrames.Add(this.currentTag, new Dictionary<string, WordCloudRequests.FrameSequence>());
                                                        // A missing index is left out of shapeIndexes, and
                                                        // the apply methods then fall back to -1.
                                                        if(shapeIndex >= 0)
                            {
                                                            this.shapeIndexes.Add(this.currentTag, shapeIndex);
                            }
                                                        this.positions.Add(this.currentTag, position);
                                                        this.offsets.Add(this.currentTag, offset);
                                                        // The return ends the method once the cache has been
                                                        // filled; it has no further effect, since no code
                                                        // follows in this branch.
                                                        return;
                        }
                    }
                    #endregion
                }
                else if(currentType == WordCloudType.IconShape || currentType == WordCloudType.IconPicture)
                                {
                                        
                    #region 图标云

                    // The same steps for icon clouds: the picture-effect browser is hidden and the
                    // shape browser shown, and the settings are read and cached on the first
                    // visit.
                    picturePreview.ImageLocation = iconPreviewLocation;
                                        mediaItem_picture.Visible = false;
                                        mediaItem_shape.Visible = true;
                                        if(currentPage != 1)
                    {

                                                currentEffect = "";
                                                currentPage = 1;
                    }
                                        if(!this.iconCloudSettings.ContainsKey(this.currentTag))
                    {
                                                    int shapeIndex = -1;
                                                    int offset = 0;
                                                    Point position = new Point(0, 0);
                                                    var settings = PowerPointWordCloud.WordCloudHelper.ReadPictureShapeData(tagShape, out shapeIndex, out offset, out position);
                                                    if(settings != null)
                        {
                                                        this.iconCloudSettings.Add(this.currentTag, settings);
                                                        this.iconCloudLayouts.Add(this.currentTag, new Dictionary<string, PresentationCollections.ShapeItemList>());
                                                        if(shapeIndex >= 0)
                            {
                                                            this.shapeIndexes.Add(this.currentTag, shapeIndex);
                            }
                                                        this.positions.Add(this.currentTag, position);
                                                        this.offsets.Add(this.currentTag, offset);
                                                        return;
                        }
                    }
                    #endregion
                }
            }
            else if(tag != currentTag)
            {
                                // Reached when the selection has no tag, or its tag shape is
                                // missing, while another tag was current. The current effect and
                                // page are kept.
                                currentTag = "";
                                currentType = WordCloudType.Unkown;
            }
        }

        /// <summary>
        /// Rechecks the level without forcing, so the buttons are rebuilt only if it changed.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public override void RenewUserInfo()
        {
            base.RenewUserInfo();
            RefreshButtonState(false);
        }

        /// <summary>
        /// Called with the browser that raised the choice. Comparing it with mediaItem_picture by
        /// reference decides whether the text or the icon preview location is saved. An empty
        /// effect only saves the location. With a current tag, a cached preview is shown directly,
        /// and otherwise one is fetched. With no current tag, the preview box loads
        /// previewLocation.
        /// </summary>
        internal void OnEffectSelected(WebBrowserHost.BrowserControl browser, string effect, string previewLocation)
        {
            if(browser == mediaItem_picture)
            {
                        textPreviewLocation = previewLocation;
            }
            else
            {
                        iconPreviewLocation = previewLocation;
            }
            if(!string.IsNullOrEmpty(effect))
            {
                        currentEffect = effect;
                        // The tag's kind is found from which cache holds it, text first, not from
                        // currentType.
                        if(!string.IsNullOrEmpty(currentTag))
                {
                            Telemetry.Usage.UsageTracker.GetInstance().Record("文字云动画", "选择特效", Resources3.StringTable.GetString2(72738), "选择特效");
                                if(this.textCloudConfigs.ContainsKey(this.currentTag))
                                {
                                                if(this.textCloudFrames.ContainsKey(this.currentTag) && this.textCloudFrames[this.currentTag].ContainsKey(effect))
                        {
                                                        picturePreview.Image = this.textCloudFrames[this.currentTag][effect].FirstImage();
                        }
                        else
                        {
                                                        this.LoadTextCloudPreview(this.currentTag, effect);
                        }
                    }
                                    else if(iconCloudSettings.ContainsKey(currentTag))
                                    {
                                                    if(this.iconCloudLayouts.ContainsKey(this.currentTag) && this.iconCloudLayouts[this.currentTag].ContainsKey(effect))
                        {
                                                        picturePreview.Image = this.iconCloudLayouts[this.currentTag][effect].GetThumbnail();
                        }
                        else
                        {
                                                        this.LoadIconCloudPreview(this.currentTag, effect);
                        }
                    }
                }
                else
                {
                                picturePreview.ImageLocation = previewLocation;
                }
            }
        }

        void HideLoading()
        {
            // The snapshot is read before the panel's background is cleared, so it can be disposed
            // once the panel no longer holds it. When no overlay is shown, the image is null and
            // only the preview is made visible again.
            var loadingImage = panel1.BackgroundImage;
            panel1.BackgroundImage = (Image) null;
            picturePreview.Visible = true;
            if(loadingImage != null)
            {
                loadingImage.Dispose();
            }
        }

        /// <summary>
        /// Draws the current preview into a panel-sized bitmap, darkens it with a translucent black
        /// fill (alpha 130) and centres the loading icon on it. The bitmap becomes panel1's
        /// background and the preview box is hidden so that background shows through. HideLoading
        /// undoes this and disposes the bitmap.
        /// </summary>
        void ShowLoading()
        {
            Bitmap snapshot = new Bitmap(panel1.Width, panel1.Height);
            picturePreview.DrawToBitmap(snapshot, new Rectangle(panel1.Padding.Left, panel1.Padding.Right, picturePreview.Width, picturePreview.Height));
            var graphics = Graphics.FromImage(snapshot);
            try
            {
                graphics.FillRectangle(new SolidBrush(Color.FromArgb(130, 0, 0, 0)), new Rectangle(0, 0, snapshot.Width, snapshot.Height));
                var loadingIcon = App.Images.ImageResources2.Image38();
                // The icon is centred by halving the spare space. On a 288×178 panel, a 32×32 icon
                // lands at x = (288 − 32) / 2 = 128 and y = (178 − 32) / 2 = 73.
                int x = (snapshot.Width - loadingIcon.Width) / 2;
                int y = (snapshot.Height - loadingIcon.Height) / 2;
                graphics.DrawImage(loadingIcon, new Point(x, y));
            }
            finally
            {
                if(graphics != null)
                {
                ((System.IDisposable)(graphics)).Dispose();
                }
            }
            panel1.BackgroundImage = snapshot;
            picturePreview.Visible = false;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Private Vars

        /// <summary>
        /// Fetched frame sequences, keyed by tag and then by effect name. The apply methods look
        /// here first and fetch only on a miss.
        /// </summary>
        Dictionary<String, Dictionary<String, WordCloudRequests.FrameSequence>> textCloudFrames;

        /// <summary>
        /// Fetched icon layouts, keyed by tag and then by effect name, filled by
        /// LoadIconCloudPreview.
        /// </summary>
        Dictionary<String, Dictionary<String, PresentationCollections.ShapeItemList>> iconCloudLayouts;

        /// <summary>
        /// Text-cloud configs read from the tagged shape, one per tag. A tag found here is treated
        /// as a text cloud by ApplyAnimation and OnEffectSelected.
        /// </summary>
        Dictionary<String, WordCloudRequests.OverlayConfig> textCloudConfigs;

        /// <summary>
        /// Icon-cloud settings, one per tag. Their Tags lists also name the temporary files that
        /// DeleteTempFiles removes.
        /// </summary>
        Dictionary<String, PresentationSettings.ShapeSettings> iconCloudSettings;

        /// <summary>
        /// The shape index read from each tag's shape, stored only when it is zero or more.
        /// </summary>
        Dictionary<String, int> shapeIndexes;

        /// <summary>
        /// Per-tag point from the shape data; its X and Y are copied onto the frames or the layout
        /// when a cloud is applied.
        /// </summary>
        Dictionary<String, Point> positions;

        /// <summary>
        /// Per-tag offset from the shape data, stored whenever a config or settings entry is
        /// stored.
        /// </summary>
        Dictionary<String, int> offsets;

        WordCloudType currentType;

        String currentTag;

        /// <summary>
        /// -1 until a cloud is first selected, then 0 for the text kind and 1 for the icon kind; a
        /// change clears currentEffect.
        /// </summary>
        int currentPage;

        String currentEffect;

        String textPreviewLocation;
        
        String iconPreviewLocation;

        /// <summary>
        /// The last level that RefreshButtonState applied to the buttons, used to skip rebuilding
        /// them when the level is unchanged.
        /// </summary>
        PowerPointTools2.PowerPointHelpers.RefreshLevel lastLevel;

        #endregion
        
        #region 控件

        System.ComponentModel.IContainer components;
                
                private WebBrowserHost.BrowserControl mediaItem_shape;
                private WebBrowserHost.BrowserControl mediaItem_picture;
                private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
                private App.Layout.DesignPanel panel1;
                private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
                private SyvoMex.PocketControls.PaButton.PaStyleButton SettingButton;
                private SyvoMex.PocketControls.PaButton.PaStyleButton SettingAllButton;
                private System.Windows.Forms.PictureBox picturePreview;
                private ButtonControls2.StatefulButton button3;
                private ButtonControls2.StatefulButton button2;
                private App.Layout.DesignPanel panel2;
                #endregion

                /// <summary>
                /// Each browser gets its own scripting object that holds a reference to this pane,
                /// and a URL built from resource strings. Both are docked to fill panel2, so they
                /// share one area, and OnBeforeDropDown picks which one is visible.
                /// </summary>
                void InitializeBrowsers()
        {
                        TaldeMex.PocketFloats.FloatControls.FCWordCloudmObject pictureScripting = new TaldeMex.PocketFloats.FloatControls.FCWordCloudmObject();
            pictureScripting.SetUserData(this);
                        mediaItem_picture.ScriptingObject = pictureScripting;
                        mediaItem_picture.Url = new Uri(RemoteConfig.SettingsLoader.BuildNamedText(Resources3.StringTable.GetString2(156508), Resources3.StringTable.GetString2(156522)));
            TaldeMex.PocketFloats.FloatControls.FCWordCloudmObject shapeScripting = new TaldeMex.PocketFloats.FloatControls.FCWordCloudmObject();
            shapeScripting.SetUserData(this);
                        mediaItem_shape.ScriptingObject = shapeScripting;
                        mediaItem_shape.Url = new Uri(RemoteConfig.SettingsLoader.BuildNamedText(Resources3.StringTable.GetString2(156508), Resources3.StringTable.GetString2(156544)));
                        mediaItem_picture.Dock = System.Windows.Forms.DockStyle.Fill;
                        mediaItem_shape.Dock = System.Windows.Forms.DockStyle.Fill;
        }
    }

}
