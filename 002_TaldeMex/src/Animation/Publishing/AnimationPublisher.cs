/*
 * Publishes an image file named by an AnimationRequest, together with its chosen colors. It scales
 * the image down and builds a display image and a thumbnail in a temporary folder. It uploads both
 * through a lazily created storage client, posts the metadata to a signed endpoint, and then
 * deletes the temporary files. Static lookups map each HSL color family to a Chinese label, a
 * drawing color and a CSS color name, and parse a family back out of a category name.
 * LoadTypeEntries fetches the category list from the server, and ExtractPalette groups an image's
 * dominant colors by family.
 */
using AnimationModels;
using ApiClient;
using App.EllipseRendering;
using CloudTransfer;
using ColorModels;
using ImageProcessing;
using Layout;
using Newtonsoft.Json;
using Operations;
using PowerPointTools2;
using RemoteConfig;
using ShapeArrangement;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using ColorParsing;
using UpdateService;
using ColorName = ColorModels.HslColor.ColorName;

namespace Animation.Publishing
{
    class AnimationPublisher
    {
        /// <summary>
        /// Returns the Chinese family label for a color name; any value outside the ten listed
        /// families yields an empty string.
        /// </summary>
        public static string GetCategoryName(ColorName color)
        {
            switch (color)
            {
                case ColorName.Black:
                    return "黑色系";
                case ColorName.Gray:
                    return "灰色系";
                case ColorName.White:
                    return "白色系";
                case ColorName.Red:
                    return "红色系";
                case ColorName.Orange:
                    return "橙色系";
                case ColorName.Yellow:
                    return "黄色系";
                case ColorName.Green:
                    return "绿色系";
                case ColorName.Cyan:
                    return "青色系";
                case ColorName.Blue:
                    return "蓝色系";
                case ColorName.Purple:
                    return "紫色系";
            }
            return string.Empty;
        }
        /// <summary>
        /// Returns the drawing color for each family, in parallel with GetCategoryName. Cyan maps
        /// to DarkCyan and Purple to MediumPurple rather than the plain named colors, and an
        /// unlisted value gives Transparent.
        /// </summary>
        public static Color GetCategoryColor(ColorName color)
        {
            switch (color)
            {
                case ColorName.Black:
                    return Color.Black;
                case ColorName.Gray:
                    return Color.Gray;
                case ColorName.White:
                    return Color.White;
                case ColorName.Red:
                    return Color.Red;
                case ColorName.Orange:
                    return Color.Orange;
                case ColorName.Yellow:
                    return Color.Yellow;
                case ColorName.Green:
                    return Color.Green;
                case ColorName.Cyan:
                    return Color.DarkCyan;
                case ColorName.Blue:
                    return Color.Blue;
                case ColorName.Purple:
                    return Color.MediumPurple;
            }
            return Color.Transparent;
        }
        /// <summary>
        /// Returns a CSS named color for each family, for use where HTML text is built. Several
        /// families use a richer shade, such as Red to crimson and Blue to dodgerblue. An unlisted
        /// value gives an empty string.
        /// </summary>
        public static string GetCategoryTag(ColorName color)
        {
            switch (color)
            {
                case ColorName.Black:
                    return "black";
                case ColorName.Gray:
                    return "gray";
                case ColorName.White:
                    return "white";
                case ColorName.Red:
                    return "crimson";
                case ColorName.Orange:
                    return "orange";
                case ColorName.Yellow:
                    return "gold";
                case ColorName.Green:
                    return "mediumseagreen";
                case ColorName.Cyan:
                    return "darkcyan";
                case ColorName.Blue:
                    return "dodgerblue";
                case ColorName.Purple:
                    return "darkviolet";
            }
            return string.Empty;
        }

        /// <summary>
        /// Finds the family by the first of ten single characters the text contains, tested in a
        /// fixed priority order. A name holding both the red and the black character therefore
        /// returns Black, because black is tested first.
        /// </summary>
        public static ColorName ParseColorCategory(string text, out bool found)
        {
            // The flag starts true, so every early return below reports a match; only falling
            // through the chain resets it.
            found = true;
            if (!string.IsNullOrEmpty(text))
            {
                if (text.IndexOf("黑") >= 0)
                {
                    return ColorName.Black;
                }
                else if (text.IndexOf("灰") >= 0)
                {
                    return ColorName.Gray;
                }
                else if (text.IndexOf("白") >= 0)
                {
                    return ColorName.White;
                }
                else if (text.IndexOf("红") >= 0)
                {
                    return ColorName.Red;
                }
                else if (text.IndexOf("橙") >= 0)
                {
                    return ColorName.Orange;
                }
                else if (text.IndexOf("黄") >= 0)
                {
                    return ColorName.Yellow;
                }
                else if (text.IndexOf("绿") >= 0)
                {
                    return ColorName.Green;
                }
                else if (text.IndexOf("青") >= 0)
                {
                    return ColorName.Cyan;
                }
                else if (text.IndexOf("蓝") >= 0)
                {
                    return ColorName.Blue;
                }
                else if (text.IndexOf("紫") >= 0)
                {
                    return ColorName.Purple;
                }
            }
            // Null, empty or unmatched text lands here. Black is also a real result, so callers
            // must read the flag and not the returned value.
            found = false;
            return ColorName.Black;
        }

        /// <summary>
        /// Returns the first entry whose TypeName parses to the requested family, in list order, or
        /// null when the list is null or nothing matches. A later entry of the same family is never
        /// returned.
        /// </summary>
        public static TypeEntry FindEntryByCategory(ColorName color, List<TypeEntry> entries)
        {
            if (entries != null)
            {
                foreach (TypeEntry entry in entries)
                {
                    // The out flag is required because an unparseable name also comes back as
                    // Black; without it, any unmatched entry would look like a Black match.
                    bool found = false;
                    ColorName category = ParseColorCategory(entry.TypeName, out found);
                    if (found && category == color)
                    {
                        return entry;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Looks up an entry by exact, case-sensitive TypeId and parses its name. The flag is true
        /// only when the id exists and its name contains a family character. The search stops at
        /// the first id match even if that name fails to parse.
        /// </summary>
        public static ColorName GetCategoryByTypeId(string typeId, List<TypeEntry> entries, out bool found)
        {
            found = false;
            if (!string.IsNullOrEmpty(typeId) && entries != null)
            {
                foreach (TypeEntry entry in entries)
                {
                    if (entry.TypeId == typeId)
                    {
                        return ParseColorCategory(entry.TypeName, out found);
                    }
                }
            }
            return ColorName.Black;
        }

        /// <summary>
        /// Builds a palette from an image. It makes an optional blurred backdrop fitted to the
        /// given size, then extracts up to 40 dominant colors. Each color becomes an item tagged
        /// with its HSL family, and the pixel counts are summed per family. Every out collection is
        /// created before any work, so callers get empty but non-null lists on failure.
        /// </summary>
        public static SyvoMex.BaseResult ExtractPalette(Bitmap source, Size size, out Bitmap background, out List<EllipseItemRenderer> items, out List<ValueItem> categories, out Dictionary<ColorName, int> categoryCounts)
        {
            // BaseResult converts from and to bool, which lets success be assigned or tested
            // directly as true.
            SyvoMex.BaseResult result = true;
            background = null;
            items = new List<EllipseItemRenderer>();
            categories = new List<ValueItem>();
            categoryCounts = new Dictionary<ColorName, int>();
            try
            {
                Dictionary<Color, int> colorCounts = new Dictionary<Color, int>();
                if (source == null)
                {
                    return new SyvoMex.BaseResult(false, "图文无效");
                }
                // A backdrop is only made when all four corners are opaque. An image with
                // transparent corners leaves background null, so callers must handle a missing
                // backdrop.
                bool opaque = HasOpaqueCorners(source);
                if (opaque)
                {
                    // The source is cloned before fitting, so the caller's bitmap is not handed to
                    // the arranger.
                    Bitmap blurred = ShapeArranger.GetInstance().FitBitmap(size, (Bitmap)source.Clone(), true, "");
                    Rectangle bounds = new Rectangle(0, 0, blurred.Width, blurred.Height);
                    ImageEffects.ApplyBlurEffect(ref blurred, ref bounds, 20, false);
                    background = blurred;
                }
                colorCounts.Clear();
                int maxColors = 40;
                // Dominant-color extraction is retried up to three times on a fresh clone each
                // time, and a failed attempt is silently discarded. If all three throw,
                // colorCounts stays empty, and the method still reports success with no items or
                // categories.
                int attempts = 3;
                while (attempts-- > 0)
                {
                    try
                    {
                        Bitmap copy = (Bitmap)source.Clone();
                        colorCounts = ColorParser.GetDominantColors(copy, maxColors, 24);
                        copy.Dispose();
                        break;
                    }
                    catch
                    {
                    }
                }
                long total = 0;
                foreach (KeyValuePair<Color, int> pair in colorCounts)
                {
                    Color color = pair.Key;
                    EllipseItemRenderer item = new EllipseItemRenderer();
                    item.Color = color;
                    // The item's State holds its family, so several extracted colors can share one
                    // family entry in categoryCounts.
                    item.State = new HslColor(color).GetColorName();
                    // The first color of a family inserts its count, and later colors of the same
                    // family add to it. For example, two reds with 120 and 30 pixels give Red =
                    // 150.
                    if (!categoryCounts.ContainsKey(item.State))
                    {
                        categoryCounts.Add(item.State, pair.Value);
                    }
                    else
                    {
                        categoryCounts[item.State] += pair.Value;
                    }
                    total += pair.Value;
                    items.Add(item);
                }
                // Families are sorted by ascending total count and rebuilt into a new dictionary,
                // which replaces the out value. The category list below is then built from that
                // dictionary, each entry keyed by family with its Chinese label.
                categoryCounts = categoryCounts.OrderBy(x => x.Value).ToDictionary(x => x.Key, x => x.Value);
                categories.AddRange(categoryCounts.Select(x => new ValueItem(x.Key, GetCategoryName(x.Key), null)));
            }
            catch (SystemException ex)
            {
                result = new SyvoMex.BaseResult(false, ex.Message);
            }
            return result;
        }
        /// <summary>
        /// Event data carrying a single integer. The class raises it with the storage client's
        /// upload percentage.
        /// </summary>
        internal class ColorIndexEventArgs : EventArgs

        {
            private int colorIndex;
            public ColorIndexEventArgs(int index)
            {
                colorIndex = index;
            }
            public int GetColorIndex()
            {
                return colorIndex;
            }
        }
        /// <summary>
        /// Static event shared by all callers. Handlers stay attached until removed, and it fires
        /// after an upload reports completion.
        /// </summary>
        public static event EventHandler<ColorIndexEventArgs> ColorIndexChanged;
        private static void OnColorIndexChanged(object sender, int index)
        {
            // The null check skips raising when no handler is subscribed.
            if (ColorIndexChanged != null)
            {
                ColorIndexChanged(sender, new ColorIndexEventArgs(index));
            }
        }

        /// <summary>
        /// The storage client is created once on first use and kept for the life of the process.
        /// </summary>
        private static StorageClient storageClient;

        /// <summary>
        /// Creates the client on first call and attaches the completion handler only then, so the
        /// handler is registered once however often this is called.
        /// </summary>
        private static StorageClient GetStorageClient()
        {
            if (storageClient != null)
            {
                return storageClient;
            }
            storageClient = StorageClient.CreateClient();
            storageClient.AddFinishedHandler(OnUploadFinished);
            return storageClient;
        }
        /// <summary>
        /// Returns a fixed subfolder of the system temp path, with a trailing backslash so file
        /// names can be appended directly. The folder is created on each call.
        /// </summary>
        public static string GetTempWorkDirectory()
        {
            string directory = Path.GetTempPath() + "eXobXXjiMlOf9KlVYMl\\";
            SyvoMex.PathHelper.DirectoryCreate(directory);
            return directory;
        }
        /// <summary>
        /// Scales an image so neither side exceeds 500 pixels while keeping its aspect ratio. The
        /// limit is fixed at 500 here. A 1000x400 image gives width ratio 0.5 and height ratio
        /// 1.25; the smaller ratio wins, so the result is 500x200.
        /// </summary>
        private static Image ResizeImage(Image image, int maxSize)
        {
            int limit = 500;
            // An image already within the limit is cloned rather than returned as is, so the
            // caller can dispose the original and the result separately.
            if (image.Size.Width <= limit && image.Size.Height <= limit)
            {
                return (Image)image.Clone();
            }
            int width = image.Size.Width;
            int height = image.Size.Height;
            double widthRatio = (double)limit / (double)width;
            double heightRatio = (double)limit / (double)height;
            if (widthRatio < heightRatio)
            {
                height = (int)(height * widthRatio);
                width = limit;
            }
            else
            {
                height = limit;
                width = (int)(width * heightRatio);
            }
            // Very thin images can truncate to zero, such as a 2000x1 image giving height 0. Both
            // sides are clamped to at least 1 pixel because a Bitmap cannot have a zero side.
            height = height == 0 ? 1 : height;
            width = width == 0 ? 1 : width;
            // Images larger than 3000 pixels on either side use GDI+ thumbnail generation instead
            // of a full redraw into a new bitmap.
            if (image.Size.Width > 3000 || image.Size.Height > 3000)
            {
                Image.GetThumbnailImageAbort abort = new Image.GetThumbnailImageAbort(ThumbnailAbort);
                return image.GetThumbnailImage(width, height, abort, IntPtr.Zero);
            }
            else
            {
                Bitmap resized = new Bitmap(width, height);
                Graphics graphics = Graphics.FromImage(resized);
                try
                {
                    graphics.DrawImage(image, 0, 0, width, height);
                }
                finally
                {
                    graphics.Dispose();
                }
                return resized;
            }
        }
        /// <summary>
        /// Runs the publish pipeline in stages: prepare a scaled copy, compose the display image,
        /// make the thumbnail, upload both files, and post the metadata. Each stage runs only while
        /// the result is still a success. The temporary files are deleted at the end whatever the
        /// outcome.
        /// </summary>
        public static SyvoMex.BaseResult PublishAnimation(AnimationRequest request)
        {
            SyvoMex.BaseResult result = true;
            string installerArgs = UpdateManager.GetInstance().GetInstallerArgs();
            string endpoint = PowerPointHelpers.GetInstance().GetEndpoint();
            string workDirectory = GetTempWorkDirectory();
            // One lowercase GUID names both uploaded files, the display image with the source
            // extension and the thumbnail with a "_min.jpg" suffix. This lets the server pair them
            // by name.
            string baseName = Guid.NewGuid().ToString().ToLower();
            string imageName = baseName + new FileInfo(request.GetFilePath()).Extension;
            string thumbName = baseName + "_min.jpg";
            string imagePath = workDirectory + imageName;
            string thumbPath = workDirectory + thumbName;
            string normalPath = "";
            // The scaled working copy gets its own GUID, so it cannot collide with the uploaded
            // names and is never uploaded itself.
            string resizedName = Guid.NewGuid().ToString().ToLower();
            string resizedPath = workDirectory + resizedName + new FileInfo(request.GetFilePath()).Extension;
            if (result)
            {
                try
                {
                    Image original = Image.FromFile(request.GetFilePath());
                    int maxSize = 500;
                    // Only an image larger than 500 pixels on a side is re-encoded. A smaller one
                    // is copied byte for byte, keeping its original encoding.
                    if (original.Size.Width > maxSize || original.Size.Height > maxSize)
                    {
                        Image resized = ResizeImage(original, maxSize);
                        resized.Save(resizedPath);
                        resized.Dispose();
                    }
                    else
                    {
                        File.Copy(request.GetFilePath(), resizedPath);
                    }
                    original.Dispose();
                }
                catch (Exception ex)
                {
                    // A failure here stops all later stages. The cleanup at the end still runs.
                    result = new SyvoMex.BaseResult(false, ex.Message);
                }
                try
                {
                    Image resizedImage = Image.FromFile(resizedPath);
                    Bitmap resizedBitmap = new Bitmap(resizedImage);
                    // With opaque corners, the display image becomes a 660x360 canvas. It holds a
                    // blurred, stretched copy of the picture as backdrop, with the unblurred
                    // picture fitted centered on top. A transparent-cornered image skips this and
                    // keeps its transparency.
                    bool opaque = HasOpaqueCorners(resizedBitmap);
                    if (opaque)
                    {
                        Bitmap blurred = ShapeArranger.GetInstance().FitBitmap(new Size(660, 360), (Bitmap)resizedImage.Clone(), true, "");
                        Rectangle bounds = new Rectangle(0, 0, blurred.Width, blurred.Height);
                        ImageEffects.ApplyBlurEffect(ref blurred, ref bounds, 20, false);
                        Image composed = new Bitmap(blurred.Width, blurred.Height);
                        Graphics graphics = Graphics.FromImage(composed);
                        try
                        {
                            graphics.DrawImage((Image)blurred, 0, 0, composed.Size.Width, composed.Size.Height);
                            // The fit rectangle places the scaled image inside the canvas without
                            // distortion; the blurred backdrop fills the margins it leaves.
                            RectangleF fitRect = ShapeArranger.GetInstance().ComputeFitRectangle(composed.Size, resizedImage.Size, false);
                            graphics.DrawImage(resizedImage, fitRect);
                        }
                        finally
                        {
                            graphics.Dispose();
                        }
                        composed.Save(imagePath);
                        resizedImage.Dispose();
                        blurred.Dispose();
                        composed.Dispose();
                    }
                }
                catch
                {
                }
                // When composition was skipped or threw, the scaled copy itself becomes the
                // display image, so imagePath always exists before upload on a successful run.
                if (result && !File.Exists(imagePath))
                {
                    File.Copy(resizedPath, imagePath);
                }
            }
            if (result)
            {
                // The swatch thumbnail is rendered from the scaled copy when it exists, otherwise
                // from the display image, with the request's colors.
                string swatchPath = GeometryHelper.RenderColorSwatchesFromFile(request.GetColors(), File.Exists(resizedPath) ? resizedPath : imagePath, 300, 260, 8, 4, true);
                try
                {
                    // The rendered swatch file is moved to the thumbnail name by copy and delete,
                    // with overwrite allowed. Errors are swallowed, because the check below falls
                    // back to RenderPreview.
                    if (File.Exists(swatchPath))
                    {
                        File.Copy(swatchPath, thumbPath, true);
                        File.Delete(swatchPath);
                    }
                }
                catch
                {
                }
                // Fallback thumbnail: RenderPreview draws its own layout, and its result becomes
                // the stage result.
                if (!File.Exists(thumbPath))
                {
                    result = RenderPreview(imagePath, thumbPath, request.GetColors());
                }
            }
            if (result)
            {
                try
                {
                    // A missing client returns at once with a failure message.
                    StorageClient client = GetStorageClient();
                    if (client == null)
                    {
                        return new SyvoMex.BaseResult(false, "初始化KS3异常");
                    }
                    // The display image is uploaded first, with public read access. Its returned
                    // Detail is kept as pathNormal for the metadata post.
                    OperationResult uploadResult = client.UploadFile(imagePath, imageName, KS3.Model.CannedAccessControlList.PUBLICK_READ);
                    // The thumbnail is only uploaded when the display image succeeded. The last
                    // upload's outcome becomes the overall result.
                    if (uploadResult)
                    {
                        normalPath = uploadResult.Detail;
                        uploadResult = client.UploadFile(thumbPath, thumbName, KS3.Model.CannedAccessControlList.PUBLICK_READ);
                    }
                    result = uploadResult;
                }
                catch (Exception ex)
                {
                    result = new SyvoMex.BaseResult(false, ex.Message, ex);
                }
            }
            if (result)
            {
                var imageInfo = new FileInfo(imagePath);
                // The disk type and the other keys are sent exactly as the publish endpoint reads
                // them, with string values throughout.
                string diskType = "8";
                // The server receives the scaled image's file name and byte size. The colors are
                // sent as a dash-joined list of hex codes, and the placeholder description text is
                // replaced by an empty string.
                var parameters = new Dictionary<string, string>(){
                {"method",endpoint},
                {"appId",installerArgs},
                {"colorType",request.ColorType},
                {"type",request.GetDescription()},
                {"title",request.Title},
                {"tags",request.Tags},
                {"fileName",imageInfo.Name},
                {"size",imageInfo.Length.ToString()},
                {"pathNormal",normalPath},
                {"pathNormalSuffix",imageName},
                {"diskType", diskType},
                {"pathMin",thumbName},
                {"colors",request.GetColorsHtml()},
                {"desc", request.GetCategory() == "暂时没有描述" ? "" : request.GetCategory()}
                };
                // Only a JSON body with code 200 counts as success. Any other code is returned as
                // a failure carrying the server's msg and the code; no response, or a reply that
                // cannot be read, is a failure too.
                dynamic response = RequestHelper.PostSignedParams(SettingsLoader.GetPublishUrl(), parameters, null, 5000, "", Encoding.UTF8, null, true, true, true);
                if (response != null)
                {
                    Stream responseStream = response.GetResponseStream();
                    try
                    {
                        if (responseStream != null)
                        {
                            StreamReader reader = new StreamReader(responseStream, Encoding.GetEncoding("utf-8"));
                            string content = reader.ReadToEnd();
                            var json = JsonConvert.DeserializeObject<Dictionary<string, object>>(content);
                            int code = 0;
                            // msg is read before the code check, so a reply without a msg key
                            // throws and is reported through the catch below as a failure.
                            string message = json["msg"].ToString();
                            if (int.TryParse(json["code"].ToString(), out code) && code == 200)
                            {
                                result = true;
                            }
                            else
                            {
                                result = new SyvoMex.BaseResult(false, message, code);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        result = new SyvoMex.BaseResult(false, ex.Message, ex);
                    }
                    finally
                    {
                        ((IDisposable)response).Dispose();
                        // The response stream is closed after the response object is disposed.
                        if (responseStream != null)
                        {
                            responseStream.Close();
                        }
                    }
                }
                else
                {
                    result = false;
                }
            }
            // Cleanup runs after every stage, whether it failed or not. Deletion errors are
            // ignored, so a locked file never changes the result already decided above.
            try
            {
                if (File.Exists(imagePath))
                {
                    File.Delete(imagePath);
                }
                if (File.Exists(thumbPath))
                {
                    File.Delete(thumbPath);
                }
                if (File.Exists(resizedPath))
                {
                    File.Delete(resizedPath);
                }
            }
            catch
            {
            }
            return result;
        }
        /// <summary>
        /// Callback required by GetThumbnailImage; returning false means the thumbnail is never
        /// asked to stop early.
        /// </summary>
        private static bool ThumbnailAbort()
        {
            return false;
        }
        /// <summary>
        /// Draws a 300x260 preview. The source is fitted into the top 300x190 area over an optional
        /// blurred backdrop, and a row of equal color swatches fills the strip below. The canvas is
        /// saved to targetPath and the method reports success.
        /// </summary>
        private static SyvoMex.BaseResult RenderPreview(string sourcePath, string targetPath, List<Color> colors)
        {
            Size canvasSize = new Size(300, 260);
            Rectangle imageArea = new Rectangle(0, 0, 300, 190);
            Image canvas = new Bitmap(canvasSize.Width, canvasSize.Height);
            using (Graphics graphics = Graphics.FromImage(canvas))
            {
                Image source = Image.FromFile(sourcePath);
                Bitmap sourceBitmap = new Bitmap(source);
                bool opaque = HasOpaqueCorners(sourceBitmap);
                if (opaque)
                {
                    Bitmap blurred = ShapeArranger.GetInstance().FitBitmap(imageArea.Size, sourceBitmap, true, "");
                    Rectangle bounds = new Rectangle(0, 0, blurred.Width, blurred.Height);
                    ImageEffects.ApplyBlurEffect(ref blurred, ref bounds, 20, false);
                    graphics.DrawImage(blurred, bounds);
                    blurred.Dispose();
                }
                RectangleF fitRect = ShapeArranger.GetInstance().ComputeFitRectangle(imageArea.Size, source.Size, false);
                // The fit rectangle is computed relative to the image area, so the area's origin
                // is added. Here that origin is 0,0, so this only matters if the area moves.
                fitRect.X += imageArea.X;
                fitRect.Y += imageArea.Y;
                graphics.DrawImage(source, fitRect);
                int count = colors.Count;
                int spacing = 8;
                // The swatch strip starts 8 pixels below the image area, at y = 198, and fills the
                // remaining 62 pixels of height.
                float top = imageArea.Bottom + spacing;
                // Swatch width shares the canvas width minus the gaps between swatches. With 5
                // colors: (300 - 4 * 8) / 5 = 53.6 wide, and swatch i starts at x = i * 61.6.
                float swatchWidth = (float)(canvasSize.Width - (count - 1) * spacing) / (float)count;
                float swatchHeight = canvasSize.Height - top;
                for (int index = 0; index < count; index++)
                {
                    if (colors.Count <= index)
                    {
                        break;
                    }
                    RectangleF swatch = new RectangleF(index * (swatchWidth + spacing), top, swatchWidth, swatchHeight);
                    graphics.FillRectangle(new SolidBrush(colors[index]), swatch);
                }
                canvas.Save(targetPath);
                sourceBitmap.Dispose();
                source.Dispose();
                canvas.Dispose();
                return true;
            }
        }

        /// <summary>
        /// Reports whether every pixel in the 3x3 block at each of the four corners has alpha of at
        /// least 10. The first nearly transparent pixel found stops the scan. On a 100x50 bitmap it
        /// tests x 0-2 and 97-99 against y 0-2 and 47-49.
        /// </summary>
        private static bool HasOpaqueCorners(Bitmap bitmap)
        {
            bool opaque = true;
            // The bounds on x and y keep the loops inside images smaller than 3 pixels. On such
            // images the corner blocks overlap and some pixels are tested more than once.
            for (int x = 0; x <= 2 && x < bitmap.Width; x++)
            {
                for (int y = 0; y <= 2 && y < bitmap.Height; y++)
                {
                    Color pixel = bitmap.GetPixel(x, y);
                    if (pixel.A < 10)
                    {
                        opaque = false;
                        break;
                    }
                }
                if (!opaque)
                {
                    break;
                }
            }
            // Each later corner is checked only while no transparent pixel has been found, so the
            // result is decided by the first failing corner.
            if (opaque)
            {
                for (int x = 0; x <= 2 && x < bitmap.Width; x++)
                {
                    for (int y = bitmap.Height - 1; y >= bitmap.Height - 3 && y >= 0; y--)
                    {
                        Color pixel = bitmap.GetPixel(x, y);
                        if (pixel.A < 10)
                        {
                            opaque = false;
                            break;
                        }
                    }
                    if (!opaque)
                    {
                        break;
                    }
                }
            }
            if (opaque)
            {
                for (int x = bitmap.Width - 1; x >= bitmap.Width - 3 && x >= 0; x--)
                {
                    for (int y = 0; y <= 2 && y < bitmap.Height; y++)
                    {
                        Color pixel = bitmap.GetPixel(x, y);
                        if (pixel.A < 10)
                        {
                            opaque = false;
                            break;
                        }
                    }
                    if (!opaque)
                    {
                        break;
                    }
                }
            }
            if (opaque)
            {
                for (int x = bitmap.Width - 1; x >= bitmap.Width - 3 && x >= 0; x--)
                {
                    for (int y = bitmap.Height - 1; y >= bitmap.Height - 3 && y >= 0; y--)
                    {
                        if (bitmap.GetPixel(x, y).A < 10)
                        {
                            opaque = false;
                            break;
                        }
                    }
                    if (!opaque)
                    {
                        break;
                    }
                }
            }
            return opaque;
        }

        /// <summary>
        /// Fetches the category list with a signed GET request. It fills entries with the top-level
        /// types and labels with each type's sub-labels, keyed by type id. Both outputs are created
        /// empty first, and any failure leaves them empty rather than null.
        /// </summary>
        public static void LoadTypeEntries(out List<TypeEntry> entries, out Dictionary<string, List<TypeEntry>> labels)
        {
            entries = new List<TypeEntry>();
            labels = new Dictionary<string, List<TypeEntry>>();
            string installerArgs = UpdateManager.GetInstance().GetInstallerArgs();
            string endpoint = PowerPointHelpers.GetInstance().GetEndpoint();
            string timestamp = RequestHelper.UnixTimestampString(DateTime.Now);
            // Two strings are built in step: query holds the URL parameters, and signSource is the
            // text that gets hashed. They diverge in the method part, so both must be kept in
            // exactly this form for the server to accept the signature.
            string signSource = string.Format("appId={0}", installerArgs);
            string query = string.Format("appId={0}", installerArgs);
            string version = UpdateManager.GetInstance().CurrentVersion;
            // userSanId is only included, in both strings, when a current version string exists.
            if (!string.IsNullOrEmpty(version))
            {
                signSource += string.Format("&userSanId={0}", version);
                query += string.Format("&userSanId={0}", version);
                signSource += "&method=8";
                signSource += installerArgs;
                query += string.Format("&method={0}", installerArgs);
            }
            else
            {
                signSource += "&method=8";
                signSource += installerArgs;
                query += string.Format("&method={0}", installerArgs);
            }
            if (!string.IsNullOrEmpty(endpoint))
            {
                signSource += string.Format("&sign={0}", endpoint);
                query += string.Format("&sign={0}", endpoint);
            }
            // The timestamp is appended last, and the whole string is MD5-hashed into a hex
            // signature. The same timestamp is sent as sendTime so the server can recompute the
            // hash.
            signSource += timestamp;
            signSource = RequestHelper.ComputeMd5Hex(signSource);
            string url = SettingsLoader.GetResumeText() + query + string.Format("&sendTime={0}&signMD5={1}", timestamp, signSource);
            dynamic response = RequestHelper.SendGetRequest(url, 100000, "", null, true);
            if (response != null)
            {
                Stream responseStream = response.GetResponseStream();
                if (responseStream != null)
                {
                    try
                    {
                        StreamReader reader = new StreamReader(responseStream, Encoding.GetEncoding("utf-8"));
                        string content = reader.ReadToEnd();
                        var json = JsonConvert.DeserializeObject<Dictionary<string, object>>(content);
                        int code = 0;
                        // Only a code of 200 is accepted. data and data.typeList are each
                        // re-deserialized from their string form, because nested JSON comes back
                        // as token objects.
                        if (int.TryParse(json["code"].ToString(), out code) && code == 200)
                        {
                            var data = JsonConvert.DeserializeObject<System.Collections.IDictionary>(json["data"].ToString());
                            System.Collections.IDictionary typeList = null;
                            if (data != null && data.Contains("typeList"))
                            {
                                typeList = JsonConvert.DeserializeObject<System.Collections.IDictionary>(data["typeList"].ToString());
                            }
                            if (typeList != null)
                            {
                                entries = ParseTypeList(typeList, ref labels);
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                    responseStream.Dispose();
                }
                ((IDisposable)response).Dispose();
            }
        }

        /// <summary>
        /// Converts each value of typeList into a TypeEntry from its typeId and typeName, plus a
        /// label list read from its "lables" array. Label items missing either key are skipped.
        /// </summary>
        private static List<TypeEntry> ParseTypeList(System.Collections.IDictionary typeList, ref Dictionary<string, List<TypeEntry>> labels)
        {
            List<TypeEntry> entries = new List<TypeEntry>();
            foreach (var value in typeList.Values)
            {
                // Each value is a JSON object serialized back to text and parsed again as a
                // dictionary.
                var typeData = JsonConvert.DeserializeObject<System.Collections.IDictionary>(value.ToString());
                // A type that throws while being read is skipped whole, and the rest of the list
                // is still parsed.
                try
                {
                    TypeEntry entry = new TypeEntry();
                    entry.TypeId = typeData["typeId"].ToString();
                    entry.TypeName = typeData["typeName"].ToString();
                    var labelArray = JsonConvert.DeserializeObject<System.Collections.ArrayList>(typeData["lables"].ToString());
                    List<TypeEntry> entryLabels = new List<TypeEntry>();
                    if (labelArray != null)
                    {
                        foreach (var labelItem in labelArray)
                        {
                            var labelData = JsonConvert.DeserializeObject<Dictionary<string, string>>(labelItem.ToString());
                            if (labelData.ContainsKey("typeId") && labelData.ContainsKey("typeName"))
                            {
                                TypeEntry label = new TypeEntry();
                                label.TypeId = labelData["typeId"].ToString();
                                label.TypeName = labelData["typeName"].ToString();
                                entryLabels.Add(label);
                            }
                        }
                    }
                    // A repeated typeId keeps only the first occurrence; later duplicates add
                    // neither an entry nor labels. This keeps entries and the keys of labels one
                    // to one.
                    if (!labels.ContainsKey(entry.TypeId))
                    {
                        entries.Add(entry);
                        labels.Add(entry.TypeId, entryLabels);
                    }
                }
                catch
                {
                }
            }
            return entries;
        }

        /// <summary>
        /// An id and display-name pair used both for types and their labels. Both fields start
        /// empty rather than null.
        /// </summary>
        internal class TypeEntry

        {
            private string typeId;
            private string typeName;
            public string TypeId
            {
                get
                {
                    return typeId;
                }
                set
                {
                    typeId = value;
                }
            }
            public string TypeName
            {
                get
                {
                    return typeName;
                }
                set
                {
                    typeName = value;
                }
            }
            /// <summary>
            /// Returns the name, so an entry shows its name wherever it is converted to text.
            /// </summary>
            public override string ToString()
            {
                return typeName;
            }
            public TypeEntry()
            {
                typeId = "";
                typeName = "";
            }
        }
        /// <summary>
        /// Holds the inputs for PublishAnimation: the source file path, the chosen colors, and the
        /// text fields posted with the upload. Only category is initialized, to an empty string;
        /// the other fields stay null until set.
        /// </summary>
        public class AnimationRequest
        {
            private string category;
            public string GetFilePath()
            {
                return filePath;
            }
            public void SetFilePath(string value)
            {
                filePath = value;
            }
            private string filePath;
            public List<Color> GetColors()
            {
                return colors;
            }
            public void SetColors(List<Color> value)
            {
                colors = value;
            }
            private List<Color> colors;
            public string ColorType
            {
                get
                {
                    return colorType;
                }
                set
                {
                    colorType = value;
                }
            }
            private string colorType;
            public string GetDescription()
            {
                return description;
            }
            public void SetDescription(string value)
            {
                description = value;
            }
            private string description;
            public string Title
            {
                get
                {
                    return title;
                }
                set
                {
                    title = value;
                }
            }
            private string title;
            public string Tags
            {
                get
                {
                    return tags;
                }
                set
                {
                    tags = value;
                }
            }
            private string tags;
            public string GetCategory()
            {
                return category;
            }
            public void SetCategory(string value)
            {
                category = value;
            }
            /// <summary>
            /// Joins the colors as HTML hex codes separated by dashes; red and white give
            /// "#FF0000-#FFFFFF". Alpha is dropped first by rebuilding each color from its RGB
            /// parts. This also keeps ToHtml from returning a color name for known colors.
            /// </summary>
            public string GetColorsHtml()
            {
                List<string> htmlColors = new List<string>();
                foreach (Color color in GetColors())
                {
                    htmlColors.Add(ColorTranslator.ToHtml(Color.FromArgb(color.R, color.G, color.B)));
                }
                // One color returns its code alone and no colors return an empty string. The Join
                // branch and the single-color branch give the same text for one color.
                if (htmlColors.Count > 1)
                {
                    return string.Join("-", htmlColors);
                }
                else if (htmlColors.Count == 1)
                {
                    return htmlColors[0];
                }
                return "";
            }
            public AnimationRequest()
            {
                category = "";
            }
        }

        /// <summary>
        /// Runs when the storage client reports a finished upload. It forwards the client's
        /// progress tracker as sender and its percentage as the index to ColorIndexChanged
        /// subscribers.
        /// </summary>
        private static void OnUploadFinished(object sender, EventArgs e)
        {
            OnColorIndexChanged(storageClient.GetProgressTracker(), storageClient.GetProgressTracker().GetPercent());
        }
    }
}
