/*
 * Restores the program's configuration from a password-protected zip backup. general_Click lets
 * the user browse for a backup file and puts its path in txtBackup. cancel_Click then uses either
 * that path or, when radioLast is checked, the newest matching file in BackupManager's backup
 * directory, which it finds through SortFiles and CompareFiles. The archive is unpacked into a new
 * temporary folder and then copied over the config path from PowerPointHelpers. Each outcome is
 * reported through MessageDisplay.Show2, and once a restore has been attempted the form disposes
 * itself and reactivates the host application.
 */
using Dialogs3;
using PowerPointTools2;
using BackupService;
using SlideAnimation;
using App.Common;
using SyvoMex;
using App.Animation.Shared;
using Resources3;
using System;
using System.IO;
using System.Windows.Forms;

namespace BackupRestore
{
    partial class RestoreForm : TitleBarForm
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void general_Click(object sender, EventArgs e)
        {
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Filter = (StringTable.GetString2(150542));
            openDialog.Title = StringTable.GetString2(150620);
            // The backup directory becomes the starting folder only when it exists; otherwise the
            // dialog keeps its own default.
            if (Directory.Exists(BackupManager.GetInstance().BackupDir))
            {
                openDialog.InitialDirectory = BackupManager.GetInstance().BackupDir;
            }
            openDialog.Multiselect = false;
            // If the user cancels the dialog, txtBackup keeps its previous text.
            if (openDialog.ShowDialog() == DialogResult.OK)
            {
                this.txtBackup.Text = openDialog.FileName;
            }
        }

        /// <summary>
        /// SortFiles creates this on first use, and every instance of the form shares it.
        /// </summary>
        static Comparison<FileInfo> fileComparison;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SortFiles(ref FileInfo[] fileList)
        {
            // The array the caller passed is sorted in place; the ref parameter is never
            // reassigned.
            FileInfo[] files = fileList;
            if (fileComparison == null) fileComparison = CompareFiles;
            Array.Sort(files, fileComparison);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void cancel_Click(Object sender, EventArgs e)
        {
            // In radioLast mode this typed path is still the fallback when the backup directory is
            // missing or holds no matching files.
            String file = this.txtBackup.Text;
            if (this.radioLast.Checked)
            {
                if (Directory.Exists(BackupManager.GetInstance().BackupDir))
                {
                    DirectoryInfo infoDir = new DirectoryInfo(BackupManager.GetInstance().BackupDir);
                    FileInfo[] lstDataBack = infoDir.GetFiles(StringTable.GetString2(150636));
                    // Sorting by ascending creation time puts the newest backup last, so of three
                    // files created one after another, the third one is picked.
                    this.SortFiles(ref lstDataBack);
                    if (lstDataBack.Length > 0)
                    {
                        file = lstDataBack[lstDataBack.Length - 1].FullName;
                    }
                }
                // These early returns skip the Dispose below, so the form stays open and the user
                // can choose again.
                if (!File.Exists(file))
                {
                    MessageDisplay.Show2(StringTable.GetString2(150646), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
                    return;
                }
            }
            else if (!File.Exists(file))
            {
                MessageDisplay.Show2(StringTable.GetString2(150674), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
                return;
            }
            try
            {
                using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile(file, System.Text.Encoding.Default))
                {
                    // Appending the current tick count gives each restore its own folder under the
                    // system temp path.
                    String tempPath = System.IO.Path.GetTempPath() + DateTimeOffset.Now.Ticks.ToString();
                    PathHelper.DirectoryCreate(tempPath);
                    String configPath = PowerPointHelpers.GetInstance().GetConfigPath();
                    String extractFile = configPath + StringTable.GetString2(150694);
                    PathHelper.DirectoryCreate(extractFile);
                    try
                    {
                        zip.Password = StringTable.GetString2(150738);
                        // Extraction goes to the temporary folder first, so the config path is
                        // written only after the whole archive has unpacked.
                        zip.ExtractAll(tempPath, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);
                        SlideAnimator.CopyDirectory(tempPath, configPath);
                        PathHelper.DirectoryDelete(tempPath, true);
                        MessageDisplay.Show2(StringTable.GetString2(150790), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
                    }
                    catch (SystemException ex)
                    {
                        // Extraction and copy errors show their message here, and execution still
                        // goes on to dispose the form.
                        MessageDisplay.Show2(ex.Message, this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
                    }
                }
            }
            catch (Exception ex)
            {
                // This catches failures outside the inner block, such as when the archive cannot
                // be opened.
                MessageDisplay.Show2(ex.Message, this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
            }
            // This runs after a successful restore and after either caught failure.
            base.Dispose();
            AnimationStore.CurrentAnimation.Application.Activate();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static Int32 CompareFiles(FileInfo first, FileInfo second)
        {
            // Files with equal creation times compare as equal, and Array.Sort is not stable, so
            // their relative order is unspecified.
            return first.CreationTime.CompareTo(second.CreationTime);
        }
    }
}
