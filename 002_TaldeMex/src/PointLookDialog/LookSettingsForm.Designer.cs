using System.Windows.Forms;

namespace PointLookDialog
{
    partial class LookSettingsForm
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LookSettingsForm));
            this.pnlLook = new App.Layout.DesignPanel();
            this.tbLookAfterDelTime = new Controls2.NumericUpDown2();
            this.cboClrLookPointType = new Controls.FlatComboBox();
            this.tbClrLookPointSize = new Controls2.NumericUpDown2();
            this.tbClrLookRoundFill = new ColorPickerHost.ColorPicker();
            this.tbClrLookRoundLine = new ColorPickerHost.ColorPicker();
            this.chkShowLinkPoint = new SyvoMex.AnimCheckBox();
            this.chkShowLookNum = new SyvoMex.AnimCheckBox();
            this.chkShowLookStartPos = new SyvoMex.AnimCheckBox();
            this.chkLookAfterDel = new SyvoMex.AnimCheckBox();
            this.lblInfo2 = new Labels.DefaultLabel();
            this.yanRjLabel2 = new Labels.DefaultLabel();
            this.yanRjLabel1 = new Labels.DefaultLabel();
            this.btnOK = new App.Controls.RoundedButton();
            this.pnlLook.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlLook
            // 
            this.pnlLook.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlLook.DrawBottomLine = true;
            this.pnlLook.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.pnlLook.DrawLeftLine = true;
            this.pnlLook.DrawRightLine = true;
            this.pnlLook.DrawTopLine = true;
            this.pnlLook.ShowBorder = false;
            this.pnlLook.BorderWidth = 2;
            this.pnlLook.Controls.Add(this.tbLookAfterDelTime);
            this.pnlLook.Controls.Add(this.cboClrLookPointType);
            this.pnlLook.Controls.Add(this.tbClrLookPointSize);
            this.pnlLook.Controls.Add(this.tbClrLookRoundFill);
            this.pnlLook.Controls.Add(this.tbClrLookRoundLine);
            this.pnlLook.Controls.Add(this.chkShowLinkPoint);
            this.pnlLook.Controls.Add(this.chkShowLookNum);
            this.pnlLook.Controls.Add(this.chkShowLookStartPos);
            this.pnlLook.Controls.Add(this.chkLookAfterDel);
            this.pnlLook.Controls.Add(this.lblInfo2);
            this.pnlLook.Controls.Add(this.yanRjLabel2);
            this.pnlLook.Controls.Add(this.yanRjLabel1);
            this.pnlLook.Location = new System.Drawing.Point(19, 44);
            this.pnlLook.Name = "pnlLook";
            this.pnlLook.BottomBorderOffset = 0;
            this.pnlLook.RightBorderOffset = 0;
            this.pnlLook.Size = new System.Drawing.Size(259, 195);
            this.pnlLook.TabIndex = 38;
            // 
            // tbLookAfterDelTime
            // 
            this.tbLookAfterDelTime.BoundControl = null;
            this.tbLookAfterDelTime.SetTagValue(null);
            this.tbLookAfterDelTime.LayoutType = Controls2.NumericUpDown2.LayoutKind.Compact;
            this.tbLookAfterDelTime.DecimalPlaces = 1;
            this.tbLookAfterDelTime.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbLookAfterDelTime.ShowUnit = true;
            this.tbLookAfterDelTime.SetHideSelection(true);
            this.tbLookAfterDelTime.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tbLookAfterDelTime.StepSize = 1F;
            this.tbLookAfterDelTime.ValueType = App.Controls2.NumericTextBox.InputType.Decimal;
            this.tbLookAfterDelTime.Location = new System.Drawing.Point(115, 144);
            this.tbLookAfterDelTime.Margin = new System.Windows.Forms.Padding(1);
            this.tbLookAfterDelTime.MaximumValue = 120D;
            this.tbLookAfterDelTime.SetMaxLength(32767);
            this.tbLookAfterDelTime.MinimumValue = 0D;
            this.tbLookAfterDelTime.MinimumSize = new System.Drawing.Size(0, 18);
            this.tbLookAfterDelTime.MixedState = false;
            this.tbLookAfterDelTime.SetMultiline(true);
            this.tbLookAfterDelTime.Name = "tbLookAfterDelTime";
            this.tbLookAfterDelTime.Size = new System.Drawing.Size(127, 20);
            this.tbLookAfterDelTime.UnitSuffix = "";
            this.tbLookAfterDelTime.TabIndex = 43;
            this.tbLookAfterDelTime.Text = "1";
            this.tbLookAfterDelTime.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.tbLookAfterDelTime.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // cboClrLookPointType
            // 
            this.cboClrLookPointType.BackColor = System.Drawing.Color.White;
            this.cboClrLookPointType.SetTag(null);
            this.cboClrLookPointType.HoverBorderColor = System.Drawing.Color.Red;
            this.cboClrLookPointType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cboClrLookPointType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboClrLookPointType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboClrLookPointType.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cboClrLookPointType.ForeColor = System.Drawing.Color.Black;
            this.cboClrLookPointType.FormattingEnabled = true;
            this.cboClrLookPointType.BorderColor = System.Drawing.Color.Black;
            this.cboClrLookPointType.SetItemHeight(15);
            this.cboClrLookPointType.Location = new System.Drawing.Point(86, 68);
            this.cboClrLookPointType.MaxDropDownItems = 100;
            this.cboClrLookPointType.Name = "cboClrLookPointType";
            this.cboClrLookPointType.SetHighlightColor(System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234))))));
            this.cboClrLookPointType.Size = new System.Drawing.Size(156, 21);
            this.cboClrLookPointType.TabIndex = 43;
            // 
            // tbClrLookPointSize
            // 
            this.tbClrLookPointSize.BoundControl = null;
            this.tbClrLookPointSize.SetTagValue(null);
            this.tbClrLookPointSize.LayoutType = Controls2.NumericUpDown2.LayoutKind.Compact;
            this.tbClrLookPointSize.DecimalPlaces = 2;
            this.tbClrLookPointSize.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbClrLookPointSize.ShowUnit = true;
            this.tbClrLookPointSize.SetHideSelection(true);
            this.tbClrLookPointSize.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tbClrLookPointSize.StepSize = 0.5F;
            this.tbClrLookPointSize.ValueType = App.Controls2.NumericTextBox.InputType.Decimal;
            this.tbClrLookPointSize.Location = new System.Drawing.Point(86, 91);
            this.tbClrLookPointSize.Margin = new System.Windows.Forms.Padding(1);
            this.tbClrLookPointSize.MaximumValue = 100D;
            this.tbClrLookPointSize.SetMaxLength(32767);
            this.tbClrLookPointSize.MinimumValue = 1D;
            this.tbClrLookPointSize.MinimumSize = new System.Drawing.Size(0, 18);
            this.tbClrLookPointSize.MixedState = false;
            this.tbClrLookPointSize.SetMultiline(true);
            this.tbClrLookPointSize.Name = "tbClrLookPointSize";
            this.tbClrLookPointSize.Size = new System.Drawing.Size(156, 20);
            this.tbClrLookPointSize.UnitSuffix = "";
            this.tbClrLookPointSize.TabIndex = 43;
            this.tbClrLookPointSize.Text = "5";
            this.tbClrLookPointSize.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.tbClrLookPointSize.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // tbClrLookRoundFill
            // 
            this.tbClrLookRoundFill.BackColor = System.Drawing.Color.Transparent;
            this.tbClrLookRoundFill.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.tbClrLookRoundFill.DrawBorder = true;
            this.tbClrLookRoundFill.SwatchBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.tbClrLookRoundFill.Location = new System.Drawing.Point(86, 36);
            this.tbClrLookRoundFill.Margin = new System.Windows.Forms.Padding(0);
            this.tbClrLookRoundFill.Name = "tbClrLookRoundFill";
            this.tbClrLookRoundFill.ShowHexText = false;
            this.tbClrLookRoundFill.AllowAlpha = true;
            this.tbClrLookRoundFill.Size = new System.Drawing.Size(156, 20);
            this.tbClrLookRoundFill.TabIndex = 40;
            this.tbClrLookRoundFill.Value = System.Drawing.Color.Aqua;
            // 
            // tbClrLookRoundLine
            // 
            this.tbClrLookRoundLine.BackColor = System.Drawing.Color.Transparent;
            this.tbClrLookRoundLine.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.tbClrLookRoundLine.DrawBorder = true;
            this.tbClrLookRoundLine.SwatchBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.tbClrLookRoundLine.Location = new System.Drawing.Point(86, 8);
            this.tbClrLookRoundLine.Margin = new System.Windows.Forms.Padding(0);
            this.tbClrLookRoundLine.Name = "tbClrLookRoundLine";
            this.tbClrLookRoundLine.ShowHexText = false;
            this.tbClrLookRoundLine.AllowAlpha = true;
            this.tbClrLookRoundLine.Size = new System.Drawing.Size(156, 20);
            this.tbClrLookRoundLine.TabIndex = 40;
            this.tbClrLookRoundLine.Value = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            // 
            // chkShowLinkPoint
            // 
            this.chkShowLinkPoint.AutoSize = true;
            this.chkShowLinkPoint.BackColor = System.Drawing.Color.Transparent;
            this.chkShowLinkPoint.BindData = null;
            this.chkShowLinkPoint.BRectangle = true;
            this.chkShowLinkPoint.Checked = true;
            this.chkShowLinkPoint.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowLinkPoint.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chkShowLinkPoint.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.chkShowLinkPoint.Location = new System.Drawing.Point(4, 7);
            this.chkShowLinkPoint.Name = "chkShowLinkPoint";
            this.chkShowLinkPoint.Size = new System.Drawing.Size(87, 21);
            this.chkShowLinkPoint.TabIndex = 40;
            this.chkShowLinkPoint.Text = "显示端点点";
            this.chkShowLinkPoint.UseVisualStyleBackColor = true;
            // 
            // chkShowLookNum
            // 
            this.chkShowLookNum.AutoSize = true;
            this.chkShowLookNum.BackColor = System.Drawing.Color.Transparent;
            this.chkShowLookNum.BindData = null;
            this.chkShowLookNum.BRectangle = true;
            this.chkShowLookNum.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chkShowLookNum.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.chkShowLookNum.Location = new System.Drawing.Point(4, 169);
            this.chkShowLookNum.Name = "chkShowLookNum";
            this.chkShowLookNum.Size = new System.Drawing.Size(75, 21);
            this.chkShowLookNum.TabIndex = 40;
            this.chkShowLookNum.Text = "显示序号";
            this.chkShowLookNum.UseVisualStyleBackColor = true;
            // 
            // chkShowLookStartPos
            // 
            this.chkShowLookStartPos.AutoSize = true;
            this.chkShowLookStartPos.BackColor = System.Drawing.Color.Transparent;
            this.chkShowLookStartPos.BindData = null;
            this.chkShowLookStartPos.BRectangle = true;
            this.chkShowLookStartPos.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chkShowLookStartPos.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.chkShowLookStartPos.Location = new System.Drawing.Point(4, 116);
            this.chkShowLookStartPos.Name = "chkShowLookStartPos";
            this.chkShowLookStartPos.Size = new System.Drawing.Size(215, 21);
            this.chkShowLookStartPos.TabIndex = 40;
            this.chkShowLookStartPos.Text = "以引导行驶的路线为基础描述图形路径";
            this.chkShowLookStartPos.UseVisualStyleBackColor = true;
            // 
            // chkLookAfterDel
            // 
            this.chkLookAfterDel.AutoSize = true;
            this.chkLookAfterDel.BackColor = System.Drawing.Color.Transparent;
            this.chkLookAfterDel.BindData = null;
            this.chkLookAfterDel.BRectangle = true;
            this.chkLookAfterDel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chkLookAfterDel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.chkLookAfterDel.Location = new System.Drawing.Point(4, 143);
            this.chkLookAfterDel.Name = "chkLookAfterDel";
            this.chkLookAfterDel.Size = new System.Drawing.Size(111, 21);
            this.chkLookAfterDel.TabIndex = 40;
            this.chkLookAfterDel.Text = "路径播放后消失";
            this.chkLookAfterDel.UseVisualStyleBackColor = true;
            // 
            // lblInfo2
            // 
            this.lblInfo2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblInfo2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.lblInfo2.Location = new System.Drawing.Point(22, 91);
            this.lblInfo2.Name = "lblInfo2";
            this.lblInfo2.Size = new System.Drawing.Size(68, 17);
            this.lblInfo2.TabIndex = 45;
            this.lblInfo2.Text = "端点尺寸";
            // 
            // yanRjLabel2
            // 
            this.yanRjLabel2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.yanRjLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.yanRjLabel2.Location = new System.Drawing.Point(23, 67);
            this.yanRjLabel2.Name = "yanRjLabel2";
            this.yanRjLabel2.Size = new System.Drawing.Size(68, 17);
            this.yanRjLabel2.TabIndex = 46;
            this.yanRjLabel2.Text = "路径端点类型";
            // 
            // yanRjLabel1
            // 
            this.yanRjLabel1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.yanRjLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.yanRjLabel1.Location = new System.Drawing.Point(21, 37);
            this.yanRjLabel1.Name = "yanRjLabel1";
            this.yanRjLabel1.Size = new System.Drawing.Size(68, 17);
            this.yanRjLabel1.TabIndex = 46;
            this.yanRjLabel1.Text = "路径填充色";
            // 
            // btnOK
            // 
            this.btnOK.AutoSize = false;
            this.btnOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnOK.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(58)))), ((int)(((byte)(24)))));
            this.btnOK.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(99)))), ((int)(((byte)(71)))));
            this.btnOK.PressedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(99)))), ((int)(((byte)(71)))));
            this.btnOK.BorderWidth = 1;
            this.btnOK.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(91)))), ((int)(((byte)(70)))));
            this.btnOK.ButtonFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOK.DisabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.btnOK.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(99)))), ((int)(((byte)(71)))));
            this.btnOK.Location = new System.Drawing.Point(172, 245);
            this.btnOK.Name = "btnOK";
            this.btnOK.PressedColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(70)))), ((int)(((byte)(41)))));
            this.btnOK.Radius = 2;
            this.btnOK.ShowBorder = false;
            this.btnOK.Size = new System.Drawing.Size(89, 28);
            this.btnOK.TabIndex = 39;
            this.btnOK.TabStop = false;
            this.btnOK.Text = "确    定";
            this.btnOK.TextColor = System.Drawing.Color.White;
            this.btnOK.DisabledTextColor = System.Drawing.Color.Gray;
            this.btnOK.HoverTextColor = System.Drawing.Color.White;
            this.btnOK.Click += new System.EventHandler(this.Event_Btn_Click);
            // 
            // LookSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(297, 294);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pnlLook);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "PromotePathReadFrm";
            this.Text = "多种效果引导路径设置";
            this.Load += new System.EventHandler(this.LookSettingsForm_Load);
            this.Controls.SetChildIndex(this.pnlLook, 0);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.pnlLook.ResumeLayout(false);
            this.pnlLook.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private App.Layout.DesignPanel pnlLook;
        private App.Controls.RoundedButton btnOK;
        private ColorPickerHost.ColorPicker tbClrLookRoundFill;
        private SyvoMex.AnimCheckBox chkLookAfterDel;
        private SyvoMex.AnimCheckBox chkShowLookStartPos;
        private SyvoMex.AnimCheckBox chkShowLinkPoint;
        private Controls2.NumericUpDown2 tbLookAfterDelTime;
        private Controls2.NumericUpDown2 tbClrLookPointSize;
        private Labels.DefaultLabel lblInfo2;
        private Labels.DefaultLabel yanRjLabel2;
        private ColorPickerHost.ColorPicker tbClrLookRoundLine;
        private Controls.FlatComboBox cboClrLookPointType;
        private Labels.DefaultLabel yanRjLabel1;
        private SyvoMex.AnimCheckBox chkShowLookNum;
    }
}
