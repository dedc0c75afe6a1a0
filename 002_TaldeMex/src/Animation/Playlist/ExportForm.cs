/*
 * Gathers words or pictures from the current PowerPoint selection or from dropped files and loads
 * them into one of these windows for export. The public static entry points lock SyncLock and get
 * a window from GetOrCreateWindow. They then pass it explicit option objects or the live
 * selection. Two static dictionaries keyed by the current animation's AppHandle hold the windows,
 * and ProcessDroppedFiles uses WindowsByHandle for mode 0 and ActiveWindowsByHandle for mode 1.
 * The static selection and hide handlers visit every visible window in both dictionaries. The
 * private constructor builds the UI, starts in view mode 0 and loads data and settings;
 * SetViewMode later switches the tab set between mode 0 and mode 1.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TaldeMex.PocketControls;
using SyvoMex;
using SyvoMex.PocketControls.PaButton;
using SyvoMex.QuickControl;
using AsyncStage;
using ColorPalette;
using App.ColorPalette;
using WordCloudRequests;
using Controls;
using PowerPointTools2;
using Controls2;
using App.Layout;
using StyledTabControls;
using App.Common;
using Labels;
using App.Dropdown;
using App.Animation.Shared;
using Resources3;
using ColorPickerHost;
using ButtonControls2;
using WordCloudRequests;
using PresentationCollections;
using ShapeArrangement;
using PowerPointWordCloud;
using PowerPointClipboard;
using ImageResources;
using Bootstrap;
using WebBrowserHost;
using WebBrowserHost2;

namespace Animation.Playlist
{
    internal partial class ExportForm : TitleBarForm
    {
        /// <summary>
        /// ProcessDroppedFiles compares this with the prefix part of a dropped-file key; a match
        /// sends only the first file to InsertPictureFile.
        /// </summary>
        internal static readonly string CaptionText;
        /// <summary>
        /// A dropped-file key prefix equal to this sends the whole file list to
        /// InsertPicturesIntoSlides.
        /// </summary>
        internal static readonly string ExitKeyPrefix;
        internal static readonly int MaxEffects;
        internal static readonly int MaxTextLength;
        internal static readonly int MaxWords;
        /// <summary>
        /// ProcessDroppedFiles looks up the window for the current AppHandle here when the key's
        /// mode number is 1; the hide and selection handlers also walk it.
        /// </summary>
        private static Dictionary<IntPtr, ExportForm> ActiveWindowsByHandle;
        /// <summary>
        /// Counterpart of ActiveWindowsByHandle, used by ProcessDroppedFiles when the key's mode
        /// number is 0.
        /// </summary>
        private static Dictionary<IntPtr, ExportForm> WindowsByHandle;
        /// <summary>
        /// Shared lock taken by ProcessSelectedShapes and ApplyPictureToSelection, so only one of
        /// them gets or creates a window and feeds it at a time.
        /// </summary>
        private static object SyncLock;
        private readonly string TitleText;
        private readonly string SubtitleText;
        private readonly string HintText;
        private readonly string FooterText;
        /// <summary>
        /// Set to 3 when the current picture comes from a file inserted through InsertPictureFile.
        /// </summary>
        private int ImageSourceKind;
        private PointF ImageOffset;
        /// <summary>
        /// Read together with CurrentImageType: type 0 needs this path to exist on disk, and type 1
        /// only needs it to be non-empty before an automatic export runs.
        /// </summary>
        private string CurrentImagePath;
        private int CurrentImageType;
        /// <summary>
        /// Taken from the preview image once an exported picture has been shown.
        /// </summary>
        private Size imageSize;
        /// <summary>
        /// Its count gates automatic export while ViewMode is 0; pictureItems plays the same role
        /// in mode 1.
        /// </summary>
        private BindingList<EntranceAnimationItem> wordItems;
        private BindingList<ExitAnimationItem> pictureItems;
        /// <summary>
        /// Set to -1 in the constructor so that the first SetViewMode(0) is not skipped by its
        /// equality check.
        /// </summary>
        private int ViewMode;
        /// <summary>
        /// Paths of images exported into the temp folder are added here as they are created.
        /// </summary>
        private List<string> TempFiles;
        private BrowserHostControl HotkeyListener;
        private DropDownPanel<string> DropDown;
        private static bool IsUpdating;
        /// <summary>
        /// Stays true from before InitializeComponent until LoadSettings has finished in the
        /// constructor.
        /// </summary>
        private bool IsInitializing;
        private PowerPointHelpers.RefreshLevel PresetStore;
        private Dictionary<string, string> TextLookup;
        private FrameSequence ThemeSettings;
        private ShapeItemList ShapeSettings;
        private OverlayConfig PictureStyle;
        private PresentationSettings.ShapeSettings TextStyle;
        /// <summary>
        /// These string-keyed caches all start empty in the constructor.
        /// </summary>
        private Dictionary<string, Image> PictureCache;
        private Dictionary<string, FrameSequence> ThemeCache;
        private Dictionary<string, Image> ImageCache;
        private Dictionary<string, ShapeItemList> ShapeCache;
        private Dictionary<string, OverlayConfig> PictureStyleCache;
        private Dictionary<string, PresentationSettings.ShapeSettings> TextStyleCache;
        private bool IsLoaded;
        private IContainer Components;
        private DesignPanel HeaderPanel;
        private StyledTabControl MainTabs;
        private TabPage PicturesTab;
        private TabPage TextTab;
        private TabPage OptionsTab;
        private TableLayoutPanel PictureLayout;
        private PictureBox PreviewBox;
        private TableLayoutPanel ButtonLayout;
        private PaStyleButton InsertButton;
        private PaStyleButton RemoveButton;
        private TableLayoutPanel SettingsLayout;
        private StatefulButton ChoosePictureButton;
        private StatefulButton CurrentSlideButton;
        private DesignPanel WidthLabel;
        private DesignPanel HeightLabel;
        private BrowserControl Browser;
        private DesignPanel OpacityLabel;
        private TableLayoutPanel OpacityLayout;
        private StatefulButton SelectedTextButton;
        private StatefulButton ImportTextButton;
        private DesignPanel ScaleLabel;
        private TableLayoutPanel EffectLayout;
        private DefaultLabel FontSizeLabel;
        private DefaultLabel FontLabel;
        private DefaultLabel AnimationLabel;
        private AnimRadioButton OpaqueRadio;
        private AnimRadioButton TranslucentRadio;
        private FlatComboBox CaptionLabel;
        private PaStyleButton ApplyButton;
        private StageLoader CommandStage;
        private ColorPalettePanel SwatchPanel;
        private PaletteControl PaletteSelector;
        private PaGrid WordGrid;
        private FlatComboBox FontCombo;
        private DefaultLabel TransparencyLabel;
        private TabPage ExtraTab;
        private TableLayoutPanel ExtraLayout;
        private StatefulButton OnlineWordsButton;
        private TableLayoutPanel MarginLayout;
        private DesignPanel MarginLabel;
        private TableLayoutPanel FormatPanelLayout;
        private TableLayoutPanel FormatLayout;
        private DesignPanel FormatLabel;
        private PaStyleButton FormatButton;
        private DesignPanel FormatHintLabel;
        private PaStyleButton ResetButton;
        private TableLayoutPanel ActionLayout;
        private DesignPanel ActionLabel;
        private PaGrid PictureGrid;
        private TableLayoutPanel NoteLayout;
        private DesignPanel NoteLabel;
        private TableLayoutPanel ColumnLayout;
        private StatefulButton OnlineIconsButton;
        private StatefulButton SelectedObjectsButton;
        private DesignPanel ColumnLabel;
        private PaStyleButton LocalPictureButton;
        private DesignPanel ColumnNameLabel;
        private PaStyleButton DeleteButton;
        private PaStyleButton ClearButton;
        private DesignPanel StatusLabel;
        private AnimCheckBox AutoApplyCheck;
        private FlatComboBox SortModeCombo;
        private DefaultLabel SpacingLabel;
        private DefaultLabel ShapeLabel;
        private DesignPanel SortLabel;
        private AnimRadioButton SparseRadio;
        private AnimRadioButton DenseRadio;
        private DesignPanel GroupLabel;
        private Panel GridPanel;
        private Label EmptyLabel;
        private PaDataGridViewTextBoxColumn NameColumn;
        private PaDataGridViewFormatTextBoxColumn FormatColumn;
        private DataGridViewImageColumn ThumbnailColumn;
        private PaDataGridViewFormatTextBoxColumn ValueColumn;
        private DataGridViewCheckBoxColumn SelectColumn;
        private AnimCheckBox NoOutlineCheck;
        private DefaultLabel OutlineLabel;
        private ColorPicker BorderColorPicker;
        private DefaultLabel WidthBox;
        private NumericUpDown2 PreviewHost;
        private TableLayoutPanel InfoLayout;
        private DesignPanel TopLabel;
        private DesignPanel BottomLabel;
        private DesignPanel ExpandLabel;
        private DesignPanel CollapseLabel;
        private PaStyleButton ClosePanelButton;
        private static EventHandler ShapesChangedHandler;
        private static EventHandler SelectionChangedHandler;

        /// <summary>
        /// Under SyncLock, gets a window (argument false) and acts only if it is ready and
        /// non-null. Explicit settings take precedence and go to ApplySlideOptions. Otherwise each
        /// selected shape is passed in turn to ReplaceShapeWithImage. With no settings and nothing
        /// selected, nothing happens.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ProcessSelectedShapes(PresentationSettings.ShapeSettings settings = null)
        {
            lock (SyncLock)
            {
                // These start values are overwritten, because GetOrCreateWindow sets both out
                // parameters.
                bool isReady = true;
                bool isSilent = false;
                ExportForm window = GetOrCreateWindow(false, out isReady, out isSilent);
                if (isReady && window != null)
                {
                    if (settings != null)
                    {
                        window.ApplySlideOptions(settings);
                    }
                    else if (PowerPointHelpers.HasSelectedShapes(null))
                    {
                        Microsoft.Office.Interop.PowerPoint.ShapeRange shapes = PowerPointHelpers.GetSelectedShapeRange();
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes)
                        {
                            window.ReplaceShapeWithImage(shape, null);
                        }
                        if (!isSilent)
                        {
                            // Logged only on the selection path and only when the window is not
                            // silent; the settings path writes no message here.
                            window.LogSafely(StringTable.GetString2(423224), new object[] { StringTable.GetString2(4238206) });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as ProcessSelectedShapes but with argument true. An explicit config goes to
        /// ApplyWordOptions; otherwise the text of the selected shapes is counted into the word
        /// list. Unlike ProcessSelectedShapes, the message below is logged whenever the window is
        /// not silent, even if nothing was selected.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ApplyPictureToSelection(OverlayConfig config = null)
        {
            lock (SyncLock)
            {
                bool isReady = true;
                bool isSilent = false;
                ExportForm window = GetOrCreateWindow(true, out isReady, out isSilent);
                if (isReady && window != null)
                {
                    if (config != null)
                    {
                        window.ApplyWordOptions(config);
                    }
                    else if (PowerPointHelpers.HasSelectedShapes(null))
                    {
                        Microsoft.Office.Interop.PowerPoint.ShapeRange shapes = PowerPointHelpers.GetSelectedShapeRange();
                        window.CountTextOccurrences(shapes);
                    }
                    if (!isSilent)
                    {
                        window.LogSafely(StringTable.GetString2(423224), new object[] { StringTable.GetString2(4238206) });
                    }
                }
            }
        }

        /// <summary>
        /// Has the event-handler signature so it can be attached to an event. It calls
        /// SetActive(false) on every window in both dictionaries that is non-null, not disposed and
        /// visible; hidden or disposed windows are skipped.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void HideAllWindows(object sender, EventArgs e)
        {
            foreach (ExportForm window in ActiveWindowsByHandle.Values)
            {
                if (window != null && !window.IsDisposed && window.Visible)
                {
                    window.SetActive(false);
                }
            }
            foreach (ExportForm window in WindowsByHandle.Values)
            {
                if (window != null && !window.IsDisposed && window.Visible)
                {
                    window.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Evaluates HasSelectedShapes once for the given selection and pushes that single result
        /// to UpdateAddButtons on every visible, undisposed window in both dictionaries.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void UpdateSelectionState(Microsoft.Office.Interop.PowerPoint.Selection selection)
        {
            bool hasShapes = PowerPointHelpers.HasSelectedShapes(selection);
            foreach (ExportForm window in ActiveWindowsByHandle.Values)
            {
                if (window != null && !window.IsDisposed && window.Visible)
                {
                    window.UpdateAddButtons(hasShapes);
                }
            }
            foreach (ExportForm window in WindowsByHandle.Values)
            {
                if (window != null && !window.IsDisposed && window.Visible)
                {
                    window.UpdateAddButtons(hasShapes);
                }
            }
        }

        /// <summary>
        /// Expects a key of the form prefix_mode. For example, a key made of some prefix, an
        /// underscore and 1 splits into two parts, parses mode 1 and looks in
        /// ActiveWindowsByHandle. A key with a second underscore splits into three parts and skips
        /// routing altogether. An empty key or an empty file list returns before anything else, so
        /// those files are never deleted here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ProcessDroppedFiles(string key, List<string> files, bool deleteAfter)
        {
            if (String.IsNullOrEmpty(key))
            {
                return;
            }
            if (files == null || files.Count == 0)
            {
                return;
            }
            string[] parts = key.Split('_');
            // TryParse also writes 0 into mode when parsing fails, but the && means a failed parse
            // never reaches the lookups.
            int mode = -1;
            if (parts.Length == 2 && int.TryParse(parts[1], out mode))
            {
                ExportForm window = null;
                // The window must be registered under the AppHandle of the current animation; a
                // key for a window of another handle finds nothing.
                IntPtr handle = AnimationStore.CurrentAnimation.AppHandle;
                if (mode == 0 && WindowsByHandle.ContainsKey(handle))
                {
                    window = WindowsByHandle[handle];
                }
                else if (mode == 1 && ActiveWindowsByHandle.ContainsKey(handle))
                {
                    window = ActiveWindowsByHandle[handle];
                }
                if (window != null && !window.IsDisposed && window.Visible)
                {
                    if (parts[0] == CaptionText)
                    {
                        // Only the first file is used on this path; deleteAfter is passed along
                        // too.
                        window.InsertPictureFile(files[0], deleteAfter);
                    }
                    else if (parts[0] == ExitKeyPrefix)
                    {
                        window.InsertPicturesIntoSlides(files);
                    }
                }
            }
            // Deletion runs after routing, whether or not a window took the files. Each file has
            // its own try, so one failed delete does not stop the others.
            if (deleteAfter && files != null)
            {
                foreach (string file in files)
                {
                    try
                    {
                        if (File.Exists(file))
                        {
                            File.Delete(file);
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// The order matters here. String fields and collections are created before
        /// InitializeComponent and the loaders run, and ViewMode is -1 so that SetViewMode(0)
        /// actually builds the tab set once the controls exist. IsInitializing brackets the setup
        /// calls and LoadSettings.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ExportForm()
        {
            StartupHelper.EnsureInitialized();
            TitleText = StringTable.GetString2(423246);
            SubtitleText = StringTable.GetString2(423260);
            HintText = StringTable.GetString2(423272);
            FooterText = StringTable.GetString2(423296);
            ImageOffset = PointF.Empty;
            imageSize = Size.Empty;
            ViewMode = -1;
            TempFiles = new List<string>();
            TextLookup = new Dictionary<string, string>();
            PictureCache = new Dictionary<string, Image>();
            ThemeCache = new Dictionary<string, FrameSequence>();
            ImageCache = new Dictionary<string, Image>();
            ShapeCache = new Dictionary<string, ShapeItemList>();
            PictureStyleCache = new Dictionary<string, OverlayConfig>();
            TextStyleCache = new Dictionary<string, PresentationSettings.ShapeSettings>();
            IsInitializing = true;
            InitializeComponent();
            SetViewMode(0);
            OpenWordCloudDialog();
            AddColorPalettes();
            InitializeBindings();
            LoadFileItems();
            LoadOptionItems();
            SetActive(true);
            // The form is marked as not closable right after it is activated.
            CanClose = false;
            // Index 2 requires the sort combo to hold at least three items by this point.
            SortModeCombo.SelectedIndex = 2;
            // Alpha 125 out of 255 makes the default border colour roughly half transparent; the
            // RGB part is 235, 94, 92.
            BorderColorPicker.Value = Color.FromArgb(125, 235, 94, 92);
            // The drop-down panel is owned by this form; it hosts a new BrowserHostControl and is
            // kept topmost.
            if (HotkeyListener == null)
            {
                DropDown = new DropDownPanel<string>(this);
                HotkeyListener = new BrowserHostControl();
                DropDown.SetContent(HotkeyListener);
                DropDown.TopMost = true;
            }
            LoadSettings();
            IsInitializing = false;
            Icon = ImageResources2.LoadIconResource();
        }

        /// <summary>
        /// Keeps only shapes whose text is editable and non-empty, then counts words. For a single
        /// shape it uses GetCharacterRanges2 when that returns more than two ranges and otherwise
        /// falls back to GetWordsOfShape; with several shapes it always uses GetCharacterRanges2.
        /// For example, ranges "cat", "cat" and "dog" that are not stop words give cat 2 and dog 1.
        /// The dictionary's default comparer is case-sensitive, so spellings that differ only in
        /// case are counted separately.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CountTextOccurrences(Microsoft.Office.Interop.PowerPoint.ShapeRange shapes)
        {
            List<Microsoft.Office.Interop.PowerPoint.Shape> textShapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes)
            {
                if (ShapeArranger.GetInstance().HasEditableText(shape) && !String.IsNullOrEmpty(shape.TextFrame2.TextRange.Text))
                {
                    textShapes.Add(shape);
                }
            }
            Dictionary<string, int> wordCounts = new Dictionary<string, int>();
            if (textShapes.Count > 0)
            {
                if (textShapes.Count == 1)
                {
                    // If the single-shape path throws, the words counted before the failure are
                    // kept and still reach FillWordList; the multi-shape path has no try, so its
                    // exceptions reach the caller.
                    try
                    {
                        List<Microsoft.Office.Core.TextRange2> characters = ShapeArranger.GetInstance().GetCharacterRanges2(textShapes[0]);
                        // With two or fewer character ranges, word ranges are used instead.
                        if (characters.Count > 2)
                        {
                            foreach (Microsoft.Office.Core.TextRange2 character in characters)
                            {
                                string word = WordCloudHelper.RemovePunctuation(character.Text).Trim();
                                // Empty results and stop words are dropped after punctuation is
                                // removed and the text trimmed, so those forms are what gets
                                // counted as one word.
                                if (!String.IsNullOrEmpty(word) && !WordCloudHelper.IsStopWord(word))
                                {
                                    if (!wordCounts.ContainsKey(word))
                                    {
                                        wordCounts.Add(word, 1);
                                    }
                                    else
                                    {
                                        wordCounts[word] += 1;
                                    }
                                }
                            }
                        }
                        else
                        {
                            List<Microsoft.Office.Core.TextRange2> words = ShapeArranger.GetInstance().GetWordsOfShape(textShapes[0]);
                            foreach (Microsoft.Office.Core.TextRange2 range in words)
                            {
                                string word = WordCloudHelper.RemovePunctuation(range.Text).Trim();
                                if (!String.IsNullOrEmpty(word) && !WordCloudHelper.IsStopWord(word))
                                {
                                    if (!wordCounts.ContainsKey(word))
                                    {
                                        wordCounts.Add(word, 1);
                                    }
                                    else
                                    {
                                        wordCounts[word] += 1;
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                else
                {
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in textShapes)
                    {
                        List<Microsoft.Office.Core.TextRange2> characters = ShapeArranger.GetInstance().GetCharacterRanges2(shape);
                        foreach (Microsoft.Office.Core.TextRange2 character in characters)
                        {
                            string word = WordCloudHelper.RemovePunctuation(character.Text).Trim();
                            if (!String.IsNullOrEmpty(word) && !WordCloudHelper.IsStopWord(word))
                            {
                                if (!wordCounts.ContainsKey(word))
                                {
                                    wordCounts.Add(word, 1);
                                }
                                else
                                {
                                    wordCounts[word] += 1;
                                }
                            }
                        }
                    }
                }
            }
            // The existing word list is refilled only when at least one word survived filtering;
            // otherwise it is left as it was.
            if (wordCounts.Count > 0)
            {
                FillWordList(wordCounts, true);
            }
        }

        /// <summary>
        /// Needs a selected slide and an existing file. The file is loaded into the first selected
        /// slide and scaled to fit the slide size, then exported as an image into the temp folder
        /// under a GUID-based name. On S_OK that image becomes the current picture and preview. The
        /// placed shape is then deleted, so the slide ends up unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InsertPictureFile(string path, bool isTemporary)
        {
            if (PowerPointHelpers.HasSelectedSlides(null) && File.Exists(path))
            {
                // PowerPoint interop collections start at index 1, so this is the first selected
                // slide.
                Microsoft.Office.Interop.PowerPoint.Slide slide = PowerPointHelpers.GetSelectedSlides()[1];
                SizeF slideSize = PowerPointHelpers.GetSlideSize();
                Microsoft.Office.Interop.PowerPoint.Shape shape = PowerPointHelper2.LoadPackageIntoSlide(slide, path);
                // Only the fitted width and height are applied; the shape keeps the position it
                // was loaded at.
                RectangleF bounds = ShapeArranger.GetInstance().ComputeFitRectangle(slideSize, new SizeF(shape.Width, shape.Height), false);
                shape.Width = bounds.Width;
                shape.Height = bounds.Height;
                string imagePath = WordCloudHelper.GetTempFolder() + StringTable.GetString2(64546) + Guid.NewGuid().ToString(StringTable.GetString2(64534)) + StringTable.GetString2(71862);
                if (PowerPointHelper2.ExportShape(shape, imagePath, true, 0, 0) == HRESULT.S_OK)
                {
                    CurrentImageType = 0;
                    CurrentImagePath = imagePath;
                    ImageSourceKind = 3;
                    ShowImageFromFile(CurrentImagePath);
                    imageSize = PreviewBox.Image.Size;
                    TempFiles.Add(imagePath);
                }
                // Deleted whether or not the export succeeded, because the shape was only needed
                // to render the image.
                shape.Delete();
                // && binds tighter than ||, so this reads (mode 0 with word items) or (mode 1 with
                // picture items).
                if (ViewMode == 0 && wordItems.Count > 0 || ViewMode == 1 && pictureItems.Count > 0)
                {
                    // If the export failed, CurrentImagePath still holds any earlier picture, and
                    // that earlier picture can still pass this check and be exported.
                    if ((CurrentImageType == 0 && File.Exists(CurrentImagePath)) || (CurrentImageType == 1 && !String.IsNullOrEmpty(CurrentImagePath)))
                    {
                        // Runs the same handler as the export button, with a null sender.
                        OnExportClicked(null, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing when the mode is unchanged. Mode 0 shows the pictures, text and options
        /// tabs with the expand label, and sizes InfoLayout to four label heights; mode 1 swaps the
        /// text tab for the extra tab, hides the expand label and uses three heights. For example,
        /// a label 20 high gives 80 or 60. Any other value is stored but leaves the tabs alone, and
        /// the title then uses the mode-1 text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetViewMode(int mode)
        {
            if (mode == ViewMode)
            {
                return;
            }
            ViewMode = mode;
            if (ViewMode == 0)
            {
                // Clearing first keeps the tab order fixed and stops pages from being added twice.
                MainTabs.TabPages.Clear();
                MainTabs.TabPages.Add(PicturesTab);
                MainTabs.TabPages.Add(TextTab);
                MainTabs.TabPages.Add(OptionsTab);
                ExpandLabel.Visible = true;
                InfoLayout.Height = 4 * ExpandLabel.Height;
            }
            else if (ViewMode == 1)
            {
                MainTabs.TabPages.Clear();
                MainTabs.TabPages.Add(PicturesTab);
                MainTabs.TabPages.Add(ExtraTab);
                MainTabs.TabPages.Add(OptionsTab);
                ExpandLabel.Visible = false;
                InfoLayout.Height = 3 * ExpandLabel.Height;
            }
            // The title is chosen from two string-table entries: one for mode 0 and the other for
            // every other mode.
            Text = ViewMode == 0 ? StringTable.GetString2(423328) : StringTable.GetString2(423318);
        }
    }
}
