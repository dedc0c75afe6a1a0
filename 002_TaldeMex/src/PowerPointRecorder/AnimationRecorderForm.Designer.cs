using System;
using System.Drawing;
using System.Windows.Forms;
using Resources3;

namespace PowerPointRecorder
{

    partial class AnimationRecorderForm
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

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnimationRecorderForm));
            this.SlideShotTimer = new System.Windows.Forms.Timer(this.components);
            this.panelRecorder = new App.Layout.DesignPanel();
            this.TlRecorder = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.RecordTime = new System.Windows.Forms.Label();
            this.RecordIndex = new System.Windows.Forms.Label();
            this.tableLayoutPanel12 = new System.Windows.Forms.TableLayoutPanel();
            this.PlayNext = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.btnStartPause = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.panel9 = new App.Layout.DesignPanel();
            this.btnPin = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.panel3 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel15 = new System.Windows.Forms.TableLayoutPanel();
            this.NaviStart = new ButtonControls2.StatefulButton();
            this.NaviEnd = new ButtonControls2.StatefulButton();
            this.panel4 = new System.Windows.Forms.Panel();
            this.button3 = new ButtonControls2.StatefulButton();
            this.button4 = new ButtonControls2.StatefulButton();
            this.NaviUp = new ButtonControls2.StatefulButton();
            this.NaviDown = new ButtonControls2.StatefulButton();
            this.btnExpend = new ButtonControls2.StatefulButton();
            this.btnBack = new ButtonControls2.StatefulButton();
            this.NaviUpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.previewer = new Display.Controls.ImageOverlayControl();
            this.panelRecords = new App.Layout.DesignPanel();
            this.contextMenu_Menu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuMultiRecOn = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuMuliRecordOff = new System.Windows.Forms.ToolStripMenuItem();
            this.panelRecorder.SuspendLayout();
            this.TlRecorder.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.tableLayoutPanel12.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tableLayoutPanel15.SuspendLayout();
            this.panelRecords.SuspendLayout();
            this.contextMenu_Menu.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelRecorder
            // 
            this.panelRecorder.DrawBottomLine = true;
            this.panelRecorder.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.panelRecorder.DrawLeftLine = true;
            this.panelRecorder.DrawRightLine = true;
            this.panelRecorder.DrawTopLine = true;
            this.panelRecorder.ShowBorder = false;
            this.panelRecorder.BorderWidth = (int)(((byte)(2)));
            this.panelRecorder.Controls.Add(this.TlRecorder);
            this.panelRecorder.VerticalLines = StringTable.hFZob4K0FQm(233040);
            this.panelRecorder.HorizontalLines = StringTable.hFZob4K0FQm(233054);
            this.panelRecorder.Location = new System.Drawing.Point(0, 375);
            this.panelRecorder.Margin = new System.Windows.Forms.Padding(0);
            this.panelRecorder.Name = StringTable.hFZob4K0FQm(233074);
            this.panelRecorder.BottomBorderOffset = ((byte)(0));
            this.panelRecorder.RightBorderOffset = ((byte)(0));
            this.panelRecorder.Size = new System.Drawing.Size(581, 66);
            this.panelRecorder.TabIndex = 2;
            // 
            // TlRecorder
            // 
            this.TlRecorder.BackColor = System.Drawing.Color.Transparent;
            this.TlRecorder.ColumnCount = 3;
            this.TlRecorder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TlRecorder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 175F));
            this.TlRecorder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 292F));
            this.TlRecorder.Controls.Add(this.tableLayoutPanel8, 0, 0);
            this.TlRecorder.Controls.Add(this.tableLayoutPanel12, 2, 0);
            this.TlRecorder.Controls.Add(this.panel3, 1, 0);
            this.TlRecorder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TlRecorder.Location = new System.Drawing.Point(0, 0);
            this.TlRecorder.Margin = new System.Windows.Forms.Padding(0);
            this.TlRecorder.Name = StringTable.hFZob4K0FQm(233098);
            this.TlRecorder.RowCount = 1;
            this.TlRecorder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TlRecorder.Size = new System.Drawing.Size(581, 66);
            this.TlRecorder.TabIndex = 3;
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.ColumnCount = 2;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.Controls.Add(this.RecordTime, 1, 1);
            this.tableLayoutPanel8.Controls.Add(this.RecordIndex, 1, 3);
            this.tableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel8.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel8.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel8.Name = StringTable.hFZob4K0FQm(132804);
            this.tableLayoutPanel8.RowCount = 5;
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 17F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 17F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.Size = new System.Drawing.Size(114, 66);
            this.tableLayoutPanel8.TabIndex = 4;
            // 
            // RecordTime
            // 
            this.RecordTime.BackColor = System.Drawing.Color.Transparent;
            this.RecordTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RecordTime.Font = new System.Drawing.Font(StringTable.hFZob4K0FQm(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.RecordTime.Location = new System.Drawing.Point(5, 10);
            this.RecordTime.Margin = new System.Windows.Forms.Padding(0);
            this.RecordTime.Name = StringTable.hFZob4K0FQm(233114);
            this.RecordTime.Size = new System.Drawing.Size(109, 17);
            this.RecordTime.TabIndex = 0;
            this.RecordTime.Text = StringTable.hFZob4K0FQm(233144);
            // 
            // RecordIndex
            // 
            this.RecordIndex.BackColor = System.Drawing.Color.Transparent;
            this.RecordIndex.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RecordIndex.Font = new System.Drawing.Font(StringTable.hFZob4K0FQm(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.RecordIndex.Location = new System.Drawing.Point(5, 33);
            this.RecordIndex.Margin = new System.Windows.Forms.Padding(0);
            this.RecordIndex.Name = StringTable.hFZob4K0FQm(233166);
            this.RecordIndex.Size = new System.Drawing.Size(109, 17);
            this.RecordIndex.TabIndex = 0;
            this.RecordIndex.Text = StringTable.hFZob4K0FQm(233198);
            // 
            // tableLayoutPanel12
            // 
            this.tableLayoutPanel12.ColumnCount = 7;
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 83F));
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 83F));
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 96F));
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 7F));
            this.tableLayoutPanel12.Controls.Add(this.PlayNext, 1, 1);
            this.tableLayoutPanel12.Controls.Add(this.btnStartPause, 3, 1);
            this.tableLayoutPanel12.Controls.Add(this.panel9, 5, 1);
            this.tableLayoutPanel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel12.Location = new System.Drawing.Point(289, 0);
            this.tableLayoutPanel12.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel12.Name = StringTable.hFZob4K0FQm(132656);
            this.tableLayoutPanel12.RowCount = 3;
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel12.Size = new System.Drawing.Size(292, 66);
            this.tableLayoutPanel12.TabIndex = 6;
            // 
            // PlayNext
            // 
            this.PlayNext.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.Blank;
            this.PlayNext.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PlayNext.Location = new System.Drawing.Point(16, 18);
            this.PlayNext.Name = StringTable.hFZob4K0FQm(233216);
            this.PlayNext.Size = new System.Drawing.Size(77, 23);
            this.PlayNext.TabIndex = 7;
            this.PlayNext.Text = StringTable.hFZob4K0FQm(232628);
            // 
            // btnStartPause
            // 
            this.btnStartPause.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnStartPause.Location = new System.Drawing.Point(101, 15);
            this.btnStartPause.Margin = new System.Windows.Forms.Padding(0);
            this.btnStartPause.Name = StringTable.hFZob4K0FQm(233244);
            this.btnStartPause.Size = new System.Drawing.Size(83, 29);
            this.btnStartPause.TabIndex = 7;
            this.btnStartPause.Text = StringTable.hFZob4K0FQm(232530);
            // 
            // panel9
            // 
            this.panel9.DrawBottomLine = true;
            this.panel9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.panel9.DrawLeftLine = true;
            this.panel9.DrawRightLine = true;
            this.panel9.DrawTopLine = true;
            this.panel9.ShowBorder = false;
            this.panel9.BorderWidth = (int)(((byte)(2)));
            this.panel9.Controls.Add(this.btnPin);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel9.Location = new System.Drawing.Point(189, 15);
            this.panel9.Margin = new System.Windows.Forms.Padding(0);
            this.panel9.Name = StringTable.hFZob4K0FQm(144194);
            this.panel9.BottomBorderOffset = ((byte)(0));
            this.panel9.RightBorderOffset = ((byte)(0));
            this.panel9.Size = new System.Drawing.Size(96, 29);
            this.panel9.TabIndex = 7;
            // 
            // btnPin
            // 
            this.btnPin.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.White;
            this.btnPin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPin.Image = global::App.Images.ImageResources2.xfFowekIuv();
            this.btnPin.Location = new System.Drawing.Point(0, 0);
            this.btnPin.Margin = new System.Windows.Forms.Padding(0);
            this.btnPin.Name = StringTable.hFZob4K0FQm(233276);
            this.btnPin.Size = new System.Drawing.Size(96, 29);
            this.btnPin.TabIndex = 7;
            this.btnPin.Text = StringTable.hFZob4K0FQm(232652);
            // 
            // panel3
            // 
            this.panel3.ColumnCount = 1;
            this.panel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 175F));
            this.panel3.Controls.Add(this.tableLayoutPanel15, 0, 1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(114, 0);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = StringTable.hFZob4K0FQm(132618);
            this.panel3.RowCount = 3;
            this.panel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.panel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.panel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panel3.Size = new System.Drawing.Size(175, 66);
            this.panel3.TabIndex = 3;
            // 
            // tableLayoutPanel15
            // 
            this.tableLayoutPanel15.ColumnCount = 15;
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 4F));
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 4F));
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel15.Controls.Add(this.NaviStart, 1, 0);
            this.tableLayoutPanel15.Controls.Add(this.NaviEnd, 3, 0);
            this.tableLayoutPanel15.Controls.Add(this.panel4, 9, 0);
            this.tableLayoutPanel15.Controls.Add(this.button3, 13, 0);
            this.tableLayoutPanel15.Controls.Add(this.button4, 11, 0);
            this.tableLayoutPanel15.Controls.Add(this.NaviUp, 5, 0);
            this.tableLayoutPanel15.Controls.Add(this.NaviDown, 7, 0);
            this.tableLayoutPanel15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel15.Location = new System.Drawing.Point(0, 19);
            this.tableLayoutPanel15.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel15.Name = StringTable.hFZob4K0FQm(233314);
            this.tableLayoutPanel15.RowCount = 1;
            this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel15.Size = new System.Drawing.Size(175, 20);
            this.tableLayoutPanel15.TabIndex = 4;
            // 
            // NaviStart
            // 
            this.NaviStart.BackgroundImage = (System.Drawing.Image)resources.GetObject(StringTable.hFZob4K0FQm(233340));
            this.NaviStart.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.NaviStart.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject(StringTable.hFZob4K0FQm(233402))));
            this.NaviStart.HoverImage = ((System.Drawing.Bitmap)(resources.GetObject(StringTable.hFZob4K0FQm(233458))));
            this.NaviStart.NormalImage = ((System.Drawing.Bitmap)(resources.GetObject(StringTable.hFZob4K0FQm(233518))));
            this.NaviStart.PressedImage = ((System.Drawing.Bitmap)(resources.GetObject(StringTable.hFZob4K0FQm(233568))));
            this.NaviStart.DisabledBorderColor = System.Drawing.Color.FromArgb(194, 194, 194);
            this.NaviStart.DisabledBackColor = System.Drawing.Color.FromArgb(246, 246, 246);
            this.NaviStart.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.NaviStart.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.NaviStart.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.NaviStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.NaviStart.ForeColor = System.Drawing.Color.Transparent;
            this.NaviStart.HoverBorderColor = System.Drawing.Color.FromArgb(231, 101, 89);
            this.NaviStart.HoverBackColor = System.Drawing.Color.FromArgb(255, 241, 239);
            this.NaviStart.Location = new System.Drawing.Point(12, 0);
            this.NaviStart.Margin = new System.Windows.Forms.Padding(0);
            this.NaviStart.Name = StringTable.hFZob4K0FQm(233632);
            this.NaviStart.NormalBorderColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.NaviStart.NormalBackColor = System.Drawing.Color.White;
            this.NaviStart.PressedBorderColor = System.Drawing.Color.FromArgb(231, 101, 89);
            this.NaviStart.PressedBackColor = System.Drawing.Color.FromArgb(255, 211, 205);
            this.NaviStart.ShowBorder = true;
            this.NaviStart.ShowBackColor = true;
            this.NaviStart.Size = new System.Drawing.Size(20, 20);
            this.NaviStart.TabIndex = 3;
            this.NaviStart.TabStop = false;
            this.HelpToolTip.SetToolTip(this.NaviStart, StringTable.hFZob4K0FQm(233662));
            this.NaviStart.UseVisualStyleBackColor = true;
            // 
            // NaviEnd
            // 
            this.NaviEnd.BackgroundImage = (System.Drawing.Image)resources.GetObject(StringTable.hFZob4K0FQm(233676));
            this.NaviEnd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.NaviEnd.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject(StringTable.hFZob4K0FQm(233736))));
            this.NaviEnd.HoverImage = ((System.Drawing.Bitmap)(resources.GetObject(StringTable.hFZob4K0FQm(233790))));
            this.NaviEnd.NormalImage = ((System.Drawing.Bitmap)(resources.GetObject(StringTable.hFZob4K0FQm(233848))));
            this.NaviEnd.PressedImage = ((System.Drawing.Bitmap)(resources.GetObject(StringTable.hFZob4K0FQm(233896))));
            this.NaviEnd.DisabledBorderColor = System.Drawing.Color.FromArgb(194, 194, 194);
            this.NaviEnd.DisabledBackColor = System.Drawing.Color.FromArgb(246, 246, 246);
            this.NaviEnd.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.NaviEnd.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.NaviEnd.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.NaviEnd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.NaviEnd.ForeColor = System.Drawing.Color.Transparent;
            this.NaviEnd.HoverBorderColor = System.Drawing.Color.FromArgb(231, 101, 89);
            this.NaviEnd.HoverBackColor = System.Drawing.Color.FromArgb(255, 241, 239);
            this.NaviEnd.Location = new System.Drawing.Point(37, 0);
            this.NaviEnd.Margin = new System.Windows.Forms.Padding(0);
            this.NaviEnd.Name = StringTable.hFZob4K0FQm(233958);
            this.NaviEnd.NormalBorderColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.NaviEnd.NormalBackColor = System.Drawing.Color.White;
            this.NaviEnd.PressedBorderColor = System.Drawing.Color.FromArgb(231, 101, 89);
            this.NaviEnd.PressedBackColor = System.Drawing.Color.FromArgb(255, 211, 205);
            this.NaviEnd.ShowBorder = true;
            this.NaviEnd.ShowBackColor = true;
            this.NaviEnd.Size = new System.Drawing.Size(20, 20);
            this.NaviEnd.TabIndex = 3;
            this.NaviEnd.TabStop = false;
            this.HelpToolTip.SetToolTip(this.NaviEnd, StringTable.hFZob4K0FQm(233986));
            this.NaviEnd.UseVisualStyleBackColor = true;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(111, 0);
            this.panel4.Margin = new System.Windows.Forms.Padding(0);
            this.panel4.Name = StringTable.hFZob4K0FQm(146706);
            this.panel4.Size = new System.Drawing.Size(2, 20);
            this.panel4.TabIndex = 5;
            // 
            // button3
            // 
            this.button3.BackgroundImage = (System.Drawing.Image)global::ImageResources.ImageResources2.pocketSettings;
            this.button3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.button3.DisabledImage = null;
            this.button3.HoverImage = null;
            this.button3.NormalImage = global::ImageResources.ImageResources2.pocketSettings;
            this.button3.PressedImage = null;
            this.button3.DisabledBorderColor = System.Drawing.Color.FromArgb(194, 194, 194);
            this.button3.DisabledBackColor = System.Drawing.Color.FromArgb(246, 246, 246);
            this.button3.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.button3.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button3.ForeColor = System.Drawing.Color.Transparent;
            this.button3.HoverBorderColor = System.Drawing.Color.FromArgb(231, 101, 89);
            this.button3.HoverBackColor = System.Drawing.Color.FromArgb(255, 241, 239);
            this.button3.Location = new System.Drawing.Point(142, 0);
            this.button3.Margin = new System.Windows.Forms.Padding(0);
            this.button3.Name = StringTable.hFZob4K0FQm(233996);
            this.button3.NormalBorderColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.button3.NormalBackColor = System.Drawing.Color.White;
            this.button3.PressedBorderColor = System.Drawing.Color.FromArgb(231, 101, 89);
            this.button3.PressedBackColor = System.Drawing.Color.FromArgb(255, 211, 205);
            this.button3.ShowBorder = true;
            this.button3.ShowBackColor = true;
            this.button3.Size = new System.Drawing.Size(20, 20);
            this.button3.TabIndex = 3;
            this.button3.TabStop = false;
            this.HelpToolTip.SetToolTip(this.button3, StringTable.hFZob4K0FQm(234026));
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.contextMenu_Menu_Click);
            // 
            // button4
            // 
            this.button4.BackgroundImage = (System.Drawing.Image)resources.GetObject(StringTable.hFZob4K0FQm(234048));
            this.button4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.button4.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject(StringTable.hFZob4K0FQm(234106))));
            this.button4.HoverImage = ((System.Drawing.Bitmap)(resources.GetObject(StringTable.hFZob4K0FQm(234158))));
            this.button4.NormalImage = ((System.Drawing.Bitmap)(resources.GetObject(StringTable.hFZob4K0FQm(234214))));
            this.button4.PressedImage = ((System.Drawing.Bitmap)(resources.GetObject(StringTable.hFZob4K0FQm(234260))));
            this.button4.DisabledBorderColor = System.Drawing.Color.FromArgb(194, 194, 194);
            this.button4.DisabledBackColor = System.Drawing.Color.FromArgb(246, 246, 246);
            this.button4.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.button4.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button4.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button4.ForeColor = System.Drawing.Color.Transparent;
            this.button4.HoverBorderColor = System.Drawing.Color.FromArgb(231, 101, 89);
            this.button4.HoverBackColor = System.Drawing.Color.FromArgb(255, 241, 239);
            this.button4.Location = new System.Drawing.Point(117, 0);
            this.button4.Margin = new System.Windows.Forms.Padding(0);
            this.button4.Name = StringTable.hFZob4K0FQm(234320);
            this.button4.NormalBorderColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.button4.NormalBackColor = System.Drawing.Color.White;
            this.button4.PressedBorderColor = System.Drawing.Color.FromArgb(231, 101, 89);
            this.button4.PressedBackColor = System.Drawing.Color.FromArgb(255, 211, 205);
            this.button4.ShowBorder = true;
            this.button4.ShowBackColor = true;
            this.button4.Size = new System.Drawing.Size(20, 20);
            this.button4.TabIndex = 3;
            this.button4.TabStop = false;
            this.HelpToolTip.SetToolTip(this.button4, StringTable.hFZob4K0FQm(144816));
            this.button4.UseVisualStyleBackColor = true;
            // 
            // NaviUp
            // 
            this.NaviUp.BackgroundImage = (System.Drawing.Image)resources.GetObject(StringTable.hFZob4K0FQm(234346));
            this.NaviUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.NaviUp.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject(StringTable.hFZob4K0FQm(234406))));
            this.NaviUp.HoverImage = ((System.Drawing.Bitmap)(resources.GetObject(StringTable.hFZob4K0FQm(234460))));
            this.NaviUp.NormalImage = ((System.Drawing.Bitmap)(resources.GetObject(StringTable.hFZob4K0FQm(234518))));
            this.NaviUp.PressedImage = ((System.Drawing.Bitmap)(resources.GetObject(StringTable.hFZob4K0FQm(234566))));
            this.NaviUp.DisabledBorderColor = System.Drawing.Color.FromArgb(194, 194, 194);
            this.NaviUp.DisabledBackColor = System.Drawing.Color.FromArgb(246, 246, 246);
            this.NaviUp.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.NaviUp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.NaviUp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.NaviUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.NaviUp.ForeColor = System.Drawing.Color.Transparent;
            this.NaviUp.HoverBorderColor = System.Drawing.Color.FromArgb(231, 101, 89);
            this.NaviUp.HoverBackColor = System.Drawing.Color.FromArgb(255, 241, 239);
            this.NaviUp.Location = new System.Drawing.Point(62, 0);
            this.NaviUp.Margin = new System.Windows.Forms.Padding(0);
            this.NaviUp.Name = StringTable.hFZob4K0FQm(234628);
            this.NaviUp.NormalBorderColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.NaviUp.NormalBackColor = System.Drawing.Color.White;
            this.NaviUp.PressedBorderColor = System.Drawing.Color.FromArgb(231, 101, 89);
            this.NaviUp.PressedBackColor = System.Drawing.Color.FromArgb(255, 211, 205);
            this.NaviUp.ShowBorder = true;
            this.NaviUp.ShowBackColor = true;
            this.NaviUp.Size = new System.Drawing.Size(20, 20);
            this.NaviUp.TabIndex = 3;
            this.NaviUp.TabStop = false;
            this.HelpToolTip.SetToolTip(this.NaviUp, StringTable.hFZob4K0FQm(234656));
            this.NaviUp.UseVisualStyleBackColor = true;
            // 
            // NaviDown
            // 
            this.NaviDown.BackgroundImage = (System.Drawing.Image)resources.GetObject(StringTable.hFZob4K0FQm(234666));
            this.NaviDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.NaviDown.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject(StringTable.hFZob4K0FQm(234726))));
            this.NaviDown.HoverImage = ((System.Drawing.Bitmap)(resources.GetObject(StringTable.hFZob4K0FQm(234780))));
            this.NaviDown.NormalImage = ((System.Drawing.Bitmap)(resources.GetObject(StringTable.hFZob4K0FQm(234838))));
            this.NaviDown.PressedImage = ((System.Drawing.Bitmap)(resources.GetObject(StringTable.hFZob4K0FQm(234886))));
            this.NaviDown.DisabledBorderColor = System.Drawing.Color.FromArgb(194, 194, 194);
            this.NaviDown.DisabledBackColor = System.Drawing.Color.FromArgb(246, 246, 246);
            this.NaviDown.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.NaviDown.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.NaviDown.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.NaviDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.NaviDown.ForeColor = System.Drawing.Color.Transparent;
            this.NaviDown.HoverBorderColor = System.Drawing.Color.FromArgb(231, 101, 89);
            this.NaviDown.HoverBackColor = System.Drawing.Color.FromArgb(255, 241, 239);
            this.NaviDown.Location = new System.Drawing.Point(87, 0);
            this.NaviDown.Margin = new System.Windows.Forms.Padding(0);
            this.NaviDown.Name = StringTable.hFZob4K0FQm(234948);
            this.NaviDown.NormalBorderColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.NaviDown.NormalBackColor = System.Drawing.Color.White;
            this.NaviDown.PressedBorderColor = System.Drawing.Color.FromArgb(231, 101, 89);
            this.NaviDown.PressedBackColor = System.Drawing.Color.FromArgb(255, 211, 205);
            this.NaviDown.ShowBorder = true;
            this.NaviDown.ShowBackColor = true;
            this.NaviDown.Size = new System.Drawing.Size(20, 20);
            this.NaviDown.TabIndex = 3;
            this.NaviDown.TabStop = false;
            this.HelpToolTip.SetToolTip(this.NaviDown, StringTable.hFZob4K0FQm(234976));
            this.NaviDown.UseVisualStyleBackColor = true;
            // 
            // btnExpend
            // 
            this.btnExpend.BackgroundImage = (System.Drawing.Image)resources.GetObject(StringTable.hFZob4K0FQm(234992));
            this.btnExpend.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnExpend.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject(StringTable.hFZob4K0FQm(235048))));
            this.btnExpend.HoverImage = ((System.Drawing.Bitmap)(resources.GetObject(StringTable.hFZob4K0FQm(235098))));
            this.btnExpend.NormalImage = ((System.Drawing.Bitmap)(resources.GetObject(StringTable.hFZob4K0FQm(235152))));
            this.btnExpend.PressedImage = ((System.Drawing.Bitmap)(resources.GetObject(StringTable.hFZob4K0FQm(235196))));
            this.btnExpend.DisabledBorderColor = System.Drawing.Color.White;
            this.btnExpend.DisabledBackColor = System.Drawing.Color.Transparent;
            this.btnExpend.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnExpend.FlatAppearance.BorderSize = 0;
            this.btnExpend.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnExpend.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnExpend.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExpend.ForeColor = System.Drawing.Color.Transparent;
            this.btnExpend.HoverBorderColor = System.Drawing.Color.White;
            this.btnExpend.HoverBackColor = System.Drawing.Color.Transparent;
            this.btnExpend.Location = new System.Drawing.Point(548, 462);
            this.btnExpend.Margin = new System.Windows.Forms.Padding(0);
            this.btnExpend.Name = StringTable.hFZob4K0FQm(235254);
            this.btnExpend.NormalBorderColor = System.Drawing.Color.White;
            this.btnExpend.NormalBackColor = System.Drawing.Color.Transparent;
            this.btnExpend.PressedBorderColor = System.Drawing.Color.White;
            this.btnExpend.PressedBackColor = System.Drawing.Color.Transparent;
            this.btnExpend.ShowBorder = false;
            this.btnExpend.ShowBackColor = false;
            this.btnExpend.Size = new System.Drawing.Size(16, 16);
            this.btnExpend.TabIndex = 4;
            this.btnExpend.UseVisualStyleBackColor = false;
            // 
            // btnBack
            // 
            this.btnBack.BackgroundImage = (System.Drawing.Image)resources.GetObject(StringTable.hFZob4K0FQm(235278));
            this.btnBack.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnBack.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject(StringTable.hFZob4K0FQm(235334))));
            this.btnBack.HoverImage = ((System.Drawing.Bitmap)(resources.GetObject(StringTable.hFZob4K0FQm(235384))));
            this.btnBack.NormalImage = ((System.Drawing.Bitmap)(resources.GetObject(StringTable.hFZob4K0FQm(235438))));
            this.btnBack.PressedImage = ((System.Drawing.Bitmap)(resources.GetObject(StringTable.hFZob4K0FQm(235482))));
            this.btnBack.DisabledBorderColor = System.Drawing.Color.White;
            this.btnBack.DisabledBackColor = System.Drawing.Color.Transparent;
            this.btnBack.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnBack.FlatAppearance.BorderSize = 0;
            this.btnBack.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnBack.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBack.ForeColor = System.Drawing.Color.Transparent;
            this.btnBack.HoverBorderColor = System.Drawing.Color.White;
            this.btnBack.HoverBackColor = System.Drawing.Color.Transparent;
            this.btnBack.Location = new System.Drawing.Point(528, 462);
            this.btnBack.Margin = new System.Windows.Forms.Padding(0);
            this.btnBack.Name = StringTable.hFZob4K0FQm(235540);
            this.btnBack.NormalBorderColor = System.Drawing.Color.White;
            this.btnBack.NormalBackColor = System.Drawing.Color.Transparent;
            this.btnBack.PressedBorderColor = System.Drawing.Color.White;
            this.btnBack.PressedBackColor = System.Drawing.Color.Transparent;
            this.btnBack.ShowBorder = false;
            this.btnBack.ShowBackColor = false;
            this.btnBack.Size = new System.Drawing.Size(16, 16);
            this.btnBack.TabIndex = 4;
            this.btnBack.UseVisualStyleBackColor = false;
            // 
            // NaviUpdateTimer
            // 
            this.NaviUpdateTimer.Interval = 150;
            // 
            // previewer
            // 
            this.previewer.DrawBottomLine = true;
            this.previewer.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.previewer.DrawLeftLine = true;
            this.previewer.DrawRightLine = true;
            this.previewer.DrawTopLine = true;
            this.previewer.ShowBorder = false;
            this.previewer.BorderWidth = (int)(((byte)(2)));
            this.previewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.previewer.Location = new System.Drawing.Point(7, 3);
            this.previewer.Name = StringTable.hFZob4K0FQm(235564);
            this.previewer.BottomBorderOffset = ((byte)(0));
            this.previewer.RightBorderOffset = ((byte)(0));
            this.previewer.Size = new System.Drawing.Size(567, 314);
            this.previewer.TabIndex = 5;
            // 
            // panelRecords
            // 
            this.panelRecords.DrawBottomLine = true;
            this.panelRecords.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.panelRecords.DrawLeftLine = true;
            this.panelRecords.DrawRightLine = true;
            this.panelRecords.DrawTopLine = true;
            this.panelRecords.ShowBorder = false;
            this.panelRecords.BorderWidth = (int)(((byte)(2)));
            this.panelRecords.Controls.Add(this.previewer);
            this.panelRecords.Location = new System.Drawing.Point(0, 35);
            this.panelRecords.Name = StringTable.hFZob4K0FQm(235586);
            this.panelRecords.BottomBorderOffset = ((byte)(0));
            this.panelRecords.RightBorderOffset = ((byte)(0));
            this.panelRecords.Padding = new System.Windows.Forms.Padding(7, 3, 7, 3);
            this.panelRecords.Size = new System.Drawing.Size(581, 320);
            this.panelRecords.TabIndex = 6;
            // 
            // contextMenu_Menu
            // 
            this.contextMenu_Menu.AutoSize = false;
            this.contextMenu_Menu.BackColor = System.Drawing.Color.White;
            this.contextMenu_Menu.Font = new System.Drawing.Font(StringTable.hFZob4K0FQm(211568), 9.5F);
            this.contextMenu_Menu.ImageScalingSize = new System.Drawing.Size(18, 18);
            this.contextMenu_Menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuMultiRecOn,
            this.MenuMuliRecordOff});
            this.contextMenu_Menu.Name = StringTable.hFZob4K0FQm(183038);
            this.contextMenu_Menu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.contextMenu_Menu.Size = new System.Drawing.Size(125, 54);
            // 
            // MenuMultiRecOn
            // 
            this.MenuMultiRecOn.AutoSize = false;
            this.MenuMultiRecOn.Checked = true;
            this.MenuMultiRecOn.CheckOnClick = true;
            this.MenuMultiRecOn.CheckState = System.Windows.Forms.CheckState.Checked;
            this.MenuMultiRecOn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.MenuMultiRecOn.Font = new System.Drawing.Font(StringTable.hFZob4K0FQm(56636), 9F);
            this.MenuMultiRecOn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.MenuMultiRecOn.Image = ((System.Drawing.Image)(global::App.Images.ImageResources2.aKyPKZVnIX()));
            this.MenuMultiRecOn.Name = StringTable.hFZob4K0FQm(235598);
            this.MenuMultiRecOn.Size = new System.Drawing.Size(120, 22);
            this.MenuMultiRecOn.Text = StringTable.hFZob4K0FQm(235620);
            this.MenuMultiRecOn.ToolTipText = StringTable.hFZob4K0FQm(235634);
            this.MenuMultiRecOn.Click += new System.EventHandler(this.MenuMulRecordOn_Click);
            // 
            // MenuMuliRecordOff
            // 
            this.MenuMuliRecordOff.AutoSize = false;
            this.MenuMuliRecordOff.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.MenuMuliRecordOff.CheckOnClick = true;
            this.MenuMuliRecordOff.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.MenuMuliRecordOff.Font = new System.Drawing.Font(StringTable.hFZob4K0FQm(211568), 9F);
            this.MenuMuliRecordOff.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.MenuMuliRecordOff.Image = ((System.Drawing.Image)(global::App.Images.ImageResources2.BtnPBn52aE()));
            this.MenuMuliRecordOff.Name = StringTable.hFZob4K0FQm(235660);
            this.MenuMuliRecordOff.Size = new System.Drawing.Size(210, 22);
            this.MenuMuliRecordOff.Text = StringTable.hFZob4K0FQm(235684);
            this.MenuMuliRecordOff.ToolTipText = StringTable.hFZob4K0FQm(235698);
            this.MenuMuliRecordOff.Click += new System.EventHandler(this.MenuMulRecordOff_Click);
            // 
            // AnimationRecorderForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(587, 491);
            this.Controls.Add(this.panelRecords);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnExpend);
            this.Controls.Add(this.panelRecorder);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = StringTable.hFZob4K0FQm(235726);
            this.Text = StringTable.hFZob4K0FQm(235768);
            this.TopMost = true;
            this.Controls.SetChildIndex(this.panelRecorder, 0);
            this.Controls.SetChildIndex(this.btnExpend, 0);
            this.Controls.SetChildIndex(this.btnBack, 0);
            this.Controls.SetChildIndex(this.panelRecords, 0);
            this.panelRecorder.ResumeLayout(false);
            this.TlRecorder.ResumeLayout(false);
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel12.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.tableLayoutPanel15.ResumeLayout(false);
            this.panelRecords.ResumeLayout(false);
            this.contextMenu_Menu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Timer SlideShotTimer;
        private App.Layout.DesignPanel panelRecorder;
        private System.Windows.Forms.TableLayoutPanel TlRecorder;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private System.Windows.Forms.Label RecordTime;
        private System.Windows.Forms.Label RecordIndex;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel12;
        private App.Layout.DesignPanel panel9;
        private System.Windows.Forms.TableLayoutPanel panel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel15;
        private ButtonControls2.StatefulButton NaviStart;
        private ButtonControls2.StatefulButton NaviEnd;
        private System.Windows.Forms.Panel panel4;
        private ButtonControls2.StatefulButton button3;
        private ButtonControls2.StatefulButton button4;
        private SyvoMex.PocketControls.PaButton.PaStyleButton btnPin;
        private ButtonControls2.StatefulButton NaviUp;
        private ButtonControls2.StatefulButton NaviDown;
        private System.Windows.Forms.Timer NaviUpdateTimer;
        private ButtonControls2.StatefulButton btnExpend;
        private ButtonControls2.StatefulButton btnBack;
        private SyvoMex.PocketControls.PaButton.PaStyleButton PlayNext;
        private SyvoMex.PocketControls.PaButton.PaStyleButton btnStartPause;
        private Display.Controls.ImageOverlayControl previewer;
        private App.Layout.DesignPanel panelRecords;
        private System.Windows.Forms.ContextMenuStrip contextMenu_Menu;
        private System.Windows.Forms.ToolStripMenuItem MenuMultiRecOn;
        private System.Windows.Forms.ToolStripMenuItem MenuMuliRecordOff;

    }
}
