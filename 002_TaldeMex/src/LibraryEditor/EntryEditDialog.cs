/*
 * Shows a small form that either creates a library group or renames an existing one, depending on
 * the library type. The constructor picks the group store for the type, sets the title and labels,
 * then calls LoadGroups to fill the combo box and, when editing, preselect the group whose key
 * equals groupId. In edit mode, changing the combo selection copies that group's name and active
 * flag into the editors. OkButton_Click writes to the store only for a new entry or a real change,
 * fills Result for the caller, and disposes the form itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SyvoMex;
using System.Runtime.CompilerServices;
using RecordModels;
using Office.ShapeXml.Base;
using Resources3;
using Controls;
using Controls2;
using App.Controls;
using App.Controls2;
using App.Layout;
using App.Common;
using AnimationModels;
using Dialogs3;
using Services2;
using LibraryUi;

namespace LibraryEditor
{
	internal class EntryEditDialog : TitleBarForm
	{
	    	private bool isNewEntry;

	    	/// <summary>
	    	/// Key of the group to preselect in edit mode. LoadGroups ignores it when it is null or
	    	/// empty.
	    	/// </summary>
	    	private String selectedId;

	    	/// <summary>
	    	/// Stays null for Lib_PicLib, so LoadGroups adds no groups.
	    	/// </summary>
	    	private AnimationStoreBase store;

	    	private LibType libType;

	    	/// <summary>
	    	/// Output for the caller. Key and Note depend on the path taken in OkButton_Click,
	    	/// while Value and IsActive are copied from the editors on every click.
	    	/// </summary>
	    	public RecordItem Result;
	    	private System.ComponentModel.IContainer components;
	    	private SyvoMex.AnimCheckBox activeCheckBox;
	    	private NumericUpDown2 nameTextBox;
	    	private FlatComboBox groupComboBox;
	    	private System.Windows.Forms.Label nameLabel;
	    	private System.Windows.Forms.Label groupLabel;
	    	private RoundedButton okButton;
	    	private DesignPanel contentPanel;
	    	private System.Windows.Forms.Label titleLabel;
	    
		[MethodImpl(MethodImplOptions.NoInlining)]
		public EntryEditDialog(string groupId = null, bool  isNew = false, LibType type = LibType.Lib_ShapeLib) : base()
		{
			selectedId = "";
			libType = LibType.Lib_ShapeLib;
			Result = new RecordItem();
			InitializeComponent();
			isNewEntry = isNew;
			libType = type;
			if (libType != LibType.Lib_PicLib)
			{
				store = LibraryPanel.GetLibManager(libType);
			}
			// Other handlers test Visible, not libType, to decide whether the active flag is read
			// or written.
			activeCheckBox.Visible = libType == LibType.Lib_ShapeLib;
			// A new entry gets a title for its type. A type not listed below keeps the title set
			// in InitializeComponent.
			if (isNewEntry)
			{
				if (libType == LibType.Lib_ShapeLib)
				{
					Text = StringTable.GetString2(248068);
				}
				else
				{
					if (libType == LibType.Lib_ShapeColorLib)
					{
						Text = StringTable.GetString2(248082);
					}
					else
					{
						if (libType == LibType.Lib_ShapeStyleLib)
						{
							Text = StringTable.GetString2(248096);
						}
						else
						{
							if (libType == LibType.Lib_PathLib)
							{
								Text = StringTable.GetString2(248110);
							}
							else
							{
								if (libType == LibType.Lib_AnimLib)
								{
									Text = StringTable.GetString2(248124);
								}
								else
								{
									if (libType == LibType.Lib_GroupAnimLib)
									{
										Text = StringTable.GetString2(248138);
									}
									else
									{
										if (libType == LibType.Lib_TextAnimLib)
										{
											Text = StringTable.GetString2(248156);
										}
										else
										{
											if (libType == LibType.Lib_AnimSetLib)
											{
												Text = StringTable.GetString2(248174);
											}
											else
											{
												if (libType == LibType.Lib_DocLib)
												{
													Text = StringTable.GetString2(248190);
												}
												else
												{
													if (libType == LibType.Lib_LinkLib)
													{
														Text = StringTable.GetString2(248204);
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
				
				nameLabel.Text = StringTable.GetString2(248222);
				nameTextBox.Text = StringTable.GetString2(248232);
				groupLabel.Text = StringTable.GetString2(248266);
			}
			else
			{
				if (libType == LibType.Lib_DocLib)
				{
					Text = StringTable.GetString2(248276);
				}
				selectedId = groupId;
				nameTextBox.Enabled = true;
			}
			// Runs last because it needs isNewEntry and selectedId to choose the preselected item.
			LoadGroups();
		}
	
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoadGroups()
		{
			if (store == null)
			{
				return;
			}
			// With no matching key, selectedIndex stays 0. With keys A, B, C and selectedId B, it
			// ends at 1. With duplicate keys, the last match wins.
			int count = store.GetGroupCount();
			int selectedIndex = 0;
			for (int i = 0; i < count; i++)
			{
				RecordItem item = store.GetGroupAt(i);
				if (!isNewEntry && selectedId != null && selectedId != "" && item.Key == selectedId)
				{
					selectedIndex = i;
				}
				groupComboBox.Items.Add( new ValueItem(item, item.Value));
			}
			if (groupComboBox.Items.Count > 0)
			{
				groupComboBox.DisplayMember = StringTable.GetString2(141900);
				groupComboBox.ValueMember = StringTable.GetString2(141918);
			}
			// Setting SelectedIndex raises GroupComboBox_SelectedIndexChanged when the index
			// changes. With no groups, the editors keep their designer text.
			if (! isNewEntry && count > 0)
			{
				ValueItem selected = (ValueItem)groupComboBox.Items[selectedIndex];
				nameTextBox.Text = ((RecordItem)selected.ObjValue).Value;
				if (activeCheckBox.Visible)
				{
					activeCheckBox.Checked = ((RecordItem)selected.ObjValue).IsActive;
				}
				groupComboBox.SelectedIndex = selectedIndex;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OkButton_Click(object sender, System.EventArgs e)
		{
			if (isNewEntry)
			{
				// An empty name shows a warning and returns with the dialog still open, so nothing
				// is added.
				if (nameTextBox.Text == "" || nameTextBox.Text == null)
				{
						MessageDisplay.Show2(StringTable.GetString2(248288), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
					nameLabel.Focus();
					return;
				}
				// Note is read from the store before AddGroup runs, and only when the flag is
				// shown and checked.
				if (activeCheckBox.Visible && activeCheckBox.Checked)
				{
					Result.Note = store.GetCurrentGroupId();
				}
				Result.Key = store.AddGroup(nameTextBox.Text, activeCheckBox.Visible ? activeCheckBox.Checked : false);
                DialogResult = System.Windows.Forms.DialogResult.OK;
			}
			else
			{
				ValueItem selected =  (groupComboBox.SelectedItem as ValueItem);
				RecordItem item = selected != null ? (RecordItem)selected.ObjValue : null;
				if (selected != null)
				{
					Result.Key = item.Key;
					// For shape libraries, a new name or a changed active flag goes through
					// ShapeLibrary.ReorderShape, whose return value goes into Note. Other types
					// compare only the name. When nothing changed, DialogResult is left unset.
					if (libType == LibType.Lib_ShapeLib)
					{
						if (selected.StrText != nameTextBox.Text || activeCheckBox.Visible && activeCheckBox.Checked != item.IsActive)
						{
							Result.Note = ShapeLibrary.GetInstance().ReorderShape(item.Key, nameTextBox.Text, activeCheckBox.Visible ? activeCheckBox.Checked : false);
							DialogResult = System.Windows.Forms.DialogResult.OK;
						}
					}
					else
					{
						if (selected.StrText != nameTextBox.Text)
						{
							store.RenameGroup(item.Key, nameTextBox.Text);
							DialogResult = System.Windows.Forms.DialogResult.OK;
						}
					}
				}
			}
			// Runs on every path, including an edit with nothing selected.
			Result.Value = nameTextBox.Text;
			Result.IsActive = activeCheckBox.Checked;
            // The form disposes itself here, then focus returns to the application of the current
            // animation.
            Dispose();
			App.Animation.Shared.AnimationStore.CurrentAnimation.Application.Activate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void GroupComboBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Marks every typed character as handled, so keyboard input cannot change the selected
			// group.
			e.Handled = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void GroupComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// In edit mode, the selected group's name and, for shape libraries, its active flag
			// replace the editor contents. A new entry's typed name is left alone.
			ValueItem selected = (groupComboBox.SelectedItem as ValueItem);
			if (!isNewEntry && selected != null)
			{
				RecordItem item = (RecordItem)selected.ObjValue;
				nameTextBox.Text = item.Value;
				if (activeCheckBox.Visible)
				{
					activeCheckBox.Checked = item.IsActive;
				}
			}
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

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			nameLabel = new System.Windows.Forms.Label();
			groupLabel = new System.Windows.Forms.Label();
			nameTextBox = new NumericUpDown2();
			groupComboBox = new FlatComboBox();
			activeCheckBox = new SyvoMex.AnimCheckBox();
			okButton = new RoundedButton();
			contentPanel = new DesignPanel();
			titleLabel = new System.Windows.Forms.Label();
			contentPanel.SuspendLayout();
			SuspendLayout();
            //
            // nameLabel
            //
            nameLabel.AutoSize = true;
			nameLabel.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			nameLabel.Location = new System.Drawing.Point(6, 29);
			nameLabel.Name = StringTable.GetString2(248314);
			nameLabel.Size = new System.Drawing.Size(44, 17);
			nameLabel.TabIndex = 3;
			nameLabel.Text = StringTable.GetString2(248332);
            //
            // groupLabel
            //
            groupLabel.AutoSize = true;
			groupLabel.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			groupLabel.Location = new System.Drawing.Point(5, 6);
			groupLabel.Name = StringTable.GetString2(146722);
			groupLabel.Size = new System.Drawing.Size(44, 17);
			groupLabel.TabIndex = 3;
			groupLabel.Text = StringTable.GetString2(248342);
            //
            // nameTextBox
            //
            nameTextBox.BoundControl = null;
			nameTextBox.LayoutType = NumericUpDown2.LayoutKind.Default;
			nameTextBox.DecimalPlaces = 2;
			nameTextBox.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			nameTextBox.ShowUnit = false;
			nameTextBox.SetHideSelection(true);
			nameTextBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			nameTextBox.StepSize = 0.01F;
			nameTextBox.ValueType = NumericTextBox.InputType.String;
			nameTextBox.Location = new System.Drawing.Point(50, 28);
			nameTextBox.Margin = new System.Windows.Forms.Padding(1);
			nameTextBox.MaximumValue = 2147483647;
			nameTextBox.SetMaxLength(32767);
			nameTextBox.MinimumValue = 0D;
			nameTextBox.MinimumSize = new System.Drawing.Size(0, 18);
			nameTextBox.MixedState = false;
			nameTextBox.SetMultiline(true);
			nameTextBox.Name = StringTable.GetString2(248352);
			nameTextBox.Size = new System.Drawing.Size(121, 23);
			nameTextBox.UnitSuffix = "";
			nameTextBox.TabIndex = 1;
			nameTextBox.Text = StringTable.GetString2(142330);
			nameTextBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            //
            // groupComboBox
            //
            groupComboBox.BackColor = System.Drawing.Color.White;
			groupComboBox.HoverBorderColor = System.Drawing.Color.Red;
			groupComboBox.BorderColor = System.Drawing.Color.LightGray;
			groupComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			groupComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			groupComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			groupComboBox.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			groupComboBox.ForeColor = System.Drawing.Color.Black;
			groupComboBox.FormattingEnabled = true;
			groupComboBox.SetArrowColor(System.Drawing.Color.Black);
			groupComboBox.SetItemHeight(15);
			groupComboBox.Location = new System.Drawing.Point(50, 5);
			groupComboBox.MaxDropDownItems = 100;
			groupComboBox.Name = StringTable.GetString2(183530);
			groupComboBox.Size = new System.Drawing.Size(121, 21);
			groupComboBox.TabIndex = 0;
			groupComboBox.SelectedIndexChanged += new System.EventHandler(GroupComboBox_SelectedIndexChanged);
			groupComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(GroupComboBox_KeyPress);
            //
            // activeCheckBox
            //
            activeCheckBox.AutoSize = true;
			activeCheckBox.BackColor = System.Drawing.Color.Transparent;
			activeCheckBox.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
			activeCheckBox.Location = new System.Drawing.Point(175, 29);
			activeCheckBox.Name = StringTable.GetString2(248374);
			activeCheckBox.Size = new System.Drawing.Size(99, 21);
			activeCheckBox.TabIndex = 3;
			activeCheckBox.Text = StringTable.GetString2(248414);
			activeCheckBox.UseVisualStyleBackColor = true;
            //
            // okButton
            //
            okButton.FillColor = System.Drawing.Color.FromArgb(255, 58, 24);
			okButton.ForeColor = System.Drawing.Color.White;
			okButton.Location = new System.Drawing.Point(220, 91);
			okButton.Name = StringTable.GetString2(142986);
			okButton.Size = new System.Drawing.Size(64, 24);
			okButton.TabIndex = 4;
			okButton.Text = StringTable.GetString2(239310);
			okButton.TextColor = System.Drawing.Color.White;
			okButton.Click += new System.EventHandler(OkButton_Click);
            //
            // contentPanel
            //
            contentPanel.BackColor = System.Drawing.Color.White;
			contentPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			contentPanel.BorderColor = System.Drawing.Color.FromArgb(216, 216, 216);
			contentPanel.ShowBorder = true;
			contentPanel.BorderWidth = 2;
			contentPanel.Controls.Add(activeCheckBox);
			contentPanel.Controls.Add(groupComboBox);
			contentPanel.Controls.Add(nameLabel);
			contentPanel.Controls.Add(nameTextBox);
			contentPanel.Controls.Add(groupLabel);
			contentPanel.Location = new System.Drawing.Point(4, 34);
			contentPanel.Name = StringTable.GetString2(146706);
			contentPanel.Size = new System.Drawing.Size(279, 56);
			contentPanel.TabIndex = 9;
            //
            // titleLabel
            //
            titleLabel.BackColor = System.Drawing.Color.FromArgb(255, 58, 24);
			titleLabel.Font = new System.Drawing.Font(StringTable.GetString2(248430), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			titleLabel.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
			titleLabel.Location = new System.Drawing.Point(40, 7);
			titleLabel.Name = StringTable.GetString2(146602);
			titleLabel.Size = new System.Drawing.Size(117, 18);
			titleLabel.TabIndex = 10;
			titleLabel.Text = StringTable.GetString2(248448);
            //
            // EntryEditDialog
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.Color.White;
			ClientSize = new System.Drawing.Size(288, 117);
			Controls.Add(contentPanel);
			Controls.Add(okButton);
			Location = new System.Drawing.Point(0, 0);
			Name = StringTable.GetString2(248462);
			Padding = new System.Windows.Forms.Padding(0);
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = StringTable.GetString2(248448);
			Controls.SetChildIndex(okButton, 0);
			Controls.SetChildIndex(contentPanel, 0);
			contentPanel.ResumeLayout(false);
			contentPanel.PerformLayout();
			ResumeLayout(false);
		}
	}
}
