/*
 * Imports picture files onto new slides and exports PowerPoint shapes to files on disk, driven
 * from this form. ImportImageFolder reads the modifier keys first. With Ctrl held, it walks a
 * chosen folder and its direct subfolders and builds one titled blank slide per folder. Without
 * Ctrl, it inserts files picked in Office's file dialog onto new slides at the selected slide.
 * Both paths place pictures through ShapeArranger.InsertPictureAtGrid, using the slide size and
 * the Invert checkbox. ExportSelectedShapes collects shapes from the selection, the selected
 * slides or the whole presentation, and writes them under a new per-run folder tree. It then opens
 * that folder, using HexTextBox and ContrastTextBox only as progress displays.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using App.Common;
using App.Animation.Shared;
using PowerPointTools2;
using Resources3;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace PowerPointTools3
{
    internal partial class SlideColorizerForm : TitleBarForm
    {
        /// <summary>
        /// Inserts pictures as grid-placed images on new blank slides and does nothing unless at
        /// least one slide is selected. Holding Ctrl switches to folder import, and adding Shift
        /// silences the per-folder notices. Without Ctrl, files come from a multi-select file
        /// picker. The inserted and failed counters are tallied but never reported.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ImportImageFolder(object sender, EventArgs e)
        {
            if (!PowerPointHelpers.HasSelectedSlides(null))
            {
                return;
            }
            // The slide size goes to every InsertPictureAtGrid call as the area the grid is laid
            // out in, together with a fixed 120 by 120 cell size and a 300 argument.
            SizeF imageSize = PowerPointHelpers.GetSlideSize();
            int failedCount = 0;
            int insertedCount = 0;
            if (PowerPointHelpers.IsControlPressed())
            {
                // Shift is read right after Ctrl, before any dialog opens, so the choice reflects
                // the keys held at the moment the command fired.
                bool showFolderMessages = !PowerPointHelpers.IsShiftPressed();
                FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
                folderBrowserDialog.Description = StringTable.GetString2(361978);
                if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    string selectedPath = folderBrowserDialog.SelectedPath;
                    DirectoryInfo directoryInfo = new DirectoryInfo(selectedPath);
                    Presentation activePresentation = PowerPointHelpers.GetActivePresentation();
                    // New slides default to the end of the presentation. For example, with 10
                    // slides the first new slide goes to index 11.
                    int nextSlideIndex = activePresentation.Slides.Count + 1;
                    // When slides are selected, new slides start right after the last one by sort
                    // order. For example, with slides 3 and 7 selected, import starts at index 8.
                    if (PowerPointHelpers.HasSelectedSlides(null))
                    {
                        List<Slide> selectedSlides = PowerPointHelpers.GetSelectedSlideList();
                        // The selector delegate is created once and kept in a static field, so
                        // later calls reuse it.
                        if (SlideColorizerForm.SlideNumberSelector == null)
                        {
                            SlideColorizerForm.SlideNumberSelector = new Func<Slide, int>(SlideColorizerForm.ReadSlideIndex);
                        }
                        selectedSlides = selectedSlides.OrderBy(SlideColorizerForm.SlideNumberSelector).ToList();
                        nextSlideIndex = selectedSlides[selectedSlides.Count - 1].SlideIndex + 1;
                    }
                    // Only direct subfolders are visited, and each gets its own slide ahead of the
                    // slide for the chosen folder's own files.
                    DirectoryInfo[] directories = directoryInfo.GetDirectories();
                    if (directories.Length > 0)
                    {
                        foreach (DirectoryInfo directoryInfo2 in directories)
                        {
                            if (showFolderMessages)
                            {
                                // With Shift not held, a notice naming the subfolder is shown
                                // before that subfolder is processed.
                                Dialogs3.MessageDisplay.Show2(StringTable.GetString2(361996) + directoryInfo2.Name, this, StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.None, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Information, "", false);
                            }
                            FileInfo[] files = directoryInfo2.GetFiles();
                            if (files.Length > 0)
                            {
                                // A subfolder with no files gets no slide. nextSlideIndex is
                                // bumped after each Add, so successive folder slides keep their
                                // order.
                                Slide slide = PowerPointHelpers.GetActivePresentation().Slides.Add(nextSlideIndex++, Microsoft.Office.Interop.PowerPoint.PpSlideLayout.ppLayoutBlank);
                                // The textbox sits at a negative top, 50 points above the slide's
                                // visible area, and labels the slide with the folder name.
                                Shape shape = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 0f, -50f, 500f, 50f);
                                shape.TextFrame2.TextRange.Text = directoryInfo2.Name;
                                for (int j = 0; j < files.Length; j++)
                                {
                                    // Only files whose upper-cased extension equals the
                                    // string-table value are inserted. Everything else is passed
                                    // over.
                                    if (files[j].Extension.ToUpper() == StringTable.GetString2(362014))
                                    {
                                        string fileName = files[j].FullName;
                                        // The grid index is the file's position among all files in
                                        // the folder, not among matching ones. So a skipped file
                                        // leaves its grid cell unused, e.g. a match at position 3
                                        // gets cell 4.
                                        if (ShapeArrangement.ShapeArranger.GetInstance().InsertPictureAtGrid(slide, fileName, j + 1, imageSize, new SizeF(120f, 120f), true, this.InvertCheck.Checked, true, 300))
                                        {
                                            insertedCount++;
                                        }
                                        else
                                        {
                                            failedCount++;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Files directly in the chosen folder are handled after all subfolders, on a
                    // slide titled with the chosen folder's name.
                    FileInfo[] files2 = directoryInfo.GetFiles();
                    if (files2.Length > 0)
                    {
                        Slide slide2 = PowerPointHelpers.GetActivePresentation().Slides.Add(nextSlideIndex++, Microsoft.Office.Interop.PowerPoint.PpSlideLayout.ppLayoutBlank);
                        Shape shape2 = slide2.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 0f, -50f, 500f, 50f);
                        shape2.TextFrame2.TextRange.Text = directoryInfo.Name;
                        // cell counts attempted inserts on the current slide, whether they succeed
                        // or fail, and is pre-incremented, so grid indices run 1 to 1000.
                        int cell = 0;
                        for (int k = 0; k < files2.Length; k++)
                        {
                            if (files2[k].Extension.ToUpper() == StringTable.GetString2(362014))
                            {
                                // A fresh slide is started after every 1000 pictures tried on the
                                // current slide, and the grid index starts again on the new slide.
                                if (cell == 1000)
                                {
                                    slide2 = PowerPointHelpers.GetActivePresentation().Slides.Add(nextSlideIndex++, Microsoft.Office.Interop.PowerPoint.PpSlideLayout.ppLayoutBlank);
                                    cell = 0;
                                }
                                string fileName2 = files2[k].FullName;
                                if (ShapeArrangement.ShapeArranger.GetInstance().InsertPictureAtGrid(slide2, fileName2, ++cell, imageSize, new SizeF(120f, 120f), true, this.InvertCheck.Checked, true, 300))
                                {
                                    insertedCount++;
                                }
                                else
                                {
                                    failedCount++;
                                }
                            }
                        }
                    }
                }
                // Folder mode ends here and never falls through to the file-picker path below.
                return;
            }
            // SlideRange items are 1-based, so this takes the first selected slide. Its index
            // becomes the insertion point for new slides.
            Slide slide3 = PowerPointHelpers.GetSelectedSlides()[1];
            int i = slide3.SlideIndex;
            // The file picker comes from the host Office application's FileDialog. Its first
            // filter is made active, with custom button text and title.
            Microsoft.Office.Core.FileDialog fileDialog = AnimationStore.CurrentAnimation.Application.FileDialog[MsoFileDialogType.msoFileDialogFilePicker];
            fileDialog.AllowMultiSelect = true;
            fileDialog.Filters.Add(StringTable.GetString2(362026), StringTable.GetString2(362056), Type.Missing);
            fileDialog.FilterIndex = 1;
            fileDialog.ButtonName = StringTable.GetString2(362070);
            fileDialog.Title = StringTable.GetString2(62008);
            // Office's FileDialog.Show returns -1 when the user presses the action button. Any
            // other result ends the method with nothing inserted.
            if (fileDialog.Show() == -1)
            {
                List<string> retryFiles = new List<string>();
                int l;
                for (l = 1; l <= fileDialog.SelectedItems.Count; l++)
                {
                    // HexTextBox shows progress as the current item number and the total selected.
                    this.HexTextBox.Text = string.Format(StringTable.GetString2(362084), l, fileDialog.SelectedItems.Count);
                    // A new slide is added for the first file and after every 300 successful
                    // inserts. Together with the grid index (l - 1) % 300 + 1, this keeps at most 300
                    // pictures per slide. For example, item 301 gets grid index 1.
                    if ((insertedCount % 300 == 0 && insertedCount > 0) || l == 1)
                    {
                        // Slides.Add at index i pushes the slide already at i down, so new slides
                        // take the selected slide's position and the ones after it.
                        slide3 = PowerPointHelpers.GetActivePresentation().Slides.Add(i++, Microsoft.Office.Interop.PowerPoint.PpSlideLayout.ppLayoutBlank);
                    }
                    // SelectedItems is 1-based, which is why the loop runs l from 1 to Count.
                    string fileName3 = fileDialog.SelectedItems.Item(l);
                    if (ShapeArrangement.ShapeArranger.GetInstance().InsertPictureAtGrid(slide3, fileName3, (l - 1) % 300 + 1, imageSize, new SizeF(120f, 120f), true, this.InvertCheck.Checked, true, 300))
                    {
                        insertedCount++;
                    }
                    else if (SlideColorizerForm.IsRetryableImage(fileName3))
                    {
                        retryFiles.Add(fileName3);
                    }
                    // The clipboard is cleared after every file. An exception from clearing is
                    // swallowed so the remaining files are still processed.
                    try
                    {
                        PowerPointClipboard.PowerPointHelper2.ClearClipboard();
                    }
                    catch
                    {
                    }
                }
                if (retryFiles.Count > 0)
                {
                    // The post-decrement test passes for j values 3, 2, 1 and 0. That allows up to
                    // four retry passes, and the loop stops early once nothing is left failing.
                    int j = 3;
                    while (j-- >= 0 && retryFiles.Count > 0)
                    {
                        List<string> stillFailing = new List<string>();
                        foreach (string source_path in retryFiles)
                        {
                            // Retries go onto the last slide created. They use grid indices that
                            // continue from where the main loop stopped, Count + 1, and keep
                            // rising across passes. For example, with 5 files picked, the first
                            // retry uses cell 6.
                            if (!ShapeArrangement.ShapeArranger.GetInstance().InsertPictureAtGrid(slide3, source_path, l++, imageSize, new SizeF(120f, 120f), true, this.InvertCheck.Checked, true, 300))
                            {
                                stillFailing.Add(source_path);
                            }
                        }
                        // Each pass retries only the files that failed in the previous one. Files
                        // still failing after the last pass are left out with no message.
                        retryFiles = stillFailing;
                    }
                }
            }
        }

        /// <summary>
        /// A picture that failed to go in is tried again when the file is still there and not
        /// empty.
        /// </summary>
        private static bool IsRetryableImage(string fileName)
        {
            return File.Exists(fileName) && new FileInfo(fileName).Length > 0;
        }

        /// <summary>
        /// Runs the shape export without a caller form by building a fresh SlideColorizerForm with
        /// a false argument. It invokes the handler directly, so the form is never shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LaunchExport()
        {
            new SlideColorizerForm(false).ExportSelectedShapes(null, EventArgs.Empty);
        }

        /// <summary>
        /// Exports shapes as a clipboard or package file into the per-run folder, plus a framed
        /// picture into its subfolder. It returns early when no shapes or ranges can be gathered,
        /// or when the folder dialog is cancelled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ExportSelectedShapes(object sender, EventArgs e)
        {
            // Despite its name, selected records whether Ctrl is held. It chooses per-range
            // package export over per-shape clipboard export.
            bool selected = PowerPointHelpers.IsControlPressed();
            List<Shape> shapes = new List<Shape>();
            List<ShapeRange> shapeRanges = new List<ShapeRange>();
            // A shape selection takes precedence. Only when no shapes are selected are the
            // selected slides, or failing those every slide, scanned.
            if (PowerPointHelpers.HasSelectedShapes(null))
            {
                shapes = PowerPointHelpers.CollectSelectedShapes();
            }
            else
            {
                SlideRange rangeSlides = null;
                if (PowerPointHelpers.HasSelectedSlides(null))
                {
                    rangeSlides = PowerPointHelpers.GetSelectedSlides();
                }
                else if (PowerPointHelpers.HasActivePresentation() && PowerPointHelpers.HasPresentationSlides())
                {
                    Presentation presentation = PowerPointHelpers.GetActivePresentation();
                    rangeSlides = presentation.Slides.Range(Type.Missing);
                }
                if (rangeSlides != null)
                {
                    // One ShapeRange of all shapes per slide is built only when Ctrl is held and
                    // more than one slide is in range. With a single slide, shapes are collected
                    // individually even under Ctrl.
                    if (rangeSlides.Count > 1 && selected == true)
                    {
                        foreach (object obj in rangeSlides)
                        {
                            Slide slide = (Slide)obj;
                            shapeRanges.Add(slide.Shapes.Range(Type.Missing));
                        }
                    }
                    else
                    {
                        // The enumerator is disposed in finally when it implements IDisposable,
                        // the same cleanup foreach would do.
                        IEnumerator enumerator2 = rangeSlides.GetEnumerator();
                        try
                        {
                            while (enumerator2.MoveNext())
                            {
                                Slide slide2 = (Microsoft.Office.Interop.PowerPoint.Slide)enumerator2.Current;
                                foreach (Shape shape in slide2.Shapes)
                                {
                                    // Only visible shapes that show a fill or an outline are
                                    // collected. Shapes with neither, or hidden ones, are left
                                    // out.
                                    if (shape.Visible == MsoTriState.msoTrue && (shape.Fill.Visible == MsoTriState.msoTrue || shape.Line.Visible == MsoTriState.msoTrue))
                                    {
                                        shapes.Add(shape);
                                    }
                                }
                            }
                        }
                        finally
                        {
                            IDisposable disposable = enumerator2 as IDisposable;
                            if (disposable != null)
                            {
                                disposable.Dispose();
                            }
                        }
                    }
                }
            }
            if (shapes.Count <= 0 && shapeRanges.Count <= 0)
            {
                return;
            }
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            folderBrowserDialog.Description = StringTable.GetString2(64384);
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                string selectedPath = folderBrowserDialog.SelectedPath;
                // The output tree has three levels: a root under the chosen folder, then a per-run
                // folder built from the presentation name and the current tick count, then a
                // subfolder inside it.
                string folder_path = selectedPath + StringTable.GetString2(362126);
                string folder_path2 = string.Concat(new string[]
                {
                    folder_path,
                    StringTable.GetString2(64546),
                    PowerPointHelpers.GetActivePresentation().Name,
                    StringTable.GetString2(55952),
                    DateTime.Now.Ticks.ToString()
                });
                string folder_path3 = folder_path2 + StringTable.GetString2(73922);
                // Directories are created parent first, since each path extends the one before it.
                SyvoMex.PathHelper.DirectoryCreate(folder_path);
                SyvoMex.PathHelper.DirectoryCreate(folder_path2);
                SyvoMex.PathHelper.DirectoryCreate(folder_path3);
                if (selected)
                {
                    if (shapes.Count > 0)
                    {
                        // Under Ctrl, individually collected shapes are merged into one extra
                        // ShapeRange, so they export as a single group after any per-slide ranges.
                        shapeRanges.Add(PowerPointHelpers.ToShapeRange(shapes));
                    }
                    using (List<ShapeRange>.Enumerator enumerator4 = shapeRanges.GetEnumerator())
                    {
                        while (enumerator4.MoveNext())
                        {
                            ShapeRange shapeRange = enumerator4.Current;
                            ShapeArrangement.ShapeArranger.TagShapeRangeNames(shapeRange);
                            string baseName = DateTime.Now.Ticks.ToString();
                            // The base name is the tick count without its first three digits. For
                            // example, ticks 638000000000000000 give 000000000000000.
                            baseName = baseName.Substring(3, baseName.Length - 3);
                            int ii = 0;
                            // On a clash with either target file, the name becomes the full tick
                            // count plus a separator and a rising counter, and the check repeats
                            // until both paths are free.
                            while (File.Exists(folder_path2 + StringTable.GetString2(64546) + baseName + StringTable.GetString2(64588)) || File.Exists(folder_path3 + StringTable.GetString2(64546) + baseName + StringTable.GetString2(64608)))
                            {
                                baseName = DateTime.Now.Ticks.ToString() + StringTable.GetString2(55952) + ii++;
                            }
                            string output_file_path = folder_path2 + StringTable.GetString2(64546) + baseName + StringTable.GetString2(64588);
                            string path = folder_path3 + StringTable.GetString2(64546) + baseName + StringTable.GetString2(64608);
                            // Each range is written twice. It is saved as a package in the per-run
                            // folder, and its rendered temp image is framed into the subfolder
                            // with the 450, 270 and 30 settings.
                            PowerPointClipboard.PowerPointHelper2.SaveShapeRangeAsPackage(shapeRange, output_file_path);
                            string pic = PowerPointClipboard.PowerPointHelper2.ExportShapeRangeToTempFile(shapeRange, true);
                            PptExport.ExportSettings.SaveFramedImageFile(path, pic, 450, 270, 30);
                        }
                    }
                }
                else
                {
                    // Shapes whose clipboard read gives no data object are collected for one retry
                    // pass after the main loop.
                    List<Shape> failedShapes = new List<Shape>();
                    int processedIndex = 1;
                    foreach (Shape shape2 in shapes)
                    {
                        ShapeArrangement.ShapeArranger.TagShapeName(shape2, -1, StringTable.GetString2(60354));
                        // Each shape goes through the clipboard: it is cleared, the shape is
                        // copied, then the data object is read back. This ordering keeps stale
                        // content from an earlier shape out of the read.
                        PowerPointClipboard.PowerPointHelper2.ClearClipboard();
                        PowerPointClipboard.PowerPointHelper2.CopyShape(shape2);
                        IDataObject dataObject = new DataObject();
                        PowerPointClipboard.PowerPointHelper2.GetClipboardDataObject(ref dataObject);
                        if (dataObject == null)
                        {
                            failedShapes.Add(shape2);
                        }
                        else
                        {
                            // ContrastTextBox shows the running index, the total, the failures so
                            // far and the shape's name.
                            this.ContrastTextBox.Text = string.Format(StringTable.GetString2(362142), new object[]
                            {
                                processedIndex++,
                                shapes.Count,
                                failedShapes.Count,
                                shape2.Name
                            });
                            dataObject.GetFormats();
                            // A shape whose clipboard data lacks this format as a MemoryStream is
                            // skipped. It is neither exported nor added to the retry list.
                            MemoryStream metafileStream = dataObject.GetData(StringTable.GetString2(62772)) as MemoryStream;
                            if (metafileStream == null)
                            {
                                continue;
                            }
                            // The stream is rewound so that SaveStreamToFile reads it from the
                            // start.
                            metafileStream.Seek(0L, SeekOrigin.Begin);
                            metafileStream.Flush();
                            try
                            {
                                float originalWidth = shape2.Width;
                                float originalHeight = shape2.Height;
                                bool resized = false;
                                // A shape under 200 points on either side is scaled so its longer
                                // side is exactly 200, keeping the aspect ratio. For example, 100
                                // by 50 becomes 200 by 100, and a square becomes 200 by 200.
                                if (shape2.Width < 200f || shape2.Height < 200f)
                                {
                                    resized = true;
                                    float aspect = shape2.Width / shape2.Height;
                                    if (shape2.Width > shape2.Height)
                                    {
                                        shape2.Width = 200f;
                                        shape2.Height = 200f / aspect;
                                    }
                                    else
                                    {
                                        shape2.Height = 200f;
                                        shape2.Width = aspect * 200f;
                                    }
                                }
                                string fileBase = shape2.Name;
                                // The first three characters of the shape name are dropped. A name
                                // shorter than that throws, and the empty catch then skips the
                                // shape.
                                fileBase = fileBase.Substring(3, fileBase.Length - 3);
                                // On a clash, the base becomes the full shape name, a separator
                                // and the current ticks, retried until both target paths are free.
                                while (File.Exists(folder_path2 + StringTable.GetString2(64546) + fileBase + StringTable.GetString2(64588)) || File.Exists(folder_path3 + StringTable.GetString2(64546) + fileBase + StringTable.GetString2(64608)))
                                {
                                    fileBase = shape2.Name + StringTable.GetString2(55952) + DateTime.Now.Ticks.ToString();
                                }
                                string metafilePath = folder_path2 + StringTable.GetString2(64546) + fileBase + StringTable.GetString2(64588);
                                string imagePath = folder_path3 + StringTable.GetString2(64546) + fileBase + StringTable.GetString2(64608);
                                // The clipboard stream goes to the per-run folder, and a framed
                                // 200 by 200 picture with the 50 setting goes to the subfolder.
                                SlideAnimation.SlideAnimator.SaveStreamToFile(metafileStream, metafilePath);
                                PptExport.ExportSettings.GetInstance().ExportShapeFramed(shape2, imagePath, 200, 200, 50);
                                // The original size is put back so the shape on the slide ends as
                                // it was before export.
                                if (resized)
                                {
                                    shape2.Width = originalWidth;
                                    shape2.Height = originalHeight;
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    // Failed shapes get exactly one more pass with the same steps as the main
                    // loop.
                    if (failedShapes.Count > 0)
                    {
                        int retryIndex = 1;
                        // The loop runs over a copy of the list, so appending failures to
                        // failedShapes inside it does not break the enumeration. Shapes failing
                        // again are added but not retried.
                        foreach (Shape shape3 in failedShapes.ToList())
                        {
                            ShapeArrangement.ShapeArranger.TagShapeName(shape3, -1, StringTable.GetString2(60354));
                            PowerPointClipboard.PowerPointHelper2.ClearClipboard();
                            PowerPointClipboard.PowerPointHelper2.CopyShape(shape3);
                            IDataObject dataObject2 = new DataObject();
                            PowerPointClipboard.PowerPointHelper2.GetClipboardDataObject(ref dataObject2);
                            if (dataObject2 == null)
                            {
                                failedShapes.Add(shape3);
                            }
                            else
                            {
                                // The progress text here passes the failed-list count both as the
                                // total and as the failure count.
                                this.ContrastTextBox.Text = string.Format(StringTable.GetString2(362212), new object[]
                                {
                                    retryIndex++,
                                    failedShapes.Count,
                                    failedShapes.Count,
                                    shape3.Name
                                });
                                dataObject2.GetFormats();
                                MemoryStream metafileStream2 = dataObject2.GetData(StringTable.GetString2(62772)) as MemoryStream;
                                if (metafileStream2 == null)
                                {
                                    continue;
                                }
                                metafileStream2.Seek(0L, SeekOrigin.Begin);
                                metafileStream2.Flush();
                                try
                                {
                                    float originalWidth = shape3.Width;
                                    float originalHeight = shape3.Height;
                                    bool resized = false;
                                    if (shape3.Width < 200f || shape3.Height < 200f)
                                    {
                                        resized = true;
                                        float aspect = shape3.Width / shape3.Height;
                                        if (shape3.Width > shape3.Height)
                                        {
                                            shape3.Width = 200f;
                                            shape3.Height = 200f / aspect;
                                        }
                                        else
                                        {
                                            shape3.Height = 200f;
                                            shape3.Width = aspect * 200f;
                                        }
                                    }
                                    string fileBase = shape3.Name;
                                    fileBase = fileBase.Substring(3, fileBase.Length - 3);
                                    while (File.Exists(folder_path2 + StringTable.GetString2(64546) + fileBase + StringTable.GetString2(64588)) || File.Exists(folder_path3 + StringTable.GetString2(64546) + fileBase + StringTable.GetString2(64608)))
                                    {
                                        fileBase = shape3.Name + StringTable.GetString2(55952) + DateTime.Now.Ticks.ToString();
                                    }
                                    string metafilePath = folder_path2 + StringTable.GetString2(64546) + fileBase + StringTable.GetString2(64588);
                                    string imagePath = folder_path3 + StringTable.GetString2(64546) + fileBase + StringTable.GetString2(64608);
                                    SlideAnimation.SlideAnimator.SaveStreamToFile(metafileStream2, metafilePath);
                                    PptExport.ExportSettings.GetInstance().ExportShapeFramed(shape3, imagePath, 200, 200, 50);
                                    if (resized)
                                    {
                                        shape3.Width = originalWidth;
                                        shape3.Height = originalHeight;
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }
                // A completion notice is shown after every gathered item has been attempted,
                // including items that were skipped or failed.
                Dialogs3.MessageDisplay.Show2(StringTable.GetString2(149528), this, StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.None, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Information, "", false);
                // The program named by the string-table entry is started with the per-run folder
                // as its argument, opening the export output for the user.
                Process.Start(StringTable.GetString2(63376), folder_path2);
            }
        }
    }
}
