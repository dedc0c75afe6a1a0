using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using App.Animation.Shared;
using App.Common;
using App.Controls;
using Labels;
using PowerPointTools2;
using Telemetry.Usage;

namespace App.ModelTips
{
    internal class ModelTipsDialog : TitleBarForm
    {
        private static ModelTipsDialog bindingData;
        private IContainer components;
        private RoundedButton buttonSubmit;
        private DefaultLabel labelTextAuto;
        private DefaultLabel labelText;
        private DefaultLabel labelTextTip;

        public static ModelTipsDialog GetInstance()
        {
            if (bindingData == null)
                bindingData = new ModelTipsDialog();
            return bindingData;
        }

        private ModelTipsDialog()
        {
            this.Icon = ImageResources.ImageResources2.LoadIconResource();
            this.InitializeComponent();
            this.TopMost = true;
            this.Location = new Point(10000, 10000);
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        protected override void OnDeactivate(EventArgs e)
        {
            //close model tips
            HideWindow();

            base.OnDeactivate(e);
        }

        private void bindingOpenContinue(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record("Animation fade in by slide views", "DIY animation selection", "Popup dialog to confirm animation fade in by view, Yes", "Use 'Fade in by slide' task pane");

            AnimationStore.CurrentAnimation.OnAnmiMode(null);

            //close model tips
            HideWindow();
        }

        protected override void buttonExit_Click(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record("Animation fade in by slide views", "DIY animation selection", "Popup dialog to confirm animation fade in by view, No", "Use 'Fade in by slide' task pane");

            //close model tips
            AnimationStore.CurrentAnimation.HideModelTipsCurrent = true;

            base.buttonExit_Click(sender, e);
        }

        private void ModelTipsDialog_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                if (PowerPointHelpers.GetModelType() == PowerPointHelpers.AppTag.Model_Simple)
                {
                    labelText.Text = "Preview in Slideshow to see fade in by view animation";
                    labelTextTip.Text = "[Selections]-Change Animation-Effect Options";
                }
                else
                {
                    labelText.Text = "Preview in Editing View to see fade in by view animation";
                    labelTextTip.Text = "[Selections]-Add effect-More";
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        ///<summary>
        ///Required method for Designer support - do not modify
        ///the contents of this method with the code editor.
        ///</summary>///
        private void InitializeComponent()
        {
            this.buttonSubmit = new RoundedButton();
            this.labelTextAuto = new DefaultLabel();
            this.labelText = new DefaultLabel();
            this.labelTextTip = new DefaultLabel();
            ((System.ComponentModel.ISupportInitialize)(this.buttonSubmit)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonSubmit
            // 
            this.buttonSubmit.AutoSize = false;
            this.buttonSubmit.BackColor = System.Drawing.Color.White;
            this.buttonSubmit.BorderColor = System.Drawing.Color.FromArgb(235, 94, 71);
            this.buttonSubmit.HoverBorderColor = System.Drawing.Color.FromArgb(232, 112, 92);
            this.buttonSubmit.PressedBorderColor = System.Drawing.Color.FromArgb(210, 88, 68);
            this.buttonSubmit.BorderWidth = 1;
            this.buttonSubmit.FillColor = System.Drawing.Color.FromArgb(235, 94, 71);
            this.buttonSubmit.ButtonFont = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonSubmit.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonSubmit.DisabledColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.buttonSubmit.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonSubmit.ForeColor = System.Drawing.Color.White;
            this.buttonSubmit.HoverColor = System.Drawing.Color.FromArgb(232, 112, 92);
            this.buttonSubmit.Location = new System.Drawing.Point(261, 121);
            this.buttonSubmit.Name = "buttonPreview";
            this.buttonSubmit.PressedColor = System.Drawing.Color.FromArgb(210, 88, 68);
            this.buttonSubmit.Radius = 2;
            this.buttonSubmit.ShowBorder = false;
            this.buttonSubmit.Size = new System.Drawing.Size(94, 30);
            this.buttonSubmit.TabIndex = 45;
            this.buttonSubmit.TabStop = false;
            this.buttonSubmit.Text = "Apply";
            this.buttonSubmit.TextColor = System.Drawing.Color.White;
            this.buttonSubmit.DisabledTextColor = System.Drawing.Color.Gray;
            this.buttonSubmit.HoverTextColor = System.Drawing.Color.White;
            this.buttonSubmit.Click += new System.EventHandler(this.bindingOpenContinue);
            // 
            // labelTextAuto
            // 
            this.labelTextAuto.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelTextAuto.ForeColor = System.Drawing.Color.Black;
            this.labelTextAuto.Location = new System.Drawing.Point(8, 10);
            this.labelTextAuto.Margin = new System.Windows.Forms.Padding(1);
            this.labelTextAuto.Name = "labelTextAuto";
            this.labelTextAuto.Padding = new System.Windows.Forms.Padding(1, 1, 2, 2);
            this.labelTextAuto.Size = new System.Drawing.Size(93, 25);
            this.labelTextAuto.TabIndex = 46;
            this.labelTextAuto.Text = "Auto Update";
            // 
            // labelText
            // 
            this.labelText.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelText.ForeColor = System.Drawing.Color.DimGray;
            this.labelText.Location = new System.Drawing.Point(19, 43);
            this.labelText.Margin = new System.Windows.Forms.Padding(1);
            this.labelText.AutoSize = false;
            this.labelText.Name = "labelText";
            this.labelText.Padding = new System.Windows.Forms.Padding(1, 1, 2, 2);
            this.labelText.Size = new System.Drawing.Size(376, 23);
            this.labelText.TabIndex = 48;
            this.labelText.Text = "Preview in Slideshow to see fade in by view animation";
            // 
            // labelTextTip
            // 
            this.labelTextTip.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelTextTip.ForeColor = System.Drawing.Color.DimGray;
            this.labelTextTip.Location = new System.Drawing.Point(19, 81);
            this.labelTextTip.Margin = new System.Windows.Forms.Padding(1);
            this.labelTextTip.AutoSize = false;
            this.labelTextTip.Name = "labelTextTip";
            this.labelTextTip.Padding = new System.Windows.Forms.Padding(1, 1, 2, 2);
            this.labelTextTip.Size = new System.Drawing.Size(349, 36);
            this.labelTextTip.TabIndex = 48;
            this.labelTextTip.Text = "Preview in Editing View to see fade in by view animation";
            // 
            // InitializeComponent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(380, 163);
            this.Controls.Add(this.buttonSubmit);
            this.Controls.Add(this.labelTextTip);
            this.Controls.Add(this.labelText);
            this.Controls.Add(this.labelTextAuto);
            this.FadeDuration = 60;
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimumSize = new System.Drawing.Size(10, 10);
            this.Name = "CTFForDIYAF";
            this.ShowTitleDivider = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "";
            this.TitleHeight = 30;
            this.TitleFont = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.VisibleChanged += new System.EventHandler(this.ModelTipsDialog_VisibleChanged);
            this.Controls.SetChildIndex(this.labelTextAuto, 0);
            this.Controls.SetChildIndex(this.labelText, 0);
            this.Controls.SetChildIndex(this.labelTextTip, 0);
            this.Controls.SetChildIndex(this.buttonSubmit, 0);
            ((System.ComponentModel.ISupportInitialize)(this.buttonSubmit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
