/*
 * Lets the user view and change the backup settings held by the shared BackupManager instance. The
 * constructor copies the manager's backup time, folder, last-backup value and enabled flag into
 * the controls. The browse button changes only the folder text, and nothing reaches the manager
 * until the save button is clicked. The view button opens the manager's stored folder, passing its
 * newest matching file when there is one, or shows a warning if the folder is missing. Saving
 * writes the values back and then disposes the form.
 */
namespace BackupTools
{
    using System;

    /// <summary>
    /// 配置窗体
    /// </summary>
    internal partial class BackupSettingsForm : App.Common.TitleBarForm
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BackupSettingsForm"/> class.
        /// 初始化新实例的配置窗体
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BackupSettingsForm()
        {
            Bootstrap.StartupHelper.EnsureInitialized();
		
            this.InitializeComponent();
            // Each control is filled from the manager when the form is built, so a new form shows
            // the values last saved.
            this.Backuptime_TextBox.Text = BackupService.BackupManager.GetInstance().BackupTime.ToString();
            this.Dirtext_Box.Text = BackupService.BackupManager.GetInstance().BackupDir;
            this.AuTotalTextBox.Text = BackupService.BackupManager.GetInstance().GetLastBackup().ToString();
            this.checkBox1.Checked = BackupService.BackupManager.GetInstance().GetBackupEnabled();
        }

        /// <summary>
        /// Handles the Click event of the newButton1 control.
        /// 选择文件夹
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BrowseButton_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            folderBrowserDialog1.ShowNewFolderButton = true;
            folderBrowserDialog1.Description = Resources3.StringTable.GetString2(248494);
            // Only an OK result changes the text, and cancelling keeps the previous path. The
            // folder box is disabled in the designer, so this dialog is how its text changes.
            if (folderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.Dirtext_Box.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// Sorts the files by time.
        /// </summary>
        /// <param name="files">The files.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SortFilesByTime(ref System.IO.FileInfo[] files)
        {
            System.IO.FileInfo[] filearray=files;
            // Array.Sort orders the array in place. Because filearray is the same array as files,
            // the caller sees the new order. The order is ascending by CreationTime, oldest first,
            // and files with equal times may end up in any order.
            Array.Sort(filearray, delegate(System.IO.FileInfo File1, System.IO.FileInfo File2)
            {
                return File1.CreationTime.CompareTo(File2.CreationTime);          //对目标文件夹下的所有文件按时间排序
            });
        }

        /// <summary>
        /// Handles the Click event of the newButton2 control.
        /// 查看文件夹
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ViewButton_Click(object sender, EventArgs e)
        {
            // This checks the manager's saved folder, not the text box, so a folder that was
            // picked but not yet saved is not the one opened.
            if (System.IO.Directory.Exists(BackupService.BackupManager.GetInstance().BackupDir))
            {
                System.IO.DirectoryInfo folder = new System.IO.DirectoryInfo(BackupService.BackupManager.GetInstance().BackupDir);            
                System.IO.FileInfo[] files = folder.GetFiles(Resources3.StringTable.GetString2(150636));          //获得目标文件夹下的备份文件
                if (files.Length > 0)                                           //如果目标文件夹下有文件
                {
                    SortFilesByTime(ref files);    // 将文件按创建时间排序
                    // For files created at 09:00, 10:00 and 11:00, the sort leaves them in that
                    // order, and files[2], the 11:00 file, is passed.
                    System.Diagnostics.Process.Start(Resources3.StringTable.GetString2(63376), Resources3.StringTable.GetString2(63396) + @files[files.Length - 1].FullName);
                } else {
                    System.Diagnostics.Process.Start(Resources3.StringTable.GetString2(63376), BackupService.BackupManager.GetInstance().BackupDir);
                }
                
            } else {
                Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(248510), this, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Warning, "", false);
            }
        }

        /// <summary>
        /// Handles the Click event of the newButton3 control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SaveButton_Click(object sender, EventArgs e)
        {
            // Returns without saving if the text is not a number, before any setting is written,
            // so nothing is half-saved.
            float backupTime;
            if (!float.TryParse(Backuptime_TextBox.Text, out backupTime))
            {
                this.Backuptime_TextBox.Focus();
                return;
            }
            BackupService.BackupManager.GetInstance().BackupTime = backupTime;
            // If the path does not exist, the previous folder is kept, but the backup time above
            // and the enabled flag below are still saved.
            if (System.IO.Directory.Exists(Dirtext_Box.Text))
            {
                BackupService.BackupManager.GetInstance().BackupDir = Dirtext_Box.Text;
            }
            BackupService.BackupManager.GetInstance().SetBackupEnabled(checkBox1.Checked);
            // The form is disposed before the shared animation's application is activated.
            this.Dispose();
            App.Animation.Shared.AnimationStore.CurrentAnimation.Application.Activate();
        }
    }
}
