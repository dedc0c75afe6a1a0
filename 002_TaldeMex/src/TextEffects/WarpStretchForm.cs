using System;
using System.Drawing;
using System.Windows.Forms;
using App.Common;
using Bootstrap;
using Microsoft.Office.Core;
using SyvoMex;
using SyvoMex.PocketControls.PaButton;
using TextEffects2;

namespace TextEffects
{
    /// <summary>
    /// Options of the text stretch tool (TextAnimator): whether the text is warped or set on a
    /// path and with which format, and the size a stretched text box gets. OK writes the choices
    /// back to TextAnimator and saves them; closing the form without OK changes nothing.
    /// </summary>
    internal class WarpStretchForm : TitleBarForm
    {
        private AnimCheckBox noWarpCheckBox;
        private AnimCheckBox withPathCheckBox;
        private ComboBox warpFormatComboBox;
        private ComboBox pathFormatComboBox;
        private AnimCheckBox stretchCheckBox;
        private NumericUpDown widthUpDown;
        private NumericUpDown heightUpDown;
        private PaStyleButton okButton;

        public WarpStretchForm()
        {
            StartupHelper.EnsureInitialized();
            InitializeComponent();
            LoadSettings();
        }

        private void InitializeComponent()
        {
            this.noWarpCheckBox = new AnimCheckBox();
            this.withPathCheckBox = new AnimCheckBox();
            this.warpFormatComboBox = new ComboBox();
            this.pathFormatComboBox = new ComboBox();
            this.stretchCheckBox = new AnimCheckBox();
            this.widthUpDown = new NumericUpDown();
            this.heightUpDown = new NumericUpDown();
            this.okButton = new PaStyleButton();
            ((System.ComponentModel.ISupportInitialize)(this.widthUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.heightUpDown)).BeginInit();
            this.SuspendLayout();
            Font font = new Font(this.Font.FontFamily, 9F);
            // 
            // noWarpCheckBox
            // 
            this.noWarpCheckBox.AutoSize = true;
            this.noWarpCheckBox.BackColor = Color.Transparent;
            this.noWarpCheckBox.Font = font;
            this.noWarpCheckBox.ForeColor = Color.FromArgb(66, 66, 66);
            this.noWarpCheckBox.Location = new Point(24, 48);
            this.noWarpCheckBox.Name = "noWarpCheckBox";
            this.noWarpCheckBox.TabIndex = 0;
            this.noWarpCheckBox.Text = "No warp";
            this.noWarpCheckBox.UseVisualStyleBackColor = true;
            this.noWarpCheckBox.CheckedChanged += new EventHandler(this.OnOptionChanged);
            // 
            // withPathCheckBox
            // 
            this.withPathCheckBox.AutoSize = true;
            this.withPathCheckBox.BackColor = Color.Transparent;
            this.withPathCheckBox.Font = font;
            this.withPathCheckBox.ForeColor = Color.FromArgb(66, 66, 66);
            this.withPathCheckBox.Location = new Point(24, 76);
            this.withPathCheckBox.Name = "withPathCheckBox";
            this.withPathCheckBox.TabIndex = 1;
            this.withPathCheckBox.Text = "Text on path";
            this.withPathCheckBox.UseVisualStyleBackColor = true;
            this.withPathCheckBox.CheckedChanged += new EventHandler(this.OnOptionChanged);
            // 
            // warpFormatComboBox
            // 
            this.warpFormatComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.warpFormatComboBox.Font = font;
            this.warpFormatComboBox.Location = new Point(24, 104);
            this.warpFormatComboBox.Name = "warpFormatComboBox";
            this.warpFormatComboBox.Size = new Size(232, 25);
            this.warpFormatComboBox.TabIndex = 2;
            foreach (MsoWarpFormat format in Enum.GetValues(typeof(MsoWarpFormat)))
            {
                this.warpFormatComboBox.Items.Add(format);
            }
            // 
            // pathFormatComboBox
            // 
            this.pathFormatComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.pathFormatComboBox.Font = font;
            this.pathFormatComboBox.Location = new Point(24, 136);
            this.pathFormatComboBox.Name = "pathFormatComboBox";
            this.pathFormatComboBox.Size = new Size(232, 25);
            this.pathFormatComboBox.TabIndex = 3;
            foreach (MsoPathFormat format in Enum.GetValues(typeof(MsoPathFormat)))
            {
                this.pathFormatComboBox.Items.Add(format);
            }
            // 
            // stretchCheckBox
            // 
            this.stretchCheckBox.AutoSize = true;
            this.stretchCheckBox.BackColor = Color.Transparent;
            this.stretchCheckBox.Font = font;
            this.stretchCheckBox.ForeColor = Color.FromArgb(66, 66, 66);
            this.stretchCheckBox.Location = new Point(24, 172);
            this.stretchCheckBox.Name = "stretchCheckBox";
            this.stretchCheckBox.TabIndex = 4;
            this.stretchCheckBox.Text = "Set size (width x height)";
            this.stretchCheckBox.UseVisualStyleBackColor = true;
            this.stretchCheckBox.CheckedChanged += new EventHandler(this.OnOptionChanged);
            // 
            // widthUpDown
            // 
            this.widthUpDown.DecimalPlaces = 1;
            this.widthUpDown.Font = font;
            this.widthUpDown.Location = new Point(24, 200);
            this.widthUpDown.Maximum = new decimal(5000);
            this.widthUpDown.Minimum = new decimal(1);
            this.widthUpDown.Name = "widthUpDown";
            this.widthUpDown.Size = new Size(110, 25);
            this.widthUpDown.TabIndex = 5;
            // 
            // heightUpDown
            // 
            this.heightUpDown.DecimalPlaces = 1;
            this.heightUpDown.Font = font;
            this.heightUpDown.Location = new Point(146, 200);
            this.heightUpDown.Maximum = new decimal(5000);
            this.heightUpDown.Minimum = new decimal(1);
            this.heightUpDown.Name = "heightUpDown";
            this.heightUpDown.Size = new Size(110, 25);
            this.heightUpDown.TabIndex = 6;
            // 
            // okButton
            // 
            this.okButton.Font = font;
            this.okButton.ForeColor = Color.White;
            this.okButton.Location = new Point(166, 240);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(90, 29);
            this.okButton.TabIndex = 7;
            this.okButton.TabStop = false;
            this.okButton.Text = "OK";
            this.okButton.Click += new EventHandler(this.OnOkClick);
            // 
            // WarpStretchForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(280, 285);
            this.Controls.Add(this.noWarpCheckBox);
            this.Controls.Add(this.withPathCheckBox);
            this.Controls.Add(this.warpFormatComboBox);
            this.Controls.Add(this.pathFormatComboBox);
            this.Controls.Add(this.stretchCheckBox);
            this.Controls.Add(this.widthUpDown);
            this.Controls.Add(this.heightUpDown);
            this.Controls.Add(this.okButton);
            this.Name = "WarpStretchForm";
            this.Text = "Stretch options";
            ((System.ComponentModel.ISupportInitialize)(this.widthUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.heightUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Shows the current settings of TextAnimator.
        /// </summary>
        private void LoadSettings()
        {
            TextAnimator animator = TextAnimator.GetInstance();
            this.noWarpCheckBox.Checked = animator.StretchNoWarp;
            this.withPathCheckBox.Checked = animator.StretchWithPath;
            this.warpFormatComboBox.SelectedItem = animator.WarpFormat;
            this.pathFormatComboBox.SelectedItem = animator.PathFormat;
            this.stretchCheckBox.Checked = animator.IsStretchEnabled();
            this.widthUpDown.Value = Clamp((decimal)animator.StretchWidth, this.widthUpDown);
            this.heightUpDown.Value = Clamp((decimal)animator.StretchHeight, this.heightUpDown);
            this.OnOptionChanged(this, EventArgs.Empty);
        }

        private static decimal Clamp(decimal value, NumericUpDown upDown)
        {
            return Math.Max(upDown.Minimum, Math.Min(upDown.Maximum, value));
        }

        /// <summary>
        /// Only the choices that take effect are enabled: no format while the text is not warped,
        /// the path format only with text on a path, the warp format only without, and the size
        /// only when it is to be set.
        /// </summary>
        private void OnOptionChanged(object sender, EventArgs e)
        {
            this.withPathCheckBox.Enabled = !this.noWarpCheckBox.Checked;
            this.warpFormatComboBox.Enabled = !this.noWarpCheckBox.Checked && !this.withPathCheckBox.Checked;
            this.pathFormatComboBox.Enabled = !this.noWarpCheckBox.Checked && this.withPathCheckBox.Checked;
            this.widthUpDown.Enabled = this.stretchCheckBox.Checked;
            this.heightUpDown.Enabled = this.stretchCheckBox.Checked;
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            TextAnimator animator = TextAnimator.GetInstance();
            animator.StretchNoWarp = this.noWarpCheckBox.Checked;
            animator.StretchWithPath = this.withPathCheckBox.Checked;
            if (this.warpFormatComboBox.SelectedItem != null)
            {
                animator.WarpFormat = (MsoWarpFormat)this.warpFormatComboBox.SelectedItem;
            }
            if (this.pathFormatComboBox.SelectedItem != null)
            {
                animator.PathFormat = (MsoPathFormat)this.pathFormatComboBox.SelectedItem;
            }
            animator.SetStretchEnabled(this.stretchCheckBox.Checked);
            animator.StretchWidth = (float)this.widthUpDown.Value;
            animator.StretchHeight = (float)this.heightUpDown.Value;
            animator.SaveSettingsToRegistry();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
