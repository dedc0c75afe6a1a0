/*
 * A title-bar dialog with two whole-number inputs and an apply button; clicking apply parses the
 * text in both boxes and, only when both parse, passes the two integers to the shared
 * ShapeAnimator instance's DrawGridOverlay.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SlideResize {
    internal class SlideSizeDialog : App.Common.TitleBarForm {
        private IContainer components;
        private Controls2.NumericUpDown2 firstValueInput;
        private App.Layout.DesignPanel inputPanel;
        private Controls2.NumericUpDown2 secondValueInput;
        private SyvoMex.PocketControls.PaButton.PaStyleButton applyButton;
        private Labels.DefaultLabel inputLabel;

        public SlideSizeDialog() {
            InitializeComponent();
        }

        /// <summary>
        /// Empty or non-numeric text is ignored without applying; the inputs' 1 to 2000 bounds are
        /// enforced by the control, not here. The first value comes from the left box.
        /// </summary>
        private void ApplyButton_Click(object sender, EventArgs e) {
            int firstValue, secondValue;
            // Because of the short-circuit, the second box is never parsed once the first fails,
            // and either failure skips the call.
            if (!int.TryParse(firstValueInput.Text, out firstValue) || !int.TryParse(secondValueInput.Text, out secondValue)) {
                return;
            }
            SlideAnimation2.ShapeAnimator.GetInstance().DrawGridOverlay(firstValue, secondValue);
        }

        protected override void Dispose(bool disposing) {
            // The components container is released only on an explicit dispose, while the base
            // form is disposed in every case.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SlideSizeDialog));
            firstValueInput = new Controls2.NumericUpDown2();
            inputPanel = new App.Layout.DesignPanel();
            inputLabel = new Labels.DefaultLabel();
            secondValueInput = new Controls2.NumericUpDown2();
            applyButton = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            inputPanel.SuspendLayout();
            SuspendLayout();
            firstValueInput.BoundControl = null;
            firstValueInput.SetTagValue(null);
            firstValueInput.LayoutType = (Controls2.NumericUpDown2.LayoutKind)4;
            firstValueInput.DecimalPlaces = 0;
            firstValueInput.Font = new Font(Resources3.StringTable.GetString2(56636), 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            firstValueInput.ShowUnit = false;
            firstValueInput.SetHideSelection(true);
            firstValueInput.ImeMode = ImeMode.Disable;
            firstValueInput.StepSize = 1F;
            firstValueInput.ValueType = (App.Controls2.NumericTextBox.InputType)8;
            firstValueInput.Location = new Point(78, 5);
            firstValueInput.Margin = new Padding(1);
            firstValueInput.MaximumValue = 2000D;
            firstValueInput.SetMaxLength(32767);
            firstValueInput.MinimumValue = 1D;
            firstValueInput.MinimumSize = new Size(2, 18);
            firstValueInput.MixedState = false;
            firstValueInput.SetMultiline(true);
            firstValueInput.Name = Resources3.StringTable.GetString2(167078);
            firstValueInput.Size = new Size(113, 20);
            firstValueInput.UnitSuffix = "";
            firstValueInput.TabIndex = 88;
            firstValueInput.Text = Resources3.StringTable.GetString2(57762);
            firstValueInput.SetTextAlign(HorizontalAlignment.Left);
            firstValueInput.TextColor = SystemColors.WindowText;
            HelpToolTip.SetToolTip(firstValueInput, Resources3.StringTable.GetString2(187060));
            inputPanel.DrawBottomLine = true;
            inputPanel.BorderColor = Color.FromArgb(216, 216, 216);
            inputPanel.DrawLeftLine = true;
            inputPanel.DrawRightLine = true;
            inputPanel.DrawTopLine = true;
            inputPanel.ShowBorder = false;
            inputPanel.BorderWidth = 2;
            inputPanel.Controls.Add(inputLabel);
            inputPanel.Controls.Add(secondValueInput);
            inputPanel.Controls.Add(firstValueInput);
            inputPanel.Location = new Point(14, 46);
            inputPanel.Name = Resources3.StringTable.GetString2(146706);
            inputPanel.BottomBorderOffset = 0;
            inputPanel.RightBorderOffset = 0;
            inputPanel.Size = new Size(327, 30);
            inputPanel.TabIndex = 89;
            inputLabel.Font = new Font(Resources3.StringTable.GetString2(56636), 9F);
            inputLabel.ForeColor = Color.Black;
            inputLabel.Location = new Point(3, 6);
            inputLabel.Name = Resources3.StringTable.GetString2(181922);
            inputLabel.Size = new Size(71, 17);
            inputLabel.TabIndex = 91;
            inputLabel.Text = Resources3.StringTable.GetString2(187072);
            secondValueInput.BoundControl = null;
            secondValueInput.SetTagValue(null);
            secondValueInput.LayoutType = (Controls2.NumericUpDown2.LayoutKind)4;
            secondValueInput.DecimalPlaces = 0;
            secondValueInput.Font = new Font(Resources3.StringTable.GetString2(56636), 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            secondValueInput.ShowUnit = false;
            secondValueInput.SetHideSelection(true);
            secondValueInput.ImeMode = ImeMode.Disable;
            secondValueInput.StepSize = 1F;
            secondValueInput.ValueType = (App.Controls2.NumericTextBox.InputType)8;
            secondValueInput.Location = new Point(193, 5);
            secondValueInput.Margin = new Padding(1);
            secondValueInput.MaximumValue = 2000D;
            secondValueInput.SetMaxLength(32767);
            secondValueInput.MinimumValue = 1D;
            secondValueInput.MinimumSize = new Size(2, 18);
            secondValueInput.MixedState = false;
            secondValueInput.SetMultiline(true);
            secondValueInput.Name = Resources3.StringTable.GetString2(187088);
            secondValueInput.Size = new Size(113, 20);
            secondValueInput.UnitSuffix = "";
            secondValueInput.TabIndex = 88;
            secondValueInput.Text = Resources3.StringTable.GetString2(57762);
            secondValueInput.SetTextAlign(HorizontalAlignment.Left);
            secondValueInput.TextColor = SystemColors.WindowText;
            HelpToolTip.SetToolTip(secondValueInput, Resources3.StringTable.GetString2(187116));
            applyButton.Location = new Point(356, 47);
            applyButton.Name = Resources3.StringTable.GetString2(187128);
            applyButton.Size = new Size(83, 29);
            applyButton.TabIndex = 90;
            applyButton.Text = Resources3.StringTable.GetString2(55914);
            applyButton.Click += ApplyButton_Click;
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            BackgroundImage = (Image)resources.GetObject(Resources3.StringTable.GetString2(182708));
            ButtonTopMargin = 1;
            ClientSize = new Size(453, 94);
            Controls.Add(applyButton);
            Controls.Add(inputPanel);
            Location = new Point(0, 0);
            Name = Resources3.StringTable.GetString2(187150);
            Text = Resources3.StringTable.GetString2(187180);
            TitleFont = new Font(Resources3.StringTable.GetString2(56636), 11F, FontStyle.Regular, GraphicsUnit.Point, 134);
            Controls.SetChildIndex(inputPanel, 0);
            Controls.SetChildIndex(applyButton, 0);
            inputPanel.ResumeLayout(false);
            inputPanel.PerformLayout();
            ResumeLayout(false);
        }
    }
}
