/*
 * Lets the user take an image, either exported from the selected PowerPoint shapes or slide or
 * picked from disk, and extract its main colors on a background thread. The user can then publish
 * the image with a type, title, tags and category, or apply the colors as a palette. ShowState
 * switches between three overlapping views: pptEle shows the web view, imageEle shows the two
 * image-source buttons, and excelEle shows the analysis form; offline, pptEle becomes imageEle.
 * Every image source runs LimitImageSize and then StartColorAnalysis, whose worker thread hands
 * its results back through Invoke to OnColorAnalysisDone. The isOnline, isAnalyzing and
 * sourceImage fields are shared across these handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Animation.Publishing;
using AnimationModels;
using App.Animation.Shared;
using App.Controls;
using App.EllipseRendering;
using App.Images;
using App.Layout;
using App.Rendering;
using App.TextInput;
using App.Themes;
using ButtonControls2;
using ColorModels;
using Controls;
using Dialogs3;
using Downloads;
using Enums;
using Enums2;
using Enums3;
using Labels;
using PowerPointClipboard;
using PowerPointTools2;
using RemoteConfig;
using Resources3;
using ShapeArrangement;
using SlideAnimation;
using SlideExport;
using Telemetry.Usage;
using ThumbnailGrid;
using WebBrowserHost;
using WebViewBase;

namespace ShapeColorPanel
{
    internal partial class ShapeColorControl : BrowserHostControl
    {
        /// <summary>
        /// Starts true and is overwritten by the connectivity check in every ShowState call. It
        /// chooses between server type entries and enum categories in OnFirstShow, and between
        /// publishing and applying the palette locally in OnOkClick.
        /// </summary>
        private bool isOnline = true;
        /// <summary>
        /// Ensures the web view's Url is assigned only the first time pptEle is shown; later visits
        /// keep the page that is already loaded.
        /// </summary>
        private bool webPageLoaded = false;
        /// <summary>
        /// The state ShowState last applied, taken after the offline fallback. Host events re-apply
        /// it, and OnScanModeClick steps back from it.
        /// </summary>
        private PreviewState currentState;
        /// <summary>
        /// Filled by LoadTypeEntries only when OnFirstShow runs online; otherwise it stays null. It
        /// is passed to FindEntryByCategory and GetCategoryByTypeId.
        /// </summary>
        private List<AnimationPublisher.TypeEntry> typeEntries;
        /// <summary>
        /// Looked up by the ObjValue string of the selected colorTypeComboBox item to fill
        /// subTypeComboBox.
        /// </summary>
        private Dictionary<string, List<AnimationPublisher.TypeEntry>> typeEntryGroups;
        /// <summary>
        /// Rebuilt by LoadPresetItems on every library show and bound as the categoryComboBox data
        /// source.
        /// </summary>
        private List<ValueItem> hotWordItems;
        private Dictionary<Color, int> colorCounts = new Dictionary<Color, int>();
        /// <summary>
        /// The current image. Each load replaces it, and LimitImageSize may swap it for a scaled
        /// copy; it reaches the picture box only after a successful analysis.
        /// </summary>
        private Bitmap sourceImage;
        /// <summary>
        /// Path of the file the image was read from, either a temp export or the picked file. It is
        /// sent as the publish file path, so it points to the unscaled file.
        /// </summary>
        private string sourceImagePath = string.Empty;
        /// <summary>
        /// Lets OnPickImageClick skip a new analysis when the same file is picked again and the
        /// grid already has colors.
        /// </summary>
        private string lastPickedFile = "";
        /// <summary>
        /// Cleared at the start of each analysis. OnColorTypeChanged moves the grid selection only
        /// while this is true.
        /// </summary>
        private bool applySelectedColor;
        /// <summary>
        /// Set by StartColorAnalysis and cleared when the result or the failure is handled on the
        /// UI thread; requests made in between are ignored.
        /// </summary>
        private bool isAnalyzing;
        /// <summary>
        /// Image and panel size are copied on the UI thread before the worker starts, so
        /// AnalyzeColors reads these fields rather than the controls.
        /// </summary>
        private Bitmap analysisImage;
        private Size analysisSize;

        /// <summary>
        /// Owns the tooltip component; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel mainLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel buttonLayoutPanel;
        /// <summary>
        /// Enabled only while shapes or slides are selected, which matches the two branches of
        /// OnUseSelectionClick.
        /// </summary>
        private StatefulButton useSelectionButton;
        private StatefulButton pickImageButton;
        private DefaultLabel groupHintLabel;
        private System.Windows.Forms.TableLayoutPanel dialogLayoutPanel;
        private DesignPanel imageBorderPanel;
        private DesignPanel imagePanel;
        private System.Windows.Forms.PictureBox imagePictureBox;
        private System.Windows.Forms.TableLayoutPanel formLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel typeLayoutPanel;
        private DesignPanel colorPreviewPanel;
        private System.Windows.Forms.PictureBox colorPreviewBox;
        private FlatComboBox colorTypeComboBox;
        private DefaultLabel typeLabel;
        private FlatComboBox subTypeComboBox;
        private System.Windows.Forms.TableLayoutPanel titleLayoutPanel;
        private PlaceholderTextBox titleTextBox;
        private DefaultLabel titleLabel;
        private System.Windows.Forms.TableLayoutPanel tagsLayoutPanel;
        private PlaceholderTextBox tagsTextBox;
        private DefaultLabel tagsLabel;
        private System.Windows.Forms.TableLayoutPanel keepTextColorLayoutPanel;
        private SyvoMex.AnimCheckBox keepTextColorCheckBox;
        private System.Windows.Forms.TableLayoutPanel okButtonLayoutPanel;
        private RoundedButton okButton;
        private DesignPanel colorListPanel;
        /// <summary>
        /// Multi-select grid of EllipseItemRenderer cells filled by OnColorAnalysisDone; its
        /// selection feeds the palette built in OnOkClick.
        /// </summary>
        private ThumbnailGridPanel colorGrid;
        private System.Windows.Forms.Label colorHintLabel;
        private BrowserControl webView;
        /// <summary>
        /// Holds dialogLayoutPanel, the analysis form, and is visible only in excelEle.
        /// </summary>
        private DesignPanel scanResultPanel;
        /// <summary>
        /// Holds mainLayoutPanel with the two image-source buttons and is visible only in imageEle.
        /// </summary>
        private DesignPanel recommendPanel;
        private DesignPanel scanContainerPanel;
        private DesignPanel scanTitlePanel;
        /// <summary>
        /// Clickable label that steps back one view in OnScanModeClick.
        /// </summary>
        private DefaultLabel scanModeLabel;
        private DefaultLabel scanTipLabel;
        private DesignPanel scanContentPanel;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.TableLayoutPanel categoryLayoutPanel;
        private DefaultLabel categoryLabel;
        private FlatComboBox categoryComboBox;

        /// <summary>
        /// InitializeComponent has to run first, because InitializeEvents subscribes to the
        /// controls it creates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ShapeColorControl()
        {
            this.InitializeComponent();

            this.InitializeEvents();
        }

        /// <summary>
        /// The page's GoUploadEvent switches to the image-source view. The three panels are docked
        /// to fill so that whichever one is visible covers the whole area, in place of the fixed
        /// designer locations.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeEvents()
        {
            TaldeMex.PersonalDesignLib.DesignPages.ShapeColor.ShapeColorScripting scripting = new TaldeMex.PersonalDesignLib.DesignPages.ShapeColor.ShapeColorScripting();
            scripting.GoUploadEvent += this.OnGoUpload;
            this.webView.ScriptingObject = scripting;
            this.webView.AddScriptNotify(HandleNavigating);

            this.webView.Dock = DockStyle.Fill;
            this.scanContainerPanel.Dock = DockStyle.Fill;
            this.recommendPanel.Dock = DockStyle.Fill;
            this.scanResultPanel.Dock = DockStyle.Fill;

            // Sets the initial enabled state before any selection event has arrived.
            UpdateSelectionButton();

            this.useSelectionButton.Click += OnUseSelectionClick;
            this.pickImageButton.Click += OnPickImageClick;
            this.scanModeLabel.Click += OnScanModeClick;
            this.okButton.Click += OnOkClick;
            this.colorGrid.AddItemSelected(OnColorItemClick);
            this.colorTypeComboBox.SelectedIndexChanged += OnColorTypeChanged;

            this.dialogLayoutPanel.SizeChanged += OnDialogLayoutSizeChanged;
            this.imagePictureBox.MouseClick += OnImageMouseClick;
        }

        /// <summary>
        /// Raised through the scripting object from the web page; it moves to the image-source
        /// view.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnGoUpload(object sender, EventArgs e)
        {
            this.ShowState(PreviewState.imageEle);
        }

        /// <summary>
        /// The base handler runs first. Workbook and slide-show events re-apply currentState, which
        /// also rechecks connectivity and the OK button text; menu and selection changes only
        /// refresh the selection button.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnReciveEvent(BrowserEventKind eventKind, string data)
        {
            base.OnReciveEvent(eventKind, data);
            switch (eventKind)
            {
                case BrowserEventKind.OnWorkbookActivate:
                case BrowserEventKind.OnWorkbookBeforeClose:
                case BrowserEventKind.OnSlideShowBegin:
                    ShowState(currentState);
                    break;

                case BrowserEventKind.OnMenuChanage:
                case BrowserEventKind.OnSelectionChanage:
                    UpdateSelectionButton();
                    break;

                default:
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateSelectionButton()
        {
            this.useSelectionButton.Enabled = PowerPointHelpers.HasSelectedShapes(null) || PowerPointHelpers.HasSelectedSlides(null);
        }

        /// <summary>
        /// Connectivity is checked on each call, so a network change takes effect whenever a state
        /// is applied. The title strip shows when online or in excelEle, and the checkbox only when
        /// online. The OK text comes from one of three string-table entries: online with a non-None
        /// refresh level, online with None, and offline.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowState(PreviewState state)
        {
            isOnline = FileDownloader.IsInternetConnected();

            this.scanTitlePanel.Visible = isOnline || state == PreviewState.excelEle;
            this.keepTextColorCheckBox.Visible = isOnline;

            bool bAniType = PowerPointHelpers.GetInstance().GetState() != PowerPointHelpers.RefreshLevel.None;
            this.okButton.Text = isOnline ? (bAniType ? StringTable.GetString2(175282) : StringTable.GetString2(175264)) : StringTable.GetString2(175252);

            // Offline, pptEle is replaced by imageEle, so the web view is never shown or loaded
            // while offline.
            if (state == PreviewState.pptEle && !isOnline)
            {
                state = PreviewState.imageEle;
            }

            switch (state)
            {
                case PreviewState.pptEle:
                    this.webView.Visible = true;
                    this.scanContainerPanel.Visible = false;

                    if (!webPageLoaded)
                    {
                        // The page address is read from SettingsLoader only on this first load.
                        this.webView.Url = new Uri(SettingsLoader.GetDescriptionText());
                        webPageLoaded = true;
                    }
                    break;

                case PreviewState.imageEle:
                    this.webView.Visible = false;
                    this.scanContainerPanel.Visible = true;
                    this.recommendPanel.Visible = true;
                    this.scanResultPanel.Visible = false;
                    scanModeLabel.Text = "扫描图片";
                    break;

                case PreviewState.excelEle:
                    this.webView.Visible = false;
                    this.scanContainerPanel.Visible = true;
                    this.recommendPanel.Visible = false;
                    this.scanResultPanel.Visible = true;
                    scanModeLabel.Text = StringTable.GetString2(175312);

                    break;

                default:
                    break;
            }

            // Stored after the fallback, so an offline request for pptEle is recorded as imageEle.
            this.currentState = state;
        }

        /// <summary>
        /// Online, type items are built from the server type entries. Offline, each
        /// HslColor.ColorName value with a non-empty category tag becomes an item, with the tag as
        /// value and the category name as text. isOnline here is whatever the last ShowState set,
        /// or its initial true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnFirstShow()
        {
            base.OnFirstShow();

            this.colorTypeComboBox.Items.Clear();
            string sItemName;

            if (isOnline)
            {
                //输出界面的控件类型列表
                AnimationPublisher.LoadTypeEntries(out typeEntries, out typeEntryGroups);

                if (typeEntries != null)
                {
                    foreach (AnimationPublisher.TypeEntry lparm in typeEntries)
                    {
                        this.colorTypeComboBox.Items.Add(new ValueItem(lparm.TypeId, lparm.TypeName, null));
                    }
                }
            }
            else
            {
                foreach (HslColor.ColorName shapeName in Enum.GetValues(typeof(HslColor.ColorName)))
                {
                    sItemName = AnimationPublisher.GetCategoryTag(shapeName);
                    if (!string.IsNullOrEmpty(sItemName))
                    {
                        this.colorTypeComboBox.Items.Add(new ValueItem(sItemName, AnimationPublisher.GetCategoryName(shapeName), null));
                    }
                }
            }

            if (this.colorTypeComboBox.Items.Count > 0)
            {
                // Selecting index 0 raises SelectedIndexChanged, so OnColorTypeChanged fills
                // subTypeComboBox right away.
                this.colorTypeComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// A library type equal to one string-table entry opens the image-source view, and any
        /// other opens the web view. Preset categories are reloaded on every call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnShowLibrary(string strLibraryType)
        {
            base.OnShowLibrary(strLibraryType);
            if (strLibraryType == StringTable.GetString2(32436))
            {
                this.ShowState(PreviewState.imageEle);
            }
            else
            {
                this.ShowState(PreviewState.pptEle);
            }
            LoadPresetItems();
        }

        /// <summary>
        /// Each key/value pair of the attribute map becomes one ValueItem. Assigning a new list as
        /// DataSource replaces the old binding, and an empty map leaves the combo empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadPresetItems()
        {
            Dictionary<string, string> dicColorCat = SlideExporter.FetchAttributeMap("hotWordPPT");
            hotWordItems = new List<ValueItem>();
            foreach (KeyValuePair<string, string> one in dicColorCat)
            {
                hotWordItems.Add(new ValueItem(one.Key, one.Value, null));
            }
            this.categoryComboBox.DataSource = hotWordItems;
        }

        /// <summary>
        /// Returns early when the image already fits the slide size in both dimensions. Otherwise
        /// it draws the image into the rectangle from ComputeFitRectangle, disposes the original
        /// and replaces the caller's reference. With a 960x540 slide, an 800x500 image is kept,
        /// while a 1000x500 image fails the width test and is redrawn.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LimitImageSize(ref Bitmap image)
        {
            //限制事选图片的大小
            SizeF size = PowerPointHelpers.GetSlideSize();

            if (image.Width <= size.Width && image.Height <= size.Height)
            {
                return;
            }

            RectangleF rc = ShapeArranger.GetInstance().ComputeFitRectangle(size, new SizeF(image.Width, image.Height), false);
            // The fitted size is truncated to whole pixels; the pixel format of the source is
            // kept unless it is indexed, which is drawn into a 32-bit ARGB bitmap instead.
            Bitmap b = new Bitmap((int)rc.Width, (int)rc.Height, (image.PixelFormat & System.Drawing.Imaging.PixelFormat.Indexed) != 0 ? System.Drawing.Imaging.PixelFormat.Format32bppArgb : image.PixelFormat);
            // Resolution metadata is set to 120 dpi whatever the source had.
            b.SetResolution(120, 120);
            Graphics g = Graphics.FromImage(b);
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            g.DrawImage(
                image,
                new Rectangle(0, 0, (int)rc.Width, (int)rc.Height),
                new Rectangle(0, 0, image.Width, image.Height),
                GraphicsUnit.Pixel);

            // A failure while disposing the original is ignored, so the swap to the new bitmap
            // still happens.
            try
            {
                image.Dispose();
            }
            catch { }

            image = b;
        }

        //使用选中的新建或图片
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnUseSelectionClick(object sender, EventArgs e)
        {
            // Selected shapes take priority and are exported to a temp image. Otherwise the first
            // selected slide is exported as a JPEG, since interop collections are 1-based. If the
            // exported file is missing, nothing changes. The result view is shown before analysis
            // starts, so the grid's empty text is visible while the worker runs.
            UsageTracker.GetInstance().Record(
                StringTable.GetString2(124070),
                StringTable.GetString2(175324),
                StringTable.GetString2(72488),
                StringTable.GetString2(175334));

            if (PowerPointHelpers.HasSelectedShapes(null))
            {
                Microsoft.Office.Interop.PowerPoint.ShapeRange sr = PowerPointHelpers.GetSelectedShapeRange();
                string sImagePath = PowerPointHelper2.ExportShapeRangeToTempFile(sr, true);

                if (File.Exists(sImagePath))
                {
                    sourceImagePath = sImagePath;
                    sourceImage = (Bitmap)Image.FromFile(sImagePath);
                    LimitImageSize(ref sourceImage);
                    ShowState(PreviewState.excelEle);

                    StartColorAnalysis();
                }
            }
            else if (PowerPointHelpers.HasSelectedSlides(null))
            {
                // The name comes from the current file time in 100 ns ticks, so successive clicks
                // get different temp files.
                string path = System.IO.Path.GetTempPath() + DateTime.Now.ToFileTime().ToString() + ".jpg";

                var slides = PowerPointHelpers.GetSelectedSlides();
                ((Microsoft.Office.Interop.PowerPoint._Slide)slides[1]).Export(path, "jpg", 0, 0);

                if (File.Exists(path))
                {
                    sourceImagePath = path;
                    sourceImage = (Bitmap)Image.FromFile(path);
                    LimitImageSize(ref sourceImage);
                    ShowState(PreviewState.excelEle);

                    StartColorAnalysis();
                }
            }
        }

        //选择图片
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPickImageClick(object sender, EventArgs e)
        {
            // Opens the host application's file picker. Picking the file already analysed, while
            // the grid still has colors, just reshows the results. A new file also fills the title
            // box with its name without extension.
            UsageTracker.GetInstance().Record(
                StringTable.GetString2(124070),
                StringTable.GetString2(175352),
                StringTable.GetString2(72488),
                StringTable.GetString2(175362));

            //选择
            Microsoft.Office.Core.FileDialog fileDialog = AnimationStore.CurrentAnimation.Application.get_FileDialog(Microsoft.Office.Core.MsoFileDialogType.msoFileDialogFilePicker);
            fileDialog.AllowMultiSelect = false;
            fileDialog.Filters.Add("JPEG Images", "*.jpg|*.jpeg|*.gif|*.png", System.Reflection.Missing.Value);
            fileDialog.FilterIndex = 1;
            fileDialog.ButtonName = "标题求职";
            fileDialog.Title = "图片文件";

            // Show returns -1 when the user confirms, and SelectedItems is 1-based.
            if (fileDialog.Show() == -1 && File.Exists(fileDialog.SelectedItems.Item(1)))
            {
                if (lastPickedFile == fileDialog.SelectedItems.Item(1) && this.colorGrid.GetItems().Count > 0)
                {
                    ShowState(PreviewState.excelEle);
                    return;
                }

                lastPickedFile = fileDialog.SelectedItems.Item(1);
                this.titleTextBox.Text = Path.GetFileNameWithoutExtension(lastPickedFile);
                sourceImagePath = lastPickedFile;
                sourceImage = (Bitmap)Image.FromFile(lastPickedFile);
                LimitImageSize(ref sourceImage);
                ShowState(PreviewState.excelEle);

                StartColorAnalysis();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnImageMouseClick(object sender, MouseEventArgs e)
        {
            // Shapes selected or Ctrl held takes the selection path, and anything else opens the
            // picker. With Ctrl held and nothing selected, the selection path does nothing.
            UsageTracker.GetInstance().Record(
                StringTable.GetString2(124070),
                StringTable.GetString2(175532),
                StringTable.GetString2(72488),
                StringTable.GetString2(175542));

            if (PowerPointHelpers.HasSelectedShapes(null) || PowerPointHelpers.IsControlPressed())
            {
                this.OnUseSelectionClick(sender, EventArgs.Empty);
            }
            else
            {
                this.OnPickImageClick(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Runs one analysis at a time. OK is disabled and the grid is cleared until the result
        /// arrives. The thread is a background thread, so it does not keep the process alive at
        /// exit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StartColorAnalysis()
        {
            if (isAnalyzing)
            {
                return;
            }
            isAnalyzing = true;
            okButton.Enabled = false;
            applySelectedColor = false;//颜色替换触发的列表选择，只有当列表选择时主动触发，才能设置颜色

            colorGrid.EmptyText = StringTable.GetString2(175566);
            colorGrid.ClearItems();

            analysisImage = sourceImage;
            analysisSize = this.imagePanel.Size;

            Thread thrd = new Thread(new ThreadStart(AnalyzeColors));
            thrd.IsBackground = true;
            thrd.Start();
        }

        /// <summary>
        /// Runs on the worker thread. Invoke is synchronous, so an exception thrown by
        /// OnColorAnalysisDone also lands in this catch. Recovery uses BeginInvoke to clear the
        /// busy flag and re-enable OK, and is skipped once the control is disposed; any failure of
        /// BeginInvoke itself is swallowed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AnalyzeColors()
        {
            Bitmap backGroundImage;
            List<EllipseItemRenderer> colorItems;
            List<ValueItem> colorBelongItems;
            Dictionary<HslColor.ColorName, int> spaceCount;

            try
            {
            SyvoMex.BaseResult resRecommand = AnimationPublisher.ExtractPalette(analysisImage, analysisSize, out backGroundImage, out colorItems, out colorBelongItems, out spaceCount);
            
            this.Invoke(new ColorAnalysisCallback(this.OnColorAnalysisDone), new object[] { resRecommand, backGroundImage, colorItems, colorBelongItems, spaceCount });
            }
            catch (Exception)
            {
                try
                {
                    if (!this.IsDisposed)
                    {
                        this.BeginInvoke(new MethodInvoker(delegate
                        {
                            isAnalyzing = false;
                            okButton.Enabled = true;
                        }));
                    }
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// On success it shows the zoomed image, the optional background and the color cells. It
        /// then rebuilds the type combo from the spaceCount keys that map to a type entry. On
        /// failure only the grid's empty text changes. Both paths end by re-running the layout and
        /// clearing the busy state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnColorAnalysisDone(SyvoMex.BaseResult res, Bitmap backGroundImage, List<EllipseItemRenderer> colorItems, List<ValueItem> colorBelongItems, Dictionary<HslColor.ColorName, int> spaceCount)
        {
            if ((bool)res)
            {
                this.imagePictureBox.Image = sourceImage;
                this.imagePictureBox.SizeMode = PictureBoxSizeMode.Zoom;

                if (backGroundImage != null)
                {
                    this.imagePanel.BackgroundImage = backGroundImage;
                    this.imagePanel.BackgroundImageLayout = ImageLayout.Stretch;
                }
                else
                {
                    this.imagePanel.BackgroundImage = null;
                }

                if (colorItems != null)
                {
                    foreach (EllipseItemRenderer one in colorItems)
                    {
                        this.colorGrid.AddItem(one);
                    }
                }

                // The combo is cleared even when colorBelongItems is null, which leaves it empty.
                this.colorTypeComboBox.Items.Clear();
                if (colorBelongItems != null)
                {
                    AnimationPublisher.TypeEntry lyeParam;
                    ValueItem kItem;
                    foreach (KeyValuePair<HslColor.ColorName, int> k in spaceCount)
                    {
                        lyeParam = AnimationPublisher.FindEntryByCategory(k.Key, typeEntries);
                        if (lyeParam != null)
                        {
                            kItem = new ValueItem(lyeParam.TypeId, lyeParam.TypeName, null);
                            this.colorTypeComboBox.Items.Add(kItem);
                            // Only the item for the last key in enumeration order is selected. For
                            // keys A, B, C, C's item is selected if C maps to an entry; if it does
                            // not, nothing is selected. Selecting raises OnColorTypeChanged.
                            if (spaceCount.ElementAt(spaceCount.Count-1).Key == k.Key)
                            {
                                this.colorTypeComboBox.SelectedItem = this.colorTypeComboBox.Items[this.colorTypeComboBox.Items.Count-1];
                            }
                        }
                    }
                }
            }
            else
            {
                this.colorGrid.EmptyText = StringTable.GetString2(175596);
            }
            AdjustLayout();

            isAnalyzing = false;
            okButton.Enabled = true;

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnScanModeClick(object sender, EventArgs e)
        {
            // Steps back from excelEle to imageEle and from imageEle to pptEle, and does nothing
            // in pptEle. Offline, the second step stays on imageEle because of ShowState's
            // fallback.
            UsageTracker.GetInstance().Record(
                StringTable.GetString2(124070),
                StringTable.GetString2(175644),
                StringTable.GetString2(72488),
                StringTable.GetString2(175654));

            if (currentState == PreviewState.excelEle)
            {
                ShowState(PreviewState.imageEle);
            }
            else if (currentState == PreviewState.imageEle)
            {
                ShowState(PreviewState.pptEle);
            }
        }

        //开始选色设色
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnOkClick(object sender, EventArgs e)
        {
            // Online with refresh level None, it only sends a usage report and returns. Otherwise,
            // online requires both a type and a subtype value before publishing.
            UsageTracker.GetInstance().Record(
                StringTable.GetString2(124070),
                StringTable.GetString2(175644),
                StringTable.GetString2(72488),
                StringTable.GetString2(175654));

            if (isOnline && PowerPointHelpers.GetInstance().GetState() == PowerPointHelpers.RefreshLevel.None)
            {
                PowerPointHelpers.GetInstance().SendUsageReport();

                UsageTracker.GetInstance().Record(StringTable.GetString2(57762), StringTable.GetString2(57762), StringTable.GetString2(57762), StringTable.GetString2(113700));

                return;
            }

            string sItemValue = this.subTypeComboBox.SelectedItem == null ? "" : (string)(this.subTypeComboBox.SelectedItem as ValueItem).ObjValue;
            string sColorTye = this.colorTypeComboBox.SelectedItem == null ? "" : (string)(this.colorTypeComboBox.SelectedItem as ValueItem).ObjValue;
            if (this.isOnline)
            {
                if (String.IsNullOrEmpty(sItemValue) || String.IsNullOrEmpty(sColorTye))
                {
                    MessageDisplay.Show2(StringTable.GetString2(175672), null, StringTable.GetString2(58852), MessageDisplay.MessageButtons.OK, false, true, "标题求职", StringTable.GetString2(55922), -1, false, "标题求职", false, MessageDisplay.MessageIcon.Error, "", false);
                    return;
                }
            }

            List<GridCell> used = this.colorGrid.GetSelectedItems();

            List<GridCell> others = this.colorGrid.GetItems();

            List<Color> colorTypes = new List<Color>();
            const int MaxTyp = 10;
            const int MinTyp = 6;
            // With more than one selected cell, up to 10 selected colors are taken. If that gives
            // 6 or fewer, distinct grid colors are added until 6 is reached. With exactly 6
            // selected, the top-up loop still runs: a new first grid color gives 7, while a
            // duplicate leaves 6.
            if (used.Count > 1)//优先
            {
                foreach (EllipseItemRenderer one in used)
                {
                    colorTypes.Add(one.Color);
                    if (colorTypes.Count >= MaxTyp)
                    {
                        break;
                    }
                }

                if (colorTypes.Count <= MinTyp)
                {
                    foreach (EllipseItemRenderer one in others)
                    {
                        if (colorTypes.IndexOf(one.Color) == -1)//尽量去重
                        {
                            colorTypes.Add(one.Color);
                        }

                        if (colorTypes.Count >= MinTyp)
                        {
                            break;
                        }
                    }
                }
            }
            else
            {
                foreach (EllipseItemRenderer one in others)
                {
                    if (colorTypes.IndexOf(one.Color) == -1)//尽量去重
                    {
                        colorTypes.Add(one.Color);
                    }

                    if (colorTypes.Count >= MaxTyp)
                    {
                        break;
                    }
                }

            }

            AnimationPublisher.AnimationRequest param1 = new AnimationPublisher.AnimationRequest();
            param1.SetColors(colorTypes);
            param1.SetFilePath(sourceImagePath);
            param1.SetDescription(sItemValue);
            param1.ColorType = sColorTye;
            param1.Title = titleTextBox.Text;
            param1.Tags = tagsTextBox.Text;

            // The category is set only when the selected item is a ValueItem; a non-string
            // ObjValue passes null.
            if (categoryComboBox.SelectedItem != null && categoryComboBox.SelectedItem is ValueItem)
            {
                param1.SetCategory(((ValueItem)categoryComboBox.SelectedItem).ObjValue as String);
            }

            SyvoMex.BaseResult res;
            // Online, a successful publish switches to the web view, opens the library, pauses 300
            // ms and pumps messages before requesting the library. A failure shows the returned
            // message. In both cases the palette is applied when the checkbox is ticked. Offline,
            // the palette is always applied.
            if (this.isOnline)
            {
                res = AnimationPublisher.PublishAnimation(param1);
                if ((bool)res)
                {
                    ShowState(PreviewState.pptEle);
                    TryOpenLibrary(StringTable.GetString2(173260), string.Format(StringTable.GetString2(173516), "hotWordPPT"), true);
                    Thread.Sleep(300);
                    System.Windows.Forms.Application.DoEvents();
                    RequestLibrary(StringTable.GetString2(173260), "");
                }
                else
                {
                    MessageDisplay.Show2(res.Message, null, StringTable.GetString2(58852), MessageDisplay.MessageButtons.OK, false, true, "标题求职", StringTable.GetString2(55922), -1, false, "标题求职", false, MessageDisplay.MessageIcon.Error, "", false);
                }

                if (this.keepTextColorCheckBox.Checked)
                {
                    SlideAnimator.GetInstance().ApplyThemePalette(colorTypes, PowerPointHelpers.IsControlPressed());
                }
            }
            else
            {
                SlideAnimator.GetInstance().ApplyThemePalette(colorTypes, PowerPointHelpers.IsControlPressed());
                ShowState(PreviewState.imageEle);//恢复原界面
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnColorItemClick(object item)
        {
            // Scans the type items for the first one whose type id resolves through typeEntries to
            // the clicked cell's State, selects it and re-selects the grid by that state. Items
            // with an empty value and clicks on other kinds of cell are ignored.
            EllipseItemRenderer colorItem = item as EllipseItemRenderer;
            if (colorItem != null)
            {
                //在列表上找对应项设置
                foreach (object k in this.colorTypeComboBox.Items)
                {
                    String sTypeValue = (k as ValueItem).ObjValue as string;
                    if (!string.IsNullOrEmpty(sTypeValue))
                    {
                        bool isExist = false;
                        HslColor.ColorName shapeN = AnimationPublisher.GetCategoryByTypeId(sTypeValue, typeEntries, out isExist);
                        if (isExist && shapeN == colorItem.State)//找到同类的了
                        {
                            this.colorTypeComboBox.SelectedItem = k;
                            colorGrid.SelectItem(colorItem.State);
                            break;
                        }
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnColorTypeChanged(object sender, EventArgs e)
        {
            // Runs for both code and user selections. The key for typeEntryGroups is ObjValue,
            // while the preview color comes from parsing StrText into a HslColor.ColorName.
            String keyItem = (string)(colorTypeComboBox.SelectedItem as ValueItem).ObjValue;

            //用户自主选择的时候设置颜色
            bool b1;
            HslColor.ColorName tu2 = AnimationPublisher.ParseColorCategory((colorTypeComboBox.SelectedItem as ValueItem).StrText, out b1);
            if (applySelectedColor)
            {
                colorGrid.SelectItem(tu2);
            }
            colorPreviewBox.BackColor = AnimationPublisher.GetCategoryColor(tu2);

            // Clearing first replaces the designer's initial items. Online, the list comes from
            // the matching group with its first entry selected; offline, three fixed items are
            // added with none selected.
            this.subTypeComboBox.Items.Clear();
            if (this.isOnline)
            {
                if (typeEntryGroups != null && !string.IsNullOrEmpty(keyItem) && typeEntryGroups.ContainsKey(keyItem))
                {
                    List<AnimationPublisher.TypeEntry> containor = typeEntryGroups[keyItem];
                    foreach (AnimationPublisher.TypeEntry rely in containor)
                    {
                        subTypeComboBox.Items.Add(new ValueItem(rely.TypeId, rely.TypeName, null));
                    }

                    if (subTypeComboBox.Items.Count > 0)
                    {
                        subTypeComboBox.SelectedItem = subTypeComboBox.Items[0];
                    }
                }
            }
            else
            {
                subTypeComboBox.Items.Add(new ValueItem("发展规划书", "18", null));
                subTypeComboBox.Items.Add(new ValueItem("总结汇报", "15", null));
                subTypeComboBox.Items.Add(new ValueItem("培训课件", "14", null));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AdjustLayout()
        {
            // Available height is scanContentPanel's height minus spacer rows 1 and 3. Demand is
            // header 251 plus grid bottom plus hint label plus 4, plus footer 260. Overflow is
            // removed in stages: last form row 40 to 10, tags row 60 to 26, header down to 80,
            // grid row down to 60. For an overflow of 50, stage 1 takes 30 (footer 230) and stage
            // 2 takes 20 (tags row 40, footer 210).
            int nMaxHeight = scanContentPanel.Height - (int)this.dialogLayoutPanel.RowStyles[1].Height - (int)this.dialogLayoutPanel.RowStyles[3].Height;

            int nHeaderHeight = 251;
            int nDlgFootHeight = this.colorGrid.GetContentBottom() + this.colorHintLabel.Height + 4;
            int nFooterHeight = 260;

            int nDeltaHeight = nHeaderHeight + nDlgFootHeight + nFooterHeight - nMaxHeight;

            int nRowIndex = this.formLayoutPanel.GetRow(this.tagsLayoutPanel);

            //开始缩减
            if (nDeltaHeight > 0)
            {
                if (nDeltaHeight > 0)//1
                {
                    if (nDeltaHeight - 30 > 0)
                    {
                        this.formLayoutPanel.RowStyles[this.formLayoutPanel.RowCount - 1].Height = 10;
                        nFooterHeight -= 30;
                        nDeltaHeight -= 30;
                    }
                    else
                    {
                        this.formLayoutPanel.RowStyles[this.formLayoutPanel.RowCount - 1].Height = 40 - nDeltaHeight;
                        nFooterHeight -= nDeltaHeight;
                        nDeltaHeight = 0;
                    }
                }

                if (nDeltaHeight > 0)//2
                {
                    if (nDeltaHeight - 34 > 0)
                    {
                        this.formLayoutPanel.RowStyles[nRowIndex].Height = 26;
                        nFooterHeight -= 34;
                        nDeltaHeight -= 34;
                    }
                    else
                    {
                        this.formLayoutPanel.RowStyles[nRowIndex].Height = 60 - nDeltaHeight;
                        nFooterHeight -= nDeltaHeight;
                        nDeltaHeight = 0;
                    }
                }

                if (nDeltaHeight > 0)//3
                {
                    if (nDeltaHeight - (nHeaderHeight - 80) > 0)
                    {
                        nDeltaHeight -= (nHeaderHeight - 80);
                        nHeaderHeight = 80;
                    }
                    else
                    {
                        nHeaderHeight -= nDeltaHeight;
                        nDeltaHeight = 0;
                    }
                }

                if (nDeltaHeight > 0)//4
                {
                    if (nDeltaHeight - (nDlgFootHeight - 60) > 0)
                    {
                        nDeltaHeight -= (nDlgFootHeight - 60);
                        nDlgFootHeight = 60;
                    }
                    else
                    {
                        nDlgFootHeight -= nDeltaHeight;
                        nDeltaHeight = 0;
                    }
                }
            }
            else
            {
                // With no overflow, both form rows are restored and the footer absorbs the slack,
                // since nDeltaHeight is zero or negative. For example, 9 px of slack raises the
                // footer to 269.
                this.formLayoutPanel.RowStyles[nRowIndex].Height = 60;
                this.formLayoutPanel.RowStyles[this.formLayoutPanel.RowCount - 1].Height = 40;
                nFooterHeight -= nDeltaHeight;
            }

            // Only rows 0, 2 and 4 are written; the spacer rows keep their designer heights.
            this.dialogLayoutPanel.RowStyles[0].Height = nHeaderHeight;
            this.dialogLayoutPanel.RowStyles[2].Height = nDlgFootHeight;
            this.dialogLayoutPanel.RowStyles[4].Height = nFooterHeight;
        }

        /// <summary>
        /// Re-runs the layout on every resize. AdjustLayout changes row heights rather than the
        /// panel's own size.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDialogLayoutSizeChanged(object sender, EventArgs e)
        {
            this.AdjustLayout();
        }

        /// <summary>
        /// components holds the tooltip; disposing it together with the control releases that
        /// component.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree. The web view and scanContainerPanel overlap; the container
        /// holds a top title strip and a content panel with recommendPanel and scanResultPanel.
        /// dialogLayoutPanel stacks image row 0, color grid row 2 and form row 4. AdjustLayout
        /// resizes form row 6 (tags) and the last row 11.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ColorTheme2 colorTheme = new ColorTheme2();
            this.mainLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.groupHintLabel = new DefaultLabel();
            this.buttonLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.useSelectionButton = new StatefulButton();
            this.pickImageButton = new StatefulButton();
            this.dialogLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.formLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.typeLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.colorPreviewPanel = new DesignPanel();
            this.colorPreviewBox = new System.Windows.Forms.PictureBox();
            this.colorTypeComboBox = new FlatComboBox();
            this.typeLabel = new DefaultLabel();
            this.subTypeComboBox = new FlatComboBox();
            this.titleLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.titleTextBox = new PlaceholderTextBox();
            this.titleLabel = new DefaultLabel();
            this.okButtonLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.okButton = new RoundedButton();
            this.tagsLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tagsTextBox = new PlaceholderTextBox();
            this.tagsLabel = new DefaultLabel();
            this.keepTextColorLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.keepTextColorCheckBox = new SyvoMex.AnimCheckBox();
            this.categoryLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.categoryComboBox = new FlatComboBox();
            this.categoryLabel = new DefaultLabel();
            this.colorListPanel = new DesignPanel();
            this.colorGrid = new ThumbnailGridPanel();
            this.colorHintLabel = new System.Windows.Forms.Label();
            this.imageBorderPanel = new DesignPanel();
            this.imagePanel = new DesignPanel();
            this.imagePictureBox = new System.Windows.Forms.PictureBox();
            this.webView = new BrowserControl();
            this.scanResultPanel = new DesignPanel();
            this.recommendPanel = new DesignPanel();
            this.scanContainerPanel = new DesignPanel();
            this.scanContentPanel = new DesignPanel();
            this.scanTitlePanel = new DesignPanel();
            this.scanTipLabel = new DefaultLabel();
            this.scanModeLabel = new DefaultLabel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mainLayoutPanel.SuspendLayout();
            this.buttonLayoutPanel.SuspendLayout();
            this.dialogLayoutPanel.SuspendLayout();
            this.formLayoutPanel.SuspendLayout();
            this.typeLayoutPanel.SuspendLayout();
            this.colorPreviewPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorPreviewBox)).BeginInit();
            this.titleLayoutPanel.SuspendLayout();
            this.okButtonLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
            this.tagsLayoutPanel.SuspendLayout();
            this.keepTextColorLayoutPanel.SuspendLayout();
            this.categoryLayoutPanel.SuspendLayout();
            this.colorListPanel.SuspendLayout();
            this.imageBorderPanel.SuspendLayout();
            this.imagePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imagePictureBox)).BeginInit();
            this.scanResultPanel.SuspendLayout();
            this.recommendPanel.SuspendLayout();
            this.scanContainerPanel.SuspendLayout();
            this.scanContentPanel.SuspendLayout();
            this.scanTitlePanel.SuspendLayout();
            this.SuspendLayout();
            this.mainLayoutPanel.ColumnCount = 1;
            this.mainLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainLayoutPanel.Controls.Add(this.groupHintLabel, 0, 3);
            this.mainLayoutPanel.Controls.Add(this.buttonLayoutPanel, 0, 1);
            this.mainLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.mainLayoutPanel.Name = "mMainLayoutPanel";
            this.mainLayoutPanel.RowCount = 5;
            this.mainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.mainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.mainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.mainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.mainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainLayoutPanel.Size = new System.Drawing.Size(360, 588);
            this.mainLayoutPanel.TabIndex = 1;
            // 
            // groupHintLabel
            // 
            this.groupHintLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.groupHintLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupHintLabel.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.groupHintLabel.ForeColor = System.Drawing.Color.DarkGray;
            this.groupHintLabel.Location = new System.Drawing.Point(5, 290);
            this.groupHintLabel.Margin = new System.Windows.Forms.Padding(5);
            this.groupHintLabel.Name = "l_qk_sxlhdybznqd_2";
            this.groupHintLabel.Size = new System.Drawing.Size(350, 50);
            this.groupHintLabel.TabIndex = 101;
            this.groupHintLabel.Text = "暂不支持选择组合形状";
            // 
            // buttonLayoutPanel
            // 
            this.buttonLayoutPanel.ColumnCount = 5;
            this.buttonLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.buttonLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 91F));
            this.buttonLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.buttonLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 91F));
            this.buttonLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.buttonLayoutPanel.Controls.Add(this.useSelectionButton, 1, 0);
            this.buttonLayoutPanel.Controls.Add(this.pickImageButton, 3, 0);
            this.buttonLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonLayoutPanel.Location = new System.Drawing.Point(0, 150);
            this.buttonLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.buttonLayoutPanel.Name = "mHidButtonLayoutPanel";
            this.buttonLayoutPanel.RowCount = 1;
            this.buttonLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.buttonLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.buttonLayoutPanel.Size = new System.Drawing.Size(360, 120);
            this.buttonLayoutPanel.TabIndex = 0;
            // 
            // useSelectionButton
            // 
            this.useSelectionButton.BackgroundImage = ImageResources2.GetImage012();
            this.useSelectionButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.useSelectionButton.DisabledImage = null;
            this.useSelectionButton.HoverImage = ImageResources2.GetImage62();
            this.useSelectionButton.NormalImage = ImageResources2.GetImage012();
            this.useSelectionButton.PressedImage = ImageResources2.GetImage62();
            this.useSelectionButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.useSelectionButton.DisabledBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.useSelectionButton.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.useSelectionButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.useSelectionButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.useSelectionButton.FlatAppearance.BorderSize = 0;
            this.useSelectionButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.useSelectionButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.useSelectionButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.useSelectionButton.ForeColor = System.Drawing.Color.Transparent;
            this.useSelectionButton.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(94)))), ((int)(((byte)(71)))));
            this.useSelectionButton.HoverBackColor = System.Drawing.Color.White;
            this.useSelectionButton.Location = new System.Drawing.Point(84, 0);
            this.useSelectionButton.Margin = new System.Windows.Forms.Padding(0);
            this.useSelectionButton.Name = "mShapeRecommendButton";
            this.useSelectionButton.NormalBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.useSelectionButton.NormalBackColor = System.Drawing.Color.White;
            this.useSelectionButton.PressedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(94)))), ((int)(((byte)(71)))));
            this.useSelectionButton.PressedBackColor = System.Drawing.Color.White;
            this.useSelectionButton.ShowBorder = true;
            this.useSelectionButton.ShowBackColor = true;
            this.useSelectionButton.Size = new System.Drawing.Size(91, 120);
            this.useSelectionButton.TabIndex = 10;
            this.toolTip.SetToolTip(this.useSelectionButton, "选择当前PPT中的图片形状");
            this.useSelectionButton.UseVisualStyleBackColor = false;
            // 
            // pickImageButton
            // 
            this.pickImageButton.BackgroundImage = ImageResources2.GetImage59();
            this.pickImageButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pickImageButton.DisabledImage = null;
            this.pickImageButton.HoverImage = ImageResources2.GetImage582();
            this.pickImageButton.NormalImage = ImageResources2.GetImage59();
            this.pickImageButton.PressedImage = ImageResources2.GetImage582();
            this.pickImageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pickImageButton.DisabledBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pickImageButton.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pickImageButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pickImageButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pickImageButton.FlatAppearance.BorderSize = 0;
            this.pickImageButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.pickImageButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.pickImageButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pickImageButton.ForeColor = System.Drawing.Color.Transparent;
            this.pickImageButton.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(94)))), ((int)(((byte)(71)))));
            this.pickImageButton.HoverBackColor = System.Drawing.Color.White;
            this.pickImageButton.Location = new System.Drawing.Point(185, 0);
            this.pickImageButton.Margin = new System.Windows.Forms.Padding(0);
            this.pickImageButton.Name = "mColorItenMapButton";
            this.pickImageButton.NormalBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pickImageButton.NormalBackColor = System.Drawing.Color.White;
            this.pickImageButton.PressedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(94)))), ((int)(((byte)(71)))));
            this.pickImageButton.PressedBackColor = System.Drawing.Color.White;
            this.pickImageButton.ShowBorder = true;
            this.pickImageButton.ShowBackColor = true;
            this.pickImageButton.Size = new System.Drawing.Size(91, 120);
            this.pickImageButton.TabIndex = 10;
            this.toolTip.SetToolTip(this.pickImageButton, "识别图片的主体颜色，应用到图片形状");
            this.pickImageButton.UseVisualStyleBackColor = true;
            // 
            // dialogLayoutPanel
            // 
            this.dialogLayoutPanel.BackColor = System.Drawing.Color.White;
            this.dialogLayoutPanel.ColumnCount = 1;
            this.dialogLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.dialogLayoutPanel.Controls.Add(this.formLayoutPanel, 0, 4);
            this.dialogLayoutPanel.Controls.Add(this.colorListPanel, 0, 2);
            this.dialogLayoutPanel.Controls.Add(this.imageBorderPanel, 0, 0);
            this.dialogLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dialogLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.dialogLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.dialogLayoutPanel.Name = "mDlgLayoutPanel";
            this.dialogLayoutPanel.RowCount = 5;
            this.dialogLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 251F));
            this.dialogLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 12F));
            this.dialogLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.dialogLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.dialogLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 230F));
            this.dialogLayoutPanel.Size = new System.Drawing.Size(360, 615);
            this.dialogLayoutPanel.TabIndex = 0;
            // 
            // formLayoutPanel
            // 
            this.formLayoutPanel.ColumnCount = 1;
            this.formLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.formLayoutPanel.Controls.Add(this.typeLayoutPanel, 0, 0);
            this.formLayoutPanel.Controls.Add(this.titleLayoutPanel, 0, 2);
            this.formLayoutPanel.Controls.Add(this.okButtonLayoutPanel, 0, 8);
            this.formLayoutPanel.Controls.Add(this.tagsLayoutPanel, 0, 6);
            this.formLayoutPanel.Controls.Add(this.keepTextColorLayoutPanel, 0, 10);
            this.formLayoutPanel.Controls.Add(this.categoryLayoutPanel, 0, 4);
            this.formLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.formLayoutPanel.Location = new System.Drawing.Point(0, 351);
            this.formLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.formLayoutPanel.Name = "mTxBxLoutPanel";
            this.formLayoutPanel.RowCount = 12;
            this.formLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.formLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 4F));
            this.formLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.formLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 4F));
            this.formLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.formLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 4F));
            this.formLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.formLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.formLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.formLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.formLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.formLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.formLayoutPanel.Size = new System.Drawing.Size(360, 264);
            this.formLayoutPanel.TabIndex = 5;
            // 
            // typeLayoutPanel
            // 
            this.typeLayoutPanel.ColumnCount = 4;
            this.typeLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.typeLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.typeLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.typeLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 42F));
            this.typeLayoutPanel.Controls.Add(this.colorPreviewPanel, 3, 0);
            this.typeLayoutPanel.Controls.Add(this.colorTypeComboBox, 1, 0);
            this.typeLayoutPanel.Controls.Add(this.typeLabel, 0, 0);
            this.typeLayoutPanel.Controls.Add(this.subTypeComboBox, 2, 0);
            this.typeLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.typeLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.typeLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.typeLayoutPanel.Name = "MapMIXTypelTLayouPanel";
            this.typeLayoutPanel.RowCount = 1;
            this.typeLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.typeLayoutPanel.Size = new System.Drawing.Size(360, 26);
            this.typeLayoutPanel.TabIndex = 0;
            // 
            // colorPreviewPanel
            // 
            this.colorPreviewPanel.BackColor = System.Drawing.Color.White;
            this.colorPreviewPanel.DrawBottomLine = true;
            this.colorPreviewPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(228)))), ((int)(((byte)(231)))));
            this.colorPreviewPanel.DrawLeftLine = true;
            this.colorPreviewPanel.DrawRightLine = true;
            this.colorPreviewPanel.DrawTopLine = true;
            this.colorPreviewPanel.ShowBorder = true;
            this.colorPreviewPanel.BorderWidth = 2;
            this.colorPreviewPanel.Controls.Add(this.colorPreviewBox);
            this.colorPreviewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorPreviewPanel.Location = new System.Drawing.Point(319, 1);
            this.colorPreviewPanel.Margin = new System.Windows.Forms.Padding(1);
            this.colorPreviewPanel.Name = "mMixColorPreviewMenelPanel";
            this.colorPreviewPanel.BottomBorderOffset = 0;
            this.colorPreviewPanel.RightBorderOffset = 0;
            this.colorPreviewPanel.Padding = new System.Windows.Forms.Padding(3);
            this.colorPreviewPanel.Size = new System.Drawing.Size(40, 24);
            this.colorPreviewPanel.TabIndex = 104;
            // 
            // colorPreviewBox
            // 
            this.colorPreviewBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.colorPreviewBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorPreviewBox.Location = new System.Drawing.Point(3, 3);
            this.colorPreviewBox.Name = "mMixColorPreviewBoxPictureBox";
            this.colorPreviewBox.Size = new System.Drawing.Size(34, 18);
            this.colorPreviewBox.TabIndex = 104;
            this.colorPreviewBox.TabStop = false;
            // 
            // colorTypeComboBox
            // 
            this.colorTypeComboBox.BackColor = System.Drawing.Color.White;
            this.colorTypeComboBox.SetTag(null);
            this.colorTypeComboBox.HoverBorderColor = System.Drawing.Color.Red;
            this.colorTypeComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorTypeComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.colorTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.colorTypeComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.colorTypeComboBox.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.colorTypeComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(15)))), ((int)(((byte)(15)))));
            this.colorTypeComboBox.FormattingEnabled = true;
            this.colorTypeComboBox.SetArrowColor(System.Drawing.Color.Black);
            this.colorTypeComboBox.SetItemHeight(15);
            this.colorTypeComboBox.Location = new System.Drawing.Point(73, 3);
            this.colorTypeComboBox.MaxDropDownItems = 12;
            this.colorTypeComboBox.Name = "mMixColorMIXTypeComboBox";
            this.colorTypeComboBox.SetHighlightColor(System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234))))));
            this.colorTypeComboBox.Size = new System.Drawing.Size(118, 21);
            this.colorTypeComboBox.TabIndex = 103;
            // 
            // typeLabel
            // 
            this.typeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.typeLabel.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.typeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.typeLabel.Location = new System.Drawing.Point(5, 5);
            this.typeLabel.Margin = new System.Windows.Forms.Padding(5);
            this.typeLabel.Name = "mColorTipsLabel";
            this.typeLabel.Size = new System.Drawing.Size(59, 16);
            this.typeLabel.TabIndex = 102;
            this.typeLabel.Text = "图形目标:";
            // 
            // subTypeComboBox
            // 
            this.subTypeComboBox.BackColor = System.Drawing.Color.White;
            this.subTypeComboBox.SetTag(null);
            this.subTypeComboBox.HoverBorderColor = System.Drawing.Color.Red;
            this.subTypeComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.subTypeComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.subTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.subTypeComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.subTypeComboBox.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.subTypeComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(15)))), ((int)(((byte)(15)))));
            this.subTypeComboBox.FormattingEnabled = true;
            this.subTypeComboBox.SetArrowColor(System.Drawing.Color.Black);
            this.subTypeComboBox.SetItemHeight(15);
            this.subTypeComboBox.Items.AddRange(new object[] {
            "手绘",
            "3D",
            "平面"});
            this.subTypeComboBox.Location = new System.Drawing.Point(197, 3);
            this.subTypeComboBox.MaxDropDownItems = 12;
            this.subTypeComboBox.Name = "mMixColorSPATypeComboBox";
            this.subTypeComboBox.SetHighlightColor(System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234))))));
            this.subTypeComboBox.Size = new System.Drawing.Size(118, 21);
            this.subTypeComboBox.TabIndex = 103;
            // 
            // titleLayoutPanel
            // 
            this.titleLayoutPanel.ColumnCount = 2;
            this.titleLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.titleLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.titleLayoutPanel.Controls.Add(this.titleTextBox, 1, 0);
            this.titleLayoutPanel.Controls.Add(this.titleLabel, 0, 0);
            this.titleLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.titleLayoutPanel.Location = new System.Drawing.Point(0, 30);
            this.titleLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.titleLayoutPanel.Name = "mTitleLayoutPanel";
            this.titleLayoutPanel.RowCount = 1;
            this.titleLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.titleLayoutPanel.Size = new System.Drawing.Size(360, 26);
            this.titleLayoutPanel.TabIndex = 0;
            // 
            // titleTextBox
            // 
            this.titleTextBox.AcceptsReturn = true;
            this.titleTextBox.BackColor = System.Drawing.Color.White;
            this.titleTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.titleTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.titleTextBox.PlaceholderText = "选中文字";
            this.titleTextBox.PlaceholderColor = System.Drawing.Color.Silver;
            this.titleTextBox.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.titleTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(15)))), ((int)(((byte)(15)))));
            this.titleTextBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.titleTextBox.Location = new System.Drawing.Point(72, 2);
            this.titleTextBox.Margin = new System.Windows.Forms.Padding(2);
            this.titleTextBox.Multiline = true;
            this.titleTextBox.Name = "mTitleTextBox";
            this.titleTextBox.ShowBorder = true;
            this.titleTextBox.Size = new System.Drawing.Size(286, 22);
            this.titleTextBox.TabIndex = 103;
            this.titleTextBox.CenterVertically = true;
            this.titleTextBox.AllowNewLine = false;
            // 
            // titleLabel
            // 
            this.titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.titleLabel.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.titleLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.titleLabel.Location = new System.Drawing.Point(5, 5);
            this.titleLabel.Margin = new System.Windows.Forms.Padding(5);
            this.titleLabel.Name = "mTitlelabel";
            this.titleLabel.Size = new System.Drawing.Size(59, 16);
            this.titleLabel.TabIndex = 102;
            this.titleLabel.Text = "动画名称:";
            // 
            // okButtonLayoutPanel
            // 
            this.okButtonLayoutPanel.ColumnCount = 3;
            this.okButtonLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.okButtonLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 128F));
            this.okButtonLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.okButtonLayoutPanel.Controls.Add(this.okButton, 1, 0);
            this.okButtonLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.okButtonLayoutPanel.Location = new System.Drawing.Point(0, 172);
            this.okButtonLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.okButtonLayoutPanel.Name = "mOkDlgBtnLaoutPanel";
            this.okButtonLayoutPanel.RowCount = 1;
            this.okButtonLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.okButtonLayoutPanel.Size = new System.Drawing.Size(360, 26);
            this.okButtonLayoutPanel.TabIndex = 0;
            // 
            // okButton
            // 
            this.okButton.AutoSize = false;
            this.okButton.BackColor = System.Drawing.Color.White;
            this.okButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(94)))), ((int)(((byte)(71)))));
            this.okButton.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(112)))), ((int)(((byte)(92)))));
            this.okButton.PressedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(88)))), ((int)(((byte)(68)))));
            this.okButton.BorderWidth = 1;
            this.okButton.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(94)))), ((int)(((byte)(71)))));
            this.okButton.ButtonFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.okButton.DisabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.okButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.okButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.okButton.ForeColor = System.Drawing.Color.White;
            this.okButton.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(112)))), ((int)(((byte)(92)))));
            this.okButton.Location = new System.Drawing.Point(116, 0);
            this.okButton.Margin = new System.Windows.Forms.Padding(0);
            this.okButton.Name = "button2";
            this.okButton.PressedColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(88)))), ((int)(((byte)(68)))));
            this.okButton.Radius = 0;
            this.okButton.ShowBorder = false;
            this.okButton.Size = new System.Drawing.Size(128, 26);
            this.okButton.TabIndex = 44;
            this.okButton.TabStop = false;
            this.okButton.Text = "搜索应用";
            this.okButton.TextColor = System.Drawing.Color.White;
            this.okButton.DisabledTextColor = System.Drawing.Color.Gray;
            this.okButton.HoverTextColor = System.Drawing.Color.White;
            // 
            // tagsLayoutPanel
            // 
            this.tagsLayoutPanel.ColumnCount = 2;
            this.tagsLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tagsLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tagsLayoutPanel.Controls.Add(this.tagsTextBox, 1, 0);
            this.tagsLayoutPanel.Controls.Add(this.tagsLabel, 0, 0);
            this.tagsLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tagsLayoutPanel.Location = new System.Drawing.Point(0, 90);
            this.tagsLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tagsLayoutPanel.Name = "mTbLayoutPanel";
            this.tagsLayoutPanel.RowCount = 1;
            this.tagsLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tagsLayoutPanel.Size = new System.Drawing.Size(360, 60);
            this.tagsLayoutPanel.TabIndex = 0;
            // 
            // tagsTextBox
            // 
            this.tagsTextBox.AcceptsReturn = true;
            this.tagsTextBox.BackColor = System.Drawing.Color.White;
            this.tagsTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tagsTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tagsTextBox.PlaceholderText = "";
            this.tagsTextBox.PlaceholderColor = System.Drawing.Color.Silver;
            this.tagsTextBox.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.tagsTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(15)))), ((int)(((byte)(15)))));
            this.tagsTextBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tagsTextBox.Location = new System.Drawing.Point(73, 3);
            this.tagsTextBox.Multiline = true;
            this.tagsTextBox.Name = "mTagsTextBox";
            this.tagsTextBox.ShowBorder = true;
            this.tagsTextBox.Size = new System.Drawing.Size(284, 54);
            this.tagsTextBox.TabIndex = 104;
            this.tagsTextBox.CenterVertically = false;
            this.tagsTextBox.AllowNewLine = false;
            // 
            // tagsLabel
            // 
            this.tagsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tagsLabel.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.tagsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.tagsLabel.Location = new System.Drawing.Point(5, 5);
            this.tagsLabel.Margin = new System.Windows.Forms.Padding(5);
            this.tagsLabel.Name = "mTagslabel";
            this.tagsLabel.Size = new System.Drawing.Size(59, 17);
            this.tagsLabel.TabIndex = 102;
            this.tagsLabel.Text = "搜索TAG:";
            // 
            // keepTextColorLayoutPanel
            // 
            this.keepTextColorLayoutPanel.ColumnCount = 3;
            this.keepTextColorLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.keepTextColorLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.keepTextColorLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.keepTextColorLayoutPanel.Controls.Add(this.keepTextColorCheckBox, 1, 0);
            this.keepTextColorLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keepTextColorLayoutPanel.Location = new System.Drawing.Point(0, 204);
            this.keepTextColorLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.keepTextColorLayoutPanel.Name = "mYesTextColorCheckBoxLayoutPanel";
            this.keepTextColorLayoutPanel.RowCount = 1;
            this.keepTextColorLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.keepTextColorLayoutPanel.Size = new System.Drawing.Size(360, 20);
            this.keepTextColorLayoutPanel.TabIndex = 0;
            // 
            // keepTextColorCheckBox
            // 
            this.keepTextColorCheckBox.AutoSize = true;
            this.keepTextColorCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.keepTextColorCheckBox.BindData = null;
            this.keepTextColorCheckBox.BRectangle = true;
            this.keepTextColorCheckBox.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.keepTextColorCheckBox.ForeColor = System.Drawing.Color.Silver;
            this.keepTextColorCheckBox.Location = new System.Drawing.Point(118, 3);
            this.keepTextColorCheckBox.Name = "mKeepTextColorBox";
            this.keepTextColorCheckBox.Size = new System.Drawing.Size(123, 14);
            this.keepTextColorCheckBox.TabIndex = 46;
            this.keepTextColorCheckBox.Text = "保留原形状文本颜色";
            this.keepTextColorCheckBox.UseVisualStyleBackColor = true;
            // 
            // categoryLayoutPanel
            // 
            this.categoryLayoutPanel.ColumnCount = 2;
            this.categoryLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.categoryLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.categoryLayoutPanel.Controls.Add(this.categoryComboBox, 1, 0);
            this.categoryLayoutPanel.Controls.Add(this.categoryLabel, 0, 0);
            this.categoryLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.categoryLayoutPanel.Location = new System.Drawing.Point(0, 60);
            this.categoryLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.categoryLayoutPanel.Name = "mTagsLayoutPanel";
            this.categoryLayoutPanel.RowCount = 1;
            this.categoryLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.categoryLayoutPanel.Size = new System.Drawing.Size(360, 26);
            this.categoryLayoutPanel.TabIndex = 5;
            // 
            // categoryComboBox
            // 
            this.categoryComboBox.BackColor = System.Drawing.Color.White;
            this.categoryComboBox.SetTag(null);
            this.categoryComboBox.HoverBorderColor = System.Drawing.Color.Red;
            this.categoryComboBox.DisplayMember = "StrText";
            this.categoryComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.categoryComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.categoryComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.categoryComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.categoryComboBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.categoryComboBox.ForeColor = System.Drawing.Color.Black;
            this.categoryComboBox.FormattingEnabled = true;
            this.categoryComboBox.SetArrowColor(System.Drawing.Color.Black);
            this.categoryComboBox.SetItemHeight(15);
            this.categoryComboBox.Location = new System.Drawing.Point(73, 3);
            this.categoryComboBox.MaxDropDownItems = 12;
            this.categoryComboBox.Name = "mTagscomboBox";
            this.categoryComboBox.AllowNoSelection = true;
            this.categoryComboBox.SetHighlightColor(System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234))))));
            this.categoryComboBox.Size = new System.Drawing.Size(284, 21);
            this.categoryComboBox.TabIndex = 107;
            this.categoryComboBox.ValueMember = "ObjValue";
            // 
            // categoryLabel
            // 
            this.categoryLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.categoryLabel.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.categoryLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.categoryLabel.Location = new System.Drawing.Point(5, 5);
            this.categoryLabel.Margin = new System.Windows.Forms.Padding(5);
            this.categoryLabel.Name = "mTypeslabel";
            this.categoryLabel.Size = new System.Drawing.Size(59, 16);
            this.categoryLabel.TabIndex = 102;
            this.categoryLabel.Text = "自建TAG:";
            // 
            // colorListPanel
            // 
            this.colorListPanel.BackColor = System.Drawing.Color.White;
            this.colorListPanel.DrawBottomLine = true;
            this.colorListPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(228)))), ((int)(((byte)(231)))));
            this.colorListPanel.DrawLeftLine = true;
            this.colorListPanel.DrawRightLine = true;
            this.colorListPanel.DrawTopLine = true;
            this.colorListPanel.ShowBorder = true;
            this.colorListPanel.BorderWidth = 2;
            this.colorListPanel.Controls.Add(this.colorGrid);
            this.colorListPanel.Controls.Add(this.colorHintLabel);
            this.colorListPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorListPanel.Location = new System.Drawing.Point(0, 263);
            this.colorListPanel.Margin = new System.Windows.Forms.Padding(0);
            this.colorListPanel.Name = "mOkDlgLabelMaxPanel";
            this.colorListPanel.BottomBorderOffset = 0;
            this.colorListPanel.RightBorderOffset = 0;
            this.colorListPanel.Padding = new System.Windows.Forms.Padding(1);
            this.colorListPanel.Size = new System.Drawing.Size(360, 80);
            this.colorListPanel.TabIndex = 6;
            // 
            // colorGrid
            // 
            this.colorGrid.AutoScroll = true;
            this.colorGrid.BackColor = System.Drawing.Color.White;
            this.colorGrid.AllowDeselect = false;
            this.colorGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorGrid.ItemBackColor = System.Drawing.Color.Transparent;
            this.colorGrid.ItemFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.colorGrid.TextColor = System.Drawing.Color.Black;
            this.colorGrid.BorderColor = System.Drawing.Color.Transparent;
            this.colorGrid.CaptureBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(228)))), ((int)(((byte)(220)))));
            this.colorGrid.SelectedItemFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.colorGrid.SelectedTextColor = System.Drawing.Color.Black;
            this.colorGrid.HorizontalSpacing = 9;
            this.colorGrid.Colors = colorTheme;
            this.colorGrid.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(180)))), ((int)(((byte)(157)))));
            this.colorGrid.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(98)))), ((int)(((byte)(76)))));
            this.colorGrid.ItemSize = new System.Drawing.Size(25, 25);
            this.colorGrid.VerticalSpacing = 10;
            this.colorGrid.Location = new System.Drawing.Point(1, 1);
            this.colorGrid.Margin = new System.Windows.Forms.Padding(0);
            this.colorGrid.MultiSelect = true;
            this.colorGrid.Name = "mColorThmeControl";
            this.colorGrid.PanelBackColor = System.Drawing.Color.White;
            this.colorGrid.OrderMode = AnchorMode.Left;
            this.colorGrid.Direction = ScrollMode.Vertical;
            this.colorGrid.Style = LayoutMode.Wrap;
            this.colorGrid.PanelPadding = new System.Windows.Forms.Padding(11, 8, 2, 1);
            this.colorGrid.RoundedCorners = true;
            this.colorGrid.UseBalloonTips = false;
            this.colorGrid.ShowTooltips = true;
            this.colorGrid.Size = new System.Drawing.Size(358, 59);
            this.colorGrid.TabIndex = 88;
            // 
            // colorHintLabel
            // 
            this.colorHintLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.colorHintLabel.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.colorHintLabel.ForeColor = System.Drawing.Color.LightGray;
            this.colorHintLabel.Location = new System.Drawing.Point(1, 60);
            this.colorHintLabel.Margin = new System.Windows.Forms.Padding(0);
            this.colorHintLabel.Name = "mColorHdLabel";
            this.colorHintLabel.Size = new System.Drawing.Size(358, 19);
            this.colorHintLabel.TabIndex = 96;
            this.colorHintLabel.Text = "当前渐变色";
            this.colorHintLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // imageBorderPanel
            // 
            this.imageBorderPanel.BackColor = System.Drawing.Color.White;
            this.imageBorderPanel.DrawBottomLine = true;
            this.imageBorderPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(228)))), ((int)(((byte)(231)))));
            this.imageBorderPanel.DrawLeftLine = true;
            this.imageBorderPanel.DrawRightLine = true;
            this.imageBorderPanel.DrawTopLine = true;
            this.imageBorderPanel.ShowBorder = true;
            this.imageBorderPanel.BorderWidth = 2;
            this.imageBorderPanel.Controls.Add(this.imagePanel);
            this.imageBorderPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageBorderPanel.Location = new System.Drawing.Point(0, 0);
            this.imageBorderPanel.Margin = new System.Windows.Forms.Padding(0);
            this.imageBorderPanel.Name = "mImageLayoutPanel";
            this.imageBorderPanel.BottomBorderOffset = 0;
            this.imageBorderPanel.RightBorderOffset = 0;
            this.imageBorderPanel.Padding = new System.Windows.Forms.Padding(15);
            this.imageBorderPanel.Size = new System.Drawing.Size(360, 251);
            this.imageBorderPanel.TabIndex = 4;
            // 
            // imagePanel
            // 
            this.imagePanel.BackColor = System.Drawing.Color.White;
            this.imagePanel.DrawBottomLine = true;
            this.imagePanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(228)))), ((int)(((byte)(231)))));
            this.imagePanel.DrawLeftLine = true;
            this.imagePanel.DrawRightLine = true;
            this.imagePanel.DrawTopLine = true;
            this.imagePanel.ShowBorder = false;
            this.imagePanel.BorderWidth = 2;
            this.imagePanel.Controls.Add(this.imagePictureBox);
            this.imagePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imagePanel.Location = new System.Drawing.Point(15, 15);
            this.imagePanel.Margin = new System.Windows.Forms.Padding(0);
            this.imagePanel.Name = "mImagePicturebox";
            this.imagePanel.BottomBorderOffset = 0;
            this.imagePanel.RightBorderOffset = 0;
            this.imagePanel.Size = new System.Drawing.Size(330, 221);
            this.imagePanel.TabIndex = 5;
            // 
            // imagePictureBox
            // 
            this.imagePictureBox.BackColor = System.Drawing.Color.Transparent;
            this.imagePictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imagePictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imagePictureBox.Location = new System.Drawing.Point(0, 0);
            this.imagePictureBox.Margin = new System.Windows.Forms.Padding(0);
            this.imagePictureBox.Name = "mImagePictureBox";
            this.imagePictureBox.Size = new System.Drawing.Size(330, 221);
            this.imagePictureBox.TabIndex = 0;
            this.imagePictureBox.TabStop = false;
            this.toolTip.SetToolTip(this.imagePictureBox, "双击从形状库中推荐颜色");
            // 
            // webView
            // 
            this.webView.Location = new System.Drawing.Point(3, 3);
            this.webView.MinimumSize = new System.Drawing.Size(20, 20);
            this.webView.Name = "mShapeColorScriptingWeb";
            this.webView.ScriptErrorsSuppressed = true;
            this.webView.ScrollBarsEnabled = false;
            this.webView.Size = new System.Drawing.Size(360, 665);
            this.webView.TabIndex = 0;
            // 
            // scanResultPanel
            // 
            this.scanResultPanel.DrawBottomLine = true;
            this.scanResultPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.scanResultPanel.DrawLeftLine = true;
            this.scanResultPanel.DrawRightLine = true;
            this.scanResultPanel.DrawTopLine = true;
            this.scanResultPanel.ShowBorder = false;
            this.scanResultPanel.BorderWidth = 2;
            this.scanResultPanel.Controls.Add(this.dialogLayoutPanel);
            this.scanResultPanel.Location = new System.Drawing.Point(394, 15);
            this.scanResultPanel.Name = "mScanModePanel";
            this.scanResultPanel.BottomBorderOffset = 0;
            this.scanResultPanel.RightBorderOffset = 0;
            this.scanResultPanel.Size = new System.Drawing.Size(360, 615);
            this.scanResultPanel.TabIndex = 2;
            // 
            // recommendPanel
            // 
            this.recommendPanel.DrawBottomLine = true;
            this.recommendPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.recommendPanel.DrawLeftLine = true;
            this.recommendPanel.DrawRightLine = true;
            this.recommendPanel.DrawTopLine = true;
            this.recommendPanel.ShowBorder = false;
            this.recommendPanel.BorderWidth = 2;
            this.recommendPanel.Controls.Add(this.mainLayoutPanel);
            this.recommendPanel.Location = new System.Drawing.Point(17, 15);
            this.recommendPanel.Name = "mRecommendColorScanModePanel";
            this.recommendPanel.BottomBorderOffset = 0;
            this.recommendPanel.RightBorderOffset = 0;
            this.recommendPanel.Size = new System.Drawing.Size(360, 588);
            this.recommendPanel.TabIndex = 3;
            // 
            // scanContainerPanel
            // 
            this.scanContainerPanel.BackColor = System.Drawing.Color.White;
            this.scanContainerPanel.DrawBottomLine = true;
            this.scanContainerPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.scanContainerPanel.DrawLeftLine = true;
            this.scanContainerPanel.DrawRightLine = true;
            this.scanContainerPanel.DrawTopLine = true;
            this.scanContainerPanel.ShowBorder = false;
            this.scanContainerPanel.BorderWidth = 2;
            this.scanContainerPanel.Controls.Add(this.scanContentPanel);
            this.scanContainerPanel.Controls.Add(this.scanTitlePanel);
            this.scanContainerPanel.Location = new System.Drawing.Point(383, 3);
            this.scanContainerPanel.Name = "mScanModeContainerPanel";
            this.scanContainerPanel.BottomBorderOffset = 0;
            this.scanContainerPanel.RightBorderOffset = 0;
            this.scanContainerPanel.Size = new System.Drawing.Size(772, 665);
            this.scanContainerPanel.TabIndex = 4;
            // 
            // scanContentPanel
            // 
            this.scanContentPanel.DrawBottomLine = true;
            this.scanContentPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.scanContentPanel.DrawLeftLine = true;
            this.scanContentPanel.DrawRightLine = true;
            this.scanContentPanel.DrawTopLine = true;
            this.scanContentPanel.ShowBorder = false;
            this.scanContentPanel.BorderWidth = 2;
            this.scanContentPanel.Controls.Add(this.recommendPanel);
            this.scanContentPanel.Controls.Add(this.scanResultPanel);
            this.scanContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scanContentPanel.Location = new System.Drawing.Point(0, 23);
            this.scanContentPanel.Name = "mScanModeContentPanel";
            this.scanContentPanel.BottomBorderOffset = 0;
            this.scanContentPanel.RightBorderOffset = 0;
            this.scanContentPanel.Size = new System.Drawing.Size(772, 642);
            this.scanContentPanel.TabIndex = 1;
            // 
            // scanTitlePanel
            // 
            this.scanTitlePanel.DrawBottomLine = true;
            this.scanTitlePanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.scanTitlePanel.DrawLeftLine = true;
            this.scanTitlePanel.DrawRightLine = true;
            this.scanTitlePanel.DrawTopLine = true;
            this.scanTitlePanel.ShowBorder = false;
            this.scanTitlePanel.BorderWidth = 2;
            this.scanTitlePanel.Controls.Add(this.scanTipLabel);
            this.scanTitlePanel.Controls.Add(this.scanModeLabel);
            this.scanTitlePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.scanTitlePanel.Location = new System.Drawing.Point(0, 0);
            this.scanTitlePanel.Name = "mScnaModeTitlePanel";
            this.scanTitlePanel.BottomBorderOffset = 0;
            this.scanTitlePanel.RightBorderOffset = 0;
            this.scanTitlePanel.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.scanTitlePanel.Size = new System.Drawing.Size(772, 23);
            this.scanTitlePanel.TabIndex = 0;
            // 
            // scanTipLabel
            // 
            this.scanTipLabel.BackColor = System.Drawing.Color.Transparent;
            this.scanTipLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.scanTipLabel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.scanTipLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.scanTipLabel.Location = new System.Drawing.Point(81, 3);
            this.scanTipLabel.Name = "mScanModeTipLabel";
            this.scanTipLabel.Size = new System.Drawing.Size(63, 17);
            this.scanTipLabel.TabIndex = 1;
            this.scanTipLabel.Text = "扫描结果";
            this.scanTipLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // scanModeLabel
            // 
            this.scanModeLabel.BackColor = System.Drawing.Color.Transparent;
            this.scanModeLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.scanModeLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.scanModeLabel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.scanModeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.scanModeLabel.Location = new System.Drawing.Point(0, 3);
            this.scanModeLabel.Name = "mScanModeButton";
            this.scanModeLabel.Size = new System.Drawing.Size(81, 17);
            this.scanModeLabel.TabIndex = 0;
            this.scanModeLabel.Text = "扫描图片";
            this.scanModeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ShapeColorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.scanContainerPanel);
            this.Controls.Add(this.webView);
            this.Name = "mShapeColorRecommendationControl";
            this.Size = new System.Drawing.Size(1180, 686);
            this.mainLayoutPanel.ResumeLayout(false);
            this.buttonLayoutPanel.ResumeLayout(false);
            this.dialogLayoutPanel.ResumeLayout(false);
            this.formLayoutPanel.ResumeLayout(false);
            this.typeLayoutPanel.ResumeLayout(false);
            this.typeLayoutPanel.PerformLayout();
            this.colorPreviewPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.colorPreviewBox)).EndInit();
            this.titleLayoutPanel.ResumeLayout(false);
            this.titleLayoutPanel.PerformLayout();
            this.okButtonLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
            this.tagsLayoutPanel.ResumeLayout(false);
            this.tagsLayoutPanel.PerformLayout();
            this.keepTextColorLayoutPanel.ResumeLayout(false);
            this.keepTextColorLayoutPanel.PerformLayout();
            this.categoryLayoutPanel.ResumeLayout(false);
            this.categoryLayoutPanel.PerformLayout();
            this.colorListPanel.ResumeLayout(false);
            this.imageBorderPanel.ResumeLayout(false);
            this.imagePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imagePictureBox)).EndInit();
            this.scanResultPanel.ResumeLayout(false);
            this.recommendPanel.ResumeLayout(false);
            this.scanContainerPanel.ResumeLayout(false);
            this.scanContentPanel.ResumeLayout(false);
            this.scanTitlePanel.ResumeLayout(false);
            this.scanTitlePanel.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Matches OnColorAnalysisDone so AnalyzeColors can pass it to Invoke with the five results
        /// in parameter order.
        /// </summary>
        private delegate void ColorAnalysisCallback(SyvoMex.BaseResult res, Bitmap backGroundImage, List<EllipseItemRenderer> colorItems, List<ValueItem> colorBelongItems, Dictionary<HslColor.ColorName, int> spaceCount);
    }
}
