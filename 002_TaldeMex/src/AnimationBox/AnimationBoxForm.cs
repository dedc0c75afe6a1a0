/*
 * Runs a paged wizard window: a styled tab control whose pages are walked in an order held in
 * pageOrder, rather than in the tab control's own order. RefreshLayout builds that order from the
 * current PowerPoint helper state (model type, login state, pending count). It also sets
 * DPI-scaled row and column sizes for the designer layouts. NavigateTab moves one page forward or,
 * with Control held, one page back along the list. The button handlers record a usage event before
 * acting. ReloadLicenseState rebuilds the page list after a login so the signed-in page takes the
 * place of the login page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace AnimationBox
{
    partial class AnimationBoxForm : Form
    {
        /// <summary>
        /// Overlay form passed in by the constructor's caller, stored once the designer controls
        /// exist.
        /// </summary>
        private Overlay.OverlayForm animationPresenter;
        /// <summary>
        /// Starts as unscaled pixels (50 here, 150 for pageHeight, 0 for lineSpacing).
        /// RefreshLayout overwrites each value with its ScaleIntToDpi result.
        /// </summary>
        private int pageSpacing;
        private int pageHeight;
        private int lineSpacing;
        /// <summary>
        /// True whenever GetModelType returns anything other than Model_Simple. It selects the
        /// advanced page set and adds the server and connection pages.
        /// </summary>
        private bool isAdvancedMode;
        /// <summary>
        /// True only when the user is logged in and GetPendingCount is above zero. It widens
        /// sidebarLayout by 60 scaled pixels (1122 vs 1062) and dirLayout by 60 (107 vs 47).
        /// </summary>
        private bool hasActiveLicense;
        /// <summary>
        /// Read from the helpers only on the first RefreshLayout and kept for the life of the form,
        /// unlike the mode and license flags, which are re-read on every refresh.
        /// </summary>
        private bool isTrialAvailable;
        /// <summary>
        /// When true, RefreshLayout uses the taller row set, for example buttonLayout 185 instead
        /// of 159 and scrollLayout 375 instead of 349.
        /// </summary>
        private bool isCompact;
        /// <summary>
        /// Forward navigation sequence for NavigateTab. RefreshLayout clears and refills it on
        /// every call, so it always reflects the latest mode and login state.
        /// </summary>
        private List<TabPage> pageOrder;
        /// <summary>
        /// Holds the five images loaded during the first layout.
        /// </summary>
        private List<Image> frames;
        private int frameIndex;
        private int pendingIndex;
        /// <summary>
        /// Gates the one-time work in RefreshLayout: reading isTrialAvailable and isCompact,
        /// loading frames and navigating the preview. The last line of RefreshLayout clears it.
        /// </summary>
        bool isFirstLayout;
        private System.Windows.Forms.Timer animationTimer;
        private System.Windows.Forms.Timer fadeTimer;
        private IContainer components;
        private ToolTip helpToolTip;
        private StyledTabControls.StyledTabControl tabControl;
        private TabPage welcomeTab;
        private TabPage simpleModeTab;
        private TabPage advancedModeTab;
        private TabPage loginTab;
        private TabPage loggedInTab;
        private TabPage serverTab;
        private TabPage connectionTab;
        private TabPage licenseTab;
        private TabPage finishTab;
        private TabPage slideshowTab;
        private TabPage progressTab;
        private TabPage errorTab;
        private TabPage infoTab;
        private TabPage doneTab;
        private Panel headerPanel;
        private TableLayoutPanel mainLayout;
        private TableLayoutPanel sidebarLayout;
        private Panel bodyPanel;
        private TableLayoutPanel buttonLayout;
        private Panel footerPanel;
        private Panel logoPanel;
        private Labels.DefaultLabel titleLabel;
        private TableLayoutPanel titleLayout;
        private Panel titlePanel;
        private ButtonControls2.StatefulButton titleCloseButton;
        private Panel actionPanel;
        private TableLayoutPanel listLayout;
        private TableLayoutPanel rowLayout;
        private Panel rowPanel;
        private TableLayoutPanel cardLayout;
        private ButtonControls2.StatefulButton cancelButton;
        private Panel cardPanel;
        private TableLayoutPanel detailLayout;
        private Panel detailPanel;
        private TableLayoutPanel innerLayout;
        private Panel contentPanel;
        private Panel spacerPanel;
        private TableLayoutPanel contentLayout;
        private Panel leftPanel;
        private ButtonControls2.StatefulButton backButton;
        private Panel rightPanel;
        private TableLayoutPanel rightLayout;
        private Panel iconPanel;
        private Panel checkPanel;
        private Panel badgePanel;
        private Panel shadowPanel;
        private Panel optionsHostPanel;
        private TableLayoutPanel optionHostLayout;
        private Panel optionPanel;
        private TableLayoutPanel mainContentLayout;
        private Panel footerHostPanel;
        private TableLayoutPanel footerLayout;
        private Panel footerButtonPanel;
        private TableLayoutPanel footerButtonLayout;
        private Panel navPanel;
        private Panel helpHostPanel;
        private TableLayoutPanel helpLayout;
        private Panel helpPanel;
        private Panel helpIconPanel;
        private TableLayoutPanel progressLayout;
        private Panel progressPanel;
        private ButtonControls2.StatefulButton installButton;
        private Panel installPanel;
        private TableLayoutPanel summaryLayout;
        private Panel summaryPanel;
        private TableLayoutPanel verifyLayout;
        private TableLayoutPanel checkLayout;
        private Panel licensePanel;
        private Panel updatePanel;
        private TableLayoutPanel updateLayout;
        private ButtonControls2.StatefulButton retryButton;
        private Panel logPanel;
        private ButtonControls2.StatefulButton closeButton;
        private TableLayoutPanel serverLayout;
        private Panel serverPanel;
        private TableLayoutPanel clientLayout;
        private Panel clientPanel;
        private ButtonControls2.StatefulButton connectButton;
        private TableLayoutPanel portLayout;
        private Panel portPanel;
        private ButtonControls2.StatefulButton hostButton;
        private TableLayoutPanel hostLayout;
        private Panel hostPanel;
        private TableLayoutPanel dataLayout;
        private Panel dataPanel;
        private TableLayoutPanel userLayout;
        private Panel userPanel;
        private ButtonControls2.StatefulButton saveButton;
        private TableLayoutPanel pathLayout;
        private TableLayoutPanel pathRowLayout;
        private TableLayoutPanel keyLayout;
        private Panel keyPanel;
        private TableLayoutPanel dirLayout;
        private Panel dirPanel;
        private TableLayoutPanel optionsLayout;
        private Panel optionsPanel;
        private ButtonControls2.StatefulButton browseButton;
        private TableLayoutPanel browseLayout;
        private Panel browsePanel;
        private Panel browseIconPanel;
        private ButtonControls2.StatefulButton nextButton;
        private TableLayoutPanel navButtonLayout;
        private Panel navButtonPanel;
        private TableLayoutPanel languageLayout;
        private Panel languagePanel;
        private ButtonControls2.StatefulButton languageButton;
        private Panel languageIconPanel;
        private TableLayoutPanel scrollLayout;
        private Panel scrollPanel;
        private TableLayoutPanel hintLayout;
        private Panel hintPanel;
        private Labels.DefaultLabel hintLabel;
        private ButtonControls2.StatefulButton hintIconButton;
        private Panel hintIconPanel;
        private TableLayoutPanel footerRowLayout;
        private Panel footerRowPanel;
        private ButtonControls2.StatefulButton exitButton;
        private TableLayoutPanel exitLayout;
        private Panel exitPanel;
        private Panel exitIconPanel;
        private Panel versionPanel;
        private WebBrowserHost.BrowserControl anchorControl;
        private ButtonControls2.StatefulButton helpButton;
        private Panel infoPanel;
        private Panel infoIconPanel;
        private TableLayoutPanel infoLayout;
        private Panel infoTextPanel;
        private Panel statusHostPanel;
        private TableLayoutPanel statusLayout;
        private Panel statusPanel;
        private Panel statusIconPanel;
        private TableLayoutPanel noticeLayout;
        private Panel noticePanel;
        private Panel anchorPanel;
        private ButtonControls2.StatefulButton moreButton;
        private TableLayoutPanel moreLayout;
        private Panel morePanel;
        private Panel moreIconPanel;
        private ButtonControls2.StatefulButton skipButton;
        private ButtonControls2.StatefulButton previousButton;
        private TableLayoutPanel buttonRowLayout;
        private Panel buttonRowPanel;
        private Panel buttonRowIconPanel;
        private Label statusText;
        private Panel captionPanel;
        private Label captionText;

        /// <summary>
        /// Fields are set before InitializeComponent, and RefreshLayout runs last because it writes
        /// to row and column styles of the designer-created layouts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AnimationBoxForm(Overlay.OverlayForm a)
        {
            pageSpacing = 50;
            pageHeight = 150;
            pageOrder = new List<TabPage>();
            frames = new List<Image>();
            isFirstLayout = true;
            animationTimer = new System.Windows.Forms.Timer();
            fadeTimer = new System.Windows.Forms.Timer();
            Icon = ImageResources.ImageResources2.LoadIconResource();
            InitializeComponent();
            animationPresenter = a;
            // Reading Handle forces the window to be created, so CreateParams has been applied by
            // now. -131073 is the bitwise complement of 0x00020000, so the AND clears from the
            // window class the same class-style bit that CreateParams adds.
            int i = NativeAccessibility.NativeMethods.GetClassLong(Handle, -26);
            i &= -131073;
            NativeAccessibility.NativeMethods.SetClassLong(Handle, -26, i);
            // Sets the browser control's start address from the string table. On the first layout,
            // RefreshLayout may then navigate it again to a preview address.
            anchorControl.Url = new Uri(Resources3.StringTable.GetString2(418912), UriKind.Absolute);
            RefreshLayout();
        }

        /// <summary>
        /// Adds 0x00020000 to the class style used when the window handle is created.
        /// </summary>
        protected override CreateParams CreateParams
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                CreateParams createParams = base.CreateParams;
                createParams.ClassStyle |= 0x00020000;
                return createParams;
            }
        }

        /// <summary>
        /// Lets the form be shown without taking focus from the window that is currently active.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
        }
        #region Set Frame Size
        /// <summary>
        /// Rebuilds pageOrder from scratch and resizes layout rows and columns for the current
        /// state. For a simple-mode, logged-out user the order is welcome, simpleMode, login,
        /// license, finish, slideshow, progress, error, info, done, which is 10 pages. An advanced,
        /// logged-in user gets 12 pages: advancedMode and loggedIn replace simpleMode and login,
        /// and server and connection come after advancedMode.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshLayout()
        {
            // Scales the currently stored values in place and keeps the scaled result.
            pageSpacing = (int)global::Layout.GeometryHelper.ScaleIntToDpi(pageSpacing);
            pageHeight = (int)global::Layout.GeometryHelper.ScaleIntToDpi(pageHeight);
            lineSpacing = (int)global::Layout.GeometryHelper.ScaleIntToDpi(lineSpacing);
            // The welcome page is always first, and the list is refilled on every call so that
            // stale pages do not remain.
            pageOrder.Clear();
            pageOrder.Add(welcomeTab);
            if (isFirstLayout)
            {
                isTrialAvailable = PowerPointTools2.PowerPointHelpers.IsAddInAllowed();
                isCompact = PowerPointTools2.PowerPointHelpers.IsStartupEnabled();
            }
            isAdvancedMode = PowerPointTools2.PowerPointHelpers.GetModelType() != PowerPointTools2.PowerPointHelpers.AppTag.Model_Simple;
            // The same rule as ReloadLicenseState uses, so both methods agree on the flag.
            hasActiveLicense =
                PowerPointTools2.PowerPointHelpers.GetInstance().IsLoggedIn() &&
                PowerPointTools2.PowerPointHelpers.GetInstance().GetPendingCount() > 0;
            if (!isAdvancedMode)
            {
                pageOrder.Add(simpleModeTab);
            }
            else
            {
                pageOrder.Add(advancedModeTab);
            }
            // appVersion 5 or above makes each first row 10 scaled pixels taller: 60/71 instead of
            // 50/61.
            if ((int)App.Animation.Shared.AnimationStore.CurrentAnimation.appVersion >= 5)
            {
                titleLayout.RowStyles[0].Height = (float)global::Layout.GeometryHelper.ScaleIntToDpi(60);
                mainContentLayout.RowStyles[0].Height = (float)global::Layout.GeometryHelper.ScaleIntToDpi(71);
                dirLayout.RowStyles[0].Height = (float)global::Layout.GeometryHelper.ScaleIntToDpi(71);
                serverLayout.RowStyles[0].Height = (float)global::Layout.GeometryHelper.ScaleIntToDpi(71);
                dataLayout.RowStyles[0].Height = (float)global::Layout.GeometryHelper.ScaleIntToDpi(71);
                detailLayout.RowStyles[0].Height = (float)global::Layout.GeometryHelper.ScaleIntToDpi(71);
                sidebarLayout.RowStyles[0].Height = (float)global::Layout.GeometryHelper.ScaleIntToDpi(71);
            }
            else
            {
                titleLayout.RowStyles[0].Height = (float)global::Layout.GeometryHelper.ScaleIntToDpi(50);
                mainContentLayout.RowStyles[0].Height = (float)global::Layout.GeometryHelper.ScaleIntToDpi(61);
                dirLayout.RowStyles[0].Height = (float)global::Layout.GeometryHelper.ScaleIntToDpi(61);
                serverLayout.RowStyles[0].Height = (float)global::Layout.GeometryHelper.ScaleIntToDpi(61);
                dataLayout.RowStyles[0].Height = (float)global::Layout.GeometryHelper.ScaleIntToDpi(61);
                detailLayout.RowStyles[0].Height = (float)global::Layout.GeometryHelper.ScaleIntToDpi(61);
                sidebarLayout.RowStyles[0].Height = (float)global::Layout.GeometryHelper.ScaleIntToDpi(61);
            }
            // The compact and non-compact row sets differ by 26 scaled pixels per row, for example
            // 28 vs 2 and 137 vs 111.
            if (isCompact)
            {
                mainContentLayout.RowStyles[2].Height = (float)global::Layout.GeometryHelper.ScaleIntToDpi(28);
                titleLayout.RowStyles[2].Height = (float)global::Layout.GeometryHelper.ScaleIntToDpi(28);
                buttonLayout.RowStyles[0].Height = (float)global::Layout.GeometryHelper.ScaleIntToDpi(185);
                scrollLayout.RowStyles[0].Height = (float)global::Layout.GeometryHelper.ScaleIntToDpi(375);
                infoLayout.RowStyles[0].Height = (float)global::Layout.GeometryHelper.ScaleIntToDpi(137);
            }
            else
            {
                titleLayout.RowStyles[2].Height = (float)global::Layout.GeometryHelper.ScaleIntToDpi(2);
                mainContentLayout.RowStyles[2].Height = (float)global::Layout.GeometryHelper.ScaleIntToDpi(2);
                buttonLayout.RowStyles[0].Height = (float)global::Layout.GeometryHelper.ScaleIntToDpi(159);
                scrollLayout.RowStyles[0].Height = (float)global::Layout.GeometryHelper.ScaleIntToDpi(349);
                infoLayout.RowStyles[0].Height = (float)global::Layout.GeometryHelper.ScaleIntToDpi(111);
            }
            // The server and connection pages sit directly after the mode page, so they are
            // reached before the login page.
            if (isAdvancedMode)
            {
                pageOrder.Add(serverTab);
                pageOrder.Add(connectionTab);
                sidebarLayout.ColumnStyles[0].Width = (float)(hasActiveLicense ? global::Layout.GeometryHelper.ScaleIntToDpi(1122) : global::Layout.GeometryHelper.ScaleIntToDpi(1062));
            }
            // Exactly one of the login or logged-in pages is placed in the sequence, which
            // NavigateTab relies on.
            if (!PowerPointTools2.PowerPointHelpers.GetInstance().IsLoggedIn())
            {
                pageOrder.Add(loginTab);
            }
            else
            {
                pageOrder.Add(loggedInTab);
            }
            pageOrder.Add(licenseTab);
            // Applied on every refresh, not only in advanced mode, so dirLayout follows
            // hasActiveLicense at all times.
            dirLayout.ColumnStyles[0].Width = (float)(hasActiveLicense ? global::Layout.GeometryHelper.ScaleIntToDpi(107) : global::Layout.GeometryHelper.ScaleIntToDpi(47));
            pageOrder.Add(finishTab);
            pageOrder.Add(slideshowTab);
            pageOrder.Add(progressTab);
            // Loads the images and starts the preview only once. Later refreshes keep the same
            // frames and do not navigate the browser again.
            if (isFirstLayout)
            {
                frames.Clear();
                frames.Add(App.Images.ImageResources2.LoadImage30());
                frames.Add(App.Images.ImageResources2.LoadImage31());
                frames.Add(App.Images.ImageResources2.LoadImage32());
                frames.Add(App.Images.ImageResources2.LoadImage33());
                frames.Add(App.Images.ImageResources2.LoadImage34());
                var 
                    cachedEntries = PowerPointTools2.PowerPointHelpers.GetInstance().GetCachedEntries();
                // Only the first cached entry is used, because of the break. An empty collection
                // leaves the browser on the address set in the constructor.
                foreach (var entry in cachedEntries)
                {
                    // Requests a preview sized to the browser control minus 6 pixels in each
                    // dimension, scaled for DPI. For example, a 306×206 control asks for 300×200
                    // before scaling.
                    var previewAddress = RemoteConfig.SettingsLoader.BuildRangeText(entry.Tag, global::Layout.GeometryHelper.ScaleIntToDpi(anchorControl.Width - 6), global::Layout.GeometryHelper.ScaleIntToDpi(anchorControl.Height - 6));
                    anchorControl.NavigateTo(previewAddress);
                    break;
                }
            }
            // Error, info and done always close the sequence, after the progress page.
            pageOrder.Add(errorTab);
            pageOrder.Add(infoTab);
            pageOrder.Add(doneTab);
            // Cleared last so that every first-layout branch above has seen true.
            isFirstLayout = false;
        }
        #endregion

        /// <summary>
        /// Finds the selected tab in pageOrder. A tab not in the list counts as index 0, so moving
        /// forward lands on the second page and moving back does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NavigateTab(object a, EventArgs b)
        {
            TabPage _oldTab = tabControl.SelectedTab;
            int index = pageOrder.IndexOf(_oldTab);
            if (index == -1)
                index = 0;
            // Holding Control during the click turns it into a step back. Nothing happens on the
            // first page.
            if (PowerPointTools2.PowerPointHelpers.IsControlPressed())
            {
                if (index != 0)
                    tabControl.SelectedTab = pageOrder[index - 1];
            }
            else
            {
                // Moves forward only when the next index is within both the tab control's page
                // count and pageOrder. Clicking on the last page therefore does nothing.
                if (index + 1 < tabControl.TabCount && index + 1 < pageOrder.Count)
                {
                    // Before entering the license page in any mode other than Model_Simple,
                    // OnAnmiMode is triggered. This is in addition to the call OnNextClicked has
                    // already made.
                    if ((object)pageOrder[index + 1] == (object)licenseTab)
                    {
                        if (PowerPointTools2.PowerPointHelpers.GetModelType() != PowerPointTools2.PowerPointHelpers.AppTag.Model_Simple)
                        {
                            App.Animation.Shared.AnimationStore.CurrentAnimation.OnAnmiMode(null);
                        }
                    }
                    tabControl.SelectedTab = pageOrder[index + 1];
                }
            }
        }
        #region REFRESH
        /// <summary>
        /// Does nothing while the user is logged out. After login it re-reads the flags, replaces
        /// the login page with the logged-in page if the login page is showing, and then rebuilds
        /// the layout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReloadLicenseState()
        {
            if (PowerPointTools2.PowerPointHelpers.GetInstance().IsLoggedIn())
            {
                isAdvancedMode = PowerPointTools2.PowerPointHelpers.GetModelType() != PowerPointTools2.PowerPointHelpers.AppTag.Model_Simple;
                hasActiveLicense = PowerPointTools2.PowerPointHelpers.GetInstance().IsLoggedIn() && PowerPointTools2.PowerPointHelpers.GetInstance().GetPendingCount() > 0;

                if (PowerPointTools2.PowerPointHelpers.GetInstance().IsLoggedIn())
                {
                    // The selection is switched before RefreshLayout puts loggedInTab into
                    // pageOrder. Once the rebuild is done, NavigateTab finds the new page in the
                    // list.
                    if ((object)tabControl.SelectedTab == (object)loginTab)
                    {
                        tabControl.SelectedTab = loggedInTab;
                    }
                }

                // Runs RefreshLayout again, which scales the spacing fields again and recomputes
                // both flags.
                this.RefreshLayout();
            }
        }
        #endregion
        #region Button Events
        /// <summary>
        /// Moves the main form vertically so its top lines up with anchorPanel on screen. Its
        /// horizontal position stays the same.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AlignToAnchor()
        {
            // Location is relative to the parent, so the conversion to screen coordinates goes
            // through the parent.
            var anchorLocation = anchorPanel.Parent.PointToScreen(anchorPanel.Location);
            App.Presentation.MainForm.GetInstance().Location = new System.Drawing.Point(App.Presentation.MainForm.GetInstance().Location.X,
    anchorLocation.Y
    );
        }

        /// <summary>
        /// Records a usage event, then starts login only if the user is not already logged in. When
        /// logged in, the click is recorded and does nothing else.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLoginClicked(object a, EventArgs b)
        {
            Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(150926),
                Resources3.StringTable.GetString2(419082),
                Resources3.StringTable.GetString2(150944),
                Resources3.StringTable.GetString2(113700));
            if(!PowerPointTools2.PowerPointHelpers.GetInstance().IsLoggedIn())
            {
                App.Animation.Shared.AnimationStore.CurrentAnimation.OnLogin(null);
            }
        }

        /// <summary>
        /// Records a usage event, triggers OnAnmiMode and then steps through the page list. Because
        /// NavigateTab checks the Control key, a Control-click on this button goes back a page.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnNextClicked(object a, EventArgs b)
        {
            Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(150926), 
                Resources3.StringTable.GetString2(419092), 
                Resources3.StringTable.GetString2(150944), 
                Resources3.StringTable.GetString2(419102));
            App.Animation.Shared.AnimationStore.CurrentAnimation.OnAnmiMode(null);
            NavigateTab(a, b);
        }
        #endregion
    }
}
