namespace PowerPointTextTools2 {
    internal class NumberListForm : App.Common.TitleBarForm{
        private readonly System.Collections.Generic.List<int> numbers;
        private System.ComponentModel.IContainer components;
        private Labels.DefaultLabel numbersLabel;
        private Controls2.NumericUpDown2 numbersBox;
        private ColorPickerHost.ColorPicker colorPicker;
        private App.Controls.RoundedButton applyButton;
        private Controls2.NumericUpDown2 valueBox;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.OpenFileDialog openFileDialog;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NumberListForm() {
            Bootstrap.StartupHelper.EnsureInitialized();
            numbers = new System.Collections.Generic.List<int>();
            InitializeComponent();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnColorChanged(System.Drawing.Color color) {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnApplyClick(object sender, System.EventArgs e) {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ParseNumbers() {
            string text = numbersBox.Text;
            if (text == string.Empty) {
                return;
            }

            numbers.Clear();
            var parts = text.Split(new char[] { ',' });
            int number;

            foreach (string part in parts) {
                number = 0;
                if (int.TryParse(part, out number)) {
                    numbers.Add(number);
                }
            }

            if (numbers.Count <= 0) {
                numbersBox.Text = "";
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnNumbersChanged(object sender, System.EventArgs e) {
            ParseNumbers();
            if (PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null)) {
                var shapes = PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange();
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes) {
                    if (shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue) {
                        if (shape.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue) {
                            break;
                        }
                    }
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnValueChanged(object sender, System.EventArgs e) {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing) {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NumberListForm));
            numbersLabel = new Labels.DefaultLabel();
            numbersBox = new Controls2.NumericUpDown2();
            colorPicker = new ColorPickerHost.ColorPicker();
            applyButton = new App.Controls.RoundedButton();
            valueBox = new Controls2.NumericUpDown2();
            toolTip = new System.Windows.Forms.ToolTip(components);
            openFileDialog = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(applyButton)).BeginInit();
            SuspendLayout();
            // 
            // numbersLabel
            // 
            numbersLabel.Location = new System.Drawing.Point(6, 47);
            numbersLabel.Name = Resources3.StringTable.GetString2(142720);
            numbersLabel.Size = new System.Drawing.Size(55, 16);
            numbersLabel.TabIndex = 28;
            numbersLabel.Text = Resources3.StringTable.GetString2(381452);
            // 
            // numbersBox
            // 
            numbersBox.BoundControl = null;
            numbersBox.LayoutType = Controls2.NumericUpDown2.LayoutKind.Default;
            numbersBox.DecimalPlaces = 2;
            numbersBox.ShowUnit = true;
            numbersBox.SetHideSelection(true);
            numbersBox.StepSize = 0.01F;
            numbersBox.ValueType = App.Controls2.NumericTextBox.InputType.String;
            numbersBox.Location = new System.Drawing.Point(65, 44);
            numbersBox.Margin = new System.Windows.Forms.Padding(1);
            numbersBox.MaximumValue = 2147483647D;
            numbersBox.SetMaxLength(32767);
            numbersBox.MinimumValue = 0D;
            numbersBox.MinimumSize = new System.Drawing.Size(0, 18);
            numbersBox.MixedState = false;
            numbersBox.SetMultiline(true);
            numbersBox.Name = Resources3.StringTable.GetString2(381464);
            numbersBox.Size = new System.Drawing.Size(59, 21);
            numbersBox.UnitSuffix = "";
            numbersBox.TabIndex = 29;
            numbersBox.Text = Resources3.StringTable.GetString2(142330);
            numbersBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            numbersBox.TextColor = System.Drawing.SystemColors.WindowText;
            numbersBox.AddValueChangedHandler(OnNumbersChanged);
            // 
            // colorPicker
            // 
            colorPicker.BackColor = System.Drawing.Color.Transparent;
            colorPicker.BorderColor = System.Drawing.Color.FromArgb(216, 216, 216);
            colorPicker.ShowText = false;
            colorPicker.HoverColor = System.Drawing.Color.FromArgb(255, 224, 192);
            colorPicker.Location = new System.Drawing.Point(202, 45);
            colorPicker.Margin = new System.Windows.Forms.Padding(0);
            colorPicker.Name = Resources3.StringTable.GetString2(381490);
            colorPicker.AllowTransparent = false;
            colorPicker.Size = new System.Drawing.Size(84, 18);
            colorPicker.TabIndex = 30;
            colorPicker.Value = System.Drawing.Color.Yellow;
            colorPicker.AddColorChangedHandler(new ColorPickerHost.ColorPicker.ColorChangedHandler(OnColorChanged));
            // 
            // applyButton
            // 
            applyButton.BackColor = System.Drawing.Color.FromArgb(255, 58, 24);
            applyButton.BorderColor = System.Drawing.Color.FromArgb(255, 58, 24);
            applyButton.HoverBorderColor = System.Drawing.Color.FromArgb(255, 99, 71);
            applyButton.PressedBorderColor = System.Drawing.Color.FromArgb(255, 99, 71);
            applyButton.FillColor = System.Drawing.Color.FromArgb(255, 58, 24);
            applyButton.DialogResult = System.Windows.Forms.DialogResult.None;
            applyButton.DisabledColor = System.Drawing.Color.FromArgb(204, 204, 204);
            applyButton.ForeColor = System.Drawing.Color.White;
            applyButton.HoverColor = System.Drawing.Color.FromArgb(255, 99, 71);
            applyButton.Location = new System.Drawing.Point(303, 44);
            applyButton.Name = Resources3.StringTable.GetString2(381520);
            applyButton.PressedColor = System.Drawing.Color.FromArgb(230, 70, 41);
            applyButton.Radius = 2;
            applyButton.ShowBorder = false;
            applyButton.Size = new System.Drawing.Size(55, 21);
            applyButton.TabIndex = 31;
            applyButton.TabStop = false;
            applyButton.Text = Resources3.StringTable.GetString2(381544);
            applyButton.TextColor = System.Drawing.Color.White;
            applyButton.HoverTextColor = System.Drawing.Color.White;
            applyButton.Click += OnApplyClick;
            // 
            // valueBox
            // 
            valueBox.BoundControl = null;
            valueBox.LayoutType = Controls2.NumericUpDown2.LayoutKind.Default;
            valueBox.DecimalPlaces = 2;
            valueBox.ShowUnit = true;
            valueBox.SetHideSelection(true);
            valueBox.StepSize = 0.01F;
            valueBox.ValueType = App.Controls2.NumericTextBox.InputType.String;
            valueBox.Location = new System.Drawing.Point(126, 44);
            valueBox.Margin = new System.Windows.Forms.Padding(1);
            valueBox.MaximumValue = 2147483647D;
            valueBox.SetMaxLength(32767);
            valueBox.MinimumValue = 0D;
            valueBox.MinimumSize = new System.Drawing.Size(0, 18);
            valueBox.MixedState = false;
            valueBox.SetMultiline(true);
            valueBox.Name = Resources3.StringTable.GetString2(381552);
            valueBox.Size = new System.Drawing.Size(72, 21);
            valueBox.UnitSuffix = "";
            valueBox.TabIndex = 29;
            valueBox.Text = Resources3.StringTable.GetString2(142330);
            valueBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            valueBox.TextColor = System.Drawing.SystemColors.WindowText;
            valueBox.AddValueChangedHandler(OnValueChanged);
            // 
            // openFileDialog
            // 
            openFileDialog.FileName = Resources3.StringTable.GetString2(183620);
            // 
            // NumberListForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackgroundImage = ((System.Drawing.Image)(resources.GetObject(Resources3.StringTable.GetString2(182708))));
            ButtonRightMargin = 12;
            ButtonTopMargin = 0;
            ClientSize = new System.Drawing.Size(370, 87);
            Controls.Add(applyButton);
            Controls.Add(colorPicker);
            Controls.Add(valueBox);
            Controls.Add(numbersBox);
            Controls.Add(numbersLabel);
            Name = Resources3.StringTable.GetString2(381582);
            Text = Resources3.StringTable.GetString2(381620);
            TitleHeight = 40;
            Controls.SetChildIndex(numbersLabel, 0);
            Controls.SetChildIndex(numbersBox, 0);
            Controls.SetChildIndex(valueBox, 0);
            Controls.SetChildIndex(colorPicker, 0);
            Controls.SetChildIndex(applyButton, 0);
            ((System.ComponentModel.ISupportInitialize)(applyButton)).EndInit();
            ResumeLayout(false);
        }
    }
}
