/*
 * Shows the stored check interval converted from milliseconds to minutes and, on confirm, saves
 * the entered minutes back as milliseconds before closing with an OK result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IntervalPrompt
{
	/// <summary>时长设置</summary>
	internal class MinutesInputDialog : App.Common.TitleBarForm
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.RichTextBox richTextBox1;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private global::App.Controls.RoundedButton vRoundButton3;
		private global::Controls2.NumericUpDown2 textBox1;
		private global::Labels.DefaultLabel stationPanelTitle3;

		//`构造
		public MinutesInputDialog()
		{
			this.InitializeComponent();
			// If reading or formatting the interval throws, the error is swallowed and the
			// designer's initial text stays, e.g. 90000 ms shows as 1.5.
			try
			{
				//*换算为分钟显示
				double pTime = PowerPointTools2.PowerPointHelpers.GetCheckInterval() / 60d / 1000d;
				textBox1.Text = pTime.ToString(Resources3.StringTable.GetString2(115906));
			}
			catch { }
		}

		//确定
		private void vRoundButton3_Click(object sender, EventArgs e)
		{
			//*换算为毫秒
			int pTime =(int)(Convert.ToSingle(textBox1.Text) * 60 * 1000);
			// For example, 2.5 minutes becomes 2.5 × 60 × 1000 = 150000 ms.
			PowerPointTools2.PowerPointHelpers.SaveAppTimeout(pTime);

			// The result is set before disposing so the caller sees OK.
			this.DialogResult = DialogResult.OK;
			this.Dispose();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		#region  Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MinutesInputDialog));
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.vRoundButton3 = new global::App.Controls.RoundedButton();
			this.textBox1 = new global::Controls2.NumericUpDown2();
			this.stationPanelTitle3 = new global::Labels.DefaultLabel();
			((System.ComponentModel.ISupportInitialize)(this.vRoundButton3)).BeginInit();
			this.SuspendLayout();
			// 
			// richTextBox1
			// 
			this.richTextBox1.BackColor = System.Drawing.Color.White;
			this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.richTextBox1.Location = new System.Drawing.Point(0, 0);
			this.richTextBox1.Name = Resources3.StringTable.GetString2(222468);
			this.richTextBox1.ReadOnly = true;
			this.richTextBox1.Size = new System.Drawing.Size(298, 111);
			this.richTextBox1.TabIndex = 1;
			this.richTextBox1.Text = Resources3.StringTable.GetString2(406784);
			// 
			// vRoundButton3
			// 
			this.vRoundButton3.AutoSize = false;
			this.vRoundButton3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(58)))), ((int)(((byte)(24)))));
			this.vRoundButton3.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(115)))), ((int)(((byte)(94)))));
			this.vRoundButton3.PressedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(84)))), ((int)(((byte)(61)))));
			this.vRoundButton3.BorderWidth = ((byte)(1));
			this.vRoundButton3.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(94)))), ((int)(((byte)(71)))));
			this.vRoundButton3.ButtonFont = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F);
			this.vRoundButton3.DialogResult = System.Windows.Forms.DialogResult.None;
			this.vRoundButton3.DisabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.vRoundButton3.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F);
			this.vRoundButton3.ForeColor = System.Drawing.Color.White;
			this.vRoundButton3.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(115)))), ((int)(((byte)(94)))));
			this.vRoundButton3.Location = new System.Drawing.Point(184, 82);
			this.vRoundButton3.Name = Resources3.StringTable.GetString2(142986);
			this.vRoundButton3.PressedColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(84)))), ((int)(((byte)(61)))));
			this.vRoundButton3.Radius = 2;
			this.vRoundButton3.ShowBorder = true;
			this.vRoundButton3.Size = new System.Drawing.Size(83, 29);
			this.vRoundButton3.TabIndex = 34;
			this.vRoundButton3.TabStop = false;
			this.vRoundButton3.Text = Resources3.StringTable.GetString2(183460);
			this.vRoundButton3.TextColor = System.Drawing.Color.White;
			this.vRoundButton3.HoverTextColor = System.Drawing.Color.White;
			this.vRoundButton3.Click += new System.EventHandler(this.vRoundButton3_Click);
			// 
			// textBox1
			// 
			this.textBox1.BoundControl = null;
			this.textBox1.SetTagValue(null);
			this.textBox1.LayoutType = global::Controls2.NumericUpDown2.LayoutKind.Compact;
			this.textBox1.DecimalPlaces = ((ushort)(1));
			this.textBox1.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.textBox1.ShowUnit = true;
			this.textBox1.SetHideSelection(true);
			this.textBox1.StepSize = ((float)(0.5));
			this.textBox1.ValueType = global::App.Controls2.NumericTextBox.InputType.Decimal;
			this.textBox1.Location = new System.Drawing.Point(122, 44);
			this.textBox1.Margin = new System.Windows.Forms.Padding(1);
			this.textBox1.MaximumValue = 2147483647D;
			this.textBox1.SetMaxLength(32767);
			this.textBox1.MinimumValue = 1D;
			this.textBox1.MinimumSize = new System.Drawing.Size(0, 18);
			this.textBox1.MixedState = false;
			this.textBox1.SetMultiline(true);
			this.textBox1.Name = Resources3.StringTable.GetString2(220940);
			this.textBox1.Size = new System.Drawing.Size(145, 20);
			this.textBox1.UnitSuffix = Resources3.StringTable.GetString2(406934);
			this.textBox1.TabIndex = 33;
			this.textBox1.Text = Resources3.StringTable.GetString2(71912);
			this.textBox1.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Right);
			this.textBox1.TextColor = System.Drawing.SystemColors.WindowText;
			// 
			// stationPanelTitle3
			// 
			this.stationPanelTitle3.BackColor = System.Drawing.Color.Transparent;
			this.stationPanelTitle3.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F);
			this.stationPanelTitle3.Location = new System.Drawing.Point(17, 45);
			this.stationPanelTitle3.Name = Resources3.StringTable.GetString2(142720);
			this.stationPanelTitle3.Size = new System.Drawing.Size(108, 17);
			this.stationPanelTitle3.TabIndex = 32;
			this.stationPanelTitle3.Text = Resources3.StringTable.GetString2(406944);
			// 
			// MinutesInputDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(Resources3.StringTable.GetString2(182708))));
			this.ClientSize = new System.Drawing.Size(308, 129);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.vRoundButton3);
			this.Controls.Add(this.stationPanelTitle3);
			this.Location = new System.Drawing.Point(0, 0);
			this.Margin = new System.Windows.Forms.Padding(1);
			this.Name = Resources3.StringTable.GetString2(406966);
			this.Text = Resources3.StringTable.GetString2(407006);
			this.Controls.SetChildIndex(this.stationPanelTitle3, 0);
			this.Controls.SetChildIndex(this.vRoundButton3, 0);
			this.Controls.SetChildIndex(this.textBox1, 0);
			((System.ComponentModel.ISupportInitialize)(this.vRoundButton3)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
