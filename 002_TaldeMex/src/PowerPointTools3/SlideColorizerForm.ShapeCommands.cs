/*
 * Event handlers for a partial form class that act on the current PowerPoint selection and hand
 * the work to shared singletons such as SmartShapeTracker, ShapeArranger, ShapeAnimator and
 * SlideAnimator. Most handlers first check the selection through PowerPointHelpers and do nothing
 * without one. Several of them check the Ctrl and Shift keys to pick a variant. The
 * ShadowAngleTextBox text is reused as comma-separated numbers for the image export and grid
 * commands. The only form state written here is the selectedShapes list.
 */
using SyvoMex;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using App.Common;
using App.Animation.Shared;
using AnimationTools2;
using Conversion;
using Dialogs3;
using Imaging;
using PowerPointClipboard;
using PowerPointTools2;
using PptSmartLayout;
using PresentationFlashExport;
using Resources3;
using ShapeArrangement;
using ShapeSizing;
using SlideAnimation;
using SlideAnimation2;
using SlideTimingExport;

namespace PowerPointTools3
{
    internal partial class SlideColorizerForm : TitleBarForm
    {
        /// <summary>
        /// Gives each selected shape a width rule picked by the modifier keys: Ctrl sets a minimum
        /// width, Shift a maximum width, and neither a fixed width. The value -1 is passed in all
        /// three cases.
        /// </summary>
        private void ApplySmartSize(object sender, EventArgs e)
        {
            ShapeRange shapeRange = null;
            // Shapes selected inside a group are checked first, so their leaf shapes take
            // precedence over the top-level selection.
            if (PowerPointHelpers.SelectionHasChildShapes())
                shapeRange = PowerPointHelpers.GetSelectedLeafShapeRange();
            else if (PowerPointHelpers.HasSelectedShapes(null))
                shapeRange = PowerPointHelpers.GetSelectedShapeRange();

            if (shapeRange != null)
            {
                foreach (Shape shape in shapeRange)
                {
                    ShapeDimensions dimensions = new ShapeDimensions(shape);
                    if (PowerPointHelpers.IsControlPressed())
                        dimensions.SetMinWidth(-1d);
                    else if (PowerPointHelpers.IsShiftPressed())
                        dimensions.SetMaxWidth(-1d);
                    else
                        dimensions.SetFixedWidth(-1d);
                }
                // Smart-size tracking is switched on only after the rules are written, and only
                // when a shape range was found. With nothing selected, no monitoring starts.
                SmartShapeTracker.GetInstance().SetEventState(EventSysType.Event_SmartSize, true, true);
                SmartShapeTracker.GetInstance().StartMonitoring();
            }
        }

        /// <summary>
        /// Height counterpart of ApplySmartSize, with the same selection order and the same
        /// Ctrl/Shift/neither choice between minimum, maximum and fixed height.
        /// </summary>
        private void ApplySmartSizeAlternate(object sender, EventArgs e)
        {
            ShapeRange shapeRange = null;
            if (PowerPointHelpers.SelectionHasChildShapes())
                shapeRange = PowerPointHelpers.GetSelectedLeafShapeRange();
            else if (PowerPointHelpers.HasSelectedShapes(null))
                shapeRange = PowerPointHelpers.GetSelectedShapeRange();

            if (shapeRange != null)
            {
                foreach (Shape shape in shapeRange)
                {
                    ShapeDimensions dimensions = new ShapeDimensions(shape);
                    if (PowerPointHelpers.IsControlPressed())
                        dimensions.SetMinHeight(-1d);
                    else if (PowerPointHelpers.IsShiftPressed())
                        dimensions.SetMaxHeight(-1d);
                    else
                        dimensions.SetFixedHeight(-1d);
                }
                SmartShapeTracker.GetInstance().SetEventState(EventSysType.Event_SmartSize, true, true);
                SmartShapeTracker.GetInstance().StartMonitoring();
            }
        }

        /// <summary>
        /// Turns on smart-scale tracking directly, without looking at the selection or any modifier
        /// key.
        /// </summary>
        private void ApplySmartScale(object sender, EventArgs e)
        {
            SmartShapeTracker.GetInstance().SetEventState(EventSysType.Event_SmartScale, true, true);
            SmartShapeTracker.GetInstance().StartMonitoring();
        }

        /// <summary>
        /// With Ctrl held, a bitmap chosen from disk is traced; otherwise the first selected shape
        /// is traced. In both cases Shift is passed to BitmapTracer as a flag. The result is added
        /// only if the temp file it reports actually exists.
        /// </summary>
        private void InsertPictureFromFile(object sender, EventArgs e)
        {
            if (PowerPointHelpers.IsControlPressed())
            {
                // The file picker comes from PowerPoint's own Application.FileDialog, so it opens
                // as an Office dialog and not a WinForms one.
                Microsoft.Office.Core.FileDialog dlgFile = AnimationStore.CurrentAnimation.Application.FileDialog[MsoFileDialogType.msoFileDialogFilePicker];
                dlgFile.AllowMultiSelect = true;
                dlgFile.Filters.Add(StringTable.GetString2(61788), StringTable.GetString2(61902), Missing.Value);
                dlgFile.FilterIndex = 1;
                dlgFile.ButtonName = StringTable.GetString2(169078);
                dlgFile.Title = StringTable.GetString2(364984);
                // Office file dialogs return -1 from Show when the action button is pressed. Only
                // SelectedItems.Item(1) is used, because the Office collection is 1-based.
                if (dlgFile.Show() == -1)
                {
                    BitmapTracer tracer = new BitmapTracer(dlgFile.SelectedItems.Item(1), PowerPointHelpers.IsShiftPressed());
                    string strFile = tracer.SaveToTempFile();
                    if (File.Exists(strFile))
                        ShapeArranger.GetInstance().AddPictureFromFile(strFile, 0f, 0f, -1f, -1f, false);
                }
            }
            else if (PowerPointHelpers.HasSelectedShapes(null))
            {
                // Shape ranges are 1-based, so [1] is the first selected shape.
                BitmapTracer tracer = new BitmapTracer(PowerPointHelpers.GetSelectedShapeRange()[1], PowerPointHelpers.IsShiftPressed());
                string strFile = tracer.SaveToTempFile();
                if (File.Exists(strFile))
                    ShapeArranger.GetInstance().AddPictureFromFile(strFile, 0f, 0f, -1f, -1f, false);
            }
        }

        /// <summary>
        /// With Ctrl held, a SlideTimingRecorder is started and the handler returns at once.
        /// Otherwise it shows the duration of the first selected slide, formatted with a format
        /// string taken from the string table.
        /// </summary>
        private void ShowSizeReport(object sender, EventArgs e)
        {
            if (PowerPointHelpers.IsControlPressed())
            {
                SlideTimingRecorder recorder = new SlideTimingRecorder();
                recorder.Start();
                return;
            }
            if (!PowerPointHelpers.HasSelectedSlides(null))
                return;
            float duration = AnimationHelper.GetSlideDuration(PowerPointHelpers.GetSelectedSlides()[1]);
            MessageDisplay.Show2(StringTable.GetString2(60232) + duration.ToString(StringTable.GetString2(59224)) + StringTable.GetString2(53558), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
        }

        /// <summary>
        /// Exports shapes as PNG files. If shapes are selected, those are used. Otherwise it uses
        /// the selected slides, or failing that every slide of the active presentation, and in
        /// those two cases only shapes that are visible and have a visible fill or outline are
        /// kept.
        /// </summary>
        private void ExportShapesAsImages(object sender, EventArgs e)
        {
            string strSize = ShadowAngleTextBox.Text;
            string[] strArr = strSize.Split(',');
            Size size = Size.Empty, sizeScale = Size.Empty;
            // The box takes "w,h" for the fitted size, optionally followed by ",sw,sh" for a
            // pre-scale size. With fewer than two values, or values that are not whole numbers,
            // the size stays Size.Empty.
            int w, h, sw, sh;
            if (strArr.Length > 1 && int.TryParse(strArr[0], out w) && int.TryParse(strArr[1], out h))
            {
                size = new Size(w, h);
                // For example, "200,100,400,200" gives a size of 200x100 and a sizeScale of
                // 400x200. "200,100,400" has only three parts, so sizeScale stays empty.
                if (strArr.Length > 3 && int.TryParse(strArr[2], out sw) && int.TryParse(strArr[3], out sh))
                    sizeScale = new Size(sw, sh);
            }

            List<Shape> shapes = new List<Shape>();
            if (PowerPointHelpers.HasSelectedShapes(null))
                shapes = PowerPointHelpers.CollectSelectedShapes();
            else
            {
                SlideRange slides = null;
                if (PowerPointHelpers.HasSelectedSlides(null))
                    slides = PowerPointHelpers.GetSelectedSlides();
                else if (PowerPointHelpers.HasActivePresentation() && PowerPointHelpers.HasPresentationSlides())
                {
                    Presentation pre = PowerPointHelpers.GetActivePresentation();
                    // Passing Missing.Value to Range returns a range that holds all slides of the
                    // presentation.
                    slides = pre.Slides.Range(Missing.Value);
                }
                if (slides != null)
                {
                    foreach (Slide sd in slides)
                    {
                        foreach (Shape shape in sd.Shapes)
                        {
                            if (shape.Visible == MsoTriState.msoTrue)
                            {
                                // A shape with neither a visible fill nor a visible line is
                                // skipped, even if it holds text.
                                if (shape.Fill.Visible == MsoTriState.msoTrue || shape.Line.Visible == MsoTriState.msoTrue)
                                {
                                    shapes.Add(shape);
                                }
                            }
                        }
                    }
                }
            }

            // The folder dialog appears only when at least one shape qualifies, so an empty result
            // exits silently.
            if (shapes.Count > 0)
            {
                FolderBrowserDialog dlgFolder = new FolderBrowserDialog();
                dlgFolder.Description = "请选择导出文件夹";
                if (dlgFolder.ShowDialog() == DialogResult.OK)
                {
                    string strPath = dlgFolder.SelectedPath;
                    string strFolderPath = strPath + StringTable.GetString2(365004);
                    // The output folder is the chosen path plus a table suffix, then the
                    // presentation name and the current tick count. The tick count makes the
                    // folder name differ between runs.
                    string strFolder = strFolderPath + "\\" + PowerPointHelpers.GetActivePresentation().Name + "-" + DateTime.Now.Ticks.ToString();
                    string tempFolder = strFolder + "\\Temp";
                    PathHelper.DirectoryCreate(strFolderPath);
                    PathHelper.DirectoryCreate(strFolder);
                    PathHelper.DirectoryCreate(tempFolder);
                    foreach (Shape shape in shapes)
                    {
                        // Each export gets a fresh GUID file name, so shapes that share a name do
                        // not overwrite each other.
                        string strTemp = strFolder + "\\" + Guid.NewGuid().ToString(StringTable.GetString2(64534)) + ".png";
                        // With a pre-scale size, the shape is first exported to the system temp
                        // folder and then resized into strTemp. Without one, it is exported
                        // straight to strTemp.
                        if (sizeScale != Size.Empty)
                        {
                            string strPngTemp = Path.GetTempPath() + Guid.NewGuid().ToString(StringTable.GetString2(64534)) + ".png";
                            PowerPointHelper2.ExportShape(shape, strPngTemp, true, 0, 0);
                            ShapeArranger.GetInstance().ResizeImageToTempFile(new SizeF(sizeScale.Width, sizeScale.Height), strPngTemp, false, strTemp);
                            try
                            {
                                // Errors while deleting the intermediate PNG are swallowed, so one
                                // locked file does not stop the rest of the loop.
                                if (File.Exists(strPngTemp))
                                    File.Delete(strPngTemp);
                            }
                            catch { }
                        }
                        else
                            PowerPointHelper2.ExportShape(shape, strTemp, true, 0, 0);

                        // The fitted copy goes into the Temp subfolder under the same GUID plus a
                        // table suffix, while the plain export stays in the main folder. When the
                        // box held no valid size, size is still Size.Empty here and 0x0 is passed.
                        string strTemp2 = tempFolder + "\\" + Path.GetFileNameWithoutExtension(strTemp) + StringTable.GetString2(365020);
                        ShapeArranger.GetInstance().SaveFittedImage(new SizeF(size.Width, size.Height), strTemp, false, strTemp2);
                    }
                }
            }
        }

        /// <summary>
        /// Applies a zoom entrance animation to every selected shape through ShapeAnimator.
        /// </summary>
        private void ApplyZoomAnimation(object sender, EventArgs e)
        {
            if (PowerPointHelpers.HasSelectedShapes(null))
            {
                ShapeAnimator.GetInstance().ApplyAnimation(PowerPointHelpers.CollectSelectedShapes(), MsoAnimEffect.msoAnimEffectZoom, true, "", null, true);
            }
        }

        /// <summary>
        /// Passes the selected shapes to ShapeAnimator.SetTriggerTypes and does nothing when no
        /// shape is selected.
        /// </summary>
        private void RemoveAnimations(object sender, EventArgs e)
        {
            if (PowerPointHelpers.HasSelectedShapes(null))
            {
                ShapeAnimator.GetInstance().SetTriggerTypes(PowerPointHelpers.CollectSelectedShapes());
            }
        }

        /// <summary>
        /// Draws a labelled grid over the first selected slide. There are 20 columns and 20 rows
        /// unless the text box holds "h,v" and both values parse as integers.
        /// </summary>
        private void DrawGridOverlay(object sender, EventArgs e)
        {
            if (PowerPointHelpers.HasSelectedSlides(null))
            {
                Slide slide = PowerPointHelpers.GetSelectedSlides()[1];
                SizeF curSize = PowerPointHelpers.GetSlideSize();
                int hCount = 20;
                int vCount = 20;
                if (ShadowAngleTextBox.Text != "")
                {
                    string[] arr = ShadowAngleTextBox.Text.Split(',');
                    int h = 10;
                    int v = 10;
                    if (arr.Length > 1 && int.TryParse(arr[0], out h) && int.TryParse(arr[1], out v))
                    {
                        hCount = h;
                        vCount = v;
                    }
                }
                // Counts are clamped to at least 1, so the width and height divisions below never
                // divide by zero. For example, "0,5" becomes 1 column and 5 rows.
                if (hCount < 1)
                    hCount = 1;
                if (vCount < 1)
                    vCount = 1;
                // Spacing is the slide size divided by the count. For a 960-point-wide slide with
                // 4 columns, lines fall at 0, 240, 480, 720 and 960.
                float width = curSize.Width / hCount;
                float height = curSize.Height / vCount;
                List<Shape> shapes = new List<Shape>();
                // The loop runs from 0 through hCount inclusive, so both slide edges get a line:
                // count + 1 lines per direction. Each line runs from 20 points before the slide to
                // 40 points past it.
                for (int i = 0; i <= hCount; i++)
                {
                    Shape shape = slide.Shapes.AddLine(i * width, -20, i * width, curSize.Height + 40);
                    // The color is passed through ColorMatcher.ToBgrHex before it is assigned to
                    // the Office RGB property.
                    shape.Line.ForeColor.RGB = ColorMatcher.ToBgrHex(Color.FromArgb(105, 253, 091, 72));
                    Shape txt = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, i * width, 0, 50, 20);
                    // Labels show the position as a fraction of the slide. With 4 columns the
                    // "0.0#" format gives 0.0, 0.25, 0.5, 0.75 and 1.0.
                    txt.TextFrame2.TextRange.Text = ((float)i / hCount).ToString("0.0#");
                    txt.TextFrame2.TextRange.Font.Size = 12;
                    shapes.Add(shape);
                    shapes.Add(txt);
                }
                for (int i = 0; i <= vCount; i++)
                {
                    Shape shape = slide.Shapes.AddLine(-20, i * height, curSize.Width + 40, i * height);
                    shape.Line.ForeColor.RGB = ColorMatcher.ToBgrHex(Color.FromArgb(105, 253, 091, 72));
                    Shape txt = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 0, i * height, 50, 20);
                    txt.TextFrame2.TextRange.Text = ((float)i / vCount).ToString("0.0#");
                    txt.TextFrame2.TextRange.Font.Size = 12;
                    shapes.Add(shape);
                    shapes.Add(txt);
                }

                // The two center lines are added on top of the grid with weight 3 and an alpha of
                // 175 instead of 105.
                Shape shapeCenterH = slide.Shapes.AddLine(curSize.Width / 2, -20, curSize.Width / 2, curSize.Height + 40);
                shapeCenterH.Line.ForeColor.RGB = ColorMatcher.ToBgrHex(Color.FromArgb(175, 253, 091, 72));
                shapeCenterH.Line.Weight = 3;
                shapes.Add(shapeCenterH);
                Shape shapeCenterV = slide.Shapes.AddLine(-20, curSize.Height / 2, curSize.Width + 40, curSize.Height / 2);
                shapeCenterV.Line.ForeColor.RGB = ColorMatcher.ToBgrHex(Color.FromArgb(175, 253, 091, 72));
                shapeCenterV.Line.Weight = 3;
                shapes.Add(shapeCenterV);
                // All lines, labels and center lines are grouped under one table-supplied name, so
                // the overlay can be moved or deleted as a single shape.
                PowerPointHelpers.ToShapeRange(shapes).Group().Name = StringTable.GetString2(365044);
            }
        }

        /// <summary>
        /// Needs at least two selected shapes before it passes them to
        /// ShapeAnimator.AnimateShapeSequence.
        /// </summary>
        private void AlignSelectedShapes(object sender, EventArgs e)
        {
            if (PowerPointHelpers.HasSelectedShapes(null))
            {
                List<Shape> shapes = PowerPointHelpers.CollectSelectedShapes();
                if (shapes.Count > 1)
                {
                    ShapeAnimator.GetInstance().AnimateShapeSequence(shapes, true, true);
                }
            }
        }

        /// <summary>
        /// Replaces the form's selectedShapes with the current selection. Clear empties the old
        /// list object before the field is pointed at the new one.
        /// </summary>
        private void RefreshSelectedShapes(object sender, EventArgs e)
        {
            if (PowerPointHelpers.HasSelectedShapes(null))
            {
                selectedShapes.Clear();
                selectedShapes = PowerPointHelpers.CollectSelectedShapes();
            }
        }

        /// <summary>
        /// The link is taken from the shape's text if that is non-blank, otherwise from a tag. A
        /// picture set is fetched for it, and each returned file is applied as a new shape.
        /// </summary>
        private void ReplaceShapeTextTokens(object sender, EventArgs e)
        {
            if (PowerPointHelpers.HasSelectedShapes(null))
            {
                Shape shape = PowerPointHelpers.GetSelectedShapeRange()[1];

                PowerPointHelpers.GetOwningSlide(shape);
                string strLink = "";
                if (ShapeArranger.GetInstance().HasNonBlankText(shape))
                    strLink = shape.TextFrame2.TextRange.Text;
                else if (PowerPointHelpers.ShapeHasTag(shape, StringTable.GetString2(201106)))
                    strLink = PowerPointHelpers.GetShapeTagValue(shape, StringTable.GetString2(201106));
                Dictionary<string, string> dicPos = FlashExporter.DownloadPictureSet(1, strLink);
                // If the download returns no entries, nothing is inserted and the source shape is
                // left unchanged.
                if (dicPos.Count > 0)
                {
                    foreach (var pos in dicPos)
                    {
                        SlideAnimator.GetInstance().ApplyFromFile(pos.Value, 3, true, ShapeArranger.GetInstance().IsEligibleShape(shape), 0, 0, null, false, "", false, true, false, false);
                        // After each ApplyFromFile call, the first selected shape is treated as
                        // the one just inserted, so the tags land on whatever that call leaves
                        // selected.
                        Shape shapeTemp = PowerPointHelpers.GetSelectedShapeRange()[1];
                        PowerPointHelpers.SetShapeTag(shapeTemp, StringTable.GetString2(78644), pos.Key);
                        PowerPointHelpers.SetShapeTag(shapeTemp, StringTable.GetString2(72912), StringTable.GetString2(63876));
                        // The link is stored under the same tag key it was read from, so a new
                        // shape can be used as the source of a later run.
                        PowerPointHelpers.SetShapeTag(shapeTemp, StringTable.GetString2(201106), strLink);
                    }
                }
            }
        }
    }
}
