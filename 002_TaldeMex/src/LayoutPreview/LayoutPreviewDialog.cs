/*
 * Shows a small always-on-top popup that, when confirmed, switches the current animation to the
 * personal smart layout target and asks that pane to preview everything. One instance is cached in
 * a static field and rebuilt once disposed. The form is shown without taking focus and is placed
 * far off screen until moved. Losing activation hides it, and either button sets a dialog result
 * and disposes it, so the next GetInstance call builds a new form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Animation.Shared;
using App.Common;
using App.Controls;
using ImageResources;
using Labels;
using PowerPointTools2;
using SyvoMex;

namespace LayoutPreview
{
	internal class LayoutPreviewDialog : TitleBarForm
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static LayoutPreviewDialog GetInstance()
		{
			// Both button handlers dispose the form, so a disposed cache is replaced rather than
			// returned.
			if (_instance == null || _instance.IsDisposed)
			{
				_instance = new LayoutPreviewDialog();
			}
			return _instance;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private LayoutPreviewDialog()
		{
			Icon = ImageResources2.LoadIconResource();
			InitializeComponent();
			TopMost = true;
			// Runs after InitializeComponent, so it overrides the 0,0 location set there.
			Location = new Point(10000, 10000);
		}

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
				createParams.ExStyle |= 33554432;
				return createParams;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnDeactivate(EventArgs e)
		{
			HideWindow();
			base.OnDeactivate(e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void buttonOk_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.OK;
			// The presentation is activated for the personal smart layout target before the pane
			// for that type is looked up.
			AnimationStore.CurrentAnimation.ActivePresentation(WindowKind.ActivationTarget.PersonalSmartLayout, PowerPointHelpers.GetActivePresentation());
			Type typeFromHandle = typeof(TaldeMex.PersonalSmartLayout.PersonalSmartLayoutLib);
			PocketCustomTaskPane activePane = AnimationStore.CurrentAnimation.GetActivePane(typeFromHandle);
			// With no pane, or a pane hosting another control, nothing is previewed but the dialog
			// still closes.
			if (activePane != null)
			{
				TaldeMex.PersonalSmartLayout.PersonalSmartLayoutLib personalSmartLayoutLib = activePane.Control as TaldeMex.PersonalSmartLayout.PersonalSmartLayoutLib;
				if (personalSmartLayoutLib != null)
				{
					personalSmartLayoutLib.PreviewAll();
				}
			}
			base.Dispose();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void buttonExit_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.No;
			base.Dispose();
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
			this.labelMessage = new DefaultLabel();
			this.buttonOk = new RoundedButton();
			this.labelTitle = new DefaultLabel();
			((ISupportInitialize)this.buttonOk).BeginInit();
			base.SuspendLayout();
			this.ExitButton.FlatAppearance.BorderColor = Color.White;
			this.ExitButton.FlatAppearance.BorderSize = 0;
			this.ExitButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
			this.ExitButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
			this.labelMessage.AutoSize = false;
			this.labelMessage.Font = new Font(Resources3.StringTable.GetString2(65752), 10f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.labelMessage.ForeColor = Color.Silver;
			this.labelMessage.Location = new Point(19, 47);
			this.labelMessage.Margin = new Padding(1);
			this.labelMessage.Name = Resources3.StringTable.GetString2(142720);
			this.labelMessage.Padding = new Padding(1, 1, 2, 2);
			this.labelMessage.Size = new Size(326, 81);
			this.labelMessage.TabIndex = 46;
			this.labelMessage.Text = Resources3.StringTable.GetString2(142856);
			this.labelMessage.TextAlign = ContentAlignment.MiddleLeft;
			this.buttonOk.AutoSize = false;
			this.buttonOk.BackColor = Color.White;
			this.buttonOk.BorderColor = Color.FromArgb(235, 94, 71);
			this.buttonOk.HoverBorderColor = Color.FromArgb(232, 112, 92);
			this.buttonOk.PressedBorderColor = Color.FromArgb(210, 88, 68);
			this.buttonOk.BorderWidth = 1;
			this.buttonOk.FillColor = Color.FromArgb(235, 94, 71);
			this.buttonOk.ButtonFont = new Font(Resources3.StringTable.GetString2(65752), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.buttonOk.DialogResult = DialogResult.None;
			this.buttonOk.DisabledColor = Color.FromArgb(204, 204, 204);
			this.buttonOk.Font = new Font(Resources3.StringTable.GetString2(65752), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.buttonOk.ForeColor = Color.White;
			this.buttonOk.HoverColor = Color.FromArgb(232, 112, 92);
			this.buttonOk.Location = new Point(251, 132);
			this.buttonOk.Name = Resources3.StringTable.GetString2(142986);
			this.buttonOk.PressedColor = Color.FromArgb(210, 88, 68);
			this.buttonOk.Radius = 2;
			this.buttonOk.ShowBorder = false;
			this.buttonOk.Size = new Size(94, 30);
			this.buttonOk.TabIndex = 45;
			this.buttonOk.TabStop = false;
			this.buttonOk.Text = Resources3.StringTable.GetString2(143000);
			this.buttonOk.TextColor = Color.White;
			this.buttonOk.DisabledTextColor = Color.Gray;
			this.buttonOk.HoverTextColor = Color.White;
			this.buttonOk.Click += this.buttonOk_Click;
			this.labelTitle.Font = new Font(Resources3.StringTable.GetString2(65752), 12f, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.labelTitle.ForeColor = Color.Black;
			this.labelTitle.Location = new Point(18, 10);
			this.labelTitle.Margin = new Padding(1);
			this.labelTitle.Name = Resources3.StringTable.GetString2(142652);
			this.labelTitle.Padding = new Padding(1, 1, 2, 2);
			this.labelTitle.Size = new Size(109, 25);
			this.labelTitle.TabIndex = 46;
			this.labelTitle.Text = Resources3.StringTable.GetString2(143010);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.White;
			base.ClientSize = new Size(357, 172);
			base.Controls.Add(this.buttonOk);
			base.Controls.Add(this.labelMessage);
			base.Controls.Add(this.labelTitle);
			this.FadeDuration = 60;
			base.Location = new Point(0, 0);
			base.MinimumSize = new Size(10, 10);
			base.Name = Resources3.StringTable.GetString2(143026);
			this.ShowTitleDivider = false;
			base.StartPosition = FormStartPosition.Manual;
			this.Text = "";
			this.TitleFont = new Font(Resources3.StringTable.GetString2(65752), 12f, FontStyle.Bold, GraphicsUnit.Point, 134);
			base.Controls.SetChildIndex(this.labelTitle, 0);
			base.Controls.SetChildIndex(this.labelMessage, 0);
			base.Controls.SetChildIndex(this.buttonOk, 0);
			((ISupportInitialize)this.buttonOk).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private static LayoutPreviewDialog _instance;

		private IContainer components;

		private RoundedButton buttonOk;

		private DefaultLabel labelMessage;

		private DefaultLabel labelTitle;
	}
}
