/*
 * A scrollable vertical list control whose items are kept in an ordered list and drawn as
 * fixed-height rows. Changes to items, selection or hover are shown by calling updateUI, which
 * sizes an inner ItemCanvas to the rows, paints every row into a fresh bitmap set as the canvas
 * background, and records each row's rectangle in rePaintToolRect. Mouse handlers on the canvas
 * hit-test those recorded rectangles to track the hovered row, show its tooltip, apply Ctrl and
 * Shift selection rules in doSelect, or reorder rows, and then repaint. Changes are reported
 * through four subscribe, unsubscribe and raise groups, and internal methods add, remove, select
 * and locate items by index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using SyvoMex;
using Layout;
using App.Images;
using Resources3;
namespace ItemStrip2
{
    internal partial class ItemStripPanel : AnimVScrollPanel
    {
        /// <summary>
        /// Placeholder drawn centred by OnPaint while the list has no items; an empty value draws
        /// nothing.
        /// </summary>
        String emptyText = "";
        [System.ComponentModel.DefaultValue("")]
        public String EmptyText
        {
            get { return emptyText;  }
            set { emptyText = value; }
        }

        /// <summary>
        /// Selected items in selection order. Index 0 is the first selection: it gets the border in
        /// paintItem and is what GetFirstSelectedItem and GetSelectedIndex report. Ctrl-clicks
        /// insert at the front and Shift ranges append at the end.
        /// </summary>
        List<StripItem> selectedItems = new List<StripItem>();
        /// <summary>
        /// Display order of the rows; the reorder methods move entries here, and the next updateUI
        /// paints the rows in the new order.
        /// </summary>
        List<StripItem> items = new List<StripItem>();
        /// <summary>
        /// Row rectangle of each item in canvas coordinates, with the first row at Y 0. Entries
        /// come from the last updateUI pass that got past its early return, and all hit-testing and
        /// the GetItem methods read them.
        /// </summary>
        Dictionary<StripItem, Rectangle> rePaintToolRect = new Dictionary<StripItem, Rectangle>();
        /// <summary>
        /// Item under the mouse pointer, or null; it is drawn with the hover background and its
        /// button images.
        /// </summary>
        StripItem nearestItem;
        /// <summary>
        /// Which button of the hovered row the pointer is over, or None; paintItem uses it to pick
        /// the hover image.
        /// </summary>
        protected HoverPart hoverPart;
        /// <summary>
        /// Row height after DPI scaling; the canvas height is items.Count times this value.
        /// </summary>
        int ITEM_HEIGHT = GeometryHelper.ScaleIntToDpi(24);
        /// <summary>
        /// Normal and hover button images. The size of the Up normal image also sets every button's
        /// size in getItemRects.
        /// </summary>
        Image imgUp_Normal = ImageResources2.GetImage03();
        Image imgDown_Normal = ImageResources2.GetDownNormalImage();
        Image imgTop_Normal = ImageResources2.GetImage53();
        Image imgUp_Hover = ImageResources2.GetImage02();
        Image imgDown_Hover = ImageResources2.GetImage17();
        Image imgTop_Hover = ImageResources2.GetImage52();

        protected override void Dispose(bool disposing)
        {
            // The tooltip was created with ToolTip(components), so the container owns it and
            // disposing the container also disposes the tooltip.
            if(disposing && (components != null)){ components.Dispose(); }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip tooltip;
        ItemCanvas drawingPanel;
        /// <summary>
        /// Selectable lets the strip take focus, which the click handler requests through Select
        /// and Focus. The canvas receives all mouse input and shows the painted bitmap; its
        /// handlers hit-test the rows and re-raise events on the strip.
        /// </summary>
        public ItemStripPanel()
        {
            this.SetStyle(ControlStyles.Selectable, true);
            components = new System.ComponentModel.Container();
            tooltip = new System.Windows.Forms.ToolTip(components);
            tooltip.ShowAlways = true;
            drawingPanel = new ItemCanvas();
            // The canvas sits one pixel in from the strip's corner, and updateUI sets its width
            // one pixel less than the strip's.
            drawingPanel.Location = new System.Drawing.Point(1, 1);
            this.Controls.Add(drawingPanel);
            drawingPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(drawingPanel_MouseMove);
            drawingPanel.MouseClick += new System.Windows.Forms.MouseEventHandler(drawingPanel_MouseClick);
            drawingPanel.MouseWheel += new System.Windows.Forms.MouseEventHandler(drawingPanel_MouseWheel);
            drawingPanel.MouseLeave += new EventHandler(drawingPanel_MouseLeave);
            drawingPanel.MouseDoubleClick += new MouseEventHandler( drawingPanel_MouseDoubleClick );
            drawingPanel.MouseDown += new MouseEventHandler(drawingPanel_MouseDown);
            drawingPanel.MouseUp += new MouseEventHandler(drawingPanel_MouseUp);
            this.BorderVisible = true;
            this.BorderColor = Color.FromArgb(241, 241, 241);
        }

        protected override void  OnMouseClick(MouseEventArgs e)
        {
 	        base.OnMouseClick(e);
        }

        /// <summary>
        /// Mouse up and down on the canvas are re-raised as the strip's own events, with the canvas
        /// coordinates passed on unchanged.
        /// </summary>
        void drawingPanel_MouseUp(object sender, MouseEventArgs e)
        {
            base.OnMouseUp(e);
        }

        void drawingPanel_MouseDown(object sender, MouseEventArgs e)
        {
            base.OnMouseDown(e);
        }

        void drawingPanel_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Point pt = e.Location;
            foreach (StripItem item in rePaintToolRect.Keys)
            {
                if (rePaintToolRect[item].Contains(pt))
                {
                    //只有点击在item上触发其DoubleClick
                    //不在drawingPanel上
                    this.OnMouseDoubleClick(e);
                    return;
                }
            }
        }

        /// <summary>
        /// Wheel input over the canvas is forwarded so the strip's own wheel handling sees it.
        /// </summary>
        void drawingPanel_MouseWheel(object sender, MouseEventArgs e)
        {
            this.OnMouseWheel(e);
        }

        void drawingPanel_MouseClick(object sender, MouseEventArgs e)
        {
            // Focus is taken for a click of any button before any hit-testing.
            this.Select();
            this.Focus();

            if (e.Button == MouseButtons.Left)
            {
                bool toolClicked = false;

                Point pt = e.Location;
                if (!toolClicked)
                {
                    foreach (StripItem item in rePaintToolRect.Keys)
                    {
                        if (rePaintToolRect[item].Contains(pt))
                        {
                            Rectangle rectItemText, rectTop, rectUp, rectDown, rectItem;
                            getItemRects(rePaintToolRect[item], out rectItem, out rectItemText, out rectUp, out rectDown, out rectTop);

                            // rectUp moves the item up one place, rectDown moves it down one place
                            // and rectTop moves it to index 0. getItemRects returns these
                            // rectangles as Rectangle.Empty, which contains no point, so a row
                            // click falls through to the selection branch.
                            if (rectUp.Contains(pt)) { doUp_n(item); }
                            else if (rectDown.Contains(pt)) { doDown_one(item); }
                            else if (rectTop.Contains(pt)) { doUp_one(item); }
                            else
                            {
                                // Raised before doSelect decides anything, so it fires even when
                                // doSelect returns with the selection unchanged, for example on a
                                // click on the sole selected item.
                                RaiseSelectionChanging();
                                doSelect(item, true);
                            }

                            // Repaints after the order or selection change, because rows are drawn
                            // only from items and selectedItems.
                            updateUI();
                            RequestRedraw();
                            // Rows do not overlap, so the first hit ends the search.
                            break;
                        }
                    }
                }
            }

            // The click is re-raised on the strip for every button, after the left-button
            // handling.
            base.OnMouseClick(e);
        }

        /// <summary>
        /// Applies a click to the selection using the current modifier keys. Ctrl on an item that
        /// is already selected alongside others removes it, other Ctrl-clicks put the item first,
        /// Shift selects the index range spanning the item and every selected item, and a plain
        /// click replaces the selection. With evenItemDisabled false the Ctrl-add and Shift
        /// branches are skipped, so the item replaces the selection. SelectionChanged is raised
        /// only when the list was modified.
        /// </summary>
        void doSelect(StripItem item, bool evenItemDisabled = true)
        {
            /**
             * item为null说明不必选中哪个Item
             * **/
            if (item == null) { return; }

            /**
             * 假如只选中该item(排除所有其他item)，就不用做任何事;
             * **/
            if (selectedItems.Count == 1 && selectedItems[0] == item) { return; }

            // Modifiers come from the keyboard state at the time of the call, not from any mouse
            // event.
            bool ctrl = Control.ModifierKeys.HasFlag(Keys.Control);
            bool shift = Control.ModifierKeys.HasFlag(Keys.Shift);
            bool alreadySelected = selectedItems.Contains(item);
            bool changedSelection = false;

            if (ctrl == true && alreadySelected && selectedItems.Count > 1)
            {
                //取消选中当前item(当按下Ctrl时点击列表中已经被选中的项)
                selectedItems.Remove(item);
                changedSelection = true;
            }
            else if (evenItemDisabled && ctrl)
            {
                // Inserting at the front makes the Ctrl-clicked item the first selection, so it
                // gets the border and becomes the selected index.
                selectedItems.Insert(0, item);
                changedSelection = true;
            }
            else if (evenItemDisabled && shift)
            {//shift
                //获取已经选中项中最高和最底的位置(以便可以完整的选中中间的Item)
                int max = items.Contains(item) ? items.IndexOf(item) : 0;
                // An item missing from items counts as index 0. Example: with rows 1 and 5
                // selected, a Shift-click on row 3 gives min 1 and max 5, and rows 2, 3 and 4 are
                // appended.
                int min = max;
                foreach (StripItem item2 in selectedItems)
                {
                    int index = items.Contains(item2) ? items.IndexOf(item2) : 0;
                    if (max < index) { max = index; }
                    if (min > index) { min = index; }
                }
                // When no other item is selected, max equals min and nothing is added, so a
                // Shift-click on an empty selection leaves it empty and raises nothing.
                if (max > min)
                {
                    for (int i = min; i <= max; i++)
                    {
                        StripItem it = items[i];

                        if (!selectedItems.Contains(it))
                        {
                            //避免重复添加
                            selectedItems.Add(it);
                            changedSelection = true;
                        }
                    }
                }
            }
            else
            {
                if (selectedItems.Count > 0) { selectedItems.Clear(); }
                selectedItems.Insert(0, item);
                changedSelection = true;
            }

            if (changedSelection)
            {
                RaiseSelectionChanged();
            }
        }

        /// <summary>
        /// Moves the item to index 0, so [A,B,C] with C gives [C,A,B]. An item already first, or
        /// absent (index -1), is left alone. The method raises OrderChanged but does not repaint;
        /// the caller does that.
        /// </summary>
        void doUp_one(StripItem item)
        {
            int index = items.IndexOf(item);
            if (index > 0)
            {
                items.Remove(item);
                items.Insert(0, item);
                RaiseOrderChanged();
            }
        }
        /// <summary>
        /// Swaps the item with its lower neighbour. Removing it first shortens the list, so
        /// inserting at index + 1 places it after its old next item: [A,B,C] with A gives [B,A,C].
        /// The last item stays where it is.
        /// </summary>
        void doDown_one(StripItem item)
        {
            if (items.Contains(item))
            {
                if (items.Count > 1)
                {
                    int index = items.IndexOf(item);
                    if (index < items.Count - 1)
                    {
                        items.Remove(item);
                        items.Insert(index + 1, item);
                        RaiseOrderChanged();
                    }
                }
            }
        }
        /// <summary>
        /// Swaps the item with its upper neighbour, so [A,B,C] with C gives [A,C,B]; the first item
        /// stays where it is.
        /// </summary>
        void doUp_n(StripItem item)
        {
            if (items.Contains(item))
            {
                if (items.Count > 1)
                {
                    int index = items.IndexOf(item);
                    if (index > 0)
                    {
                        items.Remove(item);
                        items.Insert(index - 1, item);
                        RaiseOrderChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Finds the row under the pointer and the button part it is over, and shows the Hand
        /// cursor over a button. The hovered item and part are stored, the canvas repainted and the
        /// tooltip refreshed only when one of them changes, so moving within the same part does no
        /// work.
        /// </summary>
        void drawingPanel_MouseMove(object sender, MouseEventArgs e)
        {
            Point pt = e.Location;

            StripItem new_NearestItem = null;
            HoverPart new_Type = HoverPart.None;
            Rectangle rectItem, rectItemText, rectUp, rectDown, rectTop;
            foreach (StripItem item in rePaintToolRect.Keys)
            {
                if (rePaintToolRect[item].Contains(pt))
                {
                    new_NearestItem = item;
                    getItemRects(rePaintToolRect[item], out rectItem, out rectItemText, out rectUp, out rectDown, out rectTop);
                    if (rectUp.Contains(pt)) { new_Type = HoverPart.Up; }
                    else if (rectDown.Contains(pt)) { new_Type = HoverPart.Down; }
                    else if (rectTop.Contains(pt)) { new_Type = HoverPart.Top; }
                    break;
                }
            }

            #region 改变鼠标指针的样式以标识当前鼠标位置的工具按钮
            if (new_Type != HoverPart.None)
            {
                if (drawingPanel.Cursor != Cursors.Hand)
                {
                    drawingPanel.Cursor = System.Windows.Forms.Cursors.Hand;
                }
            }
            else
            {
                if (drawingPanel.Cursor != Cursors.Default)
                {
                    drawingPanel.Cursor = System.Windows.Forms.Cursors.Default;
                }
            }
            #endregion

            if (new_NearestItem != nearestItem || new_Type != hoverPart)
            {
                this.nearestItem = new_NearestItem;
                this.hoverPart = new_Type;
                updateUI();

                // The tooltip is hidden and then shown at the canvas with the new item's tip text;
                // moving off every row only hides it.
                tooltip.Hide(drawingPanel);
                if (new_NearestItem != null) { tooltip.Show(new_NearestItem.GetTooltipText(), drawingPanel); }
            }
        }

        /// <summary>
        /// Clears the hover highlight when the pointer leaves the canvas; hoverPart is not reset
        /// here.
        /// </summary>
        void drawingPanel_MouseLeave(object sender, EventArgs e)
        {
            if (nearestItem != null)
            {
                nearestItem = null;
                updateUI();
            }
        }
        #endregion


        /// <summary>
        /// Splits a row into parts: an icon column 22 scaled pixels wide starting 2 in from the
        /// left, then three buttons the size of the Up image laid out right to left and centred
        /// vertically. Top sits at the right edge less 2, and Down and Up each sit 11 further left.
        /// The text area runs from the icon column to Top's right edge. Example: a row with top 48
        /// and height 24 and 16-pixel buttons gives btnY = 48 + (24 - 16) / 2 = 52.
        /// </summary>
        void getItemRects(Rectangle rect, out Rectangle rectItem, out Rectangle rectItemText, out Rectangle rectUp, out Rectangle rectDown, out Rectangle rectTop)
        {
            rectItem = new Rectangle(rect.Left + GeometryHelper.ScaleIntToDpi(2), rect.Top, GeometryHelper.ScaleIntToDpi(22), rect.Height);
            int btnWidth = imgUp_Normal.Width;
            int btnHeight = imgUp_Normal.Height;
            int btnY = (rect.Height - btnHeight) / 2 + rect.Top;
            rectTop = new Rectangle(rect.Right - GeometryHelper.ScaleIntToDpi(2) - btnWidth, btnY, btnWidth, btnHeight);
            rectDown = new Rectangle(rectTop.Left - GeometryHelper.ScaleIntToDpi(11) - btnWidth, btnY, btnWidth, btnHeight);
            rectUp = new Rectangle(rectDown.Left - GeometryHelper.ScaleIntToDpi(11) - btnWidth, btnY, btnWidth, btnHeight);
            // The text width is taken from rectTop before the button rectangles are emptied below,
            // so the text area still runs to the row's right edge less 2.
            rectItemText = new Rectangle(rectItem.Right, rect.Top, rectTop.Right - rectItem.Right, rect.Height);
            // All three button rectangles are returned empty, so Contains tests on them fail and
            // paintItem skips drawing them.
            rectTop = Rectangle.Empty;
            rectDown = Rectangle.Empty;
            rectUp = Rectangle.Empty;
        }

        /// <summary>
        /// The canvas width and the bitmap width follow the strip's size, so every resize repaints
        /// the whole view.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            updateUI();
        }

        /// <summary>
        /// Rebuilds the whole view. It sets the canvas height to items.Count * ITEM_HEIGHT, paints
        /// every row into a new bitmap as wide as the client area, records each row rectangle,
        /// swaps the bitmap in as the canvas background and disposes the previous one. Example:
        /// three items with ITEM_HEIGHT 24 give a 72-pixel canvas with rows at Y 0, 24 and 48.
        /// </summary>
        private void updateUI()
        {
            Invalidate();
            /*
             * 绘制内部区域
             * ***/

            int panelHeight = items.Count * ITEM_HEIGHT;
            // An empty list still gets a 1-pixel canvas, which keeps the size valid and also leads
            // to the early return below.
            if (panelHeight <= 0) { panelHeight = 1; }

            if (items.Count > 0)
            {
                drawingPanel.Height = panelHeight;
                // When the canvas is taller than the strip, its width follows ClientRectangle
                // rather than the full Width.
                if (drawingPanel.Height > this.Height)
                {
                    drawingPanel.Width = ClientRectangle.Width - 1;
                }
                else
                {
                    drawingPanel.Width = this.Width - 1;
                }
            }
            else
            {
                drawingPanel.Width = this.Width - 1;
                drawingPanel.Height = panelHeight;
            }


            int width = this.ClientRectangle.Width;
            // With no items or no width this returns before rePaintToolRect is cleared, so the map
            // and the background bitmap from the previous pass stay in place.
            if (width <= 0 || panelHeight <= 1) { return; }

            Bitmap bmp = new Bitmap(width, panelHeight);
            int currTop = 0;
            // The map is emptied right before painting so that it matches the current order.
            rePaintToolRect.Clear();
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // An exception while painting ends the loop without being reported; rows painted
                // so far keep their map entries and the partly painted bitmap is still used.
                try
                {
                    foreach (StripItem item in items)
                    {
                        Rectangle rect = new Rectangle(0, currTop, width, ITEM_HEIGHT);
                        // Add throws on a duplicate key; AddItems keeps items free of duplicates.
                        rePaintToolRect.Add(item, rect);

                        paintItem(g, item, rect);

                        currTop += ITEM_HEIGHT;
                    }
                }
                catch
                {
                }
            }

            // The old background is disposed only after the new bitmap has been assigned, so the
            // canvas is never left holding a disposed image.
            Image img = drawingPanel.BackgroundImage;
            drawingPanel.BackgroundImage = bmp;
            if (img != null) { img.Dispose(); }
        }

        /// <summary>
        /// Paints one row. The background depends on state, with selected taking priority over
        /// hovered and plain white used otherwise. The icon is centred in its column, the text is
        /// left-aligned, vertically centred and not wrapped, the hovered row gets its button
        /// images, and the first selected item gets a border.
        /// </summary>
        void paintItem(Graphics g, StripItem item, Rectangle rect)
        {
            bool currItem = item == nearestItem;
            bool selected = selectedItems.Contains(item);

            Rectangle rectItem, rectItemText, rectUp, rectDown, rectTop;
            getItemRects(rect, out rectItem, out rectItemText, out rectUp, out rectDown, out rectTop);

            #region 文字排列格式
            StringFormat fmt = new StringFormat(StringFormatFlags.NoWrap);
            fmt.Alignment = StringAlignment.Near;
            fmt.LineAlignment = StringAlignment.Center;
            #endregion

            //绘制文本和背景
            Color pieceFontColor = Color.FromArgb(66, 66, 66);
            Color pieceBackgroundColor = selected ? Color.FromArgb(248, 197, 189) :
                                        currItem ? Color.FromArgb(252, 228, 220) :
                                        Color.FromArgb(255, 255, 255);
            g.FillRectangle(new SolidBrush(pieceBackgroundColor), rect);
            
            if (item.GetIcon() != null)
            {
                g.DrawImage(item.GetIcon(), getDrawImgRect(rectItem,item.GetIcon().Size));
            }

            /********** 绘制文本 **********/

            g.DrawString(item.Text, this.Font, new SolidBrush(pieceFontColor), rectItemText, fmt);

            /********** 绘制List中Item上的功能按钮 **********/
            if (currItem)
            {
                // Each button shows its hover image only when hoverPart names that button.
                Image imgUp = hoverPart == HoverPart.Up ? imgUp_Hover : imgUp_Normal;
                Image imgDown = hoverPart == HoverPart.Down ? imgDown_Hover : imgDown_Normal;
                Image imgTop = hoverPart == HoverPart.Top ? imgTop_Hover : imgTop_Normal;
                if (rectUp != Rectangle.Empty) { g.DrawImage(imgUp, rectUp); }
                if (rectDown != Rectangle.Empty) { g.DrawImage(imgDown, rectDown); }
                if (rectTop != Rectangle.Empty) { g.DrawImage(imgTop, rectTop); }
            }

            //给第一个选中的Item添加框框
            bool isFirstSelectedItem = selectedItems.IndexOf(item) == 0;
            // Width and height are reduced by 2 and 1 so the right and bottom edges stay inside
            // the row, because DrawRectangle draws one pixel beyond Width and Height.
            if (isFirstSelectedItem)
            {
                Pen pen = new Pen(Color.FromArgb(235, 176, 167));
                g.DrawRectangle(pen, new Rectangle(rect.X, rect.Y, rect.Width - 2, rect.Height - 1));
            }
        }

        /// <summary>
        /// Draws on the strip itself, behind the canvas. The canvas is 1 pixel tall when empty, so
        /// the grey 9-point placeholder shows centred in the client area while there are no items.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (items.Count <= 0 && !String.IsNullOrEmpty(emptyText))
            {
                Font fnt = new Font(StringTable.GetString2(65752), 9, FontStyle.Regular, GraphicsUnit.Point);
                StringFormat fmt = new StringFormat();
                fmt.Alignment = StringAlignment.Center;
                fmt.LineAlignment = StringAlignment.Center;
                e.Graphics.DrawString(emptyText, fnt,
                new SolidBrush(Color.FromArgb(179, 179, 179)),
                    new Rectangle(0, 0, ClientSize.Width, ClientSize.Height),
                    fmt);
            }
        }

        /// <summary>
        /// Centres an image of the given size in the area; a 16x16 icon in a 22x24 column lands 3
        /// pixels in and 4 down. An image larger than the area gets negative offsets and overflows
        /// it equally on both sides.
        /// </summary>
        private Rectangle getDrawImgRect(Rectangle paintArea,Size imgSize)
        {
            return new Rectangle()
            {
                Y = paintArea.Top + (paintArea.Height - imgSize.Height) / 2,
                X = paintArea.Left + (paintArea.Width - imgSize.Width) / 2,
                Width = imgSize.Width,
                Height = imgSize.Height
            };
        }

        
    }

    //send message
    internal partial class ItemStripPanel : AnimVScrollPanel
    {
        #region ItemsChanged

        /// <summary>
        /// Each of the four notifications is a plain delegate field with Subscribe and Unsubscribe
        /// methods and a Raise method. Raise invokes the field with this as the sender and
        /// EventArgs.Empty, and does nothing when no handler is attached.
        /// </summary>
        private EventHandler itemsChanged;

        public void SubscribeItemsChanged(EventHandler handler)
        {
            itemsChanged += handler;
        }

        public void UnsubscribeItemsChanged(EventHandler handler)
        {
            itemsChanged -= handler;
        }

        /// <summary>
        /// Raised by AddItems when the count grows, by RemoveItem and by RemoveAllItems.
        /// </summary>
        protected void RaiseItemsChanged()
        {
            if (itemsChanged != null) { itemsChanged.Invoke(this, EventArgs.Empty); }
        }

        #endregion

        #region SelectionChanged

        private EventHandler selectionChanged;

        public void SubscribeSelectionChanged(EventHandler handler)
        {
            selectionChanged += handler;
        }

        public void UnsubscribeSelectionChanged(EventHandler handler)
        {
            selectionChanged -= handler;
        }

        protected void RaiseSelectionChanged()
        {
            if (selectionChanged != null) { selectionChanged.Invoke(this, EventArgs.Empty); }
        }

        #endregion

        #region SelectionChanging

        private EventHandler selectionChanging;

        public void SubscribeSelectionChanging(EventHandler handler)
        {
            selectionChanging += handler;
        }

        public void UnsubscribeSelectionChanging(EventHandler handler)
        {
            selectionChanging -= handler;
        }

        /// <summary>
        /// Raised on a left click over a row, before doSelect runs.
        /// </summary>
        protected void RaiseSelectionChanging()
        {
            if (selectionChanging != null) { selectionChanging.Invoke(this, EventArgs.Empty); }
        }

        #endregion

        #region OrderChanged

        private EventHandler orderChanged;

        public void SubscribeOrderChanged(EventHandler handler)
        {
            orderChanged += handler;
        }

        public void UnsubscribeOrderChanged(EventHandler handler)
        {
            orderChanged -= handler;
        }

        /// <summary>
        /// Raised by the three reorder methods only when an item actually moved, before the click
        /// handler repaints.
        /// </summary>
        protected void RaiseOrderChanged()
        {
            if (orderChanged != null) { orderChanged.Invoke(this, EventArgs.Empty); }
        }

        #endregion
    }

    //universal apis
    internal partial class ItemStripPanel : AnimVScrollPanel
    {
        /// <summary>
        /// clear all items
        /// </summary>
        internal void RemoveAllItems()
        {
            // The selection is cleared first, which raises SelectionChanged while the items still
            // exist. ItemsChanged follows even if the list was already empty.
            clearSelectedItems();
            items.Clear();
            RaiseItemsChanged();
            updateUI();
        }

        /// <summary>
        /// Appends the item to the selection and repaints, leaving the rest of the selection alone.
        /// It raises no SelectionChanged and does not check that the item is in items.
        /// </summary>
        internal void AddToSelection(StripItem item)
        {
            if (!selectedItems.Contains(item))
            {
                selectedItems.Add(item);
                RequestRedraw();
            }
        }

        /// <summary>
        /// Raises SelectionChanged and repaints only when something was selected.
        /// </summary>
        private void clearSelectedItems()
        {
            if (selectedItems.Count > 0)
            {
                selectedItems.Clear();
                RaiseSelectionChanged();
                RequestRedraw();
            }
        }

        /// <summary>
        /// Appends the items not already present. Comparison uses Equals, which StripItem does not
        /// override, so it is by reference, and duplicates within its are skipped too. ItemsChanged
        /// and a repaint happen only if at least one item was added; new items start unselected.
        /// </summary>
        internal void AddItems( List<StripItem> its)
        {
            int beforeCount = items.Count;
            foreach (StripItem item in its)
            {
                if (!items.Contains(item))
                {
                    items.Add(item);
                }
            }

            if (beforeCount != items.Count)
            {
                RaiseItemsChanged();
                updateUI();
                // When the list has just gone from empty to one item, RequestRedraw runs updateUI
                // a second time.
                if (items.Count == 1)
                {
                    RequestRedraw();
                }
            }
        }

        /// <summary>
        /// Wraps the item in a list for AddItems, so adding an item already present is ignored
        /// without any event.
        /// </summary>
        internal void AddItem(StripItem item)
        {
            List<StripItem> list = new List<StripItem>();
            list.Add(item);
            AddItems(list);
        }

        /// <summary>
        /// Returns the live list, not a copy. Changes made through it skip ItemsChanged and the
        /// repaint until RequestRedraw is called.
        /// </summary>
        internal List<StripItem> GetItems()
        {
            return items;
        }

        /// <summary>
        /// Returns the live selection list; editing it raises no SelectionChanged.
        /// </summary>
        internal List<StripItem> GetSelectedItems()
        {
            return selectedItems;
        }

        internal StripItem GetFirstSelectedItem()
        {
            return selectedItems.Count > 0 ? selectedItems[0] : null;
        }

        /// <summary>
        /// Does nothing for an item not in the list. A selected item is removed from the selection
        /// first, so SelectionChanged is raised before the repaint and before ItemsChanged.
        /// </summary>
        internal void RemoveItem(StripItem item)
        {
            if (items.Contains(item))
            {
                items.Remove(item);
                if (selectedItems.Contains(item))
                {
                    selectedItems.Remove(item);
                    RaiseSelectionChanged();
                }

                updateUI();
                RaiseItemsChanged();

                if (items.Count == 0)
                {
                    RequestRedraw();
                }
            }
        }

        /// <summary>
        /// The public way to repaint; it runs the same full rebuild as updateUI.
        /// </summary>
        public void RequestRedraw()
        {
            updateUI();
        }

        /// <summary>
        /// Returns -1 when nothing is selected or when the first selected item is no longer in
        /// items; otherwise returns its current position.
        /// </summary>
        public int GetSelectedIndex()
        {
            StripItem item = this.GetFirstSelectedItem();
            if (item == null || !items.Contains(item))
            {
                return -1;
            }
            else
            {
                return items.IndexOf(item);
            }
        }

        //选中指定索引的项
        public void SetSelectedIndex(int i)
        {
            // A negative index clears the selection, and an index past the end is ignored. For a
            // row that is not selected, doSelect with false replaces the whole selection with that
            // row whatever modifier keys are down. A row already selected changes nothing: with
            // rows 1 and 2 selected, SetSelectedIndex(2) keeps both.
            bool repainted = false;
            if (i < 0)
            {
                if (selectedItems.Count > 0)
                {
                    clearSelectedItems();
                    repainted = true;
                }
            }
            else if (i < items.Count)
            {
                StripItem item = items[i];
                if (!selectedItems.Contains(item))
                {
                    doSelect(item, false);
                    repainted = true;
                }
            }


            if (repainted)
            {
                updateUI();
            }
        }

        internal void ResetSelection()
        {
            clearSelectedItems();
        }

        /// <summary>
        /// Returns the row rectangle in canvas coordinates from the last paint. The item must have
        /// been painted by updateUI, or the dictionary lookup throws KeyNotFoundException; an index
        /// out of range gives Rectangle.Empty.
        /// </summary>
        internal Rectangle GetItemBounds(int index)
        {
            if (index >= 0 && index < items.Count)
            {
                StripItem item = items[index];
                return rePaintToolRect[item];
            }
            else
            {
                return Rectangle.Empty;
            }
        }

        internal Rectangle GetItemScreenBounds(int index)
        {
            if (index >= 0 && index < items.Count)
            {
                StripItem item = items[index];
                Rectangle rt =
                rePaintToolRect[item];


                // Shifts the recorded row up by the base panel's ScrollPosition, so a row at Y 96
                // with ScrollPosition 40 comes back at Y 56.
                return new Rectangle(rt.X, rt.Y - ScrollPosition, rt.Width, rt.Height);
            }
            else
            {
                return Rectangle.Empty;
            }
        }


        /// <summary>
        /// The point is in canvas coordinates, the same ones the mouse handlers receive. Returns -1
        /// when no recorded row contains it.
        /// </summary>
        internal int GetItemIndexAt(Point pt)
        {
            foreach (StripItem item in rePaintToolRect.Keys)
            {
                if (rePaintToolRect[item].Contains(pt))
                {
                    return items.IndexOf(item);
                }
            }
            return -1;

        }

        internal int GetItemIndexAt(int x, int y)
        {
            return GetItemIndexAt(new Point(x, y));
        }


    }
}
