/*
 * Creates, styles and places the form's preset buttons, labels, value boxes, radios and check box,
 * and wires their events to this form's handlers.
 */
namespace AnimationPresets2
{
    partial class AnimationSettingsForm : App.Common.TitleBarForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnimationSettingsForm));
            this.presetPanel = new App.Layout.DesignPanel();
            this.presetLabel4 = new Labels.DefaultLabel();
            this.presetLabel5 = new Labels.DefaultLabel();
            this.presetLabel6 = new Labels.DefaultLabel();
            this.presetLabel3 = new Labels.DefaultLabel();
            this.presetLabel2 = new Labels.DefaultLabel();
            this.presetLabel1 = new Labels.DefaultLabel();
            this.presetButton1 = new ButtonControls2.StatefulButton();
            this.presetButton5 = new ButtonControls2.StatefulButton();
            this.presetButton2 = new ButtonControls2.StatefulButton();
            this.presetButton3 = new ButtonControls2.StatefulButton();
            this.presetButton4 = new ButtonControls2.StatefulButton();
            this.presetButton6 = new ButtonControls2.StatefulButton();
            this.okButton = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.presetCaptionLabel = new Labels.DefaultLabel();
            this.durationCaptionLabel = new Labels.DefaultLabel();
            this.customCaptionLabel = new Labels.DefaultLabel();
            this.durationBox = new Controls2.NumericUpDown2();
            this.firstPointPanel = new App.Layout.DesignPanel();
            this.firstPointBox = new Controls2.NumericUpDown2();
            this.firstCustomRadio = new SyvoMex.QuickControl.AnimRadioButton();
            this.firstDefaultRadio = new SyvoMex.QuickControl.AnimRadioButton();
            this.noteCaptionLabel = new Labels.DefaultLabel();
            this.noteBox = new Controls2.NumericUpDown2();
            this.secondCaptionLabel = new Labels.DefaultLabel();
            this.secondDefaultRadio = new SyvoMex.QuickControl.AnimRadioButton();
            this.secondCustomRadio = new SyvoMex.QuickControl.AnimRadioButton();
            this.secondPointBox = new Controls2.NumericUpDown2();
            this.secondPointPanel = new App.Layout.DesignPanel();
            this.optionCheckBox = new SyvoMex.AnimCheckBox();
            this.presetPanel.SuspendLayout();
            this.firstPointPanel.SuspendLayout();
            this.secondPointPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ExitButton
            // 
            this.ExitButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.ExitButton.FlatAppearance.BorderSize = 0;
            this.ExitButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ExitButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            // 
            // presetPanel
            // 
            this.presetPanel.BackColor = System.Drawing.Color.White;
            this.presetPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.presetPanel.DrawBottomLine = true;
            this.presetPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.presetPanel.DrawLeftLine = false;
            this.presetPanel.DrawRightLine = false;
            this.presetPanel.DrawTopLine = false;
            this.presetPanel.ShowBorder = false;
            this.presetPanel.BorderWidth = 2;
            this.presetPanel.Controls.Add(this.presetLabel4);
            this.presetPanel.Controls.Add(this.presetLabel5);
            this.presetPanel.Controls.Add(this.presetLabel6);
            this.presetPanel.Controls.Add(this.presetLabel3);
            this.presetPanel.Controls.Add(this.presetLabel2);
            this.presetPanel.Controls.Add(this.presetLabel1);
            this.presetPanel.Controls.Add(this.presetButton1);
            this.presetPanel.Controls.Add(this.presetButton5);
            this.presetPanel.Controls.Add(this.presetButton2);
            this.presetPanel.Controls.Add(this.presetButton3);
            this.presetPanel.Controls.Add(this.presetButton4);
            this.presetPanel.Controls.Add(this.presetButton6);
            this.presetPanel.Location = new System.Drawing.Point(89, 45);
            this.presetPanel.Name = Resources3.StringTable.GetString2(146706);
            this.presetPanel.BottomBorderOffset = 0;
            this.presetPanel.RightBorderOffset = 0;
            this.presetPanel.Size = new System.Drawing.Size(304, 170);
            this.presetPanel.TabIndex = 28;
            // 
            // presetLabel4
            // 
            this.presetLabel4.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 10.5F);
            this.presetLabel4.ForeColor = System.Drawing.Color.Silver;
            this.presetLabel4.Location = new System.Drawing.Point(213, 144);
            this.presetLabel4.Name = Resources3.StringTable.GetString2(185096);
            this.presetLabel4.Size = new System.Drawing.Size(79, 20);
            this.presetLabel4.TabIndex = 73;
            this.presetLabel4.Text = Resources3.StringTable.GetString2(185140);
            this.presetLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // presetLabel5
            // 
            this.presetLabel5.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 10.5F);
            this.presetLabel5.ForeColor = System.Drawing.Color.Silver;
            this.presetLabel5.Location = new System.Drawing.Point(120, 144);
            this.presetLabel5.Name = Resources3.StringTable.GetString2(185154);
            this.presetLabel5.Size = new System.Drawing.Size(65, 20);
            this.presetLabel5.TabIndex = 73;
            this.presetLabel5.Text = Resources3.StringTable.GetString2(185200);
            this.presetLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // presetLabel6
            // 
            this.presetLabel6.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 10.5F);
            this.presetLabel6.ForeColor = System.Drawing.Color.Silver;
            this.presetLabel6.Location = new System.Drawing.Point(17, 144);
            this.presetLabel6.Name = Resources3.StringTable.GetString2(185212);
            this.presetLabel6.Size = new System.Drawing.Size(65, 20);
            this.presetLabel6.TabIndex = 73;
            this.presetLabel6.Text = Resources3.StringTable.GetString2(185260);
            this.presetLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // presetLabel3
            // 
            this.presetLabel3.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 10.5F);
            this.presetLabel3.ForeColor = System.Drawing.Color.Silver;
            this.presetLabel3.Location = new System.Drawing.Point(227, 59);
            this.presetLabel3.Name = Resources3.StringTable.GetString2(185272);
            this.presetLabel3.Size = new System.Drawing.Size(51, 20);
            this.presetLabel3.TabIndex = 73;
            this.presetLabel3.Text = Resources3.StringTable.GetString2(185310);
            this.presetLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // presetLabel2
            // 
            this.presetLabel2.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 10.5F);
            this.presetLabel2.ForeColor = System.Drawing.Color.Silver;
            this.presetLabel2.Location = new System.Drawing.Point(127, 58);
            this.presetLabel2.Name = Resources3.StringTable.GetString2(185320);
            this.presetLabel2.Size = new System.Drawing.Size(51, 20);
            this.presetLabel2.TabIndex = 73;
            this.presetLabel2.Text = Resources3.StringTable.GetString2(185356);
            this.presetLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // presetLabel1
            // 
            this.presetLabel1.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 10.5F);
            this.presetLabel1.ForeColor = System.Drawing.Color.Silver;
            this.presetLabel1.Location = new System.Drawing.Point(17, 58);
            this.presetLabel1.Name = Resources3.StringTable.GetString2(185366);
            this.presetLabel1.Size = new System.Drawing.Size(65, 20);
            this.presetLabel1.TabIndex = 73;
            this.presetLabel1.Text = Resources3.StringTable.GetString2(185402);
            this.presetLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // presetButton1
            // 
            this.presetButton1.BackgroundImage = App.Images.ImageResources2.Image49();
            this.presetButton1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.presetButton1.DisabledImage = null;
            this.presetButton1.HoverImage = null;
            this.presetButton1.NormalImage = App.Images.ImageResources2.Image49();
            this.presetButton1.PressedImage = null;
            this.presetButton1.DisabledBorderColor = System.Drawing.Color.White;
            this.presetButton1.DisabledBackColor = System.Drawing.Color.Transparent;
            this.presetButton1.Checkable = false;
            this.presetButton1.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(194)))), ((int)(((byte)(194)))));
            this.presetButton1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(197)))), ((int)(((byte)(189)))));
            this.presetButton1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(228)))), ((int)(((byte)(220)))));
            this.presetButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.presetButton1.ForeColor = System.Drawing.Color.Transparent;
            this.presetButton1.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(94)))), ((int)(((byte)(71)))));
            this.presetButton1.HoverBackColor = System.Drawing.Color.Transparent;
            this.presetButton1.Checked = false;
            this.presetButton1.Location = new System.Drawing.Point(5, 5);
            this.presetButton1.Margin = new System.Windows.Forms.Padding(0);
            this.presetButton1.Name = Resources3.StringTable.GetString2(185414);
            this.presetButton1.NormalBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(194)))), ((int)(((byte)(194)))));
            this.presetButton1.NormalBackColor = System.Drawing.Color.Transparent;
            this.presetButton1.PressedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(94)))), ((int)(((byte)(71)))));
            this.presetButton1.PressedBackColor = System.Drawing.Color.Transparent;
            this.presetButton1.ShowBorder = true;
            this.presetButton1.ShowBackColor = false;
            this.presetButton1.Size = new System.Drawing.Size(88, 50);
            this.presetButton1.TabIndex = 9;
            this.presetButton1.UseVisualStyleBackColor = true;
            // 
            // presetButton5
            // 
            this.presetButton5.BackgroundImage = App.Images.ImageResources2.Image52();
            this.presetButton5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.presetButton5.DisabledImage = null;
            this.presetButton5.HoverImage = null;
            this.presetButton5.NormalImage = App.Images.ImageResources2.Image52();
            this.presetButton5.PressedImage = null;
            this.presetButton5.DisabledBorderColor = System.Drawing.Color.White;
            this.presetButton5.DisabledBackColor = System.Drawing.Color.Transparent;
            this.presetButton5.Checkable = false;
            this.presetButton5.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.presetButton5.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(197)))), ((int)(((byte)(189)))));
            this.presetButton5.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(228)))), ((int)(((byte)(220)))));
            this.presetButton5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.presetButton5.ForeColor = System.Drawing.Color.Transparent;
            this.presetButton5.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(94)))), ((int)(((byte)(71)))));
            this.presetButton5.HoverBackColor = System.Drawing.Color.Transparent;
            this.presetButton5.Checked = false;
            this.presetButton5.Location = new System.Drawing.Point(108, 90);
            this.presetButton5.Margin = new System.Windows.Forms.Padding(0);
            this.presetButton5.Name = Resources3.StringTable.GetString2(185448);
            this.presetButton5.NormalBorderColor = System.Drawing.Color.LightGray;
            this.presetButton5.NormalBackColor = System.Drawing.Color.Transparent;
            this.presetButton5.PressedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(94)))), ((int)(((byte)(71)))));
            this.presetButton5.PressedBackColor = System.Drawing.Color.Transparent;
            this.presetButton5.ShowBorder = true;
            this.presetButton5.ShowBackColor = false;
            this.presetButton5.Size = new System.Drawing.Size(88, 50);
            this.presetButton5.TabIndex = 13;
            this.presetButton5.UseVisualStyleBackColor = true;
            // 
            // presetButton2
            // 
            this.presetButton2.BackgroundImage = App.Images.ImageResources2.Image50();
            this.presetButton2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.presetButton2.DisabledImage = null;
            this.presetButton2.HoverImage = null;
            this.presetButton2.NormalImage = App.Images.ImageResources2.Image50();
            this.presetButton2.PressedImage = null;
            this.presetButton2.DisabledBorderColor = System.Drawing.Color.White;
            this.presetButton2.DisabledBackColor = System.Drawing.Color.Transparent;
            this.presetButton2.Checkable = false;
            this.presetButton2.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.presetButton2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(197)))), ((int)(((byte)(189)))));
            this.presetButton2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(228)))), ((int)(((byte)(220)))));
            this.presetButton2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.presetButton2.ForeColor = System.Drawing.Color.Transparent;
            this.presetButton2.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(94)))), ((int)(((byte)(71)))));
            this.presetButton2.HoverBackColor = System.Drawing.Color.Transparent;
            this.presetButton2.Checked = false;
            this.presetButton2.Location = new System.Drawing.Point(108, 5);
            this.presetButton2.Margin = new System.Windows.Forms.Padding(0);
            this.presetButton2.Name = Resources3.StringTable.GetString2(185480);
            this.presetButton2.NormalBorderColor = System.Drawing.Color.LightGray;
            this.presetButton2.NormalBackColor = System.Drawing.Color.Transparent;
            this.presetButton2.PressedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(94)))), ((int)(((byte)(71)))));
            this.presetButton2.PressedBackColor = System.Drawing.Color.Transparent;
            this.presetButton2.ShowBorder = true;
            this.presetButton2.ShowBackColor = false;
            this.presetButton2.Size = new System.Drawing.Size(88, 50);
            this.presetButton2.TabIndex = 10;
            this.presetButton2.UseVisualStyleBackColor = true;
            // 
            // presetButton3
            // 
            this.presetButton3.BackgroundImage = App.Images.ImageResources2.Image48();
            this.presetButton3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.presetButton3.DisabledImage = null;
            this.presetButton3.HoverImage = null;
            this.presetButton3.NormalImage = App.Images.ImageResources2.Image48();
            this.presetButton3.PressedImage = null;
            this.presetButton3.DisabledBorderColor = System.Drawing.Color.White;
            this.presetButton3.DisabledBackColor = System.Drawing.Color.Transparent;
            this.presetButton3.Checkable = false;
            this.presetButton3.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.presetButton3.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(197)))), ((int)(((byte)(189)))));
            this.presetButton3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(228)))), ((int)(((byte)(220)))));
            this.presetButton3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.presetButton3.ForeColor = System.Drawing.Color.Transparent;
            this.presetButton3.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(94)))), ((int)(((byte)(71)))));
            this.presetButton3.HoverBackColor = System.Drawing.Color.Transparent;
            this.presetButton3.Checked = false;
            this.presetButton3.Location = new System.Drawing.Point(208, 5);
            this.presetButton3.Margin = new System.Windows.Forms.Padding(0);
            this.presetButton3.Name = Resources3.StringTable.GetString2(185514);
            this.presetButton3.NormalBorderColor = System.Drawing.Color.LightGray;
            this.presetButton3.NormalBackColor = System.Drawing.Color.Transparent;
            this.presetButton3.PressedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(94)))), ((int)(((byte)(71)))));
            this.presetButton3.PressedBackColor = System.Drawing.Color.Transparent;
            this.presetButton3.ShowBorder = true;
            this.presetButton3.ShowBackColor = false;
            this.presetButton3.Size = new System.Drawing.Size(88, 50);
            this.presetButton3.TabIndex = 14;
            this.presetButton3.UseVisualStyleBackColor = true;
            // 
            // presetButton4
            // 
            this.presetButton4.BackgroundImage = App.Images.ImageResources2.Image51();
            this.presetButton4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.presetButton4.DisabledImage = null;
            this.presetButton4.HoverImage = null;
            this.presetButton4.NormalImage = App.Images.ImageResources2.Image51();
            this.presetButton4.PressedImage = null;
            this.presetButton4.DisabledBorderColor = System.Drawing.Color.White;
            this.presetButton4.DisabledBackColor = System.Drawing.Color.Transparent;
            this.presetButton4.Checkable = false;
            this.presetButton4.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.presetButton4.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(197)))), ((int)(((byte)(189)))));
            this.presetButton4.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(228)))), ((int)(((byte)(220)))));
            this.presetButton4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.presetButton4.ForeColor = System.Drawing.Color.Transparent;
            this.presetButton4.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(94)))), ((int)(((byte)(71)))));
            this.presetButton4.HoverBackColor = System.Drawing.Color.Transparent;
            this.presetButton4.Checked = false;
            this.presetButton4.Location = new System.Drawing.Point(208, 90);
            this.presetButton4.Margin = new System.Windows.Forms.Padding(0);
            this.presetButton4.Name = Resources3.StringTable.GetString2(185550);
            this.presetButton4.NormalBorderColor = System.Drawing.Color.LightGray;
            this.presetButton4.NormalBackColor = System.Drawing.Color.Transparent;
            this.presetButton4.PressedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(94)))), ((int)(((byte)(71)))));
            this.presetButton4.PressedBackColor = System.Drawing.Color.Transparent;
            this.presetButton4.ShowBorder = true;
            this.presetButton4.ShowBackColor = false;
            this.presetButton4.Size = new System.Drawing.Size(88, 50);
            this.presetButton4.TabIndex = 11;
            this.presetButton4.UseVisualStyleBackColor = true;
            // 
            // presetButton6
            // 
            this.presetButton6.BackgroundImage = App.Images.ImageResources2.Image53();
            this.presetButton6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.presetButton6.DisabledImage = null;
            this.presetButton6.HoverImage = null;
            this.presetButton6.NormalImage = App.Images.ImageResources2.Image53();
            this.presetButton6.PressedImage = null;
            this.presetButton6.DisabledBorderColor = System.Drawing.Color.White;
            this.presetButton6.DisabledBackColor = System.Drawing.Color.Transparent;
            this.presetButton6.Checkable = false;
            this.presetButton6.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.presetButton6.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(197)))), ((int)(((byte)(189)))));
            this.presetButton6.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(228)))), ((int)(((byte)(220)))));
            this.presetButton6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.presetButton6.ForeColor = System.Drawing.Color.Transparent;
            this.presetButton6.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(94)))), ((int)(((byte)(71)))));
            this.presetButton6.HoverBackColor = System.Drawing.Color.Transparent;
            this.presetButton6.Checked = false;
            this.presetButton6.Location = new System.Drawing.Point(5, 90);
            this.presetButton6.Margin = new System.Windows.Forms.Padding(0);
            this.presetButton6.Name = Resources3.StringTable.GetString2(185592);
            this.presetButton6.NormalBorderColor = System.Drawing.Color.LightGray;
            this.presetButton6.NormalBackColor = System.Drawing.Color.Transparent;
            this.presetButton6.PressedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(94)))), ((int)(((byte)(71)))));
            this.presetButton6.PressedBackColor = System.Drawing.Color.Transparent;
            this.presetButton6.ShowBorder = true;
            this.presetButton6.ShowBackColor = false;
            this.presetButton6.Size = new System.Drawing.Size(88, 50);
            this.presetButton6.TabIndex = 15;
            this.presetButton6.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 10.5F);
            this.okButton.Location = new System.Drawing.Point(286, 380);
            this.okButton.Margin = new System.Windows.Forms.Padding(0);
            this.okButton.Name = Resources3.StringTable.GetString2(185626);
            this.okButton.Size = new System.Drawing.Size(99, 28);
            this.okButton.TabIndex = 83;
            this.okButton.TabStop = false;
            this.okButton.Text = Resources3.StringTable.GetString2(185072);
            this.okButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // presetCaptionLabel
            // 
            this.presetCaptionLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 10.5F);
            this.presetCaptionLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.presetCaptionLabel.Location = new System.Drawing.Point(17, 48);
            this.presetCaptionLabel.Name = Resources3.StringTable.GetString2(144556);
            this.presetCaptionLabel.Size = new System.Drawing.Size(68, 20);
            this.presetCaptionLabel.TabIndex = 84;
            this.presetCaptionLabel.Text = Resources3.StringTable.GetString2(185654);
            this.presetCaptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // durationCaptionLabel
            // 
            this.durationCaptionLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 10.5F);
            this.durationCaptionLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.durationCaptionLabel.Location = new System.Drawing.Point(17, 232);
            this.durationCaptionLabel.Name = Resources3.StringTable.GetString2(144020);
            this.durationCaptionLabel.Size = new System.Drawing.Size(68, 20);
            this.durationCaptionLabel.TabIndex = 84;
            this.durationCaptionLabel.Text = Resources3.StringTable.GetString2(185668);
            this.durationCaptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // customCaptionLabel
            // 
            this.customCaptionLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 10.5F);
            this.customCaptionLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.customCaptionLabel.Location = new System.Drawing.Point(17, 267);
            this.customCaptionLabel.Name = Resources3.StringTable.GetString2(185682);
            this.customCaptionLabel.Size = new System.Drawing.Size(68, 20);
            this.customCaptionLabel.TabIndex = 84;
            this.customCaptionLabel.Text = Resources3.StringTable.GetString2(185716);
            this.customCaptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // durationBox
            // 
            this.durationBox.BoundControl = null;
            this.durationBox.SetTagValue(null);
            this.durationBox.LayoutType = Controls2.NumericUpDown2.LayoutKind.Spinner;
            this.durationBox.DecimalPlaces = 3;
            this.durationBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.durationBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.durationBox.ShowUnit = true;
            this.durationBox.SetHideSelection(true);
            this.durationBox.StepSize = 0.1F;
            this.durationBox.ValueType = App.Controls2.NumericTextBox.InputType.Single;
            this.durationBox.Location = new System.Drawing.Point(89, 231);
            this.durationBox.Margin = new System.Windows.Forms.Padding(1);
            this.durationBox.MaximumValue = 999999D;
            this.durationBox.SetMaxLength(32767);
            this.durationBox.MinimumValue = 0.001D;
            this.durationBox.MinimumSize = new System.Drawing.Size(0, 18);
            this.durationBox.MixedState = false;
            this.durationBox.SetMultiline(true);
            this.durationBox.Name = Resources3.StringTable.GetString2(185730);
            this.durationBox.Size = new System.Drawing.Size(163, 22);
            this.durationBox.UnitSuffix = Resources3.StringTable.GetString2(53558);
            this.durationBox.TabIndex = 85;
            this.durationBox.Text = Resources3.StringTable.GetString2(185752);
            this.durationBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.durationBox.TextColor = System.Drawing.SystemColors.WindowText;
            this.durationBox.AddValueChangedHandler(new System.EventHandler(this.DurationBox_ValueChanged));
            // 
            // firstPointPanel
            // 
            this.firstPointPanel.DrawBottomLine = true;
            this.firstPointPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.firstPointPanel.DrawLeftLine = true;
            this.firstPointPanel.DrawRightLine = true;
            this.firstPointPanel.DrawTopLine = true;
            this.firstPointPanel.ShowBorder = false;
            this.firstPointPanel.BorderWidth = 2;
            this.firstPointPanel.Controls.Add(this.firstPointBox);
            this.firstPointPanel.Controls.Add(this.firstCustomRadio);
            this.firstPointPanel.Controls.Add(this.firstDefaultRadio);
            this.firstPointPanel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.firstPointPanel.Location = new System.Drawing.Point(90, 262);
            this.firstPointPanel.Name = Resources3.StringTable.GetString2(185766);
            this.firstPointPanel.BottomBorderOffset = 0;
            this.firstPointPanel.RightBorderOffset = 0;
            this.firstPointPanel.Size = new System.Drawing.Size(303, 29);
            this.firstPointPanel.TabIndex = 86;
            // 
            // firstPointBox
            // 
            this.firstPointBox.AutoSize = true;
            this.firstPointBox.BoundControl = null;
            this.firstPointBox.SetTagValue(null);
            this.firstPointBox.LayoutType = Controls2.NumericUpDown2.LayoutKind.Plain;
            this.firstPointBox.DecimalPlaces = 2;
            this.firstPointBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.firstPointBox.ShowUnit = false;
            this.firstPointBox.SetHideSelection(false);
            this.firstPointBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.firstPointBox.StepSize = 0.01F;
            this.firstPointBox.ValueType = App.Controls2.NumericTextBox.InputType.String;
            this.firstPointBox.Location = new System.Drawing.Point(165, 3);
            this.firstPointBox.Margin = new System.Windows.Forms.Padding(1);
            this.firstPointBox.MaximumValue = 999999D;
            this.firstPointBox.SetMaxLength(99999999);
            this.firstPointBox.MinimumValue = 1D;
            this.firstPointBox.MinimumSize = new System.Drawing.Size(0, 18);
            this.firstPointBox.MixedState = false;
            this.firstPointBox.SetMultiline(true);
            this.firstPointBox.Name = Resources3.StringTable.GetString2(185790);
            this.firstPointBox.Size = new System.Drawing.Size(132, 23);
            this.firstPointBox.UnitSuffix = "";
            this.firstPointBox.TabIndex = 87;
            this.firstPointBox.Text = Resources3.StringTable.GetString2(60290);
            this.firstPointBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.firstPointBox.TextColor = System.Drawing.SystemColors.WindowText;
            this.firstPointBox.AddValueChangedHandler(new System.EventHandler(this.FirstPointBox_ValueChanged));
            // 
            // firstCustomRadio
            // 
            this.firstCustomRadio.AutoSize = true;
            this.firstCustomRadio.BackColor = System.Drawing.Color.Transparent;
            this.firstCustomRadio.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            this.firstCustomRadio.Location = new System.Drawing.Point(77, 6);
            this.firstCustomRadio.Name = Resources3.StringTable.GetString2(185820);
            this.firstCustomRadio.Size = new System.Drawing.Size(86, 21);
            this.firstCustomRadio.TabIndex = 0;
            this.firstCustomRadio.Text = Resources3.StringTable.GetString2(185850);
            this.firstCustomRadio.UseVisualStyleBackColor = true;
            // 
            // firstDefaultRadio
            // 
            this.firstDefaultRadio.AutoSize = true;
            this.firstDefaultRadio.BackColor = System.Drawing.Color.Transparent;
            this.firstDefaultRadio.Checked = true;
            this.firstDefaultRadio.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            this.firstDefaultRadio.Location = new System.Drawing.Point(4, 7);
            this.firstDefaultRadio.Name = Resources3.StringTable.GetString2(185864);
            this.firstDefaultRadio.Size = new System.Drawing.Size(62, 21);
            this.firstDefaultRadio.TabIndex = 0;
            this.firstDefaultRadio.TabStop = true;
            this.firstDefaultRadio.Text = Resources3.StringTable.GetString2(185888);
            this.firstDefaultRadio.UseVisualStyleBackColor = true;
            this.firstDefaultRadio.CheckedChanged += new System.EventHandler(this.DefaultRadio_CheckedChanged);
            // 
            // noteCaptionLabel
            // 
            this.noteCaptionLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 10.5F);
            this.noteCaptionLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.noteCaptionLabel.Location = new System.Drawing.Point(17, 331);
            this.noteCaptionLabel.Name = Resources3.StringTable.GetString2(145188);
            this.noteCaptionLabel.Size = new System.Drawing.Size(68, 20);
            this.noteCaptionLabel.TabIndex = 84;
            this.noteCaptionLabel.Text = Resources3.StringTable.GetString2(185898);
            this.noteCaptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // noteBox
            // 
            this.noteBox.BoundControl = null;
            this.noteBox.SetTagValue(null);
            this.noteBox.LayoutType = Controls2.NumericUpDown2.LayoutKind.Plain;
            this.noteBox.DecimalPlaces = 2;
            this.noteBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.noteBox.ShowUnit = false;
            this.noteBox.SetHideSelection(true);
            this.noteBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.noteBox.StepSize = 0.01F;
            this.noteBox.ValueType = App.Controls2.NumericTextBox.InputType.String;
            this.noteBox.Location = new System.Drawing.Point(88, 330);
            this.noteBox.Margin = new System.Windows.Forms.Padding(1);
            this.noteBox.MaximumValue = 999999D;
            this.noteBox.SetMaxLength(99999999);
            this.noteBox.MinimumValue = 1D;
            this.noteBox.MinimumSize = new System.Drawing.Size(0, 18);
            this.noteBox.MixedState = false;
            this.noteBox.SetMultiline(true);
            this.noteBox.Name = Resources3.StringTable.GetString2(185912);
            this.noteBox.Size = new System.Drawing.Size(297, 23);
            this.noteBox.UnitSuffix = "";
            this.noteBox.TabIndex = 87;
            this.noteBox.Text = Resources3.StringTable.GetString2(142330);
            this.noteBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.noteBox.TextColor = System.Drawing.SystemColors.WindowText;
            this.noteBox.AddValueChangedHandler(new System.EventHandler(this.NoteBox_ValueChanged));
            // 
            // secondCaptionLabel
            // 
            this.secondCaptionLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 10.5F);
            this.secondCaptionLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.secondCaptionLabel.Location = new System.Drawing.Point(17, 299);
            this.secondCaptionLabel.Name = Resources3.StringTable.GetString2(185942);
            this.secondCaptionLabel.Size = new System.Drawing.Size(68, 20);
            this.secondCaptionLabel.TabIndex = 84;
            this.secondCaptionLabel.Text = Resources3.StringTable.GetString2(185972);
            this.secondCaptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // secondDefaultRadio
            // 
            this.secondDefaultRadio.AutoSize = true;
            this.secondDefaultRadio.BackColor = System.Drawing.Color.Transparent;
            this.secondDefaultRadio.Checked = true;
            this.secondDefaultRadio.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            this.secondDefaultRadio.Location = new System.Drawing.Point(4, 7);
            this.secondDefaultRadio.Name = Resources3.StringTable.GetString2(185986);
            this.secondDefaultRadio.Size = new System.Drawing.Size(62, 21);
            this.secondDefaultRadio.TabIndex = 0;
            this.secondDefaultRadio.TabStop = true;
            this.secondDefaultRadio.Text = Resources3.StringTable.GetString2(185888);
            this.secondDefaultRadio.UseVisualStyleBackColor = true;
            this.secondDefaultRadio.CheckedChanged += new System.EventHandler(this.DefaultRadio_CheckedChanged);
            // 
            // secondCustomRadio
            // 
            this.secondCustomRadio.AutoSize = true;
            this.secondCustomRadio.BackColor = System.Drawing.Color.Transparent;
            this.secondCustomRadio.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            this.secondCustomRadio.Location = new System.Drawing.Point(77, 6);
            this.secondCustomRadio.Name = Resources3.StringTable.GetString2(186006);
            this.secondCustomRadio.Size = new System.Drawing.Size(86, 21);
            this.secondCustomRadio.TabIndex = 0;
            this.secondCustomRadio.Text = Resources3.StringTable.GetString2(185850);
            this.secondCustomRadio.UseVisualStyleBackColor = true;
            // 
            // secondPointBox
            // 
            this.secondPointBox.AutoSize = true;
            this.secondPointBox.BoundControl = null;
            this.secondPointBox.SetTagValue(null);
            this.secondPointBox.LayoutType = Controls2.NumericUpDown2.LayoutKind.Plain;
            this.secondPointBox.DecimalPlaces = 2;
            this.secondPointBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.secondPointBox.ShowUnit = false;
            this.secondPointBox.SetHideSelection(false);
            this.secondPointBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.secondPointBox.StepSize = 0.01F;
            this.secondPointBox.ValueType = App.Controls2.NumericTextBox.InputType.String;
            this.secondPointBox.Location = new System.Drawing.Point(165, 3);
            this.secondPointBox.Margin = new System.Windows.Forms.Padding(1);
            this.secondPointBox.MaximumValue = 999999D;
            this.secondPointBox.SetMaxLength(99999999);
            this.secondPointBox.MinimumValue = 1D;
            this.secondPointBox.MinimumSize = new System.Drawing.Size(0, 18);
            this.secondPointBox.MixedState = false;
            this.secondPointBox.SetMultiline(true);
            this.secondPointBox.Name = Resources3.StringTable.GetString2(186032);
            this.secondPointBox.Size = new System.Drawing.Size(132, 23);
            this.secondPointBox.UnitSuffix = "";
            this.secondPointBox.TabIndex = 87;
            this.secondPointBox.Text = Resources3.StringTable.GetString2(60290);
            this.secondPointBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.secondPointBox.TextColor = System.Drawing.SystemColors.WindowText;
            this.secondPointBox.AddValueChangedHandler(new System.EventHandler(this.SecondPointBox_ValueChanged));
            // 
            // secondPointPanel
            // 
            this.secondPointPanel.DrawBottomLine = true;
            this.secondPointPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.secondPointPanel.DrawLeftLine = true;
            this.secondPointPanel.DrawRightLine = true;
            this.secondPointPanel.DrawTopLine = true;
            this.secondPointPanel.ShowBorder = false;
            this.secondPointPanel.BorderWidth = 2;
            this.secondPointPanel.Controls.Add(this.secondPointBox);
            this.secondPointPanel.Controls.Add(this.secondCustomRadio);
            this.secondPointPanel.Controls.Add(this.secondDefaultRadio);
            this.secondPointPanel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.secondPointPanel.Location = new System.Drawing.Point(90, 295);
            this.secondPointPanel.Name = Resources3.StringTable.GetString2(186060);
            this.secondPointPanel.BottomBorderOffset = 0;
            this.secondPointPanel.RightBorderOffset = 0;
            this.secondPointPanel.Size = new System.Drawing.Size(303, 29);
            this.secondPointPanel.TabIndex = 88;
            // 
            // optionCheckBox
            // 
            this.optionCheckBox.AutoSize = true;
            this.optionCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.optionCheckBox.BindData = null;
            this.optionCheckBox.BRectangle = true;
            this.optionCheckBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            this.optionCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.optionCheckBox.Location = new System.Drawing.Point(175, 387);
            this.optionCheckBox.Name = Resources3.StringTable.GetString2(186080);
            this.optionCheckBox.Size = new System.Drawing.Size(99, 21);
            this.optionCheckBox.TabIndex = 89;
            this.optionCheckBox.Text = Resources3.StringTable.GetString2(186104);
            this.HelpToolTip.SetToolTip(this.optionCheckBox, Resources3.StringTable.GetString2(186120));
            this.optionCheckBox.UseVisualStyleBackColor = false;
            // 
            // AnimationSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(Resources3.StringTable.GetString2(182708))));
            this.ClientSize = new System.Drawing.Size(406, 427);
            this.Controls.Add(this.optionCheckBox);
            this.Controls.Add(this.noteBox);
            this.Controls.Add(this.secondPointPanel);
            this.Controls.Add(this.firstPointPanel);
            this.Controls.Add(this.durationBox);
            this.Controls.Add(this.noteCaptionLabel);
            this.Controls.Add(this.secondCaptionLabel);
            this.Controls.Add(this.customCaptionLabel);
            this.Controls.Add(this.durationCaptionLabel);
            this.Controls.Add(this.presetCaptionLabel);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.presetPanel);
            this.ForeColor = System.Drawing.SystemColors.WindowText;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = Resources3.StringTable.GetString2(186148);
            this.Text = Resources3.StringTable.GetString2(131350);
            this.TopMost = true;
            this.VisibleChanged += new System.EventHandler(this.AnimationSettingsForm_VisibleChanged);
            this.Controls.SetChildIndex(this.presetPanel, 0);
            this.Controls.SetChildIndex(this.okButton, 0);
            this.Controls.SetChildIndex(this.presetCaptionLabel, 0);
            this.Controls.SetChildIndex(this.durationCaptionLabel, 0);
            this.Controls.SetChildIndex(this.customCaptionLabel, 0);
            this.Controls.SetChildIndex(this.secondCaptionLabel, 0);
            this.Controls.SetChildIndex(this.noteCaptionLabel, 0);
            this.Controls.SetChildIndex(this.durationBox, 0);
            this.Controls.SetChildIndex(this.firstPointPanel, 0);
            this.Controls.SetChildIndex(this.secondPointPanel, 0);
            this.Controls.SetChildIndex(this.noteBox, 0);
            this.Controls.SetChildIndex(this.optionCheckBox, 0);
            this.presetPanel.ResumeLayout(false);
            this.presetPanel.PerformLayout();
            this.firstPointPanel.ResumeLayout(false);
            this.firstPointPanel.PerformLayout();
            this.secondPointPanel.ResumeLayout(false);
            this.secondPointPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
