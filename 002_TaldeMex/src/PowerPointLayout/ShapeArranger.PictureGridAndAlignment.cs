/*
 * Inserts pictures on a slide as a centered grid, adds pictures fitted to a box or to the whole
 * slide, and reads a slide's effective background color. Also selects, aligns, centers, flips,
 * rotates and size-matches shapes, and adds or removes edge guides, mostly by acting on the
 * current PowerPoint or WPS selection through Formatting.AppState. The alignReversed field is the
 * only state shared between calls: ToggleAlignReversed and any unlisted AlignCommand flip it, and
 * each Align-based command passes it to ShapeRange.Align as the RelativeTo flag.
 * InsertPicturesGrid lays out the imported shapes and then hands them to SelectShapes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using OfficeCore = Microsoft.Office.Core;
using System.IO;
using System.Windows.Forms;
using PPT = Microsoft.Office.Interop.PowerPoint;
using System.Runtime.CompilerServices;

namespace PowerPointLayout
{
    internal partial class ShapeArranger
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InsertPicturesGrid()
        {
            // Chooses the target slide. With no presentation open, a new one gets a blank slide.
            // Otherwise the first selected slide is used, then the presentation's first slide,
            // then a new blank slide. Collections are 1-based, so [1] is the first item.
            PPT.Slide slide = null;
            if (!Formatting.AppState.HasActivePresentation())
            {
                PPT.Presentation presentation = Formatting.AppState.CreatePresentation(true);
                slide = presentation.Slides.Add(1, PPT.PpSlideLayout.ppLayoutBlank);
            }
            else if (Formatting.AppState.HasSlidesSelected(null))
            {
                slide = Formatting.AppState.GetSelectedSlides()[1];
            }
            else if (Formatting.AppState.HasSlides())
            {
                slide = Formatting.AppState.GetActivePresentation().Slides[1];
            }
            else
            {
                slide = Formatting.AppState.GetActivePresentation().Slides.Add(1, PPT.PpSlideLayout.ppLayoutBlank);
            }
            OpenFileDialog openFileDialog = new OpenFileDialog();
            // The file filter and dialog title come from localized string resources.
            openFileDialog.Filter = Localization.Strings.GetString(377500);
            openFileDialog.Title = Localization.Strings.GetString(377526);
            openFileDialog.Multiselect = true;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                List<PPT.Shape> list = new List<PPT.Shape>();
                string[] fileNames = openFileDialog.FileNames;
                // Each file becomes at most one entry in list. A file that fails to import, or
                // whose shapes cannot be grouped, is skipped silently and the remaining files are
                // still processed.
                foreach (string i in fileNames)
                {
                    try
                    {
                        List<PPT.Shape> data = MediaImport.PictureImporter.ImportFile(slide, i);
                        // An import can yield several shapes. These are grouped so that the file
                        // occupies a single grid cell. continue skips the single-shape branch
                        // below.
                        if (data.Count > 1)
                        {
                            try
                            {
                                var shapesrange = Formatting.AppState.GetShapeRange(slide, data);
                                list.Add(shapesrange.Group());
                            }
                            catch
                            {
                            }
                            continue;
                        }
                        if (data.Count == 1)
                        {
                            list.Add(data[0]);
                        }
                    }
                    catch
                    {
                    }
                }
                // Layout uses square 150-unit cells with 20-unit gaps. num3 and num4 are the
                // grid's left and top edges, num5 is the column count and num6 the row count. The
                // first try is one centered row.
                if (list != null && list.Count != 0)
                {
                    SizeF size = Formatting.AppState.GetSlideSize();
                    float num = 150f;
                    float num2 = 20f;
                    float num3 = size.Width / 2f - (num * list.Count + num2 * (list.Count - 1)) / 2f;
                    float num4 = size.Height / 2f - num / 2f;
                    int num5 = list.Count;
                    int num6 = 1;
                    // The single row is used unless its left edge would sit more than half a cell
                    // (75) left of the slide. Past that point the columns become as many 170-unit
                    // strides as fit the width, and the rows are rounded up. Example: 10 pictures
                    // on a 960x540 slide give num3 = 480 - 840 = -360, so the grid becomes 5
                    // columns and 2 rows, with num3 = 480 - 415 = 65 and num4 = 270 - 160 = 110.
                    if (num3 < -75f)
                    {
                        num5 = (int)size.Width / (int)(num + num2);
                        num6 = list.Count / num5;
                        if (list.Count % num5 != 0)
                        {
                            num6++;
                        }
                        num3 = size.Width / 2f - (num * num5 + num2 * (num5 - 1)) / 2f;
                        num4 = size.Height / 2f - (num * num6 + num2 * (num6 - 1)) / 2f;
                    }
                    for (int j = 0; j < list.Count; j++)
                    {
                        // Each shape is resized to the width and height of the rectangle FitSize
                        // returns for a 150x150 cell and the shape's own size. It is then centered
                        // in its cell. Example, continuing above: j = 6 is column 1, row 1, so its
                        // center is (170 + 65 + 75, 170 + 110 + 75) = (310, 355).
                        RectangleF rectangleF = GetInstance().FitSize(new SizeF(num, 150f), new SizeF(list[j].Width, list[j].Height), false);
                        list[j].Width = rectangleF.Width;
                        list[j].Height = rectangleF.Height;
                        PointF point = new PointF(j % num5 * (num + num2) + num3 + num / 2f, j / num5 * (num + num2) + num4 + num / 2f);
                        GetInstance().MoveCenterTo(list[j], point);
                    }
                    GetInstance().SelectShapes(list);
                }
            }
        }

        /// <summary>
        /// Returns null when the file does not exist. Otherwise GetPictureBounds gives the
        /// picture's size for the box, and the picture is centered in the box at pos. Example: a
        /// 960x540 box at (0,0) with 720x540 bounds puts the left edge at 0 + 480 - 360 = 120 and
        /// the top at 0. The AddPicture flags embed the image in the document rather than linking
        /// to the file.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PPT.Shape AddPictureFitted(PPT.Slide slide, PointF pos, SizeF shapeSize, string imagePath, bool lockArea = false)
        {
            if (!File.Exists(imagePath))
            {
                return null;
            }
            RectangleF rectangleF = GetPictureBounds(shapeSize, imagePath, lockArea);
            return slide.Shapes.AddPicture(imagePath, OfficeCore.MsoTriState.msoFalse, OfficeCore.MsoTriState.msoTrue, pos.X + shapeSize.Width / 2f - rectangleF.Width / 2f, pos.Y + shapeSize.Height / 2f - rectangleF.Height / 2f, rectangleF.Width, rectangleF.Height);
        }

        /// <summary>
        /// Uses the slide size as the box at the origin and delegates to AddPictureFitted, so the
        /// picture is centered on the slide. The file is checked here too, which returns null
        /// before the slide size is read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PPT.Shape AddPictureFullSlide(PPT.Slide slide, string imagePath, bool lockArea = false)
        {
            if (!File.Exists(imagePath))
            {
                return null;
            }
            SizeF shapeSize = Formatting.AppState.GetSlideSize();
            PointF pos = new PointF(0f, 0f);
            return AddPictureFitted(slide, pos, shapeSize, imagePath, lockArea);
        }

        /// <summary>
        /// Finds the background that actually applies to the slide. That is the slide's own
        /// background when it does not follow the master, otherwise the layout's when the layout
        /// does not follow the master, otherwise the master's. It returns -1 when that background
        /// is null, else the color value of its fill's foreground color.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetSlideBackgroundColor(PPT.Slide slide)
        {
            PPT.ShapeRange shapeRange = (slide.FollowMasterBackground == OfficeCore.MsoTriState.msoTrue) ? ((slide.CustomLayout.FollowMasterBackground == OfficeCore.MsoTriState.msoTrue) ? slide.Master.Background : slide.CustomLayout.Background) : slide.Background;
            if (shapeRange == null)
            {
                return -1;
            }
            return Formatting.AppState.GetColorValue(shapeRange.Fill.ForeColor);
        }

        /// <summary>
        /// An empty list selects nothing. One shape replaces the current selection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SelectShapes(List<PPT.Shape> shapes)
        {
            if (shapes.Count == 1)
            {
                shapes[0].Select(OfficeCore.MsoTriState.msoTrue);
                return;
            }
            if (shapes.Count > 1)
            {
                List<PPT.Shape> list = new List<PPT.Shape>();
                if (shapes.Count > 1)
                {
                    // A shape inside a group is replaced by its parent group, added only once even
                    // when several of its members are in the list. Duplicates are detected with a
                    // GroupMatcher predicate holding that parent.
                    foreach (PPT.Shape shape in shapes)
                    {
                        if (Formatting.AppState.IsInGroup(shape))
                        {
                            ShapeArranger.GroupMatcher groupMatcher = new ShapeArranger.GroupMatcher();
                            groupMatcher.parentShape = shape.ParentGroup;
                            if (list.FindIndex(new Predicate<PPT.Shape>(groupMatcher.HasSameId)) == -1)
                            {
                                list.Add(groupMatcher.parentShape);
                            }
                        }
                        else
                        {
                            list.Add(shape);
                        }
                    }
                    // msoTrue on the first shape replaces the existing selection. msoFalse on the
                    // rest adds them to it.
                    list[0].Select(OfficeCore.MsoTriState.msoTrue);
                    for (int i = 1; i < list.Count; i++)
                    {
                        list[i].Select(OfficeCore.MsoTriState.msoFalse);
                    }
                }
            }
        }

        /// <summary>
        /// Calls ResetGuides first, records a telemetry event, then turns on grid lines when the
        /// host is PowerPoint or guides on any other host. Display failures are ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddShapeGuides(PPT.Shape shape)
        {
            ResetGuides(shape, -1);
            Telemetry.Tracker.GetInstance().TrackEvent(Localization.Strings.GetString(303800), Localization.Strings.GetString(377550), Localization.Strings.GetString(58478), Localization.Strings.GetString(377560));
            try
            {
                PPT._Application application = Formatting.AppState.GetApplication();
                if (Formatting.AppState.GetHostKind() == Formatting.AppState.HostKind.PowerPoint)
                {
                    application.DisplayGridLines = OfficeCore.MsoTriState.msoTrue;
                }
                else
                {
                    application.DisplayGuides = OfficeCore.MsoTriState.msoTrue;
                }
            }
            catch
            {
            }
            PPT.Presentation presentation = Formatting.AppState.GetActivePresentation();
            try
            {
                // Adds guides along the shape's top, bottom, left and right edges, but only when
                // the AddGuides option is enabled. Each guide has its own try, so a
                // SystemException on one edge still lets the others be added.
                if (Preferences.ShapeSettings.GetInstance().IsEnabled(Preferences.ShapeSettings.Option.AddGuides))
                {
                    presentation.Guides.Add(PPT.PpGuideOrientation.ppHorizontalGuide, shape.Top);
                }
            }
            catch (SystemException)
            {
            }
            try
            {
                if (Preferences.ShapeSettings.GetInstance().IsEnabled(Preferences.ShapeSettings.Option.AddGuides))
                {
                    presentation.Guides.Add(PPT.PpGuideOrientation.ppHorizontalGuide, shape.Top + shape.Height);
                }
            }
            catch (SystemException)
            {
            }
            try
            {
                if (Preferences.ShapeSettings.GetInstance().IsEnabled(Preferences.ShapeSettings.Option.AddGuides))
                {
                    presentation.Guides.Add(PPT.PpGuideOrientation.ppVerticalGuide, shape.Left);
                }
            }
            catch (SystemException)
            {
            }
            try
            {
                if (Preferences.ShapeSettings.GetInstance().IsEnabled(Preferences.ShapeSettings.Option.AddGuides))
                {
                    presentation.Guides.Add(PPT.PpGuideOrientation.ppVerticalGuide, shape.Left + shape.Width);
                }
            }
            catch (SystemException)
            {
            }
        }

        /// <summary>
        /// Mirrors AddShapeGuides by turning grid lines or guides display off for the host. Guides
        /// are deleted only when the AddGuides option is enabled; otherwise they stay in the
        /// presentation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveGuides()
        {
            try
            {
                Telemetry.Tracker.GetInstance().TrackEvent(Localization.Strings.GetString(224666), Localization.Strings.GetString(377574), Localization.Strings.GetString(58478), Localization.Strings.GetString(377584));
                PPT._Application application = Formatting.AppState.GetApplication();
                if (Formatting.AppState.GetHostKind() == Formatting.AppState.HostKind.PowerPoint)
                {
                    application.DisplayGridLines = OfficeCore.MsoTriState.msoFalse;
                }
                else
                {
                    application.DisplayGuides = OfficeCore.MsoTriState.msoFalse;
                }
            }
            catch
            {
            }
            PPT.Presentation presentation = Formatting.AppState.GetActivePresentation();
            try
            {
                if (!Preferences.ShapeSettings.GetInstance().IsEnabled(Preferences.ShapeSettings.Option.AddGuides))
                {
                    return;
                }
                foreach (PPT.Guide guide in presentation.Guides)
                {
                    guide.Delete();
                }
            }
            catch (SystemException)
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RotateShape(PPT.Shape shape, float angle)
        {
            _ = AppContext.AppAccessor.GetInstance().Application;
            PPT.Slide slide = shape.Parent as PPT.Slide;
            // On WPS, shapes other than autoshapes are rotated through the 3D Z rotation of their
            // text frame, and the method returns without rebuilding the shape.
            if (Formatting.AppState.GetHostKind() == Formatting.AppState.HostKind.Wps && shape.Type != OfficeCore.MsoShapeType.msoAutoShape)
            {
                shape.TextFrame2.ThreeD.RotationZ = angle;
                return;
            }
            // The name, z-order position and any text are captured before the shape is replaced by
            // the merge below, so they can be restored on the result.
            int zorderPosition = shape.ZOrderPosition;
            string name = shape.Name;
            string text = "";
            if (shape.HasTextFrame == OfficeCore.MsoTriState.msoTrue && shape.TextFrame.HasText == OfficeCore.MsoTriState.msoTrue)
            {
                text = shape.TextFrame.TextRange.Text;
            }
            // num is half the shape's diagonal, so the square built next contains the shape at any
            // rotation angle. Example: a 300x400 shape has a diagonal of 500, giving a 500x500
            // square centered on the shape.
            double num = Math.Sqrt(Math.Pow((double)shape.Width, 2.0) + Math.Pow((double)shape.Height, 2.0)) / 2.0;
            PointF pointf = new PointF((float)((double)shape.Left + (double)shape.Width / 2.0), (float)((double)shape.Top + (double)shape.Height / 2.0));
            PPT.FreeformBuilder freeformBuilder = slide.Shapes.BuildFreeform(OfficeCore.MsoEditingType.msoEditingAuto, (float)((double)pointf.X - num), (float)((double)pointf.Y - num));
            freeformBuilder.AddNodes(OfficeCore.MsoSegmentType.msoSegmentLine, OfficeCore.MsoEditingType.msoEditingAuto, (float)((double)pointf.X + num), (float)((double)pointf.Y - num), 0f, 0f, 0f, 0f);
            freeformBuilder.AddNodes(OfficeCore.MsoSegmentType.msoSegmentLine, OfficeCore.MsoEditingType.msoEditingAuto, (float)((double)pointf.X + num), (float)((double)pointf.Y + num), 0f, 0f, 0f, 0f);
            freeformBuilder.AddNodes(OfficeCore.MsoSegmentType.msoSegmentLine, OfficeCore.MsoEditingType.msoEditingAuto, (float)((double)pointf.X - num), (float)((double)pointf.Y + num), 0f, 0f, 0f, 0f);
            freeformBuilder.AddNodes(OfficeCore.MsoSegmentType.msoSegmentLine, OfficeCore.MsoEditingType.msoEditingAuto, (float)((double)pointf.X - num), (float)((double)pointf.Y - num), 0f, 0f, 0f, 0f);
            PPT.Shape shape2 = freeformBuilder.ConvertToShape();
            // The square is rotated, and PickUp/Apply copies the original shape's formatting onto
            // it. Selecting the square first and then adding the original fixes their order in the
            // selection passed to MergeShapes.
            shape2.Rotation = angle;
            shape.PickUp();
            shape2.Apply();
            shape2.Select(OfficeCore.MsoTriState.msoTrue);
            shape.Select(OfficeCore.MsoTriState.msoFalse);
            PPT.ShapeRange shapeRange = Formatting.AppState.GetSelectedShapes();
            // After the intersect merge, the result is taken to be the last shape on the slide. It
            // receives the original name and text.
            GetInstance().MergeShapes(shapeRange, shape2, ShapeArranger.MergeOperation.ShapesIntersect);
            shape2 = slide.Shapes[slide.Shapes.Count];
            shape2.Name = name;
            if (text != "")
            {
                shape2.TextFrame.TextRange.Text = text;
            }
            // Sends the new shape backward one step at a time until its z-order position matches
            // the original. When the difference is zero or negative the loop does not run.
            int num2 = shape2.ZOrderPosition - zorderPosition;
            for (int i = 0; i < num2; i++)
            {
                shape2.ZOrder(OfficeCore.MsoZOrderCmd.msoSendBackward);
            }
            shape2.Select(OfficeCore.MsoTriState.msoTrue);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsAlignReversed()
        {
            return this.alignReversed;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ToggleAlignReversed()
        {
            this.alignReversed = !this.alignReversed;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AlignShapes(List<PPT.Shape> listShapes, ShapeArranger.AlignCommand command)
        {
            this.AlignShapeRange(Formatting.AppState.ToShapeRange(listShapes), command);
        }

        /// <summary>
        /// Each Align call passes alignReversed as RelativeTo. When it is true, PowerPoint aligns
        /// the shapes to the slide instead of to each other.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AlignShapeRange(PPT.ShapeRange listShapes, ShapeArranger.AlignCommand command)
        {
            switch (command)
            {
                case ShapeArranger.AlignCommand.AlignLeft:
                    {
                        listShapes.Align(OfficeCore.MsoAlignCmd.msoAlignLefts, this.alignReversed ? OfficeCore.MsoTriState.msoTrue : OfficeCore.MsoTriState.msoFalse);
                        return;
                    }
                case ShapeArranger.AlignCommand.AlignRight:
                    {
                        listShapes.Align(OfficeCore.MsoAlignCmd.msoAlignRights, this.alignReversed ? OfficeCore.MsoTriState.msoTrue : OfficeCore.MsoTriState.msoFalse);
                        return;
                    }
                case ShapeArranger.AlignCommand.AlignTop:
                    {
                        listShapes.Align(OfficeCore.MsoAlignCmd.msoAlignTops, this.alignReversed ? OfficeCore.MsoTriState.msoTrue : OfficeCore.MsoTriState.msoFalse);
                        return;
                    }
                case ShapeArranger.AlignCommand.AlignBottom:
                    {
                        listShapes.Align(OfficeCore.MsoAlignCmd.msoAlignBottoms, this.alignReversed ? OfficeCore.MsoTriState.msoTrue : OfficeCore.MsoTriState.msoFalse);
                        return;
                    }
                case ShapeArranger.AlignCommand.AlignCenter:
                    {
                        listShapes.Align(OfficeCore.MsoAlignCmd.msoAlignCenters, this.alignReversed ? OfficeCore.MsoTriState.msoTrue : OfficeCore.MsoTriState.msoFalse);
                        return;
                    }
                case ShapeArranger.AlignCommand.AlignMiddle:
                    {
                        listShapes.Align(OfficeCore.MsoAlignCmd.msoAlignMiddles, this.alignReversed ? OfficeCore.MsoTriState.msoTrue : OfficeCore.MsoTriState.msoFalse);
                        return;
                    }
                case ShapeArranger.AlignCommand.DistributeHorizontally:
                    {
                        // Both distribute commands are run through
                        // SyvoMex.PowerPointHelper.ExcutemCmd with a resource string instead of
                        // ShapeRange calls. listShapes and alignReversed are not used for them.
                        SyvoMex.PowerPointHelper.ExcutemCmd(AppContext.AppAccessor.GetInstance().Application, Localization.Strings.GetString(377598));
                        return;
                    }
                case ShapeArranger.AlignCommand.DistributeVertically:
                    {
                        SyvoMex.PowerPointHelper.ExcutemCmd(AppContext.AppAccessor.GetInstance().Application, Localization.Strings.GetString(377656));
                        return;
                    }
                case ShapeArranger.AlignCommand.AlignCenterMiddle:
                    {
                        listShapes.Align(OfficeCore.MsoAlignCmd.msoAlignCenters, this.alignReversed ? OfficeCore.MsoTriState.msoTrue : OfficeCore.MsoTriState.msoFalse);
                        listShapes.Align(OfficeCore.MsoAlignCmd.msoAlignMiddles, this.alignReversed ? OfficeCore.MsoTriState.msoTrue : OfficeCore.MsoTriState.msoFalse);
                        return;
                    }
                // Moves every shape by the same offset so that the center of their combined bounds
                // matches the slide center, skipping an axis when the centers are nearly equal
                // already. Example: bounds with top 100 and height 200 have a center of 200, so on
                // a 540-high slide every shape moves down by 70. This case ignores alignReversed.
                case ShapeArranger.AlignCommand.CenterOnSlide:
                    {
                        RectangleF empty = Layout.GeometryMath.GetBounds(listShapes, 1f, 1f);
                        SizeF size = Formatting.AppState.GetSlideSize();
                        bool flag = Layout.GeometryMath.NearlyEqual(empty.Top + empty.Height / 2f, size.Height / 2f);
                        if (!flag)
                        {
                            float num = size.Height / 2f - (empty.Top + empty.Height / 2f);
                            foreach (PPT.Shape shape in listShapes)
                            {
                                shape.Top += num;
                            }
                        }
                        bool flag2 = Layout.GeometryMath.NearlyEqual(empty.Left + empty.Width / 2f, size.Width / 2f);
                        if (!flag2)
                        {
                            float num2 = size.Width / 2f - (empty.Left + empty.Width / 2f);
                            foreach (PPT.Shape shape2 in listShapes)
                            {
                                shape2.Left += num2;
                            }
                        }
                        break;
                    }
                default:
                    {
                        // Any other command value toggles alignReversed instead of moving shapes.
                        this.alignReversed = !this.alignReversed;
                        break;
                    }
            }
        }

        /// <summary>
        /// Shapes selected inside a group take priority over a top-level selection. With nothing
        /// selected nothing happens, and errors from the host are ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FlipShapes(bool vertical = false)
        {
            try
            {
                if (Formatting.AppState.HasChildShapesSelected())
                {
                    Formatting.AppState.GetSelectedChildShapes().Flip(vertical ? OfficeCore.MsoFlipCmd.msoFlipVertical : OfficeCore.MsoFlipCmd.msoFlipHorizontal);
                }
                else if (Formatting.AppState.HasShapesSelected(null))
                {
                    Formatting.AppState.GetSelectedShapes().Flip(vertical ? OfficeCore.MsoFlipCmd.msoFlipVertical : OfficeCore.MsoFlipCmd.msoFlipHorizontal);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The last shape in the selection is the reference, and every other shape is resized to
        /// match it. flag 0 copies the height, 1 the width and 2 both. Any other value changes
        /// nothing, and with no selection the method returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MatchShapeSize(int flag)
        {
            PPT.ShapeRange shapeRange = Formatting.AppState.HasChildShapesSelected() ? Formatting.AppState.GetSelectedChildShapes() : (Formatting.AppState.HasShapesSelected(null) ? Formatting.AppState.GetSelectedShapes() : null);
            if (shapeRange == null)
            {
                return;
            }
            PPT.Shape shape = shapeRange[shapeRange.Count];
            foreach (PPT.Shape shape2 in shapeRange)
            {
                if (shape2 != shape)
                {
                    switch (flag)
                    {
                        case 0:
                            {
                                shape2.Height = shape.Height;
                                continue;
                            }
                        case 1:
                            {
                                shape2.Width = shape.Width;
                                continue;
                            }
                        case 2:
                            {
                                // Aspect-ratio locking is turned off while both sides are set, so
                                // setting the height cannot rescale the width, and it is restored
                                // afterwards. Cases 0 and 1 leave the lock as it is.
                                OfficeCore.MsoTriState lockAspectRatio = shape2.LockAspectRatio;
                                shape2.LockAspectRatio = OfficeCore.MsoTriState.msoFalse;
                                shape2.Height = shape.Height;
                                shape2.Width = shape.Width;
                                shape2.LockAspectRatio = lockAspectRatio;
                                continue;
                            }
                        default:
                            {
                                continue;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Shared by the alignment methods as the RelativeTo flag of ShapeRange.Align. It is
        /// changed only by ToggleAlignReversed and by unlisted commands in AlignShapeRange.
        /// </summary>
        private bool alignReversed;
    }
}
