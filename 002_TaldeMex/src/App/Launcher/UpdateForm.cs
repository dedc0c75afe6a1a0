/*
 * Lets the user see the installed version and prepare an update. The constructor sets up state and
 * the downloader, and fills a table that groups string-table entries into named sections. It first
 * initializes the fields and builds the controls. It then registers two handlers on the
 * downloader's progress and completion events. Next it reads the installed manifest from the
 * UpdateManager singleton and writes its version into installStatus. Finally it fills
 * sectionFiles, which BuildFileGroups then works from. Two kernel32 imports expose _lopen and
 * CloseHandle for opening and releasing raw file handles.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Newtonsoft.Json;
using Ionic.Zip;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Management;
using FlatLabels;

namespace App.Launcher
{
    partial class UpdateForm : App.Common.TitleBarForm
    {
        bool hasPendingUpdate;
        int pendingState;
        bool isDownloading;
        private string statusMessage;
        private global::Downloads.FileDownloader downloader;
        /// <summary>
        /// Maps each section title to its list of string-table entries. PopulateSections rebuilds
        /// it from scratch in the constructor.
        /// </summary>
        Dictionary<string, List<string>> sectionFiles;
        Dictionary<string, List<string>> cachedPages;
        /// <summary>
        /// Holds -1, which is the value _lopen returns when it cannot open a file, so it can be
        /// compared against a LOpen result.
        /// </summary>
        public readonly IntPtr invalidHandle;
        UpdateService.UpdateManager.UpdateManifest manifest;
        string detailsText;
        private object progressLock;
        int progressTarget;
        FeatureFlags featureFlags;
        bool autoUpdate;
        private System.ComponentModel.IContainer components;
        private StyledTabControls.StyledTabControl mainTabs;
        private TabPage homeTab;
        private TabPage settingsTab;
        private FlatLabel checkStatus;
        private TableLayoutPanel homeLayout;
        private Panel headerPanel;
        private Panel homeTopPanel;
        private TableLayoutPanel buttonLayout;
        private FlatLabel installStatus;
        private FlatLabel closeButton;
        private TableLayoutPanel contentLayout;
        private Panel sidebarPanel;
        private Gauges.ValueGauge progressBar;
        private TableLayoutPanel gridLayout;
        private TableLayoutPanel actionLayout;
        private FlatLabel browseButton;
        private Labels.DefaultLabel messageLabel;
        private TableLayoutPanel formLayout;
        private Panel detailsPanel;
        private TableLayoutPanel infoLayout;
        private Panel titlePanel;
        private Panel bodyPanel;
        private FlatLabel nextButton;
        private Panel busyPanel;
        private FlatLabel backButton;
        private SyvoMex.PocketControls.PaButton.PaStyleButton actionButton;
        private TableLayoutPanel busyButtonLayout;
        private TableLayoutPanel rightLayout;
        private TabPage aboutTab;
        private TableLayoutPanel aboutLayout;
        private Panel aboutPanel;
        private Gauges.ValueGauge aboutLogo;
        private FlatLabel saveButton;
        private TableLayoutPanel linkLayout;
        private TableLayoutPanel versionLayout;
        private SyvoMex.PocketControls.PaButton.PaStyleButton loadButton;
        private TableLayoutPanel listLayout;
        private FlatLabel cancelButton;
        private Panel statusPanel;
        private FlatLabel enableToggle;
        private SyvoMex.AnimVScrollPanel scrollPanel;
        private Label logLabel;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public UpdateForm() {
            // Runs before any field below is assigned or any control is created.
            Bootstrap.StartupHelper.EnsureInitialized();
            this.statusMessage = "";
            this.downloader = new global::Downloads.FileDownloader();
            this.sectionFiles = new Dictionary<string, List<string>>();
            this.cachedPages = new Dictionary<string, List<string>>();
            this.invalidHandle = new IntPtr(-1);
            this.detailsText = "";
            this.progressLock = new object();
            this.featureFlags = new FeatureFlags();
            // Fields are set before InitializeComponent, so the controls it builds can already see
            // a ready downloader, dictionaries and flags.
            this.autoUpdate = true;
            // Every control touched below (mainTabs, installStatus, enableToggle) is used only
            // after this call.
            InitializeComponent();

            // Both handlers are attached before anything on this form can start a download, so no
            // progress or completion event is missed.
            downloader.AddDownloadProgressChanged(OnDownloadProgressChanged);
            downloader.AddDownloadCompleted(OnDownloadFileCompleted);

            // Tab headers are turned off and homeTab is selected, so the form opens on the home
            // page whatever tab the designer left active.
            mainTabs.ShowItems = false;
            mainTabs.SelectedTab = homeTab;

            UpdateService.UpdateManager updateManager = UpdateService.UpdateManager.GetInstance();
            // The installed manifest supplies both the version string and the optional display
            // name shown below.
            UpdateService.UpdateManager.UpdateManifest installedManifest = updateManager.GetManifest();
            string tips = "";
            // The suffix is added only when displayName is non-empty. With an empty name, tips
            // stays "" and the second slot of the format string is blank.
            if (installedManifest.displayName != "") {
                tips = Resources3.StringTable.GetString2(107254) + installedManifest.displayName;
            }
            // The format string takes the version as argument 0 and the optional display-name
            // suffix as argument 1.
            installStatus.Text = string.Format(Resources3.StringTable.GetString2(426836), installedManifest.versionString, tips);

            SetButtonPanelColor(Color.FromArgb(251, 251, 252));
            // The toggle starts on, which matches autoUpdate being initialized to true above.
            enableToggle.Checked = true;
            // Runs before BuildFileGroups so that sectionFiles is already filled when it runs.
            PopulateSections();
            BuildFileGroups();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void PopulateSections() {
            // Clearing first lets this method run more than once. Dictionary.Add throws
            // ArgumentException on a key that already exists, so without the Clear a second call
            // would fail on its first Add.
            sectionFiles.Clear();
                                            sectionFiles.Add(Resources3.StringTable.GetString2(426864), new List<string> { });
                                            // Each section is added with an empty list, then
                                            // fetched back as the last entry. This relies on
                                            // enumeration following insertion order, which holds
                                            // because entries are only added since the Clear.
                                            // Example: after the first Add, Count is 1, so
                                            // ElementAt(0) returns that first section.
                                            var list1 = sectionFiles.ElementAt(sectionFiles.Count - 1);
                                            list1.Value.Add(Resources3.StringTable.GetString2(158152));
                                            // If two of these string-table IDs ever resolve to the
                                            // same text, this Add throws and the constructor
                                            // fails.
                                            sectionFiles.Add(Resources3.StringTable.GetString2(102032), new List<string> { });
                                            
            var list2 = sectionFiles.ElementAt(sectionFiles.Count - 1);
            list2.Value.Add(Resources3.StringTable.GetString2(107934));
            // ElementAt walks the dictionary from the start on every call. That cost is linear in
            // the section count, which is fine at this size.
            var list3 = sectionFiles.ElementAt(sectionFiles.Count - 1);
            list3.Value.Add(Resources3.StringTable.GetString2(94456));
            sectionFiles.Add(Resources3.StringTable.GetString2(426940), new List<string> { });
            
            var list4 = sectionFiles.ElementAt(sectionFiles.Count - 1);
            list4.Value.Add(Resources3.StringTable.GetString2(111752));
            sectionFiles.Add(Resources3.StringTable.GetString2(427066), new List<string> { });
            
            var list5 = sectionFiles.ElementAt(sectionFiles.Count - 1);
            list5.Value.Add(Resources3.StringTable.GetString2(73550));
            var list6 = sectionFiles.ElementAt(sectionFiles.Count - 1);
            list6.Value.Add(Resources3.StringTable.GetString2(75018));
            sectionFiles.Add(Resources3.StringTable.GetString2(427212), new List<string> { });
            
            var list7 = sectionFiles.ElementAt(sectionFiles.Count - 1);
            // Entry 73550 goes into many sections, so a single entry can belong to several
            // sections at once.
            list7.Value.Add(Resources3.StringTable.GetString2(73550));
            var list8 = sectionFiles.ElementAt(sectionFiles.Count - 1);
            list8.Value.Add(Resources3.StringTable.GetString2(83272));
            sectionFiles.Add(Resources3.StringTable.GetString2(427354), new List<string> { });
            
            var list9 = sectionFiles.ElementAt(sectionFiles.Count - 1);
            list9.Value.Add(Resources3.StringTable.GetString2(73550));
            var list10 = sectionFiles.ElementAt(sectionFiles.Count - 1);
            list10.Value.Add(Resources3.StringTable.GetString2(109922));
            var list11 = sectionFiles.ElementAt(sectionFiles.Count - 1);
            list11.Value.Add(Resources3.StringTable.GetString2(73570));
            sectionFiles.Add(Resources3.StringTable.GetString2(427494), new List<string> { });
            
            var list12 = sectionFiles.ElementAt(sectionFiles.Count - 1);
            list12.Value.Add(Resources3.StringTable.GetString2(73550));
            var list13 = sectionFiles.ElementAt(sectionFiles.Count - 1);
            list13.Value.Add(Resources3.StringTable.GetString2(75018));
            var list14 = sectionFiles.ElementAt(sectionFiles.Count - 1);
            list14.Value.Add(Resources3.StringTable.GetString2(73570));
            sectionFiles.Add(Resources3.StringTable.GetString2(427632), new List<string> { });
            
            var list15 = sectionFiles.ElementAt(sectionFiles.Count - 1);
            list15.Value.Add(Resources3.StringTable.GetString2(73550));
            var list16 = sectionFiles.ElementAt(sectionFiles.Count - 1);
            list16.Value.Add(Resources3.StringTable.GetString2(84774));
            sectionFiles.Add(Resources3.StringTable.GetString2(427772), new List<string> { });
            
            var list17 = sectionFiles.ElementAt(sectionFiles.Count - 1);
            list17.Value.Add(Resources3.StringTable.GetString2(73550));
            var list18 = sectionFiles.ElementAt(sectionFiles.Count - 1);
            list18.Value.Add(Resources3.StringTable.GetString2(85136));
            sectionFiles.Add(Resources3.StringTable.GetString2(427900), new List<string> { });
            
            var list19 = sectionFiles.ElementAt(sectionFiles.Count - 1);
            list19.Value.Add(Resources3.StringTable.GetString2(73550));
            sectionFiles.Add(Resources3.StringTable.GetString2(428038), new List<string> { });
            
            var list20 = sectionFiles.ElementAt(sectionFiles.Count - 1);
            list20.Value.Add(Resources3.StringTable.GetString2(87402));
            var list21 = sectionFiles.ElementAt(sectionFiles.Count - 1);
            list21.Value.Add(Resources3.StringTable.GetString2(87442));
            var list22 = sectionFiles.ElementAt(sectionFiles.Count - 1);
            list22.Value.Add(Resources3.StringTable.GetString2(87472));
            var list23 = sectionFiles.ElementAt(sectionFiles.Count - 1);
            list23.Value.Add(Resources3.StringTable.GetString2(87382));
            var list24 = sectionFiles.ElementAt(sectionFiles.Count - 1);
            list24.Value.Add(Resources3.StringTable.GetString2(87620));
            sectionFiles.Add(Resources3.StringTable.GetString2(428162), new List<string> { });
            
            var list25 = sectionFiles.ElementAt(sectionFiles.Count - 1);
            list25.Value.Add(Resources3.StringTable.GetString2(73550));
            var list26 = sectionFiles.ElementAt(sectionFiles.Count - 1);
            list26.Value.Add(Resources3.StringTable.GetString2(73570));
            sectionFiles.Add(Resources3.StringTable.GetString2(428308), new List<string> { });
            
            var list27 = sectionFiles.ElementAt(sectionFiles.Count - 1);
            list27.Value.Add(Resources3.StringTable.GetString2(73550));
            var list28 = sectionFiles.ElementAt(sectionFiles.Count - 1);
            list28.Value.Add(Resources3.StringTable.GetString2(73570));
            sectionFiles.Add(Resources3.StringTable.GetString2(428454), new List<string> { });
            
            var list29 = sectionFiles.ElementAt(sectionFiles.Count - 1);
            list29.Value.Add(Resources3.StringTable.GetString2(134340));
            var list30 = sectionFiles.ElementAt(sectionFiles.Count - 1);
            list30.Value.Add(Resources3.StringTable.GetString2(134358));
            var list31 = sectionFiles.ElementAt(sectionFiles.Count - 1);
            list31.Value.Add(Resources3.StringTable.GetString2(134386));
            // This is the fifteenth and last section, and it receives one entry.
            sectionFiles.Add(Resources3.StringTable.GetString2(428540), new List<string> { });
            
            var list32 = sectionFiles.ElementAt(sectionFiles.Count - 1);
            list32.Value.Add(Resources3.StringTable.GetString2(111618));
        }
        /// <summary>
        /// _lopen opens the file at lpPathName with the access mode given in iReadWrite. It returns
        /// an HFILE handle, or -1 on failure (compare invalidHandle).
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "_lopen")]
        public static extern IntPtr LOpen(string lpPathName, int iReadWrite);
        /// <summary>
        /// Releases a handle such as one returned by LOpen. It returns false if the handle could
        /// not be closed.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "CloseHandle")]
        public static extern bool CloseHandle(IntPtr hObject);
    }
}
