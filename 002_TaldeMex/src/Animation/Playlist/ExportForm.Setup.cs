/*
 * Sets up the export form's controls and runs the last step of its text and icon operations. The
 * setup methods hook up stage loaders, button, grid and palette events, bind two BindingLists to
 * the word and picture grids, and fill the font, caption and palette choices. UpdateModeButtons
 * and UpdateAddButtons change button labels and enabled state to match the PowerPoint refresh
 * level and the item limits. The two Complete methods take a packed argument array and may cache
 * the result by key. They then show its preview, copy the placement offsets and, for kinds 1 and
 * 2, insert shapes or a picture. ComputeOriginPosition places the output against the current
 * PowerPoint selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using App.ColorPalette;
using App.Common;
using App.Images;
using AnimationModels;
using AsyncStage;
using WordCloudRequests;
using Dialogs3;
using Layout;
using Layout2;
using TaldeMex.PocketUIDlgs.PocketWordCloud;
using PowerPointTools2;
using PowerPointWordCloud;
using PresentationCollections;
using PresentationShapes;
using SyvoMex;
using RemoteConfig;
using Resources3;
using WordCloudRequests;
using WordCloudShapes;


namespace Animation.Playlist
{
    using PowerPoint = Microsoft.Office.Interop.PowerPoint;
    internal partial class ExportForm : TitleBarForm
    {
        /// <summary>
        /// Connects every control and stage event to its handler; both grids share one set of cell
        /// handlers, so those handlers have to tell the grids apart by sender.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetStyle()
        {
            // The three stage hooks are registered in the order after-load, load-finished,
            // before-load; each wraps its method in a StageLoader.LoadRequestHandler.
            this.CommandStage.AddAfterLoad(new StageLoader.LoadRequestHandler(ExecuteCommandWork));
            this.CommandStage.AddLoadFinished(new StageLoader.LoadRequestHandler(HandleCommand));
            this.CommandStage.AddBeforeLoad(new StageLoader.LoadRequestHandler(PrepareCommandWork));

            // Each button gets exactly one Click handler here, so running this method a second
            // time would make every handler fire twice per click.
            this.ChoosePictureButton.Click += BrowseImageFile;
            this.CurrentSlideButton.Click += CaptureSlidePreview;
            this.OnlineWordsButton.Click += ShowOnlineWords;
            this.ImportTextButton.Click += ImportText;
            this.SelectedTextButton.Click += AddSelectedText;
            this.FormatButton.Click += BeginNewWordRow;
            this.ResetButton.Click += RemoveSelectedWordRows;
            this.OnlineIconsButton.Click += ShowOnlineIcons;
            this.LocalPictureButton.Click += AddLocalPictures;
            this.DeleteButton.Click += RemoveSelectedPictureRows;
            this.SelectedObjectsButton.Click += AddSelectedObjects;
            this.ApplyButton.Click += ApplyPaletteColors;
            this.InsertButton.Click += OnExportClicked;
            this.RemoveButton.Click += ApplyAnimations;
            this.ClearButton.Click += ApplyAnimationsWithNotice;
            this.PreviewBox.LoadCompleted += OnAsyncLoadCompleted;

            // Only WordGrid subscribes to UserAddedRow, so adding a row in PictureGrid does not
            // reach OnFrameRowAction.
            this.WordGrid.DataError += OnDataError;
            this.WordGrid.CellClick += OnCellClick;
            this.WordGrid.BlankMouseClick += OnGridMouseUp;
            this.WordGrid.CellPainting += OnCellPainting;
            this.WordGrid.CellBeginEdit += OnCellBeginEdit;
            this.WordGrid.CellEndEdit += OnCellValueInvalidate;
            this.WordGrid.UserAddedRow += OnFrameRowAction;
            // Scales a 23-pixel design height to the current DPI, so rows keep the same physical
            // height on high-DPI screens.
            this.WordGrid.RowTemplate.Height = GeometryHelper.ScaleIntToDpi(23);

            this.PictureGrid.DataError += OnDataError;
            this.PictureGrid.CellClick += OnCellClick;
            this.PictureGrid.BlankMouseClick += OnGridMouseUp;
            this.PictureGrid.CellPainting += OnCellPainting;
            this.PictureGrid.CellBeginEdit += OnCellBeginEdit;
            this.PictureGrid.CellEndEdit += OnCellValueInvalidate;

            // The palette panel reports selection changes through an add method instead of a
            // standard event, and OnLoadRefreshColors is also called directly while the palettes
            // are built.
            this.SwatchPanel.AddSelectionChangedHandler(OnLoadRefreshColors);
            this.FontCombo.SelectedIndexChanged += OnAddFrameClicked;
            // The delegate is created only when the field is null and is kept in the field, so
            // later calls reuse that same instance when subscribing.
            if (ShapesChangedHandler == null)
            {
                ShapesChangedHandler = new EventHandler(OnPanelShown);
            }
            this.CaptionLabel.SelectedIndexChanged += ShapesChangedHandler;
            if (SelectionChangedHandler == null)
            {
                SelectionChangedHandler = new EventHandler(OnPanelHidden);
            }
            this.SortModeCombo.SelectedIndexChanged += SelectionChangedHandler;
            // Switching AutoApplyCheck both shows a notice through TrackUsage and enables or
            // disables the manual palette controls.
            this.AutoApplyCheck.CheckedChanged += OnManualModeChanged;
            this.NoOutlineCheck.CheckedChanged += OnNoOutlineCheckedChanged;
        }

        /// <summary>
        /// When AutoApplyCheck is checked, the swatch panel, palette selector and apply button are
        /// all disabled; when it is unchecked they are all enabled again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnManualModeChanged(object sender, EventArgs e)
        {
            TrackUsage(1);
            SwatchPanel.Enabled = !AutoApplyCheck.Checked;
            PaletteSelector.Enabled = !AutoApplyCheck.Checked;
            ApplyButton.Enabled = !AutoApplyCheck.Checked;
        }

        /// <summary>
        /// Shows one of two notices, picked by index: 1 gives the first notice and any other value
        /// gives the second. MarkHandled is then called with the same button kind that was passed
        /// to Show2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void TrackUsage(int index)
        {
            // Nothing is shown while IsInitializing is set, so control values changed in code
            // during setup do not pop up the notice.
            if (!IsInitializing)
            {
                if (index == 1)
                {
                    MessageDisplay.Show2(StringTable.GetString2(423338), this, StringTable.GetString2(58852), MessageDisplay.MessageButtons.LocalMonoChromeColor, false, false, StringTable.GetString2(148474), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.CustomAnimation, "", false);
                    MessageDisplay.MarkHandled(MessageDisplay.MessageButtons.LocalMonoChromeColor, false);
                }
                else
                {
                    MessageDisplay.Show2(StringTable.GetString2(423388), this, StringTable.GetString2(58852), MessageDisplay.MessageButtons.LocalMoreChromeColor, false, false, StringTable.GetString2(148474), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.CustomAnimation, "", false);
                    MessageDisplay.MarkHandled(MessageDisplay.MessageButtons.LocalMoreChromeColor, false);
                }
            }
        }

        /// <summary>
        /// Builds a new word cloud form object, attaches this form as its user data and stores it
        /// in the session, replacing any object stored there before.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OpenWordCloudDialog()
        {
            WordCloudFormObject wordCloudForm = new WordCloudFormObject();
            wordCloudForm.SetUserData(this);
            // The form object and the URI built from two empty strings are written into
            // WordCloudSession fields, so later session code reads them from there rather than
            // from this form.
            WordCloudSession.m_wordCloudForm = wordCloudForm;
            WordCloudSession.m_currentUri = new Uri(SettingsLoader.BuildNamedText("", ""));
        }

        /// <summary>
        /// Adds one swatch per color list returned by LoadColorScheme; an empty list adds no
        /// swatches and never calls OnLoadRefreshColors.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AddColorPalettes()
        {
            List<List<Color>> palette = WordCloudHelper.LoadColorScheme();
            ColorPalettePanel.ColorSwatch tempData;
            foreach (List<Color> g in palette)
            {
                tempData = new ColorPalettePanel.ColorSwatch();
                // Only the swatch whose list sits at index 0 starts out selected, so with three
                // schemes the first is selected and the other two are not.
                tempData.IsSelected = (palette.IndexOf(g) == 0);
                tempData.SetColors(g);
                this.SwatchPanel.AddSwatch(tempData);
                // The colors are refreshed after every swatch is added, so with n schemes
                // OnLoadRefreshColors runs n times.
                OnLoadRefreshColors(SwatchPanel, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Creates fresh BindingLists and makes them the grids' data sources, so rows the user adds
        /// or edits in a grid go straight into wordItems or pictureItems.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void InitializeBindings()
        {
            this.WordGrid.NewRowString = StringTable.GetString2(423442);
            // The ListChanged handler is attached to the new list; any list and handler from an
            // earlier call stay attached to each other but are no longer bound to the grid.
            wordItems = new BindingList<EntranceAnimationItem>();
            this.WordGrid.DataSource = wordItems;
            wordItems.ListChanged += OnFramesChanged;

            this.PictureGrid.EmtpyString = StringTable.GetString2(423472);
            pictureItems = new BindingList<ExitAnimationItem>();
            this.PictureGrid.DataSource = pictureItems;
            pictureItems.ListChanged += OnEffectsChanged;
        }

        /// <summary>
        /// Fills FontCombo from the key/value pairs of BuildServerParameters, one ValueItem per
        /// pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void LoadFileItems()
        {
            Dictionary<string, string> parameters = WordCloudHelper.BuildServerParameters();
            // Clearing first means repeated calls replace the entries instead of adding
            // duplicates.
            this.FontCombo.Items.Clear();
            if (parameters != null)
            {
                foreach (KeyValuePair<string, string> pair in parameters)
                {
                    this.FontCombo.Items.Add(new ValueItem(pair.Key, pair.Value, null));
                }
            }
            // The first entry is selected only when the list is not empty, which it is when the
            // parameters are null or contain no entries.
            if (this.FontCombo.Items.Count > 0)
            {
                this.FontCombo.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Appends seven caption options with values -1 through 5; the -1 entry matches the default
        /// option that the Complete methods fall back to when no item can be read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void LoadOptionItems()
        {
            // The list is not cleared first, so calling this method twice adds the seven entries
            // again.
            CaptionLabel.Items.Add(new ValueItem(-1, StringTable.GetString2(423496), null));
            CaptionLabel.Items.Add(new ValueItem(0, StringTable.GetString2(423506), null));
            CaptionLabel.Items.Add(new ValueItem(1, StringTable.GetString2(423518), null));
            CaptionLabel.Items.Add(new ValueItem(2, StringTable.GetString2(423530), null));
            CaptionLabel.Items.Add(new ValueItem(3, StringTable.GetString2(423542), null));
            CaptionLabel.Items.Add(new ValueItem(4, StringTable.GetString2(423554), null));
            CaptionLabel.Items.Add(new ValueItem(5, StringTable.GetString2(423566), null));
        }

        /// <summary>
        /// Reads the current refresh level and rewrites the two mode buttons only when it differs
        /// from the last level stored in PresetStore, or when force is true; the current level is
        /// returned either way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        PowerPointHelpers.RefreshLevel UpdateModeButtons(bool force = false)
        {
            PowerPointHelpers.RefreshLevel state = PowerPointHelpers.GetInstance().GetState();
            // Example: two calls in a row that both see Basic rewrite the buttons only on the
            // first call, unless the second passes force.
            if (state != PresetStore || force)
            {
                // At level None only RemoveButton is shown; every higher level also reveals
                // ClearButton.
                if (state == PowerPointHelpers.RefreshLevel.None)
                {
                    RemoveButton.Image = ImageResources2.GetImage32();
                    RemoveButton.Text = StringTable.GetString2(155894);
                    HelpToolTip.SetToolTip(RemoveButton, StringTable.GetString2(155908));
                    ClearButton.Visible = false;
                }
                else if (state == PowerPointHelpers.RefreshLevel.Basic)
                {
                    RemoveButton.Image = ImageResources2.GetImage332();
                    RemoveButton.Text = StringTable.GetString2(155950);
                    HelpToolTip.SetToolTip(RemoveButton, StringTable.GetString2(155964));
                    ClearButton.Visible = true;
                    ClearButton.Image = ImageResources2.GetImage332();
                    ClearButton.Text = StringTable.GetString2(156062);
                    HelpToolTip.SetToolTip(ClearButton, StringTable.GetString2(156074));
                }
                else if (state == PowerPointHelpers.RefreshLevel.Standard
                    || state == PowerPointHelpers.RefreshLevel.Enhanced
                    || state == PowerPointHelpers.RefreshLevel.Full)
                {
                    RemoveButton.Image = null;
                    RemoveButton.Text = StringTable.GetString2(155950);
                    HelpToolTip.SetToolTip(RemoveButton, StringTable.GetString2(156172));
                    ClearButton.Visible = true;
                    ClearButton.Image = null;
                    ClearButton.Text = StringTable.GetString2(156062);
                    HelpToolTip.SetToolTip(ClearButton, StringTable.GetString2(156246));
                }
                // Stored even for a level that matches none of the branches; the buttons then keep
                // their previous look.
                PresetStore = state;
            }
            return state;
        }

        /// <summary>
        /// Turns on the text and object add buttons only while their lists are below the limits,
        /// and otherwise follows the enabled argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdateAddButtons(bool enabled)
        {
            int itemCount = wordItems.Count;
            int newRow = 0;
            // When the last selected row is the grid's new-row placeholder, the word limit is
            // raised by one for this check.
            if (WordGrid.SelectedRows.Count > 0 && WordGrid.SelectedRows[WordGrid.SelectedRows.Count - 1].IsNewRow)
            {
                newRow = 1;
            }
            // Example: with a limit of 10 and 10 words the button is turned off, but if the
            // placeholder row is the last selected row the limit counts as 11 and the button
            // follows enabled.
            SelectedTextButton.Enabled = itemCount >= MaxWords + newRow ? false : enabled;
            SelectedObjectsButton.Enabled = pictureItems.Count >= MaxEffects ? false : enabled;
        }

        /// <summary>
        /// Packs a fresh true result, the texts, the config, kind 0 and the image, and completes
        /// without caching; with kind 0 neither insert branch runs and no quota check is made.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        BaseResult ExecuteShapeOperation(string operation, Image image, List<PlacedText> texts, OverlayConfig config)
        {
            // A fresh result starts as true. The config sits at args[2] and the kind at args[3],
            // the slots the completion method reads them from.
            BaseResult result = (BaseResult)true;
            object[] args = new object[] { result, texts, config, 0, image };
            return CompleteShapeOperation(args, false);
        }

        /// <summary>
        /// Uses the same array layout as ExecuteShapeOperation but passes it to the presentation
        /// completion, again with kind 0 and no caching.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        BaseResult ExecutePresentationOperation(string operation, Image image, List<ShapeItem> shapes, PresentationSettings.ShapeSettings settings)
        {
            BaseResult result = (BaseResult)true;
            object[] args = new object[] { result, shapes, settings, 0, image };
            return CompletePresentationOperation(args, false);
        }

        /// <summary>
        /// Runs only when the incoming result is true and args[1] is a FrameSequence; otherwise the
        /// incoming result is returned unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        BaseResult CompleteShapeOperation(object[] args, bool cache)
        {
            BaseResult result = args[0] as BaseResult;
            FrameSequence frames = args[1] as FrameSequence;
            OverlayConfig config = args[2] as OverlayConfig;
            // A direct cast, so args[3] must hold a boxed int.
            int kind = (int)args[3];
            // Frames, config and kind are read from args[1], args[2] and args[3]. The caller packs
            // its array in the order result, texts, config, kind, so this position mapping must
            // match how callers build the array.
            if ((bool)result && frames != null)
            {
                // The frames and config are cached under the config's Subtitle only when that key
                // is non-empty, the config is not Enabled and cache is true. Both caches are
                // written with add-or-replace.
                string key = config.Subtitle;
                if (!string.IsNullOrEmpty(key) && !config.Enabled)
                {
                    if (cache)
                    {
                        if (ThemeCache.ContainsKey(key))
                        {
                            ThemeCache[key] = frames;
                        }
                        else
                        {
                            ThemeCache.Add(key, frames);
                        }
                        if (PictureStyleCache.ContainsKey(key))
                        {
                            PictureStyleCache[key] = config;
                        }
                        else
                        {
                            PictureStyleCache.Add(key, config);
                        }
                    }
                }
                // The preview shows the first frame image, and the frames and config become the
                // form's current ThemeSettings and PictureStyle.
                ShowImage(frames.FirstImage());
                ThemeSettings = frames;
                PictureStyle = config;
                // For image source kind 2, OffsetX is set to 1 and ImageOffset X and Y are copied
                // into OffsetY and Duration; for any other kind only OffsetX is reset to 0.
                if (ImageSourceKind == 2)
                {
                    frames.OffsetX = 1;
                    frames.OffsetY = (int)ImageOffset.X;
                    frames.Duration = (int)ImageOffset.Y;
                }
                else
                {
                    frames.OffsetX = 0;
                }
                if (kind == 1)
                {
                    // Falls back to -1 when CaptionLabel has no selected ValueItem or its value is
                    // not an int, because the exception is swallowed.
                    int option = -1;
                    try
                    {
                        ValueItem item = CaptionLabel.SelectedItem as ValueItem;
                        option = (int)item.ObjValue;
                    }
                    catch
                    {
                    }
                    result = WordCloudHelper.InsertWordCloudShapes(frames, config, option, "");
                }
                else if (kind == 2)
                {
                    // The picture branch does not assign result, so the quota check below runs as
                    // long as the incoming result was true.
                    WordCloudHelper.InsertWordCloudPicture(frames, config, "");
                }
                // The quota is checked only after a successful kind 1 or 2 run; kind 2 counts as a
                // text picture and kind 1 as text shapes.
                if ((bool)result)
                {
                    if (kind == 1 || kind == 2)
                    {
                        WordCloudHelper.CheckUsageQuota(kind == 2 ? WordCloudType.TextPicture : WordCloudType.TextShape, true);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Mirrors CompleteShapeOperation for icon shape lists: it keys the caches on
        /// settings.Label, stores items in ShapeCache and settings in TextStyleCache, and writes to
        /// the icon quota types.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        BaseResult CompletePresentationOperation(object[] args, bool cache)
        {
            BaseResult result = args[0] as BaseResult;
            ShapeItemList items = args[1] as ShapeItemList;
            PresentationSettings.ShapeSettings settings = args[2] as PresentationSettings.ShapeSettings;
            int kind = (int)args[3];
            // Runs only when the result is true and args[1] is a ShapeItemList.
            if ((bool)result && items != null)
            {
                string key = settings.Label;
                if (!string.IsNullOrEmpty(key) && !settings.Visible)
                {
                    if (cache)
                    {
                        if (ShapeCache.ContainsKey(key))
                        {
                            ShapeCache[key] = items;
                        }
                        else
                        {
                            ShapeCache.Add(key, items);
                        }
                        if (TextStyleCache.ContainsKey(key))
                        {
                            TextStyleCache[key] = settings;
                        }
                        else
                        {
                            TextStyleCache.Add(key, settings);
                        }
                    }
                }
                ShowImage(items.GetThumbnail());
                ShapeSettings = items;
                TextStyle = settings;
                // Columns, Rows and Capacity hold the placement fields for icon lists.
                if (ImageSourceKind == 2)
                {
                    items.Columns = 1;
                    items.Rows = (int)ImageOffset.X;
                    items.Capacity = (int)ImageOffset.Y;
                }
                else
                {
                    items.Columns = 0;
                }
                // Overwrites Rows and Capacity with the computed origin; for source kind 2 this
                // gives the same ImageOffset values set just above, and otherwise it gives the
                // selection-based position.
                ComputeOriginPosition(items.GetThumbnail(), out items.Rows, out items.Capacity);
                if (kind == 1)
                {
                    Dictionary<string, string> lookup = new Dictionary<string, string>();
                    string fullName;
                    // Rebuilds TextLookup keeping only entries whose value file exists, keyed by
                    // the lower-cased full path of the key. When two keys normalize to the same
                    // path, the first one is kept.
                    foreach (KeyValuePair<string, string> pair in TextLookup)
                    {
                        if (File.Exists(pair.Value))
                        {
                            fullName = new FileInfo(pair.Key).FullName.ToLower();
                            if (!lookup.ContainsKey(fullName))
                            {
                                lookup.Add(fullName, pair.Value);
                            }
                        }
                    }
                    TextLookup = lookup;

                    // Each item whose Text normalizes to a known path gets the matching lookup
                    // value as its Tag; the others keep their current Tag.
                    string itemName;
                    foreach (ShapeItem item in items)
                    {
                        if (!string.IsNullOrEmpty(item.Text))
                        {
                            itemName = new FileInfo(item.Text).FullName.ToLower();
                            if (!string.IsNullOrEmpty(itemName) && TextLookup.ContainsKey(itemName))
                            {
                                item.Tag = TextLookup[itemName];
                            }
                        }
                    }

                    // Same fallback as the text path: -1 unless the selected caption item yields
                    // an int.
                    int option = -1;
                    try
                    {
                        ValueItem selected = CaptionLabel.SelectedItem as ValueItem;
                        option = (int)selected.ObjValue;
                    }
                    catch
                    {
                    }
                    result = WordCloudShapeBuilder.InsertWordCloudShapes(items, settings, option, "");
                }
                else if (kind == 2)
                {
                    WordCloudShapeBuilder.InsertWordCloudPicture(items, settings, "");
                }
                // The quota is checked for icon pictures (kind 2) or icon shapes (kind 1), and
                // only when the result is still true.
                if ((bool)result)
                {
                    if (kind == 1 || kind == 2)
                    {
                        WordCloudHelper.CheckUsageQuota(kind == 2 ? WordCloudType.IconPicture : WordCloudType.IconShape, true);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns a top-left position in points: a fixed offset for source kind 2, the corner of
        /// the selected shapes, the slide center, or 0,0 when nothing is selected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ComputeOriginPosition(Image image, out int left, out int top)
        {
            if (ImageSourceKind == 2)
            {
                left = (int)ImageOffset.X;
                top = (int)ImageOffset.Y;
                return;
            }
            PowerPoint.ShapeRange shapes;
            SizeF slideSize;
            // PowerPoint ranges are 1-based, so the scan starts at item 1 and keeps the smallest
            // Left and Top, which is the top-left corner of the selection's bounding box.
            if (PowerPointHelpers.HasSelectedShapes(null))
            {
                shapes = PowerPointHelpers.GetSelectedShapeRange();
                left = (int)shapes[1].Left;
                top = (int)shapes[1].Top;
                foreach (PowerPoint.Shape shape in shapes)
                {
                    left = Math.Min(left, (int)shape.Left);
                    top = Math.Min(top, (int)shape.Top);
                }
            }
            else if (PowerPointHelpers.HasSelectedSlides(null))
            {
                slideSize = PowerPointHelpers.GetSlideSize();
                // Pixels at 96 DPI become points at 72 per inch. Example: a 640-pixel-wide image
                // is 480 points, so on a 960-point slide left is (960 - 480) / 2 = 240.
                left = (int)(slideSize.Width - image.Width * 72 / 96) / 2;
                top = (int)(slideSize.Height - image.Height * 72 / 96) / 2;
                // Only top is clamped to 0, so an image wider than the slide gives a negative
                // left.
                if (top < 0)
                {
                    top = 0;
                }
            }
            else
            {
                left = 0;
                top = 0;
            }
        }
    }
}
