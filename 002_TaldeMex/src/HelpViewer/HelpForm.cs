/*
 * Shows one shared window that hosts a browser and points it at one of three addresses from
 * SettingsLoader, chosen by a page index. ShowPage creates or reuses that window under a lock and
 * then sets the index. The page loads only after OnLoad has run. After that, index changes and
 * status events from the helper load it again. Browser title changes update the window caption and
 * whether the home button is enabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Animation.Shared;
using App.Common;
using App.Images;
using App.Layout;
using ButtonControls2;
using PowerPointTools2;
using RemoteConfig;
using Resources3;
using TitleBarButtons;
using WebBrowserHost;
using WindowHandles;

namespace HelpViewer
{
	internal class HelpForm : TitleBarForm
	{
		/// <summary>
		/// The lock keeps concurrent callers from creating two windows. A closed (disposed) window
		/// is replaced by a new one.
		/// </summary>
		public static void ShowPage(int pageIndex)
		{
			object obj = HelpForm.syncRoot;
			lock (obj)
			{
				if (HelpForm.instance == null || HelpForm.instance.IsDisposed)
				{
					HelpForm.instance = new HelpForm();
					Point point = PowerPointHelpers.GetActiveWindowCenter();
					HelpForm.instance.Show(new WindowHandleWrapper(AnimationStore.CurrentAnimation.AppHandle));
					// The window is positioned after Show, so this centring on the helper's point
					// replaces the position OnLoad computed.
					HelpForm.instance.Location = new Point(point.X - HelpForm.instance.Width / 2, point.Y - HelpForm.instance.Height / 2);
				}
				else
				{
					HelpForm.instance.BringToFront();
				}
				// Show has already run OnLoad, so loaded is true here and the page loads at once.
				HelpForm.instance.SetPageIndex(pageIndex);
			}
		}

		private string GetVersionUrl()
		{
			return SettingsLoader.GetVersionText();
		}

		private string GetBuildUrl()
		{
			return SettingsLoader.GetBuildText();
		}

		private string GetReleaseUrl()
		{
			return SettingsLoader.GetReleaseText();
		}

		private HelpForm()
		{
			this.InitializeComponent();
			this.Text = StringTable.GetString2(236036);
			this.browser.AddDocumentTitleChanged(new EventHandler(this.Browser_DocumentTitleChanged));
			this.browser.AddDocumentCompleted(new WebBrowserDocumentCompletedEventHandler(this.Browser_DocumentCompleted));
			this.homeButton.Click += this.HomeButton_Click;
			this.HelpToolTip.SetToolTip(this.homeButton, StringTable.GetString2(236036));
			this.UpdateButtons();
			PowerPointHelpers.GetInstance().AddStatusChanged(new EventHandler(this.PowerPoint_StatusChanged));
		}

		private void Browser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
		}

		/// <summary>
		/// Undoes the constructor's subscription so a closed window stops reloading on status
		/// changes.
		/// </summary>
		protected override void afterClose()
		{
			PowerPointHelpers.GetInstance().RemoveStatusChanged(new EventHandler(this.PowerPoint_StatusChanged));
			base.afterClose();
		}

		/// <summary>
		/// Any exception from LoadPage is swallowed so the status event never propagates it.
		/// </summary>
		private void PowerPoint_StatusChanged(object sender, EventArgs e)
		{
			try
			{
				this.LoadPage();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Always goes to the index-0 address and leaves pageIndex unchanged.
		/// </summary>
		private void HomeButton_Click(object sender, EventArgs e)
		{
			string source = this.GetVersionUrl();
			if (this.browser.Url == null)
			{
				this.browser.Url = new Uri(source);
				return;
			}
			this.browser.NavigateTo(source);
		}

		protected override void buttonRefresh_Click(object sender, EventArgs e)
		{
			base.buttonRefresh_Click(sender, e);
			this.browser.Refresh();
		}

		private void UpdateButtons()
		{
			string text = this.browser.GetDocumentTitle();
			// If the title contains the caption string, the home button is disabled. Any other
			// title, including an empty one, enables it.
			bool titleHasCaption = !string.IsNullOrEmpty(text) && text.IndexOf(StringTable.GetString2(236036)) >= 0;
			if (titleHasCaption)
			{
				this.ClearButtons();
				this.SetButtonVisible(ButtonKind.Help, false);
				this.SetButtonState(this.homeButton, false);
				this.SetButtonVisible(ButtonKind.Close, true);
				this.SetButtonVisible(ButtonKind.Refresh, true);
				this.LayoutButtons();
			}
			else
			{
				this.ClearButtons();
				this.SetButtonVisible(ButtonKind.Help, false);
				this.SetButtonState(this.homeButton, true);
				this.SetButtonVisible(ButtonKind.Close, true);
				this.SetButtonVisible(ButtonKind.Refresh, true);
				this.LayoutButtons();
			}
		}

		private void Browser_DocumentTitleChanged(object sender, EventArgs e)
		{
			this.Text = this.browser.GetDocumentTitle();
			this.UpdateButtons();
		}

		/// <summary>
		/// Before OnLoad this only stores the index, and OnLoad loads it later.
		/// </summary>
		public void SetPageIndex(int pageIndex)
		{
			this.pageIndex = pageIndex;
			if (this.loaded)
			{
				this.LoadPage();
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			this.loaded = true;
			this.LoadPage();
			// Shifts the form by half the spare work area. For example, a 1920-wide area and a
			// 917-wide form add 501 to Left.
			this.Left = this.Location.X + (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;
			this.Top = this.Location.Y + (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
		}

		/// <summary>
		/// Indexes outside 0 to 2 leave url empty, so new Uri throws UriFormatException.
		/// </summary>
		private void LoadPage()
		{
			string url = "";
			switch (this.pageIndex)
			{
			case 0:
				url = this.GetVersionUrl();
				break;
			case 1:
				url = this.GetBuildUrl();
				break;
			case 2:
				url = this.GetReleaseUrl();
				break;
			}
			// The first navigation assigns Url. Later ones go through NavigateTo.
			if (this.browser.Url == null)
			{
				this.browser.Url = new Uri(url);
				return;
			}
			this.browser.NavigateTo(url);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.browser = new BrowserControl();
			this.contentPanel = new DesignPanel();
			this.homeButton = new StatefulButton();
			this.contentPanel.SuspendLayout();
			base.SuspendLayout();
			this.browser.Dock = DockStyle.Fill;
			this.browser.Location = new Point(12, 10);
			this.browser.Margin = new Padding(0);
			this.browser.MinimumSize = new Size(20, 20);
			this.browser.Name = StringTable.GetString2(146902);
			this.browser.ScrollBarsEnabled = false;
			this.browser.Size = new Size(893, 552);
			this.browser.TabIndex = 2;
			this.contentPanel.DrawBottomLine = true;
			this.contentPanel.BorderColor = Color.FromArgb(216, 216, 216);
			this.contentPanel.DrawLeftLine = true;
			this.contentPanel.DrawRightLine = true;
			this.contentPanel.DrawTopLine = true;
			this.contentPanel.ShowBorder = false;
			this.contentPanel.BorderWidth = 2;
			this.contentPanel.Controls.Add(this.homeButton);
			this.contentPanel.Controls.Add(this.browser);
			this.contentPanel.Dock = DockStyle.Fill;
			this.contentPanel.Location = new Point(0, 31);
			this.contentPanel.Margin = new Padding(0);
			this.contentPanel.Name = StringTable.GetString2(144194);
			this.contentPanel.BottomBorderOffset = 0;
			this.contentPanel.RightBorderOffset = 0;
			this.contentPanel.Padding = new Padding(12, 10, 12, 10);
			this.contentPanel.Size = new Size(917, 572);
			this.contentPanel.TabIndex = 3;
			this.homeButton.BackgroundImage = ImageResources2.GetImage35();
			this.homeButton.BackgroundImageLayout = ImageLayout.Zoom;
			this.homeButton.DisabledImage = ImageResources2.GetImage35();
			this.homeButton.HoverImage = ImageResources2.GetHomeHoverImage();
			this.homeButton.NormalImage = ImageResources2.GetImage35();
			this.homeButton.PressedImage = ImageResources2.GetHomePressedImage();
			this.homeButton.DisabledBorderColor = Color.White;
			this.homeButton.DisabledBackColor = Color.Transparent;
			this.homeButton.FlatAppearance.BorderColor = Color.White;
			this.homeButton.FlatAppearance.BorderSize = 0;
			this.homeButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
			this.homeButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
			this.homeButton.FlatStyle = FlatStyle.Flat;
			this.homeButton.ForeColor = Color.Transparent;
			this.homeButton.HoverBorderColor = Color.White;
			this.homeButton.HoverBackColor = Color.Transparent;
			this.homeButton.Location = new Point(866, 20);
			this.homeButton.Margin = new Padding(0);
			this.homeButton.Name = StringTable.GetString2(156682);
			this.homeButton.NormalBorderColor = Color.White;
			this.homeButton.NormalBackColor = Color.Transparent;
			this.homeButton.PressedBorderColor = Color.White;
			this.homeButton.PressedBackColor = Color.Transparent;
			this.homeButton.ShowBorder = false;
			this.homeButton.ShowBackColor = false;
			this.homeButton.Size = new Size(16, 16);
			this.homeButton.TabIndex = 5;
			this.homeButton.UseVisualStyleBackColor = false;
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(917, 603);
			base.Controls.Add(this.contentPanel);
			base.Location = new Point(0, 0);
			base.Name = StringTable.GetString2(236048);
			base.Controls.SetChildIndex(this.contentPanel, 0);
			this.contentPanel.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		static HelpForm()
		{
			HelpForm.instance = null;
			HelpForm.syncRoot = new object();
		}

		private static HelpForm instance;

		private static object syncRoot;

		/// <summary>
		/// Set only in OnLoad. It keeps SetPageIndex from loading before the form exists on screen.
		/// </summary>
		private bool loaded;

		private int pageIndex;

		private IContainer components;

		private BrowserControl browser;

		private DesignPanel contentPanel;

		private StatefulButton homeButton;
	}
}
