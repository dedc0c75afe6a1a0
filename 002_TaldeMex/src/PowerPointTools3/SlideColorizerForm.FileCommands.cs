/*
 * Event handlers for a form that run file and labeling commands against the active PowerPoint
 * presentation. They apply or import animation files, insert a picked file, rename files on disk,
 * export animation data, report auto-advance timings, and write names, tags and notes. Many
 * handlers open a dialog and act only when the user confirms it. Modifier keys held at click time
 * choose between variants. The form's text boxes are shared input: HexTextBox,
 * TransparencyTextBox, BrightnessTextBox, ContrastTextBox and PathTextBox are read by several
 * handlers, and BrowseOutputPath fills TransparencyTextBox for ExportPresentation to pass on.
 */
using SyvoMex;
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using System.IO;
using System.Diagnostics;
using Dialogs3;
using App.Common;
using Resources3;
using RemoteConfig;
using PowerPointTools2;
using App.Animation.Shared;
using SlideAnimation;
using ShapeArrangement;

namespace PowerPointTools3
{
    internal partial class SlideColorizerForm : TitleBarForm
    {
        /// <summary>
        /// Applies one or more chosen animation files to the current slide selection through
        /// SlideAnimator, with modifier keys choosing the mode arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyAnimationFiles(object sender, EventArgs e)
        {
            // Without a slide selection the handler returns before any dialog opens, so there is
            // never a file choice without a target.
            if (!PowerPointHelpers.HasSelectedSlides(null))
            {
                return;
            }

            // Office interop collections are 1-based, so index 1 is the first selected slide.
            Slide firstSlide = PowerPointHelpers.GetSelectedSlides()[1];
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = Resources3.StringTable.GetString2(361542);
            dlg.Multiselect = true;
            dlg.Filter = Resources3.StringTable.GetString2(362286);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The fourth argument is true when no shapes are selected. The fifth is Ctrl+Shift
                // → 2, Ctrl alone → 1, Shift alone → 2, neither → 0; the sixth is 2 with Alt held,
                // else 0. For example, Shift alone gives 2 and Alt gives 2, 0 otherwise.
                SlideAnimator.GetInstance().ApplyFromFiles(dlg.FileNames.ToList(), 1, false, !PowerPointHelpers.HasSelectedShapes(null), (PowerPointHelpers.IsControlPressed() && PowerPointHelpers.IsShiftPressed()) ? 2 : (PowerPointHelpers.IsControlPressed() ? 1 : (PowerPointHelpers.IsShiftPressed() ? 2 : 0)), PowerPointHelpers.IsAltPressed() ? 2 : 0, null, false, null, false, true, false, false, false);

                // Reached only on the OK path, after ApplyFromFiles has returned.
                MessageDisplay.Show2(Resources3.StringTable.GetString2(362376), null, Resources3.StringTable.GetString2(55902), MessageDisplay.MessageButtons.INFORMATION, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922));
            }
        }
        /// <summary>
        /// Inserts one file into the active presentation, using the Office file picker taken from
        /// AnimationStore.CurrentAnimation.Application rather than a WinForms dialog.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PickAndInsertFile(object sender, EventArgs e)
        {
            // Without an active presentation the user is told so and nothing else happens.
            if (!(PowerPointHelpers.HasActivePresentation()))
            {
                MessageDisplay.Show2(Resources3.StringTable.GetString2(362394), this, Resources3.StringTable.GetString2(55902), MessageDisplay.MessageButtons.INFORMATION, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922));
                return;
            }

            Microsoft.Office.Core.FileDialog fd = AnimationStore.CurrentAnimation.Application[Microsoft.Office.Core.MsoFileDialogType.msoFileDialogFilePicker];

            fd.AllowMultiSelect = false;
            // Six description/pattern filters are added in this order; FilterIndex 1 below
            // preselects the first one.
            fd.Filters.Add(Resources3.StringTable.GetString2(66760), Resources3.StringTable.GetString2(66882), System.Reflection.Missing.Value);
            fd.Filters.Add(Resources3.StringTable.GetString2(66972), Resources3.StringTable.GetString2(67106), System.Reflection.Missing.Value);
            fd.Filters.Add(Resources3.StringTable.GetString2(67170), Resources3.StringTable.GetString2(67276), System.Reflection.Missing.Value);
            fd.Filters.Add(Resources3.StringTable.GetString2(67308), Resources3.StringTable.GetString2(67418), System.Reflection.Missing.Value);
            fd.Filters.Add(Resources3.StringTable.GetString2(67446), Resources3.StringTable.GetString2(67546), System.Reflection.Missing.Value);
            fd.Filters.Add(Resources3.StringTable.GetString2(253012), Resources3.StringTable.GetString2(150636), System.Reflection.Missing.Value);

            fd.FilterIndex = 1;
            fd.ButtonName = Resources3.StringTable.GetString2(253034);
            fd.Title = Resources3.StringTable.GetString2(253042);
            // Office FileDialog.Show returns -1 when the action button is pressed and 0 on cancel;
            // SelectedItems is 1-based, so Item(1) is the single chosen path.
            if (fd.Show() == -1)
            {
                SlideAnimator.GetInstance().InsertFile(PowerPointHelpers.GetActivePresentation(), fd.SelectedItems.Item(1));
            }
        }
        /// <summary>
        /// Copies the COM Shapes collection into a List so that FilterShapesByColor can work on a
        /// plain list, and returns its result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private List<Microsoft.Office.Interop.PowerPoint.Shape> GetMatchingShapes(Microsoft.Office.Interop.PowerPoint.Shapes shapes, bool useFill)
        {
            List<Microsoft.Office.Interop.PowerPoint.Shape> shapeList = new List<Microsoft.Office.Interop.PowerPoint.Shape>();

            foreach (Microsoft.Office.Interop.PowerPoint.Shape shp in shapes)
            {
                shapeList.Add(shp);

            }

            return FilterShapesByColor(shapeList, useFill);
        }
        /// <summary>
        /// Keeps shapes that carry exactly one resolvable color, either in their fill (useFill) or
        /// in their line. A plain shape qualifies by its own visible solid fill or visible line. A
        /// group qualifies only when every visible child fill is solid and all of them share one
        /// color, or, in line mode, when all visible child lines share one color. The result keeps
        /// the input order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private List<Microsoft.Office.Interop.PowerPoint.Shape> FilterShapesByColor(List<Microsoft.Office.Interop.PowerPoint.Shape> shapes, bool useFill)
        {
            List<Microsoft.Office.Interop.PowerPoint.Shape> result = new List<Microsoft.Office.Interop.PowerPoint.Shape>();

            foreach (Microsoft.Office.Interop.PowerPoint.Shape shp in shapes)
            {
                // -1 means no color found yet. uniform starts true and is cleared on any conflict,
                // so a shape is kept only if it ends with uniform true and a real color.
                int color = -1;
                bool uniform = true;
                // && binds tighter than ||, so this reads: not a group, and either (useFill with a
                // visible solid fill) or (line mode with a visible line).
                if ((shp.Type != Microsoft.Office.Core.MsoShapeType.msoGroup) && (useFill && shp.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue && shp.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid || !useFill && shp.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue))
                {
                    if (useFill)
                    {
                        color = PowerPointHelpers.ResolveColorRgb(shp.Fill.ForeColor);
                    }
                    else
                    {
                        color = PowerPointHelpers.ResolveColorRgb(shp.Line.ForeColor);
                    }
                }
                else if (shp.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                {
                    // Example: child fills red, hidden, red give color red with uniform true, so
                    // the group is kept; red then blue sets uniform false at the second child and
                    // stops the scan.
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape shp2 in shp.GroupItems)
                    {
                        if (useFill)
                        {
                            // A visible non-solid child fill, such as a gradient, disqualifies the
                            // whole group even when the other children agree.
                            if (shp2.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue && shp2.Fill.Type != Microsoft.Office.Core.MsoFillType.msoFillSolid)
                            {
                                uniform = false;
                                break;
                            }
                            // Hidden child fills are skipped rather than counted as a mismatch.
                            if (shp2.Fill.Visible != Microsoft.Office.Core.MsoTriState.msoTrue)
                            {
                                continue;
                            }
                            // The first visible child fixes the reference color; later children
                            // are compared against it.
                            if (color == -1)
                            {
                                color = PowerPointHelpers.ResolveColorRgb(shp2.Fill.ForeColor);
                                continue;
                            }
                            if (color != PowerPointHelpers.ResolveColorRgb(shp2.Fill.ForeColor))
                            {
                                uniform = false;
                                break;
                            }
                        }
                        else
                        {
                            // In line mode only visible child lines take part, and there is no
                            // fill-type check.
                            if (shp2.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                            {
                                if (color == -1)
                                {
                                    color = PowerPointHelpers.ResolveColorRgb(shp2.Line.ForeColor);
                                }
                                else if(color != PowerPointHelpers.ResolveColorRgb(shp2.Line.ForeColor))
                                {
                                    uniform = false;
                                    break;
                                }
                            }
                        }
                    }
                        
                        
                    
                }
                else
                {
                    // A plain shape without the required visible fill or line is rejected here.
                    uniform = false;
                }

                // A group whose children show no visible fill or line keeps color -1 and is
                // dropped as well.
                if (uniform && color != -1)
                {
                    result.Add(shp);
                }

            }

            return result;
        }
        /// <summary>
        /// Does nothing when raised.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HandleEmptyEvent(object sender, EventArgs e)
        {
        }        
        /// <summary>
        /// With Ctrl held, renames and relabels the selected shapes. Otherwise it writes notes text
        /// on every slide and tags every shape on the slides, the slide master and each custom
        /// layout with a value built from the header label.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyNamesAndNotes(object sender, EventArgs e)
        {
            // Alt and Ctrl are captured once here, but the branch test and the Shift test inside
            // the loop query the keys again when they run.
            bool altPressed = PowerPointHelpers.IsAltPressed();
            bool controlPressed = PowerPointHelpers.IsControlPressed();
            Microsoft.Office.Interop.PowerPoint.Presentation pres = PowerPointHelpers.GetActivePresentation();
            string headerLabel = SettingsLoader.GetHeaderLabel();
            if (PowerPointHelpers.IsControlPressed())
            {
                Microsoft.Office.Interop.PowerPoint.ShapeRange shapes = PowerPointHelpers.GetSelectedShapeRange();

                foreach (Microsoft.Office.Interop.PowerPoint.Shape shp in shapes)
                {
                    if (PowerPointHelpers.IsShiftPressed())
                    {
                        // Shift prepends the HexTextBox text and separator to the name, otherwise
                        // they are appended. For example, name "Box" with text "X" becomes
                        // "X"+sep+"Box" with Shift and "Box"+sep+"X" without.
                        shp.Name = HexTextBox.Text + Resources3.StringTable.GetString2(56450) + shp.Name;
                    }
                    else
                    {
                        shp.Name = shp.Name + Resources3.StringTable.GetString2(56450) + HexTextBox.Text;
                    }

                    // The empty catch lets a shape that rejects AlternativeText be skipped without
                    // stopping the loop over the remaining shapes.
                    try
                    {
                        // With controlPressed captured as true, the alt text is cleared and the
                        // shape's tags are removed below instead of being labeled.
                        shp.AlternativeText = controlPressed ? "" : Resources3.StringTable.GetString2(201398) + headerLabel;
                    }
                    catch
                    {
                    }

                    if (controlPressed)
                    {
                        PowerPointHelpers.ClearShapeTags(shp);
                    }
                }

            }
            else
            {
                // With no active presentation this branch does nothing.
                if (pres != null)
                {
                    foreach (Slide slide in pres.Slides)
                    {
                        // The notes text is built fresh for each slide from the string-table
                        // prefix and the header label.
                        string txt = Resources3.StringTable.GetString2(202906) + headerLabel;

                        // Alt without Ctrl keeps the existing text of notes placeholder 2 and adds
                        // the new text after a separator, instead of replacing it.
                        if (altPressed && !controlPressed)
                        {
                            txt = slide.NotesPage.Shapes.Placeholders[2].TextFrame2.TextRange.Text + Resources3.StringTable.GetString2(56770) + txt;
                        }

                        // The notes text is cleared when controlPressed was captured as true,
                        // otherwise it is overwritten with txt.
                        slide.NotesPage.Shapes.Placeholders[2].TextFrame2.TextRange.Text = controlPressed ? "" : txt;

                        
                        // Every shape on the slide gets the same tag value and a name tag via
                        // ShapeArranger.TagShapeName with index -1.
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape shp in slide.Shapes)
                        {
                            PowerPointHelpers.SetShapeTag(shp, Resources3.StringTable.GetString2(201506), Resources3.StringTable.GetString2(201398) + headerLabel);
                            ShapeArranger.TagShapeName(shp, -1, Resources3.StringTable.GetString2(60354));
                        }
                    }

                    // The master and then each custom layout are tagged the same way, so shapes
                    // that slides inherit from them carry the label too.
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape shp in pres.SlideMaster.Shapes)
                    {
                        PowerPointHelpers.SetShapeTag(shp, Resources3.StringTable.GetString2(201506), Resources3.StringTable.GetString2(201398) + headerLabel);
                        ShapeArranger.TagShapeName(shp, -1, Resources3.StringTable.GetString2(60354));
                    }

                    foreach (Microsoft.Office.Interop.PowerPoint.CustomLayout cl in pres.SlideMaster.CustomLayouts)
                    {
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape shp in cl.Shapes)
                        {
                            PowerPointHelpers.SetShapeTag(shp, Resources3.StringTable.GetString2(201506), Resources3.StringTable.GetString2(201398) + headerLabel);
                            ShapeArranger.TagShapeName(shp, -1, Resources3.StringTable.GetString2(60354));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Renames chosen files on disk using HexTextBox text. With Ctrl held the text is removed
        /// from base names, otherwise it is appended. An empty text box makes the handler do
        /// nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RenameSelectedFiles(object sender, EventArgs e)
        {
            if (HexTextBox.Text != "")
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Title = Resources3.StringTable.GetString2(202788);
                dlg.Multiselect = true;
                dlg.Filter = Resources3.StringTable.GetString2(201222);
                // Both an OK result and at least one file are required before any file is touched.
                if (dlg.ShowDialog() == DialogResult.OK && dlg.FileNames.Length > 0)
                {
                    if (PowerPointHelpers.IsControlPressed())
                    {
                        foreach (string f in dlg.FileNames)
                        {
                            string fn = Path.GetFileNameWithoutExtension(f);
                            // Files whose base name lacks the text are skipped. Replace removes
                            // every occurrence, so "a_x_x.png" with "_x" becomes "a.png".
                            if (fn.Contains(HexTextBox.Text))
                            {
                                fn = fn.Replace(HexTextBox.Text, "");
                            }
                            else
                            {
                                continue;
                            }
                            // The new path is the original directory, the string-table separator,
                            // the new base name and the original extension.
                            fn = Path.GetDirectoryName(f) + Resources3.StringTable.GetString2(64546) + fn + Path.GetExtension(f);
                            // The rename is a copy with overwrite followed by deletion of the
                            // source. An existing file at the target is replaced, and the source
                            // is deleted only when both paths exist afterwards.
                            File.Copy(f, fn, true);

                            if (File.Exists(fn) && File.Exists(f))
                            {
                                File.Delete(f);
                            }
                        }
                    }
                    else
                    {
                        foreach (string f in dlg.FileNames)
                        {
                            // Appending: "a.png" with text "_x" becomes "a_x.png".
                            string fn = Path.GetFileNameWithoutExtension(f) + HexTextBox.Text;
                            fn = Path.GetDirectoryName(f) + Resources3.StringTable.GetString2(64546) + fn + Path.GetExtension(f);
                            File.Copy(f, fn, true);

                            if (File.Exists(fn) && File.Exists(f))
                            {
                                File.Delete(f);
                            }
                        }
                    }

                    // The completion message is shown after either branch, even when the Ctrl
                    // branch skipped every file.
                    MessageDisplay.Show2(Resources3.StringTable.GetString2(362428), this, Resources3.StringTable.GetString2(55902), MessageDisplay.MessageButtons.INFORMATION, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922));


                }
            }
        }
        /// <summary>
        /// Runs ExportSlideAnimations on one chosen file and reports the elapsed seconds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ConvertSelectedFile(object sender, EventArgs e)
        {
            String filepath = "";

            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = Resources3.StringTable.GetString2(362442);
            dlg.Multiselect = false;
            dlg.Filter = Resources3.StringTable.GetString2(361744);
            if (dlg.ShowDialog() == DialogResult.OK)
            {

                filepath = dlg.FileName;

            }


            // filepath stays empty when the dialog is cancelled, which skips the export entirely.
            if (filepath != "")
            {
                Stopwatch sw = new Stopwatch();
                sw.Start();

                HRESULT hres = SlideAnimator.GetInstance().ExportSlideAnimations(filepath, false, "", "", true);
                sw.Stop();
                // Only S_OK produces the timing message; any other HRESULT ends the handler
                // silently.
                if (hres == HRESULT.S_OK)
                {
                    MessageDisplay.Show2(String.Format(Resources3.StringTable.GetString2(238916), sw.Elapsed.TotalSeconds), this, Resources3.StringTable.GetString2(55902), MessageDisplay.MessageButtons.INFORMATION, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922));
                }
            }
        }
        /// <summary>
        /// Saves an animation package to a chosen path, passing TransparencyTextBox,
        /// BrightnessTextBox and ContrastTextBox texts and the Ctrl state, then reports elapsed
        /// seconds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ExportPresentation(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Title = Resources3.StringTable.GetString2(362466);
            dlg.Filter = Resources3.StringTable.GetString2(361652);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                Stopwatch sw = new Stopwatch();
                sw.Start();

                string path = dlg.FileName;

                SlideAnimator.GetInstance().SaveAnimationPackage(path, TransparencyTextBox.Text, PowerPointHelpers.IsControlPressed(), BrightnessTextBox.Text, ContrastTextBox.Text, true);
                sw.Stop();
                // This message is shown whenever the dialog was confirmed, because the return of
                // SaveAnimationPackage is not checked.
                MessageDisplay.Show2(String.Format(Resources3.StringTable.GetString2(361698), sw.Elapsed.TotalSeconds), this, Resources3.StringTable.GetString2(55902), MessageDisplay.MessageButtons.INFORMATION, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922));

            }
        }
        /// <summary>
        /// Puts the chosen file path into TransparencyTextBox, the value ExportPresentation passes
        /// as the second argument of SaveAnimationPackage.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BrowseOutputPath(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = Resources3.StringTable.GetString2(362486);
            dlg.Multiselect = false;
            dlg.Filter = Resources3.StringTable.GetString2(201222);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                TransparencyTextBox.Text = dlg.FileName;
            }
        }
        /// <summary>
        /// Lists slides set to advance on time, as index, separator and AdvanceTime, joined by
        /// another string-table separator.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ListAutoAdvanceTimings(object sender, EventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.Presentation pres = PowerPointHelpers.GetActivePresentation();
            // si counts from 0, so the first slide is reported as 0. For example, slides 1 and 3
            // advancing at 2 s and 5 s appear as entries 0 and 2.
            int si = 0;
            string message = "";
            foreach(Slide slide in pres.Slides)
            {
                if(slide.SlideShowTransition.AdvanceOnTime == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    // The joining separator is added only between entries, so no slide with
                    // AdvanceOnTime gives an empty message.
                    if(message!="")
                    {
                        message = message + Resources3.StringTable.GetString2(122678);
                    }
                    message = message + si.ToString() + Resources3.StringTable.GetString2(57982) + slide.SlideShowTransition.AdvanceTime;
                }
                si++;
                
            }
            MessageDisplay.Show2(message, this, Resources3.StringTable.GetString2(55902), MessageDisplay.MessageButtons.INFORMATION, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922));
        }
        /// <summary>
        /// Imports chosen files with a preset keyframe table via SlideAnimator.CreateImageSlides.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ImportWithKeyframes(object sender, EventArgs e)
        {
            Microsoft.Office.Core.FileDialog fd = AnimationStore.CurrentAnimation.Application[Microsoft.Office.Core.MsoFileDialogType.msoFileDialogFilePicker];

            fd.AllowMultiSelect = true;
            fd.Filters.Add(Resources3.StringTable.GetString2(61788), Resources3.StringTable.GetString2(61902), System.Reflection.Missing.Value);

            fd.FilterIndex = 1;
            fd.ButtonName = Resources3.StringTable.GetString2(157042);
            fd.Title = Resources3.StringTable.GetString2(62008);
            if (fd.Show() == -1)
            {
                // Keys are times and values are two-number lists. Ctrl gives one key at 0 with {0,
                // 0.3}; otherwise key 0 has {0, 1} and key 0.8 has {0, 0.3}.
                Dictionary<float, List<float>> keyframes = new Dictionary<float, List<float>>();
                if (PowerPointHelpers.IsControlPressed())
                {
                    keyframes.Add(0f, new List<float>() { 0f, 0.3f });
                }
                else
                {
                    keyframes.Add(0f, new List<float>() { 0f, 1f });
                    keyframes.Add(0.8f, new List<float>() { 0f, 0.3f });
                }

                List<string> files = new List<string>();

                // SelectedItems is 1-based, so the loop runs from 1 to Count inclusive.
                for (int i = 1; i <= fd.SelectedItems.Count; i++)
                {
                    files.Add(fd.SelectedItems.Item(i));
                }

                // Both keyframe branches add entries, so the third argument is false here.
                // PathTextBox must hold an integer, because Convert.ToInt32 throws FormatException
                // otherwise.
                if(files.Count>0)
                    SlideAnimator.GetInstance().CreateImageSlides(files, keyframes, keyframes.Count == 0, Convert.ToInt32(PathTextBox.Text), "", "");
            }
        }
        /// <summary>
        /// Calls RefreshTagList only while ApplyCheckBox is checked; otherwise the event is
        /// ignored.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RunAnimationIfChecked(object sender, EventArgs e)
        {
            if(ApplyCheckBox.Checked)
            {
                RefreshTagList();
            }
        }
    }
}
