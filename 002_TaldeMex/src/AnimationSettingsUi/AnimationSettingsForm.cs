/*
 * A topmost dialog lets the user choose how animations start and pick a value from 0 to 255, then
 * passes the current PowerPoint selection to ShapeArranger.VectorizeShapes. One instance is built
 * when the type loads and is reached through GetInstance. When the form's activation hook runs, it
 * takes a snapshot of the bounds of the selected shapes. OK and exit both hide the window and
 * raise the terminated event, and exit also gives focus back to the host application.
 * InitializeComponent2 creates and lays out all controls; the constructor runs it before setting
 * TopMost.
 */
using SyvoMex.QuickControl;
using MainAnimationResource = TaldeMex.MainResource.MainAnimationResource;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using App.Common;
using App.Controls;
using App.Controls2;
using App.Layout;
using App.Animation.Shared;
using Controls2;
using PowerPointTools2;
using ShapeArrangement;
using SliderControls2;

namespace AnimationSettingsUi
{
    internal class AnimationSettingsForm : TitleBarForm
    {
        /// <summary>
        /// Created in the static initializer, so the controls are built the first time the type is
        /// used; the private constructor keeps this the single instance.
        /// </summary>
        private static AnimationSettingsForm instance = new AnimationSettingsForm();
        /// <summary>
        /// Left, top, width and height of each shape that was selected when the form was last
        /// activated, in selection order.
        /// </summary>
        private List<RectangleF> lastShapeBounds = new List<RectangleF>();
        private IContainer components;
        private RoundedButton buttonOK;
        private AnimRadioButton 点击开始;
        private AnimRadioButton 单击时;
        private AnimRadioButton 与上一动画同时;
        private TrackSlider 持续时间;
        private NumericUpDown2 延迟时间;
        private DesignPanel groupTime;

        public static AnimationSettingsForm GetInstance()
        {
            return instance;
        }

        private AnimationSettingsForm()
        {
            InitializeComponent2();
            // Keeps the form above windows that are not topmost, including the host application's
            // window.
            this.TopMost = true;
        }

        /// <summary>
        /// Overridden without calling the base, so losing focus starts no work here.
        /// </summary>
        protected override void afterDeactivate(object sender, EventArgs e)
        {
        }

        protected override void afterActivated(object sender, EventArgs e)
        {
            // Cleared first so the list holds only the current selection; if nothing is selected
            // it stays empty.
            this.lastShapeBounds.Clear();

            if (PowerPointHelpers.HasSelectedShapes(null))
            {
                ShapeRange selected = PowerPointHelpers.GetSelectedShapeRange();

                foreach (Shape shape in selected)
                {
                    // The bounds are copied into RectangleF values, so moving a shape later does
                    // not change the snapshot.
                    this.lastShapeBounds.Add(new RectangleF(shape.Left, shape.Top, shape.Width, shape.Height));
                }
            }
        }

        /// <summary>
        /// The window is hidden before RaiseTerminated runs, so listeners see it already hidden;
        /// focus then goes back to the host application.
        /// </summary>
        protected override void buttonExit_Click(object sender, EventArgs e)
        {
            this.HideWindow();
            this.RaiseTerminated();
            
            AnimationStore.CurrentAnimation.Application.Activate();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The start flag is 点击开始.Checked, and the mode is 0 only when 单击时 is checked. With
            // 与上一动画同时 selected the values are false and 1; with the default 点击开始 selection they
            // are true and 1. The last argument is the slider value, from 0 to 255.
            ShapeArranger.GetInstance().VectorizeShapes(
                PowerPointHelpers.GetSelectedShapeRange(),
                this.点击开始.Checked,
                this.单击时.Checked ? 0 : 1,
                this.持续时间.Value
            );

            // Unlike the exit button, OK does not reactivate the host application.
            this.HideWindow();
            this.RaiseTerminated();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the container only on an explicit dispose when one exists; the base call
            // then handles the form itself.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent2()
        {
            // The background image is read from the assembly resources keyed by this form type.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnimationSettingsForm));
            this.buttonOK = new RoundedButton();
            this.点击开始 = new AnimRadioButton();
            this.单击时 = new AnimRadioButton();
            this.与上一动画同时 = new AnimRadioButton();
            this.持续时间 = new TrackSlider();
            this.延迟时间 = new NumericUpDown2();
            this.groupTime = new DesignPanel();
            ((System.ComponentModel.ISupportInitialize)(this.buttonOK)).BeginInit();
            // Layout is suspended on the panel and on the form while properties are set and
            // resumed at the end, paired with the BeginInit and EndInit calls on buttonOK.
            this.groupTime.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.AutoSize = false;
            this.buttonOK.BorderColor = System.Drawing.Color.FromArgb(255, 58, 24);
            this.buttonOK.HoverBorderColor = System.Drawing.Color.FromArgb(255, 99, 71);
            this.buttonOK.PressedBorderColor = System.Drawing.Color.FromArgb(255, 99, 71);
            this.buttonOK.BorderWidth = 1;
            this.buttonOK.FillColor = System.Drawing.Color.FromArgb(255, 58, 24);
            this.buttonOK.ButtonFont = new System.Drawing.Font(MainAnimationResource.m_MSYaHei_UI_Regular(), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonOK.DisabledColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.buttonOK.ForeColor = System.Drawing.Color.White;
            this.buttonOK.HoverColor = System.Drawing.Color.FromArgb(255, 99, 71);
            this.buttonOK.Location = new System.Drawing.Point(249, 137);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(0);
            // The same resource key names this button and looks up the form's background image.
            this.buttonOK.Name = MainAnimationResource.m_;
            this.buttonOK.PressedColor = System.Drawing.Color.FromArgb(230, 70, 41);
            this.buttonOK.Radius = 2;
            this.buttonOK.ShowBorder = false;
            this.buttonOK.Size = new System.Drawing.Size(81, 25);
            this.buttonOK.TabIndex = 82;
            this.buttonOK.TabStop = false;
            this.buttonOK.Text = MainAnimationResource.m__2;
            this.buttonOK.TextColor = System.Drawing.Color.White;
            this.buttonOK.HoverTextColor = System.Drawing.Color.White;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // 点击开始
            // 
            this.点击开始.AutoSize = true;
            this.点击开始.BackColor = System.Drawing.Color.Transparent;
            // 点击开始 starts checked, so OK sends a true start flag and mode 1 until the user picks
            // another option.
            this.点击开始.Checked = true;
            this.点击开始.Font = new System.Drawing.Font(MainAnimationResource.m_Microsoft_YaHei_UI, 9F);
            this.点击开始.Location = new System.Drawing.Point(6, 6);
            this.点击开始.Name = MainAnimationResource.m_Radio_1Click;
            this.点击开始.Size = new System.Drawing.Size(74, 21);
            this.点击开始.TabIndex = 83;
            this.点击开始.TabStop = true;
            this.点击开始.Text = MainAnimationResource.m__3;
            this.点击开始.UseVisualStyleBackColor = true;
            // 
            // 单击时
            // 
            this.单击时.AutoSize = true;
            this.单击时.BackColor = System.Drawing.Color.Transparent;
            this.单击时.Font = new System.Drawing.Font(MainAnimationResource.m_Microsoft_YaHei_UI, 9F);
            this.单击时.Location = new System.Drawing.Point(6, 30);
            this.单击时.Name = MainAnimationResource.m_Radio_LastClick;
            this.单击时.Size = new System.Drawing.Size(98, 21);
            this.单击时.TabIndex = 83;
            this.单击时.Text = MainAnimationResource.mWhenClicked;
            this.单击时.UseVisualStyleBackColor = true;
            // 
            // 与上一动画同时
            // 
            this.与上一动画同时.AutoSize = true;
            this.与上一动画同时.BackColor = System.Drawing.Color.Transparent;
            this.与上一动画同时.Font = new System.Drawing.Font(MainAnimationResource.m_Microsoft_YaHei_UI, 9F);
            this.与上一动画同时.Location = new System.Drawing.Point(6, 57);
            this.与上一动画同时.Name = MainAnimationResource.m_Radio_WithPrev;
            this.与上一动画同时.Size = new System.Drawing.Size(98, 21);
            this.与上一动画同时.TabIndex = 83;
            this.与上一动画同时.Text = MainAnimationResource.mWithPrevAnim;
            this.与上一动画同时.UseVisualStyleBackColor = true;
            // 
            // Bg_Time
            // 
            this.持续时间.BackColor = System.Drawing.Color.Transparent;
            this.持续时间.TrackColor = System.Drawing.Color.FromArgb(209, 209, 209);
            this.持续时间.TrackBorderColor = System.Drawing.Color.FromArgb(209, 209, 209);
            this.持续时间.ThumbColor = System.Drawing.Color.White;
            // The slider and the numeric box reference each other (LinkedTextBox here,
            // BoundControl below) and share the 0 to 255 range; keep both limits equal if either
            // one changes.
            this.持续时间.LinkedTextBox = this.延迟时间;
            this.持续时间.ThumbSize = new System.Drawing.Size(8, 8);
            this.持续时间.Style = TrackSlider.SliderStyle.Flat;
            this.持续时间.ThumbPressedColor = System.Drawing.Color.Red;
            this.持续时间.ThreadColor = System.Drawing.Color.FromArgb(255, 58, 24);
            // The large and small change steps are 5 and 1 units.
            this.持续时间.LargeChange = 5u;
            this.持续时间.Location = new System.Drawing.Point(100, 60);
            this.持续时间.MaxValue = 255;
            this.持续时间.Name = MainAnimationResource.mBg_Time_ValueChanged;
            this.持续时间.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.持续时间.Size = new System.Drawing.Size(126, 15);
            this.持续时间.SmallChange = 1u;
            this.持续时间.TabIndex = 87;
            this.持续时间.ThumbHoverColor = System.Drawing.Color.Yellow;
            this.持续时间.ThumbHoverBorderColor = System.Drawing.Color.Yellow;
            this.持续时间.ThumbPressedBorderColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.持续时间.TrackCornerSize = new System.Drawing.Size(4, 4);
            this.持续时间.ThumbCornerRadius = 6;
            this.持续时间.TrackHeight = 6;
            // Starts at 0, the bottom of the range, which is the value OK sends if the slider is
            // never moved.
            this.持续时间.Value = 0;
            // 
            // 延迟时间
            // 
            this.延迟时间.BoundControl = this.持续时间;
            this.延迟时间.SetTagValue(null);
            this.延迟时间.LayoutType = NumericUpDown2.LayoutKind.Compact;
            this.延迟时间.DecimalPlaces = 0;
            this.延迟时间.Font = new System.Drawing.Font(MainAnimationResource.m_Microsoft_YaHei_UI, 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.延迟时间.ShowUnit = false;
            this.延迟时间.SetHideSelection(true);
            this.延迟时间.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.延迟时间.StepSize = 1F;
            // Integer input with no decimal places and a step of 1 matches the slider's
            // whole-number values.
            this.延迟时间.ValueType = NumericTextBox.InputType.Integer;
            this.延迟时间.Location = new System.Drawing.Point(231, 59);
            this.延迟时间.Margin = new System.Windows.Forms.Padding(1);
            this.延迟时间.MaximumValue = 255D;
            this.延迟时间.SetMaxLength(32767);
            this.延迟时间.MinimumValue = 0D;
            this.延迟时间.MinimumSize = new System.Drawing.Size(2, 18);
            this.延迟时间.MixedState = false;
            this.延迟时间.SetMultiline(true);
            this.延迟时间.Name = MainAnimationResource.mBg_DelayTime;
            this.延迟时间.Size = new System.Drawing.Size(80, 20);
            this.延迟时间.UnitSuffix = "";
            this.延迟时间.TabIndex = 88;
            this.延迟时间.Text = MainAnimationResource.mH255;
            this.延迟时间.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.延迟时间.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // groupBoxLengthAndDelayTimeCombo
            // 
            this.groupTime.DrawBottomLine = true;
            this.groupTime.BorderColor = System.Drawing.Color.FromArgb(216, 216, 216);
            this.groupTime.DrawLeftLine = true;
            this.groupTime.DrawRightLine = true;
            this.groupTime.DrawTopLine = true;
            this.groupTime.ShowBorder = false;
            this.groupTime.BorderWidth = 2;
            // All three radio buttons share groupTime as their parent, along with the slider and
            // the numeric box.
            this.groupTime.Controls.Add(this.点击开始);
            this.groupTime.Controls.Add(this.延迟时间);
            this.groupTime.Controls.Add(this.单击时);
            this.groupTime.Controls.Add(this.持续时间);
            this.groupTime.Controls.Add(this.与上一动画同时);
            this.groupTime.Location = new System.Drawing.Point(14, 46);
            this.groupTime.Name = MainAnimationResource.mGroupBoxLengthAndDelayTimeCombo;
            this.groupTime.RightBorderOffset = 0;
            this.groupTime.Size = new System.Drawing.Size(320, 85);
            this.groupTime.TabIndex = 89;
            // 
            // AnimationSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(MainAnimationResource.m_)));
            this.ButtonTopMargin = 1;
            // The client area is 346 by 179; OK at (249, 137) with a size of 81 by 25 ends at x
            // 330 and y 162, inside it.
            this.ClientSize = new System.Drawing.Size(346, 179);
            this.Controls.Add(this.groupTime);
            this.Controls.Add(this.buttonOK);
            Location = new System.Drawing.Point(0, 0);
            this.Name = MainAnimationResource.mQuickWindowsGenerate; 

            this.Text = MainAnimationResource.mWindows;
            this.TitleFont = new System.Drawing.Font(MainAnimationResource.m_Microsoft_YaHei_UI, 11f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            // Setting groupTime to index 0 after buttonOK leaves groupTime first and buttonOK
            // second in the collection, so the panel is at the front of the z-order.
            this.Controls.SetChildIndex(this.buttonOK, 0);
            this.Controls.SetChildIndex(this.groupTime, 0);
            ((System.ComponentModel.ISupportInitialize)(this.buttonOK)).EndInit();
            // Layout resumes on the panel before the form, the reverse of the order in which it
            // was suspended.
            this.groupTime.ResumeLayout(false);
            this.groupTime.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
