/*
 * Lets the user move either one shape or every shape in a group to another group of a library
 * store. The constructor picks the store by library type, and LoadItems sorts its shapes by
 * category. LoadItems then fills the source-group list with only groups that have shapes and the
 * target list with all groups. On load the dialog starts in single-shape mode with the given group
 * and shape preselected, and changing the source group refills the shape list. The OK handler
 * calls the store method for the chosen mode and records the choice in Result before closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Controls;
using App.Common;
using Labels;
using SyvoMex;
using SyvoMex.QuickControl;
using System.Runtime.CompilerServices;
using Resources3;
using App.Controls;
using App.Layout;
using Office.ShapeXml.Base;
using TextItems;
using RecordModels;
using ItemModels;
using ConfigModels;
using LibraryUi;

namespace Dialogs
{
    internal class RenameDialog : TitleBarForm
    {
        private string shapeId;
        private string groupId;
        private AnimationStoreBase store;
        private LibType libType;
        /// <summary>
        /// Maps a category key to the shapes in it, in store index order; a key is added only
        /// together with its first shape, so no list is empty.
        /// </summary>
        private Dictionary<string, List<PageEntry>> shapesByGroup;

        /// <summary>
        /// After OK, Name holds the source group key and FilePath the target group key; MimeType
        /// holds the moved shape's id in single-shape mode only.
        /// </summary>
        public FileDescriptor Result;
        private IContainer components;

        private DefaultLabel groupLabel;

        private FlatComboBox targetGroupComboBox;

        private RoundedButton okButton;

        private AnimRadioButton groupRadioButton;

        private AnimRadioButton shapeRadioButton;

        private FlatComboBox groupComboBox;

        private FlatComboBox shapeComboBox;

        private DesignPanel contentPanel;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RenameDialog(string shapeId, string groupId, LibType libType = LibType.Lib_ShapeLib)
        {
            this.shapeId = "";
            this.groupId = "";
            this.libType = LibType.Lib_ShapeLib;
            shapesByGroup = new Dictionary<string, List<PageEntry>>();
            Result = new FileDescriptor();
            // The combo boxes must exist before LoadItems adds items to them, so this runs first.
            InitializeComponent();
            this.shapeId = shapeId;
            this.groupId = groupId;
            this.libType = libType;
            if (this.libType != 0)
            {
                store = LibraryPanel.GetLibManager(this.libType);
            }
            LoadItems();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadItems()
        {
            int index;
            for (index = 0; index < store.GetShapeCount(); index++)
            {
                PageEntry entry = store.GetShapeAt(index);
                if (!shapesByGroup.ContainsKey(entry.Category))
                {
                    shapesByGroup.Add(entry.Category, new List<PageEntry>());
                }
                shapesByGroup[entry.Category].Add(entry);
            }
            int groupCount = store.GetGroupCount();
            for (int i = 0; i < groupCount; i++)
            {
                RecordItem group = store.GetGroupAt(i);
                // Only groups that own shapes are offered as a source, so picking one always
                // yields a shape list; the target list below takes every group, empty ones
                // included.
                if (shapesByGroup.ContainsKey(group.Key))
                {
                    groupComboBox.Items.Add(new TextItem(group.Key, group.Value));
                }
                groupComboBox.DisplayMember = StringTable.GetString2(141900);
                groupComboBox.ValueMember = StringTable.GetString2(182968);
            }
            for (int j = 0; j < groupCount; j++)
            {
                RecordItem targetGroup = store.GetGroupAt(j);
                targetGroupComboBox.Items.Add(new TextItem(targetGroup.Key, targetGroup.Value));
                targetGroupComboBox.DisplayMember = StringTable.GetString2(141900);
                targetGroupComboBox.ValueMember = StringTable.GetString2(182968);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RenameDialog_Load(object sender, EventArgs e)
        {
            shapeRadioButton.Checked = true;
            groupRadioButton.Checked = false;
            groupComboBox.Enabled = false;
            // An unknown group id falls back to index 0, the first group. Setting the index can
            // also raise SelectedIndexChanged, which fills the shape list on its own.
            groupComboBox.SelectedIndex = FindGroupIndex(groupId);
            FillShapes(groupId);
            shapeComboBox.Enabled = true;
            shapeComboBox.SelectedIndex = FindShapeIndex(shapeId);
            targetGroupComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Linear search by StrValue. With item values "a", "b", "c", the value "b" returns 1,
        /// while "x" returns 0, the same as a match on the first item, so a miss cannot be told
        /// apart from index 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int FindGroupIndex(string value)
        {
            int index = 0;
            foreach (TextItem item in groupComboBox.Items)
            {
                if (item.StrValue == value)
                {
                    return index;
                }

                index++;
            }

            return 0;
        }

        /// <summary>
        /// Same search as FindGroupIndex but over the shape list, so it only finds shapes of the
        /// group last passed to FillShapes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int FindShapeIndex(string value)
        {
            int index = 0;
            foreach (TextItem item in shapeComboBox.Items)
            {
                if (item.StrValue == value)
                {
                    return index;
                }

                index++;
            }

            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OkButton_Click(object sender, EventArgs e)
        {
            string strValue = ((TextItem)groupComboBox.SelectedItem).StrValue;
            string strValue2 = ((TextItem)targetGroupComboBox.SelectedItem).StrValue;
            // Shape mode moves the selected shape by id into the target group; group mode passes
            // the source and target group keys to RenameShape instead.
            if (shapeRadioButton.Checked)
            {
                string strValue3 = ((TextItem)shapeComboBox.SelectedItem).StrValue;
                store.RenameShapeById(strValue3, strValue2);
                Result.MimeType = strValue3;
            }
            else
            {
                store.RenameShape(strValue, strValue2);
            }

            // These fields are set in both modes, while MimeType was only set in shape mode, so in
            // group mode it keeps its earlier value.
            Result.Name = strValue;
            Result.FilePath = strValue2;
            base.DialogResult = DialogResult.OK;
            Dispose();
        }

        /// <summary>
        /// Both radio buttons share this handler; in shape mode the shape list is enabled only when
        /// it holds items.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (groupRadioButton.Checked)
            {
                groupComboBox.Enabled = true;
                shapeComboBox.Enabled = false;
            }
            else
            {
                shapeComboBox.Enabled = shapeComboBox.Items.Count > 0;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GroupComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            TextItem selectedItem = (TextItem)groupComboBox.SelectedItem;
            if (selectedItem != null)
            {
                FillShapes(selectedItem.StrValue);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillShapes(string group)
        {
            // A group key not in the map leaves the current shape list unchanged, and the first
            // entry is selected either way.
            if (shapesByGroup.ContainsKey(group))
            {
                shapeComboBox.Items.Clear();
                foreach (PageEntry item in shapesByGroup[group])
                {
                    shapeComboBox.Items.Add(new TextItem(item.Id, item.Title));
                }

                shapeComboBox.DisplayMember = StringTable.GetString2(141900);
                shapeComboBox.ValueMember = StringTable.GetString2(182968);
            }

            shapeComboBox.SelectedIndex = 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// contentPanel is moved to child index 0 last, so it sits in front of okButton in z-order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            groupLabel = new DefaultLabel();
            targetGroupComboBox = new FlatComboBox();
            okButton = new RoundedButton();
            groupRadioButton = new AnimRadioButton();
            shapeRadioButton = new AnimRadioButton();
            shapeComboBox = new FlatComboBox();
            groupComboBox = new FlatComboBox();
            contentPanel = new DesignPanel();
            contentPanel.SuspendLayout();
            SuspendLayout();
            groupLabel.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            groupLabel.Location = new Point(24, 53);
            groupLabel.Name = StringTable.GetString2(146602);
            groupLabel.Size = new Size(47, 20);
            groupLabel.TabIndex = 0;
            groupLabel.Text = StringTable.GetString2(249686);
            targetGroupComboBox.BackColor = Color.White;
            targetGroupComboBox.HoverBorderColor = Color.Red;
            targetGroupComboBox.BorderColor = Color.LightGray;
            targetGroupComboBox.DrawMode = DrawMode.OwnerDrawVariable;
            targetGroupComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            targetGroupComboBox.FlatStyle = FlatStyle.Flat;
            targetGroupComboBox.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            targetGroupComboBox.ForeColor = Color.Black;
            targetGroupComboBox.FormattingEnabled = true;
            targetGroupComboBox.SetArrowColor(Color.Black);
            targetGroupComboBox.SetItemHeight(15);
            targetGroupComboBox.Location = new Point(74, 50);
            targetGroupComboBox.MaxDropDownItems = 100;
            targetGroupComboBox.Name = StringTable.GetString2(249696);
            targetGroupComboBox.Size = new Size(165, 21);
            targetGroupComboBox.TabIndex = 2;
            okButton.FillColor = Color.FromArgb(255, 58, 24);
            okButton.ForeColor = Color.White;
            okButton.Location = new Point(176, 114);
            okButton.Margin = new Padding(0);
            okButton.Name = StringTable.GetString2(142986);
            okButton.Size = new Size(75, 23);
            okButton.TabIndex = 3;
            okButton.Text = StringTable.GetString2(55914);
            okButton.TextColor = Color.White;
            okButton.Click += OkButton_Click;
            groupRadioButton.BackColor = Color.Transparent;
            groupRadioButton.Font = new Font(StringTable.GetString2(56636), 9f);
            groupRadioButton.Location = new Point(3, 5);
            groupRadioButton.Name = StringTable.GetString2(247838);
            groupRadioButton.Size = new Size(71, 16);
            groupRadioButton.TabIndex = 3;
            groupRadioButton.TabStop = true;
            groupRadioButton.Text = StringTable.GetString2(249732);
            groupRadioButton.UseVisualStyleBackColor = true;
            groupRadioButton.CheckedChanged += RadioButton_CheckedChanged;
            shapeRadioButton.BackColor = Color.White;
            shapeRadioButton.Font = new Font(StringTable.GetString2(56636), 9f);
            shapeRadioButton.Location = new Point(3, 29);
            shapeRadioButton.Name = StringTable.GetString2(249744);
            shapeRadioButton.Size = new Size(71, 16);
            shapeRadioButton.TabIndex = 3;
            shapeRadioButton.TabStop = true;
            shapeRadioButton.Text = StringTable.GetString2(249780);
            shapeRadioButton.UseVisualStyleBackColor = false;
            shapeRadioButton.CheckedChanged += RadioButton_CheckedChanged;
            shapeComboBox.BackColor = Color.White;
            shapeComboBox.HoverBorderColor = Color.Red;
            shapeComboBox.BorderColor = Color.LightGray;
            shapeComboBox.DrawMode = DrawMode.OwnerDrawVariable;
            shapeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            shapeComboBox.FlatStyle = FlatStyle.Flat;
            shapeComboBox.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            shapeComboBox.ForeColor = Color.Black;
            shapeComboBox.FormattingEnabled = true;
            shapeComboBox.SetArrowColor(Color.Black);
            shapeComboBox.SetItemHeight(15);
            shapeComboBox.Location = new Point(74, 28);
            shapeComboBox.MaxDropDownItems = 100;
            shapeComboBox.Name = StringTable.GetString2(249792);
            shapeComboBox.Size = new Size(165, 21);
            shapeComboBox.TabIndex = 2;
            groupComboBox.BackColor = Color.White;
            groupComboBox.HoverBorderColor = Color.Red;
            groupComboBox.BorderColor = Color.LightGray;
            groupComboBox.DrawMode = DrawMode.OwnerDrawVariable;
            groupComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            groupComboBox.FlatStyle = FlatStyle.Flat;
            groupComboBox.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            groupComboBox.ForeColor = Color.Black;
            groupComboBox.FormattingEnabled = true;
            groupComboBox.SetArrowColor(Color.Black);
            groupComboBox.SetItemHeight(15);
            groupComboBox.Location = new Point(74, 6);
            groupComboBox.MaxDropDownItems = 100;
            groupComboBox.Name = StringTable.GetString2(249824);
            groupComboBox.Size = new Size(165, 21);
            groupComboBox.TabIndex = 2;
            groupComboBox.SelectedIndexChanged += GroupComboBox_SelectedIndexChanged;
            contentPanel.BorderColor = Color.FromArgb(216, 216, 216);
            contentPanel.ShowBorder = false;
            contentPanel.BorderWidth = 2;
            contentPanel.Controls.Add(groupRadioButton);
            contentPanel.Controls.Add(shapeRadioButton);
            contentPanel.Controls.Add(groupLabel);
            contentPanel.Controls.Add(shapeComboBox);
            contentPanel.Controls.Add(groupComboBox);
            contentPanel.Controls.Add(targetGroupComboBox);
            contentPanel.Location = new Point(4, 37);
            contentPanel.Name = StringTable.GetString2(144194);
            contentPanel.Size = new Size(248, 75);
            contentPanel.TabIndex = 28;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            CornerRadius = 12;
            ClientSize = new Size(257, 139);
            base.Controls.Add(contentPanel);
            base.Controls.Add(okButton);
            Location = new Point(0, 0);
            Name = StringTable.GetString2(249860);
            base.Padding = new Padding(0);
            StartPosition = FormStartPosition.CenterParent;
            Text = StringTable.GetString2(249898);
            Load += RenameDialog_Load;
            base.Controls.SetChildIndex(okButton, 0);
            base.Controls.SetChildIndex(contentPanel, 0);
            contentPanel.ResumeLayout(performLayout: false);
            ResumeLayout(false);
        }
    }
}
