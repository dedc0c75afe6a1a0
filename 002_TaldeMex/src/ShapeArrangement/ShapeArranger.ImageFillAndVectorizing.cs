/*
 * Fills slide shapes with a picture and turns shapes into traced outline shapes, and also offers
 * static file and folder pickers. The FillShapesWithImage overloads check the host's AppType: for
 * APP_WPS they call TileImageAcrossShapes, otherwise FillShapesWithScaledPicture. VectorizeShapes
 * exports each shape to a temporary image and builds a boolean mask from alpha or a threshold. It
 * collects regions from the mask, creates shapes on the slide with BuildShapeRegions and moves
 * them by an offset. When one region comes from a picture, it refills that shape with the original
 * picture and deletes the source. FillShapeWithPicture sizes a picture fill so that it covers the
 * shape.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Dialogs3;
using Layout;
using ShapeNameTranslation;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointTools2;
using static SyvoMex.TaldeMex;
using Resources3;

namespace ShapeArrangement
{
    internal partial class ShapeArranger
    {
        /// <summary>
        /// ShapeRange overload: copies the range into a list and routes it like the list overload,
        /// but always passes false for secondOption.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FillShapesWithImage(ShapeRange shapeRange, string imagePath, bool option = false, Shape firstReference = null, Shape secondReference = null)
        {
            if (App.Animation.Shared.AnimationStore.CurrentAnimation.AppType == ApplicationType.APP_WPS)
            {
                this.TileImageAcrossShapes(shapeRange.Cast<Shape>().ToList<Shape>(), imagePath);
                return;
            }
            this.FillShapesWithScaledPicture(shapeRange.Cast<Shape>().ToList<Shape>(), imagePath, option, firstReference, secondReference, false);
        }

        /// <summary>
        /// List overload: APP_WPS hosts get a shared tiled texture, and other hosts get the
        /// scaled-picture path with both options and reference shapes passed through.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FillShapesWithImage(List<Shape> shapes, string imagePath, bool option = false, Shape firstReference = null, Shape secondReference = null, bool secondOption = false)
        {
            if (App.Animation.Shared.AnimationStore.CurrentAnimation.AppType == ApplicationType.APP_WPS)
            {
                this.TileImageAcrossShapes(shapes, imagePath);
                return;
            }
            this.FillShapesWithScaledPicture(shapes, imagePath, option, firstReference, secondReference, secondOption);
        }

        /// <summary>
        /// Does nothing if the file is missing. One shape gets the image as a single untiled
        /// texture. Several shapes share one fitted texture: each is tiled and offset by its
        /// distance from the union bounds, so the image reads as one picture across the group.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void TileImageAcrossShapes(List<Shape> shapes, string imagePath)
        {
            if (!File.Exists(imagePath))
            {
                return;
            }
            if (shapes.Count == 1)
            {
                shapes[0].Fill.UserTextured(imagePath);
                shapes[0].Fill.TextureTile = MsoTriState.msoFalse;
                shapes[0].Fill.RotateWithObject = MsoTriState.msoFalse;
                return;
            }
            // The 1.3333334 default equals 96/72, and the screen DPI read from the desktop
            // Graphics replaces it. Bounds are measured in pixels at this scale.
            float dpiScaleX = 1.3333334f;
            float dpiScaleY = 1.3333334f;
            Graphics graphics = Graphics.FromHwnd(IntPtr.Zero);
            dpiScaleX = graphics.DpiX / 72f;
            dpiScaleY = graphics.DpiY / 72f;
            RectangleF bounds = GeometryHelper.GetBoundsExcluding(shapes, dpiScaleX, dpiScaleY, null);
            // The fitted image is saved once at the union size, and every shape in the loop points
            // at this same file.
            string texturePath = GetInstance().SaveFittedImage(bounds.Size, imagePath, true, "");
            using (List<Shape>.Enumerator enumerator = shapes.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Shape shape = enumerator.Current;
                    RectangleF shapeBounds = GeometryHelper.GetShapeBounds(shape, dpiScaleX, dpiScaleY);
                    shape.Fill.UserTextured(texturePath);
                    shape.Fill.TextureTile = MsoTriState.msoTrue;
                    shape.Fill.RotateWithObject = MsoTriState.msoFalse;
                    // The offset is the union origin minus the shape origin, converted from pixels
                    // back to points. At 96 DPI, with a union X of 100 px and a shape X of 160 px,
                    // (100 - 160) / 96 * 72 = -45 pt.
                    shape.Fill.TextureOffsetX = (bounds.X - shapeBounds.X) / graphics.DpiX * 72f;
                    shape.Fill.TextureOffsetY = (bounds.Y - shapeBounds.Y) / graphics.DpiY * 72f;
                }
            }
            // The temporary texture is removed after all shapes have been filled, and a failed
            // delete is ignored.
            try
            {
                if (File.Exists(texturePath))
                {
                    File.Delete(texturePath);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Picks the FileDialog of the current host: APP_STANDALONE uses Application, APP_EXCEL
        /// uses ExcelApplication, and any other subtype uses WordApplication.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<string> PickFiles(string buttonName, string title, bool allowMultiSelect)
        {
            Microsoft.Office.Core.FileDialog fileDialog = (App.Animation.Shared.AnimationStore.CurrentAnimation.AppSubType == ApplicationSubType.APP_STANDALONE) ? App.Animation.Shared.AnimationStore.CurrentAnimation.Application.FileDialog[MsoFileDialogType.msoFileDialogFilePicker] : ((App.Animation.Shared.AnimationStore.CurrentAnimation.AppSubType != ApplicationSubType.APP_EXCEL) ? App.Animation.Shared.AnimationStore.CurrentAnimation.WordApplication.get_FileDialog(MsoFileDialogType.msoFileDialogFilePicker) : App.Animation.Shared.AnimationStore.CurrentAnimation.ExcelApplication.get_FileDialog(MsoFileDialogType.msoFileDialogFilePicker));
            fileDialog.AllowMultiSelect = allowMultiSelect;
            fileDialog.Filters.Add(StringTable.GetString2(60626), StringTable.GetString2(60714), Type.Missing);
            fileDialog.FilterIndex = 1;
            fileDialog.ButtonName = buttonName;
            fileDialog.Title = title;
            List<string> files = new List<string>();
            // Show returns -1 when the user confirms. SelectedItems is 1-based, hence the loop
            // from 1 to Count inclusive. On cancel the list is returned empty.
            if (fileDialog.Show() == -1)
            {
                for (int i = 1; i <= fileDialog.SelectedItems.Count; i++)
                {
                    files.Add(fileDialog.SelectedItems.Item(i));
                }
            }
            return files;
        }

        /// <summary>
        /// Returns the chosen folder path, or an empty string when the dialog is not closed with
        /// OK.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string PickFolder(string buttonName, string title)
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog
            {
                Description = StringTable.GetString2(64384)
            };
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                return folderBrowserDialog.SelectedPath;
            }
            return "";
        }

        /// <summary>
        /// Replaces the caller's bitmap with a copy that has a 4-pixel border on every side, so a
        /// 100x50 image becomes 108x58 with the original drawn at (4, 4). With transparent set the
        /// border stays clear; otherwise it is white.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PadBitmap(ref Bitmap bitmap, SizeF size, bool transparent)
        {
            Bitmap padded = new Bitmap(bitmap.Width + 8, bitmap.Height + 8);
            Graphics graphics = Graphics.FromImage(padded);
            if (!transparent)
            {
                graphics.Clear(Color.White);
            }
            graphics.DrawImage(bitmap, new Point(4, 4));
            bitmap = padded;
        }

        /// <summary>
        /// Handles each shape on its own. Any exception is swallowed by the outer catch, so one
        /// failing shape does not stop the rest.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void VectorizeShapes(ShapeRange shapeRange, bool autoDetect = true, int mode = 1, int threshold = 220)
        {
            Slide slide = shapeRange.Parent as Slide;
            PowerPointHelpers.GetSlideSize();
            List<Shape> shapes = this.ListShapes(shapeRange);
            foreach (Shape shape in shapes)
            {
                try
                {
                    // Autoshapes and freeforms without a picture fill are not traced; the user
                    // gets a warning naming the shape instead.
                    if ((shape.Type == MsoShapeType.msoAutoShape || shape.Type == MsoShapeType.msoFreeform) && shape.Fill.Type != MsoFillType.msoFillPicture)
                    {
                        MessageDisplay.Show2(string.Format(StringTable.GetString2(64400), Translator.GetInstance().TranslateText(StringTable.GetString2(64452), shape.Name)), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                    }
                    else
                    {
                        bool[,] mask = null;
                        ArrayList regions = new ArrayList();
                        string imagePath = "";
                        string tempPath = Path.GetTempPath();
                        Bitmap bitmap = null;
                        // With autoDetect, the mode argument is overwritten for each shape. Text
                        // boxes and placeholders with a visible fill are exported with the flag
                        // false and always use threshold mode.
                        if (autoDetect)
                        {
                            if ((shape.Type == MsoShapeType.msoTextBox || shape.Type == MsoShapeType.msoPlaceholder) && shape.Fill.Visible == MsoTriState.msoTrue)
                            {
                                imagePath = tempPath + string.Format(StringTable.GetString2(60470), DateTimeOffset.Now.Ticks);
                                PowerPointClipboard.PowerPointHelper2.ExportShape(shape, imagePath, false, 0, 0);
                                bitmap = new Bitmap(imagePath);
                                mode = 1;
                            }
                            else
                            {
                                imagePath = tempPath + string.Format(StringTable.GetString2(60470), DateTimeOffset.Now.Ticks);
                                PowerPointClipboard.PowerPointHelper2.ExportShape(shape, imagePath, true, 0, 0);
                                bitmap = new Bitmap(imagePath);
                                // Other shapes are exported with the flag true. If any of the four
                                // corner pixels is fully transparent, as around a round picture,
                                // the shape is traced by alpha (mode 0); otherwise it uses
                                // threshold mode (1).
                                if (bitmap.GetPixel(0, 0).A == 0 || bitmap.GetPixel(0, bitmap.Height - 1).A == 0 || bitmap.GetPixel(bitmap.Width - 1, 0).A == 0 || bitmap.GetPixel(bitmap.Width - 1, bitmap.Height - 1).A == 0)
                                {
                                    mode = 0;
                                }
                                else
                                {
                                    mode = 1;
                                }
                                // Holding Shift forces threshold mode even when a transparent
                                // corner was found.
                                if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                                {
                                    mode = 1;
                                }
                                this.PadBitmap(ref bitmap, new SizeF(shape.Width, shape.Height), true);
                            }
                        }
                        else if (mode == 0)
                        {
                            imagePath = tempPath + string.Format(StringTable.GetString2(60470), DateTimeOffset.Now.Ticks);
                            PowerPointClipboard.PowerPointHelper2.ExportShape(shape, imagePath, true, 0, 0);
                            bitmap = new Bitmap(imagePath);
                            bitmap.GetPixel(0, 0);
                            this.PadBitmap(ref bitmap, new SizeF(shape.Width, shape.Height), true);
                        }
                        else
                        {
                            imagePath = tempPath + string.Format(StringTable.GetString2(60470), DateTimeOffset.Now.Ticks);
                            PowerPointClipboard.PowerPointHelper2.ExportShape(shape, imagePath, false, 0, 0);
                            bitmap = new Bitmap(imagePath);
                        }
                        // Mode 0 traces the alpha channel and mode 1 compares against threshold
                        // (default 220). For any other mode the mask stays null.
                        if (mode == 0)
                        {
                            mask = BitmapTracing.BitmapTracer.TraceAlpha(bitmap, 255, 10, true, false);
                        }
                        else if (mode == 1)
                        {
                            mask = BitmapTracing.BitmapTracer.TraceThreshold(bitmap, threshold, true, false);
                        }
                        // The offset is the bitmap centre minus the shape centre, with integer
                        // halving of the bitmap size. For a 200x100 bitmap and a shape at Left 50,
                        // Top 20, size 180x80, it is (100 - 140, 50 - 60) = (-40, -10), so each
                        // created shape moves 40 right and 10 down.
                        SizeF offset = new SizeF(bitmap.Width / 2 - (shape.Left + shape.Width / 2f), bitmap.Height / 2 - (shape.Top + shape.Height / 2f));
                        BitmapTracing.BitmapTracer.CollectRegions(mask, regions);
                        List<Shape> createdShapes = this.BuildShapeRegions(regions, slide);
                        if (createdShapes != null)
                        {
                            GeometryHelper.GetBoundsExcluding(createdShapes, 1f, 1f, null);
                            foreach (Shape createdShape in createdShapes)
                            {
                                createdShape.Left -= offset.Width;
                                createdShape.Top -= offset.Height;
                            }
                            try
                            {
                                // Only a single created shape from a picture, or from a
                                // picture-filled shape, takes over the source's box and picture.
                                // The source is then deleted. Errors here are ignored and the
                                // created shapes are kept.
                                if (createdShapes.Count == 1)
                                {
                                    if (shape.Type == MsoShapeType.msoPicture || shape.Fill.Type == MsoFillType.msoFillPicture)
                                    {
                                        createdShapes[0].Width = shape.Width;
                                        createdShapes[0].Height = shape.Height;
                                        createdShapes[0].Left = shape.Left;
                                        createdShapes[0].Top = shape.Top;
                                        string picturePath = PowerPointClipboard.PowerPointHelper2.CopyShapeToFile(shape);
                                        createdShapes[0].Line.Visible = MsoTriState.msoFalse;
                                        if (File.Exists(picturePath))
                                        {
                                            // The image is opened only to read its pixel size and
                                            // is disposed before UserPicture uses the same file.
                                            Image image = Image.FromFile(picturePath);
                                            Size size = image.Size;
                                            SizeF pictureSize = new SizeF((float)size.Width, (float)image.Size.Height);
                                            image.Dispose();
                                            createdShapes[0].Fill.UserPicture(picturePath);
                                            System.Windows.Forms.Application.DoEvents();
                                            float heightScale = shape.Height / pictureSize.Height;
                                            float widthScale = shape.Width / pictureSize.Width;
                                            // The larger ratio makes the picture cover the shape.
                                            // For a 200x100 shape and a 400x400 picture the ratios
                                            // are 0.25 and 0.5, so the picture is set to 200x200
                                            // and the overflow is cropped.
                                            float scale = Math.Max(heightScale, widthScale);
                                            createdShapes[0].PictureFormat.Crop.PictureHeight = pictureSize.Height * scale;
                                            createdShapes[0].PictureFormat.Crop.PictureWidth = pictureSize.Width * scale;
                                        }
                                        shape.Delete();
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                        // The temporary export is deleted whether or not tracing produced shapes,
                        // and a failed delete is ignored.
                        try
                        {
                            if (File.Exists(imagePath))
                            {
                                File.Delete(imagePath);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Applies the same cover scaling as the single-region case in VectorizeShapes: the larger
        /// of the height and width ratios sets the picture size. A missing file leaves the shape
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FillShapeWithPicture(Shape shape, string picturePath)
        {
            if (File.Exists(picturePath))
            {
                Image image = Image.FromFile(picturePath);
                Size size = image.Size;
                SizeF pictureSize = new SizeF((float)size.Width, (float)image.Size.Height);
                image.Dispose();
                shape.Fill.UserPicture(picturePath);
                // Pending UI messages are pumped after the fill is assigned and before the crop
                // sizes are set.
                System.Windows.Forms.Application.DoEvents();
                float heightScale = shape.Height / pictureSize.Height;
                float widthScale = shape.Width / pictureSize.Width;
                float scale = Math.Max(heightScale, widthScale);
                shape.PictureFormat.Crop.PictureHeight = pictureSize.Height * scale;
                shape.PictureFormat.Crop.PictureWidth = pictureSize.Width * scale;
            }
        }
    }
}
