/*
 * Builds the images behind an export dialog. DrawPreview draws a to-scale sketch of a single-image
 * export, using the width, height and border typed into text boxes. RecalculateLayout tiles the
 * slide bitmaps held in slideBounds into one tall picture and hands scaled rectangles to
 * previewCanvas. ExportImage later draws those canvas items at full size and saves the result. The
 * fields tie these together: isDirty gates a relayout, scaleFactor maps export pixels to preview
 * pixels, and exportWidth and exportHeight are set by RecalculateLayout before ExportImage reads
 * them. OnLayoutSelected copies a stored ExportLayout into the controls, and SaveExportLayouts
 * writes the preset combo's layouts back to the XML config.
 */
namespace App.Settings
{
    using ActivityLogging;
    using AnimationModels;
    using App.Common;
    using App.Images;
    using App.Layout;
    using ColorPickerHost;
    using Controls;
    using Controls2;
    using Conversion;
    using Dialogs3;
    using ImageAnnotation;
    using ImageCropping;
    using Newtonsoft.Json;
    using PowerPointTools2;
    using PptExport;
    using SyvoMex;
    using SyvoMex.QuickControl;
    using Resources3;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Text;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Xml;
    using XmlDom;

    internal partial class ExportDialog : TitleBarForm
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawPreview()
        {
            // The width, height and border come straight from the text boxes as whole numbers, and
            // these conversions run without a catch in this method.
            int width = Convert.ToInt32(this.widthBox.Text);
            int outputHeight = Convert.ToInt32(this.heightBox.Text);
            // A zero width or height shows the plain sample image, zoomed, instead of a sketch.
            // This also keeps the ratio and border arithmetic below from dividing by zero.
            if ((outputHeight == 0) || (width == 0))
            {
                this.picPreview.BackgroundImageLayout = ImageLayout.Zoom;
                this.picPreview.BackgroundImage = ImageResources2.GetSampleImage();
            }
            else
            {
                this.picPreview.BackgroundImageLayout = ImageLayout.Center;
                // The sketch is drawn on a bitmap the full size of the picture box and shown
                // centered. The 4-pixel reduction below is taken from the drawing area only.
                Bitmap image = new Bitmap(this.picPreview.Width, this.picPreview.Height);
                int areaWidth = this.picPreview.Width - 4;
                int areaHeight = this.picPreview.Height - 4;
                // outputRatio is the requested output aspect ratio and areaRatio the preview area's ratio;
                // both leave 4 pixels of margin. If the output is relatively narrower, the preview
                // is fitted to the height, otherwise to the width.
                float outputRatio = ((float) width) / ((float) outputHeight);
                float areaRatio = ((float) areaWidth) / ((float) areaHeight);
                Graphics graphics = Graphics.FromImage(image);
                Image sampleImage = ImageResources2.GetSampleImage();
                int previewWidth = 0;
                int previewHeight = 0;
                int previewBorder = 0;
                Rectangle rect = new Rectangle();
                Rectangle shapeRect = new Rectangle();
                // Example: an 800x600 output gives ratio 1.333, and a 296x196 area gives 1.51. The
                // output is narrower, so previewHeight is 196 and previewWidth is
                // Convert.ToInt32(196*1.333), which is 261.
                if (outputRatio < areaRatio)
                {
                    previewHeight = areaHeight;
                    previewWidth = Convert.ToInt32((float) (previewHeight * outputRatio));
                    // The border is scaled from output pixels to preview pixels by integer
                    // division. With a border of 20, 261*20/800 = 5220/800, which truncates to 6.
                    // The frame then sits at X=(296-261)/2=17, Y=0, and the inner shape rectangle
                    // is (23,6,249,184).
                    previewBorder = (previewWidth * Convert.ToInt32(this.borderSpaceBox.Text)) / width;
                    rect = new Rectangle((areaWidth - previewWidth) / 2, (areaHeight - previewHeight) / 2, previewWidth, previewHeight);
                    shapeRect = new Rectangle(rect.X + previewBorder, rect.Y + previewBorder, previewWidth - (2 * previewBorder), previewHeight - (2 * previewBorder));
                }
                else
                {
                    // When the output is relatively wider, the sketch spans the full area width
                    // and its height follows the ratio. The border is still measured against the
                    // output width.
                    previewWidth = areaWidth;
                    previewHeight = Convert.ToInt32((float) (previewWidth / outputRatio));
                    previewBorder = (previewWidth * Convert.ToInt32(this.borderSpaceBox.Text)) / width;
                    rect = new Rectangle((areaWidth - previewWidth) / 2, (areaHeight - previewHeight) / 2, previewWidth, previewHeight);
                    shapeRect = new Rectangle(rect.X + previewBorder, rect.Y + previewBorder, previewWidth - (2 * previewBorder), previewHeight - (2 * previewBorder));
                }
                Rectangle destRect = new Rectangle();
                // Stretch fills the inner rectangle exactly, so the sample image takes on the
                // inner rectangle's aspect ratio.
                if (this.stretchCheck.Checked)
                {
                    destRect = shapeRect;
                }
                else
                {
                    // Without stretch, the sample image is fitted inside the inner rectangle
                    // keeping its own ratio, then centered. Example: a 400x300 image (ratio 1.333)
                    // in a 249x184 inner area (ratio 1.353) is limited by height, giving 245x184
                    // at X=23+(249-245)/2=25.
                    int imageWidth = sampleImage.Width;
                    int imageHeight = sampleImage.Height;
                    float imageRatio = ((float) imageWidth) / ((float) imageHeight);
                    int innerWidth = shapeRect.Width;
                    int innerHeight = shapeRect.Height;
                    float innerRatio = ((float) innerWidth) / ((float) innerHeight);
                    if (imageRatio > innerRatio)
                    {
                        imageWidth = innerWidth;
                        imageHeight = Convert.ToInt32((float) (((float) imageWidth) / imageRatio));
                    }
                    else
                    {
                        imageHeight = innerHeight;
                        imageWidth = Convert.ToInt32((float) (innerHeight * imageRatio));
                    }
                    destRect = new Rectangle(shapeRect.X + ((innerWidth - imageWidth) / 2), shapeRect.Y + ((innerHeight - imageHeight) / 2), imageWidth, imageHeight);
                }
                // The image is painted first so the solid outer frame and the dashed inner frame
                // drawn next lie on top of it.
                graphics.DrawImage(sampleImage, destRect);
                graphics.DrawRectangle(new Pen(Color.FromArgb(0xc2, 0xc2, 0xc2)), rect);
                Pen pen = new Pen(Color.FromArgb(0xc2, 0xc2, 0xc2)) {
                    DashStyle = DashStyle.Custom,
                    DashPattern = new float[] { 2f, 2f }
                };
                graphics.DrawRectangle(pen, shapeRect);
                // These eight points are the midpoints of matching sides of the outer frame and
                // the inner rectangle. The four lines between them mark the border gap on each
                // side. Left and right use the inner rectangle's vertical center, and top and
                // bottom use the frame's horizontal center.
                PointF leftOuter = new PointF(rect.X, (shapeRect.Y + (shapeRect.Height / 2)));
                PointF leftInner = new PointF(shapeRect.X, (shapeRect.Y + (shapeRect.Height / 2)));
                PointF topOuter = new PointF((rect.X + (rect.Width / 2)), rect.Y);
                PointF topInner = new PointF((rect.X + (rect.Width / 2)), shapeRect.Y);
                PointF rightOuter = new PointF((rect.X + rect.Width), (shapeRect.Y + (shapeRect.Height / 2)));
                PointF rightInner = new PointF((shapeRect.X + shapeRect.Width), (shapeRect.Y + (shapeRect.Height / 2)));
                PointF bottomInner = new PointF((rect.X + (rect.Width / 2)), (shapeRect.Y + shapeRect.Height));
                PointF bottomOuter = new PointF((rect.X + (rect.Width / 2)), (rect.Y + rect.Height));
                // The dashed pen is reused for the gap markers, with arrowheads added at both
                // ends.
                pen.StartCap = LineCap.ArrowAnchor;
                pen.EndCap = LineCap.ArrowAnchor;
                graphics.DrawLine(pen, leftOuter, leftInner);
                graphics.DrawLine(pen, topOuter, topInner);
                graphics.DrawLine(pen, rightOuter, rightInner);
                graphics.DrawLine(pen, bottomInner, bottomOuter);
                this.picPreview.BackgroundImage = image;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportImage()
        {
            // The size comes from exportWidth and exportHeight, which only RecalculateLayout
            // assigns, so a layout pass must have run before an export.
            Bitmap export = new Bitmap(this.exportWidth, this.exportHeight);
            Graphics graphics = Graphics.FromImage(export);
            graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            ExportSettings instance = ExportSettings.GetInstance();
            // The DPI from ExportSettings only sets the resolution stored with the bitmap. The
            // pixel size stays exportWidth by exportHeight.
            export.SetResolution(instance.ExportDpi, instance.ExportDpi);
            graphics.Clear(this.chkTransparent.Checked ? Color.Transparent : this.colorPicker.Value);
            // Canvas items were placed at preview scale, so the reciprocal scales them back up to
            // export pixels. The field keeps this reciprocal after the call returns.
            this.scaleFactor = 1f / this.scaleFactor;
            // Items are drawn in two passes. Those without DrawWholeImage come first, and those
            // with it are drawn afterwards, so they end up on top.
            List<CropSelection> pptShapes = this.previewCanvas.GetItems();
            foreach (CropSelection item in pptShapes)
            {
                if (!item.DrawWholeImage)
                {
                    item.Draw(graphics, this.scaleFactor, false);
                }
            }
            foreach (CropSelection item in pptShapes)
            {
                if (item.DrawWholeImage)
                {
                    item.Draw(graphics, this.scaleFactor, false);
                }
            }
            try
            {
                // The output name starts from the active presentation's name without its
                // extension. Each of four table strings is then removed from it wherever it
                // occurs.
                string fileName = PowerPointHelpers.GetActivePresentation().Name;
                fileName = Path.GetFileNameWithoutExtension(fileName);
                if (fileName.Contains(StringTable.GetString2(67636)))
                {
                    fileName = fileName.Replace(StringTable.GetString2(67636), "");
                }
                if (fileName.Contains(StringTable.GetString2(78724)))
                {
                    fileName = fileName.Replace(StringTable.GetString2(78724), "");
                }
                if (fileName.Contains(StringTable.GetString2(67826)))
                {
                    fileName = fileName.Replace(StringTable.GetString2(67826), "");
                }
                if (fileName.Contains(StringTable.GetString2(67854)))
                {
                    fileName = fileName.Replace(StringTable.GetString2(67854), "");
                }
                // The full path is the output box text followed directly by a formatted name built
                // from the cleaned presentation name and a fixed suffix.
                string path = this.outputPathBox.Text + string.Format(StringTable.GetString2(403180), fileName, StringTable.GetString2(58226));
                export.Save(path);
                // An external process is launched on the saved file only when the file is actually
                // present after Save.
                if (File.Exists(path))
                {
                    Process.Start(StringTable.GetString2(63376), StringTable.GetString2(63396) + path);
                }
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ExportSlidesToImage(List<Microsoft.Office.Interop.PowerPoint.Slide> slides, string path)
        {
            // Any failure before the final save, including a zero-height bitmap from an empty
            // slide list, is caught by the outer handler and the method returns false.
            try
            {
                SizeF sizeOfSlide = PowerPointHelpers.GetSlideSize();
                // The bitmap is one slide wide and as tall as all slides stacked. Example: a
                // 960x540 slide size with 3 slides gives 960x1620.
                int height = (int) (sizeOfSlide.Height * slides.Count<Microsoft.Office.Interop.PowerPoint.Slide>());
                int width = (int) sizeOfSlide.Width;
                Bitmap export = new Bitmap(width, height);
                Graphics graphics = Graphics.FromImage(export);
                graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                ExportSettings instance = ExportSettings.GetInstance();
                // The stored resolution is fixed at 300 here, whatever the export settings hold.
                export.SetResolution(300f, 300f);
                graphics.Clear(Color.Transparent);
                int placedCount = 0;
                for (int i = 0; i < slides.Count; i++)
                {
                    // Each temporary name combines the current file time with the slide index, so
                    // slides exported in one call get distinct files.
                    string tempFile = Path.GetTempPath() + StringTable.GetString2(64546) + DateTime.Now.ToFileTime().ToString() + StringTable.GetString2(55952) + i.ToString() + StringTable.GetString2(58226);
                    slides[i].Export(tempFile, StringTable.GetString2(63356), 0, 0);
                    // A slide whose export produced no file is skipped. placedCount only advances on
                    // success, so later slides move up and the bottom of the bitmap stays
                    // transparent.
                    if (File.Exists(tempFile))
                    {
                        Image image = Image.FromFile(tempFile);
                        // The whole exported image is scaled into a slot one slide size high,
                        // whatever pixel size the exported file has.
                        graphics.DrawImage(image, new RectangleF(0f, (placedCount++) * sizeOfSlide.Height, sizeOfSlide.Width, sizeOfSlide.Height), new RectangleF(0f, 0f, image.Width, image.Height), GraphicsUnit.Pixel);
                    }
                }
                // Save errors return false. A save that leaves no file falls through to the final
                // return false, so true is returned only after the file exists and the process was
                // started.
                try
                {
                    export.Save(path);
                    if (File.Exists(path))
                    {
                        Process.Start(StringTable.GetString2(63376), StringTable.GetString2(63396) + path);
                        return true;
                    }
                }
                catch
                {
                    return false;
                }
            }
            catch
            {
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RecalculateLayout()
        {
            try
            {
                // Slide images are loaded on every call, but the layout is rebuilt only when
                // isDirty is set.
                this.LoadSlideImages();
                if (this.isDirty)
                {
                    // The flag is cleared before the text conversions. If a FormatException
                    // occurs, it stays false until the next option change sets it again.
                    this.isDirty = false;
                    float totalWidth = Convert.ToSingle(this.screenWidthBox.Text);
                    int columns = Convert.ToInt32(this.showNumBox.Text);
                    int outerBorder = Convert.ToInt32(this.outBorderBox.Text);
                    int innerGap = Convert.ToInt32(this.rowBox.Text);
                    float contentWidth = totalWidth - (outerBorder * 2);
                    float aspectRatio = this.slideSize.Height / this.slideSize.Width;
                    int slideIndex = 1;
                    // The first entry in slideBounds is placed at the top across the full content
                    // width, inside the outer border. Dictionary enumeration order decides which
                    // bitmap that is.
                    this.slideBounds[this.slideBounds.ElementAt<KeyValuePair<Bitmap, Rectangle>>(0).Key] = new Rectangle(outerBorder, outerBorder, (int) contentWidth, (int) (aspectRatio * contentWidth));
                    int currentTop = outerBorder + ((int) ((this.slideSize.Height / this.slideSize.Width) * contentWidth));
                    // Example: total width 1000, outer border 20, gap 10 and 3 columns give
                    // contentWidth 960 and cellWidth (960-20)/3, which truncates to 313. At 16:9
                    // the cells are 176 high, and the first slide is 960x540 at (20,20), leaving
                    // currentTop at 560. With one column or fewer, a cell is the full content
                    // width.
                    int cellWidth = (columns > 1) ? ((int) ((contentWidth - (innerGap * (columns - 1))) / ((float) columns))) : ((int) contentWidth);
                    int cellHeight = (int) (aspectRatio * cellWidth);
                    while (slideIndex < this.slideBounds.Count)
                    {
                        int cellLeft = outerBorder;
                        currentTop += innerGap;
                        // Math.Max keeps at least one slide per row, so a zero or negative column
                        // count still advances slideIndex.
                        for (int i = 0; i < Math.Max(columns, 1); i++)
                        {
                            this.slideBounds[this.slideBounds.ElementAt<KeyValuePair<Bitmap, Rectangle>>(slideIndex).Key] = new Rectangle(cellLeft, currentTop, cellWidth, cellHeight);
                            cellLeft += innerGap + cellWidth;
                            slideIndex++;
                            // A partly filled last row stops early but still adds a full
                            // cellHeight below.
                            if (slideIndex >= this.slideBounds.Count)
                            {
                                break;
                            }
                        }
                        currentTop += cellHeight;
                        if (slideIndex >= this.slideBounds.Count)
                        {
                            break;
                        }
                    }
                    // The outer border is added once more at the bottom, to match the top margin
                    // already counted in currentTop.
                    currentTop += outerBorder;
                    this.exportHeight = currentTop;
                    this.exportWidth = (int) totalWidth;
                    this.previewCanvas.ClearItems();
                    int spareWidth = 20;
                    // The preview scale only changes when the scaled image would be taller than
                    // the canvas. It then fits the width, leaving spareWidth pixels of slack,
                    // presumably for a scrollbar.
                    if ((this.exportHeight * this.scaleFactor) > this.previewCanvas.Height)
                    {
                        this.scaleFactor = (this.previewCanvas.Width - spareWidth) / ((float) totalWidth);
                    }
                    foreach (KeyValuePair<Bitmap, Rectangle> pair in this.slideBounds)
                    {
                        // Both the position and the size are scaled to preview pixels, and each
                        // preview width is trimmed by 3 pixels. The unscaled rectangle is passed
                        // alongside the scaled one.
                        Rectangle picRect = new Rectangle((int) (pair.Value.X * this.scaleFactor), (int) (pair.Value.Y * this.scaleFactor), ((int) (pair.Value.Width * this.scaleFactor)) - 3, (int) (pair.Value.Height * this.scaleFactor));
                        this.previewCanvas.AddItem(pair.Key, picRect, pair.Value);
                    }
                    this.previewCanvas.PanelBackColor = this.chkTransparent.Checked ? Color.Transparent : this.colorPicker.Value;
                    // The canvas is sized to the scaled export, so its scrolled extent matches the
                    // whole layout.
                    this.previewCanvas.ResizeCanvas(new Rectangle(0, 0, (int) (this.exportWidth * this.scaleFactor), (int) (this.exportHeight * this.scaleFactor)));
                }
            }
            catch (FormatException)
            {
            }
            catch (OutOfMemoryException exception)
            {
                // Running out of memory while building bitmaps is logged and reported to the user
                // in an error message box, and the dialog stays open.
                XmlActivityLogger.GetInstance().WriteEntry(StringTable.GetString2(403198), exception.Message, true);
                MessageDisplay.Show2(StringTable.GetString2(403228), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Error, "", false);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveExportLayouts()
        {
            try
            {
                EncryptedXmlDocument helper = new EncryptedXmlDocument();
                helper.XmlResolver = null;
                helper.Load(this.configPath);
                if (helper != null)
                {
                    XmlNode node = helper.SelectSingleNode(StringTable.GetString2(128148));
                    // When the container node is missing, an element is created and appended to
                    // the document. The layouts node below is created under that container when it
                    // too is absent.
                    if (node == null)
                    {
                        node = helper.CreateElement(StringTable.GetString2(94558));
                        helper.AppendChild(node);
                    }
                    XmlNode oldChild = helper.SelectSingleNode(StringTable.GetString2(403266));
                    if (oldChild == null)
                    {
                        oldChild = helper.CreateElement(StringTable.GetString2(403014));
                        node.AppendChild(oldChild);
                    }
                    if (oldChild != null)
                    {
                        // RemoveAll drops every existing child and attribute of the layouts node.
                        // It is then rebuilt with one element per ValueItem, in the combo's order,
                        // and any other combo entries are skipped.
                        oldChild.RemoveAll();
                        foreach (object item in this.presetCombo.Items)
                        {
                            ValueItem valueItem = item as ValueItem;
                            if (valueItem != null)
                            {
                                // ObjValue is cast directly. A value of another type throws an
                                // InvalidCastException, which the SystemException handler below
                                // logs.
                                ExportLayout objValue = (ExportLayout) valueItem.ObjValue;
                                XmlElement newChild = helper.CreateElement(StringTable.GetString2(403320));
                                newChild.SetAttribute(StringTable.GetString2(73210), valueItem.StrText);
                                newChild.SetAttribute(StringTable.GetString2(403336), objValue.GetAlignment().ToString());
                                newChild.SetAttribute(StringTable.GetString2(403350), objValue.ExportModelType.ToString());
                                newChild.SetAttribute(StringTable.GetString2(403364), objValue.DefualtExportPosition);
                                newChild.SetAttribute(StringTable.GetString2(403388), objValue.ExportFixName);
                                newChild.SetAttribute(StringTable.GetString2(89356), objValue.CustomWidth.ToString());
                                newChild.SetAttribute(StringTable.GetString2(89370), objValue.CustomHeight.ToString());
                                newChild.SetAttribute(StringTable.GetString2(74240), objValue.BackColor.ToString());
                                newChild.SetAttribute(StringTable.GetString2(116532), objValue.BorderSpace.ToString());
                                newChild.SetAttribute(StringTable.GetString2(403406), objValue.IsStreach.ToString());
                                newChild.SetAttribute(StringTable.GetString2(403424), objValue.ExportDpi.ToString());
                                newChild.SetAttribute(StringTable.GetString2(403434), objValue.OverSameName.ToString());
                                newChild.SetAttribute(StringTable.GetString2(403446), objValue.OutBorder.ToString());
                                newChild.SetAttribute(StringTable.GetString2(403456), objValue.InBorder.ToString());
                                newChild.SetAttribute(StringTable.GetString2(77058), objValue.ShowNum.ToString());
                                oldChild.AppendChild(newChild);
                            }
                        }
                    }
                    helper.Save(this.configPath);
                }
            }
            catch (SystemException exception)
            {
                // Any system exception, from loading, node work or saving, is logged rather than
                // shown.
                XmlActivityLogger.GetInstance().WriteEntry(StringTable.GetString2(403464), exception.Message, true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLayoutSelected(object sender, EventArgs e)
        {
            // The first call only sets initialized and returns, leaving the controls and preview
            // untouched.
            if (!this.initialized)
            {
                this.initialized = true;
            }
            else
            {
                ValueItem selectedItem = this.presetCombo.SelectedItem as ValueItem;
                if (selectedItem != null)
                {
                    ExportLayout objValue = (ExportLayout) selectedItem.ObjValue;
                    this.nameFormatBox.Text = selectedItem.StrText;
                    // Exactly one of the three scope radios ends up checked for a known scope.
                    // Another value would leave all three unchecked.
                    this.radioImage.Checked = objValue.GetAlignment() == ExportSettings.ExportScope.Export_CurShape;
                    this.radioSlide.Checked = objValue.GetAlignment() == ExportSettings.ExportScope.Export_CurSlide;
                    this.radioDocument.Checked = objValue.GetAlignment() == ExportSettings.ExportScope.Export_CurDoc;
                    this.outBorderBox.Text = objValue.OutBorder.ToString();
                    this.rowBox.Text = objValue.InBorder.ToString();
                    this.showNumBox.Text = objValue.ShowNum.ToString();
                    this.outputPathBox.Text = objValue.DefualtExportPosition;
                    this.fixNameBox.Text = objValue.ExportFixName;
                    // A BackColor of -1 means transparent. The picker is still set from the raw
                    // value.
                    this.chkTransparent.Checked = objValue.BackColor == -1;
                    this.colorPicker.Value = ColorMatcher.FromBgrHex(objValue.BackColor);
                    this.stretchCheck.Checked = objValue.IsStreach;
                    this.chkOverSameName.Checked = objValue.OverSameName;
                    // Stored sizes below 1 are shown as "1", so DrawPreview never gets a zero
                    // width or height from a saved layout.
                    this.heightBox.Text = (objValue.CustomHeight < 1) ? "1" : objValue.CustomHeight.ToString();
                    this.widthBox.Text = (objValue.CustomWidth < 1) ? "1" : objValue.CustomWidth.ToString();
                    this.borderSpaceBox.Text = objValue.BorderSpace.ToString();
                    if (objValue.ExportModelType == ExportSettings.ExportSizeMode.Export_Custom)
                    {
                        this.sizePanel.Enabled = true;
                        this.radioCustom.Checked = true;
                    }
                    else
                    {
                        this.sizePanel.Enabled = false;
                        this.modelRadio.Checked = true;
                    }
                    // Only exact matches to 300, 120, 96 and 72 select the fixed combo entries 0
                    // to 3. Any other DPI selects entry 4 with the number as text, and only entry
                    // 4 enables the custom box.
                    if (objValue.ExportDpi == 300f)
                    {
                        this.cmbDpi.SelectedIndex = 0;
                        this.dpiCustomBox.Text = StringTable.GetString2(403152);
                    }
                    else if (objValue.ExportDpi == 120f)
                    {
                        this.cmbDpi.SelectedIndex = 1;
                        this.dpiCustomBox.Text = StringTable.GetString2(329024);
                    }
                    else if (objValue.ExportDpi == 96f)
                    {
                        this.cmbDpi.SelectedIndex = 2;
                        this.dpiCustomBox.Text = StringTable.GetString2(152702);
                    }
                    else if (objValue.ExportDpi == 72f)
                    {
                        this.cmbDpi.SelectedIndex = 3;
                        this.dpiCustomBox.Text = StringTable.GetString2(159062);
                    }
                    else
                    {
                        this.cmbDpi.SelectedIndex = 4;
                        this.dpiCustomBox.Text = objValue.ExportDpi.ToString();
                    }
                    this.dpiCustomBox.Enabled = this.cmbDpi.SelectedIndex == 4;
                }
                else
                {
                    // With no layout selected, the name is cleared and the size and border boxes
                    // get table defaults. The custom DPI box copies the combo's text.
                    this.nameFormatBox.Text = "";
                    this.borderSpaceBox.Text = StringTable.GetString2(57768);
                    this.heightBox.Text = StringTable.GetString2(329016);
                    this.widthBox.Text = StringTable.GetString2(329016);
                    this.dpiCustomBox.Text = this.cmbDpi.Text;
                }
                // Document scope rebuilds through RecalculateLayout, which only relays out if
                // isDirty is already set, since this handler does not set it. Other scopes redraw
                // the single-image sketch.
                if (this.radioDocument.Checked)
                {
                    this.RecalculateLayout();
                }
                else
                {
                    this.DrawPreview();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnOptionChanged(object sender, EventArgs e)
        {
            // isLoading suppresses relayout while the controls are being filled. Otherwise the
            // layout is marked dirty so the next RecalculateLayout rebuilds it.
            if (!this.isLoading)
            {
                this.isDirty = true;
                this.RecalculateLayout();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnBackColorChanged(Color color)
        {
            // The new color is not read from the parameter. RecalculateLayout picks it up again
            // from colorPicker when setting the canvas background.
            if (!this.isLoading)
            {
                this.isDirty = true;
                this.RecalculateLayout();
            }
        }
    }
}
