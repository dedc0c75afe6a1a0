/*
 * A dialog that loads the copy-after options from the shared LookLinkSettings instance into its
 * controls, writes them back when OK is clicked, saves them and then makes copies of the current
 * shape selection. The constructor turns stored integer codes into checkbox, radio, combo and text
 * states, and OkButton_Click turns them back into the same codes, so the two mappings must change
 * together. In each code, 0 means off and a nonzero value selects the option.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Animation.Shared;
using App.Controls2;
using Controls;
using LinkVisualConfig;
using PowerPointTools2;
using SyvoMex;
using SyvoMex.QuickControl;
using ShapeArrangement;

namespace CopyAfterSettings
{
	internal class CopyAfterForm : App.Common.TitleBarForm
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CopyAfterForm()
		{
			this.InitializeComponent();
			// Item order matters: OkButton_Click stores SelectedIndex + 1, so the first item is
			// saved as 1 and the second as 2.
			this.animTypeComboBox.Items.Clear();
			this.animTypeComboBox.Items.Add(Resources3.StringTable.GetString2(348898));
			this.animTypeComboBox.Items.Add(Resources3.StringTable.GetString2(348910));
			LookLinkSettings settings = LookLinkSettings.GetInstance();
			this.rotateCheckBox.Checked = (settings.CopyAfterRotate != 0);
			// All three radios are cleared first so that only the stored option ends up checked. A
			// stored value outside 1 to 3 leaves the checkbox on with no radio checked.
			this.rotateOption1Radio.Checked = false;
			this.rotateOption2Radio.Checked = false;
			this.rotateOption3Radio.Checked = false;
			if (this.rotateCheckBox.Checked)
			{
				if (settings.CopyAfterRotate == 1)
				{
					this.rotateOption1Radio.Checked = true;
				}
				else if (settings.CopyAfterRotate == 2)
				{
					this.rotateOption2Radio.Checked = true;
				}
				else if (settings.CopyAfterRotate == 3)
				{
					this.rotateOption3Radio.Checked = true;
				}
			}
			else
			{
				// When rotation is off, option 1 is checked anyway so that the group has a
				// selection if the user turns it on.
				this.rotateOption1Radio.Checked = true;
			}
			this.colorCheckBox.Checked = (settings.CopyAfterColor != 0);
			this.colorOption1Radio.Checked = false;
			this.colorOption2Radio.Checked = false;
			this.colorOption3Radio.Checked = false;
			if (this.colorCheckBox.Checked)
			{
				if (settings.CopyAfterColor == 1)
				{
					this.colorOption1Radio.Checked = true;
				}
				else if (settings.CopyAfterColor == 2)
				{
					this.colorOption2Radio.Checked = true;
				}
				else if (settings.CopyAfterColor == 3)
				{
					this.colorOption3Radio.Checked = true;
				}
				// The stored value is shown only when color is on; otherwise the box keeps the
				// text set in InitializeComponent.
				this.colorValueBox.Text = settings.CopyAfterValue.ToString();
			}
			else
			{
				this.colorOption1Radio.Checked = true;
			}
			this.animCheckBox.Checked = (settings.CopyAfterAnim != 0);
			// Any stored value other than 2, including 0, shows the first item.
			this.animTypeComboBox.SelectedIndex = 0;
			if (settings.CopyAfterAnim == 2)
			{
				this.animTypeComboBox.SelectedIndex = 1;
			}
			this.animTimeBox.Text = settings.CopyAfterAnimTime.ToString();
			this.copyCountBox.Text = settings.CopyNum.ToString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OkButton_Click(object sender, EventArgs e)
		{
			LookLinkSettings settings = LookLinkSettings.GetInstance();
			// If the checkbox is on but no radio is checked, CopyAfterRotate keeps its previous
			// value.
			if (this.rotateCheckBox.Checked)
			{
				if (this.rotateOption1Radio.Checked)
				{
					settings.CopyAfterRotate = 1;
				}
				else if (this.rotateOption2Radio.Checked)
				{
					settings.CopyAfterRotate = 2;
				}
				else if (this.rotateOption3Radio.Checked)
				{
					settings.CopyAfterRotate = 3;
				}
			}
			else
			{
				settings.CopyAfterRotate = 0;
			}
			if (this.colorCheckBox.Checked)
			{
				if (this.colorOption1Radio.Checked)
				{
					settings.CopyAfterColor = 1;
				}
				else if (this.colorOption2Radio.Checked)
				{
					settings.CopyAfterColor = 2;
				}
				else if (this.colorOption3Radio.Checked)
				{
					settings.CopyAfterColor = 3;
				}
			}
			else
			{
				settings.CopyAfterColor = 0;
			}
			// The text is parsed as a double and rounded to an int, so decimals are lost: "12.5"
			// becomes 12 and "13.5" becomes 14. Text that is not a number makes Convert throw
			// before SaveSettings runs.
			settings.CopyAfterValue = Convert.ToInt32(Convert.ToDouble(this.colorValueBox.Text));
			if (!this.animCheckBox.Checked)
			{
				settings.CopyAfterAnim = 0;
			}
			else
			{
				// Index 0 is stored as 1 and index 1 as 2, which matches the check on 2 in the
				// constructor.
				settings.CopyAfterAnim = this.animTypeComboBox.SelectedIndex + 1;
			}
			settings.CopyAfterAnimTime = Convert.ToSingle(this.animTimeBox.Text);
			settings.CopyNum = Convert.ToInt32(Convert.ToDouble(this.copyCountBox.Text));
			// The settings are saved before copies are made from the selected shapes.
			settings.SaveSettings();
			ShapeArranger.GetInstance().CreateCopies(PowerPointHelpers.GetSelectedShapeRange());
			// The form is disposed before the application that holds the current animation is
			// activated.
			this.Dispose();
			AnimationStore.CurrentAnimation.Application.Activate();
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
		/// Sets the input ranges: colorValueBox accepts 1 to 100 in steps of 0.5, animTimeBox
		/// accepts 0.5 to 10, and copyCountBox accepts whole numbers from 1 to 999999.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(CopyAfterForm));
			this.designPanel = new App.Layout.DesignPanel();
			this.colorValueBox = new Controls2.NumericUpDown2();
			this.copyCountBox = new Controls2.NumericUpDown2();
			this.animTimeBox = new Controls2.NumericUpDown2();
			this.colorPanel = new System.Windows.Forms.Panel();
			this.colorOption3Radio = new SyvoMex.QuickControl.AnimRadioButton();
			this.colorOption2Radio = new SyvoMex.QuickControl.AnimRadioButton();
			this.colorOption1Radio = new SyvoMex.QuickControl.AnimRadioButton();
			this.rotatePanel = new System.Windows.Forms.Panel();
			this.rotateOption3Radio = new SyvoMex.QuickControl.AnimRadioButton();
			this.rotateOption2Radio = new SyvoMex.QuickControl.AnimRadioButton();
			this.rotateOption1Radio = new SyvoMex.QuickControl.AnimRadioButton();
			this.animTimeLabel = new Labels.DefaultLabel();
			this.copyCountLabel = new Labels.DefaultLabel();
			this.animTypeComboBox = new FlatComboBox();
			this.animCheckBox = new SyvoMex.AnimCheckBox();
			this.colorCheckBox = new SyvoMex.AnimCheckBox();
			this.rotateCheckBox = new SyvoMex.AnimCheckBox();
			this.okButton = new SyvoMex.PocketControls.PaButton.PaStyleButton();
			this.designPanel.SuspendLayout();
			this.colorPanel.SuspendLayout();
			this.rotatePanel.SuspendLayout();
			base.SuspendLayout();
			this.designPanel.BackColor = Color.Transparent;
			this.designPanel.BackgroundImageLayout = ImageLayout.Stretch;
			this.designPanel.DrawBottomLine = true;
			this.designPanel.BorderColor = Color.FromArgb(216, 216, 216);
			this.designPanel.DrawLeftLine = true;
			this.designPanel.DrawRightLine = true;
			this.designPanel.DrawTopLine = true;
			this.designPanel.ShowBorder = false;
			this.designPanel.BorderWidth = 2;
			this.designPanel.Controls.Add(this.colorValueBox);
			this.designPanel.Controls.Add(this.copyCountBox);
			this.designPanel.Controls.Add(this.animTimeBox);
			this.designPanel.Controls.Add(this.colorPanel);
			this.designPanel.Controls.Add(this.rotatePanel);
			this.designPanel.Controls.Add(this.animTimeLabel);
			this.designPanel.Controls.Add(this.copyCountLabel);
			this.designPanel.Controls.Add(this.animTypeComboBox);
			this.designPanel.Controls.Add(this.animCheckBox);
			this.designPanel.Controls.Add(this.colorCheckBox);
			this.designPanel.Controls.Add(this.rotateCheckBox);
			this.designPanel.VerticalLines = Resources3.StringTable.GetString2(188052);
			this.designPanel.HorizontalLines = Resources3.StringTable.GetString2(188110);
			this.designPanel.Location = new Point(0, 30);
			this.designPanel.Name = Resources3.StringTable.GetString2(146706);
			this.designPanel.BottomBorderOffset = 0;
			this.designPanel.RightBorderOffset = 0;
			this.designPanel.Size = new Size(403, 231);
			this.designPanel.TabIndex = 38;
			this.colorValueBox.BoundControl = null;
			this.colorValueBox.SetTagValue(null);
			this.colorValueBox.LayoutType = Controls2.NumericUpDown2.LayoutKind.SpinRight;
			this.colorValueBox.DecimalPlaces = 2;
			this.colorValueBox.Font = new Font(Resources3.StringTable.GetString2(65752), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.colorValueBox.ShowUnit = true;
			this.colorValueBox.SetHideSelection(true);
			this.colorValueBox.ImeMode = ImeMode.Disable;
			this.colorValueBox.StepSize = 0.5f;
			this.colorValueBox.ValueType = NumericTextBox.InputType.Decimal;
			this.colorValueBox.Location = new Point(298, 136);
			this.colorValueBox.Margin = new Padding(1);
			this.colorValueBox.MaximumValue = 100.0;
			this.colorValueBox.SetMaxLength(32767);
			this.colorValueBox.MinimumValue = 1.0;
			this.colorValueBox.MinimumSize = new Size(0, 18);
			this.colorValueBox.MixedState = false;
			this.colorValueBox.SetMultiline(true);
			this.colorValueBox.Name = Resources3.StringTable.GetString2(348922);
			this.colorValueBox.Size = new Size(85, 20);
			this.colorValueBox.UnitSuffix = "";
			this.colorValueBox.TabIndex = 43;
			this.colorValueBox.Text = Resources3.StringTable.GetString2(348970);
			this.colorValueBox.SetTextAlign(HorizontalAlignment.Left);
			this.colorValueBox.TextColor = SystemColors.WindowText;
			this.copyCountBox.BoundControl = null;
			this.copyCountBox.SetTagValue(null);
			this.copyCountBox.LayoutType = Controls2.NumericUpDown2.LayoutKind.SpinRight;
			this.copyCountBox.DecimalPlaces = 2;
			this.copyCountBox.Font = new Font(Resources3.StringTable.GetString2(65752), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.copyCountBox.ShowUnit = true;
			this.copyCountBox.SetHideSelection(true);
			this.copyCountBox.ImeMode = ImeMode.Disable;
			this.copyCountBox.StepSize = 1f;
			this.copyCountBox.ValueType = NumericTextBox.InputType.Integer;
			this.copyCountBox.Location = new Point(80, 19);
			this.copyCountBox.Margin = new Padding(1);
			this.copyCountBox.MaximumValue = 999999.0;
			this.copyCountBox.SetMaxLength(32767);
			this.copyCountBox.MinimumValue = 1.0;
			this.copyCountBox.MinimumSize = new Size(0, 18);
			this.copyCountBox.MixedState = false;
			this.copyCountBox.SetMultiline(true);
			this.copyCountBox.Name = Resources3.StringTable.GetString2(348984);
			this.copyCountBox.Size = new Size(121, 20);
			this.copyCountBox.UnitSuffix = Resources3.StringTable.GetString2(161078);
			this.copyCountBox.TabIndex = 43;
			this.copyCountBox.Text = Resources3.StringTable.GetString2(59078);
			this.copyCountBox.SetTextAlign(HorizontalAlignment.Left);
			this.copyCountBox.TextColor = SystemColors.WindowText;
			this.animTimeBox.BoundControl = null;
			this.animTimeBox.SetTagValue(null);
			this.animTimeBox.LayoutType = Controls2.NumericUpDown2.LayoutKind.SpinRight;
			this.animTimeBox.DecimalPlaces = 2;
			this.animTimeBox.Font = new Font(Resources3.StringTable.GetString2(65752), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.animTimeBox.ShowUnit = true;
			this.animTimeBox.SetHideSelection(true);
			this.animTimeBox.ImeMode = ImeMode.Disable;
			this.animTimeBox.StepSize = 0.5f;
			this.animTimeBox.ValueType = NumericTextBox.InputType.Decimal;
			this.animTimeBox.Location = new Point(279, 189);
			this.animTimeBox.Margin = new Padding(1);
			this.animTimeBox.MaximumValue = 10.0;
			this.animTimeBox.SetMaxLength(32767);
			this.animTimeBox.MinimumValue = 0.5;
			this.animTimeBox.MinimumSize = new Size(0, 18);
			this.animTimeBox.MixedState = false;
			this.animTimeBox.SetMultiline(true);
			this.animTimeBox.Name = Resources3.StringTable.GetString2(349006);
			this.animTimeBox.Size = new Size(105, 20);
			this.animTimeBox.UnitSuffix = Resources3.StringTable.GetString2(53558);
			this.animTimeBox.TabIndex = 43;
			this.animTimeBox.Text = Resources3.StringTable.GetString2(349040);
			this.animTimeBox.SetTextAlign(HorizontalAlignment.Left);
			this.animTimeBox.TextColor = SystemColors.WindowText;
			this.colorPanel.BackColor = Color.Transparent;
			this.colorPanel.Controls.Add(this.colorOption3Radio);
			this.colorPanel.Controls.Add(this.colorOption2Radio);
			this.colorPanel.Controls.Add(this.colorOption1Radio);
			this.colorPanel.Location = new Point(47, 134);
			this.colorPanel.Margin = new Padding(0);
			this.colorPanel.Name = Resources3.StringTable.GetString2(349052);
			this.colorPanel.Size = new Size(250, 23);
			this.colorPanel.TabIndex = 88;
			this.colorOption3Radio.BackColor = Color.Transparent;
			this.colorOption3Radio.Font = new Font(Resources3.StringTable.GetString2(65752), 9f);
			this.colorOption3Radio.Location = new Point(165, 3);
			this.colorOption3Radio.Name = Resources3.StringTable.GetString2(349076);
			this.colorOption3Radio.Size = new Size(85, 18);
			this.colorOption3Radio.TabIndex = 84;
			this.colorOption3Radio.Text = Resources3.StringTable.GetString2(349106);
			this.colorOption3Radio.UseVisualStyleBackColor = true;
			this.colorOption2Radio.BackColor = Color.Transparent;
			this.colorOption2Radio.Font = new Font(Resources3.StringTable.GetString2(65752), 9f);
			this.colorOption2Radio.Location = new Point(85, 3);
			this.colorOption2Radio.Name = Resources3.StringTable.GetString2(349120);
			this.colorOption2Radio.Size = new Size(82, 18);
			this.colorOption2Radio.TabIndex = 84;
			this.colorOption2Radio.Text = Resources3.StringTable.GetString2(349144);
			this.colorOption2Radio.UseVisualStyleBackColor = true;
			this.colorOption1Radio.BackColor = Color.Transparent;
			this.colorOption1Radio.Checked = true;
			this.colorOption1Radio.Font = new Font(Resources3.StringTable.GetString2(65752), 9f);
			this.colorOption1Radio.Location = new Point(3, 3);
			this.colorOption1Radio.Name = Resources3.StringTable.GetString2(171226);
			this.colorOption1Radio.Size = new Size(74, 18);
			this.colorOption1Radio.TabIndex = 84;
			this.colorOption1Radio.TabStop = true;
			this.colorOption1Radio.Text = Resources3.StringTable.GetString2(153514);
			this.colorOption1Radio.UseVisualStyleBackColor = true;
			this.rotatePanel.BackColor = Color.Transparent;
			this.rotatePanel.Controls.Add(this.rotateOption3Radio);
			this.rotatePanel.Controls.Add(this.rotateOption2Radio);
			this.rotatePanel.Controls.Add(this.rotateOption1Radio);
			this.rotatePanel.Location = new Point(47, 80);
			this.rotatePanel.Margin = new Padding(0);
			this.rotatePanel.Name = Resources3.StringTable.GetString2(349158);
			this.rotatePanel.Size = new Size(250, 23);
			this.rotatePanel.TabIndex = 88;
			this.rotateOption3Radio.BackColor = Color.Transparent;
			this.rotateOption3Radio.Font = new Font(Resources3.StringTable.GetString2(65752), 9f);
			this.rotateOption3Radio.Location = new Point(165, 3);
			this.rotateOption3Radio.Name = Resources3.StringTable.GetString2(349182);
			this.rotateOption3Radio.Size = new Size(62, 18);
			this.rotateOption3Radio.TabIndex = 84;
			this.rotateOption3Radio.Text = Resources3.StringTable.GetString2(167970);
			this.rotateOption3Radio.UseVisualStyleBackColor = true;
			this.rotateOption2Radio.BackColor = Color.Transparent;
			this.rotateOption2Radio.Font = new Font(Resources3.StringTable.GetString2(65752), 9f);
			this.rotateOption2Radio.Location = new Point(85, 3);
			this.rotateOption2Radio.Name = Resources3.StringTable.GetString2(349214);
			this.rotateOption2Radio.Size = new Size(62, 18);
			this.rotateOption2Radio.TabIndex = 84;
			this.rotateOption2Radio.Text = Resources3.StringTable.GetString2(168010);
			this.rotateOption2Radio.UseVisualStyleBackColor = true;
			this.rotateOption1Radio.BackColor = Color.Transparent;
			this.rotateOption1Radio.Checked = true;
			this.rotateOption1Radio.Font = new Font(Resources3.StringTable.GetString2(65752), 9f);
			this.rotateOption1Radio.Location = new Point(3, 3);
			this.rotateOption1Radio.Name = Resources3.StringTable.GetString2(349242);
			this.rotateOption1Radio.Size = new Size(72, 18);
			this.rotateOption1Radio.TabIndex = 84;
			this.rotateOption1Radio.TabStop = true;
			this.rotateOption1Radio.Text = Resources3.StringTable.GetString2(349282);
			this.rotateOption1Radio.UseVisualStyleBackColor = true;
			this.animTimeLabel.BackColor = Color.Transparent;
			this.animTimeLabel.Font = new Font(Resources3.StringTable.GetString2(65752), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.animTimeLabel.ForeColor = Color.Black;
			this.animTimeLabel.Location = new Point(215, 191);
			this.animTimeLabel.Name = Resources3.StringTable.GetString2(150068);
			this.animTimeLabel.Size = new Size(68, 17);
			this.animTimeLabel.TabIndex = 45;
			this.animTimeLabel.Text = Resources3.StringTable.GetString2(349294);
			this.copyCountLabel.BackColor = Color.Transparent;
			this.copyCountLabel.Font = new Font(Resources3.StringTable.GetString2(65752), 9f);
			this.copyCountLabel.ForeColor = Color.Black;
			this.copyCountLabel.Location = new Point(15, 21);
			this.copyCountLabel.Name = Resources3.StringTable.GetString2(145068);
			this.copyCountLabel.Size = new Size(68, 17);
			this.copyCountLabel.TabIndex = 46;
			this.copyCountLabel.Text = Resources3.StringTable.GetString2(349308);
			this.animTypeComboBox.BackColor = Color.White;
			this.animTypeComboBox.SetTag(null);
			this.animTypeComboBox.HoverBorderColor = Color.Red;
			this.animTypeComboBox.DrawMode = DrawMode.OwnerDrawVariable;
			this.animTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.animTypeComboBox.FlatStyle = FlatStyle.Flat;
			this.animTypeComboBox.Font = new Font(Resources3.StringTable.GetString2(65752), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.animTypeComboBox.ForeColor = Color.Black;
			this.animTypeComboBox.FormattingEnabled = true;
			this.animTypeComboBox.SetArrowColor(Color.Black);
			this.animTypeComboBox.SetItemHeight(15);
			this.animTypeComboBox.Location = new Point(47, 188);
			this.animTypeComboBox.MaxDropDownItems = 100;
			this.animTypeComboBox.Name = Resources3.StringTable.GetString2(349322);
			this.animTypeComboBox.SetHighlightColor(Color.FromArgb(234, 234, 234));
			this.animTypeComboBox.Size = new Size(154, 21);
			this.animTypeComboBox.TabIndex = 43;
			this.animCheckBox.AutoSize = true;
			this.animCheckBox.BackColor = Color.Transparent;
			this.animCheckBox.BindData = null;
			this.animCheckBox.BRectangle = true;
			this.animCheckBox.Font = new Font(Resources3.StringTable.GetString2(65752), 9f);
			this.animCheckBox.Location = new Point(27, 165);
			this.animCheckBox.Name = Resources3.StringTable.GetString2(349356);
			this.animCheckBox.Size = new Size(99, 21);
			this.animCheckBox.TabIndex = 40;
			this.animCheckBox.Text = Resources3.StringTable.GetString2(349390);
			this.animCheckBox.UseVisualStyleBackColor = true;
			this.colorCheckBox.AutoSize = true;
			this.colorCheckBox.BackColor = Color.Transparent;
			this.colorCheckBox.BindData = null;
			this.colorCheckBox.BRectangle = true;
			this.colorCheckBox.Font = new Font(Resources3.StringTable.GetString2(65752), 9f);
			this.colorCheckBox.Location = new Point(26, 110);
			this.colorCheckBox.Name = Resources3.StringTable.GetString2(349406);
			this.colorCheckBox.Size = new Size(99, 21);
			this.colorCheckBox.TabIndex = 40;
			this.colorCheckBox.Text = Resources3.StringTable.GetString2(349442);
			this.colorCheckBox.UseVisualStyleBackColor = true;
			this.rotateCheckBox.AutoSize = true;
			this.rotateCheckBox.BackColor = Color.Transparent;
			this.rotateCheckBox.BindData = null;
			this.rotateCheckBox.BRectangle = true;
			this.rotateCheckBox.Font = new Font(Resources3.StringTable.GetString2(65752), 9f);
			this.rotateCheckBox.Location = new Point(27, 55);
			this.rotateCheckBox.Name = Resources3.StringTable.GetString2(349458);
			this.rotateCheckBox.Size = new Size(111, 21);
			this.rotateCheckBox.TabIndex = 40;
			this.rotateCheckBox.Text = Resources3.StringTable.GetString2(349494);
			this.rotateCheckBox.UseVisualStyleBackColor = true;
			this.okButton.Location = new Point(300, 262);
			this.okButton.Name = Resources3.StringTable.GetString2(142986);
			this.okButton.Size = new Size(83, 29);
			this.okButton.TabIndex = 40;
			this.okButton.Text = Resources3.StringTable.GetString2(181724);
			this.okButton.Click += this.OkButton_Click;
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackgroundImage = (Image)componentResourceManager.GetObject(Resources3.StringTable.GetString2(182708));
			base.ClientSize = new Size(403, 311);
			base.Controls.Add(this.okButton);
			base.Controls.Add(this.designPanel);
			base.Location = new Point(0, 0);
			base.Name = Resources3.StringTable.GetString2(349512);
			this.Text = Resources3.StringTable.GetString2(349548);
			base.Controls.SetChildIndex(this.designPanel, 0);
			base.Controls.SetChildIndex(this.okButton, 0);
			this.designPanel.ResumeLayout(false);
			this.designPanel.PerformLayout();
			this.colorPanel.ResumeLayout(false);
			this.rotatePanel.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		private IContainer components;

		private App.Layout.DesignPanel designPanel;

		private Controls2.NumericUpDown2 colorValueBox;

		private Labels.DefaultLabel copyCountLabel;

		private AnimCheckBox rotateCheckBox;

		private Controls2.NumericUpDown2 animTimeBox;

		private System.Windows.Forms.Panel colorPanel;

		private AnimRadioButton colorOption3Radio;

		private AnimRadioButton colorOption2Radio;

		private AnimRadioButton colorOption1Radio;

		private System.Windows.Forms.Panel rotatePanel;

		private AnimRadioButton rotateOption3Radio;

		private AnimRadioButton rotateOption2Radio;

		private AnimRadioButton rotateOption1Radio;

		private Labels.DefaultLabel animTimeLabel;

		private FlatComboBox animTypeComboBox;

		private AnimCheckBox animCheckBox;

		private AnimCheckBox colorCheckBox;

		private Controls2.NumericUpDown2 copyCountBox;

		private SyvoMex.PocketControls.PaButton.PaStyleButton okButton;
	}
}
