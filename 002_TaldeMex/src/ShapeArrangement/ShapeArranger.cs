/*
 * Drives shape visibility, picture fills and picture insertion in the active PowerPoint window,
 * reading the current selection through PowerPointHelpers on each call. Hiding sets a shape
 * invisible and writes a tag, and the matching show methods later look for exactly that tag to
 * restore it. One tag key serves the hide-selected and show methods, and another serves
 * HideSmallShapes and ShowHiddenShapes. The picture methods set non-tiled texture fills or add
 * pictures, and size each image through GetCroppedImageRect before cropping or placing it. The
 * remaining public methods hand their arguments to the shared ShapeAligner or to a PowerPoint
 * command runner, and callers reach all of this through the instance from GetInstance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using App.Animation.Shared;
using Dialogs3;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointClipboard;
using PowerPointTools2;
using Resources3;
using ShapeAlignment2;
using Telemetry.Usage;

namespace ShapeArrangement
{
    internal partial class ShapeArranger
    {
        /// <summary>
        /// Holds the one instance returned by GetInstance.
        /// </summary>
        private static ShapeArranger SharedInstance;
        private bool expandNestedGroups;
        public LayoutSettings LayoutOptions;
        private ArrangeState state;
        private DateTime CreatedAt;
        private Presentation lastPresentation;
        private Slide lastSlide;
        private Microsoft.Office.Interop.PowerPoint.Shape lastShape;
        private bool flipToggle;
        #region 公共方法
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ShapeArranger GetInstance()
        {
            // Returns the shared instance, which the static constructor creates on first use of
            // the class.
            return ShapeArranger.SharedInstance;
        }
        /// <summary>
        /// Acts as a toggle that depends on the selection. With no shapes selected and exactly one
        /// slide in the selection, every shape on that slide gets its name tagged, and any shape
        /// carrying the hide tag is made visible again and loses the tag. With shapes selected on a
        /// single slide, those shapes are hidden and given the same hide tag instead. When the
        /// selection's slide range holds more than one slide, neither branch does anything.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowSelectedShapes()
        {
            _Application application = AnimationStore.CurrentAnimation.Application;
            if (!PowerPointHelpers.HasSelectedShapes(null))
            {
                if (application.ActiveWindow.Selection.SlideRange.Count == 1)
                {
                    Microsoft.Office.Interop.PowerPoint.Shapes shapes = application.ActiveWindow.Selection.SlideRange[1].Shapes;
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes)
                    {
                        TagShapeName(shape, -1, StringTable.GetString2(60354));
                        // This hide tag key is the same one that HideSelectedShapes and the else
                        // branch below write, so shapes hidden by either are restored here. Shapes
                        // hidden by HideSmallShapes use a different key and are left alone.
                        if (PowerPointHelpers.ShapeHasTag(shape, StringTable.GetString2(60362)))
                        {
                            shape.Visible = MsoTriState.msoTrue;
                            PowerPointHelpers.DeleteShapeTag(shape, StringTable.GetString2(60362));
                        }
                    }
                }
            }
            else if (application.ActiveWindow.Selection.SlideRange.Count == 1 && PowerPointHelpers.HasSelectedShapes(null))
            {
                List<Microsoft.Office.Interop.PowerPoint.Shape> list = PowerPointHelpers.GetSelectedShapeList();
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in list)
                {
                    shape.Visible = MsoTriState.msoFalse;
                    // The tag marks the shape as hidden by this class. Without it the restore
                    // paths could not tell these shapes from ones hidden some other way.
                    PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(60362), StringTable.GetString2(60396));
                }
            }
        }
        /// <summary>
        /// Hides every selected shape and tags it so ShowSelectedShapes or ShowAllShapes can
        /// restore it. With nothing selected, a warning box is shown and nothing changes. If the
        /// selection's slide range does not hold exactly one slide, nothing is hidden either.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void HideSelectedShapes()
        {
            if (!PowerPointHelpers.HasSelectedShapes(null))
            {
                MessageDisplay.Show2(StringTable.GetString2(60402), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                return;
            }
            _Application application = AnimationStore.CurrentAnimation.Application;
            if (application.ActiveWindow.Selection.SlideRange.Count == 1)
            {
                List<Microsoft.Office.Interop.PowerPoint.Shape> list = PowerPointHelpers.GetSelectedShapeList();
                TagShapeListNames(list);
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in list)
                {
                    shape.Visible = MsoTriState.msoFalse;
                    PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(60362), StringTable.GetString2(60396));
                }
            }
        }
        /// <summary>
        /// Restores every shape on the single selected slide that carries the hide tag, including
        /// members one level inside groups, and removes the tag from each. Shapes tagged by
        /// HideSmallShapes are not touched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowAllShapes()
        {
            _Application application = AnimationStore.CurrentAnimation.Application;
            if (application.ActiveWindow.Selection.SlideRange.Count == 1)
            {
                Microsoft.Office.Interop.PowerPoint.Shapes shapes = application.ActiveWindow.Selection.SlideRange[1].Shapes;
                TagShapeRangeNames(shapes.Range(System.Reflection.Missing.Value));
                // Interop Shapes collections are 1-based, so the index runs from 1 to Count
                // inclusive.
                int shapeIndex = 1;
                while (shapeIndex <= shapes.Count)
                {
                    bool hidden = PowerPointHelpers.ShapeHasTag(shapes[shapeIndex], StringTable.GetString2(60362));
                    if (hidden)
                    {
                        shapes[shapeIndex].Visible = MsoTriState.msoTrue;
                        PowerPointHelpers.DeleteShapeTag(shapes[shapeIndex], StringTable.GetString2(60362));
                    }
                    // Only the direct GroupItems of a top-level group are checked. The tag on the
                    // group itself is handled above.
                    if (shapes[shapeIndex].Type == MsoShapeType.msoGroup)
                    {
                        IEnumerator enumerator = shapes[shapeIndex].GroupItems.GetEnumerator();
                        {
                            while (enumerator.MoveNext())
                            {
                                Microsoft.Office.Interop.PowerPoint.Shape shape = (Microsoft.Office.Interop.PowerPoint.Shape)enumerator.Current;
                                if (PowerPointHelpers.ShapeHasTag(shape, StringTable.GetString2(60362)))
                                {
                                    shape.Visible = MsoTriState.msoTrue;
                                    PowerPointHelpers.DeleteShapeTag(shape, StringTable.GetString2(60362));
                                }
                            }
                        }
                    }
                    shapeIndex++;
                }
            }
        }
        /// <summary>
        /// Hides shapes on the given slide, or on the first selected slide when none is passed, and
        /// does nothing if neither exists. Without keepLargeShapes, every visible shape is hidden.
        /// With it, a shape is kept only when it is both wider than 70% of the slide width and
        /// taller than 80% of its height. On a 960 by 540 slide, a 700 by 450 shape stays, while a
        /// 700 by 400 shape is hidden because 400 is not above 432.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void HideSmallShapes(Slide slide = null, bool keepLargeShapes = false)
        {
            slide = ((slide != null) ? slide : (PowerPointHelpers.HasSelectedSlides(null) ? PowerPointHelpers.GetSelectedSlides()[1] : null));
            SizeF pptSlideSize = PowerPointHelpers.GetSlideSize();
            if (slide != null)
            {
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in slide.Shapes)
                {
                    if (!keepLargeShapes || (double)shape.Width <= (double)pptSlideSize.Width * 0.7 || (double)shape.Height <= (double)pptSlideSize.Height * 0.8)
                    {
                        // Only shapes that are visible now get tagged, so a shape that was already
                        // hidden stays hidden when ShowHiddenShapes runs later.
                        if (shape.Visible == MsoTriState.msoTrue)
                        {
                            shape.Visible = MsoTriState.msoFalse;
                            // This tag key differs from the one used by the hide-selected methods,
                            // which keeps the two hide features independent of each other.
                            PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(60426), StringTable.GetString2(60396));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reverses HideSmallShapes on the given or first selected slide: each shape with that
        /// method's tag is made visible and untagged. Only the slide's top-level shapes are
        /// checked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowHiddenShapes(Slide slide = null)
        {
            slide = ((slide != null) ? slide : (PowerPointHelpers.HasSelectedSlides(null) ? PowerPointHelpers.GetSelectedSlides()[1] : null));
            if (slide != null)
            {
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in slide.Shapes)
                {
                    if (PowerPointHelpers.ShapeHasTag(shape, StringTable.GetString2(60426)))
                    {
                        shape.Visible = MsoTriState.msoTrue;
                        PowerPointHelpers.DeleteShapeTag(shape, StringTable.GetString2(60426));
                    }
                }
            }
        }
        /// <summary>
        /// Exports the source shape to a temporary image whose name is formatted from the current
        /// file time, then uses that image as a non-tiled picture fill of the target. Holding
        /// Control passes false as the fit argument of GetCroppedImageRect, and the size it returns
        /// becomes the crop's picture width and height.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ApplyTextureFill(Microsoft.Office.Interop.PowerPoint.Shape source, Microsoft.Office.Interop.PowerPoint.Shape target)
        {
            TagShapeName(source, -1, StringTable.GetString2(60354));
            TagShapeName(target, -1, StringTable.GetString2(60354));
            string FullName = Path.GetTempPath();
            string imagePath = FullName + string.Format(StringTable.GetString2(60470), DateTime.Now.ToFileTime());
            PowerPointHelper2.ExportShape(source, imagePath, true, 0, 0);
            target.Fill.UserTextured(imagePath);
            RectangleF rectangleF;
            // Any failure while turning off tiling or setting the crop is swallowed. The target
            // then keeps the texture fill already applied, but it may be tiled or uncropped.
            try
            {
                target.Fill.TextureTile = MsoTriState.msoFalse;
                rectangleF = this.GetCroppedImageRect(new SizeF(target.Width, target.Height), imagePath, !PowerPointHelpers.IsControlPressed());
                target.PictureFormat.Crop.PictureWidth = rectangleF.Width;
                target.PictureFormat.Crop.PictureHeight = rectangleF.Height;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Exports the shape range to an image and sets it as the non-tiled background of every
        /// selected slide. Shape names are tagged first, even when the method then stops with a
        /// warning because no slides are selected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ApplyTextureToSlides(Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange)
        {
            TagShapeRangeNames(shapeRange);
            if (!PowerPointHelpers.HasSelectedSlides(null))
            {
                MessageDisplay.Show2(StringTable.GetString2(60488), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                return;
            }
            _Application application = AnimationStore.CurrentAnimation.Application;
            if (PowerPointHelpers.HasSelectedSlides(null))
            {
                foreach (Slide slide in application.ActiveWindow.Selection.SlideRange)
                {
                    // A new export is made for each slide, each saved under a name formatted from
                    // the file time at that moment.
                    string FullName = Path.GetTempPath();
                    string imagePath = FullName + string.Format(StringTable.GetString2(60470), DateTime.Now.ToFileTime());
                    PowerPointHelper2.ExportShapeRange(shapeRange, imagePath, true);
                    // Turning off the master background lets the slide's own background fill, set
                    // on the next lines, take effect.
                    slide.FollowMasterBackground = MsoTriState.msoFalse;
                    slide.Background.Fill.UserTextured(imagePath);
                    slide.Background.Fill.TextureTile = MsoTriState.msoFalse;
                }
            }
        }
        /// <summary>
        /// Fills selected shapes with picture files as non-tiled textures. When the selection
        /// reaches into groups, the leaf shapes are used; otherwise the selected top-level shapes
        /// are used, and both go through FlattenShapeRange. Nothing happens if no shapes result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ApplyPictureTextures()
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(60522), StringTable.GetString2(60530), StringTable.GetString2(60540), StringTable.GetString2(60546));
            List<Microsoft.Office.Interop.PowerPoint.Shape> shapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            if (PowerPointHelpers.SelectionHasChildShapes())
            {
                shapes = this.FlattenShapeRange(PowerPointHelpers.GetSelectedLeafShapeRange());
            }
            else if (PowerPointHelpers.HasSelectedShapes(null))
            {
                shapes = this.FlattenShapeRange(PowerPointHelpers.GetSelectedShapeRange());
            }
            if (shapes.Count > 0)
            {
                List<string> picturePaths = new List<string>();
                bool fitTotal = true;
                // Control plus Shift takes file paths from the clipboard, with Alt deciding the
                // fit mode. If that yields no paths, or the keys were not held, a file picker is
                // shown, and the fit mode follows Control as read after the picker closes.
                if (PowerPointHelpers.IsControlPressed() && PowerPointHelpers.IsShiftPressed())
                {
                    picturePaths = PowerPointHelper2.GetClipboardFilePaths();
                    fitTotal = !PowerPointHelpers.IsAltPressed();
                }
                if (picturePaths.Count == 0)
                {
                    picturePaths = PickFiles(StringTable.GetString2(60568), StringTable.GetString2(60580), true);
                    fitTotal = !PowerPointHelpers.IsControlPressed();
                }
                if (picturePaths.Count > 0)
                {
                    // Pictures are reused in a cycle when there are fewer pictures than shapes.
                    // With 5 shapes and 2 pictures, the indexes are 0, 1, 0, 1, 0.
                    for (int i = 0; i < shapes.Count; i++)
                    {
                        int pictureIndex = i % picturePaths.Count;
                        shapes[i].Fill.UserTextured(picturePaths[pictureIndex]);
                        // As in ApplyTextureFill, a failure after the texture is set is ignored
                        // for that shape, and the loop moves on to the next one.
                        try
                        {
                            shapes[i].Fill.TextureTile = MsoTriState.msoFalse;
                            RectangleF rectangleF = this.GetCroppedImageRect(new SizeF(shapes[i].Width, shapes[i].Height), picturePaths[pictureIndex], fitTotal);
                            shapes[i].PictureFormat.Crop.PictureWidth = rectangleF.Width;
                            shapes[i].PictureFormat.Crop.PictureHeight = rectangleF.Height;
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Lets the user pick image files, orders them by the number in their names, and places
        /// them either centred on individual slides or as a grid on one slide.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InsertPicturesFromFiles(bool onePerSlide = false)
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(60522), StringTable.GetString2(60530), StringTable.GetString2(60540), StringTable.GetString2(60602));
            Microsoft.Office.Core.FileDialog fileDialog = AnimationStore.CurrentAnimation.Application.FileDialog[MsoFileDialogType.msoFileDialogFilePicker];
            fileDialog.AllowMultiSelect = true;
            fileDialog.Filters.Add(StringTable.GetString2(60626), StringTable.GetString2(60714), System.Reflection.Missing.Value);
            fileDialog.FilterIndex = 1;
            fileDialog.ButtonName = StringTable.GetString2(60786);
            fileDialog.Title = StringTable.GetString2(60798);
            // Office file dialogs return -1 when the user confirms. Any other result ends the
            // method with no changes.
            if (fileDialog.Show() == -1)
            {
                List<FileInfo> files = new List<FileInfo>();
                foreach (string path in fileDialog.SelectedItems)
                {
                    // Selected paths that no longer exist are dropped before sorting.
                    if (File.Exists(path))
                    {
                        files.Add(new FileInfo(path));
                    }
                }
                FileInfo[] sortedFiles = files.ToArray();
                // Files compare by the first run of digits in their names, read as a number, so
                // img2 sorts before img10 where plain string order would put img10 first. Equal
                // numbers, or a name without digits, fall back to comparing the whole names.
                Array.Sort(sortedFiles, delegate (FileInfo left, FileInfo right)
                {
                    Match match = new Regex("(\\d+)").Match(left.Name);
                    Match match2 = new Regex("(\\d+)").Match(right.Name);
                    if (!match.Success || !match2.Success)
                    {
                        return string.Compare(left.Name, right.Name);
                    }
                    string value = match.Value;
                    string value2 = match2.Value;
                    if (Convert.ToInt64(value) > Convert.ToInt64(value2))
                    {
                        return 1;
                    }
                    if (Convert.ToInt64(value) < Convert.ToInt64(value2))
                    {
                        return -1;
                    }
                    return string.Compare(left.Name, right.Name);
                });
                List<Microsoft.Office.Interop.PowerPoint.Slide> slides = new List<Microsoft.Office.Interop.PowerPoint.Slide>();
                Microsoft.Office.Interop.PowerPoint.Presentation presentation = PowerPointHelpers.GetActivePresentation();
                // With onePerSlide, one blank slide per file is appended after the last slide,
                // whatever the selection is.
                if (onePerSlide)
                {
                    for (int i = sortedFiles.Length; i-- > 0;)
                    {
                        slides.Add(presentation.Slides.Add(presentation.Slides.Count + 1, Microsoft.Office.Interop.PowerPoint.PpSlideLayout.ppLayoutBlank));
                    }
                }
                else
                {
                    if (PowerPointHelpers.HasSelectedSlides(null))
                    {
                        slides = this.ListSlidesInRange(PowerPointHelpers.GetSelectedSlides());
                    }
                    // A single selected slide with several files keeps all pictures on that slide.
                    // Otherwise, blank slides are appended until the list holds one per file: 3
                    // selected slides and 5 files add 2. When the slides already match or
                    // outnumber the files, none are added.
                    if (slides.Count == 1 && sortedFiles.Length > 1)
                    {
                        onePerSlide = false;
                    }
                    else
                    {
                        for (int i = sortedFiles.Length - slides.Count; i-- > 0;)
                        {
                            slides.Add(presentation.Slides.Add(presentation.Slides.Count + 1, Microsoft.Office.Interop.PowerPoint.PpSlideLayout.ppLayoutBlank));
                        }
                    }
                }
                SizeF pptSlideSize = PowerPointHelpers.GetSlideSize();
                // In the one-per-slide case, each picture is sized against the whole slide and
                // centred by subtracting half its size from the slide's centre. The loop stops at
                // whichever runs out first, files or slides.
                if (onePerSlide)
                {
                    for (int i = 0; i < sortedFiles.Length && i < slides.Count; i++)
                    {
                        RectangleF rectangleF = this.GetCroppedImageRect(pptSlideSize, sortedFiles[i].FullName, false);
                        slides[i].Shapes.AddPicture(sortedFiles[i].FullName, MsoTriState.msoFalse, MsoTriState.msoTrue, pptSlideSize.Width / 2f - rectangleF.Width / 2f, pptSlideSize.Height / 2f - rectangleF.Height / 2f, rectangleF.Width, rectangleF.Height);
                    }
                    return;
                }
                // Every grid picture below is placed on the first slide in the list.
                Microsoft.Office.Interop.PowerPoint.Slide slide = slides[0];
                int rows = 1;
                int marginX = 100;
                int gapX = 30;
                int marginY = 10;
                int gapY = 5;
                // rows is the row count: 1 file gives 1 row, 2 to 6 give 2 rows, 7 to 9 give 3
                // rows. From 10 files on, margins and gaps shrink and rows = ceil(n/10) + 3; for
                // example, 25 files give 3 + 3 = 6 rows.
                if (sortedFiles.Length > 1 && sortedFiles.Length <= 6)
                {
                    rows = 2;
                }
                else if (sortedFiles.Length > 6 && sortedFiles.Length <= 9)
                {
                    rows = 3;
                }
                else if (sortedFiles.Length > 9)
                {
                    marginX = 40;
                    gapX = 10;
                    marginY = 8;
                    gapY = 3;
                    rows = sortedFiles.Length / 10 + 3;
                    if (sortedFiles.Length % 10 != 0)
                    {
                        rows++;
                    }
                }
                // Columns are the file count divided by rows, rounded up: 5 files in 2 rows need 3
                // columns.
                int columns = sortedFiles.Length / rows;
                if (sortedFiles.Length % rows != 0)
                {
                    columns++;
                }
                // Cell size is the space left after both margins and the gaps between cells,
                // shared equally. On a 960 by 540 slide with 5 files, that is (960 - 200 - 60) / 3
                // ≈ 233.3 wide and (540 - 20 - 5) / 2 = 257.5 high.
                float cellWidth = (pptSlideSize.Width - (float)(marginX * 2) - (float)((columns - 1) * gapX)) / (float)columns;
                float cellHeight = (pptSlideSize.Height - (float)(marginY * 2) - (float)((rows - 1) * gapY)) / (float)rows;
                float cellTop = 0f;
                for (int i = 0; i < rows; i++)
                {
                    cellTop = (float)marginY + ((float)gapY + cellHeight) * (float)i;
                    float cellLeft = 0f;
                    for (int j = 0; j < columns; j++)
                    {
                        cellLeft = (float)marginX + ((float)gapX + cellWidth) * (float)j;
                        // Pictures fill the grid row by row. Cells whose index passes the file
                        // count stay empty, as the sixth cell does for 5 files.
                        int pictureIndex = i * columns + j;
                        if (pictureIndex < sortedFiles.Length)
                        {
                            RectangleF rectangleF = new RectangleF(cellLeft, cellTop, cellWidth, cellHeight);
                            // Each picture is sized for its cell with the fit flag set to true,
                            // then centred in the cell on both axes.
                            RectangleF rectangleF2 = this.GetCroppedImageRect(new SizeF(rectangleF.Width, rectangleF.Height), sortedFiles[pictureIndex].FullName, true);
                            slide.Shapes.AddPicture(sortedFiles[pictureIndex].FullName, MsoTriState.msoFalse, MsoTriState.msoTrue, rectangleF.Width / 2f + rectangleF.Left - rectangleF2.Width / 2f, rectangleF.Height / 2f + rectangleF.Top - rectangleF2.Height / 2f, rectangleF2.Width, rectangleF2.Height);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Passes the shapes and flag straight to the shared ShapeAligner's CollectShapes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ArrangeShapes(List<Microsoft.Office.Interop.PowerPoint.Shape> shapes, bool flag = false)
        {
            ShapeAligner.GetInstance().CollectShapes(shapes, flag);
        }
        /// <summary>
        /// Forwards to the shared ShapeAligner's ApplyAlignment with false as its second argument,
        /// and returns that method's result unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TryArrangeShapes(List<Microsoft.Office.Interop.PowerPoint.Shape> shapes, bool first = false, bool second = false)
        {
            return ShapeAligner.GetInstance().ApplyAlignment(shapes, false, first, second);
        }
        /// <summary>
        /// The enum member's name is the command string sent to ExcutemCmd, so renaming a MergeMode
        /// member changes which command runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RunCommand(ShapeArranger.MergeMode mode)
        {
            Microsoft.Office.Interop.PowerPoint.Application application = AnimationStore.CurrentAnimation.Application;
            SyvoMex.PowerPointHelper.ExcutemCmd(application, mode.ToString());
        }
        #endregion
    }
}
