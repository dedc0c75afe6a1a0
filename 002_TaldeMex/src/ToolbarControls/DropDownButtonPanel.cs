/*
 * Shows a row of DPI-scaled buttons in a toolbar drop-down and runs a shape or text action on the
 * current selection when one is clicked. The constructor builds the designer controls, then
 * replaces their fixed sizes and positions with scaled ones and attaches tooltips. Before each
 * drop-down opens, the rightmost button is shown only if text is selected. The panel width then
 * shrinks or grows to match, and the host drop-down is re-measured.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Bootstrap;
using Layout;
using Shared.Ui;
using ButtonControls2;
using ShapeArrangement;
using Telemetry.Usage;
using PowerPointTools2;
using Resources3;

namespace ToolbarControls {
    // 先頭の追加ボタン
    internal class DropDownButtonPanel : BaseControl {
        /// <summary>
        /// Scaled size shared by every child button; also the unit for button positions and panel
        /// width.
        /// </summary>
        private Size buttonSize;
        private IContainer components;
        private StatefulButton mediaButton;
        private StatefulButton diyLibraryButton;
        private StatefulButton textButton;
        private StatefulButton rectangleButton;
        private ToolTip toolTip;
        public DropDownButtonPanel() {
            StartupHelper.EnsureInitialized();
            buttonSize = new Size(GeometryHelper.ScaleIntToDpi(65), GeometryHelper.ScaleIntToDpi(60));
            InitializeComponent();

            // Runs after InitializeComponent so the designer's unscaled 65x60 sizes and pixel
            // locations are overwritten.
            LayoutButtons();
            SetHints();
        }
        private void SetHints() {
            SetHint(diyLibraryButton, StringTable.GetString2(155454));
            SetHint(textButton, StringTable.GetString2(155482));
            SetHint(rectangleButton, StringTable.GetString2(155508));
            SetHint(mediaButton, StringTable.GetString2(155534));
        }
        private void LayoutButtons() {
            for(var i = 0; i < Controls.Count; i++) {
                var btn = Controls[i];
                btn.Size = buttonSize;
            }
            // x = slot × width, so with a scaled width of 65 the buttons sit at 0, 65, 130 and
            // 195.
            mediaButton.Location = new Point(0*buttonSize.Width, 0);
            rectangleButton.Location = new Point(1*buttonSize.Width, 0);
            textButton.Location = new Point(2*buttonSize.Width, 0);
            diyLibraryButton.Location = new Point(3*buttonSize.Width, 0);
        }
        /// <summary>
        /// Each branch runs its action on the selection and then records a usage event; a sender
        /// matching no button does nothing.
        /// </summary>
        private void OnButtonClick(object sender, EventArgs e) {
            if(sender == mediaButton) {
                ShapeArranger.GetInstance().ApplyLayoutToSelection(0); UsageTracker.GetInstance().Record("AddBtnTap", StringTable.GetString2(155568), "OnClick", StringTable.GetString2(155578));
                return;
            }
            if(sender == rectangleButton) {
                ShapeArranger.GetInstance().ApplyLayoutToSelection(3); UsageTracker.GetInstance().Record("AddBtnTap", StringTable.GetString2(155614), "OnClick", StringTable.GetString2(155624));
                return;
            }
            if(sender == textButton) {
                ShapeArranger.GetInstance().ApplyLayoutToSelection(4); UsageTracker.GetInstance().Record("AddBtnTap", StringTable.GetString2(155660), "OnClick", StringTable.GetString2(155670));
                return;
            }
            if(sender == diyLibraryButton) {
                ShapeArranger.GetInstance().ConvertSelectedTextToShape(); UsageTracker.GetInstance().Record("AddBtnTap", StringTable.GetString2(155706), "OnClick", StringTable.GetString2(155716));
                return;
            }
        }
        public override void OnBeforeDropDown() {
            base.OnBeforeDropDown();
            var hasSelectedText = PowerPointHelpers.HasSelectedText();
            // This button holds the last slot, so hiding it leaves no gap; with a width of 65 the
            // panel becomes 260 wide with text selected, or 195 without.
            diyLibraryButton.Visible = hasSelectedText;
            Size = new Size(buttonSize.Width * (hasSelectedText? 4 : 3), buttonSize.Height);
            // The host's item size and then its layout are refreshed after this panel is resized,
            // or the drop-down keeps its previous width.
            HostContent.DropDown.Items.RecalculateSize();
            HostContent.DropDown.LayoutChildren();
        }
        protected override void Dispose(bool disposing) {
            // Disposing the container also releases the tooltip created with it.
            if(disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            this.components = new Container();
            this.toolTip = new ToolTip(this.components);
            this.diyLibraryButton = new StatefulButton();
            this.textButton = new StatefulButton();
            this.rectangleButton = new StatefulButton();
            this.mediaButton = new StatefulButton();
            this.SuspendLayout();
            // 
            // diyLibraryButton
            // 
            this.diyLibraryButton.BackgroundImageLayout = ImageLayout.Zoom;
            this.diyLibraryButton.DisabledImage = null;
            this.diyLibraryButton.HoverImage = null;
            this.diyLibraryButton.NormalImage = null;
            this.diyLibraryButton.PressedImage = null;
            this.diyLibraryButton.Cursor = Cursors.Hand;
            this.diyLibraryButton.DisabledBorderColor = System.Drawing.Color.White;
            this.diyLibraryButton.DisabledBackColor = System.Drawing.Color.Transparent;
            this.diyLibraryButton.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.diyLibraryButton.FlatAppearance.BorderSize = 0;
            this.diyLibraryButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(248, 197, 189);
            this.diyLibraryButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(252, 228, 220);
            this.diyLibraryButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.diyLibraryButton.Font = new System.Drawing.Font("Yu Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.diyLibraryButton.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.diyLibraryButton.HoverBorderColor = System.Drawing.Color.White;
            this.diyLibraryButton.HoverBackColor = System.Drawing.Color.FromArgb(252, 225, 224);
            this.diyLibraryButton.Image = global::ButtonImages.ButtonImageProvider.GetDiyLibraryImage();
            this.diyLibraryButton.Location = new System.Drawing.Point(195, 0);
            this.diyLibraryButton.Margin = new Padding(0);
            this.diyLibraryButton.Name = "DiyLibBtn";
            this.diyLibraryButton.NormalBorderColor = System.Drawing.Color.White;
            this.diyLibraryButton.NormalBackColor = System.Drawing.Color.White;
            this.diyLibraryButton.PressedBorderColor = System.Drawing.Color.White;
            this.diyLibraryButton.PressedBackColor = System.Drawing.Color.FromArgb(252, 225, 224);
            this.diyLibraryButton.ShowBorder = false;
            this.diyLibraryButton.ShowBackColor = true;
            this.diyLibraryButton.Size = new System.Drawing.Size(65, 60);
            this.diyLibraryButton.TabIndex = 3;
            this.diyLibraryButton.Text = "DIYライブラリ";
            this.diyLibraryButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.diyLibraryButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.diyLibraryButton.UseVisualStyleBackColor = true;
            this.diyLibraryButton.Click += new System.EventHandler(this.OnButtonClick);
            // 
            // textButton
            // 
            this.textButton.BackgroundImageLayout = ImageLayout.Zoom;
            this.textButton.DisabledImage = null;
            this.textButton.HoverImage = null;
            this.textButton.NormalImage = null;
            this.textButton.PressedImage = null;
            this.textButton.Cursor = Cursors.Hand;
            this.textButton.DisabledBorderColor = System.Drawing.Color.White;
            this.textButton.DisabledBackColor = System.Drawing.Color.Transparent;
            this.textButton.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.textButton.FlatAppearance.BorderSize = 0;
            this.textButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(248, 197, 189);
            this.textButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(252, 228, 220);
            this.textButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.textButton.Font = new System.Drawing.Font("Yu Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textButton.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.textButton.HoverBorderColor = System.Drawing.Color.White;
            this.textButton.HoverBackColor = System.Drawing.Color.FromArgb(252, 225, 224);
            this.textButton.Image = global::ButtonImages.ButtonImageProvider.GetTextImage();
            this.textButton.Location = new System.Drawing.Point(130, 0);
            this.textButton.Margin = new Padding(0);
            this.textButton.Name = "TextBtn";
            this.textButton.NormalBorderColor = System.Drawing.Color.White;
            this.textButton.NormalBackColor = System.Drawing.Color.White;
            this.textButton.PressedBorderColor = System.Drawing.Color.White;
            this.textButton.PressedBackColor = System.Drawing.Color.FromArgb(252, 225, 224);
            this.textButton.ShowBorder = false;
            this.textButton.ShowBackColor = true;
            this.textButton.Size = new System.Drawing.Size(65, 60);
            this.textButton.TabIndex = 2;
            this.textButton.Text = "テキスト追加";
            this.textButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.textButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.textButton.UseVisualStyleBackColor = true;
            this.textButton.Click += new System.EventHandler(this.OnButtonClick);
            // 
            // rectangleButton
            // 
            this.rectangleButton.BackgroundImageLayout = ImageLayout.Zoom;
            this.rectangleButton.DisabledImage = null;
            this.rectangleButton.HoverImage = null;
            this.rectangleButton.NormalImage = null;
            this.rectangleButton.PressedImage = null;
            this.rectangleButton.Cursor = Cursors.Hand;
            this.rectangleButton.DisabledBorderColor = System.Drawing.Color.White;
            this.rectangleButton.DisabledBackColor = System.Drawing.Color.Transparent;
            this.rectangleButton.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.rectangleButton.FlatAppearance.BorderSize = 0;
            this.rectangleButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(248, 197, 189);
            this.rectangleButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(252, 228, 220);
            this.rectangleButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rectangleButton.Font = new System.Drawing.Font("Yu Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rectangleButton.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.rectangleButton.HoverBorderColor = System.Drawing.Color.White;
            this.rectangleButton.HoverBackColor = System.Drawing.Color.FromArgb(252, 225, 224);
            this.rectangleButton.Image = global::ButtonImages.ButtonImageProvider.GetRectangleImage();
            this.rectangleButton.Location = new System.Drawing.Point(65, 0);
            this.rectangleButton.Margin = new Padding(0);
            this.rectangleButton.Name = "AreaAreaBtn";
            this.rectangleButton.NormalBorderColor = System.Drawing.Color.White;
            this.rectangleButton.NormalBackColor = System.Drawing.Color.White;
            this.rectangleButton.PressedBorderColor = System.Drawing.Color.White;
            this.rectangleButton.PressedBackColor = System.Drawing.Color.FromArgb(252, 225, 224);
            this.rectangleButton.ShowBorder = false;
            this.rectangleButton.ShowBackColor = true;
            this.rectangleButton.Size = new System.Drawing.Size(65, 60);
            this.rectangleButton.TabIndex = 1;
            this.rectangleButton.Text = "矩形追加";
            this.rectangleButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.rectangleButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.rectangleButton.UseVisualStyleBackColor = true;
            this.rectangleButton.Click += new System.EventHandler(this.OnButtonClick);
            // 
            // mediaButton
            // 
            this.mediaButton.BackColor = System.Drawing.Color.White;
            this.mediaButton.BackgroundImageLayout = ImageLayout.Zoom;
            this.mediaButton.DisabledImage = null;
            this.mediaButton.HoverImage = null;
            this.mediaButton.NormalImage = null;
            this.mediaButton.PressedImage = null;
            this.mediaButton.Cursor = Cursors.Hand;
            this.mediaButton.DisabledBorderColor = System.Drawing.Color.White;
            this.mediaButton.DisabledBackColor = System.Drawing.Color.White;
            this.mediaButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.mediaButton.FlatAppearance.BorderSize = 0;
            this.mediaButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(248, 197, 189);
            this.mediaButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(252, 228, 220);
            this.mediaButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.mediaButton.Font = new System.Drawing.Font("Yu Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mediaButton.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.mediaButton.HoverBorderColor = System.Drawing.Color.White;
            this.mediaButton.HoverBackColor = System.Drawing.Color.White;
            this.mediaButton.Image = global::ButtonImages.ButtonImageProvider.GetMediaImage();
            this.mediaButton.Location = new System.Drawing.Point(0, 0);
            this.mediaButton.Margin = new Padding(0);
            this.mediaButton.Name = "MediaBtn";
            this.mediaButton.NormalBorderColor = System.Drawing.Color.White;
            this.mediaButton.NormalBackColor = System.Drawing.Color.White;
            this.mediaButton.PressedBorderColor = System.Drawing.Color.White;
            this.mediaButton.PressedBackColor = System.Drawing.Color.White;
            this.mediaButton.ShowBorder = false;
            this.mediaButton.ShowBackColor = false;
            this.mediaButton.Size = new System.Drawing.Size(65, 60);
            this.mediaButton.TabIndex = 0;
            this.mediaButton.Text = "画像追加";
            this.mediaButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mediaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mediaButton.UseVisualStyleBackColor = false;
            this.mediaButton.Click += new System.EventHandler(this.OnButtonClick);
            // 
            // DropDownButtonPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.diyLibraryButton);
            this.Controls.Add(this.textButton);
            this.Controls.Add(this.mediaButton);
            this.Controls.Add(this.rectangleButton);
            this.Font = new System.Drawing.Font("Yu Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "DropDownButtonPanel";
            this.Size = new System.Drawing.Size(260, 60);
            this.ResumeLayout(false);
        }
    }
}
