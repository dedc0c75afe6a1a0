/*
 * Builds a drop-down panel of seven buttons laid out in a four-column grid, each running an
 * operation on the current selection through the ShapeArranger singleton and recording a usage
 * event. The constructor creates the buttons, then resizes and repositions them from a scaled
 * button size, then sets their hints. Before each drop-down opens, the second row is shown or
 * hidden based on SlideInspector.currentIndex, and the panel and its host drop-down are resized to
 * match. Every button's Click goes to one handler that dispatches on the sender.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using Newtonsoft.Json.Linq;
using Layout;
using PowerPointInspection;
using PowerPointTools2;
using Shared.Ui;
using ButtonControls2;
using ShapeArrangement;
using Telemetry.Usage;
using ButtonImages;

namespace ButtonPanel
{
    internal class NavigationPanel : BaseControl
    {
        /// <summary>
        /// Base cell size for the grid; every button size and position in InitFont and
        /// OnBeforeDropDown is a multiple of it, passed through GeometryHelper.ScaleIntToDpi.
        /// </summary>
        private Size BUTTON_SIZE = new Size(GeometryHelper.ScaleIntToDpi(65), GeometryHelper.ScaleIntToDpi(60));
        private IContainer components;
        private StatefulButton one_to_one_btn;
        private StatefulButton two_to_two_btn;
        private StatefulButton one_to_three_btn_x;
        private StatefulButton three_to_one_btn_x;
        private StatefulButton one_to_three_btn_y;
        private StatefulButton three_to_one_btn_y;
        private StatefulButton four_to_two_btn;

        public NavigationPanel()
        {
            // InitializeComponent must run first because InitFont and InitToolTips dereference the
            // button fields it creates.
            this.InitializeComponent();
            this.InitFont();
            this.InitToolTips();
        }

        private void InitToolTips()
        {
            this.SetHint(this.one_to_one_btn, "");
            this.SetHint(this.two_to_two_btn, "");
            this.SetHint(this.one_to_three_btn_y, "");
            this.SetHint(this.one_to_three_btn_x, "");
            this.SetHint(this.three_to_one_btn_x, "");
            this.SetHint(this.three_to_one_btn_y, "");
            this.SetHint(this.four_to_two_btn, "");
        }

        private void InitFont()
        {
            // The seven buttons are the only children added, so each one gets the scaled size,
            // replacing the fixed 65x60.
            foreach (Control item in Controls)
            {
                item.Size = BUTTON_SIZE;
            }
            this.one_to_one_btn.Location = new Point(0, 0);
            this.two_to_two_btn.Location = new Point(BUTTON_SIZE.Width, 0);
            // These positions replace the ones from InitializeComponent, which puts
            // one_to_three_btn_y at 130 and one_to_three_btn_x at 195; with an unscaled width of
            // 65, this swaps them to 130 for x and 195 for y.
            this.one_to_three_btn_x.Location = new Point(BUTTON_SIZE.Width * 2, 0);
            this.one_to_three_btn_y.Location = new Point(BUTTON_SIZE.Width * 3, 0);
            this.three_to_one_btn_x.Location = new Point(0, this.BUTTON_SIZE.Height);
            this.three_to_one_btn_y.Location = new Point(BUTTON_SIZE.Width, this.BUTTON_SIZE.Height);
            this.four_to_two_btn.Location = new Point(BUTTON_SIZE.Width * 2, this.BUTTON_SIZE.Height);
        }

        public override void OnBeforeDropDown()
        {
            base.OnBeforeDropDown();
            // With currentIndex 1, s is false: the three second-row buttons are hidden and the
            // panel is one row high, 260x60 unscaled; at 2 or more it is 260x120.
            var s = SlideInspector.currentIndex >= 2;
            this.three_to_one_btn_x.Visible = s;
            this.three_to_one_btn_y.Visible = s;
            this.four_to_two_btn.Visible = s;
         
            this.Size = new Size(this.BUTTON_SIZE.Width * 4, this.BUTTON_SIZE.Height * (s ? 2 : 1));
            // The host's drop-down is resized to the new size before it is laid out again.
            var bodypanel = this.HostContent.DropDown;
            bodypanel.Items.RecalculateSize();
            bodypanel.LayoutChildren();
        }

        private void Btn_Onclick(object sender, EventArgs e)
        {
            if (sender == this.one_to_one_btn)
            {
                // Ctrl gives 1, otherwise Shift gives -1, otherwise 0, so Ctrl wins when both are
                // held; the first argument is false here and true for two_to_two_btn.
                ShapeArranger.GetInstance().FlipOrRotateSelection(false, PowerPointHelpers.IsControlPressed() ? 1 : PowerPointHelpers.IsShiftPressed() ? -1 : 0);
            }

            if (sender == this.two_to_two_btn)
            {
                ShapeArranger.GetInstance().FlipOrRotateSelection(true, PowerPointHelpers.IsControlPressed() ? 1 : PowerPointHelpers.IsShiftPressed() ? -1 : 0);
            }

            // Both flip/rotate buttons record the same usage event, which the two copy-as-image
            // buttons below also record.
            if (sender == this.one_to_one_btn || sender == this.two_to_two_btn)
            {
                UsageTracker.GetInstance().Record("选择一拖一拖二-clicked", "动作编辑-选择一拖一拖二", "@click", "选择一拖一拖二");

            }

            if (sender == this.one_to_three_btn_x)
            {
                // The x button passes true and the y button passes false.
                ShapeArranger.GetInstance().CopySelectionAsImage(true);
                UsageTracker.GetInstance().Record("选择一拖一拖二-clicked", "动作编辑-选择一拖一拖二", "@click", "选择一拖一拖二");

            }

            
            if (sender == this.one_to_three_btn_y)
            {
                ShapeArranger.GetInstance().CopySelectionAsImage(false);
                UsageTracker.GetInstance().Record("选择一拖一拖二-clicked", "动作编辑-选择一拖一拖二", "@click", "选择一拖一拖二");

            }
           

            // Each handler block is an independent if, but sender is a single control, so at most
            // one of these MatchSelectionSize calls, with 0, 1 or 2, runs per click.
            if (sender == three_to_one_btn_x)
            {
                ShapeArranger.GetInstance().MatchSelectionSize(0);
            }

            if (sender == three_to_one_btn_y)
            {
                ShapeArranger.GetInstance().MatchSelectionSize(1);
            }

            if (sender == four_to_two_btn)
            {
                ShapeArranger.GetInstance().MatchSelectionSize(2);
            }


            if (sender == three_to_one_btn_x || sender == three_to_one_btn_y || sender == four_to_two_btn)
            {
                UsageTracker.GetInstance().Record("选择三拖一四拖二-clicked", "动作编辑-选择三拖一四拖二", "@click", "选择三拖一四拖二");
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


        /// <summary>
        /// Gives the seven buttons identical styling, takes each button's image from
        /// ButtonImageProvider, and hooks every Click to Btn_Onclick; layout is suspended until all
        /// children are added.
        /// </summary>
        private void InitializeComponent()
        {
            this.one_to_one_btn = new ButtonControls2.StatefulButton();
            this.two_to_two_btn = new ButtonControls2.StatefulButton();
            this.one_to_three_btn_x = new ButtonControls2.StatefulButton();
            this.three_to_one_btn_x = new ButtonControls2.StatefulButton();
            this.one_to_three_btn_y = new ButtonControls2.StatefulButton();
            this.three_to_one_btn_y = new ButtonControls2.StatefulButton();
            this.four_to_two_btn = new ButtonControls2.StatefulButton();
            this.SuspendLayout();
            // 
            // one_to_one_btn
            // 
            this.one_to_one_btn.BackColor = System.Drawing.Color.White;
            this.one_to_one_btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.one_to_one_btn.DisabledImage = null;
            this.one_to_one_btn.HoverImage = null;
            this.one_to_one_btn.NormalImage = null;
            this.one_to_one_btn.PressedImage = null;
            this.one_to_one_btn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.one_to_one_btn.DisabledBorderColor = System.Drawing.Color.White;
            this.one_to_one_btn.DisabledBackColor = System.Drawing.Color.White;
            this.one_to_one_btn.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.one_to_one_btn.FlatAppearance.BorderSize = 0;
            this.one_to_one_btn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(197)))), ((int)(((byte)(189)))));
            this.one_to_one_btn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(228)))), ((int)(((byte)(220)))));
            this.one_to_one_btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.one_to_one_btn.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.one_to_one_btn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.one_to_one_btn.HoverBorderColor = System.Drawing.Color.White;
            this.one_to_one_btn.HoverBackColor = System.Drawing.Color.White;
            this.one_to_one_btn.Image = (System.Drawing.Image)ButtonImageProvider.GetOneToOneImage();
            this.one_to_one_btn.Location = new System.Drawing.Point(0, 0);
            this.one_to_one_btn.Margin = new System.Windows.Forms.Padding(0);
            this.one_to_one_btn.Name = "one_to_one_btn";
            this.one_to_one_btn.NormalBorderColor = System.Drawing.Color.White;
            this.one_to_one_btn.NormalBackColor = System.Drawing.Color.White;
            this.one_to_one_btn.PressedBorderColor = System.Drawing.Color.White;
            this.one_to_one_btn.PressedBackColor = System.Drawing.Color.White;
            this.one_to_one_btn.ShowBorder = false;
            this.one_to_one_btn.ShowBackColor = false;
            this.one_to_one_btn.Size = new System.Drawing.Size(65, 60);
            this.one_to_one_btn.TabIndex = 1;
            this.one_to_one_btn.Text = "一拖一";
            this.one_to_one_btn.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.one_to_one_btn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.one_to_one_btn.UseVisualStyleBackColor = false;
            this.one_to_one_btn.Click += new System.EventHandler(this.Btn_Onclick);
            // 
            // two_to_two_btn
            // 
            this.two_to_two_btn.BackColor = System.Drawing.Color.White;
            this.two_to_two_btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.two_to_two_btn.DisabledImage = null;
            this.two_to_two_btn.HoverImage = null;
            this.two_to_two_btn.NormalImage = null;
            this.two_to_two_btn.PressedImage = null;
            this.two_to_two_btn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.two_to_two_btn.DisabledBorderColor = System.Drawing.Color.White;
            this.two_to_two_btn.DisabledBackColor = System.Drawing.Color.White;
            this.two_to_two_btn.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.two_to_two_btn.FlatAppearance.BorderSize = 0;
            this.two_to_two_btn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(197)))), ((int)(((byte)(189)))));
            this.two_to_two_btn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(228)))), ((int)(((byte)(220)))));
            this.two_to_two_btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.two_to_two_btn.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.two_to_two_btn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.two_to_two_btn.HoverBorderColor = System.Drawing.Color.White;
            this.two_to_two_btn.HoverBackColor = System.Drawing.Color.White;
            this.two_to_two_btn.Image = (System.Drawing.Image)ButtonImageProvider.GetTwoToTwoImage();
            this.two_to_two_btn.Location = new System.Drawing.Point(65, 0);
            this.two_to_two_btn.Margin = new System.Windows.Forms.Padding(0);
            this.two_to_two_btn.Name = "two_to_two_btn";
            this.two_to_two_btn.NormalBorderColor = System.Drawing.Color.White;
            this.two_to_two_btn.NormalBackColor = System.Drawing.Color.White;
            this.two_to_two_btn.PressedBorderColor = System.Drawing.Color.White;
            this.two_to_two_btn.PressedBackColor = System.Drawing.Color.White;
            this.two_to_two_btn.ShowBorder = false;
            this.two_to_two_btn.ShowBackColor = false;
            this.two_to_two_btn.Size = new System.Drawing.Size(65, 60);
            this.two_to_two_btn.TabIndex = 1;
            this.two_to_two_btn.Text = "1拖2";
            this.two_to_two_btn.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.two_to_two_btn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.two_to_two_btn.UseVisualStyleBackColor = false;
            this.two_to_two_btn.Click += new System.EventHandler(this.Btn_Onclick);
            // 
            // one_to_three_btn_x
            // 
            this.one_to_three_btn_x.BackColor = System.Drawing.Color.White;
            this.one_to_three_btn_x.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.one_to_three_btn_x.DisabledImage = null;
            this.one_to_three_btn_x.HoverImage = null;
            this.one_to_three_btn_x.NormalImage = null;
            this.one_to_three_btn_x.PressedImage = null;
            this.one_to_three_btn_x.Cursor = System.Windows.Forms.Cursors.Hand;
            this.one_to_three_btn_x.DisabledBorderColor = System.Drawing.Color.White;
            this.one_to_three_btn_x.DisabledBackColor = System.Drawing.Color.White;
            this.one_to_three_btn_x.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.one_to_three_btn_x.FlatAppearance.BorderSize = 0;
            this.one_to_three_btn_x.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(197)))), ((int)(((byte)(189)))));
            this.one_to_three_btn_x.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(228)))), ((int)(((byte)(220)))));
            this.one_to_three_btn_x.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.one_to_three_btn_x.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.one_to_three_btn_x.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.one_to_three_btn_x.HoverBorderColor = System.Drawing.Color.White;
            this.one_to_three_btn_x.HoverBackColor = System.Drawing.Color.White;
            this.one_to_three_btn_x.Image = (System.Drawing.Image)ButtonImageProvider.GetOneToThreeXImage();
            this.one_to_three_btn_x.Location = new System.Drawing.Point(195, 0);
            this.one_to_three_btn_x.Margin = new System.Windows.Forms.Padding(0);
            this.one_to_three_btn_x.Name = "one_to_three_btn_x";
            this.one_to_three_btn_x.NormalBorderColor = System.Drawing.Color.White;
            this.one_to_three_btn_x.NormalBackColor = System.Drawing.Color.White;
            this.one_to_three_btn_x.PressedBorderColor = System.Drawing.Color.White;
            this.one_to_three_btn_x.PressedBackColor = System.Drawing.Color.White;
            this.one_to_three_btn_x.ShowBorder = false;
            this.one_to_three_btn_x.ShowBackColor = false;
            this.one_to_three_btn_x.Size = new System.Drawing.Size(65, 60);
            this.one_to_three_btn_x.TabIndex = 1;
            this.one_to_three_btn_x.Text = "横切3拖1";
            this.one_to_three_btn_x.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.one_to_three_btn_x.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.one_to_three_btn_x.UseVisualStyleBackColor = false;
            this.one_to_three_btn_x.Click += new System.EventHandler(this.Btn_Onclick);
            // 
            // three_to_one_btn_x
            // 
            this.three_to_one_btn_x.BackColor = System.Drawing.Color.White;
            this.three_to_one_btn_x.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.three_to_one_btn_x.DisabledImage = null;
            this.three_to_one_btn_x.HoverImage = null;
            this.three_to_one_btn_x.NormalImage = null;
            this.three_to_one_btn_x.PressedImage = null;
            this.three_to_one_btn_x.Cursor = System.Windows.Forms.Cursors.Hand;
            this.three_to_one_btn_x.DisabledBorderColor = System.Drawing.Color.White;
            this.three_to_one_btn_x.DisabledBackColor = System.Drawing.Color.White;
            this.three_to_one_btn_x.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.three_to_one_btn_x.FlatAppearance.BorderSize = 0;
            this.three_to_one_btn_x.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(197)))), ((int)(((byte)(189)))));
            this.three_to_one_btn_x.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(228)))), ((int)(((byte)(220)))));
            this.three_to_one_btn_x.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.three_to_one_btn_x.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.three_to_one_btn_x.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.three_to_one_btn_x.HoverBorderColor = System.Drawing.Color.White;
            this.three_to_one_btn_x.HoverBackColor = System.Drawing.Color.White;
            this.three_to_one_btn_x.Image = (System.Drawing.Image)ButtonImageProvider.GetThreeToOneXImage();
            this.three_to_one_btn_x.Location = new System.Drawing.Point(0, 60);
            this.three_to_one_btn_x.Margin = new System.Windows.Forms.Padding(0);
            this.three_to_one_btn_x.Name = "three_to_one_btn_x";
            this.three_to_one_btn_x.NormalBorderColor = System.Drawing.Color.White;
            this.three_to_one_btn_x.NormalBackColor = System.Drawing.Color.White;
            this.three_to_one_btn_x.PressedBorderColor = System.Drawing.Color.White;
            this.three_to_one_btn_x.PressedBackColor = System.Drawing.Color.White;
            this.three_to_one_btn_x.ShowBorder = false;
            this.three_to_one_btn_x.ShowBackColor = false;
            this.three_to_one_btn_x.Size = new System.Drawing.Size(65, 60);
            this.three_to_one_btn_x.TabIndex = 1;
            this.three_to_one_btn_x.Text = "横切1拖3";
            this.three_to_one_btn_x.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.three_to_one_btn_x.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.three_to_one_btn_x.UseVisualStyleBackColor = false;
            this.three_to_one_btn_x.Click += new System.EventHandler(this.Btn_Onclick);
            // 
            // one_to_three_btn_y
            // 
            this.one_to_three_btn_y.BackColor = System.Drawing.Color.White;
            this.one_to_three_btn_y.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.one_to_three_btn_y.DisabledImage = null;
            this.one_to_three_btn_y.HoverImage = null;
            this.one_to_three_btn_y.NormalImage = null;
            this.one_to_three_btn_y.PressedImage = null;
            this.one_to_three_btn_y.Cursor = System.Windows.Forms.Cursors.Hand;
            this.one_to_three_btn_y.DisabledBorderColor = System.Drawing.Color.White;
            this.one_to_three_btn_y.DisabledBackColor = System.Drawing.Color.White;
            this.one_to_three_btn_y.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.one_to_three_btn_y.FlatAppearance.BorderSize = 0;
            this.one_to_three_btn_y.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(197)))), ((int)(((byte)(189)))));
            this.one_to_three_btn_y.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(228)))), ((int)(((byte)(220)))));
            this.one_to_three_btn_y.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.one_to_three_btn_y.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.one_to_three_btn_y.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.one_to_three_btn_y.HoverBorderColor = System.Drawing.Color.White;
            this.one_to_three_btn_y.HoverBackColor = System.Drawing.Color.White;
            this.one_to_three_btn_y.Image = (System.Drawing.Image)ButtonImageProvider.GetOneToThreeYImage();
            this.one_to_three_btn_y.Location = new System.Drawing.Point(130, 0);
            this.one_to_three_btn_y.Margin = new System.Windows.Forms.Padding(0);
            this.one_to_three_btn_y.Name = "one_to_three_btn_y";
            this.one_to_three_btn_y.NormalBorderColor = System.Drawing.Color.White;
            this.one_to_three_btn_y.NormalBackColor = System.Drawing.Color.White;
            this.one_to_three_btn_y.PressedBorderColor = System.Drawing.Color.White;
            this.one_to_three_btn_y.PressedBackColor = System.Drawing.Color.White;
            this.one_to_three_btn_y.ShowBorder = false;
            this.one_to_three_btn_y.ShowBackColor = false;
            this.one_to_three_btn_y.Size = new System.Drawing.Size(65, 60);
            this.one_to_three_btn_y.TabIndex = 1;
            this.one_to_three_btn_y.Text = "纵切1拖3";
            this.one_to_three_btn_y.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.one_to_three_btn_y.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.one_to_three_btn_y.UseVisualStyleBackColor = false;
            this.one_to_three_btn_y.Click += new System.EventHandler(this.Btn_Onclick);
            // 
            // three_to_one_btn_y
            // 
            this.three_to_one_btn_y.BackColor = System.Drawing.Color.White;
            this.three_to_one_btn_y.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.three_to_one_btn_y.DisabledImage = null;
            this.three_to_one_btn_y.HoverImage = null;
            this.three_to_one_btn_y.NormalImage = null;
            this.three_to_one_btn_y.PressedImage = null;
            this.three_to_one_btn_y.Cursor = System.Windows.Forms.Cursors.Hand;
            this.three_to_one_btn_y.DisabledBorderColor = System.Drawing.Color.White;
            this.three_to_one_btn_y.DisabledBackColor = System.Drawing.Color.White;
            this.three_to_one_btn_y.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.three_to_one_btn_y.FlatAppearance.BorderSize = 0;
            this.three_to_one_btn_y.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(197)))), ((int)(((byte)(189)))));
            this.three_to_one_btn_y.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(228)))), ((int)(((byte)(220)))));
            this.three_to_one_btn_y.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.three_to_one_btn_y.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.three_to_one_btn_y.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.three_to_one_btn_y.HoverBorderColor = System.Drawing.Color.White;
            this.three_to_one_btn_y.HoverBackColor = System.Drawing.Color.White;
            this.three_to_one_btn_y.Image = (System.Drawing.Image)ButtonImageProvider.GetThreeToOneYImage();
            this.three_to_one_btn_y.Location = new System.Drawing.Point(65, 60);
            this.three_to_one_btn_y.Margin = new System.Windows.Forms.Padding(0);
            this.three_to_one_btn_y.Name = "three_to_one_btn_y";
            this.three_to_one_btn_y.NormalBorderColor = System.Drawing.Color.White;
            this.three_to_one_btn_y.NormalBackColor = System.Drawing.Color.White;
            this.three_to_one_btn_y.PressedBorderColor = System.Drawing.Color.White;
            this.three_to_one_btn_y.PressedBackColor = System.Drawing.Color.White;
            this.three_to_one_btn_y.ShowBorder = false;
            this.three_to_one_btn_y.ShowBackColor = false;
            this.three_to_one_btn_y.Size = new System.Drawing.Size(65, 60);
            this.three_to_one_btn_y.TabIndex = 1;
            this.three_to_one_btn_y.Text = "纵切3拖1";
            this.three_to_one_btn_y.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.three_to_one_btn_y.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.three_to_one_btn_y.UseVisualStyleBackColor = false;
            this.three_to_one_btn_y.Click += new System.EventHandler(this.Btn_Onclick);
            // 
            // four_to_two_btn
            // 
            this.four_to_two_btn.BackColor = System.Drawing.Color.White;
            this.four_to_two_btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.four_to_two_btn.DisabledImage = null;
            this.four_to_two_btn.HoverImage = null;
            this.four_to_two_btn.NormalImage = null;
            this.four_to_two_btn.PressedImage = null;
            this.four_to_two_btn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.four_to_two_btn.DisabledBorderColor = System.Drawing.Color.White;
            this.four_to_two_btn.DisabledBackColor = System.Drawing.Color.White;
            this.four_to_two_btn.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.four_to_two_btn.FlatAppearance.BorderSize = 0;
            this.four_to_two_btn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(197)))), ((int)(((byte)(189)))));
            this.four_to_two_btn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(228)))), ((int)(((byte)(220)))));
            this.four_to_two_btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.four_to_two_btn.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.four_to_two_btn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.four_to_two_btn.HoverBorderColor = System.Drawing.Color.White;
            this.four_to_two_btn.HoverBackColor = System.Drawing.Color.White;
            this.four_to_two_btn.Image = (System.Drawing.Image)ButtonImageProvider.GetFourToTwoImage();
            this.four_to_two_btn.Location = new System.Drawing.Point(130, 60);
            this.four_to_two_btn.Margin = new System.Windows.Forms.Padding(0);
            this.four_to_two_btn.Name = "four_to_two_btn";
            this.four_to_two_btn.NormalBorderColor = System.Drawing.Color.White;
            this.four_to_two_btn.NormalBackColor = System.Drawing.Color.White;
            this.four_to_two_btn.PressedBorderColor = System.Drawing.Color.White;
            this.four_to_two_btn.PressedBackColor = System.Drawing.Color.White;
            this.four_to_two_btn.ShowBorder = false;
            this.four_to_two_btn.ShowBackColor = false;
            this.four_to_two_btn.Size = new System.Drawing.Size(65, 60);
            this.four_to_two_btn.TabIndex = 1;
            this.four_to_two_btn.Text = "四拖二";
            this.four_to_two_btn.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.four_to_two_btn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.four_to_two_btn.UseVisualStyleBackColor = false;
            this.four_to_two_btn.Click += new System.EventHandler(this.Btn_Onclick);
            // 
            // NavigationPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.one_to_three_btn_x);
            this.Controls.Add(this.four_to_two_btn);
            this.Controls.Add(this.one_to_three_btn_y);
            this.Controls.Add(this.three_to_one_btn_y);
            this.Controls.Add(this.two_to_two_btn);
            this.Controls.Add(this.three_to_one_btn_x);
            this.Controls.Add(this.one_to_one_btn);
            this.Name = "SelectPosControl";
            this.Size = new System.Drawing.Size(260, 120);
            this.ResumeLayout(false);

        }
    }
}
