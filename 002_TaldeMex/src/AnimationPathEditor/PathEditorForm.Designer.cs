using System;
using System.Drawing;
using System.Windows.Forms;
using Resources3;

namespace AnimationPathEditor {
	partial class PathEditorForm {
		private System.ComponentModel.IContainer components = null;

		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Dispose(bool a) {
			if (a && (components != null)) {
				components.Dispose();
			}
			base.Dispose(a);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PathEditorForm));
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tableAnimation = new PocketTable.Models.Table();
			this.buttonMoveForward = new ButtonControls2.StatefulButton();
			this.buttonMoveDown = new ButtonControls2.StatefulButton();
			this.curvePreviewBox = new CurveDrawing.CurvePreviewBox();
			this.shapesList = new ListBoxControls.ColoredListBox();
			this.buttonCreateAnimation = new Labels.DefaultLabel();
			this.buttonDeleteAnimation = new Labels.DefaultLabel();
			this.PanelHLines = new App.Layout.DesignPanel();
			this.richTextPath = new System.Windows.Forms.RichTextBox();
			this.buttonRemoveAnimation = new Labels.DefaultLabel();
			this.buttonCloneDelete = new Labels.DefaultLabel();
			this.PanelVLines = new App.Layout.DesignPanel();
			((System.ComponentModel.ISupportInitialize)(this.tableAnimation)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.curvePreviewBox)).BeginInit();
			this.PanelHLines.SuspendLayout();
			this.PanelVLines.SuspendLayout();
			this.SuspendLayout();
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Name = StringTable.GetString2(183038);
			this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
			// 
			// tableAnimation
			// 
			this.tableAnimation.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.tableAnimation.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
			this.tableAnimation.FullRowSelect = true;
			this.tableAnimation.HeaderFont = new System.Drawing.Font(StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.tableAnimation.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.tableAnimation.Location = new System.Drawing.Point(163, 71);
			this.tableAnimation.Name = StringTable.GetString2(380944);
			this.tableAnimation.NoItemsText = StringTable.GetString2(380974);
			this.tableAnimation.ShowHScroll = false;
			this.tableAnimation.Size = new System.Drawing.Size(373, 275);
			this.tableAnimation.SupportKeyFocus = false;
			this.tableAnimation.TabIndex = 0;
			this.tableAnimation.Text = StringTable.GetString2(183578);
			this.tableAnimation.EditingStopped += new PocketTable.Events.CellEditEventHandler(this.tableAnimation_EditingStopped);
			this.tableAnimation.SelectionChanged += new PocketTable.Events.SelectionEventHandler(this.tableAnimation_SelectionChanged);
			// 
			// buttonMoveForward
			// 
			this.buttonMoveForward.BackColor = System.Drawing.Color.Transparent;
			this.buttonMoveForward.BackgroundImage = App.Images.ImageResources2.ImageResource24();
			this.buttonMoveForward.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.buttonMoveForward.DisabledImage = null;
			this.buttonMoveForward.HoverImage = null;
			this.buttonMoveForward.NormalImage = App.Images.ImageResources2.ImageResource24();
			this.buttonMoveForward.PressedImage = null;
			this.buttonMoveForward.DisabledBorderColor = System.Drawing.Color.White;
			this.buttonMoveForward.DisabledBackColor = System.Drawing.Color.Transparent;
			this.buttonMoveForward.FlatAppearance.BorderSize = 0;
			this.buttonMoveForward.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
			this.buttonMoveForward.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.buttonMoveForward.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
			this.buttonMoveForward.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonMoveForward.ForeColor = System.Drawing.Color.Transparent;
			this.buttonMoveForward.HoverBorderColor = System.Drawing.Color.White;
			this.buttonMoveForward.HoverBackColor = System.Drawing.Color.Transparent;
			this.buttonMoveForward.Location = new System.Drawing.Point(541, 355);
			this.buttonMoveForward.Margin = new System.Windows.Forms.Padding(0);
			this.buttonMoveForward.Name = StringTable.GetString2(380988);
			this.buttonMoveForward.NormalBorderColor = System.Drawing.Color.White;
			this.buttonMoveForward.NormalBackColor = System.Drawing.Color.Transparent;
			this.buttonMoveForward.PressedBorderColor = System.Drawing.Color.White;
			this.buttonMoveForward.PressedBackColor = System.Drawing.Color.Transparent;
			this.buttonMoveForward.ShowBorder = false;
			this.buttonMoveForward.ShowBackColor = false;
			this.buttonMoveForward.Size = new System.Drawing.Size(18, 18);
			this.buttonMoveForward.TabIndex = 39;
			this.buttonMoveForward.UseVisualStyleBackColor = false;
			this.buttonMoveForward.Click += new System.EventHandler(this.buttonTrimPath_Click);
			// 
			// buttonMoveDown
			// 
			this.buttonMoveDown.BackColor = System.Drawing.Color.Transparent;
			this.buttonMoveDown.BackgroundImage = App.Images.ImageResources2.ImageResource16();
			this.buttonMoveDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.buttonMoveDown.DisabledImage = null;
			this.buttonMoveDown.HoverImage = null;
			this.buttonMoveDown.NormalImage = App.Images.ImageResources2.ImageResource16();
			this.buttonMoveDown.PressedImage = null;
			this.buttonMoveDown.DisabledBorderColor = System.Drawing.Color.White;
			this.buttonMoveDown.DisabledBackColor = System.Drawing.Color.Transparent;
			this.buttonMoveDown.FlatAppearance.BorderSize = 0;
			this.buttonMoveDown.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
			this.buttonMoveDown.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.buttonMoveDown.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
			this.buttonMoveDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonMoveDown.ForeColor = System.Drawing.Color.Transparent;
			this.buttonMoveDown.HoverBorderColor = System.Drawing.Color.White;
			this.buttonMoveDown.HoverBackColor = System.Drawing.Color.Transparent;
			this.buttonMoveDown.Location = new System.Drawing.Point(634, 356);
			this.buttonMoveDown.Margin = new System.Windows.Forms.Padding(0);
			this.buttonMoveDown.Name = StringTable.GetString2(381022);
			this.buttonMoveDown.NormalBorderColor = System.Drawing.Color.White;
			this.buttonMoveDown.NormalBackColor = System.Drawing.Color.Transparent;
			this.buttonMoveDown.PressedBorderColor = System.Drawing.Color.White;
			this.buttonMoveDown.PressedBackColor = System.Drawing.Color.Transparent;
			this.buttonMoveDown.ShowBorder = false;
			this.buttonMoveDown.ShowBackColor = false;
			this.buttonMoveDown.Size = new System.Drawing.Size(18, 18);
			this.buttonMoveDown.TabIndex = 40;
			this.buttonMoveDown.UseVisualStyleBackColor = false;
			this.buttonMoveDown.Click += new System.EventHandler(this.buttonNormalizePath_Click);
			// 
			// curvePreviewBox
			// 
			this.curvePreviewBox.BackColor = System.Drawing.Color.White;
			this.curvePreviewBox.ShowBorder = true;
			this.curvePreviewBox.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(213)))), ((int)(((byte)(213)))));
			this.curvePreviewBox.LeftPadding = 1;
			this.curvePreviewBox.Location = new System.Drawing.Point(542, 72);
			this.curvePreviewBox.Name = StringTable.GetString2(183076);
			this.curvePreviewBox.CanvasColor = System.Drawing.Color.White;
			this.curvePreviewBox.ShowPoints = true;
			this.curvePreviewBox.Size = new System.Drawing.Size(179, 155);
			this.curvePreviewBox.TabIndex = 0;
			this.curvePreviewBox.TabStop = false;
			this.curvePreviewBox.BottomPadding = 1;
			// 
			// shapesList
			// 
			this.shapesList.BackColor = System.Drawing.Color.White;
			this.shapesList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString2(381050))));
			this.shapesList.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.shapesList.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
			this.shapesList.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.shapesList.EnableComplexItems = true;
			this.shapesList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.shapesList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.shapesList.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.shapesList.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
			this.shapesList.FormattingEnabled = true;
			this.shapesList.IconOffset = 2;
			this.shapesList.ItemBackColor = System.Drawing.Color.White;
			this.shapesList.ItemHeight = 17;
			this.shapesList.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(211)))), ((int)(((byte)(205)))));
			this.shapesList.Location = new System.Drawing.Point(3, 3);
			this.shapesList.Margin = new System.Windows.Forms.Padding(0);
			this.shapesList.Name = StringTable.GetString2(183008);
			this.shapesList.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.shapesList.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(192)))), ((int)(((byte)(180)))));
			this.shapesList.ShowNewIcon = false;
			this.shapesList.TooltipsEnabled = true;
			this.shapesList.Size = new System.Drawing.Size(130, 268);
			this.shapesList.TabIndex = 42;
			this.shapesList.ItemTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(123)))), ((int)(((byte)(123)))));
			this.shapesList.SelectedTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
			this.shapesList.TextOffset = new System.Drawing.Size(0, 0);
			this.shapesList.SelectedIndexChanged += new System.EventHandler(this.shapesList_SelectedIndexChanged);
			// 
			// buttonCreateAnimation
			// 
			this.buttonCreateAnimation.BackColor = System.Drawing.Color.White;
			this.buttonCreateAnimation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonCreateAnimation.Font = new System.Drawing.Font(StringTable.GetString2(65752), 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.buttonCreateAnimation.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
			this.buttonCreateAnimation.Location = new System.Drawing.Point(654, 354);
			this.buttonCreateAnimation.Margin = new System.Windows.Forms.Padding(0);
			this.buttonCreateAnimation.Name = StringTable.GetString2(381112);
			this.buttonCreateAnimation.Size = new System.Drawing.Size(65, 20);
			this.buttonCreateAnimation.TabIndex = 43;
			this.buttonCreateAnimation.Text = StringTable.GetString2(381148);
			this.buttonCreateAnimation.Click += new System.EventHandler(this.buttonNormalizePath_Click);
			this.buttonCreateAnimation.MouseHover += label_MouseHover;
			this.buttonCreateAnimation.MouseLeave += label_MouseLeave;
			// 
			// buttonDeleteAnimation
			// 
			this.buttonDeleteAnimation.BackColor = System.Drawing.Color.White;
			this.buttonDeleteAnimation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonDeleteAnimation.Font = new System.Drawing.Font(StringTable.GetString2(65752), 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.buttonDeleteAnimation.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
			this.buttonDeleteAnimation.Location = new System.Drawing.Point(559, 355);
			this.buttonDeleteAnimation.Margin = new System.Windows.Forms.Padding(0);
			this.buttonDeleteAnimation.Name = StringTable.GetString2(381160);
			this.buttonDeleteAnimation.Size = new System.Drawing.Size(65, 20);
			this.buttonDeleteAnimation.TabIndex = 43;
			this.buttonDeleteAnimation.Text = StringTable.GetString2(381192);
			this.buttonDeleteAnimation.Click += new System.EventHandler(this.buttonTrimPath_Click);
			this.buttonDeleteAnimation.MouseHover += label_MouseHover;
			this.buttonDeleteAnimation.MouseLeave += label_MouseLeave;
			// 
			// PanelHLines
			// 
			this.PanelHLines.BackgroundImage = ImageResources.ImageResources2.LoadBitmap053();
			this.PanelHLines.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.PanelHLines.DrawBottomLine = true;
			this.PanelHLines.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(213)))), ((int)(((byte)(213)))));
			this.PanelHLines.DrawLeftLine = true;
			this.PanelHLines.DrawRightLine = true;
			this.PanelHLines.DrawTopLine = true;
			this.PanelHLines.ShowBorder = true;
			this.PanelHLines.BorderWidth = 2;
			this.PanelHLines.Controls.Add(this.richTextPath);
			this.PanelHLines.Location = new System.Drawing.Point(542, 234);
			this.PanelHLines.Name = StringTable.GetString2(160232);
			this.PanelHLines.BottomBorderOffset = 0;
			this.PanelHLines.RightBorderOffset = 0;
			this.PanelHLines.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
			this.PanelHLines.Size = new System.Drawing.Size(179, 112);
			this.PanelHLines.TabIndex = 41;
			// 
			// richTextPath
			// 
			this.richTextPath.BackColor = System.Drawing.Color.White;
			this.richTextPath.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.richTextPath.Dock = System.Windows.Forms.DockStyle.Fill;
			this.richTextPath.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.richTextPath.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
			this.richTextPath.Location = new System.Drawing.Point(3, 3);
			this.richTextPath.Margin = new System.Windows.Forms.Padding(0);
			this.richTextPath.Name = StringTable.GetString2(381204);
			this.richTextPath.Size = new System.Drawing.Size(173, 106);
			this.richTextPath.TabIndex = 30;
			this.richTextPath.Text = "";
			this.richTextPath.KeyUp += new System.Windows.Forms.KeyEventHandler(this.richTextPath_KeyUp);
			this.richTextPath.Leave += new System.EventHandler(this.richTextPath_Leave);
			// 
			// buttonRemoveAnimation
			// 
			this.buttonRemoveAnimation.BackColor = System.Drawing.Color.White;
			this.buttonRemoveAnimation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonRemoveAnimation.Font = new System.Drawing.Font(StringTable.GetString2(65752), 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.buttonRemoveAnimation.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(18)))), ((int)(((byte)(18)))));
			this.buttonRemoveAnimation.Location = new System.Drawing.Point(14, 47);
			this.buttonRemoveAnimation.Margin = new System.Windows.Forms.Padding(0);
			this.buttonRemoveAnimation.Name = StringTable.GetString2(142720);
			this.buttonRemoveAnimation.Size = new System.Drawing.Size(68, 20);
			this.buttonRemoveAnimation.TabIndex = 43;
			this.buttonRemoveAnimation.Text = StringTable.GetString2(380602);
			this.buttonRemoveAnimation.Click += new System.EventHandler(this.buttonNormalizePath_Click);
			this.buttonRemoveAnimation.MouseHover += label_MouseHover;
			this.buttonRemoveAnimation.MouseLeave += label_MouseLeave;
			// 
			// buttonCloneDelete
			// 
			this.buttonCloneDelete.BackColor = System.Drawing.Color.White;
			this.buttonCloneDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonCloneDelete.Font = new System.Drawing.Font(StringTable.GetString2(65752), 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.buttonCloneDelete.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(18)))), ((int)(((byte)(18)))));
			this.buttonCloneDelete.Location = new System.Drawing.Point(163, 47);
			this.buttonCloneDelete.Margin = new System.Windows.Forms.Padding(0);
			this.buttonCloneDelete.Name = StringTable.GetString2(142652);
			this.buttonCloneDelete.Size = new System.Drawing.Size(54, 20);
			this.buttonCloneDelete.TabIndex = 43;
			this.buttonCloneDelete.Text = StringTable.GetString2(381232);
			this.buttonCloneDelete.Click += new System.EventHandler(this.buttonNormalizePath_Click);
			this.buttonCloneDelete.MouseHover += label_MouseHover;
			this.buttonCloneDelete.MouseLeave += label_MouseLeave;
			// 
			// PanelVLines
			// 
			this.PanelVLines.BackgroundImage = ImageResources.ImageResources2.LoadBitmap053();
			this.PanelVLines.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.PanelVLines.DrawBottomLine = true;
			this.PanelVLines.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(213)))), ((int)(((byte)(213)))));
			this.PanelVLines.DrawLeftLine = true;
			this.PanelVLines.DrawRightLine = true;
			this.PanelVLines.DrawTopLine = true;
			this.PanelVLines.ShowBorder = true;
			this.PanelVLines.BorderWidth = 2;
			this.PanelVLines.Controls.Add(this.shapesList);
			this.PanelVLines.Location = new System.Drawing.Point(17, 71);
			this.PanelVLines.Name = StringTable.GetString2(144194);
			this.PanelVLines.BottomBorderOffset = 0;
			this.PanelVLines.RightBorderOffset = 0;
			this.PanelVLines.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
			this.PanelVLines.Size = new System.Drawing.Size(136, 274);
			this.PanelVLines.TabIndex = 41;
			// 
			// PathEditorForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString2(182708))));
			this.ClientSize = new System.Drawing.Size(741, 392);
			this.Controls.Add(this.buttonMoveDown);
			this.Controls.Add(this.buttonCreateAnimation);
			this.Controls.Add(this.buttonDeleteAnimation);
			this.Controls.Add(this.curvePreviewBox);
			this.Controls.Add(this.buttonMoveForward);
			this.Controls.Add(this.PanelVLines);
			this.Controls.Add(this.PanelHLines);
			this.Controls.Add(this.tableAnimation);
			this.Controls.Add(this.buttonCloneDelete);
			this.Controls.Add(this.buttonRemoveAnimation);
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = StringTable.GetString2(381244);
			this.ShowRefreshButton = true;
			this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultLocation;
			this.Text = StringTable.GetString2(381278);
			this.TopMost = true;
			this.VisibleChanged += new System.EventHandler(this.ReloadOnVisible);
			this.Controls.SetChildIndex(this.buttonRemoveAnimation, 0);
			this.Controls.SetChildIndex(this.buttonCloneDelete, 0);
			this.Controls.SetChildIndex(this.tableAnimation, 0);
			this.Controls.SetChildIndex(this.PanelHLines, 0);
			this.Controls.SetChildIndex(this.PanelVLines, 0);
			this.Controls.SetChildIndex(this.buttonMoveForward, 0);
			this.Controls.SetChildIndex(this.curvePreviewBox, 0);
			this.Controls.SetChildIndex(this.buttonDeleteAnimation, 0);
			this.Controls.SetChildIndex(this.buttonCreateAnimation, 0);
			this.Controls.SetChildIndex(this.buttonMoveDown, 0);
			((System.ComponentModel.ISupportInitialize)(this.tableAnimation)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.curvePreviewBox)).EndInit();
			this.PanelHLines.ResumeLayout(false);
			this.PanelVLines.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static string AppendPoint(string a, PointF b) {
			return a + b.X.ToString() + StringTable.GetString2(55938) + b.Y.ToString() + StringTable.GetString2(55938);
		}
		
		private PocketTable.Models.Table tableAnimation;
		private CurveDrawing.CurvePreviewBox curvePreviewBox;
		private ButtonControls2.StatefulButton buttonMoveForward;
		private ButtonControls2.StatefulButton buttonMoveDown;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private ListBoxControls.ColoredListBox shapesList;
		private App.Layout.DesignPanel PanelHLines;
		private Labels.DefaultLabel buttonCreateAnimation;
		private Labels.DefaultLabel buttonDeleteAnimation;
		private App.Layout.DesignPanel PanelVLines;
		private System.Windows.Forms.RichTextBox richTextPath;
		private Labels.DefaultLabel buttonRemoveAnimation;
		private Labels.DefaultLabel buttonCloneDelete;
	}
}
