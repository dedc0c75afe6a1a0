/*
 * Builds a frame animation from the shape selected in PowerPoint, showing each frame as a
 * thumbnail in a strip. captureState and animationBuilder are shared by both button handlers. The
 * first successful click on either button creates the builder on the selected shape, resets the
 * strip and shows the newest frame. After that, Add appends frames, and Finish builds the effect
 * and disposes the form. Clicking a thumbnail loads that frame's offsets into the offset inputs
 * and shows its image in the preview.
 */
using App.Common;
using App.Controls;
using App.Controls2;
using App.ItemRendering;
using App.Layout;
using App.Themes;
using Bootstrap;
using ColorPickerHost;
using Controls2;
using Dialogs3;
using Enums;
using Enums2;
using Enums3;
using ItemStrip;
using Labels;
using PowerPointTools2;
using ProgressIndicator;
using SyvoMex.QuickControl;
using Resources3;
using ShapeSnapshots;
using SlideFrameAnimation;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace PageSelector
{
	internal class PageSelectorForm : TitleBarForm
	{
		/// <summary>
		/// 0 until a builder has been created, then 1; both button handlers branch on it.
		/// </summary>
		private int captureState;

		private FrameAnimationBuilder animationBuilder;

		/// <summary>
		/// Holds the snapshot taken from the Tag of the most recently clicked thumbnail.
		/// </summary>
		private ShapeSnapshot currentSnapshot;

		private IContainer components;

		private RoundedButton finishButton;

		private RoundedButton addFrameButton;

		private PictureBox previewPictureBox;

		private ItemStripView frameStrip;

		private DesignPanel offsetPanel;

		private DesignPanel settingsPanel;

		private DefaultLabel offsetYLabel;

		private DefaultLabel offsetXLabel;

		private DefaultLabel offsetTitleLabel;

		private DefaultLabel settingsTitleLabel;

		private DefaultLabel durationLabel;

		private DefaultLabel colorLabel3;

		private DefaultLabel numberLabel;

		private DefaultLabel colorLabel1;

		private DefaultLabel colorLabel2;

		private DefaultLabel valueLabel2;

		private DefaultLabel valueLabel1;

		private DefaultLabel modeLabel;

		private AnimRadioButton secondModeRadioButton;

		private AnimRadioButton firstModeRadioButton;

		private NumericUpDown valueUpDown4;

		private NumericUpDown valueUpDown3;

		private NumericUpDown valueUpDown2;

		private NumericUpDown valueUpDown1;

		private NumericUpDown offsetYUpDown;

		private NumericUpDown offsetXUpDown;

		private ColorPicker colorPicker2;

		private ColorPicker colorPicker1;

		private NumericUpDown2 durationInput;

		private NumericUpDown2 numberInput;

		private ColorPicker colorPicker3;

		private PictureBox offsetXIcon;

		private PictureBox offsetYIcon;

		private PictureBox modeIcon;

		private PictureBox valueIcon1;

		private PictureBox valueIcon2;

		private PictureBox colorIcon1;

		private PictureBox colorIcon2;

		private PictureBox colorIcon3;

		private PictureBox numberIcon;

		private PictureBox durationIcon;

		private DefaultLabel offsetYUnitLabel;

		private DefaultLabel offsetXUnitLabel;

		private DefaultLabel unitLabel4;

		private DefaultLabel unitLabel3;

		private DefaultLabel unitLabel2;

		private DefaultLabel unitLabel1;

		private GradientProgressBar progressBar;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PageSelectorForm()
		{
			// Runs before InitializeComponent, so the helper is set up before any control is
			// built.
			StartupHelper.EnsureInitialized();
			this.InitializeComponent();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PageSelectorForm_Load(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddFrameButton_Click(object sender, EventArgs e)
		{
			if (this.captureState == 0)
			{
				// With no selection, a warning is shown and the handler returns without changing
				// any state.
				if (!PowerPointHelpers.HasSelectedShapes(null))
				{
					MessageDisplay.Show2(StringTable.GetString2(409978), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
					return;
				}
				// PowerPoint shape ranges are 1-based, so [1] is the first selected shape and any
				// other selected shapes are ignored.
				this.animationBuilder = new FrameAnimationBuilder(PowerPointHelpers.GetSelectedShapeRange()[1], true);
				this.frameStrip.ClearItems();
				// Count minus one is the newest frame; with 3 frames the image at index 2 is
				// shown. The Tag carries the snapshot so FrameStrip_ItemClicked can read it back.
				ImageItemRenderer item = new ImageItemRenderer(this.animationBuilder.GetFrameImage(this.animationBuilder.GetFrameCount() - 1));
				item.Tag = this.animationBuilder.GetLastFrame();
				this.frameStrip.AddItem(item);
				this.frameStrip.SelectLast();
				this.captureState = 1;
				// The finish button's caption changes once capture has started.
				this.finishButton.Text = StringTable.GetString2(232530);
				return;
			}
			else
			{
				// Each later click adds one frame and selects its thumbnail, so the strip order
				// follows the builder's frame order.
				this.animationBuilder.AppendFrame();
				ImageItemRenderer nextItem = new ImageItemRenderer(this.animationBuilder.GetFrameImage(this.animationBuilder.GetFrameCount() - 1));
				nextItem.Tag = this.animationBuilder.GetLastFrame();
				this.frameStrip.AddItem(nextItem);
				this.frameStrip.SelectLast();
				return;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FinishButton_Click(object sender, EventArgs e)
		{
			// Clicking Finish before any capture has the same effect as the add button's first
			// click.
			if (this.captureState == 0)
			{
				if (!PowerPointHelpers.HasSelectedShapes(null))
				{
					MessageDisplay.Show2(StringTable.GetString2(409978), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
					return;
				}
				this.animationBuilder = new FrameAnimationBuilder(PowerPointHelpers.GetSelectedShapeRange()[1], true);
				this.frameStrip.ClearItems();
				ImageItemRenderer item = new ImageItemRenderer(this.animationBuilder.GetFrameImage(this.animationBuilder.GetFrameCount() - 1));
				item.Tag = this.animationBuilder.GetLastFrame();
				this.frameStrip.AddItem(item);
				this.frameStrip.SelectLast();
				this.captureState = 1;
				this.finishButton.Text = StringTable.GetString2(232530);
				return;
			}
			else
			{
				// With fewer than two frames a warning is shown. OK returns and leaves the form
				// open. Any other result disposes the form, and execution then continues into the
				// try block.
				if (this.animationBuilder.GetFrameCount() <= 1)
				{
					if (MessageDisplay.Show2(StringTable.GetString2(410010), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false) == DialogResult.OK)
					{
						return;
					}
					base.Dispose();
				}
				try
				{
					// Any exception here is caught with no message, and the form stays open when
					// the throw comes before Dispose.
					this.animationBuilder.DetachFirstFrame();
					this.animationBuilder.BuildEffect(true);
					base.Dispose();
				}
				catch
				{
				}
				return;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FrameStrip_ItemClicked(object sender, MouseEventArgs e)
		{
			try
			{
				// The sender is the clicked item renderer, not the strip; any other sender is
				// ignored.
				ImageItemRenderer item = sender as ImageItemRenderer;
				if (item != null)
				{
					this.currentSnapshot = (item.Tag as ShapeSnapshot);
					// The offsets are read before Detach is called on the snapshot.
					this.offsetXUpDown.Text = this.currentSnapshot.OffsetX.ToString();
					this.offsetYUpDown.Text = this.currentSnapshot.OffsetY.ToString();
					this.currentSnapshot.Detach();
					this.previewPictureBox.Image = item.Image;
				}
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// The components container is released only on explicit disposal.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// BeginInit and SuspendLayout calls are paired with EndInit and ResumeLayout at the end,
		/// so properties are applied before layout runs. The decimal arrays use the bits layout:
		/// {5,0,0,65536} has scale 1, giving an increment of 0.5. {1316134911,2328,0,0} is 2328·2³²
		/// + 1316134911 = 9,999,999,999,999. The sign-bit copy of that array gives the negative
		/// minimum.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(PageSelectorForm));
			ColorTheme2 colorTheme = new ColorTheme2();
			this.finishButton = new RoundedButton();
			this.addFrameButton = new RoundedButton();
			this.previewPictureBox = new PictureBox();
			this.frameStrip = new ItemStripView();
			this.offsetPanel = new DesignPanel();
			this.offsetYUnitLabel = new DefaultLabel();
			this.offsetXUnitLabel = new DefaultLabel();
			this.offsetYIcon = new PictureBox();
			this.offsetXIcon = new PictureBox();
			this.offsetYUpDown = new NumericUpDown();
			this.offsetXUpDown = new NumericUpDown();
			this.offsetYLabel = new DefaultLabel();
			this.offsetXLabel = new DefaultLabel();
			this.settingsPanel = new DesignPanel();
			this.durationInput = new NumericUpDown2();
			this.unitLabel4 = new DefaultLabel();
			this.unitLabel3 = new DefaultLabel();
			this.unitLabel2 = new DefaultLabel();
			this.unitLabel1 = new DefaultLabel();
			this.durationIcon = new PictureBox();
			this.numberIcon = new PictureBox();
			this.colorIcon3 = new PictureBox();
			this.colorIcon2 = new PictureBox();
			this.colorIcon1 = new PictureBox();
			this.valueIcon2 = new PictureBox();
			this.valueIcon1 = new PictureBox();
			this.modeIcon = new PictureBox();
			this.numberInput = new NumericUpDown2();
			this.colorPicker3 = new ColorPicker();
			this.colorPicker2 = new ColorPicker();
			this.colorPicker1 = new ColorPicker();
			this.secondModeRadioButton = new AnimRadioButton();
			this.firstModeRadioButton = new AnimRadioButton();
			this.valueUpDown4 = new NumericUpDown();
			this.valueUpDown3 = new NumericUpDown();
			this.valueUpDown2 = new NumericUpDown();
			this.valueUpDown1 = new NumericUpDown();
			this.durationLabel = new DefaultLabel();
			this.colorLabel3 = new DefaultLabel();
			this.numberLabel = new DefaultLabel();
			this.colorLabel1 = new DefaultLabel();
			this.colorLabel2 = new DefaultLabel();
			this.valueLabel2 = new DefaultLabel();
			this.valueLabel1 = new DefaultLabel();
			this.modeLabel = new DefaultLabel();
			this.offsetTitleLabel = new DefaultLabel();
			this.settingsTitleLabel = new DefaultLabel();
			this.progressBar = new GradientProgressBar();
			((ISupportInitialize)this.previewPictureBox).BeginInit();
			this.offsetPanel.SuspendLayout();
			((ISupportInitialize)this.offsetYIcon).BeginInit();
			((ISupportInitialize)this.offsetXIcon).BeginInit();
			((ISupportInitialize)this.offsetYUpDown).BeginInit();
			((ISupportInitialize)this.offsetXUpDown).BeginInit();
			this.settingsPanel.SuspendLayout();
			((ISupportInitialize)this.durationIcon).BeginInit();
			((ISupportInitialize)this.numberIcon).BeginInit();
			((ISupportInitialize)this.colorIcon3).BeginInit();
			((ISupportInitialize)this.colorIcon2).BeginInit();
			((ISupportInitialize)this.colorIcon1).BeginInit();
			((ISupportInitialize)this.valueIcon2).BeginInit();
			((ISupportInitialize)this.valueIcon1).BeginInit();
			((ISupportInitialize)this.modeIcon).BeginInit();
			((ISupportInitialize)this.valueUpDown4).BeginInit();
			((ISupportInitialize)this.valueUpDown3).BeginInit();
			((ISupportInitialize)this.valueUpDown2).BeginInit();
			((ISupportInitialize)this.valueUpDown1).BeginInit();
			((ISupportInitialize)this.progressBar).BeginInit();
			base.SuspendLayout();
			this.finishButton.BackColor = Color.FromArgb(255, 58, 24);
			this.finishButton.FillColor = Color.FromArgb(255, 58, 24);
			this.finishButton.ForeColor = Color.White;
			this.finishButton.Location = new Point(518, 413);
			this.finishButton.Margin = new Padding(0);
			this.finishButton.Name = StringTable.GetString2(368942);
			this.finishButton.Size = new Size(92, 23);
			this.finishButton.TabIndex = 79;
			this.finishButton.Text = StringTable.GetString2(232506);
			this.finishButton.TextColor = Color.White;
			this.finishButton.Click += new EventHandler(this.FinishButton_Click);
			this.addFrameButton.BackColor = Color.FromArgb(255, 58, 24);
			this.addFrameButton.FillColor = Color.FromArgb(255, 58, 24);
			this.addFrameButton.ForeColor = Color.White;
			this.addFrameButton.Location = new Point(419, 412);
			this.addFrameButton.Margin = new Padding(0);
			this.addFrameButton.Name = StringTable.GetString2(410070);
			this.addFrameButton.Size = new Size(92, 23);
			this.addFrameButton.TabIndex = 79;
			this.addFrameButton.Text = StringTable.GetString2(410106);
			this.addFrameButton.TextColor = Color.White;
			this.addFrameButton.Click += new EventHandler(this.AddFrameButton_Click);
			this.previewPictureBox.BackColor = Color.White;
			this.previewPictureBox.BackgroundImage = (Image)componentResourceManager.GetObject(StringTable.GetString2(410118));
			this.previewPictureBox.BackgroundImageLayout = ImageLayout.Center;
			this.previewPictureBox.BorderStyle = BorderStyle.FixedSingle;
			this.previewPictureBox.Location = new Point(7, 41);
			this.previewPictureBox.Name = StringTable.GetString2(410168);
			this.previewPictureBox.Size = new Size(406, 305);
			this.previewPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
			this.previewPictureBox.TabIndex = 80;
			this.previewPictureBox.TabStop = false;
			this.frameStrip.AutoScroll = true;
			this.frameStrip.BackColor = Color.White;
			this.frameStrip.BorderStyle = BorderStyle.FixedSingle;
			this.frameStrip.AllowDeselect = false;
			this.frameStrip.ItemWidth = 50;
			this.frameStrip.ItemBackColor = Color.Transparent;
			this.frameStrip.ItemFont = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.frameStrip.TextColor = Color.Black;
			this.frameStrip.BorderColor = Color.Transparent;
			this.frameStrip.CaptureBackColor = Color.FromArgb(252, 228, 220);
			this.frameStrip.SelectedItemFont = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.frameStrip.SelectedTextColor = Color.Black;
			this.frameStrip.HorizontalSpacing = 10;
			this.frameStrip.Colors = colorTheme;
			this.frameStrip.SelectedBackColor = Color.Red;
			this.frameStrip.SelectedBorderColor = Color.YellowGreen;
			this.frameStrip.ItemSize = new Size(70, 60);
			this.frameStrip.VerticalSpacing = 10;
			this.frameStrip.Location = new Point(7, 361);
			this.frameStrip.MultiSelect = true;
			this.frameStrip.Name = StringTable.GetString2(410186);
			this.frameStrip.PanelBackColor = Color.White;
			this.frameStrip.OrderMode = AnchorMode.Empty;
			this.frameStrip.Direction = ScrollMode.Empty;
			this.frameStrip.Style = LayoutMode.Horizontal;
			this.frameStrip.PanelPadding = new Padding(5, 6, 24, 4);
			this.frameStrip.RoundedCorners = true;
			this.frameStrip.UseBalloonTips = false;
			this.frameStrip.AutoArrange = true;
			this.frameStrip.Size = new Size(406, 72);
			this.frameStrip.TabIndex = 80;
			this.frameStrip.ItemClicked += new EventHandler<MouseEventArgs>(this.FrameStrip_ItemClicked);
			this.offsetPanel.BackColor = Color.White;
			this.offsetPanel.BackgroundImageLayout = ImageLayout.Stretch;
			this.offsetPanel.BorderColor = Color.FromArgb(216, 216, 216);
			this.offsetPanel.ShowBorder = true;
			this.offsetPanel.BorderWidth = 2;
			this.offsetPanel.Controls.Add(this.offsetYUnitLabel);
			this.offsetPanel.Controls.Add(this.offsetXUnitLabel);
			this.offsetPanel.Controls.Add(this.offsetYIcon);
			this.offsetPanel.Controls.Add(this.offsetXIcon);
			this.offsetPanel.Controls.Add(this.offsetYUpDown);
			this.offsetPanel.Controls.Add(this.offsetXUpDown);
			this.offsetPanel.Controls.Add(this.offsetYLabel);
			this.offsetPanel.Controls.Add(this.offsetXLabel);
			this.offsetPanel.Location = new Point(418, 64);
			this.offsetPanel.Name = StringTable.GetString2(146706);
			this.offsetPanel.Size = new Size(194, 58);
			this.offsetPanel.TabIndex = 81;
			this.offsetYUnitLabel.Font = new Font(StringTable.GetString2(56636), 12f, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.offsetYUnitLabel.ForeColor = Color.FromArgb(64, 64, 64);
			this.offsetYUnitLabel.Location = new Point(166, 33);
			this.offsetYUnitLabel.Name = StringTable.GetString2(144640);
			this.offsetYUnitLabel.Size = new Size(18, 22);
			this.offsetYUnitLabel.TabIndex = 92;
			this.offsetYUnitLabel.Text = StringTable.GetString2(53558);
			this.offsetXUnitLabel.Font = new Font(StringTable.GetString2(56636), 12f, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.offsetXUnitLabel.ForeColor = Color.FromArgb(64, 64, 64);
			this.offsetXUnitLabel.Location = new Point(167, 5);
			this.offsetXUnitLabel.Name = StringTable.GetString2(194866);
			this.offsetXUnitLabel.Size = new Size(18, 22);
			this.offsetXUnitLabel.TabIndex = 92;
			this.offsetXUnitLabel.Text = StringTable.GetString2(53558);
			this.offsetYIcon.BackgroundImage = App.Images.ImageResources2.GetSmallIcon1();
			this.offsetYIcon.BackgroundImageLayout = ImageLayout.Zoom;
			this.offsetYIcon.Location = new Point(3, 33);
			this.offsetYIcon.Margin = new Padding(0);
			this.offsetYIcon.Name = StringTable.GetString2(214648);
			this.offsetYIcon.Size = new Size(12, 12);
			this.offsetYIcon.TabIndex = 91;
			this.offsetYIcon.TabStop = false;
			this.offsetXIcon.BackgroundImage = App.Images.ImageResources2.GetSmallIcon2();
			this.offsetXIcon.BackgroundImageLayout = ImageLayout.Zoom;
			this.offsetXIcon.Location = new Point(3, 8);
			this.offsetXIcon.Margin = new Padding(0);
			this.offsetXIcon.Name = StringTable.GetString2(214704);
			this.offsetXIcon.Size = new Size(12, 12);
			this.offsetXIcon.TabIndex = 90;
			this.offsetXIcon.TabStop = false;
			this.offsetYUpDown.BorderStyle = BorderStyle.FixedSingle;
			this.offsetYUpDown.DecimalPlaces = 4;
			this.offsetYUpDown.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.offsetYUpDown.ImeMode = ImeMode.Disable;
			this.offsetYUpDown.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
			this.offsetYUpDown.Location = new Point(79, 29);
			this.offsetYUpDown.Maximum = new decimal(new int[] { 1316134911, 2328, 0, 0 });
			this.offsetYUpDown.Minimum = new decimal(new int[]
			{
				1316134911,
				2328,
				0,
				-2147483648
			});
			this.offsetYUpDown.Name = StringTable.GetString2(410212);
			this.offsetYUpDown.Size = new Size(87, 23);
			this.offsetYUpDown.TabIndex = 89;
			this.offsetYUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
			this.offsetXUpDown.BorderStyle = BorderStyle.FixedSingle;
			this.offsetXUpDown.DecimalPlaces = 4;
			this.offsetXUpDown.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.offsetXUpDown.ImeMode = ImeMode.Disable;
			this.offsetXUpDown.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
			this.offsetXUpDown.Location = new Point(80, 5);
			this.offsetXUpDown.Maximum = new decimal(new int[] { 1316134911, 2328, 0, 0 });
			this.offsetXUpDown.Minimum = new decimal(new int[]
			{
				1316134911,
				2328,
				0,
				-2147483648
			});
			this.offsetXUpDown.Name = StringTable.GetString2(410246);
			this.offsetXUpDown.Size = new Size(87, 23);
			this.offsetXUpDown.TabIndex = 89;
			this.offsetXUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
			this.offsetYLabel.Font = new Font(StringTable.GetString2(56636), 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.offsetYLabel.Location = new Point(15, 28);
			this.offsetYLabel.Name = StringTable.GetString2(142652);
			this.offsetYLabel.Size = new Size(68, 20);
			this.offsetYLabel.TabIndex = 78;
			this.offsetYLabel.Text = StringTable.GetString2(410274);
			this.offsetXLabel.Font = new Font(StringTable.GetString2(56636), 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.offsetXLabel.Location = new Point(15, 5);
			this.offsetXLabel.Name = StringTable.GetString2(142720);
			this.offsetXLabel.Size = new Size(68, 20);
			this.offsetXLabel.TabIndex = 78;
			this.offsetXLabel.Text = StringTable.GetString2(410288);
			this.settingsPanel.BackColor = Color.White;
			this.settingsPanel.BackgroundImageLayout = ImageLayout.Stretch;
			this.settingsPanel.BorderColor = Color.FromArgb(216, 216, 216);
			this.settingsPanel.ShowBorder = true;
			this.settingsPanel.BorderWidth = 2;
			this.settingsPanel.Controls.Add(this.durationInput);
			this.settingsPanel.Controls.Add(this.unitLabel4);
			this.settingsPanel.Controls.Add(this.unitLabel3);
			this.settingsPanel.Controls.Add(this.unitLabel2);
			this.settingsPanel.Controls.Add(this.unitLabel1);
			this.settingsPanel.Controls.Add(this.durationIcon);
			this.settingsPanel.Controls.Add(this.numberIcon);
			this.settingsPanel.Controls.Add(this.colorIcon3);
			this.settingsPanel.Controls.Add(this.colorIcon2);
			this.settingsPanel.Controls.Add(this.colorIcon1);
			this.settingsPanel.Controls.Add(this.valueIcon2);
			this.settingsPanel.Controls.Add(this.valueIcon1);
			this.settingsPanel.Controls.Add(this.modeIcon);
			this.settingsPanel.Controls.Add(this.numberInput);
			this.settingsPanel.Controls.Add(this.colorPicker3);
			this.settingsPanel.Controls.Add(this.colorPicker2);
			this.settingsPanel.Controls.Add(this.colorPicker1);
			this.settingsPanel.Controls.Add(this.secondModeRadioButton);
			this.settingsPanel.Controls.Add(this.firstModeRadioButton);
			this.settingsPanel.Controls.Add(this.valueUpDown4);
			this.settingsPanel.Controls.Add(this.valueUpDown3);
			this.settingsPanel.Controls.Add(this.valueUpDown2);
			this.settingsPanel.Controls.Add(this.valueUpDown1);
			this.settingsPanel.Controls.Add(this.durationLabel);
			this.settingsPanel.Controls.Add(this.colorLabel3);
			this.settingsPanel.Controls.Add(this.numberLabel);
			this.settingsPanel.Controls.Add(this.colorLabel1);
			this.settingsPanel.Controls.Add(this.colorLabel2);
			this.settingsPanel.Controls.Add(this.valueLabel2);
			this.settingsPanel.Controls.Add(this.valueLabel1);
			this.settingsPanel.Controls.Add(this.modeLabel);
			this.settingsPanel.Location = new Point(418, 149);
			this.settingsPanel.Name = StringTable.GetString2(144194);
			this.settingsPanel.Size = new Size(194, 260);
			this.settingsPanel.TabIndex = 81;
			this.durationInput.BoundControl = null;
			this.durationInput.LayoutType = NumericUpDown2.LayoutKind.Single;
			this.durationInput.DecimalPlaces = 2;
			this.durationInput.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.durationInput.ShowUnit = true;
			this.durationInput.SetHideSelection(true);
			this.durationInput.ImeMode = ImeMode.Disable;
			this.durationInput.StepSize = 0.01f;
			this.durationInput.ValueType = NumericTextBox.InputType.Decimal;
			this.durationInput.Location = new Point(84, 232);
			this.durationInput.Margin = new Padding(1);
			this.durationInput.MaximumValue = 9999.0;
			this.durationInput.SetMaxLength(32767);
			this.durationInput.MinimumValue = 1.0;
			this.durationInput.MinimumSize = new Size(0, 18);
			this.durationInput.MixedState = false;
			this.durationInput.SetMultiline(true);
			this.durationInput.Name = StringTable.GetString2(410302);
			this.durationInput.Size = new Size(106, 21);
			this.durationInput.UnitSuffix = StringTable.GetString2(161264);
			this.durationInput.TabIndex = 93;
			this.durationInput.Text = StringTable.GetString2(57762);
			this.durationInput.SetTextAlign(HorizontalAlignment.Left);
			this.unitLabel4.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.unitLabel4.ForeColor = Color.FromArgb(64, 64, 64);
			this.unitLabel4.Location = new Point(167, 100);
			this.unitLabel4.Name = StringTable.GetString2(144598);
			this.unitLabel4.Size = new Size(23, 17);
			this.unitLabel4.TabIndex = 102;
			this.unitLabel4.Text = StringTable.GetString2(130366);
			this.unitLabel3.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.unitLabel3.ForeColor = Color.FromArgb(64, 64, 64);
			this.unitLabel3.Location = new Point(167, 77);
			this.unitLabel3.Name = StringTable.GetString2(145068);
			this.unitLabel3.Size = new Size(23, 17);
			this.unitLabel3.TabIndex = 102;
			this.unitLabel3.Text = StringTable.GetString2(130366);
			this.unitLabel2.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.unitLabel2.ForeColor = Color.FromArgb(64, 64, 64);
			this.unitLabel2.Location = new Point(167, 51);
			this.unitLabel2.Name = StringTable.GetString2(145026);
			this.unitLabel2.Size = new Size(23, 17);
			this.unitLabel2.TabIndex = 102;
			this.unitLabel2.Text = StringTable.GetString2(130366);
			this.unitLabel1.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.unitLabel1.ForeColor = Color.FromArgb(64, 64, 64);
			this.unitLabel1.Location = new Point(167, 28);
			this.unitLabel1.Name = StringTable.GetString2(410336);
			this.unitLabel1.Size = new Size(23, 17);
			this.unitLabel1.TabIndex = 102;
			this.unitLabel1.Text = StringTable.GetString2(130366);
			this.durationIcon.BackgroundImage = App.Images.ImageResources2.GetSmallIcon3();
			this.durationIcon.BackgroundImageLayout = ImageLayout.Zoom;
			this.durationIcon.Location = new Point(3, 234);
			this.durationIcon.Margin = new Padding(0);
			this.durationIcon.Name = StringTable.GetString2(215888);
			this.durationIcon.Size = new Size(12, 12);
			this.durationIcon.TabIndex = 101;
			this.durationIcon.TabStop = false;
			this.numberIcon.BackgroundImage = App.Images.ImageResources2.GetSmallIcon1();
			this.numberIcon.BackgroundImageLayout = ImageLayout.Zoom;
			this.numberIcon.Location = new Point(3, 182);
			this.numberIcon.Margin = new Padding(0);
			this.numberIcon.Name = StringTable.GetString2(216098);
			this.numberIcon.Size = new Size(12, 12);
			this.numberIcon.TabIndex = 100;
			this.numberIcon.TabStop = false;
			this.colorIcon3.BackgroundImage = App.Images.ImageResources2.GetSmallIcon4();
			this.colorIcon3.BackgroundImageLayout = ImageLayout.Zoom;
			this.colorIcon3.Location = new Point(3, 208);
			this.colorIcon3.Margin = new Padding(0);
			this.colorIcon3.Name = StringTable.GetString2(221018);
			this.colorIcon3.Size = new Size(12, 12);
			this.colorIcon3.TabIndex = 99;
			this.colorIcon3.TabStop = false;
			this.colorIcon2.BackgroundImage = App.Images.ImageResources2.GetSmallIcon5();
			this.colorIcon2.BackgroundImageLayout = ImageLayout.Zoom;
			this.colorIcon2.Location = new Point(3, 156);
			this.colorIcon2.Margin = new Padding(0);
			this.colorIcon2.Name = StringTable.GetString2(219524);
			this.colorIcon2.Size = new Size(12, 12);
			this.colorIcon2.TabIndex = 98;
			this.colorIcon2.TabStop = false;
			this.colorIcon1.BackgroundImage = App.Images.ImageResources2.GetSmallIcon6();
			this.colorIcon1.BackgroundImageLayout = ImageLayout.Zoom;
			this.colorIcon1.Location = new Point(3, 130);
			this.colorIcon1.Margin = new Padding(0);
			this.colorIcon1.Name = StringTable.GetString2(218258);
			this.colorIcon1.Size = new Size(12, 12);
			this.colorIcon1.TabIndex = 97;
			this.colorIcon1.TabStop = false;
			this.valueIcon2.BackgroundImage = App.Images.ImageResources2.GetSmallIcon7();
			this.valueIcon2.BackgroundImageLayout = ImageLayout.Zoom;
			this.valueIcon2.Location = new Point(3, 79);
			this.valueIcon2.Margin = new Padding(0);
			this.valueIcon2.Name = StringTable.GetString2(219496);
			this.valueIcon2.Size = new Size(12, 12);
			this.valueIcon2.TabIndex = 96;
			this.valueIcon2.TabStop = false;
			this.valueIcon1.BackgroundImage = App.Images.ImageResources2.GetSmallIcon8();
			this.valueIcon1.BackgroundImageLayout = ImageLayout.Zoom;
			this.valueIcon1.Location = new Point(3, 30);
			this.valueIcon1.Margin = new Padding(0);
			this.valueIcon1.Name = StringTable.GetString2(216218);
			this.valueIcon1.Size = new Size(12, 12);
			this.valueIcon1.TabIndex = 95;
			this.valueIcon1.TabStop = false;
			this.modeIcon.BackgroundImage = App.Images.ImageResources2.GetSmallIcon9();
			this.modeIcon.BackgroundImageLayout = ImageLayout.Zoom;
			this.modeIcon.Location = new Point(3, 8);
			this.modeIcon.Margin = new Padding(0);
			this.modeIcon.Name = StringTable.GetString2(214564);
			this.modeIcon.Size = new Size(12, 12);
			this.modeIcon.TabIndex = 94;
			this.modeIcon.TabStop = false;
			this.numberInput.BoundControl = null;
			this.numberInput.LayoutType = NumericUpDown2.LayoutKind.Single;
			this.numberInput.DecimalPlaces = 2;
			this.numberInput.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.numberInput.ShowUnit = false;
			this.numberInput.SetHideSelection(true);
			this.numberInput.ImeMode = ImeMode.Disable;
			this.numberInput.StepSize = 0.01f;
			this.numberInput.ValueType = NumericTextBox.InputType.Single;
			this.numberInput.Location = new Point(82, 178);
			this.numberInput.Margin = new Padding(1);
			this.numberInput.MaximumValue = 9999.0;
			this.numberInput.SetMaxLength(32767);
			this.numberInput.MinimumValue = 1.0;
			this.numberInput.MinimumSize = new Size(0, 18);
			this.numberInput.MixedState = false;
			this.numberInput.SetMultiline(true);
			this.numberInput.Name = StringTable.GetString2(410368);
			this.numberInput.Size = new Size(106, 21);
			this.numberInput.UnitSuffix = "";
			this.numberInput.TabIndex = 93;
			this.numberInput.Text = StringTable.GetString2(349040);
			this.numberInput.SetTextAlign(HorizontalAlignment.Left);
			this.colorPicker3.BackColor = Color.Transparent;
			this.colorPicker3.BorderColor = Color.FromArgb(216, 216, 216);
			this.colorPicker3.BorderStyle = BorderStyle.FixedSingle;
			this.colorPicker3.ShowColorText = false;
			this.colorPicker3.HoverColor = Color.FromArgb(224, 224, 224);
			this.colorPicker3.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.colorPicker3.Location = new Point(84, 203);
			this.colorPicker3.Margin = new Padding(0);
			this.colorPicker3.Name = StringTable.GetString2(410402);
			this.colorPicker3.ShowDropDownArrow = true;
			this.colorPicker3.Size = new Size(102, 23);
			this.colorPicker3.TabIndex = 92;
			this.colorPicker3.Value = Color.Red;
			this.colorPicker2.BackColor = Color.Transparent;
			this.colorPicker2.BorderColor = Color.FromArgb(216, 216, 216);
			this.colorPicker2.BorderStyle = BorderStyle.FixedSingle;
			this.colorPicker2.ShowColorText = false;
			this.colorPicker2.HoverColor = Color.FromArgb(224, 224, 224);
			this.colorPicker2.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.colorPicker2.Location = new Point(82, 151);
			this.colorPicker2.Margin = new Padding(0);
			this.colorPicker2.Name = StringTable.GetString2(410438);
			this.colorPicker2.ShowDropDownArrow = true;
			this.colorPicker2.Size = new Size(102, 23);
			this.colorPicker2.TabIndex = 92;
			this.colorPicker2.Value = Color.Red;
			this.colorPicker1.BackColor = Color.Transparent;
			this.colorPicker1.BorderColor = Color.FromArgb(216, 216, 216);
			this.colorPicker1.BorderStyle = BorderStyle.FixedSingle;
			this.colorPicker1.ShowColorText = false;
			this.colorPicker1.HoverColor = Color.FromArgb(224, 224, 224);
			this.colorPicker1.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.colorPicker1.Location = new Point(82, 124);
			this.colorPicker1.Margin = new Padding(0);
			this.colorPicker1.Name = StringTable.GetString2(410474);
			this.colorPicker1.ShowDropDownArrow = true;
			this.colorPicker1.Size = new Size(102, 23);
			this.colorPicker1.TabIndex = 92;
			this.colorPicker1.Value = Color.Red;
			this.secondModeRadioButton.AutoSize = true;
			this.secondModeRadioButton.BackColor = Color.Transparent;
			this.secondModeRadioButton.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.secondModeRadioButton.Location = new Point(136, 5);
			this.secondModeRadioButton.Name = StringTable.GetString2(410512);
			this.secondModeRadioButton.Size = new Size(50, 21);
			this.secondModeRadioButton.TabIndex = 90;
			this.secondModeRadioButton.Text = StringTable.GetString2(223530);
			this.secondModeRadioButton.UseVisualStyleBackColor = true;
			this.firstModeRadioButton.AutoSize = true;
			this.firstModeRadioButton.BackColor = Color.Transparent;
			this.firstModeRadioButton.Checked = true;
			this.firstModeRadioButton.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.firstModeRadioButton.Location = new Point(88, 4);
			this.firstModeRadioButton.Name = StringTable.GetString2(410554);
			this.firstModeRadioButton.Size = new Size(50, 21);
			this.firstModeRadioButton.TabIndex = 90;
			this.firstModeRadioButton.TabStop = true;
			this.firstModeRadioButton.Text = StringTable.GetString2(223566);
			this.firstModeRadioButton.UseVisualStyleBackColor = true;
			this.valueUpDown4.BorderStyle = BorderStyle.FixedSingle;
			this.valueUpDown4.DecimalPlaces = 4;
			this.valueUpDown4.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.valueUpDown4.ImeMode = ImeMode.Disable;
			this.valueUpDown4.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
			this.valueUpDown4.Location = new Point(82, 98);
			this.valueUpDown4.Maximum = new decimal(new int[] { 1316134911, 2328, 0, 0 });
			this.valueUpDown4.Minimum = new decimal(new int[]
			{
				1316134911,
				2328,
				0,
				-2147483648
			});
			this.valueUpDown4.Name = StringTable.GetString2(410594);
			this.valueUpDown4.Size = new Size(84, 23);
			this.valueUpDown4.TabIndex = 89;
			this.valueUpDown4.Value = new decimal(new int[] { 1, 0, 0, 0 });
			this.valueUpDown3.BorderStyle = BorderStyle.FixedSingle;
			this.valueUpDown3.DecimalPlaces = 4;
			this.valueUpDown3.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.valueUpDown3.ImeMode = ImeMode.Disable;
			this.valueUpDown3.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
			this.valueUpDown3.Location = new Point(82, 76);
			this.valueUpDown3.Maximum = new decimal(new int[] { 1316134911, 2328, 0, 0 });
			this.valueUpDown3.Minimum = new decimal(new int[]
			{
				1316134911,
				2328,
				0,
				-2147483648
			});
			this.valueUpDown3.Name = StringTable.GetString2(410624);
			this.valueUpDown3.Size = new Size(84, 23);
			this.valueUpDown3.TabIndex = 89;
			this.valueUpDown3.Value = new decimal(new int[] { 1, 0, 0, 0 });
			this.valueUpDown2.BorderStyle = BorderStyle.FixedSingle;
			this.valueUpDown2.DecimalPlaces = 4;
			this.valueUpDown2.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.valueUpDown2.ImeMode = ImeMode.Disable;
			this.valueUpDown2.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
			this.valueUpDown2.Location = new Point(82, 49);
			this.valueUpDown2.Maximum = new decimal(new int[] { 1316134911, 2328, 0, 0 });
			this.valueUpDown2.Minimum = new decimal(new int[]
			{
				1316134911,
				2328,
				0,
				-2147483648
			});
			this.valueUpDown2.Name = StringTable.GetString2(410652);
			this.valueUpDown2.Size = new Size(84, 23);
			this.valueUpDown2.TabIndex = 89;
			this.valueUpDown2.Value = new decimal(new int[] { 1, 0, 0, 0 });
			this.valueUpDown1.BorderStyle = BorderStyle.FixedSingle;
			this.valueUpDown1.DecimalPlaces = 4;
			this.valueUpDown1.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.valueUpDown1.ImeMode = ImeMode.Disable;
			this.valueUpDown1.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
			this.valueUpDown1.Location = new Point(82, 27);
			this.valueUpDown1.Maximum = new decimal(new int[] { 1316134911, 2328, 0, 0 });
			this.valueUpDown1.Minimum = new decimal(new int[]
			{
				1316134911,
				2328,
				0,
				-2147483648
			});
			this.valueUpDown1.Name = StringTable.GetString2(410678);
			this.valueUpDown1.Size = new Size(84, 23);
			this.valueUpDown1.TabIndex = 89;
			this.valueUpDown1.Value = new decimal(new int[] { 1, 0, 0, 0 });
			this.durationLabel.Font = new Font(StringTable.GetString2(56636), 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.durationLabel.Location = new Point(15, 230);
			this.durationLabel.Name = StringTable.GetString2(145290);
			this.durationLabel.Size = new Size(68, 20);
			this.durationLabel.TabIndex = 78;
			this.durationLabel.Text = StringTable.GetString2(410704);
			this.colorLabel3.Font = new Font(StringTable.GetString2(56636), 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.colorLabel3.Location = new Point(15, 204);
			this.colorLabel3.Name = StringTable.GetString2(145188);
			this.colorLabel3.Size = new Size(68, 20);
			this.colorLabel3.TabIndex = 78;
			this.colorLabel3.Text = StringTable.GetString2(410718);
			this.numberLabel.Font = new Font(StringTable.GetString2(56636), 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.numberLabel.Location = new Point(15, 178);
			this.numberLabel.Name = StringTable.GetString2(144270);
			this.numberLabel.Size = new Size(68, 20);
			this.numberLabel.TabIndex = 78;
			this.numberLabel.Text = StringTable.GetString2(410732);
			this.colorLabel1.Font = new Font(StringTable.GetString2(56636), 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.colorLabel1.Location = new Point(15, 126);
			this.colorLabel1.Name = StringTable.GetString2(144556);
			this.colorLabel1.Size = new Size(68, 20);
			this.colorLabel1.TabIndex = 78;
			this.colorLabel1.Text = StringTable.GetString2(410746);
			this.colorLabel2.Font = new Font(StringTable.GetString2(56636), 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.colorLabel2.Location = new Point(15, 152);
			this.colorLabel2.Name = StringTable.GetString2(144130);
			this.colorLabel2.Size = new Size(68, 20);
			this.colorLabel2.TabIndex = 78;
			this.colorLabel2.Text = StringTable.GetString2(410760);
			this.valueLabel2.Font = new Font(StringTable.GetString2(56636), 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.valueLabel2.Location = new Point(15, 75);
			this.valueLabel2.Name = StringTable.GetString2(145094);
			this.valueLabel2.Size = new Size(68, 20);
			this.valueLabel2.TabIndex = 78;
			this.valueLabel2.Text = StringTable.GetString2(410774);
			this.valueLabel1.Font = new Font(StringTable.GetString2(56636), 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.valueLabel1.Location = new Point(15, 26);
			this.valueLabel1.Name = StringTable.GetString2(144020);
			this.valueLabel1.Size = new Size(68, 20);
			this.valueLabel1.TabIndex = 78;
			this.valueLabel1.Text = StringTable.GetString2(410788);
			this.modeLabel.Font = new Font(StringTable.GetString2(56636), 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.modeLabel.Location = new Point(15, 5);
			this.modeLabel.Name = StringTable.GetString2(132726);
			this.modeLabel.Size = new Size(68, 20);
			this.modeLabel.TabIndex = 78;
			this.modeLabel.Text = StringTable.GetString2(410802);
			this.offsetTitleLabel.Font = new Font(StringTable.GetString2(56636), 10.5f, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.offsetTitleLabel.Location = new Point(413, 40);
			this.offsetTitleLabel.Name = StringTable.GetString2(143750);
			this.offsetTitleLabel.Size = new Size(65, 19);
			this.offsetTitleLabel.TabIndex = 78;
			this.offsetTitleLabel.Text = StringTable.GetString2(410816);
			this.settingsTitleLabel.Font = new Font(StringTable.GetString2(56636), 10.5f, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.settingsTitleLabel.Location = new Point(417, 125);
			this.settingsTitleLabel.Name = StringTable.GetString2(142686);
			this.settingsTitleLabel.Size = new Size(65, 19);
			this.settingsTitleLabel.TabIndex = 78;
			this.settingsTitleLabel.Text = StringTable.GetString2(410828);
			this.progressBar.Location = new Point(7, 350);
			this.progressBar.Margin = new Padding(0);
			this.progressBar.Maximum = 100;
			this.progressBar.MarkerColor = Color.Gray;
			this.progressBar.MarkerWidth = 2;
			this.progressBar.Minimum = 0;
			this.progressBar.Name = StringTable.GetString2(410840);
			this.progressBar.BackColor = Color.White;
			this.progressBar.BorderColor = Color.Silver;
			this.progressBar.BarColor = Color.FromArgb(255, 58, 24);
			this.progressBar.ShowMarker = false;
			this.progressBar.Size = new Size(408, 10);
			this.progressBar.TabIndex = 82;
			this.progressBar.TabStop = false;
			this.progressBar.Value = 0;
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(616, 438);
			base.Controls.Add(this.progressBar);
			base.Controls.Add(this.settingsTitleLabel);
			base.Controls.Add(this.offsetTitleLabel);
			base.Controls.Add(this.settingsPanel);
			base.Controls.Add(this.offsetPanel);
			base.Controls.Add(this.frameStrip);
			base.Controls.Add(this.previewPictureBox);
			base.Controls.Add(this.addFrameButton);
			base.Controls.Add(this.finishButton);
			base.Location = new Point(0, 0);
			base.Name = StringTable.GetString2(410868);
			base.Padding = new Padding(0);
			this.Text = StringTable.GetString2(410900);
			base.TitleHeight = 25;
			base.TopMost = true;
			base.Load += new EventHandler(this.PageSelectorForm_Load);
			base.Controls.SetChildIndex(this.finishButton, 0);
			base.Controls.SetChildIndex(this.addFrameButton, 0);
			base.Controls.SetChildIndex(this.previewPictureBox, 0);
			base.Controls.SetChildIndex(this.frameStrip, 0);
			base.Controls.SetChildIndex(this.offsetPanel, 0);
			base.Controls.SetChildIndex(this.settingsPanel, 0);
			base.Controls.SetChildIndex(this.offsetTitleLabel, 0);
			base.Controls.SetChildIndex(this.settingsTitleLabel, 0);
			base.Controls.SetChildIndex(this.progressBar, 0);
			((ISupportInitialize)this.previewPictureBox).EndInit();
			this.offsetPanel.ResumeLayout(false);
			this.offsetPanel.PerformLayout();
			((ISupportInitialize)this.offsetYIcon).EndInit();
			((ISupportInitialize)this.offsetXIcon).EndInit();
			((ISupportInitialize)this.offsetYUpDown).EndInit();
			((ISupportInitialize)this.offsetXUpDown).EndInit();
			this.settingsPanel.ResumeLayout(false);
			this.settingsPanel.PerformLayout();
			((ISupportInitialize)this.durationIcon).EndInit();
			((ISupportInitialize)this.numberIcon).EndInit();
			((ISupportInitialize)this.colorIcon3).EndInit();
			((ISupportInitialize)this.colorIcon2).EndInit();
			((ISupportInitialize)this.colorIcon1).EndInit();
			((ISupportInitialize)this.valueIcon2).EndInit();
			((ISupportInitialize)this.valueIcon1).EndInit();
			((ISupportInitialize)this.modeIcon).EndInit();
			((ISupportInitialize)this.valueUpDown4).EndInit();
			((ISupportInitialize)this.valueUpDown3).EndInit();
			((ISupportInitialize)this.valueUpDown2).EndInit();
			((ISupportInitialize)this.valueUpDown1).EndInit();
			((ISupportInitialize)this.progressBar).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
