/*
 * Form handlers that use Office file and folder dialogs and the current PowerPoint selection to
 * build picture slides, count shapes, position a gradient editor, process chosen pages of a picked
 * file, and save presentations in the .ppt format. Each click handler runs on its own and shares
 * only the PowerPoint application reached through AnimationStore and the HexTextBox field. That
 * field is read as a page list by one handler and overwritten with progress text by another. The
 * file conversion gathers paths first, recursing through folders via CollectPresentationFiles, and
 * then converts them one at a time.
 */
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using App.Animation.Shared;
using App.Common;
using Dialogs3;
using PowerPointTools2;
using ShapeArrangement;
using ShapeFillEditor;
using SlideAnimation;

namespace PowerPointTools3
{
    internal partial class SlideColorizerForm : TitleBarForm
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnAddPicturesClick(object a, EventArgs b)
        {
            Microsoft.Office.Core.FileDialog fileDialog = AnimationStore.CurrentAnimation.Application.get_FileDialog(Microsoft.Office.Core.MsoFileDialogType.msoFileDialogFilePicker);
            fileDialog.AllowMultiSelect = true;
            fileDialog.Filters.Add("Microsoft PowerPoint Files (*.ppt; *.pptx)", "*.ppt; *.pptx", System.Reflection.Missing.Value);
            fileDialog.FilterIndex = 1;
            fileDialog.ButtonName = "Create catalog";
            fileDialog.Title = "Create catalog with previews";
            // The Office dialog's Show returns -1 when the action button is pressed, so cancelling
            // does nothing.
            if (fileDialog.Show() == -1)
            {
                List<string> fileNames = new List<string>();
                // SelectedItems is a one-based Office collection, so the loop runs from 1 through
                // Count inclusive.
                for (int i = 1; i <= fileDialog.SelectedItems.Count; i++)
                {
                    fileNames.Add(fileDialog.SelectedItems.Item(i));
                }
                ShapeArranger.GetInstance().BuildPictureSlides(fileNames, new SizeF(120f, 120f), 300);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCountShapesClick(object a, EventArgs b)
        {
            int shapeCount = 0;
            // The count source is chosen by priority: child shapes inside a selected group first,
            // then the selected shapes, then every shape on the selected slides; with no selection
            // the count stays 0.
            if (PowerPointHelpers.SelectionHasChildShapes())
            {
                shapeCount = PowerPointHelpers.GetSelectedLeafShapeRange().Count;
            }
            else
            {
                if (PowerPointHelpers.HasSelectedShapes(null))
                {
                    shapeCount = PowerPointHelpers.GetSelectedShapeRange().Count;
                }
                else
                {
                    if (PowerPointHelpers.HasSelectedSlides(null))
                    {
                        SlideRange slideRange = PowerPointHelpers.GetSelectedSlides();
                        foreach (Slide slide in slideRange)
                        {
                            shapeCount += slide.Shapes.Count;
                        }
                    }
                }
            }
            MessageDisplay.Show2("We will process " + shapeCount.ToString() + " shape(s). Continue?", null, "Continue", MessageDisplay.MessageButtons.OkCancel, true, true, "OK", "Cancel", -1, false, "OK", false, MessageDisplay.MessageIcon.Question, "", false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCenterShapeClick(object a, EventArgs b)
        {
            if (PowerPointHelpers.HasSelectedShapes(null))
            {
                ShapeRange shapeRange = PowerPointHelpers.GetSelectedShapeRange();
                // Only the first shape of the selection (index 1) is passed; ForShape may return
                // null, in which case nothing is shown.
                GradientEditorForm gradientEditorForm = GradientEditorForm.ForShape(shapeRange[1]);
                if (gradientEditorForm != null)
                {
                    Point center = PowerPointHelpers.GetActiveWindowCenter();
                    // Subtracting half the form size centres it on the window centre; for a centre
                    // of (800, 450) and a 400×300 form the location becomes (600, 300).
                    gradientEditorForm.Location = new Point(center.X - gradientEditorForm.Width / 2, center.Y - gradientEditorForm.Height / 2);
                    gradientEditorForm.RestoreWindow();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPickPageNumbersClick(object a, EventArgs b)
        {
            Microsoft.Office.Core.FileDialog fileDialog = AnimationStore.CurrentAnimation.Application.get_FileDialog(Microsoft.Office.Core.MsoFileDialogType.msoFileDialogOpen);
            fileDialog.Title = "Create video preview file (mpg2 format)";
            if (fileDialog.Show() == -1)
            {
                List<int> pageNumbers = new List<int>();
                // The text box is read as a comma-separated list; TryParse allows surrounding
                // whitespace, so " 2" parses as 2.
                string[] parts = HexTextBox.Text.Split(new char[]
				{
					','
				});
                foreach (string part in parts)
                {
                    int item = 0;
                    // Entries that don't parse are skipped and repeats are dropped, keeping
                    // first-seen order: "3,1,x,3" gives [3, 1].
                    if (int.TryParse(part, out item) && pageNumbers.IndexOf(item) == -1)
                    {
                        pageNumbers.Add(item);
                    }
                }
                // If no number survives parsing, page 1 is used, so ProcessSlides always gets at
                // least one page.
                if (pageNumbers.Count == 0)
                {
                    pageNumbers.Add(1);
                }
                // Only the first selected item is used, and whether Control is held at the moment
                // of the click is passed through as the third argument.
                SlideAnimator.GetInstance().ProcessSlides(fileDialog.SelectedItems.Item(1), pageNumbers, PowerPointHelpers.IsControlPressed(), false, "", "");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnConvertFilesClick(object sender, EventArgs e)
        {
            List<string> fileNames = new List<string>();
            // Without Control a folder is picked and searched recursively; holding Control
            // switches to picking individual files instead.
            if (!PowerPointHelpers.IsControlPressed())
            {
                Microsoft.Office.Core.FileDialog fileDialog = AnimationStore.CurrentAnimation.Application.get_FileDialog(Microsoft.Office.Core.MsoFileDialogType.msoFileDialogFolderPicker);
                fileDialog.Title = "Select folder with pptx files";
                if (fileDialog.Show() == -1)
                {
                    CollectPresentationFiles(fileDialog.SelectedItems.Item(1), ref fileNames);
                }
            }
            else
            {
                Microsoft.Office.Core.FileDialog fileDialog = AnimationStore.CurrentAnimation.Application.get_FileDialog(Microsoft.Office.Core.MsoFileDialogType.msoFileDialogFilePicker);
                fileDialog.Title = "Select prseentations to save previews";
                fileDialog.AllowMultiSelect = true;
                if (fileDialog.Show() == -1)
                {
                    for (int i = 1; i <= fileDialog.SelectedItems.Count; i++)
                    {
                        fileNames.Add(fileDialog.SelectedItems.Item(i));
                    }
                }
            }
            if (fileNames.Count > 0)
            {
                foreach (string filePath in fileNames)
                {
                    // The target path keeps the folder and base name and swaps the extension for
                    // .ppt, so "C:\a\deck.pptx" maps to "C:\a\deck.ppt".
                    string pptPath = Path.GetDirectoryName(filePath) + "\\" + Path.GetFileNameWithoutExtension(filePath) + ".ppt";
                    // The extension is compared exactly, so only a lower-case ".pptx" with an
                    // existing .ppt beside it takes this branch, which just updates the status
                    // text.
                    if (Path.GetExtension(filePath) == ".pptx" && File.Exists(pptPath))
                    {
                        // IndexOf gives the zero-based position, so the first of three files shows
                        // "saving 0/3".
                        HexTextBox.Text = string.Format("saving {0}/{1}", fileNames.IndexOf(filePath), fileNames.Count);
                    }
                    else
                    {
                        Microsoft.Office.Interop.PowerPoint.Presentation presentation = PowerPointHelpers.OpenPresentation(filePath, false, false, false);
                        // ppSaveAsPresentation writes the legacy binary format, and msoFalse is
                        // passed for the embed-fonts argument.
                        presentation.SaveAs(pptPath, PpSaveAsFileType.ppSaveAsPresentation, Microsoft.Office.Core.MsoTriState.msoFalse);
                        try
                        {
                            // Errors from closing are swallowed so that one file that fails to
                            // close does not stop the rest of the batch.
                            presentation.Close();
                        }
                        catch
                        {
                        }
                        HexTextBox.Text = string.Format("saving {0}/{1}", fileNames.IndexOf(filePath), fileNames.Count);
                        // DoEvents around the pause lets the form repaint the progress text and
                        // handle input while this loop holds the UI thread.
                        System.Windows.Forms.Application.DoEvents();
                        Thread.Sleep(500);
                        System.Windows.Forms.Application.DoEvents();
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CollectPresentationFiles(string folder, ref List<string> filenames)
        {
            // GetFiles and GetDirectories throw on a missing or inaccessible folder, and nothing
            // here catches that, so the exception reaches the click handler.
            DirectoryInfo directoryInfo = new DirectoryInfo(folder);
            FileInfo[] files = directoryInfo.GetFiles();
            if (files.Length != 0)
            {
                foreach (FileInfo fileInfo in files)
                {
                    // Extensions are lower-cased before comparing, so ".PPTX" and ".Ppt" are also
                    // collected.
                    if (Path.GetExtension(fileInfo.FullName).ToLower() == ".pptx" || Path.GetExtension(fileInfo.FullName).ToLower() == ".ppt")
                    {
                        filenames.Add(fileInfo.FullName);
                    }
                }
            }
            // Files in the current folder are added before any subfolder is searched, so the list
            // is ordered depth-first.
            DirectoryInfo[] directories = directoryInfo.GetDirectories();
            foreach (DirectoryInfo directoryInfo2 in directories)
            {
                CollectPresentationFiles(directoryInfo2.FullName, ref filenames);
            }
        }
    }
}
