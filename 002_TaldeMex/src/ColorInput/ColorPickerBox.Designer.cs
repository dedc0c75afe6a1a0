namespace ColorInput
{
    partial class ColorPickerBox
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.PictureBox colorLabel;
        private System.Windows.Forms.RichTextBox colorRich;
        private System.Windows.Forms.Button colorButton;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.colorLabel = new System.Windows.Forms.PictureBox();
            this.colorRich = new System.Windows.Forms.RichTextBox();
            this.colorButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.colorLabel)).BeginInit();
            this.SuspendLayout();
            // 
            // colorLabel
            // 
            this.colorLabel.BackColor = System.Drawing.Color.Yellow;
            this.colorLabel.Location = new System.Drawing.Point(3, 0);
            this.colorLabel.Margin = new System.Windows.Forms.Padding(0);
            this.colorLabel.Name = "colorLabel";
            this.colorLabel.Size = new System.Drawing.Size(63, 21);
            this.colorLabel.TabIndex = 0;
            this.colorLabel.TabStop = false;
            // 
            // colorRich
            // 
            this.colorRich.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.colorRich.HideSelection = false;
            this.colorRich.Location = new System.Drawing.Point(66, 0);
            this.colorRich.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.colorRich.Name = "colorRich";
            this.colorRich.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.colorRich.ShowSelectionMargin = true;
            this.colorRich.Size = new System.Drawing.Size(113, 21);
            this.colorRich.TabIndex = 1;
            this.colorRich.Text = "";
            this.colorRich.TextChanged += colorRich_TextChanged;
            this.colorRich.KeyUp += new System.Windows.Forms.KeyEventHandler(colorRich_Press);
            this.colorRich.Leave += new System.EventHandler(colorRich_Leave);
            // 
            // colorButton
            // 
            this.colorButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.colorButton.BackgroundImage = global::ImageResources.ImageResources3.LoadBitmap16();
            this.colorButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.colorButton.FlatAppearance.BorderSize = 0;
            this.colorButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.colorButton.Location = new System.Drawing.Point(180, 0);
            this.colorButton.Margin = new System.Windows.Forms.Padding(0);
            this.colorButton.Name = "colorButton";
            this.colorButton.Size = new System.Drawing.Size(24, 21);
            this.colorButton.TabIndex = 2;
            this.colorButton.UseVisualStyleBackColor = false;
            this.colorButton.Click += new System.EventHandler(colorButton_Click);
            // 
            // ColorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.colorButton);
            this.Controls.Add(this.colorRich);
            this.Controls.Add(this.colorLabel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ColorControl";
            this.Size = new System.Drawing.Size(207, 21);
            this.SizeChanged+=ColorControl_SizeChanged;
            ((System.ComponentModel.ISupportInitialize)(this.colorLabel)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
