/*
 * Turns traced bitmap outlines into outlined PowerPoint freeform shapes, and edits or exports
 * picture and text shapes through temporary files. The picture edits share one path: copy each
 * picture shape to a file, process the bitmap, save it over that file, replace the shape from it,
 * delete the file, then select the new shapes. The preview export writes a package file and a
 * framed image for one shape, retrying up to three times and briefly enlarging small shapes before
 * the image export. The remaining methods work on the current selection or selected slides.
 */
namespace ShapeArrangement
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using App.Animation.Shared;
    using Conversion;
    using Dialogs3;
    using ImageProcessing;
    using PowerPointClipboard;
    using PowerPointTools2;
    using PptExport;
    using SyvoMex;
    using Resources3;
    using BitmapTracing;

    internal partial class ShapeArranger
    {
        /// <summary>
        /// Builds one group of freeform shapes per outline and returns them in order; null input
        /// shows a warning and returns null. Each outline is an ArrayList of paths, and each path
        /// is an array of traced segments drawn both as a freeform and as a GDI+ path. An outline
        /// with no paths adds nothing to the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<Microsoft.Office.Interop.PowerPoint.Shape> BuildShapeRegions(ArrayList outlines, Microsoft.Office.Interop.PowerPoint.Slide slide)
        {
            if (outlines == null)
            {
                MessageDisplay.Show2(StringTable.GetString2(64486), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                return null;
            }
            List<Microsoft.Office.Interop.PowerPoint.Shape> list = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            // Each outline gets its own region, bounding box and shape dictionary, so the results
            // of one outline never mix with the next.
            for (int i = 0; i < outlines.Count; i++)
            {
                Region region = new Region();
                RectangleF rect = new RectangleF();
                ArrayList paths = (ArrayList)outlines[i];
                Dictionary<Microsoft.Office.Interop.PowerPoint.Shape, bool> overlapsByShape = new Dictionary<Microsoft.Office.Interop.PowerPoint.Shape, bool>();
                for (int j = 0; j < paths.Count; j++)
                {
                    GraphicsPath path = new GraphicsPath();
                    Microsoft.Office.Interop.PowerPoint.FreeformBuilder builder = null;
                    BitmapTracer.PathSegment[] segments = (BitmapTracer.PathSegment[])paths[j];
                    // Scale stays 1, so traced coordinates pass through to slide points unchanged.
                    float scale = 1f;
                    for (int k = 0; k < segments.Length; k++)
                    {
                        // The freeform starts at the first segment's start point; later segments
                        // only add nodes, because each node continues from the previous end point.
                        if (builder == null)
                        {
                            builder = slide.Shapes.BuildFreeform(Microsoft.Office.Core.MsoEditingType.msoEditingAuto, ((float)segments[k].StartPoint.X) * scale, ((float)segments[k].StartPoint.Y) * scale);
                        }
                        // A Bezier segment adds a curve node with both control points and the end
                        // point, and the same curve goes into the GDI+ path.
                        if (segments[k].Kind == BitmapTracer.PathNodeKind.BEZIER)
                        {
                            path.AddBezier(((float)segments[k].StartPoint.X) * scale, ((float)segments[k].StartPoint.Y) * scale, ((float)segments[k].ControlPoint1.X) * scale, ((float)segments[k].ControlPoint1.Y) * scale, ((float)segments[k].ControlPoint2.X) * scale, ((float)segments[k].ControlPoint2.Y) * scale, ((float)segments[k].EndPoint.X) * scale, ((float)segments[k].EndPoint.Y) * scale);
                            builder.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentCurve, Microsoft.Office.Core.MsoEditingType.msoEditingCorner, ((float)segments[k].ControlPoint1.X) * scale, ((float)segments[k].ControlPoint1.Y) * scale, ((float)segments[k].ControlPoint2.X) * scale, ((float)segments[k].ControlPoint2.Y) * scale, ((float)segments[k].EndPoint.X) * scale, ((float)segments[k].EndPoint.Y) * scale);
                        }
                        else
                        {
                            // A line segment adds only its end point; the four trailing zeros fill
                            // the unused control-point arguments.
                            path.AddLine(((float)segments[k].StartPoint.X) * scale, ((float)segments[k].StartPoint.Y) * scale, ((float)segments[k].EndPoint.X) * scale, ((float)segments[k].EndPoint.Y) * scale);
                            builder.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingAuto, ((float)segments[k].EndPoint.X) * scale, ((float)segments[k].EndPoint.Y) * scale, 0f, 0f, 0f, 0f);
                        }
                    }
                    bool overlaps = false;
                    // The first path of an outline fixes the reference region and the bounding box
                    // that size the test bitmap for every later path.
                    if (j == 0)
                    {
                        region = new Region(path);
                        rect = path.GetBounds();
                    }
                    else
                    {
                        region.GetRegionData();
                        // Later paths are intersected with a copy, so the reference region stays
                        // as the first path's area for each test.
                        Region intersection = region.Clone();
                        intersection.GetRegionData();
                        intersection.Intersect(path);
                        intersection.GetRegionData();
                        // Adding 1 before truncating keeps the bitmap at least one pixel wide and
                        // high, for example a 10.6 by 4.2 box gives an 11 by 5 bitmap.
                        Bitmap bitmap = new Bitmap((int)(rect.Width + 1f), (int)(rect.Height + 1f));
                        Graphics graphics = Graphics.FromImage(bitmap);
                        graphics.FillRegion(new SolidBrush(Color.Black), intersection);
                        // Any pixel with nonzero alpha after filling the intersection marks the
                        // path as overlapping the first one.
                        for (int m = 0; m < bitmap.Width; m++)
                        {
                            for (int n = 0; n < bitmap.Height; n++)
                            {
                                if (bitmap.GetPixel(m, n).A != 0)
                                {
                                    overlaps = true;
                                    break;
                                }
                            }
                        }
                    }
                    // The freeform is turned into a slide shape only after all its nodes are
                    // added, and the shape becomes the dictionary key with its overlap flag.
                    overlapsByShape.Add(builder.ConvertToShape(), overlaps);
                }
                // With several shapes in an outline, every shape gets a hidden fill and a visible
                // orange-red line.
                if (overlapsByShape.Count > 1)
                {
                    foreach (KeyValuePair<Microsoft.Office.Interop.PowerPoint.Shape, bool> pair2 in overlapsByShape)
                    {
                        pair2.Key.Fill.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                        pair2.Key.Line.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                        // Under the WPS application type the colour goes into the line's
                        // BackColor; otherwise it goes into ForeColor.
                        if (AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.APP_WPS)
                        {
                            pair2.Key.Line.BackColor.RGB = ColorMatcher.ToBgrHex(Color.OrangeRed);
                        }
                        else
                        {
                            pair2.Key.Line.ForeColor.RGB = ColorMatcher.ToBgrHex(Color.OrangeRed);
                        }
                    }
                    foreach (KeyValuePair<Microsoft.Office.Interop.PowerPoint.Shape, bool> pair3 in overlapsByShape)
                    {
                        list.Add(pair3.Key);
                    }
                }
                else if (overlapsByShape.Count == 1)
                {
                    if (AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.APP_WPS)
                    {
                        KeyValuePair<Microsoft.Office.Interop.PowerPoint.Shape, bool> pair6 = overlapsByShape.ElementAt<KeyValuePair<Microsoft.Office.Interop.PowerPoint.Shape, bool>>(0);
                        pair6.Key.Line.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                        KeyValuePair<Microsoft.Office.Interop.PowerPoint.Shape, bool> pair7 = overlapsByShape.ElementAt<KeyValuePair<Microsoft.Office.Interop.PowerPoint.Shape, bool>>(0);
                        pair7.Key.Line.BackColor.RGB = ColorMatcher.ToBgrHex(Color.OrangeRed);
                    }
                    else
                    {
                        KeyValuePair<Microsoft.Office.Interop.PowerPoint.Shape, bool> pair8 = overlapsByShape.ElementAt<KeyValuePair<Microsoft.Office.Interop.PowerPoint.Shape, bool>>(0);
                        pair8.Key.Line.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                        KeyValuePair<Microsoft.Office.Interop.PowerPoint.Shape, bool> pair9 = overlapsByShape.ElementAt<KeyValuePair<Microsoft.Office.Interop.PowerPoint.Shape, bool>>(0);
                        pair9.Key.Line.ForeColor.RGB = ColorMatcher.ToBgrHex(Color.OrangeRed);
                    }
                    KeyValuePair<Microsoft.Office.Interop.PowerPoint.Shape, bool> pair = overlapsByShape.ElementAt<KeyValuePair<Microsoft.Office.Interop.PowerPoint.Shape, bool>>(0);
                    list.Add(pair.Key);
                }
            }
            return list;
        }

        /// <summary>
        /// Sets the alpha of every picture shape in the range by rewriting its image. If none can
        /// be copied to a file, a warning is shown and nothing changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPictureTransparency(Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange, float transparency, bool scaleAlpha = true)
        {
            Dictionary<Microsoft.Office.Interop.PowerPoint.Shape, string> pictureFiles = new Dictionary<Microsoft.Office.Interop.PowerPoint.Shape, string>();
            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapeRange)
            {
                // Only shapes whose copy file exists take part; any other shape in the range is
                // left as it is.
                if (IsPictureShape(shape))
                {
                    string str = PowerPointHelper2.CopyShapeToFile(shape);
                    if (File.Exists(str))
                    {
                        pictureFiles.Add(shape, str);
                    }
                }
            }
            if (pictureFiles.Count > 0)
            {
                List<Microsoft.Office.Interop.PowerPoint.Shape> shapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                foreach (KeyValuePair<Microsoft.Office.Interop.PowerPoint.Shape, string> pair in pictureFiles)
                {
                    Bitmap source = (Bitmap)Image.FromFile(pair.Value);
                    // Transparency is a percentage mapped to 0..255, then wrapped by modulo 256:
                    // 50 gives 127.5, truncated to 127; 100 gives 255; 101 gives 257, which wraps
                    // to 1.
                    Bitmap image = ImageEffects.AdjustAlphaChannel(source, ((int)((transparency / 100f) * 255f)) % 0x100, scaleAlpha);
                    // The source is disposed before saving, so the file read by Image.FromFile is
                    // released before the save writes to that path.
                    source.Dispose();
                    image.Save(pair.Value);
                    // The replacement picture is inserted from the saved file, so the file must be
                    // written before this check and deleted only after it.
                    if (File.Exists(pair.Value))
                    {
                        shapes.Add(ReplaceWithPicture(pair.Key, pair.Value));
                    }
                    image.Dispose();
                    try
                    {
                        // Failing to delete the temporary file is ignored, so the shape change
                        // still stands.
                        File.Delete(pair.Value);
                    }
                    catch
                    {
                    }
                    // The shapes replaced so far are selected after each picture is processed.
                    if ((shapes != null) && (shapes.Count > 0))
                    {
                        SelectShapes(shapes);
                    }
                }
            }
            else
            {
                MessageDisplay.Show2(StringTable.GetString2(64506), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
            }
        }

        /// <summary>
        /// Lightens or darkens every picture shape in the range by a fixed channel shift of 36,
        /// through the same copy, edit, replace and delete steps as the transparency edit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AdjustPictureBrightness(Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange, bool brighten = true)
        {
            Dictionary<Microsoft.Office.Interop.PowerPoint.Shape, string> pictureFiles = new Dictionary<Microsoft.Office.Interop.PowerPoint.Shape, string>();
            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapeRange)
            {
                if (IsPictureShape(shape))
                {
                    string str = PowerPointHelper2.CopyShapeToFile(shape);
                    if (File.Exists(str))
                    {
                        pictureFiles.Add(shape, str);
                    }
                }
            }
            if (pictureFiles.Count > 0)
            {
                List<Microsoft.Office.Interop.PowerPoint.Shape> shapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                foreach (KeyValuePair<Microsoft.Office.Interop.PowerPoint.Shape, string> pair in pictureFiles)
                {
                    Bitmap source = (Bitmap)Image.FromFile(pair.Value);
                    // brighten true shifts by +36, false by -36; the shift size does not depend on
                    // the picture.
                    Bitmap image = ImageEffects.ShiftColorChannel(source, brighten ? 36 : -36);
                    source.Dispose();
                    image.Save(pair.Value);
                    if (File.Exists(pair.Value))
                    {
                        shapes.Add(ReplaceWithPicture(pair.Key, pair.Value));
                    }
                    image.Dispose();
                    try
                    {
                        File.Delete(pair.Value);
                    }
                    catch
                    {
                    }
                }
                // Selection happens once, after all pictures are replaced.
                if ((shapes != null) && (shapes.Count > 0))
                {
                    SelectShapes(shapes);
                }
            }
            else
            {
                MessageDisplay.Show2(StringTable.GetString2(64506), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
            }
        }

        /// <summary>
        /// Writes a package file and a preview image for one shape into the temp folder and returns
        /// them through the ref paths. The result is S_OK only when both files exist at the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HRESULT ExportShapePreview(Microsoft.Office.Interop.PowerPoint.Shape shape, ref string packagePath, ref string imagePath, bool useRandomName = true)
        {
            int attempt = 0;
            string tempPath = Path.GetTempPath();
            // By default the base name is a new GUID, so repeated exports never collide.
            string fileName = Guid.NewGuid().ToString(StringTable.GetString2(64534));
            if (!useRandomName)
            {
                // With useRandomName false, the shape name with a set of table strings removed is
                // used instead, and its first three characters are dropped.
                fileName = shape.Name.Replace(StringTable.GetString2(64540), "").Replace(StringTable.GetString2(64546), "").Replace(StringTable.GetString2(64552), "").Replace(StringTable.GetString2(64558), "").Replace(StringTable.GetString2(64564), "").Replace(StringTable.GetString2(64570), "").Replace(StringTable.GetString2(64576), "").Replace(StringTable.GetString2(64582), "").Replace(StringTable.GetString2(60816), "");
                fileName = fileName.Substring(3, fileName.Length - 3);
                // While files for that name already exist, the name becomes the shape name plus
                // the current tick count, which changes on each pass.
                while (File.Exists(tempPath + StringTable.GetString2(64546) + fileName + StringTable.GetString2(64588)) || File.Exists(tempPath + StringTable.GetString2(64546) + fileName + StringTable.GetString2(64608)))
                {
                    fileName = shape.Name + StringTable.GetString2(55952) + DateTime.Now.Ticks;
                }
            }
            // Both paths are set before any attempt, so the caller gets them even on failure.
            packagePath = tempPath + fileName + StringTable.GetString2(64588);
            imagePath = tempPath + fileName + StringTable.GetString2(64608);
            // Up to three attempts; each one tags the shape name and saves the package again
            // before making the image.
            while (attempt++ < 3)
            {
                TagShapeName(shape, -1, StringTable.GetString2(60354));
                PowerPointHelper2.SaveShapeAsPackage(shape, packagePath);
                try
                {
                    float originalWidth = shape.Width;
                    float originalHeight = shape.Height;
                    bool resized = false;
                    Microsoft.Office.Core.MsoTriState lockAspectRatio = shape.LockAspectRatio;
                    // Shapes narrower or shorter than 200 points are scaled so the longer side
                    // becomes 200, keeping the ratio. 100 by 50 gives ratio 2, so 200 by 100; 50
                    // by 100 gives ratio 0.5, so 100 by 200; 300 by 150 becomes 200 by 100.
                    if ((shape.Width < 200f) || (shape.Height < 200f))
                    {
                        try
                        {
                            resized = true;
                            float aspectRatio = shape.Width / shape.Height;
                            if (shape.Width > shape.Height)
                            {
                                shape.Width = 200f;
                                shape.Height = 200f / aspectRatio;
                            }
                            else
                            {
                                shape.Height = 200f;
                                shape.Width = aspectRatio * 200f;
                            }
                        }
                        catch (Exception)
                        {
                            // If resizing throws, the flag is cleared so the shape is not restored
                            // over a size it may not have taken.
                            resized = false;
                        }
                    }
                    // The image is exported while the shape has its temporary size.
                    ExportSettings.GetInstance().ExportShapeFramed(shape, imagePath, 200, 200, 50);
                    if (resized)
                    {
                        try
                        {
                            // The saved aspect lock is set back before the original width and
                            // height, and restore errors are ignored so the file checks still run.
                            shape.LockAspectRatio = lockAspectRatio;
                            shape.Width = originalWidth;
                            shape.Height = originalHeight;
                        }
                        catch
                        {
                        }
                    }
                    // Only a complete pair ends the loop; a partial result is deleted so the next
                    // attempt starts without stale files.
                    if (File.Exists(packagePath) && File.Exists(imagePath))
                    {
                        break;
                    }
                    if (File.Exists(packagePath))
                    {
                        File.Delete(packagePath);
                    }
                    if (File.Exists(imagePath))
                    {
                        File.Delete(imagePath);
                    }
                }
                catch (Exception)
                {
                }
            }
            if (!File.Exists(packagePath) || !File.Exists(imagePath))
            {
                return HRESULT.S_FAILED;
            }
            return HRESULT.S_OK;
        }

        /// <summary>
        /// Moves the main form so that its centre sits on the centre of the active PowerPoint
        /// window, then restores it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowPanelAtCursor()
        {
            AnimationTool.MainForm mainForm = AnimationTool.MainForm.GetInstance();
            Point point = PowerPointHelpers.GetActiveWindowCenter();
            mainForm.Location = new Point(point.X - (mainForm.Width / 2), point.Y - (mainForm.Height / 2));
            mainForm.RestoreWindow();
        }

        /// <summary>
        /// Treats the selected shapes as pairs: the first of each pair is resized to a square of
        /// its longer side and renamed to the text of the second. Fewer than two selected shapes
        /// does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RenameShapesFromText()
        {
            if (PowerPointHelpers.HasSelectedShapes(null))
            {
                Microsoft.Office.Interop.PowerPoint.ShapeRange range = PowerPointHelpers.GetSelectedShapeRange();
                if (range.Count >= 2)
                {
                    List<Microsoft.Office.Interop.PowerPoint.Shape> list = ListShapes(range);
                    int index = 0;
                    // Index advances twice per pass; with five shapes, pairs 0-1 and 2-3 are
                    // handled and shape 4 is left unchanged by the early return.
                    while (index < list.Count)
                    {
                        Microsoft.Office.Interop.PowerPoint.Shape shape = list[index++];
                        if (index >= list.Count)
                        {
                            return;
                        }
                        // ResizeShapeExact returns the shape to rename, and that returned shape is
                        // the one that gets the name.
                        shape = ResizeShapeExact(shape, Math.Max(shape.Height, shape.Width), Math.Max(shape.Height, shape.Width));
                        string text = list[index++].TextFrame2.TextRange.Text;
                        shape.Name = text;
                    }
                }
            }
        }

        /// <summary>
        /// Exports every shape on the selected slides whose text frame reports mixed or no text, or
        /// whose text is empty; shapes that have text are skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ConvertEmptyTextShapes()
        {
            if (PowerPointHelpers.HasSelectedSlides(null))
            {
                Microsoft.Office.Interop.PowerPoint.SlideRange range = PowerPointHelpers.GetSelectedSlides();
                foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in range)
                {
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in slide.Shapes)
                    {
                        try
                        {
                            // Shapes whose text frame cannot be read throw here and are skipped by
                            // the empty catch, so one shape cannot stop the loop.
                            if ((shape.TextFrame2.HasText == Microsoft.Office.Core.MsoTriState.msoTriStateMixed) || (shape.TextFrame2.HasText == Microsoft.Office.Core.MsoTriState.msoFalse) || (shape.TextFrame2.TextRange.Text == ""))
                            {
                                string str = "";
                                // The ref string starts empty and its returned value is not used
                                // afterwards.
                                ExportSettings.GetInstance().ExportShape(shape, ref str, false, -1);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }
    }
}
