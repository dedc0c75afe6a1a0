/*
 * Lets the user choose a file and import it into the library store for a given library type. The
 * file can go under an existing group, under a new name, or as a batch, and for the shape library
 * several picture files can be added at once. The constructor fetches the store and fills the
 * group combo box from it. Browse fills the path text box and remembers the picked files and
 * whether a filter other than the first was used. Import checks the path, picks one import route
 * from that state and the radio buttons, then sets the dialog result and disposes the form.
 */
using System;
using System.IO;
using System.Windows.Forms;
using App.Common;
using Office.ShapeXml.Base;
using SyvoMex;

namespace LibraryDialogs
{
    internal partial class LibraryPickerForm : TitleBarForm
    {
        private AnimationStoreBase store;
        private LibType libType = LibType.Lib_ShapeLib;
        /// <summary>
        /// Set by Browse when the user left the file filter on any entry but the first. Only then,
        /// and only for the shape library, does Import take the multi-file picture route.
        /// </summary>
        private bool isBatchImport;
        /// <summary>
        /// All files picked in the last Browse. The text box shows only the first, so the existence
        /// check in Import covers just that one.
        /// </summary>
        private string[] selectedFiles;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LibraryPickerForm(LibType type = LibType.Lib_ShapeLib)
        {
            InitializeComponent();

            libType = type;
            // Every library type, the shape library included, has its store, which LoadGroups
            // reads right after.
            store = LibraryUi.LibraryPanel.GetLibManager(type);

            LoadGroups();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LoadGroups()
        {
            subShapeComboBox.Items.Clear();
            // With no groups, the group radio is disabled so a group cannot be picked from an
            // empty list.
            if (store.GetGroupCount() <= 0)
            {
                subShapeRadio.Enabled = false;
            }

            for (int i = 0; i < store.GetGroupCount(); i++)
            {
                RecordModels.RecordItem item = store.GetGroupAt(i);

                // Each entry keeps the group's key and value, and Import later passes StrValue to
                // the store as the group.
                subShapeComboBox.Items.Add(new TextItems.TextItem(item.Key, item.Value));
            }

            subShapeComboBox.DisplayMember = Resources3.StringTable.GetString2(141900);
            subShapeComboBox.ValueMember = Resources3.StringTable.GetString2(182968);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BrowseButton_Click(object sender, EventArgs e)
        {
            openFileDialog.Title = Resources3.StringTable.GetString2(246600);
            openFileDialog.Filter = Resources3.StringTable.GetString2(246454);
            openFileDialog.Multiselect = false;
            // Only the shape library gets the extra filter and allows picking several files.
            if (libType == LibType.Lib_ShapeLib)
            {
                openFileDialog.Filter += Resources3.StringTable.GetString2(246618);
                openFileDialog.Multiselect = true;
            }

            // Reset to the first filter on every Browse, so batch mode stays off unless the user
            // switches filters this time.
            openFileDialog.FilterIndex = 1;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                isBatchImport = openFileDialog.FilterIndex != 1;
                selectedFiles = openFileDialog.FileNames;
                filePathTextBox.Text = openFileDialog.FileName;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ImportButton_Click(object sender, EventArgs e)
        {
            // Both failed checks show a warning, reopen Browse and return without closing the
            // form, so the user can retry.
            if (string.IsNullOrEmpty(filePathTextBox.Text))
            {
                Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(246734), this, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons._1_DeepGreen, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon._11_Orange, "", false);
                BrowseButton_Click(null, EventArgs.Empty);
                return;
            }

            if (!File.Exists(filePathTextBox.Text))
            {
                Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(246766), this, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons._1_DeepGreen, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon._11_Orange, "", false);
                BrowseButton_Click(null, EventArgs.Empty);
                return;
            }

            SyvoMex.HRESULT result = SyvoMex.HRESULT.S_FAILED;
            // This route is tested before the radio buttons, so for the shape library a non-first
            // filter wins over whichever radio is set. The group stays empty unless the group
            // radio is checked.
            if (libType == LibType.Lib_ShapeLib && isBatchImport && selectedFiles.Length > 0)
            {
                string strSubshape = "";
                if (subShapeRadio.Checked)
                {
                    TextItems.TextItem item = (TextItems.TextItem)subShapeComboBox.SelectedItem;
                    strSubshape = item.StrValue;
                }

                result = Services2.ShapeLibrary.GetInstance().AddPictureShapes(selectedFiles, strSubshape, nameTextBox.Text);
            }
            else if (batchRadio.Checked)
            {
                // Batch import passes an empty group and an empty name, and the later arguments
                // match the other two store calls.
                result = store.ImportFile(filePathTextBox.Text, "", "", false, 0, null);
            }
            else if (selectedFileRadio.Checked)
            {
                result = store.ImportFile(filePathTextBox.Text, "", nameTextBox.Text, false, 0, null);
            }
            else
            {
                TextItems.TextItem item = (TextItems.TextItem)subShapeComboBox.SelectedItem;
                result = store.ImportFile(filePathTextBox.Text, item.StrValue, "", false, 0, null);
            }

            // Yes only when the import returned S_OK, and No for any other HRESULT. The form is
            // disposed either way.
            DialogResult = (result == SyvoMex.HRESULT.S_OK) ? DialogResult.Yes : DialogResult.No;
            Dispose();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Radio_CheckedChanged(object sender, EventArgs e)
        {
            subShapeComboBox.Enabled = subShapeRadio.Checked;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Form_Load(object sender, EventArgs e)
        {
            // Preselect the first group so the combo has a selection whenever groups exist.
            if (subShapeComboBox.Items.Count > 0)
            {
                subShapeComboBox.SelectedIndex = 0;
            }
        }
    }
}
