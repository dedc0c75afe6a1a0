/*
 * A WinForms panel that shows a list of GridCell items by painting all of them into one bitmap
 * held by a child PictureBox, and adds hover highlighting, single or multiple selection, keyboard
 * navigation, wheel scrolling and tooltips. Property setters and input handlers change flags on
 * the items (IsActive for selected items, IsEnabled for the item under the pointer) and the items,
 * selectedItems and focusedItem fields, then call RefreshItems or RenderToImage to repaint.
 * RefreshItems runs the virtual UpdateItems before each repaint. StyleChanged, OrderChanged,
 * ClickItem and the tooltip tick are empty hooks here. Mouse input arrives on the canvas, and
 * presses on the panel area the canvas leaves uncovered reach the background handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using System.Drawing.Drawing2D;
using System.Windows.Forms.Design;
using System.Runtime.CompilerServices;
using System.Threading;
using Enums2;
using App.Themes;
using App.Rendering;
using Layout;
using DiagramShapes;
using HitTesting;

namespace SortablePanels
{
	internal partial class ItemSelectPanel :System.Windows.Forms.Panel
	{

		
		protected bool showTooltips;
		
		
		protected bool useBalloonTips;
		
		
		protected System.Windows.Forms.Padding panelPadding;
		
		
		protected Color panelBackColor;
		
		
		public string EmptyText;
		
		
		protected LayoutMode itemStyle;
		
		
		protected Enums3.AnchorMode orderMode;
		
		
		protected Enums.ScrollMode orderDirection;
		
		
		protected Size itemSize;
		
		
		protected bool multiSelect;
		
		
		protected bool allowDeselect;
		
		
		protected int horizontalSpacing;
		
		
		protected int verticalSpacing;
		
		
		protected ColorTheme2 colorScheme;
		
		
		/// <summary>
		/// The item under the pointer, marked with IsEnabled and kept apart from the selection. It
		/// is painted last, so it sits above every other item.
		/// </summary>
		protected GridCell focusedItem;
		
		
		/// <summary>
		/// All items in display order. Hit testing returns the first item in this order whose
		/// padded bounds contain the point.
		/// </summary>
		protected List<GridCell> items;
		
		
		/// <summary>
		/// The selected items in the order they were selected. SelectNext and SelectPrevious step
		/// from the first entry.
		/// </summary>
		protected List<GridCell> selectedItems;
		
		
		protected PictureBox canvas;
		
		
		protected ToolTip tooltip;
		
		
		protected System.Windows.Forms.Timer tooltipTimer;
		
		
		/// <summary>
		/// Index of the item the tooltip timer is running for, or -1 before any item has been
		/// hovered.
		/// </summary>
		protected int hoverItemIndex;
		
		
		protected bool tooltipVisible;
		
		
		/// <summary>
		/// True once the tooltip timer has been started for a hovered item. It is cleared when the
		/// pointer leaves all items.
		/// </summary>
		protected bool hoverTimerStarted;
		
		
		protected Rectangle lastBounds;
		
		
		/// <summary>
		/// Set while a button pressed over an item is held, so OnMouseMove leaves the hover state
		/// and cursor alone until the button is released.
		/// </summary>
		protected bool isMouseDown;
		
		
		/// <summary>
		/// Counts how often SelectAt repainted because a scroll bar did not keep the value it was
		/// given. Only incremented in this class.
		/// </summary>
		protected int scrollAdjustCount;
		
		
		/// <summary>
		/// Raised with the newly selected item, or with null after ClearSelection. Managed through
		/// AddItemSelected and RemoveItemSelected.
		/// </summary>
		private ItemEventHandler itemSelected;
		
		
		/// <summary>
		/// Raised with this panel as sender when the background is right-clicked.
		/// </summary>
		private ItemEventHandler backgroundRightClick;
		
		
		private EventHandler<MouseEventArgs> backgroundDoubleClick;
		
		
		/// <summary>
		/// Guards OnResize against running again while it is already resizing the canvas and
		/// refreshing.
		/// </summary>
		protected bool isResizing;
		
		
		/// <summary>
		/// Chooses how items draw. 0 passes the color theme to DrawItem, and any other value passes
		/// the layout style. Value 1 also makes OnMouseMove treat focusedItem as a ShapeItem.
		/// </summary>
		protected int selectionMode;
		
		
		/// <summary>
		/// Result of the latest hit test on the canvas. The background handlers read it to tell
		/// whether the pointer was over an item.
		/// </summary>
		protected HitTestResult currentHit;
		
		
		/// <summary>
		/// While true, RefreshItems returns at once, so several property changes cost a single
		/// layout and repaint when EndUpdate runs.
		/// </summary>
		protected bool suspendUpdates;
		
		
		
		/// <summary>
		/// Signature shared by the item-selected and background right-click notifications. The
		/// sender is the item, null, or the panel itself.
		/// </summary>
		public delegate void ItemEventHandler(object sender);

		
		[Category("ItemPanel"), Description("显示提示")]
		public bool ShowTooltips	
		{
			
			get
			{
				return showTooltips;
			}
			set
			{
				showTooltips = value;
			}
		}

		[Category("ItemPanel"), Description("提示为气泡")]
		public bool UseBalloonTips
		{
			
			get
			{
				return useBalloonTips;
			}
			set
			{
				useBalloonTips = value;
				if (!(tooltip == null))
				{
					// The balloon mode is applied to the existing tooltip at once, so the next tip
					// shown uses it.
					tooltip.IsBalloon = value;
				}
			}
		}

		[Description("面板间距"), Category("ItemPanel")]
		public Padding PanelPadding
		{
			
			get
			{
				return panelPadding;
			}
			set
			{
				// The value is scaled for screen DPI before it is stored, so the getter returns
				// the scaled padding rather than the value passed in.
				panelPadding = GeometryHelper.ScalePaddingToDpi(value);
				RefreshItems();
			}
		}

		[Description("面板背景色"), Category("ItemPanel")]
		public Color PanelBackColor
		{
			
			get
			{
				return panelBackColor;
			}
			set
			{
				panelBackColor = value;
				// The theme's background color is kept in step, although RenderToImage clears the
				// bitmap with panelBackColor directly.
				colorScheme.BackgroundColor = panelBackColor;
				RenderToImage();
			}
		}

		[Category("Item"), Description("样式修改")]
		public LayoutMode Style
		{
			
			get
			{
				return itemStyle;
			}
			set
			{
				LayoutMode previousStyle = itemStyle;
				itemStyle = value;
				// Layout is rebuilt only when the style really changes. StyleChanged runs first,
				// so an override can adapt before UpdateItems lays the items out.
				if (previousStyle != itemStyle)
				{
					StyleChanged();
					RefreshItems();
				}
			}
		}

		[Category("Item"), Description("是否排序")]
		public Enums3.AnchorMode OrderMode
		{
			
			get
			{
				return orderMode;
			}
			set
			{
				Enums3.AnchorMode previousMode = orderMode;
				orderMode = value;
				// OrderChanged fires only on a real change. No refresh happens here, so any
				// re-sorting and repaint is left to the override.
				if (previousMode != orderMode)
				{
					OrderChanged();
				}
			}
		}

		[Description("排序递增或者递减"), Category("Item")]
		public Enums.ScrollMode Direction
		{
			
			get
			{
				return orderDirection;
			}
			set
			{
				Enums.ScrollMode previousDirection = orderDirection;
				orderDirection = value;
				if (previousDirection != orderDirection)
				{
					OrderChanged();
				}
			}
		}

		[Category("Item"), Description("圆角显示")]
		public bool RoundedCorners
		{
			
			get
			{
				return colorScheme.DrawOutline;
			}
			set
			{
				// Rounded corners are stored as the theme's DrawOutline flag.
				colorScheme.DrawOutline = value;
				RenderToImage();
			}
		}

		[Description("大小"), Category("Item")]
		public Size ItemSize
		{
			
			get
			{
				return itemSize;
			}
			set
			{
				// Scaled for DPI like the spacing values, then the items are laid out again at the
				// new size.
				itemSize = GeometryHelper.ScaleSizeToDpi(value);
				RefreshItems();
			}
		}

		[Description("多选"), Category("Item")]
		public bool MultiSelect
		{
			
			get
			{
				return multiSelect;
			}
			set
			{
				multiSelect = value;
			}
		}

		[Description("取消选中"), Category("Item")]
		public bool AllowDeselect
		{
			
			get
			{
				return allowDeselect;
			}
			set
			{
				allowDeselect = value;
			}
		}

		[Category("Item"), Description("水平间距")]
		public int HorizontalSpacing
		{
			
			get
			{
				return horizontalSpacing;
			}
			set
			{
				horizontalSpacing = GeometryHelper.ScaleIntToDpi(value);
				RefreshItems();
			}
		}

		[Category("Item"), Description("垂直间距")]
		public int VerticalSpacing
		{
			
			get
			{
				return verticalSpacing;
			}
			set
			{
				verticalSpacing = GeometryHelper.ScaleIntToDpi(value);
				RefreshItems();
			}
		}

		[Description("整体配色"), Category("ItemParam")]
		public ColorTheme2 Colors
		{
			
			get
			{
				return colorScheme;
			}
			set
			{
				// Replaces the whole theme object, so colors and fonts set earlier through the
				// single-value properties below are not carried over.
				colorScheme = value;
				RenderToImage();
			}
		}

		[Description("背景色"), Category("ItemParam")]
		public Color ItemBackColor
		{
			
			get
			{
				return colorScheme.ClearColor;
			}
			set
			{
				colorScheme.ClearColor = value;
				RenderToImage();
			}
		}

		[Category("ItemParam"), Description("选中背景色")]
		public Color SelectedBackColor
		{
			
			get
			{
				return colorScheme.SelectedColor;
			}
			set
			{
				colorScheme.SelectedColor = value;
				RenderToImage();
			}
		}

		[Description("捕获背景色"), Category("ItemParam")]
		public Color CaptureBackColor
		{
			
			get
			{
				return colorScheme.HoverColor;
			}
			set
			{
				// Stored as the theme's HoverColor, the color used for the item under the pointer.
				colorScheme.HoverColor = value;
				RenderToImage();
			}
		}

		[Description("外框色"), Category("ItemParam")]
		public Color BorderColor
		{
			
			get
			{
				return colorScheme.NormalColor;
			}
			set
			{
				// Stored as the theme's NormalColor.
				colorScheme.NormalColor = value;
				RenderToImage();
			}
		}

		[Category("ItemParam"), Description("选中外框色")]
		public Color SelectedBorderColor
		{
			
			get
			{
				return colorScheme.SelectedOutlineColor;
			}
			set
			{
				colorScheme.SelectedOutlineColor = value;
				RenderToImage();
			}
		}

		[Description("字体颜色"), Category("ItemParam")]
		public Color TextColor
		{
			
			get
			{
				return colorScheme.TextColor;
			}
			set
			{
				colorScheme.TextColor = value;
				RenderToImage();
			}
		}

		[Category("ItemParam"), Description("选中时字体颜色")]
		public Color SelectedTextColor
		{
			
			get
			{
				return colorScheme.BorderColor;
			}
			set
			{
				// Stored in the theme's BorderColor field.
				colorScheme.BorderColor = value;
				RenderToImage();
			}
		}

		[Description("字体"), Category("ItemParam")]
		public Font ItemFont
		{
			
			get
			{
				return colorScheme.TextFont;
			}
			set
			{
				colorScheme.TextFont = value;
				RenderToImage();
			}
		}

		[Description("选中时字体"), Category("ItemParam")]
		public Font SelectedItemFont
		{
			
			get
			{
				return colorScheme.HeaderFont;
			}
			set
			{
				// Stored as the theme's HeaderFont.
				colorScheme.HeaderFont = value;
				RenderToImage();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ItemSelectPanel()
		{
			
			showTooltips = true;
			// Padding and spacing defaults are DPI-scaled, while itemSize is stored as given.
			panelPadding = GeometryHelper.ScalePaddingToDpi(new Padding(6, 7, 2, 2));
			panelBackColor = Color.White;
			EmptyText = "";
			itemStyle = LayoutMode.style2;
			itemSize = new Size(70, 60);
			multiSelect = true;
			horizontalSpacing = GeometryHelper.ScaleIntToDpi(10);
			verticalSpacing = GeometryHelper.ScaleIntToDpi(10);
			colorScheme = new ColorTheme2();
			items = new List<GridCell>();
			selectedItems = new List<GridCell>();
			hoverItemIndex = -1;
			// UserPaint with double buffering and AllPaintingInWmPaint keeps panel repaints from
			// flickering. ResizeRedraw repaints on every size change.
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.DoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
			BorderStyle = BorderStyle.None;
			// AutoScroll lets the panel show scroll bars when the canvas is larger than the client
			// area. SelectAt and the wheel handler then move those bars.
			AutoScroll = true;
			BackColor = Color.White;
			canvas = new PictureBox();
			((ISupportInitialize)canvas).BeginInit();
			SuspendLayout();
			canvas.Dock = DockStyle.None;
			canvas.Location = new Point(0, 0);
			canvas.Margin = new Padding(0);
			canvas.Name = "pictureBox1";
			// Starting size only. OnResize sets the canvas to the panel size minus 10 pixels on
			// every size change.
			canvas.Size = new Size(401, 639);
			canvas.TabIndex = 0;
			canvas.TabStop = false;
			base.Controls.Add(canvas);
			DoubleBuffered = true;
			((ISupportInitialize)canvas).EndInit();
			ResumeLayout(false);
			tooltip = new ToolTip();
			tooltip.IsBalloon = useBalloonTips;
			tooltip.UseAnimation = true;
			tooltipTimer = new System.Windows.Forms.Timer();
			hoverTimerStarted = false;
			tooltipVisible = false;
			// The tip waits the system mouse-hover delay after the pointer settles on an item.
			tooltipTimer.Interval = SystemInformation.MouseHoverTime;
			tooltipTimer.Tick += OnToolTipDisplayTimer_Tick;
			SizeChanged += OnResize;
			// Item interaction is wired to the canvas. The panel's own MouseDown and
			// MouseDoubleClick only fire for the margin the canvas leaves uncovered.
			canvas.MouseDown += OnMouseDown;
			canvas.MouseMove += OnMouseMove;
			canvas.MouseUp += OnMouseUp;
			canvas.MouseDoubleClick += OnMouseDoubleClick;
			canvas.MouseWheel += OnHitSel_MouseScroll;
			canvas.Click += OnClickFocus;
			// Wheel and arrow keys are handled whether the canvas or the panel has focus.
			MouseWheel += OnHitSel_MouseScroll;
			MouseDown += OnBackgroundMouseDown;
			MouseDoubleClick += OnBackgroundDoubleClick;
			canvas.KeyDown += onKeyDown;
			KeyDown += onKeyDown;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddItemSelected(ItemEventHandler handler)
		{
			// Lock-free add: the combined delegate is written only if the field still holds the
			// value it was built from. Otherwise the loop retries with the newer value, so
			// concurrent adds and removes are not lost.
			ItemEventHandler current = itemSelected;
			ItemEventHandler original;
			do
			{
				original = current;
				ItemEventHandler combined = (ItemEventHandler)Delegate.Combine(original, handler);
				current = Interlocked.CompareExchange(ref itemSelected, combined, original);
			}
			while (current != original);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RemoveItemSelected(ItemEventHandler handler)
		{
			// Same compare-and-swap loop with Delegate.Remove. Removing a handler that is not
			// subscribed leaves the list unchanged.
			ItemEventHandler current = itemSelected;
			ItemEventHandler original;
			do
			{
				original = current;
				ItemEventHandler combined = (ItemEventHandler)Delegate.Remove(original, handler);
				current = Interlocked.CompareExchange(ref itemSelected, combined, original);
			}
			while (current != original);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddRightClick(ItemEventHandler handler)
		{
			// Same pattern for the background right-click notification.
			ItemEventHandler current = backgroundRightClick;
			ItemEventHandler original;
			do
			{
				original = current;
				ItemEventHandler combined = (ItemEventHandler)Delegate.Combine(original, handler);
				current = Interlocked.CompareExchange(ref backgroundRightClick, combined, original);
			}
			while (current != original);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RemoveRightClick(ItemEventHandler handler)
		{
			ItemEventHandler current = backgroundRightClick;
			ItemEventHandler original;
			do
			{
				original = current;
				ItemEventHandler combined = (ItemEventHandler)Delegate.Remove(original, handler);
				current = Interlocked.CompareExchange(ref backgroundRightClick, combined, original);
			}
			while (current != original);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddDoubleClick(EventHandler<MouseEventArgs> value)
		{
			// Same pattern for the background double-click notification.
			EventHandler<MouseEventArgs> eventHandler = backgroundDoubleClick;
			EventHandler<MouseEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<MouseEventArgs> value2 = (EventHandler<MouseEventArgs>)Delegate.Combine(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange(ref backgroundDoubleClick, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RemoveDoubleClick(EventHandler<MouseEventArgs> value)
		{
			EventHandler<MouseEventArgs> eventHandler = backgroundDoubleClick;
			EventHandler<MouseEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<MouseEventArgs> value2 = (EventHandler<MouseEventArgs>)Delegate.Remove(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange(ref backgroundDoubleClick, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// Hook called after Style changes, and on resize for style5 and style6. Empty here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void StyleChanged()
		{
		}

		/// <summary>
		/// Hook called when OrderMode or Direction changes. Empty here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OrderChanged()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnToolTipDisplayTimer_Tick(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Layout hook run by RefreshItems before each repaint. The base panel leaves item Bounds
		/// as they are.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void UpdateItems()
		{
		}

		/// <summary>
		/// Hook run by SelectIndex after a keyboard or programmatic selection. Empty here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void ClickItem(GridCell a)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual HitTestResult OnHittest(Point location)
		{
			if (items.Count > 0)
			{
				foreach (GridCell item in items)
				{
					Rectangle rectangle = item.Bounds;
					// Bounds is a struct, so inflating the copy leaves the item unchanged. Each
					// side grows: bounds (10,10,70,60) become (8,6,74,68), giving 2 pixels of
					// slack left and right and 4 above and below.
					rectangle.Inflate(new Size(2, 4));
					if (rectangle.Contains(location))
					{
						// When padded bounds overlap, the first match in list order wins. IndexOf
						// then finds its position.
						return new HitTestResult(items.IndexOf(item), HitArea.Item, item);
					}
				}
			}
			// A miss reports index -1, HitArea.None and no item.
			return new HitTestResult(-1, HitArea.None, null);
		}

		protected class HitTestResult
		{
			
			public int Index = -1;
			
			public HitArea Area;
			
			public GridCell Item;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public HitTestResult(int idx, HitArea l, GridCell uc)
			{
				
				Index = idx;
				Area = l;
				Item = uc;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnHitSel_MouseScroll(object sender, MouseEventArgs e)
		{
			if (VerticalScroll.Visible)
			{
				int value = VerticalScroll.Value;
				// maxValue is the furthest scroll offset: the content height minus the visible
				// height.
				int maxValue = DisplayRectangle.Height - Height;
				// Wheel-up at the top and wheel-down at the bottom are ignored. For example, value
				// 0 with Delta 120 does nothing.
				if (value > 0 || e.Delta <= 0)
				{
					if (value < maxValue || e.Delta >= 0)
					{
						// Each event moves 10 pixels whatever the Delta size, upward for a
						// positive Delta. Value 40 with Delta -120 becomes 50.
						value += ((e.Delta > 0) ? (-10) : 10);
						if (value <= VerticalScroll.Maximum)
						{
							if (value >= VerticalScroll.Minimum)
							{
								VerticalScroll.Value = value;
								// Repaints only when the scroll bar reads back a value other than
								// the one assigned.
								if (value != VerticalScroll.Value)
								{
									Refresh();
									Invalidate();
									Update();
								}
							}
						}
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ClearItems()
		{
			// Both lists and the hovered item are dropped before RefreshItems, so the EmptyText,
			// if set, is painted. Unlike ClearSelection, no selection notification is raised.
			items.Clear();
			selectedItems.Clear();
			focusedItem = null;
			foreach (GridCell item in items)
			{
				item.IsEnabled = false;
			}
			RefreshItems();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<GridCell> GetItems()
		{
			// Returns the live list. Changes made through it alter the panel but trigger no layout
			// or repaint until RefreshItems runs.
			return items;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<GridCell> GetSelectedItems()
		{
			return selectedItems;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void OnResize(object a, EventArgs c)
		{
			if (isResizing)
			{
				return;
			}
			// With no height, scrolling is reset to the top before the canvas is resized.
			if (Height <= 0)
			{
				VerticalScroll.Value = 0;
			}
			isResizing = true;
			canvas.Location = new Point(0, 0);
			// The canvas is kept 10 pixels narrower and shorter than the panel, so a 400 by 300
			// panel gets a 390 by 290 canvas. If that leaves a size of zero or less, RenderToImage
			// draws nothing.
			canvas.Width = Width - 10;
			canvas.Height = Height - 10;
			// For style5 and style6, the style hook also reruns on every resize, before layout.
			if (itemStyle == LayoutMode.style5 || itemStyle == LayoutMode.style6)
			{
				StyleChanged();
			}
			RefreshItems();
			isResizing = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void BeginUpdate()
		{
			suspendUpdates = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void EndUpdate()
		{
			// The flag is a single bool, so nested Begin/End pairs are not counted. The first
			// EndUpdate resumes updates and refreshes.
			suspendUpdates = false;
			RefreshItems();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void RefreshItems()
		{
			if (suspendUpdates)
			{
				return;
			}
			UpdateItems();
			RenderToImage();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void RenderToImage()
		{
			// A canvas with a zero or negative dimension cannot back a Bitmap, so nothing is
			// drawn.
			if (canvas.Width <= 0 || canvas.Height <= 0)
			{
				return;
			}
			// If drawing throws a SystemException before the swap, it is swallowed and the canvas
			// keeps its previous image.
			try
			{
				// A fresh bitmap is painted each time and then swapped in, so the canvas never
				// shows a half-drawn frame.
				Bitmap bitmap = new Bitmap(canvas.Width, canvas.Height);
				Graphics graphics = Graphics.FromImage(bitmap);
				graphics.Clear(panelBackColor);
				if (items.Count > 0)
				{
					graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
					graphics.SmoothingMode = SmoothingMode.AntiAlias;
					graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
					foreach (GridCell item in items)
					{
						// Paint order decides overlap: unselected, unhovered items first, then
						// active selected items, then the hovered item last so it sits on top.
						if (!item.IsActive && !object.ReferenceEquals(item, focusedItem))
						{
							if (selectionMode == 0)
							{
								item.DrawItem(graphics, colorScheme);
							}
							else
							{
								item.DrawItem(graphics, itemStyle);
							}
						}
					}
					// Walks selectedItems rather than items, so selected items paint in the order
					// they were selected.
					foreach (GridCell selectedItem in selectedItems)
					{
						if (selectedItem.IsActive)
						{
							if (selectionMode == 0)
							{
								selectedItem.DrawItem(graphics, colorScheme);
							}
							else
							{
								selectedItem.DrawItem(graphics, itemStyle);
							}
						}
					}
					if (focusedItem != null)
					{
						if (selectionMode == 0)
						{
							focusedItem.DrawItem(graphics, colorScheme);
						}
						else
						{
							focusedItem.DrawItem(graphics, itemStyle);
						}
					}
				}
				else if (!string.IsNullOrEmpty(EmptyText))
				{
					// With no items, EmptyText is drawn centered in grey. An empty or null
					// EmptyText leaves just the background.
					StringFormat stringFormat = new StringFormat();
					stringFormat.Alignment = StringAlignment.Center;
					stringFormat.LineAlignment = StringAlignment.Center;
					Rectangle layoutRectangle = new Rectangle(0, 0, canvas.Width, canvas.Height);
					graphics.DrawString(EmptyText, Colors.TextFont, new SolidBrush(Color.FromArgb(142, 142, 142)), layoutRectangle, stringFormat);
				}
				// The old image is disposed only after the new one is assigned, so the PictureBox
				// never holds a disposed image.
				Image previousImage = canvas.Image;
				canvas.Image = bitmap;
				if (previousImage != null)
				{
					previousImage.Dispose();
				}
				graphics.Dispose();
				canvas.Invalidate();
			}
			catch (SystemException)
			{
			}
			// Reached even when drawing threw, so the panel still repaints.
			Invalidate();
			Refresh();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SelectLast()
		{
			if (items.Count > 0)
			{
				SelectIndex(items.Count - 1);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SelectFirst()
		{
			if (items.Count > 0)
			{
				SelectIndex(0);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ClearSelection()
		{
			// Does nothing, and raises nothing, when the list is empty.
			if (items.Count > 0)
			{
				if (focusedItem != null)
				{
					focusedItem.IsEnabled = false;
					focusedItem = null;
				}
				// Hover and selection flags are reset on every item, not only on the listed ones.
				foreach (GridCell item in items)
				{
					item.IsEnabled = false;
				}
				foreach (GridCell item2 in items)
				{
					item2.IsActive = false;
				}
				selectedItems.Clear();
				RenderToImage();
				canvas.Invalidate();
				if (itemSelected != null)
				{
					// Subscribers receive null, meaning no item is selected.
					itemSelected(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SelectPrevious()
		{
			if (items.Count > 0)
			{
				if (selectedItems.Count <= 0)
				{
					SelectFirst();
				}
				else if (items.Count > 1)
				{
					// Steps back from the first selected item and wraps, so index 0 goes to the
					// last item. With a single item that is already selected, nothing happens.
					int index = items.IndexOf(selectedItems[0]);
					if (index == 0)
					{
						SelectLast();
					}
					else
					{
						SelectIndex(index - 1);
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SelectIndex(int i)
		{
			// Out-of-range indexes are ignored.
			if (items.Count > 0 && i >= 0 && i < items.Count)
			{
				// Hover state is cleared so only the new selection stands out.
				if (focusedItem != null)
				{
					focusedItem.IsEnabled = false;
					focusedItem = null;
				}
				foreach (GridCell item in items)
				{
					item.IsEnabled = false;
				}
				// s set to true replaces any existing selection even in multi-select mode. bEvent
				// set to true scrolls the item into view and raises itemSelected.
				SelectAt(i, true, true);
				RenderToImage();
				// Focus moves to the canvas so the arrow keys keep working.
				canvas.Focus();
				ClickItem(items[i]);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SelectNext()
		{
			if (items.Count > 0)
			{
				if (selectedItems.Count <= 0)
				{
					SelectFirst();
				}
				else if (items.Count > 1)
				{
					// Wraps at the end: with 5 items, index 4 goes to 0.
					int index = items.IndexOf(selectedItems[0]);
					if (index == items.Count - 1)
					{
						SelectFirst();
					}
					else
					{
						SelectIndex(index + 1);
					}
				}
			}
		}

		/// <summary>
		/// Two modes. With bEvent true, item i is selected (others are cleared when s is set or
		/// multi-select is off), scrolled into view and announced through itemSelected. With bEvent
		/// false, it only becomes the hovered item. Returns i, or -1 for an index outside the list.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected int SelectAt(int i, bool s, bool bEvent)
		{
			int result;
			if (items.Count > 0 && items.Count > i && i >= 0)
			{
				if (bEvent)
				{
					if (!multiSelect || s)
					{
						foreach (GridCell item in items)
						{
							item.IsActive = false;
						}
						selectedItems.Clear();
					}
					GridCell target = items[i];
					selectedItems.Add(target);
					items[i].IsActive = true;
					Rectangle displayRectangle = DisplayRectangle;
					// Visible area in content coordinates: the scroll offset is the magnitude of
					// DisplayRectangle's origin, paired with the panel's size.
					Rectangle rectangle = new Rectangle(Math.Abs(displayRectangle.Left), Math.Abs(DisplayRectangle.Top), Width, Height);
					if (HorizontalScroll.Visible || VerticalScroll.Visible)
					{
						// Scrolling happens only when the item is not wholly visible.
						if (!rectangle.Contains(target.Bounds))
						{
							if (HorizontalScroll.Visible)
							{
								int right = target.Bounds.Left + target.Bounds.Width;
								// Aligns the item's right edge with the panel's right edge, then
								// clamps to the scroll range. Left 300, Width 70 and a 200-wide
								// panel give 170.
								int scrollX = right - Width;
								if (scrollX < HorizontalScroll.Minimum)
								{
									scrollX = HorizontalScroll.Minimum;
								}
								else if (scrollX > HorizontalScroll.Maximum)
								{
									scrollX = HorizontalScroll.Maximum;
								}
								HorizontalScroll.Value = scrollX;
								if (scrollX != HorizontalScroll.Value)
								{
									scrollAdjustCount++;
									Refresh();
									Invalidate();
									Update();
								}
							}
							if (VerticalScroll.Visible)
							{
								int bottom = target.Bounds.Top + target.Bounds.Height;
								// Same for the bottom edge: Top 500, Height 60 and a 300-high
								// panel give 260.
								int scrollY = bottom - Height;
								if (scrollY < VerticalScroll.Minimum)
								{
									scrollY = VerticalScroll.Minimum;
								}
								else if (scrollY > VerticalScroll.Maximum)
								{
									scrollY = VerticalScroll.Maximum;
								}
								VerticalScroll.Value = scrollY;
								if (scrollY != VerticalScroll.Value)
								{
									scrollAdjustCount++;
									Refresh();
									Invalidate();
									Update();
								}
							}
						}
					}
					if (bEvent && itemSelected != null)
					{
						itemSelected(items[i]);
					}
				}
				else
				{
					// Hover mode clears IsEnabled on every item, then marks only the target.
					foreach (GridCell item3 in items)
					{
						item3.IsEnabled = false;
					}
					if (focusedItem != null)
					{
						focusedItem.IsEnabled = false;
					}
					focusedItem = items[i];
					focusedItem.IsEnabled = true;
				}
				result = i;
			}
			else
			{
				result = -1;
			}
			return result;
		}

		/// <summary>
		/// Item-based counterpart of SelectAt, without scrolling. invoke set to false suppresses
		/// itemSelected. Returns the item's index, or -1 when the list is empty or the item is not
		/// in it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected int ApplyItemSelection(GridCell ui, bool s, bool bEvent, bool invoke = true)
		{
			int result;
			if (items.Count > 0 && items != null)
			{
				if (bEvent)
				{
					if (!multiSelect || s)
					{
						foreach (GridCell item in items)
						{
							item.IsActive = false;
						}
						selectedItems.Clear();
					}
					// The item is added only when it is not already listed, so a repeated
					// Ctrl-click with multi-select keeps a single entry.
					if (!selectedItems.Contains(ui))
					{
						selectedItems.Add(ui);
					}
					ui.IsActive = true;
					if (invoke && bEvent && itemSelected != null)
					{
						itemSelected(ui);
					}
				}
				else
				{
					foreach (GridCell item2 in items)
					{
						item2.IsEnabled = false;
					}
					if (focusedItem != null)
					{
						focusedItem.IsEnabled = false;
					}
					ui.IsEnabled = true;
					focusedItem = ui;
				}
				result = items.IndexOf(ui);
			}
			else
			{
				result = -1;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override bool ProcessDialogKey(Keys keyData)
		{
			// Returning false for arrow, Home and End keys keeps them from being used for focus
			// navigation, so they reach the KeyDown handlers.
			if (keyData == Keys.Up || keyData == Keys.Down || keyData == Keys.Left || keyData == Keys.Right || keyData == Keys.Home || keyData == Keys.End)
			{
				return false;
			}
			return base.ProcessDialogKey(keyData);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void onKeyDown(object sender, KeyEventArgs e)
		{
			// KeyData includes modifiers, so Shift+Up or Ctrl+Down match none of these branches.
			if (e.KeyData == Keys.Up || e.KeyData == Keys.Left)
			{
				SelectPrevious();
			}
			else if (e.KeyData == Keys.Right || e.KeyData == Keys.Down)
			{
				SelectNext();
			}
			else if (e.KeyData == Keys.Home)
			{
				SelectFirst();
			}
			else if (e.KeyData == Keys.End)
			{
				SelectLast();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void OnClickFocus(object sender, EventArgs e)
		{
			// A click on the canvas gives keyboard focus to the panel, whose KeyDown is wired to
			// the same handler.
			Focus();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void SetCursorForArea(HitArea ex)
		{
			switch (ex)
			{
				// Items and their expand area show a hand cursor. Anything else shows the arrow.
				case HitArea.Item:
				case HitArea.Expand:
					Cursor = Cursors.Hand;
					break;
				default:
					Cursor = Cursors.Arrow;
					break;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void OnMouseMove(object sender, MouseEventArgs e)
		{
			currentHit = OnHittest(e.Location);
			// While a button is held, the hover state is frozen.
			if (!isMouseDown && currentHit.Area != HitArea.None)
			{
				SetCursorForArea(currentHit.Area);
				// Only an item that is not already hovered triggers a repaint, so moving within
				// one item does not redraw.
				if (currentHit.Item != null && !currentHit.Item.IsEnabled)
				{
					ApplyItemSelection(currentHit.Item, s: false, bEvent: false);
					RenderToImage();
				}
				// Over the expand area, IsHighlighted is set once per item and the panel repaints.
				if (currentHit.Area == HitArea.Expand && !currentHit.Item.IsHighlighted)
				{
					currentHit.Item.IsHighlighted = true;
					RenderToImage();
				}
			}
			else if (!isMouseDown)
			{
				SetCursorForArea(HitArea.None);
				// Off every item, hover flags are cleared. A repaint happens only if an item had
				// been hovered.
				foreach (GridCell item in items)
				{
					item.IsEnabled = false;
				}
				if (focusedItem != null)
				{
					focusedItem.IsEnabled = false;
					if (selectionMode == 1)
					{
						((ShapeItem)focusedItem).IsHighlighted = false;
					}
					focusedItem = null;
					RenderToImage();
				}
			}
			// Tooltip timing: off items, the tip hides and the timer stops. The first item hovered
			// starts the timer, and moving to a different item restarts it and hides the current
			// tip.
			if (currentHit == null || (currentHit != null && currentHit.Item == null))
			{
				tooltip.Hide(canvas);
				hoverTimerStarted = false;
				tooltipVisible = false;
				tooltipTimer.Stop();
			}
			else if (!hoverTimerStarted && currentHit != null && currentHit.Item != null)
			{
				hoverItemIndex = currentHit.Index;
				hoverTimerStarted = true;
				tooltipTimer.Start();
			}
			else if (currentHit != null && currentHit.Item != null && hoverItemIndex != currentHit.Index)
			{
				hoverItemIndex = currentHit.Index;
				tooltipTimer.Stop();
				tooltipTimer.Start();
				tooltip.Hide(canvas);
				tooltipVisible = false;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void OnMouseDown(object sender, MouseEventArgs e)
		{
			currentHit = OnHittest(e.Location);
			if (currentHit != null && currentHit.Item != null && currentHit.Area != HitArea.None)
			{
				isMouseDown = true;
				SetCursorForArea(currentHit.Area);
				if ((ModifierKeys & Keys.Control) != Keys.Control && (ModifierKeys & Keys.Shift) != Keys.Shift)
				{
					// A plain left click replaces the selection with the clicked item.
					if (e.Button == MouseButtons.Left)
					{
						ApplyItemSelection(currentHit.Item, s: true, bEvent: true);
					}
					else if (!selectedItems.Contains(currentHit.Item))
					{
						ApplyItemSelection(currentHit.Item, s: true, bEvent: true);
						ApplyItemSelection(currentHit.Item, s: false, bEvent: false);
					}
				}
				else
				{
					// With Ctrl or Shift held, s is false, so the item is added to the selection
					// when MultiSelect is on. With MultiSelect off, the selection is still
					// replaced.
					ApplyItemSelection(currentHit.Item, s: false, bEvent: true);
				}
			}
			else if (allowDeselect)
			{
				// Pressing on empty canvas clears the selection only when AllowDeselect is set.
				ClearSelection();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void OnMouseUp(object sender, MouseEventArgs e)
		{
			isMouseDown = false;
			if (currentHit != null && currentHit.Area != HitArea.None)
			{
				// A release over an item repaints to show the new selection.
				RenderToImage();
			}
			else if (backgroundRightClick != null && e.Button == MouseButtons.Right)
			{
				// A right-button release on empty canvas raises the background right-click, then
				// clears the selection if AllowDeselect is set.
				backgroundRightClick(this);
				if (allowDeselect)
				{
					ClearSelection();
				}
			}
			SetCursorForArea(currentHit.Area);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void OnMouseDoubleClick(object sender, MouseEventArgs e)
		{
			// Only a left double-click away from items raises backgroundDoubleClick. Double-clicks
			// on items raise nothing here.
			if ((currentHit == null || currentHit.Area == HitArea.None) && backgroundDoubleClick != null && e.Button == MouseButtons.Left)
			{
				backgroundDoubleClick(this, e);
				if (allowDeselect)
				{
					ClearSelection();
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void OnBackgroundMouseDown(object sender, MouseEventArgs e)
		{
			// Handles right-clicks on panel area the canvas does not cover. The check uses
			// currentHit from the last canvas event.
			if ((currentHit == null || currentHit.Area == HitArea.None) && backgroundRightClick != null && e.Button == MouseButtons.Right)
			{
				backgroundRightClick(this);
				if (allowDeselect)
				{
					ClearSelection();
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void OnBackgroundDoubleClick(object sender, MouseEventArgs e)
		{
			// Left double-clicks on the uncovered panel area, with the same check and optional
			// deselect as on the canvas.
			if ((currentHit == null || currentHit.Area == HitArea.None) && backgroundDoubleClick != null && e.Button == MouseButtons.Left)
			{
				backgroundDoubleClick(this, e);
				if (allowDeselect)
				{
					ClearSelection();
				}
			}
		}
	}
}
