/*
 * Provides one dialog that applies one of seven shape effects to the shapes selected in
 * PowerPoint. A static constructor builds the only instance. Its constructor fills the effect list
 * and selects the first entry, which runs the handler that relabels, bounds and shows or hides the
 * two numeric inputs and the option box for that effect. On confirm, the selection is copied into
 * a list and each shape is passed, with the parsed input values, to the ShapeArranger method for
 * the chosen index; the original is deleted when the keep box is unchecked. Closing hides the form
 * and reactivates the current animation's application.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using App.Common;
using App.Animation.Shared;
using App.Controls2;
using Controls;
using Controls2;
using Labels;
using PowerPointTools2;
using ShapeArrangement;
using System.Runtime.CompilerServices;
using SyvoMex.PocketControls.PaButton;

namespace ShapeEffects
{
	internal class ShapeEffectForm : TitleBarForm
	{
        /// <summary>
        /// Returns the one instance created by the static constructor, so every caller works with
        /// the same form and the same control values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ShapeEffectForm GetInstance()
        {
            return ShapeEffectForm.defaultInstance;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ShapeEffectForm()
        {
            // InitializeComponent must run first: it creates comboEffectType and wires its
            // SelectedIndexChanged handler, and the next two steps depend on both.
            this.InitializeComponent();
            this.LoadEffectTypes();
            base.TopMost = true;
            // Setting the index after the items exist raises SelectedIndexChanged, so the inputs
            // start configured for effect 0 rather than with their initial setup values.
            this.comboEffectType.SelectedIndex = 0;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void buttonExit_Click(object a, EventArgs b)
        {
            #region Info            
            // Hides the form and signals termination, then returns focus to the application
            // obtained from the current animation.
            this.HideWindow();
            this.RaiseTerminated();
            #endregion Info
            #region Func            
            var instance = AnimationStore.CurrentAnimation.Application;
            instance.Activate();
            #endregion Func
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadEffectTypes()
        {
            // Clearing first keeps the list at exactly seven entries if this runs again; their
            // order fixes the indices 0 to 6 that both the selection handler and buttonOk_Click
            // switch on.
            this.comboEffectType.Items.Clear();
            this.comboEffectType.Items.Add("移动");
            this.comboEffectType.Items.Add("缩放");
            this.comboEffectType.Items.Add("旋转");
            this.comboEffectType.Items.Add("淡入淡出");
            this.comboEffectType.Items.Add("上下浮动");
            this.comboEffectType.Items.Add("脉冲闪烁");
            this.comboEffectType.Items.Add("缩放渐变");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void comboEffectType_SelectedIndexChanged(object a, EventArgs b)
        {
            // Every optional control is hidden first, so each branch shows only what its effect
            // uses: effects 2, 4 and 5 leave inputY and labelY hidden, and only effects 0 and 1
            // show checkOption.
            this.checkOption.Visible = false;
            this.inputX.Visible = false;
            this.inputY.Visible = false;
            this.labelY.Visible = false;
            this.labelX.Visible = false;
            if (this.comboEffectType.SelectedIndex == 0)
            {
                this.labelX.Text = "横坐标";
                this.labelY.Text = "纵坐标";
                this.labelY.Visible = true;
                this.labelX.Visible = true;
                this.checkOption.Text = "移出左边界";
                this.checkOption.Visible = true;
                // Ranges are reset in every branch because the same two inputs serve all seven
                // effects with different meanings.
                this.inputX.MinimumValue = 4.0;
                this.inputX.MaximumValue = 9999.0;
                this.inputX.ValueType = NumericTextBox.InputType.Integer;
                this.inputX.Visible = true;
                this.inputY.MinimumValue = 1.0;
                this.inputY.MaximumValue = 99.0;
                this.inputY.ValueType = NumericTextBox.InputType.Integer;
                this.inputY.Visible = true;
                return;
            }
            if (this.comboEffectType.SelectedIndex == 1)
            {
                this.labelX.Text = "宽度";
                this.labelY.Text = "高度";
                this.labelY.Visible = true;
                this.labelX.Visible = true;
                this.checkOption.Text = "等比缩放";
                this.checkOption.Visible = true;
                this.inputX.MinimumValue = 0.0;
                this.inputX.MaximumValue = 999.0;
                this.inputX.ValueType = NumericTextBox.InputType.Integer;
                this.inputX.Visible = true;
                this.inputY.MinimumValue = 0.0;
                this.inputY.MaximumValue = 999.0;
                this.inputY.ValueType = NumericTextBox.InputType.Integer;
                this.inputY.Visible = true;
                return;
            }
            if (this.comboEffectType.SelectedIndex == 2)
            {
                this.labelX.Text = "角度";
                this.labelX.Visible = true;
                this.inputX.MinimumValue = 0.0;
                this.inputX.MaximumValue = 999.0;
                this.inputX.ValueType = NumericTextBox.InputType.Integer;
                this.inputX.Visible = true;
                return;
            }
            if (this.comboEffectType.SelectedIndex == 3)
            {
                this.labelX.Text = "宽度";
                this.labelY.Text = "纵坐标";
                this.labelY.Visible = true;
                this.labelX.Visible = true;
                this.inputX.MinimumValue = 0.0;
                this.inputX.MaximumValue = 999.0;
                this.inputX.ValueType = NumericTextBox.InputType.Integer;
                this.inputX.Visible = true;
                this.inputY.MinimumValue = 0.0;
                this.inputY.MaximumValue = 999.0;
                this.inputY.ValueType = NumericTextBox.InputType.Integer;
                this.inputY.Visible = true;
                return;
            }
            if (this.comboEffectType.SelectedIndex == 4)
            {
                this.labelX.Text = "浮动幅度";
                this.labelX.Visible = true;
                this.inputX.Visible = true;
                // Decimal effects also set step size and decimal places, for example steps of
                // 0.001 shown to three places here.
                this.inputX.StepSize = 0.001f;
                this.inputX.DecimalPlaces = 3;
                this.inputX.MinimumValue = 0.001;
                this.inputX.MaximumValue = 10.0;
                this.inputX.ValueType = NumericTextBox.InputType.Decimal;
                return;
            }
            if (this.comboEffectType.SelectedIndex == 5)
            {
                this.labelX.Text = "脉冲幅度";
                this.labelX.Visible = true;
                this.inputX.Visible = true;
                this.inputX.MinimumValue = 0.001;
                this.inputX.StepSize = 0.01f;
                this.inputX.DecimalPlaces = 2;
                this.inputX.MaximumValue = 999.0;
                this.inputX.ValueType = NumericTextBox.InputType.Decimal;
                return;
            }
            if (this.comboEffectType.SelectedIndex == 6)
            {
                this.labelX.Text = "宽度比例";
                this.labelY.Text = "高度比例";
                this.labelY.Visible = true;
                this.labelX.Visible = true;
                this.inputX.MinimumValue = 0.0;
                this.inputX.MaximumValue = 999.0;
                this.inputX.ValueType = NumericTextBox.InputType.Integer;
                this.inputX.Visible = true;
                this.inputY.MinimumValue = 0.0;
                this.inputY.MaximumValue = 999.0;
                this.inputY.ValueType = NumericTextBox.InputType.Integer;
                this.inputY.Visible = true;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void buttonOk_Click(object a, EventArgs b)
        {
            // Nothing happens unless there is both a slide selection and a shape selection.
            if (PowerPointHelpers.HasSelectedSlides(null) && PowerPointHelpers.HasSelectedShapes(null))
            {
                var shapes = PowerPointHelpers.GetSelectedShapeRange();
                // Both inputs are parsed even when one is hidden; effects 2, 4 and 5 ignore the
                // inputY value. Convert.ToSingle throws if the text is not a number.
                float xcoord = Convert.ToSingle(this.inputX.Text);
                float ycoord = Convert.ToSingle(this.inputY.Text);
                // Read once before the loop; when unchecked, each original shape is deleted right
                // after its own effect call.
                bool bVisible = this.checkKeepOriginal.Checked;
                // The selection is copied into a list first so that deleting originals inside the
                // loop does not act on the shape range while it is still being enumerated.
                List<Microsoft.Office.Interop.PowerPoint.Shape> list = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                foreach (Microsoft.Office.Interop.PowerPoint.Shape item in shapes)
                {
                    list.Add(item);
                }
                foreach (Microsoft.Office.Interop.PowerPoint.Shape item in list)
                {
                    switch (this.comboEffectType.SelectedIndex)
                    {
                        case 0:
                            {
                                // The (int) casts truncate toward zero: an input of 2.50 becomes
                                // 2, and -2.7 would become -2.
                                ShapeArranger.GetInstance().ScatterShape(item, (int)xcoord, (int)ycoord, this.checkOption.Checked, false, true);
                                break;
                            }
                        case 1:
                            {
                                ShapeArranger.GetInstance().ConvertSegmentsToFreeforms(item, !this.checkOption.Checked, (int)xcoord, (int)ycoord);
                                break;
                            }
                        case 2:
                            {
                                ShapeArranger.GetInstance().BuildSpacedFreeforms(item, true, (int)xcoord);
                                break;
                            }
                        case 3:
                            {
                                ShapeArranger.GetInstance().BuildOutlineShapes(item, (int)xcoord, (int)ycoord);
                                break;
                            }
                        case 4:
                            {
                                ShapeArranger.GetInstance().ReshapeShape(item, xcoord);
                                break;
                            }
                        case 5:
                            {
                                // width and height start at 0 and are passed by ref; their values
                                // after the call are not used here.
                                int width = 0;
                                int height = 0;
                                ShapeArranger.GetInstance().BuildCombinedFreeforms(item, xcoord, ref width, ref height);
                                break;
                            }
                        case 6:
                            {
                                int width = 0;
                                int height = 0;
                                // Unlike the casts in the other cases, Convert.ToInt32 rounds to
                                // the nearest integer with ties to even: 2.5 becomes 2 and 3.5
                                // becomes 4.
                                ShapeArranger.GetInstance().BuildFreeformShapes(item, Convert.ToInt32(xcoord), Convert.ToInt32(ycoord), ref width, ref height);
                                break;
                            }
                    }
                    if (!bVisible)
                    {
                        item.Delete();
                    }
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool a)
        {
            // The components container is disposed only when a is true, meaning an explicit
            // Dispose call; the base form then releases its own resources.
            if (a && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(a);
        }
        /// <summary>
        /// Creates every control, sets its appearance and initial values, and wires comboEffectType
        /// and buttonOk to their handlers. Layout stays suspended until all children are added.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShapeEffectForm));
            this.comboEffectType = new FlatComboBox();
            this.labelType = new DefaultLabel();
            this.buttonOk = new PaStyleButton();
            this.checkKeepOriginal = new SyvoMex.AnimCheckBox();
            this.inputY = new NumericUpDown2();
            this.inputX = new NumericUpDown2();
            this.labelY = new DefaultLabel();
            this.labelX = new DefaultLabel();
            this.panelOptions = new Panel();
            this.checkOption = new SyvoMex.AnimCheckBox();
            this.labelOther = new DefaultLabel();
            ((System.ComponentModel.ISupportInitialize)(this.buttonOk)).BeginInit();
            this.panelOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // ExitButton
            // 
            this.ExitButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.ExitButton.FlatAppearance.BorderSize = 0;
            this.ExitButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.ExitButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
            // 
            // comboEffectType
            // 
            this.comboEffectType.BackColor = System.Drawing.Color.White;
            this.comboEffectType.SetTag(null);
            this.comboEffectType.HoverBorderColor = System.Drawing.Color.Red;
            this.comboEffectType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboEffectType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboEffectType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboEffectType.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboEffectType.ForeColor = System.Drawing.Color.Black;
            this.comboEffectType.FormattingEnabled = true;
            this.comboEffectType.SetArrowColor(System.Drawing.Color.Black);
            this.comboEffectType.SetItemHeight(15);
            this.comboEffectType.Location = new System.Drawing.Point(48, 49);
            this.comboEffectType.MaxDropDownItems = 12;
            this.comboEffectType.Name = "comResize";
            this.comboEffectType.SetHighlightColor(System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234))))));
            this.comboEffectType.Size = new System.Drawing.Size(139, 21);
            this.comboEffectType.TabIndex = 80;
            this.comboEffectType.SelectedIndexChanged += new System.EventHandler(this.comboEffectType_SelectedIndexChanged);
            // 
            // labelType
            // 
            this.labelType.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelType.ForeColor = System.Drawing.Color.Black;
            this.labelType.Location = new System.Drawing.Point(13, 48);
            this.labelType.Name = "label7";
            this.labelType.Size = new System.Drawing.Size(39, 17);
            this.labelType.TabIndex = 79;
            this.labelType.Text = "类型";
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(202, 48);
            this.buttonOk.Margin = new System.Windows.Forms.Padding(0);
            this.buttonOk.Name = "picOk";
            this.buttonOk.Size = new System.Drawing.Size(60, 23);
            this.buttonOk.TabIndex = 82;
            this.buttonOk.TabStop = false;
            this.buttonOk.Text = "确定";
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // checkKeepOriginal
            // 
            this.checkKeepOriginal.BackColor = System.Drawing.Color.Transparent;
            this.checkKeepOriginal.BindData = null;
            this.checkKeepOriginal.BRectangle = true;
            this.checkKeepOriginal.Checked = true;
            this.checkKeepOriginal.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkKeepOriginal.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.checkKeepOriginal.Location = new System.Drawing.Point(140, 55);
            this.checkKeepOriginal.Name = "chkVisible";
            this.checkKeepOriginal.Size = new System.Drawing.Size(72, 16);
            this.checkKeepOriginal.TabIndex = 39;
            this.checkKeepOriginal.Text = "移出左边界";
            this.checkKeepOriginal.UseVisualStyleBackColor = false;
            // 
            // inputY
            // 
            this.inputY.BoundControl = null;
            this.inputY.SetTagValue(null);
            this.inputY.LayoutType = NumericUpDown2.LayoutKind.BottomLine;
            this.inputY.DecimalPlaces = 2;
            this.inputY.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.inputY.ShowUnit = true;
            this.inputY.SetHideSelection(true);
            this.inputY.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.inputY.StepSize = 1f;
            this.inputY.ValueType = NumericTextBox.InputType.Integer;
            this.inputY.Location = new System.Drawing.Point(74, 29);
            this.inputY.Margin = new System.Windows.Forms.Padding(1);
            this.inputY.MaximumValue = 30.0;
            this.inputY.SetMaxLength(32767);
            this.inputY.MinimumValue = 0.0;
            this.inputY.MinimumSize = new System.Drawing.Size(0, 18);
            this.inputY.MixedState = false;
            this.inputY.SetMultiline(true);
            this.inputY.Name = "txtLibraryDirY";
            this.inputY.Size = new System.Drawing.Size(175, 19);
            this.inputY.UnitSuffix = "";
            this.inputY.TabIndex = 87;
            this.inputY.Text = "0";
            this.inputY.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.inputY.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // inputX
            // 
            this.inputX.BoundControl = null;
            this.inputX.SetTagValue(null);
            this.inputX.LayoutType = NumericUpDown2.LayoutKind.BottomLine;
            this.inputX.DecimalPlaces = 2;
            this.inputX.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.inputX.ShowUnit = true;
            this.inputX.SetHideSelection(true);
            this.inputX.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.inputX.StepSize = 0.01f;
            this.inputX.ValueType = NumericTextBox.InputType.Decimal;
            this.inputX.Location = new System.Drawing.Point(75, 4);
            this.inputX.Margin = new System.Windows.Forms.Padding(1);
            this.inputX.MaximumValue = 999.0;
            this.inputX.SetMaxLength(32767);
            this.inputX.MinimumValue = 4.0;
            this.inputX.MinimumSize = new System.Drawing.Size(0, 18);
            this.inputX.MixedState = false;
            this.inputX.SetMultiline(true);
            this.inputX.Name = "txtResizeX";
            this.inputX.Size = new System.Drawing.Size(175, 20);
            this.inputX.UnitSuffix = "";
            this.inputX.TabIndex = 88;
            this.inputX.Text = "2.50";
            this.inputX.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.inputX.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // labelY
            // 
            this.labelY.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelY.ForeColor = System.Drawing.Color.Black;
            this.labelY.Location = new System.Drawing.Point(3, 31);
            this.labelY.Name = "label3";
            this.labelY.Size = new System.Drawing.Size(71, 17);
            this.labelY.TabIndex = 85;
            this.labelY.Text = "纵坐标";
            this.labelY.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelX
            // 
            this.labelX.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelX.ForeColor = System.Drawing.Color.Black;
            this.labelX.Location = new System.Drawing.Point(3, 7);
            this.labelX.Name = "label4";
            this.labelX.Size = new System.Drawing.Size(71, 17);
            this.labelX.TabIndex = 86;
            this.labelX.Text = "横坐标";
            this.labelX.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelOptions
            // 
            this.panelOptions.Controls.Add(this.checkOption);
            this.panelOptions.Controls.Add(this.checkKeepOriginal);
            this.panelOptions.Controls.Add(this.inputY);
            this.panelOptions.Controls.Add(this.inputX);
            this.panelOptions.Controls.Add(this.labelX);
            this.panelOptions.Controls.Add(this.labelOther);
            this.panelOptions.Controls.Add(this.labelY);
            this.panelOptions.Location = new System.Drawing.Point(12, 74);
            this.panelOptions.Name = "panelInfo";
            this.panelOptions.Size = new System.Drawing.Size(250, 80);
            this.panelOptions.TabIndex = 89;
            // 
            // checkOption
            // 
            this.checkOption.BackColor = System.Drawing.Color.Transparent;
            this.checkOption.BindData = null;
            this.checkOption.BRectangle = true;
            this.checkOption.Checked = true;
            this.checkOption.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkOption.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.checkOption.Location = new System.Drawing.Point(74, 54);
            this.checkOption.Name = "chkDisappear";
            this.checkOption.Size = new System.Drawing.Size(60, 16);
            this.checkOption.TabIndex = 39;
            this.checkOption.Text = "等比缩放";
            this.checkOption.UseVisualStyleBackColor = false;
            // 
            // labelOther
            // 
            this.labelOther.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelOther.ForeColor = System.Drawing.Color.Black;
            this.labelOther.Location = new System.Drawing.Point(4, 53);
            this.labelOther.Name = "label9";
            this.labelOther.Size = new System.Drawing.Size(59, 17);
            this.labelOther.TabIndex = 85;
            this.labelOther.Text = "其它设置";
            this.labelOther.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ShapeEffectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ButtonTopMargin = 1;
            this.ClientSize = new System.Drawing.Size(272, 167);
            this.Controls.Add(this.panelOptions);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.comboEffectType);
            this.Controls.Add(this.labelType);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "PocObjectAnimation";
            this.Text = "对象动画";
            this.Controls.SetChildIndex(this.labelType, 0);
            this.Controls.SetChildIndex(this.comboEffectType, 0);
            this.Controls.SetChildIndex(this.buttonOk, 0);
            this.Controls.SetChildIndex(this.panelOptions, 0);
            ((System.ComponentModel.ISupportInitialize)(this.buttonOk)).EndInit();
            this.panelOptions.ResumeLayout(false);
            this.panelOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        /// <summary>
        /// Runs once, before the type is first used, so the single form and its controls are
        /// created on whichever thread first touches ShapeEffectForm.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static ShapeEffectForm()
        {
            ShapeEffectForm.defaultInstance = new ShapeEffectForm();
        }
		/// <summary>
		/// Assigned only in the static constructor and returned by GetInstance.
		/// </summary>
		private static ShapeEffectForm defaultInstance;
		
		private System.ComponentModel.IContainer components;
		
		private FlatComboBox comboEffectType;
		
		private DefaultLabel labelType;
		
		private PaStyleButton buttonOk;
		
		/// <summary>
		/// Checked by default, so originals are kept unless the user clears it.
		/// </summary>
		private SyvoMex.AnimCheckBox checkKeepOriginal;
		
		/// <summary>
		/// Second numeric value; its label, range and meaning change with the selected effect, and
		/// it is shown only for effects 0, 1, 3 and 6.
		/// </summary>
		private NumericUpDown2 inputY;
		
		/// <summary>
		/// First numeric value; every effect reads it, with its range and number type set by the
		/// selection handler.
		/// </summary>
		private NumericUpDown2 inputX;
		
		private DefaultLabel labelY;
		
		private DefaultLabel labelX;
		
		private Panel panelOptions;
		
		/// <summary>
		/// Passed unchanged to effect 0 and negated to effect 1; the other effects ignore it.
		/// </summary>
		private SyvoMex.AnimCheckBox checkOption;
		
		private DefaultLabel labelOther;
	}
}
