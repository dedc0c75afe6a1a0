using System.Runtime.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Hashing;
using Microsoft.Win32;
using PowerPointTools2;
using RegistryAccess;

namespace UpdateDialogs {
	internal class UpdateNoticeForm : App.Common.TitleBarForm {
		// Fields
		private App.Controls.RoundedButton updateButton;
		private App.Layout.DesignPanel messagePanel;
		private Labels.DefaultLabel messageLabel;

		// Methods
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Font ButtonFont() {
			return this.messageLabel.Font;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Labels.DefaultLabel ActionButton() {
			return this.messageLabel;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UpdateNoticeForm() {
			this.InitializeComponent();
		}

		/// <summary>
		/// On first click the default identifier is stored encoded under the current user's
		/// registry key. Later clicks read and decode the stored value instead, so the link keeps
		/// using whatever was saved first.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateButton_Click(object sender, EventArgs e) {
			string text = Resources3.StringTable.GetString2(159278);
			RegistryHelper instance = RegistryHelper.GetInstance();
			if (!instance.ValueExists(Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(159300))) {
				instance.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(159300), FileHashHelper.Encode(text), RegistryValueKind.String);
			} else {
				text = FileHashHelper.Decode(instance.GetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(159300)));
			}
			base.Dispose();
			Process.Start(string.Format(Resources3.StringTable.GetString2(159316), text));
			this.DialogResult = DialogResult.OK;
			// The presentation window is reactivated only when AutoHide is set.
			if (this.AutoHide) {
				PowerPointHelpers.GetPowerPointApp().Activate();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent() {
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(UpdateNoticeForm));
			this.messageLabel = new Labels.DefaultLabel();
			this.updateButton = new App.Controls.RoundedButton();
			this.messagePanel = new App.Layout.DesignPanel();
			((ISupportInitialize)this.updateButton).BeginInit();
			this.messagePanel.SuspendLayout();
			base.SuspendLayout();
			this.ExitButton.FlatAppearance.BorderColor = Color.White;
			this.ExitButton.FlatAppearance.BorderSize = 0;
			this.ExitButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
			this.ExitButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
			this.messageLabel.Dock = DockStyle.Fill;
			this.messageLabel.Font = new Font(Resources3.StringTable.GetString2(56636), 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.messageLabel.ForeColor = Color.Black;
			this.messageLabel.Location = new Point(1, 1);
			this.messageLabel.Margin = new Padding(1);
			this.messageLabel.Name = Resources3.StringTable.GetString2(348652);
			this.messageLabel.Padding = new Padding(1, 1, 2, 2);
			this.messageLabel.Size = new Size(838, 23);
			this.messageLabel.TabIndex = 28;
			this.messageLabel.Text = Resources3.StringTable.GetString2(348672);
			this.messageLabel.TextAlign = ContentAlignment.MiddleLeft;
			this.updateButton.AutoSize = false;
			this.updateButton.BorderColor = Color.FromArgb(255, 58, 24);
			this.updateButton.HoverBorderColor = Color.FromArgb(255, 99, 71);
			this.updateButton.PressedBorderColor = Color.FromArgb(255, 99, 71);
			this.updateButton.BorderWidth = 1;
			this.updateButton.FillColor = Color.FromArgb(235, 94, 71);
			this.updateButton.ButtonFont = new Font(Resources3.StringTable.GetString2(255898), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.updateButton.DialogResult = DialogResult.None;
			this.updateButton.DisabledColor = Color.FromArgb(204, 204, 204);
			this.updateButton.Font = new Font(Resources3.StringTable.GetString2(255898), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.updateButton.HoverColor = Color.FromArgb(255, 99, 71);
			this.updateButton.Location = new Point(364, 117);
			this.updateButton.Margin = new Padding(0);
			this.updateButton.Name = Resources3.StringTable.GetString2(142986);
			this.updateButton.PressedColor = Color.FromArgb(230, 70, 41);
			this.updateButton.Radius = 2;
			this.updateButton.ShowBorder = false;
			this.updateButton.Size = new Size(81, 30);
			this.updateButton.TabIndex = 29;
			this.updateButton.TabStop = false;
			this.updateButton.Text = Resources3.StringTable.GetString2(159222);
			this.updateButton.TextColor = Color.White;
			this.updateButton.DisabledTextColor = Color.Gray;
			this.updateButton.HoverTextColor = Color.White;
			this.updateButton.Click += this.UpdateButton_Click;
			this.messagePanel.BackColor = Color.White;
			this.messagePanel.DrawBottomLine = true;
			this.messagePanel.BorderColor = Color.FromArgb(224, 224, 224);
			this.messagePanel.DrawLeftLine = false;
			this.messagePanel.DrawRightLine = false;
			this.messagePanel.DrawTopLine = false;
			this.messagePanel.ShowBorder = false;
			this.messagePanel.BorderWidth = 2;
			this.messagePanel.Controls.Add(this.messageLabel);
			this.messagePanel.Location = new Point(18, 55);
			this.messagePanel.Margin = new Padding(1);
			this.messagePanel.Name = Resources3.StringTable.GetString2(229232);
			this.messagePanel.BottomBorderOffset = 0;
			this.messagePanel.RightBorderOffset = 0;
			this.messagePanel.Padding = new Padding(1);
			this.messagePanel.Size = new Size(448, 52);
			this.messagePanel.TabIndex = 31;
			base.AcceptButton = this.updateButton;
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.BackColor = Color.White;
			base.BackgroundImage = (Image)componentResourceManager.GetObject(Resources3.StringTable.GetString2(182708));
			base.ClientSize = new Size(475, 161);
			base.Controls.Add(this.messagePanel);
			base.Controls.Add(this.updateButton);
			base.Location = new Point(0, 0);
			base.Name = Resources3.StringTable.GetString2(348794);
			this.Text = Resources3.StringTable.GetString2(159210);
			base.Controls.SetChildIndex(this.updateButton, 0);
			base.Controls.SetChildIndex(this.messagePanel, 0);
			((ISupportInitialize)this.updateButton).EndInit();
			this.messagePanel.ResumeLayout(false);
			this.messagePanel.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
