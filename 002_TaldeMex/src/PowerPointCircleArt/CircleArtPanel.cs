/*
 * Builds a ring of PowerPoint autoshapes on a selected slide from the values in this panel's own
 * controls. CreateArtShape hands off to CreateCircleShapes. That method adds a base shape centred
 * on the slide and duplicates it once per count at even angles around the base's centre. It styles
 * each copy's line, then either grows the base into an outline around the ring or deletes it, and
 * passes the copies to the picker for alignment. SettArtValue loads saved weights, indices, colour
 * and flag into the same controls that CreateCircleShapes reads. The settings button collapses or
 * expands the panel's height.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using ColorPickerHost;
using Controls;
using Labels;
using SliderControls2;
using Controls2;
using SyvoMex;
using Color = System.Drawing.Color;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
using Imaging2;
using ArtPicker;
using AnimationModels;
using PowerPointTools2;
using ShapeArrangement;
using Layout;
using PowerPointClipboard;
using Conversion;
using Resources3;
using Bootstrap;

namespace PowerPointCircleArt {
    [ToolboxItem(false)]
    internal class CircleArtPanel: UserControl, IArtShapeView {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CircleArtPanel(ArtPickerPanel picker) {
            StartupHelper.EnsureInitialized();
            InitializeComponent();
            artPicker=picker;
            // Must follow the artPicker assignment, because InitializeControls fills both combos
            // through the picker.
            InitializeControls();
            // Runs after InitializeComponent because it reads settingsButton and mainLayout, which
            // that method creates.
            UpdateHeight();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeControls() {
            NumericUpDown2.BindControl(countSlider, countBox);
            NumericUpDown2.BindControl(spacingSlider, spacingBox);
            NumericUpDown2.BindControl(sizeSlider, sizeBox);
            artPicker.FillShapeCombo(shapeCombo);
            artPicker.FillDashStyleCombo(dashStyleCombo);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AlignShapes(List<Shape> shapes) {
            artPicker.AlignShapes(shapes);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateCircleShapes() {
            // Takes the slide at index 1 of the selection helper's result; every shape below is
            // added to that slide.
            var current_slide = PowerPointHelpers.GetSelectedSlides()[1];
            var slide_sz = PowerPointHelpers.GetSlideSize();
            var type = (MsoAutoShapeType)((ValueItem)shapeCombo.SelectedItem).ObjValue;
            var r0 = Convert.ToSingle(sizeBox.Text);
            // Left and top are offset by half the size so the base's centre lands on the slide
            // centre: a 960×540 slide with r0 = 100 gives left 430 and top 220.
            var baseShape = current_slide.Shapes.AddShape(type, slide_sz.Width/2-r0/2, slide_sz.Height/2-r0/2, r0, r0);
            baseShape.Fill.Visible=Microsoft.Office.Core.MsoTriState.msoFalse;
            var ca = GeometryHelper.GetShapeCenter(baseShape);
            // Ring radius is half the base width plus the spacing: width 100 and spacing 20 give
            // r1 = 70, so each copy's centre sits 70 from ca.
            var r1 = baseShape.Width/2+Convert.ToSingle(spacingBox.Text);
            // The count box shows two decimals, so the text is parsed as a double and then
            // rounded; Convert.ToInt32 rounds halves to even, so "2.50" gives 2 and "3.50" gives
            // 4.
            var count=Convert.ToInt32(Convert.ToDouble(countBox.Text));
            // Angle step in degrees: a count of 6 gives 60°, so copies sit at 0°, 60°, … 300°.
            float sa=360f/count;
            var out_shapes=new List<Shape>();
            var dash = (MsoLineDashStyle)((ValueItem)(dashStyleCombo.SelectedItem)).ObjValue;
            
            for (int i = 0; i < count; ++i) {
                var new_s=PowerPointHelper2.DuplicateShape(baseShape, false);
                // Degrees are converted to radians. With i = 1, sa = 60 and r1 = 70, cos is 0.5,
                // so nx = ca.X + 35; slide Y grows downward, so increasing angles run clockwise on
                // screen.
                var nx=ca.X+(float)Math.Cos(i*sa*Math.PI/180)*r1;
                var ny=ca.Y+(float)Math.Sin(i*sa*Math.PI/180)*r1;
                ShapeArranger.GetInstance().MoveShapeCenterTo(new_s, new PointF(nx, ny));
                // The Office RGB property holds red in the low byte, so the picker colour is
                // converted to that byte order.
                new_s.Line.ForeColor.RGB=ColorMatcher.ToBgrHex(lineColorPicker.Value);
                new_s.Line.Weight=Convert.ToSingle(lineWeightBox.Text);
                new_s.Line.DashStyle=dash;
                out_shapes.Add(new_s);
            }
                
            if (backgroundCheckBox.Checked) {
                // Outline size is (r1 + r0) * 2 + 30: r1 = 70 and r0 = 100 give 370.
                baseShape.Width=(r1+r0)*2+30;
                baseShape.Height=(r1+r0)*2+30;
                // Setting Width and Height keeps the top-left corner fixed, so the base is moved
                // back to centre ca.
                ShapeArranger.GetInstance().MoveShapeCenterTo(baseShape,ca);
                baseShape.Line.DashStyle=dash;
                baseShape.Line.Weight=Convert.ToSingle(backgroundLineWeightBox.Text);
            } else {
                // The copies were already made, so deleting the base leaves only the ring.
                baseShape.Delete();
            }
            AlignShapes(out_shapes);
            string.Format(StringTable.GetString2(160484),Convert.ToSingle(sizeBox.Text),Convert.ToSingle(spacingBox.Text),Convert.ToSingle(backgroundLineWeightBox.Text),Convert.ToSingle(lineWeightBox.Text),count,shapeCombo.SelectedIndex,dashStyleCombo.SelectedIndex,ColorMatcher.ToBgrHex(lineColorPicker.Value),backgroundCheckBox.Checked);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CreateArtShape() { 
            CreateCircleShapes();
        }
        
		[MethodImpl(MethodImplOptions.NoInlining)]
        public void SettArtValue(ImageSet values) {
            if (values==null) {
                return;
            }
            if (values.Weights.Count>=4) {
                sizeBox.Text=values.Weights[0].ToString();spacingBox.Text=values.Weights[1].ToString();backgroundLineWeightBox.Text=values.Weights[2].ToString();
                lineWeightBox.Text=values.Weights[3].ToString();
            }
            if (values.Indices.Count>=3) {
                countBox.Text=values.Indices[0].ToString();shapeCombo.SelectedIndex=values.Indices[1];dashStyleCombo.SelectedIndex=values.Indices[2];
            }
            if (values.Palette.Count>=1) {
                lineColorPicker.Value=values.Palette[0];
            }
            if (values.Flags.Count>=1) {
                backgroundCheckBox.Checked=values.Flags[0];
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void settingsButton_Click(object sender, EventArgs e) {
            UpdateHeight();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdateHeight() {
            // When collapsed, the panel ends at the button's bottom edge, which hides lineLayout
            // below it; with the designer values that is 121 + 17 = 138.
            Height=settingsButton.Pushed?mainLayout.Height : settingsButton.Bottom;
        }

        /// <summary>
        /// Assigned once in the constructor; it supplies the combo items and does the final
        /// alignment of the copies.
        /// </summary>
        ArtPickerPanel artPicker;
        System.ComponentModel.IContainer components;
        System.Windows.Forms.TableLayoutPanel mainLayout;
        PaSettingButton settingsButton;
        System.Windows.Forms.TableLayoutPanel shapeLayout;
        System.Windows.Forms.TableLayoutPanel shapeTypeLayout;
        DefaultLabel shapeLabel;
        FlatComboBox shapeCombo;
        System.Windows.Forms.TableLayoutPanel sizeLayout;
        TrackSlider sizeSlider;
        TrackSlider spacingSlider;
        DefaultLabel countLabel;
        DefaultLabel spacingLabel;
        DefaultLabel sizeLabel;
        NumericUpDown2 sizeBox;
        TrackSlider countSlider;
        NumericUpDown2 countBox;
        NumericUpDown2 spacingBox;
        System.Windows.Forms.TableLayoutPanel lineLayout;
        AnimCheckBox backgroundCheckBox;
        NumericUpDown2 backgroundLineWeightBox;
        DefaultLabel dashStyleLabel;
        FlatComboBox dashStyleCombo;
        ColorPicker lineColorPicker;
        NumericUpDown2 lineWeightBox;
        DefaultLabel backgroundLineLabel;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent() {
            this.mainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.settingsButton = new PaSettingButton();
            this.shapeLayout = new System.Windows.Forms.TableLayoutPanel();
            this.shapeTypeLayout = new System.Windows.Forms.TableLayoutPanel();
            this.shapeLabel = new DefaultLabel();
            this.shapeCombo = new FlatComboBox();
            this.sizeLayout = new System.Windows.Forms.TableLayoutPanel();
            this.sizeSlider = new TrackSlider();
            this.spacingSlider = new TrackSlider();
            this.countLabel = new DefaultLabel();
            this.spacingLabel = new DefaultLabel();
            this.sizeLabel = new DefaultLabel();
            this.sizeBox = new NumericUpDown2();
            this.countSlider = new TrackSlider();
            this.countBox = new NumericUpDown2();
            this.spacingBox = new NumericUpDown2();
            this.lineLayout = new System.Windows.Forms.TableLayoutPanel();
            this.backgroundCheckBox = new AnimCheckBox();
            this.backgroundLineWeightBox = new NumericUpDown2();
            this.dashStyleLabel = new DefaultLabel();
            this.dashStyleCombo = new FlatComboBox();
            this.lineColorPicker = new ColorPicker();
            this.lineWeightBox = new NumericUpDown2();
            this.backgroundLineLabel = new DefaultLabel();
            this.mainLayout.SuspendLayout();
            this.shapeLayout.SuspendLayout();
            this.shapeTypeLayout.SuspendLayout();
            this.sizeLayout.SuspendLayout();
            this.lineLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainLayout
            // 
            this.mainLayout.ColumnCount = 1;
            this.mainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainLayout.Controls.Add(this.settingsButton, 0, 1);
            this.mainLayout.Controls.Add(this.shapeLayout, 0, 0);
            this.mainLayout.Controls.Add(this.lineLayout, 0, 2);
            this.mainLayout.Dock = System.Windows.Forms.DockStyle.Top;
            this.mainLayout.Location = new System.Drawing.Point(0, 0);
            this.mainLayout.Name = StringTable.GetString2(160600);
            this.mainLayout.RowCount = 4;
            this.mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 118F));
            this.mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.mainLayout.Size = new System.Drawing.Size(351, 212);
            this.mainLayout.TabIndex = 1;
            // 
            // settingsButton
            // 
            this.settingsButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingsButton.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F);
            this.settingsButton.LineColor = System.Drawing.Color.FromArgb(247, 247, 247);
            this.settingsButton.Location = new System.Drawing.Point(3, 121);
            this.settingsButton.Name = StringTable.GetString2(160616);
            this.settingsButton.Pushed = false;
            this.settingsButton.SelectBorderColor = System.Drawing.Color.FromArgb(245, 186, 157);
            this.settingsButton.SelectColor = System.Drawing.Color.FromArgb(252, 228, 220);
            this.settingsButton.SelectLineColor = System.Drawing.Color.FromArgb(253, 235, 229);
            this.settingsButton.SelectPicColor = System.Drawing.Color.FromArgb(240, 98, 62);
            this.settingsButton.SelectTextColor = System.Drawing.Color.FromArgb(210, 71, 38);
            this.settingsButton.Size = new System.Drawing.Size(345, 17);
            this.settingsButton.TabIndex = 0;
            this.settingsButton.Text = StringTable.GetString2(160634);
            this.settingsButton.TextColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.settingsButton.TriSep = new System.Drawing.Size(-6, -6);
            this.settingsButton.UseVisualStyleBackColor = true;
            this.settingsButton.Click += new System.EventHandler(this.settingsButton_Click);
            // 
            // shapeLayout
            // 
            this.shapeLayout.ColumnCount = 1;
            this.shapeLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.shapeLayout.Controls.Add(this.shapeTypeLayout, 0, 0);
            this.shapeLayout.Controls.Add(this.sizeLayout, 0, 1);
            this.shapeLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shapeLayout.Location = new System.Drawing.Point(0, 3);
            this.shapeLayout.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.shapeLayout.Name = StringTable.GetString2(160646);
            this.shapeLayout.RowCount = 2;
            this.shapeLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25.06156F));
            this.shapeLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 74.93845F));
            this.shapeLayout.Size = new System.Drawing.Size(348, 112);
            this.shapeLayout.TabIndex = 1;
            // 
            // shapeTypeLayout
            // 
            this.shapeTypeLayout.ColumnCount = 2;
            this.shapeTypeLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.shapeTypeLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.shapeTypeLayout.Controls.Add(this.shapeLabel, 0, 0);
            this.shapeTypeLayout.Controls.Add(this.shapeCombo, 1, 0);
            this.shapeTypeLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shapeTypeLayout.Location = new System.Drawing.Point(3, 3);
            this.shapeTypeLayout.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.shapeTypeLayout.Name = StringTable.GetString2(160686);
            this.shapeTypeLayout.RowCount = 1;
            this.shapeTypeLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.shapeTypeLayout.Size = new System.Drawing.Size(342, 25);
            this.shapeTypeLayout.TabIndex = 0;
            // 
            // shapeLabel
            // 
            this.shapeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shapeLabel.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.shapeLabel.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.shapeLabel.Location = new System.Drawing.Point(3, 3);
            this.shapeLabel.Margin = new System.Windows.Forms.Padding(3);
            this.shapeLabel.Name = StringTable.GetString2(145188);
            this.shapeLabel.Size = new System.Drawing.Size(54, 19);
            this.shapeLabel.TabIndex = 99;
            this.shapeLabel.Text = StringTable.GetString2(160726);
            // 
            // shapeCombo
            // 
            this.shapeCombo.BackColor = System.Drawing.Color.White;
            this.shapeCombo.SetTag(null);
            this.shapeCombo.HoverBorderColor = System.Drawing.Color.Red;
            this.shapeCombo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shapeCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.shapeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.shapeCombo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.shapeCombo.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.shapeCombo.ForeColor = System.Drawing.Color.Black;
            this.shapeCombo.FormattingEnabled = true;
            this.shapeCombo.BorderColor = System.Drawing.Color.Black;
            this.shapeCombo.SetItemHeight(15);
            this.shapeCombo.Location = new System.Drawing.Point(63, 3);
            this.shapeCombo.MaxDropDownItems = 12;
            this.shapeCombo.Name = StringTable.GetString2(160738);
            this.shapeCombo.SetHighlightColor(System.Drawing.Color.FromArgb(234, 234, 234));
            this.shapeCombo.Size = new System.Drawing.Size(276, 21);
            this.shapeCombo.TabIndex = 100;
            // 
            // sizeLayout
            // 
            this.sizeLayout.ColumnCount = 3;
            this.sizeLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.sizeLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 159F));
            this.sizeLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.sizeLayout.Controls.Add(this.sizeSlider, 1, 4);
            this.sizeLayout.Controls.Add(this.spacingSlider, 1, 2);
            this.sizeLayout.Controls.Add(this.countLabel, 0, 0);
            this.sizeLayout.Controls.Add(this.spacingLabel, 0, 2);
            this.sizeLayout.Controls.Add(this.sizeLabel, 0, 4);
            this.sizeLayout.Controls.Add(this.sizeBox, 2, 4);
            this.sizeLayout.Controls.Add(this.countSlider, 1, 0);
            this.sizeLayout.Controls.Add(this.countBox, 2, 0);
            this.sizeLayout.Controls.Add(this.spacingBox, 2, 2);
            this.sizeLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sizeLayout.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sizeLayout.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.sizeLayout.Location = new System.Drawing.Point(3, 34);
            this.sizeLayout.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.sizeLayout.Name = StringTable.GetString2(160766);
            this.sizeLayout.RowCount = 6;
            this.sizeLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.sizeLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.sizeLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.sizeLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.sizeLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.sizeLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.sizeLayout.Size = new System.Drawing.Size(342, 78);
            this.sizeLayout.TabIndex = 1;
            // 
            // sizeSlider
            // 
            this.sizeSlider.BackColor = System.Drawing.Color.Transparent;
            this.sizeSlider.BarInnerColor = System.Drawing.Color.FromArgb(209, 209, 209);
            this.sizeSlider.BarOuterColor = System.Drawing.Color.FromArgb(209, 209, 209);
            this.sizeSlider.BarPenColor = System.Drawing.Color.White;
            this.sizeSlider.ThumbCustomShape = null;
            this.sizeSlider.ThumbRoundRectSize = new System.Drawing.Size(8, 8);
            this.sizeSlider.Style = TrackSlider.SliderStyle.Ball;
            this.sizeSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sizeSlider.ElapsedInnerColor = System.Drawing.Color.FromArgb(219, 92, 70);
            this.sizeSlider.ElapsedOuterColor = System.Drawing.Color.FromArgb(219, 92, 70);
            this.sizeSlider.LargeChange = ((uint)(5u));
            this.sizeSlider.Location = new System.Drawing.Point(62, 58);
            this.sizeSlider.Margin = new System.Windows.Forms.Padding(2);
            this.sizeSlider.Maximum = 36000;
            this.sizeSlider.Name = StringTable.GetString2(160806);
            this.sizeSlider.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.sizeSlider.Size = new System.Drawing.Size(155, 18);
            this.sizeSlider.SmallChange = ((uint)(1u));
            this.sizeSlider.TabIndex = 108;
            this.sizeSlider.ThumbInnerColor = System.Drawing.Color.FromArgb(164, 164, 164);
            this.sizeSlider.ThumbOuterColor = System.Drawing.Color.FromArgb(164, 164, 164);
            this.sizeSlider.ThumbPenColor = System.Drawing.Color.White;
            this.sizeSlider.ThumbInnerSize = new System.Drawing.Size(6, 6);
            this.sizeSlider.ThumbWidth = 8;
            this.sizeSlider.ThumbInnerWidth = 6;
            this.sizeSlider.Value = 100;
            // 
            // spacingSlider
            // 
            this.spacingSlider.BackColor = System.Drawing.Color.Transparent;
            this.spacingSlider.BarInnerColor = System.Drawing.Color.FromArgb(209, 209, 209);
            this.spacingSlider.BarOuterColor = System.Drawing.Color.FromArgb(209, 209, 209);
            this.spacingSlider.BarPenColor = System.Drawing.Color.White;
            this.spacingSlider.ThumbCustomShape = null;
            this.spacingSlider.ThumbRoundRectSize = new System.Drawing.Size(8, 8);
            this.spacingSlider.Style = TrackSlider.SliderStyle.Ball;
            this.spacingSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spacingSlider.ElapsedInnerColor = System.Drawing.Color.FromArgb(219, 92, 70);
            this.spacingSlider.ElapsedOuterColor = System.Drawing.Color.FromArgb(219, 92, 70);
            this.spacingSlider.LargeChange = ((uint)(5u));
            this.spacingSlider.Location = new System.Drawing.Point(63, 30);
            this.spacingSlider.Margin = new System.Windows.Forms.Padding(3, 2, 3, 3);
            this.spacingSlider.Maximum = 36000;
            this.spacingSlider.Name = StringTable.GetString2(160846);
            this.spacingSlider.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.spacingSlider.Size = new System.Drawing.Size(153, 17);
            this.spacingSlider.SmallChange = ((uint)(1u));
            this.spacingSlider.TabIndex = 101;
            this.spacingSlider.ThumbInnerColor = System.Drawing.Color.FromArgb(164, 164, 164);
            this.spacingSlider.ThumbOuterColor = System.Drawing.Color.FromArgb(164, 164, 164);
            this.spacingSlider.ThumbPenColor = System.Drawing.Color.White;
            this.spacingSlider.ThumbInnerSize = new System.Drawing.Size(6, 6);
            this.spacingSlider.ThumbWidth = 8;
            this.spacingSlider.ThumbInnerWidth = 6;
            this.spacingSlider.Value = 100;
            // 
            // countLabel
            // 
            this.countLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.countLabel.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.countLabel.ForeColor = System.Drawing.Color.Black;
            this.countLabel.Location = new System.Drawing.Point(3, 3);
            this.countLabel.Margin = new System.Windows.Forms.Padding(3);
            this.countLabel.Name = StringTable.GetString2(145290);
            this.countLabel.Size = new System.Drawing.Size(54, 16);
            this.countLabel.TabIndex = 97;
            this.countLabel.Text = StringTable.GetString2(160890);
            // 
            // spacingLabel
            // 
            this.spacingLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spacingLabel.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.spacingLabel.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.spacingLabel.Location = new System.Drawing.Point(3, 31);
            this.spacingLabel.Margin = new System.Windows.Forms.Padding(3);
            this.spacingLabel.Name = StringTable.GetString2(144640);
            this.spacingLabel.Size = new System.Drawing.Size(54, 16);
            this.spacingLabel.TabIndex = 98;
            this.spacingLabel.Text = StringTable.GetString2(160902);
            // 
            // sizeLabel
            // 
            this.sizeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sizeLabel.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sizeLabel.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.sizeLabel.Location = new System.Drawing.Point(3, 59);
            this.sizeLabel.Margin = new System.Windows.Forms.Padding(3);
            this.sizeLabel.Name = StringTable.GetString2(160914);
            this.sizeLabel.Size = new System.Drawing.Size(54, 16);
            this.sizeLabel.TabIndex = 105;
            this.sizeLabel.Text = StringTable.GetString2(160940);
            // 
            // sizeBox
            // 
            this.sizeBox.BoundControl = null;
            this.sizeBox.SetTagValue(null);
            this.sizeBox.LayoutType = NumericUpDown2.LayoutKind.DecimalPlace_2;
            this.sizeBox.DecimalPlaces = 1;
            this.sizeBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sizeBox.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sizeBox.ShowUnit = true;
            this.sizeBox.SetHideSelection(true);
            this.sizeBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sizeBox.StepSize = 1F;
            this.sizeBox.ValueType = App.Controls2.NumericTextBox.InputType.Single;
            this.sizeBox.Location = new System.Drawing.Point(220, 57);
            this.sizeBox.Margin = new System.Windows.Forms.Padding(1);
            this.sizeBox.MaximumValue = 9999;
            this.sizeBox.SetMaxLength(32767);
            this.sizeBox.MinimumValue = 10;
            this.sizeBox.MinimumSize = new System.Drawing.Size(2, 18);
            this.sizeBox.MixedState = false;
            this.sizeBox.SetMultiline(true);
            this.sizeBox.Name = StringTable.GetString2(160952);
            this.sizeBox.Size = new System.Drawing.Size(121, 20);
            this.sizeBox.UnitSuffix = StringTable.GetString2(160992);
            this.sizeBox.TabIndex = 109;
            this.sizeBox.Text = StringTable.GetString2(161002);
            this.sizeBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.sizeBox.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // countSlider
            // 
            this.countSlider.BackColor = System.Drawing.Color.Transparent;
            this.countSlider.BarInnerColor = System.Drawing.Color.FromArgb(209, 209, 209);
            this.countSlider.BarOuterColor = System.Drawing.Color.FromArgb(209, 209, 209);
            this.countSlider.BarPenColor = System.Drawing.Color.White;
            this.countSlider.ThumbCustomShape = null;
            this.countSlider.ThumbRoundRectSize = new System.Drawing.Size(8, 8);
            this.countSlider.Style = TrackSlider.SliderStyle.Ball;
            this.countSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.countSlider.ElapsedInnerColor = System.Drawing.Color.FromArgb(219, 92, 70);
            this.countSlider.ElapsedOuterColor = System.Drawing.Color.FromArgb(219, 92, 70);
            this.countSlider.LargeChange = ((uint)(5u));
            this.countSlider.Location = new System.Drawing.Point(62, 2);
            this.countSlider.Margin = new System.Windows.Forms.Padding(2);
            this.countSlider.Maximum = 36000;
            this.countSlider.Name = StringTable.GetString2(161014);
            this.countSlider.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.countSlider.Size = new System.Drawing.Size(155, 18);
            this.countSlider.SmallChange = ((uint)(1u));
            this.countSlider.TabIndex = 102;
            this.countSlider.ThumbInnerColor = System.Drawing.Color.FromArgb(164, 164, 164);
            this.countSlider.ThumbOuterColor = System.Drawing.Color.FromArgb(164, 164, 164);
            this.countSlider.ThumbPenColor = System.Drawing.Color.White;
            this.countSlider.ThumbInnerSize = new System.Drawing.Size(6, 6);
            this.countSlider.ThumbWidth = 8;
            this.countSlider.ThumbInnerWidth = 6;
            this.countSlider.Value = 100;
            // 
            // countBox
            // 
            this.countBox.BoundControl = null;
            this.countBox.SetTagValue(null);
            this.countBox.LayoutType = NumericUpDown2.LayoutKind.DecimalPlace_2;
            this.countBox.DecimalPlaces = 2;
            this.countBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.countBox.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.countBox.ShowUnit = false;
            this.countBox.SetHideSelection(true);
            this.countBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.countBox.StepSize = 1F;
            this.countBox.ValueType = App.Controls2.NumericTextBox.InputType.Single;
            this.countBox.Location = new System.Drawing.Point(220, 1);
            this.countBox.Margin = new System.Windows.Forms.Padding(1);
            this.countBox.MaximumValue = 999;
            this.countBox.SetMaxLength(32767);
            this.countBox.MinimumValue = 1;
            this.countBox.MinimumSize = new System.Drawing.Size(0, 18);
            this.countBox.MixedState = false;
            this.countBox.SetMultiline(true);
            this.countBox.Name = StringTable.GetString2(161052);
            this.countBox.Size = new System.Drawing.Size(121, 20);
            this.countBox.UnitSuffix = StringTable.GetString2(161078);
            this.countBox.TabIndex = 104;
            this.countBox.Text = StringTable.GetString2(96648);
            this.countBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.countBox.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // spacingBox
            // 
            this.spacingBox.BoundControl = null;
            this.spacingBox.SetTagValue(null);
            this.spacingBox.LayoutType = NumericUpDown2.LayoutKind.DecimalPlace_2;
            this.spacingBox.DecimalPlaces = 1;
            this.spacingBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spacingBox.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.spacingBox.ShowUnit = true;
            this.spacingBox.SetHideSelection(true);
            this.spacingBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.spacingBox.StepSize = 1F;
            this.spacingBox.ValueType = App.Controls2.NumericTextBox.InputType.Single;
            this.spacingBox.Location = new System.Drawing.Point(220, 29);
            this.spacingBox.Margin = new System.Windows.Forms.Padding(1);
            this.spacingBox.MaximumValue = 9999;
            this.spacingBox.SetMaxLength(32767);
            this.spacingBox.MinimumValue = 1;
            this.spacingBox.MinimumSize = new System.Drawing.Size(2, 18);
            this.spacingBox.MixedState = false;
            this.spacingBox.SetMultiline(true);
            this.spacingBox.Name = StringTable.GetString2(161084);
            this.spacingBox.Size = new System.Drawing.Size(121, 20);
            this.spacingBox.UnitSuffix = StringTable.GetString2(160992);
            this.spacingBox.TabIndex = 103;
            this.spacingBox.Text = StringTable.GetString2(161116);
            this.spacingBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.spacingBox.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // lineLayout
            // 
            this.lineLayout.ColumnCount = 7;
            this.lineLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 62F));
            this.lineLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.lineLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.lineLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.lineLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.lineLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.lineLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.lineLayout.Controls.Add(this.backgroundCheckBox, 4, 2);
            this.lineLayout.Controls.Add(this.backgroundLineWeightBox, 2, 2);
            this.lineLayout.Controls.Add(this.dashStyleLabel, 0, 0);
            this.lineLayout.Controls.Add(this.dashStyleCombo, 2, 0);
            this.lineLayout.Controls.Add(this.lineColorPicker, 6, 0);
            this.lineLayout.Controls.Add(this.lineWeightBox, 4, 0);
            this.lineLayout.Controls.Add(this.backgroundLineLabel, 0, 2);
            this.lineLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lineLayout.Location = new System.Drawing.Point(3, 144);
            this.lineLayout.Name = StringTable.GetString2(161130);
            this.lineLayout.RowCount = 3;
            this.lineLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.lineLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.lineLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.lineLayout.Size = new System.Drawing.Size(345, 50);
            this.lineLayout.TabIndex = 2;
            // 
            // backgroundCheckBox
            // 
            this.backgroundCheckBox.AutoSize = true;
            this.backgroundCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.backgroundCheckBox.BindData = null;
            this.backgroundCheckBox.BRectangle = true;
            this.backgroundCheckBox.Checked = true;
            this.backgroundCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.backgroundCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.backgroundCheckBox.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.backgroundCheckBox.Location = new System.Drawing.Point(162, 31);
            this.backgroundCheckBox.Name = StringTable.GetString2(161180);
            this.backgroundCheckBox.Size = new System.Drawing.Size(85, 16);
            this.backgroundCheckBox.TabIndex = 96;
            this.backgroundCheckBox.Text = StringTable.GetString2(161208);
            this.backgroundCheckBox.UseVisualStyleBackColor = true;
            // 
            // backgroundLineWeightBox
            // 
            this.backgroundLineWeightBox.BoundControl = null;
            this.backgroundLineWeightBox.SetTagValue(null);
            this.backgroundLineWeightBox.LayoutType = NumericUpDown2.LayoutKind.DecimalPlace_2;
            this.backgroundLineWeightBox.DecimalPlaces = 1;
            this.backgroundLineWeightBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.backgroundLineWeightBox.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.backgroundLineWeightBox.ShowUnit = true;
            this.backgroundLineWeightBox.SetHideSelection(true);
            this.backgroundLineWeightBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.backgroundLineWeightBox.StepSize = 0.1F;
            this.backgroundLineWeightBox.ValueType = App.Controls2.NumericTextBox.InputType.Single;
            this.backgroundLineWeightBox.Location = new System.Drawing.Point(66, 29);
            this.backgroundLineWeightBox.Margin = new System.Windows.Forms.Padding(1);
            this.backgroundLineWeightBox.MaximumValue = 100;
            this.backgroundLineWeightBox.SetMaxLength(32767);
            this.backgroundLineWeightBox.MinimumValue = 1;
            this.backgroundLineWeightBox.MinimumSize = new System.Drawing.Size(0, 18);
            this.backgroundLineWeightBox.MixedState = false;
            this.backgroundLineWeightBox.SetMultiline(true);
            this.backgroundLineWeightBox.Name = StringTable.GetString2(161220);
            this.backgroundLineWeightBox.Size = new System.Drawing.Size(89, 20);
            this.backgroundLineWeightBox.UnitSuffix = StringTable.GetString2(161264);
            this.backgroundLineWeightBox.TabIndex = 111;
            this.backgroundLineWeightBox.Text = StringTable.GetString2(161274);
            this.backgroundLineWeightBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.backgroundLineWeightBox.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // dashStyleLabel
            // 
            this.dashStyleLabel.BackColor = System.Drawing.Color.White;
            this.dashStyleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dashStyleLabel.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dashStyleLabel.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.dashStyleLabel.Location = new System.Drawing.Point(3, 0);
            this.dashStyleLabel.Name = StringTable.GetString2(161284);
            this.dashStyleLabel.Size = new System.Drawing.Size(56, 22);
            this.dashStyleLabel.TabIndex = 107;
            this.dashStyleLabel.Text = StringTable.GetString2(161310);
            // 
            // dashStyleCombo
            // 
            this.dashStyleCombo.BackColor = System.Drawing.Color.White;
            this.dashStyleCombo.SetTag(null);
            this.dashStyleCombo.HoverBorderColor = System.Drawing.Color.Red;
            this.dashStyleCombo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dashStyleCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.dashStyleCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dashStyleCombo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.dashStyleCombo.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dashStyleCombo.ForeColor = System.Drawing.Color.Black;
            this.dashStyleCombo.FormattingEnabled = true;
            this.dashStyleCombo.BorderColor = System.Drawing.Color.Black;
            this.dashStyleCombo.SetItemHeight(15);
            this.dashStyleCombo.Location = new System.Drawing.Point(66, 1);
            this.dashStyleCombo.Margin = new System.Windows.Forms.Padding(1);
            this.dashStyleCombo.MaxDropDownItems = 100;
            this.dashStyleCombo.Name = StringTable.GetString2(161322);
            this.dashStyleCombo.SetHighlightColor(System.Drawing.Color.FromArgb(234, 234, 234));
            this.dashStyleCombo.Size = new System.Drawing.Size(89, 21);
            this.dashStyleCombo.TabIndex = 113;
            // 
            // lineColorPicker
            // 
            this.lineColorPicker.BackColor = System.Drawing.Color.White;
            this.lineColorPicker.BorderColor = System.Drawing.Color.FromArgb(216, 216, 216);
            this.lineColorPicker.ShowBorder = true;
            this.lineColorPicker.HoverColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.lineColorPicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lineColorPicker.Location = new System.Drawing.Point(253, 0);
            this.lineColorPicker.Margin = new System.Windows.Forms.Padding(0);
            this.lineColorPicker.Name = StringTable.GetString2(161358);
            this.lineColorPicker.ShowText = false;
            this.lineColorPicker.ShowDropDown = true;
            this.lineColorPicker.Size = new System.Drawing.Size(92, 22);
            this.lineColorPicker.TabIndex = 110;
            this.lineColorPicker.Value = System.Drawing.Color.FromArgb(64, 64, 64);
            // 
            // lineWeightBox
            // 
            this.lineWeightBox.BoundControl = null;
            this.lineWeightBox.SetTagValue(null);
            this.lineWeightBox.LayoutType = NumericUpDown2.LayoutKind.DecimalPlace_2;
            this.lineWeightBox.DecimalPlaces = 1;
            this.lineWeightBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lineWeightBox.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lineWeightBox.ShowUnit = true;
            this.lineWeightBox.SetHideSelection(true);
            this.lineWeightBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.lineWeightBox.StepSize = 0.1F;
            this.lineWeightBox.ValueType = App.Controls2.NumericTextBox.InputType.Single;
            this.lineWeightBox.Location = new System.Drawing.Point(160, 1);
            this.lineWeightBox.Margin = new System.Windows.Forms.Padding(1);
            this.lineWeightBox.MaximumValue = 100;
            this.lineWeightBox.SetMaxLength(32767);
            this.lineWeightBox.MinimumValue = 1;
            this.lineWeightBox.MinimumSize = new System.Drawing.Size(0, 18);
            this.lineWeightBox.MixedState = false;
            this.lineWeightBox.SetMultiline(true);
            this.lineWeightBox.Name = StringTable.GetString2(161392);
            this.lineWeightBox.Size = new System.Drawing.Size(89, 20);
            this.lineWeightBox.UnitSuffix = StringTable.GetString2(161264);
            this.lineWeightBox.TabIndex = 112;
            this.lineWeightBox.Text = StringTable.GetString2(161274);
            this.lineWeightBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.lineWeightBox.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // backgroundLineLabel
            // 
            this.backgroundLineLabel.BackColor = System.Drawing.Color.White;
            this.backgroundLineLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.backgroundLineLabel.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.backgroundLineLabel.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.backgroundLineLabel.Location = new System.Drawing.Point(3, 28);
            this.backgroundLineLabel.Name = StringTable.GetString2(161430);
            this.backgroundLineLabel.Size = new System.Drawing.Size(56, 22);
            this.backgroundLineLabel.TabIndex = 106;
            this.backgroundLineLabel.Text = StringTable.GetString2(161456);
            // 
            // CircleArtPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainLayout);
            this.Name = StringTable.GetString2(161468);
            this.Size = new System.Drawing.Size(351, 300);
            this.mainLayout.ResumeLayout(false);
            this.shapeLayout.ResumeLayout(false);
            this.shapeTypeLayout.ResumeLayout(false);
            this.shapeTypeLayout.PerformLayout();
            this.sizeLayout.ResumeLayout(false);
            this.sizeLayout.PerformLayout();
            this.lineLayout.ResumeLayout(false);
            this.lineLayout.PerformLayout();
            this.ResumeLayout(false);

        }

		#endregion
    }
}
