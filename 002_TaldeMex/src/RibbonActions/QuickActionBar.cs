/*
 * Provides a compact bar of twelve flat 28-pixel buttons that run alignment, centering,
 * distribution and size matching on the PowerPoint selection, plus two on/off switches. The
 * constructor builds the controls first, then assigns hints and tags, then wires every button to
 * one click handler. OnBeforeDropDown repaints both switches from shared singleton state and
 * caches the current selection, which the click handler later passes to ShapeArranger. Each click
 * opens an undo entry, dispatches on the type of the button's Tag, and records a usage event for
 * its button group.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using ButtonControls2;
using Microsoft.Office.Interop.PowerPoint;
using System.Runtime.CompilerServices;
using System.Drawing.Drawing2D;
using Resources3;
using ButtonImages;
using Shared.Ui;
using ShapeArrangement;
using PowerPointTools2;
using Telemetry.Usage;
using PptSmartLayout;
using App.Animation.Shared;
namespace RibbonActions;

internal class QuickActionBar : BaseControl
{
	/// <summary>
	/// Shape range read in OnBeforeDropDown; alignment clicks act on this cached range rather than
	/// rereading the selection, so it stays null until the bar has been opened once.
	/// </summary>
	private ShapeRange selectedShapes;

	private IContainer components;

	private TableLayoutPanel layoutPanel;

	private StatefulButton alignLeftButton;

	private StatefulButton alignRightButton;

	private StatefulButton alignTopButton;

	private StatefulButton alignBottomButton;

	private StatefulButton centerHorizontallyButton;

	private StatefulButton centerVerticallyButton;

	private StatefulButton centerBothButton;

	private StatefulButton distributeHorizontallyButton;

	private StatefulButton distributeVerticallyButton;

	private StatefulButton matchSizeButton;

	/// <summary>
	/// Its background shows the pressed color while ShapeArranger reports the toggled state, and
	/// white otherwise.
	/// </summary>
	private StatefulButton toggleButton;

	private Panel separatorPanel;

	/// <summary>
	/// Uses the same two-color state display as toggleButton, but it is driven by the smart-scale
	/// event flag of SmartShapeTracker.
	/// </summary>
	private StatefulButton smartScaleButton;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public QuickActionBar()
	{
		// Must run first, because the button fields are created here and the next two calls
		// dereference them.
		InitializeComponent();
		InitializeButtons();
		AttachHandlers();
	}

	/// <summary>
	/// Tags drive dispatch in OnButtonClick. Ten buttons carry an AlignCommand that is passed
	/// straight to AlignShapes. The toggle and smart-scale buttons carry strings that the handler
	/// compares against the same StringTable entries, so an id changed here must also be changed
	/// there.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void InitializeButtons()
	{
		SetHint(alignLeftButton, StringTable.GetString2(152508));
		SetHint(alignRightButton, StringTable.GetString2(152518));
		SetHint(alignTopButton, StringTable.GetString2(152528));
		SetHint(alignBottomButton, StringTable.GetString2(152540));
		SetHint(centerHorizontallyButton, StringTable.GetString2(152552));
		SetHint(centerVerticallyButton, StringTable.GetString2(152564));
		SetHint(centerBothButton, StringTable.GetString2(152576));
		SetHint(distributeHorizontallyButton, StringTable.GetString2(152588));
		SetHint(distributeVerticallyButton, StringTable.GetString2(152600));
		SetHint(matchSizeButton, StringTable.GetString2(152612));
		SetHint(toggleButton, StringTable.GetString2(152624));
		SetHint(smartScaleButton, StringTable.GetString2(152638));
		alignLeftButton.Tag = ShapeArranger.AlignCommand.AlignLeft;
		alignRightButton.Tag = ShapeArranger.AlignCommand.AlignRight;
		alignTopButton.Tag = ShapeArranger.AlignCommand.AlignTop;
		alignBottomButton.Tag = ShapeArranger.AlignCommand.AlignBottom;
		centerHorizontallyButton.Tag = ShapeArranger.AlignCommand.CenterHorizontally;
		centerVerticallyButton.Tag = ShapeArranger.AlignCommand.CenterVertically;
		centerBothButton.Tag = ShapeArranger.AlignCommand.CenterBoth;
		distributeHorizontallyButton.Tag = ShapeArranger.AlignCommand.DistributeHorizontally;
		distributeVerticallyButton.Tag = ShapeArranger.AlignCommand.DistributeVertically;
		matchSizeButton.Tag = ShapeArranger.AlignCommand.MatchSize;
		toggleButton.Tag = StringTable.GetString2(152650);
		smartScaleButton.Tag = StringTable.GetString2(152678);
	}

	/// <summary>
	/// All twelve buttons share one handler, which tells them apart by Tag for the action and by
	/// sender identity for telemetry.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void AttachHandlers()
	{
		matchSizeButton.Click += OnButtonClick;
		centerVerticallyButton.Click += OnButtonClick;
		alignBottomButton.Click += OnButtonClick;
		alignTopButton.Click += OnButtonClick;
		distributeVerticallyButton.Click += OnButtonClick;
		centerHorizontallyButton.Click += OnButtonClick;
		centerBothButton.Click += OnButtonClick;
		distributeHorizontallyButton.Click += OnButtonClick;
		alignRightButton.Click += OnButtonClick;
		toggleButton.Click += OnButtonClick;
		alignLeftButton.Click += OnButtonClick;
		smartScaleButton.Click += OnButtonClick;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnBeforeDropDown()
	{
		base.OnBeforeDropDown();
		// Colors are recomputed on every opening because both states live in shared singletons,
		// not in this control.
		toggleButton.BackColor = ShapeArranger.GetInstance().IsToggled() ? Color.FromArgb(248, 197, 189) : Color.White;
		bool smartScaleEnabled = SmartShapeTracker.GetInstance().IsEventEnabled(SyvoMex.EventSysType.Event_SmartScale);
		smartScaleButton.BackColor = (smartScaleEnabled ? Color.FromArgb(248, 197, 189) : Color.White);
		// Cached for OnButtonClick, so an alignment click uses this range rather than a fresh read
		// of the selection.
		selectedShapes = PowerPointHelpers.GetSelectedShapeRange();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnButtonClick(object sender, EventArgs e)
	{
		StatefulButton button = sender as StatefulButton;
		if (button != null && button.Tag != null)
		{
			// The undo entry starts before any branch, so the two switch buttons open one as well.
			PowerPointHelpers.StartUndoEntry();
			if (button.Tag is string)
			{
				string text = button.Tag as string;
				if (text == StringTable.GetString2(152650))
				{
					ShapeArranger.GetInstance().ToggleFlag();
					toggleButton.BackColor = (ShapeArranger.GetInstance().IsToggled() ? Color.FromArgb(248, 197, 189) : Color.White);
				}
				else if (text == StringTable.GetString2(152678))
				{
					// The smart-scale button records its usage event here, which is why it has no
					// branch in the sender chain below.
					UsageTracker.GetInstance().Record(StringTable.GetString2(63906), StringTable.GetString2(152692), StringTable.GetString2(60540), StringTable.GetString2(152638));
					// The new state is the inverse of the flag, read before anything changes. For
					// example, if the flag is off, enabled becomes true, the background turns to
					// the pressed color, the ribbon is refreshed, and only then is the flag
					// written and monitoring started.
					bool enabled = !SmartShapeTracker.GetInstance().IsEventEnabled(SyvoMex.EventSysType.Event_SmartScale);
					smartScaleButton.BackColor = (enabled ? Color.FromArgb(248, 197, 189) : Color.White);
					AnimationStore.CurrentAnimation.UpdateRibbon(StringTable.GetString2(45404));
					SmartShapeTracker.GetInstance().SetEventState(SyvoMex.EventSysType.Event_SmartScale, enabled, true);
					SmartShapeTracker.GetInstance().StartMonitoring();
				}
			}
			else if (button.Tag is ShapeArranger.AlignCommand tag)
			{
				ShapeArranger.GetInstance().AlignShapes(selectedShapes, tag);
			}
			// Telemetry is grouped by sender: the four edge alignments share one event, the three
			// centering buttons another, and the two distribute buttons a third, while match size
			// and toggle each record their own.
			if (sender == alignLeftButton || sender == alignRightButton || sender == alignTopButton || sender == alignBottomButton)
			{
				UsageTracker.GetInstance().Record(StringTable.GetString2(152702), StringTable.GetString2(152710), StringTable.GetString2(72738), StringTable.GetString2(152720));
			}
			else if (sender == centerHorizontallyButton || sender == centerVerticallyButton || sender == centerBothButton)
			{
				UsageTracker.GetInstance().Record(StringTable.GetString2(152702), StringTable.GetString2(152756), StringTable.GetString2(72738), StringTable.GetString2(152766));
			}
			else if (sender == distributeHorizontallyButton || sender == distributeVerticallyButton)
			{
				UsageTracker.GetInstance().Record(StringTable.GetString2(152702), StringTable.GetString2(152802), StringTable.GetString2(72738), StringTable.GetString2(152812));
			}
			else if (sender == matchSizeButton)
			{
				UsageTracker.GetInstance().Record(StringTable.GetString2(152702), StringTable.GetString2(152848), StringTable.GetString2(72738), StringTable.GetString2(152858));
			}
			else if (sender == toggleButton)
			{
				UsageTracker.GetInstance().Record(StringTable.GetString2(152702), StringTable.GetString2(152894), StringTable.GetString2(72738), StringTable.GetString2(152904));
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void Dispose(bool disposing)
	{
		// The designer container is disposed only on an explicit Dispose call and only if it
		// exists; the base class always runs afterwards.
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds a single-row table of 13 columns: twelve of 28 pixels and one 1-pixel separator
	/// column at index 10, so 12 × 28 + 1 = 337, which matches the control width. The separator's
	/// 4-pixel top and bottom margins leave it 28 − 8 = 20 pixels high. Layout is suspended while
	/// the properties are set and resumed at the end without forcing an immediate layout pass.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void InitializeComponent()
	{
		layoutPanel = new TableLayoutPanel();
		alignLeftButton = new StatefulButton();
		alignRightButton = new StatefulButton();
		alignTopButton = new StatefulButton();
		alignBottomButton = new StatefulButton();
		centerHorizontallyButton = new StatefulButton();
		centerVerticallyButton = new StatefulButton();
		centerBothButton = new StatefulButton();
		distributeHorizontallyButton = new StatefulButton();
		distributeVerticallyButton = new StatefulButton();
		matchSizeButton = new StatefulButton();
		toggleButton = new StatefulButton();
		separatorPanel = new Panel();
		smartScaleButton = new StatefulButton();
		layoutPanel.SuspendLayout();
		SuspendLayout();
		layoutPanel.ColumnCount = 13;
		layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Absolute, 28f));
		layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Absolute, 28f));
		layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Absolute, 28f));
		layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Absolute, 28f));
		layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Absolute, 28f));
		layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Absolute, 28f));
		layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Absolute, 28f));
		layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Absolute, 28f));
		layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Absolute, 28f));
		layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Absolute, 28f));
		layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Absolute, 1f));
		layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Absolute, 28f));
		layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Absolute, 28f));
		layoutPanel.Controls.Add(smartScaleButton, 8, 0);
		layoutPanel.Controls.Add(alignLeftButton, 0, 0);
		layoutPanel.Controls.Add(alignRightButton, 1, 0);
		layoutPanel.Controls.Add(alignTopButton, 2, 0);
		layoutPanel.Controls.Add(alignBottomButton, 3, 0);
		layoutPanel.Controls.Add(centerHorizontallyButton, 4, 0);
		layoutPanel.Controls.Add(centerVerticallyButton, 5, 0);
		layoutPanel.Controls.Add(centerBothButton, 6, 0);
		layoutPanel.Controls.Add(distributeHorizontallyButton, 7, 0);
		layoutPanel.Controls.Add(distributeVerticallyButton, 8, 0);
		layoutPanel.Controls.Add(matchSizeButton, 11, 0);
		layoutPanel.Controls.Add(toggleButton, 12, 0);
		layoutPanel.Controls.Add(separatorPanel, 10, 0);
		layoutPanel.Dock = DockStyle.Fill;
		layoutPanel.Location = new Point(0, 0);
		layoutPanel.Margin = new Padding(0);
		layoutPanel.Name = StringTable.GetString2(132414);
		layoutPanel.RowCount = 1;
		layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(SizeType.Percent, 100f));
		layoutPanel.Size = new Size(337, 28);
		layoutPanel.TabIndex = 0;
		alignLeftButton.BackgroundImage = ButtonImageProvider.AlignLeftIcon();
		alignLeftButton.BackgroundImageLayout = ImageLayout.Zoom;
		alignLeftButton.DisabledImage = null;
		alignLeftButton.HoverImage = null;
		alignLeftButton.NormalImage = ButtonImageProvider.AlignLeftIcon();
		alignLeftButton.PressedImage = null;
		alignLeftButton.DisabledBorderColor = Color.White;
		alignLeftButton.DisabledBackColor = Color.Transparent;
		alignLeftButton.Dock = DockStyle.Fill;
		alignLeftButton.FlatAppearance.BorderColor = SystemColors.Control;
		alignLeftButton.FlatAppearance.BorderSize = 0;
		alignLeftButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(248, 197, 189);
		alignLeftButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(252, 228, 220);
		alignLeftButton.FlatStyle = FlatStyle.Flat;
		alignLeftButton.ForeColor = Color.Transparent;
		alignLeftButton.HoverBorderColor = Color.White;
		alignLeftButton.HoverBackColor = Color.Transparent;
		alignLeftButton.Location = new Point(0, 0);
		alignLeftButton.Margin = new Padding(0);
		alignLeftButton.Name = StringTable.GetString2(152944);
		alignLeftButton.NormalBorderColor = Color.White;
		alignLeftButton.NormalBackColor = Color.Transparent;
		alignLeftButton.PressedBorderColor = Color.White;
		alignLeftButton.PressedBackColor = Color.Transparent;
		alignLeftButton.ShowBorder = false;
		alignLeftButton.ShowBackColor = false;
		alignLeftButton.Size = new Size(28, 28);
		alignLeftButton.TabIndex = 0;
		alignLeftButton.UseVisualStyleBackColor = true;
		alignRightButton.BackgroundImage = ButtonImageProvider.AlignRightIcon();
		alignRightButton.BackgroundImageLayout = ImageLayout.Zoom;
		alignRightButton.DisabledImage = null;
		alignRightButton.HoverImage = null;
		alignRightButton.NormalImage = ButtonImageProvider.AlignRightIcon();
		alignRightButton.PressedImage = null;
		alignRightButton.DisabledBorderColor = Color.White;
		alignRightButton.DisabledBackColor = Color.Transparent;
		alignRightButton.Dock = DockStyle.Fill;
		alignRightButton.FlatAppearance.BorderColor = SystemColors.Control;
		alignRightButton.FlatAppearance.BorderSize = 0;
		alignRightButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(248, 197, 189);
		alignRightButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(252, 228, 220);
		alignRightButton.FlatStyle = FlatStyle.Flat;
		alignRightButton.ForeColor = Color.Transparent;
		alignRightButton.HoverBorderColor = Color.White;
		alignRightButton.HoverBackColor = Color.Transparent;
		alignRightButton.Location = new Point(28, 0);
		alignRightButton.Margin = new Padding(0);
		alignRightButton.Name = StringTable.GetString2(152968);
		alignRightButton.NormalBorderColor = Color.White;
		alignRightButton.NormalBackColor = Color.Transparent;
		alignRightButton.PressedBorderColor = Color.White;
		alignRightButton.PressedBackColor = Color.Transparent;
		alignRightButton.ShowBorder = false;
		alignRightButton.ShowBackColor = false;
		alignRightButton.Size = new Size(28, 28);
		alignRightButton.TabIndex = 0;
		alignRightButton.UseVisualStyleBackColor = true;
		alignTopButton.BackgroundImage = ButtonImageProvider.AlignTopIcon();
		alignTopButton.BackgroundImageLayout = ImageLayout.Zoom;
		alignTopButton.DisabledImage = null;
		alignTopButton.HoverImage = null;
		alignTopButton.NormalImage = ButtonImageProvider.AlignTopIcon();
		alignTopButton.PressedImage = null;
		alignTopButton.DisabledBorderColor = Color.White;
		alignTopButton.DisabledBackColor = Color.Transparent;
		alignTopButton.Dock = DockStyle.Fill;
		alignTopButton.FlatAppearance.BorderColor = SystemColors.Control;
		alignTopButton.FlatAppearance.BorderSize = 0;
		alignTopButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(248, 197, 189);
		alignTopButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(252, 228, 220);
		alignTopButton.FlatStyle = FlatStyle.Flat;
		alignTopButton.ForeColor = Color.Transparent;
		alignTopButton.HoverBorderColor = Color.White;
		alignTopButton.HoverBackColor = Color.Transparent;
		alignTopButton.Location = new Point(56, 0);
		alignTopButton.Margin = new Padding(0);
		alignTopButton.Name = StringTable.GetString2(152994);
		alignTopButton.NormalBorderColor = Color.White;
		alignTopButton.NormalBackColor = Color.Transparent;
		alignTopButton.PressedBorderColor = Color.White;
		alignTopButton.PressedBackColor = Color.Transparent;
		alignTopButton.ShowBorder = false;
		alignTopButton.ShowBackColor = false;
		alignTopButton.Size = new Size(28, 28);
		alignTopButton.TabIndex = 0;
		alignTopButton.UseVisualStyleBackColor = true;
		alignBottomButton.BackgroundImage = ButtonImageProvider.AlignBottomIcon();
		alignBottomButton.BackgroundImageLayout = ImageLayout.Zoom;
		alignBottomButton.DisabledImage = null;
		alignBottomButton.HoverImage = null;
		alignBottomButton.NormalImage = ButtonImageProvider.AlignBottomIcon();
		alignBottomButton.PressedImage = null;
		alignBottomButton.DisabledBorderColor = Color.White;
		alignBottomButton.DisabledBackColor = Color.Transparent;
		alignBottomButton.Dock = DockStyle.Fill;
		alignBottomButton.FlatAppearance.BorderColor = SystemColors.Control;
		alignBottomButton.FlatAppearance.BorderSize = 0;
		alignBottomButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(248, 197, 189);
		alignBottomButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(252, 228, 220);
		alignBottomButton.FlatStyle = FlatStyle.Flat;
		alignBottomButton.ForeColor = Color.Transparent;
		alignBottomButton.HoverBorderColor = Color.White;
		alignBottomButton.HoverBackColor = Color.Transparent;
		alignBottomButton.Location = new Point(84, 0);
		alignBottomButton.Margin = new Padding(0);
		alignBottomButton.Name = StringTable.GetString2(153016);
		alignBottomButton.NormalBorderColor = Color.White;
		alignBottomButton.NormalBackColor = Color.Transparent;
		alignBottomButton.PressedBorderColor = Color.White;
		alignBottomButton.PressedBackColor = Color.Transparent;
		alignBottomButton.ShowBorder = false;
		alignBottomButton.ShowBackColor = false;
		alignBottomButton.Size = new Size(28, 28);
		alignBottomButton.TabIndex = 0;
		alignBottomButton.UseVisualStyleBackColor = true;
		centerHorizontallyButton.BackgroundImage = ButtonImageProvider.CenterHorizontallyIcon();
		centerHorizontallyButton.BackgroundImageLayout = ImageLayout.Zoom;
		centerHorizontallyButton.DisabledImage = null;
		centerHorizontallyButton.HoverImage = null;
		centerHorizontallyButton.NormalImage = ButtonImageProvider.CenterHorizontallyIcon();
		centerHorizontallyButton.PressedImage = null;
		centerHorizontallyButton.DisabledBorderColor = Color.White;
		centerHorizontallyButton.DisabledBackColor = Color.Transparent;
		centerHorizontallyButton.Dock = DockStyle.Fill;
		centerHorizontallyButton.FlatAppearance.BorderColor = SystemColors.Control;
		centerHorizontallyButton.FlatAppearance.BorderSize = 0;
		centerHorizontallyButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(248, 197, 189);
		centerHorizontallyButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(252, 228, 220);
		centerHorizontallyButton.FlatStyle = FlatStyle.Flat;
		centerHorizontallyButton.ForeColor = Color.Transparent;
		centerHorizontallyButton.HoverBorderColor = Color.White;
		centerHorizontallyButton.HoverBackColor = Color.Transparent;
		centerHorizontallyButton.Location = new Point(112, 0);
		centerHorizontallyButton.Margin = new Padding(0);
		centerHorizontallyButton.Name = StringTable.GetString2(153044);
		centerHorizontallyButton.NormalBorderColor = Color.White;
		centerHorizontallyButton.NormalBackColor = Color.Transparent;
		centerHorizontallyButton.PressedBorderColor = Color.White;
		centerHorizontallyButton.PressedBackColor = Color.Transparent;
		centerHorizontallyButton.ShowBorder = false;
		centerHorizontallyButton.ShowBackColor = false;
		centerHorizontallyButton.Size = new Size(28, 28);
		centerHorizontallyButton.TabIndex = 0;
		centerHorizontallyButton.UseVisualStyleBackColor = true;
		centerVerticallyButton.BackgroundImage = ButtonImageProvider.CenterVerticallyIcon();
		centerVerticallyButton.BackgroundImageLayout = ImageLayout.Zoom;
		centerVerticallyButton.DisabledImage = null;
		centerVerticallyButton.HoverImage = null;
		centerVerticallyButton.NormalImage = ButtonImageProvider.CenterVerticallyIcon();
		centerVerticallyButton.PressedImage = null;
		centerVerticallyButton.DisabledBorderColor = Color.White;
		centerVerticallyButton.DisabledBackColor = Color.Transparent;
		centerVerticallyButton.Dock = DockStyle.Fill;
		centerVerticallyButton.FlatAppearance.BorderColor = SystemColors.Control;
		centerVerticallyButton.FlatAppearance.BorderSize = 0;
		centerVerticallyButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(248, 197, 189);
		centerVerticallyButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(252, 228, 220);
		centerVerticallyButton.FlatStyle = FlatStyle.Flat;
		centerVerticallyButton.ForeColor = Color.Transparent;
		centerVerticallyButton.HoverBorderColor = Color.White;
		centerVerticallyButton.HoverBackColor = Color.Transparent;
		centerVerticallyButton.Location = new Point(140, 0);
		centerVerticallyButton.Margin = new Padding(0);
		centerVerticallyButton.Name = StringTable.GetString2(153096);
		centerVerticallyButton.NormalBorderColor = Color.White;
		centerVerticallyButton.NormalBackColor = Color.Transparent;
		centerVerticallyButton.PressedBorderColor = Color.White;
		centerVerticallyButton.PressedBackColor = Color.Transparent;
		centerVerticallyButton.ShowBorder = false;
		centerVerticallyButton.ShowBackColor = false;
		centerVerticallyButton.Size = new Size(28, 28);
		centerVerticallyButton.TabIndex = 0;
		centerVerticallyButton.UseVisualStyleBackColor = true;
		centerBothButton.BackgroundImage = ButtonImageProvider.CenterBothIcon();
		centerBothButton.BackgroundImageLayout = ImageLayout.Zoom;
		centerBothButton.DisabledImage = null;
		centerBothButton.HoverImage = null;
		centerBothButton.NormalImage = ButtonImageProvider.CenterBothIcon();
		centerBothButton.PressedImage = null;
		centerBothButton.DisabledBorderColor = Color.White;
		centerBothButton.DisabledBackColor = Color.Transparent;
		centerBothButton.Dock = DockStyle.Fill;
		centerBothButton.FlatAppearance.BorderColor = SystemColors.Control;
		centerBothButton.FlatAppearance.BorderSize = 0;
		centerBothButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(248, 197, 189);
		centerBothButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(252, 228, 220);
		centerBothButton.FlatStyle = FlatStyle.Flat;
		centerBothButton.ForeColor = Color.Transparent;
		centerBothButton.HoverBorderColor = Color.White;
		centerBothButton.HoverBackColor = Color.Transparent;
		centerBothButton.Location = new Point(168, 0);
		centerBothButton.Margin = new Padding(0);
		centerBothButton.Name = StringTable.GetString2(153144);
		centerBothButton.NormalBorderColor = Color.White;
		centerBothButton.NormalBackColor = Color.Transparent;
		centerBothButton.PressedBorderColor = Color.White;
		centerBothButton.PressedBackColor = Color.Transparent;
		centerBothButton.ShowBorder = false;
		centerBothButton.ShowBackColor = false;
		centerBothButton.Size = new Size(28, 28);
		centerBothButton.TabIndex = 0;
		centerBothButton.UseVisualStyleBackColor = true;
		distributeHorizontallyButton.BackgroundImage = ButtonImageProvider.DistributeHorizontallyIcon();
		distributeHorizontallyButton.BackgroundImageLayout = ImageLayout.Zoom;
		distributeHorizontallyButton.DisabledImage = null;
		distributeHorizontallyButton.HoverImage = null;
		distributeHorizontallyButton.NormalImage = ButtonImageProvider.DistributeHorizontallyIcon();
		distributeHorizontallyButton.PressedImage = null;
		distributeHorizontallyButton.DisabledBorderColor = Color.White;
		distributeHorizontallyButton.DisabledBackColor = Color.Transparent;
		distributeHorizontallyButton.Dock = DockStyle.Fill;
		distributeHorizontallyButton.FlatAppearance.BorderColor = SystemColors.Control;
		distributeHorizontallyButton.FlatAppearance.BorderSize = 0;
		distributeHorizontallyButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(248, 197, 189);
		distributeHorizontallyButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(252, 228, 220);
		distributeHorizontallyButton.FlatStyle = FlatStyle.Flat;
		distributeHorizontallyButton.ForeColor = Color.Transparent;
		distributeHorizontallyButton.HoverBorderColor = Color.White;
		distributeHorizontallyButton.HoverBackColor = Color.Transparent;
		distributeHorizontallyButton.Location = new Point(196, 0);
		distributeHorizontallyButton.Margin = new Padding(0);
		distributeHorizontallyButton.Name = StringTable.GetString2(153186);
		distributeHorizontallyButton.NormalBorderColor = Color.White;
		distributeHorizontallyButton.NormalBackColor = Color.Transparent;
		distributeHorizontallyButton.PressedBorderColor = Color.White;
		distributeHorizontallyButton.PressedBackColor = Color.Transparent;
		distributeHorizontallyButton.ShowBorder = false;
		distributeHorizontallyButton.ShowBackColor = false;
		distributeHorizontallyButton.Size = new Size(28, 28);
		distributeHorizontallyButton.TabIndex = 0;
		distributeHorizontallyButton.UseVisualStyleBackColor = true;
		distributeVerticallyButton.BackgroundImage = ButtonImageProvider.DistributeVerticallyIcon();
		distributeVerticallyButton.BackgroundImageLayout = ImageLayout.Zoom;
		distributeVerticallyButton.DisabledImage = null;
		distributeVerticallyButton.HoverImage = null;
		distributeVerticallyButton.NormalImage = ButtonImageProvider.DistributeVerticallyIcon();
		distributeVerticallyButton.PressedImage = null;
		distributeVerticallyButton.DisabledBorderColor = Color.White;
		distributeVerticallyButton.DisabledBackColor = Color.Transparent;
		distributeVerticallyButton.Dock = DockStyle.Fill;
		distributeVerticallyButton.FlatAppearance.BorderColor = SystemColors.Control;
		distributeVerticallyButton.FlatAppearance.BorderSize = 0;
		distributeVerticallyButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(248, 197, 189);
		distributeVerticallyButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(252, 228, 220);
		distributeVerticallyButton.FlatStyle = FlatStyle.Flat;
		distributeVerticallyButton.ForeColor = Color.Transparent;
		distributeVerticallyButton.HoverBorderColor = Color.White;
		distributeVerticallyButton.HoverBackColor = Color.Transparent;
		distributeVerticallyButton.Location = new Point(224, 0);
		distributeVerticallyButton.Margin = new Padding(0);
		distributeVerticallyButton.Name = StringTable.GetString2(153246);
		distributeVerticallyButton.NormalBorderColor = Color.White;
		distributeVerticallyButton.NormalBackColor = Color.Transparent;
		distributeVerticallyButton.PressedBorderColor = Color.White;
		distributeVerticallyButton.PressedBackColor = Color.Transparent;
		distributeVerticallyButton.ShowBorder = false;
		distributeVerticallyButton.ShowBackColor = false;
		distributeVerticallyButton.Size = new Size(28, 28);
		distributeVerticallyButton.TabIndex = 0;
		distributeVerticallyButton.UseVisualStyleBackColor = true;
		matchSizeButton.BackgroundImage = ButtonImageProvider.MatchSizeIcon();
		matchSizeButton.BackgroundImageLayout = ImageLayout.Zoom;
		matchSizeButton.DisabledImage = null;
		matchSizeButton.HoverImage = null;
		matchSizeButton.NormalImage = ButtonImageProvider.MatchSizeIcon();
		matchSizeButton.PressedImage = null;
		matchSizeButton.DisabledBorderColor = Color.White;
		matchSizeButton.DisabledBackColor = Color.Transparent;
		matchSizeButton.Dock = DockStyle.Fill;
		matchSizeButton.FlatAppearance.BorderColor = SystemColors.Control;
		matchSizeButton.FlatAppearance.BorderSize = 0;
		matchSizeButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(248, 197, 189);
		matchSizeButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(252, 228, 220);
		matchSizeButton.FlatStyle = FlatStyle.Flat;
		matchSizeButton.ForeColor = Color.Transparent;
		matchSizeButton.HoverBorderColor = Color.White;
		matchSizeButton.HoverBackColor = Color.Transparent;
		matchSizeButton.Location = new Point(281, 0);
		matchSizeButton.Margin = new Padding(0);
		matchSizeButton.Name = StringTable.GetString2(153302);
		matchSizeButton.NormalBorderColor = Color.White;
		matchSizeButton.NormalBackColor = Color.Transparent;
		matchSizeButton.PressedBorderColor = Color.White;
		matchSizeButton.PressedBackColor = Color.Transparent;
		matchSizeButton.ShowBorder = false;
		matchSizeButton.ShowBackColor = false;
		matchSizeButton.Size = new Size(28, 28);
		matchSizeButton.TabIndex = 0;
		matchSizeButton.UseVisualStyleBackColor = true;
		toggleButton.BackgroundImage = ButtonImageProvider.ToggleIcon();
		toggleButton.BackgroundImageLayout = ImageLayout.Zoom;
		toggleButton.DisabledImage = null;
		toggleButton.HoverImage = null;
		toggleButton.NormalImage = ButtonImageProvider.ToggleIcon();
		toggleButton.PressedImage = null;
		toggleButton.DisabledBorderColor = Color.White;
		toggleButton.DisabledBackColor = Color.Transparent;
		toggleButton.Dock = DockStyle.Fill;
		toggleButton.FlatAppearance.BorderColor = SystemColors.Control;
		toggleButton.FlatAppearance.BorderSize = 0;
		toggleButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(248, 197, 189);
		toggleButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(252, 228, 220);
		toggleButton.FlatStyle = FlatStyle.Flat;
		toggleButton.ForeColor = Color.Transparent;
		toggleButton.HoverBorderColor = Color.White;
		toggleButton.HoverBackColor = Color.Transparent;
		toggleButton.Location = new Point(309, 0);
		toggleButton.Margin = new Padding(0);
		toggleButton.Name = StringTable.GetString2(153338);
		toggleButton.NormalBorderColor = Color.White;
		toggleButton.NormalBackColor = Color.Transparent;
		toggleButton.PressedBorderColor = Color.White;
		toggleButton.PressedBackColor = Color.Transparent;
		toggleButton.ShowBorder = false;
		toggleButton.ShowBackColor = false;
		toggleButton.Size = new Size(28, 28);
		toggleButton.TabIndex = 0;
		toggleButton.UseVisualStyleBackColor = true;
		separatorPanel.BackColor = Color.FromArgb(180, 180, 180);
		separatorPanel.Dock = DockStyle.Fill;
		separatorPanel.Location = new Point(280, 4);
		separatorPanel.Margin = new Padding(0, 4, 0, 4);
		separatorPanel.Name = StringTable.GetString2(153378);
		separatorPanel.Size = new Size(1, 20);
		separatorPanel.TabIndex = 1;
		smartScaleButton.BackgroundImage = ButtonImageProvider.SmartScaleIcon();
		smartScaleButton.BackgroundImageLayout = ImageLayout.Zoom;
		smartScaleButton.DisabledImage = null;
		smartScaleButton.HoverImage = null;
		smartScaleButton.NormalImage = ButtonImageProvider.SmartScaleIcon();
		smartScaleButton.PressedImage = null;
		smartScaleButton.DisabledBorderColor = Color.White;
		smartScaleButton.DisabledBackColor = Color.Transparent;
		smartScaleButton.Dock = DockStyle.Fill;
		smartScaleButton.FlatAppearance.BorderColor = SystemColors.Control;
		smartScaleButton.FlatAppearance.BorderSize = 0;
		smartScaleButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(248, 197, 189);
		smartScaleButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(252, 228, 220);
		smartScaleButton.FlatStyle = FlatStyle.Flat;
		smartScaleButton.ForeColor = Color.Transparent;
		smartScaleButton.HoverBorderColor = Color.White;
		smartScaleButton.HoverBackColor = Color.Transparent;
		smartScaleButton.Location = new Point(252, 0);
		smartScaleButton.Margin = new Padding(0);
		smartScaleButton.Name = StringTable.GetString2(153400);
		smartScaleButton.NormalBorderColor = Color.White;
		smartScaleButton.NormalBackColor = Color.Transparent;
		smartScaleButton.PressedBorderColor = Color.White;
		smartScaleButton.PressedBackColor = Color.Transparent;
		smartScaleButton.ShowBorder = false;
		smartScaleButton.ShowBackColor = false;
		smartScaleButton.Size = new Size(28, 28);
		smartScaleButton.TabIndex = 2;
		smartScaleButton.UseVisualStyleBackColor = true;
		base.AutoScaleDimensions = new SizeF(6f, 12f);
		base.AutoScaleMode = AutoScaleMode.Font;
		BackColor = Color.White;
		Controls.Add(layoutPanel);
		Margin = new Padding(0);
		Name = StringTable.GetString2(153426);
		Size = new Size(337, 28);
		layoutPanel.ResumeLayout(false);
		ResumeLayout(false);
	}
}
