/*
 * Hosts a set of library pages inside a panel, switching between them through a page strip at the
 * top and a footer with action, menu and link buttons. ShowPage is the central path: it empties
 * the host panel, builds a page by reflection the first time its name is shown, caches it in
 * pages, hands it any queued parameters, then docks it and calls OnShowLibrary. Outside callers
 * reach the cached pages by name through ShowLibrary, DeliverParameters, BroadcastEvent and
 * WebRequire. The action button's images, tooltip, enabled state and click behaviour all follow
 * currentLibraryName, which ShowPage refreshes through UpdateActionButton. The isSelectingPage
 * flag stops the strip's own selection event from re-entering ShowPage while ShowPage is updating
 * the strip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using AnimationSettings2;
using App.Animation.Shared;
using App.Images;
using App.Layout;
using ArtPicker;
using Bootstrap;
using ButtonControls2;
using Dialogs3;
using Hashing;
using Labels;
using LibraryNavigation;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Win32;
using TaldeMex.PersonalDesignLib;
using PowerPointTools2;
using SyvoMex;
using static SyvoMex.TaldeMex;
using RegistryAccess;
using RemoteConfig;
using Resources3;
using Telemetry.Usage;
using WebPanelModules;
using WebViewBase;
using Font = System.Drawing.Font;

namespace LibraryPanels
{
	internal partial class LibraryHostPanel : UserControl, ILibraryContainer
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LibraryHostPanel()
		{
			StartupHelper.EnsureInitialized();
			// Both dictionaries must exist before the try block below, because ShowPage reads and
			// writes them while showing the first page.
			this.pages = new Dictionary<string, BrowserHostControl>();
			this.pendingParameters = new Dictionary<string, string>();
			this.InitializeComponent();
			// Any failure while building the strip or showing the first page is swallowed, so the
			// control still finishes construction and still runs RegisterEventHandlers, possibly
			// with no strip.
			try
			{
				this.mainLayout.BackColor = Color.White;
				this.pageHostPanel.BorderStyle = BorderStyle.None;
				// The second argument is true only when the running application type is APP_WPS.
				this.pageStrip = new GroupPageStrip(typeof(DesignLibraryConfig), AnimationStore.CurrentAnimation.AppType == ApplicationType.APP_WPS, true);
				this.pageStrip.Dock = DockStyle.Fill;
				this.pageStrip.Font = new Font(StringTable.GetString2(65752), 10.5f);
				this.pageStrip.Location = new Point(0, 0);
				this.pageStrip.Margin = new Padding(0);
				this.pageStrip.Name = StringTable.GetString2(158874);
				this.pageStrip.TabIndex = 1;
				// The strip goes in row 0 of mainLayout, the fixed 71-pixel row; row 1 holds
				// pageHostPanel and row 2 holds the footer.
				this.mainLayout.Controls.Add(this.pageStrip, 0, 0);
				TaldeMex.PersonalDesignLib.attLibPage page = this.pageStrip.GetSelectPage();
				// Shows whichever page the strip reports as selected, with an empty parameter
				// string.
				this.ShowPage(page, "");
			}
			catch
			{
			}
			this.RegisterEventHandlers();
			// Clears the title text that InitializeComponent assigned.
			this.titleLabel.Text = "";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		~LibraryHostPanel()
		{
			// Any exception while disposing the cached pages is ignored, which also ends the loop
			// early.
			if (this.pages != null)
			{
				try
				{
					foreach (BrowserHostControl pageControl in this.pages.Values)
					{
						pageControl.Dispose();
					}
				}
				catch
				{
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSelectionChanged(Selection selection)
		{
			// The selection argument is not read; the current shape range is fetched again, and
			// every cached page is told whether anything is selected.
			ShapeRange shapeRange = PowerPointHelpers.GetSelectedShapeRange();
			if (shapeRange != null)
			{
				this.BroadcastEvent(BrowserHostControl.BrowserEventKind.msoShapeSelect, "");
				return;
			}
			this.BroadcastEvent(BrowserHostControl.BrowserEventKind.msoShapeNoSelect, "");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPageStripSelectionChanged(object sender, EventArgs e)
		{
			// ShowPage sets isSelectingPage around its call to ShowPagesInGroup, so a selection
			// change raised by that call is ignored here rather than showing the page a second
			// time.
			if (!this.isSelectingPage)
			{
				TaldeMex.PersonalDesignLib.attLibPage attLibPage = this.pageStrip.GetSelectPage();
				this.ShowPage(attLibPage, "");
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool ShowPage(TaldeMex.PersonalDesignLib.attLibPage page, string strParm = "")
		{
			bool result = false;
			string name = (page == null) ? "" : page.Name;
			// Removed controls stay in the pages cache and are reused on later visits, so they are
			// hidden and detached rather than disposed.
			foreach (Control control in this.pageHostPanel.Controls)
			{
				control.Visible = false;
			}
			this.pageHostPanel.Controls.Clear();
			// For a null page the name becomes an empty string, currentPage stays null and the
			// method returns false.
			this.currentLibraryName = name;
			this.currentPage = null;
			if (page != null)
			{
				BrowserHostControl pageControl;
				// A page is created only on its first visit. AnimationTaskPane and ArtPickerPanel
				// get a single false constructor argument, and other types use the parameterless
				// constructor. If the created object is not a BrowserHostControl, or PageType is
				// null, null is cached under the name, and later visits reuse that null and return
				// false.
				if (!this.pages.ContainsKey(name))
				{
					Type pageType = page.PageType;
					pageControl = null;
					if (pageType != null)
					{
						pageControl = ((pageType == typeof(AnimationTaskPane) || pageType == typeof(ArtPickerPanel)) ? (Activator.CreateInstance(pageType, new object[]
						{
							false
						}) as BrowserHostControl) : (Activator.CreateInstance(pageType) as BrowserHostControl));
					}
					this.pages.Add(name, pageControl);
					// Queued parameters are delivered only here, right after creation and before
					// OnShowLibrary runs.
					if (pageControl != null && this.pendingParameters.ContainsKey(name))
					{
						pageControl.OnReciveParms(this.pendingParameters[name]);
						this.pendingParameters.Remove(name);
					}
				}
				else
				{
					pageControl = this.pages[name];
				}
				this.currentPage = pageControl;
				if (pageControl != null)
				{
					pageControl.Visible = true;
					this.pageHostPanel.Controls.Add(pageControl);
					// The bridge is set again on every show, not only on creation.
					pageControl.SetBridge(this);
					pageControl.Dock = DockStyle.Fill;
					pageControl.OnShowLibrary(strParm);
					result = true;
				}
				// Guards the strip update so that OnPageStripSelectionChanged does not call back
				// into this method.
				this.isSelectingPage = true;
				this.pageStrip.ShowPagesInGroup(name);
				this.isSelectingPage = false;
			}
			// The footer button is refreshed only when a control was actually shown.
			if (result)
			{
				this.UpdateActionButton(name);
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateActionButton(string name)
		{
			this.currentLibraryName = name;
			// Four library names switch the button into action mode; any other name gets the
			// download images and tooltip. For example, when the name equals string 158978, the
			// button shows the action images, uses tooltip 159024, and is always enabled.
			if (this.currentLibraryName == StringTable.GetString2(158910) || this.currentLibraryName == StringTable.GetString2(158944) || this.currentLibraryName == StringTable.GetString2(158978) || this.currentLibraryName == StringTable.GetString2(102164))
			{
				this.isActionMode = true;
				this.actionButton.HoverImage = ImageResources2.LoadActionHoverImage();
				this.actionButton.NormalImage = ImageResources2.LoadActionImage();
				this.actionButton.PressedImage = ImageResources2.LoadActionHoverImage();
				this.actionButton.BackgroundImage = (Image)ImageResources2.LoadActionImage();
				this.actionButton.DisabledImage = ImageResources2.LoadActionImage();
				if (this.currentLibraryName == StringTable.GetString2(158910) || this.currentLibraryName == StringTable.GetString2(158944))
				{
					this.toolTip.SetToolTip(this.actionButton, StringTable.GetString2(159012));
				}
				else if (this.currentLibraryName == StringTable.GetString2(158978))
				{
					this.toolTip.SetToolTip(this.actionButton, StringTable.GetString2(159024));
				}
				else if (this.currentLibraryName == StringTable.GetString2(102164))
				{
					this.toolTip.SetToolTip(this.actionButton, StringTable.GetString2(159038));
				}
			}
			else
			{
				this.isActionMode = false;
				this.actionButton.HoverImage = ImageResources2.LoadDownloadHoverImage();
				this.actionButton.NormalImage = ImageResources2.LoadDownloadImage();
				this.actionButton.PressedImage = ImageResources2.LoadDownloadHoverImage();
				this.actionButton.BackgroundImage = (Image)ImageResources2.LoadDownloadImage();
				this.actionButton.DisabledImage = ImageResources2.LoadDownloadImage();
				this.toolTip.SetToolTip(this.actionButton, StringTable.GetString2(159050));
			}
			this.UpdateActionButtonEnabled();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateActionButtonEnabled()
		{
			// The first two action names enable the button only when the selection holds main
			// animations. The fourth name enables it only when some shape range is selected. The
			// third name and every non-action name are always enabled.
			if (this.currentLibraryName == StringTable.GetString2(158910) || this.currentLibraryName == StringTable.GetString2(158944))
			{
				this.actionButton.Enabled = PowerPointHelpers.HasMainAnimationsInSelection();
				return;
			}
			if (this.currentLibraryName == StringTable.GetString2(158978))
			{
				this.actionButton.Enabled = true;
				return;
			}
			if (this.currentLibraryName == StringTable.GetString2(102164))
			{
				ShapeRange shapeRange = PowerPointHelpers.GetSelectedShapeRange();
				this.actionButton.Enabled = (shapeRange != null);
				return;
			}
			this.actionButton.Enabled = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPrefixLinkClick(object sender, EventArgs e)
		{
			// Opens the target returned by SettingsLoader through the shell, then records a usage
			// event.
			Process.Start(SettingsLoader.GetPrefixLabel());
			UsageTracker.GetInstance().Record(StringTable.GetString2(159062), StringTable.GetString2(159070), StringTable.GetString2(72318), StringTable.GetString2(159080));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowDownloadPrompt(object sender, EventArgs e)
		{
			UsageTracker.GetInstance().Record(StringTable.GetString2(159062), StringTable.GetString2(159098), StringTable.GetString2(72318), StringTable.GetString2(159108));
			// Only an OK result continues. On the first run the default value is stored encoded
			// under HKCU; on later runs the stored value is decoded and used instead, so an edited
			// registry value replaces the default.
			if (MessageDisplay.Show2(StringTable.GetString2(159130), null, StringTable.GetString2(159210), MessageDisplay.MessageButtons.OK, false, true, StringTable.GetString2(159222), StringTable.GetString2(55922), -1, false, "", false, MessageDisplay.MessageIcon.Information, StringTable.GetString2(159234), false) == DialogResult.OK)
			{
				string text = StringTable.GetString2(159278);
				RegistryHelper registry = RegistryHelper.GetInstance();
				if (!registry.ValueExists(Registry.CurrentUser, StringTable.GetString2(107422), StringTable.GetString2(159300)))
				{
					registry.SetValue(Registry.CurrentUser, StringTable.GetString2(107422), StringTable.GetString2(159300), FileHashHelper.Encode(text), RegistryValueKind.String);
				}
				else
				{
					text = FileHashHelper.Decode(registry.GetValue(Registry.CurrentUser, StringTable.GetString2(107422), StringTable.GetString2(159300)));
				}
				// The chosen value is inserted into a format string and launched through the
				// shell.
				Process.Start(string.Format(StringTable.GetString2(159316), text));
				UsageTracker.GetInstance().Record(StringTable.GetString2(159062), StringTable.GetString2(159424), StringTable.GetString2(72318), StringTable.GetString2(159434));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnActionButtonClick(object sender, EventArgs e)
		{
			// Outside action mode the button opens the download prompt and then records a separate
			// usage event.
			if (!this.isActionMode)
			{
				this.ShowDownloadPrompt(null, EventArgs.Empty);
				UsageTracker.GetInstance().Record(StringTable.GetString2(159062), StringTable.GetString2(159530), StringTable.GetString2(72318), StringTable.GetString2(159540));
				return;
			}
			// For the first two action names nothing happens unless the selection holds main
			// animations, which matches the rule in UpdateActionButtonEnabled.
			if (this.currentLibraryName == StringTable.GetString2(158910) || this.currentLibraryName == StringTable.GetString2(158944))
			{
				if (PowerPointHelpers.HasMainAnimationsInSelection())
				{
					this.ShowLibrary(StringTable.GetString2(159456), StringTable.GetString2(134032));
					return;
				}
			}
			else if (this.currentLibraryName == StringTable.GetString2(158978))
			{
				// A selected picture is forwarded directly; otherwise the user picks one or more
				// files. Cancelling the dialog does nothing.
				ShapeRange shapeRange = PowerPointHelpers.GetSelectedShapeRange();
				if (shapeRange != null && shapeRange.Type == MsoShapeType.msoPicture)
				{
					this.ShowLibrary(StringTable.GetString2(159456), StringTable.GetString2(68676));
					return;
				}
				System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
				openFileDialog.Filter = StringTable.GetString2(159494);
				openFileDialog.Multiselect = true;
				if (openFileDialog.ShowDialog() == DialogResult.OK)
				{
					// With one file the separator string is prepended to its path. With several
					// files the separator goes only between paths, so files a and b give "a" +
					// separator + "b".
					string strParm = (openFileDialog.FileNames.Length == 1) ? (StringTable.GetString2(60816) + openFileDialog.FileNames[0]) : string.Join(StringTable.GetString2(60816), openFileDialog.FileNames);
					this.ShowLibrary(StringTable.GetString2(159456), strParm);
					return;
				}
			}
			else if (this.currentLibraryName == StringTable.GetString2(102164) && PowerPointHelpers.GetSelectedShapeRange() != null)
			{
				this.ShowLibrary(StringTable.GetString2(159456), StringTable.GetString2(159520));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnMenuButtonClick(object sender, EventArgs e)
		{
			// Places the menu above the button by taking the button's top-left corner in screen
			// coordinates and subtracting the menu height, which the designer sets to 55.
			Point location = this.menuButton.Parent.PointToScreen(this.menuButton.Location);
			location.Y -= this.moreMenu.Height;
			this.moreMenu.Show(location);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnExternalToolClick(object sender, EventArgs e)
		{
			string message = StringTable.GetString2(159558);
			string tipText = StringTable.GetString2(159718);
			if (MessageDisplay.Show2(message, null, StringTable.GetString2(159768), MessageDisplay.MessageButtons.OK, false, true, StringTable.GetString2(159780), StringTable.GetString2(55922), -1, false, "", false, MessageDisplay.MessageIcon.Information, tipText, false) == DialogResult.OK)
			{
				// Uses the same store-once, then read-back registry pattern as ShowDownloadPrompt,
				// but launches the resulting value directly instead of formatting it.
				string launchTarget = StringTable.GetString2(159792);
				string valueName = StringTable.GetString2(159860);
				RegistryHelper registry = RegistryHelper.GetInstance();
				if (!registry.ValueExists(Registry.CurrentUser, StringTable.GetString2(107422), valueName))
				{
					registry.SetValue(Registry.CurrentUser, StringTable.GetString2(107422), valueName, FileHashHelper.Encode(launchTarget), RegistryValueKind.String);
				}
				else
				{
					launchTarget = FileHashHelper.Decode(registry.GetValue(Registry.CurrentUser, StringTable.GetString2(107422), valueName));
				}
				Process.Start(launchTarget);
				UsageTracker.GetInstance().Record(StringTable.GetString2(159062), StringTable.GetString2(159878), StringTable.GetString2(72318), StringTable.GetString2(159080));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFooterLinkClick(object sender, EventArgs e)
		{
			Process.Start(SettingsLoader.GetFooterLabel());
			UsageTracker.GetInstance().Record(StringTable.GetString2(159062), StringTable.GetString2(159888), StringTable.GetString2(72318), StringTable.GetString2(159898));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSeparatorLinkClick(object sender, EventArgs e)
		{
			Process.Start(SettingsLoader.GetSeparatorLabel());
			UsageTracker.GetInstance().Record(StringTable.GetString2(159062), StringTable.GetString2(159916), StringTable.GetString2(72318), StringTable.GetString2(159926));
		}

		/// <summary>
		/// Holds the name last passed to ShowPage or UpdateActionButton; it is an empty string
		/// after a null page.
		/// </summary>
		public string CurrentLibraryName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.currentLibraryName;
			}
		}

		/// <summary>
		/// This is null when no page is shown or when the page's control could not be created.
		/// </summary>
		public BrowserHostControl CurrentPage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.currentPage;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool ShowLibrary(string name, string strParm)
		{
			// An unknown name returns false without touching the host panel.
			TaldeMex.PersonalDesignLib.attLibPage attLibPage = this.pageStrip.FindPage(name);
			return attLibPage != null && this.ShowPage(attLibPage, strParm);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool DeliverParameters(string name, string strParm, bool ReinitWhenInited = false)
		{
			// A null or empty name returns false. An existing non-null page receives the
			// parameters at once and the method returns true. Otherwise, when ReinitWhenInited is
			// set, the parameters are queued, the last value winning, for ShowPage to deliver on
			// creation, and the method still returns false.
			if (!string.IsNullOrEmpty(name))
			{
				if (this.pages.ContainsKey(name) && this.pages[name] != null)
				{
					this.pages[name].OnReciveParms(strParm);
					return true;
				}
				if (ReinitWhenInited)
				{
					if (!this.pendingParameters.ContainsKey(name))
					{
						this.pendingParameters.Add(name, strParm);
					}
					else
					{
						this.pendingParameters[name] = strParm;
					}
				}
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool HasPage(string name)
		{
			// This is also true for a name whose cached control is null.
			return !string.IsNullOrEmpty(name) && this.pages.ContainsKey(name);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void BroadcastEvent(BrowserHostControl.BrowserEventKind e, string args)
		{
			// Every non-null cached page receives the event, whether or not it is currently shown.
			foreach (BrowserHostControl pageControl in this.pages.Values)
			{
				if (pageControl != null)
				{
					pageControl.OnReciveEvent(e, args);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string WebRequire(string url, string data)
		{
			// Each non-null page is queried in dictionary order, and each answer overwrites the
			// previous one. The loop stops at the first page that sets useGet, so the result comes
			// from that page, from the last page queried, or is an empty string when there are no
			// pages.
			string result = "";
			bool useGet = false;
			foreach (BrowserHostControl pageControl in this.pages.Values)
			{
				if (pageControl != null)
				{
					result = pageControl.OnWebReuqire(url, data, out useGet);
				}
				if (useGet)
				{
					break;
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnHostVisibleChanged(object sender, EventArgs e)
		{
			// A usage event is recorded only when the control becomes visible, not when it is
			// hidden.
			if (this.Visible)
			{
				UsageTracker.GetInstance().Record(StringTable.GetString2(159948), StringTable.GetString2(159956), StringTable.GetString2(72318), StringTable.GetString2(159966));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			// Cached pages are disposed even when they are not currently parented to
			// pageHostPanel, because removed pages are kept only in the dictionary.
			if (disposing && this.pages != null)
			{
				foreach (BrowserHostControl pageControl in this.pages.Values)
				{
					if (pageControl != null)
					{
						pageControl.Dispose();
					}
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the designer layout. mainLayout has three rows of 71 pixels, fill, and 35 pixels.
		/// The footer has three columns of 99 pixels, fill, and 120 pixels: the menu and action
		/// buttons sit on the left, the title in the middle, and the three link buttons on the
		/// right, each wired to its click handler.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			this.components = new Container();
			this.mainLayout = new TableLayoutPanel();
			this.footerPanel = new DesignPanel();
			this.footerLayout = new TableLayoutPanel();
			this.rightButtonsLayout = new TableLayoutPanel();
			this.externalToolButtonPanel = new Panel();
			this.externalToolButton = new StatefulButton();
			this.separatorLinkPanel = new Panel();
			this.separatorLinkButton = new StatefulButton();
			this.footerLinkPanel = new Panel();
			this.footerLinkButton = new StatefulButton();
			this.titleLayout = new TableLayoutPanel();
			this.titleLabel = new DefaultLabel();
			this.leftButtonsLayout = new TableLayoutPanel();
			this.actionButtonPanel = new Panel();
			this.actionButton = new StatefulButton();
			this.menuButtonPanel = new Panel();
			this.menuButton = new StatefulButton();
			this.pageHostPanel = new Panel();
			this.moreMenu = new ContextMenuStrip(this.components);
			this.prefixLinkMenuItem = new ToolStripMenuItem();
			this.extraMenuItem = new ToolStripMenuItem();
			this.toolTip = new ToolTip(this.components);
			this.mainLayout.SuspendLayout();
			this.footerPanel.SuspendLayout();
			this.footerLayout.SuspendLayout();
			this.rightButtonsLayout.SuspendLayout();
			this.externalToolButtonPanel.SuspendLayout();
			this.separatorLinkPanel.SuspendLayout();
			this.footerLinkPanel.SuspendLayout();
			this.titleLayout.SuspendLayout();
			this.leftButtonsLayout.SuspendLayout();
			this.actionButtonPanel.SuspendLayout();
			this.menuButtonPanel.SuspendLayout();
			this.moreMenu.SuspendLayout();
			base.SuspendLayout();
			this.mainLayout.ColumnCount = 1;
			this.mainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			this.mainLayout.Controls.Add(this.footerPanel, 0, 2);
			this.mainLayout.Controls.Add(this.pageHostPanel, 0, 1);
			this.mainLayout.Dock = DockStyle.Fill;
			this.mainLayout.Location = new Point(0, 0);
			this.mainLayout.Margin = new Padding(0);
			this.mainLayout.Name = StringTable.GetString2(159988);
			this.mainLayout.RowCount = 3;
			this.mainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 71f));
			this.mainLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			this.mainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 35f));
			this.mainLayout.Size = new Size(365, 575);
			this.mainLayout.TabIndex = 0;
			this.footerPanel.BackColor = Color.Transparent;
			this.footerPanel.BackgroundImageLayout = ImageLayout.Stretch;
			this.footerPanel.DrawBottomLine = false;
			this.footerPanel.BorderColor = Color.FromArgb(236, 236, 236);
			this.footerPanel.DrawLeftLine = false;
			this.footerPanel.DrawRightLine = false;
			this.footerPanel.DrawTopLine = true;
			this.footerPanel.ShowBorder = true;
			this.footerPanel.BorderWidth = 2;
			this.footerPanel.Controls.Add(this.footerLayout);
			this.footerPanel.Dock = DockStyle.Bottom;
			this.footerPanel.Location = new Point(0, 540);
			this.footerPanel.Margin = new Padding(0);
			this.footerPanel.Name = StringTable.GetString2(160032);
			this.footerPanel.BottomBorderOffset = 0;
			this.footerPanel.RightBorderOffset = 2;
			this.footerPanel.Size = new Size(365, 35);
			this.footerPanel.TabIndex = 2;
			this.footerLayout.BackColor = Color.FromArgb(247, 247, 247);
			this.footerLayout.ColumnCount = 3;
			this.footerLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 99f));
			this.footerLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			this.footerLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120f));
			this.footerLayout.Controls.Add(this.rightButtonsLayout, 2, 0);
			this.footerLayout.Controls.Add(this.titleLayout, 1, 0);
			this.footerLayout.Controls.Add(this.leftButtonsLayout, 0, 0);
			this.footerLayout.Dock = DockStyle.Fill;
			this.footerLayout.Location = new Point(0, 0);
			this.footerLayout.Name = StringTable.GetString2(132414);
			this.footerLayout.RowCount = 1;
			this.footerLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			this.footerLayout.Size = new Size(365, 35);
			this.footerLayout.TabIndex = 0;
			this.rightButtonsLayout.ColumnCount = 6;
			this.rightButtonsLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 26f));
			this.rightButtonsLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			this.rightButtonsLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 26f));
			this.rightButtonsLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 12f));
			this.rightButtonsLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 26f));
			this.rightButtonsLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 12f));
			this.rightButtonsLayout.Controls.Add(this.externalToolButtonPanel, 4, 1);
			this.rightButtonsLayout.Controls.Add(this.separatorLinkPanel, 0, 1);
			this.rightButtonsLayout.Controls.Add(this.footerLinkPanel, 2, 1);
			this.rightButtonsLayout.Dock = DockStyle.Fill;
			this.rightButtonsLayout.Location = new Point(248, 3);
			this.rightButtonsLayout.Name = StringTable.GetString2(132992);
			this.rightButtonsLayout.RowCount = 3;
			this.rightButtonsLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 3f));
			this.rightButtonsLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			this.rightButtonsLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 3f));
			this.rightButtonsLayout.Size = new Size(114, 29);
			this.rightButtonsLayout.TabIndex = 0;
			this.externalToolButtonPanel.Controls.Add(this.externalToolButton);
			this.externalToolButtonPanel.Dock = DockStyle.Fill;
			this.externalToolButtonPanel.Location = new Point(76, 3);
			this.externalToolButtonPanel.Margin = new Padding(0);
			this.externalToolButtonPanel.Name = StringTable.GetString2(160066);
			this.externalToolButtonPanel.Padding = new Padding(4, 4, 4, 4);
			this.externalToolButtonPanel.Size = new Size(26, 23);
			this.externalToolButtonPanel.TabIndex = 1;
			this.externalToolButton.BackgroundImage = (Image)ImageResources2.GetImage16();
			this.externalToolButton.BackgroundImageLayout = ImageLayout.Zoom;
			this.externalToolButton.DisabledImage = null;
			this.externalToolButton.HoverImage = ImageResources2.GetImage152();
			this.externalToolButton.NormalImage = ImageResources2.GetImage16();
			this.externalToolButton.PressedImage = ImageResources2.GetImage172();
			this.externalToolButton.DisabledBorderColor = Color.White;
			this.externalToolButton.DisabledBackColor = Color.Transparent;
			this.externalToolButton.Dock = DockStyle.Fill;
			this.externalToolButton.FlatAppearance.BorderColor = SystemColors.Control;
			this.externalToolButton.FlatAppearance.BorderSize = 0;
			this.externalToolButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
			this.externalToolButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
			this.externalToolButton.FlatStyle = FlatStyle.Flat;
			this.externalToolButton.ForeColor = Color.Transparent;
			this.externalToolButton.HoverBorderColor = Color.White;
			this.externalToolButton.HoverBackColor = Color.Transparent;
			this.externalToolButton.Location = new Point(4, 4);
			this.externalToolButton.Margin = new Padding(0);
			this.externalToolButton.Name = StringTable.GetString2(160082);
			this.externalToolButton.NormalBorderColor = Color.White;
			this.externalToolButton.NormalBackColor = Color.Transparent;
			this.externalToolButton.PressedBorderColor = Color.White;
			this.externalToolButton.PressedBackColor = Color.Transparent;
			this.externalToolButton.ShowBorder = false;
			this.externalToolButton.ShowBackColor = false;
			this.externalToolButton.Size = new Size(18, 15);
			this.externalToolButton.TabIndex = 3;
			this.toolTip.SetToolTip(this.externalToolButton, StringTable.GetString2(159780));
			this.externalToolButton.UseVisualStyleBackColor = true;
			this.externalToolButton.Click += this.OnExternalToolClick;
			this.separatorLinkPanel.Controls.Add(this.separatorLinkButton);
			this.separatorLinkPanel.Dock = DockStyle.Fill;
			this.separatorLinkPanel.Location = new Point(0, 3);
			this.separatorLinkPanel.Margin = new Padding(0);
			this.separatorLinkPanel.Name = StringTable.GetString2(133030);
			this.separatorLinkPanel.Padding = new Padding(4, 4, 4, 4);
			this.separatorLinkPanel.Size = new Size(26, 23);
			this.separatorLinkPanel.TabIndex = 0;
			this.separatorLinkButton.BackgroundImage = (Image)ImageResources2.LoadSeparatorLinkImage();
			this.separatorLinkButton.BackgroundImageLayout = ImageLayout.Zoom;
			this.separatorLinkButton.DisabledImage = null;
			this.separatorLinkButton.HoverImage = ImageResources2.LoadImage26();
			this.separatorLinkButton.NormalImage = ImageResources2.LoadSeparatorLinkImage();
			this.separatorLinkButton.PressedImage = ImageResources2.LoadImage28();
			this.separatorLinkButton.DisabledBorderColor = Color.White;
			this.separatorLinkButton.DisabledBackColor = Color.Transparent;
			this.separatorLinkButton.Dock = DockStyle.Fill;
			this.separatorLinkButton.FlatAppearance.BorderColor = SystemColors.Control;
			this.separatorLinkButton.FlatAppearance.BorderSize = 0;
			this.separatorLinkButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
			this.separatorLinkButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
			this.separatorLinkButton.FlatStyle = FlatStyle.Flat;
			this.separatorLinkButton.ForeColor = Color.Transparent;
			this.separatorLinkButton.HoverBorderColor = Color.White;
			this.separatorLinkButton.HoverBackColor = Color.Transparent;
			this.separatorLinkButton.Location = new Point(4, 4);
			this.separatorLinkButton.Margin = new Padding(0);
			this.separatorLinkButton.Name = StringTable.GetString2(160106);
			this.separatorLinkButton.NormalBorderColor = Color.White;
			this.separatorLinkButton.NormalBackColor = Color.Transparent;
			this.separatorLinkButton.PressedBorderColor = Color.White;
			this.separatorLinkButton.PressedBackColor = Color.Transparent;
			this.separatorLinkButton.ShowBorder = false;
			this.separatorLinkButton.ShowBackColor = false;
			this.separatorLinkButton.Size = new Size(18, 15);
			this.separatorLinkButton.TabIndex = 3;
			this.toolTip.SetToolTip(this.separatorLinkButton, StringTable.GetString2(160128));
			this.separatorLinkButton.UseVisualStyleBackColor = true;
			this.separatorLinkButton.Click += this.OnSeparatorLinkClick;
			this.footerLinkPanel.Controls.Add(this.footerLinkButton);
			this.footerLinkPanel.Dock = DockStyle.Fill;
			this.footerLinkPanel.Location = new Point(38, 3);
			this.footerLinkPanel.Margin = new Padding(0);
			this.footerLinkPanel.Name = StringTable.GetString2(146586);
			this.footerLinkPanel.Padding = new Padding(4, 4, 4, 4);
			this.footerLinkPanel.Size = new Size(26, 23);
			this.footerLinkPanel.TabIndex = 1;
			this.footerLinkButton.BackgroundImage = (Image)ImageResources2.LoadBitmap14272();
			this.footerLinkButton.BackgroundImageLayout = ImageLayout.Zoom;
			this.footerLinkButton.DisabledImage = null;
			this.footerLinkButton.HoverImage = ImageResources2.LoadBitmap14248();
			this.footerLinkButton.NormalImage = ImageResources2.LoadBitmap14272();
			this.footerLinkButton.PressedImage = ImageResources2.LoadBitmap14298();
			this.footerLinkButton.DisabledBorderColor = Color.White;
			this.footerLinkButton.DisabledBackColor = Color.Transparent;
			this.footerLinkButton.Dock = DockStyle.Fill;
			this.footerLinkButton.FlatAppearance.BorderColor = SystemColors.Control;
			this.footerLinkButton.FlatAppearance.BorderSize = 0;
			this.footerLinkButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
			this.footerLinkButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
			this.footerLinkButton.FlatStyle = FlatStyle.Flat;
			this.footerLinkButton.ForeColor = Color.Transparent;
			this.footerLinkButton.HoverBorderColor = Color.White;
			this.footerLinkButton.HoverBackColor = Color.Transparent;
			this.footerLinkButton.Location = new Point(4, 4);
			this.footerLinkButton.Margin = new Padding(0);
			this.footerLinkButton.Name = StringTable.GetString2(156682);
			this.footerLinkButton.NormalBorderColor = Color.White;
			this.footerLinkButton.NormalBackColor = Color.Transparent;
			this.footerLinkButton.PressedBorderColor = Color.White;
			this.footerLinkButton.PressedBackColor = Color.Transparent;
			this.footerLinkButton.ShowBorder = false;
			this.footerLinkButton.ShowBackColor = false;
			this.footerLinkButton.Size = new Size(18, 15);
			this.footerLinkButton.TabIndex = 4;
			this.toolTip.SetToolTip(this.footerLinkButton, StringTable.GetString2(160140));
			this.footerLinkButton.UseVisualStyleBackColor = true;
			this.footerLinkButton.Click += this.OnFooterLinkClick;
			this.titleLayout.ColumnCount = 1;
			this.titleLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			this.titleLayout.Controls.Add(this.titleLabel, 0, 1);
			this.titleLayout.Dock = DockStyle.Fill;
			this.titleLayout.Location = new Point(102, 3);
			this.titleLayout.Name = StringTable.GetString2(132618);
			this.titleLayout.RowCount = 3;
			this.titleLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 3f));
			this.titleLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			this.titleLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 3f));
			this.titleLayout.Size = new Size(140, 29);
			this.titleLayout.TabIndex = 0;
			this.titleLabel.Dock = DockStyle.Fill;
			this.titleLabel.Font = new Font(StringTable.GetString2(65752), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.titleLabel.ForeColor = Color.Black;
			this.titleLabel.Location = new Point(3, 3);
			this.titleLabel.Name = StringTable.GetString2(160152);
			this.titleLabel.Size = new Size(134, 23);
			this.titleLabel.TabIndex = 1;
			this.titleLabel.Text = StringTable.GetString2(160198);
			this.titleLabel.TextAlign = ContentAlignment.MiddleLeft;
			this.leftButtonsLayout.ColumnCount = 5;
			this.leftButtonsLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 12f));
			this.leftButtonsLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 26f));
			this.leftButtonsLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 12f));
			this.leftButtonsLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 26f));
			this.leftButtonsLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			this.leftButtonsLayout.Controls.Add(this.actionButtonPanel, 3, 1);
			this.leftButtonsLayout.Controls.Add(this.menuButtonPanel, 1, 1);
			this.leftButtonsLayout.Dock = DockStyle.Fill;
			this.leftButtonsLayout.Location = new Point(3, 3);
			this.leftButtonsLayout.Name = StringTable.GetString2(132656);
			this.leftButtonsLayout.RowCount = 3;
			this.leftButtonsLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 3f));
			this.leftButtonsLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			this.leftButtonsLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 3f));
			this.leftButtonsLayout.Size = new Size(93, 29);
			this.leftButtonsLayout.TabIndex = 2;
			this.actionButtonPanel.Controls.Add(this.actionButton);
			this.actionButtonPanel.Dock = DockStyle.Fill;
			this.actionButtonPanel.Location = new Point(50, 3);
			this.actionButtonPanel.Margin = new Padding(0);
			this.actionButtonPanel.Name = StringTable.GetString2(160232);
			this.actionButtonPanel.Padding = new Padding(4, 4, 4, 4);
			this.actionButtonPanel.Size = new Size(26, 23);
			this.actionButtonPanel.TabIndex = 1;
			this.actionButton.BackgroundImage = (Image)ImageResources2.LoadBitmap18();
			this.actionButton.BackgroundImageLayout = ImageLayout.Zoom;
			this.actionButton.DisabledImage = null;
			this.actionButton.HoverImage = ImageResources2.LoadBitmap17();
			this.actionButton.NormalImage = ImageResources2.LoadBitmap18();
			this.actionButton.PressedImage = ImageResources2.LoadBitmap19();
			this.actionButton.DisabledBorderColor = Color.White;
			this.actionButton.DisabledBackColor = Color.Transparent;
			this.actionButton.Dock = DockStyle.Fill;
			this.actionButton.FlatAppearance.BorderColor = SystemColors.Control;
			this.actionButton.FlatAppearance.BorderSize = 0;
			this.actionButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
			this.actionButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
			this.actionButton.FlatStyle = FlatStyle.Flat;
			this.actionButton.ForeColor = Color.Transparent;
			this.actionButton.HoverBorderColor = Color.White;
			this.actionButton.HoverBackColor = Color.Transparent;
			this.actionButton.Location = new Point(4, 4);
			this.actionButton.Margin = new Padding(0);
			this.actionButton.Name = StringTable.GetString2(160248);
			this.actionButton.NormalBorderColor = Color.White;
			this.actionButton.NormalBackColor = Color.Transparent;
			this.actionButton.PressedBorderColor = Color.White;
			this.actionButton.PressedBackColor = Color.Transparent;
			this.actionButton.ShowBorder = false;
			this.actionButton.ShowBackColor = false;
			this.actionButton.Size = new Size(18, 15);
			this.actionButton.TabIndex = 4;
			this.toolTip.SetToolTip(this.actionButton, StringTable.GetString2(159050));
			this.actionButton.UseVisualStyleBackColor = true;
			this.actionButton.Click += this.OnActionButtonClick;
			this.menuButtonPanel.Controls.Add(this.menuButton);
			this.menuButtonPanel.Dock = DockStyle.Fill;
			this.menuButtonPanel.Location = new Point(16, 7);
			this.menuButtonPanel.Margin = new Padding(4);
			this.menuButtonPanel.Name = StringTable.GetString2(160270);
			this.menuButtonPanel.Size = new Size(18, 15);
			this.menuButtonPanel.TabIndex = 2;
			this.menuButton.BackgroundImage = (Image)ImageResources2.Image40();
			this.menuButton.BackgroundImageLayout = ImageLayout.Zoom;
			this.menuButton.DisabledImage = null;
			this.menuButton.HoverImage = ImageResources2.Image39();
			this.menuButton.NormalImage = ImageResources2.Image40();
			this.menuButton.PressedImage = ImageResources2.Image41();
			this.menuButton.DisabledBorderColor = Color.White;
			this.menuButton.DisabledBackColor = Color.Transparent;
			this.menuButton.Dock = DockStyle.Fill;
			this.menuButton.FlatAppearance.BorderColor = SystemColors.Control;
			this.menuButton.FlatAppearance.BorderSize = 0;
			this.menuButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
			this.menuButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
			this.menuButton.FlatStyle = FlatStyle.Flat;
			this.menuButton.ForeColor = Color.Transparent;
			this.menuButton.HoverBorderColor = Color.White;
			this.menuButton.HoverBackColor = Color.Transparent;
			this.menuButton.Location = new Point(0, 0);
			this.menuButton.Margin = new Padding(0);
			this.menuButton.Name = StringTable.GetString2(160286);
			this.menuButton.NormalBorderColor = Color.White;
			this.menuButton.NormalBackColor = Color.Transparent;
			this.menuButton.PressedBorderColor = Color.White;
			this.menuButton.PressedBackColor = Color.Transparent;
			this.menuButton.ShowBorder = false;
			this.menuButton.ShowBackColor = false;
			this.menuButton.Size = new Size(18, 15);
			this.menuButton.TabIndex = 1;
			this.menuButton.UseVisualStyleBackColor = true;
			this.menuButton.Click += this.OnMenuButtonClick;
			this.pageHostPanel.BorderStyle = BorderStyle.FixedSingle;
			this.pageHostPanel.Dock = DockStyle.Fill;
			this.pageHostPanel.Location = new Point(4, 72);
			this.pageHostPanel.Margin = new Padding(4, 1, 4, 1);
			this.pageHostPanel.Name = StringTable.GetString2(160304);
			this.pageHostPanel.Size = new Size(357, 467);
			this.pageHostPanel.TabIndex = 0;
			this.moreMenu.AutoSize = false;
			this.moreMenu.Items.AddRange(new ToolStripItem[]
			{
				this.prefixLinkMenuItem,
				this.extraMenuItem
			});
			this.moreMenu.Name = StringTable.GetString2(160328);
			this.moreMenu.Size = new Size(132, 55);
			this.prefixLinkMenuItem.AutoSize = false;
			this.prefixLinkMenuItem.Font = new Font(StringTable.GetString2(65752), 15f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.prefixLinkMenuItem.Image = (Image)ImageResources2.GetImage60();
			this.prefixLinkMenuItem.Name = StringTable.GetString2(160360);
			this.prefixLinkMenuItem.Size = new Size(132, 22);
			this.prefixLinkMenuItem.Text = StringTable.GetString2(160390);
			this.prefixLinkMenuItem.Click += this.OnPrefixLinkClick;
			this.extraMenuItem.AutoSize = false;
			this.extraMenuItem.Font = new Font(StringTable.GetString2(65752), 15f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.extraMenuItem.Image = (Image)ImageResources2.LoadImage32();
			this.extraMenuItem.Name = StringTable.GetString2(160398);
			this.extraMenuItem.Size = new Size(132, 22);
			this.extraMenuItem.Text = StringTable.GetString2(160428);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.mainLayout);
			base.Name = StringTable.GetString2(160440);
			base.Size = new Size(365, 575);
			this.mainLayout.ResumeLayout(false);
			this.footerPanel.ResumeLayout(false);
			this.footerLayout.ResumeLayout(false);
			this.rightButtonsLayout.ResumeLayout(false);
			this.externalToolButtonPanel.ResumeLayout(false);
			this.separatorLinkPanel.ResumeLayout(false);
			this.footerLinkPanel.ResumeLayout(false);
			this.titleLayout.ResumeLayout(false);
			this.leftButtonsLayout.ResumeLayout(false);
			this.actionButtonPanel.ResumeLayout(false);
			this.menuButtonPanel.ResumeLayout(false);
			this.moreMenu.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// This is the control last shown by ShowPage, and it is null when nothing is shown.
		/// </summary>
		private BrowserHostControl currentPage;

		/// <summary>
		/// Maps a page name to the latest parameters queued for a page that has not been created
		/// yet.
		/// </summary>
		private Dictionary<string, string> pendingParameters;

		private IContainer components;

		private GroupPageStrip pageStrip;

		/// <summary>
		/// Caches pages by name; a value can be null when creation did not yield a
		/// BrowserHostControl.
		/// </summary>
		private Dictionary<string, BrowserHostControl> pages;

		private TableLayoutPanel mainLayout;

		private Panel pageHostPanel;

		private DesignPanel footerPanel;

		private TableLayoutPanel footerLayout;

		private TableLayoutPanel rightButtonsLayout;

		private Panel separatorLinkPanel;

		private StatefulButton separatorLinkButton;

		private Panel footerLinkPanel;

		private StatefulButton footerLinkButton;

		private TableLayoutPanel titleLayout;

		private DefaultLabel titleLabel;

		private TableLayoutPanel leftButtonsLayout;

		private Panel actionButtonPanel;

		private StatefulButton actionButton;

		private Panel menuButtonPanel;

		private StatefulButton menuButton;

		private ContextMenuStrip moreMenu;

		private ToolStripMenuItem prefixLinkMenuItem;

		private ToolStripMenuItem extraMenuItem;

		private ToolTip toolTip;

		private StatefulButton externalToolButton;

		private string currentLibraryName;

		private Panel externalToolButtonPanel;

		/// <summary>
		/// True when the current library is one of the four action names, which decides what
		/// OnActionButtonClick does.
		/// </summary>
		private bool isActionMode;

		/// <summary>
		/// Set only while ShowPage updates the strip, so that OnPageStripSelectionChanged ignores
		/// that change.
		/// </summary>
		private bool isSelectingPage;
	}
}
