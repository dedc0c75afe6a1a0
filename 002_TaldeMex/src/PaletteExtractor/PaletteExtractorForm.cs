/*
 * Loads a picture from an image file, from the selected shapes or from a selected slide, shrinks
 * it to fit the slide size, and runs AnimationPublisher.ExtractPalette to get a background image
 * and colour swatch items for the grid. A normal load snapshots the bitmap and panel size, runs
 * the extraction on a background thread, and marshals the result back through Invoke to
 * OnProcessingCompleted. Alt-clicking with several slides selected runs the extraction on the UI
 * thread for each slide and writes a swatch row onto it. The Create button then inserts slides or
 * shapes for the current grid contents, chosen by the layout combo index. The source fields and
 * the isProcessing flag are shared by all of these paths.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Animation.Publishing;
using AnimationModels;
using App.Animation.Shared;
using App.Common;
using App.Controls;
using App.Controls2;
using App.EllipseRendering;
using App.Images;
using App.Layout;
using App.Rendering;
using App.Themes;
using ColorModels;
using Controls;
using Controls2;
using Conversion;
using Dialogs3;
using Enums;
using Enums2;
using Enums3;
using Labels;
using Layout;
using PowerPointClipboard;
using PowerPointTools2;
using Resources3;
using ShapeArrangement;
using SortablePanels;
using Telemetry.Usage;
using ThumbnailGrid;
using File = System.IO.File;
using Path = System.IO.Path;
using Color = System.Drawing.Color;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
using Shapes = Microsoft.Office.Interop.PowerPoint.Shapes;
using ShapeRange = Microsoft.Office.Interop.PowerPoint.ShapeRange;
using Slide = Microsoft.Office.Interop.PowerPoint.Slide;
using SlideRange = Microsoft.Office.Interop.PowerPoint.SlideRange;
using Slides = Microsoft.Office.Interop.PowerPoint.Slides;
using PpSlideLayout = Microsoft.Office.Interop.PowerPoint.PpSlideLayout;
using MsoAutoShapeType = Microsoft.Office.Core.MsoAutoShapeType;
using MsoFileDialogType = Microsoft.Office.Core.MsoFileDialogType;
using MsoTriState = Microsoft.Office.Core.MsoTriState;

namespace PaletteExtractor
{
    internal class PaletteExtractorForm : TitleBarForm
    {
        private Dictionary<Color, int> colorCounts = new Dictionary<Color, int>();
        /// <summary>
        /// The bitmap shown in the preview after a successful run. ScaleToSlideSize may replace it
        /// with a smaller copy, so it can differ from the file at sourceImagePath.
        /// </summary>
        private Bitmap sourceBitmap;
        /// <summary>
        /// The file the current picture was read from. CreateButton_Click inserts this file itself,
        /// not the scaled bitmap, onto the new slide.
        /// </summary>
        private string sourceImagePath = string.Empty;

        /// <summary>
        /// ChooseImageFile compares a newly picked path against this value to skip reprocessing the
        /// same file while the grid still holds its swatches.
        /// </summary>
        private string selectedFilePath = "";
        private bool hasResult;
        /// <summary>
        /// Guards StartProcessing against a second run. It is cleared only in
        /// OnProcessingCompleted, which also re-enables the Create button.
        /// </summary>
        private bool isProcessing;
        /// <summary>
        /// Set on the UI thread just before the worker starts, so ProcessImage reads these fields
        /// and never touches controls from the background thread.
        /// </summary>
        private Bitmap processingBitmap;
        private Size processingSize;
        private bool isDirty;
        /// <summary>
        /// Has the same signature as OnProcessingCompleted, so the worker thread can pass that
        /// method to Invoke with the five results as arguments.
        /// </summary>
        private delegate void AnalysisResultHandler(SyvoMex.BaseResult res, Bitmap backGroundImage, List<EllipseItemRenderer> colorItems, List<ValueItem> colorBelongItems, Dictionary<HslColor.ColorName, int> spaceCount);
        /// <summary>
        /// Shapes the picture was exported from. CreateColorShapes places the swatch row under
        /// them, and when the list is empty it uses the first selected slide instead.
        /// </summary>
        private List<Shape> sourceShapes = new List<Shape>();

        public PaletteExtractorForm()
        {
            // The grid's empty text is set after InitializeComponent, and index 0 makes the first
            // layout option the default for CreateButton_Click.
            InitializeComponent();
            colorGridPanel.EmptyText = StringTable.GetString2(186172);
            ComboBoxColor.SelectedIndex = 0;
        }

        /// <summary>
        /// Routes a click on the preview. Ctrl, or having neither shapes nor slides selected, opens
        /// the file picker. Alt with more than one slide selected handles each slide in turn. Any
        /// other case loads the current selection.
        /// </summary>
        private void PictureBox_MouseClick(object sender, MouseEventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(124070), StringTable.GetString2(175532), StringTable.GetString2(72488), StringTable.GetString2(175542));
            if (PowerPointHelpers.IsControlPressed() || (!PowerPointHelpers.HasSelectedShapes(null) && !PowerPointHelpers.HasSelectedSlides(null)))
            {
                ChooseImageFile(sender, EventArgs.Empty);
                return;
            }

            // Each slide is processed synchronously rather than through StartProcessing. The grid
            // must already hold that slide's swatches when they are read back a few lines later,
            // and a background run would not have finished by then.
            if (PowerPointHelpers.IsAltPressed() && PowerPointHelpers.HasSelectedSlides(null) && PowerPointHelpers.GetSelectedSlides().Count > 1)
            {
                SlideRange slideRange = PowerPointHelpers.GetSelectedSlides();

                foreach (Slide slide in slideRange)
                {
                    // Selecting the slide makes GetSelectedSlides()[1] point at it.
                    // CreateColorShapes relies on that to place the row when sourceShapes is
                    // empty.
                    slide.Select();
                    // The temp name comes from the current file time, so each slide in the loop
                    // writes to its own file.
                    string getPictureForColorTheme = Path.GetTempPath() + DateTime.Now.ToFileTime().ToString() + ".png";
                    // A slide holding exactly one shape is exported as that shape, which also
                    // gives CreateColorShapes a source to place the row under. Any other slide is
                    // exported whole, and sourceShapes is emptied so the row goes onto that slide.
                    if (PowerPointHelpers.HasSelectedSlides(null) && (slide.Shapes.Count == 1))
                    {
                        ShapeRange currentSelectShapes = slide.Shapes.Range();
                        sourceShapes.Clear();
                        sourceShapes.AddRange(ShapeArranger.GetInstance().ListShapes(currentSelectShapes).ToArray());
                        getPictureForColorTheme = PowerPointHelper2.ExportShapeRangeToTempFile(currentSelectShapes, true);
                    }
                    else
                    {
                        sourceShapes.Clear();
                        slide.Export(getPictureForColorTheme, "png", 0, 0);
                    }
                    if (File.Exists(getPictureForColorTheme))
                    {
                        sourceImagePath = getPictureForColorTheme;
                        sourceBitmap = (Bitmap)Image.FromFile(getPictureForColorTheme);
                        selectedFilePath = getPictureForColorTheme;
                        ScaleToSlideSize(ref sourceBitmap);
                        isProcessing = true;
                        hasResult = false;
                        CircleButton.Enabled = false;
                        colorGridPanel.EmptyText = "Processing Image ...";
                        colorGridPanel.ClearItems();
                        processingBitmap = sourceBitmap;
                        processingSize = BackPanel.Size;

                        SyvoMex.BaseResult res = AnimationPublisher.ExtractPalette(processingBitmap, processingSize, out Bitmap backGroundImage, out List<EllipseItemRenderer> colorItems,
                            out List<ValueItem> colorBelongItems, out Dictionary<HslColor.ColorName, int> spaceCount);
                        // Calls the same completion handler as the threaded path. It fills the
                        // grid and clears isProcessing before the swatches are read back.
                        OnProcessingCompleted(res, backGroundImage, colorItems, colorBelongItems, spaceCount);
                        // Takes at most the first eight grid items in grid order. For example, a
                        // slide yielding twelve colours gets a row of eight.
                        int maxColorCount = 8;
                        List<EllipseItemRenderer> colorItems2 = new List<EllipseItemRenderer>();
                        List<GridCell> newColorItems = colorGridPanel.GetItems();
                        for (int i = 0; i < maxColorCount && i < newColorItems.Count; i++)
                            colorItems2.Add((EllipseItemRenderer)newColorItems[i]);
                        // Passing false means no backing rectangle is added. isCombine keeps its
                        // default, so the swatches are not grouped.
                        CreateColorShapes(colorItems2, sourceShapes, false);
                        isProcessing = false;
                    }
                }
            }
            else
            {
                LoadFromSelection(sender, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Returns early when both pixel dimensions already fit within the slide size. Otherwise it
        /// draws the image into a new bitmap sized by ComputeFitRectangle and swaps it into the ref
        /// argument. For example, on a 960 by 540 slide an 800 by 500 image is kept as it is, but a
        /// 1000 by 400 image is redrawn because its width exceeds the slide.
        /// </summary>
        private void ScaleToSlideSize(ref Bitmap picturebox2Bitmap)
        {
            SizeF ss1 = PowerPointHelpers.GetSlideSize();
            if ((picturebox2Bitmap.Width <= ss1.Width) && (picturebox2Bitmap.Height <= ss1.Height))
                return;

            RectangleF ss2 = ShapeArranger.GetInstance().ComputeFitRectangle(ss1, new SizeF(picturebox2Bitmap.Width, picturebox2Bitmap.Height), false);
            // Indexed pixel formats are promoted to 32bpp ARGB because GDI+ cannot create a
            // Graphics on an indexed bitmap.
            Bitmap bmp = new Bitmap((int)ss2.Width, (int)ss2.Height, (picturebox2Bitmap.PixelFormat & System.Drawing.Imaging.PixelFormat.Indexed) != 0 ? System.Drawing.Imaging.PixelFormat.Format32bppArgb : picturebox2Bitmap.PixelFormat);
            bmp.SetResolution(120, 120);

            Graphics gg = Graphics.FromImage(bmp);

            gg.InterpolationMode = InterpolationMode.HighQualityBilinear;
            gg.SmoothingMode = SmoothingMode.None;
            gg.CompositingQuality = CompositingQuality.HighQuality;

            gg.DrawImage(picturebox2Bitmap, new Rectangle(0, 0, (int)ss2.Width, (int)ss2.Height),
                new Rectangle(0, 0, picturebox2Bitmap.Width, picturebox2Bitmap.Height), GraphicsUnit.Pixel);
            try
            {
                // The caller's original bitmap is released before the reference is replaced, and
                // any error during disposal is ignored.
                picturebox2Bitmap.Dispose();
            }
            catch
            { }
            picturebox2Bitmap = bmp;
        }
        /// <summary>
        /// Selected shapes take priority over slides. Only the first selected slide is used, and
        /// sourceShapes is cleared first so a slide export leaves it empty.
        /// </summary>
        private void LoadFromSelection(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(124070), StringTable.GetString2(175324), StringTable.GetString2(72488), StringTable.GetString2(175334));
            sourceShapes.Clear();
            if (PowerPointHelpers.HasSelectedShapes(null))
            {
                ShapeRange currentSelectShape = PowerPointHelpers.GetSelectedShapeRange();
                sourceShapes.AddRange(ShapeArranger.GetInstance().ListShapes(currentSelectShape).ToArray());
                var getPictureForColorTheme = PowerPointHelper2.ExportShapeRangeToTempFile(currentSelectShape, true);
                if (File.Exists(getPictureForColorTheme))
                {
                    sourceImagePath = getPictureForColorTheme;
                    sourceBitmap = (Bitmap)Image.FromFile(getPictureForColorTheme);
                    selectedFilePath = getPictureForColorTheme;
                    ScaleToSlideSize(ref sourceBitmap);
                    StartProcessing();
                }
            }
            else if (PowerPointHelpers.HasSelectedSlides(null))
            {
                var getPictureForColorTheme = Path.GetTempPath() + DateTime.Now.ToFileTime().ToString() + ".png";
                // Slide collections in the PowerPoint object model are 1-based, so [1] is the
                // first selected slide. A slide with exactly one shape is exported as that shape
                // so it can serve as the placement source.
                if (PowerPointHelpers.HasSelectedSlides(null) && (PowerPointHelpers.GetSelectedSlides()[1].Shapes.Count == 1))
                {
                    ShapeRange currentSelectShape = PowerPointHelpers.GetSelectedSlides()[1].Shapes.Range();
                    sourceShapes.AddRange(ShapeArranger.GetInstance().ListShapes(currentSelectShape).ToArray());
                    getPictureForColorTheme = PowerPointHelper2.ExportShapeRangeToTempFile(currentSelectShape, true);
                }
                else
                {
                    PowerPointHelpers.GetSelectedSlides()[1].Export(getPictureForColorTheme, "png", 0, 0);
                }
                if (File.Exists(getPictureForColorTheme))
                {
                    sourceImagePath = getPictureForColorTheme;
                    sourceBitmap = (Bitmap)Image.FromFile(getPictureForColorTheme);
                    selectedFilePath = getPictureForColorTheme;
                    ScaleToSlideSize(ref sourceBitmap);
                    StartProcessing();
                }
            }
        }
        /// <summary>
        /// Opens the Office file picker through the host application, limited to one common image
        /// file.
        /// </summary>
        private void ChooseImageFile(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(124070), StringTable.GetString2(175352), StringTable.GetString2(72488), StringTable.GetString2(175362));
            var dialog = AnimationStore.CurrentAnimation.Application.FileDialog[MsoFileDialogType.msoFileDialogFilePicker];
            dialog.AllowMultiSelect = false;
            dialog.Filters.Add("Image Files", "*.jpg;*.jpeg;*.png;*.bmp;*.gif", Type.Missing);
            dialog.FilterIndex = 1;
            dialog.ButtonName = "Choose";
            dialog.Title = "TaldeMex";
            // Office FileDialog.Show returns -1 when the user presses the action button and 0 on
            // cancel.
            if (dialog.Show() == -1)
            {
                if (File.Exists(dialog.SelectedItems.Item(1)))
                {
                    // Picking the same file again while the grid already has swatches does
                    // nothing, which keeps any current grid selection.
                    if (selectedFilePath == dialog.SelectedItems.Item(1) && colorGridPanel.GetItems().Count > 0)
                    {
                        return;
                    }
                    selectedFilePath = dialog.SelectedItems.Item(1);
                    sourceImagePath = selectedFilePath;
                    sourceBitmap = (Bitmap)Image.FromFile(selectedFilePath);
                    ScaleToSlideSize(ref sourceBitmap);
                    StartProcessing();
                }
            }
        }
        /// <summary>
        /// Resets the UI to a processing state, captures the inputs, then starts a background
        /// thread so the window stays responsive during extraction. IsBackground keeps the thread
        /// from holding the process open.
        /// </summary>
        private void StartProcessing()
        {
            if (isProcessing)
                return;
            isProcessing = true;
            hasResult = false;
            CircleButton.Enabled = false;
            colorGridPanel.EmptyText = "Processing Image ...";
            colorGridPanel.ClearItems();
            processingBitmap = sourceBitmap;
            processingSize = BackPanel.Size;
            Thread thread = new Thread(ProcessImage);
            thread.IsBackground = true;
            thread.Start();
        }
        /// <summary>
        /// Runs on the worker thread. Invoke blocks until OnProcessingCompleted has finished on the
        /// UI thread.
        /// </summary>
        private void ProcessImage()
        {
            SyvoMex.BaseResult res = AnimationPublisher.ExtractPalette(processingBitmap, processingSize, out Bitmap backGroundImage, out List<EllipseItemRenderer> colorItems,
                out List<ValueItem> colorBelongItems, out Dictionary<HslColor.ColorName, int> spaceCount);
            try
            {
                Invoke(new AnalysisResultHandler(OnProcessingCompleted),
                     new object[]{
                            res,
                            backGroundImage,
                            colorItems,
                            colorBelongItems,
                            spaceCount,
                    });
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException) when (IsDisposed || Disposing || !IsHandleCreated)
            {
            }
        }
        /// <summary>
        /// On success, shows the scaled source zoomed in the preview, stretches the returned
        /// background image behind it (or clears it when none is returned), and appends each swatch
        /// to the grid. On failure, only the empty text changes. In both cases the processing flag
        /// and the Create button are reset.
        /// </summary>
        private void OnProcessingCompleted(SyvoMex.BaseResult res, Bitmap backGroundImage, List<EllipseItemRenderer> colorItems, List<ValueItem> colorBelongItems, Dictionary<HslColor.ColorName, int> spaceCount)
        {
            if ((bool)res)
            {
                picturebox2.Image = (Image)sourceBitmap;
                picturebox2.SizeMode = PictureBoxSizeMode.Zoom;
                if (backGroundImage != null)
                {
                    BackPanel.BackgroundImage = (Image)backGroundImage;
                    BackPanel.BackgroundImageLayout = ImageLayout.Stretch;
                }
                else
                {
                    BackPanel.BackgroundImage = null;
                }
                if (colorItems != null)
                {
                    foreach (EllipseItemRenderer colorItem in colorItems)
                    {
                        colorGridPanel.AddItem(colorItem);
                    }
                }
            }
            else
            {
                colorGridPanel.EmptyText = "Processing Image Wrong !";
            }
            isProcessing = false;
            CircleButton.Enabled = true;
            picturebox2.Invalidate();
            BackPanel.Invalidate();
        }
        private void ColorGrid_ItemClick(object item)
        {
        }
        /// <summary>
        /// Builds output from the current swatches according to the layout combo. Ctrl and Shift
        /// are read at click time and passed to CreateColorShapes as its backing-rectangle and
        /// group flags.
        /// </summary>
        private void CreateButton_Click(object sender, EventArgs e)
        {
            var colorItems = colorGridPanel.GetItems();
            if (colorItems == null || colorItems.Count <= 0)
            {
                MessageDisplay.Show2("Please choose one picture!", null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true,
                    StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false,
                    MessageDisplay.MessageIcon.Information, "", false);
                return;
            }

            int maxColorCount = 8;
            // Selected items are used only when two or more are selected. For example, with twelve
            // swatches and three selected, three are used. With one or none selected, the first
            // eight of all twelve are used.
            var colorItemsForNativeShape = colorGridPanel.GetSelectedItems();
            if (colorItemsForNativeShape == null || colorItemsForNativeShape.Count <= 1)
            {
                colorItemsForNativeShape = colorItems;
            }

            List<EllipseItemRenderer> colorItems2 = new List<EllipseItemRenderer>();
            for (int i = 0; i < maxColorCount && i < colorItemsForNativeShape.Count; i++)
                colorItems2.Add((EllipseItemRenderer)colorItemsForNativeShape[i]);

            SizeF ss = PowerPointHelpers.GetSlideSize();
            Slides slides = PowerPointHelpers.GetActivePresentation().Slides;
            // The new slide goes right after the first selected slide, or at the end of the
            // presentation when no slide is selected.
            int addIndex = slides.Count + 1;
            if (PowerPointHelpers.HasSelectedSlides(null))
                addIndex = PowerPointHelpers.GetSelectedSlides()[1].SlideIndex + 1;

            if (ComboBoxColor.SelectedIndex == 0)
            {
                // Layout 0 inserts the stretched background image (or the source file when there
                // is none) at half the slide width, lays the cropped source picture over it, and
                // puts the swatch row under both pictures.
                var slide = slides.Add(addIndex, PpSlideLayout.ppLayoutBlank);

                string savePicPath = sourceImagePath;
                if (BackPanel.BackgroundImage != null)
                {
                    // The background image is only in memory, so it is saved to a temp PNG first
                    // because AddPictureToSlide takes a file path.
                    savePicPath = PowerPointHelper2.GetTempSubFolder("PocketTemp") + DateTime.Now.Ticks.ToString() + ".png";
                    BackPanel.BackgroundImage.Save(savePicPath);
                }

                var shape1 = ShapeArranger.GetInstance().AddPictureToSlide(slide, savePicPath, 0f, 0f, -1f, -1f);
                shape1.Width = ss.Width / 2;
                var ss2 = ShapeArranger.GetInstance().GetCroppedImageRect(new SizeF(shape1.Width, shape1.Height), sourceImagePath, false);
                var shape2 = ShapeArranger.GetInstance().AddPictureToSlide(slide, sourceImagePath, ss2.Left, ss2.Top, ss2.Width, ss2.Height);

                CreateColorShapes(colorItems2, new List<Shape>() { shape1, shape2 }, PowerPointHelpers.IsControlPressed(), PowerPointHelpers.IsShiftPressed());
            }
            else if (ComboBoxColor.SelectedIndex == 1)
            {
                var slide = slides.Add(addIndex, PpSlideLayout.ppLayoutBlank);
                // 条形
                var picPath = GeometryHelper.RenderColorSwatchesFromFile(colorItems2.Select(p => p.Color).ToList(), sourceImagePath, 440, 480, 8, 4, false);
                var shape = ShapeArranger.GetInstance().AddPictureToSlide(slide, picPath, 0f, 0f, -1f, -1f);
                ShapeArranger.GetInstance().FitShapeToSlide(shape, false);
            }
            else if (ComboBoxColor.SelectedIndex == 2)
            {
                // Layout 2 adds no slide. It puts the swatches under the shapes the picture came
                // from, or onto the first selected slide when sourceShapes is empty.
                CreateColorShapes(colorItems2, sourceShapes, PowerPointHelpers.IsControlPressed(), PowerPointHelpers.IsShiftPressed());
            }
        }
        /// <summary>
        /// Adds one 100 by 25 rectangle per colour, spaced 110 apart from the left edge of the
        /// target bounds. For three colours the lefts are at L, L+110 and L+220, making the row 320
        /// wide. With source shapes, the row sits 10 below their bounds. Without them, the bounds
        /// are the whole slide and the row starts 10 above its top edge.
        /// </summary>
        private void CreateColorShapes(List<EllipseItemRenderer> colorItems, List<Shape> mainShapes, 
            bool isHasParentNode, bool isCombine = false)
        {
            float colorShapeWidth = 100;
            float colorShapeHeight = 25;
            float paddingSize = 10;

            SizeF ss = PowerPointHelpers.GetSlideSize();
            RectangleF parentNode = new RectangleF(0, 0, ss.Width, ss.Height);

            // An empty or null list means the whole slide acts as the target, and the shapes are
            // created on the first selected slide.
            bool hasMainShapes = mainShapes != null && mainShapes.Count > 0;
            if (hasMainShapes)
            {
                parentNode = GeometryHelper.GetBoundsExcluding(mainShapes, 1f, 1f, null);
            }

            // 获取创建位置
            Shapes shapes = hasMainShapes ?
                PowerPointHelpers.GetParentShapes(mainShapes[0]) :
                PowerPointHelpers.GetSelectedSlides()[1].Shapes;

            // 创建颜色
            List<Shape> colorShapes = new List<Shape>();
            foreach (var colorItem in colorItems)
            {
                // The horizontal slot comes from IndexOf, so an item that appears twice in the
                // list lands in the slot of its first occurrence.
                var newShape = shapes.AddShape(MsoAutoShapeType.msoShapeRectangle,
                    parentNode.Left + colorItems.IndexOf(colorItem) * (colorShapeWidth + paddingSize),
                    hasMainShapes ? parentNode.Bottom + 10 : parentNode.Top - 10, colorShapeWidth, colorShapeHeight);
                // Office's RGB property expects red in the low byte, so the colour is converted to
                // that BGR order before it is assigned.
                newShape.Fill.ForeColor.RGB = ColorMatcher.ToBgrHex(colorItem.Color);
                newShape.Line.ForeColor.RGB = 15790320;

                colorShapes.Add(newShape);
            }

            // 需要组合则组合成组
            if (isCombine && colorShapes.Count > 0)
            {
                // Grouping replaces the separate rectangles with one group shape, so the later
                // centering and z-order steps work on that group.
                var shape1 = PowerPointHelpers.ToShapeRange(colorShapes).Group();
                colorShapes.Clear();
                colorShapes.Add(shape1);
                // 调整宽度到最大,绘制需要这样来做
                colorShapes[0].Width = parentNode.Width;
            }

            // 新创建的居中显示, 其实是已选shape中间正下方
            ShapeArranger.GetInstance().MoveShapesToCenter(colorShapes, new PointF(parentNode.Left + parentNode.Width / 2,
                hasMainShapes ? parentNode.Bottom + 10 + colorShapeHeight / 2 : parentNode.Top - 10 - colorShapeHeight / 2), true);

            if (hasMainShapes)
            {
                // The source shapes are added to the list so the backing rectangle and the final
                // centering include them along with the swatches.
                colorShapes.AddRange(mainShapes.ToArray());
            }

            #region 选择有形状
            if (hasMainShapes)
            {
                // 创建底部蒙版
                if (isHasParentNode)
                {
                    // The backing rectangle covers the swatches and source shapes plus 10 points
                    // on each side. The set is then moved above it in z-order, because the new
                    // shape was added on top.
                    var tempRect = GeometryHelper.GetBoundsExcluding(colorShapes, 1f, 1f, null);
                    var toShape = shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, tempRect.Left - paddingSize, tempRect.Top - paddingSize, tempRect.Width + paddingSize * 2, tempRect.Height + paddingSize * 2);
                    toShape.Fill.ForeColor.RGB = 16777215;
                    toShape.Line.Visible = MsoTriState.msoFalse;
                    ShapeArranger.GetInstance().SetShapesZOrder(colorShapes, toShape.ZOrderPosition + 1);
                    colorShapes.Add(toShape);
                }
            }
            #endregion

            // 显示全部, 调整到幻灯片中间
            ShapeArranger.GetInstance().MoveShapesToCenter(colorShapes, new PointF(ss.Width / 2, ss.Height / 2), true);
        }
        private void NumUpDown_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Disposes the designer component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;
        private TableLayoutPanel mainLayout;
        private DesignPanel BootMergePanel;
        private ThumbnailGridPanel colorGridPanel;
        private Label button23;
        private DesignPanel BootTypePanel;
        private DesignPanel BackPanel;
        private PictureBox picturebox2;
        private Panel panel4;
        private RoundedButton CircleButton;
        private FlatComboBox ComboBoxColor;
        private DefaultLabel layoutLabel;
        private NumericUpDown2 XztPandingLabel;
        /// <summary>
        /// Builds a four-row layout: a 251-high picture preview, a 12-high spacer, a 180-high
        /// swatch grid and a bottom row holding the layout combo and the Create button. The order
        /// of the combo items matters, because CreateButton_Click branches on SelectedIndex 0, 1
        /// and 2.
        /// </summary>
        private void InitializeComponent()
        {
            ColorTheme2 colorTheme = new ColorTheme2();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PaletteExtractorForm));
            mainLayout = new TableLayoutPanel();
            BootMergePanel = new DesignPanel();
            colorGridPanel = new ThumbnailGridPanel();
            button23 = new Label();
            BootTypePanel = new DesignPanel();
            BackPanel = new DesignPanel();
            picturebox2 = new PictureBox();
            panel4 = new Panel();
            XztPandingLabel = new NumericUpDown2();
            ComboBoxColor = new FlatComboBox();
            layoutLabel = new DefaultLabel();
            CircleButton = new RoundedButton();
            mainLayout.SuspendLayout();
            BootMergePanel.SuspendLayout();
            BootTypePanel.SuspendLayout();
            BackPanel.SuspendLayout();
            ((ISupportInitialize)picturebox2).BeginInit();
            panel4.SuspendLayout();
            ((ISupportInitialize)CircleButton).BeginInit();
            this.SuspendLayout();
            // 
            // ExitButton
            // 
            ExitButton.FlatAppearance.BorderColor = Color.White;
            ExitButton.FlatAppearance.BorderSize = 0;
            ExitButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
            ExitButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
            // 
            // mainLayout
            // 
            mainLayout.BackColor = Color.White;
            mainLayout.ColumnCount = 1;
            mainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            mainLayout.Controls.Add(BootMergePanel, 0, 2);
            mainLayout.Controls.Add(BootTypePanel, 0, 0);
            mainLayout.Controls.Add(panel4, 0, 3);
            mainLayout.Dock = DockStyle.Fill;
            mainLayout.Location = new Point(0, 31);
            mainLayout.Margin = new Padding(0);
            mainLayout.Name = "panel1";
            mainLayout.Padding = new Padding(10);
            mainLayout.RowCount = 4;
            mainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 251F));
            mainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 12F));
            mainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 180F));
            mainLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            mainLayout.Size = new Size(400, 553);
            mainLayout.TabIndex = 2;
            // 
            // BootMergePanel
            // 
            BootMergePanel.BackColor = Color.White;
            BootMergePanel.DrawBottomLine = true;
            BootMergePanel.BorderColor = Color.FromArgb(226, 228, 231);
            BootMergePanel.DrawLeftLine = true;
            BootMergePanel.DrawRightLine = true;
            BootMergePanel.DrawTopLine = true;
            BootMergePanel.ShowBorder = true;
            BootMergePanel.BorderWidth = 2;
            BootMergePanel.Controls.Add(colorGridPanel);
            BootMergePanel.Controls.Add(button23);
            BootMergePanel.Dock = DockStyle.Fill;
            BootMergePanel.Location = new Point(10, 273);
            BootMergePanel.Margin = new Padding(0);
            BootMergePanel.Name = "panel2";
            BootMergePanel.BottomBorderOffset = 0;
            BootMergePanel.RightBorderOffset = 0;
            BootMergePanel.Padding = new Padding(1);
            BootMergePanel.Size = new Size(380, 180);
            BootMergePanel.TabIndex = 6;
            // 
            // colorGridPanel
            // 
            colorGridPanel.AutoScroll = true;
            colorGridPanel.BackColor = Color.White;
            colorGridPanel.AllowDeselect = false;
            colorGridPanel.Dock = DockStyle.Fill;
            colorGridPanel.ItemBackColor = Color.Transparent;
            colorGridPanel.ItemFont = new Font("方正准圆_GBK", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            colorGridPanel.TextColor = Color.Black;
            colorGridPanel.BorderColor = Color.Transparent;
            colorGridPanel.CaptureBackColor = Color.FromArgb(252, 228, 220);
            colorGridPanel.SelectedItemFont = new Font("方正准圆_GBK", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            colorGridPanel.SelectedTextColor = Color.Black;
            colorGridPanel.HorizontalSpacing = 9;
            colorGridPanel.Colors = colorTheme;
            colorGridPanel.SelectedBackColor = Color.FromArgb(245, 180, 157);
            colorGridPanel.SelectedBorderColor = Color.FromArgb(236, 98, 76);
            colorGridPanel.ItemSize = new Size(25, 25);
            colorGridPanel.VerticalSpacing = 10;
            colorGridPanel.Location = new Point(1, 1);
            colorGridPanel.Margin = new Padding(0);
            colorGridPanel.MultiSelect = true;
            colorGridPanel.Name = "cacheControlPanel2";
            colorGridPanel.PanelBackColor = Color.White;
            colorGridPanel.OrderMode = AnchorMode.None;
            colorGridPanel.Direction = ScrollMode.Vertical;
            colorGridPanel.Style = LayoutMode.Grid;
            colorGridPanel.PanelPadding = new Padding(11, 8, 2, 1);
            colorGridPanel.RoundedCorners = true;
            colorGridPanel.UseBalloonTips = false;
            colorGridPanel.ShowImageCount = true;
            colorGridPanel.Size = new Size(378, 159);
            colorGridPanel.TabIndex = 88;
            colorGridPanel.AddItemSelected(new ItemSelectPanel.ItemEventHandler(ColorGrid_ItemClick));
            // 
            // button23
            // 
            button23.Dock = DockStyle.Bottom;
            button23.Font = new Font("方正准圆_GBK", 9F);
            button23.ForeColor = Color.LightGray;
            button23.Location = new Point(1, 160);
            button23.Margin = new Padding(0);
            button23.Name = "button23";
            button23.Size = new Size(378, 19);
            button23.TabIndex = 96;
            button23.Text = "Select color";
            button23.TextAlign = ContentAlignment.TopCenter;
            // 
            // BootTypePanel
            // 
            BootTypePanel.BackColor = Color.White;
            BootTypePanel.DrawBottomLine = true;
            BootTypePanel.BorderColor = Color.FromArgb(226, 228, 231);
            BootTypePanel.DrawLeftLine = true;
            BootTypePanel.DrawRightLine = true;
            BootTypePanel.DrawTopLine = true;
            BootTypePanel.ShowBorder = true;
            BootTypePanel.BorderWidth = 2;
            BootTypePanel.Controls.Add(BackPanel);
            BootTypePanel.Dock = DockStyle.Fill;
            BootTypePanel.Location = new Point(10, 10);
            BootTypePanel.Margin = new Padding(0);
            BootTypePanel.Name = "panel3";
            BootTypePanel.BottomBorderOffset = 0;
            BootTypePanel.RightBorderOffset = 0;
            BootTypePanel.Padding = new Padding(10);
            BootTypePanel.Size = new Size(380, 251);
            BootTypePanel.TabIndex = 4;
            // 
            // BackPanel
            // 
            BackPanel.BackColor = Color.White;
            BackPanel.DrawBottomLine = true;
            BackPanel.BorderColor = Color.FromArgb(226, 228, 231);
            BackPanel.DrawLeftLine = true;
            BackPanel.DrawRightLine = true;
            BackPanel.DrawTopLine = true;
            BackPanel.ShowBorder = false;
            BackPanel.BorderWidth = 2;
            BackPanel.Controls.Add(picturebox2);
            BackPanel.Dock = DockStyle.Fill;
            BackPanel.Location = new Point(10, 10);
            BackPanel.Margin = new Padding(0);
            BackPanel.Name = "panel5";
            BackPanel.BottomBorderOffset = 0;
            BackPanel.RightBorderOffset = 0;
            BackPanel.Size = new Size(360, 231);
            BackPanel.TabIndex = 5;
            // 
            // picturebox2
            // 
            picturebox2.BackColor = Color.Transparent;
            picturebox2.Cursor = Cursors.Hand;
            picturebox2.Dock = DockStyle.Fill;
            picturebox2.Image = (Image)ImageResources2.GetBitmap57();
            picturebox2.Location = new Point(0, 0);
            picturebox2.Margin = new Padding(0);
            picturebox2.Name = "picturebox2";
            picturebox2.Size = new Size(360, 231);
            picturebox2.SizeMode = PictureBoxSizeMode.CenterImage;
            picturebox2.TabIndex = 0;
            picturebox2.TabStop = false;
            HelpToolTip.SetToolTip(picturebox2, "Select your picture here");
            picturebox2.MouseClick += new MouseEventHandler(PictureBox_MouseClick);
            // 
            // panel4
            // 
            panel4.Controls.Add(XztPandingLabel);
            panel4.Controls.Add(ComboBoxColor);
            panel4.Controls.Add(layoutLabel);
            panel4.Controls.Add(CircleButton);
            panel4.Dock = DockStyle.Fill;
            panel4.Location = new Point(13, 456);
            panel4.Name = "panel4";
            panel4.Size = new Size(374, 84);
            panel4.TabIndex = 7;
            // 
            // XztPandingLabel
            // 
            XztPandingLabel.BoundControl = null;
            XztPandingLabel.SetTagValue(null);
            XztPandingLabel.LayoutType = NumericUpDown2.LayoutKind.UpDown;
            XztPandingLabel.DecimalPlaces = 1;
            XztPandingLabel.Font = new Font("方正准圆_GBK", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            XztPandingLabel.ShowUnit = true;
            XztPandingLabel.SetHideSelection(true);
            XztPandingLabel.StepSize = 0.5F;
            XztPandingLabel.ValueType = NumericTextBox.InputType.Decimal;
            XztPandingLabel.Location = new Point(279, 11);
            XztPandingLabel.Margin = new Padding(1);
            XztPandingLabel.MaximumValue = 50D;
            XztPandingLabel.SetMaxLength(32767);
            XztPandingLabel.MinimumValue = 0D;
            XztPandingLabel.MinimumSize = new Size(0, 18);
            XztPandingLabel.MixedState = false;
            XztPandingLabel.SetMultiline(true);
            XztPandingLabel.Name = "NumUpDown";
            XztPandingLabel.Size = new Size(91, 20);
            XztPandingLabel.UnitSuffix = "%";
            XztPandingLabel.TabIndex = 110;
            XztPandingLabel.Text = "100%";
            XztPandingLabel.SetTextAlign(HorizontalAlignment.Right);
            XztPandingLabel.TextColor = SystemColors.WindowText;
            XztPandingLabel.Load += new EventHandler(NumUpDown_Load);
            // 
            // ComboBoxColor
            // 
            ComboBoxColor.BackColor = Color.White;
            ComboBoxColor.SetTag(null);
            ComboBoxColor.BorderColor = Color.Red;
            ComboBoxColor.DisplayMember = "Text";
            ComboBoxColor.DrawMode = DrawMode.OwnerDrawVariable;
            ComboBoxColor.DropDownStyle = ComboBoxStyle.DropDownList;
            ComboBoxColor.FlatStyle = FlatStyle.Flat;
            ComboBoxColor.Font = new Font("方正准圆_GBK", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            ComboBoxColor.ForeColor = Color.Black;
            ComboBoxColor.FormattingEnabled = true;
            ComboBoxColor.SetArrowColor(Color.Black);
            ComboBoxColor.SetItemHeight(15);
            ComboBoxColor.Items.AddRange(new object[] { "普通图", "带条带的图.", "本地构建的图", "本地构建带相框的图" });
            ComboBoxColor.Location = new Point(76, 11);
            ComboBoxColor.MaxDropDownItems = 12;
            ComboBoxColor.Name = "comboBox1";
            ComboBoxColor.AllowNoSelection = true;
            ComboBoxColor.SetHighlightColor(Color.FromArgb(234, 234, 234));
            ComboBoxColor.Size = new Size(199, 21);
            ComboBoxColor.TabIndex = 109;
            ComboBoxColor.ValueMember = "Value";
            // 
            // layoutLabel
            // 
            layoutLabel.TextAlign = ContentAlignment.MiddleCenter;
            layoutLabel.Font = new Font("方正准圆_GBK", 9F);
            layoutLabel.ForeColor = Color.FromArgb(66, 66, 66);
            layoutLabel.Location = new Point(9, 11);
            layoutLabel.Margin = new Padding(5);
            layoutLabel.Name = "label22";
            layoutLabel.Size = new Size(59, 17);
            layoutLabel.TabIndex = 108;
            layoutLabel.Text = "Layout";
            // 
            // CircleButton
            // 
            CircleButton.AutoSize = false;
            CircleButton.BackColor = Color.White;
            CircleButton.BorderColor = Color.FromArgb(235, 94, 71);
            CircleButton.HoverBorderColor = Color.FromArgb(232, 112, 92);
            CircleButton.PressedBorderColor = Color.FromArgb(210, 88, 68);
            CircleButton.BorderWidth = 1;
            CircleButton.FillColor = Color.FromArgb(235, 94, 71);
            CircleButton.ButtonFont = new Font("方正准圆_GBK", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            CircleButton.DialogResult = DialogResult.None;
            CircleButton.DisabledColor = Color.FromArgb(204, 204, 204);
            CircleButton.Font = new Font("方正准圆_GBK", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            CircleButton.ForeColor = Color.White;
            CircleButton.HoverColor = Color.FromArgb(232, 112, 92);
            CircleButton.Location = new Point(281, 42);
            CircleButton.Margin = new Padding(0);
            CircleButton.Name = "XztOkButton";
            CircleButton.PressedColor = Color.FromArgb(210, 88, 68);
            CircleButton.Radius = 0;
            CircleButton.ShowBorder = false;
            CircleButton.Size = new Size(91, 26);
            CircleButton.TabIndex = 45;
            CircleButton.TabStop = false;
            CircleButton.Text = "Create";
            CircleButton.TextColor = Color.White;
            CircleButton.DisabledTextColor = Color.Gray;
            CircleButton.HoverTextColor = Color.White;
            CircleButton.Click += new EventHandler(CreateButton_Click);
            // 
            // PaletteExtractorForm
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            BackgroundImage = (Image)resources.GetObject("$this.BackgroundImage");
            ClientSize = new Size(400, 584);
            Controls.Add(mainLayout);
            Location = new Point(0, 0);
            Name = "NativeShapeDesignerPanel";
            Text = "NativeShapeDesignerPanel";
            TopMost = true;
            Controls.SetChildIndex(mainLayout, 0);
            mainLayout.ResumeLayout(false);
            BootMergePanel.ResumeLayout(false);
            BootTypePanel.ResumeLayout(false);
            BackPanel.ResumeLayout(false);
            ((ISupportInitialize)picturebox2).EndInit();
            panel4.ResumeLayout(false);
            panel4.PerformLayout();
            ((ISupportInitialize)CircleButton).EndInit();
            this.ResumeLayout(false);
        }
    }
}
