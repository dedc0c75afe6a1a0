/*
 * Turns slide shapes into freeform outlines. Each shape is exported to a temporary image and
 * traced into a mask, either from alpha or from a brightness threshold. BitmapTracer groups the
 * mask into regions of contours, and BuildFreeformShapes turns each contour into a PowerPoint
 * freeform, which is then shifted so the bitmap centre lands on the shape centre. A lone freeform
 * traced from a picture takes over the source picture, and the source is deleted. The rest exports
 * a shape to a package file plus a preview image with retries, and centres a popup on the active
 * window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using SyvoMex;
using static SyvoMex.TaldeMex;
using AppContext;
using Diagnostics2;
using Exporting;
using Formatting;
using Imaging2;
using Layout;
using Localization;
using Popups;
using Rendering;
using ResourceAccess;

namespace PowerPointLayout
{
    internal partial class ShapeArranger
    {
        /// <summary>
        /// Processes each shape in the range independently. Freeforms are created on the range's
        /// parent slide, so the range must belong to a Slide. isStrongMeta lets the method pick the
        /// tracing mode per shape; otherwise iMetaMethod chooses it, with 0 meaning alpha tracing
        /// and 1 meaning threshold tracing at percentSimple. iMetaMethod is a parameter that is
        /// reassigned inside the loop, so a choice made for one shape carries over to the shapes
        /// after it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ConvertShapesToFreeforms(Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange, bool isStrongMeta = true, int iMetaMethod = 1, int percentSimple = 220)
        {
            Slide slide = shapeRange.Parent as Slide;
            AppState.GetSlideSize();

            // The shapes are gathered into a list before the loop, because the loop adds freeforms
            // to the slide and may delete shapes.
            List<Microsoft.Office.Interop.PowerPoint.Shape> shapes = ListShapes(shapeRange);
            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes)
            {
                // Any exception for one shape is swallowed here, so the loop moves on to the next
                // shape instead of aborting the whole range.
                try
                {
                    // Auto shapes and freeforms are only traced when they have a picture fill. Any
                    // other fill shows a message naming the shape and skips it, while all other
                    // shape types go on.
                    if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape ||
                        shape.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform)
                    {
                        if (shape.Fill.Type != Microsoft.Office.Core.MsoFillType.msoFillPicture)
                        {
                            Dialogs.Show(string.Format(Strings.D72t4iZ4Ada(378002), ResourceProvider.GetInstance().TranslateText(Strings.D72t4iZ4Ada(53492), shape.Name)), null, Strings.D72t4iZ4Ada(52670), Dialogs.MessageButtons2.None, true, true, Strings.D72t4iZ4Ada(52682), Strings.D72t4iZ4Ada(52690), -1, false, Strings.D72t4iZ4Ada(52682), false, Dialogs.MessageButtons.Ok, "");
                            continue;
                        }
                    }

                    bool[,] mask = null;
                    ArrayList spots = new ArrayList();
                    string str = "";
                    // Every temporary export path is the temp folder plus a name formatted from
                    // the current tick count. The same path is deleted in the cleanup block at the
                    // end of the iteration.
                    string pathTempFolder = Path.GetTempPath();
                    Bitmap bitmap = null;
                    if (isStrongMeta)
                    {
                        // Text boxes and placeholders with a visible fill are exported with the
                        // flag set to false and always use threshold tracing, whatever mode was
                        // passed in.
                        if ((shape.Type == Microsoft.Office.Core.MsoShapeType.msoTextBox ||
                            shape.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder) &&
                            shape.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                        {
                            str = pathTempFolder + string.Format(Strings.D72t4iZ4Ada(57334), DateTimeOffset.Now.Ticks);
                            ShapeCloner.ExportShape(shape, str, false);
                            bitmap = new Bitmap(str);
                            iMetaMethod = 1;
                        }
                        else
                        {
                            str = pathTempFolder + string.Format(Strings.D72t4iZ4Ada(57334), DateTimeOffset.Now.Ticks);
                            ShapeCloner.ExportShape(shape, str, true);

                            bitmap = new Bitmap(str);
                            // The corner pixels decide the mode. If all four are non-transparent,
                            // the current mode is kept; if any corner is transparent, alpha
                            // tracing (0) is used.
                            bool cornersOpaque = bitmap.GetPixel(0, 0).A != 0
                                && bitmap.GetPixel(0, bitmap.Height - 1).A != 0
                                && bitmap.GetPixel(bitmap.Width - 1, 0).A != 0
                                && bitmap.GetPixel(bitmap.Width - 1, bitmap.Height - 1).A != 0;
                            if (!cornersOpaque)
                                iMetaMethod = 0;

                            // This check runs after the corner test, so holding Shift while the
                            // command runs always forces threshold tracing.
                            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                                iMetaMethod = 1;

                            // PadBitmap takes the bitmap by ref, so every later step, including
                            // the offset below, measures the padded bitmap.
                            PadBitmap(ref bitmap, new SizeF(shape.Width, shape.Height), true);
                        }
                    }
                    else if (iMetaMethod == 0)
                    {
                        str = pathTempFolder + string.Format(Strings.D72t4iZ4Ada(57334), DateTimeOffset.Now.Ticks);
                        ShapeCloner.ExportShape(shape, str, true);

                        bitmap = new Bitmap(str);
                        Color color0 = bitmap.GetPixel(0, 0);
                        PadBitmap(ref bitmap, new SizeF(shape.Width, shape.Height), true);
                    }
                    else
                    {
                        str = pathTempFolder + string.Format(Strings.D72t4iZ4Ada(57334), DateTimeOffset.Now.Ticks);
                        ShapeCloner.ExportShape(shape, str, false);

                        bitmap = new Bitmap(str);
                    }

                    // Only modes 0 and 1 produce a mask; any other iMetaMethod value leaves mask
                    // null when it reaches CollectRegions.
                    if (iMetaMethod == 0)
                    {
                        mask = BitmapTracer.TraceAlpha(bitmap, 255, 10, true, false);
                    }
                    else if (iMetaMethod == 1)
                    {
                        mask = BitmapTracer.TraceThreshold(bitmap, percentSimple, true, false);
                    }

                    // Freeforms are built in bitmap pixel coordinates, so this offset maps the
                    // bitmap centre onto the shape centre. For example, a 400x300 bitmap and a
                    // shape at left 100, top 50, size 200x100 give 200-(100+100)=0 and
                    // 150-(50+50)=100. Bitmap.Width/2 is integer division, so an odd width of 401
                    // still yields 200.
                    SizeF sf = new SizeF(bitmap.Width / 2 - (shape.Left + shape.Width / 2), bitmap.Height / 2 - (shape.Top + shape.Height / 2));
                    // CollectRegions fills spots with one ArrayList of contours per region, which
                    // is the shape BuildFreeformShapes expects.
                    BitmapTracer.CollectRegions(mask, spots);
                    List<Microsoft.Office.Interop.PowerPoint.Shape> freeforms = BuildFreeformShapes(spots, slide);
                    if (freeforms != null)
                    {
                        GeometryMath.GetBoundsExcluding(freeforms, 1f, 1f, null);
                        // The offset is subtracted, so in the example each freeform moves up by
                        // 100 points and does not move sideways.
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape shape2 in freeforms)
                        {
                            shape2.Left -= sf.Width;
                            shape2.Top -= sf.Height;
                        }

                        try
                        {
                            // Only a single traced outline replaces a picture source. It is
                            // snapped to the source's exact bounds, filled with the copied
                            // picture, and the source is deleted. Failures here are swallowed so
                            // that temporary-file cleanup still runs.
                            if (freeforms.Count == 1)
                            {
                                if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture || shape.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillPicture)
                                {
                                    freeforms[0].Width = shape.Width;
                                    freeforms[0].Height = shape.Height;
                                    freeforms[0].Left = shape.Left;
                                    freeforms[0].Top = shape.Top;
                                    string str2 = ShapeCloner.CopyShapeToFile(shape);
                                    freeforms[0].Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                                    // The image is opened only to read its pixel size, then
                                    // disposed so the file is not held open while UserPicture
                                    // reads it.
                                    if (File.Exists(str2))
                                    {
                                        Image image = Image.FromFile(str2);
                                        SizeF sz0 = new SizeF(image.Size.Width, image.Size.Height);
                                        image.Dispose();
                                        freeforms[0].Fill.UserPicture(str2);
                                        System.Windows.Forms.Application.DoEvents();

                                        // Taking the larger ratio scales the picture to cover the
                                        // shape. For example, a 200x100 shape and a 400x400 image
                                        // give ratios 0.25 and 0.5, so the picture becomes
                                        // 200x200; it fills the width, and the extra height falls
                                        // outside the shape.
                                        float v1 = shape.Height / sz0.Height;
                                        float v2 = shape.Width / sz0.Width;
                                        float fMax = Math.Max(v1, v2);
                                        freeforms[0].PictureFormat.Crop.PictureHeight = sz0.Height * fMax;
                                        freeforms[0].PictureFormat.Crop.PictureWidth = sz0.Width * fMax;
                                    }

                                    // The source is removed only after its picture has been copied
                                    // to a file, because CopyShapeToFile needs the live shape.
                                    shape.Delete();
                                }
                            }
                        }
                        catch { }
                    }

                    // The Bitmap keeps its source file open, so it must be disposed before
                    // File.Delete can remove the temporary export.
                    try
                    {
                        if (bitmap != null)
                        {
                            bitmap.Dispose();
                        }
                        if (File.Exists(str))
                        {
                            File.Delete(str);
                        }
                    }
                    catch { }
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Fills the shape with the picture file at path p, scaled to cover the shape as in the
        /// single-freeform case above. If the file is missing, nothing changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FillShapeWithPicture(Microsoft.Office.Interop.PowerPoint.Shape shape, string p)
        {
            if (File.Exists(p))
            {
                Image image = Image.FromFile(p);
                SizeF sz0 = new SizeF(image.Size.Width, image.Size.Height);
                image.Dispose();
                shape.Fill.UserPicture(p);
                System.Windows.Forms.Application.DoEvents();

                // For example, a 100x100 shape and an 800x400 image give ratios 0.25 and 0.125, so
                // the picture is set to 200x100 and its extra width is cropped by the frame.
                float v1 = shape.Height / sz0.Height;
                float v2 = shape.Width / sz0.Width;
                float fMax = Math.Max(v1, v2);
                shape.PictureFormat.Crop.PictureHeight = sz0.Height * fMax;
                shape.PictureFormat.Crop.PictureWidth = sz0.Width * fMax;
            }
        }

        /// <summary>
        /// Turns traced regions into slide freeforms and returns every created shape as one flat
        /// list across all regions. A null spots list shows a message and returns null, and the
        /// caller checks for that. An empty list returns an empty list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<Microsoft.Office.Interop.PowerPoint.Shape> BuildFreeformShapes(ArrayList spots, Slide slide)
        {
            if (spots == null)
            {
                Dialogs.Show(Strings.D72t4iZ4Ada(196470), null, Strings.D72t4iZ4Ada(52670), Dialogs.MessageButtons2.None, true, true, Strings.D72t4iZ4Ada(52682), Strings.D72t4iZ4Ada(52690), -1, false, Strings.D72t4iZ4Ada(52682), false, Dialogs.MessageButtons.Ok, "");
                return null;
            }
            List<Microsoft.Office.Interop.PowerPoint.Shape> result = new List<Microsoft.Office.Interop.PowerPoint.Shape>();

            // Each region is handled on its own, and its first contour acts as the reference that
            // later contours are tested against.
            for (int n = 0; n < spots.Count; n++)
            {
                Region region_now = new Region();
                RectangleF firstBounds = new RectangleF();

                ArrayList contours = (ArrayList)spots[n];
                Dictionary<Microsoft.Office.Interop.PowerPoint.Shape, bool> overlaps = new Dictionary<Microsoft.Office.Interop.PowerPoint.Shape, bool>();
                for (int i = 0; i < contours.Count; i++)
                {
                    GraphicsPath graphicsPath = new GraphicsPath();
                    Microsoft.Office.Interop.PowerPoint.FreeformBuilder fb = null;

                    // Each contour is an array of PathNode segments. It needs at least one node,
                    // since fb is only created from the first node and is used again by
                    // ConvertToShape.
                    BitmapTracer.PathNode[] arr = (BitmapTracer.PathNode[])contours[i];

                    // The scale factor is applied to every coordinate; at 1 the traced pixel
                    // coordinates are used as slide points unchanged.
                    float percent = 1f;
                    for (int j = 0; j < arr.Length; j++)
                    {
                        // The freeform starts at the first node's StartPoint. Each later segment
                        // only adds its end point, plus control points for curves, because it
                        // continues from the previous end.
                        if (fb == null)
                        {
                            fb = slide.Shapes.BuildFreeform(Microsoft.Office.Core.MsoEditingType.msoEditingAuto, (float)arr[j].StartPoint.X * percent, (float)arr[j].StartPoint.Y * percent);
                        }

                        // Each segment is written twice: to the PowerPoint freeform, and to a GDI+
                        // GraphicsPath that is used only for the overlap test below.
                        if (arr[j].Kind == BitmapTracer.SegmentKind.PathTypeBezier)
                        {
                            graphicsPath.AddBezier((float)arr[j].StartPoint.X * percent, (float)arr[j].StartPoint.Y * percent,
                                (float)arr[j].ControlPoint1.X * percent, (float)arr[j].ControlPoint1.Y * percent,
                                (float)arr[j].ControlPoint2.X * percent, (float)arr[j].ControlPoint2.Y * percent,
                                (float)arr[j].EndPoint.X * percent, (float)arr[j].EndPoint.Y * percent);

                            fb.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentCurve, MsoEditingType.msoEditingCorner,
                                (float)arr[j].ControlPoint1.X * percent, (float)arr[j].ControlPoint1.Y * percent,
                                    (float)arr[j].ControlPoint2.X * percent, (float)arr[j].ControlPoint2.Y * percent,
                                    (float)arr[j].EndPoint.X * percent, (float)arr[j].EndPoint.Y * percent);
                        }
                        else
                        {
                            graphicsPath.AddLine((float)arr[j].StartPoint.X * percent, (float)arr[j].StartPoint.Y * percent,
                                (float)arr[j].EndPoint.X * percent, (float)arr[j].EndPoint.Y * percent);

                            fb.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingAuto,
                                (float)arr[j].EndPoint.X * percent, (float)arr[j].EndPoint.Y * percent, 0, 0, 0, 0);
                        }
                    }

                    // For a later contour, isObj records whether it overlaps the region of the
                    // first contour.
                    bool isObj = false;

                    // The first contour defines the reference region and the size of the test
                    // bitmap used for every later contour in this region.
                    if (i == 0)
                    {
                        region_now = new Region(graphicsPath);

                        firstBounds = graphicsPath.GetBounds();
                    }
                    else
                    {
                        region_now.GetRegionData();
                        Region reg2 = region_now.Clone();
                        reg2.GetRegionData();
                        reg2.Intersect(graphicsPath);
                        reg2.GetRegionData();
                        // The intersection is filled in black on a transparent bitmap sized from
                        // the first contour's bounds plus one pixel. Any pixel with non-zero alpha
                        // marks an overlap; the break only leaves the inner column loop.
                        Bitmap bitmap = new Bitmap((int)(firstBounds.Width + 1), (int)(firstBounds.Height + 1));
                        Graphics graphics = Graphics.FromImage(bitmap);
                        graphics.FillRegion(new SolidBrush(Color.Black), reg2);

                        for (int width = 0; width < bitmap.Width; ++width)
                        {
                            for (int height = 0; height < bitmap.Height; ++height)
                            {
                                var pix = bitmap.GetPixel(width, height);
                                if (pix.A != 0)
                                {
                                    isObj = true;
                                    break;
                                }
                            }
                        }
                    }

                    // ConvertToShape places the freeform on the slide. Each call creates a new
                    // shape, so the shapes used as dictionary keys are unique.
                    overlaps.Add(fb.ConvertToShape(), isObj);
                }


                bool isReverse = false;

                if (overlaps.Count > 1)
                {
                    if (isReverse == true)
                    {
                        List<Microsoft.Office.Interop.PowerPoint.Shape> list_enable = new List<Microsoft.Office.Interop.PowerPoint.Shape>();

                        var item0 = overlaps.ElementAt(0);
                        Microsoft.Office.Interop.PowerPoint.Shape shp = item0.Key;

                        shp.Select();

                        int ieb = 1;
                        for (int i = 1; i < overlaps.Count; i++)
                        {
                            var item1 = overlaps.ElementAt(i);
                            shp = item1.Key;

                            var item = overlaps.ElementAt(i);
                            if (item.Value)
                            {
                                shp.Select(MsoTriState.msoFalse);
                                ieb += 1;
                            }
                            else
                            {
                                list_enable.Add(shp);
                            }
                        }

                        if (ieb > 1)
                        {
                            GetInstance().RunCommand(MergeOperation.ShapesSubtract);
                        }

                        var shp_f = AppState.GetSelectedShapes()[1];
                        shp_f.Fill.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                        shp_f.Fill.ForeColor.RGB = ColorHelpers.ColorConverter.ToOleRgb(Color.DarkGray);
                        shp_f.Line.ForeColor.RGB = ColorHelpers.ColorConverter.ToOleRgb(Color.White);
                        result.Add(shp_f);

                        foreach (var shape in list_enable)
                        {
                            shape.Fill.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                            shape.Fill.ForeColor.RGB = ColorHelpers.ColorConverter.ToOleRgb(Color.DarkGray);
                            if (AppAccessor.GetCurrent().AppType == ApplicationType.APP_WPS)
                            {
                                shape.Line.BackColor.RGB = ColorHelpers.ColorConverter.ToOleRgb(Color.OrangeRed);
                            }
                            else
                            {
                                shape.Line.ForeColor.RGB = ColorHelpers.ColorConverter.ToOleRgb(Color.White);
                            }
                            result.Add(shape);
                        }
                    }
                    else
                    {
                        // Every outline of a multi-contour region is drawn with no fill and a
                        // visible orange-red line. When the host reports APP_WPS, the line's
                        // BackColor is set instead of its ForeColor.
                        foreach (var item in overlaps)
                        {
                            item.Key.Fill.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                            item.Key.Line.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                            if (AppAccessor.GetCurrent().AppType == ApplicationType.APP_WPS)
                            {
                                item.Key.Line.BackColor.RGB = ColorHelpers.ColorConverter.ToOleRgb(Color.OrangeRed);
                            }
                            else
                            {
                                item.Key.Line.ForeColor.RGB = ColorHelpers.ColorConverter.ToOleRgb(Color.OrangeRed);
                            }
                        }

                        foreach (var item in overlaps)
                        {
                            result.Add(item.Key);
                        }
                    }
                }
                else if (overlaps.Count == 1)
                {
                    // A single-contour region keeps its fill unchanged and only gets a visible
                    // orange-red line, using the same APP_WPS colour switch.
                    if (isReverse == false)
                    {
                        if (AppAccessor.GetCurrent().AppType == ApplicationType.APP_WPS)
                        {
                            var item = overlaps.ElementAt(0);
                            item.Key.Line.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                            var item2 = overlaps.ElementAt(0);
                            item2.Key.Line.BackColor.RGB = ColorHelpers.ColorConverter.ToOleRgb(Color.OrangeRed);
                        }
                        else
                        {
                            var item1 = overlaps.ElementAt(0);
                            item1.Key.Line.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                            var item2 = overlaps.ElementAt(0);
                            item2.Key.Line.ForeColor.RGB = ColorHelpers.ColorConverter.ToOleRgb(Color.OrangeRed);
                        }
                    }
                    else
                    {
                        var item1 = overlaps.ElementAt(0);
                        item1.Key.Fill.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                        var item2 = overlaps.ElementAt(0);
                        item2.Key.Fill.ForeColor.RGB = ColorHelpers.ColorConverter.ToOleRgb(Color.DarkGray);
                        var item3 = overlaps.ElementAt(0);
                        item3.Key.Fill.ForeColor.RGB = ColorHelpers.ColorConverter.ToOleRgb(Color.White);
                    }

                    result.Add(overlaps.ElementAt(0).Key);
                }
            }

            return result;
        }

        /// <summary>
        /// Writes the shape to a package file at posterPath and a preview image at previewPath,
        /// both in the temp folder, and returns S_OK only if both files exist afterwards. With
        /// uniqueFlag, the base name is a new Guid string; otherwise it is derived from the shape's
        /// name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HRESULT ExportShapeToTempFiles(Microsoft.Office.Interop.PowerPoint.Shape pShape, ref string posterPath, ref string previewPath, bool uniqueFlag = true)
        {
            int i = 0;
            string pathTempFolder = Path.GetTempPath();
            string tempName = Guid.NewGuid().ToString(Strings.D72t4iZ4Ada(58118));
            if (!uniqueFlag)
            {
                // Several substrings are stripped from the shape name and then the first three
                // characters are dropped. At least three characters must remain after the
                // stripping, or Substring throws and the exception leaves this method.
                tempName = pShape.Name.Replace(Strings.D72t4iZ4Ada(53526), "").Replace(Strings.D72t4iZ4Ada(58124), "").Replace(Strings.D72t4iZ4Ada(57788), "").Replace(Strings.D72t4iZ4Ada(107690), "").Replace(Strings.D72t4iZ4Ada(98302), "").Replace(Strings.D72t4iZ4Ada(106268), "").Replace(Strings.D72t4iZ4Ada(321082), "").Replace(Strings.D72t4iZ4Ada(321088), "").Replace(Strings.D72t4iZ4Ada(60152), "");
                tempName = tempName.Substring(3, tempName.Length - 3);

                // While a candidate file with the poster or preview extension already exists, the
                // name is rebuilt from the shape name, a separator and the current ticks until
                // neither file exists.
                while (File.Exists(pathTempFolder + Strings.D72t4iZ4Ada(58124) + tempName + Strings.D72t4iZ4Ada(276146)) ||
                       File.Exists(pathTempFolder + Strings.D72t4iZ4Ada(58124) + tempName + Strings.D72t4iZ4Ada(276166)))
                {
                    tempName = pShape.Name + Strings.D72t4iZ4Ada(55880) + System.DateTime.Now.Ticks.ToString();
                }
            }
            posterPath = pathTempFolder + tempName + Strings.D72t4iZ4Ada(276146);
            previewPath = pathTempFolder + tempName + Strings.D72t4iZ4Ada(276166);

            // The export is tried at most three times: i goes through 0, 1 and 2 before i++ < 3
            // fails. The loop stops early once both files exist.
            while (i++ < 3)
            {
                TagShapeName(pShape, -1);
                ShapeCloner.SaveShapeAsPackage(pShape, posterPath);

                try
                {
                    float old_width = pShape.Width;
                    float old_height = pShape.Height;
                    bool bChanged = false;
                    var bEnableRatio = pShape.LockAspectRatio;
                    // Shapes narrower or shorter than 200 points are scaled up so that their
                    // longer side is 200 before the preview is rendered. The original size is
                    // restored afterwards.
                    if (pShape.Width < 200f || pShape.Height < 200f)
                    {
                        try
                        {
                            bChanged = true;
                            // The aspect ratio is kept. A 100x50 shape has ratio 2 and becomes
                            // 200x100; a 50x100 shape has ratio 0.5 and becomes 100x200.
                            float f_w_h = pShape.Width / pShape.Height;
                            if (pShape.Width > pShape.Height)
                            {
                                pShape.Width = 200f;
                                pShape.Height = 200f / f_w_h;
                            }
                            else
                            {
                                pShape.Height = 200f;
                                pShape.Width = f_w_h * 200f;
                            }
                        }
                        catch (Exception) { bChanged = false; }
                    }
                    // The preview is rendered into a 200x200 frame with the third size argument of
                    // 50.
                    ImageRenderer.GetInstance().ExportShapeFramed(pShape, previewPath, 200, 200, 50);
                    // LockAspectRatio is set back before the saved width and height are reapplied,
                    // so the shape returns to its recorded size.
                    if (bChanged)
                    {
                        try
                        {
                            pShape.LockAspectRatio = bEnableRatio;
                            pShape.Width = old_width;
                            pShape.Height = old_height;
                        }
                        catch { }
                    }

                    // A partial result is deleted before the next attempt, so a failed attempt
                    // leaves neither file behind.
                    if (File.Exists(posterPath) && File.Exists(previewPath))
                    {
                        break;
                    }
                    else
                    {
                        if (File.Exists(posterPath))
                            File.Delete(posterPath);
                        if (File.Exists(previewPath))
                            File.Delete(previewPath);
                    }
                }
                catch (Exception) { }
            }

            // Even after a break, the files are checked again, so the result reflects what is
            // actually on disk.
            if ((!File.Exists(posterPath) || !File.Exists(previewPath)))
            {
                return HRESULT.S_FAILED;
            }

            return HRESULT.S_OK;
        }

        /// <summary>
        /// Despite the name, the popup is centred on the active window's centre point, not on the
        /// cursor, and then restored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowPopupAtCursor()
        {
            CursorPopup form = CursorPopup.GetInstance();
            System.Drawing.Point pt = AppState.GetActiveWindowCenter();
            // For example, a centre of (800, 450) and a 300x200 form give a location of (650,
            // 350).
            form.Location = new System.Drawing.Point(pt.X - form.Width / 2, pt.Y - form.Height / 2);
            form.RestoreWindow();
        }
    }
}
