/*
 * A single shared dialog that previews an image, lets the user choose a scale factor and then puts
 * the rescaled image into PowerPoint. The source is either the selected shape, copied to a file in
 * ResetState, or a file picked with the open button. Either way the image's pixel size is
 * recorded, and the scale handlers multiply it to show the target size. Apply shows a darkened
 * busy overlay and runs ProcessImage on a thread-pool thread, then OnProcessingCompleted hands
 * ApplyResult back to the UI thread. ApplyResult replaces the shape, inserts a centered picture or
 * saves a file depending on Ctrl and Shift, and every return restores isProcessing and the enabled
 * controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SlideImageTools
{
    internal class SlidePreviewForm : App.Common.TitleBarForm
    {
        /// <summary>
        /// Path of the image shown and rescaled; empty until ResetState copies a shape out or a
        /// file is opened.
        /// </summary>
        private string sourceImagePath;

        /// <summary>
        /// Pixel size of the loaded source image; it stays Empty until an image loads, and
        /// ScaleInput_TextChanged does nothing while it is Empty.
        /// </summary>
        private SizeF originalImageSize;

        private Microsoft.Office.Interop.PowerPoint.Shape targetShape;

        /// <summary>
        /// Written by ProcessImage on a worker thread and read by ApplyResult on the UI thread
        /// after EndInvoke has returned; when the scale is 1 it equals sourceImagePath.
        /// </summary>
        private string resultImagePath;

        private float scale;

        /// <summary>
        /// True when the source came from the selected shape, which lets ApplyResult replace that
        /// shape instead of inserting a new picture.
        /// </summary>
        private bool fromSelectedShape;

        /// <summary>
        /// Set when Apply starts and cleared by ApplyResult, so a second Apply is refused while a
        /// run is pending.
        /// </summary>
        private bool isProcessing;

        /// <summary>
        /// Created on the first GetInstance call and reused afterwards.
        /// </summary>
        private static SlidePreviewForm instance;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private SlidePreviewForm()
        {
            this.sourceImagePath = string.Empty;
            this.originalImageSize = SizeF.Empty;
            this.resultImagePath = string.Empty;
            this.scale = 1f;
            this.InitializeComponent();
            // Subscribed after InitializeComponent, so the designer's initial Text assignment does
            // not fire the handler.
            this.scaleInput.TextChanged += new EventHandler(this.ScaleInput_TextChanged);
            base.CanClose = false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ScaleInput_TextChanged(object sender, EventArgs e)
        {
            if (this.originalImageSize.IsEmpty)
            {
                return;
            }
            // Text that is not a number in the current culture is ignored.
            float scaleValue;
            if (!float.TryParse(this.scaleInput.Text, out scaleValue))
            {
                return;
            }
            // Example: an 800x600 image at scale 1.5 shows 1200x900; the int casts truncate
            // fractional pixels.
            this.sizeLabel.Text = string.Format(Resources3.StringTable.GetString2(188764), (int)(this.originalImageSize.Width * scaleValue), (int)(this.originalImageSize.Height * scaleValue));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static SlidePreviewForm GetInstance()
        {
            SlidePreviewForm result;
            // Lazily creates the form on first use; later calls return the same form with its
            // state kept.
            if ((result = SlidePreviewForm.instance) == null)
            {
                result = (SlidePreviewForm.instance = new SlidePreviewForm());
            }
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ResetState()
        {
            this.sourceImagePath = string.Empty;
            this.targetShape = null;
            this.fromSelectedShape = false;
            this.applyButton.Text = Resources3.StringTable.GetString2(156062);
            this.scaleInput.Text = Resources3.StringTable.GetString2(71912);
            // Only a selected shape the helper accepts becomes the source; otherwise
            // sourceImagePath stays empty and the File.Exists check below fails.
            if (PowerPointTools2.PowerPointHelpers.HasMatchingSelectedShape())
            {
                this.fromSelectedShape = true;
                this.targetShape = PowerPointTools2.PowerPointHelpers.FindSelectedShapeMatching();
                this.sourceImagePath = PowerPointClipboard.PowerPointHelper2.CopyShapeToFile(this.targetShape);
                // The copied file is moved to a path built from its directory, the current
                // DateTime tick count and its original extension, so each reset yields a distinct
                // file name.
                string renamedPath = System.IO.Path.GetDirectoryName(this.sourceImagePath) + Resources3.StringTable.GetString2(64546) + string.Format(Resources3.StringTable.GetString2(81224), DateTime.Now.Ticks.ToString(), System.IO.Path.GetExtension(this.sourceImagePath));
                System.IO.File.Move(this.sourceImagePath, renamedPath);
                this.sourceImagePath = renamedPath;
                this.applyButton.Text = Resources3.StringTable.GetString2(188782);
            }
            // Because sourceImagePath was cleared above, this branch runs only when a shape was
            // copied, so targetShape is set when its Height is read.
            if (System.IO.File.Exists(this.sourceImagePath))
            {
                Image image = Image.FromFile(this.sourceImagePath);
                this.previewBox.Image = image;
                this.originalImageSize = new SizeF(image.Width, image.Height);
                // The shape height in points is converted to pixels at 96 DPI and divided by the
                // image height, so the initial scale reproduces the shape's on-slide size.
                // Example: a 150 pt shape is 200 px, and with a 400 px image the scale is 0.5.
                this.scale = this.targetShape.Height * 96f / 72f / this.originalImageSize.Height;
                this.scaleInput.Text = string.Format(Resources3.StringTable.GetString2(188794), this.scale);
                this.sizeLabel.Text = string.Format(Resources3.StringTable.GetString2(188764), (int)(image.Width * this.scale), (int)(image.Height * this.scale));
                this.applyButton.Enabled = true;
                this.scaleInput.Enabled = true;
                return;
            }
            this.previewBox.Image = App.Images.ImageResources2.ImageResource59();
            this.sizeLabel.Text = "";
            this.applyButton.Enabled = false;
            this.scaleInput.Enabled = false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OpenButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog
            {
                Multiselect = false,
                Filter = Resources3.StringTable.GetString2(63474),
                FilterIndex = 1,
                Title = Resources3.StringTable.GetString2(60798)
            };
            // If the dialog is cancelled the previous path is kept, so an earlier existing file is
            // reloaded and the scale text is reset.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                this.sourceImagePath = openFileDialog.FileName;
            }
            if (System.IO.File.Exists(this.sourceImagePath))
            {
                this.previewBox.Image = Image.FromFile(this.sourceImagePath);
                this.scaleInput.Text = Resources3.StringTable.GetString2(71912);
                this.originalImageSize = new SizeF(this.previewBox.Image.Width, this.previewBox.Image.Height);
                this.sizeLabel.Text = string.Format(Resources3.StringTable.GetString2(188764), this.previewBox.Image.Width, this.previewBox.Image.Height);
                this.applyButton.Enabled = true;
                this.scaleInput.Enabled = true;
                this.applyButton.Text = Resources3.StringTable.GetString2(156062);
                // A file source is never replaced in place; ApplyResult inserts it as a new
                // centered picture.
                this.fromSelectedShape = false;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyButton_Click(object sender, EventArgs e)
        {
            // Guards against a second run while one is pending, even though the button is also
            // disabled below.
            if (this.isProcessing)
            {
                Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(188810), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Warning, "", false);
                return;
            }
            // Paints the busy overlay over the preview before the controls are disabled and work
            // starts.
            this.ShowOverlay(false);
            this.isProcessing = true;
            this.applyButton.Enabled = false;
            this.scaleInput.Enabled = false;
            // Runs ProcessImage on a thread-pool thread; OnProcessingCompleted is the callback,
            // and the state string passed here is not read by it.
            new MethodInvoker(this.ProcessImage).BeginInvoke(new AsyncCallback(this.OnProcessingCompleted), Resources3.StringTable.GetString2(81246));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RefreshButton_Click(object sender, EventArgs e)
        {
            this.ResetState();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ScaleInput_ValueChanged(object sender, EventArgs e)
        {
            // Float.Parse throws on text that is not a number, unlike the TryParse used in
            // ScaleInput_TextChanged.
            float scaleValue = float.Parse(this.scaleInput.Text);
            Size size = new Size((int)(this.originalImageSize.Width * scaleValue), (int)(this.originalImageSize.Height * scaleValue));
            this.sizeLabel.Text = string.Format(Resources3.StringTable.GetString2(188764), size.Width, size.Height);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnProcessingCompleted(IAsyncResult result)
        {
            ((MethodInvoker)((System.Runtime.Remoting.Messaging.AsyncResult)result).AsyncDelegate).EndInvoke(result);
            // Invoke moves ApplyResult onto the UI thread, which owns the controls and the
            // PowerPoint calls.
            base.Invoke(new MethodInvoker(this.ApplyResult));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ShowOverlay(bool failed)
        {
            this.previewBox.Image = Image.FromFile(this.sourceImagePath);
            Bitmap bitmap = new Bitmap(this.previewBox.Width, this.previewBox.Height);
            Graphics graphics = Graphics.FromImage(bitmap);
            // The short sleep and DoEvents let the box repaint with the reloaded source before its
            // pixels are copied from the screen.
            System.Threading.Thread.Sleep(10);
            Application.DoEvents();
            graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            graphics.CopyFromScreen(global::Layout.GeometryHelper.ScalePointToDpi(this.previewBox.PointToScreen(Point.Empty)), Point.Empty, this.previewBox.Size);
            // Black at alpha 150 of 255 dims the captured preview while keeping it visible.
            graphics.FillRectangle(new SolidBrush(Color.FromArgb(150, 0, 0, 0)), new Rectangle(0, 0, bitmap.Width, bitmap.Height));
            Bitmap image = failed ? App.Images.ImageResources2.ImageResource54() : App.Images.ImageResources2.ImageResource55();
            // Centers the icon with integer division. Example: a 493x290 box and a 48x48 icon
            // place it at (222, 121).
            Point location = new Point((this.previewBox.Width - image.Width) / 2, (this.previewBox.Height - image.Height) / 2);
            graphics.DrawImage(image, location);
            this.previewBox.Image = bitmap;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.mainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.sizeLabel = new System.Windows.Forms.Label();
            this.scaleInput = new Controls2.NumericUpDown2();
            this.scaleLabel = new System.Windows.Forms.Label();
            this.applyButton = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.previewPanel = new App.Layout.DesignPanel();
            this.refreshButton = new ButtonControls2.StatefulButton();
            this.previewBox = new App.Controls3.HoverBorderPictureBox();
            this.openButton = new ButtonControls2.StatefulButton();
            this.mainLayout.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.previewPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.previewBox)).BeginInit();
            this.SuspendLayout();
            this.mainLayout.ColumnCount = 1;
            this.mainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.14089f));
            this.mainLayout.Controls.Add(this.bottomPanel, 0, 1);
            this.mainLayout.Controls.Add(this.previewPanel, 0, 0);
            this.mainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayout.Location = new System.Drawing.Point(0, 31);
            this.mainLayout.Name = Resources3.StringTable.GetString2(132414);
            this.mainLayout.RowCount = 2;
            this.mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 86.00509f));
            this.mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 13.99491f));
            this.mainLayout.Size = new System.Drawing.Size(539, 393);
            this.mainLayout.TabIndex = 2;
            this.bottomPanel.Controls.Add(this.sizeLabel);
            this.bottomPanel.Controls.Add(this.scaleInput);
            this.bottomPanel.Controls.Add(this.scaleLabel);
            this.bottomPanel.Controls.Add(this.applyButton);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bottomPanel.Location = new System.Drawing.Point(3, 340);
            this.bottomPanel.Name = Resources3.StringTable.GetString2(146706);
            this.bottomPanel.Size = new System.Drawing.Size(533, 50);
            this.bottomPanel.TabIndex = 0;
            this.sizeLabel.AutoSize = true;
            this.sizeLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.sizeLabel.Location = new System.Drawing.Point(192, 17);
            this.sizeLabel.Name = Resources3.StringTable.GetString2(188842);
            this.sizeLabel.Size = new System.Drawing.Size(0, 17);
            this.sizeLabel.TabIndex = 3;
            this.scaleInput.BoundControl = null;
            this.scaleInput.SetTagValue(null);
            this.scaleInput.LayoutType = Controls2.NumericUpDown2.LayoutKind.Compact;
            this.scaleInput.DecimalPlaces = 2;
            this.scaleInput.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.scaleInput.ShowUnit = true;
            this.scaleInput.SetHideSelection(true);
            this.scaleInput.StepSize = 0.1f;
            this.scaleInput.ValueType = App.Controls2.NumericTextBox.InputType.Decimal;
            this.scaleInput.Location = new System.Drawing.Point(87, 15);
            this.scaleInput.Margin = new System.Windows.Forms.Padding(1);
            this.scaleInput.MaximumValue = 10d;
            this.scaleInput.SetMaxLength(32767);
            this.scaleInput.MinimumValue = 0d;
            this.scaleInput.MinimumSize = new System.Drawing.Size(0, 18);
            this.scaleInput.MixedState = false;
            this.scaleInput.SetMultiline(true);
            this.scaleInput.Name = Resources3.StringTable.GetString2(188858);
            this.scaleInput.Size = new System.Drawing.Size(85, 22);
            this.scaleInput.UnitSuffix = Resources3.StringTable.GetString2(170640);
            this.scaleInput.TabIndex = 2;
            this.scaleInput.Text = Resources3.StringTable.GetString2(142330);
            this.scaleInput.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.scaleInput.TextColor = System.Drawing.SystemColors.WindowText;
            this.scaleInput.AddValueChangedHandler(new EventHandler(this.ScaleInput_ValueChanged));
            this.scaleLabel.AutoSize = true;
            this.scaleLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.scaleLabel.Location = new System.Drawing.Point(19, 17);
            this.scaleLabel.Name = Resources3.StringTable.GetString2(146722);
            this.scaleLabel.Size = new System.Drawing.Size(68, 17);
            this.scaleLabel.TabIndex = 1;
            this.scaleLabel.Text = Resources3.StringTable.GetString2(188880);
            this.applyButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.applyButton.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.applyButton.Location = new System.Drawing.Point(432, 12);
            this.applyButton.Name = Resources3.StringTable.GetString2(188894);
            this.applyButton.Size = new System.Drawing.Size(80, 26);
            this.applyButton.TabIndex = 0;
            this.applyButton.Text = Resources3.StringTable.GetString2(188928);
            this.applyButton.Click += new System.EventHandler(this.ApplyButton_Click);
            this.previewPanel.DrawBottomLine = true;
            this.previewPanel.BorderColor = System.Drawing.Color.FromArgb(216, 216, 216);
            this.previewPanel.DrawLeftLine = true;
            this.previewPanel.DrawRightLine = true;
            this.previewPanel.DrawTopLine = true;
            this.previewPanel.ShowBorder = true;
            this.previewPanel.BorderWidth = 2;
            this.previewPanel.Controls.Add(this.refreshButton);
            this.previewPanel.Controls.Add(this.previewBox);
            this.previewPanel.Controls.Add(this.openButton);
            this.previewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.previewPanel.Location = new System.Drawing.Point(22, 10);
            this.previewPanel.Margin = new System.Windows.Forms.Padding(22, 10, 22, 5);
            this.previewPanel.Name = Resources3.StringTable.GetString2(144194);
            this.previewPanel.BottomBorderOffset = 0;
            this.previewPanel.RightBorderOffset = 0;
            this.previewPanel.Size = new System.Drawing.Size(495, 322);
            this.previewPanel.TabIndex = 1;
            this.refreshButton.BackColor = System.Drawing.Color.Transparent;
            this.refreshButton.BackgroundImage = App.Images.ImageResources2.ImageResource28();
            this.refreshButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.refreshButton.DisabledImage = null;
            this.refreshButton.HoverImage = App.Images.ImageResources2.ImageResource27();
            this.refreshButton.NormalImage = App.Images.ImageResources2.ImageResource28();
            this.refreshButton.PressedImage = App.Images.ImageResources2.ImageResource29();
            this.refreshButton.DisabledBorderColor = System.Drawing.Color.White;
            this.refreshButton.DisabledBackColor = System.Drawing.Color.Transparent;
            this.refreshButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.refreshButton.FlatAppearance.BorderSize = 0;
            this.refreshButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.refreshButton.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.refreshButton.ForeColor = System.Drawing.Color.Transparent;
            this.refreshButton.HoverBorderColor = System.Drawing.Color.White;
            this.refreshButton.HoverBackColor = System.Drawing.Color.Transparent;
            this.refreshButton.Location = new System.Drawing.Point(32, 7);
            this.refreshButton.Margin = new System.Windows.Forms.Padding(0);
            this.refreshButton.Name = Resources3.StringTable.GetString2(188940);
            this.refreshButton.NormalBorderColor = System.Drawing.Color.White;
            this.refreshButton.NormalBackColor = System.Drawing.Color.Transparent;
            this.refreshButton.PressedBorderColor = System.Drawing.Color.White;
            this.refreshButton.PressedBackColor = System.Drawing.Color.Transparent;
            this.refreshButton.ShowBorder = false;
            this.refreshButton.ShowBackColor = false;
            this.refreshButton.Size = new System.Drawing.Size(18, 18);
            this.refreshButton.TabIndex = 94;
            this.HelpToolTip.SetToolTip(this.refreshButton, Resources3.StringTable.GetString2(188970));
            this.refreshButton.UseVisualStyleBackColor = false;
            this.refreshButton.Click += new System.EventHandler(this.RefreshButton_Click);
            this.previewBox.NormalBorderColor = System.Drawing.Color.Transparent;
            this.previewBox.Image = App.Images.ImageResources2.ImageResource59();
            this.previewBox.Location = new System.Drawing.Point(1, 29);
            this.previewBox.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.previewBox.Name = Resources3.StringTable.GetString2(188992);
            this.previewBox.HoverBorderColor = System.Drawing.Color.White;
            this.previewBox.Size = new System.Drawing.Size(493, 290);
            this.previewBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.previewBox.TabIndex = 0;
            this.previewBox.TabStop = false;
            this.openButton.BackColor = System.Drawing.Color.White;
            this.openButton.BackgroundImage = App.Images.ImageResources2.GetBitmap61();
            this.openButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.openButton.DisabledImage = null;
            this.openButton.HoverImage = App.Images.ImageResources2.GetBitmap60();
            this.openButton.NormalImage = App.Images.ImageResources2.GetBitmap61();
            this.openButton.PressedImage = App.Images.ImageResources2.GetBitmap62();
            this.openButton.DisabledBorderColor = System.Drawing.Color.White;
            this.openButton.DisabledBackColor = System.Drawing.Color.Transparent;
            this.openButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.openButton.FlatAppearance.BorderSize = 0;
            this.openButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.openButton.ForeColor = System.Drawing.Color.Transparent;
            this.openButton.HoverBorderColor = System.Drawing.Color.White;
            this.openButton.HoverBackColor = System.Drawing.Color.Transparent;
            this.openButton.Location = new System.Drawing.Point(10, 7);
            this.openButton.Margin = new System.Windows.Forms.Padding(0);
            this.openButton.Name = Resources3.StringTable.GetString2(189016);
            this.openButton.NormalBorderColor = System.Drawing.Color.White;
            this.openButton.NormalBackColor = System.Drawing.Color.Transparent;
            this.openButton.PressedBorderColor = System.Drawing.Color.White;
            this.openButton.PressedBackColor = System.Drawing.Color.Transparent;
            this.openButton.ShowBorder = false;
            this.openButton.ShowBackColor = false;
            this.openButton.Size = new System.Drawing.Size(18, 18);
            this.openButton.TabIndex = 93;
            this.HelpToolTip.SetToolTip(this.openButton, Resources3.StringTable.GetString2(189046));
            this.openButton.UseVisualStyleBackColor = false;
            this.openButton.Click += new System.EventHandler(this.OpenButton_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(539, 424);
            this.Controls.Add(this.mainLayout);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = Resources3.StringTable.GetString2(189068);
            this.Text = Resources3.StringTable.GetString2(189118);
            this.Controls.SetChildIndex(this.mainLayout, 0);
            this.mainLayout.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.previewPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.previewBox)).EndInit();
            this.ResumeLayout(false);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ProcessImage()
        {
            float scaleValue = float.Parse(this.scaleInput.Text);
            // A scale within 1e-6 of 1 skips processing and reuses the source file as the result.
            if (Math.Abs(scaleValue - 1f) > 1E-06)
            {
                // Example: 800x600 at 1.5 gives 1200x900; ToSize truncates any fractional part.
                Size size = new SizeF(this.originalImageSize.Width * scaleValue, this.originalImageSize.Height * scaleValue).ToSize();
                this.resultImagePath = ImageProcessing.ImageEffects.ProcessImageOnline(this.sourceImagePath, scaleValue, size);
                return;
            }
            this.resultImagePath = this.sourceImagePath;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyResult()
        {
            // If the dialog was hidden while processing ran, the result is dropped and
            // isProcessing, the button and the input are restored.
            if (!this.Visible)
            {
                this.isProcessing = false;
                this.applyButton.Enabled = true;
                this.scaleInput.Enabled = true;
                return;
            }
            if (System.IO.File.Exists(this.resultImagePath))
            {
                this.previewBox.Image = Image.FromFile(this.resultImagePath);
                this.sizeLabel.Text = string.Format(Resources3.StringTable.GetString2(188764), this.previewBox.Image.Width, this.previewBox.Image.Height);
                // The key states are read when processing finishes, not when Apply was clicked.
                bool controlPressed = PowerPointTools2.PowerPointHelpers.IsControlPressed();
                bool shiftPressed = PowerPointTools2.PowerPointHelpers.IsShiftPressed();
                bool replaceSelected = false;
                // Shift together with Control saves the result to a file and returns early, after
                // restoring the busy flag and the disabled controls.
                if (shiftPressed)
                {
                    if (controlPressed)
                    {
                        SaveFileDialog saveFileDialog = new SaveFileDialog
                        {
                            Title = Resources3.StringTable.GetString2(189134),
                            Filter = Resources3.StringTable.GetString2(63474),
                            FilterIndex = 1
                        };
                        DialogResult dialogResult = saveFileDialog.ShowDialog();
                        if (dialogResult == DialogResult.OK)
                        {
                            string fileName = saveFileDialog.FileName;
                            System.IO.File.Copy(this.resultImagePath, fileName, true);
                        }
                        this.isProcessing = false;
                        this.applyButton.Enabled = true;
                        this.scaleInput.Enabled = true;
                        return;
                    }
                }
                // Replacing happens only for a shape source with Ctrl not held. Ctrl alone inserts
                // a new picture instead, and Shift alone changes nothing.
                if (this.fromSelectedShape && !controlPressed)
                {
                    replaceSelected = true;
                }
                if (replaceSelected)
                {
                    Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(189148), Resources3.StringTable.GetString2(189158), Resources3.StringTable.GetString2(60540), Resources3.StringTable.GetString2(189168));
                    // If the shape can no longer be reached, or it has no slide below, the run
                    // ends with the preview updated but the slide untouched.
                    if (!PowerPointTools2.PowerPointHelpers.IsShapeAccessible(this.targetShape))
                    {
                        this.isProcessing = false;
                        this.applyButton.Enabled = true;
                        this.scaleInput.Enabled = true;
                        return;
                    }
                    Microsoft.Office.Interop.PowerPoint.Slide slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(this.targetShape);
                    if (slide == null)
                    {
                        this.isProcessing = false;
                        this.applyButton.Enabled = true;
                        this.scaleInput.Enabled = true;
                        return;
                    }
                    PowerPointTools2.PowerPointHelpers.StartUndoEntry();
                    if (this.targetShape.Type == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture || this.targetShape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture)
                    {
                        // Inserts the result embedded rather than linked, at the origin and at its
                        // native size, since -1 width and height mean the picture's own size.
                        Microsoft.Office.Interop.PowerPoint.Shape shape = slide.Shapes.AddPicture(this.resultImagePath, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, 0f, 0f, -1f, -1f);
                        // The old shape's name is read before ReplaceShape runs and is then given
                        // to the new shape.
                        string name = this.targetShape.Name;
                        ShapeArrangement.ShapeArranger.GetInstance().ReplaceShape(this.targetShape, shape, false, true, true, false, true, false, true, false);
                        shape.Name = name;
                        // Later Apply runs now target the inserted picture.
                        this.targetShape = shape;
                    }
                    else if (this.targetShape.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue && this.targetShape.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillPicture || this.targetShape.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillTextured)
                    {
                        // Offsets and crops are read before UserPicture replaces the fill and are
                        // multiplied by the same scale as the image. Example: CropLeft 10 at scale
                        // 2 becomes 20.
                        float scaleValue = float.Parse(this.scaleInput.Text);
                        float pictureOffsetX = this.targetShape.PictureFormat.Crop.PictureOffsetX * scaleValue;
                        float pictureOffsetY = this.targetShape.PictureFormat.Crop.PictureOffsetY * scaleValue;
                        float cropLeft = this.targetShape.PictureFormat.CropLeft * scaleValue;
                        float cropTop = this.targetShape.PictureFormat.CropTop * scaleValue;
                        float cropRight = this.targetShape.PictureFormat.CropRight * scaleValue;
                        float cropBottom = this.targetShape.PictureFormat.CropBottom * scaleValue;
                        this.targetShape.Fill.UserPicture(this.resultImagePath);
                        this.targetShape.PictureFormat.Crop.PictureOffsetX = pictureOffsetX;
                        this.targetShape.PictureFormat.Crop.PictureOffsetY = pictureOffsetY;
                        // Each crop is written only when it differs from the current value by more
                        // than 1e-5.
                        if (!global::Layout.GeometryHelper.FloatApproxEqual(this.targetShape.PictureFormat.CropLeft, cropLeft, 1E-05f))
                        {
                            this.targetShape.PictureFormat.CropLeft = cropLeft;
                        }
                        if (!global::Layout.GeometryHelper.FloatApproxEqual(this.targetShape.PictureFormat.CropTop, cropTop, 1E-05f))
                        {
                            this.targetShape.PictureFormat.CropTop = cropTop;
                        }
                        if (!global::Layout.GeometryHelper.FloatApproxEqual(this.targetShape.PictureFormat.CropRight, cropRight, 1E-05f))
                        {
                            this.targetShape.PictureFormat.CropRight = cropRight;
                        }
                        if (!global::Layout.GeometryHelper.FloatApproxEqual(this.targetShape.PictureFormat.CropBottom, cropBottom, 1E-05f))
                        {
                            this.targetShape.PictureFormat.CropBottom = cropBottom;
                        }
                    }
                }
                else
                {
                    Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(189148), Resources3.StringTable.GetString2(189186), Resources3.StringTable.GetString2(60540), Resources3.StringTable.GetString2(189196));
                    SizeF slideSize = PowerPointTools2.PowerPointHelpers.GetSlideSize();
                    Microsoft.Office.Interop.PowerPoint.Shape picture = ShapeArrangement.ShapeArranger.GetInstance().AddPictureFromFile(this.resultImagePath, 0f, 0f, -1f, -1f, false);
                    // Centers the new picture on the slide. Example: a 960-wide slide and a
                    // 400-wide picture give Left 280.
                    picture.Left = (slideSize.Width - picture.Width) / 2f;
                    picture.Top = (slideSize.Height - picture.Height) / 2f;
                    this.targetShape = picture;
                }
            }
            else
            {
                // A missing result file leaves the failure overlay in place of the preview.
                this.ShowOverlay(true);
            }
            this.isProcessing = false;
            this.applyButton.Enabled = true;
            this.scaleInput.Enabled = true;
        }

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TableLayoutPanel mainLayout;

        private System.Windows.Forms.Panel bottomPanel;

        private System.Windows.Forms.Label sizeLabel;

        private Controls2.NumericUpDown2 scaleInput;

        private System.Windows.Forms.Label scaleLabel;

        private SyvoMex.PocketControls.PaButton.PaStyleButton applyButton;

        private App.Controls3.HoverBorderPictureBox previewBox;

        private ButtonControls2.StatefulButton openButton;

        private ButtonControls2.StatefulButton refreshButton;

        private App.Layout.DesignPanel previewPanel;
    }
}
