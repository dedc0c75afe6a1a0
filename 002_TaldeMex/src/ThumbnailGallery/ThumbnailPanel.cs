/*
 * Lays out shape items as a grid of thumbnails on a canvas and handles keyboard selection, tag
 * search, reordering and drag-and-drop out of the panel. UpdateItems derives the column and row
 * counts from the canvas width and item size. It gives each item its Bounds and a (column, row)
 * position in Location2, and keeps the counts in m_colCount and m_RealRowCount, which the Up and
 * Down keys use to move between rows. StyleChanged and OrderChanged reshape or re-sort the items,
 * and OnHittest maps canvas points to items for clicks and drags. A drag starts in HandleMouseMove
 * once the pointer leaves the rectangle recorded in HandleMouseDown; HandleQueryContinueDrag and
 * HandleGiveFeedback then move the floating DragForm owned by m_DragDropManager.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ActivityLogging;
using App.Rendering;
using DiagramShapes;
using Enums2;
using Layout;
using LibraryUi;
using SyvoMex;
using Resources3;
using SortablePanels;
using HitTesting;

namespace ThumbnailGallery
{
    internal class ThumbnailPanel : ItemSelectPanel
    {
        /// <summary>
        /// Result buffer shared by SelectByTags and FindByTags. Each search clears it first, and
        /// FindByTags returns this same instance.
        /// </summary>
        private List<GridCell> m_FindUiItems = new List<GridCell>();
        /// <summary>
        /// Supplies the floating DragForm and the screen rectangle used for the drop test. The
        /// mouse-down, mouse-up, query-continue and feedback handlers return early while it is
        /// null.
        /// </summary>
        private LibraryPanel m_DragDropManager;
        /// <summary>
        /// Column count from the last UpdateItems. When it is 1, Up and Down act like Left and
        /// Right.
        /// </summary>
        private int m_colCount = 1;
        /// <summary>
        /// Row count from the last UpdateItems, rounded up so a partly filled last row counts; the
        /// Up and Down wrap-around depends on it.
        /// </summary>
        private int m_RealRowCount = 1;

        #region 构造函数
        /// <summary>
        /// 初始化对象
        /// </summary>
        public ThumbnailPanel()
        {
            selectionMode = 1;
            // A default manager exists from construction, so the drag handlers work before
            // SetDragContext is ever called.
            m_DragDropManager = new LibraryPanel();
            //
            canvas.AllowDrop = true;
            //
            canvas.MouseDown += new MouseEventHandler(HandleMouseDown);
            // These handlers are the same set that SetDragEnabled detaches and re-attaches.
            canvas.MouseUp += new MouseEventHandler(HandleMouseUp);
            canvas.MouseMove += new MouseEventHandler(HandleMouseMove);
            canvas.QueryContinueDrag += new QueryContinueDragEventHandler(HandleQueryContinueDrag);
            canvas.GiveFeedback += new GiveFeedbackEventHandler(HandleGiveFeedback);

            // Click and double-click are attached only here, so SetDragEnabled(false) leaves them
            // active.
            canvas.MouseClick += new MouseEventHandler(HandleMouseClick);
            canvas.MouseDoubleClick += new MouseEventHandler(PicBoxMouseDoubleClick);


        }
        #endregion


        #region 重载函数
        /// <summary>
        /// 如果排列方式发生了改变，那么重新调整元素的大小和对齐方式。
        /// </summary>
        protected override void StyleChanged()
        {
            // Set before the style checks; only AlignHorizonalForm turns it back off.
            colorScheme.RequestRefreshMergeMetafile = true;
            if (itemStyle == LayoutMode.AlignVertical)
            {
                // Square cell from the smaller side: an 80x120 item becomes 80x80.
                itemSize = new Size(Math.Min(itemSize.Width, itemSize.Height), Math.Min(itemSize.Width, itemSize.Height));
                if (items.Count > 0)
                {
                    foreach(ShapeItem e in items)
                    {
                        e.HorizontalAlignment = StringAlignment.Center;
                        e.VerticalAlignment = StringAlignment.Center;
                    }
                }
            }
            else if (itemStyle == LayoutMode.AlignHorizonal)
            {
                // Keeps the smaller side as the width and doubles it for the height: 80x120
                // becomes 80x160.
                itemSize = new Size(Math.Min(itemSize.Width, itemSize.Height),2 * Math.Min(itemSize.Width, itemSize.Height));
                if (items.Count > 0)
                {
                    foreach (ShapeItem e in items)
                    {
                        e.HorizontalAlignment = StringAlignment.Center;
                        e.VerticalAlignment = StringAlignment.Center;
                    }
                }
            }
            else if (itemStyle == LayoutMode.AlignVertical2)
            {
                // Wide cell with room for text beside the image: 80x120 becomes 160x80.
                itemSize = new Size(2*Math.Min(itemSize.Width, itemSize.Height), Math.Min(itemSize.Width, itemSize.Height));
                if (items.Count > 0)
                {
                    foreach (ShapeItem e in items)
                    {
                        e.HorizontalAlignment = StringAlignment.Near;
                        e.VerticalAlignment = StringAlignment.Center;
                        e.LayoutMode = 1;
                        e.SplitRatio = 0.7f;
                    }
                }
            }
            else if (itemStyle == LayoutMode.AlignVerticalForm || itemStyle == LayoutMode.AlignHorizonalForm)
            {
                // Form styles use one full-width row: with canvas 300 and padding 5+5, the width
                // is 288.
                itemSize = new Size(canvas.Width - panelPadding.Left - panelPadding.Right - 2, itemSize.Height);
                // Row height is capped at 25; a smaller height is kept.
                if (itemSize.Height > 25)
                {
                    itemSize.Height = 25;
                }
                // The width goes negative when the canvas is narrower than the padding; it is then
                // reset to 10.
                if (itemSize.Width < 0)
                {
                    itemSize.Width = 10;
                }
                if (itemStyle == LayoutMode.AlignHorizonalForm)
                {
                    colorScheme.RequestRefreshMergeMetafile = false;
                }
                if (items.Count > 0)
                {
                    foreach (ShapeItem e in items)
                    {
                        e.HorizontalAlignment = StringAlignment.Near;
                        e.VerticalAlignment = StringAlignment.Center;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// 如果排序方式发生了改变，那么重新排序控件列表。
        /// </summary>
        protected override void OrderChanged()
        {
            if (items.Count > 0)
            {
                // The panel's sort settings are copied onto every item before items.Sort runs.
                foreach(ShapeItem e in items)
                {
                    e.SortMode = orderMode;
                    e.SortDirection = orderDirection;
                }
                items.Sort();
            }
            // Called even when the list is empty, so the layout and redraw still happen.
            RefreshItems();
        }
        #region 
        /// <summary>
        /// 如果鼠标在控件上方，延时一段时间显示控件的ToolTip提示。
        /// </summary>
        protected override void OnToolTipDisplayTimer_Tick(object a, EventArgs b)
        {
            // Shows the tooltip only when none is shown yet, tooltips are enabled and the hover
            // index is inside the list.
            if (tooltipVisible == false && hoverItemIndex != -1 && showTooltips == true && hoverItemIndex < items.Count && hoverItemIndex >= 0)
            {
                ShapeItem item = (ShapeItem)items[hoverItemIndex];
                // An item with an empty Link shows nothing, and tooltipVisible stays false, so the
                // check repeats on each tick.
                if (item.Visible == true && item.Link != null && item.Link != string.Empty)
                {
                    tooltip.SetToolTip(canvas, item.Link);
                    tooltipVisible = true;
                }
            }
        }
        #endregion

        #region UpdateItems
        /// <summary>
        /// 调整所有控件的位置、大小和行列数。
        /// </summary>
        protected override void UpdateItems()
        {
            // With no items there is nothing to lay out: the canvas is sized to the control less 6
            // scaled pixels.
            if (items.Count <= 0)
            {
                canvas.Height = Height - GeometryHelper.ScaleIntToDpi(6);
                canvas.Width = Width - GeometryHelper.ScaleIntToDpi(6);
                return;
            }

            // Two-step fallback: the canvas width first follows the control, then drops to a fixed
            // scaled minimum if the control itself is too small.
            if (canvas.Width <= 1)
            {
                canvas.Width = Width - GeometryHelper.ScaleIntToDpi(10);
            }

            if (canvas.Width <= 1)
            {
                canvas.Width = GeometryHelper.ScaleIntToDpi(10);
            }

            // Height gets the same two-step fallback as the width.
            if (canvas.Height <= 1)
            {
                canvas.Height = Height - GeometryHelper.ScaleIntToDpi(20);
            }

            if (canvas.Height <= 1)
            {
                canvas.Height = GeometryHelper.ScaleIntToDpi(20);
            }

            //
            float cellWidth = itemSize.Width + horizontalSpacing;
            // Guards the column division below against a zero cell width.
            if (cellWidth == 0)
            {
                return;
            }

            // Columns are truncated to the whole number that fits. With canvas 500,
            // spacing 10, padding 5+5 and item width 90: (500 + 10 - 10) / 100 = 5 columns. Adding
            // one spacing to the width accounts for the last column having no gap after it.
            float tmpVal = (float)(canvas.Width + horizontalSpacing - panelPadding.Left - panelPadding.Right) / cellWidth;
            int colCount = (int)tmpVal;

            // Form styles always use a single column that spans the canvas.
            if (itemStyle == LayoutMode.AlignVerticalForm || itemStyle == LayoutMode.AlignHorizonalForm)
            {
                itemSize.Width = canvas.Width - panelPadding.Left - panelPadding.Right-GeometryHelper.ScaleIntToDpi(2);
                colCount = 1;
                
            }

            m_colCount = colCount;
            // Zero columns means one item is wider than the usable canvas. This is logged and
            // layout stops, so items keep their earlier Bounds.
            if (colCount == 0)
            {
                XmlActivityLogger.GetInstance().WriteEntry(StringTable.GetString2(342262), string.Format(StringTable.GetString2(342276), canvas.Width, canvas.Height), true);
                return;
            }

            //
            float tmpVal2 = (float)items.Count / (float)colCount;
            // Rounds up: 7 items in 3 columns gives 2.33, so 3 rows.
            int rowCount = (int)tmpVal2;
            if (tmpVal2 - rowCount != 0)
            {
                rowCount++;
            }
            m_RealRowCount = rowCount;
            
            for (int i = 0; i < rowCount; i++)
            {
                for (int j = 0; j < colCount; j++)
                {
                    // Stops filling the last row once all items are placed, so it may be shorter
                    // than colCount.
                    if (i * colCount + j >= items.Count)
                    {
                        break;
                    }

                    // With item width 90, spacing 10 and left padding 5, column 2 starts at x = 2
                    // * 100 + 5 = 205.
                    int x = j * (itemSize.Width + horizontalSpacing) + panelPadding.Left;
                    int y = i * (itemSize.Height + verticalSpacing) + panelPadding.Top;
                    items[i * colCount + j].Bounds = new Rectangle(x, y, itemSize.Width, itemSize.Height);
                    // Location2 holds (column, row), which SelectUiItemUpPos and
                    // SelectUiItemDownPos read to find the neighbour in the next row.
                    items[i * colCount + j].Location2 = new Point(j, i);
                }
            }

            //
            int tmpHeight = rowCount * (itemSize.Height + verticalSpacing) + panelPadding.Top + panelPadding.Bottom;
            // The canvas height only grows here, so all rows are reachable by scrolling.
            if (tmpHeight > canvas.Height)
            {
                canvas.Height = rowCount * (itemSize.Height + verticalSpacing) + panelPadding.Top + panelPadding.Bottom;
            }

            // When the vertical scrollbar is shown, 18 scaled pixels are reserved beside the
            // canvas.
            if (VScroll == true)
            {
                canvas.Width = Width - GeometryHelper.ScaleIntToDpi(18);
            }
            else
            {
                canvas.Width = Width - GeometryHelper.ScaleIntToDpi(1);
            }

            //
            if (itemStyle == LayoutMode.AlignVerticalForm || itemStyle == LayoutMode.AlignHorizonalForm)
            {
                // Recomputed for the new canvas width. Bounds were already set with the old width,
                // so the new width takes effect at the next layout.
                itemSize.Width = canvas.Width - panelPadding.Left - panelPadding.Right - GeometryHelper.ScaleIntToDpi(2);
            }

        }
        #endregion

        /// <summary>
        /// 处理某个控件的单击事件，触发它内部特定的已定义事件（如果有）。
        /// </summary>
        protected override void ClickItem(GridCell a)
        {
            ((ShapeItem)a).OnClick(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            return;
        }

        #region OnHittest
        /// <summary>
        /// 返回控件列表内给定的点内最重要的元素。
        /// </summary>
        protected override HitTestResult OnHittest(Point a)
        {
            //
            if (items.Count > 0)
            {
                // The first item in list order whose enlarged bounds contain the point wins.
                // Inflate(2, 4) grows each side, so (10,10,90,90) tests as (8,6,94,98).
                foreach (ShapeItem item in items)
                {
                    Rectangle rc = item.Bounds;
                    rc.Inflate(new Size(2, 4));
                    if (rc.Contains(a) == true)
                    {
                        // Hits on the text area report Expand. Hits elsewhere in the cell report
                        // Item.
                        rc = item.TextBounds;
                        rc.Inflate(new Size(2, 4));
                        if (rc.Contains(a) == true)
                        {
                            return new HitTestResult(items.IndexOf(item), HitArea.Expand, item);
                        }
                        return new HitTestResult(items.IndexOf(item), HitArea.Item, item);
                    }
                }
            }
            // A miss gives index -1, area None and a null item; callers check Area before casting
            // Item.
            return new HitTestResult(-1, HitArea.None, null);
        }
        #endregion

        #region （系统事件）处理键盘按下的事件
        /// <summary>
        /// 处理键盘按下的事件
        /// </summary>
        protected override void onKeyDown(object a, KeyEventArgs b)
        {
            // KeyData includes modifiers, so Shift+Left and the like match none of these branches.
            if (b.KeyData == Keys.Left)
            {
                SelectPrevious();
            }
            else if (b.KeyData == Keys.Right)
            {
                SelectNext();
            }
            else if (b.KeyData == Keys.Home)
            {
                SelectFirst();
            }
            else if (b.KeyData == Keys.End)
            {
                SelectLast();
            }
            else if (b.KeyData == Keys.Up)
            {
                // In a single column, Up and Down just step through the list.
                if (m_colCount == 1)
                {
                    SelectPrevious();
                }
                else
                {
                    SelectUiItemUpPos();
                }
            }
            else if (b.KeyData == Keys.Down)
            {
                if (m_colCount == 1)
                {
                    SelectNext();
                }
                else
                {
                    SelectUiItemDownPos();
                }
            }
        }
        #endregion

        /// <summary>
        /// 按照给定向上方向选择下一个控件，并触发相关事件
        /// </summary>
        private void SelectUiItemUpPos()
        {
            if (items.Count > 0)
            {
                // With nothing selected, Up selects the first item instead of moving.
                if (selectedItems.Count <= 0)
                {
                    SelectFirst();
                    return;
                }

                // With one item or one row, Up does nothing.
                if (items.Count > 1 && m_RealRowCount > 1)
                {
                    // Only the first selected item's grid position from the last layout is used.
                    int nRow = selectedItems[0].Location2.Y;
                    if (nRow == 0)
                    {
                        // From the top row, Up wraps to the same column in the last row and clamps
                        // to the final item if that row is short. With 7 items in 3 columns,
                        // column 2 gives 2 * 3 + 2 = 8, clamped to 6.
                        int nPos = (m_RealRowCount - 1) * m_colCount + selectedItems[0].Location2.X;
                        if (nPos >= items.Count)
                        {
                            nPos = items.Count - 1;
                        }
                        SelectIndex(nPos);
                    }
                    else
                    {
                        // Otherwise Up moves to the same column one row higher.
                        int nPos = (nRow - 1) * m_colCount + selectedItems[0].Location2.X;
                        if (nPos >= items.Count)
                        {
                            nPos = items.Count - 1;
                        }
                        SelectIndex(nPos);
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// 按照给定向下方向选择下一个控件，并触发相关事件
        /// </summary>
        private void SelectUiItemDownPos()
        {
            if (items.Count > 0)
            {
                // With nothing selected, Down selects the first item.
                if (selectedItems.Count <= 0)
                {
                    SelectFirst();
                    return;
                }

                if (items.Count > 1 && m_RealRowCount > 1)
                {
                    int nRow = selectedItems[0].Location2.Y;
                    // From the bottom row, Down wraps to the same column in the top row, whose
                    // index equals the column.
                    if (nRow == m_RealRowCount - 1)
                    {
                        int nPos = selectedItems[0].Location2.X;
                        SelectIndex(nPos);
                    }
                    else
                    {
                        // Same column one row down, clamped if the next row is short. With 7 items
                        // in 3 columns, (2,1) gives 2 * 3 + 2 = 8, which becomes 6.
                        int nPos = (nRow + 1) * m_colCount + selectedItems[0].Location2.X;
                        if (nPos >= items.Count)
                        {
                            nPos = items.Count - 1;
                        }
                        SelectIndex(nPos);
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// 设置拖放时使用的面板
        /// </summary>
        public void SetDragContext(LibraryPanel a)
        {
            // Passing null turns off the drag handling in the handlers below through their early
            // returns.
            m_DragDropManager = a;
            return;
        }

        /// <summary>
        /// 添加一个控件
        /// </summary>
        public void AddItem(ShapeItem a)
        {
            // The item learns its host before layout. Adding the same item twice lists it twice.
            items.Add(a);
            a.HostControl = this;
            RefreshItems();
            return;
        }

        /// <summary>
        /// 删除一个控件
        /// </summary>
        public void RemoveItem(ShapeItem a)
        {
            // The item is also dropped from the selection and focus so neither keeps a removed
            // item. An item not in the list changes nothing but still triggers a refresh.
            items.Remove(a);
            if (selectedItems.IndexOf(a) != -1)
            {
                selectedItems.Remove(a);
            }

            if (a == focusedItem)
            {
                focusedItem = null;
            }

            RefreshItems();
            return;
        }

        /// <summary>
        /// 选择一个控件
        /// </summary>
        public bool TrySelectIndex(int a, bool b)
        {
            // Success means the base selection call returned a non-negative result.
            return SelectAt(a, b, true) >= 0;
        }

        /// <summary>
        /// 选择一个控件
        /// </summary> 
        public bool TrySelectItem(ShapeItem a, bool b)
        {
            return ApplyItemSelection(a, b, true, true) >= 0;
        }

        /// <summary>
        /// 重新绘制控件列表
        /// </summary>
        public void RefreshSelection()
        {
            // Redraws only; positions are not recomputed.
            RenderToImage();
        }

        #region MoveItemTo (控件序号位置变换指令)
        /// <summary>
        /// 把指定的控件移动到给定的位置
        /// </summary>
        public void MoveItemTo(ShapeItem a, int b)
        {
            // Swaps the two items rather than shifting the items between them: [A,B,C,D] with (A,
            // 2) becomes [C,B,A,D]. A missing item, the same index or an out-of-range target is
            // ignored.
            if (items.Count <= 1)
            {
                return;
            }

            int Index = items.IndexOf(a);
            if (Index != -1 && Index != b && b >= 0 && b < items.Count)
            {
                items[Index] = items[b];
                items[b] = a;
                RefreshItems();
            }
            return;
        }

        /// <summary>
        /// 指定的控件往后移动一步
        /// </summary>
        public void MoveItemNext(ShapeItem a)
        {
            if (items.Count <= 1)
            {
                return;
            }

            int Index = items.IndexOf(a);
            if (Index != -1)
            {
                int TargetIndex = 0;
                // The last item's target becomes 0, so it swaps with the first: [A,B,C] with C
                // becomes [C,B,A].
                if (Index < items.Count - 1)
                {
                    TargetIndex = Index + 1;
                }
                MoveItemTo(a, TargetIndex);
            }
            return;
        }

        /// <summary>
        /// 指定的控件往前移动一步
        /// </summary>
        public void MoveUiItemPreStep(ShapeItem a)
        {
            if (items.Count <= 1)
            {
                return;
            }

            int Index = items.IndexOf(a);
            if (Index != -1)
            {
                int TargetIndex = 0;
                // The first item's target stays 0, equal to its own index, so MoveItemTo ignores
                // it and nothing moves.
                if (Index > 0)
                {
                    TargetIndex = Index - 1;
                }
                MoveItemTo(a, TargetIndex);
            }
            return;
        }
        #endregion

        #region SelectByTags (批量选择元素指令)
        /// <summary>
        /// 批量选择元素
        /// </summary>
        public int SelectByTags(string a)
        {
            // Comma-separated terms are not trimmed, so "a, b" searches for " b" with the leading
            // space.
            string[] b = a.Split(',');
            if (b.Length > 0)
            {
                m_FindUiItems.Clear();
                if (items.Count > 0)
                {
                    foreach (ShapeItem item in items)
                    {
                        foreach (string tmp in b)
                        {
                            // Case-sensitive substring test on Text. The break adds each item at
                            // most once, however many terms it matches.
                            if (item.Text.Contains(tmp) == true)
                            {
                                m_FindUiItems.Add(item);
                                break;
                            }
                        }
                    }
                }
                if (m_FindUiItems.Count > 0)
                {
                    // The first match is passed true and the rest false. All items are applied
                    // before a single redraw, and the match count is returned.
                    ApplyItemSelection(m_FindUiItems[0], true, true, true);
                    for (int i = 1; i < m_FindUiItems.Count; i++)
                    {
                        ApplyItemSelection(m_FindUiItems[i], false, true, true);
                    }
                    RenderToImage();
                    return m_FindUiItems.Count;
                }
            }
            return 0;
        }

        /// <summary>
        /// 批量查找元素
        /// </summary>
        public List<GridCell> FindByTags(string a)
        {
            string[] b = a.Split(',');
            if (b.Length > 0)
            {
                m_FindUiItems.Clear();
                if (items.Count > 0)
                {
                    foreach (ShapeItem item in items)
                    {
                        foreach (string tmp in b)
                        {
                            if (item.Text.Contains(tmp) == true)
                            {
                                m_FindUiItems.Add(item);
                                break;
                            }
                        }
                    }
                }
                if (m_FindUiItems.Count > 0)
                {
                    // Returns the shared buffer itself, so a later search clears it under the
                    // caller. Keep a copy if it must last. With no match, a new empty list is
                    // returned.
                    return m_FindUiItems;
                }
            }
            return new List<GridCell>();
        }
        #endregion

        #region SetDragEnabled (允许拖动指令)
        /// <summary>
        /// 设置是否允许拖动控件
        /// </summary>
        public void SetDragEnabled(bool a)
        {
            if (a == true)
            {
                canvas.AllowDrop = true;
                // Any earlier set of handlers, such as the constructor's, is removed first, so
                // only one set stays attached.
                canvas.MouseDown -= new MouseEventHandler(HandleMouseDown);
                canvas.MouseUp -= new MouseEventHandler(HandleMouseUp);
                canvas.MouseMove -= new MouseEventHandler(HandleMouseMove);
                canvas.QueryContinueDrag -= new QueryContinueDragEventHandler(HandleQueryContinueDrag);
                canvas.GiveFeedback -= new GiveFeedbackEventHandler(HandleGiveFeedback);
                canvas.MouseDown += new MouseEventHandler(HandleMouseDown);
                canvas.MouseUp += new MouseEventHandler(HandleMouseUp);
                canvas.MouseMove += new MouseEventHandler(HandleMouseMove);
                canvas.QueryContinueDrag += new QueryContinueDragEventHandler(HandleQueryContinueDrag);
                canvas.GiveFeedback += new GiveFeedbackEventHandler(HandleGiveFeedback);
            }
            else
            {
                // Drops are refused and the drag handlers detached. Click and double-click still
                // work.
                canvas.AllowDrop = false;
                canvas.MouseDown -= new MouseEventHandler(HandleMouseDown);
                canvas.MouseUp -= new MouseEventHandler(HandleMouseUp);
                canvas.MouseMove -= new MouseEventHandler(HandleMouseMove);
                canvas.QueryContinueDrag -= new QueryContinueDragEventHandler(HandleQueryContinueDrag);
                canvas.GiveFeedback -= new GiveFeedbackEventHandler(HandleGiveFeedback);
            }
        }
        #endregion

        #region ToClientPoint (坐标转换指令)
        /// <summary>
        /// 屏幕坐标系到控件坐标系的转换
        /// </summary>
        public Point ToClientPoint(Point a)
        {
            // Converts screen coordinates into the canvas coordinates that item Bounds and
            // OnHittest use.
            return canvas.PointToClient(a);
        }
        #endregion

        #region 处理鼠标单击、双击、按下和弹起的事件
        /// <summary>
        /// 处理【鼠标单击】的事件
        /// </summary>
        public void HandleMouseClick(object a, MouseEventArgs b)
        {
            // The hit is stored in currentHit, which the drag handlers read later.
            currentHit = OnHittest(b.Location);
            if (currentHit.Area != HitArea.None)
            {
                // A hit on the text area raises the item's double-click and then its click; a hit
                // elsewhere raises only the click.
                if (currentHit.Area == HitArea.Expand)
                {
                    ((ShapeItem)(currentHit.Item)).OnDoubleClick(b);
                }
                ((ShapeItem)(currentHit.Item)).OnClick(b);
            }
        }


        /// <summary>
        /// 处理【鼠标双击】的事件
        /// </summary>
        private void PicBoxMouseDoubleClick(object a, MouseEventArgs b)
        {
            // A double-click over an item is passed to the item's OnMouseUp.
            currentHit = OnHittest(b.Location);
            if (currentHit.Area != HitArea.None)
            {
                ((ShapeItem)(currentHit.Item)).OnMouseUp(b);
            }
        }

        /// <summary>
        /// 处理【鼠标按下】的事件
        /// </summary>
        public void RaiseItemMouseDown(MouseEventArgs a)
        {
            OnMouseDown(null, a);
        }

        /// <summary>
        /// 处理【鼠标按下】的事件
        /// </summary>
        public void HandleMouseDown(object a, MouseEventArgs b)
        {
            if (m_DragDropManager == null)
            {
                return;
            }

            // Hides any drag form left visible from an earlier drag.
            if (m_DragDropManager != null && m_DragDropManager.DragForm != null)
            {
                m_DragDropManager.DragForm.Hide();
            }

            Size sz = SystemInformation.DragSize;
            // Drag threshold centred on the press point: with DragSize 4x4 at (100,50) it is
            // (98,48,4,4). A drag starts only after the pointer leaves it.
            lastBounds = new Rectangle(new Point(b.X - sz.Width / 2, b.Y - sz.Height / 2), sz);
        }


        /// <summary>
        /// 处理【鼠标移动】的事件
        /// </summary>
        public void HandleMouseMove(object a, MouseEventArgs b)
        {
            if ((b.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                currentHit = OnHittest(b.Location);
                // lastBounds is Empty after mouse-up, so moving without a press that began here
                // never starts a drag.
                if (lastBounds != Rectangle.Empty && !lastBounds.Contains(b.X, b.Y))
                {
                    if (currentHit.Area != HitArea.None)
                    {
                        this.Cursor = Cursors.Hand;

                        // A drag starts only when the sender is a PictureBox.
                        PictureBox pic = a as PictureBox;
                        if (pic != null)
                        {
                            // The drag form is created on first use.
                            if (m_DragDropManager != null && m_DragDropManager.DragForm == null)
                            {
                                m_DragDropManager.DragForm = new DragForm();
                            }

                            // Size and image load only while UpdateState is true. A drop sets it
                            // and Continue or feedback clears it, so the image loads once per
                            // drag.
                            if (m_DragDropManager != null && m_DragDropManager.DragForm.UpdateState == true)
                            {
                                m_DragDropManager.DragForm.Size = currentHit.Item.Bounds.Size;
                                m_DragDropManager.DragForm.putImage(((ShapeItem)(currentHit.Item)).Icon);
                            }

                            ((ShapeItem)currentHit.Item).StartDrageShape();
                            // DoDragDrop does not return until the drag ends; the query-continue
                            // and feedback events run meanwhile.
                            pic.DoDragDrop(new DataObject(StringTable.GetString2(342302), null), DragDropEffects.All);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 处理【鼠标弹起】的事件
        /// </summary>
        public void HandleMouseUp(object a, MouseEventArgs b)
        {
            if (m_DragDropManager == null)
            {
                return;
            }

            if (m_DragDropManager.DragForm != null)
            {
                m_DragDropManager.DragForm.Hide();
            }

            // Clearing the threshold ensures later moves without a new press do not drag.
            lastBounds = Rectangle.Empty;
            this.Cursor = Cursors.Default;
        }
        #endregion

        #region 处理拖动时继续查询的事件
        /// <summary>
        /// 处理【拖动时继续查询】的事件
        /// </summary>
        public void HandleQueryContinueDrag(object a, QueryContinueDragEventArgs b)
        {
            if (m_DragDropManager == null)
            {
                return;
            }

            if (b.Action == DragAction.Drop)
            {
                // On drop the form is hidden and UpdateState set, so the next drag reloads the
                // size and image.
                m_DragDropManager.DragForm.Hide();
                m_DragDropManager.DragForm.UpdateState = true;

                if (m_DragDropManager.Parent != null)
                {
                    // The manager's bounds in screen coordinates. A drop whose drag-form top-left
                    // lies outside them runs DoShape on the dragged item.
                    Rectangle rect = new Rectangle(m_DragDropManager.Parent.PointToScreen(m_DragDropManager.Location), m_DragDropManager.Size);
                    if (!rect.Contains(m_DragDropManager.DragForm.Location))
                    {
                        ((ShapeItem)(currentHit.Item)).DoShape();
                    }
                }

                // Mouse state and cursor are reset after the drop, and the canvas is redrawn only
                // when the last hit was an item.
                isMouseDown = false;

                if (currentHit != null && currentHit.Area != HitArea.None)
                {
                    RenderToImage();
                }
                SetCursorForArea(currentHit.Area);
            }
            else if (b.Action == DragAction.Cancel)
            {
                // A cancelled drag returns without touching the drag form.
                return;
            }
            else if (b.Action == DragAction.Continue)
            {
                Point currentPos = Cursor.Position;
                // Centres the form on the cursor: an 80x60 form at (500,300) goes to (460,270).
                m_DragDropManager.DragForm.Location = new Point(currentPos.X - m_DragDropManager.DragForm.Width / 2, currentPos.Y - m_DragDropManager.DragForm.Height / 2);
                m_DragDropManager.DragForm.UpdateState = false;
                m_DragDropManager.DragForm.Show();
            }
        }
        #endregion



        #region HandleGiveFeedback
        /// <summary>
        /// 拖动过程中让拖动窗口跟随鼠标
        /// </summary>
        public void HandleGiveFeedback(object a, GiveFeedbackEventArgs b)
        {
            if (m_DragDropManager == null)
            {
                return;
            }

            Point currentPos = Cursor.Position;
            // Repositions the form on each feedback event just as Continue does, so it follows the
            // pointer throughout the drag.
            m_DragDropManager.DragForm.Location = new Point(currentPos.X - m_DragDropManager.DragForm.Width / 2, currentPos.Y - m_DragDropManager.DragForm.Height / 2);
            m_DragDropManager.DragForm.UpdateState = false;
            m_DragDropManager.DragForm.Show();
        }
        #endregion


    }
}
