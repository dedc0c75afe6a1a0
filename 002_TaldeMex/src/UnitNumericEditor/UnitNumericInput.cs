/*
 * A composite input that sets a track slider and a numeric text box side by side in a three-column
 * table. The slider fills the stretching first column, the second column is a 5-pixel gap, and the
 * box sits in a fixed-width last column. The constructor builds the child controls and then links
 * them with NumericUpDown2.BindControl. Every property except UnitColumnWidth forwards straight to
 * the numeric box, so reading or writing it here reads or changes that box's state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SliderControls2;
using Controls2;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace UnitNumericEditor
{
	internal class UnitNumericInput : UserControl
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UnitNumericInput()
		{
			InitializeComponent();
			// This call must follow InitializeComponent, because both fields stay null until it
			// creates them.
			NumericUpDown2.BindControl(this.valueSlider, this.valueInput);
		}

		[DefaultValue(60)]
		public int UnitColumnWidth
		{
			get
			{
				// Index 2 is the third, absolute-width column holding the numeric box;
				// DefaultValue 60 matches the width InitializeComponent gives it, so the designer
				// writes it out only when it is changed.
				return (int)this.tableLayoutPanel.ColumnStyles[2].Width;
			}
			set
			{
				this.tableLayoutPanel.ColumnStyles[2].Width = (float)value;
			}
		}

		[Category("扩展属性")]
		[Description("数据最大值")]
		public double MaxValue
		{
			// InitializeComponent starts the range at 1 to 999.
			get
			{
				return this.valueInput.MaximumValue;
			}
			set
			{
				this.valueInput.MaximumValue = value;
			}
		}

		[Category("扩展属性")]
		[Description("数据最小值")]
		public double MinValue
		{
			get
			{
				return this.valueInput.MinimumValue;
			}
			set
			{
				this.valueInput.MinimumValue = value;
			}
		}

		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("扩展属性")]
		[Description("布局类型，左、文本、右类型，文本左右、左右文本、文本上下")]
		public NumericUpDown2.LayoutKind LayoutType
		{
			get
			{
				return this.valueInput.LayoutType;
			}
			set
			{
				this.valueInput.LayoutType = value;
			}
		}

		[Category("扩展属性")]
		[Description("设置允许类型：\nString跟普通TextBox功能一样\nNumeric只要是数字就可以")]
		public App.Controls2.NumericTextBox.InputType ValueType
		{
			get
			{
				return this.valueInput.ValueType;
			}
			set
			{
				this.valueInput.ValueType = value;
			}
		}

		[Category("扩展属性")]
		[Description("是否需要单位后缀")]
		public bool ShowUnit
		{
			get
			{
				return this.valueInput.ShowUnit;
			}
			set
			{
				this.valueInput.ShowUnit = value;
			}
		}

		[Category("扩展属性")]
		[Description("单位后缀")]
		public string UnitSuffix
		{
			get
			{
				return this.valueInput.UnitSuffix;
			}
			set
			{
				this.valueInput.UnitSuffix = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Always)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("扩展属性")]
		[Description("单位后缀")]
		[Browsable(true)]
		public override string Text
		{
			// Text is redirected to the numeric box, so setting it changes the box's content
			// rather than this control's own caption.
			get
			{
				return this.valueInput.Text;
			}
			set
			{
				this.valueInput.Text = value;
			}
		}

		[Category("扩展属性")]
		[Description("数据步长")]
		public float Step
		{
			get
			{
				return this.valueInput.StepSize;
			}
			set
			{
				this.valueInput.StepSize = value;
			}
		}

		[Description("小数位数")]
		[Category("扩展属性")]
		public int DecimalPlaces
		{
			get
			{
				return this.valueInput.DecimalPlaces;
			}
			set
			{
				this.valueInput.DecimalPlaces = value;
			}
		}

		[Category("扩展属性")]
		[Description("混合状态")]
		public bool MixedState
		{
			get
			{
				return this.valueInput.MixedState;
			}
			set
			{
				this.valueInput.MixedState = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the slider, numeric box and table and sets their appearance. It then places the
		/// box in column 2 and the slider in column 0 of a single full-height row, leaving column 1
		/// as the gap. Layout is suspended during setup and resumed without forcing an immediate
		/// pass.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			this.valueSlider = new TrackSlider();
			this.valueInput = new NumericUpDown2();
			this.tableLayoutPanel = new TableLayoutPanel();
			this.tableLayoutPanel.SuspendLayout();
			base.SuspendLayout();

			this.valueSlider.BackColor = Color.Transparent;
			this.valueSlider.BarInnerColor = Color.FromArgb(209, 209, 209);
			this.valueSlider.BarOuterColor = Color.FromArgb(209, 209, 209);
			this.valueSlider.BarPenColor = Color.White;
			this.valueSlider.ThumbCustomShape = null;
			this.valueSlider.BorderRoundRectSize = new Size(8, 8);
			this.valueSlider.Style = TrackSlider.SliderStyle.Flat;
			this.valueSlider.Dock = DockStyle.Fill;
			this.valueSlider.ElapsedInnerColor = Color.FromArgb(219, 92, 70);
			this.valueSlider.ElapsedOuterColor = Color.FromArgb(219, 92, 70);
			this.valueSlider.LargeChange = 5U;
			this.valueSlider.Location = new Point(2, 2);
			this.valueSlider.Margin = new Padding(2);
			this.valueSlider.Name = "sldR_Value1";
			this.valueSlider.RightToLeft = RightToLeft.No;
			this.valueSlider.Size = new Size(131, 16);
			this.valueSlider.SmallChange = 1U;
			this.valueSlider.TabIndex = 105;
			this.valueSlider.ThumbInnerColor = Color.FromArgb(164, 164, 164);
			this.valueSlider.ThumbOuterColor = Color.FromArgb(164, 164, 164);
			this.valueSlider.ThumbPenColor = Color.White;
			this.valueSlider.ThumbRoundRectSize = new Size(6, 6);
			this.valueSlider.ThumbSize = new System.Drawing.Size(8, 8);
			this.valueSlider.BarThickness = 6;
			this.valueSlider.Value = 0;
			this.valueInput.BoundControl = null;
			this.valueInput.SetTagValue(null);
			this.valueInput.LayoutType = NumericUpDown2.LayoutKind.NoLabel;
			this.valueInput.DecimalPlaces = 2;
			this.valueInput.Dock = DockStyle.Fill;
			this.valueInput.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.valueInput.ShowUnit = false;
			this.valueInput.SetHideSelection(true);
			this.valueInput.ImeMode = ImeMode.Disable;
			this.valueInput.StepSize = 1f;
			this.valueInput.ValueType = App.Controls2.NumericTextBox.InputType.Numeric;
			this.valueInput.Location = new Point(141, 1);
			this.valueInput.Margin = new Padding(1);
			this.valueInput.MaximumValue = 999.0;
			this.valueInput.SetMaxLength(32767);
			this.valueInput.MinimumValue = 1.0;
			this.valueInput.MinimumSize = new Size(0, 18);
			this.valueInput.MixedState = false;
			this.valueInput.SetMultiline(true);
			this.valueInput.Name = "ni32";
			this.valueInput.Size = new Size(58, 18);
			this.valueInput.UnitSuffix = "°";
			this.valueInput.TabIndex = 106;
			this.valueInput.Text = "";
			this.valueInput.SetTextAlign(HorizontalAlignment.Left);
			this.valueInput.TextColor = SystemColors.WindowText;

			this.tableLayoutPanel.ColumnCount = 3;
			this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 5f));
			this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60f));
			this.tableLayoutPanel.Controls.Add(this.valueInput, 2, 0);
			this.tableLayoutPanel.Controls.Add(this.valueSlider, 0, 0);
			this.tableLayoutPanel.Dock = DockStyle.Fill;
			this.tableLayoutPanel.Location = new Point(0, 0);
			this.tableLayoutPanel.Name = "tableLayoutPanel1";
			this.tableLayoutPanel.RowCount = 1;
			this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			this.tableLayoutPanel.Size = new Size(200, 20);
			this.tableLayoutPanel.TabIndex = 107;

			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.tableLayoutPanel);
			base.Name = "PairedData";
			base.Size = new Size(200, 20);
			this.tableLayoutPanel.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		private IContainer components;

		private TrackSlider valueSlider;

		private NumericUpDown2 valueInput;

		private TableLayoutPanel tableLayoutPanel;
	}
}
