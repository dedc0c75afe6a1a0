/*
 * Builds a panel that offers a gallery of art styles, shows an editor for the chosen style and
 * creates the art shape in PowerPoint. When the machine is online the gallery is a browser page
 * with a scripting object bound to this panel; offline it is a thumbnail grid filled from the
 * preset store, or from built-in defaults when the store yields nothing. Selecting an item goes
 * through ApplyArtValue, which calls ShowPanel to build or reuse one editor per ArtKind from
 * panelCache and then passes the ImageSet to that editor through IArtShapeView. ApplyJsonUpdate
 * takes JSON payloads by the same route, caching parsed items by key. The open-window checkbox
 * stores its state in the current user's registry and shows or hides a floating HostForm.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AnimationModels;
using App.Controls;
using App.Images;
using App.Rendering;
using App.Themes;
using ArtKinds;
using ArtPicker;
using BranchArtTools;
using BrowserEvents;
using ControlRegistry;
using Controls;
using Conversion;
using DiagramShapes;
using Downloads;
using Enums;
using Enums2;
using Enums3;
using EventDelegates;
using GradientPresetStorage;
using Hosting;
using Imaging2;
using ItemModels;
using Layout;
using ShapeNameTranslation;
using Microsoft.Win32;
using Newtonsoft.Json;
using TaldeMex.PersonalDesignLib.DesignPages;
using PowerPointCircleArt;
using PowerPointTools2;
using SyvoMex;
using RegistryAccess;
using RemoteConfig;
using Resources3;
using SortablePanels;
using Telemetry.Usage;
using ThumbnailGallery;
using WebBrowserHost;
using WebViewBase;

namespace ArtPicker
{
    using Office = Microsoft.Office.Core;
    using PowerPoint = Microsoft.Office.Interop.PowerPoint;
    internal class ArtPickerPanel : BrowserHostControl
    {
        /// <summary>
        /// Items for the offline thumbnail grid, in order; each item's position is also the string
        /// key given to its ShapeItem.
        /// </summary>
        private readonly List<ImageSet> artItems;
        /// <summary>
        /// One editor per ArtKind, created lazily by ShowPanel and reused afterwards; None maps to
        /// placeholderPanel, and a kind without a switch case maps to null.
        /// </summary>
        private Dictionary<ArtKind, Control> panelCache;
        /// <summary>
        /// Kind whose editor is in editorScrollPanel; ShowPanel returns early when asked for the
        /// same kind again, unless that kind is None.
        /// </summary>
        private ArtKind currentKind;
        /// <summary>
        /// When true the open-window checkbox is hidden, and unchecking or checking it never opens
        /// the floating window.
        /// </summary>
        private bool isHosted;
        /// <summary>
        /// Parsed ImageSets keyed by the update key from ApplyJsonUpdate, so a key seen before
        /// reuses its first parse and ignores any new data.
        /// </summary>
        private Dictionary<string, ImageSet> jsonItemCache;
        /// <summary>
        /// Key of the last JSON update applied, compared case-insensitively; it starts empty, so
        /// the first real key always passes.
        /// </summary>
        private string lastUpdateKey;
        private IContainer components;
        private TableLayoutPanel mainLayout;
        private TableLayoutPanel bottomLayout;
        private TableLayoutPanel buttonLayout;
        private AnimCheckBox centerGroupCheckBox;
        private RoundedButton createButton;
        private Panel editorHostPanel;
        private AnimVScrollPanel editorScrollPanel;
        private Panel galleryHostPanel;
        private Panel placeholderPanel;
        private PictureBox placeholderPicture;
        private ThumbnailPanel thumbnailPanel;
        private BrowserControl browser;
        private AnimCheckBox openWindowCheckBox;

        /// <summary>
        /// Collections must exist before InitializeGallery runs, because that method fills artItems
        /// and ShowPanel writes panelCache; any exception from InitializeGallery is swallowed so
        /// the panel still gets built.
        /// </summary>
        public ArtPickerPanel(bool hosted = false)
        {
            artItems = new List<ImageSet>();
            panelCache = new Dictionary<ArtKind, Control>();
            jsonItemCache = new Dictionary<string, ImageSet>();
            lastUpdateKey = "";
            InitializeComponent();
            isHosted = hosted;
            if (hosted)
            {
                openWindowCheckBox.Visible = false;
            }
            try
            {
                InitializeGallery();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Disposes every cached editor; the placeholder panel is also in the cache under None, so
        /// it is disposed here too.
        /// </summary>
        ~ArtPickerPanel()
        {
            if (panelCache != null)
            {
                try
                {
                    foreach (Control panel in panelCache.Values)
                    {
                        panel.Dispose();
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// InitializeComponent adds both the browser and the thumbnail grid to galleryHostPanel;
        /// clearing first leaves only the one chosen by the connectivity check.
        /// </summary>
        private void InitializeGallery()
        {
            galleryHostPanel.Controls.Clear();
            if (FileDownloader.IsInternetConnected())
            {
                galleryHostPanel.Controls.Add(browser);
                browser.Visible = true;
                thumbnailPanel.Visible = false;
                browser.Dock = DockStyle.Fill;
                // The scripting object holds this panel as user data, so script on the page can
                // reach back into it.
                ArtShapeJsObject jsObject = new ArtShapeJsObject();
                jsObject.SetUserData(this);
                browser.ScriptingObject = jsObject;
                browser.AddScriptNotify(new ArtPanelEventHandler(OnBrowserNavigateError));
                browser.NavigateTo(SettingsLoader.GetHelpText());
            }
            else
            {
                galleryHostPanel.Controls.Add(thumbnailPanel);
                browser.Visible = false;
                thumbnailPanel.Visible = true;
                thumbnailPanel.Dock = DockStyle.Fill;
                try
                {
                    // Entries with a null Extra are skipped; an Extra that is not an ImageSet
                    // makes the cast throw InvalidCastException, a SystemException, which ends the
                    // loop and keeps only the items added before it.
                    GradientPresetPlugin store = GradientPresetPlugin.GetInstance();
                    int count = store.GetShapeCount();
                    for (int index = 0; index < count; index++)
                    {
                        PageEntry entry = store.GetShapeAt(index);
                        ImageSet art = (ImageSet)entry.Extra;
                        if (art != null)
                        {
                            artItems.Add(art);
                        }
                    }
                }
                catch (SystemException)
                {
                }
                // Fallback list of eleven items: Grid appears twice and Custom three times, and
                // every item uses the same thumbnail loader.
                if (artItems.Count == 0)
                {
                    artItems.Add(new ImageSet(ArtKind.Branch, StringTable.GetString2(168482), StringTable.GetString2(168482), ImageResources2.LoadImage02()));
                    artItems.Add(new ImageSet(ArtKind.Circle, StringTable.GetString2(168496), StringTable.GetString2(168496), ImageResources2.LoadImage02()));
                    artItems.Add(new ImageSet(ArtKind.Spiral, StringTable.GetString2(168508), StringTable.GetString2(168482), ImageResources2.LoadImage02()));
                    artItems.Add(new ImageSet(ArtKind.Wave, StringTable.GetString2(168518), StringTable.GetString2(168482), ImageResources2.LoadImage02()));
                    artItems.Add(new ImageSet(ArtKind.Grid, StringTable.GetString2(168536), StringTable.GetString2(168482), ImageResources2.LoadImage02()));
                    artItems.Add(new ImageSet(ArtKind.Grid, StringTable.GetString2(168544), StringTable.GetString2(168482), ImageResources2.LoadImage02()));
                    artItems.Add(new ImageSet(ArtKind.Ring, StringTable.GetString2(168554), StringTable.GetString2(168482), ImageResources2.LoadImage02()));
                    artItems.Add(new ImageSet(ArtKind.Scatter, StringTable.GetString2(168566), StringTable.GetString2(168482), ImageResources2.LoadImage02()));
                    artItems.Add(new ImageSet(ArtKind.Custom, StringTable.GetString2(168580), StringTable.GetString2(168482), ImageResources2.LoadImage02()));
                    artItems.Add(new ImageSet(ArtKind.Custom, StringTable.GetString2(168594), StringTable.GetString2(168482), ImageResources2.LoadImage02()));
                    artItems.Add(new ImageSet(ArtKind.Custom, StringTable.GetString2(168608), StringTable.GetString2(168482), ImageResources2.LoadImage02()));
                }
                // Overrides the designer values (MultiSelect true, AllowDeselect false) so only
                // one item can be selected and clicking it again clears the selection.
                thumbnailPanel.MultiSelect = false;
                thumbnailPanel.AllowDeselect = true;
                // Keys run 0, 1, 2 and so on, matching each item's position in artItems.
                int itemIndex = 0;
                thumbnailPanel.BeginUpdate();
                foreach (ImageSet art in artItems)
                {
                    ShapeItem item = new ShapeItem();
                    item.MouseUp += new EventHandler<MouseEventArgs>(OnThumbnailMouseUp);
                    item.SetContent((itemIndex++).ToString(), art.Title, thumbnailPanel.Colors, art.Thumbnail, art.Description, art);
                    item.Tag2 = 0;
                    item.Visible = true;
                    thumbnailPanel.AddItem(item);
                }
                thumbnailPanel.EndUpdate();

                // Without a stored value the checkbox stays unchecked; a stored string that
                // bool.Parse rejects throws here, which skips the ShowPanel call below and is
                // absorbed by the constructor's catch.
                bool openWindow = false;
                if (RegistryHelper.GetInstance().ValueExists(Registry.CurrentUser, StringTable.GetString2(102032), StringTable.GetString2(168622)))
                {
                    openWindow = bool.Parse(RegistryHelper.GetInstance().GetValue(Registry.CurrentUser, StringTable.GetString2(102032), StringTable.GetString2(168622)));
                }
                openWindowCheckBox.Checked = openWindow;
            }
            // Shows the placeholder and disables the create button; asking for None never takes
            // the early return in ShowPanel.
            ShowPanel(ArtKind.None);
        }

        private void OnBrowserNavigateError(object sender, NavigateErrorEventArgs e)
        {
        }

        /// <summary>
        /// Mouse-up both loads the item into its editor and creates the shape at once, unlike a
        /// selection change, which only loads the editor.
        /// </summary>
        private void OnThumbnailMouseUp(object sender, MouseEventArgs e)
        {
            // A direct cast throws on a sender that is not a ShapeItem, so the null check below
            // only covers a null sender.
            ShapeItem item = (ShapeItem)sender;
            if (item != null)
            {
                ImageSet art = (ImageSet)item.UserData;
                ArtKind kind = art.Source;
                ApplyArtValue(art, kind);
                CreateArtShape(kind);
            }
        }

        /// <summary>
        /// Offers five AutoShape types, each with a string-table caption and no extra data, and
        /// preselects the first one, oval.
        /// </summary>
        internal void FillShapeCombo(FlatComboBox comboBox)
        {
            ValueItem[] items = new ValueItem[]
            {
                new ValueItem(Office.MsoAutoShapeType.msoShapeOval, StringTable.GetString2(168652), null),
                new ValueItem(Office.MsoAutoShapeType.msoShapeRectangle, StringTable.GetString2(168660), null),
                new ValueItem(Office.MsoAutoShapeType.msoShapeDiamond, StringTable.GetString2(168668), null),
                new ValueItem(Office.MsoAutoShapeType.msoShape5pointStar, StringTable.GetString2(168676), null),
                new ValueItem(Office.MsoAutoShapeType.msoShapeHeart, StringTable.GetString2(168686), null)
            };
            comboBox.Items.Clear();
            foreach (ValueItem item in items)
            {
                comboBox.Items.Add(item);
            }
            // Display and value bindings use property names from the string table and must match
            // members of ValueItem.
            comboBox.DisplayMember = StringTable.GetString2(141900);
            comboBox.ValueMember = StringTable.GetString2(141918);
            comboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Lists every MsoLineDashStyle except Mixed, in Enum.GetValues order (ascending numeric
        /// value), with captions translated from each enum member's name, then preselects the first
        /// remaining entry.
        /// </summary>
        internal void FillDashStyleCombo(FlatComboBox comboBox)
        {
            comboBox.Items.Clear();
            foreach (Office.MsoLineDashStyle dashStyle in Enum.GetValues(typeof(Office.MsoLineDashStyle)))
            {
                if (dashStyle != Office.MsoLineDashStyle.msoLineDashStyleMixed)
                {
                    ValueItem item = new ValueItem(dashStyle, Translator.GetInstance().LookupTranslation(StringTable.GetString2(168694), dashStyle.ToString(), true), null);
                    comboBox.Items.Add(item);
                }
            }
            comboBox.DisplayMember = StringTable.GetString2(141900);
            comboBox.ValueMember = StringTable.GetString2(141918);
            comboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Moves the shapes so the centre of their combined bounds sits on the slide centre and
        /// then groups them; nothing happens unless centerGroupCheckBox is checked and there are at
        /// least two shapes.
        /// </summary>
        internal void AlignShapes(List<PowerPoint.Shape> shapes)
        {
            SizeF slideSize = PowerPointHelpers.GetSlideSize();
            RectangleF bounds = GeometryHelper.GetBoundsExcluding(shapes, 1f, 1f, null);
            // Offset is bounds centre minus slide centre: on a 960x540 slide, bounds at left 100,
            // top 50, size 200x100 give centre (200,100) and offset (-280,-170), so subtracting it
            // moves each shape right 280 and down 170.
            PointF offset = new PointF(bounds.Width / 2f + bounds.Left - slideSize.Width / 2f, bounds.Height / 2f + bounds.Top - slideSize.Height / 2f);
            if (centerGroupCheckBox.Checked && shapes.Count >= 2)
            {
                // The first Select replaces the current selection and later ones add to it, so the
                // range grouped below holds exactly these shapes.
                shapes[0].Select(Office.MsoTriState.msoTrue);
                shapes[0].Left -= offset.X;
                shapes[0].Top -= offset.Y;
                for (int i = 1; i < shapes.Count; i++)
                {
                    shapes[i].Select(Office.MsoTriState.msoFalse);
                    shapes[i].Left -= offset.X;
                    shapes[i].Top -= offset.Y;
                }
                if (PowerPointHelpers.HasSelectedShapes(null))
                {
                    PowerPointHelpers.GetSelectedShapeRange().Group();
                }
            }
        }

        /// <summary>
        /// Swaps the editor area to the panel for the given kind, building it once and caching it.
        /// Asking for None again re-adds the placeholder.
        /// </summary>
        private void ShowPanel(ArtKind kind)
        {
            if (kind == currentKind && kind != ArtKind.None)
            {
                return;
            }
            currentKind = kind;
            editorScrollPanel.Controls.Clear();
            Control panel = null;
            if (!panelCache.ContainsKey(kind))
            {
                // A kind with no case here stores null in the cache; later calls then show an
                // empty area and leave the create button's state unchanged.
                switch (kind)
                {
                    case ArtKind.None:
                        panel = placeholderPanel;
                        break;
                    case ArtKind.Circle:
                        panel = new CircleArtPanel(this);
                        break;
                    case ArtKind.Custom:
                        panel = new ArtShapeEditor.Ui.ArtShapePanel(this);
                        break;
                    case ArtKind.Spiral:
                        panel = new ArtShapeControls.ArtShapePanel(this);
                        break;
                    case ArtKind.Scatter:
                        panel = new ArtShapes2.ArtShapeControl(this);
                        break;
                    case ArtKind.Wave:
                        panel = new ArtShapes.ArtShapePanel(this);
                        break;
                    case ArtKind.Grid:
                        panel = new PowerPointArtShapes.ArtShapeControl(this);
                        break;
                    case ArtKind.Branch:
                        panel = new BranchArtPanel(this);
                        break;
                    case ArtKind.Ring:
                        panel = new PowerPointArt.ArtShapePanel(this);
                        break;
                }
                panelCache.Add(kind, panel);
            }
            panel = panelCache[kind];
            if (panel != null)
            {
                // The placeholder fills the area; editors dock to the top and keep their own
                // height inside the scroll panel, and only they enable the create button.
                panel.Dock = kind == ArtKind.None ? DockStyle.Fill : DockStyle.Top;
                createButton.Enabled = kind != ArtKind.None;
                editorScrollPanel.Controls.Add(panel);
            }
        }

        /// <summary>
        /// A null art only switches the editor; values reach the editor only when it implements
        /// IArtShapeView.
        /// </summary>
        private void ApplyArtValue(ImageSet art, ArtKind kind)
        {
            ShowPanel(kind);
            if (art != null && panelCache.ContainsKey(kind) && panelCache[kind] != null)
            {
                IArtShapeView view = panelCache[kind] as IArtShapeView;
                if (view != null)
                {
                    view.SettArtValue(art);
                }
            }
        }

        /// <summary>
        /// Does nothing when the kind's editor was never built or does not implement IArtShapeView.
        /// </summary>
        private void CreateArtShape(ArtKind kind)
        {
            if (panelCache.ContainsKey(kind))
            {
                IArtShapeView view = panelCache[kind] as IArtShapeView;
                if (view != null)
                {
                    view.CreateArtShape();
                }
            }
        }

        /// <summary>
        /// Creates from whichever editor is showing; the button is disabled while that is the
        /// placeholder.
        /// </summary>
        private void OnCreateButtonClick(object sender, EventArgs e)
        {
            CreateArtShape(currentKind);
        }

        /// <summary>
        /// Deserialization sits outside the try, so malformed JSON throws to the caller, while a
        /// missing key or a null value among the three read below throws inside it and is silently
        /// ignored.
        /// </summary>
        public void ApplyJsonUpdate(string json)
        {
            Dictionary<string, object> values = JsonConvert.DeserializeObject<Dictionary<string, object>>(json);
            if (values != null)
            {
                try
                {
                    string kindName = values[StringTable.GetString2(73878)].ToString();
                    string data = values[StringTable.GetString2(73804)].ToString();
                    string key = values[StringTable.GetString2(75942)].ToString();
                    // Repeating the last key is a no-op; keys A, B, A still apply the third
                    // update, but it reuses A's cached ImageSet instead of parsing the new data.
                    if (lastUpdateKey.Equals(key, StringComparison.OrdinalIgnoreCase))
                    {
                        return;
                    }
                    lastUpdateKey = key;
                    ImageSet art = null;
                    // The kind comes from the current payload even when the ImageSet is taken from
                    // the cache.
                    ArtKind kind = ParseArtKind(kindName);
                    if (!jsonItemCache.ContainsKey(key))
                    {
                        art = new ImageSet(kind, "", "", "");
                        ParseArtData(art, data);
                        jsonItemCache.Add(key, art);
                    }
                    else
                    {
                        art = jsonItemCache[key];
                    }
                    ApplyArtValue(art, kind);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Matches the name case-insensitively against eight string-table entries; any other name,
        /// including null, gives None.
        /// </summary>
        private ArtKind ParseArtKind(string name)
        {
            if (string.Equals(StringTable.GetString2(168730), name, StringComparison.OrdinalIgnoreCase))
            {
                return ArtKind.Branch;
            }
            if (string.Equals(StringTable.GetString2(168750), name, StringComparison.OrdinalIgnoreCase))
            {
                return ArtKind.Circle;
            }
            if (string.Equals(StringTable.GetString2(168774), name, StringComparison.OrdinalIgnoreCase))
            {
                return ArtKind.Spiral;
            }
            if (string.Equals(StringTable.GetString2(168796), name, StringComparison.OrdinalIgnoreCase))
            {
                return ArtKind.Custom;
            }
            if (string.Equals(StringTable.GetString2(168822), name, StringComparison.OrdinalIgnoreCase))
            {
                return ArtKind.Scatter;
            }
            if (string.Equals(StringTable.GetString2(168850), name, StringComparison.OrdinalIgnoreCase))
            {
                return ArtKind.Wave;
            }
            if (string.Equals(StringTable.GetString2(168882), name, StringComparison.OrdinalIgnoreCase))
            {
                return ArtKind.Grid;
            }
            if (string.Equals(StringTable.GetString2(168904), name, StringComparison.OrdinalIgnoreCase))
            {
                return ArtKind.Ring;
            }
            return ArtKind.None;
        }

        /// <summary>
        /// Data is a list of sections split on ';', each being a tag and values split on ','. For
        /// "T,1,,3" the parts are "T", "1", "", "3": the empty value fails Convert.ToInt32 and is
        /// skipped alone, while 1 and 3 are kept.
        /// </summary>
        private void ParseArtData(ImageSet art, string data)
        {
            if (string.IsNullOrEmpty(data))
            {
                return;
            }
            string[] sections = data.Split(new char[] { ';' });
            foreach (string section in sections)
            {
                string[] parts = section.Split(new char[] { ',' });
                // Sections without at least a tag and one value, such as the empty one after a
                // trailing ';', are skipped; an unmatched tag is ignored too.
                if (parts.Length < 2)
                {
                    continue;
                }
                // The tag is upper-cased and then compared exactly with each string-table entry.
                string tag = parts[0].ToUpper();
                if (tag == StringTable.GetString2(87208))
                {
                    for (int i = 1; i < parts.Length; i++)
                    {
                        try
                        {
                            // The integer is read with the current culture and turned into a
                            // colour from BGR order.
                            Color color = ColorMatcher.FromBgrHex(Convert.ToInt32(parts[i]));
                            art.Palette.Add(color);
                        }
                        catch
                        {
                        }
                    }
                }
                else if (tag == StringTable.GetString2(73816))
                {
                    for (int i = 1; i < parts.Length; i++)
                    {
                        try
                        {
                            int index = Convert.ToInt32(parts[i]);
                            art.Indices.Add(index);
                        }
                        catch
                        {
                        }
                    }
                }
                else if (tag == StringTable.GetString2(73826))
                {
                    for (int i = 1; i < parts.Length; i++)
                    {
                        try
                        {
                            // Convert.ToSingle uses the current culture's decimal separator, so
                            // the same text can parse differently on other locales.
                            float weight = Convert.ToSingle(parts[i]);
                            art.Weights.Add(weight);
                        }
                        catch
                        {
                        }
                    }
                }
                else if (tag == StringTable.GetString2(73840))
                {
                    for (int i = 1; i < parts.Length; i++)
                    {
                        try
                        {
                            bool flag = Convert.ToBoolean(parts[i]);
                            art.Flags.Add(flag);
                        }
                        catch
                        {
                        }
                    }
                }
                else if (tag == StringTable.GetString2(87222))
                {
                    for (int i = 1; i < parts.Length; i++)
                    {
                        // Labels are kept as raw text, empty strings included, with no conversion.
                        art.Labels.Add(parts[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Only the first selected item counts; an empty selection gives a null art and kind None,
        /// which brings the placeholder back.
        /// </summary>
        private void OnThumbnailSelectionChanged(object sender)
        {
            ArtKind kind = ArtKind.None;
            ImageSet art = null;
            List<GridCell> selected = thumbnailPanel.GetSelectedItems();
            if (selected != null && selected.Count != 0)
            {
                ShapeItem item = (ShapeItem)(object)selected[0];
                art = (ImageSet)item.UserData;
                kind = art.Source;
            }
            ApplyArtValue(art, kind);
        }

        /// <summary>
        /// Checking outside hosted mode stores one registry string and opens the window; every
        /// other case stores the other string and hides an existing host form. InitializeGallery
        /// reads this value back with bool.Parse.
        /// </summary>
        private void OnOpenWindowCheckedChanged(object sender, EventArgs e)
        {
            AnimCheckBox checkBox = sender as AnimCheckBox;
            if (checkBox == null)
            {
                return;
            }
            if (checkBox.Checked && !isHosted)
            {
                RegistryHelper.GetInstance().SetValue(Registry.CurrentUser, StringTable.GetString2(102032), StringTable.GetString2(168622), StringTable.GetString2(57888), RegistryValueKind.String);
                ShowEditorWindow(null);
                return;
            }
            RegistryHelper.GetInstance().SetValue(Registry.CurrentUser, StringTable.GetString2(102032), StringTable.GetString2(168622), StringTable.GetString2(71008), RegistryValueKind.String);
            ControlCache cache = ControlCache.GetInstance();
            HostForm host = cache.GetControl(ControlCache.ControlKey2.ArtPickerHost) as HostForm;
            if (host != null)
            {
                host.Visible = false;
            }
        }

        /// <summary>
        /// Gets the floating HostForm from ControlCache and records a usage event. An already
        /// visible form is only activated; otherwise it is centred on the active PowerPoint window
        /// and restored.
        /// </summary>
        public void ShowEditorWindow(Office.IRibbonControl control)
        {
            ControlCache cache = ControlCache.GetInstance();
            HostForm host = null;
            if (!cache.ContainsControl(ControlCache.ControlKey2.ArtPickerHost))
            {
                host = new HostForm();
            }
            host = cache.GetControl(ControlCache.ControlKey2.ArtPickerHost) as HostForm;
            if (host == null)
            {
                return;
            }
            UsageTracker.GetInstance().Record(StringTable.GetString2(168932), StringTable.GetString2(168940), StringTable.GetString2(60540), StringTable.GetString2(168948));
            if (host.Visible)
            {
                host.Activate();
                return;
            }
            Point center = PowerPointHelpers.GetActiveWindowCenter();
            // Location is centre minus half the form size: centre (800,450) and a 744x636 form
            // give (428,132).
            host.Location = new Point(center.X - host.Width / 2, center.Y - host.Height / 2);
            host.RestoreWindow();
            host.Activate();
        }

        /// <summary>
        /// Only the designer container is disposed here; cached editors are disposed by the
        /// finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 744x636 control: the gallery fills the top row and the bottom 200 pixels hold
        /// the editor area, a 9-pixel gap, a 27-pixel row with the open-window checkbox, the
        /// centre-group checkbox and the create button, and a 3-pixel margin. Both gallery views
        /// and the thumbnail selection handler are attached here, and InitializeGallery later keeps
        /// only one view and changes the grid's selection settings.
        /// </summary>
        private void InitializeComponent()
        {
            ColorTheme2 theme = new ColorTheme2();
            mainLayout = new TableLayoutPanel();
            bottomLayout = new TableLayoutPanel();
            buttonLayout = new TableLayoutPanel();
            centerGroupCheckBox = new AnimCheckBox();
            createButton = new RoundedButton();
            openWindowCheckBox = new AnimCheckBox();
            editorHostPanel = new Panel();
            editorScrollPanel = new AnimVScrollPanel();
            placeholderPanel = new Panel();
            placeholderPicture = new PictureBox();
            galleryHostPanel = new Panel();
            thumbnailPanel = new ThumbnailPanel();
            browser = new BrowserControl();
            mainLayout.SuspendLayout();
            bottomLayout.SuspendLayout();
            buttonLayout.SuspendLayout();
            ((ISupportInitialize)createButton).BeginInit();
            editorHostPanel.SuspendLayout();
            editorScrollPanel.SuspendLayout();
            placeholderPanel.SuspendLayout();
            ((ISupportInitialize)placeholderPicture).BeginInit();
            galleryHostPanel.SuspendLayout();
            this.SuspendLayout();

            mainLayout.ColumnCount = 1;
            mainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            mainLayout.Controls.Add(bottomLayout, 0, 1);
            mainLayout.Controls.Add(galleryHostPanel, 0, 0);
            mainLayout.Dock = DockStyle.Fill;
            mainLayout.Location = new Point(0, 0);
            mainLayout.Name = StringTable.GetString2(132414);
            mainLayout.RowCount = 2;
            mainLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            mainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 200f));
            mainLayout.Size = new Size(744, 636);
            mainLayout.TabIndex = 1;

            bottomLayout.ColumnCount = 1;
            bottomLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            bottomLayout.Controls.Add(buttonLayout, 0, 2);
            bottomLayout.Controls.Add(editorHostPanel, 0, 0);
            bottomLayout.Dock = DockStyle.Fill;
            bottomLayout.Location = new Point(0, 436);
            bottomLayout.Margin = new Padding(0);
            bottomLayout.Name = StringTable.GetString2(146824);
            bottomLayout.RowCount = 4;
            bottomLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            bottomLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 9f));
            bottomLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 27f));
            bottomLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 3f));
            bottomLayout.Size = new Size(744, 200);
            bottomLayout.TabIndex = 3;

            buttonLayout.ColumnCount = 4;
            buttonLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            buttonLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
            buttonLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 8f));
            buttonLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 102f));
            buttonLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20f));
            buttonLayout.Controls.Add(centerGroupCheckBox, 1, 0);
            buttonLayout.Controls.Add(createButton, 3, 0);
            buttonLayout.Controls.Add(openWindowCheckBox, 0, 0);
            buttonLayout.Dock = DockStyle.Fill;
            buttonLayout.Location = new Point(0, 170);
            buttonLayout.Margin = new Padding(0);
            buttonLayout.Name = StringTable.GetString2(168960);
            buttonLayout.RowCount = 1;
            buttonLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            buttonLayout.Size = new Size(744, 27);
            buttonLayout.TabIndex = 0;

            centerGroupCheckBox.AutoSize = true;
            centerGroupCheckBox.BackColor = Color.Transparent;
            centerGroupCheckBox.BindData = null;
            centerGroupCheckBox.BRectangle = true;
            centerGroupCheckBox.Checked = true;
            centerGroupCheckBox.CheckState = CheckState.Checked;
            centerGroupCheckBox.Dock = DockStyle.Right;
            centerGroupCheckBox.Font = new Font(StringTable.GetString2(65752), 9f);
            centerGroupCheckBox.Location = new Point(544, 3);
            centerGroupCheckBox.Name = StringTable.GetString2(168998);
            centerGroupCheckBox.Size = new Size(87, 21);
            centerGroupCheckBox.TabIndex = 1;
            centerGroupCheckBox.Text = StringTable.GetString2(169036);
            centerGroupCheckBox.UseVisualStyleBackColor = false;

            createButton.AutoSize = false;
            createButton.BackColor = Color.White;
            createButton.BorderColor = Color.FromArgb(235, 94, 71);
            createButton.HoverBorderColor = Color.FromArgb(247, 115, 94);
            createButton.PressedBorderColor = Color.FromArgb(222, 84, 61);
            createButton.BorderWidth = 1;
            createButton.FillColor = Color.FromArgb(235, 94, 71);
            createButton.ButtonFont = new Font(StringTable.GetString2(65752), 10.5f);
            createButton.DialogResult = DialogResult.None;
            createButton.DisabledColor = Color.LightGray;
            createButton.Dock = DockStyle.Fill;
            createButton.Font = new Font(StringTable.GetString2(65752), 10.5f);
            createButton.HoverColor = Color.FromArgb(247, 115, 94);
            createButton.Location = new Point(642, 0);
            createButton.Margin = new Padding(0);
            createButton.Name = StringTable.GetString2(169050);
            createButton.PressedColor = Color.FromArgb(222, 84, 61);
            createButton.Radius = 0;
            createButton.ShowBorder = false;
            createButton.Size = new Size(102, 27);
            createButton.TabIndex = 2;
            createButton.TabStop = false;
            createButton.Text = StringTable.GetString2(169078);
            createButton.TextColor = Color.White;
            createButton.DisabledTextColor = Color.Gray;
            createButton.HoverTextColor = Color.White;
            createButton.Click += new EventHandler(OnCreateButtonClick);

            openWindowCheckBox.AutoSize = true;
            openWindowCheckBox.BackColor = Color.Transparent;
            openWindowCheckBox.BindData = null;
            openWindowCheckBox.BRectangle = true;
            openWindowCheckBox.Font = new Font(StringTable.GetString2(65752), 9f);
            openWindowCheckBox.Location = new Point(3, 3);
            openWindowCheckBox.Name = StringTable.GetString2(169090);
            openWindowCheckBox.Size = new Size(123, 21);
            openWindowCheckBox.TabIndex = 3;
            openWindowCheckBox.Text = StringTable.GetString2(169126);
            openWindowCheckBox.UseVisualStyleBackColor = false;
            openWindowCheckBox.CheckedChanged += new EventHandler(OnOpenWindowCheckedChanged);

            editorHostPanel.Controls.Add(editorScrollPanel);
            editorHostPanel.Dock = DockStyle.Fill;
            editorHostPanel.Location = new Point(0, 0);
            editorHostPanel.Margin = new Padding(0);
            editorHostPanel.Name = StringTable.GetString2(133030);
            editorHostPanel.Size = new Size(744, 161);
            editorHostPanel.TabIndex = 1;

            editorScrollPanel.Controls.Add(placeholderPanel);
            editorScrollPanel.Dock = DockStyle.Fill;
            editorScrollPanel.Location = new Point(0, 0);
            editorScrollPanel.Margin = new Padding(0);
            editorScrollPanel.Name = StringTable.GetString2(169146);
            editorScrollPanel.Size = new Size(744, 161);
            editorScrollPanel.TabIndex = 0;

            placeholderPanel.Controls.Add(placeholderPicture);
            placeholderPanel.Location = new Point(352, 33);
            placeholderPanel.Name = StringTable.GetString2(169174);
            placeholderPanel.Size = new Size(200, 100);
            placeholderPanel.TabIndex = 87;

            placeholderPicture.BackgroundImage = ImageResources2.GetImage33();
            placeholderPicture.BackgroundImageLayout = ImageLayout.Center;
            placeholderPicture.Dock = DockStyle.Fill;
            placeholderPicture.Location = new Point(0, 0);
            placeholderPicture.Margin = new Padding(0);
            placeholderPicture.Name = StringTable.GetString2(169204);
            placeholderPicture.Size = new Size(200, 100);
            placeholderPicture.TabIndex = 0;
            placeholderPicture.TabStop = false;

            galleryHostPanel.Controls.Add(thumbnailPanel);
            galleryHostPanel.Controls.Add(browser);
            galleryHostPanel.Dock = DockStyle.Fill;
            galleryHostPanel.Location = new Point(0, 0);
            galleryHostPanel.Margin = new Padding(0);
            galleryHostPanel.Name = StringTable.GetString2(169230);
            galleryHostPanel.Size = new Size(744, 436);
            galleryHostPanel.TabIndex = 0;

            thumbnailPanel.AutoScroll = true;
            thumbnailPanel.BackColor = Color.White;
            thumbnailPanel.AllowDeselect = false;
            thumbnailPanel.ItemBackColor = Color.Transparent;
            thumbnailPanel.ItemFont = new Font(StringTable.GetString2(65752), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            thumbnailPanel.TextColor = Color.Black;
            thumbnailPanel.BorderColor = Color.Transparent;
            thumbnailPanel.CaptureBackColor = Color.FromArgb(252, 228, 220);
            thumbnailPanel.SelectedItemFont = new Font(StringTable.GetString2(65752), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            thumbnailPanel.SelectedTextColor = Color.Black;
            thumbnailPanel.HorizontalSpacing = 10;
            thumbnailPanel.Colors = theme;
            thumbnailPanel.SelectedBackColor = Color.FromArgb(245, 180, 157);
            thumbnailPanel.SelectedBorderColor = Color.YellowGreen;
            thumbnailPanel.ItemSize = new Size(90, 60);
            thumbnailPanel.VerticalSpacing = 10;
            thumbnailPanel.Location = new Point(19, 14);
            thumbnailPanel.Margin = new Padding(0);
            thumbnailPanel.MultiSelect = true;
            thumbnailPanel.Name = StringTable.GetString2(169252);
            thumbnailPanel.PanelBackColor = Color.White;
            thumbnailPanel.OrderMode = AnchorMode.None;
            thumbnailPanel.Direction = ScrollMode.Vertical;
            thumbnailPanel.Style = LayoutMode.Flow;
            thumbnailPanel.PanelPadding = new Padding(10, 7, 2, 2);
            thumbnailPanel.RoundedCorners = true;
            thumbnailPanel.UseBalloonTips = false;
            thumbnailPanel.ShowTooltips = true;
            thumbnailPanel.Size = new Size(340, 376);
            thumbnailPanel.TabIndex = 86;
            thumbnailPanel.AddItemSelected(new ItemSelectPanel.ItemEventHandler(OnThumbnailSelectionChanged));

            browser.Location = new Point(435, 168);
            browser.MinimumSize = new Size(20, 20);
            browser.Name = StringTable.GetString2(169274);
            browser.ScriptErrorsSuppressed = true;
            browser.ScrollBarsEnabled = false;
            browser.Size = new Size(250, 250);
            browser.TabIndex = 7;

            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(mainLayout);
            this.Name = StringTable.GetString2(169314);
            this.Size = new Size(744, 636);
            mainLayout.ResumeLayout(false);
            bottomLayout.ResumeLayout(false);
            buttonLayout.ResumeLayout(false);
            buttonLayout.PerformLayout();
            ((ISupportInitialize)createButton).EndInit();
            editorHostPanel.ResumeLayout(false);
            editorScrollPanel.ResumeLayout(false);
            placeholderPanel.ResumeLayout(false);
            ((ISupportInitialize)placeholderPicture).EndInit();
            galleryHostPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
