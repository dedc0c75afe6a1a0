/*
 * Moves PowerPoint or WPS slides, shapes and text through the Windows clipboard to export them as
 * images, save them as package files and paste them back, including shape tags carried in an XML
 * entry of a zip archive. The system clipboard is the shared state: operations typically call
 * WaitForClipboard, then Copy, then read the data back through GetClipboardDataObject, or they
 * place data with Clipboard.SetData before a Paste. Several methods branch on the application type
 * held by AnimationStore, using clipboard round trips under WPS and interop Export, Duplicate or
 * direct paste otherwise. Intermediate files go to the system temp folder, and many methods report
 * failure as an HRESULT, an empty string or null rather than by throwing.
 */
using System;
using System.IO;

using System.Windows.Forms;
using System.Xml;
using System.Collections.Generic;
using static SyvoMex.TaldeMex;

using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;

using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using System.Threading;
using Ionic.Zip;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
using Shapes = Microsoft.Office.Interop.PowerPoint.Shapes;
using ShapeRange = Microsoft.Office.Interop.PowerPoint.ShapeRange;

namespace PowerPointClipboard
{
    /// <summary>
    /// Keeps no state of its own; every member is static and shares only the system clipboard, the
    /// temp folder and the current application type read from AnimationStore.
    /// </summary>
    internal class PowerPointHelper2
    {
        /// <summary>
        /// Keeps calling Clipboard.GetDataObject until a call returns without throwing, pumping the
        /// message queue between tries so that the clipboard's current holder can release it. There
        /// is no delay and no limit on tries, so the method returns only after a read succeeds. The
        /// ref argument is assigned only at that point, and whatever the clipboard returned,
        /// including null, is passed through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetClipboardDataObject(ref IDataObject dataObject)
        {
            bool done = false;
            while (!done)
            {
                try
                {
                    IDataObject current = new DataObject();
                    current = Clipboard.GetDataObject();
                    done = true;
                    dataObject = current;
                }
                catch
                {
                    System.Windows.Forms.Application.DoEvents();
                    done = false;
                    continue;
                }
                break;
            }
        }

        /// <summary>
        /// Places data on the clipboard with copy set to true, so the data stays available after
        /// this process exits. Unlike the read helpers there is no retry, so a clipboard held by
        /// another process makes the exception reach the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetClipboardObject(object data)
        {
            System.Windows.Forms.Clipboard.SetDataObject(data, true);
        }

        /// <summary>
        /// Classifies the clipboard by format names from the resource table, returning 2 or 1 for
        /// the two recognised formats and 0 otherwise. A third format decides which of the two wins
        /// when both are present: with it, the format giving 2 is checked first; without it, the
        /// format giving 1 is checked first. So with all three formats present the result is 2, and
        /// with only the two it is 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int DetectClipboardKind()
        {
            try
            {
                IDataObject dataObject = new DataObject();
                GetClipboardDataObject(ref dataObject);
                List<string> formats = dataObject.GetFormats().ToList();
                if (formats.IndexOf(Resources3.StringTable.GetString2(71716)) != -1)
                {
                    if (formats.IndexOf(Resources3.StringTable.GetString2(71748)) != -1)
                    {
                        return 2;
                    }
                    if (formats.IndexOf(Resources3.StringTable.GetString2(71776)) != -1)
                    {
                        return 1;
                    }
                }
                else
                {
                    if (formats.IndexOf(Resources3.StringTable.GetString2(71776)) != -1)
                    {
                        return 1;
                    }
                    if (formats.IndexOf(Resources3.StringTable.GetString2(71748)) != -1)
                    {
                        return 2;
                    }
                }
            }
            catch
            {
            }
            // Reached when neither recognised format is found, including the case where only the
            // deciding format is present, and whenever a clipboard call throws.
            return 0;
        }

        /// <summary>
        /// Collects usable file paths from the clipboard in two stages: first from a format whose
        /// data is a string array of paths, filtered by extension; then, only if that stage kept
        /// nothing, from an image stream written to a new temp file. Any exception stops the search
        /// and returns whatever was collected so far, which can be an empty list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<string> GetClipboardFilePaths()
        {
            List<string> paths = new List<string>();
            try
            {
                IDataObject dataObject = new DataObject();
                GetClipboardDataObject(ref dataObject);
                List<string> formats = dataObject.GetFormats().ToList();
                if (formats.IndexOf(Resources3.StringTable.GetString2(71812)) != -1)
                {
                    string[] files = dataObject.GetData(Resources3.StringTable.GetString2(71812)) as string[];
                    if (files != null)
                    {
                        foreach (string file in files)
                        {
                            // The extension is upper-cased before comparison, so a file is kept
                            // only when that upper-case form equals one of the four extension
                            // strings from the resource table.
                            string extension = Path.GetExtension(file).ToUpper();
                            if (extension == Resources3.StringTable.GetString2(71832) || extension == Resources3.StringTable.GetString2(71844) || extension == Resources3.StringTable.GetString2(71862) || extension == Resources3.StringTable.GetString2(71874))
                            {
                                paths.Add(file);
                            }
                        }
                    }
                    // Returning here means an image stream that is also on the clipboard is
                    // ignored whenever at least one listed file passed the filter.
                    if (paths.Count > 0)
                    {
                        return paths;
                    }
                }
                if (formats.IndexOf(Resources3.StringTable.GetString2(71886)) != -1 || formats.IndexOf(Resources3.StringTable.GetString2(71896)) != -1)
                {
                    // Named from DateTime.Now.Ticks plus an extension from the resource table,
                    // directly under the system temp folder.
                    string tempFile = Path.GetTempPath() + DateTime.Now.Ticks.ToString() + Resources3.StringTable.GetString2(58226);
                    // When both image formats are present, the first of the two checked formats is
                    // the one read.
                    MemoryStream imageStream = dataObject.GetData((formats.IndexOf(Resources3.StringTable.GetString2(71886)) != -1) ? Resources3.StringTable.GetString2(71886) : Resources3.StringTable.GetString2(71896)) as MemoryStream;
                    if (imageStream != null)
                    {
                        // Rewinds the stream so the copy starts at the first byte, whatever
                        // position the clipboard left it at.
                        imageStream.Seek(0L, SeekOrigin.Begin);
                        imageStream.Flush();
                        using (Stream fileStream = new FileStream(tempFile, FileMode.OpenOrCreate))
                        {
                            SlideAnimation.SlideAnimator.CopyStream(imageStream, fileStream);
                            fileStream.Flush();
                        }
                        // The path is reported only if the write actually produced a file.
                        if (File.Exists(tempFile))
                        {
                            paths.Add(tempFile);
                        }
                    }
                    if (imageStream != null)
                    {
                        imageStream.Close();
                    }
                }
                return paths;
            }
            catch
            {
            }
            return paths;
        }

        /// <summary>
        /// Chooses the output folder, using the given folder only when it is non-empty and exists
        /// and the system temp folder otherwise, and names the file by formatting the current
        /// DateTimeOffset tick count through a resource pattern. Returns the path when ExportShape
        /// gives S_OK and an empty string otherwise, so callers must test for an empty string
        /// rather than null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ExportShapeToTempFile(Shape shape, bool asPng = true, int width = 0, int height = 0, string folder = "")
        {
            string path = SlideAnimation.SlideAnimator.CombinePath((!string.IsNullOrEmpty(folder) && Directory.Exists(folder)) ? folder : Path.GetTempPath(), string.Format(Resources3.StringTable.GetString2(60470), DateTimeOffset.Now.Ticks));
            if (ExportShape(shape, path, asPng, width, height) == SyvoMex.HRESULT.S_OK)
            {
                return path;
            }
            return "";
        }

        /// <summary>
        /// Writes an image of one shape to path by one of two routes chosen by application type.
        /// Under WPS the shape is copied and the image read back from the clipboard; otherwise the
        /// interop Export method is used, with PNG output passing through SmoothEdgesAndSave. In
        /// both routes, a width and height that are both above zero resize the written file in
        /// place. Success is judged only by the file existing afterwards, and exceptions are caught
        /// only on the WPS route.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SyvoMex.HRESULT ExportShape(Shape shape, string path, bool asPng = true, int width = 0, int height = 0)
        {
            if (App.Animation.Shared.AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.APP_WPS)
            {
                // An attempts value of 0 means no limit, so this blocks until the clipboard can be
                // read before the Copy below replaces its content.
                WaitForClipboard(0);
                shape.Copy();
                try
                {
                    if (asPng)
                    {
                        IDataObject dataObject = new DataObject();
                        GetClipboardDataObject(ref dataObject);
                        // With asPng set, a stream format named in the resource table is read; if
                        // it is missing nothing is written and the File.Exists check below yields
                        // S_FAILED.
                        MemoryStream memoryStream = dataObject.GetData(Resources3.StringTable.GetString2(71886)) as MemoryStream;
                        if (memoryStream != null)
                        {
                            memoryStream.Seek(0L, SeekOrigin.Begin);
                            memoryStream.Flush();
                            using (Stream stream = new FileStream(path, FileMode.OpenOrCreate))
                            {
                                SlideAnimation.SlideAnimator.CopyStream(memoryStream, stream);
                                stream.Flush();
                            }
                        }
                        if (memoryStream != null)
                        {
                            memoryStream.Close();
                        }
                    }
                    else
                    {
                        // Otherwise the clipboard bitmap is taken and saved with Image.Save(path),
                        // without naming a format.
                        Image image = Clipboard.GetImage();
                        if (image != null)
                        {
                            image.Save(path);
                        }
                    }
                    if (File.Exists(path))
                    {
                        if (width > 0 && height > 0)
                        {
                            // Source and output of the resize are both path, so the resized image
                            // overwrites the exported one.
                            ShapeArrangement.ShapeArranger.GetInstance().ResizeImageToTempFile(new SizeF((float)width, (float)height), path, false, path);
                        }
                        return SyvoMex.HRESULT.S_OK;
                    }
                }
                catch
                {
                }
                return SyvoMex.HRESULT.S_FAILED;
            }
            if (asPng)
            {
                string tempFolder = Path.GetTempPath();
                // The PNG export goes to a separate tick-named temp file because
                // SmoothEdgesAndSave reads one file and writes another.
                string tempFile = tempFolder + string.Format(Resources3.StringTable.GetString2(60470), DateTimeOffset.Now.Ticks);
                shape.Export(tempFile, Microsoft.Office.Interop.PowerPoint.PpShapeFormat.ppShapeFormatPNG, 0, 0, Microsoft.Office.Interop.PowerPoint.PpExportMode.ppRelativeToSlide);
                SmoothEdgesAndSave(tempFile, path);
            }
            else
            {
                // The JPG export is written straight to path with no smoothing step.
                shape.Export(path, Microsoft.Office.Interop.PowerPoint.PpShapeFormat.ppShapeFormatJPG, 0, 0, Microsoft.Office.Interop.PowerPoint.PpExportMode.ppRelativeToSlide);
            }
            if (File.Exists(path))
            {
                if (width > 0 && height > 0)
                {
                    ShapeArrangement.ShapeArranger.GetInstance().ResizeImageToTempFile(new SizeF((float)width, (float)height), path, false, path);
                }
                return SyvoMex.HRESULT.S_OK;
            }
            return SyvoMex.HRESULT.S_FAILED;
        }

        /// <summary>
        /// Softens the edges of an exported image by resampling it twice with bilinear
        /// interpolation: the source is drawn stretched onto a canvas 4 pixels larger in each
        /// direction, then the original image is cleared to transparent and the canvas is drawn
        /// back shrunk to the original size. A 200×100 image goes to a 204×104 canvas and comes
        /// back at 200×100. The result is saved as PNG to target; every failure is swallowed, so
        /// target may not exist afterwards, which callers detect with File.Exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SmoothEdgesAndSave(string source, string target)
        {
            try
            {
                Image image = Image.FromFile(source);
                Bitmap bitmap = new Bitmap(image.Width + 4, image.Height + 4);
                Graphics graphics = Graphics.FromImage(bitmap);
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                graphics.DrawImage(image, new System.Drawing.RectangleF(0f, 0f, (float)bitmap.Width, (float)bitmap.Height), new System.Drawing.RectangleF(0f, 0f, (float)image.Width, (float)image.Height), GraphicsUnit.Pixel);
                graphics.Dispose();
                // Drawing back onto the loaded image needs a pixel format that Graphics.FromImage
                // accepts; an indexed-colour source makes it throw, and the outer catch then ends
                // the method without writing target.
                graphics = Graphics.FromImage(image);
                graphics.Clear(System.Drawing.Color.Transparent);
                graphics.DrawImage(bitmap, new System.Drawing.RectangleF(0f, 0f, (float)image.Width, (float)image.Height), new System.Drawing.RectangleF(0f, 0f, (float)bitmap.Width, (float)bitmap.Height), GraphicsUnit.Pixel);
                try
                {
                    // Save errors are caught on their own so that the bitmap and image are still
                    // disposed afterwards.
                    image.Save(target, System.Drawing.Imaging.ImageFormat.Png);
                }
                catch (SystemException)
                {
                }
                bitmap.Dispose();
                image.Dispose();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Uses the same tick-based naming as ExportShapeToTempFile, but always in the system temp
        /// folder and with no resize options; returns an empty string when ExportShapeRange does
        /// not give S_OK.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ExportShapeRangeToTempFile(ShapeRange shapeRange, bool asPng = true)
        {
            string path = Path.GetTempPath() + string.Format(Resources3.StringTable.GetString2(60470), DateTimeOffset.Now.Ticks);
            if (ExportShapeRange(shapeRange, path, asPng) == SyvoMex.HRESULT.S_OK)
            {
                return path;
            }
            return "";
        }

        /// <summary>
        /// Exports the slide with the graphics filter name from the resource table to a tick-named
        /// temp file. A size is passed only when width and height are both nonzero; if either is
        /// zero both become 0, so (800, 0) is exported as (0, 0). path is set before the existence
        /// check, so it holds the temp name even when S_FAILED is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SyvoMex.HRESULT ExportSlideToTempFile(Slide slide, ref string path, int width = 0, int height = 0)
        {
            string tempFolder = System.IO.Path.GetTempPath();
            string tempFile = tempFolder + string.Format(Resources3.StringTable.GetString2(60470), DateTimeOffset.Now.Ticks);
            int exportWidth = 0;
            int exportHeight = 0;
            if (width != 0 && height != 0)
            {
                exportWidth = width;
                exportHeight = height;
            }
            slide.Export(tempFile, Resources3.StringTable.GetString2(63356), exportWidth, exportHeight);
            path = tempFile;
            if (!File.Exists(tempFile))
            {
                return SyvoMex.HRESULT.S_FAILED;
            }
            return SyvoMex.HRESULT.S_OK;
        }

        /// <summary>
        /// Works like ExportSlideToTempFile but writes to the caller's path, creating its directory
        /// through PathHelper first. The size rule is the same, so negative values also pass the
        /// nonzero test and reach Export unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SyvoMex.HRESULT ExportSlideToFile(Slide slide, string path, int width = 0, int height = 0)
        {
            string directoryName = System.IO.Path.GetDirectoryName(path);
            SyvoMex.PathHelper.DirectoryCreate(directoryName);
            int exportWidth = 0;
            int exportHeight = 0;
            if (width != 0 && height != 0)
            {
                exportWidth = width;
                exportHeight = height;
            }
            slide.Export(path, Resources3.StringTable.GetString2(63356), exportWidth, exportHeight);
            if (!File.Exists(path))
            {
                return SyvoMex.HRESULT.S_FAILED;
            }
            return SyvoMex.HRESULT.S_OK;
        }

        /// <summary>
        /// Loads source, draws it onto a width×height canvas inside the rectangle that
        /// ComputeFitRectangle gives for the image size, saves the canvas to target and then
        /// deletes source. A width or height at or below zero falls back to the image's own
        /// dimension, so (0, 0) redraws the image at its original size. Exceptions before the
        /// delete reach the caller; only a failed delete is ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void RenderImageOnBackground(string target, string source, System.Drawing.Color background, int width, int height)
        {
            Image image = Image.FromFile(source);
            if (width <= 0)
            {
                width = image.Width;
            }
            if (height <= 0)
            {
                height = image.Height;
            }
            using (Bitmap bitmap = new Bitmap(width, height))
            {
                System.Drawing.RectangleF rectangleF = ShapeArrangement.ShapeArranger.GetInstance().ComputeFitRectangle(new SizeF((float)width, (float)height), new SizeF((float)image.Width, (float)image.Height), false);
                Graphics graphics = Graphics.FromImage(bitmap);
                // Color equality also compares how a colour was made, so only the named
                // Transparent value skips Clear; an ARGB-built colour with the same components
                // still clears. When skipped, the new bitmap's initial pixels stay as the
                // backdrop.
                if (background != System.Drawing.Color.Transparent)
                {
                    graphics.Clear(background);
                }
                graphics.DrawImage(image, rectangleF);
                bitmap.Save(target);
                image.Dispose();
                graphics.Dispose();
            }
            try
            {
                // The delete comes after image.Dispose because Image.FromFile keeps the file open
                // until the image is disposed.
                File.Delete(source);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Exports the slide at default size (0, 0) to a GUID-named temp file, then
        /// RenderImageOnBackground composites it at the requested size and background into path and
        /// removes the temp file. The GUID name keeps calls made within the same tick from sharing
        /// a file. The result depends only on whether path exists afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SyvoMex.HRESULT ExportSlideWithBackground(Slide slide, string path, System.Drawing.Color background, int width = 0, int height = 0)
        {
            string directoryName = System.IO.Path.GetDirectoryName(path);
            SyvoMex.PathHelper.DirectoryCreate(directoryName);
            string tempFile = System.IO.Path.GetTempPath() + System.Guid.NewGuid().ToString() + Resources3.StringTable.GetString2(58226);
            slide.Export(tempFile, Resources3.StringTable.GetString2(63356), 0, 0);
            RenderImageOnBackground(path, tempFile, background, width, height);
            if (!File.Exists(path))
            {
                return SyvoMex.HRESULT.S_FAILED;
            }
            return SyvoMex.HRESULT.S_OK;
        }

        /// <summary>
        /// Applies the two routes of ExportShape to a whole range, without resize options: under
        /// WPS the range is copied and its image read back from the clipboard; otherwise
        /// ShapeRange.Export is used, with PNG passing through a temp file and SmoothEdgesAndSave
        /// and JPG written directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SyvoMex.HRESULT ExportShapeRange(ShapeRange shapeRange, string path, bool asPng = true)
        {
            if (App.Animation.Shared.AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.APP_WPS)
            {
                WaitForClipboard(0);
                shapeRange.Copy();
                try
                {
                    if (asPng)
                    {
                        IDataObject dataObject = new DataObject();
                        GetClipboardDataObject(ref dataObject);
                        MemoryStream memoryStream = dataObject.GetData(Resources3.StringTable.GetString2(71886)) as MemoryStream;
                        if (memoryStream != null)
                        {
                            memoryStream.Seek(0L, SeekOrigin.Begin);
                            memoryStream.Flush();
                            using (Stream stream = new FileStream(path, FileMode.OpenOrCreate))
                            {
                                SlideAnimation.SlideAnimator.CopyStream(memoryStream, stream);
                                stream.Flush();
                            }
                        }
                        if (memoryStream != null)
                        {
                            memoryStream.Close();
                        }
                    }
                    else
                    {
                        Image image = Clipboard.GetImage();
                        if (image != null)
                        {
                            image.Save(path);
                        }
                    }
                    if (File.Exists(path))
                    {
                        return SyvoMex.HRESULT.S_OK;
                    }
                }
                catch
                {
                }
                return SyvoMex.HRESULT.S_FAILED;
            }
            if (asPng)
            {
                string tempFolder = Path.GetTempPath();
                string tempFile = tempFolder + string.Format(Resources3.StringTable.GetString2(60470), DateTimeOffset.Now.Ticks);
                shapeRange.Export(tempFile, Microsoft.Office.Interop.PowerPoint.PpShapeFormat.ppShapeFormatPNG, 0, 0, Microsoft.Office.Interop.PowerPoint.PpExportMode.ppRelativeToSlide);
                SmoothEdgesAndSave(tempFile, path);
            }
            else
            {
                shapeRange.Export(path, Microsoft.Office.Interop.PowerPoint.PpShapeFormat.ppShapeFormatJPG, 0, 0, Microsoft.Office.Interop.PowerPoint.PpExportMode.ppRelativeToSlide);
            }
            if (File.Exists(path))
            {
                return SyvoMex.HRESULT.S_OK;
            }
            return SyvoMex.HRESULT.S_FAILED;
        }

        /// <summary>
        /// Maps each shape carrying tags, either itself or through a group member, to a flag sum: 1
        /// if the shape has its own tags, plus 2 for each direct group item with tags. A group with
        /// its own tags and three tagged items gets 1 + 2 + 2 + 2 = 7; a group with only two tagged
        /// items gets 4; untagged shapes are left out. Because item contributions are even, bit 0
        /// still tells whether the shape itself is tagged, and any value of 2 or more means at
        /// least one tagged item. A shape listed twice is added once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Dictionary<Shape, int> GetTaggedShapes(List<Shape> shapes)
        {
            Dictionary<Shape, int> taggedShapes = new Dictionary<Shape, int>();
            foreach (Shape shape in shapes)
            {
                int flags = 0;
                if (shape.Tags.Count > 0)
                {
                    flags = 1;
                }
                if (shape.Type == MsoShapeType.msoGroup)
                {
                    foreach (Shape item in shape.GroupItems)
                    {
                        if (item.Tags.Count > 0)
                        {
                            flags += 2;
                        }
                    }
                }
                if (flags != 0 && !taggedShapes.ContainsKey(shape))
                {
                    taggedShapes.Add(shape, flags);
                }
            }
            return taggedShapes;
        }

        /// <summary>
        /// Serialises the tags found by GetTaggedShapes into an XML file in the temp folder and
        /// returns its path, or an empty string when nothing is tagged. A shape's own tags become
        /// children of the root only when the list holds exactly one shape; group item tags are
        /// written for every group in the list, under one group element per group. The file has a
        /// fixed name, so each call replaces the previous output.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string WriteTagsXml(List<Shape> shapes)
        {
            Dictionary<Shape, int> taggedShapes = GetTaggedShapes(shapes);
            if (taggedShapes.Count == 0)
            {
                return "";
            }
            XmlDom.EncryptedXmlDocument document = new XmlDom.EncryptedXmlDocument();
            document.CreateXmlDeclaration(Resources3.StringTable.GetString2(71912), Resources3.StringTable.GetString2(71922), null);
            XmlElement rootElement = document.CreateElement(Resources3.StringTable.GetString2(71936));
            foreach (KeyValuePair<Shape, int> keyValuePair in taggedShapes)
            {
                int flags = keyValuePair.Value;
                Shape shape = keyValuePair.Key;
                // With several shapes in the list their own tags are skipped, and only group item
                // tags reach the file.
                if (shapes.Count == 1)
                {
                    if ((flags & 1) == 1)
                    {
                        for (int i = 1; i <= shape.Tags.Count; i++)
                        {
                            XmlElement tagElement = document.CreateElement(Resources3.StringTable.GetString2(71948));
                            tagElement.SetAttribute(Resources3.StringTable.GetString2(71958), shape.Tags.Name(i));
                            tagElement.SetAttribute(Resources3.StringTable.GetString2(71970), shape.Tags.Value(i));
                            rootElement.AppendChild(tagElement);
                        }
                    }
                }
                if (flags >= 2)
                {
                    if (shape.Type == MsoShapeType.msoGroup)
                    {
                        XmlElement groupElement = document.CreateElement(Resources3.StringTable.GetString2(71984));
                        // itemIndex counts every group item, tagged or not, so it matches
                        // GroupItems[itemIndex] when LoadPackageIntoSlide restores the tags; tags
                        // on the first and third items get indices 1 and 3.
                        int itemIndex = 0;
                        foreach (Shape item in shape.GroupItems)
                        {
                            itemIndex++;
                            if (item.Tags.Count > 0)
                            {
                                for (int j = 1; j <= item.Tags.Count; j++)
                                {
                                    XmlElement itemTagElement = document.CreateElement(Resources3.StringTable.GetString2(71948));
                                    itemTagElement.SetAttribute(Resources3.StringTable.GetString2(71958), item.Tags.Name(j));
                                    itemTagElement.SetAttribute(Resources3.StringTable.GetString2(72006), itemIndex.ToString());
                                    itemTagElement.SetAttribute(Resources3.StringTable.GetString2(71970), item.Tags.Value(j));
                                    groupElement.AppendChild(itemTagElement);
                                }
                            }
                        }
                        rootElement.AppendChild(groupElement);
                    }
                }
            }
            document.AppendChild(rootElement);
            {
                string path = Path.GetTempPath() + Resources3.StringTable.GetString2(72020);
                // The old file is deleted first so that Save writes to a path with no earlier
                // file.
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
                document.Save(path);
                return path;
            }
        }

        /// <summary>
        /// Copies the shape onto a freshly cleared clipboard and reads the shape format that
        /// LoadPackageIntoSlide and PasteStreamAsShape also use; S_FAILED if its data is not a
        /// MemoryStream. Without tags the stream bytes are written straight to path; with tags they
        /// go to a fixed-name temp file that is zipped with the XML from WriteTagsXml into path,
        /// both under the same directory inside the archive. Exceptions while writing give
        /// S_FAILED; the clipboard steps before the try are not guarded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SyvoMex.HRESULT SaveShapeAsPackage(Shape shape, string path)
        {
            ClearClipboard();
            CopyShape(shape);
            IDataObject dataObject = new DataObject();
            GetClipboardDataObject(ref dataObject);
            dataObject.GetFormats();
            string format = Resources3.StringTable.GetString2(62772);
            MemoryStream memoryStream = dataObject.GetData(format) as MemoryStream;
            if (memoryStream == null)
            {
                return SyvoMex.HRESULT.S_FAILED;
            }
            memoryStream.Seek(0L, SeekOrigin.Begin);
            memoryStream.Flush();
            SyvoMex.HRESULT result;
            try
            {
                List<Shape> shapes = new List<Shape>
                {
                    shape
                };
                Dictionary<Shape, int> taggedShapes = GetTaggedShapes(shapes);
                bool hasTags = taggedShapes.Count > 0;
                if (!hasTags)
                {
                    SlideAnimation.SlideAnimator.SaveStreamToFile(memoryStream, path);
                }
                else
                {
                    string tempFile = Path.GetTempPath() + Resources3.StringTable.GetString2(72036);
                    if (File.Exists(tempFile))
                    {
                        File.Delete(tempFile);
                    }
                    SlideAnimation.SlideAnimator.SaveStreamToFile(memoryStream, tempFile);
                    using (ZipFile zipFile = new ZipFile())
                    {
                        zipFile.AddFile(tempFile, Resources3.StringTable.GetString2(64552));
                        List<Shape> tagShapes = new List<Shape>
                        {
                            shape
                        };
                        string tagsFile = WriteTagsXml(tagShapes);
                        if (File.Exists(tagsFile))
                        {
                            zipFile.AddFile(tagsFile, Resources3.StringTable.GetString2(64552));
                        }
                        zipFile.Save(path);
                    }
                }
                if (memoryStream != null)
                {
                    memoryStream.Close();
                }
                result = SyvoMex.HRESULT.S_OK;
            }
            catch
            {
                return SyvoMex.HRESULT.S_FAILED;
            }
            return result;
        }

        /// <summary>
        /// Does the same as SaveShapeAsPackage for a range, with the shapes taken from ListShapes.
        /// Because WriteTagsXml writes a shape's own tags only for a single-shape list, a range of
        /// two or more shapes keeps only group item tags in the archive.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SyvoMex.HRESULT SaveShapeRangeAsPackage(ShapeRange shapeRange, string path)
        {
            ClearClipboard();
            CopyShapeRange(shapeRange);
            IDataObject dataObject = new DataObject();
            GetClipboardDataObject(ref dataObject);
            dataObject.GetFormats();
            string format = Resources3.StringTable.GetString2(62772);
            MemoryStream memoryStream = dataObject.GetData(format) as MemoryStream;
            if (memoryStream == null)
            {
                return SyvoMex.HRESULT.S_FAILED;
            }
            memoryStream.Seek(0L, SeekOrigin.Begin);
            memoryStream.Flush();
            SyvoMex.HRESULT result;
            try
            {
                List<Shape> shapes = ShapeArrangement.ShapeArranger.GetInstance().ListShapes(shapeRange);
                Dictionary<Shape, int> taggedShapes = GetTaggedShapes(shapes);
                bool hasTags = taggedShapes.Count > 0;
                if (!hasTags)
                {
                    SlideAnimation.SlideAnimator.SaveStreamToFile(memoryStream, path);
                }
                else
                {
                    string tempFile = Path.GetTempPath() + Resources3.StringTable.GetString2(72036);
                    if (File.Exists(tempFile))
                    {
                        File.Delete(tempFile);
                    }
                    SlideAnimation.SlideAnimator.SaveStreamToFile(memoryStream, tempFile);
                    using (ZipFile zipFile = new ZipFile())
                    {
                        zipFile.AddFile(tempFile, Resources3.StringTable.GetString2(64552));
                        string tagsFile = WriteTagsXml(shapes);
                        if (File.Exists(tagsFile))
                        {
                            zipFile.AddFile(tagsFile, Resources3.StringTable.GetString2(64552));
                        }
                        zipFile.Save(path);
                    }
                }
                if (memoryStream != null)
                {
                    memoryStream.Close();
                }
                result = SyvoMex.HRESULT.S_OK;
            }
            catch
            {
                return SyvoMex.HRESULT.S_FAILED;
            }
            return result;
        }

        /// <summary>
        /// Copies the slide and writes the slide clipboard format, the same one
        /// PasteSlidesFromStream places back, raw to path with no zip or tag entry. Returns
        /// S_FAILED when that format is not present as a MemoryStream or when writing throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SyvoMex.HRESULT SaveSlideAsPackage(Slide slide, string path)
        {
            ClearClipboard();
            CopySlide(slide);
            IDataObject dataObject = new DataObject();
            GetClipboardDataObject(ref dataObject);
            dataObject.GetFormats();
            string format = Resources3.StringTable.GetString2(64750);
            MemoryStream memoryStream = dataObject.GetData(format) as MemoryStream;
            if (memoryStream == null)
            {
                return SyvoMex.HRESULT.S_FAILED;
            }
            memoryStream.Seek(0L, SeekOrigin.Begin);
            memoryStream.Flush();
            SyvoMex.HRESULT result;
            try
            {
                SlideAnimation.SlideAnimator.SaveStreamToFile(memoryStream, path);
                if (memoryStream != null)
                {
                    memoryStream.Close();
                }
                result = SyvoMex.HRESULT.S_OK;
            }
            catch
            {
                return SyvoMex.HRESULT.S_FAILED;
            }
            return result;
        }

        /// <summary>
        /// Pastes a file written by SaveShapeAsPackage or SaveShapeRangeAsPackage onto the slide
        /// and returns the resulting shape, or null. When the archive holds the content entry, it
        /// is extracted to memory and put on the clipboard; otherwise the file's stream is placed
        /// there. The pasted shape is named after the file and, when a tags entry exists, its tags
        /// are restored. Null results come from a missing file, an empty paste under WPS, or a
        /// paste that throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Shape LoadPackageIntoSlide(Slide slide, string path)
        {
            Shape shape = null;
            if (!File.Exists(path))
            {
                return shape;
            }
            string format = Resources3.StringTable.GetString2(62772);
            bool hasTags = false;
            bool isPackage = false;
            using (ZipFile zipFile = ZipFile.Read(path))
            {
                if (zipFile.ContainsEntry(Resources3.StringTable.GetString2(72072)))
                {
                    MemoryStream memoryStream = new MemoryStream();
                    zipFile[Resources3.StringTable.GetString2(72072)].Extract(memoryStream);
                    memoryStream.Seek(0L, SeekOrigin.Begin);
                    memoryStream.Flush();
                    Clipboard.SetData(format, memoryStream);
                    hasTags = zipFile.ContainsEntry(Resources3.StringTable.GetString2(72110));
                    isPackage = true;
                }
            }
            try
            {
                if (!isPackage)
                {
                    using (FileStream fileStream = new FileStream(path, FileMode.Open))
                    {
                        Clipboard.SetData(format, fileStream);
                    }
                }
            }
            catch (SystemException)
            {
            }
            ShapeRange shapeRange = null;
            try
            {
                // Shape counts before and after the paste let the WPS branch find the new shapes
                // by index without using the returned range; with 5 shapes before and 7 after,
                // shapes 6 and 7 are collected and grouped.
                int countBefore = slide.Shapes.Count;
                shapeRange = slide.Shapes.Paste();
                int countAfter = slide.Shapes.Count;
                if (App.Animation.Shared.AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.APP_WPS)
                {
                    if (countBefore == countAfter)
                    {
                        // Equal counts mean nothing was pasted, so no shape exists to name or tag.
                        return null;
                    }
                    List<Shape> pasted = new List<Shape>();
                    for (int i = countBefore + 1; i <= countAfter; i++)
                    {
                        if (i <= slide.Shapes.Count)
                        {
                            pasted.Add(slide.Shapes[i]);
                        }
                    }
                    if (pasted.Count == 1)
                    {
                        shape = pasted[0];
                    }
                    else
                    {
                        shape = PowerPointTools2.PowerPointHelpers.ToShapeRange(pasted).Group();
                    }
                }
                else
                {
                    // Outside WPS the first pasted shape is kept as the result if reducing to
                    // top-level shapes or grouping them throws.
                    shape = shapeRange[1];
                    try
                    {
                        shapeRange = PowerPointTools2.PowerPointHelpers.GetTopLevelShapeRange(shapeRange);
                        if (shapeRange.Count > 0)
                        {
                            shape = shapeRange.Group();
                        }
                    }
                    catch
                    {
                    }
                }
                if (shape != null)
                {
                    // The shape is named after the file without its extension, so a file named
                    // Logo.zip gives the name Logo.
                    shape.Name = Path.GetFileNameWithoutExtension(path);
                }
            }
            catch (SystemException)
            {
                return null;
            }
            if (hasTags && shape != null)
            {
                // The archive is opened a second time because the first using block closed it, and
                // tags can be applied only once the pasted shape exists.
                using (ZipFile tagsZip = ZipFile.Read(path))
                {
                    try
                    {
                        MemoryStream tagsStream = new MemoryStream();
                        tagsZip[Resources3.StringTable.GetString2(72110)].Extract(tagsStream);
                        tagsStream.Seek(0L, SeekOrigin.Begin);
                        tagsStream.Flush();
                        XmlDom.EncryptedXmlDocument document = new XmlDom.EncryptedXmlDocument();
                        // Setting XmlResolver to null stops the load from fetching external
                        // entities or DTD references.
                        document.XmlResolver = null;
                        document.Load(tagsStream);
                        // Walks the children of the document's first node, the root written by
                        // WriteTagsXml. Tag elements with name and value attributes are applied to
                        // the shape itself; group elements are applied to group items only when
                        // the pasted shape is a group. Any error stops the restore silently, so
                        // the shape can be returned with only part of its tags.
                        foreach (object child in document.FirstChild.ChildNodes)
                        {
                            XmlNode xmlNode = (XmlNode)child;
                            int itemIndex;
                            if (xmlNode.Name == Resources3.StringTable.GetString2(71948) && ((XmlElement)xmlNode).HasAttribute(Resources3.StringTable.GetString2(71958)) && ((XmlElement)xmlNode).HasAttribute(Resources3.StringTable.GetString2(71970)))
                            {
                                PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, ((XmlElement)xmlNode).GetAttribute(Resources3.StringTable.GetString2(71958)), ((XmlElement)xmlNode).GetAttribute(Resources3.StringTable.GetString2(71970)));
                            }
                            else if (xmlNode.Name == Resources3.StringTable.GetString2(71984) && xmlNode.HasChildNodes && shape.Type == MsoShapeType.msoGroup)
                            {
                                foreach (object groupChild in xmlNode.ChildNodes)
                                {
                                    XmlNode itemNode = (XmlNode)groupChild;
                                    itemIndex = 0;
                                    // The item index must parse as an integer and not exceed
                                    // GroupItems.Count; an index of 3 on a two-item group is
                                    // skipped.
                                    if (itemNode.Name == Resources3.StringTable.GetString2(71948) && ((XmlElement)itemNode).HasAttribute(Resources3.StringTable.GetString2(71958)) && ((XmlElement)itemNode).HasAttribute(Resources3.StringTable.GetString2(71970)) && ((XmlElement)itemNode).HasAttribute(Resources3.StringTable.GetString2(72006)) && int.TryParse(((XmlElement)itemNode).GetAttribute(Resources3.StringTable.GetString2(72006)), out itemIndex) && itemIndex <= shape.GroupItems.Count)
                                    {
                                        PowerPointTools2.PowerPointHelpers.SetShapeTag(shape.GroupItems[itemIndex], ((XmlElement)itemNode).GetAttribute(Resources3.StringTable.GetString2(71958)), ((XmlElement)itemNode).GetAttribute(Resources3.StringTable.GetString2(71970)));
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
            return shape;
        }

        /// <summary>
        /// Places the stream on the clipboard under the same shape format and pastes it onto the
        /// slide. The pasted top-level shapes are grouped when possible, otherwise the first pasted
        /// shape is kept, and the result is given the supplied name. Returns null when the paste or
        /// naming throws; the clipboard is not cleared afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Shape PasteStreamAsShape(Slide slide, Stream stream, string name)
        {
            string format = Resources3.StringTable.GetString2(62772);
            Clipboard.SetData(format, stream);
            ShapeRange shapeRange = null;
            try
            {
                shapeRange = slide.Shapes.Paste();
                Shape shape = shapeRange[1];
                try
                {
                    shapeRange = PowerPointTools2.PowerPointHelpers.GetTopLevelShapeRange(shapeRange);
                    if (shapeRange.Count > 0)
                    {
                        shape = shapeRange.Group();
                    }
                }
                catch
                {
                }
                shape.Name = name;
                return shape;
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Opens the file and passes the stream to PasteSlidesFromStream while it is still open;
        /// returns null when the file is missing or when opening or pasting throws. index is
        /// forwarded unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SlideRange LoadSlidesFromFile(Presentation presentation, string path, int index)
        {
            if (!File.Exists(path))
            {
                return null;
            }
            try
            {
                using (FileStream fileStream = new FileStream(path, FileMode.Open))
                {
                    return PasteSlidesFromStream(presentation, fileStream, index);
                }
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Places the stream on the clipboard under the slide format, pastes into the presentation
        /// at index and writes an activity log entry on success. The finally block clears the
        /// clipboard and pumps messages on success and failure alike, so the clipboard is emptied
        /// even when null is returned. Only SystemException is caught; anything else propagates
        /// after the finally block runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SlideRange PasteSlidesFromStream(Presentation presentation, Stream stream, int index)
        {
            WaitForClipboard(0);
            string format = Resources3.StringTable.GetString2(64750);
            Clipboard.SetData(format, stream);
            try
            {
                SlideRange slideRange = presentation.Slides.Paste(index);
                ActivityLogging.XmlActivityLogger.GetInstance().WriteEntry(Resources3.StringTable.GetString2(72128), Resources3.StringTable.GetString2(72144), true);
                return slideRange;
            }
            catch (SystemException)
            {
                return null;
            }
            finally
            {
                ClearClipboard();
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// Probes the clipboard until Clipboard.GetDataObject succeeds, sleeping 50 ms and pumping
        /// messages after each failure. attempts at or below zero means no limit; a positive value
        /// caps the probes, so 10 gives at most 10 probes and about 500 ms of sleep, after which
        /// the method returns without reporting whether the clipboard became available. Every call
        /// in this class passes 0 except DuplicateSlideTo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WaitForClipboard(int attempts = 0)
        {
            for (int i = 0; i < attempts || attempts <= 0; i++)
            {
                try
                {
                    new DataObject();
                    Clipboard.GetDataObject();
                }
                catch
                {
                    Thread.Sleep(50);
                    System.Windows.Forms.Application.DoEvents();
                    continue;
                }
                break;
            }
        }

        /// <summary>
        /// Waits for the clipboard and copies the slide; any exception is swallowed, so a caller
        /// cannot tell the copy failed and a later read may see older clipboard content.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CopySlide(Slide slide)
        {
            try
            {
                WaitForClipboard(0);
                slide.Copy();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Pastes a copy of source at the end position of target, retrying copy and paste after 50
        /// ms pauses up to attempts times, without limit when attempts is at or below zero. With
        /// keepDesign, the source's design or background is carried over, and failures there are
        /// ignored so the pasted slide is still returned. Returns null when the source is not
        /// accessible or every attempt threw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Slide DuplicateSlideTo(Slide source, Presentation target, bool keepDesign = false, int attempts = 10)
        {
            Slide slide = null;
            if (!PowerPointTools2.PowerPointHelpers.IsSlideAccessible(source))
            {
                return null;
            }
            WaitForClipboard(attempts);
            for (int i = 0; i < attempts || attempts <= 0; i++)
            {
                try
                {
                    source.Copy();
                    slide = target.Slides.Paste(-1)[1];
                    if (keepDesign)
                    {
                        try
                        {
                            if (source.FollowMasterBackground == MsoTriState.msoTrue)
                            {
                                Microsoft.Office.Interop.PowerPoint.Design design = null;
                                Presentation presentation = source.Parent as Presentation;
                                // The design name joins the source design name, a resource
                                // separator and the hash of the source presentation's name, so
                                // later slides from the same presentation reuse one cloned design
                                // instead of cloning it again. Two presentations with the same
                                // name give the same hash and share the design.
                                string designName = source.Design.Name + Resources3.StringTable.GetString2(55952) + presentation.Name.GetHashCode().ToString();
                                foreach (Microsoft.Office.Interop.PowerPoint.Design existingDesign in target.Designs)
                                {
                                    if (existingDesign.Name == designName)
                                    {
                                        design = existingDesign;
                                        break;
                                    }
                                }
                                if (design == null)
                                {
                                    design = target.Designs.Clone(source.Design, -1);
                                    design.Name = designName;
                                }
                                slide.Design = design;
                                // The layout is replaced only when the source layout has its own
                                // background and the cloned master has at least as many layouts as
                                // the source layout's index; an index of 4 needs 4 or more
                                // layouts.
                                if (source.CustomLayout.FollowMasterBackground != MsoTriState.msoTrue && design.SlideMaster.CustomLayouts.Count >= source.CustomLayout.Index)
                                {
                                    slide.CustomLayout = design.SlideMaster.CustomLayouts[source.CustomLayout.Index];
                                }
                            }
                            else
                            {
                                // A slide that does not follow the master background gets its
                                // background copied directly instead of a design.
                                FormatCopying.SlideTools3.CopySlideBackground(source, slide);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                    Thread.Sleep(50);
                    System.Windows.Forms.Application.DoEvents();
                    continue;
                }
                break;
            }
            return slide;
        }

        /// <summary>
        /// Waits for the clipboard, clears it, copies the shape and waits again so the clipboard is
        /// readable before the caller reads it back. Any exception is swallowed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CopyShape(Shape shape)
        {
            try
            {
                WaitForClipboard(0);
                ClearClipboard();
                shape.Copy();
                WaitForClipboard(0);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copies the shape and hands the clipboard's shape-format data to ExtractFirstImage,
        /// returning the path of the extracted image copy or an empty string when none is found or
        /// a step throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string CopyShapeToFile(Shape shape)
        {
            string result;
            try
            {
                ClearClipboard();
                CopyShape(shape);
                IDataObject dataObject = new DataObject();
                GetClipboardDataObject(ref dataObject);
                string format = Resources3.StringTable.GetString2(62772);
                string imagePath = ExtractFirstImage(dataObject, format);
                result = imagePath;
            }
            catch
            {
                return "";
            }
            return result;
        }

        /// <summary>
        /// Builds a folder path under the system temp folder from a resource name and creates it
        /// through PathHelper on each call. ExtractFirstImage uses it both for extraction folders
        /// and for its output files.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetTempWorkFolder()
        {
            string path = Path.GetTempPath() + Resources3.StringTable.GetString2(72152);
            SyvoMex.PathHelper.DirectoryCreate(path);
            return path;
        }

        /// <summary>
        /// Appends name and a resource suffix to the system temp path and creates that directory;
        /// name is used as given, without checks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetTempSubFolder(string name)
        {
            string path = Path.GetTempPath() + name + Resources3.StringTable.GetString2(64546);
            SyvoMex.PathHelper.DirectoryCreate(path);
            return path;
        }

        /// <summary>
        /// Searches a folder tree depth-first, listing a folder's matching files before those of
        /// its subfolders. Each extension is lower-cased before it is compared with the four
        /// resource extensions, and a folder that does not exist yields an empty list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<FileInfo> FindImageFiles(string folder)
        {
            List<string> extensions = new List<string>
            {
                Resources3.StringTable.GetString2(58226),
                Resources3.StringTable.GetString2(72170),
                Resources3.StringTable.GetString2(72182),
                Resources3.StringTable.GetString2(72196)
            };
            List<FileInfo> files = new List<FileInfo>();
            DirectoryInfo directoryInfo = new DirectoryInfo(folder);
            if (directoryInfo.Exists)
            {
                foreach (FileInfo fileInfo in directoryInfo.GetFiles())
                {
                    if (extensions.Contains(fileInfo.Extension.ToLower()))
                    {
                        files.Add(fileInfo);
                    }
                }
                foreach (DirectoryInfo subDirectory in directoryInfo.GetDirectories())
                {
                    files.AddRange(FindImageFiles(subDirectory.FullName));
                }
            }
            return files;
        }

        /// <summary>
        /// Reads the format's data as a MemoryStream, opens it as a zip archive and extracts
        /// everything into a new GUID-named folder under the work folder. Image files are then
        /// searched for under a resource-named subpath, and the first found, in FindImageFiles
        /// order, is copied to a GUID-named file in the work folder. On the normal path the
        /// extraction folder is then deleted. Returns an empty string when the format is missing,
        /// the data is not an archive, no image exists or the copy fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ExtractFirstImage(IDataObject dataObject, string format)
        {
            string result = string.Empty;
            MemoryStream memoryStream = dataObject.GetData(format) as MemoryStream;
            if (memoryStream != null)
            {
                try
                {
                    ZipFile zipFile = ZipFile.Read(memoryStream);
                    if (zipFile != null)
                    {
                        string extractFolder = GetTempWorkFolder() + Guid.NewGuid().ToString(Resources3.StringTable.GetString2(64534)) + Resources3.StringTable.GetString2(64546);
                        SyvoMex.PathHelper.DirectoryCreate(extractFolder);
                        zipFile.ExtractAll(extractFolder);
                        List<FileInfo> images = FindImageFiles(extractFolder + Resources3.StringTable.GetString2(65074));
                        if (images.Count > 0)
                        {
                            FileInfo fileInfo = images[0];
                            string target = GetTempWorkFolder() + Guid.NewGuid().ToString(Resources3.StringTable.GetString2(64534)) + fileInfo.Extension;
                            try
                            {
                                File.Copy(fileInfo.FullName, target);
                                result = target;
                            }
                            catch
                            {
                            }
                        }
                        SyvoMex.PathHelper.DirectoryDelete(extractFolder, true);
                    }
                    memoryStream.Dispose();
                }
                catch
                {
                }
            }
            return result;
        }

        /// <summary>
        /// Tries Clipboard.Clear twice, pumping messages before the second try; if both fail the
        /// clipboard keeps its content and nothing is reported.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ClearClipboard()
        {
            try
            {
                Clipboard.Clear();
            }
            catch
            {
                try
                {
                    System.Windows.Forms.Application.DoEvents();
                    Clipboard.Clear();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Returns a copy of source, optionally opening an undo entry first. Under WPS the shape is
        /// copied and pasted onto its own slide, the last shape in the collection is taken as the
        /// copy and moved to the source's position, with up to 10 failed attempts 10 ms apart
        /// before null is returned. Otherwise the interop Duplicate result is returned directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Shape DuplicateShape(Shape source, bool startUndo = false)
        {
            Shape shape = null;
            if (startUndo)
            {
                PowerPointTools2.PowerPointHelpers.StartUndoEntry();
            }
            if (App.Animation.Shared.AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.APP_WPS)
            {
                Slide slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(source);
                WaitForClipboard(0);
                source.Copy();
                WaitForClipboard(0);
                int attempts = 0;
                while (shape == null && attempts < 10)
                {
                    try
                    {
                        slide.Shapes.Paste();
                        // The paste result is taken as the last shape in the collection; a failure
                        // here or while positioning counts as a failed attempt, and the next
                        // attempt pastes again.
                        shape = slide.Shapes[slide.Shapes.Count];
                        shape.Left = source.Left;
                        shape.Top = source.Top;
                    }
                    catch (SystemException)
                    {
                        shape = null;
                        attempts++;
                        Thread.Sleep(10);
                        System.Windows.Forms.Application.DoEvents();
                        continue;
                    }
                    break;
                }
                return shape;
            }
            return source.Duplicate()[1];
        }

        /// <summary>
        /// Tries CopyTextRangeAsShape first and, only when it returns null and a Shapes collection
        /// is given, builds a textbox at the text's bounds instead. Either result is then widened
        /// in 5-point steps until its line count no longer exceeds the source text's line count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Shape ConvertTextToShape(TextRange2 textRange, Shapes shapes = null, bool startUndo = true)
        {
            Shape shape = CopyTextRangeAsShape(textRange, startUndo);
            if (shape == null && shapes != null)
            {
                try
                {
                    float boundHeight = textRange.get_Characters(1, -1).BoundHeight;
                    float boundWidth = textRange.get_Characters(1, -1).BoundWidth;
                    // The width is the measured character width times the text's character count,
                    // so a measured 20 pt over 10 characters gives 200 pt.
                    shape = shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, textRange.BoundLeft, textRange.BoundTop, boundWidth * (float)textRange.Text.Length, 1f * boundHeight);
                    try
                    {
                        textRange.Copy();
                        shape.TextFrame2.TextRange.Paste();
                        // Text is reassigned after the paste so the box holds exactly the source
                        // text whatever the paste brought in.
                        shape.TextFrame2.TextRange.Text = textRange.Text;
                    }
                    catch
                    {
                    }
                }
                catch
                {
                }
            }
            if (shape != null)
            {
                try
                {
                    // Widening stops after at most 2000 steps, that is 10000 points; a shape
                    // showing 3 lines for 1-line source text keeps growing until it shows 1 line
                    // or the limit is reached.
                    int sourceLines = ShapeArrangement.ShapeArranger.GetInstance().CountLines2(textRange);
                    int remaining = 2000;
                    int lines = ShapeArrangement.ShapeArranger.GetInstance().CountLines(shape);
                    while (lines > sourceLines && remaining > 0)
                    {
                        shape.Width += 5f;
                        remaining--;
                        lines = ShapeArrangement.ShapeArranger.GetInstance().CountLines(shape);
                    }
                }
                catch (Exception)
                {
                }
            }
            return shape;
        }

        /// <summary>
        /// Copies the shape that contains the text range and trims the copy down to the selected
        /// characters, then restores per-run formatting and places the copy so its text sits where
        /// the original text was. Fill and outline of the copy are hidden. Returns null when the
        /// shape copy fails; errors during trimming or formatting are ignored and the partly
        /// trimmed copy is still returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Shape CopyTextRangeAsShape(TextRange2 textRange, bool startUndo = true)
        {
            Shape sourceShape = ShapeArrangement.ShapeArranger.GetInstance().GetShapeFromTextRange2(textRange);
            if (startUndo)
            {
                PowerPointTools2.PowerPointHelpers.StartUndoEntry();
            }
            // Animation is not copied, the position is kept and no second undo entry is opened,
            // since one was started above when requested.
            Shape copy = PasteShapeCopy(sourceShape, false, true, false);
            if (copy == null)
            {
                return null;
            }
            copy.Fill.Visible = MsoTriState.msoFalse;
            copy.Line.Visible = MsoTriState.msoFalse;
            try
            {
                // All three ranges are computed before any deletion. For a 20-character text with
                // Start 6 and Length 5, before covers characters 1–5, after starts at 11 with
                // length 20 − 10 = 10, and selected is 6–10.
                TextRange2 before = (textRange.Start > 1) ? copy.TextFrame2.TextRange.get_Characters(1, textRange.Start - 1) : null;
                TextRange2 after = (copy.TextFrame2.TextRange.Length > textRange.Start + textRange.Length - 1) ? copy.TextFrame2.TextRange.get_Characters(textRange.Start + textRange.Length, copy.TextFrame2.TextRange.Length - (textRange.Start + textRange.Length - 1)) : null;
                TextRange2 selected = copy.TextFrame2.TextRange.get_Characters(textRange.Start, textRange.Length);
                if (before != null)
                {
                    before.Delete();
                }
                if (after != null)
                {
                    after.Delete();
                }
                // Removes every occurrence of two resource strings from the remaining text.
                copy.TextFrame2.TextRange.Text = copy.TextFrame2.TextRange.Text.Replace(Resources3.StringTable.GetString2(56770), "");
                copy.TextFrame2.TextRange.Text = copy.TextFrame2.TextRange.Text.Replace(Resources3.StringTable.GetString2(62736), "");
                // Runs of the source range are pasted back one by one at a running position in the
                // copy, restoring their formatting and font size; runs starting before the
                // selection are skipped, and a run longer than the copy's whole text ends the
                // loop.
                List<TextRange2> runs = ShapeArrangement.ShapeArranger.GetInstance().GetRuns(textRange);
                int position = 1;
                foreach (TextRange2 run in runs)
                {
                    if (run.Start >= selected.Start)
                    {
                        if (run.Length > copy.TextFrame2.TextRange.Length)
                        {
                            break;
                        }
                        TextRange2 target = copy.TextFrame2.TextRange.get_Characters(position, run.Length);
                        run.Copy();
                        target.Paste();
                        target.Font.Size = run.Font.Size;
                        position += run.Length;
                    }
                }
            }
            catch
            {
            }
            // With word wrap off and shape-to-fit autosize, the copy resizes to the text it now
            // holds.
            copy.TextFrame.WordWrap = MsoTriState.msoFalse;
            copy.TextFrame.AutoSize = PpAutoSize.ppAutoSizeShapeToFitText;
            // Subtracting the source's inner margins puts the copy's text where the original text
            // was; a BoundLeft of 120 with a 7.2 margin gives a Left of 112.8.
            copy.Left = textRange.BoundLeft - sourceShape.TextFrame2.MarginLeft;
            copy.Top = textRange.BoundTop - sourceShape.TextFrame2.MarginTop;
            return copy;
        }

        /// <summary>
        /// Copies source onto the same Shapes collection and returns the new shape, or null after
        /// 10 failed attempts 10 ms apart. Placeholders are rebuilt as a textbox with the same
        /// orientation, bounds and plain text, with formatting carried over through PickUp and
        /// Apply, because they are not pasted. Other shapes go through the clipboard, optionally
        /// keeping the source position.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Shape PasteShapeCopy(Shape source, bool copyAnimation = true, bool keepPosition = true, bool startUndo = true)
        {
            Shape shape = null;
            if (startUndo)
            {
                PowerPointTools2.PowerPointHelpers.StartUndoEntry();
            }
            Shapes shapes = PowerPointTools2.PowerPointHelpers.GetParentShapes(source);
            if (source.Type == MsoShapeType.msoPlaceholder)
            {
                // PickUp stores the placeholder's formatting so that Apply can put it on the new
                // textbox after the text is set.
                source.PickUp();
                shape = shapes.AddTextbox(source.TextFrame.Orientation, source.Left, source.Top, source.Width, source.Height);
                shape.TextFrame.TextRange.Text = source.TextFrame.TextRange.Text;
                shape.Apply();
                try
                {
                    if (PowerPointTools2.PowerPointHelpers.HasAnyEffect(source))
                    {
                        if (copyAnimation)
                        {
                            SlideAnimation2.ShapeAnimator.CopyShapeAnimation(source, shape, false, false);
                        }
                    }
                }
                catch
                {
                }
                return shape;
            }
            WaitForClipboard(0);
            source.Copy();
            WaitForClipboard(0);
            int attempts = 0;
            while (shape == null && attempts < 10)
            {
                try
                {
                    shape = shapes.Paste()[1];
                    if (keepPosition)
                    {
                        shape.Left = source.Left;
                        shape.Top = source.Top;
                    }
                    // Text is reassigned from the source after pasting so the copy's text matches
                    // the source exactly.
                    if (source.HasTextFrame == MsoTriState.msoTrue && source.TextFrame2.HasText == MsoTriState.msoTrue)
                    {
                        try
                        {
                            shape.TextFrame2.TextRange.Text = source.TextFrame2.TextRange.Text;
                        }
                        catch
                        {
                        }
                    }
                    bool interactive = PowerPointTools2.PowerPointHelpers.HasInteractiveEffect(source);
                    // Pasted effects are deleted when the source has interactive effects and
                    // copyAnimation is set, or when it has none and copyAnimation is clear; only
                    // the first case then copies animation from the source. In the other two cases
                    // the effects that came with the paste are left as they are.
                    if ((interactive && copyAnimation) || (!interactive && !copyAnimation))
                    {
                        List<Microsoft.Office.Interop.PowerPoint.Effect> effects = PowerPointTools2.PowerPointHelpers.GetAllEffects(shape);
                        if (effects.Count > 0)
                        {
                            foreach (Microsoft.Office.Interop.PowerPoint.Effect effect in effects)
                            {
                                effect.Delete();
                            }
                        }
                        if (interactive)
                        {
                            if (copyAnimation)
                            {
                                SlideAnimation2.ShapeAnimator.CopyShapeAnimation(source, shape, false, false);
                            }
                        }
                    }
                }
                catch (SystemException)
                {
                    shape = null;
                    attempts++;
                    Thread.Sleep(10);
                    System.Windows.Forms.Application.DoEvents();
                    continue;
                }
                break;
            }
            return shape;
        }

        /// <summary>
        /// Pastes a copy of source onto the given slide at the source's position and returns it, or
        /// null after 10 failed attempts 100 ms apart; placeholders are rebuilt as textboxes as in
        /// PasteShapeCopy. For interactive sources with copyAnimation, the pasted effects are kept
        /// when every interactive effect is triggered by the source itself, and otherwise replaced
        /// through CopyShapeAnimation. Non-interactive sources with copyAnimation clear lose all
        /// pasted effects.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Shape PasteShapeToSlide(Slide slide, Shape source, bool copyAnimation = true, bool startUndo = true)
        {
            Shape shape = null;
            if (startUndo)
            {
                PowerPointTools2.PowerPointHelpers.StartUndoEntry();
            }
            if (source.Type == MsoShapeType.msoPlaceholder)
            {
                source.PickUp();
                shape = slide.Shapes.AddTextbox(source.TextFrame.Orientation, source.Left, source.Top, source.Width, source.Height);
                shape.TextFrame.TextRange.Text = source.TextFrame.TextRange.Text;
                shape.Apply();
                try
                {
                    if (PowerPointTools2.PowerPointHelpers.HasAnyEffect(source))
                    {
                        if (copyAnimation)
                        {
                            SlideAnimation2.ShapeAnimator.CopyShapeAnimation(source, shape, false, false);
                        }
                    }
                }
                catch
                {
                }
                return shape;
            }
            WaitForClipboard(0);
            source.Copy();
            WaitForClipboard(0);
            int attempts = 0;
            while (shape == null && attempts < 10)
            {
                try
                {
                    shape = slide.Shapes.Paste()[1];
                    shape.Left = source.Left;
                    shape.Top = source.Top;
                    bool interactive = PowerPointTools2.PowerPointHelpers.HasInteractiveEffect(source);
                    if ((interactive && copyAnimation) || (!interactive && !copyAnimation))
                    {
                        if (copyAnimation)
                        {
                            bool triggeredElsewhere = false;
                            foreach (Microsoft.Office.Interop.PowerPoint.Effect effect in PowerPointTools2.PowerPointHelpers.GetInteractiveEffects(source))
                            {
                                // An interactive effect triggered by any shape other than the
                                // source sets the flag, which forces the pasted effects to be
                                // replaced.
                                if (effect.Timing.TriggerShape != source)
                                {
                                    triggeredElsewhere = true;
                                    break;
                                }
                            }
                            if (!triggeredElsewhere)
                            {
                                return shape;
                            }
                        }
                        List<Microsoft.Office.Interop.PowerPoint.Effect> effects = PowerPointTools2.PowerPointHelpers.GetAllEffects(shape);
                        if (effects.Count > 0)
                        {
                            foreach (Microsoft.Office.Interop.PowerPoint.Effect pastedEffect in effects)
                            {
                                pastedEffect.Delete();
                            }
                        }
                        if (interactive)
                        {
                            if (copyAnimation)
                            {
                                SlideAnimation2.ShapeAnimator.CopyShapeAnimation(source, shape, false, false);
                            }
                        }
                    }
                }
                catch
                {
                    shape = null;
                    attempts++;
                    System.Windows.Forms.Application.DoEvents();
                    Thread.Sleep(100);
                    System.Windows.Forms.Application.DoEvents();
                    continue;
                }
                break;
            }
            return shape;
        }

        /// <summary>
        /// Adds a rectangle with the same left, top, width and height as the shape to the shape's
        /// owning slide and returns it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Shape AddRectangleOverShape(Shape shape)
        {
            Slide slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(shape);
            return slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, shape.Left, shape.Top, shape.Width, shape.Height);
        }

        /// <summary>
        /// Takes the range's parent as a Slide and pastes a copy there. If the parent is not a
        /// Slide, the paste in PasteShapeRangeToSlide throws on each attempt and null comes back
        /// after 10 tries of about 100 ms each.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ShapeRange DuplicateShapeRange(ShapeRange shapeRange)
        {
            Slide slide = shapeRange.Parent as Slide;
            return PasteShapeRangeToSlide(slide, shapeRange);
        }

        /// <summary>
        /// Copies the range and pastes it onto the slide, retrying up to 10 times 100 ms apart and
        /// returning null if every paste throws. The pasted range is reduced to its top-level
        /// shapes and moved to the source's left and top; failures in that step are ignored and the
        /// pasted range is still returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ShapeRange PasteShapeRangeToSlide(Slide slide, ShapeRange source)
        {
            ShapeRange shapeRange = null;
            WaitForClipboard(0);
            source.Copy();
            WaitForClipboard(0);
            int attempts = 0;
            while (attempts < 10)
            {
                try
                {
                    shapeRange = slide.Shapes.Paste();
                    try
                    {
                        shapeRange = PowerPointTools2.PowerPointHelpers.GetTopLevelShapeRange(shapeRange);
                        shapeRange.Left = source.Left;
                        shapeRange.Top = source.Top;
                    }
                    catch
                    {
                    }
                }
                catch
                {
                    shapeRange = null;
                    attempts++;
                    Thread.Sleep(100);
                    System.Windows.Forms.Application.DoEvents();
                    continue;
                }
                break;
            }
            return shapeRange;
        }

        /// <summary>
        /// Under PowerPoint the interop Duplicate is used; other hosts copy the slide and paste it
        /// at the slide's own index. Any exception returns the original slide, so a caller can
        /// detect failure by comparing the result with the argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Slide DuplicateSlide(Slide slide)
        {
            try
            {
                if (App.Animation.Shared.AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.APP_POWERPOINT)
                {
                    return slide.Duplicate()[1];
                }
                CopySlide(slide);
                Presentation presentation = slide.Parent as Presentation;
                return presentation.Slides.Paste(slide.SlideIndex)[1];
            }
            catch
            {
            }
            return slide;
        }

        /// <summary>
        /// Waits for the clipboard and copies the range; with no catch here, interop errors reach
        /// the caller, unlike CopySlide and CopyShape.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CopyShapeRange(ShapeRange shapeRange)
        {
            WaitForClipboard(0);
            shapeRange.Copy();
        }

        /// <summary>
        /// Waits for the clipboard and copies the slides; as in CopyShapeRange, errors from Copy
        /// are not caught.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CopySlideRange(SlideRange slideRange)
        {
            WaitForClipboard(0);
            slideRange.Copy();
        }
    }
}
