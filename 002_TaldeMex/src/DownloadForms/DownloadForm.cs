/*
 * Downloads every file listed in a DownLoadInfo on a worker thread inside a small dialog, then
 * checks and processes the result. DownloadFiles passes each file to a FileDownloader. Its
 * progress and completion events come back onto the UI thread through BeginInvoke. The shared
 * currentFileIndex lets those handlers see which file is running and when the last one has
 * started. HandleDownloadResult checks the local file and its MD5, then calls
 * DownloadDispatcher.ProcessDownloadRequest with retries, switching among four hidden tab pages.
 * On success the form closes itself, optionally deleting the downloaded files.
 */
using App.Common;
using App.Controls;
using App.Images;
using Downloads2;
using Gauges;
using FlatLabels;
using Labels;
using TaldeMex.PAHelperTool.download_helper;
using PowerPointTools2;
using SyvoMex;
using SyvoMex.QuickControl;
using ShapeDownloads;
using StyledTabControls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace DownloadForms
{
	internal class DownloadForm : TitleBarForm
	{
		private readonly DownLoadInfo downloadInfo;

		private readonly FileDownloader downloader;

		/// <summary>
		/// Records which failure page is showing, so buttonRetry_Click knows whether to redo the
		/// download or only the processing step; before any failure it holds DownloadFailed, the
		/// enum's zero value.
		/// </summary>
		private DownloadForm.DownloadState state;

		private Thread downloadThread;

		/// <summary>
		/// 1-based position of the file being downloaded. It is written by the worker thread and
		/// read by the event handlers, and equals FileList.Count once the last file has begun.
		/// </summary>
		private int currentFileIndex;

		private System.ComponentModel.IContainer components;

		private StyledTabControl tabControl;

		private TabPage tabPageProgress;

		private TabPage tabPageProcessing;

		private DefaultLabel labelProcessing;

		private TabPage tabPageProcessFailed;

		private PictureBox pictureBoxLine;

		private TabPage tabPageDownloadFailed;

		private TableLayoutPanel tableLayoutPanelDownloadFailed;

		private TableLayoutPanel tableLayoutPanelProcessing;

		private TableLayoutPanel tableLayoutPanelGif;

		private Panel panelError;

		private DefaultLabel labelError;

		private GifPictureBox gifPictureBoxLoading;

		private TableLayoutPanel tableLayoutPanelProgress;

		private FlatLabel flatLabelDownloading;

		private ValueGauge gaugeProgress;

		private FlatLabel flatLabelDownloadFailed;

		private TableLayoutPanel tableLayoutPanelProcessFailed;

		private FlatLabel flatLabelProcessFailed;

		private TableLayoutPanel tableLayoutPanelRetry;

		private RoundedButton buttonRetry;

		/// <summary>
		/// Returning true lets the dialog appear without taking focus from the active window.
		/// </summary>
		protected override bool ShowWithoutActivation
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Wires the downloader's progress and completion events before the controls are built,
		/// then loads the loading animation; if that image fails to load, the error is ignored and
		/// the picture stays empty.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DownloadForm(DownLoadInfo a)
		{
			downloadInfo = a;
			downloader = new FileDownloader(downloadInfo);
			downloader.AddProgressHandler(new ProgressChangedEventHandler(OnDownloadProgressChanged));
			downloader.AddCompletedHandler(new AsyncCompletedEventHandler(OnDownloadCompleted));
			InitializeComponent();
			try
			{
				gifPictureBoxLoading.Image = new Bitmap((Image)ImageResources2.GetLoadingImage());
			}
			catch
			{
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnLoad(EventArgs a)
		{
			base.OnLoad(a);
		}

		/// <summary>
		/// Acts only on the last file's completion, because earlier files complete while
		/// currentFileIndex is still below FileList.Count; the error message, or an empty string,
		/// is passed on.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnDownloadCompleted(object a, AsyncCompletedEventArgs b)
		{
			if (downloadInfo != null && currentFileIndex >= downloadInfo.FileList.Count)
			{
				HandleDownloadResult(b.Error != null ? b.Error.Message : string.Empty);
			}
		}

		/// <summary>
		/// Runs on the UI thread, re-posting itself with BeginInvoke when called from another
		/// thread. A download counts as good when the local file exists and, if StrMd5 is set, its
		/// MD5 matches case-insensitively. Any SystemException closes the form.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void HandleDownloadResult(string a)
		{
			try
			{
				if (InvokeRequired)
				{
					ShowErrorHandler showErrorHandler = new ShowErrorHandler(HandleDownloadResult);
					BeginInvoke(showErrorHandler, new object[]
					{
						a
					});
				}
				else
				{
					if (System.IO.File.Exists(downloadInfo.StrLocalFile) && (string.IsNullOrEmpty(downloadInfo.StrMd5) || string.Compare(Hashing.FileHashHelper.GetFileMd5(downloadInfo.StrLocalFile), downloadInfo.StrMd5, System.StringComparison.OrdinalIgnoreCase) == 0))
					{
						// Trace: the loop calls ProcessDownloadRequest at most four times
						// (retriesLeft 3, 2, 1, 0) and stops early on S_OK; only the third call,
						// where retriesLeft is 1, passes false.
						int retriesLeft = 3;
						HRESULT hRESULT = HRESULT.S_FAILED;
						do
						{
							tabControl.SelectTabByIndex(1);
							hRESULT = DownloadDispatcher.ProcessDownloadRequest(!(retriesLeft == 1), downloadInfo);
							if (hRESULT == HRESULT.S_OK)
							{
								break;
							}
						}
						while (retriesLeft-- > 0);
						// Only S_FAILED counts as failure here, so any other result code goes on
						// to cleanup and closing.
						if (hRESULT == HRESULT.S_FAILED)
						{
							tabControl.SelectTabByIndex(2);
							this.state = DownloadForm.DownloadState.ProcessFailed;
						}
						else
						{
							// With bClean set, every file in FileList is deleted, but only while
							// StrLocalFile still exists.
							if (downloadInfo.bClean)
							{
								if (System.IO.File.Exists(downloadInfo.StrLocalFile))
								{
									foreach (DownloadFile current in downloadInfo.FileList)
									{
										if (System.IO.File.Exists(current.StrLocalFile))
										{
											System.IO.File.Delete(current.StrLocalFile);
										}
									}
								}
							}
							Close();
						}
					}
					else
					{
						// Tab 3 is the download-failed page; its text is empty when the file is
						// missing or its hash differs but no error was reported.
						tabControl.SelectTabByIndex(3);
						labelError.Text = a;
						this.state = DownloadForm.DownloadState.DownloadFailed;
					}
				}
			}
			catch (System.SystemException)
			{
				Close();
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void buttonExit_Click(object a, EventArgs b)
		{
			// Stops the worker before deleting files it may still be writing; delete errors are
			// swallowed so the base exit handling still runs.
			this.downloadThread.Abort();
			if (downloadInfo.bClean)
			{
				if (System.IO.File.Exists(downloadInfo.StrLocalFile))
				{
					try
					{
						foreach (DownloadFile current in downloadInfo.FileList)
						{
							if (System.IO.File.Exists(current.StrLocalFile))
							{
								System.IO.File.Delete(current.StrLocalFile);
							}
						}
					}
					catch
					{
					}
				}
			}
			base.buttonExit_Click(a, b);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnDownloadProgressChanged(object a, ProgressChangedEventArgs b)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new ProgressChangedEventHandler(OnDownloadProgressChanged), new object[]
				{
					a,
					b
				});
				return;
			}
			if (downloadInfo != null && downloadInfo.FileList.Count > 0)
			{
				// Each file owns an equal share of 100: finished files give 100/Count each, and
				// the current file adds its percent scaled by 1/Count, each part truncated. With 4
				// files, index 2 and 50 percent: 25 plus (int)12.5 = 12 gives 37.
				int value = (int)(100.0 / (double)downloadInfo.FileList.Count * (double)(this.currentFileIndex - 1)) + (int)(1.0 / (double)downloadInfo.FileList.Count * (double)b.ProgressPercentage);
				this.gaugeProgress.Value = value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void DownloadForm_Load(object a, EventArgs b)
		{
			StartDownload();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void StartDownload()
		{
			// Before the worker starts, and only for the download type matched here, an empty
			// templateType is filled in; the worker then reads downloadInfo when building each
			// request.
			tabControl.SelectTabByIndex(0);
			if (downloadInfo.Type == Resources3.StringTable.GetString2(60540) && string.IsNullOrEmpty(downloadInfo.templateType))
			{
				downloadInfo.templateType = GetTemplateType();
			}
			downloadThread = new Thread(new ParameterizedThreadStart(DownloadFiles));
			downloadThread.Start();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string GetTemplateType()
		{
			// Uses the blocking Invoke because the caller needs the returned string, one of two
			// string-table entries chosen by PowerPointHelpers.IsWideSlide.
			if (InvokeRequired)
			{
				GetTemplateTypeHandler method = new GetTemplateTypeHandler(GetTemplateType);
				object templateType = Invoke(method);
				return templateType.ToString();
			}
			if (!PowerPointHelpers.IsWideSlide())
			{
				return Resources3.StringTable.GetString2(132332);
			}
			return Resources3.StringTable.GetString2(132340);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void buttonRetry_Click(object a, EventArgs b)
		{
			// A download failure restarts the whole download on a new thread; a processing failure
			// reruns only the processing loop, with the same four-attempt pattern.
			if (state == DownloadForm.DownloadState.DownloadFailed)
			{
				StartDownload();
				return;
			}
			if (state == DownloadForm.DownloadState.ProcessFailed)
			{
				int retriesLeft = 3;
				HRESULT hRESULT = HRESULT.S_FAILED;
				do
				{
					tabControl.SelectTabByIndex(1);
					hRESULT = DownloadDispatcher.ProcessDownloadRequest(!(retriesLeft == 1), downloadInfo);
					if (hRESULT == HRESULT.S_OK)
					{
						break;
					}
				}
				while (retriesLeft-- > 0);
				if (hRESULT == HRESULT.S_FAILED)
				{
					tabControl.SelectTabByIndex(2);
					this.state = DownloadForm.DownloadState.ProcessFailed;
					return;
				}
				// Only StrLocalFile is deleted here, not each entry of FileList as in the other
				// cleanup paths.
				if (downloadInfo.bClean)
				{
					System.IO.File.Delete(downloadInfo.StrLocalFile);
				}
				Close();
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Dispose(bool a)
		{
			if (a && components != null)
			{
				components.Dispose();
			}
			base.Dispose(a);
		}

		/// <summary>
		/// Tab pages are added in the order progress, processing, process failed, download failed,
		/// which gives the indices 0 to 3 used by SelectTabByIndex. ItemsSelectable and ShowItems
		/// are false, so pages change only from code. The Load event is hooked here, and it starts
		/// the download.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			tabControl = new StyledTabControl();
			tabPageProgress = new TabPage();
			tableLayoutPanelProgress = new TableLayoutPanel();
			flatLabelDownloading = new FlatLabel();
			gaugeProgress = new ValueGauge();
			tabPageProcessing = new TabPage();
			tableLayoutPanelProcessing = new TableLayoutPanel();
			tableLayoutPanelGif = new TableLayoutPanel();
			gifPictureBoxLoading = new GifPictureBox();
			labelProcessing = new DefaultLabel();
			tabPageProcessFailed = new TabPage();
			tableLayoutPanelProcessFailed = new TableLayoutPanel();
			flatLabelProcessFailed = new FlatLabel();
			tableLayoutPanelRetry = new TableLayoutPanel();
			buttonRetry = new RoundedButton();
			tabPageDownloadFailed = new TabPage();
			tableLayoutPanelDownloadFailed = new TableLayoutPanel();
			panelError = new Panel();
			labelError = new DefaultLabel();
			flatLabelDownloadFailed = new FlatLabel();
			pictureBoxLine = new PictureBox();
			tabControl.SuspendLayout();
			tabPageProgress.SuspendLayout();
			tableLayoutPanelProgress.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)flatLabelDownloading).BeginInit();
			tabPageProcessing.SuspendLayout();
			tableLayoutPanelProcessing.SuspendLayout();
			tableLayoutPanelGif.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)gifPictureBoxLoading).BeginInit();
			tabPageProcessFailed.SuspendLayout();
			tableLayoutPanelProcessFailed.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)flatLabelProcessFailed).BeginInit();
			tableLayoutPanelRetry.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)buttonRetry).BeginInit();
			tabPageDownloadFailed.SuspendLayout();
			tableLayoutPanelDownloadFailed.SuspendLayout();
			panelError.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)flatLabelDownloadFailed).BeginInit();
			((System.ComponentModel.ISupportInitialize)pictureBoxLine).BeginInit();
			SuspendLayout();
			ExitButton.FlatAppearance.BorderColor = Color.White;
			ExitButton.FlatAppearance.BorderSize = 0;
			ExitButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
			ExitButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
			tabControl.AutoAdjustWidth = true;
			tabControl.Controls.Add(tabPageProgress);
			tabControl.Controls.Add(tabPageProcessing);
			tabControl.Controls.Add(tabPageProcessFailed);
			tabControl.Controls.Add(tabPageDownloadFailed);
			tabControl.Dock = DockStyle.Fill;
			tabControl.Font = new Font(Resources3.StringTable.GetString2(65752), 0.1f);
			tabControl.ItemSize = new Size(10, 1);
			tabControl.SetItemOffset(0);
			tabControl.SetLeftPadding(0);
			tabControl.Location = new Point(0, 31);
			tabControl.MinItemWidth = 40;
			tabControl.Name = Resources3.StringTable.GetString2(132348);
			tabControl.SelectedIndex = 0;
			tabControl.SelectedTabFont = new Font(Resources3.StringTable.GetString2(65752), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
			tabControl.ShowCenterLine = false;
			tabControl.Size = new Size(329, 169);
			tabControl.SizeMode = TabSizeMode.Fixed;
			tabControl.BottomBorderColor = Color.Red;
			tabControl.BottomBorderLeftMargin = 30;
			tabControl.BottomBorderWidth = 0;
			tabControl.BottomBorderRightMargin = 0;
			tabControl.ItemsSelectable = false;
			tabControl.ControlBackColor = Color.White;
			tabControl.SeparatorColor = Color.White;
			tabControl.TabIndex = 4;
			tabControl.ItemBorderColor = Color.Black;
			tabControl.SelectedItemBorderColor = Color.Black;
			tabControl.SeparatorMargin = 1;
			tabControl.ShowBottomBorder = false;
			tabControl.ShowItems = false;
			tabControl.ShowSelectionLine = false;
			tabControl.SelectionLineColor = Color.OrangeRed;
			tabControl.ShowCenterLine = false;
			tabControl.SeparatorWidth = 1f;
			tabControl.TagBackColor = Color.White;
			tabControl.TagSelectedBackColor = Color.YellowGreen;
			tabControl.TagSelectedTextColor = Color.DarkOrange;
			tabControl.TagTextColor = Color.Black;
			tabControl.TabPageLineLeftMargin = 30;
			tabControl.TabPageLineRightMargin = 0;
			tabControl.TabPageLineColor = Color.Red;
			tabControl.TabPageLineWidth = 0;
			tabControl.TextSpacing = 6;
			tabPageProgress.BackColor = Color.White;
			tabPageProgress.Controls.Add(tableLayoutPanelProgress);
			tabPageProgress.Location = new Point(4, 5);
			tabPageProgress.Name = Resources3.StringTable.GetString2(132386);
			tabPageProgress.Padding = new Padding(3);
			tabPageProgress.Size = new Size(321, 160);
			tabPageProgress.TabIndex = 0;
			tabPageProgress.Text = Resources3.StringTable.GetString2(132406);
			tableLayoutPanelProgress.BackColor = Color.White;
			tableLayoutPanelProgress.ColumnCount = 3;
			tableLayoutPanelProgress.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			tableLayoutPanelProgress.ColumnStyles.Add(new ColumnStyle());
			tableLayoutPanelProgress.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			tableLayoutPanelProgress.Controls.Add(flatLabelDownloading, 1, 1);
			tableLayoutPanelProgress.Controls.Add(gaugeProgress, 1, 2);
			tableLayoutPanelProgress.Dock = DockStyle.Fill;
			tableLayoutPanelProgress.Location = new Point(3, 3);
			tableLayoutPanelProgress.Name = Resources3.StringTable.GetString2(132414);
			tableLayoutPanelProgress.RowCount = 3;
			tableLayoutPanelProgress.RowStyles.Add(new RowStyle(SizeType.Percent, 7.865169f));
			tableLayoutPanelProgress.RowStyles.Add(new RowStyle(SizeType.Absolute, 116f));
			tableLayoutPanelProgress.RowStyles.Add(new RowStyle(SizeType.Percent, 92.13483f));
			tableLayoutPanelProgress.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			tableLayoutPanelProgress.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			tableLayoutPanelProgress.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			tableLayoutPanelProgress.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			tableLayoutPanelProgress.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			tableLayoutPanelProgress.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			tableLayoutPanelProgress.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			tableLayoutPanelProgress.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			tableLayoutPanelProgress.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			tableLayoutPanelProgress.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			tableLayoutPanelProgress.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			tableLayoutPanelProgress.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			tableLayoutPanelProgress.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			tableLayoutPanelProgress.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			tableLayoutPanelProgress.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			tableLayoutPanelProgress.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			tableLayoutPanelProgress.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			tableLayoutPanelProgress.Size = new Size(315, 154);
			tableLayoutPanelProgress.TabIndex = 0;
			flatLabelDownloading.BackColor = Color.Transparent;
			flatLabelDownloading.StretchImage = false;
			flatLabelDownloading.ShowFocusRect = false;
			flatLabelDownloading.LabelStyle = FlatLabel.FlatLabelStyle.ImageAboveText;
			flatLabelDownloading.DialogResult = DialogResult.None;
			flatLabelDownloading.Dock = DockStyle.Fill;
			flatLabelDownloading.HoverImage = null;
			flatLabelDownloading.Font = new Font(Resources3.StringTable.GetString2(65752), 9f);
			flatLabelDownloading.ForeColor = Color.FromArgb(66, 66, 66);
			flatLabelDownloading.DisabledForeColor = Color.DarkGray;
			flatLabelDownloading.PressedImage = null;
			flatLabelDownloading.Location = new Point(46, 5);
			flatLabelDownloading.Name = Resources3.StringTable.GetString2(132452);
			flatLabelDownloading.BorderColor = Color.Gray;
			flatLabelDownloading.NormalImage = ImageResources2.ImageResource15();
			flatLabelDownloading.Padding = new Padding(0, 3, 0, 0);
			flatLabelDownloading.HoverBackColor = Color.Cornsilk;
			flatLabelDownloading.DisabledImage = null;
			flatLabelDownloading.AccentColor = Color.FromArgb(235, 94, 71);
			flatLabelDownloading.BorderWidth = 2;
			flatLabelDownloading.ImageTextSpacing = 18;
			flatLabelDownloading.ShowBorder = false;
			flatLabelDownloading.Size = new Size(223, 110);
			flatLabelDownloading.TabIndex = 0;
			flatLabelDownloading.TabStop = false;
			flatLabelDownloading.Text = Resources3.StringTable.GetString2(132492);
			flatLabelDownloading.CheckedImage = null;
			flatLabelDownloading.LineSpacing = 1;
			gaugeProgress.BackColor = Color.White;
			gaugeProgress.SetBackgroundImage(null);
			gaugeProgress.SetBarThickness(5);
			gaugeProgress.SetCornerRadius(3);
			gaugeProgress.SetLabelSize(new Size(40, 15));
			gaugeProgress.Font = new Font(Resources3.StringTable.GetString2(65752), 9f);
			gaugeProgress.ForeColor = Color.FromArgb(66, 66, 66);
			gaugeProgress.SetStyle2(ValueGauge.GaugeStyle.Inline);
			gaugeProgress.Location = new Point(46, 121);
			gaugeProgress.SetMaximum(100);
			gaugeProgress.SetMinimum(0);
			gaugeProgress.Name = Resources3.StringTable.GetString2(132524);
			gaugeProgress.Padding = new Padding(15, 0, 0, 5);
			gaugeProgress.SetImageOffset(7);
			gaugeProgress.SetTrackColor(Color.FromArgb(209, 209, 209));
			gaugeProgress.SetBackgroundColor(Color.White);
			gaugeProgress.SetBarColor(Color.FromArgb(235, 94, 71));
			gaugeProgress.SetBarMargin(1);
			gaugeProgress.SetShowImages(true);
			gaugeProgress.Size = new Size(223, 14);
			gaugeProgress.TabIndex = 1;
			gaugeProgress.Text = Resources3.StringTable.GetString2(132560);
			gaugeProgress.SetPointerHeight(2);
			gaugeProgress.Value = 0;
			tabPageProcessing.BackColor = Color.White;
			tabPageProcessing.Controls.Add(tableLayoutPanelProcessing);
			tabPageProcessing.Location = new Point(4, 5);
			tabPageProcessing.Margin = new Padding(0);
			tabPageProcessing.Name = Resources3.StringTable.GetString2(132590);
			tabPageProcessing.Size = new Size(321, 160);
			tabPageProcessing.TabIndex = 1;
			tabPageProcessing.Text = Resources3.StringTable.GetString2(132610);
			tableLayoutPanelProcessing.BackColor = Color.White;
			tableLayoutPanelProcessing.ColumnCount = 1;
			tableLayoutPanelProcessing.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			tableLayoutPanelProcessing.Controls.Add(tableLayoutPanelGif, 0, 0);
			tableLayoutPanelProcessing.Controls.Add(labelProcessing, 0, 1);
			tableLayoutPanelProcessing.Dock = DockStyle.Fill;
			tableLayoutPanelProcessing.Location = new Point(0, 0);
			tableLayoutPanelProcessing.Margin = new Padding(0);
			tableLayoutPanelProcessing.Name = Resources3.StringTable.GetString2(132618);
			tableLayoutPanelProcessing.RowCount = 2;
			tableLayoutPanelProcessing.RowStyles.Add(new RowStyle(SizeType.Absolute, 122f));
			tableLayoutPanelProcessing.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			tableLayoutPanelProcessing.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			tableLayoutPanelProcessing.Size = new Size(321, 160);
			tableLayoutPanelProcessing.TabIndex = 4;
			tableLayoutPanelGif.BackColor = Color.White;
			tableLayoutPanelGif.ColumnCount = 3;
			tableLayoutPanelGif.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			tableLayoutPanelGif.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 132f));
			tableLayoutPanelGif.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			tableLayoutPanelGif.Controls.Add(gifPictureBoxLoading, 1, 0);
			tableLayoutPanelGif.Dock = DockStyle.Fill;
			tableLayoutPanelGif.Location = new Point(0, 0);
			tableLayoutPanelGif.Margin = new Padding(0);
			tableLayoutPanelGif.Name = Resources3.StringTable.GetString2(132656);
			tableLayoutPanelGif.RowCount = 1;
			tableLayoutPanelGif.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			tableLayoutPanelGif.Size = new Size(321, 122);
			tableLayoutPanelGif.TabIndex = 0;
			gifPictureBoxLoading.Dock = DockStyle.Fill;
			gifPictureBoxLoading.Image = null;
			gifPictureBoxLoading.Location = new Point(94, 0);
			gifPictureBoxLoading.Margin = new Padding(0);
			gifPictureBoxLoading.Name = Resources3.StringTable.GetString2(132694);
			gifPictureBoxLoading.Size = new Size(132, 122);
			gifPictureBoxLoading.TabIndex = 0;
			gifPictureBoxLoading.TabStop = false;
			labelProcessing.Dock = DockStyle.Top;
			labelProcessing.Font = new Font(Resources3.StringTable.GetString2(65752), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
			labelProcessing.ForeColor = Color.FromArgb(64, 64, 64);
			labelProcessing.Location = new Point(3, 122);
			labelProcessing.Name = Resources3.StringTable.GetString2(132726);
			labelProcessing.Size = new Size(315, 17);
			labelProcessing.TabIndex = 1;
			labelProcessing.Text = Resources3.StringTable.GetString2(132750);
			labelProcessing.TextAlign = ContentAlignment.MiddleCenter;
			tabPageProcessFailed.BackColor = Color.White;
			tabPageProcessFailed.Controls.Add(tableLayoutPanelProcessFailed);
			tabPageProcessFailed.Location = new Point(4, 5);
			tabPageProcessFailed.Name = Resources3.StringTable.GetString2(132776);
			tabPageProcessFailed.Padding = new Padding(2);
			tabPageProcessFailed.Size = new Size(321, 160);
			tabPageProcessFailed.TabIndex = 2;
			tabPageProcessFailed.Text = Resources3.StringTable.GetString2(132796);
			tableLayoutPanelProcessFailed.ColumnCount = 3;
			tableLayoutPanelProcessFailed.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			tableLayoutPanelProcessFailed.ColumnStyles.Add(new ColumnStyle());
			tableLayoutPanelProcessFailed.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			tableLayoutPanelProcessFailed.Controls.Add(flatLabelProcessFailed, 1, 0);
			tableLayoutPanelProcessFailed.Controls.Add(tableLayoutPanelRetry, 1, 1);
			tableLayoutPanelProcessFailed.Dock = DockStyle.Fill;
			tableLayoutPanelProcessFailed.Location = new Point(2, 2);
			tableLayoutPanelProcessFailed.Name = Resources3.StringTable.GetString2(132804);
			tableLayoutPanelProcessFailed.RowCount = 2;
			tableLayoutPanelProcessFailed.RowStyles.Add(new RowStyle(SizeType.Percent, 67.94872f));
			tableLayoutPanelProcessFailed.RowStyles.Add(new RowStyle(SizeType.Percent, 32.05128f));
			tableLayoutPanelProcessFailed.Size = new Size(317, 156);
			tableLayoutPanelProcessFailed.TabIndex = 0;
			flatLabelProcessFailed.BackColor = Color.Transparent;
			flatLabelProcessFailed.StretchImage = true;
			flatLabelProcessFailed.ShowFocusRect = false;
			flatLabelProcessFailed.LabelStyle = FlatLabel.FlatLabelStyle.ImageAboveText;
			flatLabelProcessFailed.DialogResult = DialogResult.None;
			flatLabelProcessFailed.Dock = DockStyle.Fill;
			flatLabelProcessFailed.HoverImage = null;
			flatLabelProcessFailed.Font = new Font(Resources3.StringTable.GetString2(65752), 9f);
			flatLabelProcessFailed.ForeColor = Color.FromArgb(66, 66, 66);
			flatLabelProcessFailed.DisabledForeColor = Color.DarkGray;
			flatLabelProcessFailed.PressedImage = null;
			flatLabelProcessFailed.Location = new Point(57, 3);
			flatLabelProcessFailed.Name = Resources3.StringTable.GetString2(132842);
			flatLabelProcessFailed.BorderColor = Color.Gray;
			flatLabelProcessFailed.NormalImage = ImageResources2.GetBitmap51();
			flatLabelProcessFailed.HoverBackColor = Color.Cornsilk;
			flatLabelProcessFailed.DisabledImage = null;
			flatLabelProcessFailed.AccentColor = Color.FromArgb(235, 94, 71);
			flatLabelProcessFailed.BorderWidth = 2;
			flatLabelProcessFailed.ImageTextSpacing = 10;
			flatLabelProcessFailed.ShowBorder = false;
			flatLabelProcessFailed.Size = new Size(202, 100);
			flatLabelProcessFailed.TabIndex = 0;
			flatLabelProcessFailed.TabStop = false;
			flatLabelProcessFailed.Text = Resources3.StringTable.GetString2(132882);
			flatLabelProcessFailed.CheckedImage = null;
			flatLabelProcessFailed.LineSpacing = 1;
			tableLayoutPanelRetry.ColumnCount = 3;
			tableLayoutPanelRetry.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			tableLayoutPanelRetry.ColumnStyles.Add(new ColumnStyle());
			tableLayoutPanelRetry.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			tableLayoutPanelRetry.Controls.Add(buttonRetry, 1, 1);
			tableLayoutPanelRetry.Location = new Point(57, 109);
			tableLayoutPanelRetry.Name = Resources3.StringTable.GetString2(132904);
			tableLayoutPanelRetry.RowCount = 3;
			tableLayoutPanelRetry.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
			tableLayoutPanelRetry.RowStyles.Add(new RowStyle());
			tableLayoutPanelRetry.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
			tableLayoutPanelRetry.Size = new Size(200, 31);
			tableLayoutPanelRetry.TabIndex = 1;
			buttonRetry.AutoSize = false;
			buttonRetry.BackColor = Color.White;
			buttonRetry.BorderColor = Color.FromArgb(235, 94, 71);
			buttonRetry.HoverBorderColor = Color.FromArgb(255, 99, 71);
			buttonRetry.PressedBorderColor = Color.FromArgb(235, 94, 71);
			buttonRetry.BorderWidth = 1;
			buttonRetry.FillColor = Color.FromArgb(235, 94, 71);
			buttonRetry.ButtonFont = new Font(Resources3.StringTable.GetString2(65752), 9f);
			buttonRetry.DialogResult = DialogResult.None;
			buttonRetry.DisabledColor = Color.FromArgb(204, 204, 204);
			buttonRetry.Font = new Font(Resources3.StringTable.GetString2(65752), 9f);
			buttonRetry.HoverColor = Color.FromArgb(247, 115, 93);
			buttonRetry.Location = new Point(59, 2);
			buttonRetry.Name = Resources3.StringTable.GetString2(132942);
			buttonRetry.PressedColor = Color.FromArgb(222, 84, 61);
			buttonRetry.Radius = 3;
			buttonRetry.ShowBorder = false;
			buttonRetry.Size = new Size(82, 28);
			buttonRetry.TabIndex = 0;
			buttonRetry.TabStop = false;
			buttonRetry.Text = Resources3.StringTable.GetString2(132962);
			buttonRetry.TextColor = Color.White;
			buttonRetry.DisabledTextColor = Color.Gray;
			buttonRetry.HoverTextColor = Color.White;
			buttonRetry.Click += new EventHandler(buttonRetry_Click);
			tabPageDownloadFailed.BackColor = Color.White;
			tabPageDownloadFailed.Controls.Add(tableLayoutPanelDownloadFailed);
			tabPageDownloadFailed.Location = new Point(4, 5);
			tabPageDownloadFailed.Name = Resources3.StringTable.GetString2(132972);
			tabPageDownloadFailed.Padding = new Padding(3);
			tabPageDownloadFailed.Size = new Size(321, 160);
			tabPageDownloadFailed.TabIndex = 3;
			tabPageDownloadFailed.Text = Resources3.StringTable.GetString2(132972);
			tableLayoutPanelDownloadFailed.BackColor = Color.White;
			tableLayoutPanelDownloadFailed.ColumnCount = 1;
			tableLayoutPanelDownloadFailed.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			tableLayoutPanelDownloadFailed.Controls.Add(panelError, 0, 1);
			tableLayoutPanelDownloadFailed.Controls.Add(flatLabelDownloadFailed, 0, 0);
			tableLayoutPanelDownloadFailed.Dock = DockStyle.Fill;
			tableLayoutPanelDownloadFailed.Location = new Point(3, 3);
			tableLayoutPanelDownloadFailed.Margin = new Padding(0);
			tableLayoutPanelDownloadFailed.Name = Resources3.StringTable.GetString2(132992);
			tableLayoutPanelDownloadFailed.RowCount = 2;
			tableLayoutPanelDownloadFailed.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			tableLayoutPanelDownloadFailed.RowStyles.Add(new RowStyle(SizeType.Absolute, 38f));
			tableLayoutPanelDownloadFailed.Size = new Size(315, 154);
			tableLayoutPanelDownloadFailed.TabIndex = 10;
			panelError.Controls.Add(labelError);
			panelError.Location = new Point(3, 119);
			panelError.Name = Resources3.StringTable.GetString2(133030);
			panelError.Size = new Size(307, 32);
			panelError.TabIndex = 9;
			labelError.AutoSize = false;
			labelError.Dock = DockStyle.Fill;
			labelError.Font = new Font(Resources3.StringTable.GetString2(65752), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
			labelError.ForeColor = Color.FromArgb(170, 170, 170);
			labelError.Location = new Point(0, 0);
			labelError.Margin = new Padding(0, 5, 0, 0);
			labelError.Name = Resources3.StringTable.GetString2(133046);
			labelError.Padding = new Padding(2);
			labelError.Size = new Size(307, 32);
			labelError.TabIndex = 4;
			labelError.Text = Resources3.StringTable.GetString2(133078);
			labelError.TextAlign = ContentAlignment.MiddleCenter;
			flatLabelDownloadFailed.BackColor = Color.Transparent;
			flatLabelDownloadFailed.StretchImage = true;
			flatLabelDownloadFailed.ShowFocusRect = false;
			flatLabelDownloadFailed.LabelStyle = FlatLabel.FlatLabelStyle.ImageAboveText;
			flatLabelDownloadFailed.DialogResult = DialogResult.None;
			flatLabelDownloadFailed.Dock = DockStyle.Fill;
			flatLabelDownloadFailed.HoverImage = null;
			flatLabelDownloadFailed.Font = new Font(Resources3.StringTable.GetString2(65752), 9f);
			flatLabelDownloadFailed.ForeColor = Color.FromArgb(66, 66, 66);
			flatLabelDownloadFailed.DisabledForeColor = Color.DarkGray;
			flatLabelDownloadFailed.PressedImage = null;
			flatLabelDownloadFailed.Location = new Point(3, 3);
			flatLabelDownloadFailed.Name = Resources3.StringTable.GetString2(133094);
			flatLabelDownloadFailed.BorderColor = Color.Gray;
			flatLabelDownloadFailed.NormalImage = ImageResources2.GetBitmap51();
			flatLabelDownloadFailed.HoverBackColor = Color.Cornsilk;
			flatLabelDownloadFailed.DisabledImage = null;
			flatLabelDownloadFailed.AccentColor = Color.FromArgb(235, 94, 71);
			flatLabelDownloadFailed.BorderWidth = 2;
			flatLabelDownloadFailed.ImageTextSpacing = 15;
			flatLabelDownloadFailed.ShowBorder = false;
			flatLabelDownloadFailed.Size = new Size(309, 110);
			flatLabelDownloadFailed.TabIndex = 10;
			flatLabelDownloadFailed.TabStop = false;
			flatLabelDownloadFailed.Text = Resources3.StringTable.GetString2(133134);
			flatLabelDownloadFailed.CheckedImage = null;
			flatLabelDownloadFailed.LineSpacing = 1;
			pictureBoxLine.BackColor = Color.FromArgb(255, 58, 24);
			pictureBoxLine.Dock = DockStyle.Bottom;
			pictureBoxLine.Location = new Point(0, 32);
			pictureBoxLine.Name = Resources3.StringTable.GetString2(133156);
			pictureBoxLine.Size = new Size(405, 2);
			pictureBoxLine.TabIndex = 1;
			pictureBoxLine.TabStop = false;
			AutoScaleDimensions = new SizeF(6f, 12f);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.White;
			ClientSize = new Size(329, 200);
			Controls.Add(tabControl);
			Location = new Point(0, 0);
			Name = Resources3.StringTable.GetString2(133186);
			Text = Resources3.StringTable.GetString2(133236);
			Load += new EventHandler(DownloadForm_Load);
			Controls.SetChildIndex(tabControl, 0);
			tabControl.ResumeLayout(false);
			tabPageProgress.ResumeLayout(false);
			tableLayoutPanelProgress.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)flatLabelDownloading).EndInit();
			tabPageProcessing.ResumeLayout(false);
			tableLayoutPanelProcessing.ResumeLayout(false);
			tableLayoutPanelProcessing.PerformLayout();
			tableLayoutPanelGif.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)gifPictureBoxLoading).EndInit();
			tabPageProcessFailed.ResumeLayout(false);
			tableLayoutPanelProcessFailed.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)flatLabelProcessFailed).EndInit();
			tableLayoutPanelRetry.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)buttonRetry).EndInit();
			tabPageDownloadFailed.ResumeLayout(false);
			tableLayoutPanelDownloadFailed.ResumeLayout(false);
			panelError.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)flatLabelDownloadFailed).EndInit();
			((System.ComponentModel.ISupportInitialize)pictureBoxLine).EndInit();
			ResumeLayout(false);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void DownloadFiles(object a)
		{
			// Runs on downloadThread; the index is raised before each call, so it is 1-based while
			// that file downloads.
			currentFileIndex = 0;
			foreach (DownloadFile current in downloadInfo.FileList)
			{
				currentFileIndex++;
				downloader.DownloadFile(FileDownloader.GetSendParam(current.StrUrl, downloadInfo), current.StrLocalFile, false);
			}
		}

		/// <summary>
		/// Only the two failures get a state; success closes the form instead.
		/// </summary>
		private enum DownloadState
		{
			DownloadFailed,
			ProcessFailed
		}

		private delegate HRESULT TryDownloadHandler(bool bIgnoreTips);

		/// <summary>
		/// Matches HandleDownloadResult so it can be posted with BeginInvoke.
		/// </summary>
		private delegate void ShowErrorHandler(string des);

		/// <summary>
		/// Matches GetTemplateType for the synchronous Invoke.
		/// </summary>
		private delegate string GetTemplateTypeHandler();
	}
}
