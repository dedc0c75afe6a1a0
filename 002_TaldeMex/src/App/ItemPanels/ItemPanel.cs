/*
 * Shows a vertical, owner-drawn list of entries (text, picture files or slide shapes) on an inner
 * PictureBox, and lets the user select, reorder, edit and delete them with the mouse. LayoutItems
 * gives each entry its Bounds and TextBounds from measured text, sizes the canvas so the panel's
 * AutoScroll can scroll it, and places four tool buttons under the selected entry; Repaint then
 * draws everything into the canvas bitmap. Mouse handlers hit-test through OnHittest, which fills
 * the shared HitResult, and DragMode carries state from mouse down through move to mouse up.
 * Layout must run before painting or hit testing, since both read the bounds it sets. AddItem,
 * RemoveItem, InsertItemAfter and ClearItems raise ItemsChanged, but moves made with the mouse do
 * not.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using App.Images;
using Layout;
using ShapeArrangement;
using Telemetry.Usage;
using Resources3;

namespace App.ItemPanels
{
	internal partial class ItemPanel : Panel
	{
		/// <summary>
		/// What a point of the panel falls on: nothing, an item, or one of the tool buttons shown
		/// under the selected item.
		/// </summary>
		public enum HitArea
		{
			None,
			Item,
			Button
		}

		/// <summary>
		/// What an entry holds: text (measured and drawn as text), a picture file, or a shape of the
		/// slide (which hides tool button 2).
		/// </summary>
		public enum ItemKind
		{
			Text,
			Image,
			Shape
		}

		/// <summary>
		/// Outcome of one hit test. The constructor takes only a ShapeItem, so a button target is
		/// stored by assigning Target directly. OnHittest mostly returns the shared HitResult after
		/// changing it in place, so a result kept by a caller changes on the next test.
		/// </summary>
		protected class HitTestResult
		{
			public HitArea Area;
			public ItemBase Target;
			public HitTestResult(HitArea a = HitArea.None, ShapeItem b = null)
			{
				Area = a;
				Target = b;
			}
		}
		/// <summary>
		/// State shared by entries and tool buttons. Bounds and TextBounds are in canvas
		/// coordinates and are set by layout. RenderBounds is Bounds moved up by the scroll offset,
		/// and Repaint sets it.
		/// </summary>
		public class ItemBase
		{
			public bool IsSelected = false;
			public Rectangle Bounds = Rectangle.Empty;
			public Rectangle TextBounds = Rectangle.Empty;
			public Rectangle RenderBounds = Rectangle.Empty;
			public bool IsButton = true;
			public bool IsVisible = false;
			public bool IsNumbered = false;
		}

		/// <summary>
		/// One list entry. For Image and Shape kinds, Text is used as a file path: the file is
		/// drawn as a picture when it exists, and otherwise the path is drawn as text.
		/// </summary>
		public class ShapeItem : ItemBase
		{
			public ItemKind Kind;
			public Microsoft.Office.Interop.PowerPoint.Shape SourceShape;
			public string Text = "";
			public bool IsEnabled = true;
			public Size ImageSize = Size.Empty;
			public object Tag = null;
			public List<ShapeItem> Children = new List<ShapeItem>();
			public ShapeItem()
			{
				IsButton = false;
				IsVisible = true;
			}
		}

		/// <summary>
		/// A tool button shown under the selected entry. Repaint fills it with SelectedFill while
		/// it is hovered (IsSelected), otherwise with NormalFill, and draws DisabledImage when
		/// IsEnabled is false and that image is set.
		/// </summary>
		public class ToolButton : ItemBase
		{
			public bool IsEnabled = true;
			public Image NormalImage = null;
			public Image HoverImage = null;
			public Image PressedImage = null;
			public Image DisabledImage = null;
			public Color NormalFill = Color.White;
			public Color SelectedFill = Color.FromArgb(255, 241, 239);
			public Color HoverFill = Color.FromArgb(255, 241, 205);
			public Color PressedFill = Color.FromArgb(246, 246, 246);
			public Color BorderColor = Color.FromArgb(194, 194, 194);
			public Color SelectedBorder = Color.FromArgb(231, 110, 89);
			public Color ActiveBorder = Color.FromArgb(231, 110, 89);
			public Color DisabledBorder = Color.FromArgb(194, 194, 194);
		}
		/// <summary>
		/// 0 = idle; 1 = pressed on an entry, so moving drags it to a new position; 2 = pressed on
		/// a tool button. HandleMouseUp sets it back to 0.
		/// </summary>
		protected int DragMode = 0;
		/// <summary>
		/// Re-entry guard so OnSizeChanged does not start a second RefreshLayout while one is
		/// running.
		/// </summary>
		protected bool IsLayouting = false;
		/// <summary>
		/// The entry under the mouse. Selection follows hovering in HandleMouseMove rather than
		/// clicks, and the tool buttons act on this entry.
		/// </summary>
		protected ShapeItem SelectedItem = null;
		protected ToolButton SelectedButton = null;
		private List<ShapeItem> items = null;
		private List<ToolButton> buttons = null;
		/// <summary>
		/// Shared result object that OnHittest updates and returns. A pointer over the gaps between
		/// buttons leaves its previous contents unchanged.
		/// </summary>
		protected HitTestResult HitResult = null;
		protected Color PanelBackColor = Color.White;
		/// <summary>
		/// Child control that holds the rendered bitmap and receives the mouse. It scrolls together
		/// with the panel, so mouse coordinates are already in canvas coordinates and match Bounds.
		/// </summary>
		protected PictureBox Canvas;
		private int buttonSize;
		private int buttonSpacing;
		private Bitmap placeholderImage;
		private Font itemFont;
		private bool isDropIndicatorShown;
		/// <summary>
		/// Insertion position from 0 to items.Count while dragging; items.Count means after the
		/// last entry.
		/// </summary>
		private int dropIndex;
		[Category("ItemPanel")]
		[Description("面板背景色")]
		public Color PanelColor
		{
			get
			{
				return PanelBackColor;
			}
			set
			{
				PanelBackColor = value;
				Repaint();
			}
		}
		protected Editing.IItemEditor editHost;
		/// <summary>
		/// The four buttons are created in a fixed order that HandleMouseUp relies on: index 0
		/// moves the entry up, 1 moves it down, 2 hands it to the editor, and 3 deletes it. Button
		/// size (16) and spacing (2) are scaled for DPI.
		/// </summary>
		public ItemPanel()
		{
			items = new List<ShapeItem>();
			buttons = new List<ToolButton>();
			HitResult = new HitTestResult(HitArea.None, null);
			PanelBackColor = Color.White;
			buttonSize = GeometryHelper.ScaleIntToDpi(16);
			buttonSpacing = GeometryHelper.ScaleIntToDpi(2);
			itemFont = new Font(StringTable.GetString2(65752), 9f, FontStyle.Regular, GraphicsUnit.Point);
			SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
			BorderStyle = BorderStyle.None;
			AutoScroll = true;
			BackColor = Color.White;
			Canvas = new PictureBox();
			((System.ComponentModel.ISupportInitialize)(Canvas)).BeginInit();
			SuspendLayout();
			Canvas.Dock = DockStyle.None;
			Canvas.Location = new Point(0, 0);
			Canvas.Margin = new Padding(0);
			Canvas.Name = StringTable.GetString2(183970);
			// Placeholder size only; LayoutItems sets the real size from the panel's client area.
			Canvas.Size = new Size(401, 639);
			Canvas.TabIndex = 0;
			Canvas.TabStop = false;
			HScroll = false;
			Controls.Add(Canvas);
			DoubleBuffered = true;
			((System.ComponentModel.ISupportInitialize)(Canvas)).EndInit();
			ResumeLayout(false);
			SizeChanged += new EventHandler(OnSizeChanged);
			Canvas.MouseDown += new MouseEventHandler(HandleMouseDown);
			Canvas.MouseMove += new MouseEventHandler(HandleMouseMove);
			Canvas.MouseUp += new MouseEventHandler(HandleMouseUp);
			Canvas.MouseDoubleClick += new MouseEventHandler(HandleCanvasDoubleClick);
			// The wheel is handled both on the canvas and on the panel itself, so scrolling works
			// wherever the pointer is.
			Canvas.MouseWheel += new MouseEventHandler(OnHitSel_MouseScroll);
			Canvas.Click += new EventHandler(HandleCanvasClick);
			Canvas.LostFocus += new EventHandler(HandleCanvasLostFocus);
			MouseWheel += new MouseEventHandler(OnHitSel_MouseScroll);
			MouseDown += new MouseEventHandler(HandlePanelMouseDown);
			MouseDoubleClick += new MouseEventHandler(HandlePanelMouseDoubleClick);
			ToolButton a = new ToolButton();
			a.NormalImage = ImageResources2.ImageResource38();
			a.DisabledImage = ImageResources2.ImageResource39();
			buttons.Add(a);
			a = new ToolButton();
			a.NormalImage = ImageResources2.GetBitmap38();
			a.DisabledImage = ImageResources2.GetBitmap39();
			buttons.Add(a);
			a = new ToolButton();
			a.NormalImage = ImageResources2.GetBitmap40();
			a.DisabledImage = ImageResources2.GetBitmap41();
			buttons.Add(a);
			a = new ToolButton();
			a.NormalImage = ImageResources2.GetBitmap36();
			a.DisabledImage = ImageResources2.GetBitmap37();
			buttons.Add(a);
		}

		/// <summary>
		/// The editor is told to leave edit mode when the hovered entry changes, and receives the
		/// entry when button 2 is pressed. When it is null, both calls are skipped.
		/// </summary>
		public void SetEditHost(Editing.IItemEditor editor)
		{
			editHost = editor;
		}

		/// <summary>
		/// Appends at the end of the list, lays out and repaints, then raises ItemsChanged.
		/// </summary>
		public void AddItem(ShapeItem item)
		{
			items.Add(item);
			RefreshLayout();
			OnItemsChanged();
		}

		/// <summary>
		/// Pass false for relayout when the caller lays out the panel itself afterwards.
		/// ItemsChanged is raised in either case.
		/// </summary>
		public void RemoveItem(ShapeItem item, bool relayout = true)
		{
			if (!items.Contains(item))
			{
				return;
			}
			items.Remove(item);
			if (relayout)
			{
				RefreshLayout();
			}
			OnItemsChanged();
		}

		public void InsertItemAfter(ShapeItem previous, ShapeItem item)
		{
			// If previous is not in the list, IndexOf gives -1 and item is inserted at the front.
			items.Insert(items.IndexOf(previous) + 1, item);
			RefreshLayout();
			OnItemsChanged();
		}

		public void ClearItems()
		{
			items.Clear();
			RefreshLayout();
			OnItemsChanged();
		}

		/// <summary>
		/// Returns the live list, not a copy. A caller that changes it must call RefreshLayout
		/// itself, and ItemsChanged is not raised.
		/// </summary>
		public List<ShapeItem> GetItems()
		{
			return items;
		}

		public event EventHandler ItemsChanged;

		protected void OnItemsChanged()
		{
			if (ItemsChanged != null)
			{
				ItemsChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Buttons are tested first because they sit in the space below the selected entry. If no
		/// visible button contains the point but it lies inside the box spanning all button
		/// rectangles, the shared result is returned unchanged. Otherwise the first entry whose
		/// Bounds contain the point wins. Rectangle.Contains excludes the right and bottom edges.
		/// </summary>
		protected virtual HitTestResult OnHittest(Point location)
		{
			if (buttons != null && buttons.Count > 0)
			{
				foreach (ToolButton b in buttons)
				{
					if (b.Bounds.Contains(location) && b.IsVisible)
					{
						HitResult.Target = b;
						HitResult.Area = HitArea.Button;
						return HitResult;
					}
				}
				// Collects the left and right edges of every button, visible or not, in c and the
				// top and bottom edges in d. After sorting, the first and last values give the
				// union box.
				List<int> c = new List<int>();
				List<int> d = new List<int>();
				foreach (ToolButton e in buttons)
				{
					c.Add(e.Bounds.Left);
					c.Add(e.Bounds.Right);
					d.Add(e.Bounds.Top);
					d.Add(e.Bounds.Bottom);
				}
				c.Sort();
				d.Sort();
				if (new Rectangle(c[0], d[0], c[c.Count - 1] - c[0], d[d.Count - 1] - d[0]).Contains(location))
				{
					return HitResult;
				}
			}
			if (items != null && items.Count > 0)
			{
				foreach (ShapeItem f in items)
				{
					if (f.Bounds.Contains(location))
					{
						HitResult.Target = f;
						HitResult.Area = HitArea.Item;
						return HitResult;
					}
				}
			}
			// A miss returns a fresh object, so the shared HitResult keeps its last target until
			// the caller stores this one.
			return new HitTestResult(HitArea.None, null);
		}

		/// <summary>
		/// Scrolls 10 pixels per wheel event whatever the size of Delta, and does nothing at either
		/// end. With DisplayRectangle.Height 900 and Height 600, maxScroll is 300. A step that
		/// would pass Maximum or Minimum is dropped rather than clamped.
		/// </summary>
		protected virtual void OnHitSel_MouseScroll(object sender, MouseEventArgs e)
		{
			if (!VerticalScroll.Visible)
			{
				return;
			}
			int value = VerticalScroll.Value;
			int maxScroll = DisplayRectangle.Height - Height;
			if (value <= 0 && e.Delta > 0)
			{
				return;
			}
			if (value >= maxScroll && e.Delta < 0)
			{
				return;
			}
			value += ((e.Delta > 0) ? -10 : 10);
			if (value > VerticalScroll.Maximum || value < VerticalScroll.Minimum)
			{
				return;
			}
			VerticalScroll.Value = value;
			// Repaints only when the scroll bar did not take the value as given.
			if (value != VerticalScroll.Value)
			{
				Refresh();
				Invalidate();
				Update();
			}
		}

		protected void OnSizeChanged(object sender, EventArgs e)
		{
			if (IsLayouting)
			{
				return;
			}
			// With no height there is nothing to scroll, so the position is reset to the top
			// before laying out.
			if (Height <= 0)
			{
				VerticalScroll.Value = 0;
			}
			IsLayouting = true;
			RefreshLayout();
			IsLayouting = false;
		}

		/// <summary>
		/// Layout must come first, because Repaint and hit testing read the bounds that it sets.
		/// </summary>
		public void RefreshLayout()
		{
			LayoutItems();
			Repaint();
		}

		protected void UpdateButtons()
		{
			if (SelectedItem == null)
			{
				if (buttons != null && buttons.Count > 0)
				{
					foreach (ToolButton a in buttons)
					{
						a.IsVisible = false;
					}
				}
				return;
			}
			// Uses the selected entry's canvas Bounds, so the buttons scroll together with the
			// entry.
			Rectangle rectangle = SelectedItem.Bounds;
			int visibleIndex = 0;
			for (int i = 0; i < buttons.Count; i++)
			{
				if (SelectedItem.Kind == ItemKind.Shape && i == 2)
				{
					buttons[i].IsVisible = false;
				}
				else
				{
					// Buttons sit right-aligned under the selected item, in list order. followingCount is
					// how many visible buttons still follow this one. Shape items hide button 2,
					// so one fewer follows. Example, text item with 4 buttons: button 0 has followingCount =
					// 3 and x = right - 4*size - 3*spacing.
					int followingCount = buttons.Count - visibleIndex - ((SelectedItem.Kind == ItemKind.Shape) ? 2 : 1);
					// For a Shape item buttons 0, 1 and 3 are shown. With size 16, spacing 2 and a
					// right edge of 383, they land at x = 331, 349 and 367.
					int x = rectangle.Left + rectangle.Width - (followingCount + 1) * buttonSize - ((followingCount > 0) ? (followingCount * buttonSpacing) : 0);
					buttons[i].Bounds = new Rectangle(x, rectangle.Top + rectangle.Height + buttonSpacing, buttonSize, buttonSize);
					buttons[i].IsVisible = true;
					buttons[i].IsSelected = false;
					visibleIndex++;
				}
			}
			// Move up is disabled on the first entry and move down on the last; a single entry
			// disables both.
			buttons[0].IsEnabled = !(items.IndexOf(SelectedItem) == 0);
			buttons[1].IsEnabled = !(items.IndexOf(SelectedItem) == items.Count - 1);
			// Button 2 shows one image pair for Text entries and another for Image entries. Shape
			// entries never show it.
			if (SelectedItem.Kind == ItemKind.Text)
			{
				buttons[2].NormalImage = ImageResources2.GetBitmap40();
				buttons[2].DisabledImage = ImageResources2.GetBitmap41();
				return;
			}
			buttons[2].NormalImage = ImageResources2.ImageResource13();
			buttons[2].DisabledImage = ImageResources2.ImageResource14();
		}

		/// <summary>
		/// With no entries the canvas fills the panel less a scaled margin of 6, so the placeholder
		/// can be centred. Otherwise entries are stacked from the top margin, with a scaled gap of
		/// 4 between them. Non-text entries get a fixed height of 88 that is not scaled for DPI.
		/// </summary>
		protected void LayoutItems()
		{
			if (items == null || items.Count <= 0)
			{
				Canvas.Top = 0;
				Canvas.Size = new Size(Width - GeometryHelper.ScaleIntToDpi(6), Height - GeometryHelper.ScaleIntToDpi(6));
				return;
			}
			int verticalMargin = GeometryHelper.ScaleIntToDpi(6);
			int top = verticalMargin;
			int itemSpacing = GeometryHelper.ScaleIntToDpi(4);
			int sideMargin = GeometryHelper.ScaleIntToDpi(6);
			int itemWidth = Canvas.Width - 2 * sideMargin;
			for (int i = 0; i < items.Count; i++)
			{
				int textWidth = itemWidth - itemSpacing;
				ShapeItem item = items[i];
				int itemHeight = 88;
				if (item.Kind == ItemKind.Text)
				{
					string text = item.Text;
					int number = 0;
					// Numbered entries whose text parses as a number above 1 get the same prefix
					// as in Repaint, so the measured text matches the drawn text.
					if (item.IsNumbered && int.TryParse(text, out number) && number > 1)
					{
						text = StringTable.GetString2(183998) + text;
					}
					SizeF sizeF = GeometryHelper.MeasureTextSize(text, itemFont);
					if (sizeF.Width < textWidth)
					{
						itemHeight = (int)sizeF.Height + GeometryHelper.ScaleIntToDpi(6);
					}
					else
					{
						int measuredWidth = (int)(sizeF.Width + 0.5);
						// Line count rounds up. Example: a measured width of 250.4 becomes 250;
						// against a text width of 100 that gives 2 + 1 = 3 lines, times a line
						// height of 18 = 54, plus 2 = 56.
						int lineCount = (measuredWidth / textWidth) + ((measuredWidth % textWidth == 0) ? 0 : 1);
						itemHeight = (int)(lineCount * sizeF.Height);
					}
					itemHeight += 2;
				}
				item.Bounds = new Rectangle(sideMargin, top, itemWidth, itemHeight);
				item.TextBounds = new Rectangle(sideMargin + itemSpacing / 2, top + 1, textWidth, itemHeight - 2);
				top = item.Bounds.Bottom + itemSpacing;
			}
			// Leaves room for the row of buttons under the last entry.
			top += buttonSize + buttonSpacing;
			// When everything fits, the canvas stays shorter than the client area, so no scroll
			// bar appears. Otherwise it grows past the panel height and AutoScroll lets the user
			// scroll it.
			if (top < Height)
			{
				Canvas.Height = ClientRectangle.Height - GeometryHelper.ScaleIntToDpi(20);
			}
			else
			{
				Canvas.Height = top + verticalMargin;
			}
			Canvas.Width = ClientRectangle.Width - GeometryHelper.ScaleIntToDpi(4);
			// Heights were wrapped using the canvas width from before this resize; only the widths
			// are brought up to the new canvas width here.
			itemWidth = Canvas.Width - 2 * sideMargin;
			foreach (ShapeItem current in items)
			{
				current.Bounds.Width = itemWidth;
				current.TextBounds.Width = itemWidth - itemSpacing;
			}
			// Buttons are placed last, once the Bounds of the selected entry are final.
			UpdateButtons();
		}

		/// <summary>
		/// Image shown when the list is empty. If none was set, Repaint loads a default the first
		/// time it paints an empty list.
		/// </summary>
		internal void SetPlaceholderImage(Bitmap image)
		{
			placeholderImage = image;
			Repaint();
		}

		/// <summary>
		/// Renders the whole list into a bitmap and assigns it to the canvas. The existing image is
		/// drawn over again only when it is at least as wide as the canvas and strictly taller.
		/// Otherwise a new bitmap of the canvas size replaces it and the old one is disposed.
		/// </summary>
		protected void Repaint()
		{
			if (Canvas.Width <= 0 || Canvas.Height <= 0)
			{
				return;
			}
			// Any SystemException thrown while drawing is caught below and ends this paint with no
			// message.
			try
			{
				bool reuseImage = false;
				if (Canvas.Image != null)
				{
					Size size = Canvas.Image.Size;
					if (size.Width >= Canvas.Width)
					{
						reuseImage = (Canvas.Image.Size.Height > Canvas.Height);
					}
				}
				Bitmap bitmap = reuseImage ? ((Bitmap)Canvas.Image) : new Bitmap(Canvas.Width, Canvas.Height);
				Graphics graphics = Graphics.FromImage(bitmap);
				graphics.Clear(PanelBackColor);
				if (items.Count > 0)
				{
					graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
					graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
					graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
					int scrollOffset = VerticalScroll.Visible ? VerticalScroll.Value : 0;
					foreach (ShapeItem current in items)
					{
						current.RenderBounds = new Rectangle(current.Bounds.X, current.Bounds.Y - scrollOffset, current.Bounds.Width, current.Bounds.Height);
						if (current.Kind == ItemKind.Text)
						{
							StringFormat stringFormat = new StringFormat();
							stringFormat.Alignment = StringAlignment.Near;
							stringFormat.LineAlignment = StringAlignment.Center;
							string text = current.Text;
							int number = 0;
							if (current.IsNumbered && int.TryParse(text, out number) && number > 1)
							{
								text = StringTable.GetString2(183998) + text;
							}
							graphics.DrawString(text, itemFont, new SolidBrush(Color.FromArgb(88, 88, 88)), current.TextBounds, stringFormat);
						}
						else if (current.Kind == ItemKind.Image || current.Kind == ItemKind.Shape)
						{
							// The file is loaded again on every paint and disposed afterwards.
							// ShapeArranger supplies the fitted size and the vertical offset
							// inside TextBounds, while x stays at TextBounds.Left.
							if (System.IO.File.Exists(current.Text))
							{
								using (Image image = Image.FromFile(current.Text))
								{
									RectangleF rectangleF = ShapeArranger.GetInstance().GetCroppedImageRect(new SizeF(current.TextBounds.Width, current.TextBounds.Height), current.Text, false);
									graphics.DrawImage(image, new Rectangle(current.TextBounds.Left, (int)rectangleF.Top + current.Bounds.Top, (int)rectangleF.Width, (int)rectangleF.Height));
								}
							}
							else
							{
								StringFormat stringFormat2 = new StringFormat();
								stringFormat2.Alignment = StringAlignment.Near;
								stringFormat2.LineAlignment = StringAlignment.Center;
								graphics.DrawString(current.Text, itemFont, new SolidBrush(Color.FromArgb(88, 88, 88)), current.TextBounds, stringFormat2);
							}
						}
						// The selected entry gets a tinted border; all other entries get a light
						// grey one.
						graphics.DrawRectangle(new Pen(current.IsSelected ? Color.FromArgb(235, 176, 167) : Color.FromArgb(235, 235, 235)), current.Bounds);
					}
					foreach (ToolButton current2 in buttons)
					{
						if (current2.IsVisible)
						{
							graphics.FillRectangle(new SolidBrush(current2.IsSelected ? current2.SelectedFill : current2.NormalFill), current2.Bounds);
							if (current2.NormalImage != null)
							{
								// DisabledImage is drawn only when the button is disabled and that
								// image exists; otherwise NormalImage is drawn.
								graphics.DrawImage((current2.IsEnabled || current2.DisabledImage == null) ? current2.NormalImage : current2.DisabledImage, current2.Bounds);
							}
							graphics.DrawRectangle(new Pen(current2.IsSelected ? current2.SelectedBorder : current2.BorderColor), current2.Bounds);
						}
					}
					// Draws a dashed line where the dragged entry would land: 2 px above the first
					// entry, 2 px below the last, or halfway across the gap between two entries.
					// Example: a previous bottom of 100 and a next top of 104 put the line at y =
					// 102.
					if (isDropIndicatorShown && dropIndex >= 0 && dropIndex <= items.Count)
					{
						Pen pen = new Pen(Color.FromArgb(235, 94, 71), 1f);
						pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
						Point point = Point.Empty;
						Point point2 = Point.Empty;
						if (dropIndex == 0)
						{
							point = new Point(items[0].Bounds.Left, items[0].Bounds.Top - 2);
							point2 = new Point(items[0].Bounds.Right, items[0].Bounds.Top - 2);
						}
						else if (dropIndex == items.Count)
						{
							point = new Point(items[items.Count - 1].Bounds.Left, items[items.Count - 1].Bounds.Bottom + 2);
							point2 = new Point(items[items.Count - 1].Bounds.Right, items[items.Count - 1].Bounds.Bottom + 2);
						}
						else
						{
							point = new Point(items[dropIndex].Bounds.Left, (items[dropIndex - 1].Bounds.Bottom + items[dropIndex].Bounds.Top) / 2);
							point2 = new Point(items[dropIndex].Bounds.Right, (items[dropIndex - 1].Bounds.Bottom + items[dropIndex].Bounds.Top) / 2);
						}
						graphics.DrawLine(pen, point, point2);
						pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
						// Two short solid strokes just outside each end of the line mark its ends:
						// one 5 px tall at 2 px out and one 3 px tall at 1 px out.
						graphics.DrawLine(pen, new Point(point.X - 2, point.Y - 2), new Point(point.X - 2, point.Y + 3));
						graphics.DrawLine(pen, new Point(point.X - 1, point.Y - 1), new Point(point.X - 1, point.Y + 2));
						graphics.DrawLine(pen, new Point(point2.X + 2, point.Y - 2), new Point(point2.X + 2, point.Y + 3));
						graphics.DrawLine(pen, new Point(point2.X + 1, point.Y - 1), new Point(point2.X + 1, point.Y + 2));
					}
				}
				else
				{
					if (placeholderImage == null)
					{
						placeholderImage = ImageResources2.ImageResource04();
					}
					Rectangle rectangle = new Rectangle(0, 0, Canvas.Width, Canvas.Height);
					// The placeholder is scaled for DPI and centred in the canvas.
					Size size2 = GeometryHelper.ScaleSizeToDpi(placeholderImage.Size);
					Point location = new Point((rectangle.Width - size2.Width) / 2, (rectangle.Height - size2.Height) / 2);
					graphics.DrawImage(placeholderImage, new Rectangle(location, size2));
				}
				if (!reuseImage)
				{
					if (Canvas.Image != null)
					{
						Canvas.Image.Dispose();
					}
					Canvas.Image = bitmap;
					graphics.Dispose();
				}
				Canvas.Invalidate();
				Invalidate();
				Refresh();
			}
			catch (SystemException)
			{
			}
		}
		protected void HandleCanvasClick(object sender, EventArgs e)
		{
			Focus();
		}

		/// <summary>
		/// Clears selection state and the drop indicator without repainting, so the highlight stays
		/// drawn until the next Repaint.
		/// </summary>
		protected void HandleCanvasLostFocus(object sender, EventArgs e)
		{
			if (SelectedItem != null)
			{
				SelectedItem.IsSelected = false;
			}
			SelectedItem = null;
			if (SelectedButton != null)
			{
				SelectedButton.IsSelected = false;
			}
			SelectedButton = null;
			isDropIndicatorShown = false;
		}

		protected void UpdateCursor(HitArea area)
		{
			if (area == HitArea.None)
			{
				Cursor = Cursors.Arrow;
				return;
			}
			Cursor = Cursors.Hand;
		}

		/// <summary>
		/// Hovering drives selection. When idle over a button, that button is highlighted. When
		/// idle over a different entry, that entry is selected, the editor leaves edit mode and the
		/// buttons move under it. When idle over empty space outside the box around all entries and
		/// buttons, the selection is dropped. While dragging an entry, this computes the drop
		/// position instead.
		/// </summary>
		protected void HandleMouseMove(object sender, MouseEventArgs e)
		{
			isDropIndicatorShown = false;
			HitResult = OnHittest(e.Location);
			if (DragMode == 0 && HitResult.Area != HitArea.None)
			{
				UpdateCursor(HitResult.Area);
				if (HitResult.Area == HitArea.Button)
				{
					if (SelectedButton == null || HitResult.Target != SelectedButton)
					{
						if (SelectedButton != null)
						{
							SelectedButton.IsSelected = false;
						}
						SelectedButton = (ToolButton)HitResult.Target;
						SelectedButton.IsSelected = true;
						Repaint();
						return;
					}
					return;
				}
				else if (HitResult.Area == HitArea.Item && (SelectedItem == null || HitResult.Target != SelectedItem))
				{
					if (SelectedItem != null)
					{
						SelectedItem.IsSelected = false;
					}
					if (editHost != null)
					{
						editHost.ExitEditModel();
					}
					SelectedItem = (ShapeItem)HitResult.Target;
					SelectedItem.IsSelected = true;
					UpdateButtons();
					Repaint();
					return;
				}
			}
			else if (DragMode == 0)
			{
				// The union box includes the rectangles of hidden buttons too, so empty space near
				// the list keeps the current selection.
				List<int> horizontalEdges = new List<int>();
				List<int> verticalEdges = new List<int>();
				if (items.Count > 0)
				{
					foreach (ShapeItem current in items)
					{
						horizontalEdges.Add(current.Bounds.Left);
						horizontalEdges.Add(current.Bounds.Right);
						verticalEdges.Add(current.Bounds.Top);
						verticalEdges.Add(current.Bounds.Bottom);
					}
				}
				if (buttons.Count > 0)
				{
					foreach (ToolButton current2 in buttons)
					{
						horizontalEdges.Add(current2.Bounds.Left);
						horizontalEdges.Add(current2.Bounds.Right);
						verticalEdges.Add(current2.Bounds.Top);
						verticalEdges.Add(current2.Bounds.Bottom);
					}
				}
				horizontalEdges.Sort();
				verticalEdges.Sort();
				Rectangle rectangle = new Rectangle(horizontalEdges[0], verticalEdges[0], horizontalEdges[horizontalEdges.Count - 1] - horizontalEdges[0], verticalEdges[verticalEdges.Count - 1] - verticalEdges[0]);
				if (!rectangle.Contains(e.Location))
				{
					UpdateCursor(HitArea.None);
					if (SelectedItem != null)
					{
						if (editHost != null)
						{
							editHost.ExitEditModel();
						}
						SelectedItem.IsSelected = false;
						SelectedItem = null;
						UpdateButtons();
						Repaint();
					}
					return;
				}
			}
			else
			{
				if (DragMode == 1 && items.Count > 0)
				{
					isDropIndicatorShown = true;
					dropIndex = -1;
					Cursor = Cursors.HSplit;
					// lowerBound stays -1, so an entry matches as soon as the pointer is above its
					// vertical middle. Example: with middles at 30 and 80, a pointer at y = 50
					// gives dropIndex 1; below every middle it becomes items.Count.
					float lowerBound = -1f;
					for (int i = 0; i < items.Count; i++)
					{
						float middle = items[i].Bounds.Top + items[i].Bounds.Height / 2;
						if (e.Y >= lowerBound && e.Y < middle)
						{
							dropIndex = i;
							break;
						}
					}
					// Scrolls 44 px down when the pointer, shifted by DisplayRectangle.Top, lies
					// beyond the panel height, and 44 px up, never below 0, when it lies above
					// Top.
					if (VerticalScroll.Visible)
					{
						if (e.Y + DisplayRectangle.Top > Height)
						{
							VerticalScroll.Value = Math.Min(VerticalScroll.Value + 44, VerticalScroll.Maximum);
						}
						else if (e.Y + DisplayRectangle.Top < Top)
						{
							if (VerticalScroll.Value >= 44)
							{
								VerticalScroll.Value -= 44;
							}
							else
							{
								VerticalScroll.Value = 0;
							}
						}
					}
					if (dropIndex == -1)
					{
						dropIndex = items.Count;
					}
					Repaint();
				}
			}
		}

		/// <summary>
		/// Any hit with a target starts a gesture: mode 2 on a button, mode 1 on an entry. The
		/// entry that gets dragged is SelectedItem, which hovering already set.
		/// </summary>
		protected void HandleMouseDown(object sender, MouseEventArgs e)
		{
			HitResult = OnHittest(e.Location);
			if (HitResult != null && HitResult.Target != null)
			{
				DragMode = ((HitResult.Area == HitArea.Button) ? 2 : 1);
				if (DragMode == 2)
				{
					UpdateCursor(HitResult.Area);
					if (SelectedButton != null)
					{
						// SelectedButton is replaced only when a button is already selected.
						SelectedButton = (ToolButton)HitResult.Target;
					}
				}
			}
		}

		/// <summary>
		/// Does nothing when the list is empty; otherwise clears the entry and button selection and
		/// repaints.
		/// </summary>
		public void ClearSelection()
		{
			if (items.Count > 0)
			{
				if (SelectedItem != null)
				{
					SelectedItem.IsSelected = false;
					SelectedItem = null;
				}
				if (SelectedButton != null)
				{
					SelectedButton.IsSelected = false;
					SelectedButton = null;
				}
				Repaint();
				Canvas.Invalidate();
			}
		}

		/// <summary>
		/// Releasing over a button acts on SelectedItem according to the button's index, records a
		/// usage event, then lays out again. Releasing after dragging an entry moves it to the drop
		/// position. Every other release, including a drag that ends where it began, falls through
		/// to the common reset at the end.
		/// </summary>
		protected void HandleMouseUp(object sender, MouseEventArgs e)
		{
			if (DragMode > 0)
			{
				if (HitResult != null && HitResult.Area == HitArea.Button && SelectedItem != null)
				{
					if (buttons.IndexOf((ToolButton)HitResult.Target) == 0)
					{
						UsageTracker.GetInstance().Record(StringTable.GetString2(59060), StringTable.GetString2(184014), StringTable.GetString2(59078), StringTable.GetString2(184024));
						int index = items.IndexOf(SelectedItem);
						if (index != -1 && index > 0)
						{
							items.RemoveAt(index);
							items.Insert(index - 1, SelectedItem);
						}
					}
					else if (buttons.IndexOf((ToolButton)HitResult.Target) == 1)
					{
						UsageTracker.GetInstance().Record(StringTable.GetString2(59060), StringTable.GetString2(184014), StringTable.GetString2(59078), StringTable.GetString2(184024));
						int index = items.IndexOf(SelectedItem);
						if (index != -1 && index < items.Count - 1)
						{
							items.RemoveAt(index);
							items.Insert(index + 1, SelectedItem);
						}
					}
					else if (buttons.IndexOf((ToolButton)HitResult.Target) == 2)
					{
						UsageTracker.GetInstance().Record(StringTable.GetString2(59060), StringTable.GetString2(184014), StringTable.GetString2(59078), StringTable.GetString2(184024));
						if (editHost != null && (SelectedItem.Kind == ItemKind.Image || SelectedItem.Kind == ItemKind.Text))
						{
							editHost.ItemEdited(SelectedItem);
						}
					}
					else if (buttons.IndexOf((ToolButton)HitResult.Target) == 3)
					{
						UsageTracker.GetInstance().Record(StringTable.GetString2(59060), StringTable.GetString2(184014), StringTable.GetString2(59078), StringTable.GetString2(184024));
						int index = items.IndexOf(SelectedItem);
						if (index != -1)
						{
							// Relayout is skipped here because RefreshLayout runs once after the
							// switch; ItemsChanged is still raised.
							RemoveItem(SelectedItem, false);
							SelectedItem = null;
							// Selects the neighbour that took the deleted entry's place. Example:
							// deleting index 2 of 3 leaves 2 entries, so index 2 is past the end
							// and the last entry (index 1) is selected.
							if (items.Count > 0)
							{
								if (index < items.Count)
								{
									items[index].IsSelected = true;
									SelectedItem = items[index];
								}
								else if (index >= items.Count)
								{
									items[items.Count - 1].IsSelected = true;
									SelectedItem = items[items.Count - 1];
								}
							}
						}
					}
					DragMode = 0;
					RefreshLayout();
					UpdateCursor(HitResult.Area);
					return;
				}
				else if (DragMode == 1 && SelectedItem != null && isDropIndicatorShown)
				{
					// dropIndex counts positions before the entry is removed, so a move downward
					// is one less after RemoveAt. Example: with 4 entries, moving entry 1 to
					// dropIndex 3 gives a target of 2, which puts it just before the old entry 3.
					int currentIndex = items.IndexOf(SelectedItem);
					int targetIndex = dropIndex;
					if (targetIndex > currentIndex)
					{
						targetIndex--;
					}
					if (targetIndex < 0)
					{
						targetIndex = 0;
					}
					if (targetIndex >= items.Count)
					{
						targetIndex = items.Count - 1;
					}
					if (currentIndex != targetIndex)
					{
						UsageTracker.GetInstance().Record(StringTable.GetString2(59060), StringTable.GetString2(184014), StringTable.GetString2(59078), StringTable.GetString2(184024));
						items.RemoveAt(currentIndex);
						items.Insert(targetIndex, SelectedItem);
						isDropIndicatorShown = false;
						DragMode = 0;
						RefreshLayout();
						UpdateCursor(HitResult.Area);
						return;
					}
				}
			}
			// Common reset: clears the drag state and repaints only when the release was over an
			// entry or a button.
			isDropIndicatorShown = false;
			DragMode = 0;
			if (HitResult != null && HitResult.Area != HitArea.None)
			{
				Repaint();
			}
			UpdateCursor(HitResult.Area);
		}

		protected void HandleCanvasDoubleClick(object sender, MouseEventArgs e)
		{
		}

		protected void HandlePanelMouseDown(object sender, MouseEventArgs e)
		{
		}

		protected void HandlePanelMouseDoubleClick(object sender, MouseEventArgs e)
		{
		}
	}
}
