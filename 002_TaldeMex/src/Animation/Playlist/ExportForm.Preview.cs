/*
 * Manages the preview side of the export form: it adds picture items loaded from files, shows or
 * replays slide previews, dims the preview behind an overlay while it is busy, and exports the
 * selected PowerPoint shape with a thumbnail to the desktop. LoadSlide serves a preview from the
 * per-key caches when the current options match the cached style, and otherwise queues a fresh
 * export. CaptureSnapshot and ClearPreview work as a pair around the label's background image.
 * ResetState empties all of this shared state and deletes the files listed in TempFiles.
 */
#pragma warning disable
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using SyvoMex;
using SlideAnimation;
using Telemetry.Usage;
using App.Common;
using App.Images;
using Resources3;
using PowerPointTools2;
using PowerPointClipboard;
using ShapeArrangement;

namespace Animation.Playlist
{
    internal partial class ExportForm : TitleBarForm
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddImageItem(string path, bool keepColor, bool keepColorWritable, ExitAnimationItem item = null)
        {
            // Once the list holds MaxEffects items, further additions are dropped without any
            // message, including replacements of an existing item.
            if (pictureItems.Count >= MaxEffects)
            {
                return;
            }

            // A missing path is skipped silently, and no usage is tracked for it.
            if (File.Exists(path))
            {
                using (Image from = Image.FromFile(path))
                {
                    var target = item == null ? new ExitAnimationItem() : item;

                    // Copying into a new Bitmap lets the using block dispose the image from
                    // Image.FromFile, which keeps its file locked while alive, so the source file
                    // is released.
                    var obj = new Bitmap(from);
                    target.Image = obj;
                    target.SetLabel(path);
                    target.KeepColor = keepColor;
                    target.SetKeepColorWritable(keepColorWritable);

                    // A new item is appended to the list, while an existing item is updated in
                    // place and only needs the grid repainted.
                    if (item == null)
                    {
                        pictureItems.Add(target);
                    }
                    else
                    {
                        PictureGrid.Update();
                    }
                }

                TrackUsage(2);
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ClearPreview()
        {
            // The image is detached from the label before it is disposed, so the label never
            // paints a disposed image; this undoes CaptureSnapshot and shows the live preview
            // again.
            Image backgroundImage = WidthLabel.BackgroundImage;
            WidthLabel.BackgroundImage = null;
            PreviewBox.Visible = true;
            if (backgroundImage != null)
            {
                backgroundImage.Dispose();
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CaptureSnapshot()
        {
            // The snapshot is sized to the label that will display it, and the preview control is
            // drawn into it with the label's padding as offset.
            Bitmap bitmap = new Bitmap(WidthLabel.Width, WidthLabel.Height);
            PreviewBox.DrawToBitmap(bitmap, new Rectangle(WidthLabel.Padding.Left, WidthLabel.Padding.Right, PreviewBox.Width, PreviewBox.Height));
            Graphics graphics = Graphics.FromImage(bitmap);
            try
            {
                // Alpha 130 of 255 gives black at about 51 percent opacity, which dims the preview
                // without hiding it.
                graphics.FillRectangle(new SolidBrush(Color.FromArgb(130, 0, 0, 0)), new Rectangle(0, 0, bitmap.Width, bitmap.Height));

                var image = ImageResources2.Image38();
                // Centers the overlay icon, for example a 400x300 snapshot and a 64x64 icon give x
                // = 168 and y = 118.
                int x = (bitmap.Width - image.Width) / 2;
                int y = (bitmap.Height - image.Height) / 2;
                graphics.DrawImage(image, new Point(x, y));
            }
            finally
            {
                graphics?.Dispose();
            }

            // The frozen, dimmed picture replaces the live control until ClearPreview restores it.
            WidthLabel.BackgroundImage = bitmap;
            PreviewBox.Visible = false;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void LoadSlide(string key, string imageLocation)
        {
            // Requests made while a command is loading are ignored, so no usage is recorded and no
            // state changes.
            if (CommandStage.IsLoading)
            {
                return;
            }

            UsageTracker.GetInstance().Record(StringTable.GetString2(242180), StringTable.GetString2(424504), StringTable.GetString2(60540), StringTable.GetString2(424514));
            CurrentImageType = 1;
            CurrentImagePath = key;
            ImageSourceKind = 1;

            // The flag stays true when the key is empty or ViewMode is neither 0 nor 1, and then
            // nothing is loaded.
            bool flag = true;
            if (!string.IsNullOrEmpty(key))
            {
                if (ViewMode == 0)
                {
                    flag = (bool)BuildWordOptions(out var wordOptions);
                    if (flag)
                    {
                        // The cached result is replayed only when the freshly built options equal
                        // the style stored for this key; any change in options forces a new
                        // export.
                        if (PictureCache.ContainsKey(key) && flag && wordOptions.IsSameAs(PictureStyleCache[key]))
                        {
                            ExecuteShapeOperation(key, PictureCache[key], ThemeCache[key], PictureStyleCache[key]);
                        }
                        else
                        {
                            // The flag now holds the queue result, and a false result falls
                            // through to loading the image location directly.
                            flag = (bool)QueueWordCloudExport(true, false);
                        }
                    }
                }
                else if (ViewMode == 1)
                {
                    flag = (bool)BuildSlideOptions(out var slideOptions);
                    if (flag)
                    {
                        if (ImageCache.ContainsKey(key) && flag && slideOptions.IsSameAs(TextStyleCache[key]))
                        {
                            ExecutePresentationOperation(key, ImageCache[key], ShapeCache[key], TextStyleCache[key]);
                        }
                        else
                        {
                            flag = (bool)QueueSlideExport(true, false);
                        }
                    }
                }
            }

            // Refresh image
            if (!flag)
            {
                // Clearing the stored size before the asynchronous load makes it be taken again
                // from the newly loaded image.
                imageSize = Size.Empty;
                PreviewBox.LoadAsync(imageLocation);
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ShowImageFromFile(string path)
        {
            // The copy lets the file image be disposed at once, so the file is not left locked
            // while shown.
            using (Image image = Image.FromFile(path))
            {
                PreviewBox.Image = new Bitmap(image);
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ShowImage(Image image)
        {
            // The image is assigned as given; the previously shown image is not disposed here, and
            // ResetState disposes whatever image is current.
            PreviewBox.Image = image;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ResetState()
        {
            // The controls and caches are reset only while the form exists, but the temporary
            // files below are deleted either way, also during disposal.
            if (!IsDisposed)
            {
                if (PreviewBox.Image != null)
                {
                    PreviewBox.Image.Dispose();
                    PreviewBox.Image = null;
                }

                Browser.Refresh();
                ThemeSettings = null;
                ThemeSettings = null;
                ShapeSettings = null;
                PictureStyle = null;
                TextStyle = null;
                PictureCache.Clear();
                ThemeCache.Clear();
                ImageCache.Clear();
                ShapeCache.Clear();
                PictureStyleCache.Clear();
                TextStyleCache.Clear();
                TextLookup.Clear();
                CurrentImagePath = "";
                CurrentImageType = 0;
                ImageSourceKind = 0;
                ImageOffset = PointF.Empty;
                imageSize = Size.Empty;
                wordItems.Clear();
                pictureItems.Clear();
                // Returns the form to its first tab and sort choice 2, with both grids repainted
                // empty.
                MainTabs.SelectTabByIndex(0);
                SortModeCombo.SelectedIndex = 2;
                PictureGrid.Update();
                PictureGrid.Refresh();
                WordGrid.Update();
                WordGrid.Refresh();
            }

            foreach (string item in TempFiles)
            {
                // Each deletion is guarded on its own, so a locked or vanished file does not stop
                // the rest from being removed.
                try
                {
                    if (File.Exists(item))
                    {
                        File.Delete(item);
                    }
                }
                catch
                {
                }
            }

            // The list is emptied even for files that could not be deleted, so they are not tried
            // again.
            TempFiles.Clear();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ExportThumbnails(object sender, EventArgs e)
        {
            try
            {
                Shape shape = null;
                if (PowerPointHelpers.HasSelectedShapes(null))
                {
                    // PowerPoint shape ranges are indexed from 1, so this takes the first selected
                    // shape.
                    shape = PowerPointHelpers.GetSelectedShapeRange()[1];
                }

                if (shape != null)
                {
                    // When the current mode has no settings yet, the normal export runs instead,
                    // and no files are written.
                    if (ViewMode == 0 && ThemeSettings == null || ViewMode == 1 && ShapeSettings == null)
                    {
                        OnExportClicked(null, EventArgs.Empty);
                    }
                    else
                    {
                        string path = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                        path = SlideAnimator.CombinePath(path, StringTable.GetString2(424546));
                        PathHelper.DirectoryCreate(path);

                        if (ViewMode == 0)
                        {
                            string imageFolder = SlideAnimator.CombinePath(path, StringTable.GetString2(424576));
                            PathHelper.DirectoryCreate(imageFolder);
                            // The exported file is named after the shape, and if that name is
                            // taken a GUID suffix is added so an earlier export is never
                            // overwritten.
                            string file = imageFolder + StringTable.GetString2(64546) + shape.Name + StringTable.GetString2(58226);
                            if (File.Exists(file))
                            {
                                file = imageFolder + StringTable.GetString2(64546) + shape.Name + StringTable.GetString2(55952) + Guid.NewGuid().ToString(StringTable.GetString2(64534)) + StringTable.GetString2(58226);
                            }
                            PowerPointHelper2.ExportShape(shape, file, true, 0, 0);

                            path = SlideAnimator.CombinePath(path, StringTable.GetString2(424590));
                            PathHelper.DirectoryCreate(path);
                            // The thumbnail is the mode's image fitted into a 120 by 120 box, and
                            // it is saved under the same base name as the exported shape file.
                            var bitmap = ShapeArranger.GetInstance().FitBitmap(new SizeF(120, 120), (Bitmap)ThemeSettings.FirstImage(), false, "");
                            file = path + StringTable.GetString2(64546) + Path.GetFileNameWithoutExtension(file) + StringTable.GetString2(201162);
                            // Unlike the shape export, an older thumbnail with the same name is
                            // deleted and replaced.
                            if (File.Exists(file))
                            {
                                File.Delete(file);
                            }
                            bitmap.Save(file, System.Drawing.Imaging.ImageFormat.Png);
                        }
                        else
                        {
                            string imageFolder = SlideAnimator.CombinePath(path, StringTable.GetString2(424616));
                            PathHelper.DirectoryCreate(imageFolder);
                            string file = imageFolder + StringTable.GetString2(64546) + shape.Name + StringTable.GetString2(58226);
                            if (File.Exists(file))
                            {
                                file = imageFolder + StringTable.GetString2(64546) + shape.Name + StringTable.GetString2(55952) + Guid.NewGuid().ToString(StringTable.GetString2(64534)) + StringTable.GetString2(58226);
                            }
                            PowerPointHelper2.ExportShape(shape, file, true, 0, 0);

                            path = SlideAnimator.CombinePath(path, StringTable.GetString2(424630));
                            PathHelper.DirectoryCreate(path);
                            // Mode 1 follows the same steps as mode 0, but it uses its own folders
                            // and takes the thumbnail from ShapeSettings.
                            var bitmap = ShapeArranger.GetInstance().FitBitmap(new SizeF(120, 120), (Bitmap)ShapeSettings.GetThumbnail(), false, "");
                            file = path + StringTable.GetString2(64546) + Path.GetFileNameWithoutExtension(file) + StringTable.GetString2(201162);
                            if (File.Exists(file))
                            {
                                File.Delete(file);
                            }
                            bitmap.Save(file, System.Drawing.Imaging.ImageFormat.Png);
                        }
                    }
                }
            }
            catch { }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose, not during finalization, and
            // then the base form disposes its controls.
            if (disposing && Components != null)
            {
                Components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
