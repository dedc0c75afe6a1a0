/*
 * Builds spiral patterns of PowerPoint auto shapes on a slide, using values typed into
 * slider-linked numeric inputs. The constructor lays out the controls, links each slider to its
 * input, fills the shape list from the owning picker panel and sizes the control. CreateArtShape
 * uses the direction list to choose a half turn or a full turn. CreateSpiral then reads each
 * input's text, adds a centred template shape, places duplicates of it, passes them to the picker
 * panel for alignment and deletes the template. SettArtValue loads a stored preset back into the
 * inputs.
 */
namespace PowerPointArtShapes
{
    using App.Controls2;
    using AnimationModels;
    using ArtPicker;
    using Bootstrap;
    using ColorPickerHost;
    using Controls;
    using Controls2;
    using Conversion;
    using Imaging2;
    using Labels;
    using Layout;
    using PowerPointClipboard;
    using PowerPointTools2;
    using SyvoMex;
    using Resources3;
    using ArtPicker;
    using ShapeArrangement;
    using SliderControls2;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using MsoAutoShapeType = Microsoft.Office.Core.MsoAutoShapeType;
    using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
    using Slide = Microsoft.Office.Interop.PowerPoint.Slide;

    /// <summary>
    /// Kept out of the designer toolbox; it is built in code with a reference to the owning picker
    /// panel.
    /// </summary>
    [ToolboxItem(false)]
    internal class ArtShapeControl : UserControl, IArtShapeView
    {
        /// <summary>
        /// Owning panel: it fills the shape list and aligns the generated shapes.
        /// </summary>
        private ArtPickerPanel pickerPanel;
        private IContainer components;
        private TableLayoutPanel mainLayout;
        private TableLayoutPanel detailLayout;
        private Panel spacerPanel;
        private TableLayoutPanel spacerLayout;
        private TableLayoutPanel spacerInnerLayout;
        private Panel spacerBottomPanel;
        private TableLayoutPanel spacerBottomLayout;
        private TableLayoutPanel spacerRowLayout;
        private DefaultLabel spacerLabel;
        private DefaultLabel divisionLabel;
        private FlatComboBox shapeComboBox;
        private DefaultLabel formLabel;
        private TrackSlider stretchSlider;
        private ColorPicker colorPicker;
        private NumericUpDown2 stretchInput;
        private TrackSlider sizeSlider;
        private TrackSlider armCountSlider;
        private NumericUpDown2 sizeInput;
        private NumericUpDown2 armCountInput;
        private DefaultLabel armCountLabel;
        private TableLayoutPanel parameterLayout;
        private TrackSlider spiralCountSlider;
        private FlatComboBox directionComboBox;
        /// <summary>
        /// Its text can end with a percent sign, which CreateSpiral strips before parsing.
        /// </summary>
        private NumericUpDown2 scaleStepInput;
        private TrackSlider scaleStepSlider;
        private DefaultLabel directionLabel;
        private TrackSlider radiusSlider;
        private DefaultLabel scaleStepLabel;
        private NumericUpDown2 radiusInput;
        private DefaultLabel radiusLabel;
        private DefaultLabel spiralCountLabel;
        private NumericUpDown2 spiralCountInput;
        /// <summary>
        /// Its Pushed state decides whether UpdateHeight shows the lower detail rows.
        /// </summary>
        private PaSettingButton settingsToggleButton;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ArtShapeControl(ArtPickerPanel panel)
        {
            StartupHelper.EnsureInitialized();
            InitializeComponent();
            this.pickerPanel = panel;
            this.BindControls();
            // Runs after InitializeComponent so the first height uses the toggle's initial
            // unpushed state, which starts the control collapsed.
            this.UpdateHeight();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BindControls()
        {
            NumericUpDown2.BindControl(this.spiralCountSlider, this.spiralCountInput);
            NumericUpDown2.BindControl(this.radiusSlider, this.radiusInput);
            NumericUpDown2.BindControl(this.scaleStepSlider, this.scaleStepInput);
            NumericUpDown2.BindControl(this.stretchSlider, this.stretchInput);
            NumericUpDown2.BindControl(this.sizeSlider, this.sizeInput);
            NumericUpDown2.BindControl(this.armCountSlider, this.armCountInput);
            // Must run before CreateSpiral, which casts the selected shape item to ValueItem.
            this.pickerPanel.FillShapeCombo(this.shapeComboBox);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AlignShapes(List<Shape> shapes)
        {
            this.pickerPanel.AlignShapes(shapes);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateSpiral(float sweep)
        {
            // Values are parsed from the input text, so Convert throws FormatException if the text
            // is not numeric.
            int spiralCount = Convert.ToInt32(this.spiralCountInput.Text);
            float radius = Convert.ToSingle(this.radiusInput.Text);
            Slide slide = PowerPointHelpers.GetSelectedSlides()[1];
            SizeF slideSize = PowerPointHelpers.GetSlideSize();
            MsoAutoShapeType type = (MsoAutoShapeType)((ValueItem) this.shapeComboBox.SelectedItem).ObjValue;
            float shapeSize = Convert.ToSingle(this.sizeInput.Text);
            // The template is centred on the slide, for example left = 960/2 - 50/2 = 455 for a
            // 960-wide slide and a size of 50.
            Shape template = slide.Shapes.AddShape(type, (slideSize.Width / 2f) - (shapeSize / 2f), (slideSize.Height / 2f) - (shapeSize / 2f), shapeSize, shapeSize);
            template.Fill.ForeColor.RGB = ColorMatcher.ToBgrHex(this.colorPicker.Value);
            PointF center = GeometryHelper.GetShapeCenter(template);
            int armCount = Convert.ToInt32(this.armCountInput.Text);
            // Angle between arms in degrees, for example 10 arms gives 36.
            float armStep = 360f / ((float)armCount);
            // "100.0%" is trimmed to "100.0" and becomes 1.0, so the radius stays the same; "110%"
            // gives 1.1.
            float scaleStep = Convert.ToSingle(this.scaleStepInput.Text.Trim().TrimEnd('%').Trim()) / 100f;
            float stretch = Convert.ToSingle(this.stretchInput.Text);
            List<Shape> list = new List<Shape>();
            for (int i = 0; i < armCount; i++)
            {
                // Converts degrees to radians.
                float angle = (float) ((i * armStep) * 0.017453292519943295);
                // The radius is multiplied before each arm is placed, so it compounds: with 1.1,
                // arm i uses the starting radius times 1.1^(i+1).
                radius *= scaleStep;
                for (int j = 1; j <= spiralCount; j++)
                {
                    Shape copy = PowerPointHelper2.DuplicateShape(template, false);
                    // Each step adds sweep·π/spiralCount radians. With a sweep of 2 and 8 steps
                    // that is 45°, so j = 1..8 completes a full circle; a sweep of 1 gives 22.5°
                    // steps, half a circle. Stretch scales only x, which turns the circle into an
                    // ellipse.
                    float x = (float) (center.X + ((stretch * radius) * Math.Cos((double) (angle + (j * (((double) (sweep * 3.1415926535897931)) / ((double) spiralCount)))))));
                    float y = (float) (center.Y + (radius * Math.Sin((double) (angle + (j * (((double) (sweep * 3.1415926535897931)) / ((double) spiralCount)))))));
                    ShapeArranger.GetInstance().MoveShapeCenterTo(copy, new PointF(x, y));
                    list.Add(copy);
                }
            }
            // Produces armCount × spiralCount copies, for example 10 × 8 = 80, and aligns them
            // before the template is removed. The template must exist while the copies are
            // duplicated from it.
            this.AlignShapes(list);
            template.Delete();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateByDirection()
        {
            // Index 0 gives a full turn (sweep 2); any other index gives a half turn.
            if (this.directionComboBox.SelectedIndex == 0)
            {
                this.CreateSpiral(2f);
            }
            else
            {
                this.CreateSpiral(1f);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CreateArtShape()
        {
            this.CreateByDirection();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SettArtValue(ImageSet a)
        {
            if (a != null)
            {
                // Each group is applied only if its list has enough entries, so a short list
                // leaves those inputs unchanged.
                if (a.Weights.Count >= 5)
                {
                    // A first weight below 1 selects the full-turn option.
                    this.directionComboBox.SelectedIndex = (a.Weights[0] < ((float) 1)) ? 0 : 1;
                    this.radiusInput.Text = a.Weights[1].ToString();
                    this.sizeInput.Text = a.Weights[2].ToString();
                    this.scaleStepInput.Text = a.Weights[3].ToString();
                    this.stretchInput.Text = a.Weights[4].ToString();
                }
                if (a.Indices.Count >= 3)
                {
                    this.spiralCountInput.Text = a.Indices[0].ToString();
                    this.armCountInput.Text = a.Indices[1].ToString();
                    this.shapeComboBox.SelectedIndex = a.Indices[2];
                }
                if (a.Palette.Count >= 1)
                {
                    this.colorPicker.Value = a.Palette[0];
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SettingsToggleButton_Click(object sender, EventArgs e)
        {
            this.UpdateHeight();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateHeight()
        {
            // When pushed, the control shows the full main layout; otherwise it is cut off at the
            // toggle button's bottom edge, which hides the detail rows below it.
            this.Height = this.settingsToggleButton.Pushed ? this.mainLayout.Height : this.settingsToggleButton.Bottom;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree while layout is suspended. The main layout stacks the parameter
        /// rows (115), the toggle button (23) and the detail rows (60), and the parameter and
        /// detail panels are laid out once when layout resumes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.mainLayout = new TableLayoutPanel();
            this.detailLayout = new TableLayoutPanel();
            this.spacerPanel = new Panel();
            this.spacerLayout = new TableLayoutPanel();
            this.spacerInnerLayout = new TableLayoutPanel();
            this.spacerBottomPanel = new Panel();
            this.spacerBottomLayout = new TableLayoutPanel();
            this.spacerRowLayout = new TableLayoutPanel();
            this.spacerLabel = new DefaultLabel();
            this.divisionLabel = new DefaultLabel();
            this.shapeComboBox = new FlatComboBox();
            this.formLabel = new DefaultLabel();
            this.stretchSlider = new TrackSlider();
            this.colorPicker = new ColorPicker();
            this.stretchInput = new NumericUpDown2();
            this.sizeSlider = new TrackSlider();
            this.armCountSlider = new TrackSlider();
            this.sizeInput = new NumericUpDown2();
            this.armCountInput = new NumericUpDown2();
            this.armCountLabel = new DefaultLabel();
            this.parameterLayout = new TableLayoutPanel();
            this.spiralCountSlider = new TrackSlider();
            this.directionComboBox = new FlatComboBox();
            this.scaleStepInput = new NumericUpDown2();
            this.scaleStepSlider = new TrackSlider();
            this.directionLabel = new DefaultLabel();
            this.radiusSlider = new TrackSlider();
            this.scaleStepLabel = new DefaultLabel();
            this.radiusInput = new NumericUpDown2();
            this.radiusLabel = new DefaultLabel();
            this.spiralCountLabel = new DefaultLabel();
            this.spiralCountInput = new NumericUpDown2();
            this.settingsToggleButton = new PaSettingButton();
            this.mainLayout.SuspendLayout();
            this.detailLayout.SuspendLayout();
            this.spacerPanel.SuspendLayout();
            this.spacerLayout.SuspendLayout();
            this.spacerBottomPanel.SuspendLayout();
            this.spacerBottomLayout.SuspendLayout();
            this.spacerRowLayout.SuspendLayout();
            this.parameterLayout.SuspendLayout();
            base.SuspendLayout();
            this.mainLayout.ColumnCount = 1;
            this.mainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.mainLayout.Controls.Add(this.detailLayout, 0, 2);
            this.mainLayout.Controls.Add(this.parameterLayout, 0, 0);
            this.mainLayout.Controls.Add(this.settingsToggleButton, 0, 1);
            this.mainLayout.Dock = DockStyle.Top;
            this.mainLayout.Location = new Point(0, 0);
            this.mainLayout.Name = "tableLayoutPanel3";
            this.mainLayout.RowCount = 3;
            this.mainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 115f));
            this.mainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 23f));
            this.mainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 60f));
            this.mainLayout.Size = new Size(0x15f, 0x100);
            this.mainLayout.TabIndex = 1;
            this.detailLayout.ColumnCount = 4;
            this.detailLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 61f));
            this.detailLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 70f));
            this.detailLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 5f));
            this.detailLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30f));
            this.detailLayout.Controls.Add(this.spacerPanel, 0, 1);
            this.detailLayout.Controls.Add(this.divisionLabel, 0, 2);
            this.detailLayout.Controls.Add(this.shapeComboBox, 1, 4);
            this.detailLayout.Controls.Add(this.formLabel, 0, 0);
            this.detailLayout.Controls.Add(this.stretchSlider, 1, 0);
            this.detailLayout.Controls.Add(this.colorPicker, 3, 4);
            this.detailLayout.Controls.Add(this.stretchInput, 3, 0);
            this.detailLayout.Controls.Add(this.sizeSlider, 1, 2);
            this.detailLayout.Controls.Add(this.armCountSlider, 1, 6);
            this.detailLayout.Controls.Add(this.sizeInput, 3, 2);
            this.detailLayout.Controls.Add(this.armCountInput, 3, 6);
            this.detailLayout.Controls.Add(this.armCountLabel, 0, 6);
            this.detailLayout.Location = new Point(0, 0x8a);
            this.detailLayout.Margin = new Padding(0);
            this.detailLayout.Name = "tableLayoutPanel1";
            this.detailLayout.Padding = new Padding(3);
            this.detailLayout.RowCount = 8;
            this.detailLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            this.detailLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 6f));
            this.detailLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            this.detailLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 6f));
            this.detailLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            this.detailLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 6f));
            this.detailLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            this.detailLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.detailLayout.Size = new Size(0x15f, 0x63);
            this.detailLayout.TabIndex = 1;
            this.spacerPanel.Controls.Add(this.spacerLayout);
            this.spacerPanel.Location = new Point(3, 0x17);
            this.spacerPanel.Margin = new Padding(0);
            this.spacerPanel.Name = "panel1";
            this.spacerPanel.Size = new Size(0x3d, 6);
            this.spacerPanel.TabIndex = 4;
            this.spacerLayout.ColumnCount = 1;
            this.spacerLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.spacerLayout.Controls.Add(this.spacerInnerLayout, 0, 0);
            this.spacerLayout.Controls.Add(this.spacerBottomPanel, 0, 2);
            this.spacerLayout.Dock = DockStyle.Fill;
            this.spacerLayout.Location = new Point(0, 0);
            this.spacerLayout.Name = "tableLayoutPanel13";
            this.spacerLayout.RowCount = 3;
            this.spacerLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 108f));
            this.spacerLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
            this.spacerLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.spacerLayout.Size = new Size(0x3d, 6);
            this.spacerLayout.TabIndex = 0;
            this.spacerInnerLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 55f));
            this.spacerInnerLayout.Location = new Point(3, 3);
            this.spacerInnerLayout.Name = "tableLayoutPanel14";
            this.spacerInnerLayout.Size = new Size(0x37, 100);
            this.spacerInnerLayout.TabIndex = 0;
            this.spacerBottomPanel.Controls.Add(this.spacerBottomLayout);
            this.spacerBottomPanel.Dock = DockStyle.Fill;
            this.spacerBottomPanel.Location = new Point(0, 0x86);
            this.spacerBottomPanel.Margin = new Padding(0);
            this.spacerBottomPanel.Name = "panel9";
            this.spacerBottomPanel.Size = new Size(0x3d, 1);
            this.spacerBottomPanel.TabIndex = 0x65;
            this.spacerBottomLayout.ColumnCount = 1;
            this.spacerBottomLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.spacerBottomLayout.Controls.Add(this.spacerRowLayout, 0, 0);
            this.spacerBottomLayout.Dock = DockStyle.Fill;
            this.spacerBottomLayout.Location = new Point(0, 0);
            this.spacerBottomLayout.Name = "tableLayoutPanel2";
            this.spacerBottomLayout.Padding = new Padding(3);
            this.spacerBottomLayout.RowCount = 3;
            this.spacerBottomLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 22f));
            this.spacerBottomLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 3f));
            this.spacerBottomLayout.RowStyles.Add(new RowStyle());
            this.spacerBottomLayout.Size = new Size(0x3d, 1);
            this.spacerBottomLayout.TabIndex = 3;
            this.spacerRowLayout.ColumnCount = 3;
            this.spacerRowLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 61f));
            this.spacerRowLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.spacerRowLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
            this.spacerRowLayout.Controls.Add(this.spacerLabel, 0, 0);
            this.spacerRowLayout.Dock = DockStyle.Fill;
            this.spacerRowLayout.Location = new Point(3, 3);
            this.spacerRowLayout.Margin = new Padding(0);
            this.spacerRowLayout.Name = "tableLayoutPanel4";
            this.spacerRowLayout.RowCount = 1;
            this.spacerRowLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.spacerRowLayout.Size = new Size(0x37, 0x16);
            this.spacerRowLayout.TabIndex = 0;
            this.spacerLabel.Location = new Point(3, 0);
            this.spacerLabel.Name = "label14";
            this.spacerLabel.Size = new Size(0x37, 0x16);
            this.spacerLabel.TabIndex = 0;
            this.divisionLabel.Dock = DockStyle.Fill;
            this.divisionLabel.Font = new Font("MS Gothic", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.divisionLabel.ForeColor = Color.FromArgb(0x42, 0x42, 0x42);
            this.divisionLabel.Location = new Point(3, 0x1d);
            this.divisionLabel.Margin = new Padding(0);
            this.divisionLabel.Name = "label15";
            this.divisionLabel.Size = new Size(0x3d, 20);
            this.divisionLabel.TabIndex = 0x61;
            this.divisionLabel.Text = "分割数";
            this.shapeComboBox.BackColor = Color.White;
            this.shapeComboBox.SetTag(null);
            this.shapeComboBox.HoverBorderColor = Color.Red;
            this.shapeComboBox.Dock = DockStyle.Fill;
            this.shapeComboBox.DrawMode = DrawMode.OwnerDrawVariable;
            this.shapeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.shapeComboBox.FlatStyle = FlatStyle.Flat;
            this.shapeComboBox.Font = new Font("MS Gothic", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.shapeComboBox.ForeColor = Color.Black;
            this.shapeComboBox.FormattingEnabled = true;
            this.shapeComboBox.SetArrowColor(Color.Black);
            this.shapeComboBox.SetItemHeight(15);
            this.shapeComboBox.Location = new Point(0x41, 0x38);
            this.shapeComboBox.Margin = new Padding(1);
            this.shapeComboBox.MaxDropDownItems = 12;
            this.shapeComboBox.Name = "pADropDownList10";
            this.shapeComboBox.SetHighlightColor(Color.FromArgb(0xea, 0xea, 0xea));
            this.shapeComboBox.Size = new Size(0xc1, 0x15);
            this.shapeComboBox.TabIndex = 0x64;
            this.formLabel.Dock = DockStyle.Fill;
            this.formLabel.Font = new Font("MS Gothic", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.formLabel.ForeColor = Color.FromArgb(0x42, 0x42, 0x42);
            this.formLabel.Location = new Point(3, 3);
            this.formLabel.Margin = new Padding(0);
            this.formLabel.Name = "label1";
            this.formLabel.Size = new Size(0x3d, 20);
            this.formLabel.TabIndex = 0x60;
            this.formLabel.Text = "形状";
            this.stretchSlider.BackColor = Color.Transparent;
            this.stretchSlider.BarCenterColor = Color.FromArgb(0xd1, 0xd1, 0xd1);
            this.stretchSlider.BarSurroundColor = Color.FromArgb(0xd1, 0xd1, 0xd1);
            this.stretchSlider.BottomColor = Color.White;
            this.stretchSlider.CapPosition = null;
            this.stretchSlider.CapSize = new Size(8, 8);
            this.stretchSlider.CapStyle = TrackSlider.SliderStyle.锐利;
            this.stretchSlider.Dock = DockStyle.Fill;
            this.stretchSlider.GradientCenterColor = Color.FromArgb(0xdb, 0x5c, 70);
            this.stretchSlider.GradientSurroundColor = Color.FromArgb(0xdb, 0x5c, 70);
            this.stretchSlider.Interval = 5;
            this.stretchSlider.Location = new Point(0x41, 4);
            this.stretchSlider.Margin = new Padding(1);
            this.stretchSlider.Maximum = 0x8ca0;
            this.stretchSlider.Name = "trackSlider12";
            this.stretchSlider.RightToLeft = RightToLeft.No;
            this.stretchSlider.Size = new Size(0xc1, 0x12);
            this.stretchSlider.SmallChange = 1;
            this.stretchSlider.TabIndex = 0x62;
            this.stretchSlider.TopColor = Color.FromArgb(0xa4, 0xa4, 0xa4);
            this.stretchSlider.TrackColor = Color.FromArgb(0xa4, 0xa4, 0xa4);
            this.stretchSlider.TrackFillColor = Color.White;
            this.stretchSlider.TriSep = new Size(6, 6);
            this.stretchSlider.TrilateralLen = 8;
            this.stretchSlider.TrilateralWidth = 6;
            this.stretchSlider.Value = 100;
            this.colorPicker.BackColor = Color.White;
            this.colorPicker.BorderColor = Color.FromArgb(0xd8, 0xd8, 0xd8);
            this.colorPicker.DropDownWidth = true;
            this.colorPicker.FocusBorderColor = Color.FromArgb(0xe0, 0xe0, 0xe0);
            this.colorPicker.Dock = DockStyle.Fill;
            this.colorPicker.Location = new Point(0x108, 0x37);
            this.colorPicker.Margin = new Padding(0);
            this.colorPicker.Name = "zf-ColorPicker2";
            this.colorPicker.NeedThinkColorPicker = false;
            this.colorPicker.Reverse = true;
            this.colorPicker.Size = new Size(0x54, 20);
            this.colorPicker.TabIndex = 110;
            this.colorPicker.Value = Color.FromArgb(0x40, 0x40, 0x40);
            this.stretchInput.BoundControl = null;
            this.stretchInput.SetTagValue(null);
            this.stretchInput.LayoutType = NumericUpDown2.LayoutKind.Standard;
            this.stretchInput.DecimalPlaces = 1;
            this.stretchInput.Dock = DockStyle.Fill;
            this.stretchInput.Font = new Font("MS Gothic", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.stretchInput.ShowUnit = true;
            this.stretchInput.SetHideSelection(true);
            this.stretchInput.ImeMode = ImeMode.Disable;
            this.stretchInput.StepSize = 1f;
            this.stretchInput.ValueType = NumericTextBox.InputType.Single;
            this.stretchInput.Location = new Point(0x108, 3);
            this.stretchInput.Margin = new Padding(0);
            this.stretchInput.MaximumValue = 100.0;
            this.stretchInput.SetMaxLength(0x7fff);
            this.stretchInput.MinimumValue = 0.0;
            this.stretchInput.MinimumSize = new Size(2, 0x12);
            this.stretchInput.MixedState = false;
            this.stretchInput.SetMultiline(true);
            this.stretchInput.Name = "zf-DoubleUpDown8";
            this.stretchInput.Size = new Size(0x54, 20);
            this.stretchInput.UnitSuffix = "";
            this.stretchInput.TabIndex = 0x5a;
            this.stretchInput.Text = "0.1000";
            this.stretchInput.SetTextAlign(HorizontalAlignment.Left);
            this.stretchInput.TextColor = SystemColors.WindowText;
            this.sizeSlider.BackColor = Color.Transparent;
            this.sizeSlider.BarCenterColor = Color.FromArgb(0xd1, 0xd1, 0xd1);
            this.sizeSlider.BarSurroundColor = Color.FromArgb(0xd1, 0xd1, 0xd1);
            this.sizeSlider.BottomColor = Color.White;
            this.sizeSlider.CapPosition = null;
            this.sizeSlider.CapSize = new Size(8, 8);
            this.sizeSlider.CapStyle = TrackSlider.SliderStyle.锐利;
            this.sizeSlider.Dock = DockStyle.Fill;
            this.sizeSlider.GradientCenterColor = Color.FromArgb(0xdb, 0x5c, 70);
            this.sizeSlider.GradientSurroundColor = Color.FromArgb(0xdb, 0x5c, 70);
            this.sizeSlider.Interval = 5;
            this.sizeSlider.Location = new Point(0x41, 30);
            this.sizeSlider.Margin = new Padding(1);
            this.sizeSlider.Maximum = 0x8ca0;
            this.sizeSlider.Name = "trackSlider10";
            this.sizeSlider.RightToLeft = RightToLeft.No;
            this.sizeSlider.Size = new Size(0xc1, 0x12);
            this.sizeSlider.SmallChange = 1;
            this.sizeSlider.TabIndex = 0x62;
            this.sizeSlider.TopColor = Color.FromArgb(0xa4, 0xa4, 0xa4);
            this.sizeSlider.TrackColor = Color.FromArgb(0xa4, 0xa4, 0xa4);
            this.sizeSlider.TrackFillColor = Color.White;
            this.sizeSlider.TriSep = new Size(6, 6);
            this.sizeSlider.TrilateralLen = 8;
            this.sizeSlider.TrilateralWidth = 6;
            this.sizeSlider.Value = 100;
            this.armCountSlider.BackColor = Color.Transparent;
            this.armCountSlider.BarCenterColor = Color.FromArgb(0xd1, 0xd1, 0xd1);
            this.armCountSlider.BarSurroundColor = Color.FromArgb(0xd1, 0xd1, 0xd1);
            this.armCountSlider.BottomColor = Color.White;
            this.armCountSlider.CapPosition = null;
            this.armCountSlider.CapSize = new Size(8, 8);
            this.armCountSlider.CapStyle = TrackSlider.SliderStyle.锐利;
            this.armCountSlider.Dock = DockStyle.Fill;
            this.armCountSlider.GradientCenterColor = Color.FromArgb(0xdb, 0x5c, 70);
            this.armCountSlider.GradientSurroundColor = Color.FromArgb(0xdb, 0x5c, 70);
            this.armCountSlider.Interval = 5;
            this.armCountSlider.Location = new Point(0x41, 0x52);
            this.armCountSlider.Margin = new Padding(1);
            this.armCountSlider.Maximum = 0x8ca0;
            this.armCountSlider.Name = "trackSlider11";
            this.armCountSlider.RightToLeft = RightToLeft.No;
            this.armCountSlider.Size = new Size(0xc1, 0x12);
            this.armCountSlider.SmallChange = 1;
            this.armCountSlider.TabIndex = 0x62;
            this.armCountSlider.TopColor = Color.FromArgb(0xa4, 0xa4, 0xa4);
            this.armCountSlider.TrackColor = Color.FromArgb(0xa4, 0xa4, 0xa4);
            this.armCountSlider.TrackFillColor = Color.White;
            this.armCountSlider.TriSep = new Size(6, 6);
            this.armCountSlider.TrilateralLen = 8;
            this.armCountSlider.TrilateralWidth = 6;
            this.armCountSlider.Value = 100;
            this.sizeInput.BoundControl = null;
            this.sizeInput.SetTagValue(null);
            this.sizeInput.LayoutType = NumericUpDown2.LayoutKind.Standard;
            this.sizeInput.DecimalPlaces = 1;
            this.sizeInput.Dock = DockStyle.Fill;
            this.sizeInput.Font = new Font("MS Gothic", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.sizeInput.ShowUnit = true;
            this.sizeInput.SetHideSelection(true);
            this.sizeInput.ImeMode = ImeMode.Disable;
            this.sizeInput.StepSize = 1f;
            this.sizeInput.ValueType = NumericTextBox.InputType.Single;
            this.sizeInput.Location = new Point(0x108, 0x1d);
            this.sizeInput.Margin = new Padding(0);
            this.sizeInput.MaximumValue = 100.0;
            this.sizeInput.SetMaxLength(0x7fff);
            this.sizeInput.MinimumValue = 0.0;
            this.sizeInput.MinimumSize = new Size(2, 0x12);
            this.sizeInput.MixedState = false;
            this.sizeInput.SetMultiline(true);
            this.sizeInput.Name = "zf-DoubleUpDown5";
            this.sizeInput.Size = new Size(0x54, 20);
            this.sizeInput.UnitSuffix = StringTable.GetString2(130366);
            this.sizeInput.TabIndex = 90;
            this.sizeInput.Text = "0.5000";
            this.sizeInput.SetTextAlign(HorizontalAlignment.Left);
            this.sizeInput.TextColor = SystemColors.WindowText;
            this.armCountInput.BoundControl = null;
            this.armCountInput.SetTagValue(null);
            this.armCountInput.LayoutType = NumericUpDown2.LayoutKind.Standard;
            this.armCountInput.DecimalPlaces = 1;
            this.armCountInput.Dock = DockStyle.Fill;
            this.armCountInput.Font = new Font("MS Gothic", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.armCountInput.ShowUnit = true;
            this.armCountInput.SetHideSelection(true);
            this.armCountInput.ImeMode = ImeMode.Disable;
            this.armCountInput.StepSize = 1f;
            this.armCountInput.ValueType = NumericTextBox.InputType.Integer;
            this.armCountInput.Location = new Point(0x108, 0x51);
            this.armCountInput.Margin = new Padding(0);
            this.armCountInput.MaximumValue = 99.0;
            this.armCountInput.SetMaxLength(0x7fff);
            this.armCountInput.MinimumValue = 6.0;
            this.armCountInput.MinimumSize = new Size(2, 0x12);
            this.armCountInput.MixedState = false;
            this.armCountInput.SetMultiline(true);
            this.armCountInput.Name = "zf-DoubleUpDown3";
            this.armCountInput.Size = new Size(0x54, 20);
            this.armCountInput.UnitSuffix = "";
            this.armCountInput.TabIndex = 90;
            this.armCountInput.Text = "10";
            this.armCountInput.SetTextAlign(HorizontalAlignment.Left);
            this.armCountInput.TextColor = SystemColors.WindowText;
            this.armCountLabel.Dock = DockStyle.Fill;
            this.armCountLabel.Font = new Font("MS Gothic", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.armCountLabel.ForeColor = Color.FromArgb(0x42, 0x42, 0x42);
            this.armCountLabel.Location = new Point(3, 0x51);
            this.armCountLabel.Margin = new Padding(0);
            this.armCountLabel.Name = "label13";
            this.armCountLabel.Size = new Size(0x3d, 20);
            this.armCountLabel.TabIndex = 0x61;
            this.armCountLabel.Text = "点数";
            this.parameterLayout.ColumnCount = 3;
            this.parameterLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60f));
            this.parameterLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.parameterLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 82f));
            this.parameterLayout.Controls.Add(this.spiralCountSlider, 1, 2);
            this.parameterLayout.Controls.Add(this.directionComboBox, 1, 0);
            this.parameterLayout.Controls.Add(this.scaleStepInput, 2, 6);
            this.parameterLayout.Controls.Add(this.scaleStepSlider, 1, 6);
            this.parameterLayout.Controls.Add(this.directionLabel, 0, 0);
            this.parameterLayout.Controls.Add(this.radiusSlider, 1, 4);
            this.parameterLayout.Controls.Add(this.scaleStepLabel, 0, 6);
            this.parameterLayout.Controls.Add(this.radiusInput, 2, 4);
            this.parameterLayout.Controls.Add(this.radiusLabel, 0, 4);
            this.parameterLayout.Controls.Add(this.spiralCountLabel, 0, 2);
            this.parameterLayout.Controls.Add(this.spiralCountInput, 2, 2);
            this.parameterLayout.Dock = DockStyle.Fill;
            this.parameterLayout.Location = new Point(0, 3);
            this.parameterLayout.Margin = new Padding(0, 3, 3, 3);
            this.parameterLayout.Name = "tableLayoutPanel9";
            this.parameterLayout.Padding = new Padding(3);
            this.parameterLayout.RowCount = 8;
            this.parameterLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 22f));
            this.parameterLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 6f));
            this.parameterLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 22f));
            this.parameterLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 6f));
            this.parameterLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 22f));
            this.parameterLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 6f));
            this.parameterLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 22f));
            this.parameterLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.parameterLayout.Size = new Size(0x15c, 0x6d);
            this.parameterLayout.TabIndex = 0x66;
            this.spiralCountSlider.BackColor = Color.Transparent;
            this.spiralCountSlider.BarCenterColor = Color.FromArgb(0xd1, 0xd1, 0xd1);
            this.spiralCountSlider.BarSurroundColor = Color.FromArgb(0xd1, 0xd1, 0xd1);
            this.spiralCountSlider.BottomColor = Color.White;
            this.spiralCountSlider.CapPosition = null;
            this.spiralCountSlider.CapSize = new Size(8, 8);
            this.spiralCountSlider.CapStyle = TrackSlider.SliderStyle.锐利;
            this.spiralCountSlider.Dock = DockStyle.Fill;
            this.spiralCountSlider.GradientCenterColor = Color.FromArgb(0xdb, 0x5c, 70);
            this.spiralCountSlider.GradientSurroundColor = Color.FromArgb(0xdb, 0x5c, 70);
            this.spiralCountSlider.Interval = 5;
            this.spiralCountSlider.Location = new Point(0x41, 0x21);
            this.spiralCountSlider.Margin = new Padding(2);
            this.spiralCountSlider.Maximum = 0x8ca0;
            this.spiralCountSlider.Name = "trackSlider1";
            this.spiralCountSlider.RightToLeft = RightToLeft.No;
            this.spiralCountSlider.Size = new Size(0xc4, 0x12);
            this.spiralCountSlider.SmallChange = 1;
            this.spiralCountSlider.TabIndex = 0x57;
            this.spiralCountSlider.TopColor = Color.FromArgb(0xa4, 0xa4, 0xa4);
            this.spiralCountSlider.TrackColor = Color.FromArgb(0xa4, 0xa4, 0xa4);
            this.spiralCountSlider.TrackFillColor = Color.White;
            this.spiralCountSlider.TriSep = new Size(6, 6);
            this.spiralCountSlider.TrilateralLen = 8;
            this.spiralCountSlider.TrilateralWidth = 6;
            this.spiralCountSlider.Value = 100;
            this.directionComboBox.BackColor = Color.White;
            this.directionComboBox.SetTag(null);
            this.directionComboBox.HoverBorderColor = Color.Red;
            this.directionComboBox.Dock = DockStyle.Fill;
            this.directionComboBox.DrawMode = DrawMode.OwnerDrawVariable;
            this.directionComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.directionComboBox.FlatStyle = FlatStyle.Flat;
            this.directionComboBox.Font = new Font("MS Gothic", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.directionComboBox.ForeColor = Color.Black;
            this.directionComboBox.FormattingEnabled = true;
            this.directionComboBox.SetArrowColor(Color.Black);
            this.directionComboBox.SetItemHeight(15);
            this.directionComboBox.Items.AddRange(new object[] { "近", "遠" });
            this.directionComboBox.Location = new Point(0x40, 4);
            this.directionComboBox.Margin = new Padding(1);
            this.directionComboBox.MaxDropDownItems = 12;
            this.directionComboBox.Name = "pADropDownList1";
            this.directionComboBox.SetHighlightColor(Color.FromArgb(0xea, 0xea, 0xea));
            this.directionComboBox.Size = new Size(0xc6, 0x15);
            this.directionComboBox.TabIndex = 0x51;
            this.scaleStepInput.BoundControl = null;
            this.scaleStepInput.SetTagValue(null);
            this.scaleStepInput.LayoutType = NumericUpDown2.LayoutKind.Standard;
            this.scaleStepInput.DecimalPlaces = 1;
            this.scaleStepInput.Dock = DockStyle.Fill;
            this.scaleStepInput.Font = new Font("MS Gothic", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.scaleStepInput.ShowUnit = true;
            this.scaleStepInput.SetHideSelection(true);
            this.scaleStepInput.ImeMode = ImeMode.Disable;
            this.scaleStepInput.StepSize = 1f;
            this.scaleStepInput.ValueType = NumericTextBox.InputType.Single;
            this.scaleStepInput.Location = new Point(0x108, 0x58);
            this.scaleStepInput.Margin = new Padding(1);
            this.scaleStepInput.MaximumValue = 10000.0;
            this.scaleStepInput.SetMaxLength(0x7fff);
            this.scaleStepInput.MinimumValue = 0.1;
            this.scaleStepInput.MinimumSize = new Size(2, 0x12);
            this.scaleStepInput.MixedState = false;
            this.scaleStepInput.SetMultiline(true);
            this.scaleStepInput.Name = "zf-DoubleUpDown6";
            this.scaleStepInput.Size = new Size(80, 20);
            this.scaleStepInput.UnitSuffix = StringTable.GetString2(121688);
            this.scaleStepInput.TabIndex = 0x6c;
            this.scaleStepInput.Text = "100.0%";
            this.scaleStepInput.SetTextAlign(HorizontalAlignment.Left);
            this.scaleStepInput.TextColor = SystemColors.WindowText;
            this.scaleStepSlider.BackColor = Color.Transparent;
            this.scaleStepSlider.BarCenterColor = Color.FromArgb(0xd1, 0xd1, 0xd1);
            this.scaleStepSlider.BarSurroundColor = Color.FromArgb(0xd1, 0xd1, 0xd1);
            this.scaleStepSlider.BottomColor = Color.White;
            this.scaleStepSlider.CapPosition = null;
            this.scaleStepSlider.CapSize = new Size(8, 8);
            this.scaleStepSlider.CapStyle = TrackSlider.SliderStyle.锐利;
            this.scaleStepSlider.Dock = DockStyle.Fill;
            this.scaleStepSlider.GradientCenterColor = Color.FromArgb(0xdb, 0x5c, 70);
            this.scaleStepSlider.GradientSurroundColor = Color.FromArgb(0xdb, 0x5c, 70);
            this.scaleStepSlider.Interval = 5;
            this.scaleStepSlider.Location = new Point(0x41, 0x59);
            this.scaleStepSlider.Margin = new Padding(2);
            this.scaleStepSlider.Maximum = 0x8ca0;
            this.scaleStepSlider.Name = "trackSlider2";
            this.scaleStepSlider.RightToLeft = RightToLeft.No;
            this.scaleStepSlider.Size = new Size(0xc4, 0x12);
            this.scaleStepSlider.SmallChange = 1;
            this.scaleStepSlider.TabIndex = 0x68;
            this.scaleStepSlider.TopColor = Color.FromArgb(0xa4, 0xa4, 0xa4);
            this.scaleStepSlider.TrackColor = Color.FromArgb(0xa4, 0xa4, 0xa4);
            this.scaleStepSlider.TrackFillColor = Color.White;
            this.scaleStepSlider.TriSep = new Size(6, 6);
            this.scaleStepSlider.TrilateralLen = 8;
            this.scaleStepSlider.TrilateralWidth = 6;
            this.scaleStepSlider.Value = 100;
            this.directionLabel.Dock = DockStyle.Fill;
            this.directionLabel.Font = new Font("MS Gothic", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.directionLabel.ForeColor = Color.FromArgb(0x42, 0x42, 0x42);
            this.directionLabel.Location = new Point(6, 6);
            this.directionLabel.Margin = new Padding(3);
            this.directionLabel.Name = "label2";
            this.directionLabel.Size = new Size(0x36, 0x10);
            this.directionLabel.TabIndex = 0x66;
            this.directionLabel.Text = "方向";
            this.radiusSlider.BackColor = Color.Transparent;
            this.radiusSlider.BarCenterColor = Color.FromArgb(0xd1, 0xd1, 0xd1);
            this.radiusSlider.BarSurroundColor = Color.FromArgb(0xd1, 0xd1, 0xd1);
            this.radiusSlider.BottomColor = Color.White;
            this.radiusSlider.CapPosition = null;
            this.radiusSlider.CapSize = new Size(8, 8);
            this.radiusSlider.CapStyle = TrackSlider.SliderStyle.锐利;
            this.radiusSlider.Dock = DockStyle.Fill;
            this.radiusSlider.GradientCenterColor = Color.FromArgb(0xdb, 0x5c, 70);
            this.radiusSlider.GradientSurroundColor = Color.FromArgb(0xdb, 0x5c, 70);
            this.radiusSlider.Interval = 5;
            this.radiusSlider.Location = new Point(0x41, 0x3d);
            this.radiusSlider.Margin = new Padding(2);
            this.radiusSlider.Maximum = 0x7d0;
            this.radiusSlider.Minimum = 1;
            this.radiusSlider.Name = "trackSlider3";
            this.radiusSlider.RightToLeft = RightToLeft.No;
            this.radiusSlider.Size = new Size(0xc4, 0x12);
            this.radiusSlider.SmallChange = 1;
            this.radiusSlider.TabIndex = 0x69;
            this.radiusSlider.TopColor = Color.FromArgb(0xa4, 0xa4, 0xa4);
            this.radiusSlider.TrackColor = Color.FromArgb(0xa4, 0xa4, 0xa4);
            this.radiusSlider.TrackFillColor = Color.White;
            this.radiusSlider.TriSep = new Size(6, 6);
            this.radiusSlider.TrilateralLen = 8;
            this.radiusSlider.TrilateralWidth = 6;
            this.radiusSlider.Value = 100;
            this.scaleStepLabel.Dock = DockStyle.Fill;
            this.scaleStepLabel.Font = new Font("MS Gothic", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.scaleStepLabel.ForeColor = Color.FromArgb(0x42, 0x42, 0x42);
            this.scaleStepLabel.Location = new Point(6, 90);
            this.scaleStepLabel.Margin = new Padding(3);
            this.scaleStepLabel.Name = "label11";
            this.scaleStepLabel.Size = new Size(0x36, 0x10);
            this.scaleStepLabel.TabIndex = 100;
            this.scaleStepLabel.Text = "点の長さ";
            this.radiusInput.BoundControl = null;
            this.radiusInput.SetTagValue(null);
            this.radiusInput.LayoutType = NumericUpDown2.LayoutKind.Standard;
            this.radiusInput.DecimalPlaces = 2;
            this.radiusInput.Dock = DockStyle.Fill;
            this.radiusInput.Font = new Font("MS Gothic", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.radiusInput.ShowUnit = true;
            this.radiusInput.SetHideSelection(true);
            this.radiusInput.ImeMode = ImeMode.Disable;
            this.radiusInput.StepSize = 1f;
            this.radiusInput.ValueType = NumericTextBox.InputType.Single;
            this.radiusInput.Location = new Point(0x108, 60);
            this.radiusInput.Margin = new Padding(1);
            this.radiusInput.MaximumValue = 9999.0;
            this.radiusInput.SetMaxLength(0x7fff);
            this.radiusInput.MinimumValue = 1.0;
            this.radiusInput.MinimumSize = new Size(2, 0x12);
            this.radiusInput.MixedState = false;
            this.radiusInput.SetMultiline(true);
            this.radiusInput.Name = "zf-DoubleUpDown2";
            this.radiusInput.Size = new Size(80, 20);
            this.radiusInput.UnitSuffix = StringTable.GetString2(130366);
            this.radiusInput.TabIndex = 0x64;
            this.radiusInput.Text = "1.00";
            this.radiusInput.SetTextAlign(HorizontalAlignment.Left);
            this.radiusInput.TextColor = SystemColors.WindowText;
            this.radiusLabel.Dock = DockStyle.Fill;
            this.radiusLabel.Font = new Font("MS Gothic", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.radiusLabel.ForeColor = Color.FromArgb(0x42, 0x42, 0x42);
            this.radiusLabel.Location = new Point(6, 0x3e);
            this.radiusLabel.Margin = new Padding(3);
            this.radiusLabel.Name = "label6";
            this.radiusLabel.Size = new Size(0x36, 0x10);
            this.radiusLabel.TabIndex = 0x65;
            this.radiusLabel.Text = "縮尺";
            this.spiralCountLabel.Dock = DockStyle.Fill;
            this.spiralCountLabel.Font = new Font("MS Gothic", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.spiralCountLabel.ForeColor = Color.FromArgb(0x42, 0x42, 0x42);
            this.spiralCountLabel.Location = new Point(6, 0x22);
            this.spiralCountLabel.Margin = new Padding(3);
            this.spiralCountLabel.Name = "label3";
            this.spiralCountLabel.Size = new Size(0x36, 0x10);
            this.spiralCountLabel.TabIndex = 0x67;
            this.spiralCountLabel.Text = "螺旋数";
            this.spiralCountInput.BoundControl = null;
            this.spiralCountInput.SetTagValue(null);
            this.spiralCountInput.LayoutType = NumericUpDown2.LayoutKind.Standard;
            this.spiralCountInput.DecimalPlaces = 2;
            this.spiralCountInput.Dock = DockStyle.Fill;
            this.spiralCountInput.Font = new Font("MS Gothic", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.spiralCountInput.ShowUnit = false;
            this.spiralCountInput.SetHideSelection(true);
            this.spiralCountInput.ImeMode = ImeMode.Disable;
            this.spiralCountInput.StepSize = 1f;
            this.spiralCountInput.ValueType = NumericTextBox.InputType.Integer;
            this.spiralCountInput.Location = new Point(0x108, 0x20);
            this.spiralCountInput.Margin = new Padding(1);
            this.spiralCountInput.MaximumValue = 99.0;
            this.spiralCountInput.SetMaxLength(0x7fff);
            this.spiralCountInput.MinimumValue = 6.0;
            this.spiralCountInput.MinimumSize = new Size(0, 0x12);
            this.spiralCountInput.MixedState = false;
            this.spiralCountInput.SetMultiline(true);
            this.spiralCountInput.Name = "zf-DoubleUpDown1";
            this.spiralCountInput.Size = new Size(80, 20);
            this.spiralCountInput.UnitSuffix = StringTable.GetString2(161078);
            this.spiralCountInput.TabIndex = 0x6d;
            this.spiralCountInput.Text = "8";
            this.spiralCountInput.SetTextAlign(HorizontalAlignment.Left);
            this.spiralCountInput.TextColor = SystemColors.WindowText;
            this.settingsToggleButton.Dock = DockStyle.Fill;
            this.settingsToggleButton.Font = new Font("MS Gothic", 9f);
            this.settingsToggleButton.LineColor = Color.FromArgb(0xf7, 0xf7, 0xf7);
            this.settingsToggleButton.Location = new Point(3, 0x76);
            this.settingsToggleButton.Name = "paSettingButton3";
            this.settingsToggleButton.Pushed = false;
            this.settingsToggleButton.SelectBorderColor = Color.FromArgb(0xf5, 0xba, 0x9d);
            this.settingsToggleButton.SelectColor = Color.FromArgb(0xfc, 0xe4, 220);
            this.settingsToggleButton.SelectLineColor = Color.FromArgb(0xfd, 0xeb, 0xe5);
            this.settingsToggleButton.SelectPicColor = Color.FromArgb(240, 0x62, 0x3e);
            this.settingsToggleButton.SelectTextColor = Color.FromArgb(210, 0x47, 0x26);
            this.settingsToggleButton.Size = new Size(0x159, 0x11);
            this.settingsToggleButton.TabIndex = 100;
            this.settingsToggleButton.Text = "作成パラメータ";
            this.settingsToggleButton.TextColor = Color.FromArgb(0x42, 0x42, 0x42);
            this.settingsToggleButton.TriSep = new Size(-6, -6);
            this.settingsToggleButton.UseVisualStyleBackColor = true;
            this.settingsToggleButton.Click += new EventHandler(this.SettingsToggleButton_Click);
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.mainLayout);
            this.Name = "ArtStar2";
            this.Size = new Size(0x15f, 0x11e);
            this.mainLayout.ResumeLayout(false);
            this.detailLayout.ResumeLayout(false);
            this.detailLayout.PerformLayout();
            this.spacerPanel.ResumeLayout(false);
            this.spacerLayout.ResumeLayout(false);
            this.spacerBottomPanel.ResumeLayout(false);
            this.spacerBottomLayout.ResumeLayout(false);
            this.spacerRowLayout.ResumeLayout(false);
            this.parameterLayout.ResumeLayout(false);
            this.parameterLayout.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
