/*
 * A single tool window lets the user pick outline-animation and grid options, then passes them
 * with the selected PowerPoint shapes to SlideGridLayout.SlideLayoutHelper.ArrangeMosaic. Each
 * activation records the bounds of the current selection. Apply checks that at least two shapes
 * are selected, reads a "width, height" cell size whose parts are raised to at least 10, and turns
 * the radio and check states into integer codes and flags. Two check boxes enable or disable the
 * radio panels that belong to them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ShapeRange = Microsoft.Office.Interop.PowerPoint.ShapeRange;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
#pragma warning disable 
namespace App.Forms
{
    internal class ShapeGridForm : App.Common.TitleBarForm
    {
        /// <summary>
        /// The one shared window; the static constructor fills it before any use.
        /// </summary>
        private static ShapeGridForm instance;
        /// <summary>
        /// Left, top, width and height of each shape selected when the window was last activated,
        /// rebuilt on every activation.
        /// </summary>
        private List<RectangleF> selectedBounds;
        private System.ComponentModel.IContainer components;
        private App.Controls.RoundedButton applyButton;
        private global::Controls2.NumericUpDown2 rangeSizeBox;
        private Labels.DefaultLabel unitLabel;
        private Labels.DefaultLabel rangeSizeLabel;
        private App.Layout.DesignPanel optionsPanel;
        private System.Windows.Forms.Panel shapeStylePanel;
        private SyvoMex.QuickControl.AnimRadioButton pentagonRadio;
        private SyvoMex.QuickControl.AnimRadioButton parallelogramRadio;
        private SyvoMex.QuickControl.AnimRadioButton roundedRectangleRadio;
        private System.Windows.Forms.Panel sliceStylePanel;
        private SyvoMex.QuickControl.AnimRadioButton sliceRoundRadio;
        private SyvoMex.QuickControl.AnimRadioButton sliceExtendRadio;
        private SyvoMex.AnimCheckBox roundLineEndsCheckBox;
        private SyvoMex.AnimCheckBox maxDurationCheckBox;
        private SyvoMex.AnimCheckBox addAnimationCheckBox;
        private SyvoMex.AnimCheckBox showDeletedLinesCheckBox;
        private SyvoMex.AnimCheckBox onlyPicturesAndShapesCheckBox;
        private SyvoMex.AnimCheckBox showRangeBorderCheckBox;
        private Labels.DefaultLabel optionsLabel;
        private Labels.DefaultLabel borderAnimationLabel;
		
		/// <summary>
		/// The static constructor has already created the instance, so this returns that object
		/// unless the field has been set back to null.
		/// </summary>
		public static  ShapeGridForm GetInstance()
        {
            if (instance == null)
            {
                instance = new ShapeGridForm();
            }
            return instance;
        }
		
        private ShapeGridForm()
        {
            selectedBounds = new List<RectangleF>();
            InitializeComponent();
            TopMost = true;
            // The handlers are attached in InitializeComponent after the boxes are checked, so the
            // panels are brought into line here.
            sliceStylePanel.Enabled = roundLineEndsCheckBox.Checked;
            shapeStylePanel.Enabled = addAnimationCheckBox.Checked;
        }

        protected override  void afterDeactivate(object sender, EventArgs e)
        {
        }

        protected override  void afterActivated(object sender, EventArgs e)
        {
            // Cleared first so the list holds only the current selection, not earlier ones.
            selectedBounds.Clear();
            if (PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
            {
                ShapeRange shapeRange = PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange();
                foreach (Shape shape in shapeRange)
                {
                    selectedBounds.Add(new RectangleF(shape.Left, shape.Top, shape.Width, shape.Height));
                }
            }
        }

        protected override  void buttonExit_Click(object sender, EventArgs e)
        {
            HideWindow();
            RaiseTerminated();
            // Gives focus back to the PowerPoint application after the window hides.
            App.Animation.Shared.AnimationStore.CurrentAnimation.Application.Activate();
        }

        private  void applyButton_Click(object sender, EventArgs e)
        {
            if (PowerPointTools2.PowerPointHelpers.HasSelectedSlides(null) && PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
            {
                ShapeRange shapeRange = PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange();
                if (shapeRange.Count < 2)
                {
                    Dialogs3.MessageDisplay.Show2("请先选中至少两个对象", this, "错误", Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Error, "", false);
                    return;
                }
                // Names are tagged before the arrange call so the shapes can be told apart.
                ShapeArrangement.ShapeArranger.TagShapeRangeNames(shapeRange);
                float cellWidth = 10f;
                float cellHeight = 10f;
                string[] parts = rangeSizeBox.Text.Split(new char[]
                {
                    ','
                });
                // Clamping and rewriting the text happen only when both parts parse: "5,30" gives
                // 10 and 30 and the text "10, 30".
                if (parts.Length >= 2 && float.TryParse(parts[0], out cellWidth) && float.TryParse(parts[1], out cellHeight))
                {
                    cellWidth = ((cellWidth >= 10f) ? cellWidth : 10f);
                    cellHeight = ((cellHeight >= 10f) ? cellHeight : 10f);
                    rangeSizeBox.Text = "" + cellWidth + ", " + cellHeight;
                }
                // Convert.ToInt32 rounds half to even, so 12.5 becomes 12. Shape code: 0 when
                // animation is off, then 1 parallelogram, 2 pentagon, 3 rounded rectangle. Slice
                // code: 0 when rounding is off, 1 round, 2 extend.
                SlideGridLayout.SlideLayoutHelper.ArrangeMosaic(shapeRange, Convert.ToInt32(cellWidth), Convert.ToInt32(cellHeight), addAnimationCheckBox.Checked ? (parallelogramRadio.Checked ? 1 : (pentagonRadio.Checked ? 2 : 3)) : 0, roundLineEndsCheckBox.Checked ? (sliceRoundRadio.Checked ? 1 : 2) : 0, maxDurationCheckBox.Checked, showDeletedLinesCheckBox.Checked, showRangeBorderCheckBox.Checked, onlyPicturesAndShapesCheckBox.Checked);
            }
        }

        private  void rangeSizeBox_ValueChanged(object sender, EventArgs e)
        {
            // Empty text, a single value such as "50.0", or a part that fails to parse all end in
            // the default "10.0, 10.0".
            if (rangeSizeBox.Text != "")
            {
                float cellWidth = 10f;
                float cellHeight = 10f;
                string[] parts = rangeSizeBox.Text.Split(new char[]
                {
                    ','
                });
                if (parts.Length >= 1 && float.TryParse(parts[0], out cellWidth) && parts.Length >= 2 && float.TryParse(parts[1], out cellHeight))
                {
                    cellWidth = ((cellWidth >= 10f) ? cellWidth : 10f);
                    cellHeight = ((cellHeight >= 10f) ? cellHeight : 10f);
                    rangeSizeBox.Text = "" + cellWidth + ", " + cellHeight;
                    return;
                }
            }
            rangeSizeBox.Text = "10.0, 10.0";
        }

        /// <summary>
        /// A slice style only counts while line-end rounding is on.
        /// </summary>
        private void roundLineEndsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            sliceStylePanel.Enabled = roundLineEndsCheckBox.Checked;
        }

        /// <summary>
        /// A shape style only counts while animation is on.
        /// </summary>
        private void addAnimationCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            shapeStylePanel.Enabled = addAnimationCheckBox.Checked;
        }

        protected override  void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls and wires the click, value and checked handlers. Every
        /// check box starts checked.
        /// </summary>
        private  void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShapeGridForm));
            applyButton = new App.Controls.RoundedButton();
            rangeSizeBox = new global::Controls2.NumericUpDown2();
            unitLabel = new Labels.DefaultLabel();
            rangeSizeLabel = new Labels.DefaultLabel();
            optionsPanel = new App.Layout.DesignPanel();
            onlyPicturesAndShapesCheckBox = new SyvoMex.AnimCheckBox();
            showRangeBorderCheckBox = new SyvoMex.AnimCheckBox();
            showDeletedLinesCheckBox = new SyvoMex.AnimCheckBox();
            maxDurationCheckBox = new SyvoMex.AnimCheckBox();
            roundLineEndsCheckBox = new SyvoMex.AnimCheckBox();
            optionsLabel = new Labels.DefaultLabel();
            borderAnimationLabel = new Labels.DefaultLabel();
            addAnimationCheckBox = new SyvoMex.AnimCheckBox();
            sliceStylePanel = new System.Windows.Forms.Panel();
            sliceRoundRadio = new SyvoMex.QuickControl.AnimRadioButton();
            sliceExtendRadio = new SyvoMex.QuickControl.AnimRadioButton();
            shapeStylePanel = new System.Windows.Forms.Panel();
            roundedRectangleRadio = new SyvoMex.QuickControl.AnimRadioButton();
            pentagonRadio = new SyvoMex.QuickControl.AnimRadioButton();
            parallelogramRadio = new SyvoMex.QuickControl.AnimRadioButton();
            ((System.ComponentModel.ISupportInitialize)(applyButton)).BeginInit();
            optionsPanel.SuspendLayout();
            sliceStylePanel.SuspendLayout();
            shapeStylePanel.SuspendLayout();
            SuspendLayout();
            applyButton.AutoSize = false;
            applyButton.BorderColor = System.Drawing.Color.FromArgb(255, 58, 24);
            applyButton.HoverBorderColor = System.Drawing.Color.FromArgb(247, 115, 94);
            applyButton.PressedBorderColor = System.Drawing.Color.FromArgb(222, 84, 61);
            applyButton.BorderWidth = 1;
            applyButton.FillColor = System.Drawing.Color.FromArgb(235, 94, 71);
            applyButton.ButtonFont = new System.Drawing.Font("微软雅黑", 9f);
            applyButton.DialogResult = System.Windows.Forms.DialogResult.None;
            applyButton.DisabledColor = System.Drawing.Color.FromArgb(204, 204, 204);
            applyButton.Font = new System.Drawing.Font("微软雅黑", 9f);
            applyButton.ForeColor = System.Drawing.Color.White;
            applyButton.HoverColor = System.Drawing.Color.FromArgb(247, 115, 94);
            applyButton.Location = new System.Drawing.Point(269, 243);
            applyButton.Margin = new System.Windows.Forms.Padding(0);
            applyButton.Name = "qAcoeogWzfM";
            applyButton.PressedColor = System.Drawing.Color.FromArgb(222, 84, 61);
            applyButton.Radius = 2;
            applyButton.ShowBorder = false;
            applyButton.Size = new System.Drawing.Size(83, 29);
            applyButton.TabIndex = 82;
            applyButton.TabStop = false;
            applyButton.Text = "应用设置";
            applyButton.TextColor = System.Drawing.Color.White;
            applyButton.HoverTextColor = System.Drawing.Color.White;
            applyButton.Click += new System.EventHandler(applyButton_Click);
            rangeSizeBox.BoundControl = null;
            rangeSizeBox.SetTagValue(null);
            rangeSizeBox.LayoutType = global::Controls2.NumericUpDown2.LayoutKind.Left;
            rangeSizeBox.DecimalPlaces = 2;
            rangeSizeBox.Font = new System.Drawing.Font("微软雅黑", 9f);
            rangeSizeBox.ShowUnit = false;
            rangeSizeBox.SetHideSelection(true);
            rangeSizeBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            rangeSizeBox.StepSize = 0.01f;
            rangeSizeBox.ValueType = App.Controls2.NumericTextBox.InputType.Double;
            rangeSizeBox.Location = new System.Drawing.Point(88, 177);
            rangeSizeBox.Margin = new System.Windows.Forms.Padding(0);
            rangeSizeBox.MaximumValue = 9999999999999.0;
            rangeSizeBox.SetMaxLength(32767);
            rangeSizeBox.MinimumValue = 1.0;
            rangeSizeBox.MinimumSize = new System.Drawing.Size(0, 18);
            rangeSizeBox.MixedState = false;
            rangeSizeBox.SetMultiline(false);
            rangeSizeBox.Name = "s1voeY2wonb";
            rangeSizeBox.Size = new System.Drawing.Size(96, 18);
            rangeSizeBox.UnitSuffix = "";
            rangeSizeBox.TabIndex = 83;
            rangeSizeBox.Text = "50.0";
            rangeSizeBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            rangeSizeBox.TextColor = System.Drawing.SystemColors.WindowText;
            rangeSizeBox.AddValueChangedHandler(new System.EventHandler(rangeSizeBox_ValueChanged));
            unitLabel.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            unitLabel.Location = new System.Drawing.Point(187, 177);
            unitLabel.Name = "OVboeqfhDOM";
            unitLabel.Size = new System.Drawing.Size(26, 17);
            unitLabel.TabIndex = 79;
            unitLabel.Text = "pt";
            rangeSizeLabel.BackColor = System.Drawing.Color.Transparent;
            rangeSizeLabel.Font = new System.Drawing.Font("微软雅黑", 9f);
            rangeSizeLabel.Location = new System.Drawing.Point(22, 177);
            rangeSizeLabel.Name = "BLQoec3MYiZ";
            rangeSizeLabel.Size = new System.Drawing.Size(63, 17);
            rangeSizeLabel.TabIndex = 79;
            rangeSizeLabel.Text = "范围大小:";
            optionsPanel.DrawBottomLine = true;
            optionsPanel.BorderColor = System.Drawing.Color.FromArgb(216, 216, 216);
            optionsPanel.DrawLeftLine = true;
            optionsPanel.DrawRightLine = true;
            optionsPanel.DrawTopLine = true;
            optionsPanel.ShowBorder = false;
            optionsPanel.BorderWidth = 2;
            optionsPanel.Controls.Add(onlyPicturesAndShapesCheckBox);
            optionsPanel.Controls.Add(showRangeBorderCheckBox);
            optionsPanel.Controls.Add(showDeletedLinesCheckBox);
            optionsPanel.Controls.Add(unitLabel);
            optionsPanel.Controls.Add(maxDurationCheckBox);
            optionsPanel.Controls.Add(roundLineEndsCheckBox);
            optionsPanel.Controls.Add(optionsLabel);
            optionsPanel.Controls.Add(borderAnimationLabel);
            optionsPanel.Controls.Add(addAnimationCheckBox);
            optionsPanel.Controls.Add(rangeSizeLabel);
            optionsPanel.Controls.Add(sliceStylePanel);
            optionsPanel.Controls.Add(rangeSizeBox);
            optionsPanel.Controls.Add(shapeStylePanel);
            optionsPanel.VerticalLines = "p0xolZYjosj";
            optionsPanel.HorizontalLines = "qsloluBCoo0";
            optionsPanel.Location = new System.Drawing.Point(0, 30);
            optionsPanel.Margin = new System.Windows.Forms.Padding(0);
            optionsPanel.Name = "yfDoVeM41J8kKUcpUxj";
            optionsPanel.BottomBorderOffset = 0;
            optionsPanel.RightBorderOffset = 0;
            optionsPanel.Size = new System.Drawing.Size(374, 205);
            optionsPanel.TabIndex = 87;
            onlyPicturesAndShapesCheckBox.BackColor = System.Drawing.Color.Transparent;
            onlyPicturesAndShapesCheckBox.BindData = null;
            onlyPicturesAndShapesCheckBox.BRectangle = true;
            onlyPicturesAndShapesCheckBox.Checked = true;
            onlyPicturesAndShapesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            onlyPicturesAndShapesCheckBox.Font = new System.Drawing.Font("微软雅黑", 9f);
            onlyPicturesAndShapesCheckBox.Location = new System.Drawing.Point(87, 142);
            onlyPicturesAndShapesCheckBox.Name = "gKuoel4rBdN";
            onlyPicturesAndShapesCheckBox.Size = new System.Drawing.Size(117, 18);
            onlyPicturesAndShapesCheckBox.TabIndex = 86;
            onlyPicturesAndShapesCheckBox.Text = "仅选中图片及形状";
            onlyPicturesAndShapesCheckBox.UseVisualStyleBackColor = true;
            showRangeBorderCheckBox.BackColor = System.Drawing.Color.Transparent;
            showRangeBorderCheckBox.BindData = null;
            showRangeBorderCheckBox.BRectangle = true;
            showRangeBorderCheckBox.Checked = true;
            showRangeBorderCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            showRangeBorderCheckBox.Font = new System.Drawing.Font("微软雅黑", 9f);
            showRangeBorderCheckBox.Location = new System.Drawing.Point(261, 115);
            showRangeBorderCheckBox.Name = "R49o939CGsn";
            showRangeBorderCheckBox.Size = new System.Drawing.Size(101, 18);
            showRangeBorderCheckBox.TabIndex = 86;
            showRangeBorderCheckBox.Text = "显示范围边线";
            showRangeBorderCheckBox.UseVisualStyleBackColor = true;
            showDeletedLinesCheckBox.BackColor = System.Drawing.Color.Transparent;
            showDeletedLinesCheckBox.BindData = null;
            showDeletedLinesCheckBox.BRectangle = true;
            showDeletedLinesCheckBox.Checked = true;
            showDeletedLinesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            showDeletedLinesCheckBox.Font = new System.Drawing.Font("微软雅黑", 9f);
            showDeletedLinesCheckBox.Location = new System.Drawing.Point(171, 115);
            showDeletedLinesCheckBox.Name = "GdzodbcMrmS";
            showDeletedLinesCheckBox.Size = new System.Drawing.Size(116, 18);
            showDeletedLinesCheckBox.TabIndex = 86;
            showDeletedLinesCheckBox.Text = "显示删除的线条";
            showDeletedLinesCheckBox.UseVisualStyleBackColor = true;
            maxDurationCheckBox.BackColor = System.Drawing.Color.Transparent;
            maxDurationCheckBox.BindData = null;
            maxDurationCheckBox.BRectangle = true;
            maxDurationCheckBox.Checked = true;
            maxDurationCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            maxDurationCheckBox.Font = new System.Drawing.Font("微软雅黑", 9f);
            maxDurationCheckBox.Location = new System.Drawing.Point(87, 115);
            maxDurationCheckBox.Name = "Lt0olxS5yNW";
            maxDurationCheckBox.Size = new System.Drawing.Size(99, 18);
            maxDurationCheckBox.TabIndex = 86;
            maxDurationCheckBox.Text = "最大动画时长";
            maxDurationCheckBox.UseVisualStyleBackColor = true;
            roundLineEndsCheckBox.BackColor = System.Drawing.Color.Transparent;
            roundLineEndsCheckBox.BindData = null;
            roundLineEndsCheckBox.BRectangle = true;
            roundLineEndsCheckBox.Checked = true;
            roundLineEndsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            roundLineEndsCheckBox.Font = new System.Drawing.Font("微软雅黑", 9f);
            roundLineEndsCheckBox.Location = new System.Drawing.Point(87, 61);
            roundLineEndsCheckBox.Name = "x8KoeC26hD4";
            roundLineEndsCheckBox.Size = new System.Drawing.Size(128, 18);
            roundLineEndsCheckBox.TabIndex = 86;
            roundLineEndsCheckBox.Text = "线端头圆化处理";
            roundLineEndsCheckBox.UseVisualStyleBackColor = true;
            roundLineEndsCheckBox.CheckedChanged += new System.EventHandler(roundLineEndsCheckBox_CheckedChanged);
            optionsLabel.BackColor = System.Drawing.Color.Transparent;
            optionsLabel.Font = new System.Drawing.Font("微软雅黑", 9f);
            optionsLabel.Location = new System.Drawing.Point(22, 116);
            optionsLabel.Name = "RQ5oeIIlwJj";
            optionsLabel.Size = new System.Drawing.Size(63, 17);
            optionsLabel.TabIndex = 90;
            optionsLabel.Text = "选项:";
            borderAnimationLabel.BackColor = System.Drawing.Color.Transparent;
            borderAnimationLabel.Font = new System.Drawing.Font("微软雅黑", 9f);
            borderAnimationLabel.Location = new System.Drawing.Point(22, 12);
            borderAnimationLabel.Name = "g3uoeZoeiTR";
            borderAnimationLabel.Size = new System.Drawing.Size(63, 17);
            borderAnimationLabel.TabIndex = 90;
            borderAnimationLabel.Text = "边线动画:";
            addAnimationCheckBox.BackColor = System.Drawing.Color.Transparent;
            addAnimationCheckBox.BindData = null;
            addAnimationCheckBox.BRectangle = true;
            addAnimationCheckBox.Checked = true;
            addAnimationCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            addAnimationCheckBox.Font = new System.Drawing.Font("微软雅黑", 9f);
            addAnimationCheckBox.Location = new System.Drawing.Point(87, 13);
            addAnimationCheckBox.Name = "gPwoG5GCyT3";
            addAnimationCheckBox.Size = new System.Drawing.Size(83, 18);
            addAnimationCheckBox.TabIndex = 86;
            addAnimationCheckBox.Text = "添加动画";
            addAnimationCheckBox.UseVisualStyleBackColor = true;
            addAnimationCheckBox.CheckedChanged += new System.EventHandler(addAnimationCheckBox_CheckedChanged);
            sliceStylePanel.Controls.Add(sliceRoundRadio);
            sliceStylePanel.Controls.Add(sliceExtendRadio);
            sliceStylePanel.Location = new System.Drawing.Point(105, 82);
            sliceStylePanel.Margin = new System.Windows.Forms.Padding(0);
            sliceStylePanel.Name = "w2SoeGwbFYs";
            sliceStylePanel.Size = new System.Drawing.Size(240, 18);
            sliceStylePanel.TabIndex = 89;
            sliceRoundRadio.AutoSize = true;
            sliceRoundRadio.BackColor = System.Drawing.Color.Transparent;
            sliceRoundRadio.Checked = true;
            sliceRoundRadio.Font = new System.Drawing.Font("微软雅黑", 9f);
            sliceRoundRadio.Location = new System.Drawing.Point(0, 0);
            sliceRoundRadio.Name = "rCaoeCvLxTD";
            sliceRoundRadio.Size = new System.Drawing.Size(86, 21);
            sliceRoundRadio.TabIndex = 84;
            sliceRoundRadio.TabStop = true;
            sliceRoundRadio.Text = "切片-圆角";
            sliceRoundRadio.UseVisualStyleBackColor = true;
            sliceExtendRadio.AutoSize = true;
            sliceExtendRadio.BackColor = System.Drawing.Color.Transparent;
            sliceExtendRadio.Font = new System.Drawing.Font("微软雅黑", 9f);
            sliceExtendRadio.Location = new System.Drawing.Point(103, 0);
            sliceExtendRadio.Name = "Hqno5QB90B3";
            sliceExtendRadio.Size = new System.Drawing.Size(74, 21);
            sliceExtendRadio.TabIndex = 84;
            sliceExtendRadio.Text = "切片-外延";
            sliceExtendRadio.UseVisualStyleBackColor = true;
            shapeStylePanel.BackColor = System.Drawing.Color.White;
            shapeStylePanel.Controls.Add(roundedRectangleRadio);
            shapeStylePanel.Controls.Add(pentagonRadio);
            shapeStylePanel.Controls.Add(parallelogramRadio);
            shapeStylePanel.Location = new System.Drawing.Point(105, 34);
            shapeStylePanel.Margin = new System.Windows.Forms.Padding(0);
            shapeStylePanel.Name = "ihboe4hjpQg";
            shapeStylePanel.Size = new System.Drawing.Size(240, 18);
            shapeStylePanel.TabIndex = 89;
            roundedRectangleRadio.AutoSize = true;
            roundedRectangleRadio.BackColor = System.Drawing.Color.Transparent;
            roundedRectangleRadio.Font = new System.Drawing.Font("微软雅黑", 9f);
            roundedRectangleRadio.Location = new System.Drawing.Point(164, 0);
            roundedRectangleRadio.Name = "poEouidt3BX";
            roundedRectangleRadio.Size = new System.Drawing.Size(62, 21);
            roundedRectangleRadio.TabIndex = 87;
            roundedRectangleRadio.Text = "圆角矩形";
            roundedRectangleRadio.UseVisualStyleBackColor = true;
            pentagonRadio.AutoSize = true;
            pentagonRadio.BackColor = System.Drawing.Color.Transparent;
            pentagonRadio.Font = new System.Drawing.Font("微软雅黑", 9f);
            pentagonRadio.Location = new System.Drawing.Point(89, 0);
            pentagonRadio.Name = "XZoorSakWpt";
            pentagonRadio.Size = new System.Drawing.Size(62, 21);
            pentagonRadio.TabIndex = 87;
            pentagonRadio.Text = "五边图形";
            pentagonRadio.UseVisualStyleBackColor = true;
            parallelogramRadio.AutoSize = true;
            parallelogramRadio.BackColor = System.Drawing.Color.Transparent;
            parallelogramRadio.Checked = true;
            parallelogramRadio.Font = new System.Drawing.Font("微软雅黑", 9f);
            parallelogramRadio.Location = new System.Drawing.Point(0, 0);
            parallelogramRadio.Name = "ePhoePQ8XK2";
            parallelogramRadio.Size = new System.Drawing.Size(74, 21);
            parallelogramRadio.TabIndex = 88;
            parallelogramRadio.TabStop = true;
            parallelogramRadio.Text = "平行四边";
            parallelogramRadio.UseVisualStyleBackColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            ButtonTopMargin = 1;
            ClientSize = new System.Drawing.Size(375, 294);
            Controls.Add(optionsPanel);
            Controls.Add(applyButton);
            Location = new System.Drawing.Point(0, 0);
            Name = "ZPBoesGj556";
            Text = "自动轮廓动画";
            TitleFont = new System.Drawing.Font("微软雅黑", 11f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            Controls.SetChildIndex(applyButton, 0);
            Controls.SetChildIndex(optionsPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(applyButton)).EndInit();
            optionsPanel.ResumeLayout(false);
            optionsPanel.PerformLayout();
            sliceStylePanel.ResumeLayout(false);
            sliceStylePanel.PerformLayout();
            shapeStylePanel.ResumeLayout(false);
            shapeStylePanel.PerformLayout();
            ResumeLayout(false);
        }

        /// <summary>
        /// Runs once, before the first use of the type.
        /// </summary>
        static ShapeGridForm()
        {
            instance = new ShapeGridForm();
        }
    }
}
