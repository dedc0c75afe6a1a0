/*
 * Shows a vertically scrolling list of collapsible groups, each holding items that can be selected
 * and reordered within their group. The panel hosts one child canvas and renders the whole list
 * into a bitmap that becomes the canvas background. While drawing, RedrawCanvas records a
 * rectangle for every header and visible item in groupBounds and itemBounds. The mouse handlers
 * hit-test against those rectangles to toggle groups, move items, select an item or update the
 * hover state, and then redraw. Selection is not stored on the panel: it is the single ListItem
 * whose checked flag is set, found by scanning the groups. Changes are reported through four
 * handler lists: content, selection, item click and order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SyvoMex;
namespace App.ScrollList
{
    partial class GroupedListPanel : AnimVScrollPanel
    {
        /// <summary>
        /// Child panel that receives all mouse input and shows the rendered bitmap as its
        /// background; the panel itself only paints the empty-list placeholder.
        /// </summary>
        ListCanvas canvas;
        /// <summary>
        /// Groups in display order; RedrawCanvas lays them out top to bottom in this order.
        /// </summary>
        List<ItemGroup> groups;
        /// <summary>
        /// Hit rectangles in canvas coordinates, rebuilt on every RedrawCanvas; mouse handlers read
        /// them, so they are only as current as the last redraw.
        /// </summary>
        Dictionary<ItemGroup, Rectangle> groupBounds;
        Dictionary<ListItem, Rectangle> itemBounds;
        /// <summary>
        /// Hover state compared on each mouse move, so the bitmap is rebuilt only when the header,
        /// item or button under the pointer changes.
        /// </summary>
        ItemGroup hoverGroup;
        ListItem hoverItem;
        /// <summary>
        /// Button under the pointer for hoverItem; DrawItem reads it to pick the hot button images.
        /// </summary>
        protected HitZone hoverZone;
        /// <summary>
        /// Unscaled pixel heights. Rows advance by itemHeight but are created groupHeight tall, so
        /// consecutive item rectangles overlap by one pixel.
        /// </summary>
        int groupHeight = 33;
        int itemHeight = 32;
        /// <summary>
        /// Normal and hot images for the move-up, move-down and move-to-top buttons; GetItemLayout
        /// sizes all three button slots from moveUpImage alone.
        /// </summary>
        Image moveUpImage = App.Images.ImageResources2.GetImage03();
        Image moveDownImage = App.Images.ImageResources2.BAtvpDuNa5();
        Image moveTopImage = App.Images.ImageResources2.GetImage53();
        Image moveUpHotImage = App.Images.ImageResources2.GetImage02();
        Image moveDownHotImage = App.Images.ImageResources2.GetImage17();
        Image moveTopHotImage = App.Images.ImageResources2.GetImage52();
        /// <summary>
        /// Makes the panel focusable so a click can move focus to it. Places the canvas at (1,1)
        /// inside the one-pixel border and routes canvas mouse events to the handlers below.
        /// </summary>
        public GroupedListPanel()
        {
            groups = new List<ItemGroup>();
            groupBounds = new Dictionary<ItemGroup, Rectangle>();
            itemBounds = new Dictionary<ListItem, Rectangle>();
            SetStyle(ControlStyles.Selectable, true);
            canvas = new ListCanvas();
            canvas.Location = new Point(1, 1);
            Controls.Add(canvas);
            canvas.MouseMove += Canvas_MouseMove;
            canvas.MouseClick += Canvas_MouseClick;
            canvas.MouseWheel += Canvas_MouseWheel;
            canvas.MouseLeave += Canvas_MouseLeave;
            canvas.MouseDoubleClick += Canvas_MouseDoubleClick;
            BorderVisible = true;
            BorderColor = Color.FromArgb(241, 241, 241);
        }
        /// <summary>
        /// Forwards the double click as the panel's own double-click event only when it lands on an
        /// item row; clicks on headers or empty space are dropped.
        /// </summary>
        void Canvas_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Point location = e.Location;
            foreach (ListItem item in itemBounds.Keys)
            {
                if (itemBounds[item].Contains(location))
                {
                    OnMouseDoubleClick(e);
                }
            }
        }
        /// <summary>
        /// The canvas receives wheel messages, so they are re-raised on the panel, where wheel
        /// handling and subscribers see them.
        /// </summary>
        void Canvas_MouseWheel(object sender, MouseEventArgs e)
        {
            OnMouseWheel(e);
        }
        /// <summary>
        /// A left click is tested against group headers first, then against item rows, so in the
        /// five pixels where a header and its first item overlap, the header wins. Any mouse button
        /// moves focus to the panel.
        /// </summary>
        void Canvas_MouseClick(object sender, MouseEventArgs e)
        {
            Select();
            Focus();
            if (e.Button == MouseButtons.Left)
            {
                bool handled = false;
                Point location = e.Location;
                if (!handled)
                {
                    foreach (ItemGroup group in groupBounds.Keys)
                    {
                        Rectangle bounds = groupBounds[group];
                        if (bounds.Contains(location))
                        {
                            // Toggling the header changes which items get rows, so the canvas must
                            // be rebuilt before the next hit test.
                            group.SetExpanded(!group.IsExpanded());
                            RedrawCanvas();
                            this.Invalidate();
                            handled = true;
                            break;
                        }
                    }
                }
                if (!handled)
                {
                    foreach (ListItem item in itemBounds.Keys)
                    {
                        if (itemBounds[item].Contains(location))
                        {
                            Rectangle iconRect;
                            Rectangle textRect;
                            Rectangle upRect;
                            Rectangle downRect;
                            Rectangle topRect;
                            // The same layout that DrawItem uses decides which button was hit.
                            // Button hit areas are active whether or not the buttons are currently
                            // drawn.
                            GetItemLayout(itemBounds[item], out iconRect, out textRect, out upRect, out downRect, out topRect);
                            if (upRect.Contains(location))
                            {
                                MoveItemUp(item);
                            }
                            else if (downRect.Contains(location))
                            {
                                MoveItemDown(item);
                            }
                            else if (topRect.Contains(location))
                            {
                                MoveItemToTop(item);
                            }
                            else
                            {
                                // The click event is raised before the selection changes. Clicking
                                // the already-selected item fires only this event and no selection
                                // change.
                                RaiseItemClicked();
                                if (!item.IsChecked())
                                {
                                    SelectItem(item);
                                }
                            }
                            // The canvas is redrawn after any item hit, even when a move did
                            // nothing because the item was already at the edge.
                            RedrawCanvas();
                            this.Invalidate();
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Keeps at most one checked item across all groups by clearing the previous one before
        /// checking the new one, then reports the change.
        /// </summary>
        void SelectItem(ListItem item)
        {
            ListItem current = GetSelectedItem();
            if (item == current)
            {
                return;
            }
            if (current != null)
            {
                current.SetChecked(false);
            }
            item.SetChecked(true);
            RaiseSelectionChanged();
        }
        /// <summary>
        /// Only the first group containing the item is changed. Single-item groups and items
        /// already first are left untouched, and no event is raised for them.
        /// </summary>
        void MoveItemToTop(ListItem item)
        {
            foreach (ItemGroup group in groups)
            {
                if (group.GetItems().Contains(item) && group.GetItems().Count > 1)
                {
                    int index = group.GetItems().IndexOf(item);
                    if (index <= 0)
                    {
                        break;
                    }
                    group.GetItems().Remove(item);
                    group.GetItems().Insert(0, item);
                    RaiseOrderChanged();
                    break;
                }
            }
        }
        /// <summary>
        /// Removing first and then inserting at index + 1 swaps the item with its next sibling:
        /// [A,B,C] moving A gives [B,C], then [B,A,C]. The last item is left in place.
        /// </summary>
        void MoveItemDown(ListItem item)
        {
            foreach (ItemGroup group in groups)
            {
                if (group.GetItems().Contains(item) && group.GetItems().Count > 1)
                {
                    int index = group.GetItems().IndexOf(item);
                    if (index >= group.GetItems().Count - 1)
                    {
                        break;
                    }
                    group.GetItems().Remove(item);
                    group.GetItems().Insert(index + 1, item);
                    RaiseOrderChanged();
                    break;
                }
            }
        }
        /// <summary>
        /// Inserting at index - 1 after the removal swaps the item with its previous sibling:
        /// [A,B,C] moving C gives [A,B], then [A,C,B]. The first item is left in place.
        /// </summary>
        void MoveItemUp(ListItem item)
        {
            foreach (ItemGroup group in groups)
            {
                if (group.GetItems().Contains(item) && group.GetItems().Count > 1)
                {
                    int index = group.GetItems().IndexOf(item);
                    if (index <= 0)
                    {
                        break;
                    }
                    group.GetItems().Remove(item);
                    group.GetItems().Insert(index - 1, item);
                    RaiseOrderChanged();
                    break;
                }
            }
        }
        /// <summary>
        /// Finds the header or item under the pointer and, for an item, which move button it is
        /// over. It sets a hand cursor only over a button, then redraws only if the hover state
        /// differs from the stored one.
        /// </summary>
        void Canvas_MouseMove(object sender, MouseEventArgs e)
        {
            Point location = e.Location;
            ItemGroup groupUnderMouse = null;
            ListItem itemUnderMouse = null;
            HitZone zone = HitZone.None;
            foreach (ItemGroup group in groupBounds.Keys)
            {
                Rectangle bounds = groupBounds[group];
                if (bounds.Contains(location))
                {
                    groupUnderMouse = group;
                    break;
                }
            }
            // Items are only checked when no header was hit, so hovering a header clears the item
            // hover and the button zone.
            if (groupUnderMouse == null)
            {
                foreach (ListItem item in itemBounds.Keys)
                {
                    if (itemBounds[item].Contains(location))
                    {
                        itemUnderMouse = item;
                        Rectangle iconRect;
                        Rectangle textRect;
                        Rectangle upRect;
                        Rectangle downRect;
                        Rectangle topRect;
                        GetItemLayout(itemBounds[item], out iconRect, out textRect, out upRect, out downRect, out topRect);
                        if (upRect.Contains(location))
                        {
                            zone = HitZone.MoveUp;
                            break;
                        }
                        else if (downRect.Contains(location))
                        {
                            zone = HitZone.MoveDown;
                            break;
                        }
                        else if (topRect.Contains(location))
                        {
                            zone = HitZone.MoveTop;
                            break;
                        }
                        // Row found with no button hit: stop scanning with zone still None.
                        break;
                    }
                }
            }
            // The cursor is assigned only when it actually changes, avoiding a property set on
            // every mouse move.
            if (zone != HitZone.None && canvas.Cursor != System.Windows.Forms.Cursors.Hand)
            {
                canvas.Cursor = System.Windows.Forms.Cursors.Hand;
            }
            else if (zone == HitZone.None && canvas.Cursor != System.Windows.Forms.Cursors.Default)
            {
                canvas.Cursor = System.Windows.Forms.Cursors.Default;
            }
            if (groupUnderMouse != hoverGroup || itemUnderMouse != hoverItem || zone != hoverZone)
            {
                hoverGroup = groupUnderMouse;
                hoverItem = itemUnderMouse;
                hoverZone = zone;
                RedrawCanvas();
            }
        }
        /// <summary>
        /// Clears the header and item hover when the pointer leaves the canvas so their highlight
        /// is removed; hoverZone is left as it was.
        /// </summary>
        void Canvas_MouseLeave(object sender, EventArgs e)
        {
            if (hoverGroup != null || hoverItem != null)
            {
                hoverGroup = null;
                hoverItem = null;
                RedrawCanvas();
            }
        }
        /// <summary>
        /// Computes an item row's sub-areas from its bounds: an icon slot at scaled 22..44 from the
        /// left, then three buttons placed leftward from the right edge, and text filling the gap.
        /// With unscaled values, a 300-wide row and 16-wide buttons give top at 269, down at 242,
        /// up at 215 and text from 44 to 215. Drawing and hit testing both rely on this.
        /// </summary>
        void GetItemLayout(Rectangle bounds, out Rectangle iconRect, out Rectangle textRect, out Rectangle upRect, out Rectangle downRect, out Rectangle topRect)
        {
            iconRect = new Rectangle(bounds.Left + global::Layout.GeometryHelper.ScaleIntToDpi(22), bounds.Top, global::Layout.GeometryHelper.ScaleIntToDpi(22), bounds.Height);
            int buttonWidth = moveUpImage.Width;
            int buttonHeight = moveUpImage.Height;
            // Centers the buttons vertically in the row.
            int buttonTop = (bounds.Height - buttonHeight) / 2 + bounds.Top;
            topRect = new Rectangle(bounds.Right - global::Layout.GeometryHelper.ScaleIntToDpi(15) - buttonWidth, buttonTop, buttonWidth, buttonHeight);
            downRect = new Rectangle(topRect.Left - global::Layout.GeometryHelper.ScaleIntToDpi(11) - buttonWidth, buttonTop, buttonWidth, buttonHeight);
            upRect = new Rectangle(downRect.Left - global::Layout.GeometryHelper.ScaleIntToDpi(11) - buttonWidth, buttonTop, buttonWidth, buttonHeight);
            textRect = new Rectangle(iconRect.Right, bounds.Top, upRect.Left - iconRect.Right, bounds.Height);
        }
        /// <summary>
        /// Ignores a group that is already present. suppressUpdate lets AddGroups add many groups
        /// and then raise one event and draw once.
        /// </summary>
        internal void AddGroup(ItemGroup group, bool suppressUpdate = false)
        {
            if (!groups.Contains(group))
            {
                groups.Add(group);
                if (!suppressUpdate)
                {
                    RaiseContentChanged();
                    RedrawCanvas();
                    // The first group replaces the placeholder text that OnPaint draws when the
                    // list is empty, so the panel itself must repaint.
                    if (groups.Count == 1)
                    {
                        Invalidate();
                    }
                }
            }
        }
        /// <summary>
        /// A null or empty list does nothing, not even an event. Otherwise the content event fires
        /// once, even if every group was already present.
        /// </summary>
        internal void AddGroups(List<ItemGroup> newGroups)
        {
            if (newGroups != null && newGroups.Count > 0)
            {
                foreach (ItemGroup group in newGroups)
                {
                    AddGroup(group, true);
                }
                RaiseContentChanged();
                RedrawCanvas();
                if (groups.Count == 1)
                {
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// A selection event is raised when the removed group held the checked item, because
        /// GetSelectedItem no longer finds it. The item itself keeps its checked flag.
        /// </summary>
        internal void RemoveGroup(ItemGroup group)
        {
            if (groups.Contains(group))
            {
                groups.Remove(group);
                if (group.HasCheckedItem())
                {
                    RaiseSelectionChanged();
                }
                RedrawCanvas();
                RaiseContentChanged();
                // With the last group gone, the panel repaints to show the placeholder.
                if (groups.Count == 0)
                {
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Row widths come from the control's size, so the bitmap and hit rectangles are rebuilt on
        /// resize.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            RedrawCanvas();
        }
        /// <summary>
        /// Sizes the canvas to the content and renders every header and expanded item into a new
        /// bitmap while rebuilding the hit rectangles. The bitmap then replaces the canvas
        /// background, and the old bitmap is disposed.
        /// </summary>
        void RedrawCanvas()
        {
            // Content height is groupHeight per group plus itemHeight per item of expanded groups.
            // For example, one expanded group of 3 and one collapsed group give 33 + 96 + 33 =
            // 162. The value is at least 1 so the bitmap is valid.
            int totalHeight = 0;
            foreach (ItemGroup group in groups)
            {
                totalHeight += groupHeight;
                if (group.IsExpanded())
                {
                    totalHeight += group.GetItems().Count * itemHeight;
                }
            }
            if (totalHeight <= 0)
            {
                totalHeight = 1;
            }
            if (groups.Count > 0)
            {
                canvas.Height = totalHeight;
                // When the content is taller than the panel, the canvas width follows the client
                // width instead of the full control width.
                if (canvas.Height > Height)
                {
                    canvas.Width = ClientRectangle.Width - 1;
                }
                else
                {
                    canvas.Width = Width - 1;
                }
            }
            else
            {
                canvas.Width = Width - 1;
                canvas.Height = totalHeight;
            }
            int width = ClientRectangle.Width;
            // With no usable width, nothing is drawn, and the previous bitmap and hit rectangles
            // stay in place.
            if (width <= 0)
            {
                return;
            }
            Bitmap bitmap = new Bitmap(width, totalHeight);
            // Drawing starts at -1. Each expanded group pulls its first item five pixels up under
            // its header. Trace: header -1..32, top 32, back to 27, items at 27, 59 and 91,
            // separator at 122, next header at 123.
            int top = -1;
            groupBounds.Clear();
            itemBounds.Clear();
            Graphics graphics = Graphics.FromImage(bitmap);
            try
            {
                foreach (ItemGroup group in groups)
                {
                    Rectangle headerRect = new Rectangle(0, top, width, groupHeight);
                    // The rectangle is stored before the five-pixel trim below, so header hit
                    // areas keep the full groupHeight.
                    groupBounds.Add(group, headerRect);
                    DrawGroupHeader(graphics, group, headerRect);
                    top += groupHeight;
                    if (group.IsExpanded() && group.GetItems().Count > 0)
                    {
                        headerRect.Height -= 5;
                        top -= 5;
                        foreach (ListItem item in group.GetItems())
                        {
                            Rectangle itemRect = new Rectangle(0, top, width, groupHeight);
                            itemBounds.Add(item, itemRect);
                            DrawItem(graphics, item, itemRect);
                            top += itemHeight;
                        }
                    }
                    Color lineColor = Color.FromArgb(241, 241, 241);
                    // Separator below each group, drawn at the group's last row or at the header
                    // bottom when collapsed.
                    graphics.DrawLine(new Pen(lineColor), headerRect.Left, top - 1, headerRect.Right, top - 1);
                }
            }
            catch
            {
            }
            finally
            {
                if (graphics != null) { graphics.Dispose(); }
            }
            // The old image is disposed only after the new one is assigned, so the canvas never
            // shows a disposed bitmap.
            Image oldImage = canvas.BackgroundImage;
            canvas.BackgroundImage = bitmap;
            if (oldImage != null)
            {
                oldImage.Dispose();
            }
        }
        /// <summary>
        /// Paints one item row: background, icon, text and, only for the hovered or checked item,
        /// the three move buttons.
        /// </summary>
        void DrawItem(Graphics graphics, ListItem item, Rectangle bounds)
        {
            bool hovered = item == hoverItem;
            bool isChecked = item.IsChecked();
            Rectangle iconRect;
            Rectangle textRect;
            Rectangle upRect;
            Rectangle downRect;
            Rectangle topRect;
            GetItemLayout(bounds, out iconRect, out textRect, out upRect, out downRect, out topRect);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Center;
            Color textColor = Color.FromArgb(66, 66, 66);
            // Checked takes precedence over hovered for the row color.
            Color background = isChecked ? Color.FromArgb(248, 197, 189) : (hovered ? Color.FromArgb(252, 228, 220) : Color.FromArgb(255, 255, 255));
            graphics.FillRectangle(new SolidBrush(background), bounds);
            if (item.GetIcon() != null)
            {
                // The icon is drawn at its natural size, centered in the icon slot.
                graphics.DrawImage(item.GetIcon(), CenterRect(iconRect, item.GetIcon().Size));
            }
            graphics.DrawString(item.Text, Font, new SolidBrush(textColor), textRect, format);
            if (hovered || isChecked)
            {
                // The hot variants are chosen from the panel-wide hoverZone.
                Image upImage = hoverZone == HitZone.MoveUp ? moveUpHotImage : moveUpImage;
                Image downImage = hoverZone == HitZone.MoveDown ? moveDownHotImage : moveDownImage;
                Image topImage = hoverZone == HitZone.MoveTop ? moveTopHotImage : moveTopImage;
                graphics.DrawImage(upImage, upRect);
                graphics.DrawImage(downImage, downRect);
                graphics.DrawImage(topImage, topRect);
            }
        }
        /// <summary>
        /// Paints a header: white background, a triangle in a scaled 23-pixel slot at the left, and
        /// the group text after it, colored differently while hovered.
        /// </summary>
        void DrawGroupHeader(Graphics graphics, ItemGroup group, Rectangle bounds)
        {
            bool hovered = group == hoverGroup;
            bool expanded = group.IsExpanded();
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Center;
            Rectangle arrowRect = new Rectangle(bounds.Left, bounds.Top, global::Layout.GeometryHelper.ScaleIntToDpi(23), bounds.Height);
            Rectangle textRect = new Rectangle(arrowRect.Right, bounds.Top, bounds.Width - arrowRect.Left, bounds.Height);
            Color background = Color.FromArgb(255, 255, 255);
            graphics.FillRectangle(new SolidBrush(background), bounds);
            GraphicsPath arrow = new GraphicsPath();
            // Shifts the triangle up one pixel and right one pixel within its slot.
            int top = arrowRect.Top - 1;
            int left = arrowRect.Left + 1;
            int width = arrowRect.Width;
            int height = arrowRect.Height;
            if (!expanded)
            {
                // Collapsed: an outlined 4x8 triangle centered in the slot, with its point at the
                // right middle.
                Size collapsedSize = new Size(global::Layout.GeometryHelper.ScaleIntToDpi(4), global::Layout.GeometryHelper.ScaleIntToDpi(8));
                arrow.AddLines(new Point[] { new Point(left + (width - collapsedSize.Width) / 2, top + (height - collapsedSize.Height) / 2), new Point(left + (width - collapsedSize.Width) / 2 + collapsedSize.Width, top + height / 2), new Point(left + (width - collapsedSize.Width) / 2, top + (height - collapsedSize.Height) / 2 + collapsedSize.Height) });
            }
            else
            {
                // Expanded: a filled 5x5 right triangle whose right angle sits at the bottom-right
                // corner.
                Size expandedSize = new Size(global::Layout.GeometryHelper.ScaleIntToDpi(5), global::Layout.GeometryHelper.ScaleIntToDpi(5));
                arrow.AddLines(new PointF[] { new Point(left + (width - expandedSize.Width) / 2 + expandedSize.Width, top + (height - expandedSize.Height) / 2), new Point(left + (width - expandedSize.Width) / 2 + expandedSize.Width, top + (height - expandedSize.Height) / 2 + expandedSize.Height), new Point(left + (width - expandedSize.Width) / 2, top + (height - expandedSize.Height) / 2 + expandedSize.Height) });
            }
            arrow.CloseAllFigures();
            Color arrowColor = Color.FromArgb(66, 66, 66);
            if (!expanded)
            {
                graphics.DrawPath(new Pen(arrowColor), arrow);
            }
            else
            {
                graphics.FillPath(new SolidBrush(arrowColor), arrow);
                graphics.DrawPath(new Pen(arrowColor), arrow);
            }
            Color textColor = hovered ? Color.FromArgb(210, 71, 38) : Color.FromArgb(66, 66, 66);
            graphics.DrawString(group.Text, Font, new SolidBrush(textColor), textRect, format);
        }
        /// <summary>
        /// The panel itself paints only the empty-list message, centered in grey using a 9-point
        /// font named from the string table. Non-empty content is shown by the canvas.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (groups.Count <= 0)
            {
                Font font = new Font(Resources3.StringTable.GetString2(65752), 9f, FontStyle.Regular, GraphicsUnit.Point);
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                e.Graphics.DrawString(Resources3.StringTable.GetString2(142838), font, new SolidBrush(Color.FromArgb(179, 179, 179)), new Rectangle(0, 0, ClientSize.Width, ClientSize.Height), format);
            }
        }
        /// <summary>
        /// Returns a rectangle of the given size centered in bounds. For example, a 16x16 image in
        /// (22,0,22,32) lands at (25,8). A larger size gives negative offsets.
        /// </summary>
        Rectangle CenterRect(Rectangle bounds, Size size)
        {
            return new Rectangle() { Y = bounds.Top + (bounds.Height - size.Height) / 2, X = bounds.Left + (bounds.Width - size.Width) / 2, Width = size.Width, Height = size.Height };
        }
        /// <summary>
        /// Handler lists behind the four notifications. Each Raise method calls them synchronously
        /// with EventArgs.Empty and does nothing when there are no handlers.
        /// </summary>
        EventHandler contentChanged;
        protected void RaiseContentChanged()
        {
            if (contentChanged != null)
            {
                contentChanged(this, EventArgs.Empty);
            }
        }
        EventHandler selectionChanged;
        protected void RaiseSelectionChanged()
        {
            if (selectionChanged != null)
            {
                selectionChanged(this, EventArgs.Empty);
            }
        }
        EventHandler itemClicked;
        protected void RaiseItemClicked()
        {
            if (itemClicked != null)
            {
                itemClicked(this, EventArgs.Empty);
            }
        }
        EventHandler orderChanged;
        protected void RaiseOrderChanged()
        {
            if (orderChanged != null)
            {
                orderChanged(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// The selection is derived each time: the first checked item in group order, or null.
        /// </summary>
        internal ListItem GetSelectedItem()
        {
            foreach (ItemGroup group in groups)
            {
                foreach (ListItem item in group.GetItems())
                {
                    if (item.IsChecked())
                    {
                        return item;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// The selection is cleared while the groups are still present, because ClearSelection
        /// finds the checked item through them. After that the group list is emptied.
        /// </summary>
        internal void ClearGroups()
        {
            ClearSelection();
            groups.Clear();
            RaiseContentChanged();
        }
        /// <summary>
        /// Returns the live list. Changes made through it raise no events and are not drawn until
        /// RefreshLayout or another redraw.
        /// </summary>
        internal List<ItemGroup> GetGroups()
        {
            return groups;
        }
        /// <summary>
        /// Sets the selection from code. Null clears it. A new item expands every group holding a
        /// checked item, which after the reset is the item's group, so the item gets a row. The
        /// list is then redrawn and scrolled to show the item.
        /// </summary>
        internal void SetSelectedItem(ListItem item)
        {
            ListItem current = GetSelectedItem();
            if (current != item)
            {
                if (current != null)
                {
                    current.SetChecked(false);
                }
                if (item != null)
                {
                    item.SetChecked(true);
                    foreach (ItemGroup group in groups)
                    {
                        foreach (ListItem child in group.GetItems())
                        {
                            if (child.IsChecked())
                            {
                                group.SetExpanded(true);
                                break;
                            }
                        }
                    }
                }
                RaiseSelectionChanged();
                RedrawCanvas();
                // The bounds exist only after the redraw above, and only if the item belongs to a
                // group in this panel.
                if (item != null && itemBounds.ContainsKey(item))
                {
                    Rectangle bounds = itemBounds[item];
                    int scroll = ScrollPosition;
                    // If the item's top is at or above the scroll position, its top is passed to
                    // GeToScrollValue. If its bottom is at or past the visible height, bottom
                    // minus height is passed instead. For example, height 200, scroll 0 and bounds
                    // 230..263 give 63.
                    if (bounds.Top - scroll <= 0)
                    {
                        GeToScrollValue(bounds.Top);
                    }
                    else if (bounds.Bottom - scroll >= Height)
                    {
                        GeToScrollValue(bounds.Bottom - Height);
                    }
                }
                Invalidate();
            }
        }
        /// <summary>
        /// Unchecks the current item and raises the selection event only when something was
        /// selected.
        /// </summary>
        void ClearSelection()
        {
            ListItem current = GetSelectedItem();
            if (current != null)
            {
                current.SetChecked(false);
                RaiseSelectionChanged();
            }
        }
        /// <summary>
        /// Adds a handler without locking. It builds the combined list from the value last read and
        /// stores it only if the field still holds that value, otherwise it retries with the newer
        /// value. The other add and remove methods use the same loop.
        /// </summary>
        public void AddContentChanged(EventHandler handler)
        {
            EventHandler current = contentChanged;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler combined = (EventHandler)Delegate.Combine(previous, handler);
                current = System.Threading.Interlocked.CompareExchange(ref contentChanged, combined, previous);
            } while (current != previous);
        }
        public void RemoveContentChanged(EventHandler handler)
        {
            EventHandler current = contentChanged;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler reduced = (EventHandler)Delegate.Remove(previous, handler);
                current = System.Threading.Interlocked.CompareExchange(ref contentChanged, reduced, previous);
            } while (current != previous);
        }
        public void AddSelectionChanged(EventHandler handler)
        {
            EventHandler current = selectionChanged;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler combined = (EventHandler)Delegate.Combine(previous, handler);
                current = System.Threading.Interlocked.CompareExchange(ref selectionChanged, combined, previous);
            } while (current != previous);
        }
        public void RemoveSelectionChanged(EventHandler handler)
        {
            EventHandler current = selectionChanged;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler reduced = (EventHandler)Delegate.Remove(previous, handler);
                current = System.Threading.Interlocked.CompareExchange(ref selectionChanged, reduced, previous);
            } while (current != previous);
        }
        public void AddItemClicked(EventHandler handler)
        {
            EventHandler current = itemClicked;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler combined = (EventHandler)Delegate.Combine(previous, handler);
                current = System.Threading.Interlocked.CompareExchange(ref itemClicked, combined, previous);
            } while (current != previous);
        }
        public void RemoveItemClicked(EventHandler handler)
        {
            EventHandler current = itemClicked;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler reduced = (EventHandler)Delegate.Remove(previous, handler);
                current = System.Threading.Interlocked.CompareExchange(ref itemClicked, reduced, previous);
            } while (current != previous);
        }
        public void AddOrderChanged(EventHandler handler)
        {
            EventHandler current = orderChanged;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler combined = (EventHandler)Delegate.Combine(previous, handler);
                current = System.Threading.Interlocked.CompareExchange(ref orderChanged, combined, previous);
            } while (current != previous);
        }
        public void RemoveOrderChanged(EventHandler handler)
        {
            EventHandler current = orderChanged;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler reduced = (EventHandler)Delegate.Remove(previous, handler);
                current = System.Threading.Interlocked.CompareExchange(ref orderChanged, reduced, previous);
            } while (current != previous);
        }
        /// <summary>
        /// For callers that changed items, order or expansion through GetGroups or the item objects
        /// directly.
        /// </summary>
        internal void RefreshLayout()
        {
            RedrawCanvas();
        }
        /// <summary>
        /// A titled group of items. It starts collapsed with an empty list, and SetItems replaces
        /// the list reference outright.
        /// </summary>
        internal class ItemGroup
        {
            List<ListItem> items;
            bool expanded;
            string text;
            public List<ListItem> GetItems()
            {
                return items;
            }
            public void SetItems(List<ListItem> value)
            {
                items = value;
            }
            public bool IsExpanded()
            {
                return expanded;
            }
            public void SetExpanded(bool value)
            {
                expanded = value;
            }
            public string Text
            {
                get
                {
                    return text;
                }
                set
                {
                    text = value;
                }
            }
            /// <summary>
            /// True when any item in this group carries the checked flag.
            /// </summary>
            internal bool HasCheckedItem()
            {
                foreach (ListItem item in items)
                {
                    if (item.IsChecked())
                    {
                        return true;
                    }
                }
                return false;
            }
            public ItemGroup()
            {
                items = new List<ListItem>();
            }
        }
        /// <summary>
        /// An entry with text, an optional icon and a caller-defined Tag. Its checked flag is the
        /// only record of the panel's selection.
        /// </summary>
        internal class ListItem
        {
            bool isChecked;
            public bool IsChecked()
            {
                return isChecked;
            }
            public void SetChecked(bool value)
            {
                isChecked = value;
            }
            string text;
            public string Text
            {
                get
                {
                    return text;
                }
                set
                {
                    text = value;
                }
            }
            Image icon;
            public Image GetIcon()
            {
                return icon;
            }
            public void SetIcon(Image value)
            {
                icon = value;
            }
            object tag;
            public object Tag
            {
                get
                {
                    return tag;
                }
                set
                {
                    tag = value;
                }
            }
        }
        /// <summary>
        /// Canvas with user painting and double buffering enabled, so swapping the background
        /// bitmap does not flicker.
        /// </summary>
        class ListCanvas : Panel
        {
            public ListCanvas()
            {
                SetStyle(ControlStyles.UserPaint, true);
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.DoubleBuffer, true);
            }
        }
    }
}
