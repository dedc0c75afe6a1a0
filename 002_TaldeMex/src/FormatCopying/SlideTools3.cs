/*
 * Static commands that act on the current selection in the PowerPoint application reached through
 * AnimationStore.CurrentAnimation, plus one singleton that owns an auto-save timer. Several
 * commands export a slide to a temp image with Export and feed it back as a picture fill, either
 * on a full-slide freeform or on a slide, layout or master background. Others run through the
 * clipboard: they copy slides, read the clipboard data for one format as a zip package with
 * Ionic.Zip, then edit or read its XML parts and write or extract the result. Importing and
 * merging use InsertFromFile or copy and paste, and ImportSlides calls ScaleShapesToSlideSize when
 * the two page sizes differ. Many commands first check HasSelectedSlides or HasSelectedShapes and
 * return without changes when it fails.
 */
using App.Animation.Shared;
using App.Settings;
using Dialogs3;
using IntervalPrompt;
using Ionic.Zip;
using OfficeFeatures;
using PowerPointClipboard;
using PowerPointTools;
using PowerPointTools2;
using SyvoMex;
using Resources3;
using ShapeArrangement;
using SlideHighlighter;
using SlideTransitionDialogs;
using SlideTransitions2;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Telemetry.Usage;

namespace FormatCopying
{
    /// <summary>
    /// Mixes static commands with one instance that holds the auto-save timer; the timer methods
    /// are instance methods, so callers reach them through GetInstance.
    /// </summary>
    internal class SlideTools3
    {
        /// <summary>
        /// Created once when the type is initialized; because the constructor is private, this
        /// field is the only instance the class hands out.
        /// </summary>
        private static SlideTools3 instance = new SlideTools3();

        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread unless a
        /// SynchronizingObject is set, which this code never does, so OnAutoSaveElapsed runs off
        /// the UI thread.
        /// </summary>
        private System.Timers.Timer autoSaveTimer;

        private SlideTools3()
        {
            // The constructor's 60000 ms interval is only a starting value; StartAutoSave and
            // ConfigureAutoSaveInterval replace it with GetCheckInterval before the timer is used.
            autoSaveTimer = new System.Timers.Timer(60000.0);
            autoSaveTimer.Elapsed += OnAutoSaveElapsed;
            // AutoReset true makes Elapsed fire on every interval, not just once, for as long as
            // Enabled stays true.
            autoSaveTimer.AutoReset = true;
            // Created disabled, so no save happens until StartAutoSave runs.
            autoSaveTimer.Enabled = false;
        }

        public static SlideTools3 GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// For each selected slide, renders the slide to a temp image and lays it over the slide as
        /// one picture shape covering the full page; the original shapes stay underneath it.
        /// </summary>
        public static void ConvertSlidesToImageShapes()
        {
            Microsoft.Office.Interop.PowerPoint._Application application = AnimationStore.CurrentAnimation.Application;
            if (PowerPointHelpers.HasSelectedSlides(null))
            {
                Microsoft.Office.Interop.PowerPoint.SlideRange slideRange = PowerPointHelpers.GetSelectedSlides();
                foreach (Microsoft.Office.Interop.PowerPoint.Slide item in slideRange)
                {
                    string tempPath = Path.GetTempPath();
                    // The temp name comes from a table format string filled with the current file
                    // time, so each export in the loop is written to its own path in the temp
                    // folder.
                    string imagePath = tempPath + string.Format(StringTable.GetString2(60470), DateTime.Now.ToFileTime());
                    ((Microsoft.Office.Interop.PowerPoint._Slide)item).Export(imagePath, StringTable.GetString2(63356));
                    PowerPointHelpers.GetActiveDocumentWindow();
                    Microsoft.Office.Interop.PowerPoint.PageSetup pageSetup = application.ActivePresentation.PageSetup;
                    // The freeform starts at the top-left corner (0,0); the four AddNodes calls
                    // below trace (W,0), (W,H), (0,H) and back to (0,0), where W and H are the
                    // page size, giving a rectangle exactly the size of the slide.
                    Microsoft.Office.Interop.PowerPoint.FreeformBuilder freeformBuilder = item.Shapes.BuildFreeform(Microsoft.Office.Core.MsoEditingType.msoEditingAuto, 0f, 0f);
                    freeformBuilder.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingAuto, pageSetup.SlideWidth, 0f);
                    freeformBuilder.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingAuto, pageSetup.SlideWidth, pageSetup.SlideHeight);
                    freeformBuilder.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingAuto, 0f, pageSetup.SlideHeight);
                    // Returning to the start point closes the path, so ConvertToShape produces a
                    // filled closed shape rather than an open line.
                    freeformBuilder.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingAuto, 0f, 0f);
                    Microsoft.Office.Interop.PowerPoint.Shape shape = freeformBuilder.ConvertToShape();
                    // Filling the page-sized rectangle with the exported image makes the shape
                    // look identical to the rendered slide.
                    shape.Fill.UserPicture(imagePath);
                    // The outline is hidden so no border is drawn around the edge of the slide
                    // image.
                    shape.Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                    // The new shape is named through ShapeArranger.TagShapeName, the same call
                    // SelectInvertedItems uses on shapes it walks.
                    ShapeArranger.TagShapeName(shape, -1, StringTable.GetString2(60354));
                }
            }
        }

        /// <summary>
        /// Renders each selected slide, shapes included, to a temp image and makes that image the
        /// slide's own background, so the existing shapes then sit over a picture of themselves.
        /// </summary>
        public static void SetSlidesBackgroundImages()
        {
            if (PowerPointHelpers.HasSelectedSlides(null))
            {
                Microsoft.Office.Interop.PowerPoint.SlideRange slideRange = PowerPointHelpers.GetSelectedSlides();
                foreach (Microsoft.Office.Interop.PowerPoint.Slide item in slideRange)
                {
                    string tempPath = Path.GetTempPath();
                    string imagePath = tempPath + string.Format(StringTable.GetString2(60470), DateTime.Now.ToFileTime());
                    ((Microsoft.Office.Interop.PowerPoint._Slide)item).Export(imagePath, StringTable.GetString2(63356));
                    // FollowMasterBackground must be switched off first; while it is on, the slide
                    // shows the master background and its own fill has no visible effect.
                    item.FollowMasterBackground = Microsoft.Office.Core.MsoTriState.msoFalse;
                    item.Background.Fill.UserPicture(imagePath);
                }
            }
        }

        /// <summary>
        /// Warns and returns when no shapes are selected; otherwise hands the selected shape range
        /// to ShapeArranger.ApplyTextureToSlides, which does all of the work.
        /// </summary>
        public static void GroupSelectedShapes()
        {
            if (!PowerPointHelpers.HasSelectedShapes(null))
            {
                MessageDisplay.Show2(StringTable.GetString2(65822), null, StringTable.GetString2(55902));
                return;
            }
            Microsoft.Office.Interop.PowerPoint._Application application = AnimationStore.CurrentAnimation.Application;
            // A second guard so ApplyTextureToSlides is never called with an empty range.
            if (PowerPointHelpers.GetSelectedShapeRange().Count > 0)
            {
                ShapeArranger.GetInstance().ApplyTextureToSlides(PowerPointHelpers.GetSelectedShapeRange());
            }
        }

        /// <summary>
        /// Acts only when exactly one slide and exactly one shape are selected, and then starts a
        /// ShapeHoverHighlighter on that shape in TextureFill mode; any other selection passes the
        /// first check and then does nothing, with no message.
        /// </summary>
        public static void ApplyShapeAnimation()
        {
            if (!PowerPointHelpers.HasSelectedShapes(null))
            {
                MessageDisplay.Show2(StringTable.GetString2(65822), null, StringTable.GetString2(55902));
                return;
            }
            Microsoft.Office.Interop.PowerPoint._Application application = AnimationStore.CurrentAnimation.Application;
            if (PowerPointHelpers.GetCurrentSelection().SlideRange.Count == 1 && PowerPointHelpers.GetSelectedShapeRange().Count == 1)
            {
                Microsoft.Office.Interop.PowerPoint.Shape shape = PowerPointHelpers.GetSelectedShapeRange()[1];
                ShapeHoverHighlighter highlighter = new ShapeHoverHighlighter(shape);
                highlighter.StartHighlighting(ShapeHoverHighlighter.HighlightMode.TextureFill);
            }
        }

        /// <summary>
        /// Captures the first selected slide's background alone as an image and sets it as the fill
        /// of that slide's custom layout. Every slide on that layout that follows the layout
        /// background shows the new picture.
        /// </summary>
        public static void SetSlideSnapshotBackground()
        {
            Microsoft.Office.Interop.PowerPoint._Application application = AnimationStore.CurrentAnimation.Application;
            if (PowerPointHelpers.HasSelectedSlides(null))
            {
                Microsoft.Office.Interop.PowerPoint.Slide slide = PowerPointHelpers.GetSelectedSlides()[1];
                string tempPath = Path.GetTempPath();
                string imagePath = tempPath + string.Format(StringTable.GetString2(60470), DateTime.Now.ToFileTime());
                // Records each shape's visibility before everything is hidden, so shapes that were
                // already hidden stay hidden after the export.
                Dictionary<Microsoft.Office.Interop.PowerPoint.Shape, bool> shapeVisibility = new Dictionary<Microsoft.Office.Interop.PowerPoint.Shape, bool>();
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in slide.Shapes)
                {
                    shapeVisibility.Add(shape, shape.Visible == Microsoft.Office.Core.MsoTriState.msoTrue);
                }
                // Range(Type.Missing) addresses every shape on the slide at once; hiding them all
                // leaves only the background in the exported image.
                slide.Shapes.Range(Type.Missing).Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                ((Microsoft.Office.Interop.PowerPoint._Slide)slide).Export(imagePath, StringTable.GetString2(63356));
                foreach (KeyValuePair<Microsoft.Office.Interop.PowerPoint.Shape, bool> item in shapeVisibility)
                {
                    // Restores each shape from the dictionary instead of making all shapes
                    // visible, which keeps the slide's visibility exactly as it was before the
                    // export.
                    item.Key.Visible = item.Value ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse;
                }
                Microsoft.Office.Interop.PowerPoint.CustomLayout customLayout = slide.CustomLayout;
                // The layout stops following the master background so the picture set next is the
                // one the layout shows.
                customLayout.FollowMasterBackground = Microsoft.Office.Core.MsoTriState.msoFalse;
                customLayout.Background.Fill.UserPicture(imagePath);
            }
        }

        /// <summary>
        /// Same capture as SetSlideSnapshotBackground, but the background-only image goes to the
        /// slide master, so it reaches every layout and slide that follows the master background.
        /// </summary>
        public static void SetMasterSnapshotBackground()
        {
            if (PowerPointHelpers.HasSelectedSlides(null))
            {
                Microsoft.Office.Interop.PowerPoint.Slide slide = PowerPointHelpers.GetSelectedSlides()[1];
                string tempPath = Path.GetTempPath();
                string imagePath = tempPath + string.Format(StringTable.GetString2(60470), DateTime.Now.ToFileTime());
                Dictionary<Microsoft.Office.Interop.PowerPoint.Shape, bool> shapeVisibility = new Dictionary<Microsoft.Office.Interop.PowerPoint.Shape, bool>();
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in slide.Shapes)
                {
                    shapeVisibility.Add(shape, shape.Visible == Microsoft.Office.Core.MsoTriState.msoTrue);
                }
                slide.Shapes.Range(Type.Missing).Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                ((Microsoft.Office.Interop.PowerPoint._Slide)slide).Export(imagePath, StringTable.GetString2(63356));
                foreach (KeyValuePair<Microsoft.Office.Interop.PowerPoint.Shape, bool> item in shapeVisibility)
                {
                    item.Key.Visible = item.Value ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse;
                }
                slide.Master.Background.Fill.UserPicture(imagePath);
            }
        }

        /// <summary>
        /// Flips each selected slide independently: a slide that follows the master gets its own
        /// solid fill in the theme's Background1 color, and a slide with its own background goes
        /// back to following the master.
        /// </summary>
        public static void ToggleFollowMasterBackground()
        {
            if (PowerPointHelpers.HasSelectedSlides(null))
            {
                Microsoft.Office.Interop.PowerPoint.SlideRange slideRange = PowerPointHelpers.GetSelectedSlides();
                foreach (Microsoft.Office.Interop.PowerPoint.Slide item in slideRange)
                {
                    if (item.FollowMasterBackground == Microsoft.Office.Core.MsoTriState.msoTrue)
                    {
                        item.FollowMasterBackground = Microsoft.Office.Core.MsoTriState.msoFalse;
                        // Solid() is called before the color is set so the fill is a solid fill
                        // and the theme color applies to it.
                        item.Background.Fill.Solid();
                        item.Background.Fill.ForeColor.ObjectThemeColor = Microsoft.Office.Core.MsoThemeColorIndex.msoThemeColorBackground1;
                    }
                    else
                    {
                        item.FollowMasterBackground = Microsoft.Office.Core.MsoTriState.msoTrue;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the selected slides to the clipboard, toggles one attribute on the root element
        /// of each copied slide's XML part inside the clipboard package, then replaces the
        /// originals with the pasted copies moved back to the original positions.
        /// </summary>
        public static void ReorderSlidesViaClipboard()
        {
            Microsoft.Office.Interop.PowerPoint._Application application = AnimationStore.CurrentAnimation.Application;
            if (PowerPointHelpers.HasSelectedSlides(null))
            {
                Dictionary<int, Microsoft.Office.Interop.PowerPoint.Slide> slidesByIndex = new Dictionary<int, Microsoft.Office.Interop.PowerPoint.Slide>();
                Microsoft.Office.Interop.PowerPoint.SlideRange slideRange = PowerPointHelpers.GetSelectedSlides();
                foreach (Microsoft.Office.Interop.PowerPoint.Slide item in slideRange)
                {
                    slidesByIndex.Add(item.SlideIndex, item);
                }
                // Selected slide indexes are sorted ascending; for a selection of slides 5, 2 and
                // 7, originalIndexes becomes [2, 5, 7].
                IOrderedEnumerable<KeyValuePair<int, Microsoft.Office.Interop.PowerPoint.Slide>> orderedEnumerable = from x in slidesByIndex
                                                                                                                     orderby x.Key
                                                                                                                     select x;
                IEnumerable<int> enumerable = orderedEnumerable.Select((KeyValuePair<int, Microsoft.Office.Interop.PowerPoint.Slide> x) => x.Key);
                List<int> originalIndexes = new List<int>();
                foreach (int slideIndex in enumerable)
                {
                    originalIndexes.Add(slideIndex);
                }
                // The clipboard is cleared before the copy, so the package read below comes from
                // this copy.
                PowerPointHelper2.ClearClipboard();
                PowerPointHelper2.CopySlideRange(slideRange);
                IDataObject data = new DataObject();
                PowerPointHelper2.GetClipboardDataObject(ref data);
                string format = StringTable.GetString2(64750);
                // The clipboard data for this format is read as a MemoryStream and opened as a zip
                // package.
                MemoryStream ms = data.GetData(format) as MemoryStream;
                using (ZipFile zipFile = ZipFile.Read(ms))
                {
                    if (zipFile == null)
                    {
                        // Returning here, or at either return inside the loop, happens before the
                        // clipboard is rewritten and before any slide is deleted, so the
                        // presentation stays unchanged.
                        return;
                    }
                    for (int i = 1; i <= slidesByIndex.Count; i++)
                    {
                        // Part names are built from a table prefix, the number i and a table
                        // suffix, for i from 1 to the number of selected slides; one part is read
                        // for each copied slide.
                        string fileName = StringTable.GetString2(65844) + i + StringTable.GetString2(65892);
                        ZipEntry zipEntry = zipFile[fileName];
                        if (zipEntry == null || zipEntry.IsDirectory)
                        {
                            return;
                        }
                        MemoryStream memoryStream = new MemoryStream();
                        zipEntry.Extract(memoryStream);
                        memoryStream.Seek(0L, SeekOrigin.Begin);
                        XmlDocument xmlDocument = new XmlDocument();
                        // With XmlResolver null, loading does not resolve external DTDs or
                        // entities referenced in the part.
                        xmlDocument.XmlResolver = null;
                        xmlDocument.Load(memoryStream);
                        if (xmlDocument != null)
                        {
                            XmlElement documentElement = xmlDocument.DocumentElement;
                            // The attribute cycles through three states: absent becomes set to the
                            // table value, present with another value is overwritten with that
                            // value, and present with that exact value is removed.
                            if (!documentElement.HasAttribute(StringTable.GetString2(65904)))
                            {
                                documentElement.SetAttribute(StringTable.GetString2(65904), StringTable.GetString2(57768));
                            }
                            else if (documentElement.GetAttribute(StringTable.GetString2(65904)) != StringTable.GetString2(57768))
                            {
                                documentElement.SetAttribute(StringTable.GetString2(65904), StringTable.GetString2(57768));
                            }
                            else
                            {
                                documentElement.RemoveAttribute(StringTable.GetString2(65904));
                            }
                        }
                        MemoryStream memoryStream2 = new MemoryStream();
                        xmlDocument.Save(memoryStream2);
                        memoryStream2.Flush();
                        // The saved XML is rewound to position 0 so UpdateEntry reads the whole
                        // part from its start.
                        memoryStream2.Seek(0L, SeekOrigin.Begin);
                        zipFile.UpdateEntry(fileName, memoryStream2);
                    }
                    MemoryStream memoryStream3 = new MemoryStream();
                    zipFile.Save(memoryStream3);
                    // The edited package replaces the clipboard data under the same format name,
                    // so the paste below uses the edited slides.
                    Clipboard.SetData(format, memoryStream3);
                    // The originals are deleted before pasting so the copies take their place
                    // instead of adding duplicates.
                    slideRange.Delete();
                    Microsoft.Office.Interop.PowerPoint.SlideRange pastedRange = application.ActivePresentation.Slides.Paste();
                    Microsoft.Office.Interop.PowerPoint.SlideRange pastedSlides = pastedRange;
                    for (int j = 1; j <= pastedSlides.Count; j++)
                    {
                        Microsoft.Office.Interop.PowerPoint.Slide slide = pastedSlides[j];
                        // The j-th pasted slide moves to originalIndexes[j - 1]; with [2, 5, 7],
                        // pasted slides 1, 2 and 3 go to positions 2, 5 and 7 in that order.
                        slide.MoveTo(originalIndexes[j - 1]);
                    }
                }
            }
        }

        /// <summary>
        /// Flips DisplayMasterShapes on each selected slide separately, so a mixed selection stays
        /// mixed, with every slide inverted.
        /// </summary>
        public static void ToggleMasterShapes()
        {
            if (PowerPointHelpers.HasSelectedSlides(null))
            {
                Microsoft.Office.Interop.PowerPoint.SlideRange slideRange = PowerPointHelpers.GetSelectedSlides();
                foreach (Microsoft.Office.Interop.PowerPoint.Slide item in slideRange)
                {
                    item.DisplayMasterShapes = (item.DisplayMasterShapes == Microsoft.Office.Core.MsoTriState.msoTrue) ? Microsoft.Office.Core.MsoTriState.msoFalse : Microsoft.Office.Core.MsoTriState.msoTrue;
                }
            }
        }

        /// <summary>
        /// On every slide in the window's selection, inverts Visible for each shape that is not
        /// selected; selected shapes keep their state. When no shapes are selected, every shape on
        /// those slides is inverted.
        /// </summary>
        public static void ToggleShapeVisibility()
        {
            Microsoft.Office.Interop.PowerPoint._Application application = AnimationStore.CurrentAnimation.Application;
            if (application.ActiveWindow.Selection.SlideRange.Count > 0)
            {
                // The selection is copied into a list first so each shape on the slides can be
                // checked against it with FindIndex, which compares by reference with ==.
                List<Microsoft.Office.Interop.PowerPoint.Shape> selectedShapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                foreach (Microsoft.Office.Interop.PowerPoint.Shape selectedShape in PowerPointHelpers.GetSelectedShapeRange())
                {
                    selectedShapes.Add(selectedShape);
                }
                foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in application.ActiveWindow.Selection.SlideRange)
                {
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in slide.Shapes)
                    {
                        // The Count check short-circuits the search when nothing is selected, so
                        // every shape goes on to the toggle.
                        if (selectedShapes.Count != 0 && selectedShapes.FindIndex((Microsoft.Office.Interop.PowerPoint.Shape sp) => sp == shape) != -1)
                        {
                            continue;
                        }
                        if (shape.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                        {
                            shape.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                            continue;
                        }
                        shape.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                    }
                }
            }
        }

        /// <summary>
        /// Keeps only the selected slides: records a usage event, then deletes every slide in the
        /// presentation whose SlideID does not match a selected slide.
        /// </summary>
        public static void DeleteUnselectedSlides()
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(65940), StringTable.GetString2(65950), StringTable.GetString2(65962), StringTable.GetString2(65970));
            if (PowerPointHelpers.HasSelectedSlides(null))
            {
                Microsoft.Office.Interop.PowerPoint.SlideRange slideRange = PowerPointHelpers.GetSelectedSlides();
                List<Microsoft.Office.Interop.PowerPoint.Slide> selectedSlides = new List<Microsoft.Office.Interop.PowerPoint.Slide>();
                foreach (Microsoft.Office.Interop.PowerPoint.Slide item in slideRange)
                {
                    selectedSlides.Add(item);
                }
                // All slides are copied into a list before any deletion, so the loop walks a fixed
                // snapshot while the presentation's Slides collection shrinks.
                List<Microsoft.Office.Interop.PowerPoint.Slide> slides = new List<Microsoft.Office.Interop.PowerPoint.Slide>();
                foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in PowerPointHelpers.GetActivePresentation().Slides)
                {
                    slides.Add(slide);
                }
                int count = slides.Count;
                for (int i = 0; i < count; i++)
                {
                    // Matching uses SlideID, which stays with a slide while its index shifts; with
                    // five slides and slides 2 and 4 selected, slides 1, 3 and 5 are deleted.
                    if (selectedSlides.FindIndex((Microsoft.Office.Interop.PowerPoint.Slide curSlide) => curSlide.SlideID == slides[i].SlideID) == -1)
                    {
                        slides[i].Delete();
                    }
                }
            }
        }

        /// <summary>
        /// With allSlides true, first deletes every slide and every custom layout of the
        /// presentation's SlideMaster, then adds one blank slide at position 1. After that it
        /// either removes all shapes from each selected slide or, when no slides are selected,
        /// deletes every slide.
        /// </summary>
        public static void ClearPresentation(bool allSlides = false)
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(65988), StringTable.GetString2(65996), StringTable.GetString2(60540), StringTable.GetString2(66006));
            if (allSlides)
            {
                Microsoft.Office.Interop.PowerPoint.Presentation presentation = PowerPointHelpers.GetActivePresentation();
                if (presentation != null && presentation.Slides.Count > 0)
                {
                    // Slides are listed through ShapeArranger.ListSlides before deletion, so the
                    // loop walks a list rather than the collection it deletes from.
                    List<Microsoft.Office.Interop.PowerPoint.Slide> slides = ShapeArranger.GetInstance().ListSlides(presentation.Slides);
                    foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in slides)
                    {
                        slide.Delete();
                    }
                }
                if (presentation != null)
                {
                    List<Microsoft.Office.Interop.PowerPoint.CustomLayout> layouts = new List<Microsoft.Office.Interop.PowerPoint.CustomLayout>();
                    // Layouts are collected into a list before deletion for the same reason, so
                    // the loop does not enumerate a collection it is shrinking.
                    foreach (Microsoft.Office.Interop.PowerPoint.CustomLayout customLayout in presentation.SlideMaster.CustomLayouts)
                    {
                        layouts.Add(customLayout);
                    }
                    foreach (Microsoft.Office.Interop.PowerPoint.CustomLayout layout in layouts)
                    {
                        layout.Delete();
                    }
                    // ppLayoutBlank gives the emptied presentation one slide to continue from.
                    presentation.Slides.Add(1, Microsoft.Office.Interop.PowerPoint.PpSlideLayout.ppLayoutBlank);
                }
            }
            if (PowerPointHelpers.HasSelectedSlides(null))
            {
                Microsoft.Office.Interop.PowerPoint._Application application = AnimationStore.CurrentAnimation.Application;
                if (application.ActiveWindow.Selection.SlideRange.Count > 0)
                {
                    foreach (Microsoft.Office.Interop.PowerPoint.Slide selectedSlide in application.ActiveWindow.Selection.SlideRange)
                    {
                        // Only slides that still have shapes are cleared, so
                        // Range(Type.Missing).Delete is not called on an empty collection.
                        if (selectedSlide.Shapes.Count > 0)
                        {
                            selectedSlide.Shapes.Range(Type.Missing).Delete();
                        }
                    }
                }
            }
            else
            {
                // With no slide selection, every slide of the active presentation is deleted.
                Microsoft.Office.Interop.PowerPoint.Presentation presentation2 = PowerPointHelpers.GetActivePresentation();
                if (presentation2 != null && presentation2.Slides.Count > 0)
                {
                    List<Microsoft.Office.Interop.PowerPoint.Slide> slides2 = ShapeArranger.GetInstance().ListSlides(presentation2.Slides);
                    foreach (Microsoft.Office.Interop.PowerPoint.Slide item4 in slides2)
                    {
                        item4.Delete();
                    }
                }
            }
        }

        /// <summary>
        /// Records a usage event and deletes all shapes on the custom layout of each selected
        /// slide. Layout shapes appear on every slide that uses the layout; when two selected
        /// slides share a layout, the second finds a count of 0 and skips it.
        /// </summary>
        public static void ClearLayoutShapes()
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(66018), StringTable.GetString2(66028), StringTable.GetString2(65962), StringTable.GetString2(66040));
            _ = AnimationStore.CurrentAnimation.Application;
            if (PowerPointHelpers.HasSelectedSlides(null))
            {
                Microsoft.Office.Interop.PowerPoint.SlideRange slideRange = PowerPointHelpers.GetSelectedSlides();
                foreach (Microsoft.Office.Interop.PowerPoint.Slide item in slideRange)
                {
                    if (item.CustomLayout.Shapes.Count > 0)
                    {
                        item.CustomLayout.Shapes.Range(Type.Missing).Delete();
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as ClearLayoutShapes, but on each selected slide's master, so the shapes
        /// disappear from every slide that uses that master.
        /// </summary>
        public static void ClearMasterShapes()
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(66056), StringTable.GetString2(66066), StringTable.GetString2(65962), StringTable.GetString2(66078));
            _ = AnimationStore.CurrentAnimation.Application;
            if (PowerPointHelpers.HasSelectedSlides(null))
            {
                Microsoft.Office.Interop.PowerPoint.SlideRange slideRange = PowerPointHelpers.GetSelectedSlides();
                foreach (Microsoft.Office.Interop.PowerPoint.Slide item in slideRange)
                {
                    if (item.Master.Shapes.Count > 0)
                    {
                        item.Master.Shapes.Range(Type.Missing).Delete();
                    }
                }
            }
        }

        /// <summary>
        /// Keeps only the selected shapes on the first selected slide: the selection is saved,
        /// cleared, rebuilt from every other shape on that slide, and then deleted.
        /// </summary>
        public static void DeleteUnselectedShapes()
        {
            _ = AnimationStore.CurrentAnimation.Application;
            List<Microsoft.Office.Interop.PowerPoint.Shape> selectedShapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            foreach (Microsoft.Office.Interop.PowerPoint.Shape item in PowerPointHelpers.GetSelectedShapeRange())
            {
                selectedShapes.Add(item);
            }
            // Clearing the selection first means the Select calls below build a new selection made
            // only of unselected shapes.
            PowerPointHelpers.ClearSelection();
            if (PowerPointHelpers.HasSelectedSlides(null))
            {
                Microsoft.Office.Interop.PowerPoint.Slide slide = PowerPointHelpers.GetSelectedSlides()[1];
                foreach (Microsoft.Office.Interop.PowerPoint.Shape sp in slide.Shapes)
                {
                    if (selectedShapes.FindIndex((Microsoft.Office.Interop.PowerPoint.Shape sel) => sel == sp) == -1)
                    {
                        // msoFalse for the Replace argument adds the shape to the current
                        // selection instead of replacing it, so all unselected shapes end up
                        // selected together.
                        sp.Select(Microsoft.Office.Core.MsoTriState.msoFalse);
                    }
                }
                PowerPointHelpers.GetSelectedShapeRange().Delete();
            }
        }

        /// <summary>
        /// Inverts the selection at whichever level it is at: items inside one group, shapes on a
        /// slide, or slides in the presentation. When the selection already covers everything at
        /// that level, it is cleared instead.
        /// </summary>
        public static void SelectInvertedItems()
        {
            // Every exception in any branch is swallowed by the empty catch below, so a failure
            // leaves the selection as it was and shows nothing.
            try
            {
                _ = AnimationStore.CurrentAnimation.Application;
                if (PowerPointHelpers.SelectionHasChildShapes())
                {
                    Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange = PowerPointHelpers.GetSelectedLeafShapeRange();
                    // The group is taken from the first selected child, and the other children are
                    // compared against that group's items.
                    Microsoft.Office.Interop.PowerPoint.Shape shape = shapeRange[1].ParentGroup;
                    PowerPointHelpers.GetOwningSlide(shape);
                    List<Microsoft.Office.Interop.PowerPoint.Shape> selectedShapes = ShapeArranger.GetInstance().ListShapes(shapeRange);
                    // Equal counts mean the whole group is selected, so the else branch clears the
                    // selection.
                    if (selectedShapes.Count != shape.GroupItems.Count)
                    {
                        List<Microsoft.Office.Interop.PowerPoint.Shape> unselectedItems = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape item in shape.GroupItems)
                        {
                            ShapeArranger.TagShapeName(item, -1, StringTable.GetString2(60354));
                            // Each group item not found in the selected range is collected, and
                            // SelectShapes then selects exactly those items.
                            if (!ShapeArranger.GetInstance().RangeContainsShape(shapeRange, item, false))
                            {
                                unselectedItems.Add(item);
                            }
                        }
                        if (unselectedItems.Count > 0)
                        {
                            ShapeArranger.GetInstance().SelectShapes(unselectedItems);
                        }
                    }
                    else
                    {
                        PowerPointHelpers.ClearSelection();
                    }
                    return;
                }
                if (PowerPointHelpers.HasSelectedShapes(null))
                {
                    Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange2 = PowerPointHelpers.GetSelectedLeafShapeRange();
                    // The slide is read from the range's Parent, and all of its shapes are
                    // compared with the selected range.
                    Microsoft.Office.Interop.PowerPoint.Slide slide = shapeRange2.Parent as Microsoft.Office.Interop.PowerPoint.Slide;
                    // When the selected range has as many shapes as the slide, everything is
                    // selected, and the else branch clears the selection.
                    if (shapeRange2.Count != slide.Shapes.Count)
                    {
                        List<Microsoft.Office.Interop.PowerPoint.Shape> unselectedShapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape item2 in slide.Shapes)
                        {
                            ShapeArranger.TagShapeName(item2, -1, StringTable.GetString2(60354));
                            if (!ShapeArranger.GetInstance().RangeContainsShape(shapeRange2, item2, false))
                            {
                                unselectedShapes.Add(item2);
                            }
                        }
                        if (unselectedShapes.Count > 0)
                        {
                            ShapeArranger.GetInstance().SelectShapes(unselectedShapes);
                        }
                    }
                    else
                    {
                        PowerPointHelpers.ClearSelection();
                    }
                    return;
                }
                if (PowerPointHelpers.HasSelectedSlides(null))
                {
                    Microsoft.Office.Interop.PowerPoint.SlideRange slideRange = PowerPointHelpers.GetSelectedSlides();
                    List<Microsoft.Office.Interop.PowerPoint.Slide> selectedSlides = ShapeArranger.GetInstance().ListSlidesInRange(slideRange);
                    Microsoft.Office.Interop.PowerPoint.Presentation presentation = slideRange.Parent as Microsoft.Office.Interop.PowerPoint.Presentation;
                    // When all slides of the presentation are selected, there is nothing left to
                    // invert, so the selection is cleared.
                    if (slideRange.Count != presentation.Slides.Count)
                    {
                        List<Microsoft.Office.Interop.PowerPoint.Slide> unselectedSlides = new List<Microsoft.Office.Interop.PowerPoint.Slide>();
                        foreach (Microsoft.Office.Interop.PowerPoint.Slide item3 in presentation.Slides)
                        {
                            // Slides are matched by SlideID to find those outside the current
                            // selection.
                            if (selectedSlides.FindIndex((Microsoft.Office.Interop.PowerPoint.Slide s) => s.SlideID == item3.SlideID) == -1)
                            {
                                unselectedSlides.Add(item3);
                            }
                        }
                        if (unselectedSlides.Count > 0)
                        {
                            // The thumbnails pane is activated before selecting so that the slide
                            // range is selected as slides in that pane.
                            PowerPointHelpers.ActivatePaneOfViewType(Microsoft.Office.Interop.PowerPoint.PpViewType.ppViewThumbnails);
                            PowerPointHelpers.ToSlideRange(unselectedSlides).Select();
                        }
                    }
                    else
                    {
                        PowerPointHelpers.ClearSelection();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The three transition commands differ only in the scope passed to
        /// TransitionSettings.ApplySelectedTransition: back, front or all.
        /// </summary>
        public static void ApplyTransitionToBack()
        {
            TransitionSettings.GetInstance().ApplySelectedTransition(TransitionSettings.TransitionApplyScope.TransApply_Back, true);
        }

        public static void ApplyTransitionToFront()
        {
            TransitionSettings.GetInstance().ApplySelectedTransition(TransitionSettings.TransitionApplyScope.TransApply_Front, true);
        }

        public static void ApplyTransitionToAll()
        {
            TransitionSettings.GetInstance().ApplySelectedTransition(TransitionSettings.TransitionApplyScope.TransApply_All, true);
        }

        /// <summary>
        /// Shows the transition settings form modally through ShowModalWithHook.
        /// </summary>
        public static void ShowSettingsDialog()
        {
            TransitionSettingsForm settingsForm = new TransitionSettingsForm();
            settingsForm.ShowModalWithHook(null);
        }

        /// <summary>
        /// Finds the image file behind a slide's picture or texture background inside the clipboard
        /// package and copies it to disk, returning its path or "" when any step finds nothing.
        /// With updateClipboard false, the caller must already have put this slide on the
        /// clipboard.
        /// </summary>
        public static string ExtractBackgroundImage(Microsoft.Office.Interop.PowerPoint.Slide slide, string outputpath = "", bool updateClipboard = true)
        {
            if (updateClipboard)
            {
                PowerPointHelper2.ClearClipboard();
                PowerPointHelper2.CopySlide(slide);
            }
            string partPath = StringTable.GetString2(64814);
            string relsPath = StringTable.GetString2(64872);
            // The part read depends on where the background comes from: the slide's own part by
            // default, the master part when both slide and layout follow the master, or the layout
            // part when only the slide does.
            if (slide.FollowMasterBackground == Microsoft.Office.Core.MsoTriState.msoTrue && slide.CustomLayout.FollowMasterBackground == Microsoft.Office.Core.MsoTriState.msoTrue)
            {
                partPath = StringTable.GetString2(66094);
                relsPath = StringTable.GetString2(66176);
            }
            else if (slide.FollowMasterBackground == Microsoft.Office.Core.MsoTriState.msoTrue)
            {
                int index = slide.CustomLayout.Index;
                // The layout part path is built from the layout's Index; for a layout with Index
                // 3, both format strings receive 3.
                partPath = string.Format(StringTable.GetString2(66280), index);
                relsPath = string.Format(StringTable.GetString2(66366), index);
            }
            IDataObject data = new DataObject();
            PowerPointHelper2.GetClipboardDataObject(ref data);
            string format = StringTable.GetString2(64750);
            MemoryStream ms = data.GetData(format) as MemoryStream;
            // The clipboard data for the format is opened as a zip package; the paths chosen above
            // name entries inside it.
            ZipFile zipFile = ZipFile.Read(ms);
            if (zipFile == null)
            {
                return "";
            }
            ZipEntry partEntry = zipFile[partPath];
            if (partEntry == null || partEntry.IsDirectory)
            {
                return "";
            }
            MemoryStream partStream = new MemoryStream();
            partEntry.Extract(partStream);
            partStream.Seek(0L, SeekOrigin.Begin);
            string relationshipId = "";
            XmlDocument partDocument = new XmlDocument();
            partDocument.XmlResolver = null;
            partDocument.Load(partStream);
            if (partDocument != null)
            {
                XmlElement documentElement = partDocument.DocumentElement;
                // The search starts at the first child of the root element and stops at the first
                // child whose name matches the table string.
                XmlElement xmlElement = (XmlElement)documentElement.FirstChild;
                foreach (XmlElement childNode in xmlElement)
                {
                    if (childNode.Name == StringTable.GetString2(66474))
                    {
                        XmlNodeList elementsByTagName = childNode.GetElementsByTagName(StringTable.GetString2(66486));
                        if (elementsByTagName != null && elementsByTagName.Count > 0)
                        {
                            // Within that child, the first descendant with the table tag name
                            // supplies the reference id from one of its attributes.
                            relationshipId = ((XmlElement)elementsByTagName[0]).GetAttribute(StringTable.GetString2(66502));
                        }
                        // The loop stops at the first matching child whether or not an id was
                        // found; relationshipId stays "" in that case.
                        break;
                    }
                }
            }
            ZipEntry relsEntry = zipFile[relsPath];
            if (relsEntry == null || relsEntry.IsDirectory)
            {
                return "";
            }
            MemoryStream relsStream = new MemoryStream();
            relsEntry.Extract(relsStream);
            relsStream.Seek(0L, SeekOrigin.Begin);
            string imageTarget = "";
            // The relationships part is parsed only when an id was found; otherwise imageTarget
            // stays "" and the method returns "".
            if (relationshipId != "")
            {
                XmlDocument relsDocument = new XmlDocument();
                relsDocument.XmlResolver = null;
                relsDocument.Load(relsStream);
                if (relsDocument != null)
                {
                    XmlElement relsRoot = relsDocument.DocumentElement;
                    foreach (XmlElement relationship in relsRoot.ChildNodes)
                    {
                        // The first child whose matching attribute equals the id supplies the
                        // target through another attribute.
                        if (relationship.GetAttribute(StringTable.GetString2(64952)) == relationshipId)
                        {
                            imageTarget = relationship.GetAttribute(StringTable.GetString2(64960));
                            break;
                        }
                    }
                }
            }
            string imagePath = "";
            if (imageTarget != "")
            {
                // Only the last segment of the target is kept as the file name; a target of
                // a/b/c.ext yields c.ext.
                string[] targetSegments = imageTarget.Split('/');
                string imageFileName = targetSegments[targetSegments.Length - 1];
                // A temp folder named from the current tick count plus a table suffix receives the
                // extraction.
                string extractFolder = Path.GetTempPath() + DateTime.Now.Ticks + StringTable.GetString2(66520);
                PathHelper.DirectoryCreate(extractFolder);
                // The whole package is extracted, overwriting any existing files, and the image is
                // then looked up under a table subfolder by file name.
                zipFile.ExtractAll(extractFolder, ExtractExistingFileAction.OverwriteSilently);
                string extractedImage = extractFolder + StringTable.GetString2(66550) + imageFileName;
                if (File.Exists(extractedImage))
                {
                    // With an output path, the file name is appended to it directly, so the path
                    // must already end with a separator; without one, the file goes to the temp
                    // folder under a table prefix and a tick count.
                    imagePath = ((!(outputpath == "")) ? (outputpath + imageFileName) : (Path.GetTempPath() + StringTable.GetString2(64546) + DateTimeOffset.Now.Ticks + imageFileName));
                    File.Copy(extractedImage, imagePath, overwrite: true);
                }
                // The extraction folder is deleted whether or not the image was found there.
                PathHelper.DirectoryDelete(extractFolder, recursive: true);
            }
            // The clipboard is cleared only when this method filled it, leaving a caller's own
            // copy in place.
            if (updateClipboard)
            {
                PowerPointHelper2.ClearClipboard();
            }
            return imagePath;
        }

        /// <summary>
        /// Copies a color field by field, each in its own try, so a property that throws for this
        /// kind of color does not stop the rest. Scheme and theme colors are copied only when they
        /// are not 0 or Mixed, RGB only when the source is an RGB color, and brightness last.
        /// </summary>
        private static void CopyColorFormat(Microsoft.Office.Interop.PowerPoint.ColorFormat source, Microsoft.Office.Interop.PowerPoint.ColorFormat target)
        {
            _ = source.TintAndShade;
            try
            {
                if (source.SchemeColor != 0 && source.SchemeColor != Microsoft.Office.Interop.PowerPoint.PpColorSchemeIndex.ppSchemeColorMixed)
                {
                    target.SchemeColor = source.SchemeColor;
                }
            }
            catch (SystemException)
            {
            }
            try
            {
                if (source.ObjectThemeColor != 0 && source.ObjectThemeColor != Microsoft.Office.Core.MsoThemeColorIndex.msoThemeColorMixed)
                {
                    target.ObjectThemeColor = source.ObjectThemeColor;
                }
            }
            catch (SystemException)
            {
            }
            try
            {
                if (source.Type == Microsoft.Office.Core.MsoColorType.msoColorTypeRGB)
                {
                    target.RGB = source.RGB;
                }
            }
            catch (SystemException)
            {
            }
            try
            {
                // This catch has no type, so it also catches exceptions that are not
                // SystemException.
                target.Brightness = source.Brightness;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rebuilds a source slide's background on a target slide. A non-zero BackgroundStyle is
        /// copied directly and nothing else is done; otherwise the fill is rebuilt by fill type.
        /// Any fill type not listed below leaves the target unchanged.
        /// </summary>
        public static void CopySlideBackground(Microsoft.Office.Interop.PowerPoint.Slide srcSlide, Microsoft.Office.Interop.PowerPoint.Slide tarSlide)
        {
            if (srcSlide.BackgroundStyle != 0)
            {
                tarSlide.BackgroundStyle = srcSlide.BackgroundStyle;
                return;
            }
            Microsoft.Office.Interop.PowerPoint.FillFormat sourceFill = srcSlide.Background.Fill;
            Microsoft.Office.Interop.PowerPoint.FillFormat targetFill = tarSlide.Background.Fill;
            switch (sourceFill.Type)
            {
                case Microsoft.Office.Core.MsoFillType.msoFillSolid:
                    {
                        // The background style is set before the fill values are written, so the
                        // fill values below are what remain.
                        tarSlide.BackgroundStyle = Microsoft.Office.Core.MsoBackgroundStyleIndex.msoBackgroundStylePreset1;
                        CopyColorFormat(sourceFill.ForeColor, targetFill.ForeColor);
                        targetFill.Transparency = sourceFill.Transparency;
                        break;
                    }
                case Microsoft.Office.Core.MsoFillType.msoFillGradient:
                    {
                        // A gradient starts as a one-color gradient with the source's style,
                        // variant and degree; the angle is then set, and the source stops replace
                        // the stops on the target.
                        tarSlide.BackgroundStyle = Microsoft.Office.Core.MsoBackgroundStyleIndex.msoBackgroundStylePreset9;
                        try
                        {
                            targetFill.OneColorGradient(sourceFill.GradientStyle, sourceFill.GradientVariant, sourceFill.GradientDegree);
                        }
                        catch
                        {
                        }
                        try
                        {
                            targetFill.GradientAngle = sourceFill.GradientAngle;
                        }
                        catch
                        {
                        }
                        Microsoft.Office.Core.GradientStops sourceStops = sourceFill.GradientStops;
                        Microsoft.Office.Core.GradientStops targetStops = targetFill.GradientStops;
                        int count = targetStops.Count;
                        // Source stops are inserted after the target's existing stops, at
                        // stopIndex + count; with 2 existing stops and 3 source stops they land at
                        // positions 3, 4 and 5.
                        for (int stopIndex = 1; stopIndex <= sourceStops.Count; stopIndex++)
                        {
                            Microsoft.Office.Core.GradientStop gradientStop = sourceStops[stopIndex];
                            // FeatureGate chooses between Insert2 and Insert when adding each
                            // stop; both receive the stop's RGB color, position, transparency and
                            // index.
                            if (FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.GradientStopInsert2))
                            {
                                targetStops.Insert2(gradientStop.Color.RGB, gradientStop.Position, gradientStop.Transparency, stopIndex + count, 0f);
                            }
                            else
                            {
                                targetStops.Insert(gradientStop.Color.RGB, gradientStop.Position, gradientStop.Transparency, stopIndex + count);
                            }
                        }
                        // Deleting position 1 twice removes the two stops that were on the target
                        // before the insert, leaving the three source stops in the example above.
                        targetStops.Delete(1);
                        targetStops.Delete(1);
                        break;
                    }
                case Microsoft.Office.Core.MsoFillType.msoFillTextured:
                case Microsoft.Office.Core.MsoFillType.msoFillPicture:
                    try
                    {
                        // The source image is pulled from a copy of the source slide through
                        // ExtractBackgroundImage, which fills and then clears the clipboard.
                        string imagePath = ExtractBackgroundImage(srcSlide);
                        tarSlide.BackgroundStyle = Microsoft.Office.Core.MsoBackgroundStyleIndex.msoBackgroundStylePreset1;
                        if (sourceFill.Type == Microsoft.Office.Core.MsoFillType.msoFillPicture)
                        {
                            // WaitForClipboard runs only before a picture fill, not before a
                            // texture fill.
                            PowerPointHelper2.WaitForClipboard(0);
                            targetFill.UserPicture(imagePath);
                        }
                        else
                        {
                            // A texture fill also copies alignment, offsets and both scales, so
                            // the tiling matches the source.
                            targetFill.UserTextured(imagePath);
                            targetFill.TextureAlignment = sourceFill.TextureAlignment;
                            targetFill.TextureOffsetX = sourceFill.TextureOffsetX;
                            targetFill.TextureOffsetY = sourceFill.TextureOffsetY;
                            targetFill.TextureHorizontalScale = sourceFill.TextureHorizontalScale;
                            targetFill.TextureVerticalScale = sourceFill.TextureVerticalScale;
                        }
                        // The temp image is removed once the fill has been applied; a failed
                        // delete is ignored.
                        if (File.Exists(imagePath))
                        {
                            try
                            {
                                File.Delete(imagePath);
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch (SystemException)
                    {
                    }
                    break;
                case Microsoft.Office.Core.MsoFillType.msoFillPatterned:
                    {
                        tarSlide.BackgroundStyle = Microsoft.Office.Core.MsoBackgroundStyleIndex.msoBackgroundStylePreset1;
                        Microsoft.Office.Core.MsoPatternType pattern = sourceFill.Pattern;
                        // Both pattern colors are copied as RGB before Patterned applies the
                        // source pattern type.
                        targetFill.BackColor.RGB = sourceFill.BackColor.RGB;
                        targetFill.ForeColor.RGB = sourceFill.ForeColor.RGB;
                        targetFill.Patterned(pattern);
                        break;
                    }
            }
        }

        /// <summary>
        /// Exports either the selected slides or every slide of the active presentation to images
        /// at a path the user picks, and shows a message when ExportSlidesToImage reports failure.
        /// </summary>
        public static void ExportSlides(bool selectedOnly)
        {
            List<Microsoft.Office.Interop.PowerPoint.Slide> slides = new List<Microsoft.Office.Interop.PowerPoint.Slide>();
            if (selectedOnly)
            {
                if (PowerPointHelpers.HasSelectedSlides(null))
                {
                    List<Microsoft.Office.Interop.PowerPoint.Slide> selectedSlides = PowerPointHelpers.GetSelectedSlideList();
                    // Without Ctrl held, the selection is sorted by SlideIndex; with Ctrl held,
                    // the order returned by GetSelectedSlideList is kept.
                    if (!PowerPointHelpers.IsControlPressed())
                    {
                        selectedSlides = selectedSlides.OrderBy((Microsoft.Office.Interop.PowerPoint.Slide sld) => sld.SlideIndex).ToList();
                    }
                    slides.AddRange(selectedSlides.ToArray());
                }
            }
            else
            {
                foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in PowerPointHelpers.GetActivePresentation().Slides)
                {
                    slides.Add(slide);
                }
            }
            // Returns before any dialog opens when there is no slide to export.
            if (slides.Count <= 0)
            {
                return;
            }
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = (selectedOnly ? StringTable.GetString2(66612) : StringTable.GetString2(66588));
            saveFileDialog.Filter = StringTable.GetString2(66634);
            if (saveFileDialog.ShowDialog() == DialogResult.OK && !ExportDialog.ExportSlidesToImage(slides, saveFileDialog.FileName))
            {
                MessageDisplay.Show2(StringTable.GetString2(66672), null, StringTable.GetString2(55902));
            }
        }

        /// <summary>
        /// The interval comes from GetCheckInterval each time; Timer.Interval is in milliseconds,
        /// so that value is used as milliseconds.
        /// </summary>
        public void StartAutoSave()
        {
            autoSaveTimer.Interval = (double)PowerPointHelpers.GetCheckInterval();
            autoSaveTimer.Enabled = true;
        }

        /// <summary>
        /// Pauses the timer while the interval dialog is open, and afterwards restores the earlier
        /// enabled state, so a stopped timer stays stopped.
        /// </summary>
        public void ConfigureAutoSaveInterval()
        {
            bool wasEnabled = autoSaveTimer.Enabled;
            autoSaveTimer.Enabled = false;
            MinutesInputDialog dialog = new MinutesInputDialog();
            if (dialog.ShowModalWithHook(null) == DialogResult.OK)
            {
                // The interval is re-read only when the dialog ends with OK; a cancel keeps the
                // old interval.
                autoSaveTimer.Interval = (double)PowerPointHelpers.GetCheckInterval();
            }
            autoSaveTimer.Enabled = wasEnabled;
        }

        public void StopAutoSave()
        {
            autoSaveTimer.Enabled = false;
        }

        /// <summary>
        /// Runs on every tick: saves the active presentation only when its Saved flag is not true,
        /// then records a usage event whether or not a save happened.
        /// </summary>
        public void OnAutoSaveElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint._Application application = AnimationStore.CurrentAnimation.Application;
            if (application.ActivePresentation != null && application.ActivePresentation.Saved != Microsoft.Office.Core.MsoTriState.msoTrue)
            {
                application.ActivePresentation.Save();
            }
            UsageTracker.GetInstance().Record(StringTable.GetString2(66698), StringTable.GetString2(66706), StringTable.GetString2(66716), StringTable.GetString2(66722));
        }

        public static void ShowModeDialog(bool mode)
        {
            if (!PowerPointHelpers.HasSelectedSlides(null))
            {
                MessageDisplay.Show2(StringTable.GetString2(66738), null, StringTable.GetString2(55902));
                return;
            }
            PageSizeDialog dialog = new PageSizeDialog(mode);
            dialog.ShowModalWithHook(null);
        }

        /// <summary>
        /// Returns an open presentation whose FullName equals path exactly, using an ordinal and
        /// case-sensitive string comparison. Otherwise it opens the file with ReadOnly, Untitled
        /// and WithWindow all false, so it opens without a window, and it returns null if opening
        /// throws.
        /// </summary>
        public static Microsoft.Office.Interop.PowerPoint.Presentation FindOrOpenPresentation(string path)
        {
            Microsoft.Office.Interop.PowerPoint.Presentations presentations = PowerPointHelpers.GetPowerPointApp().Presentations;
            foreach (Microsoft.Office.Interop.PowerPoint.Presentation presentation in presentations)
            {
                if (path == presentation.FullName)
                {
                    return presentation;
                }
            }
            try
            {
                return AnimationStore.CurrentAnimation.Application.Presentations.Open(path, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Lets the user pick one or more files. With importIntoCurrent true, each file's slides
        /// are added to the current presentation. With it false, the current presentation's slides
        /// are added to each picked file, and the picked files are then opened for the user.
        /// </summary>
        public static void MergePresentations(bool importIntoCurrent)
        {
            Microsoft.Office.Core.FileDialog fileDialog = AnimationStore.CurrentAnimation.Application.FileDialog[Microsoft.Office.Core.MsoFileDialogType.msoFileDialogFilePicker];
            fileDialog.AllowMultiSelect = true;
            fileDialog.Filters.Add(StringTable.GetString2(66760), StringTable.GetString2(66882), Type.Missing);
            fileDialog.Filters.Add(StringTable.GetString2(66972), StringTable.GetString2(67106), Type.Missing);
            fileDialog.Filters.Add(StringTable.GetString2(67170), StringTable.GetString2(67276), Type.Missing);
            fileDialog.Filters.Add(StringTable.GetString2(67308), StringTable.GetString2(67418), Type.Missing);
            fileDialog.Filters.Add(StringTable.GetString2(67446), StringTable.GetString2(67546), Type.Missing);
            fileDialog.FilterIndex = 1;
            fileDialog.ButtonName = importIntoCurrent ? StringTable.GetString2(67572) : StringTable.GetString2(67560);
            fileDialog.Title = importIntoCurrent ? StringTable.GetString2(67610) : StringTable.GetString2(67584);
            // An Office FileDialog's Show returns -1 when the action button is pressed; any other
            // result, such as cancel, returns here.
            if (fileDialog.Show() != -1)
            {
                return;
            }
            Microsoft.Office.Interop.PowerPoint.Presentation current = AnimationStore.CurrentAnimation.Application.ActivePresentation;
            for (int i = 1; i <= fileDialog.SelectedItems.Count; i++)
            {
                string fileName = fileDialog.SelectedItems.Item(i);
                // In WPS, merging into another file closes the current presentation, inserts it
                // from disk and opens it again for the next file. An unsaved presentation with no
                // extension is first saved to a temporary file, reopened untitled and deleted.
                if (AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.APP_WPS)
                {
                    // The target file is reused if already open, or opened with a window, before
                    // the current presentation is closed and inserted into it.
                    if (!importIntoCurrent)
                    {
                        Microsoft.Office.Interop.PowerPoint.Presentation targetPresentation = null;
                        foreach (Microsoft.Office.Interop.PowerPoint.Presentation presentation in AnimationStore.CurrentAnimation.Application.Presentations)
                        {
                            if (presentation.FullName == fileName)
                            {
                                targetPresentation = presentation;
                                break;
                            }
                        }
                        if (targetPresentation == null)
                        {
                            targetPresentation = AnimationStore.CurrentAnimation.Application.Presentations.Open(fileName, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue);
                        }
                        fileName = current.FullName;
                        bool isTempFile = false;
                        if (Path.GetExtension(fileName) == "")
                        {
                            // An unsaved presentation with no extension is saved under a temp name
                            // plus a table suffix, so InsertFromFile has a file on disk to read.
                            fileName = Path.GetTempFileName() + StringTable.GetString2(67636);
                            ((Microsoft.Office.Interop.PowerPoint._Presentation)current).SaveAs(fileName, Microsoft.Office.Interop.PowerPoint.PpSaveAsFileType.ppSaveAsDefault, Microsoft.Office.Core.MsoTriState.msoTriStateMixed);
                            isTempFile = true;
                        }
                        else
                        {
                            current.Save();
                        }
                        PowerPointHelpers.RecordWindowHandle(current);
                        current.Close();
                        // The current presentation's slides are read back from disk into the
                        // target, after its last slide, and the target is saved.
                        targetPresentation.Slides.InsertFromFile(fileName, targetPresentation.Slides.Count + 1, 1, -1);
                        targetPresentation.Save();
                        // When the source was a temp file, it is reopened as Untitled, so the temp
                        // copy can be deleted while the presentation stays open.
                        current = AnimationStore.CurrentAnimation.Application.Presentations.Open(fileName, Microsoft.Office.Core.MsoTriState.msoFalse, isTempFile ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue);
                        if (isTempFile)
                        {
                            try
                            {
                                if (File.Exists(fileName))
                                {
                                    File.Delete(fileName);
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    else
                    {
                        current.Slides.InsertFromFile(fileName, current.Slides.Count + 1, 1, -1);
                    }
                }
                else
                {
                    // wasOpen is taken before FindOrOpenPresentation, since afterwards the file is
                    // always open.
                    bool wasOpen = PowerPointHelpers.FindPresentationByPath(fileName) != null;
                    Microsoft.Office.Interop.PowerPoint.Presentation other = FindOrOpenPresentation(fileName);
                    if (!importIntoCurrent)
                    {
                        // Each slide is copied and pasted into the other file one at a time; a
                        // slide that fails is skipped without stopping the rest.
                        foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in current.Slides)
                        {
                            try
                            {
                                slide.Copy();
                                other.Slides.Paste();
                            }
                            catch
                            {
                            }
                        }
                        other.Save();
                        PowerPointHelpers.RecordWindowHandle(other);
                        // In this branch the other file is saved and closed here, whether or not
                        // the user already had it open.
                        other.Close();
                    }
                    else
                    {
                        // When importing, every slide of the other file is inserted after the
                        // slide at position Count - 1. A file the user already had open stays
                        // open, with its edits; only one opened here is closed again.
                        current.Slides.InsertFromFile(fileName, current.Slides.Count, 1, other.Slides.Count);
                        if (!wasOpen)
                        {
                            PowerPointHelpers.RecordWindowHandle(other);
                            other.Close();
                        }
                    }
                }
            }
            if (!importIntoCurrent)
            {
                // With several target files, the user is asked first, and on OK each picked file
                // is opened with a window and activated in turn.
                if (fileDialog.SelectedItems.Count > 1)
                {
                    DialogResult result = MessageDisplay.Show2(StringTable.GetString2(67650), null, StringTable.GetString2(55902));
                    if (result == DialogResult.OK)
                    {
                        for (int j = 1; j <= fileDialog.SelectedItems.Count; j++)
                        {
                            current = AnimationStore.CurrentAnimation.Application.Presentations.Open(fileDialog.SelectedItems.Item(j), Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue);
                            current.Windows[1].Activate();
                        }
                    }
                }
                else
                {
                    // With one target file, the current presentation is closed and the merged file
                    // is opened in its place, so the user lands on the result.
                    PowerPointHelpers.RecordWindowHandle(current);
                    current.Close();
                    current = AnimationStore.CurrentAnimation.Application.Presentations.Open(fileDialog.SelectedItems.Item(1), Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue);
                    current.Windows[1].Activate();
                }
            }
        }

        /// <summary>
        /// Imports the first slide of the file at path into target, via ImportSlides with range
        /// 1..1 and no background copy, and returns the new slide or null when none was imported.
        /// </summary>
        public static Microsoft.Office.Interop.PowerPoint.Slide ImportSlide(string path, Microsoft.Office.Interop.PowerPoint.Presentation target, int index, List<int> keepAspectShapeIds = null)
        {
            Dictionary<int, List<int>> keepAspectShapes = new Dictionary<int, List<int>>();
            if (keepAspectShapeIds != null)
            {
                // Keyed by index, because ImportSlides looks up shape ids at index + m, and m is 0
                // for the only slide.
                keepAspectShapes.Add(index, keepAspectShapeIds);
            }
            List<Microsoft.Office.Interop.PowerPoint.Slide> imported = ImportSlides(path, target, index, 1, 1, keepAspectShapes, false);
            if (imported.Count > 0)
            {
                return imported[0];
            }
            return null;
        }

        /// <summary>
        /// Copies source slides firstSlide..lastSlide into target after position index, optionally
        /// copies their backgrounds, and rescales shapes when the page sizes differ. Any exception
        /// ends the work early and returns the slides collected so far.
        /// </summary>
        public static List<Microsoft.Office.Interop.PowerPoint.Slide> ImportSlides(string path, Microsoft.Office.Interop.PowerPoint.Presentation target, int index, int firstSlide = 1, int lastSlide = 1, Dictionary<int, List<int>> keepAspectShapes = null, bool copyBackground = false)
        {
            List<Microsoft.Office.Interop.PowerPoint.Slide> targetSlides = new List<Microsoft.Office.Interop.PowerPoint.Slide>();
            List<Microsoft.Office.Interop.PowerPoint.Slide> sourceSlides = new List<Microsoft.Office.Interop.PowerPoint.Slide>();
            Microsoft.Office.Interop.PowerPoint.Presentation source = null;
            bool wasOpen = false;
            try
            {
                source = PowerPointHelpers.FindPresentationByPath(path);
                wasOpen = source != null;
                // A source not already open is opened here, tagged with three table-string pairs,
                // and recorded through RecordWindowHandle; the finally block later closes only a
                // source opened this way.
                if (!wasOpen)
                {
                    source = PowerPointHelpers.OpenPresentation(path, true, false, false);
                    PowerPointHelpers.SetPresentationTag(source, StringTable.GetString2(67716), StringTable.GetString2(57888));
                    PowerPointHelpers.SetPresentationTag(source, StringTable.GetString2(67742), StringTable.GetString2(67768));
                    PowerPointHelpers.SetPresentationTag(source, StringTable.GetString2(67798), StringTable.GetString2(57888));
                    PowerPointHelpers.RecordWindowHandle(source);
                }
                // For APP_PPT with appVersion at most 2, slides are copied and pasted one by one;
                // all other cases use InsertFromFile.
                if ((int)AnimationStore.CurrentAnimation.appVersion <= 2 && AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.APP_PPT)
                {
                    for (int i = firstSlide; i <= lastSlide; i++)
                    {
                        source.Slides[i].Copy();
                        // Slide i goes to index + i - firstSlide + 1; with index 3 and slides
                        // 2..4, the copies land at positions 4, 5 and 6.
                        target.Slides.Paste(index + i - firstSlide + 1);
                        sourceSlides.Add(source.Slides[i]);
                        targetSlides.Add(target.Slides[index + i - firstSlide + 1]);
                    }
                }
                else
                {
                    // InsertFromFile inserts after insertIndex, which is clamped to the range 0 to
                    // the target's slide count.
                    int insertIndex = index > target.Slides.Count ? target.Slides.Count : index;
                    if (insertIndex < 0)
                    {
                        insertIndex = 0;
                    }
                    target.Slides.InsertFromFile(path, insertIndex, firstSlide, lastSlide);
                    for (int j = firstSlide; j <= lastSlide; j++)
                    {
                        sourceSlides.Add(source.Slides[j]);
                        // Source and target slides are collected in matching order, so pair k is
                        // the k-th imported slide and its source.
                        targetSlides.Add(target.Slides[index + j - firstSlide + 1]);
                    }
                }
                if (copyBackground)
                {
                    for (int k = 0; k < sourceSlides.Count && k < targetSlides.Count; k++)
                    {
                        CopySlideBackground(sourceSlides[k], targetSlides[k]);
                    }
                }
                SizeF targetSize = new SizeF(target.PageSetup.SlideWidth, target.PageSetup.SlideHeight);
                SizeF sourceSize = new SizeF(source.PageSetup.SlideWidth, source.PageSetup.SlideHeight);
                // Rescaling runs only when both lists are non-empty, the same length, and the page
                // sizes differ.
                if (targetSlides.Count > 0 && targetSlides.Count == sourceSlides.Count && targetSize != sourceSize)
                {
                    for (int m = 0; m < targetSlides.Count; m++)
                    {
                        List<int> shapeIds = null;
                        // Per-slide aspect lists are keyed by final position index + m, matching
                        // how ImportSlide builds its dictionary.
                        if (keepAspectShapes != null && keepAspectShapes.ContainsKey(index + m))
                        {
                            shapeIds = keepAspectShapes[index + m];
                        }
                        ScaleShapesToSlideSize(sourceSize, targetSize, sourceSlides[m], targetSlides[m], shapeIds);
                    }
                }
            }
            catch
            {
            }
            finally
            {
                if (!wasOpen && source != null)
                {
                    try
                    {
                        source.Close();
                    }
                    catch
                    {
                    }
                    // DoEvents processes pending window messages after the close, before the
                    // method returns.
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            return targetSlides;
        }

        /// <summary>
        /// Resizes and repositions each target shape from its matching source shape, matched by Id,
        /// to map the source page size onto the target page size. Target shapes with no source
        /// shape of the same Id are left alone.
        /// </summary>
        public static void ScaleShapesToSlideSize(SizeF sourceSize, SizeF targetSize, Microsoft.Office.Interop.PowerPoint.Slide sourceSlide, Microsoft.Office.Interop.PowerPoint.Slide targetSlide, List<int> keepAspectShapeIds = null)
        {
            Dictionary<int, Microsoft.Office.Interop.PowerPoint.Shape> sourceShapes = new Dictionary<int, Microsoft.Office.Interop.PowerPoint.Shape>();
            Dictionary<int, Microsoft.Office.Interop.PowerPoint.Shape> targetShapes = new Dictionary<int, Microsoft.Office.Interop.PowerPoint.Shape>();
            // Per-axis factors: a 720×540 source and a 960×540 target give scaleX ≈ 1.333 and
            // scaleY = 1.
            float scaleX = targetSize.Width / sourceSize.Width;
            float scaleY = targetSize.Height / sourceSize.Height;
            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in sourceSlide.Shapes)
            {
                sourceShapes.Add(shape.Id, shape);
            }
            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape2 in targetSlide.Shapes)
            {
                targetShapes.Add(shape2.Id, shape2);
            }
            foreach (KeyValuePair<int, Microsoft.Office.Interop.PowerPoint.Shape> item in targetShapes)
            {
                if (!sourceShapes.ContainsKey(item.Key))
                {
                    continue;
                }
                Microsoft.Office.Interop.PowerPoint.Shape sourceShape = sourceShapes[item.Key];
                bool keepAspect = false;
                if (keepAspectShapeIds != null)
                {
                    keepAspect = keepAspectShapeIds.Contains(item.Key);
                }
                if (!keepAspect)
                {
                    // Small shapes keep their aspect too: both sides must be under 20% of the
                    // target page, for example under 192 by 108 on a 960×540 page.
                    keepAspect = targetSize.Width * 0.2 > sourceShape.Width && targetSize.Height * 0.2 > sourceShape.Height;
                }
                if (!keepAspect)
                {
                    // A rotation that is not a multiple of 90 degrees also forces aspect keeping.
                    keepAspect = sourceShape.Rotation != 0f && sourceShape.Rotation != 90f && sourceShape.Rotation != 180f && sourceShape.Rotation != 270f;
                }
                // At 90 or 270 degrees the shape's own width runs vertically on the slide, so the
                // width and height factors are swapped below.
                bool quarterTurn = sourceShape.Rotation == 90f || sourceShape.Rotation == 270f;
                float offsetTop = 0f;
                float offsetLeft = 0f;
                float widthScale = quarterTurn ? scaleY : scaleX;
                float heightScale = quarterTurn ? scaleX : scaleY;
                float topScale = scaleY;
                float leftScale = scaleX;
                // Keeping aspect uses the smaller factor for size and position and centers the
                // scaled page inside the target; in the example, min(1.333, 1) = 1, offsetTop = 0
                // and offsetLeft = |960 − 720| / 2 = 120.
                if (keepAspect)
                {
                    widthScale = Math.Min(widthScale, heightScale);
                    heightScale = widthScale;
                    topScale = Math.Min(topScale, leftScale);
                    leftScale = topScale;
                    offsetTop = Math.Abs((targetSize.Height - sourceSize.Height * topScale) / 2f);
                    offsetLeft = Math.Abs((targetSize.Width - sourceSize.Width * leftScale) / 2f);
                }
                float top = sourceShape.Top * topScale;
                float left = sourceShape.Left * leftScale;
                float width = sourceShape.Width * widthScale;
                float height = sourceShape.Height * heightScale;
                // For a quarter-turned shape, the frame is converted to its on-slide box, scaled,
                // and converted back with the new size. With W=100, H=40, Left=200, scaleX≈1.333
                // and scaleY=1: the new height is 53.33, and left = (200 + 30) × 1.333 + (53.33 −
                // 100) / 2 ≈ 283.33.
                if (quarterTurn)
                {
                    left = (sourceShape.Left - (sourceShape.Height - sourceShape.Width) / 2f) * leftScale + (height - width) / 2f;
                    top = (sourceShape.Top - (sourceShape.Width - sourceShape.Height) / 2f) * topScale + (width - height) / 2f;
                }
                Microsoft.Office.Interop.PowerPoint.Shape targetShape = item.Value;
                Microsoft.Office.Core.MsoTriState lockAspectRatio = targetShape.LockAspectRatio;
                // Locking the aspect ratio first lets setting Width alone scale the height with
                // it; unlocking lets height and width be set independently.
                targetShape.LockAspectRatio = keepAspect ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse;
                if (keepAspect)
                {
                    targetShape.Width = width;
                }
                else
                {
                    targetShape.Height = height;
                    targetShape.Width = width;
                }
                // The shape's own lock setting is restored before the position is set, so the
                // resize leaves it as it was.
                targetShape.LockAspectRatio = lockAspectRatio;
                targetShape.Left = left + offsetLeft;
                targetShape.Top = top + offsetTop;
            }
        }
    }
}
