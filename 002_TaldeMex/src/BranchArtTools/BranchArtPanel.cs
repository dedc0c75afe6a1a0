/*
 * Draws a recursive two-way branching figure of line shapes on the selected PowerPoint slide,
 * taking its settings from this panel's numeric boxes, sliders, combos, color pickers and check
 * boxes. CreateArtShape calls CreateArtParam, which converts the box texts to radians, a length, a
 * depth and a per-level scale, then calls CreateColorLogoLine. CreateColorLogoLine recurses from
 * the slide center, collecting each line and each distinct joint point. CreateArtParam then styles
 * the lines, optionally adds a node shape on every joint, and passes all shapes to the master's
 * AlignShapes. SettArtValue loads a preset into the controls, and the JumpItem button collapses or
 * expands the options area.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using Microsoft.Office.Core;
using App.Animation.Shared;
using App.Controls2;
using AnimationModels;
using ArtPicker;
using ColorPickerHost;
using Controls;
using Controls2;
using Conversion;
using Imaging2;
using Labels;
using Layout;
using PowerPointTools2;
using ArtPicker;
using SliderControls2;

namespace BranchArtTools
{
	using PowerPoint = Microsoft.Office.Interop.PowerPoint;
	[ToolboxItem(false)]
	internal class BranchArtPanel : UserControl, IArtShapeView
	{
		/// <summary>
		/// Owning picker panel; it fills the two style combos and aligns the finished shapes.
		/// </summary>
		ArtPickerPanel _uiMaster;
		private IContainer components;
		private TableLayoutPanel SpecialEffectUIPanel;
		private TableLayoutPanel paramTable;
		/// <summary>
		/// The angle, length, level, spin and scale boxes are read as text in CreateArtParam; each
		/// is linked to its slider in InitUI.
		/// </summary>
		private NumericUpDown2 angleBox;
		private TrackSlider angleSlider;
		private DefaultLabel levelLabel;
		private TrackSlider scaleSlider;
		private DefaultLabel angleLabel;
		private NumericUpDown2 scaleBox;
		private TrackSlider levelSlider;
		private TrackSlider lengthSlider;
		private NumericUpDown2 levelBox;
		private NumericUpDown2 lengthBox;
		private DefaultLabel scaleLabel;
		private DefaultLabel lengthLabel;
		private Panel optionsPanel;
		private TableLayoutPanel optionsTable;
		private TableLayoutPanel spinTable;
		private DefaultLabel spinLabel;
		private TrackSlider spinSlider;
		private NumericUpDown2 spinBox;
		private TableLayoutPanel styleTable;
		private SyvoMex.AnimCheckBox nodeOutlineCheckBox;
		private ColorPicker outlineColorPicker;
		private NumericUpDown2 nodeSizeBox;
		private ColorPicker fillColorPicker;
		private NumericUpDown2 lineWeightBox;
		private ColorPicker lineColorPicker;
		private FlatComboBox shapeStyleCombo;
		private FlatComboBox dashStyleCombo;
		private DefaultLabel lineStyleLabel;
		private SyvoMex.AnimCheckBox showNodesCheckBox;
		private SyvoMex.PaSettingButton JumpItem;

		#region 界面初始化		
		/// <summary>
		/// InitializeComponent must run first because InitUI and SettingItemClick use the controls
		/// it creates; since JumpItem starts unpushed, the panel opens collapsed.
		/// </summary>
		public BranchArtPanel(ArtPickerPanel master)
		{
			InitializeComponent();
			_uiMaster = master;
			InitUI();
			SettingItemClick();
		}
		private void InitUI()
		{
			NumericUpDown2.BindControl(levelSlider, levelBox);
			NumericUpDown2.BindControl(lengthSlider, lengthBox);
			NumericUpDown2.BindControl(scaleSlider, scaleBox);
			NumericUpDown2.BindControl(angleSlider, angleBox);
			NumericUpDown2.BindControl(spinSlider, spinBox);
			// The combos must be filled here, because CreateArtParam casts their SelectedItem to
			// ValueItem.
			_uiMaster.FillShapeCombo(shapeStyleCombo);
			_uiMaster.FillDashStyleCombo(dashStyleCombo);
		}

		#endregion

		#region 基本功能：艺术Logo

		private void CreateArtShapeAction(List<PowerPoint.Shape> shapes)
		{
			_uiMaster.AlignShapes(shapes);
		}

		/// <summary>
		/// Draws one line of length R at angle radical from (centerX, centerY), then recurses twice
		/// from its end at radical minus and plus spin, with R multiplied by lengthScale and order
		/// reduced by one. Order n gives 2^n - 1 lines, so order 3 gives 1 + 2 + 4 = 7; order 0 or
		/// below draws nothing.
		/// </summary>
		private void CreateColorLogoLine(PowerPoint.Slide slide, Single centerX, Single centerY, Single radical, Single R, Int32 order, Single spin, Single lengthScale, ref List<PowerPoint.Shape> list, ref List<PointF> pointList)
		{
			Single startX = centerX;
			Single startY = centerY;
			Single endPosX, endPosY;
			if(order>0)
			{
                Single eR;
                Int32 moveOrder = -1;
                Single endToLeft = 0;				
				// Y is subtracted because slide Y grows downward, so positive angles point up.
				endPosX = startX + (Single)(Math.Cos((Double)radical) * R);
				endPosY = startY - (Single)(Math.Sin((Double)radical) * R);
				// The true branch end is saved before the WPS case below may swap the endpoints;
				// the point list and both recursive calls use this saved end, not the swapped one.
				Single branchEndX = endPosX;
				Single branchEndY = endPosY;

                if (AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.APP_WPS)
                {
                    #region 画线起点终点非常特殊下的动画位置修改规则 为了兼容WPS WPP组件绘制出现的线条位置偏差
                    // Under WPS, each direction gets a moveOrder. Cases 1 and 3 (end above start)
                    // swap the endpoints so the line is added from top to bottom. Cases 2, 3 and 7
                    // (end left of start) record the horizontal span in endToLeft for the shift
                    // after AddLine.
                    if (endPosY > startY && endPosX > startX) { moveOrder = 0; }

                    else if (endPosY < startY && endPosX < startX)
                    {
                        eR = startX; startX = endPosX; endPosX = eR;
                        eR = startY; startY = endPosY; endPosY = eR;
                        moveOrder = 1;
                    }

                    else if (endPosY > startY && endPosX < startX)
                    {
                        endToLeft = (Single)Math.Abs(endPosX - startX);
                        moveOrder = 2;
                    }

                    else if (endPosY < startY && endPosX > startX)
                    { 
                        endToLeft = (Single)Math.Abs(endPosX - startX);
                        eR = startX; startX = endPosX; endPosX = eR;
                        eR = startY; startY = endPosY; endPosY = eR;
                        moveOrder = 3;
                    }

                    else if (endPosY > startY && Math.Abs(endPosX - startX) < 0.000001) 
                    { moveOrder = 4; }    

                    else if (endPosY < startY && Math.Abs(endPosX - startX) < 0.000001)
                    {
                        eR = startY; startY = endPosY; endPosY = eR;
                        moveOrder = 5; 
                    }

                    else if (Math.Abs(endPosY - startY) < 0.000001 && endPosX > startX)
                    { moveOrder = 6; } 

                    else if (Math.Abs(endPosY - startY) < 0.000001 && endPosX < startX)
                    {
                        endToLeft = (Single)Math.Abs(endPosX - startX);
                        moveOrder = 7;
                    }                               
                    #endregion
                }

                PowerPoint.Shape line = slide.Shapes.AddLine(startX, startY, endPosX, endPosY);

                #region WPS 独立画线
                if (AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.APP_WPS && endToLeft>0f)
                {
                    // Moves the added line left by the recorded span; cases 2 and 3 are also
                    // flipped horizontally, while case 7, a horizontal line, is only moved.
                    line.Left -= endToLeft;
                    if (moveOrder == 3 || moveOrder == 2)
                    {
                        line.Flip(MsoFlipCmd.msoFlipHorizontal);
                    }
                }              
                #endregion

                list.Add(line);

                // Joints are shared by parent and child lines and can coincide, so a point is
                // added only if no stored point is within 0.00001 on both axes.
                if (pointList.FindIndex(p => GeometryHelper.FloatApproxEqual(p.X, centerX, 0.00001f) && GeometryHelper.FloatApproxEqual(p.Y, centerY, 0.00001f)) == -1)
                {
                    pointList.Add(new PointF(centerX, centerY));
                }
                if (pointList.FindIndex(p => GeometryHelper.FloatApproxEqual(p.X, branchEndX, 0.00001f) && GeometryHelper.FloatApproxEqual(p.Y, branchEndY, 0.00001f)) == -1)
                {
                    pointList.Add(new PointF(branchEndX, branchEndY));
                }

				Single newStart = radical - spin;
				Single newEnd = radical + spin;
				Single newR = R * lengthScale;				
				CreateColorLogoLine(slide, branchEndX, branchEndY, newStart, newR, order - 1, spin, lengthScale, ref list, ref pointList);
				CreateColorLogoLine(slide, branchEndX, branchEndY, newEnd, newR, order - 1, spin, lengthScale, ref list, ref pointList);
			}
		}

		private void CreateArtParam()
		{
			// The recursion starts with centerX and centerY at the slide center. flashRadical, R,
			// flashSpin and lineLength come from the angle, length, spin and scale boxes.
			Single centerX, centerY, R, flashRadical, flashSpin;
			Int32 flashAmount;
			Single lineLength;
			List<PowerPoint.Shape> shapeList;			
            List<PointF> realPthsList;
			PowerPoint.Slide slide = PowerPointHelpers.GetSelectedSlides()[1];
            SizeF slideSize = PowerPointHelpers.GetSlideSize();
			// Degrees to radians, plus 90 degrees so that an angle of 0 points straight up: 0
			// gives about 1.5708 rad, with cos 0 and sin 1.
			flashRadical = 0.017453292f * (Convert.ToSingle(angleBox.Text) + 90f);
			R = Convert.ToSingle(lengthBox.Text);
			// Level L gives order L + 1, so level 2 draws 2^3 - 1 = 7 lines.
			flashAmount = Convert.ToInt32(levelBox.Text) + 1;
			flashSpin = 0.017453292f * Convert.ToSingle(spinBox.Text);
			// The scale box is a percentage: 80 makes each level 0.8 times the length of its
			// parent.
			lineLength = Convert.ToSingle(scaleBox.Text) / 100.0f;
			shapeList = new List<PowerPoint.Shape>();            
            realPthsList = new List<PointF>();
            centerX = slideSize.Width / 2;
            centerY = slideSize.Height / 2;
            CreateColorLogoLine(slide, centerX, centerY, flashRadical, R, flashAmount, flashSpin, lineLength, ref shapeList, ref realPthsList);
            // Styling and node creation run only if at least one line was drawn.
            if (shapeList.Count > 0)
            {
                List<PowerPoint.Shape> addShapesMix = new List<PowerPoint.Shape>();
                MsoLineDashStyle artlineDashStyle = (MsoLineDashStyle)((ValueItem)dashStyleCombo.SelectedItem).ObjValue; 
                foreach (PowerPoint.Shape line in shapeList)
                {
                    // Picker colors go through ColorMatcher.ToBgrHex before being assigned to the
                    // RGB property.
                    line.Line.ForeColor.RGB = ColorMatcher.ToBgrHex(this.lineColorPicker.Value);
                    line.Line.Weight = Convert.ToSingle(lineWeightBox.Text);
                    line.Line.DashStyle = artlineDashStyle;
                    addShapesMix.Add(line);
                }

                MsoAutoShapeType artCircleShapeType = (MsoAutoShapeType)((ValueItem)shapeStyleCombo.SelectedItem).ObjValue;
                if (showNodesCheckBox.Checked && realPthsList.Count > 0)
                {
                    foreach (PointF p in realPthsList)
                    {
                        Single r = Convert.ToSingle(nodeSizeBox.Text);
                        // The node is centered on the joint: with size 2.5 at (100, 50), its box
                        // starts at (98.75, 48.75).
                        PowerPoint.Shape circleArt = slide.Shapes.AddShape(artCircleShapeType, p.X - r / 2.0f, p.Y - r / 2.0f, r, r);
                        if(this.nodeOutlineCheckBox.Checked)
                        {
                            circleArt.Line.Visible = MsoTriState.msoTrue;
                            circleArt.Line.ForeColor.RGB = ColorMatcher.ToBgrHex(this.outlineColorPicker.Value);
                        }
                        else
                        {
                             circleArt.Line.Visible = MsoTriState.msoFalse;
                        }
                        circleArt.Fill.ForeColor.RGB = ColorMatcher.ToBgrHex(this.fillColorPicker.Value);
                        addShapesMix.Add(circleArt);
                    }
                }
                // Lines come first in the list, followed by the nodes in joint discovery order.
                this.CreateArtShapeAction(addShapesMix);
            }
		}
		
		/// <summary>
		/// 生成艺术之地(图案)
		/// </summary>
		public void CreateArtShape()
		{	
			this.CreateArtParam();
		}

		/// <summary>
		/// 设置默认值
		/// </summary>
		/// <param name="args"></param>
		public void SettArtValue(ImageSet args)
		{
            // A null preset leaves every control unchanged.
            if (args == null)
            {
                return;
            }
            // Each group is applied only if its list is long enough, so a short list skips just
            // that group. Weights hold angle, length, spin, scale, line weight and node size;
            // Indices hold the level and the two combo indexes; Palette holds the line, outline
            // and fill colors; Flags hold show-nodes and node-outline.
            if (args.Weights.Count >= 6)
			{
				this.angleBox.Text = args.Weights[0].ToString();
				this.lengthBox.Text = args.Weights[1].ToString();
				this.spinBox.Text = args.Weights[2].ToString();
				this.scaleBox.Text = args.Weights[3].ToString();
				this.lineWeightBox.Text = args.Weights[4].ToString();
				this.nodeSizeBox.Text = args.Weights[5].ToString();
			}		
			
			if(args.Indices.Count>=3)
			{
				levelBox.Text =args.Indices[0].ToString();
				this.dashStyleCombo.SelectedIndex = args.Indices[1];
				this.shapeStyleCombo.SelectedIndex = args.Indices[2];
			}
			
			if(args.Palette.Count>=3)
			{
				lineColorPicker.Value = args.Palette[0];
				outlineColorPicker.Value = args.Palette[1];
				fillColorPicker.Value = args.Palette[2];
			}
			
			if(args.Flags.Count>=2)
			{
				showNodesCheckBox.Checked = args.Flags[0];
				nodeOutlineCheckBox.Checked = args.Flags[1];
			}
		}

		#endregion
		void JumpItemClick(object sender, EventArgs e)
		{
			SettingItemClick();
		}
		
		/// <summary>
		/// 设置子界面打开和关闭时候的界面
		/// </summary>
		private void SettingItemClick()
		{
			// When pushed, the panel shows the whole settings table; otherwise it is cut off at
			// JumpItem's bottom edge, which hides the options area below it.
			this.Height = JumpItem.Pushed ? SpecialEffectUIPanel.Height : JumpItem.Bottom;
		}

		#region 初始化组件
		
		/// <summary>
		/// Disposes the designer container if one exists, then the base control.
		/// </summary>
		protected override void Dispose(Boolean disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds a three-row layout: 115 px of parameter sliders, a 23 px JumpItem row, and the
		/// options area, whose visibility depends on the height set in SettingItemClick.
		/// </summary>
		private void InitializeComponent() 
		{
            this.SpecialEffectUIPanel = new System.Windows.Forms.TableLayoutPanel();
            this.paramTable = new System.Windows.Forms.TableLayoutPanel();
            this.angleBox = new NumericUpDown2();
            this.angleSlider = new TrackSlider();
            this.levelLabel = new DefaultLabel();
            this.scaleSlider = new TrackSlider();
            this.angleLabel = new DefaultLabel();
            this.scaleBox = new NumericUpDown2();
            this.levelSlider = new TrackSlider();
            this.lengthSlider = new TrackSlider();
            this.levelBox = new NumericUpDown2();
            this.lengthBox = new NumericUpDown2();
            this.scaleLabel = new DefaultLabel();
            this.lengthLabel = new DefaultLabel();
            this.optionsPanel = new System.Windows.Forms.Panel();
            this.optionsTable = new System.Windows.Forms.TableLayoutPanel();
            this.spinTable = new System.Windows.Forms.TableLayoutPanel();
            this.spinLabel = new DefaultLabel();
            this.spinSlider = new TrackSlider();
            this.spinBox = new NumericUpDown2();
            this.styleTable = new System.Windows.Forms.TableLayoutPanel();
            this.nodeOutlineCheckBox = new SyvoMex.AnimCheckBox();
            this.outlineColorPicker = new ColorPicker();
            this.nodeSizeBox = new NumericUpDown2();
            this.fillColorPicker = new ColorPicker();
            this.lineWeightBox = new NumericUpDown2();
            this.lineColorPicker = new ColorPicker();
            this.shapeStyleCombo = new FlatComboBox();
            this.dashStyleCombo = new FlatComboBox();
            this.lineStyleLabel = new DefaultLabel();
            this.showNodesCheckBox = new SyvoMex.AnimCheckBox();
            this.JumpItem = new SyvoMex.PaSettingButton();
            this.SpecialEffectUIPanel.SuspendLayout();
            this.paramTable.SuspendLayout();
            this.optionsPanel.SuspendLayout();
            this.optionsTable.SuspendLayout();
            this.spinTable.SuspendLayout();
            this.styleTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // SpecialEffectUIPanel
            // 
            this.SpecialEffectUIPanel.ColumnCount = 1;
            this.SpecialEffectUIPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.SpecialEffectUIPanel.Controls.Add(this.paramTable, 0, 0);
            this.SpecialEffectUIPanel.Controls.Add(this.optionsPanel, 0, 2);
            this.SpecialEffectUIPanel.Controls.Add(this.JumpItem, 0, 1);
            this.SpecialEffectUIPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.SpecialEffectUIPanel.Location = new System.Drawing.Point(0, 0);
            this.SpecialEffectUIPanel.Name = "SpecialEffectUIPanel";
            this.SpecialEffectUIPanel.RowCount = 3;
            this.SpecialEffectUIPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 115F));
            this.SpecialEffectUIPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.SpecialEffectUIPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.SpecialEffectUIPanel.Size = new System.Drawing.Size(351, 255);
            this.SpecialEffectUIPanel.TabIndex = 1;
            // 
            // paramTable
            // 
            this.paramTable.ColumnCount = 3;
            this.paramTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.paramTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.paramTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 82F));
            this.paramTable.Controls.Add(this.angleBox, 2, 6);
            this.paramTable.Controls.Add(this.angleSlider, 1, 6);
            this.paramTable.Controls.Add(this.levelLabel, 0, 0);
            this.paramTable.Controls.Add(this.scaleSlider, 1, 4);
            this.paramTable.Controls.Add(this.angleLabel, 0, 6);
            this.paramTable.Controls.Add(this.scaleBox, 2, 4);
            this.paramTable.Controls.Add(this.levelSlider, 1, 0);
            this.paramTable.Controls.Add(this.lengthSlider, 1, 2);
            this.paramTable.Controls.Add(this.levelBox, 2, 0);
            this.paramTable.Controls.Add(this.lengthBox, 2, 2);
            this.paramTable.Controls.Add(this.scaleLabel, 0, 4);
            this.paramTable.Controls.Add(this.lengthLabel, 0, 2);
            this.paramTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paramTable.Location = new System.Drawing.Point(0, 3);
            this.paramTable.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.paramTable.Name = "A4c9cVz524t";
            this.paramTable.Padding = new System.Windows.Forms.Padding(3);
            this.paramTable.RowCount = 8;
            this.paramTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.paramTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.paramTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.paramTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.paramTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.paramTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.paramTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.paramTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.paramTable.Size = new System.Drawing.Size(348, 109);
            this.paramTable.TabIndex = 102;
            // 
            // angleBox
            // 
            this.angleBox.BoundControl = null;
            this.angleBox.SetTagValue(null);
            this.angleBox.LayoutType = NumericUpDown2.LayoutKind.TextOnly;
            this.angleBox.DecimalPlaces = 1;
            this.angleBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.angleBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.angleBox.ShowUnit = true;
            this.angleBox.SetHideSelection(true);
            this.angleBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.angleBox.StepSize = 1F;
            this.angleBox.ValueType = NumericTextBox.InputType.Decimal;
            this.angleBox.Location = new System.Drawing.Point(264, 88);
            this.angleBox.Margin = new System.Windows.Forms.Padding(1);
            this.angleBox.MaximumValue = 360D;
            this.angleBox.SetMaxLength(32767);
            this.angleBox.MinimumValue = 0D;
            this.angleBox.MinimumSize = new System.Drawing.Size(2, 18);
            this.angleBox.MixedState = false;
            this.angleBox.SetMultiline(true);
            this.angleBox.Name = "logoRadius3y2";
            this.angleBox.Size = new System.Drawing.Size(80, 20);
            this.angleBox.UnitSuffix = "";
            this.angleBox.TabIndex = 108;
            this.angleBox.Text = "0.0";
            this.angleBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.angleBox.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // angleSlider
            // 
            this.angleSlider.BackColor = System.Drawing.Color.Transparent;
            this.angleSlider.BackRoundColor = System.Drawing.Color.FromArgb(209, 209, 209);
            this.angleSlider.BackRoundInnerColor = System.Drawing.Color.FromArgb(209, 209, 209);
            this.angleSlider.BackRoundRingColor = System.Drawing.Color.White;
            this.angleSlider.CanMove = null;
            this.angleSlider.ChangeCircleSize = new System.Drawing.Size(8, 8);
            this.angleSlider.ColorShapePattern = TrackSlider.SliderStyle.ECS_CIRCLE_SIZE_CHANGE;
            this.angleSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.angleSlider.FontColor = System.Drawing.Color.FromArgb(219, 92, 70);
            this.angleSlider.FontColorActivate = System.Drawing.Color.FromArgb(219, 92, 70);
            this.angleSlider.FontSize = 5u;
            this.angleSlider.Location = new System.Drawing.Point(65, 89);
            this.angleSlider.Margin = new System.Windows.Forms.Padding(2);
            this.angleSlider.MaxValue = 36000;
            this.angleSlider.Name = "ArtlogoSpinSlider";
            this.angleSlider.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.angleSlider.Size = new System.Drawing.Size(196, 18);
            this.angleSlider.SliderRadius = ((uint)(1u));
            this.angleSlider.TabIndex = 104;
            this.angleSlider.MoveBackColor = System.Drawing.Color.FromArgb(164, 164, 164);
            this.angleSlider.MoveBackInnerColor = System.Drawing.Color.FromArgb(164, 164, 164);
            this.angleSlider.MoveBackRingColor = System.Drawing.Color.White;
            this.angleSlider.NormalCircleSize = new System.Drawing.Size(6, 6);
            this.angleSlider.ActiveCircleDiameter = 8;
            this.angleSlider.NormalCircleDiameter = 6;
            this.angleSlider.Value = 100;
            // 
            // levelLabel
            // 
            this.levelLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.levelLabel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.levelLabel.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.levelLabel.Location = new System.Drawing.Point(6, 6);
            this.levelLabel.Margin = new System.Windows.Forms.Padding(3);
            this.levelLabel.Name = "label9mSN";
            this.levelLabel.Size = new System.Drawing.Size(54, 16);
            this.levelLabel.TabIndex = 102;
            this.levelLabel.Text = "线条宽度";
            // 
            // scaleSlider
            // 
            this.scaleSlider.BackColor = System.Drawing.Color.Transparent;
            this.scaleSlider.BackRoundColor = System.Drawing.Color.FromArgb(209, 209, 209);
            this.scaleSlider.BackRoundInnerColor = System.Drawing.Color.FromArgb(209, 209, 209);
            this.scaleSlider.BackRoundRingColor = System.Drawing.Color.White;
            this.scaleSlider.CanMove = null;
            this.scaleSlider.ChangeCircleSize = new System.Drawing.Size(8, 8);
            this.scaleSlider.ColorShapePattern = TrackSlider.SliderStyle.ECS_CIRCLE_SIZE_CHANGE;
            this.scaleSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scaleSlider.FontColor = System.Drawing.Color.FromArgb(219, 92, 70);
            this.scaleSlider.FontColorActivate = System.Drawing.Color.FromArgb(219, 92, 70);
            this.scaleSlider.FontSize = 5u;
            this.scaleSlider.Location = new System.Drawing.Point(65, 61);
            this.scaleSlider.Margin = new System.Windows.Forms.Padding(2);
            this.scaleSlider.MaxValue = 2000;
            this.scaleSlider.StepOffs = 1;
            this.scaleSlider.Name = "LinelogoRotateSlider";
            this.scaleSlider.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.scaleSlider.Size = new System.Drawing.Size(196, 18);
            this.scaleSlider.SliderRadius = ((uint)(1u));
            this.scaleSlider.TabIndex = 105;
            this.scaleSlider.MoveBackColor = System.Drawing.Color.FromArgb(164, 164, 164);
            this.scaleSlider.MoveBackInnerColor = System.Drawing.Color.FromArgb(164, 164, 164);
            this.scaleSlider.MoveBackRingColor = System.Drawing.Color.White;
            this.scaleSlider.NormalCircleSize = new System.Drawing.Size(6, 6);
            this.scaleSlider.ActiveCircleDiameter = 8;
            this.scaleSlider.NormalCircleDiameter = 6;
            this.scaleSlider.Value = 100;
            // 
            // angleLabel
            // 
            this.angleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.angleLabel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.angleLabel.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.angleLabel.Location = new System.Drawing.Point(6, 90);
            this.angleLabel.Margin = new System.Windows.Forms.Padding(3);
            this.angleLabel.Name = "ArtLogoCCLbl";
            this.angleLabel.Size = new System.Drawing.Size(54, 16);
            this.angleLabel.TabIndex = 100;
            this.angleLabel.Text = "线条长度";
            // 
            // scaleBox
            // 
            this.scaleBox.BoundControl = null;
            this.scaleBox.SetTagValue(null);
            this.scaleBox.LayoutType = NumericUpDown2.LayoutKind.TextOnly;
            this.scaleBox.DecimalPlaces = 2;
            this.scaleBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scaleBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.scaleBox.ShowUnit = true;
            this.scaleBox.SetHideSelection(true);
            this.scaleBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.scaleBox.StepSize = 1F;
            this.scaleBox.ValueType = NumericTextBox.InputType.Decimal;
            this.scaleBox.Location = new System.Drawing.Point(264, 60);
            this.scaleBox.Margin = new System.Windows.Forms.Padding(1);
            this.scaleBox.MaximumValue = 200D;
            this.scaleBox.SetMaxLength(32767);
            this.scaleBox.MinimumValue = 1D;
            this.scaleBox.MinimumSize = new System.Drawing.Size(2, 18);
            this.scaleBox.MixedState = false;
            this.scaleBox.SetMultiline(true);
            this.scaleBox.Name = "LogoLineWidthBox";
            this.scaleBox.Size = new System.Drawing.Size(80, 20);
            this.scaleBox.UnitSuffix = "";
            this.scaleBox.TabIndex = 109;
            this.scaleBox.Text = "260";
            this.scaleBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.scaleBox.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // levelSlider
            // 
            this.levelSlider.BackColor = System.Drawing.Color.Transparent;
            this.levelSlider.BackRoundColor = System.Drawing.Color.FromArgb(209, 209, 209);
            this.levelSlider.BackRoundInnerColor = System.Drawing.Color.FromArgb(209, 209, 209);
            this.levelSlider.BackRoundRingColor = System.Drawing.Color.White;
            this.levelSlider.CanMove = null;
            this.levelSlider.ChangeCircleSize = new System.Drawing.Size(8, 8);
            this.levelSlider.ColorShapePattern = TrackSlider.SliderStyle.ECS_CIRCLE_SIZE_CHANGE;
            this.levelSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.levelSlider.FontColor = System.Drawing.Color.FromArgb(219, 92, 70);
            this.levelSlider.FontColorActivate = System.Drawing.Color.FromArgb(219, 92, 70);
            this.levelSlider.FontSize = 5u;
            this.levelSlider.Location = new System.Drawing.Point(65, 5);
            this.levelSlider.Margin = new System.Windows.Forms.Padding(2);
            this.levelSlider.MaxValue = 36000;
            this.levelSlider.DisplayMaxValue = 100;
            this.levelSlider.Name = "levelSlider";
            this.levelSlider.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.levelSlider.Size = new System.Drawing.Size(196, 18);
            this.levelSlider.SliderRadius = ((uint)(1u));
            this.levelSlider.TabIndex = 106;
            this.levelSlider.MoveBackColor = System.Drawing.Color.FromArgb(164, 164, 164);
            this.levelSlider.MoveBackInnerColor = System.Drawing.Color.FromArgb(164, 164, 164);
            this.levelSlider.MoveBackRingColor = System.Drawing.Color.White;
            this.levelSlider.NormalCircleSize = new System.Drawing.Size(6, 6);
            this.levelSlider.ActiveCircleDiameter = 8;
            this.levelSlider.NormalCircleDiameter = 6;
            this.levelSlider.Value = 100;
            // 
            // lengthSlider
            // 
            this.lengthSlider.BackColor = System.Drawing.Color.Transparent;
            this.lengthSlider.BackRoundColor = System.Drawing.Color.FromArgb(209, 209, 209);
            this.lengthSlider.BackRoundInnerColor = System.Drawing.Color.FromArgb(209, 209, 209);
            this.lengthSlider.BackRoundRingColor = System.Drawing.Color.White;
            this.lengthSlider.CanMove = null;
            this.lengthSlider.ChangeCircleSize = new System.Drawing.Size(8, 8);
            this.lengthSlider.ColorShapePattern = TrackSlider.SliderStyle.ECS_CIRCLE_SIZE_CHANGE;
            this.lengthSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lengthSlider.FontColor = System.Drawing.Color.FromArgb(219, 92, 70);
            this.lengthSlider.FontColorActivate = System.Drawing.Color.FromArgb(219, 92, 70);
            this.lengthSlider.FontSize = 5u;
            this.lengthSlider.Location = new System.Drawing.Point(65, 33);
            this.lengthSlider.Margin = new System.Windows.Forms.Padding(2);
            this.lengthSlider.MaxValue = 36000;
            this.lengthSlider.Name = "lengthSlider";
            this.lengthSlider.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lengthSlider.Size = new System.Drawing.Size(196, 18);
            this.lengthSlider.SliderRadius = ((uint)(1u));
            this.lengthSlider.TabIndex = 107;
            this.lengthSlider.MoveBackColor = System.Drawing.Color.FromArgb(164, 164, 164);
            this.lengthSlider.MoveBackInnerColor = System.Drawing.Color.FromArgb(164, 164, 164);
            this.lengthSlider.MoveBackRingColor = System.Drawing.Color.White;
            this.lengthSlider.NormalCircleSize = new System.Drawing.Size(6, 6);
            this.lengthSlider.ActiveCircleDiameter = 8;
            this.lengthSlider.NormalCircleDiameter = 6;
            this.lengthSlider.Value = 100;
            // 
            // levelBox
            // 
            this.levelBox.BoundControl = null;
            this.levelBox.SetTagValue(null);
            this.levelBox.LayoutType = NumericUpDown2.LayoutKind.TextOnly;
            this.levelBox.DecimalPlaces = 2;
            this.levelBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.levelBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.levelBox.ShowUnit = false;
            this.levelBox.SetHideSelection(true);
            this.levelBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.levelBox.StepSize = 1F;
            this.levelBox.ValueType = NumericTextBox.InputType.Integer;
            this.levelBox.Location = new System.Drawing.Point(264, 4);
            this.levelBox.Margin = new System.Windows.Forms.Padding(1);
            this.levelBox.MaximumValue = 10D;
            this.levelBox.SetMaxLength(32767);
            this.levelBox.MinimumValue = 1D;
            this.levelBox.MinimumSize = new System.Drawing.Size(0, 18);
            this.levelBox.MixedState = false;
            this.levelBox.SetMultiline(true);
            this.levelBox.Name = "logoLineWidth";
            this.levelBox.Size = new System.Drawing.Size(80, 20);
            this.levelBox.UnitSuffix = "";
            this.levelBox.TabIndex = 111;
            this.levelBox.Text = "2.0";
            this.levelBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.levelBox.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // lengthBox
            // 
            this.lengthBox.BoundControl = null;
            this.lengthBox.SetTagValue(null);
            this.lengthBox.LayoutType = NumericUpDown2.LayoutKind.TextOnly;
            this.lengthBox.DecimalPlaces = 1;
            this.lengthBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lengthBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lengthBox.ShowUnit = true;
            this.lengthBox.SetHideSelection(true);
            this.lengthBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.lengthBox.StepSize = 1F;
            this.lengthBox.ValueType = NumericTextBox.InputType.Decimal;
            this.lengthBox.Location = new System.Drawing.Point(264, 32);
            this.lengthBox.Margin = new System.Windows.Forms.Padding(1);
            this.lengthBox.MaximumValue = 9999D;
            this.lengthBox.SetMaxLength(32767);
            this.lengthBox.MinimumValue = 1D;
            this.lengthBox.MinimumSize = new System.Drawing.Size(2, 18);
            this.lengthBox.MixedState = false;
            this.lengthBox.SetMultiline(true);
            this.lengthBox.Name = "lengthBox";
            this.lengthBox.Size = new System.Drawing.Size(80, 20);
            this.lengthBox.UnitSuffix = "";
            this.lengthBox.TabIndex = 110;
            this.lengthBox.Text = "1.0";
            this.lengthBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.lengthBox.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // scaleLabel
            // 
            this.scaleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scaleLabel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.scaleLabel.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.scaleLabel.Location = new System.Drawing.Point(6, 62);
            this.scaleLabel.Margin = new System.Windows.Forms.Padding(3);
            this.scaleLabel.Name = "label10NvT";
            this.scaleLabel.Size = new System.Drawing.Size(54, 16);
            this.scaleLabel.TabIndex = 101;
            this.scaleLabel.Text = "内圈数";
            // 
            // lengthLabel
            // 
            this.lengthLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lengthLabel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lengthLabel.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.lengthLabel.Location = new System.Drawing.Point(6, 34);
            this.lengthLabel.Margin = new System.Windows.Forms.Padding(3);
            this.lengthLabel.Name = "ArtLogoRadicalLbl";
            this.lengthLabel.Size = new System.Drawing.Size(54, 16);
            this.lengthLabel.TabIndex = 103;
            this.lengthLabel.Text = "半径";
            // 
            // optionsPanel
            // 
            this.optionsPanel.Controls.Add(this.optionsTable);
            this.optionsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.optionsPanel.Location = new System.Drawing.Point(0, 138);
            this.optionsPanel.Margin = new System.Windows.Forms.Padding(0);
            this.optionsPanel.Name = "FirstRowParamPan670";
            this.optionsPanel.Size = new System.Drawing.Size(351, 117);
            this.optionsPanel.TabIndex = 101;
            // 
            // optionsTable
            // 
            this.optionsTable.ColumnCount = 1;
            this.optionsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.optionsTable.Controls.Add(this.spinTable, 0, 0);
            this.optionsTable.Controls.Add(this.styleTable, 0, 2);
            this.optionsTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.optionsTable.Location = new System.Drawing.Point(0, 0);
            this.optionsTable.Name = "LogoSetPanHim";
            this.optionsTable.Padding = new System.Windows.Forms.Padding(3);
            this.optionsTable.RowCount = 3;
            this.optionsTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.optionsTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.optionsTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.optionsTable.Size = new System.Drawing.Size(351, 117);
            this.optionsTable.TabIndex = 3;
            // 
            // spinTable
            // 
            this.spinTable.ColumnCount = 3;
            this.spinTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 61F));
            this.spinTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.spinTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.spinTable.Controls.Add(this.spinLabel, 0, 0);
            this.spinTable.Controls.Add(this.spinSlider, 1, 0);
            this.spinTable.Controls.Add(this.spinBox, 2, 0);
            this.spinTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spinTable.Location = new System.Drawing.Point(3, 3);
            this.spinTable.Margin = new System.Windows.Forms.Padding(0);
            this.spinTable.Name = "LogoCheck";
            this.spinTable.RowCount = 1;
            this.spinTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.spinTable.Size = new System.Drawing.Size(345, 22);
            this.spinTable.TabIndex = 0;
            // 
            // spinLabel
            // 
            this.spinLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spinLabel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.spinLabel.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.spinLabel.Location = new System.Drawing.Point(3, 0);
            this.spinLabel.Name = "labelY29";
            this.spinLabel.Size = new System.Drawing.Size(55, 22);
            this.spinLabel.TabIndex = 97;
            this.spinLabel.Text = "线条颜色";
            // 
            // spinSlider
            // 
            this.spinSlider.BackColor = System.Drawing.Color.Transparent;
            this.spinSlider.BackRoundColor = System.Drawing.Color.FromArgb(209, 209, 209);
            this.spinSlider.BackRoundInnerColor = System.Drawing.Color.FromArgb(209, 209, 209);
            this.spinSlider.BackRoundRingColor = System.Drawing.Color.White;
            this.spinSlider.CanMove = null;
            this.spinSlider.ChangeCircleSize = new System.Drawing.Size(8, 8);
            this.spinSlider.ColorShapePattern = TrackSlider.SliderStyle.ECS_CIRCLE_SIZE_CHANGE;
            this.spinSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spinSlider.FontColor = System.Drawing.Color.FromArgb(219, 92, 70);
            this.spinSlider.FontColorActivate = System.Drawing.Color.FromArgb(219, 92, 70);
            this.spinSlider.FontSize = 5u;
            this.spinSlider.Location = new System.Drawing.Point(63, 2);
            this.spinSlider.Margin = new System.Windows.Forms.Padding(2);
            this.spinSlider.MaxValue = 36000;
            this.spinSlider.Name = "spinSlider";
            this.spinSlider.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.spinSlider.Size = new System.Drawing.Size(180, 18);
            this.spinSlider.SliderRadius = ((uint)(1u));
            this.spinSlider.TabIndex = 98;
            this.spinSlider.MoveBackColor = System.Drawing.Color.FromArgb(164, 164, 164);
            this.spinSlider.MoveBackInnerColor = System.Drawing.Color.FromArgb(164, 164, 164);
            this.spinSlider.MoveBackRingColor = System.Drawing.Color.White;
            this.spinSlider.NormalCircleSize = new System.Drawing.Size(6, 6);
            this.spinSlider.ActiveCircleDiameter = 8;
            this.spinSlider.NormalCircleDiameter = 6;
            this.spinSlider.Value = 100;
            // 
            // spinBox
            // 
            this.spinBox.BoundControl = null;
            this.spinBox.SetTagValue(null);
            this.spinBox.LayoutType = NumericUpDown2.LayoutKind.TextOnly;
            this.spinBox.DecimalPlaces = 1;
            this.spinBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spinBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.spinBox.ShowUnit = true;
            this.spinBox.SetHideSelection(true);
            this.spinBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.spinBox.StepSize = 1F;
            this.spinBox.ValueType = NumericTextBox.InputType.Decimal;
            this.spinBox.Location = new System.Drawing.Point(246, 1);
            this.spinBox.Margin = new System.Windows.Forms.Padding(1);
            this.spinBox.MaximumValue = 360D;
            this.spinBox.SetMaxLength(32767);
            this.spinBox.MinimumValue = 0D;
            this.spinBox.MinimumSize = new System.Drawing.Size(2, 18);
            this.spinBox.MixedState = false;
            this.spinBox.SetMultiline(true);
            this.spinBox.Name = "spinBox";
            this.spinBox.Size = new System.Drawing.Size(98, 20);
            this.spinBox.UnitSuffix = "";
            this.spinBox.TabIndex = 99;
            this.spinBox.Text = "0.0";
            this.spinBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.spinBox.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // styleTable
            // 
            this.styleTable.ColumnCount = 6;
            this.styleTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 61F));
            this.styleTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.styleTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.styleTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.styleTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.styleTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.styleTable.Controls.Add(this.nodeOutlineCheckBox, 3, 4);
            this.styleTable.Controls.Add(this.outlineColorPicker, 1, 4);
            this.styleTable.Controls.Add(this.nodeSizeBox, 3, 2);
            this.styleTable.Controls.Add(this.fillColorPicker, 5, 2);
            this.styleTable.Controls.Add(this.lineWeightBox, 3, 0);
            this.styleTable.Controls.Add(this.lineColorPicker, 5, 0);
            this.styleTable.Controls.Add(this.shapeStyleCombo, 1, 2);
            this.styleTable.Controls.Add(this.dashStyleCombo, 1, 0);
            this.styleTable.Controls.Add(this.lineStyleLabel, 0, 0);
            this.styleTable.Controls.Add(this.showNodesCheckBox, 0, 2);
            this.styleTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.styleTable.Location = new System.Drawing.Point(3, 28);
            this.styleTable.Margin = new System.Windows.Forms.Padding(0);
            this.styleTable.Name = "styleTable";
            this.styleTable.Padding = new System.Windows.Forms.Padding(3);
            this.styleTable.RowCount = 6;
            this.styleTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.styleTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.styleTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.styleTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.styleTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.styleTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.styleTable.Size = new System.Drawing.Size(345, 93);
            this.styleTable.TabIndex = 1;
            // 
            // nodeOutlineCheckBox
            // 
            this.nodeOutlineCheckBox.AutoSize = true;
            this.nodeOutlineCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.nodeOutlineCheckBox.BindData = null;
            this.nodeOutlineCheckBox.BRectangle = true;
            this.nodeOutlineCheckBox.Checked = true;
            this.nodeOutlineCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nodeOutlineCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nodeOutlineCheckBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.nodeOutlineCheckBox.Location = new System.Drawing.Point(158, 55);
            this.nodeOutlineCheckBox.Margin = new System.Windows.Forms.Padding(0);
            this.nodeOutlineCheckBox.Name = "ArtHasLogoInnerLine";
            this.nodeOutlineCheckBox.Size = new System.Drawing.Size(89, 20);
            this.nodeOutlineCheckBox.TabIndex = 90;
            this.nodeOutlineCheckBox.Text = "圆形打开";
            this.nodeOutlineCheckBox.UseVisualStyleBackColor = true;
            // 
            // outlineColorPicker
            // 
            this.outlineColorPicker.BackColor = System.Drawing.Color.Transparent;
            this.outlineColorPicker.BevelBorderColor = System.Drawing.Color.FromArgb(216, 216, 216);
            this.outlineColorPicker.BevelBorderFlag = true;
            this.outlineColorPicker.DefaultColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.outlineColorPicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.outlineColorPicker.Location = new System.Drawing.Point(64, 55);
            this.outlineColorPicker.Margin = new System.Windows.Forms.Padding(0);
            this.outlineColorPicker.Name = "ArtLogoBackColorPicker";
            this.outlineColorPicker.ShowColorText = false;
            this.outlineColorPicker.ShowDropDown = true;
            this.outlineColorPicker.Size = new System.Drawing.Size(89, 20);
            this.outlineColorPicker.TabIndex = 87;
            this.outlineColorPicker.Value = System.Drawing.Color.FromArgb(224, 224, 224);
            // 
            // nodeSizeBox
            // 
            this.nodeSizeBox.BoundControl = null;
            this.nodeSizeBox.SetTagValue(null);
            this.nodeSizeBox.LayoutType = NumericUpDown2.LayoutKind.TextOnly;
            this.nodeSizeBox.DecimalPlaces = 1;
            this.nodeSizeBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nodeSizeBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.nodeSizeBox.ShowUnit = true;
            this.nodeSizeBox.SetHideSelection(true);
            this.nodeSizeBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.nodeSizeBox.StepSize = 0.5F;
            this.nodeSizeBox.ValueType = NumericTextBox.InputType.Decimal;
            this.nodeSizeBox.Location = new System.Drawing.Point(158, 29);
            this.nodeSizeBox.Margin = new System.Windows.Forms.Padding(0);
            this.nodeSizeBox.MaximumValue = 100D;
            this.nodeSizeBox.SetMaxLength(32767);
            this.nodeSizeBox.MinimumValue = 1D;
            this.nodeSizeBox.MinimumSize = new System.Drawing.Size(0, 18);
            this.nodeSizeBox.MixedState = false;
            this.nodeSizeBox.SetMultiline(true);
            this.nodeSizeBox.Name = "logoRadius";
            this.nodeSizeBox.Size = new System.Drawing.Size(89, 20);
            this.nodeSizeBox.UnitSuffix = "";
            this.nodeSizeBox.TabIndex = 94;
            this.nodeSizeBox.Text = "2.5";
            this.nodeSizeBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.nodeSizeBox.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // fillColorPicker
            // 
            this.fillColorPicker.BackColor = System.Drawing.Color.Transparent;
            this.fillColorPicker.BevelBorderColor = System.Drawing.Color.FromArgb(216, 216, 216);
            this.fillColorPicker.BevelBorderFlag = true;
            this.fillColorPicker.DefaultColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.fillColorPicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fillColorPicker.Location = new System.Drawing.Point(252, 29);
            this.fillColorPicker.Margin = new System.Windows.Forms.Padding(0);
            this.fillColorPicker.Name = "ArtLogoListBox";
            this.fillColorPicker.ShowColorText = false;
            this.fillColorPicker.ShowDropDown = true;
            this.fillColorPicker.Size = new System.Drawing.Size(90, 20);
            this.fillColorPicker.TabIndex = 88;
            this.fillColorPicker.Value = System.Drawing.Color.FromArgb(192, 0, 0);
            // 
            // lineWeightBox
            // 
            this.lineWeightBox.BoundControl = null;
            this.lineWeightBox.SetTagValue(null);
            this.lineWeightBox.LayoutType = NumericUpDown2.LayoutKind.TextOnly;
            this.lineWeightBox.DecimalPlaces = 1;
            this.lineWeightBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lineWeightBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lineWeightBox.ShowUnit = true;
            this.lineWeightBox.SetHideSelection(true);
            this.lineWeightBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.lineWeightBox.StepSize = 0.1F;
            this.lineWeightBox.ValueType = NumericTextBox.InputType.Decimal;
            this.lineWeightBox.Location = new System.Drawing.Point(158, 3);
            this.lineWeightBox.Margin = new System.Windows.Forms.Padding(0);
            this.lineWeightBox.MaximumValue = 100D;
            this.lineWeightBox.SetMaxLength(32767);
            this.lineWeightBox.MinimumValue = 1D;
            this.lineWeightBox.MinimumSize = new System.Drawing.Size(0, 18);
            this.lineWeightBox.MixedState = false;
            this.lineWeightBox.SetMultiline(true);
            this.lineWeightBox.Name = "lineWeightBox";
            this.lineWeightBox.Size = new System.Drawing.Size(89, 20);
            this.lineWeightBox.UnitSuffix = "";
            this.lineWeightBox.TabIndex = 93;
            this.lineWeightBox.Text = "1.0";
            this.lineWeightBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.lineWeightBox.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // lineColorPicker
            // 
            this.lineColorPicker.BackColor = System.Drawing.Color.Transparent;
            this.lineColorPicker.BevelBorderColor = System.Drawing.Color.FromArgb(216, 216, 216);
            this.lineColorPicker.BevelBorderFlag = true;
            this.lineColorPicker.DefaultColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.lineColorPicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lineColorPicker.Location = new System.Drawing.Point(252, 3);
            this.lineColorPicker.Margin = new System.Windows.Forms.Padding(0);
            this.lineColorPicker.Name = "ArtLogoLineColorPicker";
            this.lineColorPicker.ShowColorText = false;
            this.lineColorPicker.ShowDropDown = true;
            this.lineColorPicker.Size = new System.Drawing.Size(90, 20);
            this.lineColorPicker.TabIndex = 89;
            this.lineColorPicker.Value = System.Drawing.Color.FromArgb(64, 64, 64);
            // 
            // shapeStyleCombo
            // 
            this.shapeStyleCombo.BackColor = System.Drawing.Color.White;
            this.shapeStyleCombo.SetTag(null);
            this.shapeStyleCombo.SetHighlightColor(System.Drawing.Color.Red);
            this.shapeStyleCombo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shapeStyleCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.shapeStyleCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.shapeStyleCombo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.shapeStyleCombo.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.shapeStyleCombo.ForeColor = System.Drawing.Color.Black;
            this.shapeStyleCombo.FormattingEnabled = true;
            this.shapeStyleCombo.SetArrowColor(System.Drawing.Color.Black);
            this.shapeStyleCombo.SetItemHeight(15);
            this.shapeStyleCombo.Location = new System.Drawing.Point(64, 29);
            this.shapeStyleCombo.Margin = new System.Windows.Forms.Padding(0);
            this.shapeStyleCombo.MaxDropDownItems = 100;
            this.shapeStyleCombo.Name = "logoLineStyle";
            this.shapeStyleCombo.SetHighlightColor(System.Drawing.Color.FromArgb(234, 234, 234));
            this.shapeStyleCombo.Size = new System.Drawing.Size(89, 21);
            this.shapeStyleCombo.TabIndex = 92;
            // 
            // dashStyleCombo
            // 
            this.dashStyleCombo.BackColor = System.Drawing.Color.White;
            this.dashStyleCombo.SetTag(null);
            this.dashStyleCombo.SetHighlightColor(System.Drawing.Color.Red);
            this.dashStyleCombo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dashStyleCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.dashStyleCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dashStyleCombo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.dashStyleCombo.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dashStyleCombo.ForeColor = System.Drawing.Color.Black;
            this.dashStyleCombo.FormattingEnabled = true;
            this.dashStyleCombo.SetArrowColor(System.Drawing.Color.Black);
            this.dashStyleCombo.SetItemHeight(15);
            this.dashStyleCombo.Location = new System.Drawing.Point(64, 3);
            this.dashStyleCombo.Margin = new System.Windows.Forms.Padding(0);
            this.dashStyleCombo.MaxDropDownItems = 100;
            this.dashStyleCombo.Name = "LogoStyleCombox";
            this.dashStyleCombo.SetHighlightColor(System.Drawing.Color.FromArgb(234, 234, 234));
            this.dashStyleCombo.Size = new System.Drawing.Size(89, 21);
            this.dashStyleCombo.TabIndex = 95;
            // 
            // lineStyleLabel
            // 
            this.lineStyleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lineStyleLabel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lineStyleLabel.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.lineStyleLabel.Location = new System.Drawing.Point(3, 3);
            this.lineStyleLabel.Margin = new System.Windows.Forms.Padding(0);
            this.lineStyleLabel.Name = "label5uLa";
            this.lineStyleLabel.Size = new System.Drawing.Size(61, 20);
            this.lineStyleLabel.TabIndex = 96;
            this.lineStyleLabel.Text = "线条样式";
            // 
            // showNodesCheckBox
            // 
            this.showNodesCheckBox.AutoSize = true;
            this.showNodesCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.showNodesCheckBox.BindData = null;
            this.showNodesCheckBox.BRectangle = true;
            this.showNodesCheckBox.Checked = true;
            this.showNodesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showNodesCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.showNodesCheckBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.showNodesCheckBox.Location = new System.Drawing.Point(3, 29);
            this.showNodesCheckBox.Margin = new System.Windows.Forms.Padding(0);
            this.showNodesCheckBox.Name = "ArtHasLogoBackColor";
            this.showNodesCheckBox.Size = new System.Drawing.Size(61, 20);
            this.showNodesCheckBox.TabIndex = 91;
            this.showNodesCheckBox.Text = "背景打开";
            this.showNodesCheckBox.UseVisualStyleBackColor = true;
            // 
            // JumpItem
            // 
            this.JumpItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.JumpItem.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.JumpItem.LineColor = System.Drawing.Color.FromArgb(247, 247, 247);
            this.JumpItem.Location = new System.Drawing.Point(3, 118);
            this.JumpItem.Name = "JumpItem";
            this.JumpItem.Pushed = false;
            this.JumpItem.SelectBorderColor = System.Drawing.Color.FromArgb(245, 186, 157);
            this.JumpItem.SelectColor = System.Drawing.Color.FromArgb(252, 228, 220);
            this.JumpItem.SelectLineColor = System.Drawing.Color.FromArgb(253, 235, 229);
            this.JumpItem.SelectPicColor = System.Drawing.Color.FromArgb(240, 98, 62);
            this.JumpItem.SelectTextColor = System.Drawing.Color.FromArgb(210, 71, 38);
            this.JumpItem.Size = new System.Drawing.Size(345, 17);
            this.JumpItem.TabIndex = 100;
            this.JumpItem.Text = "高级选项";
            this.JumpItem.TextColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.JumpItem.TriSep = new System.Drawing.Size(-6, -6);
            this.JumpItem.UseVisualStyleBackColor = true;
            this.JumpItem.Click += new System.EventHandler(this.JumpItemClick);
            // 
            // BranchArtPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.SpecialEffectUIPanel);
            this.Name = "ArtLogoUserControl";
            this.Size = new System.Drawing.Size(351, 300);
            this.SpecialEffectUIPanel.ResumeLayout(false);
            this.paramTable.ResumeLayout(false);
            this.paramTable.PerformLayout();
            this.optionsPanel.ResumeLayout(false);
            this.optionsTable.ResumeLayout(false);
            this.spinTable.ResumeLayout(false);
            this.styleTable.ResumeLayout(false);
            this.styleTable.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
