/*
 * Downloads one resource described by a DownLoadInfo, checks it, and installs it into the
 * presentation, showing each stage on a page of a header-less tab control. Loading the form builds
 * a signed request URL on the UI thread and starts a worker thread that runs the AsyncDownloader.
 * Progress events move the bar, and the completion event is posted back to the UI thread, where
 * the file's MD5 is compared with the expected one. InstallResource then picks an import call by
 * resource type and is tried up to four times. The state field records which failure page is
 * showing, so Retry either downloads again or reinstalls the file already on disk; success
 * disposes the form.
 */
using SyvoMex;
using static SyvoMex.TaldeMex;
using SyvoMex.QuickControl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

namespace ResourceInstaller
{
	internal partial class DownloadProgressForm : ButtonFormBase
	{
		/// <summary>
		/// Request settings shared by URL building, the worker thread and installation.
		/// BuildDownloadUrl may write templateType back into it.
		/// </summary>
		private readonly DownLoadInfo downloadInfo;
		/// <summary>
		/// Created in the constructor with both handlers attached, so every download started later
		/// reports to OnProgressChanged and OnDownloadComplete.
		/// </summary>
		private readonly AsyncDownloader downloader;
		/// <summary>
		/// Set only when a failure page is shown. buttonRetry_Click reads it to decide between
		/// downloading again and reinstalling.
		/// </summary>
		private DownloadProgressForm.DownState state;
		/// <summary>
		/// Replaced by each StartDownload call. buttonExit_Click stops the most recent one.
		/// </summary>
		private Thread downloadThread;
		private IContainer components;
		private FlatTabControl tabControl;
		private TabPage tabPageDownloading;
		private TabPage tabPageInstalling;
		private StyledLabel labelInstalling;
		private PictureBox pictureBoxIcon;
		private TabPage tabPageInstallFailed;
		private PictureBox pictureBoxLine;
		private TabPage tabPageDownloadFailed;
		private TableLayoutPanel tableLayoutDownloadFailed;
		private TableLayoutPanel tableLayoutInstalling;
		private TableLayoutPanel tableLayoutInstallingImage;
		private Panel panelError;
		private StyledLabel labelError;
		private GifPictureBox gifPictureBoxInstalling;
		private TableLayoutPanel tableLayoutDownloading;
		private ImageMessagePanel messageDownloading;
		private RoundProgressBar progressBar;
		private ImageMessagePanel messageDownloadFailed;
		private TableLayoutPanel tableLayoutInstallFailed;
		private ImageMessagePanel messageInstallFailed;
		private TableLayoutPanel tableLayoutRetry;
		private RoundButton buttonRetry;
		/// <summary>
		/// Returning true lets the form appear without taking focus from the window that is active.
		/// </summary>
		protected override bool ShowWithoutActivation
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}
		/// <summary>
		/// Handlers are attached before the controls exist. Nothing is downloaded until the Load
		/// event runs StartDownload.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DownloadProgressForm(DownLoadInfo info)
		{
			this.downloadInfo = info;
			this.downloader = new AsyncDownloader(this.downloadInfo);
			this.downloader.AddProgressChangedHandler(new ProgressChangedEventHandler(this.OnProgressChanged));
			this.downloader.AddDownloadCompleteHandler(new AsyncCompletedEventHandler(this.OnDownloadComplete));
			this.InitializeComponent();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnLoad(EventArgs e)
		{
			Control.CheckForIllegalCrossThreadCalls = false;
			base.OnLoad(e);
		}
		/// <summary>
		/// A null Error becomes an empty message. HandleDownloadResult still verifies the file
		/// itself, because success is judged by the checksum rather than by this event.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnDownloadComplete(object sender, AsyncCompletedEventArgs e)
		{
			this.HandleDownloadResult((e.Error != null) ? e.Error.Message : string.Empty);
		}
		/// <summary>
		/// Runs on the UI thread. When called from another thread, it re-posts itself with
		/// BeginInvoke and returns at once. The file must exist and its MD5 must equal StrMd5
		/// ignoring case; otherwise the download-failed page shows the error text, which is empty
		/// if the download reported no error.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleDownloadResult(string result)
		{
			try
			{
				if (base.InvokeRequired)
				{
					DownloadProgressForm.ErrorHandler initErrorDelegate = new DownloadProgressForm.ErrorHandler(this.HandleDownloadResult);
					base.BeginInvoke(initErrorDelegate, new object[]
					{
						result
					});
				}
				else
				{
					if (File.Exists(this.downloadInfo.StrLocalFile) && string.Compare(FileChecksum.ComputeMd5(this.downloadInfo.StrLocalFile), this.downloadInfo.StrMd5, StringComparison.OrdinalIgnoreCase) == 0)
					{
						// Trace on repeated failure: attempts 3 and 2 call InstallResource(true),
						// attempts 1 calls it with false, and attempts 0 calls it with true again.
						// The loop stops once previousAttempts reaches 0, so there are at most
						// four calls.
						int attempts = 3;
						HRESULT hRESULT = HRESULT.S_FAILED;
						int previousAttempts;
						do
						{
							hRESULT = this.InstallResource(attempts != 1);
							if (hRESULT == HRESULT.S_OK)
							{
								break;
							}
							previousAttempts = attempts;
							attempts = previousAttempts - 1;
						}
						while (previousAttempts > 0);
						// Only S_FAILED selects the install-failed page. Any other result is
						// handled like success, which deletes the file when bClean is set and
						// disposes the form.
						if (hRESULT == HRESULT.S_FAILED)
						{
							// Pages were added in the order downloading, installing,
							// install-failed, download-failed, so index 2 is install-failed and 3
							// is download-failed.
							this.tabControl.SelectPage(2);
							this.state = DownloadProgressForm.DownState.InstallFailed;
						}
						else
						{
							if (this.downloadInfo.bClean && File.Exists(this.downloadInfo.StrLocalFile))
							{
								File.Delete(this.downloadInfo.StrLocalFile);
							}
							base.Dispose();
						}
					}
					else
					{
						this.tabControl.SelectPage(3);
						this.labelError.Text = result;
						this.state = DownloadProgressForm.DownState.DownloadFailed;
					}
				}
			}
			catch (SystemException)
			{
				base.Dispose();
			}
		}
		/// <summary>
		/// Stops the worker thread before deleting the file, so the deletion is not racing a thread
		/// that is still writing to it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void buttonExit_Click(object sender, EventArgs e)
		{
			this.downloadThread.Abort();
			if (this.downloadInfo.bClean && File.Exists(this.downloadInfo.StrLocalFile))
			{
				File.Delete(this.downloadInfo.StrLocalFile);
			}
			base.buttonExit_Click(sender, e);
		}
		/// <summary>
		/// The bar's range is set to 0–100 in InitializeComponent, matching ProgressPercentage.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			this.progressBar.Value = e.ProgressPercentage;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DownloadProgressForm_Load(object sender, EventArgs e)
		{
			this.StartDownload();
		}
		/// <summary>
		/// The URL is built here, on the calling thread, before the worker starts. Only the
		/// Download call itself runs on the new thread.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void StartDownload()
		{
			DownloadProgressForm.DownloadStarter starter = new DownloadProgressForm.DownloadStarter();
			starter.Owner = this;
			this.tabControl.SelectPage(0);
			starter.strUrl = this.BuildDownloadUrl();
			this.downloadThread = new Thread(new ParameterizedThreadStart(starter.RunDownload));
			this.downloadThread.Start();
		}
		/// <summary>
		/// Carries the form and the prebuilt URL into the thread start. The object argument passed
		/// by Thread.Start is not used.
		/// </summary>
		private sealed class DownloadStarter
		{
			public DownloadProgressForm Owner;
			public string strUrl;
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void RunDownload(object s)
			{
				this.Owner.downloader.Download(this.strUrl, this.Owner.downloadInfo.StrLocalFile, false);
			}
		}
		/// <summary>
		/// Used by GetTemplateType to re-run itself through Invoke.
		/// </summary>
		private delegate string TemplateTypeGetter();
		/// <summary>
		/// Lets HandleDownloadResult re-post itself through BeginInvoke with its message.
		/// </summary>
		private delegate void ErrorHandler(string des);
		/// <summary>
		/// Builds two strings in parallel from the same fields: signSource, which is signed, and
		/// query, which is sent. Each optional part appears only when its field is set. ResourceIds
		/// takes precedence over ResourceId. The timestamp is appended to signSource before signing
		/// and is also sent alongside the signature, so both must come from the same call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string BuildDownloadUrl()
		{
			string timestamp = RequestSigner.GetTimestamp(DateTime.Now);
			string signSource = StringLookup.StringResources.GetString(82678);
			string query = StringLookup.StringResources.GetString(82746);
			if (this.downloadInfo.UserGuide)
			{
				signSource += StringLookup.StringResources.GetString(103040);
				query += StringLookup.StringResources.GetString(103070);
			}
			if (!string.IsNullOrEmpty(this.downloadInfo.PcId))
			{
				signSource += StringLookup.StringResources.GetString(83888);
				signSource += this.downloadInfo.PcId;
				if (this.downloadInfo.UserGuide)
				{
					query += StringLookup.StringResources.GetString(103102);
				}
				query += string.Format(StringLookup.StringResources.GetString(84068), this.downloadInfo.PcId);
			}
			if (!string.IsNullOrEmpty(this.downloadInfo.ResourceIds))
			{
				signSource += string.Format(StringLookup.StringResources.GetString(103108), this.downloadInfo.ResourceIds);
				query += string.Format(StringLookup.StringResources.GetString(103140), this.downloadInfo.ResourceIds);
			}
			else
			{
				signSource += string.Format(StringLookup.StringResources.GetString(103176), this.downloadInfo.ResourceId);
				query += string.Format(StringLookup.StringResources.GetString(103206), this.downloadInfo.ResourceId);
			}
			if (this.downloadInfo.Type == StringLookup.StringResources.GetString(66980))
			{
				// An empty templateType is filled in once and stored in downloadInfo, so a retry
				// reuses it.
				if (string.IsNullOrEmpty(this.downloadInfo.templateType))
				{
					this.downloadInfo.templateType = this.GetTemplateType();
				}
				signSource += string.Format(StringLookup.StringResources.GetString(103240), this.downloadInfo.templateType);
				query += string.Format(StringLookup.StringResources.GetString(103274), this.downloadInfo.templateType);
				// The value chosen here depends on whether the host reports the MSO_2003 version.
				string value = (AppHost.GetConfig().appVersion == AppVersion.MSO_2003) ? StringLookup.StringResources.GetString(103324) : StringLookup.StringResources.GetString(103312);
				signSource += string.Format(StringLookup.StringResources.GetString(103336), value);
				query += string.Format(StringLookup.StringResources.GetString(103376), value);
			}
			if (!string.IsNullOrEmpty(SessionContext.GetInstance().GetUserToken()))
			{
				signSource += string.Format(StringLookup.StringResources.GetString(84102), SessionContext.GetInstance().GetUserToken());
				query += string.Format(StringLookup.StringResources.GetString(84130), SessionContext.GetInstance().GetUserToken());
			}
			signSource += timestamp;
			signSource = RequestSigner.Sign(signSource);
			return this.downloadInfo.StrUrl + query + string.Format(StringLookup.StringResources.GetString(82838), timestamp, signSource);
		}
		/// <summary>
		/// Off the UI thread, it re-runs itself synchronously on that thread via Invoke and returns
		/// the resulting string. On the UI thread, the result depends on IsWideScreen.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetTemplateType()
		{
			if (base.InvokeRequired)
			{
				DownloadProgressForm.TemplateTypeGetter getter = new DownloadProgressForm.TemplateTypeGetter(this.GetTemplateType);
				return base.Invoke(getter).ToString();
			}
			return ShapeGroupingLibrary.ShapeGrouper.IsWideScreen() ? StringLookup.StringResources.GetString(103428) : StringLookup.StringResources.GetString(103420);
		}
		/// <summary>
		/// Shows the installing page, then dispatches on downloadInfo.Type; each known type calls
		/// one PptExporter import and records a usage event. An unknown type shows a message and
		/// logs it, leaving the result S_FAILED. bIgnoreTips is passed straight to the import
		/// calls.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private HRESULT InstallResource(bool bIgnoreTips)
		{
			HRESULT result;
			try
			{
				HRESULT hRESULT = HRESULT.S_FAILED;
				this.tabControl.SelectPage(1);
				if (this.downloadInfo.Type == StringLookup.StringResources.GetString(42282))
				{
					hRESULT = PptExporter.GetInstance().ImportAnimation(this.downloadInfo.StrLocalFile, bIgnoreTips, this.downloadInfo.Condition, this.downloadInfo.UserGuide);
					UsageTracker.GetInstance().TrackEvent(StringLookup.StringResources.GetString(103436), StringLookup.StringResources.GetString(103444), StringLookup.StringResources.GetString(103454), StringLookup.StringResources.GetString(103462));
				}
				else
				{
					if (this.downloadInfo.Type == StringLookup.StringResources.GetString(53202))
					{
						hRESULT = PptExporter.GetInstance().ImportTransition(this.downloadInfo.StrLocalFile, bIgnoreTips);
						UsageTracker.GetInstance().TrackEvent(StringLookup.StringResources.GetString(103436), StringLookup.StringResources.GetString(103486), StringLookup.StringResources.GetString(103454), StringLookup.StringResources.GetString(103496));
					}
					else
					{
						if (this.downloadInfo.Type == StringLookup.StringResources.GetString(102434))
						{
							hRESULT = PptExporter.GetInstance().ImportEffect(this.downloadInfo.StrLocalFile, bIgnoreTips);
							UsageTracker.GetInstance().TrackEvent(StringLookup.StringResources.GetString(103436), StringLookup.StringResources.GetString(103520), StringLookup.StringResources.GetString(103454), StringLookup.StringResources.GetString(103530));
						}
						else
						{
							if (this.downloadInfo.Type == StringLookup.StringResources.GetString(66994) || this.downloadInfo.Type == StringLookup.StringResources.GetString(68570))
							{
								// For a list, the downloaded file is opened as a zip and extracted
								// into a new temp folder named from the current tick count.
								// Otherwise the single downloaded file is the only entry.
								List<string> fileList = null;
								if (this.downloadInfo.bList)
								{
									using (Ionic.Zip.ZipFile zipFile = new Ionic.Zip.ZipFile(this.downloadInfo.StrLocalFile))
									{
										DirectoryInfo directoryInfo = Directory.CreateDirectory(Path.GetTempPath() + DateTime.Now.Ticks.ToString());
										if (directoryInfo.Exists)
										{
											string basePath = directoryInfo.FullName.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
											foreach (Ionic.Zip.ZipEntry entry in zipFile)
											{
												// An entry whose combined path resolves outside the
												// temp folder, for example through "..", is skipped.
												// basePath ends with a separator, so a sibling
												// folder sharing the same prefix does not match.
												string targetPath = Path.GetFullPath(Path.Combine(directoryInfo.FullName, entry.FileName));
												if (!targetPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
												{
													continue;
												}
												entry.Extract(directoryInfo.FullName);
											}
										}
										// GetFiles returns only files directly in the folder, so
										// entries extracted into subfolders are not passed to
										// InsertImages.
										FileInfo[] files = directoryInfo.GetFiles();
										fileList = files.Select(file => file.FullName).ToList<string>();
									}
								}
								else
								{
									fileList = new List<string>
									{
										this.downloadInfo.StrLocalFile
									};
								}
								// The numeric mode depends on which of the two matched types this
								// is. The last-but-one argument is true when the host reports no
								// current selection.
								hRESULT = PptExporter.GetInstance().InsertImages(fileList, (this.downloadInfo.Type == StringLookup.StringResources.GetString(66994)) ? 1 : 3, bIgnoreTips, !ShapeGroupingLibrary.ShapeGrouper.HasSelection(), this.downloadInfo.backGround, this.downloadInfo.bSingleBorder, this.downloadInfo.tag, false);
								UsageTracker.GetInstance().TrackEvent(StringLookup.StringResources.GetString(103554), (this.downloadInfo.Type == StringLookup.StringResources.GetString(66994)) ? StringLookup.StringResources.GetString(103572) : StringLookup.StringResources.GetString(103562), StringLookup.StringResources.GetString(68370), (this.downloadInfo.Type == StringLookup.StringResources.GetString(66994)) ? StringLookup.StringResources.GetString(103598) : StringLookup.StringResources.GetString(103582));
							}
							else
							{
								if (this.downloadInfo.Type == StringLookup.StringResources.GetString(66980))
								{
									hRESULT = PptExporter.GetInstance().ApplyTemplate(this.downloadInfo.StrLocalFile);
									UsageTracker.GetInstance().TrackEvent(StringLookup.StringResources.GetString(103554), StringLookup.StringResources.GetString(103612), StringLookup.StringResources.GetString(68370), StringLookup.StringResources.GetString(103622));
								}
								else
								{
									if (this.downloadInfo.Type == StringLookup.StringResources.GetString(101978))
									{
										hRESULT = PptExporter.GetInstance().ImportSlides(this.downloadInfo.StrLocalFile, this.downloadInfo.OnlyCurrentPage, this.downloadInfo.Condition);
										UsageTracker.GetInstance().TrackEvent(StringLookup.StringResources.GetString(103636), StringLookup.StringResources.GetString(103644), StringLookup.StringResources.GetString(103654), StringLookup.StringResources.GetString(103662));
									}
									else
									{
										MessageDialog.ShowMessage(StringLookup.StringResources.GetString(103680), null, StringLookup.StringResources.GetString(42026), MessageDialog.MessageButtons.OK, true, true, StringLookup.StringResources.GetString(42038), StringLookup.StringResources.GetString(42046), -1, false, StringLookup.StringResources.GetString(42038), false, MessageDialog.MessageKind.UnsupportedResource, "");
										ErrorLogger.GetInstance().Log(StringLookup.StringResources.GetString(103746), StringLookup.StringResources.GetString(103758), true);
									}
								}
							}
						}
					}
				}
				// Follow-up UI only runs on S_OK. For the ImportAnimation type it opens either the
				// pane or the list form, then the ribbon is refreshed.
				if (hRESULT == HRESULT.S_OK)
				{
					if (this.downloadInfo.Type == StringLookup.StringResources.GetString(42282))
					{
						if (ShapeGroupingLibrary.ShapeGrouper.GetSettings().IsEnabled(StringLookup.StringResources.GetString(103780)) && ShapeGroupingLibrary.ShapeGrouper.GetSettings().IsPanelVisible())
						{
							AnimationPaneHost.GetInstance().ShowPane(null, null);
						}
						else
						{
							// Exceptions from opening the list form are swallowed, so they cannot
							// turn a finished import into a failure.
							try
							{
								AnimationListForm animationListForm = AnimationListForm.GetInstance();
								animationListForm.ShowForm();
								animationListForm.BringToFront();
							}
							catch
							{
							}
						}
					}
					ShapeGroupingLibrary.ShapeGrouper.RefreshRibbon();
				}
				result = hRESULT;
			}
			catch (SystemException)
			{
				result = HRESULT.S_FAILED;
			}
			return result;
		}
		/// <summary>
		/// Only the two failure states act. In any other state the click does nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void buttonRetry_Click(object sender, EventArgs e)
		{
			if (this.state == DownloadProgressForm.DownState.DownloadFailed)
			{
				this.StartDownload();
				return;
			}
			if (this.state == DownloadProgressForm.DownState.InstallFailed)
			{
				// Same four-call retry sequence as HandleDownloadResult. The downloaded file is
				// reused without checking its MD5 again.
				int attempts = 3;
				HRESULT hRESULT = HRESULT.S_FAILED;
				int previousAttempts;
				do
				{
					hRESULT = this.InstallResource(attempts != 1);
					if (hRESULT == HRESULT.S_OK)
					{
						break;
					}
					previousAttempts = attempts;
					attempts = previousAttempts - 1;
				}
				while (previousAttempts > 0);
				if (hRESULT == HRESULT.S_FAILED)
				{
					this.tabControl.SelectPage(2);
					this.state = DownloadProgressForm.DownState.InstallFailed;
					return;
				}
				if (this.downloadInfo.bClean)
				{
					File.Delete(this.downloadInfo.StrLocalFile);
				}
				base.Dispose();
			}
		}
		/// <summary>
		/// Frees the designer container only when disposing; the base form then releases its own
		/// resources.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Builds four pages in one tab control with headers hidden. Only code switches pages,
		/// using indexes 0 to 3 in the order they are added. The form's Load event is wired here,
		/// and Load is what starts the download.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(DownloadProgressForm));
			this.tabControl = new FlatTabControl();
			this.tabPageDownloading = new TabPage();
			this.tableLayoutDownloading = new TableLayoutPanel();
			this.messageDownloading = new ImageMessagePanel();
			this.progressBar = new RoundProgressBar();
			this.tabPageInstalling = new TabPage();
			this.tableLayoutInstalling = new TableLayoutPanel();
			this.tableLayoutInstallingImage = new TableLayoutPanel();
			this.gifPictureBoxInstalling = new GifPictureBox();
			this.labelInstalling = new StyledLabel();
			this.tabPageInstallFailed = new TabPage();
			this.tableLayoutInstallFailed = new TableLayoutPanel();
			this.messageInstallFailed = new ImageMessagePanel();
			this.tableLayoutRetry = new TableLayoutPanel();
			this.buttonRetry = new RoundButton();
			this.tabPageDownloadFailed = new TabPage();
			this.tableLayoutDownloadFailed = new TableLayoutPanel();
			this.panelError = new Panel();
			this.labelError = new StyledLabel();
			this.messageDownloadFailed = new ImageMessagePanel();
			this.pictureBoxIcon = new PictureBox();
			this.pictureBoxLine = new PictureBox();
			this.tabControl.SuspendLayout();
			this.tabPageDownloading.SuspendLayout();
			this.tableLayoutDownloading.SuspendLayout();
			((ISupportInitialize)this.messageDownloading).BeginInit();
			this.tabPageInstalling.SuspendLayout();
			this.tableLayoutInstalling.SuspendLayout();
			this.tableLayoutInstallingImage.SuspendLayout();
			((ISupportInitialize)this.gifPictureBoxInstalling).BeginInit();
			this.tabPageInstallFailed.SuspendLayout();
			this.tableLayoutInstallFailed.SuspendLayout();
			((ISupportInitialize)this.messageInstallFailed).BeginInit();
			this.tableLayoutRetry.SuspendLayout();
			((ISupportInitialize)this.buttonRetry).BeginInit();
			this.tabPageDownloadFailed.SuspendLayout();
			this.tableLayoutDownloadFailed.SuspendLayout();
			this.panelError.SuspendLayout();
			((ISupportInitialize)this.messageDownloadFailed).BeginInit();
			((ISupportInitialize)this.pictureBoxIcon).BeginInit();
			((ISupportInitialize)this.pictureBoxLine).BeginInit();
			base.SuspendLayout();
			this.titleLabel.Margin = new Padding(7, 0, 2, 0);
			this.titleLabel.Padding = new Padding(7, 0, 0, 0);
			this.titleLabel.Size = new Size(285, 28);
			this.titleLabel.Text = StringLookup.StringResources.GetString(103814);
			this.secondTitleButton.BackColor = Color.White;
			this.secondTitleButton.FlatAppearance.BorderColor = Color.White;
			this.secondTitleButton.FlatAppearance.BorderSize = 0;
			this.secondTitleButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
			this.secondTitleButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
			this.secondTitleButton.Location = new Point(35, 6);
			this.secondTitleButton.Size = new Size(29, 29);
			this.toolTip.SetToolTip(this.secondTitleButton, StringLookup.StringResources.GetString(102712));
			this.closeTitleButton.BackColor = Color.Transparent;
			this.closeTitleButton.FlatAppearance.BorderColor = Color.White;
			this.closeTitleButton.FlatAppearance.BorderSize = 0;
			this.closeTitleButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
			this.closeTitleButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
			this.toolTip.SetToolTip(this.closeTitleButton, StringLookup.StringResources.GetString(102700));
			this.firstTitleButton.BackColor = Color.Transparent;
			this.firstTitleButton.FlatAppearance.BorderColor = Color.White;
			this.firstTitleButton.FlatAppearance.BorderSize = 0;
			this.firstTitleButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
			this.firstTitleButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
			this.firstTitleButton.Location = new Point(4, 6);
			this.firstTitleButton.Size = new Size(29, 29);
			this.toolTip.SetToolTip(this.firstTitleButton, StringLookup.StringResources.GetString(102720));
			this.tabControl.HideHeaders = true;
			this.tabControl.Controls.Add(this.tabPageDownloading);
			this.tabControl.Controls.Add(this.tabPageInstalling);
			this.tabControl.Controls.Add(this.tabPageInstallFailed);
			this.tabControl.Controls.Add(this.tabPageDownloadFailed);
			this.tabControl.Dock = DockStyle.Fill;
			this.tabControl.Font = new Font(StringLookup.StringResources.GetString(49566), 0.1f);
			this.tabControl.ItemSize = new Size(10, 1);
			this.tabControl.SetHeaderTextAlign(HorizontalAlignment.Left);
			this.tabControl.SetHeaderAlignment(TabAlignment.Top);
			this.tabControl.Location = new Point(0, 31);
			this.tabControl.HeaderOffset = 40;
			this.tabControl.Name = StringLookup.StringResources.GetString(103978);
			this.tabControl.SelectedIndex = 0;
			this.tabControl.HeaderFont = new Font(StringLookup.StringResources.GetString(49566), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.tabControl.ShowHeaderBorder = false;
			this.tabControl.Size = new Size(329, 169);
			this.tabControl.SizeMode = TabSizeMode.Fixed;
			this.tabControl.SelectedHeaderColor = Color.Red;
			this.tabControl.HeaderHeight = 30;
			this.tabControl.HeaderSpacing = 0;
			this.tabControl.HeaderPadding = 0;
			this.tabControl.ShowHeaderToolTips = false;
			this.tabControl.HeaderBackColor = Color.White;
			this.tabControl.HeaderHoverBackColor = Color.White;
			this.tabControl.TabIndex = 4;
			this.tabControl.HeaderForeColor = Color.Black;
			this.tabControl.HeaderHoverForeColor = Color.Black;
			this.tabControl.HeaderBorderWidth = 1;
			this.tabControl.ShowHeaderImages = false;
			this.tabControl.AllowDragTabs = false;
			this.tabControl.ShowHeaderSeparator = false;
			this.tabControl.SelectedLineColor = Color.OrangeRed;
			this.tabControl.ShowSelectedLine = false;
			this.tabControl.SelectedLineWidth = 1f;
			this.tabControl.SelectedHeaderBackColor = Color.White;
			this.tabControl.HeaderGradientStartColor = Color.YellowGreen;
			this.tabControl.HeaderGradientEndColor = Color.DarkOrange;
			this.tabControl.SelectedHeaderForeColor = Color.Black;
			this.tabControl.HeaderWidth = 30;
			this.tabControl.HeaderCornerRadius = 0;
			this.tabControl.HeaderBorderColor = Color.Red;
			this.tabControl.HeaderIndent = 0;
			this.tabControl.HeaderGap = 6;
			this.tabPageDownloading.Controls.Add(this.tableLayoutDownloading);
			this.tabPageDownloading.Location = new Point(4, 5);
			this.tabPageDownloading.Name = StringLookup.StringResources.GetString(104016);
			this.tabPageDownloading.Padding = new Padding(3);
			this.tabPageDownloading.Size = new Size(321, 160);
			this.tabPageDownloading.TabIndex = 0;
			this.tabPageDownloading.Text = StringLookup.StringResources.GetString(104036);
			this.tabPageDownloading.UseVisualStyleBackColor = true;
			this.tableLayoutDownloading.ColumnCount = 3;
			this.tableLayoutDownloading.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			this.tableLayoutDownloading.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutDownloading.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			this.tableLayoutDownloading.Controls.Add(this.messageDownloading, 1, 1);
			this.tableLayoutDownloading.Controls.Add(this.progressBar, 1, 2);
			this.tableLayoutDownloading.Dock = DockStyle.Fill;
			this.tableLayoutDownloading.Location = new Point(3, 3);
			this.tableLayoutDownloading.Name = StringLookup.StringResources.GetString(98736);
			this.tableLayoutDownloading.RowCount = 3;
			this.tableLayoutDownloading.RowStyles.Add(new RowStyle(SizeType.Percent, 7.865169f));
			this.tableLayoutDownloading.RowStyles.Add(new RowStyle(SizeType.Absolute, 116f));
			this.tableLayoutDownloading.RowStyles.Add(new RowStyle(SizeType.Percent, 92.13483f));
			this.tableLayoutDownloading.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			this.tableLayoutDownloading.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			this.tableLayoutDownloading.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			this.tableLayoutDownloading.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			this.tableLayoutDownloading.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			this.tableLayoutDownloading.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			this.tableLayoutDownloading.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			this.tableLayoutDownloading.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			this.tableLayoutDownloading.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			this.tableLayoutDownloading.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			this.tableLayoutDownloading.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			this.tableLayoutDownloading.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			this.tableLayoutDownloading.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			this.tableLayoutDownloading.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			this.tableLayoutDownloading.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			this.tableLayoutDownloading.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			this.tableLayoutDownloading.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			this.tableLayoutDownloading.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			this.tableLayoutDownloading.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			this.tableLayoutDownloading.Size = new Size(315, 154);
			this.tableLayoutDownloading.TabIndex = 0;
			this.messageDownloading.BackColor = Color.Transparent;
			this.messageDownloading.ShowBorder = false;
			this.messageDownloading.ShowShadow = false;
			this.messageDownloading.ImageLayoutMode = ImageMessagePanel.ImageTextLayout.ImageAboveText;
			this.messageDownloading.DialogResult = DialogResult.None;
			this.messageDownloading.Dock = DockStyle.Fill;
			this.messageDownloading.HoverImage = null;
			this.messageDownloading.Font = new Font(StringLookup.StringResources.GetString(49566), 9f);
			this.messageDownloading.ForeColor = Color.FromArgb(66, 66, 66);
			this.messageDownloading.DisabledForeColor = Color.DarkGray;
			this.messageDownloading.PressedImage = null;
			this.messageDownloading.Location = new Point(46, 5);
			this.messageDownloading.Name = StringLookup.StringResources.GetString(104044);
			this.messageDownloading.BorderColor = Color.Gray;
			this.messageDownloading.IconImage = ImageResources.GetDownloadImage();
			this.messageDownloading.Padding = new Padding(0, 3, 0, 0);
			this.messageDownloading.HoverBackColor = Color.Cornsilk;
			this.messageDownloading.DisabledImage = null;
			this.messageDownloading.HighlightColor = Color.FromArgb(235, 94, 71);
			this.messageDownloading.BorderWidth = 2;
			this.messageDownloading.ImageTextSpacing = 18;
			this.messageDownloading.UseHoverEffect = false;
			this.messageDownloading.Size = new Size(223, 110);
			this.messageDownloading.TabIndex = 0;
			this.messageDownloading.TabStop = false;
			this.messageDownloading.Text = StringLookup.StringResources.GetString(104084);
			this.messageDownloading.CheckedImage = null;
			this.messageDownloading.LineSpacing = 1;
			this.progressBar.BackColor = Color.White;
			this.progressBar.SetBackgroundImage(null);
			this.progressBar.SetBarHeight(5);
			this.progressBar.SetCornerRadius(3);
			this.progressBar.SetTextAreaSize(new Size(40, 15));
			this.progressBar.Font = new Font(StringLookup.StringResources.GetString(49566), 9f);
			this.progressBar.ForeColor = Color.FromArgb(66, 66, 66);
			this.progressBar.SetTextPosition(RoundProgressBar.ProgressTextPosition.Right);
			this.progressBar.Location = new Point(46, 121);
			this.progressBar.SetMaximum(100);
			this.progressBar.SetMinimum(0);
			this.progressBar.Name = StringLookup.StringResources.GetString(104116);
			this.progressBar.Padding = new Padding(15, 0, 0, 5);
			this.progressBar.SetTextOffset(7);
			this.progressBar.SetTrackColor(Color.FromArgb(209, 209, 209));
			this.progressBar.SetTextBackColor(Color.White);
			this.progressBar.SetBarColor(Color.FromArgb(235, 94, 71));
			this.progressBar.SetBorderWidth(1);
			this.progressBar.Size = new Size(223, 14);
			this.progressBar.TabIndex = 1;
			this.progressBar.Text = StringLookup.StringResources.GetString(104152);
			this.progressBar.SetTextPadding(2);
			this.progressBar.Value = 0;
			this.tabPageInstalling.Controls.Add(this.tableLayoutInstalling);
			this.tabPageInstalling.Location = new Point(4, 5);
			this.tabPageInstalling.Margin = new Padding(0);
			this.tabPageInstalling.Name = StringLookup.StringResources.GetString(104182);
			this.tabPageInstalling.Size = new Size(321, 160);
			this.tabPageInstalling.TabIndex = 1;
			this.tabPageInstalling.Text = StringLookup.StringResources.GetString(99312);
			this.tabPageInstalling.UseVisualStyleBackColor = true;
			this.tableLayoutInstalling.ColumnCount = 1;
			this.tableLayoutInstalling.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			this.tableLayoutInstalling.Controls.Add(this.tableLayoutInstallingImage, 0, 0);
			this.tableLayoutInstalling.Controls.Add(this.labelInstalling, 0, 1);
			this.tableLayoutInstalling.Dock = DockStyle.Fill;
			this.tableLayoutInstalling.Location = new Point(0, 0);
			this.tableLayoutInstalling.Margin = new Padding(0);
			this.tableLayoutInstalling.Name = StringLookup.StringResources.GetString(104202);
			this.tableLayoutInstalling.RowCount = 2;
			this.tableLayoutInstalling.RowStyles.Add(new RowStyle(SizeType.Absolute, 122f));
			this.tableLayoutInstalling.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			this.tableLayoutInstalling.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			this.tableLayoutInstalling.Size = new Size(321, 160);
			this.tableLayoutInstalling.TabIndex = 4;
			this.tableLayoutInstallingImage.ColumnCount = 3;
			this.tableLayoutInstallingImage.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			this.tableLayoutInstallingImage.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 132f));
			this.tableLayoutInstallingImage.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			this.tableLayoutInstallingImage.Controls.Add(this.gifPictureBoxInstalling, 1, 0);
			this.tableLayoutInstallingImage.Dock = DockStyle.Fill;
			this.tableLayoutInstallingImage.Location = new Point(0, 0);
			this.tableLayoutInstallingImage.Margin = new Padding(0);
			this.tableLayoutInstallingImage.Name = StringLookup.StringResources.GetString(104240);
			this.tableLayoutInstallingImage.RowCount = 1;
			this.tableLayoutInstallingImage.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			this.tableLayoutInstallingImage.Size = new Size(321, 122);
			this.tableLayoutInstallingImage.TabIndex = 0;
			this.gifPictureBoxInstalling.Dock = DockStyle.Fill;
			this.gifPictureBoxInstalling.Image = (Image)componentResourceManager.GetObject(StringLookup.StringResources.GetString(104278));
			this.gifPictureBoxInstalling.Location = new Point(94, 0);
			this.gifPictureBoxInstalling.Margin = new Padding(0);
			this.gifPictureBoxInstalling.Name = StringLookup.StringResources.GetString(104322);
			this.gifPictureBoxInstalling.Size = new Size(132, 122);
			this.gifPictureBoxInstalling.TabIndex = 0;
			this.gifPictureBoxInstalling.TabStop = false;
			this.labelInstalling.SetWordWrap(false);
			this.labelInstalling.SetLineAlignment(StringAlignment.Center);
			this.labelInstalling.Dock = DockStyle.Top;
			this.labelInstalling.Font = new Font(StringLookup.StringResources.GetString(49566), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.labelInstalling.ForeColor = Color.FromArgb(64, 64, 64);
			this.labelInstalling.Location = new Point(3, 122);
			this.labelInstalling.Name = StringLookup.StringResources.GetString(99632);
			this.labelInstalling.Size = new Size(315, 29);
			this.labelInstalling.TabIndex = 1;
			this.labelInstalling.Text = StringLookup.StringResources.GetString(104354);
			this.labelInstalling.SetAlignment(StringAlignment.Near);
			this.tabPageInstallFailed.BackColor = Color.White;
			this.tabPageInstallFailed.Controls.Add(this.tableLayoutInstallFailed);
			this.tabPageInstallFailed.Location = new Point(4, 5);
			this.tabPageInstallFailed.Name = StringLookup.StringResources.GetString(104380);
			this.tabPageInstallFailed.Padding = new Padding(2);
			this.tabPageInstallFailed.Size = new Size(321, 160);
			this.tabPageInstallFailed.TabIndex = 2;
			this.tabPageInstallFailed.Text = StringLookup.StringResources.GetString(104400);
			this.tableLayoutInstallFailed.ColumnCount = 3;
			this.tableLayoutInstallFailed.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			this.tableLayoutInstallFailed.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutInstallFailed.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			this.tableLayoutInstallFailed.Controls.Add(this.messageInstallFailed, 1, 0);
			this.tableLayoutInstallFailed.Controls.Add(this.tableLayoutRetry, 1, 1);
			this.tableLayoutInstallFailed.Dock = DockStyle.Fill;
			this.tableLayoutInstallFailed.Location = new Point(2, 2);
			this.tableLayoutInstallFailed.Name = StringLookup.StringResources.GetString(104408);
			this.tableLayoutInstallFailed.RowCount = 2;
			this.tableLayoutInstallFailed.RowStyles.Add(new RowStyle(SizeType.Percent, 67.94872f));
			this.tableLayoutInstallFailed.RowStyles.Add(new RowStyle(SizeType.Percent, 32.05128f));
			this.tableLayoutInstallFailed.Size = new Size(317, 156);
			this.tableLayoutInstallFailed.TabIndex = 0;
			this.messageInstallFailed.BackColor = Color.Transparent;
			this.messageInstallFailed.ShowBorder = true;
			this.messageInstallFailed.ShowShadow = false;
			this.messageInstallFailed.ImageLayoutMode = ImageMessagePanel.ImageTextLayout.ImageAboveText;
			this.messageInstallFailed.DialogResult = DialogResult.None;
			this.messageInstallFailed.Dock = DockStyle.Fill;
			this.messageInstallFailed.HoverImage = null;
			this.messageInstallFailed.Font = new Font(StringLookup.StringResources.GetString(49566), 9f);
			this.messageInstallFailed.ForeColor = Color.FromArgb(66, 66, 66);
			this.messageInstallFailed.DisabledForeColor = Color.DarkGray;
			this.messageInstallFailed.PressedImage = null;
			this.messageInstallFailed.Location = new Point(57, 3);
			this.messageInstallFailed.Name = StringLookup.StringResources.GetString(104446);
			this.messageInstallFailed.BorderColor = Color.Gray;
			this.messageInstallFailed.IconImage = ImageResources.GetFailedImage();
			this.messageInstallFailed.HoverBackColor = Color.Cornsilk;
			this.messageInstallFailed.DisabledImage = null;
			this.messageInstallFailed.HighlightColor = Color.FromArgb(235, 94, 71);
			this.messageInstallFailed.BorderWidth = 2;
			this.messageInstallFailed.ImageTextSpacing = 10;
			this.messageInstallFailed.UseHoverEffect = false;
			this.messageInstallFailed.Size = new Size(202, 100);
			this.messageInstallFailed.TabIndex = 0;
			this.messageInstallFailed.TabStop = false;
			this.messageInstallFailed.Text = StringLookup.StringResources.GetString(104486);
			this.messageInstallFailed.CheckedImage = null;
			this.messageInstallFailed.LineSpacing = 1;
			this.tableLayoutRetry.ColumnCount = 3;
			this.tableLayoutRetry.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			this.tableLayoutRetry.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutRetry.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			this.tableLayoutRetry.Controls.Add(this.buttonRetry, 1, 1);
			this.tableLayoutRetry.Location = new Point(57, 109);
			this.tableLayoutRetry.Name = StringLookup.StringResources.GetString(104508);
			this.tableLayoutRetry.RowCount = 3;
			this.tableLayoutRetry.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
			this.tableLayoutRetry.RowStyles.Add(new RowStyle());
			this.tableLayoutRetry.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
			this.tableLayoutRetry.Size = new Size(200, 31);
			this.tableLayoutRetry.TabIndex = 1;
			this.buttonRetry.ShowFocusBorder = false;
			this.buttonRetry.BackColor = Color.White;
			this.buttonRetry.BaseColor = Color.FromArgb(235, 94, 71);
			this.buttonRetry.HoverColor = Color.FromArgb(255, 99, 71);
			this.buttonRetry.BorderColor = Color.FromArgb(235, 94, 71);
			this.buttonRetry.BorderWidth = 1;
			this.buttonRetry.PressedBorderColor = Color.FromArgb(235, 94, 71);
			this.buttonRetry.TextFont = new Font(StringLookup.StringResources.GetString(49566), 9f);
			this.buttonRetry.DialogResult = DialogResult.None;
			this.buttonRetry.DisabledColor = Color.FromArgb(204, 204, 204);
			this.buttonRetry.Font = new Font(StringLookup.StringResources.GetString(49566), 9f);
			this.buttonRetry.HoverBorderColor = Color.FromArgb(247, 115, 93);
			this.buttonRetry.Location = new Point(59, 2);
			this.buttonRetry.Name = StringLookup.StringResources.GetString(104546);
			this.buttonRetry.PressedColor = Color.FromArgb(222, 84, 61);
			this.buttonRetry.Radius = 3;
			this.buttonRetry.ShowShadow = false;
			this.buttonRetry.Size = new Size(82, 28);
			this.buttonRetry.TabIndex = 0;
			this.buttonRetry.TabStop = false;
			this.buttonRetry.Text = StringLookup.StringResources.GetString(104566);
			this.buttonRetry.TextColor = Color.White;
			this.buttonRetry.HoverTextColor = Color.White;
			this.buttonRetry.Click += new EventHandler(this.buttonRetry_Click);
			this.tabPageDownloadFailed.Controls.Add(this.tableLayoutDownloadFailed);
			this.tabPageDownloadFailed.Location = new Point(4, 5);
			this.tabPageDownloadFailed.Name = StringLookup.StringResources.GetString(104576);
			this.tabPageDownloadFailed.Padding = new Padding(3);
			this.tabPageDownloadFailed.Size = new Size(321, 160);
			this.tabPageDownloadFailed.TabIndex = 3;
			this.tabPageDownloadFailed.Text = StringLookup.StringResources.GetString(104576);
			this.tabPageDownloadFailed.UseVisualStyleBackColor = true;
			this.tableLayoutDownloadFailed.ColumnCount = 1;
			this.tableLayoutDownloadFailed.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			this.tableLayoutDownloadFailed.Controls.Add(this.panelError, 0, 1);
			this.tableLayoutDownloadFailed.Controls.Add(this.messageDownloadFailed, 0, 0);
			this.tableLayoutDownloadFailed.Dock = DockStyle.Fill;
			this.tableLayoutDownloadFailed.Location = new Point(3, 3);
			this.tableLayoutDownloadFailed.Margin = new Padding(0);
			this.tableLayoutDownloadFailed.Name = StringLookup.StringResources.GetString(99034);
			this.tableLayoutDownloadFailed.RowCount = 2;
			this.tableLayoutDownloadFailed.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			this.tableLayoutDownloadFailed.RowStyles.Add(new RowStyle(SizeType.Absolute, 38f));
			this.tableLayoutDownloadFailed.Size = new Size(315, 154);
			this.tableLayoutDownloadFailed.TabIndex = 10;
			this.panelError.Controls.Add(this.labelError);
			this.panelError.Location = new Point(3, 119);
			this.panelError.Name = StringLookup.StringResources.GetString(99072);
			this.panelError.Size = new Size(307, 32);
			this.panelError.TabIndex = 9;
			this.labelError.SetWordWrap(false);
			this.labelError.SetLineAlignment(StringAlignment.Center);
			this.labelError.Dock = DockStyle.Fill;
			this.labelError.Font = new Font(StringLookup.StringResources.GetString(49566), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.labelError.ForeColor = Color.FromArgb(170, 170, 170);
			this.labelError.Location = new Point(0, 0);
			this.labelError.Margin = new Padding(0, 5, 0, 0);
			this.labelError.Name = StringLookup.StringResources.GetString(104596);
			this.labelError.Padding = new Padding(2);
			this.labelError.Size = new Size(307, 32);
			this.labelError.TabIndex = 4;
			this.labelError.Text = StringLookup.StringResources.GetString(104628);
			this.labelError.TextAlign = ContentAlignment.MiddleCenter;
			this.labelError.SetAlignment(StringAlignment.Center);
			this.messageDownloadFailed.BackColor = Color.Transparent;
			this.messageDownloadFailed.ShowBorder = true;
			this.messageDownloadFailed.ShowShadow = false;
			this.messageDownloadFailed.ImageLayoutMode = ImageMessagePanel.ImageTextLayout.ImageAboveText;
			this.messageDownloadFailed.DialogResult = DialogResult.None;
			this.messageDownloadFailed.Dock = DockStyle.Fill;
			this.messageDownloadFailed.HoverImage = null;
			this.messageDownloadFailed.Font = new Font(StringLookup.StringResources.GetString(49566), 9f);
			this.messageDownloadFailed.ForeColor = Color.FromArgb(66, 66, 66);
			this.messageDownloadFailed.DisabledForeColor = Color.DarkGray;
			this.messageDownloadFailed.PressedImage = null;
			this.messageDownloadFailed.Location = new Point(3, 3);
			this.messageDownloadFailed.Name = StringLookup.StringResources.GetString(104644);
			this.messageDownloadFailed.BorderColor = Color.Gray;
			this.messageDownloadFailed.IconImage = ImageResources.GetFailedImage();
			this.messageDownloadFailed.HoverBackColor = Color.Cornsilk;
			this.messageDownloadFailed.DisabledImage = null;
			this.messageDownloadFailed.HighlightColor = Color.FromArgb(235, 94, 71);
			this.messageDownloadFailed.BorderWidth = 2;
			this.messageDownloadFailed.ImageTextSpacing = 15;
			this.messageDownloadFailed.UseHoverEffect = false;
			this.messageDownloadFailed.Size = new Size(309, 110);
			this.messageDownloadFailed.TabIndex = 10;
			this.messageDownloadFailed.TabStop = false;
			this.messageDownloadFailed.Text = StringLookup.StringResources.GetString(104684);
			this.messageDownloadFailed.CheckedImage = null;
			this.messageDownloadFailed.LineSpacing = 1;
			this.pictureBoxIcon.BackgroundImage = (Image)componentResourceManager.GetObject(StringLookup.StringResources.GetString(104706));
			this.pictureBoxIcon.BackgroundImageLayout = ImageLayout.Stretch;
			this.pictureBoxIcon.Location = new Point(53, 28);
			this.pictureBoxIcon.Name = StringLookup.StringResources.GetString(104764);
			this.pictureBoxIcon.Size = new Size(70, 75);
			this.pictureBoxIcon.TabIndex = 0;
			this.pictureBoxIcon.TabStop = false;
			this.pictureBoxLine.BackColor = Color.FromArgb(255, 58, 24);
			this.pictureBoxLine.Dock = DockStyle.Bottom;
			this.pictureBoxLine.Location = new Point(0, 32);
			this.pictureBoxLine.Name = StringLookup.StringResources.GetString(104790);
			this.pictureBoxLine.Size = new Size(405, 2);
			this.pictureBoxLine.TabIndex = 1;
			this.pictureBoxLine.TabStop = false;
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.White;
			this.BackgroundImage = (Image)componentResourceManager.GetObject(StringLookup.StringResources.GetString(104820));
			base.ClientSize = new Size(329, 200);
			base.Controls.Add(this.tabControl);
			base.Location = new Point(0, 0);
			base.Name = StringLookup.StringResources.GetString(104866);
			this.Text = StringLookup.StringResources.GetString(104916);
			this.TitleBarSize = new Size(329, 30);
			this.TitleText = StringLookup.StringResources.GetString(103814);
			this.TitleLabelSize = new Size(285, 28);
			base.Load += new EventHandler(this.DownloadProgressForm_Load);
			base.Controls.SetChildIndex(this.tabControl, 0);
			this.tabControl.ResumeLayout(false);
			this.tabPageDownloading.ResumeLayout(false);
			this.tableLayoutDownloading.ResumeLayout(false);
			((ISupportInitialize)this.messageDownloading).EndInit();
			this.tabPageInstalling.ResumeLayout(false);
			this.tableLayoutInstalling.ResumeLayout(false);
			this.tableLayoutInstallingImage.ResumeLayout(false);
			((ISupportInitialize)this.gifPictureBoxInstalling).EndInit();
			this.tabPageInstallFailed.ResumeLayout(false);
			this.tableLayoutInstallFailed.ResumeLayout(false);
			((ISupportInitialize)this.messageInstallFailed).EndInit();
			this.tableLayoutRetry.ResumeLayout(false);
			((ISupportInitialize)this.buttonRetry).EndInit();
			this.tabPageDownloadFailed.ResumeLayout(false);
			this.tableLayoutDownloadFailed.ResumeLayout(false);
			this.panelError.ResumeLayout(false);
			((ISupportInitialize)this.messageDownloadFailed).EndInit();
			((ISupportInitialize)this.pictureBoxIcon).EndInit();
			((ISupportInitialize)this.pictureBoxLine).EndInit();
			base.ResumeLayout(false);
		}
	}
}
