using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Common;
using Resources3;

namespace App.Dialogs
{
    /// <summary>
    /// Edits the flag of one library entry that makes it be added from its effect type alone, as a
    /// page-click effect, instead of from its saved effect file. OK hands the flag to SaveFlag, which
    /// writes it back to the entry's library.
    /// </summary>
    internal abstract class OnClickFlagDialog : TitleBarForm
    {
        private IContainer components;
        private CheckBox onClickCheck;
        private Button okButton;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected OnClickFlagDialog(bool isOnClick)
        {
            InitializeComponent();
            this.onClickCheck.Checked = isOnClick;
        }

        protected abstract void SaveFlag(bool isOnClick);

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OkButton_Click(object sender, EventArgs e)
        {
            SaveFlag(this.onClickCheck.Checked);
            base.DialogResult = DialogResult.OK;
            Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new Container();
            this.onClickCheck = new CheckBox();
            this.okButton = new Button();
            SuspendLayout();
            this.onClickCheck.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.onClickCheck.Location = new Point(24, 50);
            this.onClickCheck.Size = new Size(220, 20);
            this.onClickCheck.TabIndex = 0;
            this.onClickCheck.Text = "单击时只添加动画效果类型";
            this.okButton.BackColor = Color.FromArgb(255, 58, 24);
            this.okButton.FlatStyle = FlatStyle.Flat;
            this.okButton.ForeColor = Color.White;
            this.okButton.Location = new Point(176, 90);
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = StringTable.GetString2(55914);
            this.okButton.Click += OkButton_Click;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(270, 130);
            this.Controls.Add(this.onClickCheck);
            this.Controls.Add(this.okButton);
            this.StartPosition = FormStartPosition.CenterScreen;
            ResumeLayout(false);
        }
    }
}
