/*
 * Fits pictures to target sizes in two ways: as GDI+ bitmaps that are scaled and then cut or
 * padded to an exact pixel size, and as PowerPoint shapes whose size, crop or picture fill is
 * changed in place. The bitmap methods scale the whole source to a rectangle from a fit helper,
 * then copy a frame-sized window of it onto a transparent canvas. The fill methods treat several
 * shapes as one area: each shape gets the same picture as a non-tiled texture at one shared size,
 * offset so the picture is centred on the union of their bounds, so the shapes show adjoining
 * pieces of one picture. Crop values and a per-call GUID are stored as shape tags, and
 * ReadCropValues reads that tag back when a shape's own picture crop can't be read.
 */
#pragma warning disable 1591

namespace ShapeArrangement
{
    using Microsoft.Office.Interop.PowerPoint;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.IO;
    using System.Linq;
    using Microsoft.Office.Core;
    using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
    using ShapeRange = Microsoft.Office.Interop.PowerPoint.ShapeRange;

    internal partial class ShapeArranger
    {
        /// <summary>将图片以指定的尺寸进行裁剪并保存为临时文件</summary>
        /// <param name="sz">要保存到的文件的宽度和高度</param>
        /// <param name="sourceFilePath">源图片文件的路径</param>
        /// <param name="PictureFocusCenter">是否保留图片中心区域</param>
        /// <param name="outPath">输出文件路径，为空时保存到临时文件夹</param>
        /// <returns>裁剪后的临时文件的路径</returns>
        public string SaveFittedImage(SizeF sz, string sourceFilePath, bool PictureFocusCenter = false, string outPath = "")
        {
            // Returns an empty string, not null, when the source file is missing, so callers must
            // test for "" before using the result.
            if (!File.Exists(sourceFilePath))
            {
                return "";
            }
            // shp1 gives both the size the whole source is scaled to (Width, Height) and its
            // offset against the sz frame (Left, Top); a negative offset marks the part that
            // overflows and is cut off below.
            RectangleF shp1 = GetCroppedImageRect(sz, sourceFilePath, PictureFocusCenter);
            SizeF imgsize = Layout.GeometryHelper.GetImagePixelSize(sourceFilePath);
            // When the fit rectangle and the file's pixel size both already match sz within 1e-5,
            // nothing is written and the source path itself is returned, so a caller that later
            // deletes the result deletes the source.
            if (Layout.GeometryHelper.FloatApproxEqual(shp1.Width, sz.Width, 1e-05f) && Layout.GeometryHelper.FloatApproxEqual(shp1.Height, sz.Height, 1e-05f)
                    && Layout.GeometryHelper.FloatApproxEqual(imgsize.Width, sz.Width, 1e-05f) && Layout.GeometryHelper.FloatApproxEqual(imgsize.Height, sz.Height, 1e-05f))
            {
                return sourceFilePath;
            }
            // 96 is only the fallback; the screen DPI read below replaces it and is stamped on
            // both bitmaps.
            float dpiX = 96;
            float dpiY = 96;
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                dpiX = g.DpiX;
                dpiY = g.DpiY;
            }
            // Left and Top are truncated toward zero while Width and Height are rounded, e.g. a
            // fit of (-24.7, 0, 149.6, 100) becomes (-24, 0, 150, 100).
            Rectangle rc1 = new Rectangle((int)shp1.Left, (int)shp1.Top, (int)Math.Round(shp1.Width), (int)Math.Round(shp1.Height));

            Bitmap sourceImage = (Bitmap)Image.FromFile(sourceFilePath);
            // First pass: the whole source, with no cropping, is resampled into a bitmap of
            // exactly rc1's size.
            Bitmap image = new Bitmap((int)rc1.Width, (int)rc1.Height);
            image.SetResolution(dpiX, dpiY);
            using (Graphics g = Graphics.FromImage(image))
            {
                g.Clear(Color.Transparent);
                g.CompositingQuality = CompositingQuality.HighQuality;
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(sourceImage, new Rectangle(0, 0, (int)rc1.Width, (int)rc1.Height), new RectangleF(0f, 0f, sourceImage.Width, sourceImage.Height), GraphicsUnit.Pixel);
                g.Flush();
            }
            // Disposing the source once the scaled copy exists releases the lock Image.FromFile
            // keeps on the file.
            sourceImage.Dispose();

            // Adding 0.5 before rounding makes a fractional size round up, e.g. a width of 100.2
            // gives Math.Round(100.7) = 101 pixels.
            Bitmap imageOut = new Bitmap((int)Math.Round(sz.Width + 0.5f), (int)Math.Round(sz.Height + 0.5f));
            imageOut.SetResolution(dpiX, dpiY);
            using (Graphics g = Graphics.FromImage(imageOut))
            {
                // Clearing to transparent means any area the scaled image doesn't reach stays
                // empty.
                g.Clear(Color.Transparent);
                g.CompositingQuality = CompositingQuality.HighQuality;
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                // Second pass copies a canvas-sized window of the scaled image. Only one axis is
                // shifted: Left is tested first, so a non-zero Left means Top is ignored. A
                // negative Left means the scaled image is wider than the frame, so the window
                // starts |Left| pixels in; e.g. a 150×100 scale with Left -25 into a 100×100 frame
                // keeps columns 25 to 125, the middle.
                if (rc1.Left < 0)
                {
                    g.DrawImage(image, new Rectangle(0, 0, (int)sz.Width, (int)sz.Height), new RectangleF(Math.Abs(rc1.Left), 0f, imageOut.Width, imageOut.Height), GraphicsUnit.Pixel);
                }
                else if (rc1.Left > 0)
                {
                    g.DrawImage(image, new Rectangle(Math.Abs(rc1.Left), 0, (int)sz.Width, (int)sz.Height), new RectangleF(0f, 0f, imageOut.Width, imageOut.Height), GraphicsUnit.Pixel);
                }
                else if (rc1.Top < 0)
                {
                    g.DrawImage(image, new Rectangle(0, 0, (int)sz.Width, (int)sz.Height), new RectangleF(0f, Math.Abs(rc1.Top), imageOut.Width, imageOut.Height), GraphicsUnit.Pixel);
                }
                else if (rc1.Top > 0)
                {
                    g.DrawImage(image, new Rectangle(0, Math.Abs(rc1.Top), (int)sz.Width, (int)sz.Height), new RectangleF(0f, 0f, imageOut.Width, imageOut.Height), GraphicsUnit.Pixel);
                }
                else
                {
                    // With no offset the scaled image is copied from its top-left corner.
                    g.DrawImage(image, new Rectangle(0, 0, (int)sz.Width, (int)sz.Height), new RectangleF(0f, 0f, imageOut.Width, imageOut.Height), GraphicsUnit.Pixel);
                }
                g.Flush();
            }
            // The default name is the current tick count plus the source extension, in the user's
            // temp folder; the file is left there for the caller to remove.
            if (outPath == "")
            {
                outPath = Path.GetTempPath() + DateTime.Now.Ticks.ToString() + Path.GetExtension(sourceFilePath);
            }

            imageOut.Save(outPath);
            return outPath;
        }

        /// <summary>将图片以指定的尺寸进行裁剪</summary>
        /// <param name="sz">要输出的图片的宽度和高度</param>
        /// <param name="sourceImage">源图片</param>
        /// <param name="PictureFocusCenter">是否保留图片中心区域</param>
        /// <returns>裁剪后的图片</returns>
        public Bitmap FitBitmap(SizeF sz, Bitmap sourceImage, bool PictureFocusCenter = false, string outPath = "")
        {
            // Same two-pass fit as SaveFittedImage, but on an in-memory bitmap, with the fit
            // rectangle taken from ComputeFitRectangle on the bitmap's pixel size.
            RectangleF shp1 = ComputeFitRectangle(sz, new SizeF(sourceImage.Width, sourceImage.Height), PictureFocusCenter);
            if (Layout.GeometryHelper.FloatApproxEqual(shp1.Width, sz.Width, 1e-05f) && Layout.GeometryHelper.FloatApproxEqual(shp1.Height, sz.Height, 1e-05f)
                    && Layout.GeometryHelper.FloatApproxEqual(sourceImage.Height, sz.Height, 1e-05f)
                    && Layout.GeometryHelper.FloatApproxEqual(sourceImage.Height, sz.Height, 1e-05f))
            {
                // Here the caller's own bitmap comes back, so result and input may be the same
                // object; otherwise a new bitmap is returned that the caller owns, and sourceImage
                // is not disposed.
                return sourceImage;
            }
            float dpiX = 96;
            float dpiY = 96;
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                dpiX = g.DpiX;
                dpiY = g.DpiY;
            }
            Rectangle rc1 = new Rectangle((int)shp1.Left, (int)shp1.Top, (int)Math.Round(shp1.Width), (int)Math.Round(shp1.Height));

            Bitmap image = new Bitmap((int)rc1.Width, (int)rc1.Height);
            image.SetResolution(dpiX, dpiY);
            using (Graphics g = Graphics.FromImage(image))
            {
                g.Clear(Color.Transparent);
                g.CompositingQuality = CompositingQuality.HighQuality;
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(sourceImage, new Rectangle(0, 0, (int)rc1.Width, (int)rc1.Height), new RectangleF(0f, 0f, sourceImage.Width, sourceImage.Height), GraphicsUnit.Pixel);
                g.Flush();
            }

            Bitmap imageOut = new Bitmap((int)Math.Round(sz.Width + 0.5f), (int)Math.Round(sz.Height + 0.5f));
            imageOut.SetResolution(dpiX, dpiY);
            using (Graphics g = Graphics.FromImage(imageOut))
            {
                g.Clear(Color.Transparent);
                g.CompositingQuality = CompositingQuality.HighQuality;
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                // The offset branches mirror SaveFittedImage: one axis only, Left before Top,
                // negative meaning crop and positive meaning transparent margin.
                if (rc1.Left < 0)
                {
                    g.DrawImage(image, new Rectangle(0, 0, (int)sz.Width, (int)sz.Height), new RectangleF(Math.Abs(rc1.Left), 0f, imageOut.Width, imageOut.Height), GraphicsUnit.Pixel);
                }
                else if (rc1.Left > 0)
                {
                    g.DrawImage(image, new Rectangle(Math.Abs(rc1.Left), 0, (int)sz.Width, (int)sz.Height), new RectangleF(0f, 0f, imageOut.Width, imageOut.Height), GraphicsUnit.Pixel);
                }
                else if (rc1.Top < 0)
                {
                    g.DrawImage(image, new Rectangle(0, 0, (int)sz.Width, (int)sz.Height), new RectangleF(0f, Math.Abs(rc1.Top), imageOut.Width, imageOut.Height), GraphicsUnit.Pixel);
                }
                else if (rc1.Top > 0)
                {
                    g.DrawImage(image, new Rectangle(0, Math.Abs(rc1.Top), (int)sz.Width, (int)sz.Height), new RectangleF(0f, 0f, imageOut.Width, imageOut.Height), GraphicsUnit.Pixel);
                }
                else
                {
                    g.DrawImage(image, new Rectangle(0, 0, (int)sz.Width, (int)sz.Height), new RectangleF(0f, 0f, imageOut.Width, imageOut.Height), GraphicsUnit.Pixel);
                }
                g.Flush();
            }

            return imageOut;
        }

        /// <summary>把形状的填充调整为跟幻灯片一样大小</summary>
        /// <param name="shp"></param>
        /// <param name="PictureFocusCenter">是否以调整填充的中心为重点来调整，为否时是以调整的左上角开始</param>
        public void CropToSlideSize(Shape shp, bool PictureFocusCenter = false)
        {
            PowerPointTools2.PowerPointHelpers.GetSlideSize();
            // Crops to the slide's size with anchor 0, so any excess is removed equally from both
            // sides.
            CropPictureToSize(shp, PowerPointTools2.PowerPointHelpers.GetSlideSize(), PictureFocusCenter, anchor: 0);
        }
        /// <summary>把形状的填充调整为指定大小</summary>
        /// <param name="shp"></param>
        /// <param name="size">要调整的大小，单位是磅(点)</param>
        /// <param name="PictureFocusCenter">是否以调整填充的中心为重点来调整，为否时是以调整的左上角开始</param>
        /// <param name="anchor">裁剪的方向，0为两边平均裁剪</param>
        public void CropPictureToSize(Shape shp, System.Drawing.SizeF size, bool PictureFocusCenter = false, int anchor = 0)
        {
            // With focus on, a shape smaller than size in either direction is first scaled up,
            // keeping its aspect ratio, until it covers size; the crop below then trims the
            // overflow.
            if (PictureFocusCenter)
            {
                if (shp.Type == Microsoft.Office.Core.MsoShapeType.msoPicture || shp.Type == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture)
                {
                    if (shp.Height < size.Height || shp.Width < size.Width)
                    {
                        float ratioH = size.Height / shp.Height;
                        float ratioW = size.Width / shp.Width;
                        // The larger ratio wins so both sides reach at least the target. E.g. a
                        // 200×100 shape and size 300×300 give ratioH 3 and ratioW 1.5, so the
                        // shape becomes 600×300 and only the width needs cropping.
                        if (ratioH > ratioW)
                        {
                            shp.Width = shp.Width * ratioH;
                            shp.Height = size.Height;
                        }
                        else
                        {
                            shp.Height = shp.Height * ratioW;
                            shp.Width = size.Width;
                        }
                    }
                }
                else if (shp.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillPicture)
                {
                    if (shp.PictureFormat.Crop.PictureHeight < size.Height || shp.PictureFormat.Crop.PictureWidth < size.Width)
                    {
                        float ratioH = size.Height / shp.PictureFormat.Crop.PictureHeight;
                        float ratioW = size.Width / shp.PictureFormat.Crop.PictureWidth;
                        if (ratioH > ratioW)
                        {
                            shp.PictureFormat.Crop.PictureWidth = shp.PictureFormat.Crop.PictureWidth * ratioH;
                            shp.PictureFormat.Crop.PictureHeight = size.Height;
                        }
                        else
                        {
                            shp.PictureFormat.Crop.PictureHeight = shp.PictureFormat.Crop.PictureHeight * ratioW;
                            shp.PictureFormat.Crop.PictureWidth = size.Width;
                        }
                    }
                }
            }
            // before captures the size after any enlargement; the crop amounts below are computed
            // from it.
            RectangleF before = new RectangleF(shp.Left, shp.Top, shp.Width, shp.Height);
            //必须加这个判断，以避免误差造成的死循环
            float diffH = shp.Height - size.Height;
            if (shp.Height > size.Height && Math.Abs(diffH) > 2)
            {
                // Rather than assuming one crop unit removes one unit of height, a probe crop of 1
                // is applied and the height it removes is measured, giving height lost per crop
                // unit.
                float hbefore = shp.Height;
                shp.PictureFormat.CropTop = shp.PictureFormat.CropTop + 1;
                float hRatioPerCrop = hbefore - shp.Height;
                if (anchor == 0)
                {
                    // Anchor 0 splits the excess evenly; e.g. before.Height 600, target 300 and 1
                    // unit of height per crop unit give CropTop and CropBottom of 150 each. This
                    // assignment replaces the probe value.
                    shp.PictureFormat.CropTop = (before.Height - size.Height) / 2 / hRatioPerCrop;
                    shp.PictureFormat.CropBottom = shp.PictureFormat.CropTop;
                }
                else if (anchor == 1 || anchor == 3)
                {
                    shp.PictureFormat.CropBottom = (before.Height - size.Height) / hRatioPerCrop;
                }
                else if (anchor == 2 || anchor == 4)
                {
                    shp.PictureFormat.CropTop = (before.Height - size.Height) / hRatioPerCrop;
                }
            }
            // The width pass repeats the height pass with CropLeft and CropRight; diffH here holds
            // the width difference.
            diffH = shp.Width - size.Width;
            if (shp.Width > size.Width && Math.Abs(diffH) > 2)
            {
                float wbefore = shp.Width;
                shp.PictureFormat.CropLeft = shp.PictureFormat.CropLeft + 1;
                float wRatioPerCrop = wbefore - shp.Width;
                if (anchor == 0)
                {
                    shp.PictureFormat.CropLeft = (before.Width - size.Width) / 2 / wRatioPerCrop;
                    shp.PictureFormat.CropRight = shp.PictureFormat.CropLeft;
                }
                else if (anchor == 1 || anchor == 3)
                {
                    shp.PictureFormat.CropRight = (before.Width - size.Width) / wRatioPerCrop;
                }
                else if (anchor == 2 || anchor == 4)
                {
                    shp.PictureFormat.CropLeft = (before.Width - size.Width) / wRatioPerCrop;
                }
            }
        }

        /// <summary>获取图片截取的数值</summary>
        /// <param name="shape"></param>
        /// <param name="picWidth"></param>
        /// <param name="picHeight"></param>
        /// <param name="cropLeft"></param>
        /// <param name="cropTop"></param>
        public void ReadCropValues(Shape shape, out float picWidth, out float picHeight, out float cropLeft, out float cropTop)
        {
            // All four outputs start at zero, so a shape with no readable crop and no tag reports
            // zeros; FillShapesWithPicture treats a zero width or height as a cue to measure the
            // image instead.
            picWidth = 0;
            picHeight = 0;
            cropLeft = 0;
            cropTop = 0;
            try
            {
                picWidth = shape.PictureFormat.Crop.PictureWidth;
                picHeight = shape.PictureFormat.Crop.PictureHeight;
                cropLeft = shape.PictureFormat.CropLeft;
                cropTop = shape.PictureFormat.CropTop;
            }
            catch
            {
                // When the picture crop can't be read, the values come from the tag that
                // FillShapesWithPicture and FillShapesWithScaledPicture write on the group under
                // the same string-table key: four semicolon-separated numbers in the order width,
                // height, left, top.
                string s = PowerPointTools2.PowerPointHelpers.GetShapeTagValue(shape, Resources3.StringTable.GetString2(64246));
                if (!string.IsNullOrEmpty(s))
                {
                    string[] temp = s.Split(';');
                    // A tag with any other field count leaves the zeros; a field float.Parse
                    // rejects throws out of this method, since the parse runs inside the catch
                    // block.
                    if (temp.Length == 4)
                    {
                        picWidth = float.Parse(temp[0]);
                        picHeight = float.Parse(temp[1]);
                        cropLeft = float.Parse(temp[2]);
                        cropTop = float.Parse(temp[3]);
                    }
                }
            }
        }
        /// <summary>
        /// Returns the non-group leaves of shp in order. Groups are really ungrouped on the slide
        /// at every nesting level, so the original group objects are disbanded and the caller must
        /// regroup if needed.
        /// </summary>
        private List<Shape> FlattenShapes(Shape shp)
        {
            List<Shape> list = new List<Shape>();
            if (shp.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
            {
                //取消组合
                ShapeRange shapesGrouped = shp.Ungroup();
                //遍历里面的每个对象
                foreach (Shape shape in shapesGrouped)
                {
                    //递归取消里面的组合，然后把结果添加到List中
                    list.AddRange(FlattenShapes(shape));
                }
            }
            else
            {
                list.Add(shp);
            }
            return list;
        }
        /// <summary>用图片去填充形状的方法</summary>
        /// <param name="shps">要填充的形状</param>
        /// <param name="filePath">图片文件的路径</param>
        /// <param name="cropSourceShape">从这个形状读取裁剪数值，为空时使用第一个形状</param>
        /// <param name="shapeToImport">指定的组合，填充后会在这个组合上记录填充信息</param>
        /// <param name="DeletePicAfterSet">用过后删除该文件</param>
        public void FillShapesWithPicture(List<Shape> shps, string filePath, Shape cropSourceShape = null, Shape shapeToImport = null, bool DeletePicAfterSet = false, bool reserved = false)
        {
            //如果是WPS则单独处理，不在这里处理
            if (App.Animation.Shared.AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.APP_WPS)
            {
                // Under WPS the picture goes to TileImageAcrossShapes and none of the checks, tags
                // or deletion below apply.
                TileImageAcrossShapes(shps, filePath);
                return;
            }

            if (!File.Exists(filePath) || shps.Count == 0)
            {
                return;
            }
            PowerPointTools2.PowerPointHelpers.StartUndoEntry();
            // The two tests are independent: one shape may be rotated and a different one
            // non-rectangular and the set still counts.
            bool areIndependentShapes = shps.Any(HasRotation)
                                        && shps.Any(IsNotRectangle);
            List<Shape> shapesCanNotFillGroup = new List<Shape>();
            bool groupIsReally = false;
            // A shapeToImport that is not a group leaves groupIsReally false; without one, the
            // first shape's parent group decides, and if reading ParentGroup throws the shapes
            // count as ungrouped.
            if (shapeToImport != null)
            {
                groupIsReally = shapeToImport.Type == Microsoft.Office.Core.MsoShapeType.msoGroup;    //为具体指定的组合，必须是组合
            }
            else
            {
                try
                {
                    groupIsReally = shps[0].ParentGroup.Type == Microsoft.Office.Core.MsoShapeType.msoGroup;
                }
                catch
                {
                    groupIsReally = false;
                }
            }
            if (groupIsReally)
            {
                // For such sets the group is taken apart down to its leaves, regrouped after
                // filling, and the working list narrows to shapes passing HasPictureOrTextureFill.
                if (areIndependentShapes)
                {
                    shapesCanNotFillGroup = FlattenShapes(shapeToImport ?? shps[0].ParentGroup);
                    shps = shps.Where(HasPictureOrTextureFill).ToList();
                }
            }

            float shapeWidthFormatFactor = 1.0f;
            float shapeHeightFormatFactor = 1.0f;
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                // The factors convert points to screen pixels: at 96 DPI each is 96/72 ≈ 1.333, so
                // a 72-point shape is 96 pixels wide.
                shapeWidthFormatFactor = g.DpiX / 72.0f;
                shapeHeightFormatFactor = g.DpiY / 72.0f;
            }

            //步骤一：获取所有形状的整体范围
            RectangleF shapesBounds = Layout.GeometryHelper.GetBoundsExcluding(shps, shapeWidthFormatFactor, shapeHeightFormatFactor, null);
            // The GUID tags every shape filled by this call, and its group, with one value so the
            // batch can be found again.
            string tempKeySign = Guid.NewGuid().ToString();

            //步骤二：读取裁剪数值
            float cropRight = 0;
            float cropBottom = 0;
            float cropLeft = 0;
            float cropTop = 0;
            // ReadCropValues writes its width and height outputs into cropRight and cropBottom, so
            // from here those names carry the picture's width and height, and cropLeft and cropTop
            // its stored offsets.
            if (cropSourceShape != null)
            {
                ReadCropValues(cropSourceShape, out cropRight, out cropBottom, out cropLeft, out cropTop);
            }
            else
            {
                ReadCropValues(shps[0], out cropRight, out cropBottom, out cropLeft, out cropTop);
            }

            //获取图像的尺寸
            if (shps.Count == 1 || Math.Abs(cropRight) < 1e-06 || Math.Abs(cropBottom) < 1e-06)
            {
                // A single shape, or a zero width or height, triggers a fresh size: one shape gets
                // the file's fit rectangle for its own size with centre focus; several shapes get
                // the image's pixel dimensions.
                if (shps.Count == 1)
                {
                    RectangleF fitRect = ComputeFitRectangleForFile(new SizeF(shps[0].Width, shps[0].Height), filePath, true);
                    cropRight = fitRect.Width;
                    cropBottom = fitRect.Height;
                }
                else
                {
                    using (Image sampleImg = Image.FromFile(filePath))
                    {
                        cropRight = sampleImg.Width;
                        cropBottom = sampleImg.Height;
                    }
                }
            }

            // Each shape gets the whole picture at the shared size and only the offset differs, so
            // together they show one picture spread over the combined bounds.
            foreach (Shape shp in shps)
            {
                // A failure on one shape is swallowed and the loop moves on, so that shape may be
                // left unfilled or half-filled.
                try
                {
                    // The texture is loaded non-tiled and not rotating with the shape, so the
                    // picture stays upright and aligned across rotated shapes.
                    shp.Fill.UserTextured(filePath);
                    shp.Fill.TextureTile = MsoTriState.msoFalse;
                    shp.Fill.RotateWithObject = MsoTriState.msoFalse;
                    //多选时旋转的非矩形形状使用渲染后的范围
                    RectangleF shapeBounds;
                    // With several shapes, a rotated non-rectangle uses its rendered bounds rather
                    // than its frame; a single shape always uses GetShapeBounds.
                    if (shps.Count > 1 && Math.Abs(shp.Rotation) > 1e-06 && shp.AutoShapeType != MsoAutoShapeType.msoShapeRectangle)
                    {
                        shapeBounds = Layout.GeometryHelper.GetRenderedBounds(shp, shapeWidthFormatFactor, shapeHeightFormatFactor);
                    }
                    else
                    {
                        shapeBounds = Layout.GeometryHelper.GetShapeBounds(shp, shapeWidthFormatFactor, shapeHeightFormatFactor);
                    }
                    shp.PictureFormat.Crop.PictureWidth = cropRight;
                    shp.PictureFormat.Crop.PictureHeight = cropBottom;
                    // The offset moves the picture centre from the shape centre to the combined
                    // centre, minus the stored left offset, then converts pixels to points. E.g.
                    // combined bounds 0–400 px (centre 200) and a shape at 0 with width 100
                    // (centre 50), cropLeft 0: (200 − 50) / 1.333 = 112.5 points.
                    shp.PictureFormat.Crop.PictureOffsetX = (shapesBounds.Right - shapesBounds.Width / 2 - shapeBounds.X - shapeBounds.Width / 2  //取中点至群组中点
                        - cropLeft) / shapeWidthFormatFactor;    //换算成磅
                    shp.PictureFormat.Crop.PictureOffsetY = (shapesBounds.Bottom - shapesBounds.Height / 2 - shapeBounds.Y - shapeBounds.Height / 2  //取中点至群组中点
                        - cropTop) / shapeHeightFormatFactor;
                    PowerPointTools2.PowerPointHelpers.SetShapeTag(shp, Resources3.StringTable.GetString2(64280), tempKeySign);
                }
                catch (Exception) { }
            }
            // Shapes taken out of the group earlier are grouped again and the new group is
            // selected; it replaces shapeToImport as the shape that carries the tags.
            if (shapesCanNotFillGroup.Count > 0)
            {
                shapeToImport = PowerPointTools2.PowerPointHelpers.ToShapeRange(shapesCanNotFillGroup).Group();
                shapeToImport.Select(MsoTriState.msoTrue);
            }
            if (shapeToImport != null)
            {
                // The group tag stores width, height, left and top through a string-table format;
                // ReadCropValues parses this tag when a later call reads crop values from the
                // group.
                PowerPointTools2.PowerPointHelpers.SetShapeTag(shapeToImport, Resources3.StringTable.GetString2(64246), string.Format(Resources3.StringTable.GetString2(64314), cropRight, cropBottom, cropLeft, cropTop));
                PowerPointTools2.PowerPointHelpers.SetShapeTag(shapeToImport, Resources3.StringTable.GetString2(64280), tempKeySign);
            }

            try
            {
                // The file is deleted only on request; a deletion error is ignored and leaves the
                // file on disk.
                if (DeletePicAfterSet)
                {
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                }
            }
            catch { }
        }

        public void FillShapeRangeWithPicture(ShapeRange shps, string picFilePath, Shape cropSourceShape = null, Shape shapeToImport = null, bool DeletePicAfterSet = false)
        {
            // Converts the range to a list and always passes false for reserved.
            FillShapesWithPicture(shps.Cast<Shape>().ToList(), picFilePath, cropSourceShape, shapeToImport, DeletePicAfterSet, false);
        }
        /// <summary>用图片去填充形状</summary>
        public void FillShapesWithScaledPicture(List<Shape> shps, string picFilePath, bool FillInsideTheShape = false,
            Shape shapeToImport = null, Shape groupShape = null, bool DeletePicAfterSet = false)
        {
            // There is no WPS branch or empty-list check here: shps[0] is read below, so at least
            // one shape is required.
            if (!File.Exists(picFilePath))
            {
                return;
            }
            bool groupIsReally = false;
            Shape parentGroup = null;
            if (groupShape != null)
            {
                groupIsReally = groupShape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup;    //为具体指定的组合，必须是组合
            }
            else
            {
                // Without groupShape the first shape's parent group is used; if that read throws,
                // a first shape that is itself a group becomes the parent and its members replace
                // the list.
                try
                {
                    groupIsReally = shps[0].ParentGroup.Type == Microsoft.Office.Core.MsoShapeType.msoGroup;
                    parentGroup = shps[0].ParentGroup;
                }
                catch
                {
                    groupIsReally = shps[0].Type == Microsoft.Office.Core.MsoShapeType.msoGroup;
                    if (groupIsReally)//如果它已经是一个组合了
                    {
                        parentGroup = shps[0];
                        shps = shps[0].GroupItems.Cast<Shape>().ToList();
                    }
                }
            }


            // Same any-and-any rule as FillShapesWithPicture, with different helpers; unlike it,
            // the list is not filtered after the group is taken apart.
            bool areIndependentShapes = shps.Any(HasNonZeroNormalizedRotation)
                                        && shps.Any(IsNotRectangleShape);
            List<Shape> shapesCanNotFillGroup = new List<Shape>();

            if (groupIsReally)
            {
                if (areIndependentShapes)
                {
                    shapesCanNotFillGroup = FlattenShapes(groupShape ?? parentGroup);
                }
            }

            #region 读取裁剪数值并计算填充图片的大小
            float cropRight = 0;
            float cropBottom = 0;
            float cropLeft = 0;
            float cropTop = 0;
            // Crop values come from shapeToImport here, not groupShape, and only cropLeft and
            // cropTop survive: width and height are overwritten from sizeOut below.
            if (shapeToImport != null)
            {
                ReadCropValues(shapeToImport, out cropRight, out cropBottom, out cropLeft, out cropTop);
            }
            else
            {
                ReadCropValues(shps[0], out cropRight, out cropBottom, out cropLeft, out cropTop);
            }

            Graphics g2 = Graphics.FromHwnd(IntPtr.Zero);
            float shapeWidthFormatFactor1 = g2.DpiX / 72.0f;
            float shapeHeightFormatFactor2 = g2.DpiY / 72.0f;
            RectangleF shapesBounds1 = Layout.GeometryHelper.GetBoundsExcluding(shps, shapeWidthFormatFactor1, shapeHeightFormatFactor2, null);
            string tempKeySign = Guid.NewGuid().ToString();
            // The picture is fitted to the whole combined bounds; FillInsideTheShape false asks
            // GetCroppedImageRect for centre focus, true turns it off.
            RectangleF sizeOut = GetCroppedImageRect(new SizeF(shapesBounds1.Width, shapesBounds1.Height), picFilePath, !FillInsideTheShape);
            // Pixels back to points: a 400-pixel fit at 96 DPI becomes 400 / 96 × 72 = 300 points.
            cropRight = sizeOut.Width / g2.DpiX * 72;
            cropBottom = sizeOut.Height / g2.DpiX * 72;
            #endregion

            foreach (Shape shp in shps)
            {
                // Lines are skipped and get no fill or tag.
                if (shp.Type == MsoShapeType.msoLine)
                {
                    continue;
                }
                // No try/catch here: an exception on one shape ends the whole call, leaving later
                // shapes unfilled and no group tags written.
                shp.Fill.UserTextured(picFilePath);
                shp.Fill.TextureTile = MsoTriState.msoFalse;
                shp.Fill.RotateWithObject = MsoTriState.msoFalse;

                // Rotation is taken modulo 360, so 360 or -360 counts as unrotated; rotated
                // non-rectangles use rendered bounds even when only one shape is filled.
                RectangleF shapeBounds = Math.Abs(shp.Rotation % 360) > 1e-06 && shp.AutoShapeType != MsoAutoShapeType.msoShapeRectangle
                    ? Layout.GeometryHelper.GetRenderedBounds(shp, shapeWidthFormatFactor1, shapeHeightFormatFactor2)
                    : Layout.GeometryHelper.GetShapeBounds(shp, shapeWidthFormatFactor1, shapeHeightFormatFactor2);
                shp.PictureFormat.Crop.PictureWidth = cropRight;
                shp.PictureFormat.Crop.PictureHeight = cropBottom;
                // Same centring offset as FillShapesWithPicture, converted to points by dividing
                // by DPI and multiplying by 72.
                shp.PictureFormat.Crop.PictureOffsetX = (shapesBounds1.Right - shapesBounds1.Width / 2 - shapeBounds.X - shapeBounds.Width / 2
                       - cropLeft) / g2.DpiX * 72;
                shp.PictureFormat.Crop.PictureOffsetY = (shapesBounds1.Bottom - shapesBounds1.Height / 2 - shapeBounds.Y - shapeBounds.Height / 2
                     - cropTop) / g2.DpiY * 72;
                // The batch tag uses a different string-table key from the one
                // FillShapesWithPicture writes.
                PowerPointTools2.PowerPointHelpers.SetShapeTag(shp, Resources3.StringTable.GetString2(64348), tempKeySign);
            }
            // Taken-apart shapes are regrouped and selected, and groupShape then carries the tags.
            if (shapesCanNotFillGroup.Count > 0)
            {
                groupShape = PowerPointTools2.PowerPointHelpers.ToShapeRange(shapesCanNotFillGroup).Group();
                groupShape.Select(MsoTriState.msoTrue);
            }
            if (groupShape != null)
            {
                PowerPointTools2.PowerPointHelpers.SetShapeTag(groupShape, Resources3.StringTable.GetString2(64246), string.Format(Resources3.StringTable.GetString2(64314), cropRight, cropBottom, cropLeft, cropTop));
                PowerPointTools2.PowerPointHelpers.SetShapeTag(groupShape, Resources3.StringTable.GetString2(64348), tempKeySign);
            }
            try
            {
                if (DeletePicAfterSet)
                {
                    if (File.Exists(picFilePath))
                    {
                        File.Delete(picFilePath);
                    }
                }
            }
            catch { }
        }
    }
}
