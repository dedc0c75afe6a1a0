/*
 * Owner-draws a CheckedListBox in which each row's background and text colors depend on whether
 * the row is selected, and shows a tooltip for LabeledItemBase rows once the pointer rests on one
 * for the system hover time. Pressing Ctrl, Shift or Alt with Up, Down, Home or End swaps the
 * selected item with another row and raises ItemMove. A Shift+left-click checks a contiguous range
 * of rows. The mouse-move, mouse-leave and timer handlers share hoverIndex, isHovering and
 * toolTipShown. The keyboard path and the mouse path both go through SwapItems and CheckRange.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CheckedListControls
{
    internal partial class ColoredCheckedListBox : CheckedListBox
    {
        /// <summary>
        /// The setter only stores the color and does not invalidate, so the new color appears at
        /// the next redraw. The same holds for the other color properties.
        /// </summary>
        [Description("选中项颜色")]
        [Category("ListItem")]
        public Color SelectedBackColor
        {
            get
            {
                return selectedBackColor;
            }
            set
            {
                selectedBackColor = value;
            }
        }
        /// <summary>
        /// Row under the pointer when hovering began or last changed; the timer tick reads it to
        /// choose the tooltip text.
        /// </summary>
        private int hoverIndex =
            0;

        /// <summary>
        /// Raised after a keyboard reorder, carrying the direction the selected item moved.
        /// </summary>
        internal delegate void ItemMoveHandler(
            object sender,
            MoveDirection move);

        private bool isHovering = false;

        /// <summary>
        /// Set once a tooltip has been assigned for hoverIndex, so later ticks leave it alone until
        /// the pointer changes rows.
        /// </summary>
        private bool toolTipShown = false;

        /// <summary>
        /// Its interval and Tick handler are set in the constructor, which also replaces this
        /// instance.
        /// </summary>
        private Timer hoverTimer = new Timer();

        private ToolTip toolTip;

        /// <summary>
        /// DrawListItem reads these fields directly, so writing them or the matching properties has
        /// the same effect.
        /// </summary>
        public Color selectedBackColor = Color.Gray;

        public Color itemBackColor = Color.White;

        public Color selectedTextColor = Color.Red;

        private Color itemTextColor = Color.Black;

        /// <summary>
        /// When true, DrawListItem casts every item to ValueItem and draws its StrText, so every
        /// item must then be a ValueItem.
        /// </summary>
        private bool complexItems = false;

        [Category("ListItem")]
        [Description("条目颜色")]
        public Color ItemBackColor
        {
            get
            {
                return itemBackColor;
            }
            set
            {
                itemBackColor = value;
            }
        }

        [Category("ListItem")]
        [Description("选中项文本颜色")]
        public Color SelectedTextColor
        {
            get
            {
                return selectedTextColor;
            }
            set
            {
                selectedTextColor = value;
            }
        }

        [Category("ListItem")]
        [Description("条目颜色")]
        public Color ItemTextColor
        {
            get
            {
                return itemTextColor;
            }
            set
            {
                itemTextColor = value;
            }
        }

        [Category("ListItem")]
        [Description("开启复杂条目")]
        public bool ComplexItems
        {
            get
            {
                return complexItems;
            }
            set
            {
                complexItems = value;
            }
        }

        private event ItemMoveHandler itemMove;

        /// <summary>
        /// Custom accessors store subscribers in the private itemMove field, which lets
        /// HandleKeyDown check it for null and invoke it directly.
        /// </summary>
        public event ItemMoveHandler ItemMove
        {
            add
            {
                itemMove = (ItemMoveHandler)
                System.Delegate.Combine(itemMove, value);
            }
            remove
            {
                itemMove = (ItemMoveHandler)
                System.Delegate.Remove(itemMove, value);
            }
        }

        private event EventHandler<MouseEventArgs> itemDoubleClick;

        public event EventHandler<MouseEventArgs> ItemDoubleClick
        {
            add
            {
                itemDoubleClick = (EventHandler<MouseEventArgs>)
                System.Delegate.Combine(itemDoubleClick, value);
            }
            remove
            {
                itemDoubleClick = (EventHandler<MouseEventArgs>)
                System.Delegate.Remove(itemDoubleClick, value);
            }
        }

        /// <summary>
        /// Wires mouse, keyboard and draw handlers to this control's own events.
        /// </summary>
        public ColoredCheckedListBox()
        {
            this.MouseMove += new
                MouseEventHandler(OnItemMouseMove);
            this.MouseLeave += new
                EventHandler(OnItemMouseLeave);
            this.Click += new
                EventHandler(OnItemClick);
            this.MouseDoubleClick += new
                MouseEventHandler(OnItemMouseDoubleClick);
            this.MouseClick += new
                MouseEventHandler(OnItemMouseClick);

            // OwnerDrawFixed is what makes DrawItem fire for each row at a fixed height, so
            // DrawListItem does all the row painting.
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.DrawItem += new
                DrawItemEventHandler(DrawListItem);

            this.KeyDown += new
                KeyEventHandler(HandleKeyDown);

            isHovering = false;
            toolTipShown = false;

            hoverTimer = new Timer();
            toolTip = new ToolTip();

            // A 3D border is swapped for a single-line one.
            if (
                this.BorderStyle == BorderStyle.Fixed3D)
            {
                this.BorderStyle = BorderStyle.FixedSingle;
            }

            hoverTimer.Interval =
                SystemInformation.MouseHoverTime;
            hoverTimer.Tick += new
                EventHandler(OnHoverTimerTick);

            // Double buffering keeps the frequent Refresh calls from flickering.
            this.SetStyle(
                ControlStyles.ResizeRedraw |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer,
                true);
        }

        /// <summary>
        /// Hit-tests the current cursor position converted to client coordinates. Handlers receive
        /// the clicked item object as sender, not the control.
        /// </summary>
        private void OnItemMouseDoubleClick(object sender, MouseEventArgs e)
        {
            Point point = Cursor.Position;
            point = PointToClient(point);

            int index = IndexFromPoint(point);

            if (index != -1)
            {
                if (itemDoubleClick != null)
                {
                    itemDoubleClick(Items[index], e);
                }
            }
        }

        /// <summary>
        /// If the pointer is off every row, the tooltip is hidden and the hover state is reset.
        /// Entering a row from the non-hover state records it and starts the timer. Moving to a
        /// different row restarts the timer and hides the tooltip. Moving within the same row
        /// changes nothing.
        /// </summary>
        private void OnItemMouseMove(object sender, MouseEventArgs e)
        {
            Point point = Cursor.Position;
            point = PointToClient(point);

            int index = IndexFromPoint(point);

            if (index == -1)
            {
                toolTip.Hide(this);

                isHovering = false;
                toolTipShown = false;

                hoverTimer.Stop();
                return;
            }

            if (!isHovering)
            {
                hoverIndex = index;

                isHovering = true;

                hoverTimer.Start();
            }
            else
            {
                if (index != hoverIndex)
                {
                    hoverIndex = index;
                    hoverTimer.Stop();
                    hoverTimer.Start();

                    toolTip.Hide(this);

                    toolTipShown = false;
                }
            }
        }

        /// <summary>
        /// Clears the hover flags and stops the timer, so the next entry starts a fresh hover
        /// delay.
        /// </summary>
        private void OnItemMouseLeave(object sender, EventArgs e)
        {
            isHovering = false;
            toolTipShown = false;

            hoverTimer.Stop();
        }

        /// <summary>
        /// Forces an immediate repaint so the selection colors follow the click.
        /// </summary>
        private void OnItemClick(object sender, EventArgs e)
        {
            this.Refresh();
        }

        /// <summary>
        /// The timer is not stopped here, so it keeps ticking while the pointer stays on a row. For
        /// a non-LabeledItemBase row, toolTipShown stays false and each tick repeats the check. The
        /// Count test guards against rows removed since hovering began.
        /// </summary>
        private void OnHoverTimerTick(object sender, EventArgs e)
        {
            if (!toolTipShown)
            {
                if (hoverIndex != -1)
                {
                    if (hoverIndex < Items.Count)
                    {
                        var labeledItem =
                            Items[hoverIndex] as
                            LabeledListItems.LabeledItemBase;

                        if (labeledItem != null)
                        {
                            toolTip.SetToolTip(
                                this,
                                labeledItem.GetDisplayText());

                            toolTipShown = true;
                        }
                    }
                }
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
        }

        private void DrawListItem(
            object sender,
            DrawItemEventArgs e)
        {
            // DrawItem can arrive with index -1, for example when the list is empty and has focus.
            if (Items.Count == 0 ||
                e.Index < 0)
            {
                return;
            }

            string text = (sender as ListBox).Items[e.Index].ToString();
            if (ComplexItems)
            {
                var item =
                    (AnimationModels.ValueItem)
                    ((ListBox)sender).Items[e.Index];
                text = item.StrText;
            }

            // EllipsisWord trims long text at a word boundary with an ellipsis, NoWrap keeps it on
            // one line, and Center aligns it vertically within the row.
            var format =
                new StringFormat();


            format.Trimming =
                StringTrimming.EllipsisWord;
            format.FormatFlags =
                StringFormatFlags.NoWrap |
                StringFormatFlags.NoClip;
            format.LineAlignment =
                StringAlignment.Center;


            // The fills below cover e.Bounds completely, replacing the system highlight with the
            // configured colors.
            e.DrawBackground();

            // Membership in SelectedIndices decides the color pair, so every selected row in a
            // multi-select list is colored.
            if (
                Items.Count > 0 &&
                SelectedIndices.IndexOf(e.Index) != -1)
            {
                e.Graphics.FillRectangle(
                    new SolidBrush(selectedBackColor),
                    e.Bounds);

                e.Graphics.DrawString(
                    text,
                    e.Font,
                    new SolidBrush(selectedTextColor),
                    e.Bounds,
                    format);
            }
            else
            {
                e.Graphics.FillRectangle(
                    new SolidBrush(itemBackColor),
                    e.Bounds);

                e.Graphics.DrawString(
                    text,
                    e.Font,
                    new SolidBrush(itemTextColor),
                    e.Bounds,
                    format);
            }

            e.DrawFocusRectangle();

            // Draws a one-pixel frame around the whole client area on every item draw. With a
            // 200-pixel-wide client, the width argument is 199, because DrawRectangle includes the
            // right and bottom edge pixels.
            e.Graphics.DrawRectangle(
                new Pen(Color.DarkGray),
                0,
                0,
                this.ClientSize.Width - 1,
                this.ClientSize.Height - 1);
        }

        /// <summary>
        /// Acts only when ItemMove has subscribers, an item is selected and at least two items
        /// exist. ModifierKeys must equal exactly one of Ctrl, Shift or Alt, so a combination such
        /// as Ctrl+Shift does nothing.
        /// </summary>
        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            if (itemMove != null)
            {
                if (this.SelectedIndex >= 0)
                {
                    if (Items.Count <= 1)
                        return;

                    if (
                        ModifierKeys == Keys.Control ||
                        ModifierKeys == Keys.Shift ||
                        ModifierKeys == Keys.Alt)
                    {
                        switch (
                            e.KeyCode)
                        {
                            case Keys.Up:
                                {
                                    // At the top, Up swaps the first and last items instead of
                                    // rotating the list. For example, with A, B, C and A selected,
                                    // Up gives C, B, A and reports ToBottom.
                                    if (this.SelectedIndex == 0)
                                    {
                                        SwapItems(
                                            0,
                                            Items.Count - 1);

                                        itemMove(
                                            this,
                                            MoveDirection.ToBottom);

                                        // Selection is set by item object; if the same object
                                        // appears twice, ListBox picks its first occurrence.
                                        this.SelectedItem =
                                            Items[Items.Count - 1];

                                        this.Refresh();
                                    }
                                    else
                                    {
                                        SwapItems(
                                            this.SelectedIndex,
                                            this.SelectedIndex - 1);

                                        itemMove(
                                            this,
                                            MoveDirection.Up);

                                        this.SelectedItem =
                                            Items[this.SelectedIndex - 1];

                                        this.Refresh();
                                    }

                                    e.Handled = true;
                                    break;
                                }

                            case Keys.Down:
                                {
                                    // At the bottom, Down swaps the last and first items and
                                    // reports ToTop, mirroring the Up case.
                                    if (this.SelectedIndex ==
                                        Items.Count - 1)
                                    {
                                        SwapItems(
                                            Items.Count - 1,
                                            0);

                                        itemMove(
                                            this,
                                            MoveDirection.ToTop);

                                        this.SelectedItem =
                                            Items[0];

                                        this.Refresh();
                                    }
                                    else
                                    {
                                        SwapItems(
                                            this.SelectedIndex,
                                            this.SelectedIndex + 1);

                                        itemMove(
                                            this,
                                            MoveDirection.Down);

                                        this.SelectedItem =
                                            Items[this.SelectedIndex + 1];

                                        this.Refresh();
                                    }
                                    e.Handled = true;
                                    break;
                                }

                            // Home swaps the selected item with row 0, leaving the rows between in
                            // place. For example, A, B, C, D with C selected becomes C, B, A, D.
                            // Unlike Up and Down, this case does not set e.Handled.
                            case Keys.Home:
                                {
                                    if (this.SelectedIndex == 0)
                                        return;

                                    SwapItems(
                                        this.SelectedIndex,
                                        0);

                                    itemMove.Invoke(
                                        this,
                                        MoveDirection.ToTop);

                                    this.SelectedItem =
                                        Items[0];

                                    this.Refresh();

                                    break;
                                }

                            // End swaps the selected item with the last row, and does nothing if
                            // it is already there.
                            case Keys.End:
                                {
                                    if (this.SelectedIndex ==
                                        Items.Count - 1)
                                        return;

                                    SwapItems(
                                        this.SelectedIndex,
                                        Items.Count - 1);

                                    itemMove.Invoke(
                                        this,
                                        MoveDirection.ToBottom);

                                    this.SelectedItem =
                                        Items[Items.Count - 1];

                                    this.Refresh();

                                    break;
                                }
                        }
                    }
                }
            }

            return;
        }

        /// <summary>
        /// Indices out of range leave the list unchanged. Check states belong to positions, so they
        /// are read before the swap and written crosswise afterwards so each item keeps its own.
        /// For example, swapping checked A with unchecked B leaves B unchecked at the first index
        /// and A checked at the second.
        /// </summary>
        private void SwapItems(int first, int second)
        {
            if (Items.Count > first &&
               first >= 0 &&
               Items.Count > second &&
               second >= 0)
            {
                CheckState firstState = GetItemCheckState(first);
                CheckState secondState = GetItemCheckState(second);
                object temp = Items[first];
                Items[first] = Items[second];
                Items[second] = temp;
                SetItemCheckState(first, secondState);
                SetItemCheckState(second, firstState);
            }
        }

        /// <summary>
        /// Unchecks every item, then checks start through end inclusive, with end clamped to the
        /// last index. For example, with 5 items, start 1 and end 9 becomes end 4, and rows 1 to 4
        /// are checked. If start exceeds end, nothing is checked.
        /// </summary>
        private void CheckRange(int start, int end)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                SetItemChecked(
                    i,
                    false);
            }

            end = end >= Items.Count ?
                  Items.Count - 1 :
                  end;

            for (int i = start; i < Items.Count && i <= end; i++)
            {
                SetItemChecked(
                    i,
                    true);
            }
        }

        /// <summary>
        /// Anchor for Shift+click ranges. It is overwritten after every mouse click of any button,
        /// and a click off the rows sets it to -1.
        /// </summary>
        int lastClickedIndex = -1;

        private void OnItemMouseClick(
            object sender,
            MouseEventArgs e)
        {
            var index =
                this.IndexFromPoint(
                    e.X,
                    e.Y);


            if (e.Button == MouseButtons.Left)
            {
                // BeginUpdate and EndUpdate suppress repainting while CheckRange changes many
                // check states.
                this.BeginUpdate();

                // Requires Shift alone, a previous anchor and a hit on a row. For example,
                // clicking row 2 then Shift+clicking row 5 checks rows 2 to 5 and unchecks all
                // others.
                if (
                    ModifierKeys == Keys.Shift &&
                    lastClickedIndex != -1 &&
                    index != -1)
                {
                    CheckRange(
                        Math.Min(
                            index,
                            lastClickedIndex),
                        Math.Max(
                            index,
                            lastClickedIndex));
                }

                this.EndUpdate();
            }


            // Updated last, so the range above is computed from the previous click's row.
            lastClickedIndex = index;
        }
    }


}
