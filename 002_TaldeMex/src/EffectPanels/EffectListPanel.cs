/*
 * A scrollable WinForms list of PowerPoint animation effects, each row showing a checkbox, the
 * effect's text and an active or inactive state label. The panel keeps three lists: all items, the
 * selected items and the checked items. Any change to them is followed by RefreshItems, which
 * first lays out every row's rectangles (LayoutItems) and then paints all rows onto one bitmap
 * shown by a child PictureBox (DrawItems). Mouse handlers on that canvas hit-test the computed
 * rectangles to drive hover, checking and selection, and they raise events for selection and check
 * changes. Items are built from, and kept in step with, the current PowerPoint shape or slide
 * selection.
 */
namespace EffectPanels {
	using System;
	using System.Runtime.CompilerServices;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Linq;
	using System.Drawing;
	
	using Effect = Microsoft.Office.Interop.PowerPoint.Effect;
	
	using SyvoMex;
	using GeometryHelper = Layout.GeometryHelper;
	using PowerPointHelpers = PowerPointTools2.PowerPointHelpers;
	using StringTable = Resources3.StringTable;
	using CheckBoxImages = ResourceBitmaps.ImageResources2;
	
	internal partial class EffectListPanel : SyvoMex.AnimVScrollPanel {
		/// <summary>
		/// Set on a mouse-down that lands on an item and cleared on mouse-up; while set, mouse-move
		/// does not change the hover state.
		/// </summary>
		protected bool isMouseDown;
		/// <summary>
		/// Captured at mouse-down from the Control key; on mouse-up it decides whether a click
		/// toggles one item in the selection or replaces the selection.
		/// </summary>
		protected bool isMultiSelect;
		/// <summary>
		/// Re-entry guard for OnPanelSizeChanged while it resizes the canvas and relays out the
		/// rows.
		/// </summary>
		protected bool isResizing;
		
		/// <summary>
		/// Handlers receive the panel's own selectedItems list rather than a snapshot, so its
		/// contents reflect any later change to the selection.
		/// </summary>
		public class SelectionChangedEventArgs : EventArgs {
			public List<EffectItem> Items;
			

			[MethodImpl(MethodImplOptions.NoInlining)]
			public SelectionChangedEventArgs(List<EffectItem> items) {
				this.Items = items;
			}
		}
		
		/// <summary>
		/// One row of the list: the effect it stands for, its text and state, and the rectangles
		/// LayoutItems computes for hit-testing and drawing.
		/// </summary>
		public class EffectItem {
			public Effect Effect;
			/// <summary>
			/// Full row text; DisplayText holds the possibly shortened copy that is actually drawn.
			/// </summary>
			private string text;
			public string DisplayText;
			public string StateText;
			public bool IsActive;
			public bool IsCheckBoxHover;
			public bool IsChecked;
			public Rectangle Bounds;
			public Rectangle ContentBounds;
			public Rectangle CheckBoxBounds;
			public bool ShowCheckBox;
			public Rectangle TextBounds;
			public bool ShowText;
			public Rectangle StateBounds;
			public bool ShowState;
			public object Tag;
			

			[MethodImpl(MethodImplOptions.NoInlining)]
			public EffectItem() {
				text = "";
				DisplayText = "";
				StateText = "";
				Bounds = Rectangle.Empty;
				ContentBounds = Rectangle.Empty;
				CheckBoxBounds = Rectangle.Empty;
				ShowCheckBox = true;
				TextBounds = Rectangle.Empty;
				ShowText = true;
				StateBounds = Rectangle.Empty;
				ShowState = true;
			}
			
			/// <summary>
			/// Setting Text also resets DisplayText to the full string; LayoutItems may then
			/// shorten DisplayText to fit the row.
			/// </summary>
			public string Text {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					return text;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set {
					text = value;
					DisplayText = text;
				}
			}


			/// <summary>
			/// Passes this row's Effect to ShapeAnimator.SaveEffectToTemp and returns that call's
			/// result.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public string SaveToTemp() {
				return SlideAnimation2.ShapeAnimator.SaveEffectToTemp(Effect);
			}
		}
		
		/// <summary>
		/// Which part of which row a point falls on; Item is null when Area is None.
		/// </summary>
		protected class HitTestResult {
			public HitArea Area;
			public EffectItem Item;
			
			[MethodImpl(MethodImplOptions.NoInlining)]
			public HitTestResult(HitArea area = HitArea.None, EffectItem item = null) {
				this.Area = area;
				this.Item = item;
			}
		}
		
		/// <summary>
		/// Raised when a click or ClearSelection changes the selection.
		/// </summary>
		public event EventHandler<SelectionChangedEventArgs> SelectionChanged;
		
		/// <summary>
		/// Raised after a mouse-up with the right button, but only when that click also changed the
		/// selection.
		/// </summary>
		public event EventHandler<SelectionChangedEventArgs> SelectionRightClicked;
		
		/// <summary>
		/// Raised once for each real change to the checked set; repeated check or uncheck calls on
		/// the same item do not raise it.
		/// </summary>
		public event EventHandler CheckedChanged;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		void OnCheckedChanged() {
			if (this.CheckedChanged != null) {
			   this.CheckedChanged(this, EventArgs.Empty);
			}
		}
		

		/// <summary>
		/// Row under the mouse, drawn with a lighter fill; it is cleared on focus loss, on moves
		/// over empty space and by ClearSelection.
		/// </summary>
		protected EffectItem hoverItem;
		/// <summary>
		/// Display order of the rows; selectedItems and checkedItems only hold items from this
		/// list, and RemoveItem and ClearItems prune them together.
		/// </summary>
		List<EffectItem> items;
		List<EffectItem> selectedItems;
		List<EffectItem> checkedItems;
		Font itemFont;
		/// <summary>
		/// Shared result object that OnHittest fills in and returns on a hit, so every hit returns
		/// the same instance with new values.
		/// </summary>
		protected HitTestResult hitResult;
		
		/// <summary>
		/// 面板背景色
		/// </summary>
		protected Color panelBackColor;
		
		[Category("ItemPanel")]
		[Description("面板背景色")]
		public Color PanelBackColor {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.panelBackColor ; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				this.panelBackColor  = value;
				DrawItems();
			}
		}
		
		/// <summary>
		/// Child PictureBox whose Image is the bitmap DrawItems paints; its height grows with the
		/// rows so the AutoScroll panel can scroll it.
		/// </summary>
		protected PictureBox canvas;
		string uncheckedText;
		string inactiveText;
		string activeText;
		/// <summary>
		/// Sample string measured in LayoutItems to size the state column, so every row's state
		/// column has the same width whatever its own state text is.
		/// </summary>
		string stateMeasureText;
		
		bool showSeparator;
		bool showCheckBox;
		bool showStateLabel;
		
		/// <summary>
		/// Layout metrics in pixels, scaled for the screen DPI in the constructor; changing
		/// ItemHeight or CheckBoxSize takes effect on the next RefreshItems.
		/// </summary>
		protected int verticalPadding;
		protected int itemSpacing;
		protected int horizontalPadding;
		protected int itemHeight;
		protected int checkBoxSize;
		

		/// <summary>
		/// Sets up the lists, the font, the default texts and the scaled metrics, then creates the
		/// canvas and connects its mouse and focus events; all item interaction arrives through the
		/// canvas, not through the panel itself.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public EffectListPanel() : base() {
			items = new List<EffectItem>();
			selectedItems = new List<EffectItem>();
			checkedItems = new List<EffectItem>();
			
			// The font is 9 pt, with the family name read from the string table.
			itemFont = new Font(StringTable.GetString2(65752), 9, FontStyle.Regular, GraphicsUnit.Point);
			
			// Gives hitResult a value before the first mouse event, so OnCanvasMouseUp can read
			// its Area even when no mouse-down was seen.
			hitResult = new HitTestResult(HitArea.None);
			
			panelBackColor = Color.White;
			uncheckedText = StringTable.GetString2(174154);
			inactiveText = StringTable.GetString2(174100);
			activeText = StringTable.GetString2(174086);
			stateMeasureText = StringTable.GetString2(184072);
			
			showSeparator = true;
			showCheckBox = true;
			showStateLabel = true;
			
			// Each metric goes through ScaleIntToDpi so spacing keeps its proportions at higher
			// DPI settings.
			verticalPadding = GeometryHelper.ScaleIntToDpi(6);
			itemSpacing = GeometryHelper.ScaleIntToDpi(4);
			horizontalPadding = GeometryHelper.ScaleIntToDpi(6);
			itemHeight = GeometryHelper.ScaleIntToDpi(25);
			checkBoxSize = GeometryHelper.ScaleIntToDpi(16);
			
			SetStyle(ControlStyles.UserPaint
			         | ControlStyles.ResizeRedraw
			         | ControlStyles.SupportsTransparentBackColor
			         | ControlStyles.AllPaintingInWmPaint
			         | ControlStyles.DoubleBuffer
			         | ControlStyles.OptimizedDoubleBuffer, true);
			BorderStyle = BorderStyle.None;
			this.AutoScroll = true;
			BorderVisible = true;
			BorderColor = Color.FromArgb(241, 241, 241);
			this.BackColor = Color.White;
			
			// The starting size is replaced by OnPanelSizeChanged and LayoutItems once the panel
			// has a real size.
			this.canvas = new PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.canvas)).BeginInit();
			this.SuspendLayout();
			
			this.canvas.Dock = DockStyle.None;
			this.canvas.Location = new System.Drawing.Point(0, 0);
			this.canvas.Margin = new System.Windows.Forms.Padding(0);
			this.canvas.Name = StringTable.GetString2(183970);
			this.canvas.Size = new System.Drawing.Size(401, 639);
			this.canvas.TabIndex = 0;
			this.canvas.TabStop = false;
			
			this.Controls.Add(this.canvas);
			
			this.DoubleBuffered = true;
			((System.ComponentModel.ISupportInitialize)(this.canvas)).EndInit();
			this.ResumeLayout(false);
			
			// The panel's own size drives the canvas size; the mouse events are read from the
			// canvas because it covers the area where the rows are drawn.
			this.SizeChanged += new EventHandler(
				OnPanelSizeChanged);
			this.canvas.MouseDown += new MouseEventHandler(
				OnCanvasMouseDown);
			this.canvas.MouseMove += new MouseEventHandler(
				OnCanvasMouseMove);
			this.canvas.MouseUp += new MouseEventHandler(
				OnCanvasMouseUp);
			this.canvas.MouseWheel += new MouseEventHandler(
				OnHitSel_MouseScroll);
			
			this.canvas.Click += new EventHandler(
				OnCanvasClick);
			this.canvas.LostFocus += new EventHandler(
				OnCanvasLostFocus);
		}
		

		public string UncheckedText {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return this.uncheckedText;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				this.uncheckedText = value;
			}
		}

		public string InactiveText {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return this.inactiveText;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				this.inactiveText = value;
			}
		}

		public string ActiveText {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return this.activeText;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				this.activeText = value;
			}
		}
		
		/// <summary>
		/// ShowSeparator, ShowCheckBox and ShowStateLabel are read only in LayoutItems and
		/// DrawItems, so a change shows after the next RefreshItems.
		/// </summary>
		public bool ShowSeparator {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return this.showSeparator;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				this.showSeparator = value;
			}
		}

		public bool ShowCheckBox {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return this.showCheckBox;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				this.showCheckBox = value;
			}
		}

		public bool ShowStateLabel {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return this.showStateLabel;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				this.showStateLabel = value;
			}
		}
		
		
		/// <summary>
		/// Reads the effects of the selected shapes, or else of the selected slides, or else uses
		/// none. With rebuild true the list is cleared and rebuilt, which also drops all selection
		/// and check state. With rebuild false it reconciles by key: rows whose effect still exists
		/// keep their selection and check state, and only the differences are added or removed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LoadFromSelection(bool rebuild = true) {
			List<Effect> effects = new List<Effect>();
			// Shapes take priority: if shapes are selected, the slide selection is not read.
			if (PowerPointHelpers.HasSelectedShapes(null)) {
				effects = PowerPointHelpers.GetShapeRangeEffects(PowerPointHelpers.GetSelectedShapeRange());
			} else if (PowerPointHelpers.HasSelectedSlides(null)) {
				effects = PowerPointHelpers.GetSlideRangeEffects(PowerPointHelpers.GetSelectedSlides());
			}
			if (rebuild) {
				this.items.Clear();
				this.selectedItems.Clear();
				this.checkedItems.Clear();
				foreach (Effect effect in effects) {
					AddEffect(effect, false);
				}
				this.RefreshItems();
			} else {
				// Example: the list holds effects A and C and the PowerPoint selection now has A
				// and B. A is matched and kept, C is removed and B is appended at the end, so
				// existing rows keep their order.
				var changed = false;
				// Only the first effect for each key is kept, so two effects that share a key
				// produce one row.
				var pending = new Dictionary<string, Effect>();
				foreach (Effect effect in effects) {
					var key = GetEffectKey(effect);
					if (!pending.ContainsKey(key)) {
						pending.Add(key, effect);
					}
				}
				// Removals are collected first and applied after the loop, because removing from
				// items while enumerating it would throw.
				var removed = new List<EffectItem>();
				foreach (EffectItem item in this.items) {
					string key;
					// Reading the key of an effect that no longer exists can throw; such rows are
					// treated as gone and removed.
					try {
						key = GetEffectKey(item.Effect);
					} catch {
						removed.Add(item);
						changed = true;
						continue;
					}
					if (pending.ContainsKey(key)) {
						pending.Remove(key);
					} else {
						removed.Add(item);
						changed = true;
					}
				}
				// Whatever is left in pending had no matching row, so it is new and is appended.
				foreach (Effect effect in pending.Values) {
					AddEffect(effect, false);
					changed = true;
				}
				foreach (EffectItem item in removed) {
					RemoveItem(item, false);
					changed = true;
				}
				if (changed) {
					this.RefreshItems();
				}
			}
		}
		
		/// <summary>
		/// Identity used when reconciling: the shape id, the effect's index and its type, combined
		/// with a format string from the string table.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		string GetEffectKey(Effect effect) {
			return String.Format(StringTable.GetString2(184090), effect.Shape.Id, effect.Index, effect.EffectType.ToString());
		}

		/// <summary>
		/// Builds a row whose text is the effect's display name followed by its translated effect
		/// type, wrapped in fixed strings from the string table. The row starts unchecked with the
		/// inactive state text and is appended to the end of the list.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddEffect(Effect effect, bool refresh = true) {
			EffectItem item = new EffectItem() {
				Effect = effect
			};
			var typeName = "";
			try {
				typeName = effect.EffectType.ToString();
			} catch {
				typeName = StringTable.GetString2(69198);
			}
			// If the effect type cannot be read, a fallback name from the string table is
			// translated instead.
			var itemText = effect.DisplayName + StringTable.GetString2(71710) + ShapeNameTranslation.Translator.GetInstance().LookupTranslation(StringTable.GetString2(69226), typeName, true) + StringTable.GetString2(69270);
			item.Text = itemText;
			item.StateText = inactiveText;
			this.items.Add(item);
			this.RefreshItems();
		}

		/// <summary>
		/// Appends a row the caller built itself; its Text and StateText are used as they are.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddItem(EffectItem item) {
			this.items.Add(item);
			this.RefreshItems();
		}
		
		/// <summary>
		/// Removing a row also takes it out of the selection and checked lists, so those never
		/// refer to a row that is not shown; no SelectionChanged or CheckedChanged event is raised
		/// for this. An item that is not in the list is ignored.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RemoveItem(EffectItem item, bool refresh = true) {
			if (this.items.Contains(item)) {
				this.items.Remove(item);
				if (this.selectedItems.Contains(item)) {
					this.selectedItems.Remove(item);
				}
				if (this.checkedItems.Contains(item)) {
					this.checkedItems.Remove(item);
				}
				if (refresh) {
					this.RefreshItems();
				}
			}
		}

		/// <summary>
		/// If after is not in the list, IndexOf returns -1, so the item is inserted at the front.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void InsertItemAfter(EffectItem after, EffectItem item) {
			this.items.Insert(this.items.IndexOf(after) + 1, item);
			this.RefreshItems();
		}

		/// <summary>
		/// Empties all three lists without raising SelectionChanged or CheckedChanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ClearItems() {
			this.items.Clear();
			this.selectedItems.Clear();
			this.checkedItems.Clear();
			this.RefreshItems();
		}
		
		
		/// <summary>
		/// Returns the live list; changes a caller makes to it do not show until RefreshItems is
		/// called, and removing rows directly leaves them in the selection and checked lists.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<EffectItem> GetItems() {
			return this.items;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<EffectItem> GetSelectedItems() {
			return this.selectedItems;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<EffectItem> GetCheckedItems() {
			return this.checkedItems;
		}
		
		
		/// <summary>
		/// Layout must run before drawing, because DrawItems only reads the rectangles that
		/// LayoutItems stores on each item.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RefreshItems() {
			LayoutItems();
			DrawItems();
		}

		/// <summary>
		/// Does nothing when there are no rows; SelectionChanged is raised only when a selection
		/// existed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ClearSelection() {
			if (this.items.Count > 0) {
				if (this.hoverItem != null) {
					this.hoverItem = null;
				}
				if (this.selectedItems.Count > 0) {
					this.selectedItems.Clear();
					if (this.SelectionChanged != null) {
						this.SelectionChanged(this, new SelectionChangedEventArgs(this.selectedItems));
					}
				}
				this.DrawItems();
				this.canvas.Invalidate();
			}
		}
		

		/// <summary>
		/// Only changes the state text and its color; a row's state text is drawn only while it is
		/// checked, and unchecked rows show uncheckedText instead.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetItemActive(EffectItem item, bool active) {
			item.IsActive = active;
			item.StateText = active ? this.activeText : this.inactiveText;
			this.RefreshItems();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetSelectedActive(bool active) {
			if (this.selectedItems.Count > 0) {
				foreach (EffectItem item in this.selectedItems) {
					item.IsActive = active;
					item.StateText = active ? this.activeText : this.inactiveText;
				}
				this.RefreshItems();
			}
		}
		
		/// <summary>
		/// Walks the rows in order and returns the first row whose Bounds contains the point,
		/// filling the shared hitResult. Any miss returns a new None result, so hitResult stops
		/// being the shared instance until the next hit.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		virtual protected HitTestResult OnHittest(Point point) {
			if (this.items != null && this.items.Count > 0) {
				foreach (EffectItem item in this.items) {
					if (item.Bounds.Contains(point)) {
						// The returned object is the shared hitResult itself, so a result kept
						// from an earlier call changes as well.
						var result = this.hitResult;
						result.Item = item;
						// The checkbox target is enlarged by 2 pixels on each side; for example, a
						// 16×16 box at (10,8) accepts clicks from (8,6) to (28,26).
						Rectangle checkBoxArea = new Rectangle(item.CheckBoxBounds.Left, item.CheckBoxBounds.Top, item.CheckBoxBounds.Width, item.CheckBoxBounds.Height);
						checkBoxArea.Inflate(2, 2);
						if (checkBoxArea.Contains(point)) {
							result.Area = HitArea.CheckBox;
						} else {
							result.Area = HitArea.Item;
						}
						return result;
					}
				}
			}
			return new HitTestResult(HitArea.None);
		}
		
		/// <summary>
		/// Wheel handler on the canvas: each notch moves the panel's vertical scroll by 10 pixels,
		/// up for a positive Delta and down for a negative one, whatever the size of Delta.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		virtual protected void OnHitSel_MouseScroll(
			object o,
			MouseEventArgs e) {
			if (this.VerticalScroll.Visible) {
				var scrollValue = this.VerticalScroll.Value;
				var maxScroll = this.DisplayRectangle.Height - this.Height;
				// Scrolling past either end is ignored: up at the top, or down once the value has
				// reached the display height minus the visible height.
				if ((scrollValue <= 0 && e.Delta > 0) || (scrollValue >= maxScroll && e.Delta < 0)) {
					return;
				}
				scrollValue += e.Delta > 0 ? -10 : 10;
				if (scrollValue > this.VerticalScroll.Maximum || scrollValue < this.VerticalScroll.Minimum) {
					return;
				}
				this.VerticalScroll.Value = scrollValue;
				if (scrollValue != this.VerticalScroll.Value) {
					this.Refresh();
					this.Invalidate();
					this.Update();
				}
			}
		}

		/// <summary>
		/// Keeps the canvas 10 pixels smaller than the panel in each direction, then relays out and
		/// redraws the rows for the new width.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void OnPanelSizeChanged(
			object sender,
			EventArgs e) {
			if (this.isResizing) {
				return;
			}
			// A collapsed panel has nothing to scroll, so the scroll position returns to the top.
			if (this.Height <= 0) {
				this.VerticalScroll.Value = 0;
			}
			this.isResizing = true;
			this.canvas.Location = new Point(0, 0);
			this.canvas.Width = this.Width - 10;
			this.canvas.Height = this.Height - 10;
			this.RefreshItems();
			this.isResizing = false;
		}
		

		public int ItemHeight {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return this.itemHeight;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				this.itemHeight = value;
			}
		}

		public int CheckBoxSize {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return this.checkBoxSize;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				this.checkBoxSize = value;
			}
		}

		/// <summary>
		/// Computes each row's rectangles from top to bottom and sizes the canvas. For each row it
		/// picks the richest layout that fits, in this order: checkbox, full text and state label;
		/// then checkbox and state label with shortened text; then checkbox and text with no state
		/// label; then checkbox alone; or text alone when checkboxes are turned off.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		
		protected void LayoutItems() {
			// With no rows, the canvas simply fills the panel minus a small margin so the
			// empty-list message can be centered on it.
			if (this.items.Count <= 0) {
				this.canvas.Height = this.Height - GeometryHelper.ScaleIntToDpi(6);
				this.canvas.Width = this.Width - GeometryHelper.ScaleIntToDpi(6);
				return;
			}
			if (this.canvas.Width <= 1) {
				this.canvas.Width = this.Width - GeometryHelper.ScaleIntToDpi(10);
			}
			if (this.canvas.Height <= 1) {
				this.canvas.Height = this.Height - GeometryHelper.ScaleIntToDpi(20);
			}
			// When vertical scrolling is on, the canvas is made narrower by 18 scaled pixels than
			// when it is off.
			if (this.VScroll) {
				this.canvas.Width = this.Width - GeometryHelper.ScaleIntToDpi(18);
			} else {
				this.canvas.Width = this.Width - GeometryHelper.ScaleIntToDpi(1);
			}
			if (this.items != null && this.items.Count > 0) {
				var top = this.verticalPadding;
				// Example with padding 6, spacing 4 and a 300 px canvas: rowWidth is 300 - 12 =
				// 288, and the content width is 288 - 4 = 284, starting at x = 6 + 2 = 8.
				var rowWidth = this.canvas.Width - 2 * this.horizontalPadding;
				for (int i = 0; i < this.items.Count; i++) {
					var contentWidth = rowWidth - this.itemSpacing;
					var item = this.items[i];
					item.Bounds = new Rectangle(this.horizontalPadding, top, rowWidth, this.itemHeight);
					item.ContentBounds = new Rectangle(this.horizontalPadding + (this.itemSpacing / 2), top + 1, contentWidth, this.itemHeight - 2);
					// The text is measured at its full length each time, so a wider panel can show
					// text that an earlier, narrower layout had shortened.
					var textSize = GeometryHelper.MeasureTextSize(item.Text, this.itemFont).ToSize();
					var stateSize = GeometryHelper.MeasureTextSize(this.stateMeasureText, this.itemFont).ToSize();
					var margin = 4;
					int gap = 4;
					item.DisplayText = item.Text;
					var iconOffset = (item.ContentBounds.Height - this.checkBoxSize) / 2;
					// Fixed space is two 4 px margins plus two 4 px gaps, 16 in all. Example: text
					// 150, state 40 and checkbox 16 need 222 < 284, so this first tier applies,
					// and TextBounds gets 284 - (40 + 16 + 16) = 212.
					if (item.ContentBounds.Width > textSize.Width + (this.showStateLabel ? stateSize.Width : 0) + (this.showCheckBox ? this.checkBoxSize : 0) + margin * 2 + gap * 2) {
						item.ShowCheckBox = this.showCheckBox;
						item.ShowText = true;
						item.ShowState = this.showStateLabel;
						item.CheckBoxBounds = this.showCheckBox ? new Rectangle(item.ContentBounds.Left + margin, item.ContentBounds.Top + iconOffset, this.checkBoxSize, this.checkBoxSize) : Rectangle.Empty;
						item.StateBounds = this.showStateLabel ? new Rectangle(item.ContentBounds.Right - margin - stateSize.Width - gap, item.ContentBounds.Top, stateSize.Width, item.ContentBounds.Height) : Rectangle.Empty;
						item.TextBounds = new Rectangle(item.CheckBoxBounds.Right + margin, item.ContentBounds.Top, item.ContentBounds.Width - ((this.showStateLabel ? stateSize.Width : 0) + (this.showCheckBox ? this.checkBoxSize : 0) + margin * 2 + gap * 2), item.ContentBounds.Height);
					} else if (item.ContentBounds.Width > (this.showStateLabel ? stateSize.Width : 0) + (this.showCheckBox ? this.checkBoxSize : 0) + margin * 2 + gap * 2) {
						// Second tier: the text alone does not fit but the checkbox and state
						// label do, so the text is given the space left over.
						item.ShowCheckBox = this.showCheckBox;
						item.ShowText = true;
						item.ShowState = this.showStateLabel;
						item.CheckBoxBounds = this.showCheckBox ? new Rectangle(item.ContentBounds.Left + margin, item.ContentBounds.Top + iconOffset, this.checkBoxSize, this.checkBoxSize) : Rectangle.Empty;
						item.StateBounds = this.showStateLabel ? new Rectangle(item.ContentBounds.Right - margin - stateSize.Width - gap, item.ContentBounds.Top, stateSize.Width, item.ContentBounds.Height) : Rectangle.Empty;
						item.TextBounds = new Rectangle(item.CheckBoxBounds.Right + margin, item.ContentBounds.Top, item.ContentBounds.Width - ((this.showStateLabel ? stateSize.Width : 0) + (this.showCheckBox ? this.checkBoxSize : 0) + margin * 2 + gap * 2), item.ContentBounds.Height);
						// TruncateTextToFit shortens DisplayText to 10 px less than the text area;
						// its return value decides whether any text is drawn.
						item.ShowText = GeometryHelper.TruncateTextToFit(item.TextBounds.Width - 10, ref item.DisplayText, itemFont, null);
					} else if (this.showCheckBox) {
						// Third tier: there is no room for the state label; the text takes the
						// space after the checkbox and is shortened to fit.
						if (item.ContentBounds.Width > this.checkBoxSize) {
							item.ShowCheckBox = true;
							item.ShowText = true;
							item.ShowState = false;
							item.CheckBoxBounds = new Rectangle(item.ContentBounds.Left + margin, item.ContentBounds.Top + iconOffset, this.checkBoxSize, this.checkBoxSize);
							item.TextBounds = new Rectangle(item.CheckBoxBounds.Right + margin, item.ContentBounds.Top, item.ContentBounds.Width - (this.checkBoxSize + margin * 2 + gap), item.ContentBounds.Height);
							item.ShowText = GeometryHelper.TruncateTextToFit(item.TextBounds.Width - 10, ref item.DisplayText, itemFont, null);
						} else {
							// Last tier with checkboxes on: the row is narrower than a checkbox,
							// so only the checkbox is kept.
							item.ShowCheckBox = true;
							item.CheckBoxBounds = new Rectangle(item.ContentBounds.Left + margin, item.ContentBounds.Top + iconOffset, this.checkBoxSize, this.checkBoxSize);
							item.ShowText = false;
							item.ShowState = false;
						}
					} else {
						// Checkboxes are turned off and the first two tiers did not fit, so the
						// text gets the content width minus both margins.
						item.ShowText = true;
						item.TextBounds = new Rectangle(item.ContentBounds.Left + margin, item.ContentBounds.Top + iconOffset, item.ContentBounds.Width - margin * 2, item.ContentBounds.Height);
					}
					// Rows stack with itemSpacing between them; with padding 6, height 25 and
					// spacing 4, the rows start at y = 6, 35, 64.
					top = item.Bounds.Bottom + this.itemSpacing;
				}
				// If the rows end above the panel's bottom, the canvas just fills the panel;
				// otherwise it becomes the rows' height plus bottom padding, which lets the
				// AutoScroll panel scroll.
				if (top < this.Height) {
					this.canvas.Height = this.Height - GeometryHelper.ScaleIntToDpi(6);
				} else {
					this.canvas.Height = top + this.verticalPadding;
				}
			}
		}

		/// <summary>
		/// Paints every row onto a bitmap the size of the canvas, using the rectangles and Show
		/// flags from the last LayoutItems, then sets it as the canvas image and repaints. A
		/// zero-sized canvas skips drawing, and any SystemException during painting is swallowed,
		/// leaving the previous image in place.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void DrawItems() {
			if (this.canvas.Width <= 0 || this.canvas.Height <= 0) {
				return;
			}
			try {
				// The current image is reused only when it is at least as wide as the canvas and
				// strictly taller; otherwise a new bitmap is made and the old one is disposed
				// after the swap.
				var reuseImage = this.canvas.Image != null && this.canvas.Image.Size.Width >= this.canvas.Width && this.canvas.Image.Size.Height > this.canvas.Height;
				var bitmap = reuseImage ? (Bitmap) this.canvas.Image : new Bitmap(this.canvas.Width, this.canvas.Height);
				var graphics = Graphics.FromImage(bitmap);
				graphics.Clear(this.panelBackColor);
				if (this.items.Count > 0) {
					graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
					graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
					graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
					foreach (EffectItem item in this.items) {
						var format = new StringFormat() {
							Alignment = StringAlignment.Center,
							LineAlignment = StringAlignment.Center,
							Trimming = StringTrimming.EllipsisWord,
							FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.NoClip
						};
						// Fill color order: a selected row gets the stronger tint, and hover only
						// tints rows that are not selected.
						if (this.selectedItems.IndexOf(item) != -1) {
							graphics.FillRectangle(new SolidBrush(Color.FromArgb(252, 228, 220)), item.ContentBounds);
						} else if (this.hoverItem == item) {
							graphics.FillRectangle(new SolidBrush(Color.FromArgb(255, 242, 238)), item.ContentBounds);
						}
						// One of four images is drawn, chosen by checked or unchecked state and by
						// whether the mouse is over the checkbox.
						if (item.ShowCheckBox) {
							if (!item.IsChecked) {
								graphics.DrawImage(item.IsCheckBoxHover ? CheckBoxImages.LoadBitmap04() : CheckBoxImages.LoadBitmap05(), item.CheckBoxBounds);
							} else {
								graphics.DrawImage(item.IsCheckBoxHover ? CheckBoxImages.Mowxt6XYL() : CheckBoxImages.LoadBitmap06(), item.CheckBoxBounds);
							}
						}
						if (item.ShowText) {
							format.Alignment = StringAlignment.Near;
							var displayText = item.DisplayText;
							graphics.DrawString(displayText, itemFont, new SolidBrush(Color.FromArgb(66, 66, 66)), item.TextBounds, format);
						}
						// Unchecked rows always show uncheckedText in gray; checked rows show
						// their StateText, in blue when active and in a red tone when inactive.
						if (item.ShowState) {
							format.Alignment = StringAlignment.Center;
							graphics.DrawString(item.IsChecked ? item.StateText : this.uncheckedText, itemFont, new SolidBrush(item.IsChecked ? item.IsActive ? Color.FromArgb(68, 137, 195) : Color.FromArgb(235, 94, 71) : Color.FromArgb(179, 179, 179)), item.StateBounds, format);
						}
						// A row that is both selected and under the mouse gets a full border;
						// every other row gets the bottom separator line, if separators are
						// enabled.
						if (this.selectedItems.IndexOf(item) != -1 && this.hoverItem == item) {
							graphics.DrawRectangle(new Pen(item == this.hoverItem || this.selectedItems.IndexOf(item) != -1 ? Color.FromArgb(235, 176, 167) : Color.FromArgb(235, 235, 235)), item.Bounds);
						} else {
							if (this.showSeparator) {
								graphics.DrawLine(new Pen(Color.FromArgb(235, 235, 235)), new Point(item.ContentBounds.Left, item.ContentBounds.Bottom), new Point(item.ContentBounds.Right, item.ContentBounds.Bottom));
							}
						}
					}
				} else {
					var emptyFormat = new StringFormat() {
						Alignment = StringAlignment.Center,
						LineAlignment = StringAlignment.Center
					};
					var emptyRect = new Rectangle(0, 0, this.canvas.Width, this.canvas.Height);
					graphics.DrawString(StringTable.GetString2(142838), itemFont, new SolidBrush(Color.FromArgb(179, 179, 179)), emptyRect, emptyFormat);
				}
				if (!reuseImage) {
					if (this.canvas.Image != null) {
						this.canvas.Image.Dispose();
					}
					this.canvas.Image = bitmap;
					graphics.Dispose();
				}
				this.canvas.Invalidate();
				this.Invalidate();
				this.Refresh();
			} catch (System.SystemException) {
			}
		}
		

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void OnCanvasClick(
			object sender,
			EventArgs e) {
			this.Focus();
		}

		/// <summary>
		/// Clearing hover here is not redrawn until the next DrawItems call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void OnCanvasLostFocus(
			object sender,
			EventArgs e) {
			this.hoverItem = null;
		}

		/// <summary>
		/// Shows a hand cursor over any row or checkbox and the arrow cursor elsewhere.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void UpdateCursor(
			HitArea area) {
			if (area == HitArea.None) {
				this.Cursor = Cursors.Arrow;
			} else {
				this.Cursor = Cursors.Hand;
			}
		}

		/// <summary>
		/// Tracks which row and which part of it is under the mouse and redraws when that changes.
		/// While the button is held or the pointer is over empty space, hover is cleared without a
		/// redraw.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void OnCanvasMouseMove(
			object sender,
			MouseEventArgs e) {
			this.hitResult = this.OnHittest(e.Location);
			// Hover is frozen while a button is down, so dragging across rows does not move the
			// highlight.
			if (!this.isMouseDown && this.hitResult.Area != HitArea.None) {
				this.UpdateCursor(this.hitResult.Area);
				if (this.hoverItem == null || this.hitResult.Item != this.hoverItem) {
					this.hoverItem = this.hitResult.Item;
					this.DrawItems();
				}
				if (this.hoverItem != null) {
					this.hoverItem.IsCheckBoxHover = this.hitResult.Area == HitArea.CheckBox;
					this.DrawItems();
				}
			} else {
				// Clears the checkbox hover flag so the row does not keep its hovered checkbox
				// image after the pointer leaves.
				if (this.hoverItem != null) {
					this.hoverItem.IsCheckBoxHover = false;
				}
				this.hoverItem = null;
			}
		}

		/// <summary>
		/// Starts a click. The result it records in hitResult, isMouseDown and isMultiSelect is
		/// what OnCanvasMouseUp acts on, so a click takes effect on release.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void OnCanvasMouseDown(
			object sender,
			MouseEventArgs e) {
			// Syncs the rows with PowerPoint's current selection before hit-testing, so the click
			// is tested against an up-to-date layout.
			this.LoadFromSelection(false);
			this.hitResult = this.OnHittest(e.Location);
			if (this.hitResult != null && this.hitResult.Item != null) {
				this.isMouseDown = true;
				// The Control state is read at press time, not at release.
				this.isMultiSelect = PowerPointHelpers.IsControlPressed();
				this.UpdateCursor(this.hitResult.Area);
				this.hoverItem = this.hitResult.Item;
			}
		}

		/// <summary>
		/// Applies a click recorded by OnCanvasMouseDown: a checkbox hit toggles the check, then
		/// the selection is updated. The event order is SelectionChanged, then the layout refresh,
		/// then SelectionRightClicked for the right button.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void OnCanvasMouseUp(
			object sender,
			MouseEventArgs e) {
			// The release must follow a press on a row and also land on a row; the area is taken
			// from the latest mouse-move hit test.
			if (this.isMouseDown && this.hitResult != null && this.hitResult.Area != HitArea.None) {
				var checkToggled = false;
				var selectionChanged = false;
				if (this.hitResult.Area == HitArea.CheckBox) {
					this.SetItemChecked(this.hitResult.Item, !this.hitResult.Item.IsChecked);
					checkToggled = true;
				}
				var wasSelected = this.selectedItems.Contains(this.hitResult.Item);
				// With Control held, the click adds or removes the row from the selection, but a
				// checkbox click on a row that is already selected leaves it selected.
				if (this.isMultiSelect) {
					if (wasSelected && !checkToggled) {
						selectionChanged = true;
						this.selectedItems.Remove(this.hitResult.Item);
					} else if (!wasSelected) {
						selectionChanged = true;
						this.selectedItems.Add(this.hitResult.Item);
					}
				} else {
					// Without Control, unchecking a box leaves the selection alone. Any other
					// click makes this row the only selection, and reports a change only if it was
					// not already the only selected row.
					if (!checkToggled || this.hitResult.Item.IsChecked) {
						selectionChanged = this.selectedItems.Count > 1 || !wasSelected;
						if (selectionChanged) {
							this.selectedItems.Clear();
							this.selectedItems.Add(this.hitResult.Item);
						}
					}
				}
				if (selectionChanged && this.SelectionChanged != null) {
					this.SelectionChanged(this, new SelectionChangedEventArgs(this.selectedItems));
				}
				this.isMouseDown = false;
				if (checkToggled || selectionChanged) {
					this.RefreshItems();
					this.UpdateCursor(this.hitResult.Area);
					// The right-click event fires only together with a selection change, so
					// right-clicking a row that is already the sole selection raises nothing.
					if (selectionChanged && e.Button == MouseButtons.Right && this.SelectionRightClicked != null) {
						this.SelectionRightClicked(this, new SelectionChangedEventArgs(this.selectedItems));
					}
				}
			} else {
				// A release outside any row, or without a matching press, cancels the click and
				// clears the Control state.
				this.isMouseDown = false;
				this.isMultiSelect = false;
				if (this.hitResult != null && this.hitResult.Area != HitArea.None) {
					this.DrawItems();
				}
				this.UpdateCursor(this.hitResult.Area);
			}
		}
		
		/// <summary>
		/// Puts the row into or takes it out of checkedItems and raises CheckedChanged. It does
		/// nothing for null, for a row not in the list, or when the row is already in the requested
		/// state.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetItemChecked(EffectItem item, bool isChecked) {
			// Rows outside items are refused, so checkedItems only ever holds displayed rows.
			if (item == null || !this.items.Contains(item)) {
				return;
			}
			var check = isChecked;
			// IsChecked is written only together with the list change, so the flag and
			// checkedItems stay in step.
			if (check) {
				if (!this.checkedItems.Contains(item)) {
					item.IsChecked = check;
					this.checkedItems.Add(item);
					this.OnCheckedChanged();
				}
			} else {
				if (this.checkedItems.Contains(item)) {
					item.IsChecked = check;
					this.checkedItems.Remove(item);
					this.OnCheckedChanged();
				}
			}
		}
	}
}
