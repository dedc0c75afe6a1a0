/*
 * Draws a ring of outlined shapes on a PowerPoint slide, using the shape type, count, size,
 * distance and line style the user sets in this panel. The owning ArtPickerPanel fills both combo
 * boxes and aligns the finished shapes. The constructor must build the controls before
 * InitializeControls binds each slider to its number box. SettArtValue loads saved values into
 * those controls, and CreateArtShape reads them back: it places a temporary template shape at the
 * slide centre, duplicates it around a circle, then deletes the template. The settings button
 * toggles the panel height to show or hide the line row.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using SyvoMex;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

using AnimationModels;
using ArtPicker;
using ColorPickerHost;
using Controls;
using Controls2;
using Conversion;
using Imaging2;
using Labels;
using Layout;
using PowerPointClipboard;
using PowerPointTools2;
using Resources3;
using SliderControls2;

using Font = System.Drawing.Font;

namespace ArtShapeControls
{
    [ToolboxItem(false)]
    internal class ArtShapePanel : UserControl, ArtPicker.IArtShapeView
    {
        /// <summary>
        /// Owner that supplies the combo contents and does the final alignment; held for the
        /// panel's lifetime.
        /// </summary>
        private ArtPickerPanel pickerPanel;

        private IContainer components;

        private TableLayoutPanel mainLayout;

        private PaSettingButton settingsButton;

        private TableLayoutPanel shapeLayout;

        private TableLayoutPanel shapeTypeLayout;

        private DefaultLabel shapeTypeLabel;

        private FlatComboBox shapeTypeCombo;

        private TableLayoutPanel sliderLayout;

        private TrackSlider distanceSlider;

        private TrackSlider sizeSlider;

        private DefaultLabel countLabel;

        private DefaultLabel sizeLabel;

        private DefaultLabel distanceLabel;

        private NumericUpDown2 distanceBox;

        private TrackSlider countSlider;

        private NumericUpDown2 countBox;

        private NumericUpDown2 sizeBox;

        private TableLayoutPanel lineLayout;

        private DefaultLabel lineLabel;

        private FlatComboBox dashStyleCombo;

        private ColorPicker lineColorPicker;

        private NumericUpDown2 lineWeightBox;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ArtShapePanel(ArtPickerPanel pickerPanel)
        {
            InitializeComponent();
            this.pickerPanel = pickerPanel;
            // Must follow InitializeComponent, since the sliders, boxes and combos it wires are
            // created there.
            this.InitializeControls();
            // Pushed starts false, so the panel opens collapsed at the settings button's bottom
            // edge.
            this.UpdateHeight();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeControls()
        {
            NumericUpDown2.BindControl(this.countSlider, this.countBox);
            NumericUpDown2.BindControl(this.sizeSlider, this.sizeBox);
            NumericUpDown2.BindControl(this.distanceSlider, this.distanceBox);
            this.pickerPanel.FillShapeCombo(this.shapeTypeCombo);
            this.pickerPanel.FillDashStyleCombo(this.dashStyleCombo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AlignShapes(List<Shape> shapes)
        {
            this.pickerPanel.AlignShapes(shapes);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateShapes()
        {
            // Shapes go onto the slide at index 1 of the current selection; their positions come
            // from the full slide size.
            Slide activeSlide = PowerPointHelpers.GetSelectedSlides()[1];
            SizeF slidesize = PowerPointHelpers.GetSlideSize();
            float x = slidesize.Width / 2f;
            float y = slidesize.Height / 2f;

            // Combo items must be ValueItem objects, as supplied by the picker panel; with no
            // selection, the cast yields null and ObjValue throws.
            MsoAutoShapeType shapeType = (MsoAutoShapeType)((ValueItem)this.shapeTypeCombo.SelectedItem).ObjValue;
            float size = Convert.ToSingle(this.sizeBox.Text);
            Shape shape = activeSlide.Shapes.AddShape(shapeType, x - size / 2f, y - size / 2f, size, size);
            // The template only supplies geometry for the copies and is deleted at the end.
            shape.Fill.Visible = MsoTriState.msoFalse;

            PointF centerlocation = GeometryHelper.GetShapeCenter(shape);

            // Ring radius is the template's half width plus the distance, e.g. size 100 and
            // distance 10 give 60.
            float adjustHeight = shape.Width / 2f + Convert.ToSingle(this.distanceBox.Text);
            int count = Convert.ToInt32(this.countBox.Text);
            // A count of 4 gives a 90 degree step.
            float angleStep = 360f / count;
            List<Shape> list = new List<Shape>();
            MsoLineDashStyle dashStyle = (MsoLineDashStyle)((ValueItem)this.dashStyleCombo.SelectedItem).ObjValue;
            for (int i = 0; i < count; i++)
            {
                // The step in degrees is converted to radians. Angle 0 puts the point directly
                // below the centre, because slide y grows downward.
                float x2 = centerlocation.X + adjustHeight * (float)Math.Sin((double)((float)i * angleStep) * 0.017453292519943295);
                float y2 = centerlocation.Y + adjustHeight * (float)Math.Cos((double)((float)i * angleStep) * 0.017453292519943295);
                // Distance from this ring point to the ring's top point (cx, cy - r), so every
                // copy's circle passes through that top point. With r = 60, i = 0 gives 120, and i
                // = 1 at 90 degrees gives about 84.85.
                float radius = (float)Math.Sqrt(Math.Pow((double)(x2 - centerlocation.X), 2.0) + Math.Pow((double)(y2 - (centerlocation.Y - adjustHeight)), 2.0));
                Shape copy = PowerPointHelper2.DuplicateShape(shape, false);
                // Each copy is resized to a circle of that radius, centred on its ring point.
                copy.Width = radius * 2f;
                copy.Height = radius * 2f;
                copy.Left = x2 - radius;
                copy.Top = y2 - radius;
                copy.Line.ForeColor.RGB = ColorMatcher.ToBgrHex(this.lineColorPicker.Value);
                copy.Line.Weight = Convert.ToSingle(this.lineWeightBox.Text);
                copy.Line.DashStyle = dashStyle;
                list.Add(copy);
            }
            this.AlignShapes(list);
            // Runs only after every copy exists; if the loop throws, the template stays on the
            // slide.
            shape.Delete();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CreateArtShape()
        {
            CreateShapes();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SettArtValue(ImageSet artValue)
        {
            if (artValue == null)
            {
                return;
            }
            // Each group is applied only when it has all its entries; shorter lists leave those
            // controls unchanged.
            if (artValue.Weights.Count >= 3)
            {
                this.sizeBox.Text = artValue.Weights[0].ToString();
                this.distanceBox.Text = artValue.Weights[1].ToString();
                this.lineWeightBox.Text = artValue.Weights[2].ToString();
            }
            if (artValue.Indices.Count >= 3)
            {
                this.countBox.Text = artValue.Indices[0].ToString();
                // Indices are combo positions, so they depend on the order in which the picker
                // panel filled each combo.
                this.shapeTypeCombo.SelectedIndex = artValue.Indices[1];
                this.dashStyleCombo.SelectedIndex = artValue.Indices[2];
            }
            if (artValue.Palette.Count >= 1)
            {
                this.lineColorPicker.Value = artValue.Palette[0];
            }
        }

        /// <summary>
        /// Re-runs the height calculation after the button's Pushed state changes, expanding or
        /// collapsing the panel.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        // Called by a PaSettingButton widget when it is clicked.
        private void settingsButton_Click(object sender, EventArgs e)
        {
            this.UpdateHeight();
        }

        // Use the current state of the dialog widget to calculate the dimension.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateHeight()
        {
            // Collapsed height ends at the settings button, which hides the line row placed
            // beneath it in mainLayout.
            Height = (settingsButton.Pushed ? mainLayout.Height : settingsButton.Bottom);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out all child controls. Slider ranges and box limits set here bound the
        /// values CreateShapes later parses from the box text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            mainLayout = new TableLayoutPanel();
            settingsButton = new PaSettingButton();
            shapeLayout = new TableLayoutPanel();
            shapeTypeLayout = new TableLayoutPanel();
            shapeTypeLabel = new DefaultLabel();
            shapeTypeCombo = new FlatComboBox();
            sliderLayout = new TableLayoutPanel();
            distanceSlider = new TrackSlider();
            sizeSlider = new TrackSlider();
            countLabel = new DefaultLabel();
            sizeLabel = new DefaultLabel();
            distanceLabel = new DefaultLabel();
            distanceBox = new NumericUpDown2();
            countSlider = new TrackSlider();
            countBox = new NumericUpDown2();
            sizeBox = new NumericUpDown2();
            lineLayout = new TableLayoutPanel();
            lineLabel = new DefaultLabel();
            dashStyleCombo = new FlatComboBox();
            lineColorPicker = new ColorPicker();
            lineWeightBox = new NumericUpDown2();
            mainLayout.SuspendLayout();
            shapeLayout.SuspendLayout();
            shapeTypeLayout.SuspendLayout();
            sliderLayout.SuspendLayout();
            lineLayout.SuspendLayout();
            SuspendLayout();
            mainLayout.ColumnCount = 1;
            mainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            mainLayout.Controls.Add(settingsButton, 0, 1);
            mainLayout.Controls.Add(shapeLayout, 0, 0);
            mainLayout.Controls.Add(lineLayout, 0, 2);
            mainLayout.Dock = DockStyle.Top;
            mainLayout.Location = new Point(0, 0);
            mainLayout.Margin = new Padding(0, 3, 3, 3);
            mainLayout.Name = StringTable.GetString2(160600);
            mainLayout.RowCount = 4;
            mainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 115f));
            mainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 23f));
            mainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
            mainLayout.RowStyles.Add(new RowStyle());
            mainLayout.Size = new Size(351, 181);
            mainLayout.TabIndex = 1;
            settingsButton.Dock = DockStyle.Fill;
            settingsButton.Font = new Font(StringTable.GetString2(65752), 9f);
            settingsButton.LineColor = Color.FromArgb(247, 247, 247);
            settingsButton.Location = new Point(3, 118);
            settingsButton.Name = StringTable.GetString2(160616);
            settingsButton.Pushed = false;
            settingsButton.SelectBorderColor = Color.FromArgb(245, 186, 157);
            settingsButton.SelectColor = Color.FromArgb(252, 228, 220);
            settingsButton.SelectLineColor = Color.FromArgb(253, 235, 229);
            settingsButton.SelectPicColor = Color.FromArgb(240, 98, 62);
            settingsButton.SelectTextColor = Color.FromArgb(210, 71, 38);
            settingsButton.Size = new Size(345, 17);
            settingsButton.TabIndex = 0;
            settingsButton.Text = StringTable.GetString2(160634);
            settingsButton.TextColor = Color.FromArgb(66, 66, 66);
            settingsButton.TriSep = new Size(-6, -6);
            settingsButton.UseVisualStyleBackColor = true;
            settingsButton.Click += new EventHandler(settingsButton_Click);
            shapeLayout.ColumnCount = 1;
            shapeLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            shapeLayout.Controls.Add(shapeTypeLayout, 0, 0);
            shapeLayout.Controls.Add(sliderLayout, 0, 1);
            shapeLayout.Dock = DockStyle.Fill;
            shapeLayout.Location = new Point(0, 6);
            shapeLayout.Margin = new Padding(0, 6, 3, 3);
            shapeLayout.Name = StringTable.GetString2(162754);
            shapeLayout.RowCount = 2;
            shapeLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
            shapeLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            shapeLayout.Size = new Size(348, 106);
            shapeLayout.TabIndex = 1;
            shapeTypeLayout.ColumnCount = 2;
            shapeTypeLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60f));
            shapeTypeLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            shapeTypeLayout.Controls.Add(shapeTypeLabel, 0, 0);
            shapeTypeLayout.Controls.Add(shapeTypeCombo, 1, 0);
            shapeTypeLayout.Dock = DockStyle.Fill;
            shapeTypeLayout.Location = new Point(3, 0);
            shapeTypeLayout.Margin = new Padding(3, 0, 3, 3);
            shapeTypeLayout.Name = StringTable.GetString2(162794);
            shapeTypeLayout.RowCount = 1;
            shapeTypeLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            shapeTypeLayout.Size = new Size(342, 22);
            shapeTypeLayout.TabIndex = 0;
            shapeTypeLabel.Dock = DockStyle.Fill;
            shapeTypeLabel.Font = new Font(StringTable.GetString2(65752), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            shapeTypeLabel.ForeColor = Color.FromArgb(66, 66, 66);
            shapeTypeLabel.Location = new Point(3, 3);
            shapeTypeLabel.Margin = new Padding(3);
            shapeTypeLabel.Name = StringTable.GetString2(145094);
            shapeTypeLabel.Size = new Size(54, 16);
            shapeTypeLabel.TabIndex = 99;
            shapeTypeLabel.Text = StringTable.GetString2(162834);
            shapeTypeCombo.BackColor = Color.White;
            shapeTypeCombo.SetTag(null);
            shapeTypeCombo.HoverBorderColor = Color.Red;
            shapeTypeCombo.Dock = DockStyle.Fill;
            shapeTypeCombo.DrawMode = DrawMode.OwnerDrawVariable;
            shapeTypeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            shapeTypeCombo.FlatStyle = FlatStyle.Flat;
            shapeTypeCombo.Font = new Font(StringTable.GetString2(65752), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            shapeTypeCombo.ForeColor = Color.Black;
            shapeTypeCombo.FormattingEnabled = true;
            shapeTypeCombo.SetArrowColor(Color.Black);
            shapeTypeCombo.SetItemHeight(15);
            shapeTypeCombo.Location = new Point(61, 1);
            shapeTypeCombo.Margin = new Padding(1);
            shapeTypeCombo.MaxDropDownItems = 12;
            shapeTypeCombo.Name = StringTable.GetString2(162846);
            shapeTypeCombo.SetHighlightColor(Color.FromArgb(234, 234, 234));
            shapeTypeCombo.Size = new Size(280, 21);
            shapeTypeCombo.TabIndex = 100;
            sliderLayout.ColumnCount = 3;
            sliderLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60f));
            sliderLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 159f));
            sliderLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            sliderLayout.Controls.Add(distanceSlider, 1, 4);
            sliderLayout.Controls.Add(sizeSlider, 1, 2);
            sliderLayout.Controls.Add(countLabel, 0, 0);
            sliderLayout.Controls.Add(sizeLabel, 0, 2);
            sliderLayout.Controls.Add(distanceLabel, 0, 4);
            sliderLayout.Controls.Add(distanceBox, 2, 4);
            sliderLayout.Controls.Add(countSlider, 1, 0);
            sliderLayout.Controls.Add(countBox, 2, 0);
            sliderLayout.Controls.Add(sizeBox, 2, 2);
            sliderLayout.Dock = DockStyle.Fill;
            sliderLayout.Location = new Point(3, 28);
            sliderLayout.Margin = new Padding(3, 3, 3, 0);
            sliderLayout.Name = StringTable.GetString2(162872);
            sliderLayout.RowCount = 6;
            sliderLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 22f));
            sliderLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 6f));
            sliderLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 22f));
            sliderLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 6f));
            sliderLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 22f));
            sliderLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            sliderLayout.Size = new Size(342, 78);
            sliderLayout.TabIndex = 1;
            distanceSlider.BackColor = Color.Transparent;
            distanceSlider.BarCenterColor = Color.FromArgb(209, 209, 209);
            distanceSlider.BarSurroundColor = Color.FromArgb(209, 209, 209);
            distanceSlider.ThumbBackColor = Color.White;
            distanceSlider.CapPosition = null;
            distanceSlider.CapSize = new Size(8, 8);
            distanceSlider.Style = TrackSlider.SliderStyle.Flat;
            distanceSlider.Dock = DockStyle.Fill;
            distanceSlider.GradientCenterColor = Color.FromArgb(219, 92, 70);
            distanceSlider.GradientSurroundColor = Color.FromArgb(219, 92, 70);
            distanceSlider.LargeChange = 5u;
            distanceSlider.Location = new Point(63, 58);
            distanceSlider.Margin = new Padding(3, 2, 3, 3);
            distanceSlider.Maximum = 36000;
            distanceSlider.Name = StringTable.GetString2(162912);
            distanceSlider.RightToLeft = RightToLeft.No;
            distanceSlider.Size = new Size(153, 17);
            distanceSlider.SmallChange = 1u;
            distanceSlider.TabIndex = 108;
            distanceSlider.ThumbEdgeColor = Color.FromArgb(164, 164, 164);
            distanceSlider.ThumbOutlineColor = Color.FromArgb(164, 164, 164);
            distanceSlider.ThumbHoverFillColor = Color.White;
            distanceSlider.TriSep = new Size(6, 6);
            distanceSlider.ThumbLength = 8;
            distanceSlider.TrackLineThickness = 6;
            distanceSlider.Value = 100;
            sizeSlider.BackColor = Color.Transparent;
            sizeSlider.BarCenterColor = Color.FromArgb(209, 209, 209);
            sizeSlider.BarSurroundColor = Color.FromArgb(209, 209, 209);
            sizeSlider.ThumbBackColor = Color.White;
            sizeSlider.CapPosition = null;
            sizeSlider.CapSize = new Size(8, 8);
            sizeSlider.Style = TrackSlider.SliderStyle.Flat;
            sizeSlider.Dock = DockStyle.Fill;
            sizeSlider.GradientCenterColor = Color.FromArgb(219, 92, 70);
            sizeSlider.GradientSurroundColor = Color.FromArgb(219, 92, 70);
            sizeSlider.LargeChange = 5u;
            sizeSlider.Location = new Point(63, 30);
            sizeSlider.Margin = new Padding(3, 2, 3, 3);
            sizeSlider.Maximum = 36000;
            sizeSlider.Value = 100;
            sizeSlider.Name = StringTable.GetString2(162954);
            sizeSlider.RightToLeft = RightToLeft.No;
            sizeSlider.Size = new Size(153, 17);
            sizeSlider.SmallChange = 1u;
            sizeSlider.TabIndex = 101;
            sizeSlider.ThumbEdgeColor = Color.FromArgb(164, 164, 164);
            sizeSlider.ThumbOutlineColor = Color.FromArgb(164, 164, 164);
            sizeSlider.ThumbHoverFillColor = Color.White;
            sizeSlider.TriSep = new Size(6, 6);
            sizeSlider.ThumbLength = 8;
            sizeSlider.TrackLineThickness = 6;
            sizeSlider.Value = 100;
            countLabel.Dock = DockStyle.Fill;
            countLabel.Font = new Font(StringTable.GetString2(65752), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            countLabel.ForeColor = Color.FromArgb(66, 66, 66);
            countLabel.Location = new Point(3, 3);
            countLabel.Margin = new Padding(3);
            countLabel.Name = StringTable.GetString2(144556);
            countLabel.Size = new Size(54, 16);
            countLabel.TabIndex = 97;
            countLabel.Text = StringTable.GetString2(162992);
            sizeLabel.Dock = DockStyle.Fill;
            sizeLabel.Font = new Font(StringTable.GetString2(65752), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            sizeLabel.ForeColor = Color.FromArgb(66, 66, 66);
            sizeLabel.Location = new Point(3, 31);
            sizeLabel.Margin = new Padding(3);
            sizeLabel.Name = StringTable.GetString2(144130);
            sizeLabel.Size = new Size(54, 16);
            sizeLabel.TabIndex = 98;
            sizeLabel.Text = StringTable.GetString2(163004);
            distanceLabel.Dock = DockStyle.Fill;
            distanceLabel.Font = new Font(StringTable.GetString2(65752), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            distanceLabel.ForeColor = Color.FromArgb(66, 66, 66);
            distanceLabel.Location = new Point(3, 59);
            distanceLabel.Margin = new Padding(3);
            distanceLabel.Name = StringTable.GetString2(144270);
            distanceLabel.Size = new Size(54, 16);
            distanceLabel.TabIndex = 105;
            distanceLabel.Text = StringTable.GetString2(163016);
            distanceBox.BoundControl = null;
            distanceBox.SetTagValue(null);
            distanceBox.LayoutType = NumericUpDown2.LayoutKind.Fill;
            distanceBox.DecimalPlaces = 1;
            distanceBox.Dock = DockStyle.Fill;
            distanceBox.Font = new Font(StringTable.GetString2(65752), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            distanceBox.ShowUnit = true;
            distanceBox.SetHideSelection(true);
            distanceBox.ImeMode = ImeMode.Disable;
            distanceBox.StepSize = 1f;
            distanceBox.ValueType = App.Controls2.NumericTextBox.InputType.Single;
            distanceBox.Location = new Point(220, 57);
            distanceBox.Margin = new Padding(1);
            distanceBox.MaximumValue = 9999.0;
            distanceBox.SetMaxLength(32767);
            distanceBox.MinimumValue = 0.0;
            distanceBox.MinimumSize = new Size(2, 18);
            distanceBox.MixedState = false;
            distanceBox.SetMultiline(true);
            distanceBox.Name = StringTable.GetString2(163028);
            distanceBox.Size = new Size(121, 20);
            distanceBox.UnitSuffix = StringTable.GetString2(160992);
            distanceBox.TabIndex = 109;
            distanceBox.Text = StringTable.GetString2(161002);
            distanceBox.SetTextAlign(HorizontalAlignment.Left);
            distanceBox.TextColor = SystemColors.WindowText;
            countSlider.BackColor = Color.Transparent;
            countSlider.BarCenterColor = Color.FromArgb(209, 209, 209);
            countSlider.BarSurroundColor = Color.FromArgb(209, 209, 209);
            countSlider.ThumbBackColor = Color.White;
            countSlider.CapPosition = null;
            countSlider.CapSize = new Size(8, 8);
            countSlider.Style = TrackSlider.SliderStyle.Flat;
            countSlider.Dock = DockStyle.Fill;
            countSlider.GradientCenterColor = Color.FromArgb(219, 92, 70);
            countSlider.GradientSurroundColor = Color.FromArgb(219, 92, 70);
            countSlider.LargeChange = 5u;
            countSlider.Location = new Point(62, 2);
            countSlider.Margin = new Padding(2);
            countSlider.Maximum = 36000;
            countSlider.Name = StringTable.GetString2(163058);
            countSlider.RightToLeft = RightToLeft.No;
            countSlider.Size = new Size(155, 18);
            countSlider.SmallChange = 1u;
            countSlider.TabIndex = 102;
            countSlider.ThumbEdgeColor = Color.FromArgb(164, 164, 164);
            countSlider.ThumbOutlineColor = Color.FromArgb(164, 164, 164);
            countSlider.ThumbHoverFillColor = Color.White;
            countSlider.TriSep = new Size(6, 6);
            countSlider.ThumbLength = 8;
            countSlider.TrackLineThickness = 6;
            countSlider.Value = 100;
            countBox.BoundControl = null;
            countBox.SetTagValue(null);
            countBox.LayoutType = NumericUpDown2.LayoutKind.Fill;
            countBox.DecimalPlaces = 2;
            countBox.Dock = DockStyle.Fill;
            countBox.Font = new Font(StringTable.GetString2(65752), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            countBox.ShowUnit = false;
            countBox.SetHideSelection(true);
            countBox.ImeMode = ImeMode.Disable;
            countBox.StepSize = 1f;
            countBox.ValueType = App.Controls2.NumericTextBox.InputType.Integer;
            countBox.Location = new Point(220, 1);
            countBox.Margin = new Padding(1);
            countBox.MaximumValue = 999.0;
            countBox.SetMaxLength(32767);
            countBox.MinimumValue = 1.0;
            countBox.MinimumSize = new Size(0, 18);
            countBox.MixedState = false;
            countBox.SetMultiline(true);
            countBox.Name = StringTable.GetString2(163096);
            countBox.Size = new Size(121, 20);
            countBox.UnitSuffix = StringTable.GetString2(161078);
            countBox.TabIndex = 104;
            countBox.Text = StringTable.GetString2(96648);
            countBox.SetTextAlign(HorizontalAlignment.Left);
            countBox.TextColor = SystemColors.WindowText;
            sizeBox.BoundControl = null;
            sizeBox.SetTagValue(null);
            sizeBox.LayoutType = NumericUpDown2.LayoutKind.Fill;
            sizeBox.DecimalPlaces = 1;
            sizeBox.Dock = DockStyle.Fill;
            sizeBox.Font = new Font(StringTable.GetString2(65752), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            sizeBox.ShowUnit = true;
            sizeBox.SetHideSelection(true);
            sizeBox.ImeMode = ImeMode.Disable;
            sizeBox.StepSize = 1f;
            sizeBox.ValueType = App.Controls2.NumericTextBox.InputType.Single;
            sizeBox.Location = new Point(220, 29);
            sizeBox.Margin = new Padding(1);
            sizeBox.MaximumValue = 9999.0;
            sizeBox.SetMaxLength(32767);
            sizeBox.MinimumValue = 1.0;
            sizeBox.MinimumSize = new Size(2, 18);
            sizeBox.MixedState = false;
            sizeBox.SetMultiline(true);
            sizeBox.Name = StringTable.GetString2(163134);
            sizeBox.Size = new Size(121, 20);
            sizeBox.UnitSuffix = StringTable.GetString2(160992);
            sizeBox.TabIndex = 103;
            sizeBox.Text = StringTable.GetString2(161116);
            sizeBox.SetTextAlign(HorizontalAlignment.Left);
            sizeBox.TextColor = SystemColors.WindowText;
            lineLayout.ColumnCount = 7;
            lineLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 62f));
            lineLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 3f));
            lineLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.3333321f));
            lineLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 3f));
            lineLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.3333321f));
            lineLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 3f));
            lineLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.3333321f));
            lineLayout.Controls.Add(lineLabel, 0, 0);
            lineLayout.Controls.Add(dashStyleCombo, 2, 0);
            lineLayout.Controls.Add(lineColorPicker, 6, 0);
            lineLayout.Controls.Add(lineWeightBox, 4, 0);
            lineLayout.Dock = DockStyle.Fill;
            lineLayout.Location = new Point(3, 141);
            lineLayout.Name = StringTable.GetString2(163160);
            lineLayout.RowCount = 2;
            lineLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
            lineLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 6f));
            lineLayout.Size = new Size(345, 22);
            lineLayout.TabIndex = 2;
            lineLabel.BackColor = Color.White;
            lineLabel.Dock = DockStyle.Fill;
            lineLabel.Font = new Font(StringTable.GetString2(65752), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            lineLabel.ForeColor = Color.FromArgb(66, 66, 66);
            lineLabel.Location = new Point(3, 0);
            lineLabel.Name = StringTable.GetString2(145026);
            lineLabel.Size = new Size(56, 24);
            lineLabel.TabIndex = 107;
            lineLabel.Text = StringTable.GetString2(161310);
            dashStyleCombo.BackColor = Color.White;
            dashStyleCombo.SetTag(null);
            dashStyleCombo.HoverBorderColor = Color.Red;
            dashStyleCombo.Dock = DockStyle.Fill;
            dashStyleCombo.DrawMode = DrawMode.OwnerDrawVariable;
            dashStyleCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            dashStyleCombo.FlatStyle = FlatStyle.Flat;
            dashStyleCombo.Font = new Font(StringTable.GetString2(65752), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dashStyleCombo.ForeColor = Color.Black;
            dashStyleCombo.FormattingEnabled = true;
            dashStyleCombo.SetArrowColor(Color.Black);
            dashStyleCombo.SetItemHeight(15);
            dashStyleCombo.Location = new Point(66, 1);
            dashStyleCombo.Margin = new Padding(1);
            dashStyleCombo.MaxDropDownItems = 100;
            dashStyleCombo.Name = StringTable.GetString2(163198);
            dashStyleCombo.SetHighlightColor(Color.FromArgb(234, 234, 234));
            dashStyleCombo.Size = new Size(89, 21);
            dashStyleCombo.TabIndex = 113;
            lineColorPicker.BackColor = Color.White;
            lineColorPicker.BorderColor = Color.FromArgb(216, 216, 216);
            lineColorPicker.DropDownWidth = true;
            lineColorPicker.FocusOutlineColor = Color.FromArgb(224, 224, 224);
            lineColorPicker.Dock = DockStyle.Fill;
            lineColorPicker.Location = new Point(253, 0);
            lineColorPicker.Margin = new Padding(0);
            lineColorPicker.Name = StringTable.GetString2(163232);
            lineColorPicker.NeedThinkColorPicker = false;
            lineColorPicker.Reverse = true;
            lineColorPicker.Size = new Size(92, 24);
            lineColorPicker.TabIndex = 110;
            lineColorPicker.Value = Color.FromArgb(64, 64, 64);
            lineWeightBox.BoundControl = null;
            lineWeightBox.SetTagValue(null);
            lineWeightBox.LayoutType = NumericUpDown2.LayoutKind.Fill;
            lineWeightBox.DecimalPlaces = 1;
            lineWeightBox.Dock = DockStyle.Fill;
            lineWeightBox.Font = new Font(StringTable.GetString2(65752), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            lineWeightBox.ShowUnit = true;
            lineWeightBox.SetHideSelection(true);
            lineWeightBox.ImeMode = ImeMode.Disable;
            lineWeightBox.StepSize = 0.1f;
            lineWeightBox.ValueType = App.Controls2.NumericTextBox.InputType.Single;
            lineWeightBox.Location = new Point(160, 1);
            lineWeightBox.Margin = new Padding(1);
            lineWeightBox.MaximumValue = 100.0;
            lineWeightBox.SetMaxLength(32767);
            lineWeightBox.MinimumValue = 1.0;
            lineWeightBox.MinimumSize = new Size(0, 18);
            lineWeightBox.MixedState = false;
            lineWeightBox.SetMultiline(true);
            lineWeightBox.Name = StringTable.GetString2(163270);
            lineWeightBox.Size = new Size(89, 22);
            lineWeightBox.UnitSuffix = StringTable.GetString2(161264);
            lineWeightBox.TabIndex = 112;
            lineWeightBox.Text = StringTable.GetString2(161274);
            lineWeightBox.SetTextAlign(HorizontalAlignment.Left);
            lineWeightBox.TextColor = SystemColors.WindowText;
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(mainLayout);
            Name = StringTable.GetString2(163306);
            Size = new Size(351, 300);
            mainLayout.ResumeLayout(false);
            shapeLayout.ResumeLayout(false);
            shapeTypeLayout.ResumeLayout(false);
            shapeTypeLayout.PerformLayout();
            sliderLayout.ResumeLayout(false);
            sliderLayout.PerformLayout();
            lineLayout.ResumeLayout(false);
            lineLayout.PerformLayout();
            ResumeLayout(false);
        }
    }

}
