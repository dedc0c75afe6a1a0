/*
 * Turns files into pictures in the current PowerPoint document, for drops and for button clicks on
 * the main form. Every handler gets its file paths the same way: with Ctrl held it first reads
 * file paths from the clipboard, and if that yields none it opens a file dialog through
 * SelectFiles. Drop handlers take an anchor shape from a control's Tag, place each new picture at
 * that anchor's position and size, and hand the pictures to the SlideAnimator singleton. Button
 * handlers read a ShapeEntry or key pair from the button's Tag and apply only the first chosen
 * file. The work depends on currentDocument being non-null, and afterwards the document is saved
 * or the view refreshed.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Newtonsoft.Json;
using PowerPointClipboard;
using PowerPointTools2;
using Resources3;
using ShapeArrangement;
using SlideAnimation;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Telemetry.Usage;

namespace App.Presentation
{
    internal partial class MainForm : App.Common.TitleBarForm
    {
        /// <summary>
        /// Handles a drop from sourceControl, whose Tag may hold a list of ShapeEntry items or a
        /// single one. A single entry is wrapped into a one-item list so both cases share the code
        /// below. Each chosen file becomes a new picture over the anchor shape's bounds and is then
        /// copied into the scene of list[0]. After that the document is saved and the view and
        /// panels are rebuilt.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleDrop(object sender, EventArgs e)
        {
            List<SlideAnimator.ShapeEntry> list = null;

            if (sourceControl.Tag is List<SlideAnimator.ShapeEntry>)
            {
                list = (List<SlideAnimator.ShapeEntry>)sourceControl.Tag;
            }
            else if (sourceControl.Tag is SlideAnimator.ShapeEntry)
            {
                SlideAnimator.ShapeEntry shape = (SlideAnimator.ShapeEntry)sourceControl.Tag;
                if (shape != null)
                {
                    List<SlideAnimator.ShapeEntry> singleEntryList = new List<SlideAnimator.ShapeEntry>();
                    singleEntryList.Add(shape);

                    list = singleEntryList;
                }
            }

            // An empty or unrecognised Tag ends the drop here, before any usage is recorded or any
            // dialog is shown.
            if (list == null || list.Count <= 0)
            {
                return;
            }

            if (currentDocument != null)
            {
                UsageTracker.GetInstance().Record(StringTable.GetString2(154106), StringTable.GetString2(359350), StringTable.GetString2(153470), StringTable.GetString2(359360));

                // The anchor defaults to the last entry, and holding Ctrl switches it to the
                // first. With three entries, the pictures land on entry 2 normally or on entry 0
                // with Ctrl held.
                SlideAnimator.ShapeEntry firstShape = list[list.Count - 1];
                if (PowerPointHelpers.IsControlPressed())
                {
                    firstShape = list[0];
                }

                // Paths start empty, so without Ctrl the dialog below is the only source. With
                // Ctrl, clipboard file paths are tried first, and the dialog opens only if that
                // list comes back empty.
                List<String> pptFiles = new List<String>();
                if (PowerPointHelpers.IsControlPressed())
                {
                    pptFiles = PowerPointHelper2.GetClipboardFilePaths();
                }
                // The new pictures go onto the slide that owns the anchor shape.
                Slide slide = PowerPointHelpers.GetOwningSlide(firstShape.PowerPointShape);
                if (pptFiles.Count == 0)
                {
                    pptFiles = SelectFiles(true, StringTable.GetString2(359382), StringTable.GetString2(359410));
                }
                // A cancelled dialog leaves the list empty, so nothing is inserted, saved or
                // rebuilt.
                if (pptFiles.Count > 0)
                {
                    List<Microsoft.Office.Interop.PowerPoint.Shape> newItems = new List<Microsoft.Office.Interop.PowerPoint.Shape>();

                    for (int i = 0; i < pptFiles.Count; i++)
                    {
                        string f = pptFiles[i];
                        // Every picture gets the anchor's Left/Top and Width/Height, so several
                        // files end up stacked at the same spot and size.
                        Microsoft.Office.Interop.PowerPoint.Shape newShape = ShapeArranger.GetInstance().AddPictureToSlide(slide, new System.Drawing.PointF(firstShape.PowerPointShape.Left, firstShape.PowerPointShape.Top), new System.Drawing.SizeF(firstShape.PowerPointShape.Width, firstShape.PowerPointShape.Height), f, false, false);
                        newItems.Add(newShape);
                    }

                    // All pictures are created first and linked only afterwards. Each is copied
                    // into the scene with list[0] as the source entry, whichever entry served as
                    // the anchor.
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape newItem in newItems)
                    {
                        SlideAnimator.GetInstance().CopyShapeIntoScene(currentDocument, list[0], newItem, true);
                    }

                    // Saving, refreshing view 0 and rebuilding the panels from currentDocument
                    // make the new items appear in the form.
                    SaveAndRefresh(null, EventArgs.Empty);
                    RefreshView(0, true);

                    RebuildPanels(currentDocument);
                }
            }
        }

        /// <summary>
        /// Shows an open-file dialog using the string table's filter and returns every selected
        /// path. When the user cancels it returns an empty list rather than null, so callers can
        /// simply test Count. FilterIndex is 1-based, so 1 selects the first filter pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<string> SelectFiles(bool multiselect, string title, string c)
        {
            List<string> result = new List<string>();
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Multiselect = multiselect;
            fileDialog.Filter = StringTable.GetString2(63474);
            fileDialog.FilterIndex = 1;
            fileDialog.Title = title;
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                result.AddRange(fileDialog.FileNames);
            }

            return result;
        }

        /// <summary>
        /// Handles a drop onto targetControl. A non-empty ShapeEntry list in its Tag turns the
        /// chosen files into new pictures over an anchor shape, which are then passed with that
        /// anchor to DistributeShapes. A null or empty list falls back to ImportMappedFiles
        /// instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleDropOnTarget(object sender, EventArgs e)
        {
            // The direct cast turns a null Tag into a null list, which leads to ImportMappedFiles
            // below.
            List<SlideAnimator.ShapeEntry> list = (List<SlideAnimator.ShapeEntry>)targetControl.Tag;

            if (list == null || list.Count <= 0)
            {
                ImportMappedFiles();

                return;
            }

            if (currentDocument != null)
            {
                UsageTracker.GetInstance().Record(StringTable.GetString2(154106), StringTable.GetString2(359422), StringTable.GetString2(153470), StringTable.GetString2(359432));

                // Anchor precedence works like this: Ctrl picks the first target entry; otherwise
                // a single ShapeEntry on sourceControl wins; if neither applies, the last target
                // entry is used.
                SlideAnimator.ShapeEntry firstShape = list[list.Count - 1];
                if (PowerPointHelpers.IsControlPressed())
                {
                    firstShape = list[0];
                }
                else if (sourceControl.Tag is SlideAnimator.ShapeEntry)
                {
                    SlideAnimator.ShapeEntry shape = (SlideAnimator.ShapeEntry)sourceControl.Tag;
                    if (shape != null)
                    {
                        firstShape = shape;
                    }
                }


                // Same path gathering as in HandleDrop: clipboard paths with Ctrl, otherwise or
                // when that list is empty, the dialog.
                List<String> ppts = new List<String>();
                if (PowerPointHelpers.IsControlPressed())
                {
                    ppts = PowerPointHelper2.GetClipboardFilePaths();
                }

                Slide slide = PowerPointHelpers.GetOwningSlide(firstShape.PowerPointShape);

                if (ppts.Count == 0)
                {
                    ppts = SelectFiles(true, StringTable.GetString2(359454), StringTable.GetString2(154032));
                }

                if (ppts.Count > 0)
                {
                    List<Microsoft.Office.Interop.PowerPoint.Shape> newItems = new List<Microsoft.Office.Interop.PowerPoint.Shape>();

                    for (int i = 0; i < ppts.Count; i++)
                    {
                        string f = ppts[i];
                        Microsoft.Office.Interop.PowerPoint.Shape newShape = ShapeArranger.GetInstance().AddPictureToSlide(slide, new System.Drawing.PointF(firstShape.PowerPointShape.Left, firstShape.PowerPointShape.Top), new System.Drawing.SizeF(firstShape.PowerPointShape.Width, firstShape.PowerPointShape.Height), f, false, false);
                        newItems.Add(newShape);
                    }

                    // Unlike HandleDrop, the new pictures are handed over as one batch together
                    // with the anchor, and RefreshView is not called afterwards.
                    SlideAnimator.GetInstance().DistributeShapes(currentDocument, firstShape, newItems, "");

                    SaveAndRefresh(null, EventArgs.Empty);

                    RebuildPanels(currentDocument);
                }

            }
        }

        /// <summary>
        /// Runs when a drop target carries no entries. It builds a map of int ids to text from the
        /// current document and, if the map has entries, gives it and all chosen paths to
        /// ApplyPicturesRoundRobin. No anchor shape or slide is involved, so nothing is inserted
        /// directly here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ImportMappedFiles()
        {
            if (currentDocument != null)
            {
                Dictionary<int, string> idWithTexts = new Dictionary<int, string>();
                // BuildLabelMap fills the dictionary passed by ref. An empty map ends the method
                // without showing a dialog.
                currentDocument.BuildLabelMap(ref idWithTexts);
                if (idWithTexts.Count > 0)
                {
                    List<String> ppts = new List<String>();
                    if (PowerPointHelpers.IsControlPressed())
                    {
                        ppts = PowerPointHelper2.GetClipboardFilePaths();
                    }
                    if (ppts.Count == 0)
                    {
                        ppts = SelectFiles(true, StringTable.GetString2(359454), StringTable.GetString2(154032));
                    }
                    if (ppts.Count > 0)
                    {
                        // Unlike the button handlers, every chosen path is passed on, not just the
                        // first.
                        SlideAnimator.GetInstance().ApplyPicturesRoundRobin(currentDocument, idWithTexts, ppts);

                        SaveAndRefresh(null, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Button handler whose Tag carries a ShapeEntry. With Ctrl+Shift held and a selection in
        /// PowerPoint, it duplicates the scene item onto a pasted copy of the selected shape.
        /// Otherwise it inserts the first chosen file as a picture at the entry's bounds and
        /// duplicates the scene item onto that picture.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleInsertPicture(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(154106), StringTable.GetString2(154114), StringTable.GetString2(153470), StringTable.GetString2(154198));

            App.Controls.RoundedButton item = sender as App.Controls.RoundedButton;
            if (item != null)
            {
                SlideAnimator.ShapeEntry shape = item.Tag as SlideAnimator.ShapeEntry;

                // IsShapeAccessible is checked before any property of the entry's shape is read.
                if (currentDocument != null && shape != null && PowerPointHelpers.IsShapeAccessible(shape.PowerPointShape))
                {
                    // This branch needs all three conditions. It skips file selection entirely and
                    // returns after its own save and refresh.
                    if (PowerPointHelpers.IsControlPressed()
                        && PowerPointHelpers.IsShiftPressed()
                        && PowerPointHelpers.HasSelectedShapes(null))
                    {
                        // ShapeRange indexing in the PowerPoint object model is 1-based, so [1] is
                        // the first selected shape.
                        Microsoft.Office.Interop.PowerPoint.Shape firstOutShape = PowerPointHelpers.GetSelectedShapeRange()[1];

                        // The pasted copy replaces the reference, so the scene item is duplicated
                        // onto the copy rather than the selected original.
                        firstOutShape = PowerPointHelper2.PasteShapeCopy(firstOutShape, false, true, true);

                        SlideAnimator.GetInstance().DuplicateSceneItem(currentDocument, shape, firstOutShape, true, true, true);

                        SaveAndRefresh(null, EventArgs.Empty);

                        RefreshView(1, true);

                        return;
                    }
                    // Reached when Ctrl and Shift are not both held or nothing is selected. Ctrl
                    // alone still makes the clipboard the first source of paths.
                    List<String> ppts = new List<String>();
                    if (PowerPointHelpers.IsControlPressed())
                    {
                        ppts = PowerPointHelper2.GetClipboardFilePaths();
                    }
                    if (ppts.Count == 0)
                    {
                        ppts = SelectFiles(true, StringTable.GetString2(62008), StringTable.GetString2(154186));
                    }
                    if (ppts.Count > 0)
                    {
                        // PrepareForChange runs only once a file has been obtained, so a cancelled
                        // dialog leaves the document untouched.
                        PrepareForChange();
                        // Only the first path is used, even though the dialog allows several.
                        string file = ppts[0];
                        Slide slide = PowerPointHelpers.GetOwningSlide(shape.PowerPointShape);
                        if (slide != null)
                        {
                            // The entry's IsEnabled value becomes the last AddPictureToSlide
                            // argument, whereas the drop handlers pass false there.
                            bool hasLodaShow = shape.IsEnabled;

                            Microsoft.Office.Interop.PowerPoint.Shape newShape = ShapeArranger.GetInstance().AddPictureToSlide(slide, new System.Drawing.PointF(shape.PowerPointShape.Left, shape.PowerPointShape.Top), new System.Drawing.SizeF(shape.PowerPointShape.Width, shape.PowerPointShape.Height), file, false, hasLodaShow);
                            // If no picture was created, no scene item is duplicated, but the save
                            // and refresh below still run.
                            if (newShape != null)
                            {
                                SlideAnimator.GetInstance().DuplicateSceneItem(currentDocument, shape, newShape, true, true, true);
                            }
                        }

                        // The document is saved and view 1 refreshed even when the owning slide
                        // was null and nothing was added.
                        SaveAndRefresh(null, EventArgs.Empty);

                        RefreshView(1, true);
                    }
                }
            }
        }

        /// <summary>
        /// Button handler whose Tag is a KeyValuePair&lt;int, string&gt;. It applies the first
        /// chosen file through ApplyPictureFill using that pair, and records the same usage event
        /// as HandleInsertPicture.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleApplyFile(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(154106), StringTable.GetString2(154114), StringTable.GetString2(153470), StringTable.GetString2(154198));
            App.Controls.RoundedButton item = sender as App.Controls.RoundedButton;
            if (item != null)
            {
                try
                {
                    // Unboxing throws if Tag is null or of another type. The empty catch below
                    // absorbs that, along with any failure while applying or saving, so the click
                    // then has no visible effect.
                    KeyValuePair<int, string> tag = (KeyValuePair<int, string>)item.Tag;
                    if (currentDocument != null)
                    {
                        List<String> ppts = new List<String>();
                        if (PowerPointHelpers.IsControlPressed())
                        {
                            ppts = PowerPointHelper2.GetClipboardFilePaths();
                        }
                        if (ppts.Count == 0)
                        {
                            ppts = SelectFiles(true, StringTable.GetString2(62008), StringTable.GetString2(154186));
                        }
                        if (ppts.Count > 0)
                        {

                            PrepareForChange();
                            string file = ppts[0];

                            // Only SaveAndRefresh follows; RefreshView is not called on this path.
                            SlideAnimator.GetInstance().ApplyPictureFill(currentDocument, tag, file);

                            SaveAndRefresh(null, EventArgs.Empty);
                        }

                    }
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Applies the first chosen file through ApplyPictureToNamedShapes, passing the entry's
        /// Alias rather than the entry itself. As in HandleApplyFile, the empty catch swallows any
        /// exception raised along the way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleReplaceByName(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(154106), StringTable.GetString2(154114), StringTable.GetString2(153470), StringTable.GetString2(154198));
            App.Controls.RoundedButton item = sender as App.Controls.RoundedButton;
            if (item != null)
            {
                try
                {
                    SlideAnimator.ShapeEntry shape = item.Tag as SlideAnimator.ShapeEntry;

                    if (currentDocument != null && shape != null)
                    {
                        List<String> ppts = new List<String>();
                        if (PowerPointHelpers.IsControlPressed())
                        {
                            ppts = PowerPointHelper2.GetClipboardFilePaths();
                        }
                        if (ppts.Count == 0)
                        {
                            ppts = SelectFiles(true, StringTable.GetString2(62008), StringTable.GetString2(154186));
                        }
                        if (ppts.Count > 0)
                        {
                            PrepareForChange();
                            string file = ppts[0];

                            SlideAnimator.GetInstance().ApplyPictureToNamedShapes(currentDocument, shape.Alias, file);
                            SaveAndRefresh(null, EventArgs.Empty);
                        }

                    }
                }
                catch
                {

                }
            }

        }

        /// <summary>
        /// Applies the first chosen file to the entry's shape through ApplyShapePicture and
        /// refreshes view 0. Unlike HandleAddFile and HandleUpdateItem, it does not call
        /// SaveAndRefresh.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleSetPicture(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(154106), StringTable.GetString2(154114), StringTable.GetString2(153470), StringTable.GetString2(154220));

            App.Controls.RoundedButton item = sender as App.Controls.RoundedButton;

            if (item != null)
            {
                SlideAnimator.ShapeEntry shape = item.Tag as SlideAnimator.ShapeEntry;

                // A shape with an empty Name is skipped. The && order ensures shape is non-null
                // before its PowerPointShape is read.
                if (currentDocument != null && shape != null && shape.PowerPointShape.Name != "")
                {
                    List<String> ppts = new List<String>();
                    if (PowerPointHelpers.IsControlPressed())
                    {
                        ppts = PowerPointHelper2.GetClipboardFilePaths();
                    }
                    if (ppts.Count == 0)
                    {
                        ppts = SelectFiles(true, StringTable.GetString2(62008), StringTable.GetString2(154186));
                    }
                    if (ppts.Count > 0)
                    {
                        PrepareForChange();
                        string file = ppts[0];
                        SlideAnimator.GetInstance().ApplyShapePicture(currentDocument, shape, file);
                        RefreshView(0, true);

                    }
                }
            }
        }

        /// <summary>
        /// Passes the first chosen file with the entry to SetShapeFillPicture, then saves and
        /// refreshes view 0. The same empty-Name guard as HandleSetPicture applies.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleAddFile(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(154106), StringTable.GetString2(154114), StringTable.GetString2(153470), StringTable.GetString2(359484));
            App.Controls.RoundedButton item = sender as App.Controls.RoundedButton;
            if (item != null)
            {
                SlideAnimator.ShapeEntry shape = item.Tag as SlideAnimator.ShapeEntry;

                if (currentDocument != null && shape != null && shape.PowerPointShape.Name != "")
                {
                    List<String> ppts = new List<String>();
                    if (PowerPointHelpers.IsControlPressed())
                    {
                        ppts = PowerPointHelper2.GetClipboardFilePaths();
                    }
                    if (ppts.Count == 0)
                    {
                        ppts = SelectFiles(true, StringTable.GetString2(62008), StringTable.GetString2(154186));
                    }
                    if (ppts.Count > 0)
                    {
                        PrepareForChange();
                        string file = ppts[0];

                        SlideAnimator.GetInstance().SetShapeFillPicture(currentDocument, shape, file);
                        SaveAndRefresh(null, EventArgs.Empty);

                        RefreshView(0, true);
                    }
                }
            }
        }

        /// <summary>
        /// Records a usage event with its own set of keys. Like HandleSetPicture, it then gathers
        /// files and passes the first path with the entry to ApplyScenePicture, refreshing view 0
        /// without SaveAndRefresh.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleRemoveItem(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(63692), StringTable.GetString2(154252), StringTable.GetString2(60540), StringTable.GetString2(359512));

            App.Controls.RoundedButton item = sender as App.Controls.RoundedButton;
            if (item != null)
            {
                SlideAnimator.ShapeEntry shape = item.Tag as SlideAnimator.ShapeEntry;

                if (currentDocument != null && shape != null && shape.PowerPointShape.Name != "")
                {
                    List<String> ppts = new List<String>();
                    if (PowerPointHelpers.IsControlPressed())
                    {
                        ppts = PowerPointHelper2.GetClipboardFilePaths();
                    }
                    if (ppts.Count == 0)
                    {
                        ppts = SelectFiles(true, StringTable.GetString2(62008), StringTable.GetString2(154186));
                    }
                    if (ppts.Count > 0)
                    {
                        PrepareForChange();
                        string file = ppts[0];
                        SlideAnimator.GetInstance().ApplyScenePicture(currentDocument, shape, file);
                        RefreshView(0, true);

                    }
                }
            }
        }

        /// <summary>
        /// Passes the first chosen file to SetShapeFormatPicture, then saves and refreshes view 0.
        /// Its dialog title string differs from the other button handlers, while the filter call is
        /// the same.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleUpdateItem(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(154106), StringTable.GetString2(154114), StringTable.GetString2(153470), StringTable.GetString2(359532));
            App.Controls.RoundedButton item = sender as App.Controls.RoundedButton;
            if (item != null)
            {
                SlideAnimator.ShapeEntry shape = item.Tag as SlideAnimator.ShapeEntry;

                if (currentDocument != null && shape != null && shape.PowerPointShape.Name != "")
                {
                    List<String> ppts = new List<String>();
                    if (PowerPointHelpers.IsControlPressed())
                    {
                        ppts = PowerPointHelper2.GetClipboardFilePaths();
                    }
                    if (ppts.Count == 0)
                    {
                        ppts = SelectFiles(true, StringTable.GetString2(154002), StringTable.GetString2(154186));
                    }
                    if (ppts.Count > 0)
                    {
                        PrepareForChange();
                        string file = ppts[0];

                        SlideAnimator.GetInstance().SetShapeFormatPicture(currentDocument, shape, file);

                        SaveAndRefresh(null, EventArgs.Empty);

                        RefreshView(0, true);
                    }
                }
            }
        }
    }
}
