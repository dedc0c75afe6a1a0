/*
 * Connects the options form's events to PowerPoint through a layout source returned by
 * BuildLayoutSource. Exporting renders the first selected slide to an image, shows it in the
 * preview box and deletes the image that preview showed before. Loading a template reuses
 * presentationPath or builds a tagged 720 by 540 template file, then finds or opens that
 * presentation. Importing turns slides from whole presentations, selected slides or picked files
 * into images that LayoutPublisher.CreateSlideFromSource inserts, and carries theme colors in a
 * slide tag. BuildShapeSheet lays each selected slide out as a picture beside color bars, groups
 * and arranges them, and can export the groups to a folder.
 */
using App.Common;
using App.Animation.Shared;
using System;
using System.Collections.Generic;
using Controls2;
using TaldeMex.PersonalSmartLayout;
using System.Drawing;
using System.IO;
using Telemetry.Usage;
using SlideTools;
using ShapeArrangement;
using SlideShapeAlignment;
using Dialogs3;
using PowerPointAutomation;
using SmartLayoutExport;
using SyvoMex;
using PowerPointTools2;
using SlideMapping;
using Resources3;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using SyvoMex.PAHelperTool;
using System.Linq;
using PowerPointClipboard;
using System.Threading;
using Ionic.Zip;
using Newtonsoft.Json.Linq;
using System.Diagnostics;
using System.Xml.XPath;
using System.Management;
using System.Web;
using System.Windows.Forms;

namespace OptionsDialogs
{
    partial class OptionsForm : TitleBarForm
    {
        #region Form Events

        void ExportCurrentSlide(Object sender, EventArgs e)
        {
            // The usage event is recorded before any check, so every click is counted even when
            // nothing is exported.
            UsageTracker.GetInstance().Record(StringTable.GetString2(143254), StringTable.GetString2(143672), StringTable.GetString2(60540), StringTable.GetString2(143682));
            // Nothing happens unless a layout source can be built and at least one slide is
            // selected.
            TaldeMex.PersonalSmartLayout.SmartLayoutSource source = BuildLayoutSource();
            if (source != null && PowerPointHelpers.HasSelectedSlides(null))
            {
                PowerPointHelpers.GetActiveDocumentWindow();

                Microsoft.Office.Interop.PowerPoint.Presentation activePresentation = PowerPointHelpers.GetActivePresentation();
                // PowerPoint collections are 1-based, so [1] is the first slide of the selection;
                // when several slides are selected, only that one is exported.
                Microsoft.Office.Interop.PowerPoint.Slide selectedSlide = PowerPointHelpers.GetSelectedSlides()[1];

                // An image is produced only if the slide has at least one text or picture, so an
                // empty slide leaves the preview and lastImagePath unchanged.
                ExportOptions slideLayout = LayoutPublisher.ReadSlideLayout(selectedSlide, true);
                string imagePath = "";
                Microsoft.Office.Interop.PowerPoint.Presentation workPresentation = null;

                if (slideLayout.GetTexts().Count > 0 || slideLayout.GetPictures().Count > 0)
                {
                    // The session supplies a working presentation for the export and is disposed
                    // at the end of the block, after the layout is released and focus is handed
                    // back.
                    using (PowerPointSession session = new PowerPointSession())
                    {
                        workPresentation = session.GetPresentation();

                        // imagePath is filled through the ref argument, and the result is tested
                        // directly as a condition.
                        BaseResult exportResult = LayoutPublisher.ExportSlideImage(source, slideLayout, ref imagePath, workPresentation);
                        if (exportResult)
                        {
                            this.previewBox.ImageLocation = imagePath;
                            // The old file is deleted only after the preview points at the new
                            // one, so lastImagePath always names the single image currently on
                            // screen.
                            if (!String.IsNullOrEmpty(this.lastImagePath))
                            {
                                File.Delete(this.lastImagePath);
                            }
                            this.lastImagePath = imagePath;
                        }

                        // Release runs whether or not the export succeeded.
                        slideLayout.Release();

                        // Focus goes back to the user's presentation and the original slide is
                        // selected again, because the working presentation may have taken focus.
                        activePresentation.Application.Activate();
                        selectedSlide.Select();
                    }
                }
            }
        }

        /// <summary>
        /// Runs when the form is first shown.
        /// </summary>
        void OnShownInitialize(Object sender, EventArgs e)
        {
            // Counts are refreshed only while no shape is being loaded into the editor.
            if (!isInitialized)
            {
                UpdateShapeCounts();
            }
        }

        /// <summary>
        /// Each click inverts both controls separately, so if they start in different states they
        /// stay opposite to each other.
        /// </summary>
        void OnToggleButtonsClick(Object sender, MouseEventArgs e)
        {
            valueUpDown.Enabled = !valueUpDown.Enabled;
            secondaryToggle.Enabled = !secondaryToggle.Enabled;
        }

        /// <summary>
        /// A missing template file is rebuilt first. If that build fails, presentationPath becomes
        /// empty and presentation is left as it was.
        /// </summary>
        void LoadTemplatePresentation(Object sender, EventArgs e)
        {
            if (!File.Exists(presentationPath))
            {
                presentationPath = CreateTemplateFile();
            }

            if (!String.IsNullOrEmpty(presentationPath))
            {
                // Looking for an already open presentation with this path keeps the same file from
                // being opened twice.
                presentation = PowerPointHelpers.FindPresentationByPath(presentationPath);
                if (presentation == null)
                {
                    presentation = PowerPointHelpers.OpenPresentation(presentationPath, false, false, true);
                }
            }
        }

        /// <summary>
        /// Returns the path of a newly built template or String.Empty. The path joins the temp
        /// directory, a new GUID and a suffix from the string table, so each call names a new file.
        /// Nothing is saved when layoutSource is null.
        /// </summary>
        private String CreateTemplateFile()
        {
            Boolean saved = false;
            String templatePath = LayoutPublisher.CreateTempDirectory() + Guid.NewGuid().ToString() + StringTable.GetString2(67636);

            if (layoutSource != null)
            {
                saved = layoutSource.SaveTemplate(templatePath);
            }

            // SaveTemplate reporting success is not enough; the file must also be on disk before
            // it is opened.
            if (saved == true && System.IO.File.Exists(templatePath) == true)
            {
                //The file exists,let's check
                Microsoft.Office.Interop.PowerPoint.Presentation templatePresentation = null;

                try
                {
                    //Open and try to force the resize of the scale in sec
                    templatePresentation = PowerPointHelpers.OpenPresentation(templatePath, false, false, false);
                    // Two tags are written into the template before it is resized.
                    PowerPointHelpers.SetPresentationTag(templatePresentation, StringTable.GetString2(67716), StringTable.GetString2(57888));
                    PowerPointHelpers.SetPresentationTag(templatePresentation, StringTable.GetString2(67742), StringTable.GetString2(67768));

                    // 720 by 540 points is 10 by 7.5 inches at 72 points per inch, a 4:3 page.
                    templatePresentation.PageSetup.SlideWidth = 720;
                    templatePresentation.PageSetup.SlideHeight = 540;

                    // Save must come before Close or the tags and the new page size are not kept
                    // in the file.
                    templatePresentation.Save();
                    templatePresentation.Close();
                }
                catch (Exception ex)
                {
                    //The file exists can be corrupted,try to close in case it has been already open
                    if (templatePresentation != null)
                    {
                        try
                        {
                            templatePresentation.Close();
                        }
                        catch (Exception ex1)
                        {
                        }
                    }

                    // Any failure while opening, tagging or resizing makes the caller get an empty
                    // string, even though SaveTemplate succeeded.
                    saved = false;
                }
            }

            if (saved == false)
            {
                return String.Empty;
            }

            return templatePath;
        }

        void OnExportSlides(Object sender, EventArgs e)
        {
            // All of the export work is done by LayoutPublisher.
            LayoutPublisher.ExportSlides();
        }

        #endregion

        #region Button Events

        /// <summary>
        /// Works only when the DesignTools setting is on and a layout source exists. The modifier
        /// keys held at click time choose the input: Ctrl+Shift imports whole presentation files,
        /// Ctrl alone uses the selected slides, and no modifier lets the user pick files.
        /// </summary>
        void ImportSlidesFromFiles(Object sender, EventArgs e)
        {
            if (SyvoMex.PAHelperTool.RegistryConfig.MellaDex.DesignTools)
            {
                TaldeMex.PersonalSmartLayout.SmartLayoutSource source = BuildLayoutSource();
                if (source != null)
                {
                    Microsoft.Office.Interop.PowerPoint.Slide lastSlide = null;
                    List<String> slideImages = new List<String>();

                    if (PowerPointHelpers.IsControlPressed() && PowerPointHelpers.IsShiftPressed())
                    {
                        // Several presentations can be chosen at once, and each chosen file
                        // becomes its own set of inserted slides.
                        OpenFileDialog openDialog = new OpenFileDialog();
                        openDialog.Filter = StringTable.GetString2(149254);
                        openDialog.FilterIndex = 1;
                        openDialog.Multiselect = true;
                        openDialog.Title = StringTable.GetString2(149366);
                        if (openDialog.ShowDialog() == DialogResult.OK)
                        {

                            foreach (String fileName in openDialog.FileNames)
                            {
                                try
                                {
                                    // Open takes the file name, read-only, untitled and
                                    // with-window flags. A window is requested because Windows[1]
                                    // is read just below.
                                    Microsoft.Office.Interop.PowerPoint.Presentation openedPresentation = AnimationStore.CurrentAnimation.Application.Presentations.Open(fileName, MsoTriState.msoFalse, MsoTriState.msoFalse, MsoTriState.msoTrue);
                                    PowerPointHelpers.SetPresentationTag(openedPresentation, StringTable.GetString2(67742), StringTable.GetString2(67768));
                                    PowerPointHelpers.RecordWindowHandle(openedPresentation);

                                    //Do a hard reset to avoid crash
                                    if (openedPresentation.Windows[1].ViewType != PpViewType.ppViewNormal)
                                    {
                                        openedPresentation.Windows[1].ViewType = PpViewType.ppViewNormal;
                                    }

                                    // The image list is cleared for each file, so one
                                    // presentation's slides are never inserted again with the next
                                    // file.
                                    slideImages.Clear();
                                    foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in openedPresentation.Slides)
                                    {
                                        String slideImagePath = "";
                                        // A slide whose export fails is left out, so the list can
                                        // hold fewer images than the deck has slides.
                                        if (PowerPointHelper2.ExportSlideToTempFile(slide, ref slideImagePath, 0, 0) == HRESULT.S_OK)
                                        {
                                            slideImages.Add(slideImagePath);
                                        }
                                        // Messages are pumped and the thread pauses 10 ms per
                                        // slide, so a 50-slide deck adds at least half a second.
                                        System.Windows.Forms.Application.DoEvents();
                                        Thread.Sleep(10);
                                    }

                                    //Try extract theme colors
                                    String colorTag = "";
                                    List<Int32> themeColors = new List<Int32>();

                                    // Theme colors come from the first slide only. A presentation
                                    // with no slides throws here, and the catch below skips that
                                    // file without inserting anything.
                                    Microsoft.Office.Core.ThemeColorScheme sourceScheme = openedPresentation.Slides[1].ThemeColorScheme;
                                    if (sourceScheme != null)
                                    {
                                        // colorTag holds eight values (Dark2, Light2, Accent1 to
                                        // Accent6), each followed by the separator from the string
                                        // table. That is the same set and order that
                                        // BuildShapeSheet uses for its fallback colors.
                                        colorTag += sourceScheme.Colors(MsoThemeColorSchemeIndex.msoThemeDark2).RGB.ToString() + StringTable.GetString2(122678);
                                        colorTag += sourceScheme.Colors(MsoThemeColorSchemeIndex.msoThemeLight2).RGB.ToString() + StringTable.GetString2(122678);
                                        colorTag += sourceScheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent1).RGB.ToString() + StringTable.GetString2(122678);
                                        colorTag += sourceScheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent2).RGB.ToString() + StringTable.GetString2(122678);
                                        colorTag += sourceScheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent3).RGB.ToString() + StringTable.GetString2(122678);
                                        colorTag += sourceScheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent4).RGB.ToString() + StringTable.GetString2(122678);
                                        colorTag += sourceScheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent5).RGB.ToString() + StringTable.GetString2(122678);
                                        colorTag += sourceScheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent6).RGB.ToString() + StringTable.GetString2(122678);

                                        // themeColors holds twelve entries in a fixed order: 0
                                        // Dark1, 1 Light1, 2 Dark2, 3 Light2, 4 to 9 Accent1 to
                                        // Accent6, 10 Hyperlink, 11 FollowedHyperlink. The restore
                                        // below reads them by those indexes.
                                        themeColors.Add(sourceScheme.Colors(MsoThemeColorSchemeIndex.msoThemeDark1).RGB);
                                        themeColors.Add(sourceScheme.Colors(MsoThemeColorSchemeIndex.msoThemeLight1).RGB);
                                        themeColors.Add(sourceScheme.Colors(MsoThemeColorSchemeIndex.msoThemeDark2).RGB);
                                        themeColors.Add(sourceScheme.Colors(MsoThemeColorSchemeIndex.msoThemeLight2).RGB);
                                        themeColors.Add(sourceScheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent1).RGB);
                                        themeColors.Add(sourceScheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent2).RGB);
                                        themeColors.Add(sourceScheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent3).RGB);
                                        themeColors.Add(sourceScheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent4).RGB);
                                        themeColors.Add(sourceScheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent5).RGB);
                                        themeColors.Add(sourceScheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent6).RGB);
                                        themeColors.Add(sourceScheme.Colors(MsoThemeColorSchemeIndex.msoThemeHyperlink).RGB);
                                        themeColors.Add(sourceScheme.Colors(MsoThemeColorSchemeIndex.msoThemeFollowedHyperlink).RGB);
                                    }

                                    // The source presentation is closed before insertion, and
                                    // messages are pumped so the close can finish first.
                                    openedPresentation.Close();
                                    System.Windows.Forms.Application.DoEvents();

                                    //Insert in the deck
                                    lastSlide = null;
                                    // lastSlide receives the last slide created from this file's
                                    // images.
                                    LayoutPublisher.CreateSlideFromSource(source, slideImages, new List<String>(), out lastSlide, null);

                                    //Restore the theme colors
                                    PowerPointHelpers.SetSlideTag(lastSlide, StringTable.GetString2(149388), colorTag);
                                    // The colors are copied back only when both schemes exist. A
                                    // non-null source scheme guarantees all twelve entries, so
                                    // indexes 0 to 11 are in range.
                                    Microsoft.Office.Core.ThemeColorScheme targetScheme = lastSlide.ThemeColorScheme;
                                    if (targetScheme != null && sourceScheme != null)
                                    {
                                        targetScheme.Colors(MsoThemeColorSchemeIndex.msoThemeDark1).RGB = themeColors[0];
                                        targetScheme.Colors(MsoThemeColorSchemeIndex.msoThemeLight1).RGB = themeColors[1];
                                        targetScheme.Colors(MsoThemeColorSchemeIndex.msoThemeDark2).RGB = themeColors[2];
                                        targetScheme.Colors(MsoThemeColorSchemeIndex.msoThemeLight2).RGB = themeColors[3];
                                        targetScheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent1).RGB = themeColors[4];
                                        targetScheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent2).RGB = themeColors[5];
                                        targetScheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent3).RGB = themeColors[6];
                                        targetScheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent4).RGB = themeColors[7];
                                        targetScheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent5).RGB = themeColors[8];
                                        targetScheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent6).RGB = themeColors[9];
                                        targetScheme.Colors(MsoThemeColorSchemeIndex.msoThemeHyperlink).RGB = themeColors[10];
                                        targetScheme.Colors(MsoThemeColorSchemeIndex.msoThemeFollowedHyperlink).RGB = themeColors[11];
                                    }

                                    //Select Last slide
                                    if (lastSlide != null)
                                    {
                                        lastSlide.Select();
                                    }
                                }
                                catch (System.SystemException ex)
                                {
                                }
                            }

                            // The Ctrl+Shift path always returns here, so the shared insert at the
                            // end never runs a second time with the last file's images.
                            return; //HAVE TO DO A RETURN
                        }
                        // Cancelling the file dialog also ends the handler without inserting
                        // anything.
                        return;
                    }
                    else if (PowerPointHelpers.IsControlPressed())
                    {
                        Microsoft.Office.Interop.PowerPoint.SlideRange selectedSlides = PowerPointHelpers.GetSelectedSlides();
                        // More than one slide must be selected. A single slide shows an
                        // information message and nothing is inserted.
                        if (selectedSlides.Count > 1)
                        {
                            foreach (Microsoft.Office.Interop.PowerPoint.Slide selectedSlide in selectedSlides)
                            {
                                String selectedImagePath = "";
                                // Slides that fail to export are left out; the rest are still
                                // inserted.
                                if (PowerPointHelper2.ExportSlideToTempFile(selectedSlide, ref selectedImagePath, 0, 0) == HRESULT.S_OK)
                                {
                                    slideImages.Add(selectedImagePath);
                                }
                            }
                        }
                        else
                        {
                            MessageDisplay.Show2(StringTable.GetString2(149420), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
                            return;
                        }
                    }
                    else
                    {
                        // With no modifier keys the user picks files. An empty pick shows a
                        // message and returns before any slide is created.
                        slideImages = ShapeArranger.GetInstance().PickFileNames(true, StringTable.GetString2(149442), StringTable.GetString2(55914));
                        if (slideImages.Count <= 0)
                        {
                            MessageDisplay.Show2(StringTable.GetString2(149458), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
                            return;
                        }
                    }

                    // Shared insert for the Ctrl and no-modifier paths, using whichever image list
                    // was built above.
                    LayoutPublisher.CreateSlideFromSource(source, slideImages, new List<String>(), out lastSlide, null);

                    //Select Last slide
                    if (lastSlide != null)
                    {
                        lastSlide.Select();
                    }
                }
            }
        }

        /// <summary>
        /// Needs at least one selected slide, and otherwise shows a message. The rest runs only
        /// when the DesignTools setting is on.
        /// </summary>
        void BuildShapeSheet(Object sender, EventArgs e)
        {
            if (PowerPointHelpers.HasSelectedSlides(null) == false)
            {
                MessageDisplay.Show2(StringTable.GetString2(149480), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
                return;
            }

            if (SyvoMex.PAHelperTool.RegistryConfig.MellaDex.DesignTools)
            {
                // Ctrl is read at the start, so the folder export below depends on the key state
                // at click time, not after the layout work.
                Boolean exportImages = PowerPointHelpers.IsControlPressed();

                Microsoft.Office.Interop.PowerPoint.SlideRange selectedSlides = PowerPointHelpers.GetSelectedSlides();
                // The loop below pairs slidePictures[i] with the i-th slide in deck order, so
                // these pictures must come back in that order with at least one for each slide.
                List<Microsoft.Office.Interop.PowerPoint.Shape> slidePictures = AnimationForm.GetInstance().ArrangeSlideRange(selectedSlides, 4, 20, 10, false);

                //Get the slides
                List<Microsoft.Office.Interop.PowerPoint.Slide> slides = ShapeArranger.GetInstance().ListSlidesInRange(selectedSlides);
                // Sorting by SlideIndex makes the pairing follow deck order, whatever order the
                // slides were selected in.
                slides = slides.OrderBy(s => s.SlideIndex).ToList();
                List<Microsoft.Office.Interop.PowerPoint.Shape> groups = new List<Microsoft.Office.Interop.PowerPoint.Shape>();

                //Get powerpoint theme colors
                List<Int32> themeColors = new List<Int32>();
                // The eight fallback colors come from the first selected slide's theme, in the
                // same order as the colorTag written during import.
                Microsoft.Office.Core.ThemeColorScheme themeScheme = selectedSlides[1].ThemeColorScheme;
                if (themeScheme != null)
                {
                    themeColors.Add(themeScheme.Colors(MsoThemeColorSchemeIndex.msoThemeDark2).RGB);
                    themeColors.Add(themeScheme.Colors(MsoThemeColorSchemeIndex.msoThemeLight2).RGB);
                    themeColors.Add(themeScheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent1).RGB);
                    themeColors.Add(themeScheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent2).RGB);
                    themeColors.Add(themeScheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent3).RGB);
                    themeColors.Add(themeScheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent4).RGB);
                    themeColors.Add(themeScheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent5).RGB);
                    themeColors.Add(themeScheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent6).RGB);
                }

                //Image size
                Int32 barWidth = 74;
                Int32 barHeight = 28;
                Int32 imageWidth = 398;
                Int32 imageHeight = 224;

                Int32 exportWidth = 472;
                Int32 exportHeight = 224;

                Int32 pictureIndex = 0;
                // Every bar is added to the shape collection that holds the first picture, so all
                // groups are built on that same slide.
                Microsoft.Office.Interop.PowerPoint.Shapes parentShapes = PowerPointHelpers.GetParentShapes(slidePictures[0]);
                foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in slides)
                {
                    //Get the color
                    List<Int32> slideColors = new List<Int32>();
                    if (PowerPointHelpers.SlideHasTag(slide, StringTable.GetString2(149388)))
                    {
                        // Tagged slides use their own colors. Empty or non-numeric parts are
                        // dropped, so "255;abc;;65280" gives [255, 65280].
                        String[] tagParts = PowerPointHelpers.GetSlideTagValue(slide, StringTable.GetString2(149388)).Split(';');
                        foreach (String tagPart in tagParts)
                        {
                            Int32 colorValue = 0;
                            if (!String.IsNullOrEmpty(tagPart) && Int32.TryParse(tagPart, out colorValue))
                            {
                                slideColors.Add(colorValue);
                            }
                        }
                    }
                    else
                    {
                        // Untagged slides share the theme list itself, which is only read
                        // afterwards.
                        slideColors = themeColors;
                    }

                    //Set the image size
                    slidePictures[pictureIndex].Left = 0;
                    slidePictures[pictureIndex].Top = 0;
                    slidePictures[pictureIndex].Width = imageWidth;
                    slidePictures[pictureIndex].Height = imageHeight;

                    //Add the shapes
                    List<Microsoft.Office.Interop.PowerPoint.Shape> sheetShapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                    // At most eight bars are drawn; fewer colors give a shorter column, and the
                    // bar for colorIndex 3 sits at top 3 × 28 = 84.
                    for (Int32 colorIndex = 0; colorIndex < slideColors.Count && colorIndex < 8; colorIndex++)
                    {
                        Microsoft.Office.Interop.PowerPoint.Shape colorBar = parentShapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, imageWidth, colorIndex * barHeight, barWidth, barHeight);
                        colorBar.Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                        colorBar.Fill.ForeColor.RGB = slideColors[colorIndex];
                        sheetShapes.Add(colorBar);
                    }

                    // The picture joins its bars so that one group holds the whole sheet for a
                    // slide.
                    sheetShapes.Add(slidePictures[pictureIndex]);

                    //Group all of them
                    groups.Add(PowerPointHelpers.ToShapeRange(sheetShapes).Group());

                    // The picture index advances once per slide, in step with the sorted slide
                    // list.
                    pictureIndex++;
                }

                //Distribute all of them from left to right
                if (groups.Count > 1)
                {
                    // Two or more groups are laid out in a grid. A single group is centered on the
                    // slide instead.
                    ShapeAlignForm.ArrangeShapesInGrid(groups, false, 2, 500, 500);
                }
                else
                {
                    ShapeArranger.GetInstance().ApplyShapeAction(groups, ShapeArranger.AlignCommand.CenterOnSlide);
                }

                //Want to download
                if (exportImages)
                {
                    FolderBrowserDialog folderDialog = new FolderBrowserDialog();
                    folderDialog.Description = StringTable.GetString2(149506);
                    folderDialog.ShowNewFolderButton = true;
                    if (folderDialog.ShowDialog() == DialogResult.OK)
                    {
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape group in groups)
                        {
                            //Get the actual size
                            float originalWidth = group.Width;
                            float originalHeight = group.Height;

                            //Increase x5
                            group.Width = originalWidth * 5;
                            group.Height = originalHeight * 5;

                            // The export size of 472 by 224 matches the sheet layout above, and
                            // the file is written into the chosen folder.
                            PowerPointHelper2.ExportShapeToTempFile(group, true, exportWidth, exportHeight, folderDialog.SelectedPath);

                            //Leave it as it was before
                            group.Width = originalWidth;
                            group.Height = originalHeight;
                        }

                        //Alert the user
                        MessageDisplay.Show2(StringTable.GetString2(149528), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
                        // Starts the process named in the string table and passes it the chosen
                        // folder.
                        Process.Start(StringTable.GetString2(63376), folderDialog.SelectedPath);
                    }
                }
            }
        }

        #endregion
    }
}
