/*
 * A Windows Forms dialog that evaluates a typed formula against a numeric input.
 * InitializeComponent creates, styles and positions the controls inside a bordered panel, then
 * wires both buttons to OnCalculate. OnCalculate builds an evaluator from the formula text,
 * evaluates it with the first spinner's value, and writes the number into the result box.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SyvoMex.PocketControls.PaButton;
using App.Common;
using App.Layout;
using App.Controls2;
using Controls;
using Controls2;
using Labels;
namespace App.Calculator
{
	internal class CalculatorForm : TitleBarForm
	{
		private System.ComponentModel.IContainer components;
		private DesignPanel designPanel;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
		private FlatComboBox presetComboBox;
		private DefaultLabel formulaLabel;
		private DefaultLabel presetLabel;
		private NumericTextBox formulaTextBox;
		private NumericUpDown2 inputUpDown;
		private NumericUpDown2 resultUpDown;
		private DefaultLabel resultLabel;
		private PaStyleButton calculateButton;
		private NumericUpDown2 secondInputUpDown;
		private PaStyleButton applyButton;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CalculatorForm()
		{
			Bootstrap.StartupHelper.EnsureInitialized();
			InitializeComponent();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnCalculate(object sender, EventArgs e)
		{
            // An empty formula skips evaluation, so the result box keeps its previous text.
            if (formulaTextBox.Text != string.Empty)
            {
                try
                {
                    ExpressionEngine.ExpressionEvaluator c = new ExpressionEngine.ExpressionEvaluator(formulaTextBox.Text);
                    resultUpDown.Text = c.Evaluate(System.Convert.ToDouble(inputUpDown.Text), false).ToString();
                }
                catch
                {
                    // A formula or input that cannot be evaluated also leaves the previous result.
                }
            }
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// Managed components are released only on an explicit Dispose call, not during
			// finalization.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			designPanel = new DesignPanel();
			inputUpDown = new NumericUpDown2();
			resultUpDown = new NumericUpDown2();
			formulaTextBox = new NumericTextBox();
			presetComboBox = new FlatComboBox();
			resultLabel = new DefaultLabel();
			formulaLabel = new DefaultLabel();
			presetLabel = new DefaultLabel();
			folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			calculateButton = new SyvoMex.PocketControls.PaButton.PaStyleButton();
			secondInputUpDown = new NumericUpDown2();
			applyButton = new SyvoMex.PocketControls.PaButton.PaStyleButton();
			designPanel.SuspendLayout();
			this.SuspendLayout();
			designPanel.BackColor = System.Drawing.Color.White;
			designPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			designPanel.DrawBottomLine = true;
			designPanel.BorderColor = System.Drawing.Color.FromArgb (((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
			designPanel.DrawLeftLine = true;
			designPanel.DrawRightLine = true;
			designPanel.DrawTopLine = true;
			designPanel.ShowBorder = false;
			designPanel.BorderWidth = 2;
			designPanel.Controls.Add( secondInputUpDown );
			designPanel.Controls.Add( inputUpDown );
			designPanel.Controls.Add( resultUpDown );
			designPanel.Controls.Add( formulaTextBox );
			designPanel.Controls.Add( presetComboBox );
			designPanel.Controls.Add( resultLabel );
			designPanel.Controls.Add( formulaLabel );
			designPanel.Controls.Add( presetLabel );
			designPanel.Location = new System.Drawing.Point( 11, 40 );
			designPanel.Margin = new System.Windows.Forms.Padding( 2 );
			designPanel.Name = Resources3.StringTable.GetString2(146706);
			designPanel.BottomBorderOffset = 0;
			designPanel.RightBorderOffset = 0;
			designPanel.Size = new System.Drawing.Size( 442, 164 );
			designPanel.TabIndex = 34;
			inputUpDown.BoundControl = null;
			inputUpDown.SetTagValue(null);
			inputUpDown.LayoutType = NumericUpDown2.LayoutKind.Spinner;
			inputUpDown.DecimalPlaces = 2;
			inputUpDown.ShowUnit = true;
			inputUpDown.SetHideSelection(true);
			inputUpDown.StepSize = 0.01f;
			inputUpDown.ValueType = NumericTextBox.InputType.Decimal;
			inputUpDown.Location = new System.Drawing.Point( 263, 6 );
			inputUpDown.Margin = new System.Windows.Forms.Padding( 1 );
			inputUpDown.MaximumValue = 99;
			inputUpDown.SetMaxLength(32767);
			inputUpDown.MinimumValue = 0;
			inputUpDown.MinimumSize = new System.Drawing.Size( 0, 18 );
			inputUpDown.MixedState = false;
			inputUpDown.SetMultiline(true);
			inputUpDown.Name = Resources3.StringTable.GetString2(407606);
			inputUpDown.Size = new System.Drawing.Size( 83, 21 );
			inputUpDown.UnitSuffix = "";
			inputUpDown.TabIndex = 84;
			inputUpDown.Text = Resources3.StringTable.GetString2(142330);
			inputUpDown.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
			inputUpDown.TextColor = System.Drawing.SystemColors.WindowText;
			resultUpDown.BoundControl = null;
			resultUpDown.SetTagValue(null);
			resultUpDown.LayoutType = NumericUpDown2.LayoutKind.Plain;
			resultUpDown.DecimalPlaces = 2;
			resultUpDown.ShowUnit = false;
			resultUpDown.SetHideSelection(true);
			resultUpDown.StepSize = 0.01f;
			resultUpDown.ValueType = NumericTextBox.InputType.Numeric;
			resultUpDown.Location = new System.Drawing.Point( 85, 132 );
			resultUpDown.Margin = new System.Windows.Forms.Padding( 1 );
			resultUpDown.MaximumValue = 99;
			resultUpDown.SetMaxLength(32767);
			resultUpDown.MinimumValue = 0;
			resultUpDown.MinimumSize = new System.Drawing.Size( 0, 18 );
			resultUpDown.MixedState = false;
			resultUpDown.SetMultiline(true);
			resultUpDown.Name = Resources3.StringTable.GetString2(407648);
			resultUpDown.Size = new System.Drawing.Size( 346, 21 );
			resultUpDown.UnitSuffix = "";
			resultUpDown.TabIndex = 84;
			resultUpDown.Text = Resources3.StringTable.GetString2(55938);
			resultUpDown.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
			resultUpDown.TextColor = System.Drawing.SystemColors.WindowText;
			formulaTextBox.AcceptsReturn = true;
			formulaTextBox.BackColor = System.Drawing.Color.White;
			formulaTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			formulaTextBox.DecimalPlaces = 2;
			formulaTextBox.ClampToRange = false;
			formulaTextBox.AllowedInputType = NumericTextBox.InputType.String;
			formulaTextBox.Location = new System.Drawing.Point( 85, 40 );
			formulaTextBox.Margin = new System.Windows.Forms.Padding( 0 );
			formulaTextBox.MaxValue = 2147483647;
			formulaTextBox.MinValue = 0;
			formulaTextBox.IsMixed = false;
			formulaTextBox.Multiline = true;
			formulaTextBox.Name = Resources3.StringTable.GetString2(407668);
			formulaTextBox.Size = new System.Drawing.Size( 346, 85 );
			formulaTextBox.Unit = "";
			formulaTextBox.TabIndex = 83;
			formulaTextBox.Value = -1;
			presetComboBox.BackColor = System.Drawing.Color.White;
			presetComboBox.SetTag(null);
			presetComboBox.HoverBorderColor = System.Drawing.Color.Red;
			presetComboBox.BorderColor = System.Drawing.Color.DarkGray;
			presetComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			presetComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			presetComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			presetComboBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			presetComboBox.ForeColor = System.Drawing.Color.Black;
			presetComboBox.FormattingEnabled = true;
			presetComboBox.SetArrowColor(System.Drawing.Color.Black);
			presetComboBox.SetItemHeight(15);
			presetComboBox.Location = new System.Drawing.Point( 85, 5 );
			presetComboBox.MaxDropDownItems = 12;
			presetComboBox.Name = Resources3.StringTable.GetString2(396920);
			presetComboBox.SetHighlightColor(System.Drawing.Color.FromArgb (((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234))))));
			presetComboBox.Size = new System.Drawing.Size( 174, 21 );
			presetComboBox.TabIndex = 82;
			resultLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f);
			resultLabel.ForeColor = System.Drawing.Color.FromArgb (((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
			resultLabel.Location = new System.Drawing.Point( 17, 133 );
			resultLabel.Name = Resources3.StringTable.GetString2(142652);
			resultLabel.Size = new System.Drawing.Size( 63, 17 );
			resultLabel.TabIndex = 81;
			resultLabel.Text = Resources3.StringTable.GetString2(407702);
			formulaLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f);
			formulaLabel.ForeColor = System.Drawing.Color.FromArgb (((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
			formulaLabel.Location = new System.Drawing.Point( 17, 38 );
			formulaLabel.Name = Resources3.StringTable.GetString2(142720);
			formulaLabel.Size = new System.Drawing.Size( 63, 17 );
			formulaLabel.TabIndex = 81;
			formulaLabel.Text = Resources3.StringTable.GetString2(407718);
			presetLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9f);
			presetLabel.ForeColor = System.Drawing.Color.FromArgb (((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
			presetLabel.Location = new System.Drawing.Point( 17, 6 );
			presetLabel.Name = Resources3.StringTable.GetString2(143750);
			presetLabel.Size = new System.Drawing.Size( 63, 17 );
			presetLabel.TabIndex = 81;
			presetLabel.Text = Resources3.StringTable.GetString2(407734);
			calculateButton.Location = new System.Drawing.Point( 243, 213 );
			calculateButton.Name = Resources3.StringTable.GetString2(142986);
			calculateButton.Size = new System.Drawing.Size( 92, 29 );
			calculateButton.TabIndex = 35;
			calculateButton.Text = Resources3.StringTable.GetString2(407750);
			calculateButton.Click += OnCalculate;
			secondInputUpDown.BoundControl = null;
			secondInputUpDown.SetTagValue(null);
			secondInputUpDown.LayoutType = NumericUpDown2.LayoutKind.Spinner;
			secondInputUpDown.DecimalPlaces = 2;
			secondInputUpDown.ShowUnit = true;
			secondInputUpDown.SetHideSelection(true);
			secondInputUpDown.StepSize = 0.01f;
			secondInputUpDown.ValueType = NumericTextBox.InputType.Decimal;
			secondInputUpDown.Location = new System.Drawing.Point( 348, 6 );
			secondInputUpDown.Margin = new System.Windows.Forms.Padding( 1 );
			secondInputUpDown.MaximumValue = 99;
			secondInputUpDown.SetMaxLength(32767);
			secondInputUpDown.MinimumValue = 0;
			secondInputUpDown.MinimumSize = new System.Drawing.Size( 0, 18 );
			secondInputUpDown.MixedState = false;
			secondInputUpDown.SetMultiline(true);
			secondInputUpDown.Name = Resources3.StringTable.GetString2(154472);
			secondInputUpDown.Size = new System.Drawing.Size( 83, 21 );
			secondInputUpDown.UnitSuffix = "";
			secondInputUpDown.TabIndex = 84;
			secondInputUpDown.Text = Resources3.StringTable.GetString2(142330);
			secondInputUpDown.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
			secondInputUpDown.TextColor = System.Drawing.SystemColors.WindowText;
			applyButton.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.WhiteBlack;
			applyButton.Location = new System.Drawing.Point( 341, 213 );
			applyButton.Name = Resources3.StringTable.GetString2(142152);
			applyButton.Size = new System.Drawing.Size( 101, 29 );
			applyButton.TabIndex = 35;
			applyButton.Text = Resources3.StringTable.GetString2(407762);
			applyButton.Click += OnCalculate;
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6f, 12f );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size( 463, 266 );
			this.Controls.Add( applyButton );
			this.Controls.Add( calculateButton );
			this.Controls.Add( designPanel );
			Location = new System.Drawing.Point( 0, 0 );
			Margin = new System.Windows.Forms.Padding( 1 );
			this.Name = Resources3.StringTable.GetString2(407774);
			Text = Resources3.StringTable.GetString2(407810);
			this.Controls.SetChildIndex( designPanel, 0 );
			this.Controls.SetChildIndex( calculateButton, 0 );
			this.Controls.SetChildIndex( applyButton, 0 );
			designPanel.ResumeLayout( false );
			designPanel.PerformLayout();
			this.ResumeLayout( false );
		}
	}
}
