/*
 * Shows a small topmost prompt offering to preview animations, without taking focus from the
 * active window. GetInstance hands out one shared dialog and builds a new one once the last has
 * been disposed. Both buttons set a DialogResult and then dispose the dialog, so the next
 * GetInstance call creates a fresh instance.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using App.Animation.Shared;
using App.Common;
using App.Controls;
using Labels;

namespace App.Preview
{
    internal class PreviewConfirmDialog : TitleBarForm
    {
        private static PreviewConfirmDialog bindingData;
        private IContainer components;
        private RoundedButton buttonPreview;
        private DefaultLabel labelText;
        private DefaultLabel labelTextAuto;

        /// <summary>
        /// Replaces the cached dialog when it is null or disposed, which happens after either
        /// button is clicked.
        /// </summary>
        public static PreviewConfirmDialog GetInstance()
        {
            if (bindingData == null || bindingData.IsDisposed)
                bindingData = new PreviewConfirmDialog();
            return bindingData;
        }

        private PreviewConfirmDialog()
        {
            this.Icon = ImageResources.ImageResources2.LoadIconResource();
            this.InitializeComponent();
            this.TopMost = true;
            // Overrides the (0, 0) location set in InitializeComponent, placing the dialog off
            // screen until a caller moves it.
            this.Location = new Point(10000, 10000);
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Adds one extended window style bit to the base parameters.
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
        }

        private void bindingPreview_Click(object sender, EventArgs e)
        {
            // close form
            DialogResult = DialogResult.OK;

            // The layout window is activated before the pane lookup. If no pane is found, or its
            // control is not the layout library, nothing is previewed but the dialog still closes.
            AnimationStore.CurrentAnimation.ActivateWindow(WindowKind.ActivationTarget.PersonalSmartLayout, PowerPointTools2.PowerPointHelpers.GetActivePresentation());

            var pane = AnimationStore.CurrentAnimation.GetActivePane(typeof(TaldeMex.PersonalSmartLayout.PersonalSmartLayoutLib));

            if (pane != null)
            {
                var userControlRenamePub = pane.Control as TaldeMex.PersonalSmartLayout.PersonalSmartLayoutLib;
                userControlRenamePub?.PreviewAll();
            }

            Dispose();
        }

        protected override void buttonExit_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;

            Dispose();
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
            this.labelText = new DefaultLabel();
            this.buttonPreview = new RoundedButton();
            this.labelTextAuto = new DefaultLabel();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // labelText
            // 
            this.labelText.AutoSize = false;
            this.labelText.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelText.ForeColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(64)))),
                ((int)(((byte)(64)))),
                ((int)(((byte)(64)))));
            this.labelText.Location = new System.Drawing.Point(10, 48 + 0);
            this.labelText.Margin = new System.Windows.Forms.Padding(1);
            this.labelText.Name = "labelText";
            this.labelText.Padding = new System.Windows.Forms.Padding(1, 1, 2, 2);
            this.labelText.Size = new System.Drawing.Size(242, 28);
            this.labelText.TabIndex = 46;
            this.labelText.Text = "Do you want to preview these animations?";
            this.labelText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonPreview
            // 
            this.buttonPreview.AutoSize = false;
            this.buttonPreview.BackColor = System.Drawing.Color.White;
            this.buttonPreview.BorderColor = System.Drawing.Color.FromArgb(235, 94, 71);
            this.buttonPreview.HoverBorderColor = System.Drawing.Color.FromArgb(232, 112, 92);
            this.buttonPreview.PressedBorderColor = System.Drawing.Color.FromArgb(210, 88, 68);
            this.buttonPreview.BorderWidth = 1;
            this.buttonPreview.FillColor = System.Drawing.Color.FromArgb(235, 94, 71);
            this.buttonPreview.ButtonFont = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonPreview.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonPreview.DisabledColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.buttonPreview.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonPreview.ForeColor = System.Drawing.Color.White;
            this.buttonPreview.HoverColor = System.Drawing.Color.FromArgb(232, 112, 92);
            this.buttonPreview.Location = new System.Drawing.Point(247, 48);
            this.buttonPreview.Name = "buttonPreview";
            this.buttonPreview.PressedColor = System.Drawing.Color.FromArgb(210, 88, 68);
            this.buttonPreview.Radius = 2;
            this.buttonPreview.ShowBorder = false;
            this.buttonPreview.Size = new System.Drawing.Size(78, 30);
            this.buttonPreview.TabIndex = 45;
            this.buttonPreview.TabStop = false;
            this.buttonPreview.Text = "Preview";
            this.buttonPreview.TextColor = System.Drawing.Color.White;
            this.buttonPreview.DisabledTextColor = System.Drawing.Color.Gray;
            this.buttonPreview.HoverTextColor = System.Drawing.Color.White;
            this.buttonPreview.Click += new System.EventHandler(this.bindingPreview_Click);
            // 
            // labelTextAuto
            // 
            this.labelTextAuto.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelTextAuto.ForeColor = System.Drawing.Color.Black;
            this.labelTextAuto.Location = new System.Drawing.Point(29, 6);
            this.labelTextAuto.Margin = new System.Windows.Forms.Padding(1);
            this.labelTextAuto.Name = "labelTextAuto";
            this.labelTextAuto.Padding = new System.Windows.Forms.Padding(1, 1, 2, 2);
            this.labelTextAuto.Size = new System.Drawing.Size(109, 25);
            this.labelTextAuto.TabIndex = 46;
            this.labelTextAuto.Text = "Auto Preview";
            // 
            // InitializeComponent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(340, 96);
            this.Controls.Add(this.buttonPreview);
            this.Controls.Add(this.labelText);
            this.Controls.Add(this.labelTextAuto);
            this.FadeDuration = 60;
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimumSize = new System.Drawing.Size(10, 10);
            this.Name = "DIYAFForm";
            this.Opacity = 0.5;
            this.ShowTitleDivider = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "";
            this.TitleFont = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Controls.SetChildIndex(this.labelTextAuto, 0);
            this.Controls.SetChildIndex(this.labelText, 0);
            this.Controls.SetChildIndex(this.buttonPreview, 0);
            ((System.ComponentModel.ISupportInitialize)(this.buttonPreview)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
