/*
 * Shows a small, always-on-top popup that offers to send a usage report and lets the user opt out
 * of seeing it again. Each new form registers itself in a static dictionary keyed by the active
 * PowerPoint presentation, which IsPresentationUntracked consults. The form does not take focus
 * when shown and hides itself on deactivation. Closing records a usage event and stores the
 * opt-out choice in GlobleConfig.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Common;
using App.Controls;
using ImageResources;
using Labels;
using PowerPointTools2;
using SyvoMex;
using static SyvoMex.PAHelperTool.RegistryConfig;
using Resources3;
using Telemetry.Usage;
using Presentation = Microsoft.Office.Interop.PowerPoint.Presentation;

namespace PresentationLogTips
{
	internal class LogTipForm : TitleBarForm
	{
		/// <summary>
		/// An empty dictionary answers true without querying PowerPoint; otherwise the active
		/// presentation is looked up. Any exception yields false, so failure counts as already
		/// tracked.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsPresentationUntracked()
		{
			bool result;
			try
			{
				if (LogTipForm.FormsByPresentation.Count == 0)
				{
					result = true;
				}
				else
				{
					Presentation key = PowerPointHelpers.GetActivePresentation();
					result = !LogTipForm.FormsByPresentation.ContainsKey(key);
				}
			}
			catch
			{
				result = false;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public LogTipForm()
		{
			base.Icon = ImageResources2.LoadIconResource();
			this.InitializeComponent();
			base.TopMost = true;
			// Runs after InitializeComponent, overriding its (0, 0) location, so the form starts
			// far off-screen.
			base.Location = new Point(10000, 10000);
			try
			{
				// Dictionary.Add throws on a duplicate key, and the catch swallows it, so the
				// first form registered for a presentation stays the one mapped.
				LogTipForm.FormsByPresentation.Add(PowerPointHelpers.GetActivePresentation(), this);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Returning true lets the popup appear without stealing focus from PowerPoint.
		/// </summary>
		protected override bool ShowWithoutActivation
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}

		protected override CreateParams CreateParams
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				CreateParams createParams = base.CreateParams;
				// Adds the Win32 WS_EX_COMPOSITED style (0x02000000) so child controls are painted
				// double-buffered.
				createParams.ExStyle |= 33554432;
				return createParams;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnDeactivate(EventArgs e)
		{
			this.HideWindow();
			base.OnDeactivate(e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void buttonSend_Click(object sender, EventArgs e)
		{
			PowerPointHelpers.GetInstance().SendUsageReport();
			UsageTracker.GetInstance().Record(StringTable.GetString2(150926), StringTable.GetString2(151444), StringTable.GetString2(150944), StringTable.GetString2(151454));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void buttonExit_Click(object sender, EventArgs e)
		{
			UsageTracker.GetInstance().Record(StringTable.GetString2(150926), StringTable.GetString2(151472), StringTable.GetString2(150944), StringTable.GetString2(151482));
            // Checked means don't show, so the stored flag is its inverse.
            GlobleConfig.IsShowLogtips = !this.checkBoxDontShow.Checked;
			base.buttonExit_Click(sender, e);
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

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			this.checkBoxDontShow = new AnimCheckBox();
			this.labelMessage = new DefaultLabel();
			this.buttonSend = new RoundedButton();
			this.labelTitle = new DefaultLabel();
			((ISupportInitialize)this.buttonSend).BeginInit();
			base.SuspendLayout();
			this.checkBoxDontShow.AutoSize = true;
			this.checkBoxDontShow.BackColor = Color.Transparent;
			this.checkBoxDontShow.BindData = null;
			this.checkBoxDontShow.BRectangle = true;
			this.checkBoxDontShow.Font = new Font(StringTable.GetString2(56636), 8.2f);
			this.checkBoxDontShow.ForeColor = Color.Silver;
			this.checkBoxDontShow.Location = new Point(10, 67);
			this.checkBoxDontShow.Margin = new Padding(0);
			this.checkBoxDontShow.Name = StringTable.GetString2(151500);
			this.checkBoxDontShow.Size = new Size(93, 20);
			this.checkBoxDontShow.TabIndex = 47;
			this.checkBoxDontShow.Text = StringTable.GetString2(151524);
			this.checkBoxDontShow.UseVisualStyleBackColor = true;
			this.labelMessage.Font = new Font(StringTable.GetString2(56636), 10f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.labelMessage.ForeColor = Color.Silver;
			this.labelMessage.Location = new Point(7, 37);
			this.labelMessage.Margin = new Padding(1);
			this.labelMessage.Name = StringTable.GetString2(142720);
			this.labelMessage.Padding = new Padding(1, 1, 2, 2);
			this.labelMessage.Size = new Size(250, 23);
			this.labelMessage.TabIndex = 46;
			this.labelMessage.Text = StringTable.GetString2(151540);
			this.buttonSend.AutoSize = false;
			this.buttonSend.BackColor = Color.White;
			this.buttonSend.BorderColor = Color.FromArgb(235, 94, 71);
			this.buttonSend.HoverBorderColor = Color.FromArgb(232, 112, 92);
			this.buttonSend.PressedBorderColor = Color.FromArgb(210, 88, 68);
			this.buttonSend.BorderWidth = 1;
			this.buttonSend.FillColor = Color.FromArgb(235, 94, 71);
			this.buttonSend.ButtonFont = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.buttonSend.DialogResult = DialogResult.None;
			this.buttonSend.DisabledColor = Color.FromArgb(204, 204, 204);
			this.buttonSend.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.buttonSend.ForeColor = Color.White;
			this.buttonSend.HoverColor = Color.FromArgb(232, 112, 92);
			this.buttonSend.Location = new Point(145, 61);
			this.buttonSend.Name = StringTable.GetString2(142986);
			this.buttonSend.PressedColor = Color.FromArgb(210, 88, 68);
			this.buttonSend.Radius = 2;
			this.buttonSend.ShowBorder = false;
			this.buttonSend.Size = new Size(94, 30);
			this.buttonSend.TabIndex = 45;
			this.buttonSend.TabStop = false;
			this.buttonSend.Text = StringTable.GetString2(151578);
			this.buttonSend.TextColor = Color.White;
			this.buttonSend.DisabledTextColor = Color.Gray;
			this.buttonSend.HoverTextColor = Color.White;
			this.buttonSend.Click += this.buttonSend_Click;
			this.labelTitle.Font = new Font(StringTable.GetString2(56636), 12f, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.labelTitle.ForeColor = Color.Black;
			this.labelTitle.Location = new Point(8, 10);
			this.labelTitle.Margin = new Padding(1);
			this.labelTitle.Name = StringTable.GetString2(142652);
			this.labelTitle.Padding = new Padding(1, 1, 2, 2);
			this.labelTitle.Size = new Size(109, 25);
			this.labelTitle.TabIndex = 46;
			this.labelTitle.Text = StringTable.GetString2(151590);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.White;
			base.ClientSize = new Size(247, 100);
			base.Controls.Add(this.buttonSend);
			base.Controls.Add(this.labelMessage);
			base.Controls.Add(this.labelTitle);
			base.Controls.Add(this.checkBoxDontShow);
            base.FadeDuration = 60;
			base.Location = new Point(0, 0);
			base.MinimumSize = new Size(10, 10);
			base.Name = StringTable.GetString2(151606);
			base.ShowTitleDivider = false;
			base.StartPosition = FormStartPosition.Manual;
			this.Text = "";
            base.TitleFont = new Font(StringTable.GetString2(56636), 12f, FontStyle.Bold, GraphicsUnit.Point, 134);
			base.Controls.SetChildIndex(this.checkBoxDontShow, 0);
			base.Controls.SetChildIndex(this.labelTitle, 0);
			base.Controls.SetChildIndex(this.labelMessage, 0);
			base.Controls.SetChildIndex(this.buttonSend, 0);
			((ISupportInitialize)this.buttonSend).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		/// <summary>
		/// Filled only by the constructor, one form per presentation.
		/// </summary>
		public static Dictionary<Presentation, LogTipForm> FormsByPresentation = new Dictionary<Presentation, LogTipForm>();

		private IContainer components;

		private RoundedButton buttonSend;

		private DefaultLabel labelMessage;

        private AnimCheckBox checkBoxDontShow;

		private DefaultLabel labelTitle;
	}
}
