/*
 * Shows a palette of colors as ellipse items in a multi-select grid and uses them to recolor
 * PowerPoint content. NewColorTheme fills the grid. The apply button paints the selected shapes'
 * fill, outline and/or text with the selected colors, cycling through them. The replace button
 * writes the colors into the theme color scheme of the selected slides, or of the slide master
 * when no slides are selected. Both paths cast grid cells to EllipseItemRenderer and convert each
 * Color with ColorMatcher.ToBgrHex before assigning it. The borderless form can be dragged,
 * resizes from its bottom edge and hides when it loses activation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using SyvoMex;
using Microsoft.Office.Core;

using App.Controls;
using App.EllipseRendering;
using App.Layout;
using App.Rendering;
using App.Themes;
using Bootstrap;
using Conversion;
using Dialogs3;
using Enums;
using Enums2;
using Enums3;
using ImageResources;
using PowerPointTools2;
using Resources3;
using ShapeArrangement;
using ThumbnailGrid;

namespace ThemeColorTool
{
    internal class ThemeColorForm : Form
    {
        /// <summary>
        /// Raised after the form hides on deactivation, reporting the current cursor position in
        /// screen coordinates as a single left-button click.
        /// </summary>
        public event EventHandler<MouseEventArgs> OnMouseLeftFocus;

        private IContainer components;
        private AnimCheckBox UseShapes;
        private AnimCheckBox UseBorders;
        private AnimCheckBox UseTextBoxes;
        private RoundedButton replaceThemeColorButton;
        private RoundedButton applyColorButton;
        private TableLayoutPanel mainLayout;
        private TableLayoutPanel headerLayout;
        private TableLayoutPanel optionsLayout;
        private Panel shapesPanel;
        private Panel textBoxesPanel;
        private Panel bordersPanel;
        private Panel applyPanel;
        private Panel replacePanel;
        /// <summary>
        /// Every cell is cast to EllipseItemRenderer by both click handlers and by
        /// TransformThemeColorScheme, so only that item type may be added here.
        /// </summary>
        private ThumbnailGridPanel slideThemeColors;
        private DesignPanel designPanel;

        #region Constructor
        public ThemeColorForm()
        {
            // Runs before InitializeComponent, which reads every control name, caption and font
            // name through StringTable.
            StartupHelper.EnsureInitialized();
            InitializeComponent();
            this.Icon = ImageResources2.LoadIconResource();
        }

        /// <summary>
        /// Supplies the resize and drag behaviour that FormBorderStyle.None removes.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // WM_NCHITTEST
            if (m.Msg == 0x84)
            {
                // The default hit-test result is computed first and kept unless the point lies in
                // the bottom strip.
                base.WndProc(ref m);
                // Screen coordinates arrive packed in LParam: low 16 bits are X, high 16 bits are
                // Y. Each half is read as a signed 16-bit value, so positions left of or above the
                // primary monitor stay negative.
                var loc = new Point((short)m.LParam.ToInt64(), (short)(m.LParam.ToInt64() >> 16));
                loc = PointToClient(loc);
                // Within 5 pixels of the bottom edge the result becomes 15 (HTBOTTOM), so Windows
                // treats that strip as a bottom resize border. With ClientSize height 110, that
                // covers client Y 105 and below.
                if (loc.Y >= this.ClientSize.Height - 5)
                {
                    m.Result = (IntPtr)15;
                    return;
                }
                return;
            }
            // WM_LBUTTONDOWN
            if (m.Msg == 0x201)
            {
                // A left press on the form's own surface is resent as WM_NCLBUTTONDOWN on
                // HTCAPTION (2), so dragging moves the window like a title bar. Child controls
                // receive their own mouse messages and are not affected.
                m.Msg = 0xA1;
                m.LParam = IntPtr.Zero;
                m.WParam = new IntPtr(2);
                base.WndProc(ref m);
                return;
            }
            base.WndProc(ref m);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Rebuilds the grid with one ellipse per color in list order. That order later decides
        /// which scheme slot each color fills. An empty list leaves the grid empty.
        /// </summary>
        public void NewColorTheme(List<Color> colors)
        {
            slideThemeColors.ClearItems();
            EllipseItemRenderer newEntry;
            foreach (Color colorSchemeSlot in colors)
            { 
                newEntry = new EllipseItemRenderer();
                newEntry.Color = colorSchemeSlot;
                slideThemeColors.AddItem(newEntry);
            }
        }
        #endregion

        #region Event Handlers
        protected override void OnDeactivate(EventArgs e)
        {
            // hide itself when lose focus
            Hide();
            // Raised only when a handler is attached; the form is already hidden by then.
            if (OnMouseLeftFocus != null)
            {
                OnMouseLeftFocus(this, new MouseEventArgs(MouseButtons.Left, 1, 
                                                        Cursor.Position.X, 
                                                        Cursor.Position.Y, 0));
            }
        }

        private void ReplaceThemeColor_Click(object sender, EventArgs e)
        {
            // Stops only when the grid has no items at all. With items but no selection,
            // TransformThemeColorScheme falls back to every item.
            if (slideThemeColors.GetSelectedItems().Count <= 0 && 
                    slideThemeColors.GetItems().Count <= 0) {
                ShowMessage(StringTable.GetString2(255266), StringTable.GetString2(55902));
                return;
            }

            if (PowerPointHelpers.HasSelectedSlides(null))
            {
                // Each selected slide's own scheme is changed; the slide master's theme is used
                // only when no slide is selected.
                foreach (Microsoft.Office.Interop.PowerPoint.Slide s in PowerPointHelpers.GetSelectedSlides())
                {
                    TransformThemeColorScheme(s.ThemeColorScheme);
                }
            }
            else
            {
                TransformThemeColorScheme(PowerPointHelpers.GetActivePresentation()
                                            .SlideMaster.Theme.ThemeColorScheme);
            }    
            ShowMessage(StringTable.GetString2(255306), StringTable.GetString2(55902));
        }

        private void OptionShapeColoring_Click(object sender, EventArgs e)
        {
            // The checks run in this order: at least one target option, then at least one selected
            // color, then a shape selection.
            if (!UseShapes.Checked && !UseBorders.Checked && !UseTextBoxes.Checked)
            {
                ShowMessage(StringTable.GetString2(255320), StringTable.GetString2(55902));
                return;
            }

            var colorsInRawForm = slideThemeColors.GetSelectedItems();
            if (colorsInRawForm.Count <= 0)
            {
                ShowMessage(StringTable.GetString2(255384), StringTable.GetString2(177938));
                return;
            }

            if (PowerPointHelpers.HasSelectedShapes(null) || PowerPointHelpers.SelectionHasChildShapes())
            {
                Microsoft.Office.Interop.PowerPoint.ShapeRange shapesRange =
                        PowerPointHelpers.GetSelectedShapeRange();

                // When the selection reaches inside a group, the leaf range replaces the top-level
                // range, so only the picked child shapes are colored.
                if (PowerPointHelpers.SelectionHasChildShapes())
                {
                    shapesRange = PowerPointHelpers.GetSelectedLeafShapeRange();
                }

                // The 1-based shape index wraps over the selected colors: with 3 colors and 5
                // shapes, shapes 1 to 5 get colors 0, 1, 2, 0, 1.
                for (int index = 1; index <= shapesRange.Count; index++)
                {
                    Microsoft.Office.Interop.PowerPoint.Shape currShape = shapesRange[index];
                    ShapeColoringRecurse(currShape,
                                ((EllipseItemRenderer)colorsInRawForm[(index - 1) % colorsInRawForm.Count])
                                .Color);
                }
                return;
            }

            ShowMessage(StringTable.GetString2(255414), StringTable.GetString2(55902));
        }
        #endregion

        #region Helper Methods
        private void ShowMessage(string text, string title)
        {
            // Every message is a single-OK information box owned by this form.
            MessageDisplay.Show2(text, this, title, MessageDisplay.MessageButtons.OK, true, true,
                                StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false,
                                StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information,
                                "", false);
        }

        /// <summary>
        /// Applies one color to a shape according to the three checkboxes. Group members are
        /// handled first through recursion, and then the group shape itself receives the same
        /// settings.
        /// </summary>
        private void ShapeColoringRecurse(Microsoft.Office.Interop.PowerPoint.Shape singleShape, 
                                            Color borderColor)
        {
            ShapeArranger.TagShapeName(singleShape, -1, StringTable.GetString2(60354));
            if (singleShape.Type == MsoShapeType.msoGroup)
            {
                foreach (Microsoft.Office.Interop.PowerPoint.Shape insideShape in
                         singleShape.GroupItems)
                {
                    ShapeColoringRecurse(insideShape, borderColor);
                }
            }
            
            if (UseShapes.Checked)
            {      

                    // Each target sits in its own try block, so a shape without a usable fill,
                    // line or text frame still gets the other enabled targets.
                    try
                    {
                        singleShape.Fill.Solid();
                        singleShape.Fill.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                        singleShape.Fill.ForeColor.RGB =
                                    ColorMatcher.ToBgrHex(borderColor);
                    }
                    catch
                    {
                        // swallow
                    }
                
            }
            if (UseBorders.Checked)
            { 

                    try
                    {
                        singleShape.Line.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                        singleShape.Line.ForeColor.RGB =
                                    ColorMatcher.ToBgrHex(borderColor);
                    }
                    catch
                    {
                        // swallow
                    }
                 
            }
            if (UseTextBoxes.Checked)
            {
                try
                {
                    // The whole text range is recolored, for any shape whose TextFrame and
                    // TextRange can be read, not only text boxes.
                    singleShape.TextFrame.TextRange.Font.Color.RGB =
                                ColorMatcher.ToBgrHex(borderColor);
                }
                catch
                {
                    // swallow
                }
            }
        }

        /// <summary>
        /// Writes grid colors into scheme slots 1 to 12 in grid order. With 3 selected colors,
        /// slots 1 to 3 change and the rest keep their values. With 0 or 1 selected, all items are
        /// used, so a grid of 14 fills slots 1 to 12 and ignores the last two.
        /// </summary>
        private void TransformThemeColorScheme(
                Microsoft.Office.Core.ThemeColorScheme desiredColorSchemes)
        {
            // use all colours when at most one is selected
            List<GridCell> themeColors = slideThemeColors.GetSelectedItems();
            if (themeColors.Count <= 1)
            {
                themeColors = slideThemeColors.GetItems();
            }

            // do the transformation
            for (int index = 1; index <= themeColors.Count; index++)
            {
                // The scheme has twelve slots, so the loop ends at index 13. For indices 1 to 12,
                // index % 13 equals the index itself.
                if (index >= 13)
                {
                    return;
                }
                desiredColorSchemes.Colors((MsoThemeColorSchemeIndex)(index % 13)).RGB =
                                ColorMatcher.ToBgrHex(
                                        ((EllipseItemRenderer)themeColors[index - 1]).Color);
            }
        }
        #endregion

        #region Designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the form's layout, a 25-pixel header row of options and buttons above the color
        /// grid. Shapes and outlines start checked and text unchecked. The grid allows multiple
        /// selection and does not let a click clear the selection.
        /// </summary>
        private void InitializeComponent()
        {
            ColorTheme2 colorTheme = new ColorTheme2();
            this.designPanel = new DesignPanel();
            this.mainLayout = new TableLayoutPanel();
            this.headerLayout = new TableLayoutPanel();
            this.optionsLayout = new TableLayoutPanel();
            this.shapesPanel = new Panel();
            this.UseShapes = new AnimCheckBox();
            this.textBoxesPanel = new Panel();
            this.UseTextBoxes = new AnimCheckBox();
            this.bordersPanel = new Panel();
            this.UseBorders = new AnimCheckBox();
            this.applyPanel = new Panel();
            this.applyColorButton = new RoundedButton();
            this.replacePanel = new Panel();
            this.replaceThemeColorButton = new RoundedButton();
            this.slideThemeColors = new ThumbnailGridPanel();
            this.designPanel.SuspendLayout();
            this.mainLayout.SuspendLayout();
            this.headerLayout.SuspendLayout();
            this.optionsLayout.SuspendLayout();
            this.shapesPanel.SuspendLayout();
            this.textBoxesPanel.SuspendLayout();
            this.bordersPanel.SuspendLayout();
            this.applyPanel.SuspendLayout();
            this.replacePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // designPanel
            // 
            this.designPanel.BorderColor = Color.Black;
            this.designPanel.ShowBorder = true;
            this.designPanel.BorderWidth = 1;
            this.designPanel.Controls.Add(this.mainLayout);
            this.designPanel.Dock = DockStyle.Fill;
            this.designPanel.Location = new Point(1, 1);
            this.designPanel.Name = StringTable.GetString2(144194);
            this.designPanel.Size = new Size(335, 108);
            this.designPanel.TabIndex = 91;
            // 
            // mainLayout
            // 
            this.mainLayout.BackColor = Color.White;
            this.mainLayout.ColumnCount = 1;
            this.mainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.mainLayout.Controls.Add(this.headerLayout, 0, 0);
            this.mainLayout.Controls.Add(this.slideThemeColors, 0, 1);
            this.mainLayout.Dock = DockStyle.Fill;
            this.mainLayout.Location = new Point(0, 0);
            this.mainLayout.Margin = new Padding(0, 0, 0, 1);
            this.mainLayout.Name = StringTable.GetString2(169230);
            this.mainLayout.RowCount = 2;
            this.mainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.mainLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.mainLayout.Size = new Size(335, 108);
            this.mainLayout.TabIndex = 84;
            // 
            // headerLayout
            // 
            this.headerLayout.ColumnCount = 6;
            this.headerLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 186F));
            this.headerLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.headerLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 44F));
            this.headerLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 4F));
            this.headerLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 88F));
            this.headerLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 5F));
            this.headerLayout.Controls.Add(this.optionsLayout, 0, 0);
            this.headerLayout.Controls.Add(this.applyPanel, 2, 0);
            this.headerLayout.Controls.Add(this.replacePanel, 4, 0);
            this.headerLayout.Dock = DockStyle.Fill;
            this.headerLayout.Location = new Point(0, 0);
            this.headerLayout.Margin = new Padding(0);
            this.headerLayout.Name = StringTable.GetString2(255436);
            this.headerLayout.RowCount = 1;
            this.headerLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.headerLayout.Size = new Size(335, 25);
            this.headerLayout.TabIndex = 85;
            // 
            // optionsLayout
            // 
            this.optionsLayout.ColumnCount = 3;
            this.optionsLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 34F));
            this.optionsLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33F));
            this.optionsLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33F));
            this.optionsLayout.Controls.Add(this.shapesPanel, 0, 0);
            this.optionsLayout.Controls.Add(this.textBoxesPanel, 2, 0);
            this.optionsLayout.Controls.Add(this.bordersPanel, 1, 0);
            this.optionsLayout.Location = new Point(0, 0);
            this.optionsLayout.Margin = new Padding(0);
            this.optionsLayout.Name = StringTable.GetString2(255458);
            this.optionsLayout.RowCount = 1;
            this.optionsLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.optionsLayout.Size = new Size(186, 25);
            this.optionsLayout.TabIndex = 85;
            // 
            // shapesPanel
            // 
            this.shapesPanel.Controls.Add(this.UseShapes);
            this.shapesPanel.Location = new Point(0, 0);
            this.shapesPanel.Margin = new Padding(0);
            this.shapesPanel.Name = StringTable.GetString2(146706);
            this.shapesPanel.Size = new Size(61, 25);
            this.shapesPanel.TabIndex = 0;
            // 
            // UseShapes
            // 
            this.UseShapes.BackColor = Color.Transparent;
            this.UseShapes.Checked = true;
            this.UseShapes.CheckState = CheckState.Checked;
            this.UseShapes.Font = new Font(StringTable.GetString2(56636), 9.5F);
            this.UseShapes.ForeColor = Color.Black;
            this.UseShapes.Location = new Point(3, 3);
            this.UseShapes.Margin = new Padding(0);
            this.UseShapes.Name = StringTable.GetString2(255488);
            this.UseShapes.Size = new Size(62, 20);
            this.UseShapes.TabIndex = 2;
            this.UseShapes.Text = StringTable.GetString2(255514);
            this.UseShapes.UseVisualStyleBackColor = true;
            // 
            // textBoxesPanel
            // 
            this.textBoxesPanel.Controls.Add(this.UseTextBoxes);
            this.textBoxesPanel.Location = new Point(124, 0);
            this.textBoxesPanel.Margin = new Padding(0);
            this.textBoxesPanel.Name = StringTable.GetString2(146586);
            this.textBoxesPanel.Size = new Size(61, 25);
            this.textBoxesPanel.TabIndex = 0;
            // 
            // UseTextBoxes
            // 
            this.UseTextBoxes.BackColor = Color.Transparent;
            this.UseTextBoxes.Font = new Font(StringTable.GetString2(56636), 9.5F);
            this.UseTextBoxes.ForeColor = Color.Black;
            this.UseTextBoxes.Location = new Point(1, 3);
            this.UseTextBoxes.Margin = new Padding(0);
            this.UseTextBoxes.Name = StringTable.GetString2(255524);
            this.UseTextBoxes.Size = new Size(62, 20);
            this.UseTextBoxes.TabIndex = 2;
            this.UseTextBoxes.Text = StringTable.GetString2(255550);
            this.UseTextBoxes.UseVisualStyleBackColor = true;
            // 
            // bordersPanel
            // 
            this.bordersPanel.Controls.Add(this.UseBorders);
            this.bordersPanel.Location = new Point(63, 0);
            this.bordersPanel.Margin = new Padding(0);
            this.bordersPanel.Name = StringTable.GetString2(133030);
            this.bordersPanel.Size = new Size(60, 25);
            this.bordersPanel.TabIndex = 0;
            // 
            // UseBorders
            // 
            this.UseBorders.BackColor = Color.Transparent;
            this.UseBorders.Checked = true;
            this.UseBorders.CheckState = CheckState.Checked;
            this.UseBorders.Font = new Font(StringTable.GetString2(56636), 9.5F);
            this.UseBorders.ForeColor = Color.Black;
            this.UseBorders.Location = new Point(3, 3);
            this.UseBorders.Margin = new Padding(0);
            this.UseBorders.Name = StringTable.GetString2(255560);
            this.UseBorders.Size = new Size(62, 20);
            this.UseBorders.TabIndex = 2;
            this.UseBorders.Text = StringTable.GetString2(255586);
            this.UseBorders.UseVisualStyleBackColor = true;
            // 
            // applyPanel
            // 
            this.applyPanel.Controls.Add(this.applyColorButton);
            this.applyPanel.Dock = DockStyle.Fill;
            this.applyPanel.Location = new Point(194, 0);
            this.applyPanel.Margin = new Padding(0);
            this.applyPanel.Name = StringTable.GetString2(160232);
            this.applyPanel.Size = new Size(44, 25);
            this.applyPanel.TabIndex = 86;
            // 
            // applyColorButton
            // 
            this.applyColorButton.BackColor = Color.FromArgb(255, 58, 24);
            this.applyColorButton.FillColor = Color.FromArgb(255, 58, 24);
            this.applyColorButton.Font = new Font(StringTable.GetString2(56636), 8.5F);
            this.applyColorButton.ForeColor = Color.White;
            this.applyColorButton.Location = new Point(2, 3);
            this.applyColorButton.Margin = new Padding(0);
            this.applyColorButton.Name = StringTable.GetString2(186712);
            this.applyColorButton.Size = new Size(44, 20);
            this.applyColorButton.TabIndex = 83;
            this.applyColorButton.Text = StringTable.GetString2(132610);
            this.applyColorButton.TextColor = Color.White;
            this.applyColorButton.Click += new EventHandler(this.OptionShapeColoring_Click);
            // 
            // replacePanel
            // 
            this.replacePanel.Controls.Add(this.replaceThemeColorButton);
            this.replacePanel.Dock = DockStyle.Fill;
            this.replacePanel.Location = new Point(242, 0);
            this.replacePanel.Margin = new Padding(0);
            this.replacePanel.Name = StringTable.GetString2(160270);
            this.replacePanel.Size = new Size(88, 25);
            this.replacePanel.TabIndex = 86;
            // 
            // replaceThemeColorButton
            // 
            this.replaceThemeColorButton.FillColor = Color.FromArgb(255, 58, 24);
            this.replaceThemeColorButton.Font = new Font(StringTable.GetString2(56636), 8.5F);
            this.replaceThemeColorButton.ForeColor = Color.White;
            this.replaceThemeColorButton.Location = new Point(0, 3);
            this.replaceThemeColorButton.Margin = new Padding(0);
            this.replaceThemeColorButton.Name = StringTable.GetString2(255596);
            this.replaceThemeColorButton.Size = new Size(88, 20);
            this.replaceThemeColorButton.TabIndex = 83;
            this.replaceThemeColorButton.Text = StringTable.GetString2(255628);
            this.replaceThemeColorButton.TextColor = Color.White;
            this.replaceThemeColorButton.Click += new EventHandler(this.ReplaceThemeColor_Click);
            // 
            // slideThemeColors
            // 
            this.slideThemeColors.AutoScroll = true;
            this.slideThemeColors.BackColor = Color.White;
            this.slideThemeColors.AllowDeselect = false;
            this.slideThemeColors.Dock = DockStyle.Fill;
            this.slideThemeColors.ItemBackColor = Color.Transparent;
            this.slideThemeColors.ItemFont = new Font(StringTable.GetString2(56636), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.slideThemeColors.TextColor = Color.Black;
            this.slideThemeColors.BorderColor = Color.Transparent;
            this.slideThemeColors.CaptureBackColor = Color.FromArgb(252, 228, 220);
            this.slideThemeColors.SelectedItemFont = new Font(StringTable.GetString2(56636), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.slideThemeColors.SelectedTextColor = Color.Black;
            this.slideThemeColors.HorizontalSpacing = 8;
            this.slideThemeColors.Colors = colorTheme;
            this.slideThemeColors.SelectedBackColor = Color.FromArgb(245, 180, 157);
            this.slideThemeColors.SelectedBorderColor = Color.FromArgb(255, 128, 128);
            this.slideThemeColors.ItemSize = new Size(30, 30);
            this.slideThemeColors.VerticalSpacing = 10;
            this.slideThemeColors.Location = new Point(3, 28);
            this.slideThemeColors.Margin = new Padding(3, 3, 2, 2);
            this.slideThemeColors.MultiSelect = true;
            this.slideThemeColors.Name = StringTable.GetString2(176454);
            this.slideThemeColors.Padding = new Padding(1);
            this.slideThemeColors.PanelBackColor = Color.White;
            this.slideThemeColors.OrderMode = AnchorMode.TopLeft;
            this.slideThemeColors.Direction = ScrollMode.Vertical;
            this.slideThemeColors.Style = LayoutMode.Grid;
            this.slideThemeColors.PanelPadding = new Padding(5, 4, 1, 1);
            this.slideThemeColors.RoundedCorners = true;
            this.slideThemeColors.UseBalloonTips = false;
            this.slideThemeColors.AutoArrange = true;
            this.slideThemeColors.Size = new Size(330, 78);
            this.slideThemeColors.TabIndex = 86;
            // 
            // ThemeColorForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.DimGray;
            this.ClientSize = new Size(337, 110);
            this.Controls.Add(this.designPanel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = StringTable.GetString2(255644);
            this.Padding = new Padding(1);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = StringTable.GetString2(255682);
            this.designPanel.ResumeLayout(false);
            this.mainLayout.ResumeLayout(false);
            this.headerLayout.ResumeLayout(false);
            this.optionsLayout.ResumeLayout(false);
            this.shapesPanel.ResumeLayout(false);
            this.textBoxesPanel.ResumeLayout(false);
            this.bordersPanel.ResumeLayout(false);
            this.applyPanel.ResumeLayout(false);
            this.replacePanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
