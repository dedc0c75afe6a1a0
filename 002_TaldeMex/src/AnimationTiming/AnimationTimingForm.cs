/*
 * Shows one shared tool window that scales the slide advance timings of the active PowerPoint
 * presentation by a percentage and can replace its background music. ShowToolbar is the entry
 * point. It may hand off to AnimationTextForm depending on the tags of the first selected slide.
 * Otherwise it creates the single instance under a lock, and on reopening it loads the
 * presentation's current advance-time percent into the slider. OnApplyClick consumes the slider
 * value and the chosen music path, and afterClose resets both.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using SyvoMex;
using SyvoMex.PocketControls.PaButton;
using App.Common;
using App.Layout;
using Bootstrap;
using Labels;
using PowerPointTools2;
using PresentationFlashExport;
using Resources3;
using SlideTextEditor2;
using SliderControls2;
using Telemetry.Usage;
using Font = System.Drawing.Font;

namespace AnimationTiming
{
	internal class AnimationTimingForm : TitleBarForm
	{
		private static AnimationTimingForm instance;

		private static object syncRoot;

		private List<string> scaledPresentations;

		private string musicFilePath;

		private IContainer components;

		private TrackSlider speedSlider;

		private DefaultLabel speedLabel;

		private DefaultLabel musicLabel;

		private PaStyleButton chooseMusicButton;

		private AnimCheckBox musicOptionCheckBox;

		private PaStyleButton applyButton;

		private DefaultLabel percentLabel;

		private DesignPanel contentPanel;

		private DefaultLabel suffixLabel;

		internal static void ShowToolbar()
		{
			Slide slide;
			if (PowerPointHelpers.HasSelectedSlides(null))
			{
				// PowerPoint collections are 1-based, so index 1 is the first selected slide; the
				// text form is shown instead when this slide carries neither tag.
				slide = PowerPointHelpers.GetSelectedSlides()[1];
				if (!PowerPointHelpers.SlideHasTag(slide, StringTable.GetString2(196554)) && !PowerPointHelpers.SlideHasTag(slide, StringTable.GetString2(196596)))
				{
					AnimationTextForm.ShowForm();
					return;
				}
			}
			// Only the lazy creation of the shared instance is locked; syncRoot is created by the
			// static constructor.
			bool lockTaken = false;
			object lockObject = null;
			try
			{
				Monitor.Enter(lockObject = syncRoot, ref lockTaken);
				if (instance == null)
				{
					instance = new AnimationTimingForm();
					Point point = PowerPointHelpers.GetActiveWindowCenter();
					instance.Location = new Point(point.X - instance.Width / 2, point.Y - instance.Height / 2);
					instance.TopMost = true;
					instance.CanClose = false;
					instance.RestoreWindow();
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(lockObject);
				}
			}
			// An already visible window is just brought forward and keeps its slider value; a
			// hidden one is restored and its slider reloaded from the active presentation.
			if (instance.Visible)
			{
				instance.BringToFront();
				return;
			}
			instance.RestoreWindow();
			Presentation presentation = PowerPointHelpers.GetActivePresentation();
			if (presentation != null)
			{
				instance.speedSlider.Value = FlashExporter.GetAdvanceTimePercent(presentation);
			}
		}

		private AnimationTimingForm()
		{
			StartupHelper.EnsureInitialized();
			scaledPresentations = new List<string>();
			musicFilePath = string.Empty;
			InitializeComponent();
			WireEvents();
		}

		protected override void afterClose()
		{
			base.afterClose();
			// Resetting here means a reopened window starts with no music pending and a slider at
			// 100 until ShowToolbar loads the presentation's value.
			musicFilePath = string.Empty;
			speedSlider.Value = 100;
		}

		private void WireEvents()
		{
			chooseMusicButton.Click += OnChooseMusicClick;
			applyButton.Click += OnApplyClick;
			speedSlider.ValueChanged += OnSpeedChanged;
		}

		private void OnSpeedChanged(object sender, EventArgs e)
		{
			percentLabel.Text = string.Format(StringTable.GetString2(184454), speedSlider.Value);
		}

		private void OnApplyClick(object sender, EventArgs e)
		{
			UsageTracker.GetInstance().Record(StringTable.GetString2(197150), StringTable.GetString2(198642), StringTable.GetString2(59078), StringTable.GetString2(198652));
			Presentation presentation = PowerPointHelpers.GetActivePresentation();
			if (presentation != null)
			{
				// Music is replaced only when the chosen path names an existing file; clearing the
				// path afterwards stops a later Apply from replacing it again unless a new file is
				// picked.
				if (File.Exists(musicFilePath))
				{
					FlashExporter.ReplaceBackgroundMusic(presentation, musicFilePath, musicOptionCheckBox.Checked);
					musicFilePath = string.Empty;
				}
				// Scaling is skipped only for a presentation not yet recorded by name while the
				// slider is at 100; once its name is recorded, every Apply scales it, even at 100.
				bool notYetScaled = !scaledPresentations.Contains(presentation.Name);
				if (!notYetScaled || speedSlider.Value != 100)
				{
					if (notYetScaled)
					{
						scaledPresentations.Add(presentation.Name);
					}
					// The slider range of 10 to 400 maps to 0.1 to 4.0; for example, 150 gives
					// 1.5f.
					float percent = speedSlider.Value / 100f;
					FlashExporter.ScaleAdvanceTimes(presentation, percent, false);
				}
			}
		}

		private void OnChooseMusicClick(object sender, EventArgs e)
		{
			UsageTracker.GetInstance().Record(StringTable.GetString2(197150), StringTable.GetString2(198676), StringTable.GetString2(59078), StringTable.GetString2(198686));
			OpenFileDialog openFileDialog = new OpenFileDialog();
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				// Cancelling the dialog keeps any earlier path.
				musicFilePath = openFileDialog.FileName;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			speedSlider = new TrackSlider();
			speedLabel = new DefaultLabel();
			musicLabel = new DefaultLabel();
			chooseMusicButton = new PaStyleButton();
			musicOptionCheckBox = new AnimCheckBox();
			applyButton = new PaStyleButton();
			percentLabel = new DefaultLabel();
			contentPanel = new DesignPanel();
			suffixLabel = new DefaultLabel();
			contentPanel.SuspendLayout();
			SuspendLayout();
			ExitButton.FlatAppearance.BorderColor = Color.White;
			ExitButton.FlatAppearance.BorderSize = 0;
			ExitButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
			ExitButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
			speedSlider.BackColor = Color.Transparent;
			speedSlider.BarInnerColor = Color.FromArgb(209, 209, 209);
			speedSlider.BarOuterColor = Color.FromArgb(209, 209, 209);
			speedSlider.BarPenColor = Color.White;
			speedSlider.BarTexture = null;
			speedSlider.BorderRoundRectSize = new Size(8, 8);
			speedSlider.Style = TrackSlider.SliderStyle.Custom;
			speedSlider.ElapsedInnerColor = Color.FromArgb(219, 92, 70);
			speedSlider.ElapsedOuterColor = Color.FromArgb(219, 92, 70);
			speedSlider.LargeChange = 5u;
			speedSlider.Location = new Point(164, 17);
			speedSlider.Maximum = 400;
			speedSlider.Minimum = 10;
			speedSlider.Name = StringTable.GetString2(198710);
			speedSlider.RightToLeft = RightToLeft.No;
			speedSlider.Size = new Size(167, 18);
			speedSlider.SmallChange = 1u;
			speedSlider.TabIndex = 88;
			speedSlider.ThumbInnerColor = Color.FromArgb(164, 164, 164);
			speedSlider.ThumbOuterColor = Color.Gray;
			speedSlider.ThumbPenColor = Color.White;
			speedSlider.ThumbRoundRectSize = new Size(6, 6);
			speedSlider.ThumbSize = new System.Drawing.Size(8, 8);
			speedSlider.TrackHeight = 6;
			speedSlider.Value = 100;
			speedLabel.BackColor = Color.Transparent;
			speedLabel.Font = new Font(StringTable.GetString2(65752), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
			speedLabel.ForeColor = Color.Black;
			speedLabel.Location = new Point(24, 19);
			speedLabel.Name = StringTable.GetString2(142652);
			speedLabel.Size = new Size(134, 17);
			speedLabel.TabIndex = 89;
			speedLabel.Text = StringTable.GetString2(198734);
			speedLabel.TextAlign = ContentAlignment.MiddleLeft;
			musicLabel.BackColor = Color.Transparent;
			musicLabel.Font = new Font(StringTable.GetString2(65752), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
			musicLabel.ForeColor = Color.Black;
			musicLabel.Location = new Point(25, 57);
			musicLabel.Name = StringTable.GetString2(142720);
			musicLabel.Size = new Size(59, 17);
			musicLabel.TabIndex = 89;
			musicLabel.Text = StringTable.GetString2(198766);
			musicLabel.TextAlign = ContentAlignment.MiddleLeft;
			chooseMusicButton.ButtonStyle = PaStyleButton.PaButtonStyle.WhiteBlack;
			chooseMusicButton.Location = new Point(89, 53);
			chooseMusicButton.Name = StringTable.GetString2(198780);
			chooseMusicButton.RoundCorner = false;
			chooseMusicButton.Size = new Size(116, 24);
			chooseMusicButton.TabIndex = 90;
			chooseMusicButton.Text = StringTable.GetString2(192130);
			musicOptionCheckBox.AutoSize = true;
			musicOptionCheckBox.BackColor = Color.Transparent;
			musicOptionCheckBox.BindData = null;
			musicOptionCheckBox.BRectangle = true;
			musicOptionCheckBox.Font = new Font(StringTable.GetString2(65752), 9f);
			musicOptionCheckBox.Location = new Point(217, 54);
			musicOptionCheckBox.Name = StringTable.GetString2(198812);
			musicOptionCheckBox.Size = new Size(99, 21);
			musicOptionCheckBox.TabIndex = 91;
			musicOptionCheckBox.Text = StringTable.GetString2(198838);
			musicOptionCheckBox.UseVisualStyleBackColor = false;
			applyButton.Location = new Point(331, 97);
			applyButton.Name = StringTable.GetString2(191894);
			applyButton.Size = new Size(84, 29);
			applyButton.TabIndex = 90;
			applyButton.Text = StringTable.GetString2(198854);
			percentLabel.BackColor = Color.Transparent;
			percentLabel.Font = new Font(StringTable.GetString2(65752), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
			percentLabel.ForeColor = Color.Black;
			percentLabel.Location = new Point(337, 18);
			percentLabel.Name = StringTable.GetString2(142686);
			percentLabel.Size = new Size(40, 17);
			percentLabel.TabIndex = 89;
			percentLabel.Text = StringTable.GetString2(198866);
			percentLabel.TextAlign = ContentAlignment.MiddleLeft;
			contentPanel.DrawBottomLine = true;
			contentPanel.BorderColor = Color.FromArgb(216, 216, 216);
			contentPanel.DrawLeftLine = true;
			contentPanel.DrawRightLine = true;
			contentPanel.DrawTopLine = true;
			contentPanel.ShowBorder = false;
			contentPanel.BorderWidth = 2;
			contentPanel.Controls.Add(speedLabel);
			contentPanel.Controls.Add(musicOptionCheckBox);
			contentPanel.Controls.Add(speedSlider);
			contentPanel.Controls.Add(applyButton);
			contentPanel.Controls.Add(suffixLabel);
			contentPanel.Controls.Add(percentLabel);
			contentPanel.Controls.Add(chooseMusicButton);
			contentPanel.Controls.Add(musicLabel);
			contentPanel.VerticalLines = StringTable.GetString2(198878);
			contentPanel.HorizontalLines = StringTable.GetString2(198924);
			contentPanel.Dock = DockStyle.Fill;
			contentPanel.Location = new Point(0, 31);
			contentPanel.Name = StringTable.GetString2(144194);
			contentPanel.BottomBorderOffset = 0;
			contentPanel.RightBorderOffset = 0;
			contentPanel.Size = new Size(440, 150);
			contentPanel.TabIndex = 92;
			suffixLabel.BackColor = Color.Transparent;
			suffixLabel.Font = new Font(StringTable.GetString2(65752), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
			suffixLabel.ForeColor = Color.Black;
			suffixLabel.Location = new Point(380, 18);
			suffixLabel.Name = StringTable.GetString2(132726);
			suffixLabel.Size = new Size(40, 17);
			suffixLabel.TabIndex = 89;
			suffixLabel.Text = StringTable.GetString2(198962);
			suffixLabel.TextAlign = ContentAlignment.MiddleLeft;
			AutoScaleDimensions = new SizeF(6f, 12f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(440, 181);
			Controls.Add(contentPanel);
			Location = new Point(0, 0);
			Name = StringTable.GetString2(198974);
			Text = StringTable.GetString2(198996);
			Controls.SetChildIndex(contentPanel, 0);
			contentPanel.ResumeLayout(false);
			contentPanel.PerformLayout();
			ResumeLayout(false);
		}

		/// <summary>
		/// Runs before any static member is used, so syncRoot exists when ShowToolbar locks on it.
		/// </summary>
		static AnimationTimingForm()
		{
			StartupHelper.EnsureInitialized();
			instance = null;
			syncRoot = new object();
		}
	}
}
