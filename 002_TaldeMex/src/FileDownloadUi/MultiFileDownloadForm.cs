/*
 * Downloads several child files of one resource into temporary files on a background thread, then
 * hands them to the slide animator to insert. The constructor fixes how many files to fetch, and
 * OnLoad starts DownloadAll. DownloadAll clones the shared DownLoadInfo for each child, records
 * each temp path in LocalFilePaths and starts a FileDownloader with a signed URL from
 * BuildDownloadUrl. Every completion passes through OnDownloadCompleted into UpdateStatus, which
 * moves onto the UI thread and counts finished files. When the count reaches the total, the form
 * disposes itself and either reports that no file exists or inserts the files and reports partial
 * failures.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TaldeMex.PAHelperTool.download_helper;
using System.IO;
using System.Threading;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using App.Animation.Shared;
using App.Common;
using ApiClient;
using Bootstrap;
using Dialogs3;
using Downloads2;
using Labels;
using SyvoMex.QuickControl;
using Resources3;
using SlideAnimation;
using Telemetry.Usage;
using UpdateService;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
namespace FileDownloadUi
{
    class MultiFileDownloadForm : TitleBarForm
    {
         private FileDownloader downloader;

        private DownLoadInfo downloadInfo;

        private Thread downloadThread;
        /// <summary>
        /// Maps each child's resource id, as a string, to its temp file path; the keys and values
        /// are later passed together to InsertFiles.
        /// </summary>
        public Dictionary<string, string> LocalFilePaths;
        /// <summary>
        /// Shapes passed through to InsertFiles; a non-empty list can also lower totalCount.
        /// </summary>
        public List<Shape> Shapes;
        /// <summary>
        /// Number of downloads to start and to wait for, set once in the constructor.
        /// </summary>
        private int totalCount;
        /// <summary>
        /// Incremented once per completion on the UI thread; compared against totalCount to detect
        /// the end.
        /// </summary>
        private int completedCount;

        private IContainer components;
        private GifPictureBox gifPictureBox;
        private DefaultLabel labelStatus;

        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MultiFileDownloadForm(DownLoadInfo info, List<Shape> shapes)
        {

            StartupHelper.EnsureInitialized();
            LocalFilePaths = new Dictionary<string, string>();
            Shapes = new List<Shape>();
            InitializeComponent();
            downloadInfo = info;
            Shapes = shapes;
            // Fetch one file per shape when there are fewer shapes than child files, otherwise all
            // child files: 2 shapes and 5 children give 2, while 0 or 7 shapes with 5 children
            // give 5.
            totalCount = ((shapes.Count < info.ChildFileList.Count) && (shapes.Count != 0)) ? shapes.Count : info.ChildFileList.Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDownloadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Only the error text is forwarded; a successful download passes an empty string but
            // still counts as completed.
            UpdateStatus(e.Error != null ? e.Error.Message : string.Empty);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateStatus(string message)
        {
            // Completion callbacks can arrive off the UI thread, so the call is re-posted with
            // BeginInvoke; completedCount is then only changed on the UI thread.
            if (InvokeRequired)
            {
                StatusUpdateDelegate method = UpdateStatus;
                BeginInvoke(method, message);
                return;
            }
            completedCount++;
            if (completedCount >= totalCount)
            {
                labelStatus.Text = StringTable.GetString2(0x25056);
                // Pumps messages so the new label text is painted before the file checks and the
                // insert begin.
                Application.DoEvents();
                // Every path is passed on, including those whose download failed; existingCount counts
                // only the files that actually exist.
                var list = LocalFilePaths.Values.ToList<string>();
                var existingCount = 0;
                foreach (var path in list)
                {
                    if (File.Exists(path))
                    {
                        existingCount++;
                    }
                }
                if (existingCount == 0)
                {
                    // No file was written, so nothing is inserted; the error shown appends the
                    // message from the last completion only.
                    base.Dispose();
                    AnimationStore.CurrentAnimation.Application.Activate();
                    MessageDisplay.Show2(StringTable.GetString2(0x25072) + message, null, StringTable.GetString2(0xDA5E), MessageDisplay.MessageButtons.OK, false, true, StringTable.GetString2(0x243FA), "", 400, false, StringTable.GetString2(0xDA6A), false, MessageDisplay.MessageIcon.Error, "", false);
                }
                else
                {
                    // Usage is recorded only when at least one file exists; the event values
                    // depend on whether the type matches the same type string used for the insert
                    // mode below.
                    UsageTracker.GetInstance().Record(StringTable.GetString2(0x11B16), (downloadInfo.Type == StringTable.GetString2(0x11AE8)) ? StringTable.GetString2(0x11B1E) : StringTable.GetString2(0x11B3E), StringTable.GetString2(0x11B28), (downloadInfo.Type == StringTable.GetString2(0x11AE8)) ? StringTable.GetString2(0x25098) : StringTable.GetString2(0x25088));
                    base.Dispose();
                    AnimationStore.CurrentAnimation.Application.Activate();
                    // The insert mode is 1 for that type and 3 otherwise, and the resource id keys
                    // are passed alongside the paths and the shapes.
                    SlideAnimator.GetInstance().InsertFiles(list, (downloadInfo.Type == StringTable.GetString2(0x11AE8)) ? 1 : 3, false, false, downloadInfo.backGround, downloadInfo.bSingleBorder, downloadInfo.tag, false, this.LocalFilePaths.Keys.ToList<string>(), false, true, false, false, this.Shapes, false);
                    // Partial success: the message reports existingCount succeeded and list.Count minus
                    // existingCount failed, for example 3 and 1 out of 4.
                    if (existingCount < list.Count)
                    {
                        MessageDisplay.Show2(string.Format(StringTable.GetString2(0x250A6), existingCount, list.Count - existingCount), null, StringTable.GetString2(0xDA5E), MessageDisplay.MessageButtons.OK, false, true, StringTable.GetString2(0x243FA), "", 400, false, StringTable.GetString2(0xDA6A), false, MessageDisplay.MessageIcon.Error, "", false);
                    }
                    else
                    {
                        labelStatus.Text = StringTable.GetString2(0x2510C);
                        AnimationStore.CurrentAnimation.Application.Activate();
                    }
                }
            }
            else
            {
                labelStatus.Text = string.Format(StringTable.GetString2(0x2511A), completedCount, totalCount);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Turns off the cross-thread check for every control, not only this form.
            Control.CheckForIllegalCrossThreadCalls = false;
            // The background thread runs DownloadAll; Start with no argument passes null as its
            // state.
            downloadThread = new Thread(DownloadAll);
            downloadThread.Start();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void buttonExit_Click(object sender, EventArgs e)
        {
            // Stops the background loop if it is still starting downloads before the base handler
            // closes the form.
            if (downloadThread.IsAlive)
            {
                downloadThread.Abort();
            }
            base.buttonExit_Click(sender, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string BuildDownloadUrl(DownLoadInfo info)
        {
            // The same timestamp goes into the signed text and into the URL.
            string timestamp = RequestHelper.UnixTimestampString(DateTime.Now);
            // signSource and query are built in parallel, so every optional field lands in both or
            // in neither.
            string signSource = StringTable.GetString2(0x1B78E);
            string query = StringTable.GetString2(0xFC34);
            if (!string.IsNullOrEmpty(info.Type))
            {
                signSource = signSource + StringTable.GetString2(0x1F02E) + info.Type;
                query = query + StringTable.GetString2(0x25140) + info.Type;
            }
            // Type, content and PcId are added only when non-empty, while ResourceId is always
            // added.
            if (!string.IsNullOrEmpty(info.content))
            {
                signSource = signSource + StringTable.GetString2(0x132FE) + info.content;
                query = query + StringTable.GetString2(0x25154) + info.content;
            }
            if (!string.IsNullOrEmpty(info.PcId))
            {
                signSource = signSource + StringTable.GetString2(0x1B96A);
                signSource = signSource + info.PcId;
                query = query + string.Format(StringTable.GetString2(0x1BF36), info.PcId);
            }
            signSource = signSource + string.Format(StringTable.GetString2(0x209E0), info.ResourceId);
            query = query + string.Format(StringTable.GetString2(0x209FE), info.ResourceId);
            if (!string.IsNullOrEmpty(UpdateManager.GetInstance().ClientId))
            {
                signSource = signSource + string.Format(StringTable.GetString2(0x1BC6C), UpdateManager.GetInstance().ClientId);
                query = query + string.Format(StringTable.GetString2(0x1BC88), UpdateManager.GetInstance().ClientId);
            }
            // The timestamp is appended last and the whole text is hashed to an MD5 hex string, so
            // reordering or dropping any field changes the signature.
            signSource = signSource + timestamp;
            signSource = RequestHelper.ComputeMd5Hex(signSource);
            // The final URL is the base URL, then the query, then the timestamp and signature.
            return (info.StrUrl + query + string.Format(StringTable.GetString2(0x1B7D2), timestamp, signSource));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // components is only disposed on an explicit dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(MultiFileDownloadForm));
            gifPictureBox = new GifPictureBox

            {
                Image = (System.Drawing.Image) resources.GetObject(StringTable.GetString2(0x2516A)),
                Location = new System.Drawing.Point(0x5f, 0x2b),
                Name = StringTable.GetString2(0x20656),
                Size = new System.Drawing.Size(0x71, 0x69),
                TabIndex = 2,
                TabStop = false
            };
            o_labelStatusInit();
            ((ISupportInitialize)gifPictureBox).BeginInit();
            SuspendLayout();
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(0x12f, 0xba);
            Controls.Add(labelStatus);
            Controls.Add(gifPictureBox);
            Location = new System.Drawing.Point(0, 0);
            Name = StringTable.GetString2(0x251C8);
            Text = StringTable.GetString2(0x251E8);
            Controls.SetChildIndex(gifPictureBox, 0);
            Controls.SetChildIndex(labelStatus, 0);
            ((ISupportInitialize)gifPictureBox).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void o_labelStatusInit()
        {
            labelStatus = new DefaultLabel

            {
                Font = new System.Drawing.Font(StringTable.GetString2(0xDD3C), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0x86),
                ForeColor = System.Drawing.Color.FromArgb(0x42, 0x42, 0x42),
                Location = new System.Drawing.Point(0x66, 0x99),
                Name = StringTable.GetString2(0x25196),
                Size = new System.Drawing.Size(0x65, 0x11),
                TabIndex = 3,
                Text = StringTable.GetString2(0x251B0)
            };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DownloadAll(object state)
        {
            for (var i = 0; i < totalCount; i++)
            {
                // Each download gets its own clone so that setting ResourceId and StrLocalFile
                // does not change the shared downloadInfo.
                var info = (DownLoadInfo) this.downloadInfo.Clone();
                info.ResourceId = this.downloadInfo.ChildFileList[i].resourceId;
                // The temp file name comes from a new GUID, so each iteration gets its own path.
                info.StrLocalFile = Path.GetTempPath() + Guid.NewGuid().ToString("N");
                // Dictionary.Add rejects a repeated key, so the child resource ids must be
                // distinct.
                LocalFilePaths.Add(info.ResourceId.ToString(), info.StrLocalFile);
                var download = new FileDownloader(info);
                // The handler is attached before the download starts, so no completion can be
                // missed.
                download.AddCompletedHandler(OnDownloadCompleted);
                var url = BuildDownloadUrl(info);
                download.DownloadFile(url, info.StrLocalFile, false);
            }
        }

        /// <summary>
        /// Signature used by UpdateStatus to re-post itself to the UI thread.
        /// </summary>
        private delegate void StatusUpdateDelegate(string des);
    }
}
