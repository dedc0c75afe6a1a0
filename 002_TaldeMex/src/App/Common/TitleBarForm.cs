/*
 * Provides a borderless Windows Forms base window that draws its own title bar, keeps a companion
 * SkinForm in ShadowForm, and can auto-hide against a screen edge, for use alongside a PowerPoint
 * host. The constructor builds the controls and registers the refresh, lock and exit buttons in a
 * visibility dictionary. LayoutButtons then places the visible ones from right to left inside the
 * title bar's fixed-width column. Close requests go through buttonExit_Click, which either really
 * closes the form (CanClose) or only hides it, and derived forms plug in through the empty virtual
 * hooks. While shown, the form follows the host's selection changes, and ShowModalWithHook
 * installs a per-thread hook that calls BlinkShadow when the host or owner is clicked during a
 * modal show.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Animation.Shared;
using ButtonControls2;
using Dialogs3;
using FloatBox;
using ImageResources;
using Imaging.Assets;
using Labels;
using Layout;
using NativeAccessibility;
using TitleBarButtons;
using TaldeMex.PocketUIDlgs.PocketBaseForm;
using PowerPointTools2;
using Resources3;
using WindowHandles;

namespace App.Common
{
	/// <summary>
	/// 窗口基类
	/// </summary>
	class TitleBarForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// 阴影窗口
		/// </summary>
		protected SkinForm ShadowForm = null;

		/// <summary>
		/// 窗口是否真正关闭
		/// </summary>
		protected bool CanClose = true;

		/// <summary>
		/// 维护按钮在主窗体中的展示状况
		/// </summary>
		private Dictionary<System.Windows.Forms.Button, bool> buttonVisibility = new Dictionary<System.Windows.Forms.Button, bool>();

		/// <summary>
		/// 边框颜色
		/// </summary>
		private Color borderColor = Color.FromArgb(198, 198, 198);

		/// <summary>
		/// 是否显示刷新按钮
		/// </summary>
		private bool showRefreshButton = false;

		/// <summary>
		/// 是否显示锁按钮
		/// </summary>
		private bool showLockButton = false;

		/// <summary>
		/// 按钮大小
		/// </summary>
		private SizeF buttonScale = new Size(90, 90);

		/// <summary>
		/// 按钮顶部间距
		/// </summary>
		private int buttonTopMargin = 10;

		/// <summary>
		/// 按钮序列离右侧位置间距
		/// </summary>
		private int buttonRightMargin = 12;

		/// <summary>
		/// 按钮间距
		/// </summary>
		private int buttonSpacing = 5;

		/// <summary>
		/// 窗口按钮离边横向距离
		/// </summary>
		private int buttonSideMargin = 8;

		/// <summary>
		/// 按钮离边垂直距离
		/// </summary>
		private int buttonVerticalMargin = 8;

		/// <summary>
		/// 阴影窗口相对主窗口位置
		/// </summary>
		private Point shadowOffset = new Point(0);

		/// <summary>
		/// 阴影窗口边框宽度
		/// </summary>
		private int childBorderWidth = 4;

		/// <summary>
		/// 窗口关闭执行对应事件
		/// </summary>
		private EventHandler terminated;

		/// <summary>
		/// 标题栏高度
		/// </summary>
		private int titleHeight = 30;

		/// <summary>
		/// 控件层特效时间值
		/// </summary>
		private int fadeDuration = 80;

		/// <summary>
		/// 绘图层是否出现在Windows任务栏中
		/// </summary>
		private bool showOverlayInTaskbar = true;

		/// <summary>
		/// 是否显示标题栏分割线
		/// </summary>
		private bool showTitleDivider = true;

		/// <summary>
		/// 窗体是否允许被移动
		/// </summary>
		private bool draggable = true;

		/// <summary>
		/// 窗体停靠的边
		/// </summary>
		internal AnchorStyles dockedEdge;

		/// <summary>
		/// 当窗体自动隐藏时，是否在活动区域内
		/// </summary>
		public bool AutoHide = false;

		/// <summary>
		/// 设置隐藏窗体时露在活动窗体外面部分的宽度
		/// </summary>
		public int AutoHideVisiblePixels = 6;

		/// <summary>
		/// 用于实现窗体靠边隐藏
		/// </summary>
		private System.Windows.Forms.Timer autoHideTimer = new System.Windows.Forms.Timer();

		/// <summary>
		/// 窗口执行关闭操作
		/// </summary>
		private bool isExiting = false;

		/// <summary>
		/// 系统钩子的ID
		/// </summary>
		private int mouseHookId = 0;

		/// <summary>
		/// 系统钩子回调实例
		/// </summary>
		private NativeMethods.HookProc mouseHookProc = null;

		/// <summary>
		/// 相应按钮
		/// </summary>
		private Dictionary<ButtonKind, System.Windows.Forms.Button> buttonMap = null;

		/// <summary>
		/// components
		/// </summary>
		private IContainer components;

		/// <summary>
		/// tools
		/// </summary>
		protected System.Windows.Forms.ToolTip HelpToolTip;

		/// <summary>
		/// 标题栏分割线
		/// </summary>
		protected System.Windows.Forms.PictureBox TitleDivider;

		/// <summary>
		/// TableLayout
		/// </summary>
		private System.Windows.Forms.TableLayoutPanel titleLayout;

		/// <summary>
		/// textTitle
		/// </summary>
		protected DefaultLabel titleLabel;

		/// <summary>
		/// titlebar
		/// </summary>
		private System.Windows.Forms.Panel titlePanel;

		/// <summary>
		/// 关闭按钮
		/// </summary>
		protected StatefulButton ExitButton;

		/// <summary>
		/// lock
		/// </summary>
		private StatefulButton lockButton;

		/// <summary>
		/// layoutwindow
		/// </summary>
		private System.Windows.Forms.TableLayoutPanel titleBarLayout;

		/// <summary>
		/// panelWindow
		/// </summary>
		private System.Windows.Forms.Panel buttonPanel;

		/// <summary>
		/// refresh
		/// </summary>
		private StatefulButton refreshButton;

		/// <summary>
		/// 初始化窗口类
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TitleBarForm()
		{
			// Any SystemException during setup is shown in an error dialog and swallowed, so
			// construction still completes with only part of this setup applied.
			try
			{
				// Controls must exist before anything below touches them; InitializeComponent also
				// wires the form and title-bar event handlers.
				this.InitializeComponent();
				this.InitializeStyles();

				System.Windows.Forms.Application.EnableVisualStyles();
				// Images are loaded into the shared ImageSet before InitializeButtonImages reads
				// them from it.
				ImageSet.GetInstance().LoadImages();
				// Sizes the title row from titleHeight and vertically centres the label, which
				// needs the panels created above.
				this.AdjustTitleLayout();
				this.InitializeButtonImages();
				// The taskbar entry follows the ConsentGiven flag of the shared PowerPointHelpers
				// instance.
				this.ShowInTaskbar = PowerPointHelpers.GetInstance().ConsentGiven;

				HelpToolTip.SetToolTip(ExitButton, StringTable.GetString2(131986));
				HelpToolTip.SetToolTip(refreshButton, StringTable.GetString2(131998));
				HelpToolTip.SetToolTip(lockButton, StringTable.GetString2(132006));

				// LayoutButtons below reassigns Visible from the dictionary, so these values hold
				// only until then.
				lockButton.Visible = false;
				refreshButton.Visible = false;
				ExitButton.Visible = true;

				// Registers the three buttons in the order refresh, lock, exit. LayoutButtons
				// walks that collection backwards, so with all three visible the exit button ends
				// up rightmost. With the default flags only the exit button is visible.
				SetButtonState(refreshButton, showRefreshButton);
				SetButtonState(lockButton, showLockButton);
				SetButtonState(ExitButton, true);

				this.LayoutButtons();

				// Activation changes are routed to the afterActivated and afterDeactivate hooks
				// for derived forms.
				Activated += new EventHandler(OnFormActivated);
				Deactivate += new EventHandler(OnFormDeactivate);

				// Reading Handle forces the window handle to be created here. The class style is
				// read, one bit is cleared by the mask, and the result is written back. Because it
				// is a class setting, every window of the same class sees it.
				// PocketBaseForm_VisibleChanged repeats this on each visibility change.
				int classStyle = NativeMethods.GetClassLong(Handle, -26);

				classStyle &= -131073;

				NativeMethods.SetClassLong(Handle, -26, classStyle);
				// Replaces the designer icon with one loaded from the resources at 32x32.
				Icon = new Icon(ImageResources2.LoadIconResource(), new Size(32, 32));
				// This flag is static, so it turns off cross-thread call checks for every control
				// in the process, not just this form.
				Control.CheckForIllegalCrossThreadCalls = false;

				// Pressing Escape clicks ExitButton, which runs buttonExit_Click.
				CancelButton = ExitButton;
			}
			catch (SystemException ex)
			{
				MessageDisplay.Show2(ex.Message,
					null,
					StringTable.GetString2(55902),
					MessageDisplay.MessageButtons.OK,
					true,
					true,
					StringTable.GetString2(55914),
					StringTable.GetString2(55922),
					-1,
					false,
					StringTable.GetString2(55914),
					false,
					MessageDisplay.MessageIcon.Error,
					"",
					false);
			}
		}

		/// <summary>
		/// 添加窗口关闭执行事件
		/// </summary>
		/// <param name="handler">事件处理</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddTerminated(EventHandler handler)
		{
			// Delegate.Combine with a null list yields the handler itself, so the first
			// registration needs no special case; the list is raised by RaiseTerminated, which
			// Dispose calls.
			terminated = (EventHandler)Delegate.Combine(terminated, handler);
		}

		/// <summary>
		/// 移除窗口关闭执行事件
		/// </summary>
		/// <param name="handler">事件处理</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RemoveTerminated(EventHandler handler)
		{
			// Removing a handler that was never added leaves the list unchanged; removing the last
			// one sets it back to null.
			terminated = (EventHandler)Delegate.Remove(terminated, handler);
		}

		/// <summary>
		/// 边框颜色
		/// </summary>
		[Category("FormSetting")]
		[Description("边框颜色")]
		public Color SkinBackColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return base.BackColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Pushes the colour to the nested layout panels too, so the title bar matches the
				// form; the button panel is not included and is coloured through
				// SetButtonPanelColor.
				base.BackColor = value;
				this.titleLayout.BackColor = value;
				this.titleBarLayout.BackColor = value;
				this.titlePanel.BackColor = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// 边框颜色
		/// </summary>
		[Category("FormSetting")]
		[Description("边框颜色")]
		public Color BorderColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return borderColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				borderColor = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// 标题栏高度
		/// </summary>
		[DefaultValue(30)]
		[Category("TitleSetting")]
		[Description("标题高度")]
		public int TitleHeight
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return titleHeight;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// An unchanged value skips the relayout; a new height resizes the title row
				// through AdjustTitleLayout.
				if (titleHeight != value)
				{
					titleHeight = value;
					this.AdjustTitleLayout();
				}
			}
		}

		/// <summary>
		/// 文本字体
		/// </summary>
		[Description("文本字体")]
		[Category("TitleSetting")]
		public Font TitleFont
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.titleLabel.Font;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.titleLabel.Font = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// 是否显示刷新按钮
		/// </summary>
		[DefaultValue(false)]
		[Category("TitleSetting")]
		[Description("是否显示刷新按钮")]
		public bool ShowRefreshButton
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return showRefreshButton;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// The flag, the visibility dictionary and the layout are updated together.
				// SetButtonVisible alone would not show or move the button until LayoutButtons
				// runs.
				if (showRefreshButton != value)
				{
					showRefreshButton = value;
					SetButtonVisible(ButtonKind.Refresh, value);
					LayoutButtons();
				}
			}
		}

		/// <summary>
		/// 是否显示锁定按钮
		/// </summary>
		[DefaultValue(false)]
		[Category("TitleSetting")]
		[Description("是否显示锁定按钮")]
		public bool ShowLockButton
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return showLockButton;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Same sequence as ShowRefreshButton, applied to the lock button.
				if (showLockButton != value)
				{
					showLockButton = value;
					SetButtonVisible(ButtonKind.Lock, value);
					LayoutButtons();
				}
			}
		}

		/// <summary>
		/// 文本设置
		/// </summary>
		[Category("TitleSetting")]
		[Description("文本设置")]
		public new string Text
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return base.Text;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Comparing against base.Text keeps the suffix from being appended again on a
				// repeated assignment. Because this property hides Form.Text with new, code that
				// sets Text through a Form or Control reference changes only the caption and
				// leaves the label untouched.
				if (base.Text != value)
				{
					base.Text = value;
					// The label shows the caption plus a suffix from the string table, so
					// titleLabel.Text and Text differ.
					this.titleLabel.Text = value + StringTable.GetString2(55938);
				}
			}
		}

		/// <summary>
		/// 按钮大小,相对缩放比
		/// </summary>
		[Category("ButtonSetting")]
		[Description("按钮大小,相对缩放比")]
		public SizeF ButtonScale
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return buttonScale;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				buttonScale = value;
				this.LayoutButtons();
			}
		}

		/// <summary>
		/// 按钮顶部间距
		/// </summary>
		[Description("按钮顶部间距")]
		[Category("ButtonSetting")]
		public int ButtonTopMargin
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return buttonTopMargin;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				buttonTopMargin = value;
				LayoutButtons();
			}
		}

		/// <summary>
		/// 按钮序列右侧位置间距
		/// </summary>
		[Category("ButtonSetting")]
		[Description("按钮序列右侧位置间距")]
		public int ButtonRightMargin
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return buttonRightMargin;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				buttonRightMargin = value;
				LayoutButtons();
			}
		}

		/// <summary>
		/// 按钮之间间距
		/// </summary>
		[Category("ButtonSetting")]
		[Description("按钮之间间距")]
		public int ButtonSpacing
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return buttonSpacing;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				buttonSpacing = value;
				LayoutButtons();
			}
		}

		/// <summary>
		/// 控件层渐变特效时长(越小越快)
		/// </summary>
		[Category("Skin")]
		[DefaultValue(100)]
		[Description("控件层渐变特效时长(越小越快)")]
		public int FadeDuration
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return fadeDuration;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (this.fadeDuration != value)
				{
					// Negative durations are clamped, so -50 is stored as 0. The value is the time
					// passed to AnimateWindow each time the form becomes visible.
					this.fadeDuration = (value < 0) ? 0 : value;
				}
			}
		}

		/// <summary>
		/// 绘图层是否出现在Windows任务栏中。
		/// </summary>
		[DefaultValue(typeof(bool), "true")]
		[Category("Skin")]
		[Description("绘图层是否出现在Windows任务栏中。")]
		public bool ShowOverlayInTaskbar
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.showOverlayInTaskbar;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (this.showOverlayInTaskbar != value)
				{
					this.showOverlayInTaskbar = value;
				}
			}
		}

		/// <summary>
		/// 窗口按钮离边距离
		/// </summary>
		[Description("窗口按钮离边横向距离")]
		[DefaultValue(8)]
		[Category("ButtonSetting")]
		public int ButtonSideMargin
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return buttonSideMargin;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				buttonSideMargin = value;
			}
		}

		/// <summary>
		/// 按钮离边垂直距离
		/// </summary>
		[DefaultValue(8)]
		[Description("按钮离边垂直距离")]
		[Category("ButtonSetting")]
		public int ButtonVerticalMargin
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return buttonVerticalMargin;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				buttonVerticalMargin = value;
			}
		}

		/// <summary>
		/// 标题栏分割线
		/// </summary>
		[DefaultValue(true)]
		[Description("显示标题栏分割线。")]
		[Category("Skin")]
		public bool ShowTitleDivider
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.showTitleDivider;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (this.showTitleDivider != value)
				{
					this.showTitleDivider = value;
					// Only the picture box is hidden; its 1-pixel absolute row in titleLayout
					// remains.
					this.TitleDivider.Visible = showTitleDivider;
				}
			}
		}

		/// <summary>
		/// 阴影窗口位置
		/// </summary>
		[Category("Skin")]
		[Description("阴影窗口相对主窗口的位置。")]
		public Point ShadowOffset
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.shadowOffset;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.shadowOffset = value;
			}
		}

		/// <summary>
		/// 阴影窗口边框宽度
		/// </summary>
		[Category("Skin")]
		[Description("阴影窗口在主窗口四周的宽度。")]
		public int ChildBorderWidth
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.childBorderWidth;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.childBorderWidth = value;
			}
		}

		/// <summary>
		/// 窗体边框形式
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FormBorderStyle BorderlessStyle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return base.FormBorderStyle;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// The assigned value is ignored; the form is always set borderless.
				base.FormBorderStyle = FormBorderStyle.None;
			}
		}

		/// <summary>
		/// 窗体是否可以移动
		/// </summary>
		[DefaultValue(typeof(bool), "true")]
		[Category("Skin")]
		[Description("窗体是否可以移动")]
		public bool Draggable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.draggable;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (this.draggable != value)
				{
					// Read by OnMouseDown only; title-bar drags through OnTitleMouseDown do not
					// check it.
					this.draggable = value;
				}
			}
		}

		/// <summary>
		/// 窗体圆角半径
		/// </summary>
		[DefaultValue(0)]
		[Category("Skin")]
		[Description("窗体圆角半径")]
		public int CornerRadius
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.cornerRadius;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// The region is applied at once when a handle exists, otherwise later from
				// OnHandleCreated.
				this.cornerRadius = value;
				this.ApplyCornerRadius();
			}
		}

		/// <summary>
		/// 0 or a negative value leaves the window unclipped, since ApplyCornerRadius acts only on
		/// values above 0.
		/// </summary>
		private int cornerRadius = 0;

		/// <summary>
		/// Clips the window to a rounded rectangle of CornerRadius; 0 leaves it square. The region
		/// follows the window's size, so it is set again whenever the size changes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyCornerRadius()
		{
			// Without a handle there is no window to clip yet; OnHandleCreated calls back here
			// once it exists.
			if (this.cornerRadius > 0 && this.IsHandleCreated)
			{
				WindowEffects.WindowPainter.ApplyRoundedRegion(this, this.cornerRadius);
			}
		}

		/// <summary>
		/// A radius assigned before the handle existed is applied here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			this.ApplyCornerRadius();
		}

		/// <summary>
		/// base.OnSizeChanged raises SizeChanged first, so OnFormSizeChanged lays the buttons out
		/// again before the region is rebuilt for the new size.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			this.ApplyCornerRadius();
		}

		/// <summary>
		/// 初始化窗口样式
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeStyles()
		{
			// UserPaint with AllPaintingInWmPaint and double buffering lets the form paint itself
			// in one buffered pass; ResizeRedraw repaints the whole form on every resize, so
			// size-dependent drawing stays correct.
			SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
			// UpdateStyles applies the new style bits to the existing window.
			UpdateStyles();
			AutoScaleMode = AutoScaleMode.Font;
		}

		/// <summary>
		/// 显示可见性修改
		/// </summary>
		/// <param name="e">引元</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnVisibleChanged(EventArgs e)
		{
			// While the form is shown it follows PowerPoint's selection (OnSelectionChanged).
			Microsoft.Office.Interop.PowerPoint.Application application = AnimationStore.CurrentAnimation == null ? null : AnimationStore.CurrentAnimation.Application;
			if (application != null)
			{
				// Unsubscribing first means a repeated show never adds the handler twice, and
				// hiding leaves it detached.
				application.WindowSelectionChange -= OnSelectionChanged;
				if (this.Visible)
				{
					application.WindowSelectionChange += OnSelectionChanged;
				}
			}
			if (this.Visible)
			{
				base.OnVisibleChanged(e);
				// The shadow form is created once, the first time the form is shown outside the
				// designer, and reused afterwards. Show(this) makes this form its owner, and
				// BringToFront keeps this form above it.
				if (!this.DesignMode && ShadowForm == null)
				{
					ShadowForm = new SkinForm(this);
					ShadowForm.Show(this);
					this.BringToFront();
				}
				if (!this.DesignMode)
				{
					// Runs the native window animation for FadeDuration milliseconds on every show
					// outside the designer.
					NativeMethods.AnimateWindow(Handle, FadeDuration, 655360);
				}
			}
			else
			{
				base.OnVisibleChanged(e);
			}
		}

		/// <summary>
		/// 页面关闭
		/// </summary>
		/// <param name="e">引元</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnClosing(CancelEventArgs e)
		{
			try
			{
				// With CanClose false the close is cancelled and the form and its shadow are only
				// hidden, so the same instance can be shown again with RestoreWindow.
				if (CanClose)
				{
					base.OnClosing(e);
					if (ShadowForm != null)
					{
						ShadowForm.Close();
					}
				}
				else
				{
					e.Cancel = true;
					HideWindow();
					if (ShadowForm != null)
					{
						ShadowForm.Hide();
					}
				}
			}
			catch { }
		}

		/// <summary>
		/// 鼠标按下事件
		/// </summary>
		/// <param name="e">引元</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnMouseDown(MouseEventArgs e)
		{
			// A press on the form's own surface, not on a child control, releases capture and
			// sends the form a WM_SYSCOMMAND. MouseUp handlers are called directly here, before
			// the MouseDown ones.
			if (Draggable)
			{
				NativeMethods.ReleaseCapture();
				NativeMethods.SendMessage(Handle, (int)WindowMessages.MessageId.WM_SYSCOMMAND, 61457, 0);
				base.OnMouseUp(e);
			}
			base.OnMouseDown(e);
		}

		/// <summary>
		/// 初始化按钮辅助信息
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeButtonImages()
		{
			// Exit and refresh images are fixed. The lock images depend on TopMost at
			// construction, matching the swap done in buttonLock_Click.
			this.ExitButton.HoverImage = ImageSet.GetInstance().Image02;
			this.ExitButton.NormalImage = ImageSet.GetInstance().Image01;
			this.ExitButton.PressedImage = ImageSet.GetInstance().Image03;

			this.refreshButton.HoverImage = ImageSet.GetInstance().Image05;
			this.refreshButton.NormalImage = ImageSet.GetInstance().Image04;
			this.refreshButton.PressedImage = ImageSet.GetInstance().Image06;

			if (this.TopMost)
			{
				this.lockButton.HoverImage = ImageSet.GetInstance().Image08;
				this.lockButton.NormalImage = ImageSet.GetInstance().Image07;
				this.lockButton.PressedImage = ImageSet.GetInstance().Image09;
			}
			else
			{
				this.lockButton.HoverImage = ImageSet.GetInstance().Image11;
				this.lockButton.NormalImage = ImageSet.GetInstance().Image10;
				this.lockButton.PressedImage = ImageSet.GetInstance().Image12;
			}
		}

		/// <summary>
		/// 调整标题栏高度和标题文本位置
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AdjustTitleLayout()
		{
			// The extra pixel is the divider row, whose height is fixed at 1 in titleLayout. For
			// example, a titleHeight of 30 gives a 31-pixel header.
			this.titleLayout.Height = this.titleHeight + 1;
			// The top padding centres the label in the title panel: a panel height of 28 and a
			// label height of 22 give (28 - 22) / 2 = 3. The other padding sides are kept.
			this.titleLabel.Padding = new Padding(this.titleLabel.Padding.Left,
				(this.titlePanel.Height - this.titleLabel.Height) / 2,
				this.titleLabel.Padding.Right,
				this.titleLabel.Padding.Bottom);
			this.Invalidate();
		}

		/// <summary>
		/// 关闭页面
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void RaiseTerminated()
		{
			// The hook is removed and the shadow's timer stopped only when the form really closes;
			// with CanClose false they remain for the next show. The terminated handlers run in
			// both cases.
			if (CanClose)
			{
				if (mouseHookId != 0)
				{
					NativeMethods.UnhookWindowsHookEx(mouseHookId);
					mouseHookId = 0;
				}
				if (ShadowForm != null)
				{
					ShadowForm.StopTimer();
				}
			}

			// Handlers receive this form as sender. Dispose calls this method, so they also run
			// when the form is disposed.
			if (this.terminated != null)
			{
				this.terminated(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// 窗口处理流程
		/// </summary>
		/// <param name="m">消息</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void WndProc(ref Message m)
		{
			// WM_NCLBUTTONDBLCLK
			if (m.Msg == 163)
			{
				// The double-click's screen point is unpacked from LParam. A caption double-click
				// inside the client rectangle is rewritten as a client hit before base handling,
				// then reported to OnAfterFormDoubleClick, with any exception from it ignored.
				// Such caption hits come from the hit-test rewrite below.
				Rectangle clientRect = this.ClientRectangle;
				// HTCAPTION
				if (clientRect.Contains(this.PointToClient(new Point(unchecked((int)m.LParam.ToInt64())))) && m.WParam.ToInt32() == 2)
				{
					// HTCLIENT
					m.WParam = (IntPtr)1;
					try
					{
						if (m.Msg == 163)
						{
							OnAfterFormDoubleClick();
						}
					}
					catch { }
				}
			}
			// Base handling runs first, so the hit-test result checked below is the one Windows
			// Forms computed.
			base.WndProc(ref m);
			// WM_NCHITTEST
			if (m.Msg == 132)
			{
				// A client hit on the form's own surface is reported as a caption hit, so bare
				// areas of the form act as a title bar and produce the non-client double-click
				// handled above. Child controls get their own hit tests and are unaffected.
				if ((int)m.Result == 1)
				{
					m.Result = (IntPtr)2;
				}
			}
			if (m.Msg == 132)
			{
				if (m.Result.ToInt32() == 1)
				{
					m.Result = (IntPtr)2;
				}
			}
		}

		/// <summary>
		/// 初始化按钮位置
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void LayoutButtons()
		{
			// Buttons are placed leftward from the button panel's right edge. Example at unit
			// scale with a 100-wide panel, margin 12, spacing 5 and 16-wide buttons: right is 88,
			// the first visible button lands at 88 - 16 = 72, and the second at 88 - 32 - 5 = 51.
			int right = this.buttonPanel.Width - GeometryHelper.ScaleIntToDpi(buttonRightMargin);
			int left = 0;
			int count = 0;
			// Every visible button is resized to this scaled 16x16.
			Size buttonSize = GeometryHelper.ScaleSizeToDpi(new Size(16, 16));
			// Walks the dictionary from its last entry to its first, so the last registered
			// visible button is the rightmost. Hidden entries still get Visible set but take no
			// slot.
			for (int i = this.buttonVisibility.Count - 1; i >= 0; i--)
			{
				System.Windows.Forms.Button button = this.buttonVisibility.ElementAt(i).Key;
				bool visible = this.buttonVisibility.ElementAt(i).Value;
				button.Visible = visible;
				if (visible)
				{
					// A registered button parented elsewhere is moved into the button panel before
					// it is placed.
					if (button.Parent != this.buttonPanel)
					{
						if (button.Parent != null)
						{
							button.Parent.Controls.Remove(button);
						}
						this.buttonPanel.Controls.Add(button);
					}
					// x = right - (count + 1) * width - spacing * count, so each new visible
					// button sits one width plus one spacing left of the previous one; y is the
					// unscaled vertical margin.
					button.Location = new Point(Convert.ToInt32(right - ((count + 1) * button.Width) -
						GeometryHelper.ScaleIntToDpi(buttonSpacing) * count), buttonVerticalMargin);
					button.Size = buttonSize;
					// left ends as the x of the leftmost placed button.
					left = button.Location.X;
					count++;
				}
			}
			// Sizes the fixed-width second column to hold the buttons: with buttons at 72 and 51
			// it becomes 88 - 51 + 4 + 12 = 53.
			if (right - left > 0)
			{
				this.titleBarLayout.ColumnStyles[1].Width = right - left + 4 + GeometryHelper.ScaleIntToDpi(buttonRightMargin);
			}
			this.Invalidate();
		}

		/// <summary>
		/// 尺寸修改事件
		/// </summary>
		/// <param name="sender">引元</param>
		/// <param name="e">引元</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnButtonPanelSizeChanged(object sender, EventArgs e)
		{
			// A panel resize moves the right edge the buttons are measured from, so they are
			// placed again.
			LayoutButtons();
		}

		/// <summary>
		/// 尺寸修改事件
		/// </summary>
		/// <param name="sender">引元</param>
		/// <param name="e">引元</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFormSizeChanged(object sender, EventArgs e)
		{
			LayoutButtons();
		}

		/// <summary>
		/// 窗体失去焦点事件
		/// </summary>
		/// <param name="sender">引元</param>
		/// <param name="e">引元</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFormDeactivate(object sender, EventArgs e)
		{
			afterDeactivate(sender, e);
		}

		/// <summary>
		/// 窗体激活事件
		/// </summary>
		/// <param name="sender">引元</param>
		/// <param name="e">引元</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFormActivated(object sender, EventArgs e)
		{
			afterActivated(sender, e);
			// Every activation also sets the FloatBox state to attached-to-active-window, after
			// the derived hook has run.
			FloatBoxForm.SetFloatBoxState(FloatBoxForm.FloatBoxState.AttachedToActiveWindow);
		}

		/// <summary>
		/// 窗口关闭前执行事件
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void BeforeClose()
		{
			// Removes the hook set by ShowModalWithHook. Resetting the id keeps RaiseTerminated
			// and ShowModalWithHook from unhooking it a second time.
			if (mouseHookId != 0)
			{
				NativeMethods.UnhookWindowsHookEx(mouseHookId);
				mouseHookId = 0;
			}
		}

		/// <summary>
		/// 窗口关闭后执行事件
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void afterClose()
		{

		}

		/// <summary>
		/// 刷新按钮点击事件
		/// </summary>
		/// <param name="sender">引元</param>
		/// <param name="e">引元</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void buttonRefresh_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// 窗体失去焦点时执行
		/// </summary>
		/// <param name="sender">引元</param>
		/// <param name="e">引元</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void afterDeactivate(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// 获取焦点时执行
		/// </summary>
		/// <param name="sender">引元</param>
		/// <param name="e">引元</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void afterActivated(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// 窗体显示事件
		/// </summary>
		/// <param name="sender">引元</param>
		/// <param name="e">引元</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void PocketBaseForm_VisibleChanged(object sender, EventArgs e)
		{
			// Repeats the class-style masking from the constructor on every visibility change.
			// This handler is raised from base.OnVisibleChanged, so on a show it runs before
			// OnVisibleChanged creates the shadow form, and it relays out the buttons.
			int classStyle = NativeMethods.GetClassLong(Handle, -26);
			classStyle &= -131073;
			NativeMethods.SetClassLong(Handle, -26, classStyle);

			if (this.Visible)
			{
				this.LayoutButtons();
			}
		}

		/// <summary>
		/// 窗体位置移动
		/// </summary>
		/// <param name="sender">引元</param>
		/// <param name="e">引元</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFormLocationChanged(object sender, EventArgs e)
		{
			// Docked-edge tracking happens only while the flag from LoadWatcherFlag is on and the
			// form is not modal.
			if (PowerPointHelpers.LoadWatcherFlag() && !Modal)
			{
				UpdateDockedEdge();
			}
		}

		/// <summary>
		/// 靠边隐藏定时检查
		/// </summary>
		/// <param name="sender">引元</param>
		/// <param name="e">引元</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnAutoHideTimerTick(object sender, EventArgs e)
		{
			// The same flag and modal checks as UpdateDockedEdge guard every tick.
			if (PowerPointHelpers.LoadWatcherFlag() && !Modal)
			{
				Rectangle rectangle = PowerPointHelpers.GetAllScreensBounds();
				// While the cursor is over the form, it is slid back fully on screen at its docked
				// edge and the tick ends; otherwise the later switch tucks it away.
				if (Bounds.Contains(Cursor.Position))
				{
					switch (dockedEdge)
					{
						// A corner or no edge leaves the form where it is.
						case (AnchorStyles.Top | AnchorStyles.Bottom):
						case AnchorStyles.None:
							break;
						case AnchorStyles.Top:
							Location = new Point(Location.X, 0);
							break;
						case AnchorStyles.Left:
							if (Left < rectangle.Left)
							{
								Location = new Point(rectangle.Left, Location.Y);
							}
							break;
						case AnchorStyles.Right:
							if (Right > rectangle.Right)
							{
								// A right-docked form is brought back so its right edge meets the
								// combined screen width.
								Location = new Point(GetScreensSize().Width - Width, Location.Y);
							}
							break;
						case AnchorStyles.Bottom:
							Location = new Point(Location.X, GetScreensSize().Height - Height);
							break;
					}
					return;
				}

				// With the cursor outside, the form moves off its docked edge, leaving
				// AutoHideVisiblePixels showing. For example, with a Height of 300 and the default
				// 6, top docking moves it to y = -294.
				switch (dockedEdge)
				{
					case AnchorStyles.Top:
						Location = new Point(Location.X, (Height - AutoHideVisiblePixels) * -1);
						break;
					case AnchorStyles.Left:
						// Left docking: a 200-wide form with screen bounds starting at 0 moves to
						// x = -(200 - 6 - 0) = -194, so 6 pixels remain. Forms not at or past the
						// left bound are left in place.
						if (Left <= rectangle.Left)
						{
							Location = new Point(-1 * (Width - AutoHideVisiblePixels - rectangle.Left), Location.Y);
						}
						break;
					case AnchorStyles.Right:
						if (Right >= rectangle.Right)
						{
							// Example: a combined width of 1920 puts x at 1914, leaving 6 pixels
							// on screen.
							Location = new Point(GetScreensSize().Width - AutoHideVisiblePixels, Location.Y);
						}
						break;
					case AnchorStyles.Bottom:
						Location = new Point(Location.X, GetScreensSize().Height - AutoHideVisiblePixels);
						break;
				}
			}
		}

		/// <summary>
		/// 计算所有屏幕的区域
		/// </summary>
		/// <returns>屏幕区域尺寸信息</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private Size GetScreensSize()
		{
			// The union starts from an empty rectangle at the origin, so the result always covers
			// (0,0), and only its size is returned. Two 1920x1080 screens side by side give
			// 3840x1080.
			Rectangle rectangle = new Rectangle(0, 0, 0, 0);
			Screen[] screens = Screen.AllScreens;
			rectangle = screens.Aggregate(rectangle, (bounds, screen) => Rectangle.Union(bounds, screen.Bounds));
			return rectangle.Size;
		}

		/// <summary>
		/// 根据窗体位置判断停靠边并启停隐藏计时
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateDockedEdge()
		{
			// Same guard as the callers, so a direct call is also ignored when auto-hide is off or
			// the form is modal.
			if (!PowerPointHelpers.LoadWatcherFlag() || Modal)
			{
				return;
			}

			// The order of tests matters. A form in the top-left corner (Top and Left both <= 0)
			// counts as undocked. Top wins over left, left over right, and right over bottom.
			// Example: Top 0 and Left 500 give Top.
			if (Top <= 0 && Left <= 0)
			{
				dockedEdge = AnchorStyles.None;
			}
			else if (Top <= 0)
			{
				dockedEdge = AnchorStyles.Top;
			}
			else if (Left <= 0)
			{
				dockedEdge = AnchorStyles.Left;
			}
			else if (Left >= GetScreensSize().Width - Width)
			{
				dockedEdge = AnchorStyles.Right;
			}
			else if (Top >= GetScreensSize().Height - Height)
			{
				dockedEdge = AnchorStyles.Bottom;
			}
			else
			{
				dockedEdge = AnchorStyles.None;
			}
			// The timer runs only while some edge is docked; its tick handler is attached in
			// OnFormLoad or OnTitleDoubleClick.
			if (dockedEdge != AnchorStyles.None && !autoHideTimer.Enabled)
			{
				autoHideTimer.Enabled = true;
				autoHideTimer.Start();
			}
			else if (dockedEdge == AnchorStyles.None && autoHideTimer.Enabled)
			{
				autoHideTimer.Enabled = false;
				autoHideTimer.Stop();
			}
		}

		/// <summary>
		/// 标题栏大小修改
		/// </summary>
		/// <param name="sender">引元</param>
		/// <param name="e">引元</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnTitleBarLayoutSizeChanged(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// 标题栏双击切换靠边隐藏
		/// </summary>
		/// <param name="sender">引元</param>
		/// <param name="e">引元</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnTitleDoubleClick(object sender, MouseEventArgs e)
		{
			// Modal forms never toggle auto-hide.
			if (Modal)
			{
				return;
			}
			// Double-clicking the title bar flips the flag through SaveWatcherFlag. Turning it off
			// detaches the tick and disables the timer. Turning it on attaches the tick at 100 ms
			// but leaves the timer off until the next move makes UpdateDockedEdge find an edge.
			if (PowerPointHelpers.LoadWatcherFlag())
			{
				PowerPointHelpers.SaveWatcherFlag(false);
				autoHideTimer.Enabled = false;
				autoHideTimer.Tick -= OnAutoHideTimerTick;
			}
			else
			{
				PowerPointHelpers.SaveWatcherFlag(true);
				autoHideTimer.Tick += OnAutoHideTimerTick;
				autoHideTimer.Interval = 100;
				autoHideTimer.Enabled = false;
			}
		}

		/// <summary>
		/// 窗口移动
		/// </summary>
		/// <param name="sender">引元</param>
		/// <param name="e">引元</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void OnTitleMouseDown(object sender, MouseEventArgs e)
		{
			// Title-bar presses release capture and send a WM_SYSCOMMAND to the form itself,
			// without the Draggable check that OnMouseDown makes.
			NativeMethods.ReleaseCapture();
			NativeMethods.SendMessage(Handle, (int)WindowMessages.MessageId.WM_SYSCOMMAND, 61458, 0);
		}

		/// <summary>
		/// ppt选择更改执行事件
		/// </summary>
		/// <param name="selection">ppt工具源</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSelectionChanged(Microsoft.Office.Interop.PowerPoint.Selection selection)
		{
			try
			{
				// Shape selections go to AfterShapeSelectChanged, and empty or slide selections to
				// AfterSlideSelectChanged, each only while visible. Other selection types are
				// ignored, and exceptions from the selection or the hooks are swallowed.
				switch (selection.Type)
				{
					case Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes:
						if (this.Visible)
						{
							this.AfterShapeSelectChanged();
						}
						break;
					case Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionNone:
					case Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionSlides:
						if (this.Visible)
						{
							this.AfterSlideSelectChanged();
						}
						break;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// 形状选择更改执行事件
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void AfterShapeSelectChanged()
		{

		}

		/// <summary>
		/// slide选择更改执行事件
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void AfterSlideSelectChanged()
		{

		}

		/// <summary>
		/// 窗体缩放
		/// </summary>
		/// <param name="factor">缩放比</param>
		/// <param name="specified">边界</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
		{
			base.ScaleControl(factor, specified);
		}

		/// <summary>
		/// 载入窗体
		/// </summary>
		/// <param name="sender">引元</param>
		/// <param name="e">引元</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void OnFormLoad(object sender, EventArgs e)
		{
			// Focus starts on AcceptButton when it is a control; otherwise ActiveControl is set to
			// null.
			this.ActiveControl = AcceptButton as Control;
			// Only non-modal forms get the auto-hide tick, at a 100 ms interval; the timer stays
			// off until UpdateDockedEdge detects an edge.
			if (!Modal)
			{
				autoHideTimer.Tick += OnAutoHideTimerTick;
				autoHideTimer.Interval = 100;
				autoHideTimer.Enabled = false;
			}
		}

		/// <summary>
		/// 窗体关闭事件
		/// </summary>
		/// <param name="sender">引元</param>
		/// <param name="e">引元</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			// With CanClose false every close request is cancelled here.
			if (!CanClose)
			{
				e.Cancel = true;
			}
			// Non-modal closes not started by buttonExit_Click are cancelled and sent through it.
			// That method sets isExiting before calling Close, so the second close passes this
			// check.
			if (!isExiting && !this.Modal)
			{
				if (e.CloseReason != CloseReason.None || e.CloseReason != CloseReason.TaskManagerClosing)
				{
					e.Cancel = true;
					buttonExit_Click(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// 锁定按钮点击事件
		/// </summary>
		/// <param name="sender">引元</param>
		/// <param name="e">引元</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void buttonLock_Click(object sender, EventArgs e)
		{
			// Toggles TopMost and swaps the lock images to match; the same image sets are chosen
			// in InitializeButtonImages.
			TopMost = !TopMost;
			if (this.TopMost)
			{
				this.lockButton.HoverImage = ImageSet.GetInstance().Image08;
				this.lockButton.NormalImage = ImageSet.GetInstance().Image07;
				this.lockButton.PressedImage = ImageSet.GetInstance().Image09;
			}
			else
			{
				this.lockButton.HoverImage = ImageSet.GetInstance().Image11;
				this.lockButton.NormalImage = ImageSet.GetInstance().Image10;
				this.lockButton.PressedImage = ImageSet.GetInstance().Image12;
			}
		}

		/// <summary>
		/// 关闭按钮点击事件
		/// </summary>
		/// <param name="sender">引元</param>
		/// <param name="e">引元</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void buttonExit_Click(object sender, EventArgs e)
		{
			// The hook is removed before either path.
			BeforeClose();
			if (CanClose)
			{
				try
				{
					// isExiting must be set before Close, so OnFormClosing lets the close through
					// instead of re-entering this method.
					isExiting = true;
					// A modal caller sees DialogResult.Cancel.
					DialogResult = DialogResult.Cancel;
					this.Close();
				}
				catch { }
			}
			else
			{
				// With CanClose false the form is only hidden and can be shown again by
				// RestoreWindow.
				this.SetWindowVisible(false);
			}
			// afterClose runs on both paths, then the host application window is activated.
			afterClose();
			if (AnimationStore.CurrentAnimation.Application != null)
			{
				AnimationStore.CurrentAnimation.Application.Activate();
			}
		}

		/// <summary>
		/// 键盘按键
		/// </summary>
		/// <param name="sender">引元</param>
		/// <param name="e">引元</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFormKeyDown(object sender, KeyEventArgs e)
		{
			// Alt+F4 arriving as a key event takes the same path as the close button.
			if (e.KeyCode == Keys.F4 && e.Modifiers == Keys.Alt)
			{
				this.buttonExit_Click(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// 显示窗体
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RestoreWindow()
		{
			// Shows through base.Show, then gives the form focus.
			this.SetWindowVisible(true);
			this.Activate();
		}

		/// <summary>
		/// 以宿主程序窗口为父窗体显示窗体
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ShowWithOwner()
		{
			try
			{
				// The host application's window handle becomes the owner, so the form stays above
				// the host window. Any exception falls back to a show without an owner.
				WindowHandleWrapper owner = new WindowHandleWrapper(AnimationStore.CurrentAnimation.AppHandle);
				if (owner != null)
				{
					this.Show(owner);
				}
				else
				{
					base.Show();
				}
			}
			catch
			{
				base.Show();
			}
			// Activate runs after either show path.
			this.Activate();
		}

		/// <summary>
		/// 打开为模态窗体
		/// </summary>
		/// <param name="owner">父窗体</param>
		/// <returns>窗体结果</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DialogResult ShowModalWithHook(IWin32Window owner = null)
		{
			// The delegate is kept in a field so the garbage collector cannot collect it while
			// native code still holds the callback.
			this.mouseHookProc = new NativeMethods.HookProc(MouseHookCallback);
			// The hook is installed on the current thread only, before ShowDialog blocks. It is
			// removed in BeforeClose, RaiseTerminated or once ShowDialog returns.
			mouseHookId = NativeMethods.SetWindowsHookEx(
				7,
				mouseHookProc,
				IntPtr.Zero,
				NativeMethods.GetCurrentThreadId());
			// ShowDialog blocks until the form closes, so the hook stays installed for the whole
			// modal session.
			DialogResult result = ShowDialog(owner);
			// The id check skips the unhook if BeforeClose has already removed it.
			if (mouseHookId != 0)
			{
				NativeMethods.UnhookWindowsHookEx(mouseHookId);
				mouseHookId = 0;
			}
			return result;
		}

		/// <summary>
		/// 钩子过程函数
		/// </summary>
		/// <param name="code">钩子代码</param>
		/// <param name="wParam">钩子消息</param>
		/// <param name="lParam">参数</param>
		/// <returns>下一个钩子的返回值</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int MouseHookCallback(int code, IntPtr wParam, IntPtr lParam)
		{
			try
			{
				// The hook data is copied out of lParam to read the window under the mouse.
				NativeMethods.MouseHookStruct hookStruct = System.Runtime.InteropServices.Marshal.PtrToStructure(lParam, typeof(NativeMethods.MouseHookStruct)) as NativeMethods.MouseHookStruct;
				// The owner's handle, or zero when there is no owner, is the second window that
				// triggers the blink.
				IntPtr dlgHandle = this.Owner != null ? this.Owner.Handle : IntPtr.Zero;

				// Only events with the left button held and aimed at the host window or the owner
				// call BlinkShadow.
				if (Control.MouseButtons == MouseButtons.Left)
				{
					if (hookStruct.hwnd == ((IntPtr)AnimationStore.CurrentAnimation.AppHandle).ToInt32() || hookStruct.hwnd == dlgHandle.ToInt32())
					{
						BlinkShadow();
					}
				}

				// Each event is passed on to the next hook; when an exception occurs, 0 is
				// returned instead and the event is not passed on.
				return NativeMethods.CallNextHookEx(mouseHookId, code, wParam, lParam);
			}
			catch
			{
				return 0;
			}
		}

		/// <summary>
		/// 隐藏窗体
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void HideWindow()
		{
			this.SetWindowVisible(false);
		}

		/// <summary>
		/// 显示/隐藏窗体
		/// </summary>
		/// <param name="visible">是否显示</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetWindowVisible(bool visible)
		{
			if (visible)
			{
				// Hide keeps the window and its state; OnClosing with CanClose false also ends up
				// here.
				base.Show();
			}
			else
			{
				this.Hide();
			}
		}

		/// <summary>
		/// 预留方法
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnSkinReserved()
		{
		}

		/// <summary>
		/// blink方法
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void BlinkShadow()
		{
			// Does nothing while the form is hidden or has no shadow form.
			if (Visible)
			{
				if (ShadowForm != null)
				{
					ShadowForm.BlinkWindow();
				}
			}
		}

		/// <summary>
		/// 设置按钮展示
		/// </summary>
		/// <param name="kind">按钮选项</param>
		/// <param name="visible">选项</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetButtonVisible(ButtonKind kind, bool visible)
		{
			// Unknown kinds are ignored; known ones are added or updated in the visibility
			// dictionary. Nothing changes on screen until LayoutButtons runs.
			if (GetButtonMap().ContainsKey(kind))
			{
				System.Windows.Forms.Button button = GetButtonMap()[kind];
				if (buttonVisibility.ContainsKey(button))
				{
					buttonVisibility[button] = visible;
				}
				else
				{
					buttonVisibility.Add(button, visible);
				}
			}
		}

		/// <summary>
		/// 修改按钮展示情况
		/// </summary>
		/// <param name="button">按钮</param>
		/// <param name="visible">是否展示</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void SetButtonState(System.Windows.Forms.Button button, bool visible)
		{
			// Unlike SetButtonVisible, this accepts any button, so a derived form can register its
			// own buttons and LayoutButtons will move them into the button panel. A null button is
			// ignored.
			if (button != null)
			{
				if (buttonVisibility.ContainsKey(button))
				{
					buttonVisibility[button] = visible;
				}
				else
				{
					buttonVisibility.Add(button, visible);
				}
			}
		}

		/// <summary>
		/// 重置按钮展示情况
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void ClearButtons()
		{
			// After clearing, LayoutButtons neither moves nor hides any button; each keeps its
			// last state until registered again.
			this.buttonVisibility.Clear();
		}

		/// <summary>
		/// 获取按钮
		/// </summary>
		/// <param name="kind">按钮名</param>
		/// <returns>按钮</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected System.Windows.Forms.Button GetButton(ButtonKind kind)
		{
			// Returns null for a kind with no mapped button.
			System.Windows.Forms.Button button = null;
			if (GetButtonMap().ContainsKey(kind))
			{
				button = GetButtonMap()[kind];
			}
			return button;
		}

		/// <summary>
		/// 头部按钮背景颜色设置
		/// </summary>
		/// <param name="color">颜色</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void SetButtonPanelColor(Color color)
		{
			this.buttonPanel.BackColor = color;
		}

		/// <summary>
		/// 获取支持展示按钮
		/// </summary>
		/// <returns>按钮字典</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private Dictionary<ButtonKind, System.Windows.Forms.Button> GetButtonMap()
		{

			// Built on first use, after InitializeComponent has created the three buttons.
			if (this.buttonMap == null)
			{
				this.buttonMap = new Dictionary<ButtonKind, System.Windows.Forms.Button>();
				this.buttonMap.Add(ButtonKind.Refresh, refreshButton);
				this.buttonMap.Add(ButtonKind.Lock, lockButton);
				this.buttonMap.Add(ButtonKind.Exit, ExitButton);
			}
			return this.buttonMap;
		}

		/// <summary>
		/// 设置按钮提示文本
		/// </summary>
		/// <param name="kind">按钮选项</param>
		/// <param name="text">提示文本</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetButtonTooltip(ButtonKind kind, string text)
		{
			// Unknown kinds are ignored.
			if (GetButtonMap().ContainsKey(kind))
			{
				System.Windows.Forms.Button button = GetButtonMap()[kind];
				this.HelpToolTip.SetToolTip(button, text);
			}
		}

		/// <summary>
		/// 窗体双击后执行
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnAfterFormDoubleClick()
		{

		}

		/// <summary>
		/// 清理所有正在使用的资源
		/// </summary>
		/// <param name="disposing">如果应释放托管资源，为 true；否则为 false</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// RaiseTerminated runs on every Dispose call, whether or not disposing is true, so the
			// terminated handlers fire when the form is disposed.
			this.RaiseTerminated();
			if (disposing)
			{
				// The timer was not added to components, so it is stopped and disposed separately.
				autoHideTimer.Stop();
				autoHideTimer.Dispose();
			}
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// 初始化控件
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(TitleBarForm));
			titleBarLayout = new TableLayoutPanel();
			buttonPanel = new Panel();
			refreshButton = new StatefulButton();
			ExitButton = new StatefulButton();
			lockButton = new StatefulButton();
			titlePanel = new Panel();
			titleLabel = new DefaultLabel();
			HelpToolTip = new ToolTip(components);
			TitleDivider = new PictureBox();
			titleLayout = new TableLayoutPanel();
			titleBarLayout.SuspendLayout();
			buttonPanel.SuspendLayout();
			titlePanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(TitleDivider)).BeginInit();
			titleLayout.SuspendLayout();
			SuspendLayout();
			// 
			// titleBarLayout
			// 
			titleBarLayout.AutoSize = true;
			titleBarLayout.BackColor = Color.Transparent;
			titleBarLayout.ColumnCount = 2;
			titleBarLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			titleBarLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
			titleBarLayout.Controls.Add(buttonPanel, 1, 0);
			titleBarLayout.Controls.Add(titlePanel, 0, 0);
			titleBarLayout.Dock = DockStyle.Fill;
			titleBarLayout.Location = new Point(0, 0);
			titleBarLayout.Margin = new Padding(0);
			titleBarLayout.Name = StringTable.GetString2(132018);
			titleBarLayout.RowCount = 1;
			titleBarLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			titleBarLayout.Size = new Size(500, 30);
			titleBarLayout.TabIndex = 0;
			titleBarLayout.SizeChanged += new EventHandler(OnTitleBarLayoutSizeChanged);
			titleBarLayout.MouseDoubleClick += new MouseEventHandler(OnTitleDoubleClick);
			titleBarLayout.MouseDown += new MouseEventHandler(OnTitleMouseDown);
			// 
			// panelWindow
			// 
			buttonPanel.Controls.Add(refreshButton);
			buttonPanel.Controls.Add(ExitButton);
			buttonPanel.Controls.Add(lockButton);
			buttonPanel.Dock = DockStyle.Fill;
			buttonPanel.Location = new Point(400, 0);
			buttonPanel.Margin = new Padding(0);
			buttonPanel.Name = StringTable.GetString2(132054);
			buttonPanel.Size = new Size(100, 30);
			buttonPanel.TabIndex = 1;
			buttonPanel.SizeChanged += new EventHandler(OnButtonPanelSizeChanged);
			buttonPanel.MouseDoubleClick += new MouseEventHandler(OnTitleDoubleClick);
			buttonPanel.MouseDown += new MouseEventHandler(OnTitleMouseDown);
			// 
			// refresh
			// 
			refreshButton.AutoSize = true;
			refreshButton.BackColor = Color.White;
			refreshButton.BackgroundImageLayout = ImageLayout.Zoom;
			refreshButton.DisabledImage = null;
			refreshButton.HoverImage = null;
			refreshButton.NormalImage = null;
			refreshButton.PressedImage = null;
			refreshButton.DialogResult = DialogResult.Cancel;
			refreshButton.DisabledBorderColor = Color.White;
			refreshButton.DisabledBackColor = Color.Transparent;
			refreshButton.Checkable = false;
			refreshButton.FlatAppearance.BorderColor = Color.White;
			refreshButton.FlatAppearance.BorderSize = 0;
			refreshButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
			refreshButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
			refreshButton.FlatStyle = FlatStyle.Flat;
			refreshButton.ForeColor = Color.Transparent;
			refreshButton.HoverBorderColor = Color.White;
			refreshButton.HoverBackColor = Color.Transparent;
			refreshButton.Checked = false;
			refreshButton.Location = new Point(21, 9);
			refreshButton.Margin = new Padding(0);
			refreshButton.Name = StringTable.GetString2(132076);
			refreshButton.NormalBorderColor = Color.White;
			refreshButton.NormalBackColor = Color.Transparent;
			refreshButton.PressedBorderColor = Color.White;
			refreshButton.PressedBackColor = Color.Transparent;
			refreshButton.ShowBorder = false;
			refreshButton.ShowBackColor = false;
			refreshButton.Size = new Size(16, 16);
			refreshButton.TabIndex = 20;
			refreshButton.UseVisualStyleBackColor = false;
			refreshButton.Click += new EventHandler(buttonRefresh_Click);
			// 
			// exit
			// 
			ExitButton.AutoSize = true;
			ExitButton.BackColor = Color.White;
			ExitButton.BackgroundImageLayout = ImageLayout.Zoom;
			ExitButton.DisabledImage = null;
			ExitButton.HoverImage = null;
			ExitButton.NormalImage = null;
			ExitButton.PressedImage = null;
			ExitButton.DialogResult = DialogResult.Cancel;
			ExitButton.DisabledBorderColor = Color.White;
			ExitButton.DisabledBackColor = Color.Transparent;
			ExitButton.Checkable = false;
			ExitButton.FlatAppearance.BorderColor = Color.White;
			ExitButton.FlatAppearance.BorderSize = 0;
			ExitButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
			ExitButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
			ExitButton.FlatStyle = FlatStyle.Flat;
			ExitButton.ForeColor = Color.Transparent;
			ExitButton.HoverBorderColor = Color.White;
			ExitButton.HoverBackColor = Color.Transparent;
			ExitButton.Checked = false;
			ExitButton.Location = new Point(59, 12);
			ExitButton.Margin = new Padding(0);
			ExitButton.Name = StringTable.GetString2(132106);
			ExitButton.NormalBorderColor = Color.White;
			ExitButton.NormalBackColor = Color.Transparent;
			ExitButton.PressedBorderColor = Color.White;
			ExitButton.PressedBackColor = Color.Transparent;
			ExitButton.ShowBorder = false;
			ExitButton.ShowBackColor = false;
			ExitButton.Size = new Size(16, 16);
			ExitButton.TabIndex = 19;
			ExitButton.UseVisualStyleBackColor = false;
			ExitButton.Click += new EventHandler(buttonExit_Click);
			// 
			// lock
			// 
			lockButton.AutoSize = true;
			lockButton.BackgroundImageLayout = ImageLayout.Center;
			lockButton.DisabledImage = null;
			lockButton.HoverImage = null;
			lockButton.NormalImage = null;
			lockButton.PressedImage = null;
			lockButton.Cursor = Cursors.Default;
			lockButton.DisabledBorderColor = Color.White;
			lockButton.DisabledBackColor = Color.Transparent;
			lockButton.Checkable = false;
			lockButton.FlatAppearance.BorderColor = SystemColors.Control;
			lockButton.FlatAppearance.BorderSize = 0;
			lockButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
			lockButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
			lockButton.FlatStyle = FlatStyle.Flat;
			lockButton.ForeColor = Color.Transparent;
			lockButton.HoverBorderColor = Color.White;
			lockButton.HoverBackColor = Color.Transparent;
			lockButton.Checked = false;
			lockButton.Location = new Point(37, 12);
			lockButton.Margin = new Padding(0);
			lockButton.Name = StringTable.GetString2(132130);
			lockButton.NormalBorderColor = Color.White;
			lockButton.NormalBackColor = Color.Transparent;
			lockButton.PressedBorderColor = Color.White;
			lockButton.PressedBackColor = Color.Transparent;
			lockButton.ShowBorder = false;
			lockButton.ShowBackColor = false;
			lockButton.Size = new Size(16, 16);
			lockButton.TabIndex = 0;
			lockButton.UseVisualStyleBackColor = false;
			lockButton.Visible = false;
			lockButton.Click += new EventHandler(buttonLock_Click);
			// 
			// titlebar
			// 
			titlePanel.Controls.Add(titleLabel);
			titlePanel.Dock = DockStyle.Fill;
			titlePanel.Font = new Font(StringTable.GetString2(56636), 10.5f);
			titlePanel.Location = new Point(1, 1);
			titlePanel.Margin = new Padding(1);
			titlePanel.Name = StringTable.GetString2(132154);
			titlePanel.Padding = new Padding(10, 0, 0, 0);
			titlePanel.Size = new Size(398, 28);
			titlePanel.TabIndex = 0;
			titlePanel.MouseDoubleClick += new MouseEventHandler(OnTitleDoubleClick);
			titlePanel.MouseDown += new MouseEventHandler(OnTitleMouseDown);
			// 
			// textTitle
			// 
			titleLabel.Dock = DockStyle.Fill;
			titleLabel.Font = new Font(StringTable.GetString2(56636), 10.5f);
			titleLabel.ForeColor = Color.FromArgb(18, 18, 18);
			titleLabel.ImageAlign = ContentAlignment.MiddleLeft;
			titleLabel.Location = new Point(10, 0);
			titleLabel.Margin = new Padding(6, 2, 2, 0);
			titleLabel.Name = StringTable.GetString2(132180);
			titleLabel.Padding = new Padding(6, 2, 0, 0);
			titleLabel.Size = new Size(113, 22);
			titleLabel.TabIndex = 0;
			titleLabel.Text = StringTable.GetString2(132204);
			titleLabel.TextAlign = ContentAlignment.MiddleLeft;
			titleLabel.MouseDoubleClick += new MouseEventHandler(OnTitleDoubleClick);
			titleLabel.MouseDown += new MouseEventHandler(OnTitleMouseDown);
			// 
			// titleline
			// 
			TitleDivider.BackColor = Color.FromArgb(224, 224, 224);
			TitleDivider.Dock = DockStyle.Fill;
			TitleDivider.Location = new Point(5, 30);
			TitleDivider.Margin = new Padding(5, 0, 5, 0);
			TitleDivider.Name = StringTable.GetString2(132222);
			TitleDivider.Size = new Size(490, 1);
			TitleDivider.TabIndex = 0;
			TitleDivider.TabStop = false;
			// 
			// TableLayout
			// 
			titleLayout.ColumnCount = 1;
			titleLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			titleLayout.Controls.Add(titleBarLayout, 0, 0);
			titleLayout.Controls.Add(TitleDivider, 0, 1);
			titleLayout.Dock = DockStyle.Top;
			titleLayout.Location = new Point(0, 0);
			titleLayout.Margin = new Padding(0);
			titleLayout.Name = StringTable.GetString2(132236);
			titleLayout.RowCount = 2;
			titleLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			titleLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 1F));
			titleLayout.Size = new Size(500, 31);
			titleLayout.TabIndex = 1;
			titleLayout.MouseDoubleClick += new MouseEventHandler(OnTitleDoubleClick);
			// 
			// TitleBarForm
			// 
			AutoScaleDimensions = new SizeF(6F, 12F);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.White;
			ClientSize = new Size(500, 256);
			Controls.Add(titleLayout);
			BorderlessStyle = FormBorderStyle.None;
			Icon = ((Icon)(resources.GetObject(StringTable.GetString2(132264))));
			Name = StringTable.GetString2(132288);
			StartPosition = FormStartPosition.CenterScreen;
			Text = StringTable.GetString2(132312);
			FormClosing += new FormClosingEventHandler(OnFormClosing);
			Load += new EventHandler(OnFormLoad);
			LocationChanged += new EventHandler(OnFormLocationChanged);
			SizeChanged += new EventHandler(OnFormSizeChanged);
			VisibleChanged += new EventHandler(PocketBaseForm_VisibleChanged);
			KeyDown += new KeyEventHandler(OnFormKeyDown);
			titleBarLayout.ResumeLayout(false);
			buttonPanel.ResumeLayout(false);
			buttonPanel.PerformLayout();
			titlePanel.ResumeLayout(false);
			titlePanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(TitleDivider)).EndInit();
			titleLayout.ResumeLayout(false);
			titleLayout.PerformLayout();
			ResumeLayout(false);
		}
	}
}
