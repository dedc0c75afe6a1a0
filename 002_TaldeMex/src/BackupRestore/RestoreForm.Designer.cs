using App.Controls;
using Controls2;
using App.Layout;
using App.Common;
using App.Controls2;
using BackupService;
using SyvoMex.QuickControl;
using Resources3;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BackupRestore
{
    partial class RestoreForm : TitleBarForm
    {
        private System.ComponentModel.IContainer components = null;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(Boolean disposing)
        {
            if (disposing &&(components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        RoundedButton cancel;
        DesignPanel groupBox1;
        RoundedButton general;
        AnimRadioButton radioFile;
        AnimRadioButton radioLast;
        NumericUpDown2 txtBackup;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.cancel = new RoundedButton();
            this.groupBox1 = new DesignPanel();
            this.txtBackup = new NumericUpDown2();

            this.radioFile = new AnimRadioButton();
            this.radioLast = new AnimRadioButton();
            this.general = new RoundedButton();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();

            this.cancel.BackgroundImageLayout = ImageLayout.None;
            this.cancel.FillColor = Color.FromArgb(255, 58, 24);
            this.cancel.ForeColor = System.Drawing.Color.White;
            this.cancel.Location = new System.Drawing.Point(247, 87);
            this.cancel.Margin = new System.Windows.Forms.Padding(0);
            this.cancel.Name = StringTable.GetString2(142986);
            this.cancel.Size = new System.Drawing.Size(63, 22);
            this.cancel.TabIndex = 4;
            this.cancel.Text = StringTable.GetString2(55914);
            this.cancel.TextColor = System.Drawing.Color.White;
            this.cancel.Click += new System.EventHandler(this.cancel_Click);

            this.groupBox1.BorderColor = Color.FromArgb(0xD8, 0xD8, 0xD8);
            this.groupBox1.ShowBorder = true;
            this.groupBox1.BorderWidth = 2;
            this.groupBox1.Controls.Add((System.Windows.Forms.Control)this.txtBackup);
            this.groupBox1.Controls.Add((System.Windows.Forms.Control)this.radioFile);
            this.groupBox1.Controls.Add((System.Windows.Forms.Control)this.radioLast);
            this.groupBox1.Controls.Add((System.Windows.Forms.Control)this.general);
            this.groupBox1.Location = new System.Drawing.Point(3, 39);
            this.groupBox1.Name = StringTable.GetString2(144194);
            this.groupBox1.Size = new System.Drawing.Size(308, 48);
            this.groupBox1.TabIndex = 28;

            this.txtBackup.BackColor = System.Drawing.Color.White;
            this.txtBackup.BoundControl = null;
            this.txtBackup.LayoutType = NumericUpDown2.LayoutKind.None;
            this.txtBackup.DecimalPlaces = 2;
            this.txtBackup.Enabled = false;
            this.txtBackup.ShowUnit = false;
            this.txtBackup.SetHideSelection(true);
            this.txtBackup.StepSize = 0.01f;
            this.txtBackup.ValueType = NumericTextBox.InputType.String;
            this.txtBackup.Location = new System.Drawing.Point(106, 23);
            this.txtBackup.Margin = new System.Windows.Forms.Padding(1);
            this.txtBackup.MaximumValue = 2147483647.0;
            this.txtBackup.SetMaxLength(32767);
            this.txtBackup.MinimumValue = 0.0;
            this.txtBackup.MinimumSize = new System.Drawing.Size(0, 18);
            this.txtBackup.MixedState = false;
            this.txtBackup.SetMultiline(true);
            this.txtBackup.Name = StringTable.GetString2(150322);
            this.txtBackup.Size = new System.Drawing.Size(153, 21);
            this.txtBackup.UnitSuffix = "";
            this.txtBackup.TabIndex = 87;
            this.txtBackup.Text = StringTable.GetString2(142330);
            this.txtBackup.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);

            this.radioFile.BackColor = System.Drawing.Color.Transparent;
            this.radioFile.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.radioFile.Location = new System.Drawing.Point(8, 25);
            this.radioFile.Name = StringTable.GetString2(150350);
            this.radioFile.Size = new System.Drawing.Size(92, 18);
            this.radioFile.TabIndex = 85;
            this.radioFile.Text = StringTable.GetString2(150386);
            this.radioFile.UseVisualStyleBackColor = true;

            this.radioLast.BackColor = System.Drawing.Color.Transparent;
            this.radioLast.Checked = true;
            this.radioLast.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.radioLast.Location = new System.Drawing.Point(6, 4);
            this.radioLast.Name = StringTable.GetString2(150402);
            this.radioLast.Size = new System.Drawing.Size(151, 18);
            this.radioLast.TabIndex = 86;
            this.radioLast.TabStop = true;
            this.radioLast.Text = StringTable.GetString2(150434);
            this.radioLast.UseVisualStyleBackColor = true;

            this.general.BackColor = Color.FromArgb(255, 58, 24);
            this.general.FillColor = Color.FromArgb(255, 58, 24);
            this.general.ForeColor = System.Drawing.Color.White;
            this.general.Location = new System.Drawing.Point(261, 22);
            this.general.Margin = new System.Windows.Forms.Padding(0);
            this.general.Name = StringTable.GetString2(150458);
            this.general.Size = new System.Drawing.Size(42, 23);
            this.general.TabIndex = 7;
            this.general.Text = StringTable.GetString2(150480);
            this.general.TextColor = System.Drawing.Color.White;
            this.general.Click += new System.EventHandler(this.general_Click);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ChildBorderWidth = 12;
            this.ClientSize = new System.Drawing.Size(314, 110);
            this.Controls.Add((System.Windows.Forms.Control)this.groupBox1);
            this.Controls.Add((System.Windows.Forms.Control)this.cancel);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = StringTable.GetString2(150488);
            this.Padding = new System.Windows.Forms.Padding(0);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = StringTable.GetString2(150526);
            this.Controls.SetChildIndex((System.Windows.Forms.Control)this.cancel, 0);
            this.Controls.SetChildIndex((System.Windows.Forms.Control)this.groupBox1, 0);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RestoreForm()
        {
            InitializeComponent();
            this.txtBackup.Text = BackupManager.GetInstance().BackupDir;
        }
        #endregion
    }
}
