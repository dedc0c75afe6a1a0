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
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowSelectedShapes()
        {
            // Toggle on the current selection: with no shapes selected it restores every shape on
            // the single selected slide that carries the hide tag; with shapes selected it hides
            // them and tags them the same way HideSelectedShapes does.
            _Application application = AnimationStore.CurrentAnimation.Application;
            if (!PowerPointHelpers.HasSelectedShapes(null))
            {
                // Acts only when exactly one slide is selected; with zero or several slides
                // nothing changes.
                if (application.ActiveWindow.Selection.SlideRange.Count == 1)
                {
                    Microsoft.Office.Interop.PowerPoint.Shapes shapes = application.ActiveWindow.Selection.SlideRange[1].Shapes;
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes)
                    {
                        // Every shape on the slide is name-tagged first, whether or not it was
                        // hidden.
                        TagShapeName(shape, -1, StringTable.GetString2(60354));
                        if (PowerPointHelpers.ShapeHasTag(shape, StringTable.GetString2(60362)))
                        {
                            shape.Visible = MsoTriState.msoTrue;
                            // The tag is removed after the shape is made visible, so a second call
                            // finds nothing left to restore.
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
                    PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(60362), StringTable.GetString2(60396));
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void HideSelectedShapes()
        {
            if (!PowerPointHelpers.HasSelectedShapes(null))
            {
                // No shapes selected: warn and return before reading the active window.
                MessageDisplay.Show2(StringTable.GetString2(60402), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                return;
            }
            _Application application = AnimationStore.CurrentAnimation.Application;
            if (application.ActiveWindow.Selection.SlideRange.Count == 1)
            {
                List<Microsoft.Office.Interop.PowerPoint.Shape> list = PowerPointHelpers.GetSelectedShapeList();
                // Names are tagged before hiding, while the shapes are still visible and
                // selectable.
                TagShapeListNames(list);
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in list)
                {
                    shape.Visible = MsoTriState.msoFalse;
                    // The tag marks the shape as hidden by this tool, so ShowAllShapes and
                    // ShowSelectedShapes restore only these shapes and leave shapes the user hid
                    // by hand alone.
                    PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(60362), StringTable.GetString2(60396));
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowAllShapes()
        {
            _Application application = AnimationStore.CurrentAnimation.Application;
            if (application.ActiveWindow.Selection.SlideRange.Count == 1)
            {
                Microsoft.Office.Interop.PowerPoint.Shapes shapes = application.ActiveWindow.Selection.SlideRange[1].Shapes;
                // Passing Missing.Value to Range takes every shape on the slide.
                TagShapeRangeNames(shapes.Range(System.Reflection.Missing.Value));
                int num = 1;
                // Indexes run from 1 because the PowerPoint Shapes collection is one-based.
                while (num <= shapes.Count)
                {
                    bool flag = PowerPointHelpers.ShapeHasTag(shapes[num], StringTable.GetString2(60362));
                    if (flag)
                    {
                        shapes[num].Visible = MsoTriState.msoTrue;
                        PowerPointHelpers.DeleteShapeTag(shapes[num], StringTable.GetString2(60362));
                    }
                    // Group members are checked on their own, since a member can carry the hide
                    // tag while its group does not; only one level of nesting is visited.
                    if (shapes[num].Type == MsoShapeType.msoGroup)
                    {
                        IEnumerator enumerator = shapes[num].GroupItems.GetEnumerator();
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
                    num++;
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void HideSmallShapes(Slide slide = null, bool keepLargeShapes = false)
        {
            // When no slide is passed, the first selected slide is used; with no slides selected
            // the method does nothing.
            slide = ((slide != null) ? slide : (PowerPointHelpers.HasSelectedSlides(null) ? PowerPointHelpers.GetSelectedSlides()[1] : null));
            SizeF pptSlideSize = PowerPointHelpers.GetSlideSize();
            if (slide != null)
            {
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in slide.Shapes)
                {
                    // With keepLargeShapes set, a shape is kept visible only when it is wider than
                    // 70% and also taller than 80% of the slide; failing either test, it is
                    // hidden. Example: on a 960 x 540 slide, a 700 x 500 shape is kept (700 > 672
                    // and 500 > 432), but a 700 x 400 shape is hidden.
                    if (!keepLargeShapes || (double)shape.Width <= (double)pptSlideSize.Width * 0.7 || (double)shape.Height <= (double)pptSlideSize.Height * 0.8)
                    {
                        // Only shapes that are visible now get the tag, so ShowHiddenShapes never
                        // reveals a shape that was already hidden before this call.
                        if (shape.Visible == MsoTriState.msoTrue)
                        {
                            shape.Visible = MsoTriState.msoFalse;
                            // This tag key is separate from the one used by HideSelectedShapes, so
                            // the two hide and show pairs do not undo each other.
                            PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(60426), StringTable.GetString2(60396));
                        }
                    }
                }
            }
        }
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
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ApplyTextureFill(Microsoft.Office.Interop.PowerPoint.Shape source, Microsoft.Office.Interop.PowerPoint.Shape target)
        {
            TagShapeName(source, -1, StringTable.GetString2(60354));
            TagShapeName(target, -1, StringTable.GetString2(60354));
            // The source shape is exported to a temp file whose name holds the current file time,
            // so repeated calls get different paths; the file is not deleted here.
            string FullName = Path.GetTempPath();
            string text = FullName + string.Format(StringTable.GetString2(60470), DateTime.Now.ToFileTime());
            PowerPointHelper2.ExportShape(source, text, true, 0, 0);
            // The texture has to be applied before the crop can be set, since the crop works on
            // the picture fill just added.
            target.Fill.UserTextured(text);
            RectangleF rectangleF;
            // If the texture or crop settings fail, the error is swallowed and the fill stays as
            // the plain user texture.
            try
            {
                target.Fill.TextureTile = MsoTriState.msoFalse;
                // With Ctrl held, the third argument is false, so the picture is sized another
                // way; the value comes from the key state at the time of the call.
                rectangleF = this.GetCroppedImageRect(new SizeF(target.Width, target.Height), text, !PowerPointHelpers.IsControlPressed());
                target.PictureFormat.Crop.PictureWidth = rectangleF.Width;
                target.PictureFormat.Crop.PictureHeight = rectangleF.Height;
            }
            catch
            {
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ApplyTextureToSlides(Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange)
        {
            // Names are tagged before the selection check, so they are set even when the warning
            // below returns early.
            TagShapeRangeNames(shapeRange);
            if (!PowerPointHelpers.HasSelectedSlides(null))
            {
                MessageDisplay.Show2(StringTable.GetString2(60488), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                return;
            }
            _Application application = AnimationStore.CurrentAnimation.Application;
            if (PowerPointHelpers.HasSelectedSlides(null))
            {
                // The shape range is exported again for every selected slide, each to its own temp
                // file.
                foreach (Slide slide in application.ActiveWindow.Selection.SlideRange)
                {
                    string FullName = Path.GetTempPath();
                    string text = FullName + string.Format(StringTable.GetString2(60470), DateTime.Now.ToFileTime());
                    PowerPointHelper2.ExportShapeRange(shapeRange, text, true);
                    // The background can only be filled once the slide stops following the master
                    // background.
                    slide.FollowMasterBackground = MsoTriState.msoFalse;
                    slide.Background.Fill.UserTextured(text);
                    slide.Background.Fill.TextureTile = MsoTriState.msoFalse;
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ApplyPictureTextures()
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(60522), StringTable.GetString2(60530), StringTable.GetString2(60540), StringTable.GetString2(60546));
            List<Microsoft.Office.Interop.PowerPoint.Shape> list = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            // A selection inside a group takes priority over a top-level selection; with neither,
            // the list stays empty and nothing happens.
            if (PowerPointHelpers.SelectionHasChildShapes())
            {
                list = this.FlattenShapeRange(PowerPointHelpers.GetSelectedLeafShapeRange());
            }
            else if (PowerPointHelpers.HasSelectedShapes(null))
            {
                list = this.FlattenShapeRange(PowerPointHelpers.GetSelectedShapeRange());
            }
            if (list.Count > 0)
            {
                List<string> list2 = new List<string>();
                bool flag = true;
                // Ctrl+Shift takes file paths from the clipboard; in that case Alt, not Ctrl,
                // picks the crop mode.
                if (PowerPointHelpers.IsControlPressed() && PowerPointHelpers.IsShiftPressed())
                {
                    list2 = PowerPointHelper2.GetClipboardFilePaths();
                    flag = !PowerPointHelpers.IsAltPressed();
                }
                // An empty clipboard list falls back to the file picker, and the crop mode is then
                // read again from Ctrl.
                if (list2.Count == 0)
                {
                    list2 = PickFiles(StringTable.GetString2(60568), StringTable.GetString2(60580), true);
                    flag = !PowerPointHelpers.IsControlPressed();
                }
                if (list2.Count > 0)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        // Files are reused in turn when there are more shapes than files. Example:
                        // 5 shapes with 2 files use files 0,1,0,1,0.
                        int num = i % list2.Count;
                        list[i].Fill.UserTextured(list2[num]);
                        try
                        {
                            list[i].Fill.TextureTile = MsoTriState.msoFalse;
                            RectangleF rectangleF = this.GetCroppedImageRect(new SizeF(list[i].Width, list[i].Height), list2[num], flag);
                            list[i].PictureFormat.Crop.PictureWidth = rectangleF.Width;
                            list[i].PictureFormat.Crop.PictureHeight = rectangleF.Height;
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }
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
            // Show returns -1 when the user confirms; cancelling leaves the presentation
            // unchanged.
            if (fileDialog.Show() == -1)
            {
                List<FileInfo> list = new List<FileInfo>();
                foreach (string text in fileDialog.SelectedItems)
                {
                    if (File.Exists(text))
                    {
                        list.Add(new FileInfo(text));
                    }
                }
                FileInfo[] array = list.ToArray();
                // Sorted by the first run of digits in the name, so "img2" comes before "img10";
                // names without digits, and ties, fall back to ordinary string comparison. A digit
                // run longer than Int64 can hold makes Convert.ToInt64 throw.
                Array.Sort(array, delegate (FileInfo left, FileInfo right)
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
                List<Microsoft.Office.Interop.PowerPoint.Slide> list2 = new List<Microsoft.Office.Interop.PowerPoint.Slide>();
                Microsoft.Office.Interop.PowerPoint.Presentation presentation = PowerPointHelpers.GetActivePresentation();
                if (onePerSlide)
                {
                    // One blank slide per file is added at the end of the presentation.
                    for (int i = array.Length; i-- > 0;)
                    {
                        list2.Add(presentation.Slides.Add(presentation.Slides.Count + 1, Microsoft.Office.Interop.PowerPoint.PpSlideLayout.ppLayoutBlank));
                    }
                }
                else
                {
                    if (PowerPointHelpers.HasSelectedSlides(null))
                    {
                        list2 = this.ListSlidesInRange(PowerPointHelpers.GetSelectedSlides());
                    }
                    // A single selected slide with several files gets all of them in a grid on
                    // that slide.
                    if (list2.Count == 1 && array.Length > 1)
                    {
                        onePerSlide = false;
                    }
                    else
                    {
                        // Otherwise blank slides are added until there are as many as files; if
                        // there are already enough slides, the count is zero or negative and the
                        // loop does not run.
                        for (int i = array.Length - list2.Count; i-- > 0;)
                        {
                            list2.Add(presentation.Slides.Add(presentation.Slides.Count + 1, Microsoft.Office.Interop.PowerPoint.PpSlideLayout.ppLayoutBlank));
                        }
                    }
                }
                SizeF pptSlideSize = PowerPointHelpers.GetSlideSize();
                if (onePerSlide)
                {
                    // Each picture is centered on its own slide.
                    for (int i = 0; i < array.Length && i < list2.Count; i++)
                    {
                        RectangleF rectangleF = this.GetCroppedImageRect(pptSlideSize, array[i].FullName, false);
                        list2[i].Shapes.AddPicture(array[i].FullName, MsoTriState.msoFalse, MsoTriState.msoTrue, pptSlideSize.Width / 2f - rectangleF.Width / 2f, pptSlideSize.Height / 2f - rectangleF.Height / 2f, rectangleF.Width, rectangleF.Height);
                    }
                    return;
                }
                // The grid uses only the first slide; any extra slides added above stay blank.
                Microsoft.Office.Interop.PowerPoint.Slide slide = list2[0];
                int num = 1;
                int num2 = 100;
                int num3 = 30;
                int num4 = 10;
                int num5 = 5;
                // num is the row count: 1 file gives 1 row, 2 to 6 give 2 rows, 7 to 9 give 3
                // rows. From 10 files on, margins and gaps shrink and rows = ceil(n/10) + 3; for
                // example, 25 files give 3 + 3 = 6 rows.
                if (array.Length > 1 && array.Length <= 6)
                {
                    num = 2;
                }
                else if (array.Length > 6 && array.Length <= 9)
                {
                    num = 3;
                }
                else if (array.Length > 9)
                {
                    num2 = 40;
                    num3 = 10;
                    num4 = 8;
                    num5 = 3;
                    num = array.Length / 10 + 3;
                    if (array.Length % 10 != 0)
                    {
                        num++;
                    }
                }
                // The column count is ceil(files/rows); for example, 25 files in 6 rows give 5
                // columns.
                int num6 = array.Length / num;
                if (array.Length % num != 0)
                {
                    num6++;
                }
                // Cell width is the slide width minus the two side margins and the gaps between
                // columns, split evenly across the columns. Example: a 960-wide slide with 5
                // columns gives (960 - 80 - 40) / 5 = 168.
                float num7 = (pptSlideSize.Width - (float)(num2 * 2) - (float)((num6 - 1) * num3)) / (float)num6;
                float num8 = (pptSlideSize.Height - (float)(num4 * 2) - (float)((num - 1) * num5)) / (float)num;
                float num9 = 0f;
                for (int i = 0; i < num; i++)
                {
                    num9 = (float)num4 + ((float)num5 + num8) * (float)i;
                    float num10 = 0f;
                    for (int j = 0; j < num6; j++)
                    {
                        num10 = (float)num2 + ((float)num3 + num7) * (float)j;
                        // Cells fill row by row; cells in the last row past the file count stay
                        // empty.
                        int num11 = i * num6 + j;
                        if (num11 < array.Length)
                        {
                            RectangleF rectangleF = new RectangleF(num10, num9, num7, num8);
                            RectangleF rectangleF2 = this.GetCroppedImageRect(new SizeF(rectangleF.Width, rectangleF.Height), array[num11].FullName, true);
                            // The picture is centered in its cell at the cropped size.
                            slide.Shapes.AddPicture(array[num11].FullName, MsoTriState.msoFalse, MsoTriState.msoTrue, rectangleF.Width / 2f + rectangleF.Left - rectangleF2.Width / 2f, rectangleF.Height / 2f + rectangleF.Top - rectangleF2.Height / 2f, rectangleF2.Width, rectangleF2.Height);
                        }
                    }
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ArrangeShapes(List<Microsoft.Office.Interop.PowerPoint.Shape> shapes, bool flag = false)
        {
            ShapeAligner.GetInstance().CollectShapes(shapes, flag);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TryArrangeShapes(List<Microsoft.Office.Interop.PowerPoint.Shape> shapes, bool first = false, bool second = false)
        {
            return ShapeAligner.GetInstance().ApplyAlignment(shapes, false, first, second);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RunCommand(ShapeArranger.MergeMode mode)
        {
            Microsoft.Office.Interop.PowerPoint.Application application = AnimationStore.CurrentAnimation.Application;
            // The enum member name is passed as the command string, so renaming a MergeMode member
            // changes which command runs.
            SyvoMex.PowerPointHelper.ExcutemCmd(application, mode.ToString());
        }
        #endregion
    }
}
