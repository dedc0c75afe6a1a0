/*
 * Shows the twelve theme colors of a PowerPoint slide in swatches and routes color actions from
 * two split buttons to the matching worker method. GetInstance keeps a single form in ControlCache
 * under the ColorSettings key, and the finalizer removes that entry again. LoadCurrentSlideColors
 * reads the theme color scheme of the first selected slide and passes each Office RGB integer
 * through ColorMatcher.FromBgrHex before storing it as a swatch value. InitializeButtons wires
 * both main buttons and every dropdown item to OnActionSelected. OnActionSelected picks a slide,
 * gathers its twelve raw theme colors and a tolerance, and then chooses a method by comparing the
 * action text with string table entries.
 */
namespace App.Components
{
    using App.Common;
    using App.Images;
    using App.Layout;
    using ColorPickerHost;
    using ControlRegistry;
    using global::Controls2;
    using Conversion;
    using Labels;
    using PocketSplitButton;
    using PowerPointTools2;
    using Resources3;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    internal partial class ColorSettingsForm : TitleBarForm
    {
        /// <summary>
        /// Holds the six accent swatches in order Accent1 to Accent6; they are filled once by
        /// InitializeButtons.
        /// </summary>
        private readonly List<ColorPicker> PaletteSwatches = new List<ColorPicker>();
        /// <summary>
        /// Holds ten swatches: Dark1, Dark2, the six accents and both hyperlink colors. Light1 and
        /// Light2 are left out because InitializeButtons registers their handler separately, so
        /// each of the twelve swatches gets OnSwatchClicked exactly once.
        /// </summary>
        private readonly List<ColorPicker> themeSwatches = new List<ColorPicker>();
        /// <summary>
        /// Maps each Office theme color index to a PowerPoint shape; it is internal, so code
        /// outside this class can read or set it.
        /// </summary>
        internal Dictionary<Microsoft.Office.Core.MsoThemeColorIndex, Microsoft.Office.Interop.PowerPoint.Shape> ColorShapes;
        private bool isDarkMode;
        private IContainer components;
        private DesignPanel settingsInnerPanel;
        private ColorPicker hyperlinkSwatch;
        private ColorPicker accent5Swatch;
        private ColorPicker accent3Swatch;
        private ColorPicker accent1Swatch;
        private ColorPicker dark1Swatch;
        private ColorPicker dark2Swatch;
        private DefaultLabel dark1Label;
        private DefaultLabel dark2Label;
        private DefaultLabel light1Label;
        private DefaultLabel light2Label;
        private DefaultLabel accent1Label;
        private DefaultLabel accent2Label;
        private DefaultLabel accent3Label;
        private DefaultLabel accent4Label;
        private DefaultLabel accent5Label;
        private DefaultLabel accent6Label;
        private DefaultLabel hyperlinkLabel;
        private DefaultLabel followedHyperlinkLabel;
        private PictureBox previewBox;
        private Label valueLabel;
        private NumericUpDown2 valueInput;
        private SplitButton2 leftSplitButton;
        private SplitButton2 rightSplitButton;
        private TableLayoutPanel swatchTable;
        private Panel dark1LabelPanel;
        private Panel dark2LabelPanel;
        private ColorPicker light1Swatch;
        private Panel light1LabelPanel;
        private Panel light2LabelPanel;
        private ColorPicker light2Swatch;
        private Panel accent1LabelPanel;
        private Panel accent2LabelPanel;
        private ColorPicker accent2Swatch;
        private Panel dark1SwatchPanel;
        private Panel dark2SwatchPanel;
        private ColorPicker accent4Swatch;
        private Panel light1SwatchPanel;
        private Panel light2SwatchPanel;
        private ColorPicker accent6Swatch;
        private Panel accent1SwatchPanel;
        private Panel accent2SwatchPanel;
        private ColorPicker followedHyperlinkSwatch;
        private Panel accent3LabelPanel;
        private Panel accent4LabelPanel;
        private Panel accent5LabelPanel;
        private Panel accent6LabelPanel;
        private Panel hyperlinkLabelPanel;
        private Panel followedHyperlinkLabelPanel;
        private Panel accent3SwatchPanel;
        private Panel accent4SwatchPanel;
        private Panel accent5SwatchPanel;
        private Panel accent6SwatchPanel;
        private Panel hyperlinkSwatchPanel;
        private Panel followedHyperlinkSwatchPanel;
        private DesignPanel settingsGroupPanel;
        private DesignPanel previewGroupPanel;
        private Label settingsTitleLabel;
        private Label previewTitleLabel;

        /// <summary>
        /// Returns the cached form when the ColorSettings key is registered, otherwise creates one
        /// and registers it, so repeated calls share one window while the entry exists. If the
        /// cached control is some other type, the `as` cast yields null instead of throwing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ColorSettingsForm GetInstance()
        {
            ControlCache cache = ControlCache.GetInstance();
            if (cache.ContainsControl(ControlCache.ControlKey2.ColorSettings))
            {
                return cache.GetControl(ControlCache.ControlKey2.ColorSettings) as ColorSettingsForm;
            }
            ColorSettingsForm form = new ColorSettingsForm();
            cache.RegisterControl(form, ControlCache.ControlKey2.ColorSettings);
            return form;
        }

        /// <summary>
        /// Runs only when the garbage collector finalizes this instance, on the finalizer thread.
        /// It removes the ColorSettings entry so that a later GetInstance call builds and registers
        /// a fresh form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        ~ColorSettingsForm()
        {
            ControlCache.GetInstance().UnregisterControl(ControlCache.ControlKey2.ColorSettings);
        }

        /// <summary>
        /// The range argument is not read; the guard matters because LoadCurrentSlideColors indexes
        /// the selection without checking it, so the swatches update only when at least one slide
        /// is selected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSlideSelectionChanged(Microsoft.Office.Interop.PowerPoint.SlideRange range)
        {
            if (PowerPointHelpers.HasSelectedSlides(null))
            {
                this.LoadCurrentSlideColors();
            }
        }
        
        /// <summary>
        /// Callers must ensure a slide is selected first, as OnSlideSelectionChanged does.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadCurrentSlideColors()
        {
            // Office collections are 1-based, so index 1 is the first selected slide, not the
            // second.
            Microsoft.Office.Interop.PowerPoint.Slide slide = PowerPointHelpers.GetSelectedSlides()[1];
            Microsoft.Office.Core.ThemeColorScheme themeColorScheme = slide.ThemeColorScheme;
            // When the slide returns no scheme, every swatch keeps its previous value.
            if (themeColorScheme != null)
            {
                // Office packs red in the low byte of RGB, so pure red reads as 0x0000FF and pure
                // blue as 0xFF0000; each value passes through FromBgrHex before it becomes a
                // swatch value.
                this.dark1Swatch.Value = ColorMatcher.FromBgrHex(themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeDark1).RGB);
                this.light1Swatch.Value = ColorMatcher.FromBgrHex(themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeLight1).RGB);
                this.dark2Swatch.Value = ColorMatcher.FromBgrHex(themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeDark2).RGB);
                this.light2Swatch.Value = ColorMatcher.FromBgrHex(themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeLight2).RGB);
                this.accent1Swatch.Value = ColorMatcher.FromBgrHex(themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeAccent1).RGB);
                this.accent2Swatch.Value = ColorMatcher.FromBgrHex(themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeAccent2).RGB);
                this.accent3Swatch.Value = ColorMatcher.FromBgrHex(themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeAccent3).RGB);
                this.accent4Swatch.Value = ColorMatcher.FromBgrHex(themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeAccent4).RGB);
                this.accent5Swatch.Value = ColorMatcher.FromBgrHex(themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeAccent5).RGB);
                this.accent6Swatch.Value = ColorMatcher.FromBgrHex(themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeAccent6).RGB);
                this.hyperlinkSwatch.Value = ColorMatcher.FromBgrHex(themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeHyperlink).RGB);
                this.followedHyperlinkSwatch.Value = ColorMatcher.FromBgrHex(themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeFollowedHyperlink).RGB);
            }
        }

        /// <summary>
        /// Builds the two main buttons, gives each split button two dropdown entries, and fills the
        /// swatch lists. Every main button click and every dropdown item ends in OnActionSelected,
        /// which dispatches on the text, so a button's Text must equal one of the string table
        /// entries compared there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeButtons()
        {
            // The left main button. Its text comes from entry 349668, the same entry the
            // shape-processing branch of OnActionSelected compares against.
            Button button2 = new Button
            {
                FlatAppearance = { MouseOverBackColor = Color.FromArgb(0xe8, 0x70, 0x5c), MouseDownBackColor = Color.FromArgb(210, 0x58, 0x44) },
                BackColor = Color.FromArgb(0xeb, 0x5e, 0x47)
            };
            button2.FlatAppearance.BorderSize = 0;
            // Matching the border to the back color keeps the flat button from showing an edge
            // even if BorderSize were changed.
            button2.FlatAppearance.BorderColor = button2.BackColor;
            button2.Click += new EventHandler(this.OnShapesButtonClick);
            button2.FlatStyle = FlatStyle.Flat;
            button2.UseVisualStyleBackColor = false;
            button2.ForeColor = Color.Transparent;
            button2.Font = new Font(StringTable.GetString2(65752), 12f);
            button2.Text = StringTable.GetString2(349668);
            // The right main button is styled like the left one; its text entry 349686 matches the
            // LoadFirstSlideTheme branch.
            Button button = new Button
            {
                FlatAppearance = { MouseOverBackColor = Color.FromArgb(0xe8, 0x70, 0x5c), MouseDownBackColor = Color.FromArgb(210, 0x58, 0x44) },
                BackColor = Color.FromArgb(0xeb, 0x5e, 0x47)
            };
            button.Click += new EventHandler(this.OnThemeButtonClick);
            button.FlatStyle = FlatStyle.Flat;
            button.FlatAppearance.BorderSize = 0;
            button.FlatAppearance.BorderColor = button.BackColor;
            button.UseVisualStyleBackColor = false;
            button.ForeColor = Color.Transparent;
            button.Font = new Font(StringTable.GetString2(65752), 12f);
            button.Text = StringTable.GetString2(349686);
            this.rightSplitButton.MainControl = button;
            this.leftSplitButton.MainControl = button2;
            // Dropdown items are added with no tag, and their text is what OnActionSelected
            // receives when one is picked.
            this.leftSplitButton.Items.AddItem(StringTable.GetString2(349702), null);
            this.leftSplitButton.Items.AddItem(StringTable.GetString2(349722), null);
            this.rightSplitButton.Items.AddItem(StringTable.GetString2(349738), null);
            this.rightSplitButton.Items.AddItem(StringTable.GetString2(349754), null);
            this.leftSplitButton.AddItemClicked(new SplitButton2.ItemClickHandler(this.OnActionSelected));
            this.rightSplitButton.AddItemClicked(new SplitButton2.ItemClickHandler(this.OnActionSelected));
            // The dropdown halves get the same hover and pressed colors as the main buttons, so
            // each split button reads as one control.
            this.rightSplitButton.DropDownButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(0xe8, 0x70, 0x5c);
            this.rightSplitButton.DropDownButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(210, 0x58, 0x44);
            this.rightSplitButton.DropDownButton.NormalImage = ImageResources2.GetImage22();
            this.rightSplitButton.DropDownButton.HoverImage = ImageResources2.GetImage24();
            this.rightSplitButton.DropDownButton.PressedImage = ImageResources2.GetImage232();
            this.leftSplitButton.DropDownButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(0xe8, 0x70, 0x5c);
            this.leftSplitButton.DropDownButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(210, 0x58, 0x44);
            this.leftSplitButton.DropDownButton.NormalImage = ImageResources2.GetImage22();
            this.leftSplitButton.DropDownButton.HoverImage = ImageResources2.GetImage24();
            this.leftSplitButton.DropDownButton.PressedImage = ImageResources2.GetImage232();
            // Light1 and Light2 get the handler here because they are not in themeSwatches; adding
            // either one to that list as well would fire the handler twice per change.
            this.light1Swatch.AddValueChanged(new ColorPicker.ValueChangedHandler(this.OnSwatchClicked));
            this.light2Swatch.AddValueChanged(new ColorPicker.ValueChangedHandler(this.OnSwatchClicked));
            // The accent swatches go into both lists, but the handler is attached only through the
            // themeSwatches loop below.
            this.PaletteSwatches.Add(this.accent1Swatch);
            this.PaletteSwatches.Add(this.accent2Swatch);
            this.PaletteSwatches.Add(this.accent3Swatch);
            this.PaletteSwatches.Add(this.accent4Swatch);
            this.PaletteSwatches.Add(this.accent5Swatch);
            this.PaletteSwatches.Add(this.accent6Swatch);
            this.themeSwatches.Add(this.dark1Swatch);
            this.themeSwatches.Add(this.dark2Swatch);
            this.themeSwatches.Add(this.accent1Swatch);
            this.themeSwatches.Add(this.accent2Swatch);
            this.themeSwatches.Add(this.accent3Swatch);
            this.themeSwatches.Add(this.accent4Swatch);
            this.themeSwatches.Add(this.accent5Swatch);
            this.themeSwatches.Add(this.accent6Swatch);
            this.themeSwatches.Add(this.hyperlinkSwatch);
            this.themeSwatches.Add(this.followedHyperlinkSwatch);
            foreach (ColorPicker swatch in this.themeSwatches)
            {
                swatch.AddValueChanged(new ColorPicker.ValueChangedHandler(this.OnSwatchClicked));
            }
        }

        /// <summary>
        /// Forwards the clicked button's text to the dispatcher. Tag is never set in
        /// InitializeButtons, so the cast yields null rather than throwing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnThemeButtonClick(object sender, EventArgs e)
        {
            Button button = sender as Button;
            this.OnActionSelected(button.Text, (string)button.Tag);
        }

        /// <summary>
        /// Mirrors OnThemeButtonClick for the left main button; the shared dispatcher decides the
        /// action by text alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnShapesButtonClick(object sender, EventArgs e)
        {
            Button button = sender as Button;
            this.OnActionSelected(button.Text, (string)button.Tag);
        }

        /// <summary>
        /// Chooses the first selected slide, or else the first slide of the active presentation.
        /// With no slide at all nothing happens, and no tolerance parsing or branch runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnActionSelected(string action, string tag)
        {
            Microsoft.Office.Interop.PowerPoint.Slide slide = null;
            if (PowerPointHelpers.HasSelectedSlides(null))
            {
                slide = PowerPointHelpers.GetSelectedSlides()[1];
            }
            else if (PowerPointHelpers.HasPresentationSlides())
            {
                // Slides[1] is the first slide because the collection is 1-based.
                slide = PowerPointHelpers.GetActivePresentation().Slides[1];
            }
            if (slide != null)
            {
                // Raw Office RGB integers in a fixed order: index 0 Dark1, 1 Light1, 2 Dark2, 3
                // Light2, 4 to 9 Accent1 to Accent6, 10 Hyperlink, 11 FollowedHyperlink. The
                // workers receive this list, so the order must not change without updating them.
                List<int> themeColors = new List<int>();
                // Convert.ToInt32 throws FormatException when the text is not an integer, such as
                // an empty field, so valueInput must hold a whole number before any action is
                // chosen.
                int tolerance = Convert.ToInt32(this.valueInput.Text);
                // Unlike LoadCurrentSlideColors, this path does not check the scheme for null
                // before reading colors from it.
                Microsoft.Office.Core.ThemeColorScheme themeColorScheme = slide.ThemeColorScheme;
                themeColors.Add(themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeDark1).RGB);
                themeColors.Add(themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeLight1).RGB);
                themeColors.Add(themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeDark2).RGB);
                themeColors.Add(themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeLight2).RGB);
                themeColors.Add(themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeAccent1).RGB);
                themeColors.Add(themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeAccent2).RGB);
                themeColors.Add(themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeAccent3).RGB);
                themeColors.Add(themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeAccent4).RGB);
                themeColors.Add(themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeAccent5).RGB);
                themeColors.Add(themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeAccent6).RGB);
                themeColors.Add(themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeHyperlink).RGB);
                themeColors.Add(themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeFollowedHyperlink).RGB);
                // A null action matches no branch and the method returns after reading the colors.
                // Each comparison re-fetches the string from StringTable, and at most one branch
                // runs.
                if (action != null)
                {
                    if (action == StringTable.GetString2(349668))
                    {
                        this.ProcessSelectedShapes(themeColors, tolerance);
                    }
                    else if (action == StringTable.GetString2(349772))
                    {
                        // Entry 349772 is not among the texts added to either split button in
                        // InitializeButtons.
                        this.CollectSlideColors(themeColors, tolerance);
                    }
                    else if (action == StringTable.GetString2(349722))
                    {
                        this.CopyColorMapToClipboard(themeColors, tolerance);
                    }
                    else if (action == StringTable.GetString2(349686))
                    {
                        // This branch and the two below it take no colors or tolerance; the list
                        // built above is simply dropped for them.
                        this.LoadFirstSlideTheme();
                    }
                    else if (action == StringTable.GetString2(349738))
                    {
                        this.ApplyThemeToAllSlides();
                    }
                    else if (action == StringTable.GetString2(349754))
                    {
                        this.BuildColorPalette();
                    }
                }
            }
        }
    }
}
