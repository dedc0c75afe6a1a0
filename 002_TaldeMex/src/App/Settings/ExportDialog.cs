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
            int width = Convert.ToInt32(this.widthBox.Text);
            int num2 = Convert.ToInt32(this.heightBox.Text);
            // A zero width or height would divide by zero in the ratio below, so the plain sample
            // image is shown instead. Non-numeric text throws from Convert.
            if ((num2 == 0) || (width == 0))
            {
                this.picPreview.BackgroundImageLayout = ImageLayout.Zoom;
                this.picPreview.BackgroundImage = ImageResources2.GetSampleImage();
            }
            else
            {
                this.picPreview.BackgroundImageLayout = ImageLayout.Center;
                Bitmap image = new Bitmap(this.picPreview.Width, this.picPreview.Height);
                int num4 = this.picPreview.Width - 4;
                int num5 = this.picPreview.Height - 4;
                // num6 is the requested output aspect ratio and num7 the preview area's ratio;
                // both leave 4 pixels of margin. If the output is relatively narrower, the preview
                // is fitted to the height, otherwise to the width.
                float num6 = ((float) width) / ((float) num2);
                float num7 = ((float) num4) / ((float) num5);
                Graphics graphics = Graphics.FromImage(image);
                Image image2 = ImageResources2.GetSampleImage();
                int num8 = 0;
                int num9 = 0;
                int num10 = 0;
                Rectangle rect = new Rectangle();
                Rectangle shapeRect = new Rectangle();
                if (num6 < num7)
                {
                    num9 = num5;
                    num8 = Convert.ToInt32((float) (num9 * num6));
                    // The border is scaled by preview width over real width, so it stays in
                    // proportion. For example, a 200-pixel preview of a 1000-wide output with a 50
                    // border gives 10 pixels.
                    num10 = (num8 * Convert.ToInt32(this.borderSpaceBox.Text)) / width;
                    rect = new Rectangle((num4 - num8) / 2, (num5 - num9) / 2, num8, num9);
                    // If the border is more than half the size, the inner rectangle's width or
                    // height goes negative.
                    shapeRect = new Rectangle(rect.X + num10, rect.Y + num10, num8 - (2 * num10), num9 - (2 * num10));
                }
                else
                {
                    num8 = num4;
                    num9 = Convert.ToInt32((float) (num8 / num6));
                    num10 = (num8 * Convert.ToInt32(this.borderSpaceBox.Text)) / width;
                    rect = new Rectangle((num4 - num8) / 2, (num5 - num9) / 2, num8, num9);
                    shapeRect = new Rectangle(rect.X + num10, rect.Y + num10, num8 - (2 * num10), num9 - (2 * num10));
                }
                Rectangle destRect = new Rectangle();
                if (this.stretchCheck.Checked)
                {
                    destRect = shapeRect;
                }
                else
                {
                    int imageWidth = image2.Width;
                    int imageHeight = image2.Height;
                    float num11 = ((float) imageWidth) / ((float) imageHeight);
                    int width2 = shapeRect.Width;
                    int height = shapeRect.Height;
                    float num14 = ((float) width2) / ((float) height);
                    // Without stretching, the sample image keeps its own aspect ratio and is
                    // letterboxed and centred inside the inner rectangle.
                    if (num11 > num14)
                    {
                        imageWidth = width2;
                        imageHeight = Convert.ToInt32((float) (((float) imageWidth) / num11));
                    }
                    else
                    {
                        imageHeight = height;
                        imageWidth = Convert.ToInt32((float) (height * num11));
                    }
                    destRect = new Rectangle(shapeRect.X + ((width2 - imageWidth) / 2), shapeRect.Y + ((height - imageHeight) / 2), imageWidth, imageHeight);
                }
                graphics.DrawImage(image2, destRect);
                graphics.DrawRectangle(new Pen(Color.FromArgb(0xc2, 0xc2, 0xc2)), rect);
                Pen pen = new Pen(Color.FromArgb(0xc2, 0xc2, 0xc2)) {
                    DashStyle = DashStyle.Custom,
                    DashPattern = new float[] { 2f, 2f }
                };
                graphics.DrawRectangle(pen, shapeRect);
                // The four arrows run from the outer frame to the inner frame on each side, to
                // show the border.
                PointF tf = new PointF(rect.X, (shapeRect.Y + (shapeRect.Height / 2)));
                PointF tf2 = new PointF(shapeRect.X, (shapeRect.Y + (shapeRect.Height / 2)));
                PointF tf3 = new PointF((rect.X + (rect.Width / 2)), rect.Y);
                PointF tf4 = new PointF((rect.X + (rect.Width / 2)), shapeRect.Y);
                PointF tf5 = new PointF((rect.X + rect.Width), (shapeRect.Y + (shapeRect.Height / 2)));
                PointF tf6 = new PointF((shapeRect.X + shapeRect.Width), (shapeRect.Y + (shapeRect.Height / 2)));
                PointF tf7 = new PointF((rect.X + (rect.Width / 2)), (shapeRect.Y + shapeRect.Height));
                PointF tf8 = new PointF((rect.X + (rect.Width / 2)), (rect.Y + rect.Height));
                pen.StartCap = LineCap.ArrowAnchor;
                pen.EndCap = LineCap.ArrowAnchor;
                graphics.DrawLine(pen, tf, tf2);
                graphics.DrawLine(pen, tf3, tf4);
                graphics.DrawLine(pen, tf5, tf6);
                graphics.DrawLine(pen, tf7, tf8);
                this.picPreview.BackgroundImage = image;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportImage()
        {
            Bitmap export = new Bitmap(this.exportWidth, this.exportHeight);
            Graphics graphics = Graphics.FromImage(export);
            graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            ExportSettings instance = ExportSettings.GetInstance();
            export.SetResolution(instance.ExportDpi, instance.ExportDpi);
            graphics.Clear(this.chkTransparent.Checked ? Color.Transparent : this.colorPicker.Value);
            // scaleFactor is inverted in place. The items were placed at preview scale, so this
            // maps them back to full size. Running this a second time without recalculating would
            // flip the factor back again.
            this.scaleFactor = 1f / this.scaleFactor;
            List<CropSelection> pptShapes = this.previewCanvas.GetItems();
            // Items drawn as cropped pieces are painted first and whole images after them, so
            // whole images always end up on top, whatever order the list holds.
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
            // Any failure while building the name or saving is swallowed. The user then gets no
            // file and no Explorer window, with no error shown.
            try
            {
                string str = PowerPointHelpers.GetActivePresentation().Name;
                str = Path.GetFileNameWithoutExtension(str);
                // Fixed substrings are stripped from the presentation name before it becomes the
                // file name. The checks run in order, so a removal can join text into one of the
                // later patterns.
                if (str.Contains(StringTable.GetString2(67636)))
                {
                    str = str.Replace(StringTable.GetString2(67636), "");
                }
                if (str.Contains(StringTable.GetString2(78724)))
                {
                    str = str.Replace(StringTable.GetString2(78724), "");
                }
                if (str.Contains(StringTable.GetString2(67826)))
                {
                    str = str.Replace(StringTable.GetString2(67826), "");
                }
                if (str.Contains(StringTable.GetString2(67854)))
                {
                    str = str.Replace(StringTable.GetString2(67854), "");
                }
                string path = this.outputPathBox.Text + string.Format(StringTable.GetString2(403180), str, StringTable.GetString2(58226));
                export.Save(path);
                // Explorer is only started when the file really exists after Save.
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
            try
            {
                SizeF sizeOfSlide = PowerPointHelpers.GetSlideSize();
                // The output is one slide wide and as tall as every slide stacked. A large deck
                // can make this Bitmap too large to allocate, and the outer catch then returns
                // false.
                int height = (int) (sizeOfSlide.Height * slides.Count<Microsoft.Office.Interop.PowerPoint.Slide>());
                int width = (int) sizeOfSlide.Width;
                Bitmap export = new Bitmap(width, height);
                Graphics graphics = Graphics.FromImage(export);
                graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                ExportSettings instance = ExportSettings.GetInstance();
                // The resolution is fixed at 300 DPI here, not taken from ExportSettings.
                export.SetResolution(300f, 300f);
                graphics.Clear(Color.Transparent);
                int num2 = 0;
                for (int i = 0; i < slides.Count; i++)
                {
                    // A file-time stamp plus the slide index keeps each temporary file name unique
                    // within one call.
                    string str = Path.GetTempPath() + StringTable.GetString2(64546) + DateTime.Now.ToFileTime().ToString() + StringTable.GetString2(55952) + i.ToString() + StringTable.GetString2(58226);
                    slides[i].Export(str, StringTable.GetString2(63356), 0, 0);
                    // A slide whose export produced no file is skipped. num2 only advances on
                    // success, so later slides move up and the bottom of the bitmap stays
                    // transparent.
                    if (File.Exists(str))
                    {
                        // Image.FromFile keeps the temporary file locked while the image is alive,
                        // and these images are not disposed here.
                        Image image = Image.FromFile(str);
                        // Each slide picture is scaled from its own pixel size into one
                        // slide-sized band.
                        graphics.DrawImage(image, new RectangleF(0f, (num2++) * sizeOfSlide.Height, sizeOfSlide.Width, sizeOfSlide.Height), new RectangleF(0f, 0f, image.Width, image.Height), GraphicsUnit.Pixel);
                    }
                }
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
                this.LoadSlideImages();
                // Layout only runs when an option has marked it dirty. The flag is cleared first,
                // so a throw part way through will not retry the layout on every refresh.
                if (this.isDirty)
                {
                    this.isDirty = false;
                    float num = Convert.ToSingle(this.screenWidthBox.Text);
                    int num2 = Convert.ToInt32(this.showNumBox.Text);
                    int num3 = Convert.ToInt32(this.outBorderBox.Text);
                    int num4 = Convert.ToInt32(this.rowBox.Text);
                    float num6 = num - (num3 * 2);
                    float num7 = this.slideSize.Height / this.slideSize.Width;
                    int num8 = 1;
                    // The first entry in slideBounds is always the full-width header slide; the
                    // height keeps the slide's aspect ratio. With width 1000 and outer border 20,
                    // the content width is 960.
                    this.slideBounds[this.slideBounds.ElementAt<KeyValuePair<Bitmap, Rectangle>>(0).Key] = new Rectangle(num3, num3, (int) num6, (int) (num7 * num6));
                    int num9 = num3 + ((int) ((this.slideSize.Height / this.slideSize.Width) * num6));
                    // Each grid cell shares the content width with the inner gaps between columns.
                    // For example, 960 wide with 3 columns and a 10 gap gives (960 - 20) / 3 = 313
                    // per cell. With one column, the cell takes the whole content width.
                    int num10 = (num2 > 1) ? ((int) ((num6 - (num4 * (num2 - 1))) / ((float) num2))) : ((int) num6);
                    int num11 = (int) (num7 * num10);
                    // The remaining slides are placed row by row, up to showNumBox columns per
                    // row. Both loops stop as soon as every entry has a rectangle, so a short last
                    // row leaves its other cells empty.
                    while (num8 < this.slideBounds.Count)
                    {
                        int num12 = num3;
                        // The inner gap goes above each row, including the first grid row, so it
                        // separates that row from the header slide.
                        num9 += num4;
                        for (int i = 0; i < Math.Max(num2, 1); i++)
                        {
                            this.slideBounds[this.slideBounds.ElementAt<KeyValuePair<Bitmap, Rectangle>>(num8).Key] = new Rectangle(num12, num9, num10, num11);
                            num12 += num4 + num10;
                            num8++;
                            if (num8 >= this.slideBounds.Count)
                            {
                                break;
                            }
                        }
                        num9 += num11;
                        if (num8 >= this.slideBounds.Count)
                        {
                            break;
                        }
                    }
                    // The outer border is added once more at the bottom, to match the top margin
                    // already counted in num9.
                    num9 += num3;
                    this.exportHeight = num9;
                    this.exportWidth = (int) num;
                    this.previewCanvas.ClearItems();
                    int num14 = 20;
                    // The preview scale only changes when the scaled image would be taller than
                    // the canvas. It then fits the width, leaving num14 pixels of slack,
                    // presumably for a scrollbar.
                    if ((this.exportHeight * this.scaleFactor) > this.previewCanvas.Height)
                    {
                        this.scaleFactor = (this.previewCanvas.Width - num14) / ((float) num);
                    }
                    foreach (KeyValuePair<Bitmap, Rectangle> pair in this.slideBounds)
                    {
                        // Three pixels come off each preview item's width so that neighbouring
                        // items do not touch. The unscaled rectangle is passed alongside, so the
                        // export can draw at full size.
                        Rectangle picRect = new Rectangle((int) (pair.Value.X * this.scaleFactor), (int) (pair.Value.Y * this.scaleFactor), ((int) (pair.Value.Width * this.scaleFactor)) - 3, (int) (pair.Value.Height * this.scaleFactor));
                        this.previewCanvas.AddItem(pair.Key, picRect, pair.Value);
                    }
                    this.previewCanvas.PanelBackColor = this.chkTransparent.Checked ? Color.Transparent : this.colorPicker.Value;
                    this.previewCanvas.ResizeCanvas(new Rectangle(0, 0, (int) (this.exportWidth * this.scaleFactor), (int) (this.exportHeight * this.scaleFactor)));
                }
            }
            catch (FormatException)
            {
            }
            catch (OutOfMemoryException exception)
            {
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
                // This check cannot fail after the constructor. A missing or unreadable file
                // throws in Load instead and is logged by the catch, so nothing is saved.
                if (helper != null)
                {
                    XmlNode node = helper.SelectSingleNode(StringTable.GetString2(128148));
                    if (node == null)
                    {
                        node = helper.CreateElement(StringTable.GetString2(94558));
                        helper.AppendChild(node);
                    }
                    // The layouts element is looked up from the document root, but a newly created
                    // one is added under node.
                    XmlNode oldChild = helper.SelectSingleNode(StringTable.GetString2(403266));
                    if (oldChild == null)
                    {
                        oldChild = helper.CreateElement(StringTable.GetString2(403014));
                        node.AppendChild(oldChild);
                    }
                    if (oldChild != null)
                    {
                        // All saved layouts are replaced by the current list items. Entries that
                        // are not ValueItem are skipped, and ObjValue must be an ExportLayout or
                        // the cast throws.
                        oldChild.RemoveAll();
                        foreach (object obj2 in this.presetCombo.Items)
                        {
                            ValueItem ex = obj2 as ValueItem;
                            if (ex != null)
                            {
                                ExportLayout objValue = (ExportLayout) ex.ObjValue;
                                XmlElement newChild = helper.CreateElement(StringTable.GetString2(403320));
                                newChild.SetAttribute(StringTable.GetString2(73210), ex.StrText);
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
                XmlActivityLogger.GetInstance().WriteEntry(StringTable.GetString2(403464), exception.Message, true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLayoutSelected(object sender, EventArgs e)
        {
            // The first selection event, raised while the form is being set up, is only used to
            // set the flag and is otherwise ignored.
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
                    this.radioImage.Checked = objValue.GetAlignment() == ExportSettings.ExportScope.Export_CurShape;
                    this.radioSlide.Checked = objValue.GetAlignment() == ExportSettings.ExportScope.Export_CurSlide;
                    this.radioDocument.Checked = objValue.GetAlignment() == ExportSettings.ExportScope.Export_CurDoc;
                    this.outBorderBox.Text = objValue.OutBorder.ToString();
                    this.rowBox.Text = objValue.InBorder.ToString();
                    this.showNumBox.Text = objValue.ShowNum.ToString();
                    this.outputPathBox.Text = objValue.DefualtExportPosition;
                    this.fixNameBox.Text = objValue.ExportFixName;
                    // A BackColor of -1 stands for a transparent background. The colour picker is
                    // still given the converted value.
                    this.chkTransparent.Checked = objValue.BackColor == -1;
                    this.colorPicker.Value = ColorMatcher.FromBgrHex(objValue.BackColor);
                    this.stretchCheck.Checked = objValue.IsStreach;
                    this.chkOverSameName.Checked = objValue.OverSameName;
                    // Width and height are clamped to at least 1, so DrawPreview never sees zero
                    // from a preset.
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
                    // The four preset DPI values map to combo indices 0 to 3. Any other value
                    // selects index 4, the custom entry, and only that one enables the custom box.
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
                    this.nameFormatBox.Text = "";
                    this.borderSpaceBox.Text = StringTable.GetString2(57768);
                    this.heightBox.Text = StringTable.GetString2(329016);
                    this.widthBox.Text = StringTable.GetString2(329016);
                    this.dpiCustomBox.Text = this.cmbDpi.Text;
                }
                // Whole-document scope uses the tiled slide layout, while the other scopes use the
                // single-image preview.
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
            // Changes made while loading are ignored, so filling in the controls does not trigger
            // a relayout for each field.
            if (!this.isLoading)
            {
                this.isDirty = true;
                this.RecalculateLayout();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnBackColorChanged(Color color)
        {
            if (!this.isLoading)
            {
                this.isDirty = true;
                this.RecalculateLayout();
            }
        }
    }
}
