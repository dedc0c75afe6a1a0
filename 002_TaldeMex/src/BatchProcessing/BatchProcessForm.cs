/*
 * Hosts a browser page and four stacked panels (start, grid, list, edit) and shows one panel at a
 * time according to an EditorState. The page's scripting object raises GoUpload, and OnShowLibrary
 * receives a key; together they decide which panel to show. While the start page is still showing,
 * a requested state is parked in pendingViewMode and applied on the next GoUpload. The effect list
 * in itemNotifier is capped at maxPageCount by dropping items from its end. Button enablement
 * follows item counts and the current PowerPoint selection. CaptureSnapshot freezes a screenshot
 * of the control onto the overlay, and export progress events then drive that overlay's progress
 * value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using WebViewBase;
using TaldeMex.PersonalDesignLib.DesignPages.ColundResourceUpload;
using SlideExport;
using SyvoMex.PocketControls.PaButton;
using WebBrowserHost;
using EffectPanels;
using ButtonControls2;
using Labels;
using App.TextInput;
using PhotoGallery;
using Controls;
using Resources3;
using Dialogs3;
using PowerPointTools2;
using EffectCatalog;
using AnimationModels;
using SlideEffects2;
using App.Controls3;
using Downloads;
using RemoteConfig;

namespace BatchProcessing
{
    internal partial class BatchProcessForm : BrowserHostControl
    {
        /// <summary>
        /// Field defaults are set before InitializeComponent. If ShouldSkipFirstShow returns true
        /// the constructor stops right after InitializeComponent, so the overlay is never added, no
        /// scripting object is attached and no panel is hidden or docked.
        /// </summary>
        public BatchProcessForm()
        {
            this.initialPageLimit = 100;
            // Upper bound on the number of items itemNotifier may hold; enforced in
            // OnPageCountChanged.
            this.maxPageCount = 200;
            this.emptyMessage = string.Empty;
            this.pictureType = "";
            this.fileType = "";
            this.footerText = "";
            this.fourthLevelTypeId = "";
            this.captionText = "";
            this.fileTags = "";
            this.noteText = "";
            this.fourthLevelChildTypeId = "";
            this.applyEdits = true;
            // Created here but added to Controls only after the skip check, so a skipped instance
            // has the overlay object without it being on the form.
            this.logger = new LoadingOverlay();
            InitializeComponent();
            if (this.ShouldSkipFirstShow()) return;
            try
            {
                this.Controls.Add(this.logger);
                this.InitializeLayout();
                // Attaching the scripting object and subscribing to GoUploadEvent is how the
                // page's upload request reaches OnGoUpload and applies any parked view state.
                ColundResourceScripting colundResourceScripting = new ColundResourceScripting();
                this.pageHost.ScriptingObject = colundResourceScripting;
                colundResourceScripting.GoUploadEvent += this.OnGoUpload;
                // User painting, painting only in WM_PAINT and double buffering together let the
                // control draw off screen before showing, which reduces flicker while panels
                // switch.
                this.SetStyle(ControlStyles.UserPaint, true);
                this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                this.SetStyle(ControlStyles.DoubleBuffer, true);
                // All four panels start hidden so that SetViewMode(Start) below leaves
                // defaultPanel as the only visible one.
                this.logger.Visible = false;
                this.listPanel.Visible = false;
                this.editPanel.Visible = false;
                this.defaultPanel.Visible = false;
                this.gridPanel.Visible = false;
                // The chained assignment docks all four panels to Fill, so they overlap exactly
                // and only the Visible flags set in SetViewMode decide which one is seen.
                this.listPanel.Dock =
                this.editPanel.Dock =
                this.defaultPanel.Dock =
                this.gridPanel.Dock = DockStyle.Fill;
                // Both buttons stay disabled until item counts enable them in OnPageCountChanged,
                // UpdateUploadButtonState or SetViewMode.
                this.clearButton.Enabled = false;
                this.uploadButton.Enabled = false;
                this.SetViewMode(EditorState.Start, true);
                // Both combo boxes share the same DisplayMember string and, below, the same
                // ValueMember string, so items bound to either must expose both members.
                this.primaryCombo.DisplayMember =
                this.altThemeComboBox.DisplayMember =
                StringTable.GetString2(141900);
                this.primaryCombo.ValueMember =
                this.altThemeComboBox.ValueMember =
                StringTable.GetString2(141918);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Used by OnFirstShow and TryLoadPresentation as the address the page host navigates to.
        /// </summary>
        private static string GetStartPageAddress() => SettingsLoader.GetErrorText();

        /// <summary>
        /// Feeds export progress into the overlay; CaptureSnapshot resets that progress to 0 and
        /// shows the overlay before it can be seen moving.
        /// </summary>
        private void OnPanelDataReceived(object sender, SlideExporter.ProgressEventArgs e)
        {
            this.logger.SetProgress(e.GetPercent());
        }

        /// <summary>
        /// Keeps itemNotifier at or below maxPageCount and refreshes clearButton. isTrimming is
        /// true only while the trim loop below runs; any call that arrives during that loop returns
        /// at once without touching clearButton.
        /// </summary>
        private void OnPageCountChanged(object sender, EventArgs e)
        {
            if (this.isTrimming)
            {
                return;
            }
            // The warning fires at the cap itself, not only above it. With 200 items and a cap of
            // 200 the message shows and the loop removes nothing. With 203 items the loop removes
            // three.
            if (this.itemNotifier.GetItems().Count >= this.maxPageCount)
            {
                MessageDisplay.Show2(string.Format(StringTable.GetString2(173044), this.maxPageCount), null, StringTable.GetString2(58852), MessageDisplay.MessageButtons.OK, false, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                this.isTrimming = true;
                while (this.itemNotifier.GetItems().Count > this.maxPageCount)
                {
                    // Removes from the end of the list, so the earliest items are the ones kept.
                    this.itemNotifier.RemoveItem(this.itemNotifier.GetItems()[this.itemNotifier.GetItems().Count - 1], false);
                }
                this.isTrimming = false;
            }
            // Runs after any trimming, so the clear button reflects the final count.
            this.clearButton.Enabled = this.itemNotifier.GetItems().Count > 0;
        }

        /// <summary>
        /// Upload is allowed only while itemListView holds at least one photo.
        /// </summary>
        private void UpdateUploadButtonState(object sender, EventArgs e)
        {
            this.uploadButton.Enabled = this.itemListView.GetPhotos().Count > 0;
        }

        /// <summary>
        /// Applies the state OnShowLibrary parked while the start page was showing, or Library if
        /// nothing was parked. Resetting pendingViewMode to Start afterwards makes each parked
        /// request apply only once.
        /// </summary>
        private void OnGoUpload(object sender, EventArgs e)
        {
            this.EnsureCatalogsLoaded();
            if (this.pendingViewMode != EditorState.Start)
            {
                this.SetViewMode(this.pendingViewMode, true);
            }
            else
            {
                this.SetViewMode(EditorState.Library, true);
            }
            this.pendingViewMode = EditorState.Start;
        }

        /// <summary>
        /// Navigates to the start page, then sets the selection-dependent buttons once. The null
        /// argument is fine because UpdateSelectionState ignores its parameter.
        /// </summary>
        protected override void OnFirstShow()
        {
            base.OnFirstShow();
            pageHost.Url = new Uri(GetStartPageAddress());
            this.UpdateSelectionState(null);
        }

        private void OnItemSelected(object sender, EffectListPanel.SelectionChangedEventArgs e)
        {
            this.ShowCurrentItems(e.Items);
        }

        private void OnRefreshRequested(object sender, EventArgs e)
        {
            var list = this.itemListView.GetSelectedPhotos();
            this.ShowSelectedEntries(list);
        }

        /// <summary>
        /// Reads the live PowerPoint selection rather than the passed Selection. insertButton and
        /// topLevelButton need a selected shape range, exportButton needs main animations in the
        /// selection, and shareButton needs the presentation to have slides.
        /// </summary>
        private void UpdateSelectionState(Selection selection)
        {
            ShapeRange shapes = PowerPointHelpers.GetSelectedShapeRange();
            this.insertButton.Enabled = !(shapes is null);
            this.topLevelButton.Enabled = !(shapes is null);
            this.exportButton.Enabled = PowerPointHelpers.HasMainAnimationsInSelection();
            this.shareButton.Enabled = PowerPointHelpers.HasPresentationSlides();
        }

        /// <summary>
        /// Cascading combo: the category list is the child list stored under the chosen type's
        /// TypeId. A selection that is not an EffectTypeInfo, or a TypeId with no entry, clears the
        /// category list instead of leaving a stale one.
        /// </summary>
        private void OnTypeSelectionChanged(object sender, EventArgs e)
        {
            if (this.topLevelCombo.SelectedItem is EffectTypeInfo typeInfo)
            {
                if (this.ChildItemsByType.ContainsKey(typeInfo.TypeId))
                {
                    this.categoryComboBox.DataSource = this.ChildItemsByType[typeInfo.TypeId];
                    return;
                }
            }
            this.categoryComboBox.DataSource = null;
        }

        /// <summary>
        /// Same cascade as OnTypeSelectionChanged for the alternate type and category pair.
        /// </summary>
        private void OnSubTypeSelectionChanged(object sender, EventArgs e)
        {
            if (this.altTypeComboBox.SelectedItem is EffectTypeInfo typeInfo)
            {
                if (this.ChildItemsByType.ContainsKey(typeInfo.TypeId))
                {
                    this.altCategoryComboBox.DataSource = this.ChildItemsByType[typeInfo.TypeId];
                    return;
                }
            }
            this.altCategoryComboBox.DataSource = null;
        }

        /// <summary>
        /// The overlay tracks the control's size only while visible; CaptureSnapshot sizes it again
        /// whenever it is shown.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (this.logger.Visible)
            {
                this.logger.Size = this.Size;
            }
        }

        /// <summary>
        /// resultPanel is collapsed to height 1 first, so only Progress ends with it at 100.
        /// Library and Progress both show gridPanel and differ only in that height. currentViewMode
        /// is written last, after the panel switch.
        /// </summary>
        private void SetViewMode(EditorState state, bool reload = true)
        {
            this.resultPanel.Height = 1;
            var mode = state;
            switch (mode)
            {
                case EditorState.Start:
                    this.defaultPanel.Visible = true;
                    this.gridPanel.Visible = false;
                    this.listPanel.Visible = false;
                    this.editPanel.Visible = false;
                    this.resultPanel.Height = 1;
                    break;
                case EditorState.Library:
                    this.defaultPanel.Visible = false;
                    this.gridPanel.Visible = true;
                    this.listPanel.Visible = false;
                    this.editPanel.Visible = false;
                    break;
                case EditorState.Photos:
                    this.defaultPanel.Visible = false;
                    this.gridPanel.Visible = false;
                    this.listPanel.Visible = true;
                    this.editPanel.Visible = false;
                    // Entering Photos refreshes the upload button and the detail view from the
                    // current photo selection, since either may have changed while the panel was
                    // hidden.
                    this.uploadButton.Enabled = this.itemListView.GetPhotos().Count > 0;
                    this.ShowSelectedEntries(this.itemListView.GetSelectedPhotos());
                    break;
                case EditorState.Effects:
                    this.defaultPanel.Visible = false;
                    this.gridPanel.Visible = false;
                    this.listPanel.Visible = false;
                    this.editPanel.Visible = true;
                    // With reload true, the effect list is rebuilt from the current selection
                    // before the clear button and details are refreshed. OnShowLibrary calls
                    // SetViewMode without the argument, so it always reloads.
                    if (reload)
                    {
                        this.itemNotifier.LoadFromSelection(true);
                    }
                    this.clearButton.Enabled = this.itemNotifier.GetItems().Count > 0;
                    this.ShowCurrentItems(this.itemNotifier.GetSelectedItems());
                    break;
                case EditorState.Progress:
                    this.defaultPanel.Visible = false;
                    this.gridPanel.Visible = true;
                    this.listPanel.Visible = false;
                    this.editPanel.Visible = false;
                    this.resultPanel.Height = 100;
                    break;
                default:
                    this.defaultPanel.Visible = false;
                    this.gridPanel.Visible = false;
                    this.listPanel.Visible = false;
                    this.editPanel.Visible = false;
                    break;
            }
            this.currentViewMode = state;
        }

        /// <summary>
        /// When online, resets to Start and navigates to the start page. When offline, or if
        /// anything in that path throws, falls back to the embedded page. The null-conditional
        /// calls do nothing if pageHost is null.
        /// </summary>
        public void TryLoadPresentation()
        {
            try
            {
                if (FileDownloader.IsInternetConnected())
                {
                    this.SetViewMode(EditorState.Start, true);
                    this.pageHost?.NavigateTo(GetStartPageAddress());
                }
                else
                {
                    this.pageHost?.LoadEmbeddedPage();
                }
            }
            catch
            {
                this.pageHost?.LoadEmbeddedPage();
            }
        }

        /// <summary>
        /// Maps the key to an index through a table of nine strings kept in KeyCache.LookupTable02.
        /// The table is built on first use and then reused by every instance. Indices 0–2 lead to
        /// Effects, 3–7 import the selected shapes and lead to Photos, and 8 imports slides without
        /// changing the view. Otherwise, a key containing one table string imports files and leads
        /// to Photos, and anything else leads to Library. Every view change is parked in
        /// pendingViewMode while the start page shows. Example: a key mapping to 4 while on Start
        /// runs ImportSelectedShapes and ShowImportedItems now, but the Photos panel appears only
        /// after GoUpload.
        /// </summary>
        public override void OnShowLibrary(string aNotCurrentKey)
        {
            int keyIndex = -1;
            if (aNotCurrentKey != null)
            {
                if (KeyCache.LookupTable02 is null)
                {
                    Dictionary<string, int> dictionary = new Dictionary<string, int>(9)
                    {
                        {
                            StringTable.GetString2(134032),
                            0
                        },
                        {
                            StringTable.GetString2(173070),
                            1
                        },
                        {
                            StringTable.GetString2(173084),
                            2
                        },
                        {
                            StringTable.GetString2(73708),
                            3
                        },
                        {
                            StringTable.GetString2(68676),
                            4
                        },
                        {
                            StringTable.GetString2(125446),
                            5
                        },
                        {
                            StringTable.GetString2(173096),
                            6
                        },
                        {
                            StringTable.GetString2(159520),
                            7
                        },
                        {
                            StringTable.GetString2(80854),
                            8
                        }
                    };
                    KeyCache.LookupTable02 = dictionary;
                }
                // TryGetValue leaves 0 in keyIndex on a miss, so the reset to -1 keeps an unknown
                // key from being treated as an Effects key.
                if (!KeyCache.LookupTable02.TryGetValue(aNotCurrentKey, out keyIndex))
                {
                    keyIndex = -1;
                }
            }
            if (keyIndex is >= 0 and <= 2)
            {
                if (this.currentViewMode != EditorState.Start)
                {
                    this.SetViewMode(EditorState.Effects);
                }
                else
                {
                    this.pendingViewMode = EditorState.Effects;
                }
            }
            else if (keyIndex is >= 3 and <= 7)
            {
                this.ImportSelectedShapes();
                if (this.currentViewMode != EditorState.Start)
                {
                    this.SetViewMode(EditorState.Photos);
                }
                else
                {
                    this.pendingViewMode = EditorState.Photos;
                }
                this.ShowImportedItems();
            }
            else if (keyIndex == 8)
            {
                // ShowImportedItems runs only when ImportSlides reports true; this branch never
                // changes or parks the view state.
                if (this.ImportSlides())
                {
                    this.ShowImportedItems();
                }
            }
            else if (! string.IsNullOrEmpty(aNotCurrentKey) && aNotCurrentKey.Contains(StringTable.GetString2(60816)))
            {
                this.ImportFiles(aNotCurrentKey);
                if (this.currentViewMode != EditorState.Start)
                {
                    this.SetViewMode(EditorState.Photos);
                }
                else
                {
                    this.pendingViewMode = EditorState.Photos;
                }
            }
            else if (this.currentViewMode != EditorState.Start)
            {
                this.SetViewMode(EditorState.Library);
            }
            else
            {
                this.pendingViewMode = EditorState.Library;
            }
            // Runs after every branch, including the parked ones, so the option lists are current
            // whenever a panel is finally shown.
            this.LoadOptionLists();
            this.Invalidate();
        }

        /// <summary>
        /// Reload and Retry both rerun the online check and navigation; other event kinds get only
        /// the base handling.
        /// </summary>
        public override void OnReciveEvent(BrowserHostControl.BrowserEventKind A_0, string A_1)
        {
            base.OnReciveEvent(A_0, A_1);
            var eventKind = A_0;
            switch (eventKind)
            {
                case BrowserHostControl.BrowserEventKind.Reload:
                case BrowserHostControl.BrowserEventKind.Retry:
                    this.TryLoadPresentation();
                    break;
            }
        }

        /// <summary>
        /// Always returns an empty string. The out flag is true only when A_0 equals one specific
        /// table string, and false for every other request, including null.
        /// </summary>
        public override string OnWebReuqire(string A_0, string A_1, out bool A_2)
        {
            A_2 = false;
            if (A_0 == StringTable.GetString2(123554))
            {
                A_2 = true;
            }
            return string.Empty;
        }

        /// <summary>
        /// The overlay is hidden before the copy so the screenshot shows the control rather than an
        /// earlier overlay. The 100 ms sleep and DoEvents give the hidden overlay time to repaint
        /// away before CopyFromScreen. The capture starts at the control's screen origin and covers
        /// its full size; after that the overlay is shown on top with progress reset to 0.
        /// </summary>
        public void CaptureSnapshot()
        {
            var size = base.Size;
            this.logger.Visible = false;
            this.logger.Size = size;
            this.logger.Location = new Point(0, 0);
            using (Bitmap bitmap = new Bitmap(size.Width, size.Height))
            {
                var graphics = Graphics.FromImage(bitmap);
                System.Threading.Thread.Sleep(100);
                System.Windows.Forms.Application.DoEvents();
                graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                graphics.CopyFromScreen(this.PointToScreen(Point.Empty), Point.Empty, size);
                this.logger.SetSourceImage(bitmap);
            }
            this.logger.SetProgress(0);
            this.logger.Visible = true;
            this.logger.BringToFront();
        }

        private int initialPageLimit;

        /// <summary>
        /// Also appears in the warning text shown when the cap is reached.
        /// </summary>
        private int maxPageCount;

        private LoadingOverlay logger;

        private string emptyMessage;

        /// <summary>
        /// Set only around the trim loop in OnPageCountChanged.
        /// </summary>
        private bool isTrimming;

        /// <summary>
        /// Last state applied by SetViewMode; OnShowLibrary compares it with Start to choose
        /// between switching now and parking the request.
        /// </summary>
        private EditorState currentViewMode;

        /// <summary>
        /// Start here means nothing is parked; OnGoUpload applies any other value once and resets
        /// it.
        /// </summary>
        private EditorState pendingViewMode;

        private List<EffectTypeInfo> TopLevelItems;

        private List<EffectTypeInfo> SecondLevelItems;

        private List<EffectTypeInfo> ThirdLevelItems;

        private List<EffectTypeInfo> FourthLevelItems;

        private string pictureType;

        private string fileType;

        private string footerText;

        private string fourthLevelTypeId;

        private string captionText;

        private string fileTags;

        private string noteText;

        private string fourthLevelChildTypeId;

        /// <summary>
        /// Keyed by TypeId; supplies the child lists for both category combo boxes.
        /// </summary>
        private Dictionary<string, List<EffectTypeInfo>> ChildItemsByType;

        private List<ValueItem> TopLevelOptions;

        private List<ValueItem> SecondLevelOptions;

        private List<ValueItem> ThirdLevelOptions;

        private List<ValueItem> FourthLevelOptions;

        private List<SlideEntry> SelectedItems;

        private List<EffectListPanel.EffectItem> CurrentEntries;

        private bool applyEdits;

        private bool isBusy;

        private int importProgress;

        private List<SlideEntry> pendingEntries;

        private List<SlideEntry> completedItems;

        private List<SyvoMex.BaseResult> results;

        private bool cancelRequested;

        private IContainer components;

        private System.Windows.Forms.Panel listPanel;

        private System.Windows.Forms.TableLayoutPanel listLayout;

        /// <summary>
        /// Photo list whose count gates the upload button and whose selection feeds
        /// ShowSelectedEntries.
        /// </summary>
        private ThumbnailPanel itemListView;

        private System.Windows.Forms.Panel detailPanel;

        private System.Windows.Forms.TableLayoutPanel detailLayout;

        private StatefulButton toolbarButtonLeft;

        private StatefulButton insertButton;

        private System.Windows.Forms.TableLayoutPanel footerLayout;

        private PlaceholderTextBox pageSelector;

        private FlatComboBox categoryComboBox;

        private FlatComboBox topLevelCombo;

        private DefaultLabel typeComboHost;

        private DefaultLabel subTypeComboHost;

        private DefaultLabel sizeComboHost;

        private PlaceholderTextBox thumbnailSelector;

        private System.Windows.Forms.Panel leftButtonPanel;

        private System.Windows.Forms.TableLayoutPanel thumbnailLayout;

        private System.Windows.Forms.Panel editPanel;

        private System.Windows.Forms.TableLayoutPanel progressLayout;

        /// <summary>
        /// Effect list that is capped at maxPageCount and drives clearButton and ShowCurrentItems.
        /// </summary>
        private EffectListPanel itemNotifier;

        private System.Windows.Forms.TableLayoutPanel editFieldsLayout;

        private DefaultLabel actionComboHost;

        private PlaceholderTextBox altTagsTextBox;

        private FlatComboBox altCategoryComboBox;

        private FlatComboBox altTypeComboBox;

        private DefaultLabel optionHostA;

        private DefaultLabel optionHostB;

        private DefaultLabel optionHostC;

        private PlaceholderTextBox altTitleTextBox;

        private System.Windows.Forms.Panel searchPanel;

        private HoverBorderPictureBox previewBox;

        private System.Windows.Forms.Label messageLabel;

        private System.Windows.Forms.Panel headerPanel;

        private System.Windows.Forms.TableLayoutPanel headerLayout;

        private System.Windows.Forms.Label titleLabel;

        private System.Windows.Forms.Panel gridPanel;

        private System.Windows.Forms.TableLayoutPanel gridLayout;

        private System.Windows.Forms.Panel emptyPanel;

        private StatefulButton previousButton;

        private StatefulButton topLevelButton;

        private StatefulButton exportButton;

        private System.Windows.Forms.Panel statusPanel;

        private System.Windows.Forms.Label statusLabel;

        private System.Windows.Forms.Label hintLabel;

        /// <summary>
        /// Height 1 collapses it in every state except Progress, where it is 100.
        /// </summary>
        private System.Windows.Forms.Panel resultPanel;

        private System.Windows.Forms.TableLayoutPanel buttonLayout;

        private System.Windows.Forms.TableLayoutPanel bottomLayout;

        private System.Windows.Forms.Label firstLabel;

        private System.Windows.Forms.Label secondLabel;

        private System.Windows.Forms.Label errorLabel;

        private System.Windows.Forms.Label fourthLabel;

        private System.Windows.Forms.Label fifthLabel;

        private System.Windows.Forms.Panel defaultPanel;

        /// <summary>
        /// Navigated by OnFirstShow and TryLoadPresentation, and carries the scripting object that
        /// raises GoUpload.
        /// </summary>
        private BrowserControl pageHost;

        private System.Windows.Forms.Label versionLabel;

        private PaStyleButton leftCancelButton;

        private PaStyleButton uploadButton;

        private PaStyleButton removeButton;

        private PaStyleButton clearButton;

        private StatefulButton shareButton;

        private FlatComboBox primaryCombo;

        private FlatComboBox altThemeComboBox;

        private DefaultLabel leftStack;

        private DefaultLabel rightStack;
    }
}
