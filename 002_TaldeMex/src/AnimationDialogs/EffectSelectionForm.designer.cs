using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using App.Common;
using App.Controls;
using App.Layout;
using Controls;
using InputControls;
using Labels;


namespace AnimationDialogs
{
    /// <summary>
    /// 自定义动画
    /// </summary>
    internal partial class EffectSelectionForm : TitleBarForm
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EffectSelectionForm));
            this.clickAnimationRadio = new SyvoMex.QuickControl.AnimRadioButton();
            this.animationOrderRadio = new SyvoMex.QuickControl.AnimRadioButton();
            this.okButton = new RoundedButton();
            this.effectTable = new PocketTable.Models.Table();
            this.libraryCombo = new FlatComboBox();
            this.libraryLabel = new DefaultLabel();
            this.typeLabel = new DefaultLabel();
            this.nameLabel = new DefaultLabel();
            this.customNameTextBox = new RestrictedTextBox();
            this.sameAsSourceRadio = new SyvoMex.QuickControl.AnimRadioButton();
            this.mainPanel = new DesignPanel();
            this.orderPanel = new DesignPanel();
            this.customNameRadio = new SyvoMex.QuickControl.AnimRadioButton();
            this.selectAllCheckBox = new SyvoMex.AnimCheckBox();
            this.visibleTextRadio = new SyvoMex.QuickControl.AnimRadioButton();
            this.settingsLabel = new DefaultLabel();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.effectTable)).BeginInit();
            this.mainPanel.SuspendLayout();
            this.orderPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // clickAnimationRadio
            // 
            this.clickAnimationRadio.BackColor = System.Drawing.Color.Transparent;
            this.clickAnimationRadio.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.clickAnimationRadio.ForeColor = System.Drawing.Color.Black;
            this.clickAnimationRadio.Location = new System.Drawing.Point(103, 3);
            this.clickAnimationRadio.Name = "clickAnimationRadio";
            this.clickAnimationRadio.Size = new System.Drawing.Size(83, 16);
            this.clickAnimationRadio.TabIndex = 0;
            this.clickAnimationRadio.TabStop = true;
            this.clickAnimationRadio.Text = "单击时动画";
            this.clickAnimationRadio.UseVisualStyleBackColor = true;
            this.clickAnimationRadio.CheckedChanged += new System.EventHandler(SortType_CheckedChanged);
            // 
            // animationOrderRadio
            // 
            this.animationOrderRadio.BackColor = System.Drawing.Color.Transparent;
            this.animationOrderRadio.Checked = true;
            this.animationOrderRadio.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.animationOrderRadio.ForeColor = System.Drawing.Color.Black;
            this.animationOrderRadio.Location = new System.Drawing.Point(2, 3);
            this.animationOrderRadio.Name = "animationOrderRadio";
            this.animationOrderRadio.Size = new System.Drawing.Size(71, 16);
            this.animationOrderRadio.TabIndex = 0;
            this.animationOrderRadio.TabStop = true;
            this.animationOrderRadio.Text = "动画顺序";
            this.animationOrderRadio.UseVisualStyleBackColor = true;
            this.animationOrderRadio.CheckedChanged += new System.EventHandler(SortType_CheckedChanged);
            // 
            // okButton
            // 
            this.okButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(58)))), ((int)(((byte)(24)))));
            this.okButton.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(99)))), ((int)(((byte)(71)))));
            this.okButton.PressedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(99)))), ((int)(((byte)(71)))));
            this.okButton.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(58)))), ((int)(((byte)(24)))));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.okButton.DisabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.okButton.ForeColor = System.Drawing.Color.White;
            this.okButton.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(99)))), ((int)(((byte)(71)))));
            this.okButton.Location = new System.Drawing.Point(435, 338);
            this.okButton.Margin = new System.Windows.Forms.Padding(0);
            this.okButton.Name = "okButton";
            this.okButton.PressedColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(70)))), ((int)(((byte)(41)))));
            this.okButton.Radius = 2;
            this.okButton.ShowBorder = false;
            this.okButton.Size = new System.Drawing.Size(75, 26);
            this.okButton.TabIndex = 2;
            this.okButton.TabStop = false;
            this.okButton.Text = "确定";
            this.okButton.TextColor = System.Drawing.Color.White;
            this.okButton.HoverTextColor = System.Drawing.Color.White;
            this.okButton.Click += new System.EventHandler(OkButton_Click);
            // 
            // effectTable
            // 
            this.effectTable.ForeColor = System.Drawing.Color.Black;
            this.effectTable.FullRowSelect = true;
            this.effectTable.GridLines = PocketTable.Models.GridLines.Rows;
            this.effectTable.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.effectTable.Location = new System.Drawing.Point(66, 109);
            this.effectTable.Name = "effectTable";
            this.effectTable.ShowHScroll = false;
            this.effectTable.Size = new System.Drawing.Size(431, 141);
            this.effectTable.SupportKeyFocus = false;
            this.effectTable.TabIndex = 28;
            this.effectTable.Text = "effectTable";
            // 
            // libraryCombo
            // 
            this.libraryCombo.BackColor = System.Drawing.Color.White;
            this.libraryCombo.HoverBorderColor = System.Drawing.Color.Red;
            this.libraryCombo.BorderColor = System.Drawing.Color.LightGray;
            this.libraryCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.libraryCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.libraryCombo.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.libraryCombo.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.libraryCombo.ForeColor = System.Drawing.Color.Black;
            this.libraryCombo.FormattingEnabled = true;
            this.libraryCombo.SetArrowColor(System.Drawing.Color.Black);
            this.libraryCombo.SetItemHeight(15);
            this.libraryCombo.Location = new System.Drawing.Point(66, 31);
            this.libraryCombo.MaxDropDownItems = 100;
            this.libraryCombo.Name = "libraryCombo";
            this.libraryCombo.Size = new System.Drawing.Size(186, 21);
            this.libraryCombo.TabIndex = 29;
            // 
            // libraryLabel
            // 
            this.libraryLabel.BackColor = System.Drawing.Color.White;
            this.libraryLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.libraryLabel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.libraryLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.libraryLabel.Location = new System.Drawing.Point(4, 6);
            this.libraryLabel.Margin = new System.Windows.Forms.Padding(0);
            this.libraryLabel.Name = "libraryLabel";
            this.libraryLabel.Size = new System.Drawing.Size(68, 17);
            this.libraryLabel.TabIndex = 37;
            this.libraryLabel.Text = "动画库：";
            // 
            // typeLabel
            // 
            this.typeLabel.BackColor = System.Drawing.Color.White;
            this.typeLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.typeLabel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.typeLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.typeLabel.Location = new System.Drawing.Point(4, 32);
            this.typeLabel.Margin = new System.Windows.Forms.Padding(0);
            this.typeLabel.Name = "typeLabel";
            this.typeLabel.Size = new System.Drawing.Size(68, 17);
            this.typeLabel.TabIndex = 37;
            this.typeLabel.Text = "动画类型：";
            // 
            // nameLabel
            // 
            this.nameLabel.BackColor = System.Drawing.Color.White;
            this.nameLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.nameLabel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.nameLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.nameLabel.Location = new System.Drawing.Point(4, 57);
            this.nameLabel.Margin = new System.Windows.Forms.Padding(0);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(68, 17);
            this.nameLabel.TabIndex = 37;
            this.nameLabel.Text = "动画名称：";
            // 
            // customNameTextBox
            // 
            this.customNameTextBox.Enabled = false;
            this.customNameTextBox.Location = new System.Drawing.Point(138, 79);
            this.customNameTextBox.Name = "customNameTextBox";
            this.customNameTextBox.Size = new System.Drawing.Size(131, 21);
            this.customNameTextBox.TabIndex = 38;
            this.customNameTextBox.SetMode(RestrictedTextBox.InputMode.None);
            // 
            // sameAsSourceRadio
            // 
            this.sameAsSourceRadio.BackColor = System.Drawing.Color.Transparent;
            this.sameAsSourceRadio.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.sameAsSourceRadio.ForeColor = System.Drawing.Color.Black;
            this.sameAsSourceRadio.Location = new System.Drawing.Point(66, 58);
            this.sameAsSourceRadio.Name = "sameAsSourceRadio";
            this.sameAsSourceRadio.Size = new System.Drawing.Size(96, 17);
            this.sameAsSourceRadio.TabIndex = 0;
            this.sameAsSourceRadio.Text = "与源动画相同";
            this.sameAsSourceRadio.UseVisualStyleBackColor = true;
            // 
            // mainPanel
            // 
            this.mainPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.mainPanel.DrawBottomLine = true;
            this.mainPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.mainPanel.DrawLeftLine = true;
            this.mainPanel.DrawRightLine = true;
            this.mainPanel.DrawTopLine = true;
            this.mainPanel.ShowBorder = true;
            this.mainPanel.BorderWidth = 2;
            this.mainPanel.Controls.Add(this.sameAsSourceRadio);
            this.mainPanel.Controls.Add(this.libraryCombo);
            this.mainPanel.Controls.Add(this.customNameTextBox);
            this.mainPanel.Controls.Add(this.orderPanel);
            this.mainPanel.Controls.Add(this.customNameRadio);
            this.mainPanel.Controls.Add(this.selectAllCheckBox);
            this.mainPanel.Controls.Add(this.visibleTextRadio);
            this.mainPanel.Controls.Add(this.libraryLabel);
            this.mainPanel.Controls.Add(this.effectTable);
            this.mainPanel.Controls.Add(this.settingsLabel);
            this.mainPanel.Controls.Add(this.nameLabel);
            this.mainPanel.Controls.Add(this.typeLabel);
            this.mainPanel.Location = new System.Drawing.Point(10, 51);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.RightBorderOffset = 0;
            this.mainPanel.Size = new System.Drawing.Size(500, 280);
            this.mainPanel.TabIndex = 39;
            // 
            // orderPanel
            // 
            this.orderPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.orderPanel.DrawBottomLine = true;
            this.orderPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.orderPanel.DrawLeftLine = true;
            this.orderPanel.DrawRightLine = true;
            this.orderPanel.DrawTopLine = true;
            this.orderPanel.ShowBorder = false;
            this.orderPanel.BorderWidth = 2;
            this.orderPanel.Controls.Add(this.clickAnimationRadio);
            this.orderPanel.Controls.Add(this.animationOrderRadio);
            this.orderPanel.Location = new System.Drawing.Point(66, 4);
            this.orderPanel.Name = "orderPanel";
            this.orderPanel.RightBorderOffset = 0;
            this.orderPanel.Size = new System.Drawing.Size(239, 23);
            this.orderPanel.TabIndex = 39;
            // 
            // customNameRadio
            // 
            this.customNameRadio.BackColor = System.Drawing.Color.Transparent;
            this.customNameRadio.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.customNameRadio.ForeColor = System.Drawing.Color.Black;
            this.customNameRadio.Location = new System.Drawing.Point(68, 84);
            this.customNameRadio.Name = "customNameRadio";
            this.customNameRadio.Size = new System.Drawing.Size(71, 16);
            this.customNameRadio.TabIndex = 0;
            this.customNameRadio.Text = "自定义：";
            this.customNameRadio.UseVisualStyleBackColor = true;
            // 
            // selectAllCheckBox
            // 
            this.selectAllCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.selectAllCheckBox.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.selectAllCheckBox.ForeColor = System.Drawing.Color.Black;
            this.selectAllCheckBox.Location = new System.Drawing.Point(68, 254);
            this.selectAllCheckBox.Name = "selectAllCheckBox";
            this.selectAllCheckBox.Size = new System.Drawing.Size(49, 18);
            this.selectAllCheckBox.TabIndex = 39;
            this.selectAllCheckBox.Text = "全选";
            this.selectAllCheckBox.UseVisualStyleBackColor = true;
            this.selectAllCheckBox.CheckedChanged += new System.EventHandler(SelectAllCheckBox_CheckedChanged);
            // 
            // visibleTextRadio
            // 
            this.visibleTextRadio.BackColor = System.Drawing.Color.Transparent;
            this.visibleTextRadio.Checked = true;
            this.visibleTextRadio.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.visibleTextRadio.ForeColor = System.Drawing.Color.Black;
            this.visibleTextRadio.Location = new System.Drawing.Point(169, 57);
            this.visibleTextRadio.Name = "visibleTextRadio";
            this.visibleTextRadio.Size = new System.Drawing.Size(122, 18);
            this.visibleTextRadio.TabIndex = 0;
            this.visibleTextRadio.TabStop = true;
            this.visibleTextRadio.Text = "动画的可见说明文本";
            this.visibleTextRadio.UseVisualStyleBackColor = true;
            // 
            // settingsLabel
            // 
            this.settingsLabel.BackColor = System.Drawing.Color.White;
            this.settingsLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.settingsLabel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.settingsLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.settingsLabel.Location = new System.Drawing.Point(4, 106);
            this.settingsLabel.Margin = new System.Windows.Forms.Padding(0);
            this.settingsLabel.Name = "settingsLabel";
            this.settingsLabel.Size = new System.Drawing.Size(68, 17);
            this.settingsLabel.TabIndex = 37;
            this.settingsLabel.Text = "动画设置：";
            // 
            // EffectSelectionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(521, 381);
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.okButton);
            this.ForeColor = System.Drawing.Color.Lime;
            this.Name = "EffectSelectionForm";
            this.Text = "自定义动画";
            this.TitleHeight = 30;
            this.Controls.SetChildIndex(this.okButton, 0);
            this.Controls.SetChildIndex(this.mainPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.effectTable)).EndInit();
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.orderPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private SyvoMex.QuickControl.AnimRadioButton clickAnimationRadio;

        private SyvoMex.QuickControl.AnimRadioButton animationOrderRadio;

        private RoundedButton okButton;

        private PocketTable.Models.Table effectTable;

        private FlatComboBox libraryCombo;

        private DefaultLabel libraryLabel;

        private DefaultLabel typeLabel;

        private DefaultLabel nameLabel;

        private RestrictedTextBox customNameTextBox;

        private SyvoMex.QuickControl.AnimRadioButton sameAsSourceRadio;

        private DesignPanel mainPanel;

        private DefaultLabel settingsLabel;

        private DesignPanel orderPanel;

        private SyvoMex.QuickControl.AnimRadioButton customNameRadio;

        private SyvoMex.AnimCheckBox selectAllCheckBox;

        private SyvoMex.QuickControl.AnimRadioButton visibleTextRadio;
    }
}
