/*
 * Builds a one-row drop-down toolbar of twelve icon buttons and turns their clicks into PowerPoint
 * shape commands. The constructor lays out the controls, gives each button a hint and routes every
 * Click to one handler, which tells the buttons apart by comparing sender with the fields. The ten
 * menu buttons pass the selected ShapeRange to ShapeHelper.AlignShapes with a matching
 * AlignCommand. The toggle and smart-scale buttons flip state held in the ShapeHelper and
 * SmartShapeTracker singletons and show that state as a pink background. OnBeforeDropDown re-reads
 * both states before each display, and every click also records an event through EventLogger.
 */
namespace Ribbon.ShapeToolbar
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using ButtonControls;

    /// <summary>
    /// Has no state of its own apart from its controls: toggle and smart-scale state live in the
    /// singletons and are only mirrored here as button background colors.
    /// </summary>
    internal class ShapeToolbar2 : WRY3pKqU1e9bJJx5TKk.DropDownBase
    {
        /// <summary>
        /// Container that Dispose releases when it is not null.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// One-row grid with 13 columns: twelve are 28 px wide for the buttons and column 10 is 1
        /// px wide for the separator, so the width is 12 × 28 + 1 = 337 (0x151).
        /// </summary>
        private TableLayoutPanel tableLayoutPanel;
        private ImageButton menu0Button;
        private ImageButton menu1Button;
        private ImageButton menu2Button;
        private ImageButton menu3Button;
        private ImageButton menu6Button;
        private ImageButton menu7Button;
        private ImageButton menu8Button;
        private ImageButton menu4Button;
        private ImageButton menu5Button;
        private ImageButton menu9Button;
        /// <summary>
        /// Its BackColor is pink (248, 197, 189) while ShapeHelper.IsToggled() is true, and white
        /// otherwise.
        /// </summary>
        private ImageButton toggleButton;
        /// <summary>
        /// A 1 px grey bar with 4 px top and bottom margins in column 10, set between menu9Button
        /// and the buttons to its left.
        /// </summary>
        private Panel separatorPanel;
        /// <summary>
        /// Its BackColor is pink while Event_SmartScale is enabled in SmartShapeTracker.
        /// </summary>
        private ImageButton smartScaleButton;

        /// <summary>
        /// InitializeComponent must run first, because InitializeButtonTips and AttachEvents read
        /// the button fields, which stay null until it has created them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ShapeToolbar2()
        {
            InitializeComponent();
            InitializeButtonTips();
            AttachEvents();
        }

        /// <summary>
        /// Each hint text is resolved at run time from a numeric key; the smart-scale hint key
        /// 135510 is also the last argument of the event that is logged when that button is
        /// clicked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeButtonTips()
        {
            SetHint(menu0Button, FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(135380));
            SetHint(menu1Button, FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(135390));
            SetHint(menu2Button, FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(135400));
            SetHint(menu3Button, FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(135412));
            SetHint(menu6Button, FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(135424));
            SetHint(menu7Button, FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(135436));
            SetHint(menu8Button, FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(135448));
            SetHint(menu4Button, FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(135460));
            SetHint(menu5Button, FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(135472));
            SetHint(menu9Button, FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(135484));
            SetHint(toggleButton, FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(135496));
            SetHint(smartScaleButton, FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(135510));
        }

        /// <summary>
        /// Every button shares one handler, so the order of subscription does not matter; a new
        /// button also needs its own branch in OnButtonClick, or its clicks do nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AttachEvents()
        {
            menu9Button.Click += new EventHandler(this.OnButtonClick);
            menu7Button.Click += new EventHandler(this.OnButtonClick);
            menu3Button.Click += new EventHandler(this.OnButtonClick);
            menu2Button.Click += new EventHandler(this.OnButtonClick);
            menu5Button.Click += new EventHandler(this.OnButtonClick);
            menu6Button.Click += new EventHandler(this.OnButtonClick);
            menu8Button.Click += new EventHandler(this.OnButtonClick);
            menu4Button.Click += new EventHandler(this.OnButtonClick);
            menu1Button.Click += new EventHandler(this.OnButtonClick);
            toggleButton.Click += new EventHandler(this.OnButtonClick);
            menu0Button.Click += new EventHandler(this.OnButtonClick);
            smartScaleButton.Click += new EventHandler(this.OnButtonClick);
        }

        /// <summary>
        /// Runs before each display, so both highlighted buttons show the singletons' current state
        /// rather than the state they had when the control was built.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnBeforeDropDown()
        {
            base.OnBeforeDropDown();
            toggleButton.BackColor = c7o0L40WPjIf3As8H5C.ShapeHelper.GetInstance().IsToggled() ? System.Drawing.Color.FromArgb(248, 197, 189) : System.Drawing.Color.White;
            bool regional_smart_scale = PptSmartLayout.SmartShapeTracker.GetInstance().IsEventEnabled(SyvoMex.EventSysType.Event_SmartScale);
            smartScaleButton.BackColor = regional_smart_scale ? System.Drawing.Color.FromArgb(248, 197, 189) : System.Drawing.Color.White;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnButtonClick(object sender, EventArgs e)
        {
            // Fetched on every click, but only the ten align branches use it.
            Microsoft.Office.Interop.PowerPoint.ShapeRange shapes = XVxU0UOkxhxKRn8m81X.PresentationHelper.GetSelectedShapeRange();
            if (sender == menu0Button)
            {
                c7o0L40WPjIf3As8H5C.ShapeHelper.GetInstance().AlignShapes(shapes, c7o0L40WPjIf3As8H5C.ShapeHelper.AlignCommand.Menu0);
            }
            else if (sender == menu1Button)
            {
                c7o0L40WPjIf3As8H5C.ShapeHelper.GetInstance().AlignShapes(shapes, c7o0L40WPjIf3As8H5C.ShapeHelper.AlignCommand.Menu1);
            }
            else if (sender == menu2Button)
            {
                c7o0L40WPjIf3As8H5C.ShapeHelper.GetInstance().AlignShapes(shapes, c7o0L40WPjIf3As8H5C.ShapeHelper.AlignCommand.Menu2);
            }
            else if (sender == menu3Button)
            {
                c7o0L40WPjIf3As8H5C.ShapeHelper.GetInstance().AlignShapes(shapes, c7o0L40WPjIf3As8H5C.ShapeHelper.AlignCommand.Menu3);
            }
            else if (sender == menu6Button)
            {
                c7o0L40WPjIf3As8H5C.ShapeHelper.GetInstance().AlignShapes(shapes, c7o0L40WPjIf3As8H5C.ShapeHelper.AlignCommand.Menu6);
            }
            else if (sender == menu7Button)
            {
                c7o0L40WPjIf3As8H5C.ShapeHelper.GetInstance().AlignShapes(shapes, c7o0L40WPjIf3As8H5C.ShapeHelper.AlignCommand.Menu7);
            }
            else if (sender == menu8Button)
            {
                c7o0L40WPjIf3As8H5C.ShapeHelper.GetInstance().AlignShapes(shapes, c7o0L40WPjIf3As8H5C.ShapeHelper.AlignCommand.Menu8);
            }
            else if (sender == menu4Button)
            {
                c7o0L40WPjIf3As8H5C.ShapeHelper.GetInstance().AlignShapes(shapes, c7o0L40WPjIf3As8H5C.ShapeHelper.AlignCommand.Menu4);
            }
            else if (sender == menu5Button)
            {
                c7o0L40WPjIf3As8H5C.ShapeHelper.GetInstance().AlignShapes(shapes, c7o0L40WPjIf3As8H5C.ShapeHelper.AlignCommand.Menu5);
            }
            else if (sender == menu9Button)
            {
                c7o0L40WPjIf3As8H5C.ShapeHelper.GetInstance().AlignShapes(shapes, c7o0L40WPjIf3As8H5C.ShapeHelper.AlignCommand.Menu9);
            }
            else if (sender == toggleButton)
            {
                // The color is set from a fresh IsToggled() read after ToggleFlag, not by negating
                // locally, so the button always matches the helper's stored value.
                c7o0L40WPjIf3As8H5C.ShapeHelper.GetInstance().ToggleFlag();
                toggleButton.BackColor = c7o0L40WPjIf3As8H5C.ShapeHelper.GetInstance().IsToggled() ? System.Drawing.Color.FromArgb(248, 197, 189) : System.Drawing.Color.White;
            }
            else if (sender == smartScaleButton)
            {
                KBQfFZcsrg6laRtbchh.EventLogger.GetInstance().Record(FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(90562), FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(135522), FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(58804), FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(135510));
                // The new value is the negation of the stored one: if smart scale is enabled,
                // new_flag is false and the button turns white. UpdateRibbon is requested before
                // SetEventState stores this value.
                bool new_flag = !PptSmartLayout.SmartShapeTracker.GetInstance().IsEventEnabled(SyvoMex.EventSysType.Event_SmartScale);
                smartScaleButton.BackColor = new_flag ? System.Drawing.Color.FromArgb(248, 197, 189) : System.Drawing.Color.White;
                hELM0hTxpOxKGh3GbL1.OfficeHost.GetInstance().UpdateRibbon(FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(42852));
                // Store the new smart-scale value. StartMonitoring is always called right after the
                // store.
                PptSmartLayout.SmartShapeTracker.GetInstance().SetEventState(SyvoMex.EventSysType.Event_SmartScale, new_flag, true);
                PptSmartLayout.SmartShapeTracker.GetInstance().StartMonitoring();
            }

            // A second dispatch records one usage event per button group; each group shares keys
            // 135532 and 59010 and differs in the second and fourth keys. The smart-scale button
            // logs in its own branch above and matches none of these groups.
            if (sender == menu0Button || sender == menu1Button || sender == menu2Button || sender == menu3Button)
            {
                KBQfFZcsrg6laRtbchh.EventLogger.GetInstance().Record(FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(135532), FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(135540), FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(59010), FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(135550));
                return;
            }
            if (sender == menu6Button || sender == menu7Button || sender == menu8Button)
            {
                KBQfFZcsrg6laRtbchh.EventLogger.GetInstance().Record(FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(135532), FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(135586), FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(59010), FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(135596));
                return;
            }
            if (sender == menu4Button || sender == menu5Button)
            {
                KBQfFZcsrg6laRtbchh.EventLogger.GetInstance().Record(FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(135532), FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(135632), FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(59010), FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(135642));
                return;
            }
            if (sender == menu9Button)
            {
                KBQfFZcsrg6laRtbchh.EventLogger.GetInstance().Record(FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(135532), FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(135678), FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(59010), FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(135688));
                return;
            }
            // The last group, so it needs no return.
            if (sender == toggleButton)
            {
                KBQfFZcsrg6laRtbchh.EventLogger.GetInstance().Record(FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(135532), FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(135724), FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(59010), FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(135734));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Only managed children held in components are released here; the base class then
            // disposes the control itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout inside SuspendLayout/ResumeLayout so that all the property changes are
        /// applied in one pass. Each button is a flat, borderless, 28 × 28 cell-filling ImageButton
        /// with a zoomed icon, a pale pink hover color and a deeper pink pressed color.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            tableLayoutPanel = new TableLayoutPanel();
            menu0Button = new ImageButton();
            menu1Button = new ImageButton();
            menu2Button = new ImageButton();
            menu3Button = new ImageButton();
            menu6Button = new ImageButton();
            menu7Button = new ImageButton();
            menu8Button = new ImageButton();
            menu4Button = new ImageButton();
            menu5Button = new ImageButton();
            menu9Button = new ImageButton();
            toggleButton = new ImageButton();
            separatorPanel = new Panel();
            smartScaleButton = new ImageButton();
            tableLayoutPanel.SuspendLayout();
            base.SuspendLayout();
            tableLayoutPanel.ColumnCount = 13;
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Absolute, 28f));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Absolute, 28f));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Absolute, 28f));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Absolute, 28f));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Absolute, 28f));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Absolute, 28f));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Absolute, 28f));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Absolute, 28f));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Absolute, 28f));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Absolute, 28f));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Absolute, 1f));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Absolute, 28f));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Absolute, 28f));
            tableLayoutPanel.Controls.Add(smartScaleButton, 8, 0);
            tableLayoutPanel.Controls.Add(menu0Button, 0, 0);
            tableLayoutPanel.Controls.Add(menu1Button, 1, 0);
            tableLayoutPanel.Controls.Add(menu2Button, 2, 0);
            tableLayoutPanel.Controls.Add(menu3Button, 3, 0);
            tableLayoutPanel.Controls.Add(menu6Button, 4, 0);
            tableLayoutPanel.Controls.Add(menu7Button, 5, 0);
            tableLayoutPanel.Controls.Add(menu8Button, 6, 0);
            tableLayoutPanel.Controls.Add(menu4Button, 7, 0);
            tableLayoutPanel.Controls.Add(menu5Button, 8, 0);
            tableLayoutPanel.Controls.Add(menu9Button, 11, 0);
            tableLayoutPanel.Controls.Add(toggleButton, 12, 0);
            tableLayoutPanel.Controls.Add(separatorPanel, 10, 0);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new Point(0, 0);
            tableLayoutPanel.Margin = new Padding(0);
            tableLayoutPanel.Name = FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(117268);
            tableLayoutPanel.RowCount = 1;
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(SizeType.Percent, 100f));
            tableLayoutPanel.Size = new Size(0x151, 0x1c);
            tableLayoutPanel.TabIndex = 0;
            menu0Button.BackgroundImage = ButtonImages.ButtonImageProvider.AlignLeftIcon();
            menu0Button.BackgroundImageLayout = ImageLayout.Zoom;
            menu0Button.DisabledImage = null;
            menu0Button.HoverImage = null;
            menu0Button.NormalImage = ButtonImages.ButtonImageProvider.AlignLeftIcon();
            menu0Button.PressedImage = null;
            menu0Button.DisabledBorderColor = Color.White;
            menu0Button.DisabledBackColor = Color.Transparent;
            menu0Button.Dock = DockStyle.Fill;
            menu0Button.FlatAppearance.BorderColor = SystemColors.Control;
            menu0Button.FlatAppearance.BorderSize = 0;
            menu0Button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(248, 197, 189);
            menu0Button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(252, 228, 220);
            menu0Button.FlatStyle = FlatStyle.Flat;
            menu0Button.ForeColor = Color.Transparent;
            menu0Button.HoverBorderColor = Color.White;
            menu0Button.HoverBackColor = Color.Transparent;
            menu0Button.Location = new Point(0, 0);
            menu0Button.Margin = new Padding(0);
            menu0Button.Name = FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(135774);
            menu0Button.NormalBorderColor = Color.White;
            menu0Button.NormalBackColor = Color.Transparent;
            menu0Button.PressedBorderColor = Color.White;
            menu0Button.PressedBackColor = Color.Transparent;
            menu0Button.ShowBorder = false;
            menu0Button.ShowBackColor = false;
            menu0Button.Size = new Size(0x1c, 0x1c);
            menu0Button.TabIndex = 0;
            menu0Button.UseVisualStyleBackColor = true;
            menu1Button.BackgroundImage = ButtonImages.ButtonImageProvider.AlignRightIcon();
            menu1Button.BackgroundImageLayout = ImageLayout.Zoom;
            menu1Button.DisabledImage = null;
            menu1Button.HoverImage = null;
            menu1Button.NormalImage = ButtonImages.ButtonImageProvider.AlignRightIcon();
            menu1Button.PressedImage = null;
            menu1Button.DisabledBorderColor = Color.White;
            menu1Button.DisabledBackColor = Color.Transparent;
            menu1Button.Dock = DockStyle.Fill;
            menu1Button.FlatAppearance.BorderColor = SystemColors.Control;
            menu1Button.FlatAppearance.BorderSize = 0;
            menu1Button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(248, 197, 189);
            menu1Button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(252, 228, 220);
            menu1Button.FlatStyle = FlatStyle.Flat;
            menu1Button.ForeColor = Color.Transparent;
            menu1Button.HoverBorderColor = Color.White;
            menu1Button.HoverBackColor = Color.Transparent;
            menu1Button.Location = new Point(0x1c, 0);
            menu1Button.Margin = new Padding(0);
            menu1Button.Name = FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(135798);
            menu1Button.NormalBorderColor = Color.White;
            menu1Button.NormalBackColor = Color.Transparent;
            menu1Button.PressedBorderColor = Color.White;
            menu1Button.PressedBackColor = Color.Transparent;
            menu1Button.ShowBorder = false;
            menu1Button.ShowBackColor = false;
            menu1Button.Size = new Size(0x1c, 0x1c);
            menu1Button.TabIndex = 0;
            menu1Button.UseVisualStyleBackColor = true;
            menu2Button.BackgroundImage = ButtonImages.ButtonImageProvider.AlignTopIcon();
            menu2Button.BackgroundImageLayout = ImageLayout.Zoom;
            menu2Button.DisabledImage = null;
            menu2Button.HoverImage = null;
            menu2Button.NormalImage = ButtonImages.ButtonImageProvider.AlignTopIcon();
            menu2Button.PressedImage = null;
            menu2Button.DisabledBorderColor = Color.White;
            menu2Button.DisabledBackColor = Color.Transparent;
            menu2Button.Dock = DockStyle.Fill;
            menu2Button.FlatAppearance.BorderColor = SystemColors.Control;
            menu2Button.FlatAppearance.BorderSize = 0;
            menu2Button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(248, 197, 189);
            menu2Button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(252, 228, 220);
            menu2Button.FlatStyle = FlatStyle.Flat;
            menu2Button.ForeColor = Color.Transparent;
            menu2Button.HoverBorderColor = Color.White;
            menu2Button.HoverBackColor = Color.Transparent;
            menu2Button.Location = new Point(0x38, 0);
            menu2Button.Margin = new Padding(0);
            menu2Button.Name = FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(135824);
            menu2Button.NormalBorderColor = Color.White;
            menu2Button.NormalBackColor = Color.Transparent;
            menu2Button.PressedBorderColor = Color.White;
            menu2Button.PressedBackColor = Color.Transparent;
            menu2Button.ShowBorder = false;
            menu2Button.ShowBackColor = false;
            menu2Button.Size = new Size(0x1c, 0x1c);
            menu2Button.TabIndex = 0;
            menu2Button.UseVisualStyleBackColor = true;
            menu3Button.BackgroundImage = ButtonImages.ButtonImageProvider.AlignBottomIcon();
            menu3Button.BackgroundImageLayout = ImageLayout.Zoom;
            menu3Button.DisabledImage = null;
            menu3Button.HoverImage = null;
            menu3Button.NormalImage = ButtonImages.ButtonImageProvider.AlignBottomIcon();
            menu3Button.PressedImage = null;
            menu3Button.DisabledBorderColor = Color.White;
            menu3Button.DisabledBackColor = Color.Transparent;
            menu3Button.Dock = DockStyle.Fill;
            menu3Button.FlatAppearance.BorderColor = SystemColors.Control;
            menu3Button.FlatAppearance.BorderSize = 0;
            menu3Button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(248, 197, 189);
            menu3Button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(252, 228, 220);
            menu3Button.FlatStyle = FlatStyle.Flat;
            menu3Button.ForeColor = Color.Transparent;
            menu3Button.HoverBorderColor = Color.White;
            menu3Button.HoverBackColor = Color.Transparent;
            menu3Button.Location = new Point(0x54, 0);
            menu3Button.Margin = new Padding(0);
            menu3Button.Name = FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(135846);
            menu3Button.NormalBorderColor = Color.White;
            menu3Button.NormalBackColor = Color.Transparent;
            menu3Button.PressedBorderColor = Color.White;
            menu3Button.PressedBackColor = Color.Transparent;
            menu3Button.ShowBorder = false;
            menu3Button.ShowBackColor = false;
            menu3Button.Size = new Size(0x1c, 0x1c);
            menu3Button.TabIndex = 0;
            menu3Button.UseVisualStyleBackColor = true;
            menu6Button.BackgroundImage = ButtonImages.ButtonImageProvider.CenterHorizontallyIcon();
            menu6Button.BackgroundImageLayout = ImageLayout.Zoom;
            menu6Button.DisabledImage = null;
            menu6Button.HoverImage = null;
            menu6Button.NormalImage = ButtonImages.ButtonImageProvider.CenterHorizontallyIcon();
            menu6Button.PressedImage = null;
            menu6Button.DisabledBorderColor = Color.White;
            menu6Button.DisabledBackColor = Color.Transparent;
            menu6Button.Dock = DockStyle.Fill;
            menu6Button.FlatAppearance.BorderColor = SystemColors.Control;
            menu6Button.FlatAppearance.BorderSize = 0;
            menu6Button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(248, 197, 189);
            menu6Button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(252, 228, 220);
            menu6Button.FlatStyle = FlatStyle.Flat;
            menu6Button.ForeColor = Color.Transparent;
            menu6Button.HoverBorderColor = Color.White;
            menu6Button.HoverBackColor = Color.Transparent;
            menu6Button.Location = new Point(0x70, 0);
            menu6Button.Margin = new Padding(0);
            menu6Button.Name = FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(135874);
            menu6Button.NormalBorderColor = Color.White;
            menu6Button.NormalBackColor = Color.Transparent;
            menu6Button.PressedBorderColor = Color.White;
            menu6Button.PressedBackColor = Color.Transparent;
            menu6Button.ShowBorder = false;
            menu6Button.ShowBackColor = false;
            menu6Button.Size = new Size(0x1c, 0x1c);
            menu6Button.TabIndex = 0;
            menu6Button.UseVisualStyleBackColor = true;
            menu7Button.BackgroundImage = ButtonImages.ButtonImageProvider.CenterVerticallyIcon();
            menu7Button.BackgroundImageLayout = ImageLayout.Zoom;
            menu7Button.DisabledImage = null;
            menu7Button.HoverImage = null;
            menu7Button.NormalImage = ButtonImages.ButtonImageProvider.CenterVerticallyIcon();
            menu7Button.PressedImage = null;
            menu7Button.DisabledBorderColor = Color.White;
            menu7Button.DisabledBackColor = Color.Transparent;
            menu7Button.Dock = DockStyle.Fill;
            menu7Button.FlatAppearance.BorderColor = SystemColors.Control;
            menu7Button.FlatAppearance.BorderSize = 0;
            menu7Button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(248, 197, 189);
            menu7Button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(252, 228, 220);
            menu7Button.FlatStyle = FlatStyle.Flat;
            menu7Button.ForeColor = Color.Transparent;
            menu7Button.HoverBorderColor = Color.White;
            menu7Button.HoverBackColor = Color.Transparent;
            menu7Button.Location = new Point(140, 0);
            menu7Button.Margin = new Padding(0);
            menu7Button.Name = FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(135926);
            menu7Button.NormalBorderColor = Color.White;
            menu7Button.NormalBackColor = Color.Transparent;
            menu7Button.PressedBorderColor = Color.White;
            menu7Button.PressedBackColor = Color.Transparent;
            menu7Button.ShowBorder = false;
            menu7Button.ShowBackColor = false;
            menu7Button.Size = new Size(0x1c, 0x1c);
            menu7Button.TabIndex = 0;
            menu7Button.UseVisualStyleBackColor = true;
            menu8Button.BackgroundImage = ButtonImages.ButtonImageProvider.CenterBothIcon();
            menu8Button.BackgroundImageLayout = ImageLayout.Zoom;
            menu8Button.DisabledImage = null;
            menu8Button.HoverImage = null;
            menu8Button.NormalImage = ButtonImages.ButtonImageProvider.CenterBothIcon();
            menu8Button.PressedImage = null;
            menu8Button.DisabledBorderColor = Color.White;
            menu8Button.DisabledBackColor = Color.Transparent;
            menu8Button.Dock = DockStyle.Fill;
            menu8Button.FlatAppearance.BorderColor = SystemColors.Control;
            menu8Button.FlatAppearance.BorderSize = 0;
            menu8Button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(248, 197, 189);
            menu8Button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(252, 228, 220);
            menu8Button.FlatStyle = FlatStyle.Flat;
            menu8Button.ForeColor = Color.Transparent;
            menu8Button.HoverBorderColor = Color.White;
            menu8Button.HoverBackColor = Color.Transparent;
            menu8Button.Location = new Point(0xa8, 0);
            menu8Button.Margin = new Padding(0);
            menu8Button.Name = FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(135974);
            menu8Button.NormalBorderColor = Color.White;
            menu8Button.NormalBackColor = Color.Transparent;
            menu8Button.PressedBorderColor = Color.White;
            menu8Button.PressedBackColor = Color.Transparent;
            menu8Button.ShowBorder = false;
            menu8Button.ShowBackColor = false;
            menu8Button.Size = new Size(0x1c, 0x1c);
            menu8Button.TabIndex = 0;
            menu8Button.UseVisualStyleBackColor = true;
            menu4Button.BackgroundImage = ButtonImages.ButtonImageProvider.DistributeHorizontallyIcon();
            menu4Button.BackgroundImageLayout = ImageLayout.Zoom;
            menu4Button.DisabledImage = null;
            menu4Button.HoverImage = null;
            menu4Button.NormalImage = ButtonImages.ButtonImageProvider.DistributeHorizontallyIcon();
            menu4Button.PressedImage = null;
            menu4Button.DisabledBorderColor = Color.White;
            menu4Button.DisabledBackColor = Color.Transparent;
            menu4Button.Dock = DockStyle.Fill;
            menu4Button.FlatAppearance.BorderColor = SystemColors.Control;
            menu4Button.FlatAppearance.BorderSize = 0;
            menu4Button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(248, 197, 189);
            menu4Button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(252, 228, 220);
            menu4Button.FlatStyle = FlatStyle.Flat;
            menu4Button.ForeColor = Color.Transparent;
            menu4Button.HoverBorderColor = Color.White;
            menu4Button.HoverBackColor = Color.Transparent;
            menu4Button.Location = new Point(0xc4, 0);
            menu4Button.Margin = new Padding(0);
            menu4Button.Name = FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(136016);
            menu4Button.NormalBorderColor = Color.White;
            menu4Button.NormalBackColor = Color.Transparent;
            menu4Button.PressedBorderColor = Color.White;
            menu4Button.PressedBackColor = Color.Transparent;
            menu4Button.ShowBorder = false;
            menu4Button.ShowBackColor = false;
            menu4Button.Size = new Size(0x1c, 0x1c);
            menu4Button.TabIndex = 0;
            menu4Button.UseVisualStyleBackColor = true;
            menu5Button.BackgroundImage = ButtonImages.ButtonImageProvider.DistributeVerticallyIcon();
            menu5Button.BackgroundImageLayout = ImageLayout.Zoom;
            menu5Button.DisabledImage = null;
            menu5Button.HoverImage = null;
            menu5Button.NormalImage = ButtonImages.ButtonImageProvider.DistributeVerticallyIcon();
            menu5Button.PressedImage = null;
            menu5Button.DisabledBorderColor = Color.White;
            menu5Button.DisabledBackColor = Color.Transparent;
            menu5Button.Dock = DockStyle.Fill;
            menu5Button.FlatAppearance.BorderColor = SystemColors.Control;
            menu5Button.FlatAppearance.BorderSize = 0;
            menu5Button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(248, 197, 189);
            menu5Button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(252, 228, 220);
            menu5Button.FlatStyle = FlatStyle.Flat;
            menu5Button.ForeColor = Color.Transparent;
            menu5Button.HoverBorderColor = Color.White;
            menu5Button.HoverBackColor = Color.Transparent;
            menu5Button.Location = new Point(0xe0, 0);
            menu5Button.Margin = new Padding(0);
            menu5Button.Name = FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(136076);
            menu5Button.NormalBorderColor = Color.White;
            menu5Button.NormalBackColor = Color.Transparent;
            menu5Button.PressedBorderColor = Color.White;
            menu5Button.PressedBackColor = Color.Transparent;
            menu5Button.ShowBorder = false;
            menu5Button.ShowBackColor = false;
            menu5Button.Size = new Size(0x1c, 0x1c);
            menu5Button.TabIndex = 0;
            menu5Button.UseVisualStyleBackColor = true;
            menu9Button.BackgroundImage = ButtonImages.ButtonImageProvider.MatchSizeIcon();
            menu9Button.BackgroundImageLayout = ImageLayout.Zoom;
            menu9Button.DisabledImage = null;
            menu9Button.HoverImage = null;
            menu9Button.NormalImage = ButtonImages.ButtonImageProvider.MatchSizeIcon();
            menu9Button.PressedImage = null;
            menu9Button.DisabledBorderColor = Color.White;
            menu9Button.DisabledBackColor = Color.Transparent;
            menu9Button.Dock = DockStyle.Fill;
            menu9Button.FlatAppearance.BorderColor = SystemColors.Control;
            menu9Button.FlatAppearance.BorderSize = 0;
            menu9Button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(248, 197, 189);
            menu9Button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(252, 228, 220);
            menu9Button.FlatStyle = FlatStyle.Flat;
            menu9Button.ForeColor = Color.Transparent;
            menu9Button.HoverBorderColor = Color.White;
            menu9Button.HoverBackColor = Color.Transparent;
            menu9Button.Location = new Point(0x119, 0);
            menu9Button.Margin = new Padding(0);
            menu9Button.Name = FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(136132);
            menu9Button.NormalBorderColor = Color.White;
            menu9Button.NormalBackColor = Color.Transparent;
            menu9Button.PressedBorderColor = Color.White;
            menu9Button.PressedBackColor = Color.Transparent;
            menu9Button.ShowBorder = false;
            menu9Button.ShowBackColor = false;
            menu9Button.Size = new Size(0x1c, 0x1c);
            menu9Button.TabIndex = 0;
            menu9Button.UseVisualStyleBackColor = true;
            toggleButton.BackgroundImage = ButtonImages.ButtonImageProvider.ToggleIcon();
            toggleButton.BackgroundImageLayout = ImageLayout.Zoom;
            toggleButton.DisabledImage = null;
            toggleButton.HoverImage = null;
            toggleButton.NormalImage = ButtonImages.ButtonImageProvider.ToggleIcon();
            toggleButton.PressedImage = null;
            toggleButton.DisabledBorderColor = Color.White;
            toggleButton.DisabledBackColor = Color.Transparent;
            toggleButton.Dock = DockStyle.Fill;
            toggleButton.FlatAppearance.BorderColor = SystemColors.Control;
            toggleButton.FlatAppearance.BorderSize = 0;
            toggleButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(248, 197, 189);
            toggleButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(252, 228, 220);
            toggleButton.FlatStyle = FlatStyle.Flat;
            toggleButton.ForeColor = Color.Transparent;
            toggleButton.HoverBorderColor = Color.White;
            toggleButton.HoverBackColor = Color.Transparent;
            toggleButton.Location = new Point(0x135, 0);
            toggleButton.Margin = new Padding(0);
            toggleButton.Name = FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(136168);
            toggleButton.NormalBorderColor = Color.White;
            toggleButton.NormalBackColor = Color.Transparent;
            toggleButton.PressedBorderColor = Color.White;
            toggleButton.PressedBackColor = Color.Transparent;
            toggleButton.ShowBorder = false;
            toggleButton.ShowBackColor = false;
            toggleButton.Size = new Size(0x1c, 0x1c);
            toggleButton.TabIndex = 0;
            toggleButton.UseVisualStyleBackColor = true;
            separatorPanel.BackColor = Color.FromArgb(180, 180, 180);
            separatorPanel.Dock = DockStyle.Fill;
            separatorPanel.Location = new Point(280, 4);
            separatorPanel.Margin = new Padding(0, 4, 0, 4);
            separatorPanel.Name = FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(136208);
            separatorPanel.Size = new Size(1, 20);
            separatorPanel.TabIndex = 1;
            smartScaleButton.BackgroundImage = ButtonImages.ButtonImageProvider.SmartScaleIcon();
            smartScaleButton.BackgroundImageLayout = ImageLayout.Zoom;
            smartScaleButton.DisabledImage = null;
            smartScaleButton.HoverImage = null;
            smartScaleButton.NormalImage = ButtonImages.ButtonImageProvider.SmartScaleIcon();
            smartScaleButton.PressedImage = null;
            smartScaleButton.DisabledBorderColor = Color.White;
            smartScaleButton.DisabledBackColor = Color.Transparent;
            smartScaleButton.Dock = DockStyle.Fill;
            smartScaleButton.FlatAppearance.BorderColor = SystemColors.Control;
            smartScaleButton.FlatAppearance.BorderSize = 0;
            smartScaleButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(248, 197, 189);
            smartScaleButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(252, 228, 220);
            smartScaleButton.FlatStyle = FlatStyle.Flat;
            smartScaleButton.ForeColor = Color.Transparent;
            smartScaleButton.HoverBorderColor = Color.White;
            smartScaleButton.HoverBackColor = Color.Transparent;
            smartScaleButton.Location = new Point(0xfc, 0);
            smartScaleButton.Margin = new Padding(0);
            smartScaleButton.Name = FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(136230);
            smartScaleButton.NormalBorderColor = Color.White;
            smartScaleButton.NormalBackColor = Color.Transparent;
            smartScaleButton.PressedBorderColor = Color.White;
            smartScaleButton.PressedBackColor = Color.Transparent;
            smartScaleButton.ShowBorder = false;
            smartScaleButton.ShowBackColor = false;
            smartScaleButton.Size = new Size(0x1c, 0x1c);
            smartScaleButton.TabIndex = 2;
            smartScaleButton.UseVisualStyleBackColor = true;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            base.Controls.Add(tableLayoutPanel);
            base.Margin = new Padding(0);
            base.Name = FVQ8dIe2H4qi2amet2L.tr0ZjLeBawlC6HhkLie.bNVtZiZvaZ5(136256);
            base.Size = new Size(0x151, 0x1c);
            tableLayoutPanel.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
