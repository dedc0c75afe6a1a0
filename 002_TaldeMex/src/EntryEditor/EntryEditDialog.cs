/*
 * Runs a Windows Forms dialog that either creates a new library entry or edits the one passed to
 * the constructor, for one library kind. The constructor stores the entry and kind and looks up
 * that kind's library manager. Loading the form relabels it for the kind, fills the category list
 * from the manager's groups and prefills the text fields. Clicking OK validates the title, then
 * either hands a new entry to ShapeLibrary.AddShapeInfo or sends the edit to the manager's
 * UpdateShape, recording a changed category and title in the public changes field, and finally
 * disposes the form itself.
 */
namespace EntryEditor
{
    internal class EntryEditDialog : App.Common.TitleBarForm
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EntryEditDialog(ItemModels.PageEntry entry = null, SyvoMex.LibType libType = SyvoMex.LibType.Lib_ShapeLib)
        {
            Bootstrap.StartupHelper.EnsureInitialized();
            currentLibType = SyvoMex.LibType.Lib_ShapeLib;
            // Created before anything else, so callers reading changes after the dialog closes get
            // an object even when nothing was edited or a new entry was added.
            changes = new ConfigModels.FileDescriptor();
            InitializeComponent();
            currentEntry = entry;
            currentLibType = libType;
            // When the kind equals the enum's default value, no manager is fetched and libManager
            // stays null.
            if (currentLibType != default(SyvoMex.LibType))
            {
                libManager = LibraryUi.LibraryPanel.GetLibManager(currentLibType);
            }
        }

        /// <summary>
        /// Runs on the Load event wired in InitializeComponent, after the constructor has stored
        /// the entry and kind. The path, anim, anim-set, group-anim and text-anim kinds hide the
        /// hidden check box and disable the description and comment boxes; only path and anim also
        /// hide the hint label. The shape and shape-style kinds keep every field and preset a
        /// title. A kind with no branch keeps the designer's texts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void HandleFormLoad(object sender, System.EventArgs e)
        {
            if (currentLibType == SyvoMex.LibType.Lib_ShapeLib)
            {
                Text = Resources3.StringTable.GetString2(249908);
                titleLabel.Text = Resources3.StringTable.GetString2(249920);
                titleTextBox.Text = Resources3.StringTable.GetString2(249930);
            }
            else
            {
                if (currentLibType == SyvoMex.LibType.Lib_PathLib)
                {
                    Text = Resources3.StringTable.GetString2(249958);
                    titleLabel.Text = Resources3.StringTable.GetString2(249974);
                    hiddenCheckBox.Visible = false;
                    hintLabel.Visible = false;
                    descriptionTextBox.Enabled = false;
                    commentTextBox.Enabled = false;
                    titleTextBox.Text = Resources3.StringTable.GetString2(249984);
                }
                else
                {
                    if (currentLibType == SyvoMex.LibType.Lib_AnimLib)
                    {
                        Text = Resources3.StringTable.GetString2(181980);
                        titleLabel.Text = Resources3.StringTable.GetString2(250010);
                        hiddenCheckBox.Visible = false;
                        hintLabel.Visible = false;
                        descriptionTextBox.Enabled = false;
                        commentTextBox.Enabled = false;
                    }
                    else
                    {
                        if (currentLibType == SyvoMex.LibType.Lib_AnimSetLib)
                        {
                            Text = Resources3.StringTable.GetString2(250020);
                            titleLabel.Text = Resources3.StringTable.GetString2(250034);
                            hiddenCheckBox.Visible = false;
                            descriptionTextBox.Enabled = false;
                            commentTextBox.Enabled = false;
                        }
                        else
                        {
                            if (currentLibType == SyvoMex.LibType.Lib_GroupAnimLib)
                            {
                                Text = Resources3.StringTable.GetString2(250044);
                                titleLabel.Text = Resources3.StringTable.GetString2(250010);
                                hiddenCheckBox.Visible = false;
                                descriptionTextBox.Enabled = false;
                                commentTextBox.Enabled = false;
                            }
                            else
                            {
                                if (currentLibType == SyvoMex.LibType.Lib_TextAnimLib)
                                {
                                    Text = Resources3.StringTable.GetString2(250058);
                                    titleLabel.Text = Resources3.StringTable.GetString2(250010);
                                    hiddenCheckBox.Visible = false;
                                    descriptionTextBox.Enabled = false;
                                    commentTextBox.Enabled = false;
                                }
                                else
                                {
                                    if (currentLibType == SyvoMex.LibType.Lib_ShapeStyleLib)
                                    {
                                        Text = Resources3.StringTable.GetString2(250074);
                                        titleLabel.Text = Resources3.StringTable.GetString2(250086);
                                        titleTextBox.Text = Resources3.StringTable.GetString2(250096);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // For a new entry, the category last chosen for this kind (stored in LibTitles by
            // HandleOkClick) replaces the fixed default.
            string defaultCategory = Resources3.StringTable.GetString2(78068);
            if (currentEntry == null && LibraryUi.LibraryPanel.LibTitles.ContainsKey(currentLibType))
            {
                defaultCategory = LibraryUi.LibraryPanel.LibTitles[currentLibType];
            }
            int selectedIndex = 0;
            // Items are added in group order and the index of the matching key is remembered; if
            // several keys match the last wins, and with no match index 0 stays. Example: keys A,
            // B, C with entry category B select index 1.
            for (int i = 0; i < libManager.GetGroupCount(); i++)
            {
                RecordModels.RecordItem record = libManager.GetGroupAt(i);
                if ((currentEntry != null && currentEntry.Category == record.Key) || (currentEntry == null && defaultCategory == record.Key))
                {
                    selectedIndex = i;
                }
                categoryComboBox.Items.Add(new TextItems.TextItem(record.Key, record.Value));
            }
            if (currentEntry != null)
            {
                // An existing entry's category is locked when it has a Schedule whose Flags has
                // the 8 bit clear.
                if (currentEntry.Schedule != null && (currentEntry.Schedule.Flags & 8) == 0)
                {
                    categoryComboBox.Enabled = false;
                }
            }
            categoryComboBox.DisplayMember = Resources3.StringTable.GetString2(141900);
            categoryComboBox.ValueMember = Resources3.StringTable.GetString2(182968);
            // Skipped on an empty list, because setting SelectedIndex to 0 with no items throws
            // ArgumentOutOfRangeException.
            if (categoryComboBox.Items.Count > 0)
            {
                categoryComboBox.SelectedIndex = selectedIndex;
            }
            if (currentEntry != null)
            {
                // isEditing turns true only here, at load time, and HandleOkClick branches on it.
                // The entry's values overwrite any per-kind preset title.
                isEditing = true;
                titleTextBox.Text = currentEntry.Title;
                descriptionTextBox.Text = currentEntry.Description;
                commentTextBox.Text = currentEntry.Comment;
            }
            else
            {
                // New entries get the local machine's host name in a formatted description, and
                // the current date and time (current culture) as the comment.
                descriptionTextBox.Text = string.Format(Resources3.StringTable.GetString2(250124), System.Net.Dns.GetHostName());
                commentTextBox.Text = System.DateTime.Now.ToShortDateString() + Resources3.StringTable.GetString2(55938) + System.DateTime.Now.ToLongTimeString();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HandleOkClick(object sender, System.EventArgs e)
        {
            // Only an exactly empty title is rejected; the warning returns with the dialog still
            // open. A title of spaces passes.
            if (titleTextBox.Text == "")
            {
                Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(250160), this, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Warning, "", false);
                return;
            }
            // SelectedItem is null when the library has no groups, since SelectedIndex is then
            // never set, so the dialog stays open without saving in that case.
            TextItems.TextItem selectedItem = (TextItems.TextItem)categoryComboBox.SelectedItem;
            if (selectedItem == null)
            {
                return;
            }
            // New entry: Id is the current local time in ticks as a decimal string.
            if (!isEditing)
            {
                ItemModels.PageEntry newEntry = new ItemModels.PageEntry();
                newEntry.Id = System.DateTime.Now.Ticks.ToString();
                newEntry.Title = titleTextBox.Text;
                // An empty description falls back to the title, so title "Logo" with no
                // description stores "Logo" in both.
                newEntry.Description = ((descriptionTextBox.Text == "") ? titleTextBox.Text : descriptionTextBox.Text);
                newEntry.Comment = commentTextBox.Text;
                newEntry.Category = selectedItem.StrValue;
                // Remembers the chosen category per kind, which HandleFormLoad preselects the next
                // time a new entry is added for this kind.
                if (!LibraryUi.LibraryPanel.LibTitles.ContainsKey(currentLibType))
                {
                    LibraryUi.LibraryPanel.LibTitles.Add(currentLibType, newEntry.Category);
                }
                else
                {
                    LibraryUi.LibraryPanel.LibTitles[currentLibType] = newEntry.Category;
                }
                // The check box starts checked in InitializeComponent, so for kinds that hide it,
                // new entries are always stored hidden.
                newEntry.IsHidden = hiddenCheckBox.Checked;
                TextItems.TextItem item = (TextItems.TextItem)categoryComboBox.SelectedItem;
                newEntry.Category = item.StrValue;
                Services2.ShapeLibrary.AddShapeInfo(newEntry);
            }
            else
            {
                // Edit path: an update is sent only when category, title, description or comment
                // differ; the hidden check box is not compared. With no difference the dialog
                // still closes with OK.
                if ((selectedItem.StrValue != currentEntry.Category) || (currentEntry.Title != titleTextBox.Text) || (currentEntry.Description != descriptionTextBox.Text) || (currentEntry.Comment != commentTextBox.Text))
                {
                    // Only a new category (in Name) and a new title (in FilePath) are recorded in
                    // changes; description and comment edits are not.
                    if (selectedItem.StrValue != currentEntry.Category)
                    {
                        changes.Name = selectedItem.StrValue;
                    }
                    if (currentEntry.Title != titleTextBox.Text)
                    {
                        changes.FilePath = titleTextBox.Text;
                    }
                    // All four current values are passed, not just the changed ones.
                    libManager.UpdateShape(currentEntry.Id, titleTextBox.Text, selectedItem.StrValue, descriptionTextBox.Text, commentTextBox.Text);
                }
            }
            // DialogResult is set first so a modal caller sees OK; the form is then disposed here
            // and focus goes back to the Application reached through
            // AnimationStore.CurrentAnimation.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            base.Dispose();
            App.Animation.Shared.AnimationStore.CurrentAnimation.Application.Activate();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, puts every input and label except spareLabel into contentPanel, and
        /// wires the OK click and the form's Load event, which HandleFormLoad relies on.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            hintLabel = new System.Windows.Forms.Label();
            hiddenCheckBox = new SyvoMex.AnimCheckBox();
            categoryComboBox = new global::Controls.FlatComboBox();
            commentTextBox = new App.Controls2.NumericTextBox();
            descriptionTextBox = new Controls2.NumericUpDown2();
            titleTextBox = new Controls2.NumericUpDown2();
            categoryLabel = new System.Windows.Forms.Label();
            descriptionLabel = new System.Windows.Forms.Label();
            commentLabel = new System.Windows.Forms.Label();
            requiredLabel = new System.Windows.Forms.Label();
            titleLabel = new System.Windows.Forms.Label();
            spareLabel = new System.Windows.Forms.Label();
            okButton = new App.Controls.RoundedButton();
            contentPanel = new App.Layout.DesignPanel();
            contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // hintLabel
            // 
            hintLabel.AutoSize = true;
            hintLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            hintLabel.ForeColor = System.Drawing.Color.Gray;
            hintLabel.Location = new System.Drawing.Point(55, 123);
            hintLabel.Name = Resources3.StringTable.GetString2(250176);
            hintLabel.Size = new System.Drawing.Size(332, 17);
            hintLabel.TabIndex = 7;
            hintLabel.Text = Resources3.StringTable.GetString2(250200);
            // 
            // hiddenCheckBox
            // 
            hiddenCheckBox.AutoSize = true;
            hiddenCheckBox.BackColor = System.Drawing.Color.Transparent;
            hiddenCheckBox.Checked = true;
            hiddenCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            hiddenCheckBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            hiddenCheckBox.ForeColor = System.Drawing.Color.Black;
            hiddenCheckBox.Location = new System.Drawing.Point(282, 29);
            hiddenCheckBox.Name = Resources3.StringTable.GetString2(250258);
            hiddenCheckBox.Size = new System.Drawing.Size(87, 21);
            hiddenCheckBox.TabIndex = 5;
            hiddenCheckBox.Text = Resources3.StringTable.GetString2(250296);
            hiddenCheckBox.UseVisualStyleBackColor = true;
            // 
            // categoryComboBox
            // 
            categoryComboBox.BackColor = System.Drawing.Color.White;
            categoryComboBox.SetHighlightColor(System.Drawing.Color.Red);
            categoryComboBox.BorderColor = System.Drawing.Color.LightGray;
            categoryComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            categoryComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            categoryComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            categoryComboBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            categoryComboBox.ForeColor = System.Drawing.Color.Black;
            categoryComboBox.FormattingEnabled = true;
            categoryComboBox.SetArrowColor(System.Drawing.Color.Black);
            categoryComboBox.SetItemHeight(15);
            categoryComboBox.Location = new System.Drawing.Point(59, 30);
            categoryComboBox.MaxDropDownItems = 100;
            categoryComboBox.Name = Resources3.StringTable.GetString2(250310);
            categoryComboBox.Size = new System.Drawing.Size(217, 21);
            categoryComboBox.TabIndex = 4;
            // 
            // commentTextBox
            // 
            commentTextBox.DecimalPlaces = 2;
            commentTextBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            commentTextBox.ShowUnit = false;
            commentTextBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            commentTextBox.AllowedInputType = App.Controls2.NumericTextBox.InputType.String;
            commentTextBox.Location = new System.Drawing.Point(59, 79);
            commentTextBox.Margin = new System.Windows.Forms.Padding(1);
            commentTextBox.MaxValue = 2147483647D;
            commentTextBox.MinimumSize = new System.Drawing.Size(4, 18);
            commentTextBox.MinValue = 0D;
            commentTextBox.IsMixed = false;
            commentTextBox.Multiline = true;
            commentTextBox.Name = Resources3.StringTable.GetString2(250334);
            commentTextBox.Size = new System.Drawing.Size(327, 43);
            commentTextBox.Unit = "";
            commentTextBox.TabIndex = 6;
            commentTextBox.Text = Resources3.StringTable.GetString2(55944);
            commentTextBox.Value = -1D;
            // 
            // descriptionTextBox
            // 
            descriptionTextBox.BoundControl = null;
            descriptionTextBox.LayoutType = Controls2.NumericUpDown2.LayoutKind.Default;
            descriptionTextBox.DecimalPlaces = 2;
            descriptionTextBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            descriptionTextBox.ShowUnit = false;
            descriptionTextBox.SetHideSelection(true);
            descriptionTextBox.StepSize = 0.01F;
            descriptionTextBox.ValueType = App.Controls2.NumericTextBox.InputType.String;
            descriptionTextBox.Location = new System.Drawing.Point(59, 53);
            descriptionTextBox.Margin = new System.Windows.Forms.Padding(1);
            descriptionTextBox.MaximumValue = 2147483647D;
            descriptionTextBox.SetMaxLength(32767);
            descriptionTextBox.MinimumValue = 0D;
            descriptionTextBox.MinimumSize = new System.Drawing.Size(0, 18);
            descriptionTextBox.MixedState = false;
            descriptionTextBox.SetMultiline(true);
            descriptionTextBox.Name = Resources3.StringTable.GetString2(250350);
            descriptionTextBox.Size = new System.Drawing.Size(327, 23);
            descriptionTextBox.UnitSuffix = "";
            descriptionTextBox.TabIndex = 3;
            descriptionTextBox.Text = Resources3.StringTable.GetString2(142330);
            descriptionTextBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            // 
            // titleTextBox
            // 
            titleTextBox.BoundControl = null;
            titleTextBox.LayoutType = Controls2.NumericUpDown2.LayoutKind.Default;
            titleTextBox.DecimalPlaces = 2;
            titleTextBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            titleTextBox.ShowUnit = false;
            titleTextBox.SetHideSelection(true);
            titleTextBox.StepSize = 0.01F;
            titleTextBox.ValueType = App.Controls2.NumericTextBox.InputType.String;
            titleTextBox.Location = new System.Drawing.Point(59, 4);
            titleTextBox.Margin = new System.Windows.Forms.Padding(1);
            titleTextBox.MaximumValue = 2147483647D;
            titleTextBox.SetMaxLength(32767);
            titleTextBox.MinimumValue = 0D;
            titleTextBox.MinimumSize = new System.Drawing.Size(4, 21);
            titleTextBox.MixedState = false;
            titleTextBox.SetMultiline(true);
            titleTextBox.Name = Resources3.StringTable.GetString2(183514);
            titleTextBox.Size = new System.Drawing.Size(217, 23);
            titleTextBox.UnitSuffix = "";
            titleTextBox.TabIndex = 1;
            titleTextBox.Text = Resources3.StringTable.GetString2(142330);
            titleTextBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            // 
            // categoryLabel
            // 
            categoryLabel.AutoSize = true;
            categoryLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
            categoryLabel.Location = new System.Drawing.Point(2, 30);
            categoryLabel.Name = Resources3.StringTable.GetString2(215500);
            categoryLabel.Size = new System.Drawing.Size(56, 17);
            categoryLabel.TabIndex = 1;
            categoryLabel.Text = Resources3.StringTable.GetString2(250364);
            // 
            // descriptionLabel
            // 
            descriptionLabel.AutoSize = true;
            descriptionLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
            descriptionLabel.Location = new System.Drawing.Point(2, 58);
            descriptionLabel.Name = Resources3.StringTable.GetString2(174674);
            descriptionLabel.Size = new System.Drawing.Size(56, 17);
            descriptionLabel.TabIndex = 1;
            descriptionLabel.Text = Resources3.StringTable.GetString2(248794);
            // 
            // commentLabel
            // 
            commentLabel.AutoSize = true;
            commentLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
            commentLabel.Location = new System.Drawing.Point(2, 81);
            commentLabel.Name = Resources3.StringTable.GetString2(205420);
            commentLabel.Size = new System.Drawing.Size(56, 17);
            commentLabel.TabIndex = 1;
            commentLabel.Text = Resources3.StringTable.GetString2(250376);
            // 
            // requiredLabel
            // 
            requiredLabel.AutoSize = true;
            requiredLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            requiredLabel.ForeColor = System.Drawing.Color.Red;
            requiredLabel.Location = new System.Drawing.Point(280, 7);
            requiredLabel.Name = Resources3.StringTable.GetString2(146602);
            requiredLabel.Size = new System.Drawing.Size(57, 17);
            requiredLabel.TabIndex = 1;
            requiredLabel.Text = Resources3.StringTable.GetString2(250388);
            // 
            // titleLabel
            // 
            titleLabel.AutoSize = true;
            titleLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
            titleLabel.Location = new System.Drawing.Point(2, 6);
            titleLabel.Name = Resources3.StringTable.GetString2(250404);
            titleLabel.Size = new System.Drawing.Size(56, 17);
            titleLabel.TabIndex = 1;
            titleLabel.Text = Resources3.StringTable.GetString2(250428);
            // 
            // spareLabel
            // 
            spareLabel.AutoSize = true;
            spareLabel.Location = new System.Drawing.Point(16, 23);
            spareLabel.Name = Resources3.StringTable.GetString2(146722);
            spareLabel.Size = new System.Drawing.Size(41, 12);
            spareLabel.TabIndex = 1;
            spareLabel.Text = Resources3.StringTable.GetString2(249920);
            // 
            // okButton
            // 
            okButton.FillColor = System.Drawing.Color.FromArgb(255, 58, 24);
            okButton.ForeColor = System.Drawing.Color.White;
            okButton.Location = new System.Drawing.Point(322, 187);
            okButton.Name = Resources3.StringTable.GetString2(207114);
            okButton.Size = new System.Drawing.Size(74, 26);
            okButton.TabIndex = 5;
            okButton.Text = Resources3.StringTable.GetString2(55914);
            okButton.TextColor = System.Drawing.Color.White;
            okButton.Click += new System.EventHandler(HandleOkClick);
            // 
            // contentPanel
            // 
            contentPanel.BorderColor = System.Drawing.Color.FromArgb(216, 216, 216);
            contentPanel.ShowBorder = true;
            contentPanel.BorderWidth = 2;
            contentPanel.Controls.Add(categoryComboBox);
            contentPanel.Controls.Add(commentTextBox);
            contentPanel.Controls.Add(descriptionTextBox);
            contentPanel.Controls.Add(titleTextBox);
            contentPanel.Controls.Add(hintLabel);
            contentPanel.Controls.Add(titleLabel);
            contentPanel.Controls.Add(hiddenCheckBox);
            contentPanel.Controls.Add(requiredLabel);
            contentPanel.Controls.Add(commentLabel);
            contentPanel.Controls.Add(descriptionLabel);
            contentPanel.Controls.Add(categoryLabel);
            contentPanel.ForeColor = System.Drawing.Color.Black;
            contentPanel.Location = new System.Drawing.Point(5, 40);
            contentPanel.Name = Resources3.StringTable.GetString2(144194);
            contentPanel.Size = new System.Drawing.Size(390, 146);
            contentPanel.TabIndex = 28;
            // 
            // EntryEditDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            CornerRadius = 12;
            this.ClientSize = new System.Drawing.Size(400, 213);
            this.Controls.Add(contentPanel);
            this.Controls.Add(okButton);
            this.ForeColor = System.Drawing.Color.Black;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = Resources3.StringTable.GetString2(250440);
            this.Padding = new System.Windows.Forms.Padding(0);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = Resources3.StringTable.GetString2(249908);
            this.Load += new System.EventHandler(HandleFormLoad);
            this.Controls.SetChildIndex(okButton, 0);
            this.Controls.SetChildIndex(contentPanel, 0);
            contentPanel.ResumeLayout(false);
            contentPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Null means the dialog creates a new entry; otherwise it is the entry being edited.
        /// </summary>
        private ItemModels.PageEntry currentEntry;
        /// <summary>
        /// Set by the constructor from LibraryPanel.GetLibManager; supplies the category groups and
        /// performs edits.
        /// </summary>
        private Office.ShapeXml.Base.AnimationStoreBase libManager;
        private SyvoMex.LibType currentLibType;
        private bool isEditing;
        /// <summary>
        /// Public so the caller can read what changed after the dialog returns OK.
        /// </summary>
        public ConfigModels.FileDescriptor changes;

        private System.ComponentModel.IContainer components;

        private App.Controls2.NumericTextBox commentTextBox;
        /// <summary>
        /// Despite the numeric control type, the description and title boxes are set to take
        /// strings, multiline, up to 32767 characters.
        /// </summary>
        private Controls2.NumericUpDown2 descriptionTextBox;
        private Controls2.NumericUpDown2 titleTextBox;
        private System.Windows.Forms.Label descriptionLabel;
        private System.Windows.Forms.Label commentLabel;
        private System.Windows.Forms.Label titleLabel;
        private global::Controls.FlatComboBox categoryComboBox;
        private System.Windows.Forms.Label categoryLabel;
        private SyvoMex.AnimCheckBox hiddenCheckBox;
        private System.Windows.Forms.Label hintLabel;
        private System.Windows.Forms.Label spareLabel;
        private System.Windows.Forms.Label requiredLabel;
        private App.Layout.DesignPanel contentPanel;
        private App.Controls.RoundedButton okButton;
    }
}
