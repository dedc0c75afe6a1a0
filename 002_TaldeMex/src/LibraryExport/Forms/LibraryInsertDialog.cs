/*
 * A dialog that registers presentations as entries in a named group of a cache-backed library. On
 * load it fills the group combo box from the cache settings and preselects a group. The two browse
 * buttons put either one folder path or a joined list of file paths into the path box, and record
 * which kind it holds in isFolderSelected. The OK handler first validates the choices and can
 * create a new group. It then adds one entry per file, copying the file under the cache directory
 * when the copy box is checked. Finally it disposes the form and stores the group name as the
 * title for the document library.
 */
namespace LibraryExport.Forms
{
	internal class LibraryInsertDialog : App.Common.TitleBarForm
	{
		/// <summary>
		/// Root folder of the cache, read in the constructor. Copied files are written beneath it,
		/// and entries for copied folders store paths relative to it.
		/// </summary>
		private string cacheDirectory;
		/// <summary>
		/// Set to true by the folder browser and false by the file browser. OK uses it to decide
		/// whether the path box holds one folder or a list of files split on '|'.
		/// </summary>
		private bool isFolderSelected;
		/// <summary>
		/// Group name to preselect on load. Null means the handler falls back to a default title
		/// instead.
		/// </summary>
		private string preferredGroupName;
		private Settings3.CacheSettings cacheSettings;
		private System.ComponentModel.IContainer components;
		private App.Controls.RoundedButton browseFolderButton;
		private global::Controls.FlatComboBox groupComboBox;
		/// <summary>
		/// Configured for string input and disabled, so it only displays what the browse buttons
		/// write into it.
		/// </summary>
		private Controls2.NumericUpDown2 pathTextBox;
		private App.Controls.RoundedButton okButton;
		private SyvoMex.AnimCheckBox copyToLibraryCheckBox;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
		private App.Controls.RoundedButton browseFilesButton;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private App.Layout.DesignPanel groupPanel;
		private Controls2.NumericUpDown2 newGroupTextBox;
		private SyvoMex.QuickControl.AnimRadioButton newGroupRadioButton;
		private SyvoMex.QuickControl.AnimRadioButton existingGroupRadioButton;
		private SyvoMex.QuickControl.AnimRadioButton filesRadioButton;
		private SyvoMex.QuickControl.AnimRadioButton currentDocumentRadioButton;
		private System.Windows.Forms.PictureBox separatorPictureBox;
		private App.Layout.DesignPanel mainPanel;
		/// <summary>
		/// InitializeComponent must run first because it creates the radio buttons assigned below.
		/// cacheDirectory is set to "" and then replaced by the value from the settings instance.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public LibraryInsertDialog(string groupName = null, bool useCurrentDocument = false)
		{
			cacheDirectory = "";
			InitializeComponent();
			cacheSettings = Settings3.CacheSettings.GetInstance();
			cacheDirectory = cacheSettings.GetCacheDirectory();
			preferredGroupName = groupName;
			// Both buttons are assigned, so exactly one source is checked whatever the designer
			// set.
			currentDocumentRadioButton.Checked = useCurrentDocument;
			filesRadioButton.Checked = !useCurrentDocument;
		}
		/// <summary>
		/// Lists every file under folder and all its subfolders that matches the string-table
		/// search pattern. It appends to files only those with a supported extension, keeping their
		/// original absolute paths. Nothing is copied, and exceptions from GetFiles reach the
		/// caller.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void CollectFiles(string folder, ref System.Collections.Generic.List<string> files)
		{
			string[] found = System.IO.Directory.GetFiles(folder, Resources3.StringTable.GetString2(64558), System.IO.SearchOption.AllDirectories);
			foreach (string file in found)
			{
				if (PowerPointTools2.PowerPointHelpers.HasSupportedExtension(file))
				{
					files.Add(file);
				}
			}
		}
		/// <summary>
		/// Mirrors the source tree into target, recursing once per subdirectory. Only files with a
		/// supported extension are copied, overwriting existing ones, and each destination path is
		/// appended to copiedFiles. Any exception ends the current call without rethrowing, so
		/// copiedFiles holds only what was copied up to that point.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void CopyDirectory(string source, string target, ref System.Collections.Generic.List<string> copiedFiles)
		{
			try
			{
				// A trailing separator is needed so that target plus a file name forms a child
				// path. For example, "C:\cache\lib" becomes "C:\cache\lib\".
				if (target[target.Length - 1] != System.IO.Path.DirectorySeparatorChar)
				{
					target = string.Concat((object)target, (object)System.IO.Path.DirectorySeparatorChar);
				}
				SyvoMex.PathHelper.DirectoryCreate(target);
				string[] entries = System.IO.Directory.GetFileSystemEntries(source);
				foreach (string text in entries)
				{
					if (System.IO.Directory.Exists(text))
					{
						// The child target has no trailing separator; the recursive call appends
						// one itself.
						CopyDirectory(text, target + System.IO.Path.GetFileName(text), ref copiedFiles);
					}
					else if (PowerPointTools2.PowerPointHelpers.HasSupportedExtension(text))
					{
						System.IO.File.Copy(text, target + System.IO.Path.GetFileName(text), true);
						copiedFiles.Add(target + System.IO.Path.GetFileName(text));
					}
				}
			}
			catch (System.Exception)
			{
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OkButton_Click(object sender, System.EventArgs e)
		{
			string c = "";
			// Creating a new group needs a name; a warning is shown and the form stays open.
			if (newGroupRadioButton.Checked && newGroupTextBox.Text == string.Empty)
			{
				Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(251868), this, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Warning, "", false);
				return;
			}
			// The combo box must have a selection unless a new group is requested.
			TextItems.TextItem d = (TextItems.TextItem)groupComboBox.SelectedItem;
			if (d == null && !newGroupRadioButton.Checked)
			{
				Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(251888), this, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Warning, "", false);
				return;
			}
			// c holds the group name. It may be replaced below by the return value of AddGroup.
			c = d != null ? d.StrValue : "";
			if (currentDocumentRadioButton.Checked)
			{
				string text = "";
				Microsoft.Office.Interop.PowerPoint.Presentation presentation = PowerPointTools2.PowerPointHelpers.GetActivePresentation();
				// An unsaved presentation has no file at FullName, so the user must first save it
				// through PowerPoint's Save As dialog.
				if (System.IO.File.Exists(presentation.FullName))
				{
					text = presentation.FullName;
				}
				else
				{
					Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(251904), this, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Warning, "", false);
					Microsoft.Office.Core.FileDialog fileDialog = PowerPointTools2.PowerPointHelpers.GetPowerPointApp()[Microsoft.Office.Core.MsoFileDialogType.msoFileDialogSaveAs];
					// Show returns 0 when the user cancels. The handler then leaves without adding
					// anything and the form stays open.
					if (fileDialog.Show() == 0)
					{
						return;
					}
					((Microsoft.Office.Interop.PowerPoint._Presentation)presentation).SaveAs(fileDialog.SelectedItems.Item(1), Microsoft.Office.Interop.PowerPoint.PpSaveAsFileType.ppSaveAsDefault, Microsoft.Office.Core.MsoTriState.msoTriStateMixed);
					text = presentation.FullName;
				}
				if (newGroupRadioButton.Checked)
				{
					c = cacheSettings.AddGroup(newGroupTextBox.Text, false);
				}
				// If AddGroup returned "", no entry is added, but the form is still disposed
				// below.
				if (c != "")
				{
					SyvoMex.HRESULT hRESULT = SyvoMex.HRESULT.S_FAILED;
					// When copying, the entry stores only the file name with the flag true, and
					// the file goes under cacheDirectory. Otherwise it stores the full source path
					// with the flag false.
					if (copyToLibraryCheckBox.Checked)
					{
						hRESULT = cacheSettings.AddEntry(System.IO.Path.GetFileNameWithoutExtension(text), c, System.IO.Path.GetFileName(text), true);
						System.IO.File.Copy(text, string.Concat(cacheDirectory, Resources3.StringTable.GetString2(64546), System.IO.Path.GetFileName(text)), true);
					}
					else
					{
						hRESULT = cacheSettings.AddEntry(System.IO.Path.GetFileNameWithoutExtension(text), c, text, false);
					}
					// Only S_OK sets Yes; any other result leaves DialogResult as it was.
					if (hRESULT == SyvoMex.HRESULT.S_OK)
					{
						base.DialogResult = System.Windows.Forms.DialogResult.Yes;
					}
				}
				base.Dispose();
			}
			else
			{
				// An empty path box shows a warning and keeps the form open.
				if (pathTextBox.Text == string.Empty)
				{
					Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(251940), this, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Warning, "", false);
					return;
				}
				// When cacheSettings is null, nothing is added, the form stays open, and only the
				// title update at the end runs.
				if (cacheSettings != null)
				{
					if (newGroupRadioButton.Checked)
					{
						c = cacheSettings.AddGroup(newGroupTextBox.Text, false);
					}
					string i = pathTextBox.Text;
					System.Collections.Generic.List<string> j;
					if (isFolderSelected)
					{
						j = new System.Collections.Generic.List<string>();
						if (copyToLibraryCheckBox.Checked)
						{
							// The destination is cacheDirectory, a string-table piece, and the
							// folder's last name. j receives the destination paths of the copied
							// files.
							CopyDirectory(i, string.Concat(cacheDirectory, Resources3.StringTable.GetString2(64546), System.IO.Path.GetFileName(i)), ref j);
						}
						else
						{
							// Without copying, j receives the original absolute paths.
							CollectFiles(i, ref j);
						}
						foreach (string item in j)
						{
							if (copyToLibraryCheckBox.Checked)
							{
								// Drops cacheDirectory and the one character after it. For
								// example, with cacheDirectory "C:\cache" (8 chars) and item
								// "C:\cache\Deck\a.pptx" (20 chars), Substring(9, 11) gives
								// "Deck\a.pptx".
								string relativePath = item.Substring(cacheDirectory.Length + 1, item.Length - cacheDirectory.Length - 1);
								// An empty remainder falls back to the bare file name.
								if (relativePath.Length == 0)
								{
									relativePath = System.IO.Path.GetFileName(item);
								}
								cacheSettings.AddEntry(System.IO.Path.GetFileNameWithoutExtension(item), c, relativePath, true);
							}
							else
							{
								cacheSettings.AddEntry(System.IO.Path.GetFileNameWithoutExtension(item), c, item, false);
							}
						}
						// Yes is set after the loop regardless of what each AddEntry returned.
						base.DialogResult = System.Windows.Forms.DialogResult.Yes;
						base.Dispose();
					}
					else
					{
						// Each piece is handled as a full file path, using the same copy rules as
						// the current-document branch.
						string[] paths = i.Split('|');
						foreach (string text in paths)
						{
							if (copyToLibraryCheckBox.Checked)
							{
								cacheSettings.AddEntry(System.IO.Path.GetFileNameWithoutExtension(text), c, System.IO.Path.GetFileName(text), true);
								System.IO.File.Copy(text, string.Concat(cacheDirectory, Resources3.StringTable.GetString2(64546), System.IO.Path.GetFileName(text)), true);
							}
							else
							{
								cacheSettings.AddEntry(System.IO.Path.GetFileNameWithoutExtension(text), c, text, false);
							}
						}
						base.DialogResult = System.Windows.Forms.DialogResult.Yes;
						base.Dispose();
					}
				}
			}
			// Every path that reaches here stores c as the Lib_DocLib title, adding the key or
			// overwriting it, even when c is "".
			if (!LibraryUi.LibraryPanel.LibTitles.ContainsKey(SyvoMex.LibType.Lib_DocLib))
			{
				LibraryUi.LibraryPanel.LibTitles.Add(SyvoMex.LibType.Lib_DocLib, c);
			}
			else
			{
				LibraryUi.LibraryPanel.LibTitles[SyvoMex.LibType.Lib_DocLib] = c;
			}
		}
		/// <summary>
		/// Only OK or Yes accepts the folder; on cancel the previous path and isFolderSelected are
		/// kept. Either way the files source is checked, turning off the current-document option.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void BrowseFolderButton_Click(object sender, System.EventArgs e)
		{
			folderBrowserDialog.Description = Resources3.StringTable.GetString2(251970);
			folderBrowserDialog.ShowNewFolderButton = false;
			System.Windows.Forms.DialogResult dialogResult = folderBrowserDialog.ShowDialog();
			if (dialogResult == System.Windows.Forms.DialogResult.OK || dialogResult == System.Windows.Forms.DialogResult.Yes)
			{
				isFolderSelected = true;
				pathTextBox.Text = folderBrowserDialog.SelectedPath;
			}
			filesRadioButton.Checked = true;
		}
		/// <summary>
		/// Rebuilds the path box from every selected file name, joined by a string-table separator.
		/// FilterIndex 1 picks the first filter. On cancel the earlier contents stay and the files
		/// source is still checked.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void BrowseFilesButton_Click(object sender, System.EventArgs e)
		{
			openFileDialog.Title = Resources3.StringTable.GetString2(251994);
			openFileDialog.Filter = Resources3.StringTable.GetString2(252006);
			openFileDialog.FilterIndex = 1;
			if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				isFolderSelected = false;
				pathTextBox.Text = "";
				for (int c = 0; c < openFileDialog.FileNames.Length; c++)
				{
					// The separator goes only between names: three files give name, sep, name,
					// sep, name.
					if (c > 0)
					{
						pathTextBox.Text += Resources3.StringTable.GetString2(60816);
					}
					pathTextBox.Text += openFileDialog.FileNames[c];
				}
			}
			filesRadioButton.Checked = true;
		}
		/// <summary>
		/// Adds one combo item per cache group and selects the index chosen by the matching rule
		/// below. Nothing happens when cacheSettings is null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void LibraryInsertDialog_Load(object sender, System.EventArgs e)
		{
			if (cacheSettings != null)
			{
				// Default title to match. With no preferred name, it is replaced by the stored
				// Lib_ShapeStyleLib title when that key exists.
				string text = Resources3.StringTable.GetString2(78068);
				if (preferredGroupName == null && LibraryUi.LibraryPanel.LibTitles.ContainsKey(SyvoMex.LibType.Lib_ShapeStyleLib))
				{
					text = LibraryUi.LibraryPanel.LibTitles[SyvoMex.LibType.Lib_ShapeStyleLib];
				}
				int groupCount = cacheSettings.GetGroupCount();
				cacheSettings.GetShapeCount();
				int selectedIndex = 0;
				for (int i = 0; i < groupCount; i++)
				{
					RecordModels.RecordItem group = cacheSettings.GetGroupAt(i);
					// The last matching group wins. If nothing matches, index 0 stays selected;
					// with no groups, nothing is selected.
					if (preferredGroupName != null && preferredGroupName == group.Value || preferredGroupName == null && group.Value == text)
					{
						selectedIndex = i;
					}
					// Both constructor arguments are the group name, so the item OK reads back
					// carries that name.
					groupComboBox.Items.Add(new TextItems.TextItem(group.Value, group.Value));
				}
				groupComboBox.DisplayMember = Resources3.StringTable.GetString2(141900);
				groupComboBox.ValueMember = Resources3.StringTable.GetString2(182968);
				if (groupCount > 0)
				{
					groupComboBox.SelectedIndex = selectedIndex;
				}
			}
		}
		/// <summary>
		/// Both group radio buttons are wired here, so the new-name box is enabled exactly while
		/// "new group" is checked.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void GroupRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			newGroupTextBox.Enabled = newGroupRadioButton.Checked;
		}
		/// <summary>
		/// Disposes designer components only on an explicit dispose, then defers to the base form.
		/// </summary>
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
		/// Builds the controls with layout suspended. It starts both text boxes disabled and
		/// existingGroupRadioButton and filesRadioButton checked. It also attaches the click,
		/// change and Load handlers, so none of them can fire before this has run.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			new System.ComponentModel.ComponentResourceManager(typeof(LibraryInsertDialog));
			browseFolderButton = new App.Controls.RoundedButton();
			groupComboBox = new global::Controls.FlatComboBox();
			pathTextBox = new Controls2.NumericUpDown2();
			okButton = new App.Controls.RoundedButton();
			separatorPictureBox = new System.Windows.Forms.PictureBox();
			browseFilesButton = new App.Controls.RoundedButton();
			groupPanel = new App.Layout.DesignPanel();
			newGroupTextBox = new Controls2.NumericUpDown2();
			newGroupRadioButton = new SyvoMex.QuickControl.AnimRadioButton();
			existingGroupRadioButton = new SyvoMex.QuickControl.AnimRadioButton();
			filesRadioButton = new SyvoMex.QuickControl.AnimRadioButton();
			currentDocumentRadioButton = new SyvoMex.QuickControl.AnimRadioButton();
			copyToLibraryCheckBox = new SyvoMex.AnimCheckBox();
			folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			openFileDialog = new System.Windows.Forms.OpenFileDialog();
			mainPanel = new App.Layout.DesignPanel();
			((System.ComponentModel.ISupportInitialize)separatorPictureBox).BeginInit();
			groupPanel.SuspendLayout();
			mainPanel.SuspendLayout();
			SuspendLayout();
			browseFolderButton.FillColor = System.Drawing.Color.FromArgb(255, 58, 24);
			browseFolderButton.ForeColor = System.Drawing.Color.White;
			browseFolderButton.Location = new System.Drawing.Point(168, 108);
			browseFolderButton.Margin = new System.Windows.Forms.Padding(0);
			browseFolderButton.Name = Resources3.StringTable.GetString2(252128);
			browseFolderButton.Size = new System.Drawing.Size(43, 20);
			browseFolderButton.TabIndex = 0;
			browseFolderButton.Text = Resources3.StringTable.GetString2(200836);
			browseFolderButton.TextColor = System.Drawing.Color.White;
			browseFolderButton.Click += new System.EventHandler(BrowseFolderButton_Click);
			groupComboBox.BackColor = System.Drawing.Color.White;
			groupComboBox.HoverBorderColor = System.Drawing.Color.Red;
			groupComboBox.BorderColor = System.Drawing.Color.LightGray;
			groupComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			groupComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			groupComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			groupComboBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			groupComboBox.ForeColor = System.Drawing.Color.Black;
			groupComboBox.FormattingEnabled = true;
			groupComboBox.SetArrowColor(System.Drawing.Color.Black);
			groupComboBox.SetItemHeight(15);
			groupComboBox.Location = new System.Drawing.Point(76, 4);
			groupComboBox.MaxDropDownItems = 100;
			groupComboBox.Name = Resources3.StringTable.GetString2(182422);
			groupComboBox.Size = new System.Drawing.Size(177, 21);
			groupComboBox.TabIndex = 1;
			pathTextBox.BoundControl = null;
			pathTextBox.LayoutType = Controls2.NumericUpDown2.LayoutKind.Default;
			pathTextBox.DecimalPlaces = 2;
			pathTextBox.Enabled = false;
			pathTextBox.ShowUnit = false;
			pathTextBox.SetHideSelection(true);
			pathTextBox.StepSize = 0.01f;
			pathTextBox.ValueType = App.Controls2.NumericTextBox.InputType.String;
			pathTextBox.Location = new System.Drawing.Point(21, 107);
			pathTextBox.Margin = new System.Windows.Forms.Padding(1);
			pathTextBox.MaximumValue = 2147483647.0;
			pathTextBox.SetMaxLength(32767);
			pathTextBox.MinimumValue = 0.0;
			pathTextBox.MinimumSize = new System.Drawing.Size(0, 18);
			pathTextBox.MixedState = false;
			pathTextBox.SetMultiline(true);
			pathTextBox.Name = Resources3.StringTable.GetString2(252152);
			pathTextBox.Size = new System.Drawing.Size(144, 21);
			pathTextBox.UnitSuffix = "";
			pathTextBox.TabIndex = 2;
			pathTextBox.Text = Resources3.StringTable.GetString2(142330);
			pathTextBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
			okButton.FillColor = System.Drawing.Color.FromArgb(255, 58, 24);
			okButton.ForeColor = System.Drawing.Color.White;
			okButton.Location = new System.Drawing.Point(201, 185);
			okButton.Name = Resources3.StringTable.GetString2(142986);
			okButton.Size = new System.Drawing.Size(64, 24);
			okButton.TabIndex = 0;
			okButton.Text = Resources3.StringTable.GetString2(252186);
			okButton.TextColor = System.Drawing.Color.White;
			okButton.Click += new System.EventHandler(OkButton_Click);
			separatorPictureBox.BackgroundImage = App.Images.ImageResources2.GetLineImage();
			separatorPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			separatorPictureBox.Location = new System.Drawing.Point(6, 61);
			separatorPictureBox.Margin = new System.Windows.Forms.Padding(0);
			separatorPictureBox.Name = Resources3.StringTable.GetString2(252194);
			separatorPictureBox.Size = new System.Drawing.Size(250, 1);
			separatorPictureBox.TabIndex = 36;
			separatorPictureBox.TabStop = false;
			browseFilesButton.FillColor = System.Drawing.Color.FromArgb(255, 58, 24);
			browseFilesButton.ForeColor = System.Drawing.Color.White;
			browseFilesButton.Location = new System.Drawing.Point(213, 108);
			browseFilesButton.Margin = new System.Windows.Forms.Padding(0);
			browseFilesButton.Name = Resources3.StringTable.GetString2(252220);
			browseFilesButton.Size = new System.Drawing.Size(43, 20);
			browseFilesButton.TabIndex = 0;
			browseFilesButton.Text = Resources3.StringTable.GetString2(251036);
			browseFilesButton.TextColor = System.Drawing.Color.White;
			browseFilesButton.Click += new System.EventHandler(BrowseFilesButton_Click);
			groupPanel.BorderColor = System.Drawing.Color.FromArgb(216, 216, 216);
			groupPanel.ShowBorder = false;
			groupPanel.BorderWidth = 2;
			groupPanel.Controls.Add(newGroupTextBox);
			groupPanel.Controls.Add(groupComboBox);
			groupPanel.Controls.Add(newGroupRadioButton);
			groupPanel.Controls.Add(existingGroupRadioButton);
			groupPanel.Location = new System.Drawing.Point(3, 4);
			groupPanel.Name = Resources3.StringTable.GetString2(146706);
			groupPanel.Size = new System.Drawing.Size(253, 54);
			groupPanel.TabIndex = 5;
			newGroupTextBox.BoundControl = null;
			newGroupTextBox.LayoutType = Controls2.NumericUpDown2.LayoutKind.Default;
			newGroupTextBox.DecimalPlaces = 2;
			newGroupTextBox.Enabled = false;
			newGroupTextBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			newGroupTextBox.ShowUnit = false;
			newGroupTextBox.SetHideSelection(true);
			newGroupTextBox.StepSize = 0.01f;
			newGroupTextBox.ValueType = App.Controls2.NumericTextBox.InputType.String;
			newGroupTextBox.Location = new System.Drawing.Point(75, 29);
			newGroupTextBox.Margin = new System.Windows.Forms.Padding(1);
			newGroupTextBox.MaximumValue = 2147483647.0;
			newGroupTextBox.SetMaxLength(32767);
			newGroupTextBox.MinimumValue = 0.0;
			newGroupTextBox.MinimumSize = new System.Drawing.Size(0, 18);
			newGroupTextBox.MixedState = false;
			newGroupTextBox.SetMultiline(true);
			newGroupTextBox.Name = Resources3.StringTable.GetString2(252254);
			newGroupTextBox.Size = new System.Drawing.Size(178, 23);
			newGroupTextBox.UnitSuffix = "";
			newGroupTextBox.TabIndex = 5;
			newGroupTextBox.Text = Resources3.StringTable.GetString2(142330);
			newGroupTextBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
			newGroupRadioButton.BackColor = System.Drawing.Color.Transparent;
			newGroupRadioButton.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f);
			newGroupRadioButton.Location = new System.Drawing.Point(3, 31);
			newGroupRadioButton.Name = Resources3.StringTable.GetString2(252286);
			newGroupRadioButton.Size = new System.Drawing.Size(71, 16);
			newGroupRadioButton.TabIndex = 4;
			newGroupRadioButton.Text = Resources3.StringTable.GetString2(252310);
			newGroupRadioButton.UseVisualStyleBackColor = true;
			newGroupRadioButton.CheckedChanged += new System.EventHandler(GroupRadioButton_CheckedChanged);
			existingGroupRadioButton.BackColor = System.Drawing.Color.Transparent;
			existingGroupRadioButton.Checked = true;
			existingGroupRadioButton.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f);
			existingGroupRadioButton.Location = new System.Drawing.Point(3, 6);
			existingGroupRadioButton.Name = Resources3.StringTable.GetString2(252322);
			existingGroupRadioButton.Size = new System.Drawing.Size(71, 16);
			existingGroupRadioButton.TabIndex = 4;
			existingGroupRadioButton.TabStop = true;
			existingGroupRadioButton.Text = Resources3.StringTable.GetString2(250364);
			existingGroupRadioButton.UseVisualStyleBackColor = true;
			existingGroupRadioButton.CheckedChanged += new System.EventHandler(GroupRadioButton_CheckedChanged);
			filesRadioButton.BackColor = System.Drawing.Color.Transparent;
			filesRadioButton.Checked = true;
			filesRadioButton.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f);
			filesRadioButton.Location = new System.Drawing.Point(6, 88);
			filesRadioButton.Name = Resources3.StringTable.GetString2(252352);
			filesRadioButton.Size = new System.Drawing.Size(71, 16);
			filesRadioButton.TabIndex = 4;
			filesRadioButton.TabStop = true;
			filesRadioButton.Text = Resources3.StringTable.GetString2(202788);
			filesRadioButton.UseVisualStyleBackColor = true;
			currentDocumentRadioButton.BackColor = System.Drawing.Color.Transparent;
			currentDocumentRadioButton.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f);
			currentDocumentRadioButton.Location = new System.Drawing.Point(6, 66);
			currentDocumentRadioButton.Name = Resources3.StringTable.GetString2(252382);
			currentDocumentRadioButton.Size = new System.Drawing.Size(95, 16);
			currentDocumentRadioButton.TabIndex = 4;
			currentDocumentRadioButton.TabStop = true;
			currentDocumentRadioButton.Text = Resources3.StringTable.GetString2(252402);
			currentDocumentRadioButton.UseVisualStyleBackColor = true;
			copyToLibraryCheckBox.AutoSize = true;
			copyToLibraryCheckBox.BackColor = System.Drawing.Color.Transparent;
			copyToLibraryCheckBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f);
			copyToLibraryCheckBox.Location = new System.Drawing.Point(4, 186);
			copyToLibraryCheckBox.Name = Resources3.StringTable.GetString2(252418);
			copyToLibraryCheckBox.Size = new System.Drawing.Size(87, 21);
			copyToLibraryCheckBox.TabIndex = 3;
			copyToLibraryCheckBox.Text = Resources3.StringTable.GetString2(252450);
			copyToLibraryCheckBox.UseVisualStyleBackColor = true;
			openFileDialog.FileName = Resources3.StringTable.GetString2(183620);
			openFileDialog.Multiselect = true;
			openFileDialog.Title = Resources3.StringTable.GetString2(252464);
			mainPanel.BorderColor = System.Drawing.Color.FromArgb(216, 216, 216);
			mainPanel.ShowBorder = false;
			mainPanel.BorderWidth = 2;
			mainPanel.Controls.Add(browseFilesButton);
			mainPanel.Controls.Add(browseFolderButton);
			mainPanel.Controls.Add(pathTextBox);
			mainPanel.Controls.Add(separatorPictureBox);
			mainPanel.Controls.Add(filesRadioButton);
			mainPanel.Controls.Add(groupPanel);
			mainPanel.Controls.Add(currentDocumentRadioButton);
			mainPanel.Location = new System.Drawing.Point(3, 41);
			mainPanel.Name = Resources3.StringTable.GetString2(144194);
			mainPanel.Size = new System.Drawing.Size(262, 140);
			mainPanel.TabIndex = 28;
			AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.Color.White;
			ClientSize = new System.Drawing.Size(269, 212);
			Controls.Add(mainPanel);
			Controls.Add(okButton);
			Controls.Add(copyToLibraryCheckBox);
			Location = new System.Drawing.Point(0, 0);
			Name = Resources3.StringTable.GetString2(252480);
			Padding = new System.Windows.Forms.Padding(0);
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = Resources3.StringTable.GetString2(252520);
			Load += new System.EventHandler(LibraryInsertDialog_Load);
			Controls.SetChildIndex(copyToLibraryCheckBox, 0);
			Controls.SetChildIndex(okButton, 0);
			Controls.SetChildIndex(mainPanel, 0);
			((System.ComponentModel.ISupportInitialize)separatorPictureBox).EndInit();
			groupPanel.ResumeLayout(false);
			mainPanel.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
