/*
 * Lists the groups of one animation library store in a check-box grid and exports the ticked
 * groups to a file the user picks. The constructor builds the controls, takes the store for the
 * given library type, then fills one row per group and keeps the group key in the row's Tag. The
 * select-all box pushes its state to every row, and the export button reads the keys back from the
 * checked rows' Tags. Whatever the save dialog returns, the button handler disposes the form and
 * then activates the current animation's application.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using SyvoMex;
using System.Collections.Generic;
using System.Drawing;
using App.Animation.Shared;
using App.Common;
using App.Controls;
using Dialogs3;
using Galleries;
using GridColumns;
using LibraryUi;
using ListItems;
using Office.ShapeXml.Base;
using RecordModels;
using Resources3;

namespace App.AnimationLibraryUi
{
    internal class AnimationLibraryForm : TitleBarForm
    {
        /// <summary>
        /// Supplies the group list, the per-group counts and the export; it is set in the
        /// constructor and read by both insitializeForm and the export button.
        /// </summary>
        private AnimationStoreBase quickShapeMgr;
        private System.ComponentModel.IContainer components;
        private RoundedButton btnOpenFolder;
        private AnimationGallery pictureGrid1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private AnimCheckBox chbAll;

        public AnimationLibraryForm(string shapexml = null, SyvoMex.LibType libType = SyvoMex.LibType.Lib_ShapeLib)
        {
            InitializeComponent();
            // Must run before insitializeForm, which reads every group from this store.
            this.quickShapeMgr = LibraryPanel.GetLibManager(libType);

            insitializeForm();
        }

        private void insitializeForm()
        {

            this.pictureGrid1.SuspendLayout();

            GridColumn columnHeader1 = new GridColumn();
            columnHeader1.Text = StringTable.GetString2(246392);
            // Each column gets half the grid width, truncated; with the designer width of 291 the
            // first is 145 and the second 135.
            columnHeader1.Width = (int)(pictureGrid1.Width / 2f);
            this.pictureGrid1.Columns.Add(columnHeader1);

            GridColumn columnHeader2 = new GridColumn();
            columnHeader2.Text = StringTable.GetString2(246400);
            columnHeader2.Width = (int)(pictureGrid1.Width / 2f) - 10;
            this.pictureGrid1.Columns.Add(columnHeader2);
            this.pictureGrid1.RefreshItems();

            // Setting this fires cbAll_CheckedChanged before any rows exist, so it has no effect
            // on them; each new row takes the box's state as it is added.
            this.chbAll.Checked = true;


            for (int i = 0; i < this.quickShapeMgr.GetGroupCount(); i++)
            {
                RecordItem shape = quickShapeMgr.GetGroupAt(i);

                int index = quickShapeMgr.GetGroupShapeCount(shape.Key);

                TagListItem item = new TagListItem();
                item.Text = shape.Value;
                item.Tag = shape.Key;
                item.SubItems[0].Highlighted = true;
                // Rows start with the box's current state, which is true here, so every group is
                // ticked by default.
                item.Checked = this.chbAll.Checked;

                // A count of -1 shows a fixed text, while any other count, 0 included, is appended
                // to a prefix text: a count of 3 shows the prefix followed by 3.
                item.SubItems.Add(index != -1 ? StringTable.GetString2(246426) + index.ToString() : StringTable.GetString2(246412));
                this.pictureGrid1.Items.AddItem(item);
            }

            this.pictureGrid1.RefreshItems();

            this.pictureGrid1.ResumeLayout();
        }

        private void btnOpenFolder_Click(object sender, EventArgs e)
        {
            this.saveFileDialog1.Title = StringTable.GetString2(246440);
            this.saveFileDialog1.Filter = StringTable.GetString2(246454);
            this.saveFileDialog1.FilterIndex = 1;

            if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                List<string> shapIdlist = new List<string>();
                // Only checked rows are exported; with none checked, an empty list still goes to
                // ExportGroups.
                foreach (TagListItem item in this.pictureGrid1.Items.CheckedItems)
                {
                    shapIdlist.Add(item.Tag.ToString());
                }
                if (this.quickShapeMgr.ExportGroups(this.saveFileDialog1.FileName, shapIdlist) == HRESULT.S_OK)
                {
                    MessageDisplay.Show2(StringTable.GetString2(199544), this, StringTable.GetString2(55902),
                        MessageDisplay.MessageButtons.OK, true, true,
                        StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false,
                        StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
                    System.Diagnostics.Process.Start(StringTable.GetString2(63376), StringTable.GetString2(199380) + this.saveFileDialog1.FileName);
                }
                else
                {
                    MessageDisplay.Show2(StringTable.GetString2(199562), this, StringTable.GetString2(55902),
                        MessageDisplay.MessageButtons.OK, true, true,
                        StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false,
                        StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
                }
            }
            // Also runs when the dialog is cancelled, so any click of the button closes the form.
            this.Dispose();
            //激活ppt         
            AnimationStore.CurrentAnimation.Application.Activate();
        }

        private void cbAll_CheckedChanged(object sender, EventArgs e)
        {
            foreach (TagListItem item in this.pictureGrid1.Items)
            {
                // Overwrites rows the user ticked or cleared one by one.
                item.Checked = this.chbAll.Checked;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires chbAll.CheckedChanged here, so any later assignment to chbAll.Checked, including
        /// the one in insitializeForm, runs cbAll_CheckedChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOpenFolder = new RoundedButton();
            this.pictureGrid1 = new AnimationGallery();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.chbAll = new SyvoMex.AnimCheckBox();
            this.SuspendLayout();
            // 
            // btnOpenFolder
            // 
            this.btnOpenFolder.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(58)))), ((int)(((byte)(24)))));
            this.btnOpenFolder.ForeColor = System.Drawing.Color.White;
            this.btnOpenFolder.Location = new System.Drawing.Point(214, 150);
            this.btnOpenFolder.Name = StringTable.GetString2(142986);
            this.btnOpenFolder.Size = new System.Drawing.Size(81, 25);
            this.btnOpenFolder.TabIndex = 5;
            this.btnOpenFolder.Text = StringTable.GetString2(55914);
            this.btnOpenFolder.TextColor = System.Drawing.Color.White;
            this.btnOpenFolder.Click += new System.EventHandler(this.btnOpenFolder_Click);
            // 
            // pictureGrid1
            // 
            this.pictureGrid1.AllowColumnResize = true;
            this.pictureGrid1.AllowMultiselect = false;
            this.pictureGrid1.AlternateBackground = System.Drawing.Color.DarkGreen;
            this.pictureGrid1.AlternatingColors = false;
            this.pictureGrid1.AutoHeight = true;
            this.pictureGrid1.BackColor = System.Drawing.Color.White;
            this.pictureGrid1.BackgroundStretchToFit = true;
            this.pictureGrid1.CheckBoxes = true;
            this.pictureGrid1.ControlStyle = SyvoMex.PocketGLControlStyles.Normal;
            this.pictureGrid1.ForeColor = System.Drawing.Color.Black;
            this.pictureGrid1.FullRowSelect = true;
            this.pictureGrid1.GridColor = System.Drawing.Color.LightGray;
            this.pictureGrid1.GridLines = SyvoMex.PocketGLGridLines.gridBoth;
            this.pictureGrid1.GridLineStyle = SyvoMex.PocketGLGridLineStyles.gridSolid;
            this.pictureGrid1.GridTypes = SyvoMex.PocketGLGridTypes.gridOnExists;
            this.pictureGrid1.HeaderHeight = 0;
            this.pictureGrid1.HeaderVisible = false;
            this.pictureGrid1.HeaderWordWrap = false;
            this.pictureGrid1.HotColumnTracking = false;
            this.pictureGrid1.HotItemTracking = false;
            this.pictureGrid1.HotTrackingColor = System.Drawing.Color.LightGray;
            this.pictureGrid1.HoverEvents = false;
            this.pictureGrid1.HoverTime = 1;
            this.pictureGrid1.ImageList = null;
            this.pictureGrid1.ItemHeight = 18;
            this.pictureGrid1.ItemWordWrap = false;
            this.pictureGrid1.Location = new System.Drawing.Point(3, 34);
            this.pictureGrid1.Name = StringTable.GetString2(246502);
            this.pictureGrid1.Selectable = true;
            this.pictureGrid1.SelectedTextColor = System.Drawing.Color.White;
            this.pictureGrid1.SelectionColor = System.Drawing.Color.DarkBlue;
            this.pictureGrid1.ShowBorder = true;
            this.pictureGrid1.ShowFocusRect = false;
            this.pictureGrid1.Size = new System.Drawing.Size(291, 116);
            this.pictureGrid1.SortType = SyvoMex.SortTypes.InsertionSort;
            this.pictureGrid1.SuperFlatHeaderColor = System.Drawing.Color.White;
            this.pictureGrid1.TabIndex = 0;
            // 
            // chbAll
            // 
            this.chbAll.AutoSize = true;
            this.chbAll.BackColor = System.Drawing.Color.Transparent;
            this.chbAll.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.chbAll.Location = new System.Drawing.Point(4, 150);
            this.chbAll.Name = StringTable.GetString2(182608);
            this.chbAll.Size = new System.Drawing.Size(80, 21);
            this.chbAll.TabIndex = 29;
            this.chbAll.Text = StringTable.GetString2(246534);
            this.chbAll.UseVisualStyleBackColor = true;
            this.chbAll.CheckedChanged += new System.EventHandler(this.cbAll_CheckedChanged);
            // 
            // AnimationLibraryForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
           
            this.ClientSize = new System.Drawing.Size(298, 178);
            this.Controls.Add(this.pictureGrid1);
            this.Controls.Add(this.chbAll);
            this.Controls.Add(this.btnOpenFolder);
            
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = StringTable.GetString2(246548);
            this.Padding = new System.Windows.Forms.Padding(0);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = StringTable.GetString2(246584);
            this.Controls.SetChildIndex(this.btnOpenFolder, 0);
            this.Controls.SetChildIndex(this.chbAll, 0);
            this.Controls.SetChildIndex(this.pictureGrid1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
