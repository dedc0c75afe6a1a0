using System;
using System.Drawing;
using System.Windows.Forms;
using App.Common;
using App.Layout;
using ButtonControls2;
using CheckedListControls;
using Controls;
using Controls2;
using CurveDrawing;
using Labels;
using SliderControls2;

namespace ShapeAlignment
{
    internal partial class ShapeAlignDialog : TitleBarForm
    {
        private System.ComponentModel.IContainer components;
        private ToolTip toolTip;
        private ColoredCheckedListBox listBox;
        private StatefulButton buttonDown;
        private StatefulButton buttonUp;
        private DesignPanel panelAlign;
        private StatefulButton buttonParameterSave;
        private StatefulButton buttonParameterVCenter;
        private StatefulButton buttonParameterHPos;
        private StatefulButton buttonParameterCenter;
        private StatefulButton buttonParameterRight;
        private StatefulButton buttonParameterSlideCenter;
        private StatefulButton buttonParameterHCenter;
        private StatefulButton buttonParameterLeft;
        private StatefulButton buttonParameterTop;
        private StatefulButton buttonParameterVPos;
        private StatefulButton buttonParameterBottom;
        private SyvoMex.AnimCheckBox checkBoxCheckAll;
        private Label labelDirection;
        private DesignPanel panelMain;
        private DesignPanel panelPosition;
        private DefaultLabel labelPosition;
        private DefaultLabel labelAlign;
        private Label labelTarget;
        private DesignPanel panelOffset;
        private DefaultLabel labelX;
        private DefaultLabel labelOffset;
        private DesignPanel panelAnchor;
        private StatefulButton buttonParameterBrokenLeft;
        private StatefulButton buttonParameterBrokenRight;
        private StatefulButton buttonParameterBrokenDown;
        private StatefulButton buttonParameterBrokenUp;
        private DefaultLabel labelAnchor;
        private TrackSlider numericY;
        private TrackSlider numericX;
        private DefaultLabel labelY;
        private DesignPanel panelSize;
        private NumericUpDown2 textBoxHeight;
        private NumericUpDown2 textBoxWidth;
        private TrackSlider numericHeight;
        private TrackSlider numericWidth;
        private DefaultLabel labelHeight;
        private DefaultLabel labelWidth;
        private SyvoMex.AnimCheckBox checkBoxWHRatio;
        private DefaultLabel labelSize;
        private NumericUpDown2 textBoxY;
        private NumericUpDown2 textBoxX;
        private CurvePreviewBox curvePreview;
        private DefaultLabel labelTitle;
        private DefaultLabel labelHeader;
        private DesignPanel panelList;
        private FlatComboBox comboBoxDirection;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShapeAlignDialog));
            this.toolTip = new ToolTip(this.components);
            this.buttonDown = new StatefulButton();
            this.buttonUp = new StatefulButton();
            this.listBox = new ColoredCheckedListBox();
            this.labelDirection = new Label();
            this.checkBoxCheckAll = new SyvoMex.AnimCheckBox();
            this.panelAlign = new DesignPanel();
            this.buttonParameterVCenter = new StatefulButton();
            this.buttonParameterTop = new StatefulButton();
            this.buttonParameterRight = new StatefulButton();
            this.buttonParameterSlideCenter = new StatefulButton();
            this.buttonParameterHCenter = new StatefulButton();
            this.buttonParameterLeft = new StatefulButton();
            this.buttonParameterBottom = new StatefulButton();
            this.buttonParameterSave = new StatefulButton();
            this.buttonParameterHPos = new StatefulButton();
            this.buttonParameterCenter = new StatefulButton();
            this.buttonParameterVPos = new StatefulButton();
            this.panelMain = new DesignPanel();
            this.comboBoxDirection = new FlatComboBox();
            this.panelList = new DesignPanel();
            this.labelHeader = new DefaultLabel();
            this.curvePreview = new CurvePreviewBox();
            this.panelSize = new DesignPanel();
            this.textBoxHeight = new NumericUpDown2();
            this.textBoxWidth = new NumericUpDown2();
            this.numericHeight = new TrackSlider();
            this.numericWidth = new TrackSlider();
            this.labelHeight = new DefaultLabel();
            this.labelWidth = new DefaultLabel();
            this.checkBoxWHRatio = new SyvoMex.AnimCheckBox();
            this.labelSize = new DefaultLabel();
            this.panelOffset = new DesignPanel();
            this.numericY = new TrackSlider();
            this.numericX = new TrackSlider();
            this.textBoxY = new NumericUpDown2();
            this.textBoxX = new NumericUpDown2();
            this.labelX = new DefaultLabel();
            this.labelY = new DefaultLabel();
            this.labelOffset = new DefaultLabel();
            this.labelTarget = new Label();
            this.panelAnchor = new DesignPanel();
            this.buttonParameterBrokenLeft = new StatefulButton();
            this.buttonParameterBrokenRight = new StatefulButton();
            this.buttonParameterBrokenDown = new StatefulButton();
            this.buttonParameterBrokenUp = new StatefulButton();
            this.panelPosition = new DesignPanel();
            this.labelAnchor = new DefaultLabel();
            this.labelPosition = new DefaultLabel();
            this.labelAlign = new DefaultLabel();
            this.labelTitle = new DefaultLabel();
            this.panelAlign.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.panelList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.curvePreview).BeginInit();
            this.panelSize.SuspendLayout();
            this.panelOffset.SuspendLayout();
            this.panelAnchor.SuspendLayout();
            this.panelPosition.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonDown
            // 
            this.buttonDown.BackColor = Color.White;
            this.buttonDown.BackgroundImage = App.Images.ImageResources2.GetBitmap38();
            this.buttonDown.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonDown.DisabledImage = App.Images.ImageResources2.GetBitmap38();
            this.buttonDown.HoverImage = App.Images.ImageResources2.GetBitmap38();
            this.buttonDown.NormalImage = App.Images.ImageResources2.GetBitmap38();
            this.buttonDown.PressedImage = App.Images.ImageResources2.GetBitmap38();
            this.buttonDown.DisabledBorderColor = Color.White;
            this.buttonDown.DisabledBackColor = Color.Transparent;
            this.buttonDown.FlatAppearance.BorderColor = Color.White;
            this.buttonDown.FlatAppearance.CheckedBackColor = Color.Transparent;
            this.buttonDown.FlatAppearance.MouseDownBackColor = Color.FromArgb(251, 211, 205);
            this.buttonDown.FlatAppearance.MouseOverBackColor = Color.FromArgb(255, 241, 239);
            this.buttonDown.FlatStyle = FlatStyle.Flat;
            this.buttonDown.ForeColor = Color.Transparent;
            this.buttonDown.HoverBorderColor = Color.FromArgb(231, 110, 89);
            this.buttonDown.HoverBackColor = Color.Transparent;
            this.buttonDown.Location = new Point(290, 539);
            this.buttonDown.Margin = new Padding(0);
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.NormalBorderColor = Color.FromArgb(210, 210, 210);
            this.buttonDown.NormalBackColor = Color.Transparent;
            this.buttonDown.PressedBorderColor = Color.FromArgb(231, 110, 89);
            this.buttonDown.PressedBackColor = Color.Transparent;
            this.buttonDown.ShowBorder = false;
            this.buttonDown.ShowBackColor = false;
            this.buttonDown.Size = new Size(18, 18);
            this.buttonDown.TabIndex = 0;
            this.buttonDown.UseVisualStyleBackColor = false;
            this.buttonDown.Click += new EventHandler(this.buttonDown_Click);
            // 
            // buttonUp
            // 
            this.buttonUp.BackColor = Color.White;
            this.buttonUp.BackgroundImage = App.Images.ImageResources2.ImageResource38();
            this.buttonUp.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonUp.DisabledImage = null;
            this.buttonUp.HoverImage = App.Images.ImageResources2.ImageResource38();
            this.buttonUp.NormalImage = App.Images.ImageResources2.ImageResource38();
            this.buttonUp.PressedImage = App.Images.ImageResources2.ImageResource38();
            this.buttonUp.DisabledBorderColor = Color.FromArgb(246, 246, 246);
            this.buttonUp.DisabledBackColor = Color.Transparent;
            this.buttonUp.FlatAppearance.BorderColor = Color.White;
            this.buttonUp.FlatAppearance.CheckedBackColor = Color.Transparent;
            this.buttonUp.FlatAppearance.MouseDownBackColor = Color.FromArgb(251, 211, 205);
            this.buttonUp.FlatAppearance.MouseOverBackColor = Color.FromArgb(255, 241, 239);
            this.buttonUp.FlatStyle = FlatStyle.Flat;
            this.buttonUp.ForeColor = Color.Transparent;
            this.buttonUp.HoverBorderColor = Color.FromArgb(231, 110, 89);
            this.buttonUp.HoverBackColor = Color.Transparent;
            this.buttonUp.Location = new Point(269, 539);
            this.buttonUp.Margin = new Padding(0);
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.NormalBorderColor = Color.FromArgb(210, 210, 210);
            this.buttonUp.NormalBackColor = Color.Transparent;
            this.buttonUp.PressedBorderColor = Color.FromArgb(231, 110, 89);
            this.buttonUp.PressedBackColor = Color.Transparent;
            this.buttonUp.ShowBorder = false;
            this.buttonUp.ShowBackColor = false;
            this.buttonUp.Size = new Size(18, 18);
            this.buttonUp.TabIndex = 0;
            this.buttonUp.UseVisualStyleBackColor = false;
            this.buttonUp.Click += new EventHandler(this.buttonUp_Click);
            // 
            // listBox
            // 
            this.listBox.BackColor = Color.White;
            this.listBox.BorderStyle = BorderStyle.None;
            this.listBox.ComplexItems = false;
            this.listBox.Dock = DockStyle.Fill;
            this.listBox.ForeColor = Color.FromArgb(66, 66, 66);
            this.listBox.FormattingEnabled = true;
            this.listBox.ItemBackColor = Color.FromArgb(224, 224, 224);
            this.listBox.SelectedBackColor = Color.FromArgb(255, 58, 24);
            this.listBox.Location = new Point(1, 1);
            this.listBox.Name = "listBox";
            this.listBox.Size = new Size(179, 149);
            this.listBox.TabIndex = 3;
            this.listBox.ItemTextColor = Color.Black;
            this.listBox.SelectedTextColor = Color.White;
            this.listBox.SelectedIndexChanged += new EventHandler(this.listBox_SelectedIndexChanged);
            // 
            // labelDirection
            // 
            this.labelDirection.AutoSize = true;
            this.labelDirection.Font = new Font("Microsoft YaHei", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.labelDirection.ForeColor = Color.FromArgb(64, 64, 64);
            this.labelDirection.Location = new Point(17, 377);
            this.labelDirection.Name = "labelDirection";
            this.labelDirection.Size = new Size(59, 17);
            this.labelDirection.TabIndex = 37;
            this.labelDirection.Text = "基準点";
            // 
            // checkBoxCheckAll
            // 
            this.checkBoxCheckAll.AutoSize = true;
            this.checkBoxCheckAll.BackColor = Color.Transparent;
            this.checkBoxCheckAll.BindData = null;
            this.checkBoxCheckAll.BRectangle = true;
            this.checkBoxCheckAll.Checked = true;
            this.checkBoxCheckAll.CheckState = CheckState.Checked;
            this.checkBoxCheckAll.Font = new Font("Microsoft YaHei", 9f);
            this.checkBoxCheckAll.ForeColor = SystemColors.ActiveCaptionText;
            this.checkBoxCheckAll.Location = new Point(320, 539);
            this.checkBoxCheckAll.Name = "checkBoxCheckAll";
            this.checkBoxCheckAll.Size = new Size(80, 21);
            this.checkBoxCheckAll.TabIndex = 29;
            this.checkBoxCheckAll.Text = "全て選択";
            this.checkBoxCheckAll.UseVisualStyleBackColor = true;
            this.checkBoxCheckAll.CheckStateChanged += new EventHandler(this.checkBoxCheckAll_CheckedChanged);
            // 
            // panelAlign
            // 
            this.panelAlign.BackColor = Color.Transparent;
            this.panelAlign.DrawBottomLine = true;
            this.panelAlign.BorderColor = Color.FromArgb(216, 216, 216);
            this.panelAlign.DrawLeftLine = true;
            this.panelAlign.DrawRightLine = true;
            this.panelAlign.DrawTopLine = true;
            this.panelAlign.ShowBorder = false;
            this.panelAlign.BorderWidth = 2;
            this.panelAlign.Controls.Add(this.buttonParameterVCenter);
            this.panelAlign.Controls.Add(this.buttonParameterTop);
            this.panelAlign.Controls.Add(this.buttonParameterRight);
            this.panelAlign.Controls.Add(this.buttonParameterSlideCenter);
            this.panelAlign.Controls.Add(this.buttonParameterHCenter);
            this.panelAlign.Controls.Add(this.buttonParameterLeft);
            this.panelAlign.Controls.Add(this.buttonParameterBottom);
            this.panelAlign.Location = new Point(78, 29);
            this.panelAlign.Name = "panelAlign";
            this.panelAlign.BottomBorderOffset = 0;
            this.panelAlign.RightBorderOffset = 0;
            this.panelAlign.Size = new Size(235, 28);
            this.panelAlign.TabIndex = 29;
            // 
            // buttonParameterVCenter
            // 
            this.buttonParameterVCenter.BackColor = Color.Transparent;
            this.buttonParameterVCenter.BackgroundImage = ImageResources.ImageResources2.shapeObjectAlignVCenter;
            this.buttonParameterVCenter.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonParameterVCenter.DisabledImage = null;
            this.buttonParameterVCenter.HoverImage = null;
            this.buttonParameterVCenter.NormalImage = ImageResources.ImageResources2.shapeObjectAlignVCenter;
            this.buttonParameterVCenter.PressedImage = null;
            this.buttonParameterVCenter.DisabledBorderColor = Color.White;
            this.buttonParameterVCenter.DisabledBackColor = Color.Transparent;
            this.buttonParameterVCenter.FlatAppearance.BorderColor = Color.White;
            this.buttonParameterVCenter.FlatAppearance.BorderSize = 0;
            this.buttonParameterVCenter.FlatAppearance.CheckedBackColor = Color.FromArgb(255, 59, 24);
            this.buttonParameterVCenter.FlatAppearance.MouseDownBackColor = Color.FromArgb(233, 233, 233);
            this.buttonParameterVCenter.FlatAppearance.MouseOverBackColor = Color.FromArgb(204, 204, 204);
            this.buttonParameterVCenter.FlatStyle = FlatStyle.Flat;
            this.buttonParameterVCenter.ForeColor = Color.Transparent;
            this.buttonParameterVCenter.HoverBorderColor = Color.White;
            this.buttonParameterVCenter.HoverBackColor = Color.Transparent;
            this.buttonParameterVCenter.Location = new Point(156, 3);
            this.buttonParameterVCenter.Margin = new Padding(0);
            this.buttonParameterVCenter.Name = "buttonParameterVCenter";
            this.buttonParameterVCenter.NormalBorderColor = Color.White;
            this.buttonParameterVCenter.NormalBackColor = Color.Transparent;
            this.buttonParameterVCenter.PressedBorderColor = Color.White;
            this.buttonParameterVCenter.PressedBackColor = Color.Transparent;
            this.buttonParameterVCenter.ShowBorder = false;
            this.buttonParameterVCenter.ShowBackColor = false;
            this.buttonParameterVCenter.Size = new Size(18, 18);
            this.buttonParameterVCenter.TabIndex = 0;
            this.buttonParameterVCenter.UseVisualStyleBackColor = false;
            this.buttonParameterVCenter.Click += new EventHandler(this.buttonAlign_Click);
            // 
            // buttonParameterTop
            // 
            this.buttonParameterTop.BackColor = Color.Transparent;
            this.buttonParameterTop.BackgroundImage = ImageResources.ImageResources2.shapeObjectAlignTop;
            this.buttonParameterTop.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonParameterTop.DisabledImage = null;
            this.buttonParameterTop.HoverImage = null;
            this.buttonParameterTop.NormalImage = ImageResources.ImageResources2.shapeObjectAlignTop;
            this.buttonParameterTop.PressedImage = null;
            this.buttonParameterTop.DisabledBorderColor = Color.White;
            this.buttonParameterTop.DisabledBackColor = Color.Transparent;
            this.buttonParameterTop.FlatAppearance.BorderColor = Color.White;
            this.buttonParameterTop.FlatAppearance.BorderSize = 0;
            this.buttonParameterTop.FlatAppearance.CheckedBackColor = Color.FromArgb(255, 59, 24);
            this.buttonParameterTop.FlatAppearance.MouseDownBackColor = Color.FromArgb(233, 233, 233);
            this.buttonParameterTop.FlatAppearance.MouseOverBackColor = Color.FromArgb(204, 204, 204);
            this.buttonParameterTop.FlatStyle = FlatStyle.Flat;
            this.buttonParameterTop.ForeColor = Color.Transparent;
            this.buttonParameterTop.HoverBorderColor = Color.White;
            this.buttonParameterTop.HoverBackColor = Color.Transparent;
            this.buttonParameterTop.Location = new Point(66, 3);
            this.buttonParameterTop.Margin = new Padding(0);
            this.buttonParameterTop.Name = "buttonParameterTop";
            this.buttonParameterTop.NormalBorderColor = Color.White;
            this.buttonParameterTop.NormalBackColor = Color.Transparent;
            this.buttonParameterTop.PressedBorderColor = Color.White;
            this.buttonParameterTop.PressedBackColor = Color.Transparent;
            this.buttonParameterTop.ShowBorder = false;
            this.buttonParameterTop.ShowBackColor = false;
            this.buttonParameterTop.Size = new Size(18, 18);
            this.buttonParameterTop.TabIndex = 0;
            this.buttonParameterTop.UseVisualStyleBackColor = false;
            this.buttonParameterTop.Click += new EventHandler(this.buttonAlign_Click);
            // 
            // buttonParameterRight
            // 
            this.buttonParameterRight.BackColor = Color.Transparent;
            this.buttonParameterRight.BackgroundImage = ImageResources.ImageResources2.shapeObjectAlignRight;
            this.buttonParameterRight.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonParameterRight.DisabledImage = null;
            this.buttonParameterRight.HoverImage = null;
            this.buttonParameterRight.NormalImage = ImageResources.ImageResources2.shapeObjectAlignRight;
            this.buttonParameterRight.PressedImage = null;
            this.buttonParameterRight.DisabledBorderColor = Color.White;
            this.buttonParameterRight.DisabledBackColor = Color.Transparent;
            this.buttonParameterRight.FlatAppearance.BorderColor = Color.White;
            this.buttonParameterRight.FlatAppearance.BorderSize = 0;
            this.buttonParameterRight.FlatAppearance.CheckedBackColor = Color.FromArgb(255, 59, 24);
            this.buttonParameterRight.FlatAppearance.MouseDownBackColor = Color.FromArgb(233, 233, 233);
            this.buttonParameterRight.FlatAppearance.MouseOverBackColor = Color.FromArgb(204, 204, 204);
            this.buttonParameterRight.FlatStyle = FlatStyle.Flat;
            this.buttonParameterRight.ForeColor = Color.Transparent;
            this.buttonParameterRight.HoverBorderColor = Color.White;
            this.buttonParameterRight.HoverBackColor = Color.Transparent;
            this.buttonParameterRight.Location = new Point(36, 3);
            this.buttonParameterRight.Margin = new Padding(0);
            this.buttonParameterRight.Name = "buttonParameterRight";
            this.buttonParameterRight.NormalBorderColor = Color.White;
            this.buttonParameterRight.NormalBackColor = Color.Transparent;
            this.buttonParameterRight.PressedBorderColor = Color.White;
            this.buttonParameterRight.PressedBackColor = Color.Transparent;
            this.buttonParameterRight.ShowBorder = false;
            this.buttonParameterRight.ShowBackColor = false;
            this.buttonParameterRight.Size = new Size(18, 18);
            this.buttonParameterRight.TabIndex = 0;
            this.buttonParameterRight.UseVisualStyleBackColor = false;
            this.buttonParameterRight.Click += new EventHandler(this.buttonAlign_Click);
            // 
            // buttonParameterSlideCenter
            // 
            this.buttonParameterSlideCenter.BackColor = Color.Transparent;
            this.buttonParameterSlideCenter.BackgroundImage = ImageResources.ImageResources2.shapeSlideCenter;
            this.buttonParameterSlideCenter.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonParameterSlideCenter.DisabledImage = null;
            this.buttonParameterSlideCenter.HoverImage = null;
            this.buttonParameterSlideCenter.NormalImage = ImageResources.ImageResources2.shapeSlideCenter;
            this.buttonParameterSlideCenter.PressedImage = null;
            this.buttonParameterSlideCenter.DisabledBorderColor = Color.White;
            this.buttonParameterSlideCenter.DisabledBackColor = Color.Transparent;
            this.buttonParameterSlideCenter.FlatAppearance.BorderColor = Color.White;
            this.buttonParameterSlideCenter.FlatAppearance.BorderSize = 0;
            this.buttonParameterSlideCenter.FlatAppearance.CheckedBackColor = Color.FromArgb(255, 59, 24);
            this.buttonParameterSlideCenter.FlatAppearance.MouseDownBackColor = Color.FromArgb(233, 233, 233);
            this.buttonParameterSlideCenter.FlatAppearance.MouseOverBackColor = Color.FromArgb(204, 204, 204);
            this.buttonParameterSlideCenter.FlatStyle = FlatStyle.Flat;
            this.buttonParameterSlideCenter.ForeColor = Color.Transparent;
            this.buttonParameterSlideCenter.HoverBorderColor = Color.White;
            this.buttonParameterSlideCenter.HoverBackColor = Color.Transparent;
            this.buttonParameterSlideCenter.Location = new Point(186, 3);
            this.buttonParameterSlideCenter.Margin = new Padding(0);
            this.buttonParameterSlideCenter.Name = "buttonParameterSlideCenter";
            this.buttonParameterSlideCenter.NormalBorderColor = Color.White;
            this.buttonParameterSlideCenter.NormalBackColor = Color.Transparent;
            this.buttonParameterSlideCenter.PressedBorderColor = Color.White;
            this.buttonParameterSlideCenter.PressedBackColor = Color.Transparent;
            this.buttonParameterSlideCenter.ShowBorder = false;
            this.buttonParameterSlideCenter.ShowBackColor = false;
            this.buttonParameterSlideCenter.Size = new Size(18, 18);
            this.buttonParameterSlideCenter.TabIndex = 0;
            this.buttonParameterSlideCenter.UseVisualStyleBackColor = false;
            this.buttonParameterSlideCenter.Click += new EventHandler(this.buttonAlign_Click);
            // 
            // buttonParameterHCenter
            // 
            this.buttonParameterHCenter.BackColor = Color.Transparent;
            this.buttonParameterHCenter.BackgroundImage = ImageResources.ImageResources2.shapeObjectAlignHCenter;
            this.buttonParameterHCenter.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonParameterHCenter.DisabledImage = null;
            this.buttonParameterHCenter.HoverImage = null;
            this.buttonParameterHCenter.NormalImage = ImageResources.ImageResources2.shapeObjectAlignHCenter;
            this.buttonParameterHCenter.PressedImage = null;
            this.buttonParameterHCenter.DisabledBorderColor = Color.White;
            this.buttonParameterHCenter.DisabledBackColor = Color.Transparent;
            this.buttonParameterHCenter.FlatAppearance.BorderColor = Color.White;
            this.buttonParameterHCenter.FlatAppearance.BorderSize = 0;
            this.buttonParameterHCenter.FlatAppearance.CheckedBackColor = Color.FromArgb(255, 59, 24);
            this.buttonParameterHCenter.FlatAppearance.MouseDownBackColor = Color.FromArgb(233, 233, 233);
            this.buttonParameterHCenter.FlatAppearance.MouseOverBackColor = Color.FromArgb(204, 204, 204);
            this.buttonParameterHCenter.FlatStyle = FlatStyle.Flat;
            this.buttonParameterHCenter.ForeColor = Color.Transparent;
            this.buttonParameterHCenter.HoverBorderColor = Color.White;
            this.buttonParameterHCenter.HoverBackColor = Color.Transparent;
            this.buttonParameterHCenter.Location = new Point(126, 3);
            this.buttonParameterHCenter.Margin = new Padding(0);
            this.buttonParameterHCenter.Name = "buttonParameterHCenter";
            this.buttonParameterHCenter.NormalBorderColor = Color.White;
            this.buttonParameterHCenter.NormalBackColor = Color.Transparent;
            this.buttonParameterHCenter.PressedBorderColor = Color.White;
            this.buttonParameterHCenter.PressedBackColor = Color.Transparent;
            this.buttonParameterHCenter.ShowBorder = false;
            this.buttonParameterHCenter.ShowBackColor = false;
            this.buttonParameterHCenter.Size = new Size(18, 18);
            this.buttonParameterHCenter.TabIndex = 0;
            this.buttonParameterHCenter.UseVisualStyleBackColor = false;
            this.buttonParameterHCenter.Click += new EventHandler(this.buttonAlign_Click);
            // 
            // buttonParameterLeft
            // 
            this.buttonParameterLeft.BackColor = Color.Transparent;
            this.buttonParameterLeft.BackgroundImage = ImageResources.ImageResources2.shapeObjectAlignLeft;
            this.buttonParameterLeft.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonParameterLeft.DisabledImage = null;
            this.buttonParameterLeft.HoverImage = null;
            this.buttonParameterLeft.NormalImage = ImageResources.ImageResources2.shapeObjectAlignLeft;
            this.buttonParameterLeft.PressedImage = null;
            this.buttonParameterLeft.DisabledBorderColor = Color.White;
            this.buttonParameterLeft.DisabledBackColor = Color.Transparent;
            this.buttonParameterLeft.FlatAppearance.BorderColor = Color.White;
            this.buttonParameterLeft.FlatAppearance.BorderSize = 0;
            this.buttonParameterLeft.FlatAppearance.CheckedBackColor = Color.FromArgb(255, 59, 24);
            this.buttonParameterLeft.FlatAppearance.MouseDownBackColor = Color.FromArgb(233, 233, 233);
            this.buttonParameterLeft.FlatAppearance.MouseOverBackColor = Color.FromArgb(204, 204, 204);
            this.buttonParameterLeft.FlatStyle = FlatStyle.Flat;
            this.buttonParameterLeft.ForeColor = Color.Transparent;
            this.buttonParameterLeft.HoverBorderColor = Color.White;
            this.buttonParameterLeft.HoverBackColor = Color.Transparent;
            this.buttonParameterLeft.Location = new Point(6, 3);
            this.buttonParameterLeft.Margin = new Padding(0);
            this.buttonParameterLeft.Name = "buttonParameterLeft";
            this.buttonParameterLeft.NormalBorderColor = Color.White;
            this.buttonParameterLeft.NormalBackColor = Color.Transparent;
            this.buttonParameterLeft.PressedBorderColor = Color.White;
            this.buttonParameterLeft.PressedBackColor = Color.Transparent;
            this.buttonParameterLeft.ShowBorder = false;
            this.buttonParameterLeft.ShowBackColor = false;
            this.buttonParameterLeft.Size = new Size(18, 18);
            this.buttonParameterLeft.TabIndex = 0;
            this.buttonParameterLeft.UseVisualStyleBackColor = false;
            this.buttonParameterLeft.Click += new EventHandler(this.buttonAlign_Click);
            // 
            // buttonParameterBottom
            // 
            this.buttonParameterBottom.BackColor = Color.Transparent;
            this.buttonParameterBottom.BackgroundImage = ImageResources.ImageResources2.shapeObjectAlignBottom;
            this.buttonParameterBottom.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonParameterBottom.DisabledImage = null;
            this.buttonParameterBottom.HoverImage = null;
            this.buttonParameterBottom.NormalImage = ImageResources.ImageResources2.shapeObjectAlignBottom;
            this.buttonParameterBottom.PressedImage = null;
            this.buttonParameterBottom.DisabledBorderColor = Color.White;
            this.buttonParameterBottom.DisabledBackColor = Color.Transparent;
            this.buttonParameterBottom.FlatAppearance.BorderColor = Color.White;
            this.buttonParameterBottom.FlatAppearance.BorderSize = 0;
            this.buttonParameterBottom.FlatAppearance.CheckedBackColor = Color.FromArgb(255, 59, 24);
            this.buttonParameterBottom.FlatAppearance.MouseDownBackColor = Color.FromArgb(233, 233, 233);
            this.buttonParameterBottom.FlatAppearance.MouseOverBackColor = Color.FromArgb(204, 204, 204);
            this.buttonParameterBottom.FlatStyle = FlatStyle.Flat;
            this.buttonParameterBottom.ForeColor = Color.Transparent;
            this.buttonParameterBottom.HoverBorderColor = Color.White;
            this.buttonParameterBottom.HoverBackColor = Color.Transparent;
            this.buttonParameterBottom.Location = new Point(96, 3);
            this.buttonParameterBottom.Margin = new Padding(0);
            this.buttonParameterBottom.Name = "buttonParameterBottom";
            this.buttonParameterBottom.NormalBorderColor = Color.White;
            this.buttonParameterBottom.NormalBackColor = Color.Transparent;
            this.buttonParameterBottom.PressedBorderColor = Color.White;
            this.buttonParameterBottom.PressedBackColor = Color.Transparent;
            this.buttonParameterBottom.ShowBorder = false;
            this.buttonParameterBottom.ShowBackColor = false;
            this.buttonParameterBottom.Size = new Size(18, 18);
            this.buttonParameterBottom.TabIndex = 0;
            this.buttonParameterBottom.UseVisualStyleBackColor = false;
            this.buttonParameterBottom.Click += new EventHandler(this.buttonAlign_Click);
            // 
            // buttonParameterSave
            // 
            this.buttonParameterSave.BackColor = Color.Transparent;
            this.buttonParameterSave.BackgroundImage = ImageResources.ImageResources2.saveToFile;
            this.buttonParameterSave.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonParameterSave.DisabledImage = null;
            this.buttonParameterSave.HoverImage = null;
            this.buttonParameterSave.NormalImage = ImageResources.ImageResources2.saveToFile;
            this.buttonParameterSave.PressedImage = null;
            this.buttonParameterSave.DisabledBorderColor = Color.White;
            this.buttonParameterSave.DisabledBackColor = Color.Transparent;
            this.buttonParameterSave.FlatAppearance.BorderColor = Color.White;
            this.buttonParameterSave.FlatAppearance.BorderSize = 0;
            this.buttonParameterSave.FlatAppearance.CheckedBackColor = Color.FromArgb(255, 59, 24);
            this.buttonParameterSave.FlatAppearance.MouseDownBackColor = Color.FromArgb(233, 233, 233);
            this.buttonParameterSave.FlatAppearance.MouseOverBackColor = Color.FromArgb(204, 204, 204);
            this.buttonParameterSave.FlatStyle = FlatStyle.Flat;
            this.buttonParameterSave.ForeColor = Color.Transparent;
            this.buttonParameterSave.HoverBorderColor = Color.White;
            this.buttonParameterSave.HoverBackColor = Color.Transparent;
            this.buttonParameterSave.Location = new Point(96, 5);
            this.buttonParameterSave.Margin = new Padding(0);
            this.buttonParameterSave.Name = "buttonParameterSave";
            this.buttonParameterSave.NormalBorderColor = Color.White;
            this.buttonParameterSave.NormalBackColor = Color.Transparent;
            this.buttonParameterSave.PressedBorderColor = Color.White;
            this.buttonParameterSave.PressedBackColor = Color.Transparent;
            this.buttonParameterSave.ShowBorder = false;
            this.buttonParameterSave.ShowBackColor = false;
            this.buttonParameterSave.Size = new Size(18, 18);
            this.buttonParameterSave.TabIndex = 0;
            this.buttonParameterSave.UseVisualStyleBackColor = false;
            this.buttonParameterSave.Click += new EventHandler(this.buttonParameterSave_Click);
            // 
            // buttonParameterHPos
            // 
            this.buttonParameterHPos.BackColor = Color.Transparent;
            this.buttonParameterHPos.BackgroundImage = ImageResources.ImageResources2.shapeObjectAlignHPos;
            this.buttonParameterHPos.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonParameterHPos.DisabledImage = null;
            this.buttonParameterHPos.HoverImage = null;
            this.buttonParameterHPos.NormalImage = ImageResources.ImageResources2.shapeObjectAlignHPos;
            this.buttonParameterHPos.PressedImage = null;
            this.buttonParameterHPos.DisabledBorderColor = Color.White;
            this.buttonParameterHPos.DisabledBackColor = Color.Transparent;
            this.buttonParameterHPos.FlatAppearance.BorderColor = Color.White;
            this.buttonParameterHPos.FlatAppearance.BorderSize = 0;
            this.buttonParameterHPos.FlatAppearance.CheckedBackColor = Color.FromArgb(255, 59, 24);
            this.buttonParameterHPos.FlatAppearance.MouseDownBackColor = Color.FromArgb(233, 233, 233);
            this.buttonParameterHPos.FlatAppearance.MouseOverBackColor = Color.FromArgb(204, 204, 204);
            this.buttonParameterHPos.FlatStyle = FlatStyle.Flat;
            this.buttonParameterHPos.ForeColor = Color.Transparent;
            this.buttonParameterHPos.HoverBorderColor = Color.White;
            this.buttonParameterHPos.HoverBackColor = Color.Transparent;
            this.buttonParameterHPos.Location = new Point(6, 5);
            this.buttonParameterHPos.Margin = new Padding(0);
            this.buttonParameterHPos.Name = "buttonParameterHPos";
            this.buttonParameterHPos.NormalBorderColor = Color.White;
            this.buttonParameterHPos.NormalBackColor = Color.Transparent;
            this.buttonParameterHPos.PressedBorderColor = Color.White;
            this.buttonParameterHPos.PressedBackColor = Color.Transparent;
            this.buttonParameterHPos.ShowBorder = false;
            this.buttonParameterHPos.ShowBackColor = false;
            this.buttonParameterHPos.Size = new Size(18, 18);
            this.buttonParameterHPos.TabIndex = 0;
            this.buttonParameterHPos.UseVisualStyleBackColor = false;
            this.buttonParameterHPos.Click += new EventHandler(this.buttonParameterHPos_Click);
            // 
            // buttonParameterCenter
            // 
            this.buttonParameterCenter.BackColor = Color.Transparent;
            this.buttonParameterCenter.BackgroundImage = ImageResources.ImageResources2.shapeObjectAlignCenter;
            this.buttonParameterCenter.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonParameterCenter.DisabledImage = null;
            this.buttonParameterCenter.HoverImage = null;
            this.buttonParameterCenter.NormalImage = ImageResources.ImageResources2.shapeObjectAlignCenter;
            this.buttonParameterCenter.PressedImage = null;
            this.buttonParameterCenter.DisabledBorderColor = Color.White;
            this.buttonParameterCenter.DisabledBackColor = Color.Transparent;
            this.buttonParameterCenter.FlatAppearance.BorderColor = Color.White;
            this.buttonParameterCenter.FlatAppearance.BorderSize = 0;
            this.buttonParameterCenter.FlatAppearance.CheckedBackColor = Color.FromArgb(255, 59, 24);
            this.buttonParameterCenter.FlatAppearance.MouseDownBackColor = Color.FromArgb(233, 233, 233);
            this.buttonParameterCenter.FlatAppearance.MouseOverBackColor = Color.FromArgb(204, 204, 204);
            this.buttonParameterCenter.FlatStyle = FlatStyle.Flat;
            this.buttonParameterCenter.ForeColor = Color.Transparent;
            this.buttonParameterCenter.HoverBorderColor = Color.White;
            this.buttonParameterCenter.HoverBackColor = Color.Transparent;
            this.buttonParameterCenter.Location = new Point(66, 5);
            this.buttonParameterCenter.Margin = new Padding(0);
            this.buttonParameterCenter.Name = "buttonParameterCenter";
            this.buttonParameterCenter.NormalBorderColor = Color.White;
            this.buttonParameterCenter.NormalBackColor = Color.Transparent;
            this.buttonParameterCenter.PressedBorderColor = Color.White;
            this.buttonParameterCenter.PressedBackColor = Color.Transparent;
            this.buttonParameterCenter.ShowBorder = false;
            this.buttonParameterCenter.ShowBackColor = false;
            this.buttonParameterCenter.Size = new Size(18, 18);
            this.buttonParameterCenter.TabIndex = 0;
            this.buttonParameterCenter.UseVisualStyleBackColor = false;
            this.buttonParameterCenter.Click += new EventHandler(this.buttonParameterCenter_Click);
            // 
            // buttonParameterVPos
            // 
            this.buttonParameterVPos.BackColor = Color.Transparent;
            this.buttonParameterVPos.BackgroundImage = ImageResources.ImageResources2.shapeObjectAlignVPos;
            this.buttonParameterVPos.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonParameterVPos.DisabledImage = null;
            this.buttonParameterVPos.HoverImage = null;
            this.buttonParameterVPos.NormalImage = ImageResources.ImageResources2.shapeObjectAlignVPos;
            this.buttonParameterVPos.PressedImage = null;
            this.buttonParameterVPos.DisabledBorderColor = Color.White;
            this.buttonParameterVPos.DisabledBackColor = Color.Transparent;
            this.buttonParameterVPos.FlatAppearance.BorderColor = Color.White;
            this.buttonParameterVPos.FlatAppearance.BorderSize = 0;
            this.buttonParameterVPos.FlatAppearance.CheckedBackColor = Color.FromArgb(255, 59, 24);
            this.buttonParameterVPos.FlatAppearance.MouseDownBackColor = Color.FromArgb(233, 233, 233);
            this.buttonParameterVPos.FlatAppearance.MouseOverBackColor = Color.FromArgb(204, 204, 204);
            this.buttonParameterVPos.FlatStyle = FlatStyle.Flat;
            this.buttonParameterVPos.ForeColor = Color.Transparent;
            this.buttonParameterVPos.HoverBorderColor = Color.White;
            this.buttonParameterVPos.HoverBackColor = Color.Transparent;
            this.buttonParameterVPos.Location = new Point(36, 5);
            this.buttonParameterVPos.Margin = new Padding(0);
            this.buttonParameterVPos.Name = "buttonParameterVPos";
            this.buttonParameterVPos.NormalBorderColor = Color.White;
            this.buttonParameterVPos.NormalBackColor = Color.Transparent;
            this.buttonParameterVPos.PressedBorderColor = Color.White;
            this.buttonParameterVPos.PressedBackColor = Color.Transparent;
            this.buttonParameterVPos.ShowBorder = false;
            this.buttonParameterVPos.ShowBackColor = false;
            this.buttonParameterVPos.Size = new Size(18, 18);
            this.buttonParameterVPos.TabIndex = 0;
            this.buttonParameterVPos.UseVisualStyleBackColor = false;
            this.buttonParameterVPos.Click += new EventHandler(this.buttonParameterVPos_Click);
            // 
            // panelMain
            // 
            this.panelMain.BackgroundImageLayout = ImageLayout.Stretch;
            this.panelMain.DrawBottomLine = true;
            this.panelMain.BorderColor = Color.FromArgb(216, 216, 216);
            this.panelMain.DrawLeftLine = true;
            this.panelMain.DrawRightLine = true;
            this.panelMain.DrawTopLine = true;
            this.panelMain.ShowBorder = false;
            this.panelMain.BorderWidth = 2;
            this.panelMain.Controls.Add(this.comboBoxDirection);
            this.panelMain.Controls.Add(this.buttonUp);
            this.panelMain.Controls.Add(this.buttonDown);
            this.panelMain.Controls.Add(this.panelList);
            this.panelMain.Controls.Add(this.labelHeader);
            this.panelMain.Controls.Add(this.curvePreview);
            this.panelMain.Controls.Add(this.panelSize);
            this.panelMain.Controls.Add(this.labelSize);
            this.panelMain.Controls.Add(this.panelOffset);
            this.panelMain.Controls.Add(this.labelOffset);
            this.panelMain.Controls.Add(this.checkBoxCheckAll);
            this.panelMain.Controls.Add(this.labelTarget);
            this.panelMain.Controls.Add(this.labelDirection);
            this.panelMain.Controls.Add(this.panelAnchor);
            this.panelMain.Controls.Add(this.panelPosition);
            this.panelMain.Controls.Add(this.panelAlign);
            this.panelMain.Controls.Add(this.labelAnchor);
            this.panelMain.Controls.Add(this.labelPosition);
            this.panelMain.Controls.Add(this.labelAlign);
            this.panelMain.Location = new Point(12, 45);
            this.panelMain.Name = "panelMain";
            this.panelMain.BottomBorderOffset = 0;
            this.panelMain.RightBorderOffset = 0;
            this.panelMain.Size = new Size(395, 571);
            this.panelMain.TabIndex = 28;
            // 
            // comboBoxDirection
            // 
            this.comboBoxDirection.BackColor = Color.White;
            this.comboBoxDirection.SetTag(null);
            this.comboBoxDirection.DrawMode = DrawMode.OwnerDrawVariable;
            this.comboBoxDirection.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxDirection.FlatStyle = FlatStyle.Flat;
            this.comboBoxDirection.Font = new Font("Microsoft YaHei", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.comboBoxDirection.ForeColor = Color.Black;
            this.comboBoxDirection.FormattingEnabled = true;
            this.comboBoxDirection.SetArrowColor(Color.Black);
            this.comboBoxDirection.SetItemHeight(15);
            this.comboBoxDirection.Items.AddRange(new object[] { "中心", "始点", "終点" });
            this.comboBoxDirection.Location = new Point(81, 377);
            this.comboBoxDirection.MaxDropDownItems = 100;
            this.comboBoxDirection.Name = "comboBoxDirection";
            this.comboBoxDirection.SetHighlightColor(Color.FromArgb(234, 234, 234));
            this.comboBoxDirection.Size = new Size(180, 21);
            this.comboBoxDirection.TabIndex = 46;
            // 
            // panelList
            // 
            this.panelList.DrawBottomLine = true;
            this.panelList.BorderColor = Color.FromArgb(216, 216, 216);
            this.panelList.DrawLeftLine = true;
            this.panelList.DrawRightLine = true;
            this.panelList.DrawTopLine = true;
            this.panelList.ShowBorder = true;
            this.panelList.BorderWidth = 2;
            this.panelList.Controls.Add(this.listBox);
            this.panelList.Location = new Point(80, 409);
            this.panelList.Name = "panelList";
            this.panelList.BottomBorderOffset = 0;
            this.panelList.RightBorderOffset = 0;
            this.panelList.Padding = new Padding(1);
            this.panelList.Size = new Size(181, 151);
            this.panelList.TabIndex = 45;
            // 
            // labelHeader
            // 
            this.labelHeader.Font = new Font("Microsoft YaHei", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.labelHeader.ForeColor = Color.Black;
            this.labelHeader.Location = new Point(4, 6);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new Size(56, 17);
            this.labelHeader.TabIndex = 43;
            this.labelHeader.Text = "整列";
            this.labelHeader.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // curvePreview
            // 
            this.curvePreview.BackColor = Color.White;
            this.curvePreview.ShowBorder = true;
            this.curvePreview.BorderColor = Color.FromArgb(164, 164, 164);
            this.curvePreview.LeftPadding = 1;
            this.curvePreview.Location = new Point(267, 377);
            this.curvePreview.Name = "curvePreview";
            this.curvePreview.Padding = new Padding(2);
            this.curvePreview.CanvasColor = Color.White;
            this.curvePreview.ShowPoints = true;
            this.curvePreview.Size = new Size(127, 156);
            this.curvePreview.TabIndex = 0;
            this.curvePreview.TabStop = false;
            this.curvePreview.BottomPadding = 1;
            this.curvePreview.Click += new EventHandler(this.curvePreview_Click);
            // 
            // panelSize
            // 
            this.panelSize.BackColor = Color.Transparent;
            this.panelSize.DrawBottomLine = true;
            this.panelSize.BorderColor = Color.FromArgb(216, 216, 216);
            this.panelSize.DrawLeftLine = true;
            this.panelSize.DrawRightLine = true;
            this.panelSize.DrawTopLine = true;
            this.panelSize.ShowBorder = false;
            this.panelSize.BorderWidth = 2;
            this.panelSize.Controls.Add(this.textBoxHeight);
            this.panelSize.Controls.Add(this.textBoxWidth);
            this.panelSize.Controls.Add(this.numericHeight);
            this.panelSize.Controls.Add(this.numericWidth);
            this.panelSize.Controls.Add(this.labelHeight);
            this.panelSize.Controls.Add(this.labelWidth);
            this.panelSize.Controls.Add(this.checkBoxWHRatio);
            this.panelSize.Location = new Point(21, 266);
            this.panelSize.Name = "panelSize";
            this.panelSize.BottomBorderOffset = 0;
            this.panelSize.RightBorderOffset = 0;
            this.panelSize.Size = new Size(374, 83);
            this.panelSize.TabIndex = 41;
            // 
            // textBoxHeight
            // 
            this.textBoxHeight.BoundControl = null;
            this.textBoxHeight.SetTagValue(null);
            this.textBoxHeight.LayoutType = NumericUpDown2.LayoutKind.TextWithUnit;
            this.textBoxHeight.DecimalPlaces = 2;
            this.textBoxHeight.Font = new Font("Microsoft YaHei", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.textBoxHeight.ShowUnit = true;
            this.textBoxHeight.SetHideSelection(true);
            this.textBoxHeight.ImeMode = ImeMode.Disable;
            this.textBoxHeight.StepSize = 1f;
            this.textBoxHeight.ValueType = App.Controls2.NumericTextBox.InputType.Decimal;
            this.textBoxHeight.Location = new Point(241, 30);
            this.textBoxHeight.Margin = new Padding(1);
            this.textBoxHeight.MaximumValue = 100000d;
            this.textBoxHeight.SetMaxLength(32767);
            this.textBoxHeight.MinimumValue = 1d;
            this.textBoxHeight.MinimumSize = new Size(0, 18);
            this.textBoxHeight.MixedState = false;
            this.textBoxHeight.SetMultiline(true);
            this.textBoxHeight.Name = "textBoxHeight";
            this.textBoxHeight.Size = new Size(133, 21);
            this.textBoxHeight.UnitSuffix = "%";
            this.textBoxHeight.TabIndex = 88;
            this.textBoxHeight.Text = "100.00";
            this.textBoxHeight.SetTextAlign(HorizontalAlignment.Left);
            this.textBoxHeight.TextColor = SystemColors.WindowText;
            this.textBoxHeight.AddValueChangedHandler(new EventHandler(this.textBoxHeight_TextChanged));
            // 
            // textBoxWidth
            // 
            this.textBoxWidth.BoundControl = null;
            this.textBoxWidth.SetTagValue(null);
            this.textBoxWidth.LayoutType = NumericUpDown2.LayoutKind.TextWithUnit;
            this.textBoxWidth.DecimalPlaces = 2;
            this.textBoxWidth.Font = new Font("Microsoft YaHei", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.textBoxWidth.ShowUnit = true;
            this.textBoxWidth.SetHideSelection(true);
            this.textBoxWidth.ImeMode = ImeMode.Disable;
            this.textBoxWidth.StepSize = 1f;
            this.textBoxWidth.ValueType = App.Controls2.NumericTextBox.InputType.Decimal;
            this.textBoxWidth.Location = new Point(241, 3);
            this.textBoxWidth.Margin = new Padding(1);
            this.textBoxWidth.MaximumValue = 100000d;
            this.textBoxWidth.SetMaxLength(32767);
            this.textBoxWidth.MinimumValue = 1d;
            this.textBoxWidth.MinimumSize = new Size(0, 18);
            this.textBoxWidth.MixedState = false;
            this.textBoxWidth.SetMultiline(true);
            this.textBoxWidth.Name = "textBoxWidth";
            this.textBoxWidth.Size = new Size(133, 21);
            this.textBoxWidth.UnitSuffix = "%";
            this.textBoxWidth.TabIndex = 88;
            this.textBoxWidth.Text = "100.00";
            this.textBoxWidth.SetTextAlign(HorizontalAlignment.Left);
            this.textBoxWidth.TextColor = SystemColors.WindowText;
            this.textBoxWidth.AddValueChangedHandler(new EventHandler(this.textBoxWidth_TextChanged));
            // 
            // numericHeight
            // 
            this.numericHeight.BackColor = Color.Transparent;
            this.numericHeight.BarBorderColor = Color.FromArgb(209, 209, 209);
            this.numericHeight.BarColor = Color.FromArgb(209, 209, 209);
            this.numericHeight.BarInnerColor = Color.White;
            this.numericHeight.ThumbImage = null;
            this.numericHeight.ThumbSize = new Size(8, 8);
            this.numericHeight.Style = TrackSlider.SliderStyle.Flat;
            this.numericHeight.ElapsedBarColor = Color.FromArgb(219, 92, 70);
            this.numericHeight.ElapsedBorderColor = Color.FromArgb(219, 92, 70);
            this.numericHeight.LargeChange = 5u;
            this.numericHeight.Location = new Point(39, 30);
            this.numericHeight.Maximum = 100000;
            this.numericHeight.Minimum = 1;
            this.numericHeight.Name = "numericHeight";
            this.numericHeight.RightToLeft = RightToLeft.No;
            this.numericHeight.Size = new Size(201, 18);
            this.numericHeight.SmallChange = 1u;
            this.numericHeight.TabIndex = 87;
            this.numericHeight.ThumbBorderColor = Color.FromArgb(164, 164, 164);
            this.numericHeight.ThumbHoverBorderColor = Color.FromArgb(164, 164, 164);
            this.numericHeight.ThumbColor = Color.White;
            this.numericHeight.ThumbRoundRectSize = new Size(6, 6);
            this.numericHeight.ThumbWidth = 8;
            this.numericHeight.BarThickness = 6;
            this.numericHeight.Value = 10000;
            this.numericHeight.ValueChanged += new EventHandler(this.numericHeight_ValueChanged);
            // 
            // numericWidth
            // 
            this.numericWidth.BackColor = Color.Transparent;
            this.numericWidth.BarBorderColor = Color.FromArgb(209, 209, 209);
            this.numericWidth.BarColor = Color.FromArgb(209, 209, 209);
            this.numericWidth.BarInnerColor = Color.White;
            this.numericWidth.ThumbImage = null;
            this.numericWidth.ThumbSize = new Size(8, 8);
            this.numericWidth.Style = TrackSlider.SliderStyle.Flat;
            this.numericWidth.ElapsedBarColor = Color.FromArgb(219, 92, 70);
            this.numericWidth.ElapsedBorderColor = Color.FromArgb(219, 92, 70);
            this.numericWidth.LargeChange = 5u;
            this.numericWidth.Location = new Point(39, 3);
            this.numericWidth.Maximum = 100000;
            this.numericWidth.Minimum = 1;
            this.numericWidth.Name = "numericWidth";
            this.numericWidth.RightToLeft = RightToLeft.No;
            this.numericWidth.Size = new Size(201, 18);
            this.numericWidth.SmallChange = 1u;
            this.numericWidth.TabIndex = 87;
            this.numericWidth.ThumbBorderColor = Color.FromArgb(164, 164, 164);
            this.numericWidth.ThumbHoverBorderColor = Color.Gray;
            this.numericWidth.ThumbColor = Color.White;
            this.numericWidth.ThumbRoundRectSize = new Size(6, 6);
            this.numericWidth.ThumbWidth = 8;
            this.numericWidth.BarThickness = 6;
            this.numericWidth.Value = 10000;
            this.numericWidth.ValueChanged += new EventHandler(this.numericWidth_ValueChanged);
            // 
            // labelHeight
            // 
            this.labelHeight.Font = new Font("Microsoft YaHei", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.labelHeight.ForeColor = Color.Black;
            this.labelHeight.Location = new Point(4, 30);
            this.labelHeight.Name = "labelHeight";
            this.labelHeight.Size = new Size(37, 17);
            this.labelHeight.TabIndex = 42;
            this.labelHeight.Text = "高さ";
            this.labelHeight.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelWidth
            // 
            this.labelWidth.Font = new Font("Microsoft YaHei", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.labelWidth.ForeColor = Color.Black;
            this.labelWidth.Location = new Point(3, 3);
            this.labelWidth.Name = "labelWidth";
            this.labelWidth.Size = new Size(37, 17);
            this.labelWidth.TabIndex = 42;
            this.labelWidth.Text = "幅";
            this.labelWidth.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // checkBoxWHRatio
            // 
            this.checkBoxWHRatio.AutoSize = true;
            this.checkBoxWHRatio.BackColor = Color.Transparent;
            this.checkBoxWHRatio.BindData = null;
            this.checkBoxWHRatio.BRectangle = true;
            this.checkBoxWHRatio.Font = new Font("Microsoft YaHei", 9f);
            this.checkBoxWHRatio.ForeColor = SystemColors.ActiveCaptionText;
            this.checkBoxWHRatio.Location = new Point(4, 59);
            this.checkBoxWHRatio.Name = "checkBoxWHRatio";
            this.checkBoxWHRatio.Size = new Size(111, 21);
            this.checkBoxWHRatio.TabIndex = 29;
            this.checkBoxWHRatio.Text = "縦横比を固定";
            this.checkBoxWHRatio.UseVisualStyleBackColor = true;
            this.checkBoxWHRatio.CheckStateChanged += new EventHandler(this.checkBoxWHRatio_CheckedChanged);
            // 
            // labelSize
            // 
            this.labelSize.Font = new Font("Microsoft YaHei", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.labelSize.ForeColor = Color.Black;
            this.labelSize.Location = new Point(1, 237);
            this.labelSize.Name = "labelSize";
            this.labelSize.Size = new Size(59, 17);
            this.labelSize.TabIndex = 42;
            this.labelSize.Text = "サイズ";
            this.labelSize.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panelOffset
            // 
            this.panelOffset.BackColor = Color.Transparent;
            this.panelOffset.DrawBottomLine = true;
            this.panelOffset.BorderColor = Color.FromArgb(216, 216, 216);
            this.panelOffset.DrawLeftLine = true;
            this.panelOffset.DrawRightLine = true;
            this.panelOffset.DrawTopLine = true;
            this.panelOffset.ShowBorder = false;
            this.panelOffset.BorderWidth = 2;
            this.panelOffset.Controls.Add(this.numericY);
            this.panelOffset.Controls.Add(this.numericX);
            this.panelOffset.Controls.Add(this.textBoxY);
            this.panelOffset.Controls.Add(this.textBoxX);
            this.panelOffset.Controls.Add(this.labelX);
            this.panelOffset.Controls.Add(this.labelY);
            this.panelOffset.Location = new Point(21, 161);
            this.panelOffset.Name = "panelOffset";
            this.panelOffset.BottomBorderOffset = 0;
            this.panelOffset.RightBorderOffset = 0;
            this.panelOffset.Size = new Size(374, 61);
            this.panelOffset.TabIndex = 41;
            // 
            // numericY
            // 
            this.numericY.BackColor = Color.Transparent;
            this.numericY.BarBorderColor = Color.FromArgb(209, 209, 209);
            this.numericY.BarColor = Color.FromArgb(209, 209, 209);
            this.numericY.BarInnerColor = Color.White;
            this.numericY.ThumbImage = null;
            this.numericY.ThumbSize = new Size(8, 8);
            this.numericY.Style = TrackSlider.SliderStyle.Flat;
            this.numericY.ElapsedBarColor = Color.FromArgb(219, 92, 70);
            this.numericY.ElapsedBorderColor = Color.FromArgb(219, 92, 70);
            this.numericY.LargeChange = 5u;
            this.numericY.Location = new Point(38, 33);
            this.numericY.Minimum = -100;
            this.numericY.Name = "numericY";
            this.numericY.RightToLeft = RightToLeft.No;
            this.numericY.Size = new Size(201, 18);
            this.numericY.SmallChange = 1u;
            this.numericY.TabIndex = 87;
            this.numericY.ThumbBorderColor = Color.FromArgb(164, 164, 164);
            this.numericY.ThumbHoverBorderColor = Color.Gray;
            this.numericY.ThumbColor = Color.White;
            this.numericY.ThumbRoundRectSize = new Size(6, 6);
            this.numericY.ThumbWidth = 8;
            this.numericY.BarThickness = 6;
            this.numericY.Value = 0;
            this.numericY.ValueChanged += new EventHandler(this.numericY_ValueChanged);
            // 
            // numericX
            // 
            this.numericX.BackColor = Color.Transparent;
            this.numericX.BarBorderColor = Color.FromArgb(209, 209, 209);
            this.numericX.BarColor = Color.FromArgb(209, 209, 209);
            this.numericX.BarInnerColor = Color.White;
            this.numericX.ThumbImage = null;
            this.numericX.ThumbSize = new Size(8, 8);
            this.numericX.Style = TrackSlider.SliderStyle.Flat;
            this.numericX.ElapsedBarColor = Color.FromArgb(219, 92, 70);
            this.numericX.ElapsedBorderColor = Color.FromArgb(219, 92, 70);
            this.numericX.LargeChange = 5u;
            this.numericX.Location = new Point(38, 3);
            this.numericX.Minimum = -100;
            this.numericX.Name = "numericX";
            this.numericX.RightToLeft = RightToLeft.No;
            this.numericX.Size = new Size(201, 18);
            this.numericX.SmallChange = 1u;
            this.numericX.TabIndex = 87;
            this.numericX.ThumbBorderColor = Color.FromArgb(164, 164, 164);
            this.numericX.ThumbHoverBorderColor = Color.Gray;
            this.numericX.ThumbColor = Color.White;
            this.numericX.ThumbRoundRectSize = new Size(6, 6);
            this.numericX.ThumbWidth = 8;
            this.numericX.BarThickness = 6;
            this.numericX.Value = 0;
            this.numericX.ValueChanged += new EventHandler(this.numericX_ValueChanged);
            // 
            // textBoxY
            // 
            this.textBoxY.BoundControl = null;
            this.textBoxY.SetTagValue(null);
            this.textBoxY.LayoutType = NumericUpDown2.LayoutKind.TextWithUnit;
            this.textBoxY.DecimalPlaces = 2;
            this.textBoxY.Font = new Font("Microsoft YaHei", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.textBoxY.ShowUnit = true;
            this.textBoxY.SetHideSelection(true);
            this.textBoxY.ImeMode = ImeMode.Disable;
            this.textBoxY.StepSize = 0.1f;
            this.textBoxY.ValueType = App.Controls2.NumericTextBox.InputType.Decimal;
            this.textBoxY.Location = new Point(241, 32);
            this.textBoxY.Margin = new Padding(1);
            this.textBoxY.MaximumValue = 10d;
            this.textBoxY.SetMaxLength(32767);
            this.textBoxY.MinimumValue = -10d;
            this.textBoxY.MinimumSize = new Size(0, 18);
            this.textBoxY.MixedState = false;
            this.textBoxY.SetMultiline(true);
            this.textBoxY.Name = "textBoxY";
            this.textBoxY.Size = new Size(132, 20);
            this.textBoxY.UnitSuffix = "cm";
            this.textBoxY.TabIndex = 88;
            this.textBoxY.Text = "0.00";
            this.textBoxY.SetTextAlign(HorizontalAlignment.Left);
            this.textBoxY.TextColor = SystemColors.WindowText;
            this.textBoxY.AddValueChangedHandler(new EventHandler(this.textBoxY_TextChanged));
            // 
            // textBoxX
            // 
            this.textBoxX.BoundControl = null;
            this.textBoxX.SetTagValue(null);
            this.textBoxX.LayoutType = NumericUpDown2.LayoutKind.TextWithUnit;
            this.textBoxX.DecimalPlaces = 2;
            this.textBoxX.Font = new Font("Microsoft YaHei", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.textBoxX.ShowUnit = true;
            this.textBoxX.SetHideSelection(true);
            this.textBoxX.ImeMode = ImeMode.Disable;
            this.textBoxX.StepSize = 0.1f;
            this.textBoxX.ValueType = App.Controls2.NumericTextBox.InputType.Decimal;
            this.textBoxX.Location = new Point(241, 3);
            this.textBoxX.Margin = new Padding(1);
            this.textBoxX.MaximumValue = 10d;
            this.textBoxX.SetMaxLength(32767);
            this.textBoxX.MinimumValue = -10d;
            this.textBoxX.MinimumSize = new Size(0, 18);
            this.textBoxX.MixedState = false;
            this.textBoxX.SetMultiline(true);
            this.textBoxX.Name = "textBoxX";
            this.textBoxX.Size = new Size(132, 20);
            this.textBoxX.UnitSuffix = "cm";
            this.textBoxX.TabIndex = 88;
            this.textBoxX.Text = "0.00";
            this.textBoxX.SetTextAlign(HorizontalAlignment.Left);
            this.textBoxX.TextColor = SystemColors.WindowText;
            this.textBoxX.AddValueChangedHandler(new EventHandler(this.textBoxX_TextChanged));
            // 
            // labelX
            // 
            this.labelX.Font = new Font("Microsoft YaHei", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.labelX.ForeColor = Color.Black;
            this.labelX.Location = new Point(2, 3);
            this.labelX.Name = "labelX";
            this.labelX.Size = new Size(36, 27);
            this.labelX.TabIndex = 42;
            this.labelX.Text = "X";
            this.labelX.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelY
            // 
            this.labelY.Font = new Font("Microsoft YaHei", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.labelY.ForeColor = Color.Black;
            this.labelY.Location = new Point(2, 32);
            this.labelY.Name = "labelY";
            this.labelY.Size = new Size(36, 27);
            this.labelY.TabIndex = 42;
            this.labelY.Text = "Y";
            this.labelY.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelOffset
            // 
            this.labelOffset.Font = new Font("Microsoft YaHei", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.labelOffset.ForeColor = Color.Black;
            this.labelOffset.Location = new Point(1, 130);
            this.labelOffset.Name = "labelOffset";
            this.labelOffset.Size = new Size(59, 17);
            this.labelOffset.TabIndex = 42;
            this.labelOffset.Text = "位置";
            this.labelOffset.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelTarget
            // 
            this.labelTarget.AutoSize = true;
            this.labelTarget.Font = new Font("Microsoft YaHei", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.labelTarget.ForeColor = Color.FromArgb(64, 64, 64);
            this.labelTarget.Location = new Point(17, 408);
            this.labelTarget.Name = "labelTarget";
            this.labelTarget.Size = new Size(59, 17);
            this.labelTarget.TabIndex = 37;
            this.labelTarget.Text = "対象";
            // 
            // panelAnchor
            // 
            this.panelAnchor.BackColor = Color.Transparent;
            this.panelAnchor.DrawBottomLine = true;
            this.panelAnchor.BorderColor = Color.FromArgb(216, 216, 216);
            this.panelAnchor.DrawLeftLine = true;
            this.panelAnchor.DrawRightLine = true;
            this.panelAnchor.DrawTopLine = true;
            this.panelAnchor.ShowBorder = false;
            this.panelAnchor.BorderWidth = 2;
            this.panelAnchor.Controls.Add(this.buttonParameterBrokenLeft);
            this.panelAnchor.Controls.Add(this.buttonParameterBrokenRight);
            this.panelAnchor.Controls.Add(this.buttonParameterBrokenDown);
            this.panelAnchor.Controls.Add(this.buttonParameterBrokenUp);
            this.panelAnchor.Location = new Point(78, 90);
            this.panelAnchor.Name = "panelAnchor";
            this.panelAnchor.BottomBorderOffset = 0;
            this.panelAnchor.RightBorderOffset = 0;
            this.panelAnchor.Size = new Size(236, 25);
            this.panelAnchor.TabIndex = 29;
            // 
            // buttonParameterBrokenLeft
            // 
            this.buttonParameterBrokenLeft.BackColor = Color.Transparent;
            this.buttonParameterBrokenLeft.BackgroundImage = ImageResources.ImageResources2.shapeLowpoly2;
            this.buttonParameterBrokenLeft.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonParameterBrokenLeft.DisabledImage = null;
            this.buttonParameterBrokenLeft.HoverImage = null;
            this.buttonParameterBrokenLeft.NormalImage = ImageResources.ImageResources2.shapeLowpoly2;
            this.buttonParameterBrokenLeft.PressedImage = null;
            this.buttonParameterBrokenLeft.DisabledBorderColor = Color.White;
            this.buttonParameterBrokenLeft.DisabledBackColor = Color.Transparent;
            this.buttonParameterBrokenLeft.FlatAppearance.BorderColor = Color.White;
            this.buttonParameterBrokenLeft.FlatAppearance.BorderSize = 0;
            this.buttonParameterBrokenLeft.FlatAppearance.CheckedBackColor = Color.FromArgb(255, 59, 24);
            this.buttonParameterBrokenLeft.FlatAppearance.MouseDownBackColor = Color.FromArgb(233, 233, 233);
            this.buttonParameterBrokenLeft.FlatAppearance.MouseOverBackColor = Color.FromArgb(204, 204, 204);
            this.buttonParameterBrokenLeft.FlatStyle = FlatStyle.Flat;
            this.buttonParameterBrokenLeft.ForeColor = Color.Transparent;
            this.buttonParameterBrokenLeft.HoverBorderColor = Color.White;
            this.buttonParameterBrokenLeft.HoverBackColor = Color.Transparent;
            this.buttonParameterBrokenLeft.Location = new Point(66, 3);
            this.buttonParameterBrokenLeft.Margin = new Padding(0);
            this.buttonParameterBrokenLeft.Name = "buttonParameterBrokenLeft";
            this.buttonParameterBrokenLeft.NormalBorderColor = Color.White;
            this.buttonParameterBrokenLeft.NormalBackColor = Color.Transparent;
            this.buttonParameterBrokenLeft.PressedBorderColor = Color.White;
            this.buttonParameterBrokenLeft.PressedBackColor = Color.Transparent;
            this.buttonParameterBrokenLeft.ShowBorder = false;
            this.buttonParameterBrokenLeft.ShowBackColor = false;
            this.buttonParameterBrokenLeft.Size = new Size(18, 18);
            this.buttonParameterBrokenLeft.TabIndex = 0;
            this.buttonParameterBrokenLeft.UseVisualStyleBackColor = false;
            this.buttonParameterBrokenLeft.MouseClick += new MouseEventHandler(this.buttonParameterBrokenLeft_MouseClick);
            this.buttonParameterBrokenLeft.MouseDown += new MouseEventHandler(this.buttonParameterBrokenLeft_MouseDown);
            // 
            // buttonParameterBrokenRight
            // 
            this.buttonParameterBrokenRight.BackColor = Color.Transparent;
            this.buttonParameterBrokenRight.BackgroundImage = ImageResources.ImageResources2.shapeLowpoly;
            this.buttonParameterBrokenRight.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonParameterBrokenRight.DisabledImage = null;
            this.buttonParameterBrokenRight.HoverImage = null;
            this.buttonParameterBrokenRight.NormalImage = ImageResources.ImageResources2.shapeLowpoly;
            this.buttonParameterBrokenRight.PressedImage = null;
            this.buttonParameterBrokenRight.DisabledBorderColor = Color.White;
            this.buttonParameterBrokenRight.DisabledBackColor = Color.Transparent;
            this.buttonParameterBrokenRight.FlatAppearance.BorderColor = Color.White;
            this.buttonParameterBrokenRight.FlatAppearance.BorderSize = 0;
            this.buttonParameterBrokenRight.FlatAppearance.CheckedBackColor = Color.FromArgb(255, 59, 24);
            this.buttonParameterBrokenRight.FlatAppearance.MouseDownBackColor = Color.FromArgb(233, 233, 233);
            this.buttonParameterBrokenRight.FlatAppearance.MouseOverBackColor = Color.FromArgb(204, 204, 204);
            this.buttonParameterBrokenRight.FlatStyle = FlatStyle.Flat;
            this.buttonParameterBrokenRight.ForeColor = Color.Transparent;
            this.buttonParameterBrokenRight.HoverBorderColor = Color.White;
            this.buttonParameterBrokenRight.HoverBackColor = Color.Transparent;
            this.buttonParameterBrokenRight.Location = new Point(97, 3);
            this.buttonParameterBrokenRight.Margin = new Padding(0);
            this.buttonParameterBrokenRight.Name = "buttonParameterBrokenRight";
            this.buttonParameterBrokenRight.NormalBorderColor = Color.White;
            this.buttonParameterBrokenRight.NormalBackColor = Color.Transparent;
            this.buttonParameterBrokenRight.PressedBorderColor = Color.White;
            this.buttonParameterBrokenRight.PressedBackColor = Color.Transparent;
            this.buttonParameterBrokenRight.ShowBorder = false;
            this.buttonParameterBrokenRight.ShowBackColor = false;
            this.buttonParameterBrokenRight.Size = new Size(18, 18);
            this.buttonParameterBrokenRight.TabIndex = 0;
            this.buttonParameterBrokenRight.UseVisualStyleBackColor = false;
            this.buttonParameterBrokenRight.MouseClick += new MouseEventHandler(this.buttonParameterBrokenRight_MouseClick);
            this.buttonParameterBrokenRight.MouseDown += new MouseEventHandler(this.buttonParameterBrokenRight_MouseDown);
            // 
            // buttonParameterBrokenDown
            // 
            this.buttonParameterBrokenDown.BackColor = Color.Transparent;
            this.buttonParameterBrokenDown.BackgroundImage = ImageResources.ImageResources2.LoadBitmap072();
            this.buttonParameterBrokenDown.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonParameterBrokenDown.DisabledImage = null;
            this.buttonParameterBrokenDown.HoverImage = null;
            this.buttonParameterBrokenDown.NormalImage = ImageResources.ImageResources2.LoadBitmap072();
            this.buttonParameterBrokenDown.PressedImage = null;
            this.buttonParameterBrokenDown.DisabledBorderColor = Color.White;
            this.buttonParameterBrokenDown.DisabledBackColor = Color.Transparent;
            this.buttonParameterBrokenDown.FlatAppearance.BorderSize = 0;
            this.buttonParameterBrokenDown.FlatAppearance.CheckedBackColor = Color.FromArgb(255, 59, 24);
            this.buttonParameterBrokenDown.FlatAppearance.MouseDownBackColor = Color.FromArgb(233, 233, 233);
            this.buttonParameterBrokenDown.FlatAppearance.MouseOverBackColor = Color.FromArgb(204, 204, 204);
            this.buttonParameterBrokenDown.FlatStyle = FlatStyle.Flat;
            this.buttonParameterBrokenDown.ForeColor = Color.Transparent;
            this.buttonParameterBrokenDown.HoverBorderColor = Color.White;
            this.buttonParameterBrokenDown.HoverBackColor = Color.Transparent;
            this.buttonParameterBrokenDown.Location = new Point(36, 3);
            this.buttonParameterBrokenDown.Margin = new Padding(0);
            this.buttonParameterBrokenDown.Name = "buttonParameterBrokenDown";
            this.buttonParameterBrokenDown.NormalBorderColor = Color.White;
            this.buttonParameterBrokenDown.NormalBackColor = Color.Transparent;
            this.buttonParameterBrokenDown.PressedBorderColor = Color.White;
            this.buttonParameterBrokenDown.PressedBackColor = Color.Transparent;
            this.buttonParameterBrokenDown.ShowBorder = false;
            this.buttonParameterBrokenDown.ShowBackColor = false;
            this.buttonParameterBrokenDown.Size = new Size(18, 18);
            this.buttonParameterBrokenDown.TabIndex = 0;
            this.buttonParameterBrokenDown.UseVisualStyleBackColor = false;
            this.buttonParameterBrokenDown.Click += new EventHandler(this.buttonParameterBrokenDown_Click);
            // 
            // buttonParameterBrokenUp
            // 
            this.buttonParameterBrokenUp.BackColor = Color.Transparent;
            this.buttonParameterBrokenUp.BackgroundImage = ImageResources.ImageResources2.LoadBitmap06();
            this.buttonParameterBrokenUp.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonParameterBrokenUp.DisabledImage = null;
            this.buttonParameterBrokenUp.HoverImage = null;
            this.buttonParameterBrokenUp.NormalImage = ImageResources.ImageResources2.LoadBitmap06();
            this.buttonParameterBrokenUp.PressedImage = null;
            this.buttonParameterBrokenUp.DisabledBorderColor = Color.White;
            this.buttonParameterBrokenUp.DisabledBackColor = Color.Transparent;
            this.buttonParameterBrokenUp.FlatAppearance.BorderColor = Color.White;
            this.buttonParameterBrokenUp.FlatAppearance.BorderSize = 0;
            this.buttonParameterBrokenUp.FlatAppearance.CheckedBackColor = Color.FromArgb(255, 59, 24);
            this.buttonParameterBrokenUp.FlatAppearance.MouseDownBackColor = Color.FromArgb(233, 233, 233);
            this.buttonParameterBrokenUp.FlatAppearance.MouseOverBackColor = Color.FromArgb(204, 204, 204);
            this.buttonParameterBrokenUp.FlatStyle = FlatStyle.Flat;
            this.buttonParameterBrokenUp.ForeColor = Color.Transparent;
            this.buttonParameterBrokenUp.HoverBorderColor = Color.White;
            this.buttonParameterBrokenUp.HoverBackColor = Color.Transparent;
            this.buttonParameterBrokenUp.Location = new Point(6, 3);
            this.buttonParameterBrokenUp.Margin = new Padding(0);
            this.buttonParameterBrokenUp.Name = "buttonParameterBrokenUp";
            this.buttonParameterBrokenUp.NormalBorderColor = Color.White;
            this.buttonParameterBrokenUp.NormalBackColor = Color.Transparent;
            this.buttonParameterBrokenUp.PressedBorderColor = Color.White;
            this.buttonParameterBrokenUp.PressedBackColor = Color.Transparent;
            this.buttonParameterBrokenUp.ShowBorder = false;
            this.buttonParameterBrokenUp.ShowBackColor = false;
            this.buttonParameterBrokenUp.Size = new Size(18, 18);
            this.buttonParameterBrokenUp.TabIndex = 0;
            this.buttonParameterBrokenUp.UseVisualStyleBackColor = false;
            this.buttonParameterBrokenUp.Click += new EventHandler(this.buttonParameterBrokenUp_Click);
            // 
            // panelPosition
            // 
            this.panelPosition.BackColor = Color.Transparent;
            this.panelPosition.DrawBottomLine = true;
            this.panelPosition.BorderColor = Color.FromArgb(216, 216, 216);
            this.panelPosition.DrawLeftLine = true;
            this.panelPosition.DrawRightLine = true;
            this.panelPosition.DrawTopLine = true;
            this.panelPosition.ShowBorder = false;
            this.panelPosition.BorderWidth = 2;
            this.panelPosition.Controls.Add(this.buttonParameterHPos);
            this.panelPosition.Controls.Add(this.buttonParameterVPos);
            this.panelPosition.Controls.Add(this.buttonParameterSave);
            this.panelPosition.Controls.Add(this.buttonParameterCenter);
            this.panelPosition.Location = new Point(78, 59);
            this.panelPosition.Name = "panelPosition";
            this.panelPosition.BottomBorderOffset = 0;
            this.panelPosition.RightBorderOffset = 0;
            this.panelPosition.Size = new Size(236, 28);
            this.panelPosition.TabIndex = 29;
            // 
            // labelAnchor
            // 
            this.labelAnchor.Font = new Font("Microsoft YaHei", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.labelAnchor.ForeColor = Color.Black;
            this.labelAnchor.Location = new Point(19, 94);
            this.labelAnchor.Name = "labelAnchor";
            this.labelAnchor.Size = new Size(59, 17);
            this.labelAnchor.TabIndex = 37;
            this.labelAnchor.Text = "アンカー";
            this.labelAnchor.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelPosition
            // 
            this.labelPosition.Font = new Font("Microsoft YaHei", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.labelPosition.ForeColor = Color.Black;
            this.labelPosition.Location = new Point(19, 63);
            this.labelPosition.Name = "labelPosition";
            this.labelPosition.Size = new Size(59, 17);
            this.labelPosition.TabIndex = 37;
            this.labelPosition.Text = "間隔";
            this.labelPosition.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelAlign
            // 
            this.labelAlign.Font = new Font("Microsoft YaHei", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.labelAlign.ForeColor = Color.Black;
            this.labelAlign.Location = new Point(18, 31);
            this.labelAlign.Name = "labelAlign";
            this.labelAlign.Size = new Size(59, 17);
            this.labelAlign.TabIndex = 37;
            this.labelAlign.Text = "揃え";
            this.labelAlign.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelTitle
            // 
            this.labelTitle.Font = new Font("Microsoft YaHei", 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.labelTitle.ForeColor = Color.Black;
            this.labelTitle.Location = new Point(2, 368);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new Size(59, 18);
            this.labelTitle.TabIndex = 44;
            this.labelTitle.Text = "整列";
            this.labelTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // ShapeAlignDialog
            // 
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.BackgroundImage = (Image)resources.GetObject("$this.BackgroundImage");
            this.ClientSize = new Size(429, 628);
            this.Controls.Add(this.panelMain);
            this.Location = new Point(0, 0);
            this.Margin = new Padding(4);
            this.Name = "ShapeAlignDialog";
            this.ShowRefreshButton = true;
            this.StartPosition = FormStartPosition.WindowsDefaultLocation;
            this.Text = "図形の整列";
            this.TopMost = true;
            this.Load += new EventHandler(this.ShapeAlignDialog_Load);
            this.VisibleChanged += new EventHandler(this.ShapeAlignDialog_VisibleChanged);
            this.Controls.SetChildIndex(this.panelMain, 0);
            this.panelAlign.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.panelList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.curvePreview).EndInit();
            this.panelSize.ResumeLayout(false);
            this.panelSize.PerformLayout();
            this.panelOffset.ResumeLayout(false);
            this.panelAnchor.ResumeLayout(false);
            this.panelPosition.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
