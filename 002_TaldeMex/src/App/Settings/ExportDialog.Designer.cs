using App.Settings;
namespace App.Settings {

    internal partial class ExportDialog : App.Common.TitleBarForm
    {
        private float scaleFactor;
        private System.Drawing.SizeF slideSize;
        private string configPath;
        private bool isLoading;
        public string OutputPath;
        private bool isDirty;
        private System.Collections.Generic.Dictionary<System.Drawing.Bitmap, System.Drawing.Rectangle> slideBounds;
        private string tempDirectory;
        private int exportWidth;
        private int exportHeight;
        private bool initialized;
        private System.ComponentModel.IContainer components;
        private SyvoMex.QuickControl.AnimRadioButton radioSlide;
        private SyvoMex.QuickControl.AnimRadioButton radioImage;
        private App.Controls.RoundedButton focusControl;
        private Labels.DefaultLabel captionLabel;
        private App.Layout.DesignPanel hintLabel;
        private Labels.DefaultLabel widthLabel;
        private SyvoMex.AnimCheckBox stretchCheck;
        private Labels.DefaultLabel shapeLabel;
        private Labels.DefaultLabel slideLabel;
        private App.Controls.RoundedButton folderLabel;
        private global::Controls2.NumericUpDown2 fixNameBox;
        private global::Controls2.NumericUpDown2 outputPathBox;
        private System.Windows.Forms.FolderBrowserDialog folderDialog;
        private global::Controls2.NumericUpDown2 heightBox;
        private global::Controls2.NumericUpDown2 widthBox;
        private SyvoMex.AnimCheckBox extraOptionCheck;
        private Labels.DefaultLabel borderLabel;
        private Labels.DefaultLabel spaceLabel;
        private global::Controls2.NumericUpDown2 borderSpaceBox;
        private SyvoMex.QuickControl.AnimRadioButton radioCustom;
        private SyvoMex.QuickControl.AnimRadioButton modelRadio;
        private App.Layout.DesignPanel sizePanel;
        private Labels.DefaultLabel screenWidthCaption;
        private System.Windows.Forms.Panel optionsPanel;
        private Labels.DefaultLabel showNumCaption;
        private global::Controls2.NumericUpDown2 dpiCustomBox;
        private global::Controls.FlatComboBox cmbDpi;
        private Labels.DefaultLabel bannerLabel;
        private SyvoMex.AnimCheckBox chkOverSameName;
        private Labels.DefaultLabel colorCaption;
        private ColorPickerHost.ColorPicker colorPicker;
        private SyvoMex.AnimCheckBox chkTransparent;
        private App.Layout.DesignPanel shapeOptionsPanel;
        private global::Controls.FlatComboBox presetCombo;
        private global::Controls2.NumericUpDown2 nameFormatBox;
        private ButtonControls2.StatefulButton helpButton;
        private Labels.DefaultLabel presetLabel;
        private App.Layout.DesignPanel docOptionsPanel;
        private Labels.DefaultLabel dpiLabel;
        private Labels.DefaultLabel dpiCaption;
        private Labels.DefaultLabel sizeCaption;
        private Labels.DefaultLabel rowCaption;
        private System.Windows.Forms.PictureBox picPreview;
        private SliderControls2.TrackSlider showNumSlider;
        private SliderControls2.TrackSlider rowSlider;
        private SliderControls2.TrackSlider outBorderLabel;
        private SliderControls2.TrackSlider screenWidthSlider;
        private global::Controls2.NumericUpDown2 showNumBox;
        private global::Controls2.NumericUpDown2 rowBox;
        private global::Controls2.NumericUpDown2 outBorderBox;
        private global::Controls2.NumericUpDown2 screenWidthBox;
        private ImageAnnotation.AnnotationPanel previewCanvas;
        private SyvoMex.QuickControl.AnimRadioButton radioDocument;
        private ButtonControls2.StatefulButton deletePresetButton;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ExportDialog()
        {
            scaleFactor = 1f;
            slideSize = new System.Drawing.SizeF(1f, 1f);
            configPath = "";
            OutputPath = "";
            slideBounds = new System.Collections.Generic.Dictionary<System.Drawing.Bitmap, System.Drawing.Rectangle>();
            tempDirectory = "";
            InitializeComponent();
            global::Controls2.NumericUpDown2.BindControl(showNumSlider, showNumBox);
            global::Controls2.NumericUpDown2.BindControl(rowSlider, rowBox);
            global::Controls2.NumericUpDown2.BindControl(screenWidthSlider, screenWidthBox);
            global::Controls2.NumericUpDown2.BindControl(outBorderLabel, outBorderBox);
            outputPathBox.Text = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
            screenWidthBox.Text = PowerPointTools2.PowerPointHelpers.GetSlideSize().Width.ToString();
            widthBox.MinimumValue = 1;
            heightBox.MinimumValue = 1;
            slideSize = PowerPointTools2.PowerPointHelpers.GetSlideSize();
            scaleFactor = previewCanvas.Width / PowerPointTools2.PowerPointHelpers.GetSlideSize().Width;
            RegistryAccess.RegistryHelper registry;
            string basePath;
            try
            {
                registry = RegistryAccess.RegistryHelper.GetInstance();
                basePath = registry.GetValue(Microsoft.Win32.Registry.CurrentUser, "Software\\" + "SelteNex" + "\\" + "QuickArrayAnimation", "path");
                if (!registry.ValueExists(Microsoft.Win32.Registry.CurrentUser, "Software\\" + "SelteNex" + "\\" + "SyvoMex", "User"))
                {
                    registry.SetValue(Microsoft.Win32.Registry.CurrentUser, "Software\\" + "SelteNex" + "\\" + "SyvoMex", "usbpath", basePath + @"SyvoMex.cfg", Microsoft.Win32.RegistryValueKind.String);
                    configPath = basePath + @"SyvoMex.cfg";
                }
                else
                {
                    configPath = registry.GetValue(Microsoft.Win32.Registry.CurrentUser, "Software\\" + "SelteNex" + "\\" + "SyvoMex", "User");
                }
            }
            catch
            {
            }
            HelpToolTip.SetToolTip(deletePresetButton, @"CTRL+M可以单独导出当前一幅图");
            HelpToolTip.SetToolTip(helpButton, "删除选项保存目录，以当前模板目录为准");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool EnsureConfigFile()
        {
            try
            {
                if (System.IO.File.Exists(configPath))
                {
                    var xml = new XmlDom.EncryptedXmlDocument();
                    xml.Load(configPath);
                    if (xml == null) return false;
                    if (xml.DocumentElement != null) return true;
                }
                var xml2 = new XmlDom.EncryptedXmlDocument();
                xml2.CreateXmlDeclaration("1.0", "utf-8", null);
                var node = xml2.CreateElement("app");
                var theme = xml2.CreateElement("Theme");
                node.AppendChild(theme);
                xml2.AppendChild(node);
                xml2.Save(configPath);
                return true;
            }
            catch
            {
                return false;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LoadSettings()
        {
            isLoading = true;
            PptExport.ExportSettings option = PptExport.ExportSettings.GetInstance();
            nameFormatBox.Text = option.ExportTheme;
            radioImage.Checked = option.GetScope() == 
                PptExport.ExportSettings.ExportScope.Export_CurShape;
            radioSlide.Checked = option.GetScope() == 
                PptExport.ExportSettings.ExportScope.Export_CurSlide;
            radioDocument.Checked = option.GetScope() == 
                PptExport.ExportSettings.ExportScope.Export_CurDoc;
            outBorderBox.Text = option.OutBorder.ToString();
            rowBox.Text = option.InBorder.ToString();
            showNumBox.Text = option.ShowNum.ToString();
            outputPathBox.Text = option.DefualtExportPosition;
            fixNameBox.Text = option.ExportFixName;
            chkTransparent.Checked = option.BackColor == -1;
            colorPicker.Value = Conversion.ColorMatcher.FromBgrHex(option.BackColor);
            if (option.ExportModelType == 
                PptExport.ExportSettings.ExportSizeMode.Export_Custom)
            {
                sizePanel.Enabled = true;
                radioCustom.Checked = true;
            }
            else
            {
                sizePanel.Enabled = false;
                modelRadio.Checked = true;
            }
            stretchCheck.Checked = option.IsStreach;
            chkOverSameName.Checked = option.OverSameName;
            heightBox.Text = (option.CustomHeight < 1 ? 1 : option.CustomHeight).ToString();
            widthBox.Text = (option.CustomWidth < 1 ? 1 : option.CustomWidth).ToString();
            borderSpaceBox.Text = option.BorderSpace.ToString();
            cmbDpi.Items.Clear();
            cmbDpi.Items.Add(@"超精细(300DPI)");
            cmbDpi.Items.Add(@"精细(120DPI)");
            cmbDpi.Items.Add(@"清晰(96DPI)");
            cmbDpi.Items.Add(@"低清(72DPI)");
            cmbDpi.Items.Add(@"自定义");
            if (option.ExportDpi == 300f)
            {
                cmbDpi.SelectedIndex = 0;
                dpiCustomBox.Text = "300";
            }
            else if (option.ExportDpi == 120f)
            {
                cmbDpi.SelectedIndex = 1;
                dpiCustomBox.Text = "120";
            }
            else if (option.ExportDpi == 96f)
            {
                cmbDpi.SelectedIndex = 2;
                dpiCustomBox.Text = "96";
            }
            else if (option.ExportDpi == 72f)
            {
                cmbDpi.SelectedIndex = 3;
                dpiCustomBox.Text = "72";
            }
            else
            {
                cmbDpi.SelectedIndex = 4;
                dpiCustomBox.Text = option.ExportDpi.ToString();
            }
            dpiCustomBox.Enabled = cmbDpi.SelectedIndex == 4;
            isLoading = false;
            isDirty = false;
            OnScopeChanged(null, System.EventArgs.Empty);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnBorderSpaceChanged(object sender, System.EventArgs e)
        {
            widthBox.MinimumValue = heightBox.MinimumValue = System.Convert.ToInt32(borderSpaceBox.Text) * 2 + 1;
            DrawPreview();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnModelChanged(object sender, System.EventArgs e)
        {
            sizePanel.Enabled = !modelRadio.Checked;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnBrowseClick(object sender, System.EventArgs e)
        {
            folderDialog.Description = @"请选择导出目录";
            if (folderDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                outputPathBox.Text = folderDialog.SelectedPath;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ExportNow()
        {
            OnExportClick(null, System.EventArgs.Empty);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnExportClick(object sender, System.EventArgs e)
        {
            focusControl.Select();
            focusControl.Focus();
            isDirty = true;
            RecalculateLayout();
            if (outputPathBox.Text == "" || !System.IO.Directory.Exists(outputPathBox.Text))
            {
                Dialogs3.MessageDisplay.Show2("请选择有效的保存目录!", this, "提示", Dialogs3.MessageDisplay.MessageButtons.OK, true, true, "确定", "确定", -1, false, "确定", false, Dialogs3.MessageDisplay.MessageIcon.Warning, "", false);
                return;
            }
            PptExport.ExportSettings settings = PptExport.ExportSettings.GetInstance();
            settings.ExportTheme = nameFormatBox.Text;
            if (radioImage.Checked) {
                settings.SetScope(PptExport.ExportSettings.ExportScope.Export_CurShape);
            } else if (radioSlide.Checked) {
                settings.SetScope(PptExport.ExportSettings.ExportScope.Export_CurSlide);
            } else {
                settings.SetScope(PptExport.ExportSettings.ExportScope.Export_CurDoc);
            }
            settings.DefualtExportPosition = outputPathBox.Text;
            settings.ExportFixName = fixNameBox.Text;
            settings.ExportModelType = (PptExport.ExportSettings.ExportSizeMode)(modelRadio.Checked ? 0 : 1);
            if (sizePanel.Enabled)
            {
                settings.CustomHeight = System.Convert.ToInt32(System.Convert.ToDouble(heightBox.Text));
                settings.CustomWidth = System.Convert.ToInt32(System.Convert.ToDouble(widthBox.Text));
                settings.BorderSpace = System.Convert.ToInt32(System.Convert.ToDouble(borderSpaceBox.Text));
                settings.IsStreach = stretchCheck.Checked;
            }
            settings.OutBorder = System.Convert.ToInt32(outBorderBox.Text);
            settings.InBorder = System.Convert.ToInt32(rowBox.Text);
            settings.ShowNum = System.Convert.ToInt32(showNumBox.Text);
            if (chkTransparent.Checked)
            {
                settings.BackColor = -1;
            }
            else
            {
                settings.BackColor = Conversion.ColorMatcher.ToBgrHex(colorPicker.Value);
            }
            settings.OverSameName = chkOverSameName.Checked;
            settings.ExportDpi = System.Convert.ToInt32(System.Convert.ToDouble(dpiCustomBox.Text));
            if (extraOptionCheck.Checked)
            {
                settings.SaveSettings();
            }
            if (radioDocument.Checked) {
                ExportImage();
            } else {
                this.DialogResult = settings.ExportPresentation(ref OutputPath) == SyvoMex.HRESULT.S_OK ? System.Windows.Forms.DialogResult.OK : System.Windows.Forms.DialogResult.No;
            }
            SaveExportLayouts();
            HideWindow();
            RaiseTerminated();
            try {
                foreach (var item in slideBounds) {
                    item.Key.Dispose();
                }
                SyvoMex.PathHelper.DirectoryDelete(tempDirectory, true);
            } catch {
            }
            base.Dispose();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnDpiIndexChanged(object sender, System.EventArgs e)
        {
            if (cmbDpi.SelectedIndex == 0)
            {
                dpiCustomBox.Text = "300";
            }
            else if (cmbDpi.SelectedIndex == 1)
            {
                dpiCustomBox.Text = "120";
            }
            else if (cmbDpi.SelectedIndex == 2)
            {
                dpiCustomBox.Text = "96";
            }
            else if (cmbDpi.SelectedIndex == 3)
            {
                dpiCustomBox.Text = "72";
            }
            dpiCustomBox.Enabled = cmbDpi.SelectedIndex == 4;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnTextEdited(object sender, System.EventArgs e)
        {
            if (isLoading) return;
            isDirty = true;
            RecalculateLayout();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnValueEdited(object sender, System.EventArgs e)
        {
            if (isLoading) return;
            isDirty = true;
            RecalculateLayout();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnOptionEdited(object sender, System.EventArgs e)
        {
            if (isLoading) return;
            isDirty = true;
            RecalculateLayout();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSelectionEdited(object sender, System.EventArgs e)
        {
            if (isLoading) return;
            isDirty = true;
            RecalculateLayout();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnScopeChanged(object sender, System.EventArgs e)
        {
            if (isLoading) return;
            if (radioDocument.Checked) {
                RecalculateLayout();
            } else {
                DrawPreview();
            }
            shapeOptionsPanel.Visible = !radioDocument.Checked;
            docOptionsPanel.Visible = radioDocument.Checked;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LoadSlideImages()
        {
            if (slideBounds.Count == 0)
            {
                isDirty = true;
                var pre = PowerPointTools2.PowerPointHelpers.GetActivePresentation();
                if (pre.Slides.Count > 0)
                {
                    int index = 1;
                    tempDirectory = System.IO.Path.GetTempPath() + @"temppng\" + System.DateTime.Now.ToFileTime().ToString();
                    SyvoMex.PathHelper.DirectoryCreate(tempDirectory);
                    foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in pre.Slides)
                    {
                        var pngPath = System.IO.Path.Combine(tempDirectory, System.DateTime.Now.ToFileTime().ToString() + "_" + index.ToString() + ".png");
                        slide.Export(pngPath, "PNG", 0, 0);
                        slideBounds.Add(new System.Drawing.Bitmap(pngPath), default(System.Drawing.Rectangle));
                        index++;
                    }
                }
            }
        }
    }
}
