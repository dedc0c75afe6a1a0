using SyvoMex.PocketControls.PaButton;
using App.TextInput;
using Controls;
using StyledTabControls;
using Labels;
using FlatLabels;
using Gauges;
using Resources3;
using App.Images;

namespace SlideTranslator
{
	partial class TranslatorForm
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
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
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
			this._paTo = new FlatComboBox();
			this._paFrom = new FlatComboBox();
			this.paTabControl1 = new StyledTabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.pbArrow = new System.Windows.Forms.PictureBox();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.pbStep1 = new System.Windows.Forms.PictureBox();
			this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this.btnTranslateAll = new PaStyleButton();
			this.btnTranslateText = new PaStyleButton();
			this.btnTranslateShape = new PaStyleButton();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.lblCopy = new FlatLabel();
			this._btnReplace = new PaStyleButton();
			this._btnInsert = new PaStyleButton();
			this._btnTranslate = new PaStyleButton();
			this._btnAddLabel = new PaStyleButton();
			this._paQuickTo = new FlatComboBox();
			this.lblBack = new FlatLabel();
			this._txtSource = new PlaceholderTextBox();
			this._txtResult = new PlaceholderTextBox();
			this.lblResult = new DefaultLabel();
			this.lblSource = new DefaultLabel();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
			this.lblProgressBack = new FlatLabel();
			this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
			this.pbProgress = new System.Windows.Forms.PictureBox();
			this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
			this.progressGauge = new ValueGauge();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.paTabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbArrow)).BeginInit();
			this.tableLayoutPanel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbStep1)).BeginInit();
			this.tableLayoutPanel4.SuspendLayout();
			this.tabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lblCopy)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblBack)).BeginInit();
			this.tabPage3.SuspendLayout();
			this.tableLayoutPanel5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lblProgressBack)).BeginInit();
			this.tableLayoutPanel6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbProgress)).BeginInit();
			this.tableLayoutPanel7.SuspendLayout();
			this.SuspendLayout();
			// 
			// ExitButton
			// 
			this.ExitButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.ExitButton.FlatAppearance.BorderSize = 0;
			this.ExitButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.ExitButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			// 
			// _paTo
			// 
			this._paTo.BackColor = System.Drawing.Color.White;
			this._paTo.SetTag(null);
			this._paTo.Dock = System.Windows.Forms.DockStyle.Fill;
			this._paTo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this._paTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._paTo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._paTo.ForeColor = System.Drawing.Color.Black;
			this._paTo.FormattingEnabled = true;
			this._paTo.SetArrowColor(System.Drawing.Color.Black);
			this._paTo.SetItemHeight(15);
			this._paTo.Items.AddRange(new object[] {
            StringTable.GetString2(189396),
            StringTable.GetString2(189410),
            StringTable.GetString2(189424),
            StringTable.GetString2(189438),
            StringTable.GetString2(189452),
            StringTable.GetString2(189470),
            StringTable.GetString2(189484)});
			this._paTo.Location = new System.Drawing.Point(221, 1);
			this._paTo.Margin = new System.Windows.Forms.Padding(1);
			this._paTo.MaxDropDownItems = 100;
			this._paTo.Name = StringTable.GetString2(189498);
			this._paTo.SetHighlightColor(System.Drawing.Color.FromArgb(234, 234, 234));
			this._paTo.Size = new System.Drawing.Size(127, 21);
			this._paTo.TabIndex = 3;
			this._paTo.SelectedIndexChanged += new System.EventHandler(this._paTo_SelectedIndexChanged);
			// 
			// _paFrom
			// 
			this._paFrom.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._paFrom.BackColor = System.Drawing.Color.White;
			this._paFrom.SetTag(null);
			this._paFrom.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this._paFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._paFrom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._paFrom.ForeColor = System.Drawing.Color.Black;
			this._paFrom.FormattingEnabled = true;
			this._paFrom.SetArrowColor(System.Drawing.Color.Black);
			this._paFrom.SetItemHeight(15);
			this._paFrom.Items.AddRange(new object[] {
            StringTable.GetString2(189528),
            StringTable.GetString2(189540),
            StringTable.GetString2(189548),
            StringTable.GetString2(189556),
            StringTable.GetString2(189564),
            StringTable.GetString2(189572),
            StringTable.GetString2(189584),
            StringTable.GetString2(117684)});
			this._paFrom.Location = new System.Drawing.Point(72, 1);
			this._paFrom.Margin = new System.Windows.Forms.Padding(1);
			this._paFrom.MaxDropDownItems = 100;
			this._paFrom.Name = StringTable.GetString2(189592);
			this._paFrom.SetHighlightColor(System.Drawing.Color.FromArgb(234, 234, 234));
			this._paFrom.Size = new System.Drawing.Size(127, 21);
			this._paFrom.TabIndex = 3;
			this._paFrom.SelectedIndexChanged += new System.EventHandler(this._paFrom_SelectedIndexChanged);
			// 
			// paTabControl1
			// 
			this.paTabControl1.AutoAdjustWidth = false;
			this.paTabControl1.Controls.Add(this.tabPage1);
			this.paTabControl1.Controls.Add(this.tabPage2);
			this.paTabControl1.Controls.Add(this.tabPage3);
			this.paTabControl1.Controls.Add(this.tabPage4);
			this.paTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.paTabControl1.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.paTabControl1.ItemSize = new System.Drawing.Size(96, 2);
			this.paTabControl1.SetItemOffset(0);
			this.paTabControl1.SetLeftPadding(0);
			this.paTabControl1.Location = new System.Drawing.Point(0, 31);
			this.paTabControl1.MinItemWidth = 40;
			this.paTabControl1.Name = StringTable.GetString2(189626);
			this.paTabControl1.SelectedIndex = 0;
			this.paTabControl1.SelectedTabFont = new System.Drawing.Font(StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.paTabControl1.SelectedTabEnabled = false;
			this.paTabControl1.Size = new System.Drawing.Size(434, 455);
			this.paTabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
			this.paTabControl1.BottomBorderColor = System.Drawing.Color.White;
			this.paTabControl1.ItemTopGap = 30;
			this.paTabControl1.BottomBorderWidth = 0;
			this.paTabControl1.BottomBorderRightMargin = 0;
			this.paTabControl1.ItemsSelectable = false;
			this.paTabControl1.ControlBackColor = System.Drawing.Color.White;
			this.paTabControl1.SeparatorColor = System.Drawing.Color.White;
			this.paTabControl1.TabIndex = 5;
			this.paTabControl1.ItemBorderColor = System.Drawing.Color.Black;
			this.paTabControl1.SelectedItemBorderColor = System.Drawing.Color.Black;
			this.paTabControl1.SeparatorMargin = 1;
			this.paTabControl1.ShowBottomBorder = true;
			this.paTabControl1.ShowItems = false;
			this.paTabControl1.ShowSelectionLine = false;
			this.paTabControl1.SelectionLineColor = System.Drawing.Color.OrangeRed;
			this.paTabControl1.ShowCenterLine = false;
			this.paTabControl1.SeparatorWidth = 3F;
			this.paTabControl1.TagBackColor = System.Drawing.Color.White;
			this.paTabControl1.TagSelectedBackColor = System.Drawing.Color.YellowGreen;
			this.paTabControl1.TagSelectedTextColor = System.Drawing.Color.DarkOrange;
			this.paTabControl1.TagTextColor = System.Drawing.Color.Black;
			this.paTabControl1.TabPageLineLeftMargin = 30;
			this.paTabControl1.TabPageLineRightMargin = 0;
			this.paTabControl1.TabPageLineColor = System.Drawing.Color.Red;
			this.paTabControl1.TabPageLineWidth = 0;
			this.paTabControl1.VerticalCenterSpace = 6;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.tableLayoutPanel1);
			this.tabPage1.Location = new System.Drawing.Point(4, 6);
			this.tabPage1.Name = StringTable.GetString2(132386);
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(426, 445);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = StringTable.GetString2(57768);
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel4, 0, 5);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
			this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel1.Name = StringTable.GetString2(132414);
			this.tableLayoutPanel1.RowCount = 7;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 102F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 95F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.Size = new System.Drawing.Size(420, 439);
			this.tableLayoutPanel1.TabIndex = 6;
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.ColumnCount = 5;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 129F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 129F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel2.Controls.Add(this._paFrom, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this._paTo, 3, 0);
			this.tableLayoutPanel2.Controls.Add(this.pbArrow, 2, 0);
			this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 226);
			this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel2.Name = StringTable.GetString2(132618);
			this.tableLayoutPanel2.RowCount = 1;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(420, 24);
			this.tableLayoutPanel2.TabIndex = 1;
			// 
			// pbArrow
			// 
			this.pbArrow.Image = ImageResources2.ImageResource31();
			this.pbArrow.Location = new System.Drawing.Point(202, 4);
			this.pbArrow.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
			this.pbArrow.Name = StringTable.GetString2(172940);
			this.pbArrow.Size = new System.Drawing.Size(16, 16);
			this.pbArrow.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pbArrow.TabIndex = 4;
			this.pbArrow.TabStop = false;
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.ColumnCount = 3;
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 128F));
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel3.Controls.Add(this.pbStep1, 1, 0);
			this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 102);
			this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel3.Name = StringTable.GetString2(132992);
			this.tableLayoutPanel3.RowCount = 1;
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel3.Size = new System.Drawing.Size(420, 95);
			this.tableLayoutPanel3.TabIndex = 0;
			// 
			// pbStep1
			// 
			this.pbStep1.Image = ImageResources2.ImageResource57();
			this.pbStep1.Location = new System.Drawing.Point(146, 0);
			this.pbStep1.Margin = new System.Windows.Forms.Padding(0);
			this.pbStep1.Name = StringTable.GetString2(169204);
			this.pbStep1.Size = new System.Drawing.Size(128, 95);
			this.pbStep1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pbStep1.TabIndex = 5;
			this.pbStep1.TabStop = false;
			// 
			// tableLayoutPanel4
			// 
			this.tableLayoutPanel4.ColumnCount = 7;
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 4F));
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 4F));
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel4.Controls.Add(this.btnTranslateAll, 1, 0);
			this.tableLayoutPanel4.Controls.Add(this.btnTranslateText, 5, 0);
			this.tableLayoutPanel4.Controls.Add(this.btnTranslateShape, 3, 0);
			this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 272);
			this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel4.Name = StringTable.GetString2(132656);
			this.tableLayoutPanel4.RowCount = 1;
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel4.Size = new System.Drawing.Size(420, 24);
			this.tableLayoutPanel4.TabIndex = 2;
			// 
			// btnTranslateAll
			// 
			this.btnTranslateAll.ButtonStyle = PaStyleButton.PaButtonStyle.WhiteBlack;
			this.btnTranslateAll.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnTranslateAll.Location = new System.Drawing.Point(71, 0);
			this.btnTranslateAll.Margin = new System.Windows.Forms.Padding(0);
			this.btnTranslateAll.Name = StringTable.GetString2(189644);
			this.btnTranslateAll.RoundCorner = false;
			this.btnTranslateAll.Size = new System.Drawing.Size(90, 24);
			this.btnTranslateAll.TabIndex = 4;
			this.btnTranslateAll.Text = StringTable.GetString2(189686);
			this.btnTranslateAll.Click += new System.EventHandler(this.btnTranslateAll_Click);
			// 
			// btnTranslateText
			// 
			this.btnTranslateText.ButtonStyle = PaStyleButton.PaButtonStyle.WhiteBlack;
			this.btnTranslateText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnTranslateText.Location = new System.Drawing.Point(259, 0);
			this.btnTranslateText.Margin = new System.Windows.Forms.Padding(0);
			this.btnTranslateText.Name = StringTable.GetString2(189698);
			this.btnTranslateText.RoundCorner = false;
			this.btnTranslateText.Size = new System.Drawing.Size(90, 24);
			this.btnTranslateText.TabIndex = 4;
			this.btnTranslateText.Text = StringTable.GetString2(189736);
			this.btnTranslateText.Click += new System.EventHandler(this.btnTranslateText_Click);
			// 
			// btnTranslateShape
			// 
			this.btnTranslateShape.ButtonStyle = PaStyleButton.PaButtonStyle.WhiteBlack;
			this.btnTranslateShape.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnTranslateShape.Location = new System.Drawing.Point(165, 0);
			this.btnTranslateShape.Margin = new System.Windows.Forms.Padding(0);
			this.btnTranslateShape.Name = StringTable.GetString2(189750);
			this.btnTranslateShape.RoundCorner = false;
			this.btnTranslateShape.Size = new System.Drawing.Size(90, 24);
			this.btnTranslateShape.TabIndex = 4;
			this.btnTranslateShape.Text = StringTable.GetString2(189780);
			this.btnTranslateShape.Click += new System.EventHandler(this.btnTranslateShape_Click);
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.lblCopy);
			this.tabPage2.Controls.Add(this._btnReplace);
			this.tabPage2.Controls.Add(this._btnInsert);
			this.tabPage2.Controls.Add(this._btnTranslate);
			this.tabPage2.Controls.Add(this._btnAddLabel);
			this.tabPage2.Controls.Add(this._paQuickTo);
			this.tabPage2.Controls.Add(this.lblBack);
			this.tabPage2.Controls.Add(this._txtSource);
			this.tabPage2.Controls.Add(this._txtResult);
			this.tabPage2.Controls.Add(this.lblResult);
			this.tabPage2.Controls.Add(this.lblSource);
			this.tabPage2.Location = new System.Drawing.Point(4, 6);
			this.tabPage2.Name = StringTable.GetString2(132590);
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(426, 445);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = StringTable.GetString2(57768);
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// lblCopy
			// 
			this.lblCopy.BackColor = System.Drawing.Color.Transparent;
			this.lblCopy.HandCursor = true;
			this.lblCopy.Checked = false;
			this.lblCopy.LabelStyle = FlatLabel.FlatLabelStyle.ImageOnly;
			this.lblCopy.DialogResult = System.Windows.Forms.DialogResult.None;
			this.lblCopy.CheckedImage = global::TaldeMex.Properties.Resources.CopyCheckedIcon();
			this.lblCopy.ForeColor = System.Drawing.Color.FromArgb(147, 140, 140);
			this.lblCopy.DisabledForeColor = System.Drawing.Color.DarkGray;
			this.lblCopy.HoverImage = ImageResources2.GetBitmap31();
			this.lblCopy.Location = new System.Drawing.Point(73, 206);
			this.lblCopy.Name = StringTable.GetString2(189792);
			this.lblCopy.HoverForeColor = System.Drawing.Color.Gray;
			this.lblCopy.NormalImage = ImageResources2.GetBitmap32();
			this.lblCopy.HoverBackColor = System.Drawing.Color.Cornsilk;
			this.lblCopy.DisabledImage = null;
			this.lblCopy.AccentColor = System.Drawing.Color.FromArgb(235, 94, 71);
			this.lblCopy.ImageTextSpacing = 2;
			this.lblCopy.CornerRadius = 0;
			this.lblCopy.ShowBorder = false;
			this.lblCopy.Size = new System.Drawing.Size(18, 18);
			this.lblCopy.TabIndex = 8;
			this.lblCopy.TabStop = false;
			this.HelpToolTip.SetToolTip(this.lblCopy, StringTable.GetString2(189816));
			this.lblCopy.GroupName = null;
			this.lblCopy.BorderWidth = 1;
			this.lblCopy.Click += new System.EventHandler(this.lblCopy_Click);
			// 
			// _btnReplace
			// 
			this._btnReplace.Location = new System.Drawing.Point(328, 402);
			this._btnReplace.Name = StringTable.GetString2(189828);
			this._btnReplace.Size = new System.Drawing.Size(84, 25);
			this._btnReplace.TabIndex = 7;
			this._btnReplace.Text = StringTable.GetString2(189860);
			this._btnReplace.Click += new System.EventHandler(this._btnReplace_Click);
			// 
			// _btnInsert
			// 
			this._btnInsert.Location = new System.Drawing.Point(328, 402);
			this._btnInsert.Name = StringTable.GetString2(189872);
			this._btnInsert.Size = new System.Drawing.Size(84, 25);
			this._btnInsert.TabIndex = 6;
			this._btnInsert.Text = StringTable.GetString2(189902);
			this._btnInsert.Click += new System.EventHandler(this._btnInsert_Click);
			// 
			// _btnTranslate
			// 
			this._btnTranslate.ButtonStyle = PaStyleButton.PaButtonStyle.WhiteBlack;
			this._btnTranslate.Location = new System.Drawing.Point(338, 178);
			this._btnTranslate.Name = StringTable.GetString2(189914);
			this._btnTranslate.RoundCorner = false;
			this._btnTranslate.Size = new System.Drawing.Size(74, 23);
			this._btnTranslate.TabIndex = 6;
			this._btnTranslate.Text = StringTable.GetString2(189942);
			this._btnTranslate.Click += new System.EventHandler(this.translateText);
			// 
			// _btnAddLabel
			// 
			this._btnAddLabel.ButtonStyle = PaStyleButton.PaButtonStyle.WhiteBlack;
			this._btnAddLabel.Location = new System.Drawing.Point(236, 404);
			this._btnAddLabel.Name = StringTable.GetString2(189950);
			this._btnAddLabel.RoundCorner = false;
			this._btnAddLabel.Size = new System.Drawing.Size(83, 23);
			this._btnAddLabel.TabIndex = 6;
			this._btnAddLabel.Text = StringTable.GetString2(189982);
			this._btnAddLabel.Click += new System.EventHandler(this._btnAddLabel_Click);
			// 
			// _paQuickTo
			// 
			this._paQuickTo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._paQuickTo.BackColor = System.Drawing.Color.White;
			this._paQuickTo.SetTag(null);
			this._paQuickTo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this._paQuickTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._paQuickTo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._paQuickTo.ForeColor = System.Drawing.Color.Black;
			this._paQuickTo.FormattingEnabled = true;
			this._paQuickTo.SetArrowColor(System.Drawing.Color.Black);
			this._paQuickTo.SetItemHeight(15);
			this._paQuickTo.Items.AddRange(new object[] {
            StringTable.GetString2(189396),
            StringTable.GetString2(189410),
            StringTable.GetString2(189424),
            StringTable.GetString2(189438),
            StringTable.GetString2(189452),
            StringTable.GetString2(189470),
            StringTable.GetString2(189484)});
			this._paQuickTo.Location = new System.Drawing.Point(72, 404);
			this._paQuickTo.MaxDropDownItems = 100;
			this._paQuickTo.Name = StringTable.GetString2(189994);
			this._paQuickTo.SetHighlightColor(System.Drawing.Color.FromArgb(234, 234, 234));
			this._paQuickTo.Size = new System.Drawing.Size(112, 21);
			this._paQuickTo.TabIndex = 5;
			// 
			// lblBack
			// 
			this.lblBack.BackColor = System.Drawing.Color.Transparent;
			this.lblBack.HandCursor = true;
			this.lblBack.Checked = false;
			this.lblBack.LabelStyle = FlatLabel.FlatLabelStyle.ImageAndText;
			this.lblBack.DialogResult = System.Windows.Forms.DialogResult.None;
			this.lblBack.CheckedImage = null;
			this.lblBack.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
			this.lblBack.ForeColor = System.Drawing.Color.FromArgb(137, 137, 137);
			this.lblBack.DisabledForeColor = System.Drawing.Color.DarkGray;
			this.lblBack.HoverImage = null;
			this.lblBack.Location = new System.Drawing.Point(17, 407);
			this.lblBack.Margin = new System.Windows.Forms.Padding(0);
			this.lblBack.Name = StringTable.GetString2(176770);
			this.lblBack.HoverForeColor = System.Drawing.Color.Gray;
			this.lblBack.NormalImage = ImageResources2.GetBackIcon();
			this.lblBack.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.lblBack.HoverBackColor = System.Drawing.Color.Cornsilk;
			this.lblBack.DisabledImage = null;
			this.lblBack.AccentColor = System.Drawing.Color.FromArgb(235, 94, 71);
			this.lblBack.ImageTextSpacing = 2;
			this.lblBack.CornerRadius = 0;
			this.lblBack.ShowBorder = false;
			this.lblBack.Size = new System.Drawing.Size(44, 17);
			this.lblBack.TabIndex = 4;
			this.lblBack.TabStop = false;
			this.lblBack.Text = StringTable.GetString2(190032);
			this.lblBack.GroupName = null;
			this.lblBack.BorderWidth = 1;
			this.lblBack.Click += new System.EventHandler(this.lblBack_Click);
			// 
			// _txtSource
			// 
			this._txtSource.AcceptsReturn = true;
			this._txtSource.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._txtSource.PlaceholderText = StringTable.GetString2(190040);
			this._txtSource.PlaceholderColor = System.Drawing.Color.DarkGray;
			this._txtSource.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
			this._txtSource.Location = new System.Drawing.Point(16, 33);
			this._txtSource.Margin = new System.Windows.Forms.Padding(0);
			this._txtSource.Multiline = true;
			this._txtSource.Name = StringTable.GetString2(190102);
			this._txtSource.ShowBorder = true;
			this._txtSource.Size = new System.Drawing.Size(396, 140);
			this._txtSource.TabIndex = 0;
			this._txtSource.CenterVertically = false;
			this._txtSource.AllowNewLine = false;
			this._txtSource.AddEnterPressedHandler(new System.EventHandler(this._txtSource_TextChanged));
			this._txtSource.TextChanged += new System.EventHandler(this._txtSource_TextChanged);
			// 
			// _txtResult
			// 
			this._txtResult.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._txtResult.PlaceholderText = null;
			this._txtResult.PlaceholderColor = System.Drawing.Color.DarkGray;
			this._txtResult.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
			this._txtResult.Location = new System.Drawing.Point(16, 229);
			this._txtResult.Multiline = true;
			this._txtResult.Name = StringTable.GetString2(190130);
			this._txtResult.ShowBorder = true;
			this._txtResult.Size = new System.Drawing.Size(396, 154);
			this._txtResult.TabIndex = 3;
			this._txtResult.CenterVertically = false;
			this._txtResult.AllowNewLine = true;
			// 
			// lblResult
			// 
			this.lblResult.ForeColor = System.Drawing.Color.Black;
			this.lblResult.Location = new System.Drawing.Point(18, 206);
			this.lblResult.Name = StringTable.GetString2(142652);
			this.lblResult.Size = new System.Drawing.Size(56, 17);
			this.lblResult.TabIndex = 0;
			this.lblResult.Text = StringTable.GetString2(190150);
			// 
			// lblSource
			// 
			this.lblSource.ForeColor = System.Drawing.Color.Black;
			this.lblSource.Location = new System.Drawing.Point(18, 12);
			this.lblSource.Name = StringTable.GetString2(142720);
			this.lblSource.Size = new System.Drawing.Size(56, 17);
			this.lblSource.TabIndex = 0;
			this.lblSource.Text = StringTable.GetString2(190162);
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.tableLayoutPanel5);
			this.tabPage3.Location = new System.Drawing.Point(4, 6);
			this.tabPage3.Name = StringTable.GetString2(132776);
			this.tabPage3.Size = new System.Drawing.Size(426, 445);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel5
			// 
			this.tableLayoutPanel5.ColumnCount = 1;
			this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel5.Controls.Add(this.lblProgressBack, 0, 5);
			this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel6, 0, 1);
			this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel7, 0, 3);
			this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel5.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel5.Name = StringTable.GetString2(132804);
			this.tableLayoutPanel5.RowCount = 6;
			this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 102F));
			this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 127F));
			this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
			this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanel5.Size = new System.Drawing.Size(426, 445);
			this.tableLayoutPanel5.TabIndex = 7;
			// 
			// lblProgressBack
			// 
			this.lblProgressBack.BackColor = System.Drawing.Color.Transparent;
			this.lblProgressBack.HandCursor = true;
			this.lblProgressBack.Checked = false;
			this.lblProgressBack.LabelStyle = FlatLabel.FlatLabelStyle.ImageAndText;
			this.lblProgressBack.DialogResult = System.Windows.Forms.DialogResult.None;
			this.lblProgressBack.CheckedImage = null;
			this.lblProgressBack.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
			this.lblProgressBack.ForeColor = System.Drawing.Color.FromArgb(137, 137, 137);
			this.lblProgressBack.DisabledForeColor = System.Drawing.Color.DarkGray;
			this.lblProgressBack.HoverImage = null;
			this.lblProgressBack.Location = new System.Drawing.Point(16, 415);
			this.lblProgressBack.Margin = new System.Windows.Forms.Padding(16, 0, 0, 0);
			this.lblProgressBack.Name = StringTable.GetString2(190174);
			this.lblProgressBack.HoverForeColor = System.Drawing.Color.Gray;
			this.lblProgressBack.NormalImage = ImageResources2.GetBackIcon();
			this.lblProgressBack.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.lblProgressBack.HoverBackColor = System.Drawing.Color.Cornsilk;
			this.lblProgressBack.DisabledImage = null;
			this.lblProgressBack.AccentColor = System.Drawing.Color.FromArgb(235, 94, 71);
			this.lblProgressBack.ImageTextSpacing = 2;
			this.lblProgressBack.CornerRadius = 0;
			this.lblProgressBack.ShowBorder = false;
			this.lblProgressBack.Size = new System.Drawing.Size(44, 17);
			this.lblProgressBack.TabIndex = 5;
			this.lblProgressBack.TabStop = false;
			this.lblProgressBack.Text = StringTable.GetString2(190032);
			this.lblProgressBack.GroupName = null;
			this.lblProgressBack.BorderWidth = 1;
			this.lblProgressBack.Click += new System.EventHandler(this.lblProgressBack_Click);
			// 
			// tableLayoutPanel6
			// 
			this.tableLayoutPanel6.ColumnCount = 3;
			this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 143F));
			this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel6.Controls.Add(this.pbProgress, 1, 0);
			this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel6.Location = new System.Drawing.Point(0, 102);
			this.tableLayoutPanel6.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel6.Name = StringTable.GetString2(146824);
			this.tableLayoutPanel6.RowCount = 1;
			this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel6.Size = new System.Drawing.Size(426, 127);
			this.tableLayoutPanel6.TabIndex = 0;
			// 
			// pbProgress
			// 
			this.pbProgress.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pbProgress.Image = ImageResources2.Image02();
			this.pbProgress.Location = new System.Drawing.Point(141, 0);
			this.pbProgress.Margin = new System.Windows.Forms.Padding(0);
			this.pbProgress.Name = StringTable.GetString2(190192);
			this.pbProgress.Size = new System.Drawing.Size(143, 127);
			this.pbProgress.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pbProgress.TabIndex = 5;
			this.pbProgress.TabStop = false;
			// 
			// tableLayoutPanel7
			// 
			this.tableLayoutPanel7.ColumnCount = 3;
			this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 206F));
			this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel7.Controls.Add(this.progressGauge, 1, 0);
			this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel7.Location = new System.Drawing.Point(0, 248);
			this.tableLayoutPanel7.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel7.Name = StringTable.GetString2(132904);
			this.tableLayoutPanel7.RowCount = 1;
			this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.tableLayoutPanel7.Size = new System.Drawing.Size(426, 24);
			this.tableLayoutPanel7.TabIndex = 2;
			// 
			// progressGauge
			// 
			this.progressGauge.BackColor = System.Drawing.Color.White;
			this.progressGauge.SetBackgroundImage(null);
			this.progressGauge.SetBarThickness(5);
			this.progressGauge.SetCornerRadius(2);
			this.progressGauge.SetLabelSize(new System.Drawing.Size(30, 15));
			this.progressGauge.Dock = System.Windows.Forms.DockStyle.Fill;
			this.progressGauge.SetStyle2(ValueGauge.GaugeStyle.Inline);
			this.progressGauge.Location = new System.Drawing.Point(113, 3);
			this.progressGauge.SetMaximum(100);
			this.progressGauge.SetMinimum(0);
			this.progressGauge.Name = StringTable.GetString2(190218);
			this.progressGauge.Padding = new System.Windows.Forms.Padding(15, 0, 0, 8);
			this.progressGauge.SetImageOffset(7);
			this.progressGauge.SetTrackColor(System.Drawing.Color.FromArgb(227, 227, 227));
			this.progressGauge.SetBackgroundColor(System.Drawing.Color.White);
			this.progressGauge.SetBarColor(System.Drawing.Color.FromArgb(235, 94, 71));
			this.progressGauge.SetBarMargin(1);
			this.progressGauge.SetShowImages(true);
			this.progressGauge.Size = new System.Drawing.Size(200, 18);
			this.progressGauge.TabIndex = 0;
			this.progressGauge.Text = StringTable.GetString2(132560);
			this.progressGauge.SetPointerHeight(2);
			this.progressGauge.Value = 0;
			// 
			// tabPage4
			// 
			this.tabPage4.Location = new System.Drawing.Point(4, 6);
			this.tabPage4.Name = StringTable.GetString2(132972);
			this.tabPage4.Size = new System.Drawing.Size(426, 445);
			this.tabPage4.TabIndex = 3;
			this.tabPage4.UseVisualStyleBackColor = true;
			// 
			// TranslatorForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(434, 486);
			this.Controls.Add(this.paTabControl1);
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = StringTable.GetString2(190242);
			this.Text = StringTable.GetString2(190280);
			this.VisibleChanged += new System.EventHandler(this.TranslatorForm_VisibleChanged);
			this.Controls.SetChildIndex(this.paTabControl1, 0);
			this.paTabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbArrow)).EndInit();
			this.tableLayoutPanel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbStep1)).EndInit();
			this.tableLayoutPanel4.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.lblCopy)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblBack)).EndInit();
			this.tabPage3.ResumeLayout(false);
			this.tableLayoutPanel5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.lblProgressBack)).EndInit();
			this.tableLayoutPanel6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbProgress)).EndInit();
			this.tableLayoutPanel7.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
