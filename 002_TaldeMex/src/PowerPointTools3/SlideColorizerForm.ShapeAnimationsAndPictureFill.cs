/*
 * Event handlers of the colorizer form that write PowerPoint shape animations and shape content
 * out to files, load an animation file back in, and copy or set shape tags. Each handler first
 * works out which shapes or slides to act on. Most handlers try the current shape selection first,
 * then selected slides, and then the whole active presentation. Exported files are named after
 * shape names or title text, and when a name already exists a timestamp-based variant is used so
 * the old file is not overwritten. The CopiedShapeProperties field is shared state: the Ctrl and
 * Shift branches of FillShapesWithPictures overwrite it with one shape's tags and then write those
 * tags onto other shapes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using SyvoMex;
using App.Common;
using PowerPointTools2;
using SlideAnimation;
using AnimationImport;
using ShapeArrangement;
using Dialogs3;
using Resources3;

namespace PowerPointTools3
{
    internal partial class SlideColorizerForm : TitleBarForm
    {
        /// <summary>
        /// Writes each animation effect found on the resolved shapes to its own file in a subfolder
        /// of a folder the user picks.
        /// </summary>
        private void ExportShapeAnimations(object sender, EventArgs e)
        {
            // The first matching source fills this list. If no source matches, the list stays
            // empty and goes to the effect check as it is.
            List<Shape> allShapesInSelection = new List<Shape>();

            if (PowerPointHelpers.HasSelectedShapes(null))
            {
                // 只有图形时，只返回图形
                allShapesInSelection = PowerPointHelpers.CollectSelectedShapes();
            }
            else if (PowerPointHelpers.HasSelectedSlides(null))
            {
                // 多个幻灯片
                var slideRange = PowerPointHelpers.GetSelectedSlides();
                // Selected slides add all of their top-level shapes, not only shapes that are
                // selected.
                foreach (Slide perSlide in slideRange)
                {
                    foreach (Shape perShape in perSlide.Shapes)
                    {
                        allShapesInSelection.Add(perShape);
                    }
                }
            }
            else if (PowerPointHelpers.HasActivePresentation() && PowerPointHelpers.HasPresentationSlides())
            {
                var presetation = PowerPointHelpers.GetActivePresentation();
                var slides = presetation.Slides;

                // Fallback when nothing is selected: every slide of the active presentation adds
                // its shapes.
                foreach (Slide perSlide in slides)
                {
                    // 直接遍历页面中的形状
                    foreach (Shape perShape in perSlide.Shapes)
                    {
                        allShapesInSelection.Add(perShape);
                    }
                }
            }

            // This runs before the folder dialog, so the user is not asked for a location when
            // there are no effects to export.
            if (!PowerPointHelpers.ShapeListHasAnyEffect(allShapesInSelection))
            {
                MessageDisplay.Show2(StringTable.GetString2(238612), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                return;
            }

            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.Description = StringTable.GetString2(64384);
            DialogResult result = dialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                string path = dialog.SelectedPath;
                // The string-table suffix is appended directly to the chosen path, so the suffix
                // itself must supply any separator.
                string newPath = path + StringTable.GetString2(238556);
                SyvoMex.PathHelper.DirectoryCreate(newPath);
                // 多个对象时逐个导出 
                var allEffects = PowerPointHelpers.GetShapeListEffects(allShapesInSelection);
                // The counter only advances, and only appears in names, when there is more than
                // one effect.
                int orderIndex = 0;
                foreach (var perEffect in allEffects)
                {
                    // A single effect gives a file named after its shape alone. Three effects on
                    // shapes A, B and C give A0, B1 and C2, so several effects on one shape still
                    // get different names.
                    var savePath = SlideAnimator.CombinePath(newPath, perEffect.Shape.Name + (allEffects.Count == 1 ? "" : (orderIndex++).ToString()) + StringTable.GetString2(60256));
                    if (File.Exists(savePath))
                    {
                        // The name is rebuilt from the directory, the original stem and the
                        // current DateTime ticks, so an earlier export in the same folder is kept.
                        savePath = Path.GetDirectoryName(savePath) + StringTable.GetString2(64546) + Path.GetFileNameWithoutExtension(savePath) + StringTable.GetString2(55952) + DateTime.Now.Ticks.ToString() + StringTable.GetString2(60256);
                    }

                    AnimationXmlReader.GetInstance().ExportEffect(savePath, perEffect);
                }

                MessageDisplay.Show2(StringTable.GetString2(238944), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
            }
        }

        /// <summary>
        /// Lets the user pick one file, applies it through SlideAnimator, and reports how long
        /// applying took.
        /// </summary>
        private void OpenAndTimeFile(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = StringTable.GetString2(361818);
            dialog.Multiselect = false;
            dialog.Filter = StringTable.GetString2(361834);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Timing starts after the dialog closes, so the reported time covers only
                // ApplyFromFile and not the time spent browsing.
                System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
                watch.Start();

                string fileName = dialog.FileName;
                var result = SlideAnimator.GetInstance().ApplyFromFile(fileName, false, "");
                watch.Stop();
                // The elapsed seconds are formatted into a string-table template. Any result other
                // than S_OK shows no message.
                if (result == HRESULT.S_OK)
                {
                    MessageDisplay.Show2(string.Format(StringTable.GetString2(361904), watch.Elapsed.TotalSeconds), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                }
            }
        }

        /// <summary>
        /// Exports each slide's non-title shapes and their animations under the slide's title text.
        /// Modifier keys switch to other modes: Ctrl+Shift fills text with pictures, and Ctrl or
        /// Shift alone copies tags between slides.
        /// </summary>
        private void FillShapesWithPictures(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.Description = StringTable.GetString2(64384);
            DialogResult result = dialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                string path = dialog.SelectedPath;
                string textPath = path + StringTable.GetString2(238542);
                string picPath = path + StringTable.GetString2(238556);
                // Both subfolders are created before any modifier check, so they exist even when a
                // modifier branch returns early.
                SyvoMex.PathHelper.DirectoryCreate(textPath);
                SyvoMex.PathHelper.DirectoryCreate(picPath);
                List<Slide> slides = new List<Slide>();

                // Selected slides come first; otherwise all slides of the active presentation are
                // used. If neither applies, the list stays empty.
                if (PowerPointHelpers.HasSelectedSlides(null))
                {
                    slides = PowerPointHelpers.GetSelectedSlideList();
                }
                else if (PowerPointHelpers.HasActivePresentation())
                {
                    slides = ShapeArranger.GetInstance().ListSlidesInRange(PowerPointHelpers.GetActivePresentation().Slides.Range());
                }

                var pe = slides;
                // Sorting by SlideIndex puts slides in presentation order whatever the selection
                // order was. The picture pairing by position and the Shift branch's first slide
                // rely on this order.
                slides = pe.OrderBy(perSlide => perSlide.SlideIndex).ToList();

                // Ctrl+Shift has to be tested before Ctrl alone and Shift alone, because either of
                // those checks would also match it.
                if (PowerPointHelpers.IsControlPressed() && PowerPointHelpers.IsShiftPressed())
                {
                    OpenFileDialog openDialog = new OpenFileDialog();
                    openDialog.Title = StringTable.GetString2(361934);
                    openDialog.Multiselect = true;
                    openDialog.Filter = StringTable.GetString2(201222);

                    // The random generator is only used for slides past the number of chosen
                    // files.
                    var random = new Random(new System.Security.Cryptography.RNGCryptoServiceProvider().GetHashCode());
                    if (openDialog.ShowDialog() == DialogResult.OK)
                    {
                        // Pictures are paired with slides by position. With 5 slides and 3 files,
                        // every shape on slides 1 to 3 gets file 1 to 3 in turn. Each shape on
                        // slides 4 and 5 gets its own random pick from the three.
                        for (int i = 0; i < slides.Count; i++)
                        {
                            foreach (Shape perShape in slides[i].Shapes)
                            {
                                // Shapes whose tag holds the title marker value are skipped. The
                                // default branch uses the same tag test to find the title shape.
                                if (!PowerPointHelpers.ShapeHasTag(perShape, StringTable.GetString2(58118)) || PowerPointHelpers.GetShapeTagValue(perShape, StringTable.GetString2(58118)) != StringTable.GetString2(78056))
                                {
                                    if (i < openDialog.FileNames.Length)
                                    {
                                        // The picture goes into the fill of the text characters,
                                        // not into the shape background.
                                        perShape.TextFrame2.TextRange.Font.Fill.UserPicture(openDialog.FileNames[i]);
                                    }
                                    else
                                    {
                                        perShape.TextFrame2.TextRange.Font.Fill.UserPicture(openDialog.FileNames[random.Next(openDialog.FileNames.Length)]); ;
                                    }
                                }
                            }
                        }
                    }
                    // Returns even when the file dialog is cancelled, so Ctrl+Shift never falls
                    // through to the export.
                    return;
                }

                if (PowerPointHelpers.IsControlPressed())
                {
                    if (CopiedShapeProperties != null)
                    {
                        // Clear empties the old dictionary in place. If no shape is selected
                        // below, the field stays this empty dictionary.
                        CopiedShapeProperties.Clear();
                    }
                    int zorderPosition = 0;//先判断图形来获取配置
                    Shape frameShape = null;
                    if (PowerPointHelpers.HasSelectedShapes(null))
                    {
                        // COM collections start at 1, so this is the first selected shape. Its
                        // tags and stacking position are the template.
                        frameShape = PowerPointHelpers.GetSelectedShapeRange()[1];
                        CopiedShapeProperties = PowerPointHelpers.GetShapeTags(frameShape);
                        zorderPosition = frameShape.ZOrderPosition;
                    }
                    // zorderPosition stays 0 when no shape is selected, and a cleared dictionary
                    // has Count 0. Either case stops the copy.
                    if (CopiedShapeProperties != null && CopiedShapeProperties.Count > 0 && zorderPosition > 0)
                    {
                        foreach (var perSlide in slides)
                        {
                            foreach (Shape perShape in perSlide.Shapes)
                            {
                                // Shapes are matched by stacking position, so each slide's shape
                                // at the same layer gets the tags. IsSameShape leaves out the
                                // source shape on its own slide, and break limits the update to
                                // the first match on each slide.
                                if (perShape.ZOrderPosition == zorderPosition && !ShapeArranger.GetInstance().IsSameShape(perShape, frameShape, false))
                                {
                                    foreach (var config in CopiedShapeProperties)
                                    {
                                        PowerPointHelpers.SetShapeTag(perShape, config.Key, config.Value);
                                    }
                                    break;
                                }
                            }
                        }
                    }
                    return;
                }

                if (PowerPointHelpers.IsShiftPressed())
                {
                    // 找到存储配置的形状，然后更新其他形状
                    var firstSlide = slides[0];

                    // The source is the first non-title shape on the first slide after sorting.
                    foreach (Shape perShape in firstSlide.Shapes)
                    {
                        if (!PowerPointHelpers.ShapeHasTag(perShape, StringTable.GetString2(58118)) || PowerPointHelpers.GetShapeTagValue(perShape, StringTable.GetString2(58118)) != StringTable.GetString2(78056))
                        {
                            CopiedShapeProperties = PowerPointHelpers.GetShapeTags(perShape);
                            break;
                        }
                    }

                    // The loop starts at 1 so the source slide is not rewritten. On each later
                    // slide, only the first non-title shape gets all the copied tags.
                    for (int i = 1; i < slides.Count; i++)
                    {
                        foreach (Shape perShape in slides[i].Shapes)
                        {
                            if (!PowerPointHelpers.ShapeHasTag(perShape, StringTable.GetString2(58118)) || PowerPointHelpers.GetShapeTagValue(perShape, StringTable.GetString2(58118)) != StringTable.GetString2(78056))
                            {
                                foreach (var config in CopiedShapeProperties)
                                {
                                    PowerPointHelpers.SetShapeTag(perShape, config.Key, config.Value);
                                }
                                break;
                            }
                        }
                    }
                    return;
                }

                string customTitle = "";
                // With Alt held, the text of PathTextBox becomes an extra part of every exported
                // file name.
                if (PowerPointHelpers.IsAltPressed())
                {
                    customTitle = PathTextBox.Text;
                }

                if (slides.Count > 0)
                {
                    foreach (Slide perSlide in slides)
                    {
                        // 幻灯片
                        Shape titleShape = null;
                        var coverNewText = "";

                        List<Shape> perPageDialogContentS = new List<Shape>();
                        foreach (Shape perShape in perSlide.Shapes)
                        {
                            // A shape counts as the title only if it has the marker tag value, a
                            // text frame and actual text. If several shapes count, the last one in
                            // shape order wins and its text names the files. A marked shape
                            // without text is treated as content.
                            if (PowerPointHelpers.ShapeHasTag(perShape, StringTable.GetString2(58118)) && PowerPointHelpers.GetShapeTagValue(perShape, StringTable.GetString2(58118)) == StringTable.GetString2(78056) && perShape.HasTextFrame == MsoTriState.msoTrue && perShape.TextFrame2.HasText == MsoTriState.msoTrue)
                            {
                                titleShape = perShape;
                                if (customTitle != "")
                                {
                                    // The custom text sits between two string-table pieces,
                                    // followed by the title's own text.
                                    coverNewText = StringTable.GetString2(201038) + customTitle + StringTable.GetString2(69276) + perShape.TextFrame2.TextRange.Text;
                                }
                                else
                                {
                                    coverNewText = perShape.TextFrame2.TextRange.Text;
                                }
                            }
                            else
                            {
                                perPageDialogContentS.Add(perShape);
                            }
                        }

                        // Slides with no title or no other shapes export nothing, but still go
                        // through the pause below.
                        if (titleShape != null && perPageDialogContentS.Count > 0)
                        {
                            var needExportPicturesShapes = PowerPointHelpers.ToShapeRange(perPageDialogContentS);
                            if (needExportPicturesShapes != null)
                            {
                                // The package goes into textPath and the effects into picPath,
                                // both named from coverNewText. Title text is used in the file
                                // name as it stands.
                                var savePath = SlideAnimator.CombinePath(textPath, coverNewText + StringTable.GetString2(60256));
                                if (File.Exists(savePath))
                                {
                                    savePath = Path.GetDirectoryName(savePath) + StringTable.GetString2(64546) + Path.GetFileNameWithoutExtension(savePath) + StringTable.GetString2(55952) + DateTime.Now.Ticks.ToString() + StringTable.GetString2(60256);
                                }
                                SlideAnimator.GetInstance().ExportShapePackage(needExportPicturesShapes, savePath, true);

                                // 保存动画
                                var allEffects = PowerPointHelpers.GetShapeListEffects(perPageDialogContentS);
                                int orderIndex = 0;
                                foreach (var perEffect in allEffects)
                                {
                                    // Effects are numbered the same way as in
                                    // ExportShapeAnimations: no suffix for a single effect,
                                    // otherwise 0, 1, 2 and so on.
                                    var savePath2 = SlideAnimator.CombinePath(picPath, coverNewText + (allEffects.Count == 1 ? "" : (orderIndex++).ToString()) + StringTable.GetString2(60256));
                                    if (File.Exists(savePath2))
                                    {
                                        savePath2 = Path.GetDirectoryName(savePath2) + StringTable.GetString2(64546) + Path.GetFileNameWithoutExtension(savePath2) + StringTable.GetString2(55952) + DateTime.Now.Ticks.ToString() + StringTable.GetString2(60256);//防止覆盖
                                    }

                                    AnimationXmlReader.GetInstance().ExportEffect(savePath2, perEffect);
                                }
                            }
                        }

                        //释放后台消息
                        System.Windows.Forms.Application.DoEvents();
                        //等待一秒 防止PPT卡死
                        System.Threading.Thread.Sleep(1000);
                        // The DoEvents, Sleep, DoEvents sequence adds about one second per slide,
                        // so 20 slides take at least 20 seconds beyond the export work.
                        System.Windows.Forms.Application.DoEvents();
                    }
                    // Shown once after all slides. It passes a null owner where the other handlers
                    // pass this form.
                    MessageDisplay.Show2(StringTable.GetString2(238570), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                }
            }
        }

        /// <summary>
        /// Gives each selected shape two tags. The second tag's value depends on whether any
        /// modifier key is held.
        /// </summary>
        private void ApplyShapeLabels(object sender, EventArgs e)
        {
            ShapeRange shapesRange = null;
            // Child shapes inside groups take priority, so in that case the tags go on the leaf
            // shapes and not on their group.
            if (PowerPointHelpers.SelectionHasChildShapes())
            {
                shapesRange = PowerPointHelpers.GetSelectedLeafShapeRange();
            }
            else if (PowerPointHelpers.HasSelectedShapes(null))
            {
                shapesRange = PowerPointHelpers.GetSelectedShapeRange();
            }

            if (shapesRange != null)
            {
                // runtime is 2 if Ctrl, Shift or Alt is held, otherwise 1. It only decides which
                // value the second tag gets.
                int runtime = PowerPointHelpers.IsControlPressed() || PowerPointHelpers.IsShiftPressed() || PowerPointHelpers.IsAltPressed() ? 2 : 1;

                foreach (Shape perShape in shapesRange)
                {
                    PowerPointHelpers.SetShapeTag(perShape, StringTable.GetString2(76168), StringTable.GetString2(57888));
                    PowerPointHelpers.SetShapeTag(perShape, StringTable.GetString2(76200), runtime == 2 ? StringTable.GetString2(57762) : StringTable.GetString2(57768));
                };
            }
        }

        /// <summary>
        /// Passes the selected shapes, or the shapes of one selected slide, to TagTextShapes with
        /// true.
        /// </summary>
        private void ProcessSelectedShapes(object sender, EventArgs e)
        {
            ShapeRange shapesRange = null;
            if (PowerPointHelpers.HasSelectedShapes(null))
            {
                shapesRange = PowerPointHelpers.GetSelectedShapeRange();
            }
            else if (PowerPointHelpers.HasSelectedSlides(null))
            {
                // Index 1 is the first selected slide in this 1-based COM range. Shapes on any
                // other selected slides are not processed.
                shapesRange = PowerPointHelpers.GetSelectedSlides()[1].Shapes.Range();
            }

            if (shapesRange != null)
            {
                TagTextShapes(shapesRange, true);
            }
        }
    }
}
