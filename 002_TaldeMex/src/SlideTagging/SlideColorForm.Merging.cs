/*
 * Event handlers for a form that move PowerPoint animation data between the open presentation and
 * files on disk. The export handlers read the current selection through PowerPointHelpers,
 * checking shapes first and then slides. They ask for a target with a save or folder dialog and
 * pass the work to the SlideAnimator singleton or to AnimationXmlReader. The import handlers take
 * one chosen file and pass it to SlideAnimator to insert or apply. Most handlers time the work
 * with a Stopwatch and report the elapsed seconds in a tip message, and the form keeps no state
 * between clicks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.Office.Interop.PowerPoint;
using System.Linq;
using System.IO;
using TaldeMex;
using TaldeMex.Languages;
using App.Common;
using AnimationImport;
using Dialogs3;
using PowerPointTools2;
using Resources3;
using SlideAnimation;
using UpdateService;
using WebBrowserHost;

namespace SlideTagging
{
    internal partial class SlideColorForm : TitleBarForm
    {
        #region 初始化
        /// <summary>
        /// On load, the help browser is pointed at the URL from GetHelpUrl and the preview browser
        /// is loaded with the URL from GetBlankPageUrl.
        /// </summary>
        private void SlideColorForm_Load(object sender, EventArgs e)
        {
            HelpBrowser.NavigateTo(GetHelpUrl());
            PreviewBrowser.NavigateTo(GetBlankPageUrl());
        }

        /// <summary>
        /// Standard dispose pattern: designer components are released only when disposing is true,
        /// meaning Dispose() was called rather than a finalizer, and the base form is disposed in
        /// both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Pattern
        private void ClickDefaultFontColor(object sender, EventArgs e)
        {

        }


        #endregion

        #region
        /// <summary>
        /// Picks one of three modes, checked in this order. Holding Ctrl exports slide images. A
        /// shape selection exports those shapes. Otherwise a slide selection exports slides, either
        /// one file per slide or one combined file, depending on Shift. With neither shapes nor
        /// slides selected, the click does nothing.
        /// </summary>
        private void ColorMergeTo_Click(object sender, EventArgs e)
        {
            if (PowerPointHelpers.IsControlPressed())
            {
                MessageDisplay.Show2(StringTable.GetString2(238584), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Tip, "", false);
                // The Shift state is forwarded as a flag, so Ctrl+click and Ctrl+Shift+click reach
                // ExportSlideImages with different arguments.
                ExportSlideImages(PowerPointHelpers.IsShiftPressed());
                return;
            }

            ShapeRange shapeRange = null;

            if (PowerPointHelpers.HasSelectedShapes(null))
            {
                shapeRange = PowerPointHelpers.GetSelectedShapeRange();
                // A selection with no animation effect is rejected before any dialog opens, so the
                // user is never asked for a path when there is nothing to export.
                if (!PowerPointHelpers.ShapeRangeHasAnyEffect(shapeRange))
                {
                    MessageDisplay.Show2(TxtHint.SlidesOrShapes_NeedSelect, this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Tip, "", false);
                    return;
                }

                if (shapeRange != null)
                {
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.Title = StringTable.GetString2(238642);
                    saveFileDialog.Filter = StringTable.GetString2(238670);

                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        string sFilePath = saveFileDialog.FileName;

                        Stopwatch sw = new Stopwatch();

                        sw.Start();

                        // SlideRange is a 1-based COM collection, so index 1 is the first selected
                        // slide; the selected shapes are compared against this slide.
                        Slide slide = PowerPointHelpers.GetSelectedSlides()[1];
                        // Only counts are compared. If 5 of the slide's 5 shapes are selected, the
                        // whole slide is exported; if 3 of 5 are selected, only those shapes go
                        // into a shape package.
                        if (shapeRange.Count == slide.Shapes.Count)
                        {
                            SlideAnimator.GetInstance().ExportSlide(slide, sFilePath, true);
                        }
                        else
                        {
                            SlideAnimator.GetInstance().ExportShapePackage(shapeRange, sFilePath, true);
                        }

                        sw.Stop();

                        MessageDisplay.Show2(string.Format(StringTable.GetString2(238740), sw.Elapsed.TotalSeconds), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Tip, "", false);
                        // After a successful export the shapes are tagged with an empty string
                        // argument, whereas TagSelectedShapes_Click passes the installer arguments
                        // from UpdateManager.
                        SlideAnimator.GetInstance().TagShapes(shapeRange, "");
                        return;
                    }
                }
                else
                {
                    MessageDisplay.Show2(StringTable.GetString2(238770), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Tip, "", false);
                    return;
                }
            }
            else if (PowerPointHelpers.HasSelectedSlides(null))
            {
                SlideRange SL = PowerPointHelpers.GetSelectedSlides();
                // Without Shift, each selected slide gets its own file and its own dialog; with
                // Shift, every selected slide goes into a single file.
                if (!PowerPointHelpers.IsShiftPressed())
                {
                    foreach (Slide slide in SL)
                    {
                        // Slides without animations are skipped silently. For example, with three
                        // slides selected and only one animated, a single save dialog appears.
                        if (!PowerPointHelpers.HasAnimationsOnSlide(slide))
                        {
                            continue;
                        }

                        // Selecting the slide and pumping pending messages lets the PowerPoint
                        // view switch to it before the modal save dialog blocks, so the user can
                        // see which slide the path is for.
                        slide.Select();
                        System.Windows.Forms.Application.DoEvents();

                        SaveFileDialog saveFileDialog = new SaveFileDialog();
                        saveFileDialog.Title = StringTable.GetString2(238642);
                        saveFileDialog.Filter = StringTable.GetString2(238670);

                        // Cancelling the dialog skips only this slide; the loop moves on to the
                        // next animated slide.
                        if (saveFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            string sFilePath = saveFileDialog.FileName;

                            Stopwatch sw = new Stopwatch();

                            sw.Start();

                            SlideAnimator animator = SlideAnimator.GetInstance();
                            // ExportSlides takes a SlideRange, so the single slide is wrapped in a
                            // list and converted back into a range.
                            List<Slide> slides = new List<Slide>();
                            slides.Add(slide);
                            animator.ExportSlides(PowerPointHelpers.ToSlideRange(slides), sFilePath, true);

                            sw.Stop();

                            MessageDisplay.Show2(string.Format(StringTable.GetString2(238740), sw.Elapsed.TotalSeconds), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Tip, "", false);
                        }
                    }
                }
                else
                {
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.Title = StringTable.GetString2(238642);
                    saveFileDialog.Filter = StringTable.GetString2(238670);

                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        string sFilePath = saveFileDialog.FileName;

                        Stopwatch sw = new Stopwatch();

                        sw.Start();

                        SlideAnimator.GetInstance().ExportSlides(SL, sFilePath, true);

                        sw.Stop();

                        // The combined export reports its timing with a different message string
                        // from the per-slide branch.
                        MessageDisplay.Show2(string.Format(StringTable.GetString2(238802), sw.Elapsed.TotalSeconds), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Tip, "", false);
                    }
                }
            }
        }

        /// <summary>
        /// Imports animation from one file chosen with the scheme filter; multiselect is off, so
        /// exactly one path reaches InsertAnimationFromFile, and the parse time is shown
        /// afterwards.
        /// </summary>
        private void MergeFileOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = UI.SelectSinglePath;
            openFileDialog.Multiselect = false;
            openFileDialog.Filter = ExpHint.SCHEME_FILTER;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {

                string sFilePath = openFileDialog.FileName;

                Stopwatch sw = new Stopwatch();

                sw.Start();

                SlideAnimator.GetInstance().InsertAnimationFromFile(sFilePath, false, "", false, "", true);


                sw.Stop();

                MessageDisplay.Show2(string.Format(TxtHint.Method_ParseTime, sw.Elapsed.TotalSeconds), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Tip, "", false);
            }
        }

        /// <summary>
        /// Gathers candidate shapes with a fallback order: the selected shapes first, otherwise
        /// every shape on the selected slides, otherwise every shape in the active presentation.
        /// Each of their effects is then written to its own XML file.
        /// </summary>
        private void MergeOpenConfig_Click(object sender, EventArgs e)
        {
            List<Shape> TriggerShapes = new List<Shape>();

            if (PowerPointHelpers.HasSelectedShapes(null))
            {
                TriggerShapes = PowerPointHelpers.CollectSelectedShapes();
            }
            else if (PowerPointHelpers.HasSelectedSlides(null))
            {
                SlideRange SR = PowerPointHelpers.GetSelectedSlides();
                foreach (Slide slide in SR)
                {
                    foreach (Shape shape in slide.Shapes)
                    {
                        TriggerShapes.Add(shape);
                    }
                }
            }
            else if (PowerPointHelpers.HasActivePresentation() && PowerPointHelpers.HasPresentationSlides())
            {
                Presentation PP = PowerPointHelpers.GetActivePresentation();
                Slides slides = PP.Slides;
                foreach (Slide slide in slides)
                {
                    foreach (Shape shape in slide.Shapes)
                    {
                        TriggerShapes.Add(shape);
                    }
                }
            }

            // Stops before the folder dialog opens when the collected shapes carry no effect,
            // using the same hint as the shape-export path.
            if (!PowerPointHelpers.ShapeListHasAnyEffect(TriggerShapes))
            {
                MessageDisplay.Show2(TxtHint.SlidesOrShapes_NeedSelect, this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Tip, "", false);
                return;
            }

            FolderBrowserDialog dialog = new FolderBrowserDialog();

            dialog.Description = TxtHint.Merge_SelectFolder;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                var path = dialog.SelectedPath;
                // Files go into a MergeOutput subfolder of the chosen folder. It is created before
                // the loop, so each ExportEffect call writes into an existing directory.
                path += "\\MergeOutput\\";
                SyvoMex.PathHelper.DirectoryCreate(path);

                List<Effect> effectCollection = PowerPointHelpers.GetShapeListEffects(TriggerShapes);
                int i = 0;

                foreach (Effect eff in effectCollection)
                {
                    // The numeric suffix is added only when there is more than one effect. A
                    // single effect on shape Title gives Title.xml. Three effects on shapes Title,
                    // Box and Box give Title0.xml, Box1.xml and Box2.xml. The counter runs across
                    // all effects, not per shape.
                    string suffix = effectCollection.Count != 1 ? (i++).ToString() : "";
                    var targetPath = SlideAnimator.CombinePath(path, eff.Shape.Name + suffix + ".xml");
                    // An existing file is never overwritten. The new file instead gets an
                    // underscore plus the current DateTime tick count before the extension, for
                    // example Box1_<ticks>.xml.
                    if (System.IO.File.Exists(targetPath))
                    {
                        targetPath = System.IO.Path.GetDirectoryName(targetPath) + "\\" + System.IO.Path.GetFileNameWithoutExtension(targetPath) + "_" + DateTime.Now.Ticks.ToString() + ".xml";
                    }
                    // Each effect is written with the AnimationXmlReader singleton; effects are
                    // processed in the order GetShapeListEffects returns them, which also fixes
                    // the suffix numbers.
                    AnimationXmlReader.GetInstance().ExportEffect(targetPath, eff);
                }

                MessageDisplay.Show2(TxtHint.ComplementColor_Success, this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Tip, "", false);
            }
        }

        /// <summary>
        /// Lets the user pick one XML file and passes it to ApplyFromFile with the flag false and
        /// an empty string, then reports the parse time.
        /// </summary>
        private void MergeOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();

            fileDialog.Title = TxtHint.Merge_LoadXml;
            fileDialog.Multiselect = false;
            fileDialog.Filter = TxtHint.XmlFilter;

            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                string filePath = fileDialog.FileName;

                Stopwatch sw = new Stopwatch();

                sw.Start();

                SlideAnimator.GetInstance().ApplyFromFile(filePath, false, "");

                sw.Stop();

                MessageDisplay.Show2(string.Format(TxtHint.Method_ParseTime, sw.Elapsed.TotalSeconds), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Tip, "", false);
            }
        }

        /// <summary>
        /// Tags the selected shapes, passing the installer arguments from the UpdateManager
        /// singleton. Without a shape selection, a tip is shown instead and nothing is tagged.
        /// </summary>
        private void TagSelectedShapes_Click(object sender, EventArgs e)
        {
            if (PowerPointHelpers.HasSelectedShapes(null))
            {
                UpdateManager updateManager = UpdateManager.GetInstance();
                SlideAnimator.GetInstance().TagShapes(PowerPointHelpers.GetSelectedShapeRange(), updateManager.GetInstallerArgs());
                return;
            }

            MessageDisplay.Show2(StringTable.GetString2(239040), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Tip, "", false);
        }

        #endregion

    }
}
