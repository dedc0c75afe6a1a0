/*
 * Runs a five-page guide window with hidden tab headers. The button on each page, and a click on
 * the tab control itself, go to OnNextClick. It moves forward one page, or back one page while
 * Ctrl is held. On the last page it also opens the text import form and closes this window. The
 * restart button jumps back to the first page. The second page shows an animation that loads
 * asynchronously from a configured URL. Its size mode changes once loading completes.
 */
using System;
using System.Windows.Forms;
using App.Animation.Shared;
using App.Images;
using ButtonControls2;
using FormLibrary;
using PowerPointTools2;
using SyvoMex.PAHelperTool;
using SlideTextImporter;
using StyledTabControls;
namespace GuideWindows
{
	internal class GuideForm : BackdropForm
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public GuideForm()
		{
			InitializeComponent();
			// InitializeComponent sets ShowItems to true, so this line must follow it to hide the
			// headers; page changes then come only through SelectStep.
			guideTabs.ShowItems = false;
			animationPicture.SizeMode = PictureBoxSizeMode.CenterImage;
			// LoadAsync returns before the image arrives, so the InitialImage stays centered until
			// OnAnimationLoadCompleted switches to Zoom.
			animationPicture.LoadAsync(RegistryConfig.MellaDex.UserGuideMonkeyAnimGifURL);
			AfterInitialize();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			base.OnClosing(e);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void AfterInitialize()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SelectStep(int index)
		{
			guideTabs.SelectedIndex = index;
		}

		protected override CreateParams CreateParams
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				CreateParams result = base.CreateParams;
				// ORs one more class-style bit into the base parameters so that the styles already
				// set are kept.
				result.ClassStyle |= 131072; 
				return result;
			}
		}

		protected override bool ShowWithoutActivation
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Lets the guide appear without taking focus from the window that is active.
				return true;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnNextClick(object sender, EventArgs e)
		{
			int index = guideTabs.SelectedIndex;
			// SelectedIndex is -1 when no page is selected; treating it as 0 makes the next step
			// land on the second page.
			if (index == -1)
			{
				index = 0;
			}
			// On the last page the import form opens and this form closes. The step logic below
			// still runs afterward, and there it finds no later page.
			if (guideTabs.SelectedTab == returnPage)
			{
				TextImportForm importForm = new TextImportForm();
				System.Drawing.Point center = PowerPointHelpers.GetActiveWindowCenter();
				// Centers the import form on the active window: a center of (800, 500) and a
				// 400x300 form give a location of (600, 350).
				importForm.Location = new System.Drawing.Point(center.X - importForm.Width / 2, center.Y - importForm.Height / 2);
				// The import form is owned by the current animation's application window, not by
				// this guide, because this guide is about to close.
				BackdropForm.WindowHandleWrapper owner = new BackdropForm.WindowHandleWrapper(AnimationStore.CurrentAnimation.AppHandle);
				importForm.Show(owner);
				Close();
			}
			if (PowerPointHelpers.IsControlPressed())
			{
				// With Ctrl held on the first page, index is 0 and nothing changes.
				if (index != 0)
				{
					SelectStep(index - 1);
				}
			}
			else if (index + 1 < guideTabs.TabCount)
			{
				// Stops at the end: with TabCount 5 and index 4, the check 5 < 5 fails and the
				// page stays.
				SelectStep(index + 1);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnRestartClick(object sender, EventArgs e)
		{
			SelectStep(0);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnCloseClick(object sender, EventArgs e)
		{
			Close();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnAnimationLoadCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
		{
			// Scales the loaded animation to fit the 825x334 cell.
			animationPicture.SizeMode = PictureBoxSizeMode.Zoom;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			toolTip = new System.Windows.Forms.ToolTip(components);
			guideTabs = new StyledTabControl();
			webPage = new System.Windows.Forms.TabPage();
			webLayout = new System.Windows.Forms.TableLayoutPanel();
			webPicture = new System.Windows.Forms.PictureBox();
			webButtonLayout = new System.Windows.Forms.TableLayoutPanel();
			webButton = new StatefulButton();
			webFooterLayout = new System.Windows.Forms.TableLayoutPanel();
			browserPage = new System.Windows.Forms.TabPage();
			browserLayout = new System.Windows.Forms.TableLayoutPanel();
			browserButtonLayout = new System.Windows.Forms.TableLayoutPanel();
			browserButton = new StatefulButton();
			animationPicture = new System.Windows.Forms.PictureBox();
			browserHintPicture = new System.Windows.Forms.PictureBox();
			docsPage = new System.Windows.Forms.TabPage();
			docsLayout = new System.Windows.Forms.TableLayoutPanel();
			docsPicture = new System.Windows.Forms.PictureBox();
			docsButtonLayout = new System.Windows.Forms.TableLayoutPanel();
			docsButton = new StatefulButton();
			tutorialPage = new System.Windows.Forms.TabPage();
			tutorialLayout = new System.Windows.Forms.TableLayoutPanel();
			tutorialPicture = new System.Windows.Forms.PictureBox();
			tutorialButtonLayout = new System.Windows.Forms.TableLayoutPanel();
			tutorialButton = new StatefulButton();
			returnPage = new System.Windows.Forms.TabPage();
			returnLayout = new System.Windows.Forms.TableLayoutPanel();
			returnPicture = new System.Windows.Forms.PictureBox();
			returnButtonLayout = new System.Windows.Forms.TableLayoutPanel();
			returnButton = new StatefulButton();
			restartLayout = new System.Windows.Forms.TableLayoutPanel();
			restartButton = new StatefulButton();
			guideTabs.SuspendLayout();
			webPage.SuspendLayout();
			webLayout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)webPicture).BeginInit();
			webButtonLayout.SuspendLayout();
			browserPage.SuspendLayout();
			browserLayout.SuspendLayout();
			browserButtonLayout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)animationPicture).BeginInit();
			((System.ComponentModel.ISupportInitialize)browserHintPicture).BeginInit();
			docsPage.SuspendLayout();
			docsLayout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)docsPicture).BeginInit();
			docsButtonLayout.SuspendLayout();
			tutorialPage.SuspendLayout();
			tutorialLayout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)tutorialPicture).BeginInit();
			tutorialButtonLayout.SuspendLayout();
			returnPage.SuspendLayout();
			returnLayout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)returnPicture).BeginInit();
			returnButtonLayout.SuspendLayout();
			restartLayout.SuspendLayout();
			SuspendLayout();
			guideTabs.AutoAdjustWidth = true;
			guideTabs.Controls.Add(webPage);
			guideTabs.Controls.Add(browserPage);
			guideTabs.Controls.Add(docsPage);
			guideTabs.Controls.Add(tutorialPage);
			guideTabs.Controls.Add(returnPage);
			guideTabs.Dock = System.Windows.Forms.DockStyle.Fill;
			guideTabs.ItemSize = new System.Drawing.Size(126, 15);
			guideTabs.SetItemOffset(0);
			guideTabs.SetLeftPadding(0);
			guideTabs.Location = new System.Drawing.Point(0, 0);
			guideTabs.Margin = new System.Windows.Forms.Padding(0);
			guideTabs.MinItemWidth = 20;
			guideTabs.Name = "showGuide";
			guideTabs.SelectedIndex = 0;
			guideTabs.SelectedTabFont = new System.Drawing.Font("PingFang SC", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)134);
			guideTabs.ShowBorder = false;
			guideTabs.Size = new System.Drawing.Size(1000, 720);
			guideTabs.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
			guideTabs.BottomBorderColor = System.Drawing.Color.Red;
			guideTabs.BottomBorderLeftMargin = 0;
			guideTabs.BottomBorderWidth = 0;
			guideTabs.BottomBorderRightMargin = 0;
			guideTabs.ItemsSelectable = false;
			guideTabs.ControlBackColor = System.Drawing.Color.FromArgb(90, 90, 90);
			guideTabs.SeparatorColor = System.Drawing.Color.FromArgb(90, 90, 90);
			guideTabs.TabIndex = 1;
			guideTabs.ItemBorderColor = System.Drawing.Color.FromArgb(90, 90, 90);
			guideTabs.SelectedItemBorderColor = System.Drawing.Color.FromArgb(90, 90, 90);
			guideTabs.SeparatorMargin = 1;
			guideTabs.ShowBottomBorder = false;
			guideTabs.ShowItems = true;
			guideTabs.ShowSelectionLine = false;
			guideTabs.SelectionLineColor = System.Drawing.Color.OrangeRed;
			guideTabs.ShowCenterLine = false;
			guideTabs.SeparatorWidth = 3f;
			guideTabs.TagBackColor = System.Drawing.Color.Black;
			guideTabs.TagSelectedBackColor = System.Drawing.Color.YellowGreen;
			guideTabs.TagSelectedTextColor = System.Drawing.Color.SaddleBrown;
			guideTabs.TagTextColor = System.Drawing.Color.White;
			guideTabs.TabPageLineLeftMargin = 30;
			guideTabs.TabPageLineRightMargin = 0;
			guideTabs.TabPageLineColor = System.Drawing.Color.Red;
			guideTabs.TabPageLineWidth = 0;
			guideTabs.TextSpacing = 6;
			guideTabs.Click += OnNextClick;
			webPage.BackColor = System.Drawing.Color.FromArgb(90, 90, 90);
			webPage.Controls.Add(webLayout);
			webPage.Location = new System.Drawing.Point(4, 19);
			webPage.Margin = new System.Windows.Forms.Padding(0);
			webPage.Name = "web";
			webPage.Size = new System.Drawing.Size(992, 697);
			webPage.TabIndex = 0;
			webPage.Text = "web";
			webLayout.ColumnCount = 3;
			webLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
			webLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 332f));
			webLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
			webLayout.Controls.Add(webPicture, 1, 1);
			webLayout.Controls.Add(webButtonLayout, 1, 3);
			webLayout.Controls.Add(webFooterLayout, 1, 5);
			webLayout.Dock = System.Windows.Forms.DockStyle.Fill;
			webLayout.Location = new System.Drawing.Point(0, 0);
			webLayout.Margin = new System.Windows.Forms.Padding(0);
			webLayout.Name = "tableLayoutPanel2";
			webLayout.RowCount = 7;
			webLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 52.68139f));
			webLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 164f));
			webLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 47f));
			webLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 59f));
			webLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23f));
			webLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15f));
			webLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 47.31861f));
			webLayout.Size = new System.Drawing.Size(992, 697);
			webLayout.TabIndex = 1;
			webPicture.Dock = System.Windows.Forms.DockStyle.Fill;
			webPicture.Image = ImageResources2.LoadImage61();
			webPicture.Location = new System.Drawing.Point(330, 204);
			webPicture.Margin = new System.Windows.Forms.Padding(0);
			webPicture.Name = "pictureBox2";
			webPicture.Size = new System.Drawing.Size(332, 164);
			webPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			webPicture.TabIndex = 0;
			webPicture.TabStop = false;
			webButtonLayout.ColumnCount = 3;
			webButtonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
			webButtonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 166f));
			webButtonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
			webButtonLayout.Controls.Add(webButton, 1, 0);
			webButtonLayout.Dock = System.Windows.Forms.DockStyle.Fill;
			webButtonLayout.Location = new System.Drawing.Point(330, 415);
			webButtonLayout.Margin = new System.Windows.Forms.Padding(0);
			webButtonLayout.Name = "tableLayoutPanel4";
			webButtonLayout.RowCount = 1;
			webButtonLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
			webButtonLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 59f));
			webButtonLayout.Size = new System.Drawing.Size(332, 59);
			webButtonLayout.TabIndex = 1;
			webButton.BackgroundImage = ImageResources2.LoadImage51();
			webButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			webButton.DisabledImage = null;
			webButton.HoverImage = ImageResources2.LoadImage50();
			webButton.NormalImage = ImageResources2.LoadImage51();
			webButton.PressedImage = ImageResources2.LoadImage51();
			webButton.Cursor = System.Windows.Forms.Cursors.Hand;
			webButton.DisabledBorderColor = System.Drawing.Color.White;
			webButton.DisabledBackColor = System.Drawing.Color.Transparent;
			webButton.Dock = System.Windows.Forms.DockStyle.Fill;
			webButton.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
			webButton.FlatAppearance.BorderSize = 0;
			webButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			webButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			webButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			webButton.ForeColor = System.Drawing.Color.Transparent;
			webButton.HoverBorderColor = System.Drawing.Color.White;
			webButton.HoverBackColor = System.Drawing.Color.Transparent;
			webButton.Location = new System.Drawing.Point(83, 0);
			webButton.Margin = new System.Windows.Forms.Padding(0);
			webButton.Name = "guide";
			webButton.NormalBorderColor = System.Drawing.Color.White;
			webButton.NormalBackColor = System.Drawing.Color.Transparent;
			webButton.PressedBorderColor = System.Drawing.Color.White;
			webButton.PressedBackColor = System.Drawing.Color.Transparent;
			webButton.ShowBorder = false;
			webButton.ShowBackColor = false;
			webButton.Size = new System.Drawing.Size(166, 59);
			webButton.TabIndex = 0;
			webButton.UseVisualStyleBackColor = true;
			webButton.Click += OnNextClick;
			webFooterLayout.ColumnCount = 3;
			webFooterLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
			webFooterLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 133f));
			webFooterLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
			webFooterLayout.Location = new System.Drawing.Point(330, 497);
			webFooterLayout.Margin = new System.Windows.Forms.Padding(0);
			webFooterLayout.Name = "tableLayoutPanel5";
			webFooterLayout.RowCount = 1;
			webFooterLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
			webFooterLayout.Size = new System.Drawing.Size(332, 15);
			webFooterLayout.TabIndex = 2;
			browserPage.BackColor = System.Drawing.Color.FromArgb(90, 90, 90);
			browserPage.Controls.Add(browserLayout);
			browserPage.Location = new System.Drawing.Point(4, 19);
			browserPage.Margin = new System.Windows.Forms.Padding(0);
			browserPage.Name = "brower";
			browserPage.Size = new System.Drawing.Size(992, 697);
			browserPage.TabIndex = 7;
			browserPage.Text = "brower";
			browserLayout.ColumnCount = 3;
			browserLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
			browserLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 825f));
			browserLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
			browserLayout.Controls.Add(browserButtonLayout, 1, 5);
			browserLayout.Controls.Add(animationPicture, 1, 1);
			browserLayout.Controls.Add(browserHintPicture, 1, 3);
			browserLayout.Dock = System.Windows.Forms.DockStyle.Fill;
			browserLayout.Location = new System.Drawing.Point(0, 0);
			browserLayout.Margin = new System.Windows.Forms.Padding(0);
			browserLayout.Name = "tableLayoutPanel7";
			browserLayout.RowCount = 7;
			browserLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 56.64062f));
			browserLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 334f));
			browserLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10f));
			browserLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 93f));
			browserLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24f));
			browserLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 59f));
			browserLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 43.35938f));
			browserLayout.Size = new System.Drawing.Size(992, 697);
			browserLayout.TabIndex = 0;
			browserButtonLayout.ColumnCount = 3;
			browserButtonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
			browserButtonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 166f));
			browserButtonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
			browserButtonLayout.Controls.Add(browserButton, 1, 0);
			browserButtonLayout.Dock = System.Windows.Forms.DockStyle.Fill;
			browserButtonLayout.Location = new System.Drawing.Point(83, 561);
			browserButtonLayout.Margin = new System.Windows.Forms.Padding(0);
			browserButtonLayout.Name = "tableLayoutPanel13";
			browserButtonLayout.RowCount = 1;
			browserButtonLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
			browserButtonLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 59f));
			browserButtonLayout.Size = new System.Drawing.Size(825, 59);
			browserButtonLayout.TabIndex = 2;
			browserButton.BackgroundImage = ImageResources2.LoadImage08();
			browserButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			browserButton.DisabledImage = null;
			browserButton.HoverImage = ImageResources2.LoadImage07();
			browserButton.NormalImage = ImageResources2.LoadImage08();
			browserButton.PressedImage = ImageResources2.LoadImage08();
			browserButton.Cursor = System.Windows.Forms.Cursors.Hand;
			browserButton.DisabledBorderColor = System.Drawing.Color.White;
			browserButton.DisabledBackColor = System.Drawing.Color.Transparent;
			browserButton.Dock = System.Windows.Forms.DockStyle.Fill;
			browserButton.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
			browserButton.FlatAppearance.BorderSize = 0;
			browserButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			browserButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			browserButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			browserButton.ForeColor = System.Drawing.Color.Transparent;
			browserButton.HoverBorderColor = System.Drawing.Color.White;
			browserButton.HoverBackColor = System.Drawing.Color.Transparent;
			browserButton.Location = new System.Drawing.Point(329, 0);
			browserButton.Margin = new System.Windows.Forms.Padding(0);
			browserButton.Name = "brower";
			browserButton.NormalBorderColor = System.Drawing.Color.White;
			browserButton.NormalBackColor = System.Drawing.Color.Transparent;
			browserButton.PressedBorderColor = System.Drawing.Color.White;
			browserButton.PressedBackColor = System.Drawing.Color.Transparent;
			browserButton.ShowBorder = false;
			browserButton.ShowBackColor = false;
			browserButton.Size = new System.Drawing.Size(166, 59);
			browserButton.TabIndex = 3;
			browserButton.UseVisualStyleBackColor = true;
			browserButton.Click += OnNextClick;
			animationPicture.Dock = System.Windows.Forms.DockStyle.Fill;
			animationPicture.InitialImage = ImageResources2.LoadImage66();
			animationPicture.Location = new System.Drawing.Point(83, 100);
			animationPicture.Margin = new System.Windows.Forms.Padding(0);
			animationPicture.Name = "pictureBox4";
			animationPicture.Size = new System.Drawing.Size(825, 334);
			animationPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			animationPicture.TabIndex = 1;
			animationPicture.TabStop = false;
			animationPicture.LoadCompleted += OnAnimationLoadCompleted;
			browserHintPicture.BackgroundImage = ImageResources2.LoadImage62();
			browserHintPicture.Dock = System.Windows.Forms.DockStyle.Fill;
			browserHintPicture.Location = new System.Drawing.Point(83, 444);
			browserHintPicture.Margin = new System.Windows.Forms.Padding(0);
			browserHintPicture.Name = "pictureBox9";
			browserHintPicture.Size = new System.Drawing.Size(825, 93);
			browserHintPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			browserHintPicture.TabIndex = 3;
			browserHintPicture.TabStop = false;
			docsPage.BackColor = System.Drawing.Color.FromArgb(90, 90, 90);
			docsPage.Controls.Add(docsLayout);
			docsPage.Location = new System.Drawing.Point(4, 19);
			docsPage.Margin = new System.Windows.Forms.Padding(0);
			docsPage.Name = "docs";
			docsPage.Size = new System.Drawing.Size(992, 697);
			docsPage.TabIndex = 7;
			docsPage.Text = "docs";
			docsLayout.ColumnCount = 3;
			docsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
			docsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 772f));
			docsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
			docsLayout.Controls.Add(docsPicture, 1, 1);
			docsLayout.Controls.Add(docsButtonLayout, 1, 3);
			docsLayout.Dock = System.Windows.Forms.DockStyle.Fill;
			docsLayout.Location = new System.Drawing.Point(0, 0);
			docsLayout.Margin = new System.Windows.Forms.Padding(0);
			docsLayout.Name = "tableLayoutPanel8";
			docsLayout.RowCount = 5;
			docsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 56.64062f));
			docsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 620f));
			docsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24f));
			docsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 59f));
			docsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 43.35938f));
			docsLayout.Size = new System.Drawing.Size(992, 697);
			docsLayout.TabIndex = 1;
			docsPicture.Dock = System.Windows.Forms.DockStyle.Fill;
			docsPicture.Image = ImageResources2.LoadImage63();
			docsPicture.Location = new System.Drawing.Point(110, -3);
			docsPicture.Margin = new System.Windows.Forms.Padding(0);
			docsPicture.Name = "pictureBox3";
			docsPicture.Size = new System.Drawing.Size(772, 620);
			docsPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			docsPicture.TabIndex = 1;
			docsPicture.TabStop = false;
			docsButtonLayout.ColumnCount = 3;
			docsButtonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
			docsButtonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 166f));
			docsButtonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
			docsButtonLayout.Controls.Add(docsButton, 1, 0);
			docsButtonLayout.Dock = System.Windows.Forms.DockStyle.Fill;
			docsButtonLayout.Location = new System.Drawing.Point(110, 641);
			docsButtonLayout.Margin = new System.Windows.Forms.Padding(0);
			docsButtonLayout.Name = "tableLayoutPanel14";
			docsButtonLayout.RowCount = 1;
			docsButtonLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
			docsButtonLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 59f));
			docsButtonLayout.Size = new System.Drawing.Size(772, 59);
			docsButtonLayout.TabIndex = 2;
			docsButton.BackgroundImage = ImageResources2.LoadImage08();
			docsButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			docsButton.DisabledImage = null;
			docsButton.HoverImage = ImageResources2.LoadImage07();
			docsButton.NormalImage = ImageResources2.LoadImage08();
			docsButton.PressedImage = ImageResources2.LoadImage08();
			docsButton.Cursor = System.Windows.Forms.Cursors.Hand;
			docsButton.DisabledBorderColor = System.Drawing.Color.White;
			docsButton.DisabledBackColor = System.Drawing.Color.Transparent;
			docsButton.Dock = System.Windows.Forms.DockStyle.Fill;
			docsButton.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
			docsButton.FlatAppearance.BorderSize = 0;
			docsButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			docsButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			docsButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			docsButton.ForeColor = System.Drawing.Color.Transparent;
			docsButton.HoverBorderColor = System.Drawing.Color.White;
			docsButton.HoverBackColor = System.Drawing.Color.Transparent;
			docsButton.Location = new System.Drawing.Point(303, 0);
			docsButton.Margin = new System.Windows.Forms.Padding(0);
			docsButton.Name = "docs";
			docsButton.NormalBorderColor = System.Drawing.Color.White;
			docsButton.NormalBackColor = System.Drawing.Color.Transparent;
			docsButton.PressedBorderColor = System.Drawing.Color.White;
			docsButton.PressedBackColor = System.Drawing.Color.Transparent;
			docsButton.ShowBorder = false;
			docsButton.ShowBackColor = false;
			docsButton.Size = new System.Drawing.Size(166, 59);
			docsButton.TabIndex = 3;
			docsButton.UseVisualStyleBackColor = true;
			docsButton.Click += OnNextClick;
			tutorialPage.BackColor = System.Drawing.Color.FromArgb(90, 90, 90);
			tutorialPage.Controls.Add(tutorialLayout);
			tutorialPage.Location = new System.Drawing.Point(4, 19);
			tutorialPage.Margin = new System.Windows.Forms.Padding(0);
			tutorialPage.Name = "tutorial";
			tutorialPage.Size = new System.Drawing.Size(992, 697);
			tutorialPage.TabIndex = 3;
			tutorialPage.Text = "tutorial";
			tutorialLayout.ColumnCount = 3;
			tutorialLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
			tutorialLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 737f));
			tutorialLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
			tutorialLayout.Controls.Add(tutorialPicture, 1, 1);
			tutorialLayout.Controls.Add(tutorialButtonLayout, 1, 3);
			tutorialLayout.Dock = System.Windows.Forms.DockStyle.Fill;
			tutorialLayout.Location = new System.Drawing.Point(0, 0);
			tutorialLayout.Margin = new System.Windows.Forms.Padding(0);
			tutorialLayout.Name = "tableLayoutPanel9";
			tutorialLayout.RowCount = 5;
			tutorialLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 56.64062f));
			tutorialLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 359f));
			tutorialLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24f));
			tutorialLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 59f));
			tutorialLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 43.35938f));
			tutorialLayout.Size = new System.Drawing.Size(992, 697);
			tutorialLayout.TabIndex = 2;
			tutorialPicture.Dock = System.Windows.Forms.DockStyle.Fill;
			tutorialPicture.Image = ImageResources2.LoadImage64();
			tutorialPicture.Location = new System.Drawing.Point(127, 144);
			tutorialPicture.Margin = new System.Windows.Forms.Padding(0);
			tutorialPicture.Name = "pictureBox7";
			tutorialPicture.Size = new System.Drawing.Size(737, 359);
			tutorialPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			tutorialPicture.TabIndex = 1;
			tutorialPicture.TabStop = false;
			tutorialButtonLayout.ColumnCount = 3;
			tutorialButtonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
			tutorialButtonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 166f));
			tutorialButtonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
			tutorialButtonLayout.Controls.Add(tutorialButton, 1, 0);
			tutorialButtonLayout.Dock = System.Windows.Forms.DockStyle.Fill;
			tutorialButtonLayout.Location = new System.Drawing.Point(127, 527);
			tutorialButtonLayout.Margin = new System.Windows.Forms.Padding(0);
			tutorialButtonLayout.Name = "tableLayoutPanel15";
			tutorialButtonLayout.RowCount = 1;
			tutorialButtonLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
			tutorialButtonLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 59f));
			tutorialButtonLayout.Size = new System.Drawing.Size(737, 59);
			tutorialButtonLayout.TabIndex = 2;
			tutorialButton.BackgroundImage = ImageResources2.LoadImage08();
			tutorialButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			tutorialButton.DisabledImage = null;
			tutorialButton.HoverImage = ImageResources2.LoadImage07();
			tutorialButton.NormalImage = ImageResources2.LoadImage08();
			tutorialButton.PressedImage = ImageResources2.LoadImage08();
			tutorialButton.Cursor = System.Windows.Forms.Cursors.Hand;
			tutorialButton.DisabledBorderColor = System.Drawing.Color.White;
			tutorialButton.DisabledBackColor = System.Drawing.Color.Transparent;
			tutorialButton.Dock = System.Windows.Forms.DockStyle.Fill;
			tutorialButton.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
			tutorialButton.FlatAppearance.BorderSize = 0;
			tutorialButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			tutorialButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			tutorialButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			tutorialButton.ForeColor = System.Drawing.Color.Transparent;
			tutorialButton.HoverBorderColor = System.Drawing.Color.White;
			tutorialButton.HoverBackColor = System.Drawing.Color.Transparent;
			tutorialButton.Location = new System.Drawing.Point(285, 0);
			tutorialButton.Margin = new System.Windows.Forms.Padding(0);
			tutorialButton.Name = "tutorial";
			tutorialButton.NormalBorderColor = System.Drawing.Color.White;
			tutorialButton.NormalBackColor = System.Drawing.Color.Transparent;
			tutorialButton.PressedBorderColor = System.Drawing.Color.White;
			tutorialButton.PressedBackColor = System.Drawing.Color.Transparent;
			tutorialButton.ShowBorder = false;
			tutorialButton.ShowBackColor = false;
			tutorialButton.Size = new System.Drawing.Size(166, 59);
			tutorialButton.TabIndex = 3;
			tutorialButton.UseVisualStyleBackColor = true;
			tutorialButton.Click += OnNextClick;
			returnPage.BackColor = System.Drawing.Color.FromArgb(90, 90, 90);
			returnPage.Controls.Add(returnLayout);
			returnPage.Location = new System.Drawing.Point(4, 19);
			returnPage.Margin = new System.Windows.Forms.Padding(0);
			returnPage.Name = "return";
			returnPage.Size = new System.Drawing.Size(992, 697);
			returnPage.TabIndex = 6;
			returnPage.Text = "return";
			returnLayout.ColumnCount = 3;
			returnLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
			returnLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 217f));
			returnLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
			returnLayout.Controls.Add(returnPicture, 1, 1);
			returnLayout.Controls.Add(returnButtonLayout, 1, 3);
			returnLayout.Controls.Add(restartLayout, 1, 5);
			returnLayout.Dock = System.Windows.Forms.DockStyle.Fill;
			returnLayout.Location = new System.Drawing.Point(0, 0);
			returnLayout.Margin = new System.Windows.Forms.Padding(0);
			returnLayout.Name = "tableLayoutPanel11";
			returnLayout.RowCount = 7;
			returnLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 52.68139f));
			returnLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 184f));
			returnLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 47f));
			returnLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 59f));
			returnLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23f));
			returnLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16f));
			returnLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 47.31861f));
			returnLayout.Size = new System.Drawing.Size(992, 697);
			returnLayout.TabIndex = 2;
			returnPicture.Dock = System.Windows.Forms.DockStyle.Fill;
			returnPicture.Image = ImageResources2.LoadImage16();
			returnPicture.Location = new System.Drawing.Point(387, 193);
			returnPicture.Margin = new System.Windows.Forms.Padding(0);
			returnPicture.Name = "pictureBox5";
			returnPicture.Size = new System.Drawing.Size(217, 184);
			returnPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			returnPicture.TabIndex = 0;
			returnPicture.TabStop = false;
			returnButtonLayout.ColumnCount = 3;
			returnButtonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
			returnButtonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 166f));
			returnButtonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
			returnButtonLayout.Controls.Add(returnButton, 1, 0);
			returnButtonLayout.Dock = System.Windows.Forms.DockStyle.Fill;
			returnButtonLayout.Location = new System.Drawing.Point(387, 424);
			returnButtonLayout.Margin = new System.Windows.Forms.Padding(0);
			returnButtonLayout.Name = "tableLayoutPanel12";
			returnButtonLayout.RowCount = 1;
			returnButtonLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
			returnButtonLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 59f));
			returnButtonLayout.Size = new System.Drawing.Size(217, 59);
			returnButtonLayout.TabIndex = 1;
			returnButton.BackgroundImage = ImageResources2.LoadImage53();
			returnButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			returnButton.DisabledImage = null;
			returnButton.HoverImage = ImageResources2.LoadImage52();
			returnButton.NormalImage = ImageResources2.LoadImage53();
			returnButton.PressedImage = ImageResources2.LoadImage53();
			returnButton.Cursor = System.Windows.Forms.Cursors.Hand;
			returnButton.DisabledBorderColor = System.Drawing.Color.White;
			returnButton.DisabledBackColor = System.Drawing.Color.Transparent;
			returnButton.Dock = System.Windows.Forms.DockStyle.Fill;
			returnButton.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
			returnButton.FlatAppearance.BorderSize = 0;
			returnButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			returnButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			returnButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			returnButton.ForeColor = System.Drawing.Color.Transparent;
			returnButton.HoverBorderColor = System.Drawing.Color.White;
			returnButton.HoverBackColor = System.Drawing.Color.Transparent;
			returnButton.Location = new System.Drawing.Point(25, 0);
			returnButton.Margin = new System.Windows.Forms.Padding(0);
			returnButton.Name = "return";
			returnButton.NormalBorderColor = System.Drawing.Color.White;
			returnButton.NormalBackColor = System.Drawing.Color.Transparent;
			returnButton.PressedBorderColor = System.Drawing.Color.White;
			returnButton.PressedBackColor = System.Drawing.Color.Transparent;
			returnButton.ShowBorder = false;
			returnButton.ShowBackColor = false;
			returnButton.Size = new System.Drawing.Size(166, 59);
			returnButton.TabIndex = 0;
			returnButton.UseVisualStyleBackColor = true;
			returnButton.Click += OnNextClick;
			restartLayout.ColumnCount = 3;
			restartLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
			restartLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 146f));
			restartLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
			restartLayout.Controls.Add(restartButton, 1, 0);
			restartLayout.Dock = System.Windows.Forms.DockStyle.Fill;
			restartLayout.Location = new System.Drawing.Point(387, 506);
			restartLayout.Margin = new System.Windows.Forms.Padding(0);
			restartLayout.Name = "tableLayoutPanel10";
			restartLayout.RowCount = 1;
			restartLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
			restartLayout.Size = new System.Drawing.Size(217, 16);
			restartLayout.TabIndex = 2;
			restartButton.BackgroundImage = ImageResources2.LoadImage90();
			restartButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			restartButton.DisabledImage = null;
			restartButton.HoverImage = ImageResources2.LoadImage89();
			restartButton.NormalImage = ImageResources2.LoadImage90();
			restartButton.PressedImage = ImageResources2.LoadImage90();
			restartButton.Cursor = System.Windows.Forms.Cursors.Hand;
			restartButton.DisabledBorderColor = System.Drawing.Color.White;
			restartButton.DisabledBackColor = System.Drawing.Color.Transparent;
			restartButton.Dock = System.Windows.Forms.DockStyle.Fill;
			restartButton.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
			restartButton.FlatAppearance.BorderSize = 0;
			restartButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			restartButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			restartButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			restartButton.ForeColor = System.Drawing.Color.Transparent;
			restartButton.HoverBorderColor = System.Drawing.Color.White;
			restartButton.HoverBackColor = System.Drawing.Color.Transparent;
			restartButton.Location = new System.Drawing.Point(35, 0);
			restartButton.Margin = new System.Windows.Forms.Padding(0);
			restartButton.Name = "return";
			restartButton.NormalBorderColor = System.Drawing.Color.White;
			restartButton.NormalBackColor = System.Drawing.Color.Transparent;
			restartButton.PressedBorderColor = System.Drawing.Color.White;
			restartButton.PressedBackColor = System.Drawing.Color.Transparent;
			restartButton.ShowBorder = false;
			restartButton.ShowBackColor = false;
			restartButton.Size = new System.Drawing.Size(146, 16);
			restartButton.TabIndex = 0;
			restartButton.UseVisualStyleBackColor = true;
			restartButton.Click += OnRestartClick;
			AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.Color.FromArgb(90, 90, 90);
			ClientSize = new System.Drawing.Size(1000, 720);
			Controls.Add(guideTabs);
			Cursor = System.Windows.Forms.Cursors.Default;
			Name = "tutorial";
			ShowIcon = false;
			ShowInTaskbar = false;
			Text = "Guide";
			TransparencyKey = System.Drawing.Color.FromArgb(90, 90, 90);
			guideTabs.ResumeLayout(false);
			webPage.ResumeLayout(false);
			webLayout.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)webPicture).EndInit();
			webButtonLayout.ResumeLayout(false);
			browserPage.ResumeLayout(false);
			browserLayout.ResumeLayout(false);
			browserButtonLayout.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)animationPicture).EndInit();
			((System.ComponentModel.ISupportInitialize)browserHintPicture).EndInit();
			docsPage.ResumeLayout(false);
			docsLayout.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)docsPicture).EndInit();
			docsButtonLayout.ResumeLayout(false);
			tutorialPage.ResumeLayout(false);
			tutorialLayout.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)tutorialPicture).EndInit();
			tutorialButtonLayout.ResumeLayout(false);
			returnPage.ResumeLayout(false);
			returnLayout.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)returnPicture).EndInit();
			returnButtonLayout.ResumeLayout(false);
			restartLayout.ResumeLayout(false);
			ResumeLayout(false);
		}

		private System.ComponentModel.IContainer components;

		private ToolTip toolTip;

		private StyledTabControl guideTabs;

		private TabPage webPage;

		private TabPage browserPage;

		private TabPage docsPage;

		private TabPage tutorialPage;

		/// <summary>
		/// Compared with SelectedTab to find the last step, which hands off to the import form.
		/// </summary>
		private TabPage returnPage;

		private TableLayoutPanel webLayout;

		private PictureBox webPicture;

		private TableLayoutPanel webButtonLayout;

		private StatefulButton webButton;

		private TableLayoutPanel webFooterLayout;

		private TableLayoutPanel browserLayout;

		private PictureBox animationPicture;

		private TableLayoutPanel browserButtonLayout;

		private StatefulButton browserButton;

		private TableLayoutPanel returnLayout;

		private PictureBox returnPicture;

		private TableLayoutPanel returnButtonLayout;

		private StatefulButton returnButton;

		private TableLayoutPanel restartLayout;

		private StatefulButton restartButton;

		private TableLayoutPanel docsLayout;

		private PictureBox docsPicture;

		private TableLayoutPanel docsButtonLayout;

		private StatefulButton docsButton;

		private TableLayoutPanel tutorialLayout;

		private PictureBox tutorialPicture;

		private TableLayoutPanel tutorialButtonLayout;

		private StatefulButton tutorialButton;

		private PictureBox browserHintPicture;
	}
}
