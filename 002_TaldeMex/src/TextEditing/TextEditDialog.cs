/*
 * Collects multi-line text plus one checkbox option in a titled dialog. The text can be typed or
 * loaded from a file chosen through the import button. Pressing OK copies the box contents and
 * checkbox state into the public fields, sets DialogResult to OK and disposes the form, so callers
 * read EnteredText and OptionChecked afterwards.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using PowerPointTools2;
using SyvoMex.PocketControls.PaButton;
using SyvoMex;
using App.Layout;
using App.TextInput;
using App.Common;
using System.IO;
using Bootstrap;
using Resources3;

namespace TextEditing
{
    /// <summary>
    /// 控件-多行输入框
    /// </summary>
    internal class TextEditDialog : TitleBarForm
    {
        private PaStyleButton 文件导入_Button;
        private PlaceholderTextBox Input_TextBox;
        private Label Tip_Label;
        private PaStyleButton Ok_Button;
        private AnimCheckBox break_checkBox;
        private DesignPanel Input_Panel;

        /// <summary>
        /// 绑定数据用属性
        /// </summary>
        public string EnteredText;
        /// <summary>
        /// 是否勾选选项
        /// </summary>
        public bool OptionChecked;
        /// <summary>
        /// 默认
        /// </summary>
        public TextEditDialog()
        {
            StartupHelper.EnsureInitialized();

            // Starts empty so a caller reading it without OK having been pressed gets "" rather
            // than null.
            EnteredText = "";
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.Input_Panel = new DesignPanel();
            this.Input_TextBox = new PlaceholderTextBox();
            this.文件导入_Button = new PaStyleButton();
            this.Tip_Label = new Label();
            this.Ok_Button = new PaStyleButton();
            this.break_checkBox = new AnimCheckBox();
            this.Input_Panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ExitButton
            // 
            this.ExitButton.FlatAppearance.BorderColor = Color.White;
            this.ExitButton.FlatAppearance.BorderSize = 0;
            this.ExitButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.ExitButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.ExitButton.Location = new Point(25, 8);
            // 
            // Input_Panel
            // 
            this.Input_Panel.BackColor = Color.White;
            this.Input_Panel.DrawBottomLine = true;
            this.Input_Panel.BorderColor = Color.FromArgb(240, 240, 240);
            this.Input_Panel.DrawLeftLine = true;
            this.Input_Panel.DrawRightLine = true;
            this.Input_Panel.DrawTopLine = true;
            this.Input_Panel.ShowBorder = true;
            this.Input_Panel.BorderWidth = 2;
            this.Input_Panel.Controls.Add(this.Input_TextBox);
            this.Input_Panel.Location = new Point(28, 67);
            this.Input_Panel.Margin = new Padding(1);
            this.Input_Panel.Name = StringTable.GetString2(229232);
            this.Input_Panel.BottomBorderOffset = 0;
            this.Input_Panel.RightBorderOffset = 0;
            this.Input_Panel.Padding = new Padding(2);
            this.Input_Panel.Size = new Size(435, 111);
            this.Input_Panel.TabIndex = 31;
            // 
            // Input_TextBox
            // 
            this.Input_TextBox.AcceptsReturn = true;
            this.Input_TextBox.BorderStyle = BorderStyle.None;
            this.Input_TextBox.Dock = DockStyle.Fill;
            this.Input_TextBox.PlaceholderText = StringTable.GetString2(229254);
            this.Input_TextBox.PlaceholderColor = Color.LightGray;
            this.Input_TextBox.Font = new Font(StringTable.GetString2(56636), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.Input_TextBox.ForeColor = Color.DimGray;
            this.Input_TextBox.ImeMode = ImeMode.On;
            this.Input_TextBox.Location = new Point(2, 2);
            this.Input_TextBox.Margin = new Padding(1);
            this.Input_TextBox.Multiline = true;
            this.Input_TextBox.Name = StringTable.GetString2(191502);
            this.Input_TextBox.ShowBorder = false;
            this.Input_TextBox.Size = new Size(431, 107);
            this.Input_TextBox.TabIndex = 45;
            this.Input_TextBox.CenterVertically = false;
            this.Input_TextBox.AllowNewLine = false;
            // 
            // 文件导入_Button
            // 
            this.文件导入_Button.ButtonStyle = PaStyleButton.PaButtonStyle.WhiteBlack;
            this.文件导入_Button.Font = new Font(StringTable.GetString2(56636), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.文件导入_Button.ForeColor = Color.White;
            this.文件导入_Button.Location = new Point(275, 187);
            this.文件导入_Button.Name = StringTable.GetString2(154578);
            this.文件导入_Button.Size = new Size(90, 29);
            this.文件导入_Button.TabIndex = 44;
            this.文件导入_Button.TabStop = false;
            this.文件导入_Button.Text = StringTable.GetString2(154606);
            this.文件导入_Button.Click += new EventHandler(this.文件导入_Button_Click);
            // 
            // Tip_Label
            // 
            this.Tip_Label.AutoSize = true;
            this.Tip_Label.Font = new Font(StringTable.GetString2(56636), 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.Tip_Label.ForeColor = Color.FromArgb(18, 18, 18);
            this.Tip_Label.Location = new Point(21, 43);
            this.Tip_Label.Name = StringTable.GetString2(146722);
            this.Tip_Label.Size = new Size(102, 20);
            this.Tip_Label.TabIndex = 95;
            this.Tip_Label.Text = StringTable.GetString2(229298);
            // 
            // Ok_Button
            // 
            this.Ok_Button.Font = new Font(StringTable.GetString2(56636), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.Ok_Button.ForeColor = Color.White;
            this.Ok_Button.Location = new Point(373, 187);
            this.Ok_Button.Name = StringTable.GetString2(142986);
            this.Ok_Button.Size = new Size(90, 29);
            this.Ok_Button.TabIndex = 44;
            this.Ok_Button.TabStop = false;
            this.Ok_Button.Text = StringTable.GetString2(154032);
            this.Ok_Button.Click += new EventHandler(this.Ok_Button_Click);
            // 
            // break_checkBox
            // 
            this.break_checkBox.AutoSize = true;
            this.break_checkBox.BackColor = Color.Transparent;
            this.break_checkBox.BindData = null;
            this.break_checkBox.BRectangle = true;
            this.break_checkBox.Font = new Font(StringTable.GetString2(56636), 9F);
            this.break_checkBox.ForeColor = Color.FromArgb(66, 66, 66);
            this.break_checkBox.Location = new Point(27, 184);
            this.break_checkBox.Name = StringTable.GetString2(229318);
            this.break_checkBox.Size = new Size(75, 21);
            this.break_checkBox.TabIndex = 99;
            this.break_checkBox.Text = StringTable.GetString2(198074);
            this.HelpToolTip.SetToolTip(this.break_checkBox, StringTable.GetString2(229352));
            this.break_checkBox.UseVisualStyleBackColor = true;
            // 
            // TextEditDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(480, 235);
            this.Controls.Add(this.break_checkBox);
            this.Controls.Add(this.Tip_Label);
            this.Controls.Add(this.Ok_Button);
            this.Controls.Add(this.文件导入_Button);
            this.Controls.Add(this.Input_Panel);
            this.Location = new Point(0, 0);
            this.Name = StringTable.GetString2(229418);
            this.ShowRefreshButton = true;
            this.Text = StringTable.GetString2(229456);
            this.TitleFont = new Font(StringTable.GetString2(56636), 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.Controls.SetChildIndex(this.Input_Panel, 0);
            this.Controls.SetChildIndex(this.文件导入_Button, 0);
            this.Controls.SetChildIndex(this.Ok_Button, 0);
            this.Controls.SetChildIndex(this.Tip_Label, 0);
            this.Controls.SetChildIndex(this.break_checkBox, 0);
            this.Input_Panel.ResumeLayout(false);
            this.Input_Panel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 文件导入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 文件导入_Button_Click(object sender, EventArgs e)
        {
            // Only the first selected file is read; a null or empty result, as when the dialog is
            // cancelled, leaves the text box unchanged.
            var fileNames = PowerPointHelpers.ShowOpenFileDialog("文本框*.txt|文本框*.txt|全部文件*.*|*.*", false, StringTable.GetString2(229492));
            if (fileNames != null && fileNames.Length > 0)
            {
                string content = "";
                using (StreamReader sr = new StreamReader(fileNames[0], Encoding.Default))
                {
                    content = sr.ReadToEnd();
                    sr.Close();
                    sr.Dispose();
                }
                // Loaded content replaces anything already typed.
                Input_TextBox.Text = content;
            }
        }

        /// <summary>
        /// 确定按钮单击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Ok_Button_Click(object sender, EventArgs e)
        {
            // Values are copied before Dispose, since the text box and checkbox are disposed with
            // the form.
            this.EnteredText = Input_TextBox.Text;
            this.OptionChecked = break_checkBox.Checked;
            this.DialogResult = DialogResult.OK;
            this.Dispose();
        }
    }
}
