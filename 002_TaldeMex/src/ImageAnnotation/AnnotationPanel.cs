/*
 * Shows a list of crop selections on a scrollable panel and lets the user hover, select and resize
 * them with the mouse. Every change is drawn into a new bitmap the size of the inner picture box,
 * which then replaces the box's image. Mouse events from the picture box go through a hit test
 * that checks the active item first and then the list in order. A press starts a drag and makes
 * the hit item active. Moves resize the hovered item by the offset from the press point, and
 * release calls SaveOriginalRect on it and redraws. The handlers share ActiveItem, HotItem,
 * IsDragging, CurrentHit and DragStart, so they depend on arriving in press, move, release order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ImageAnnotation
{
    class AnnotationPanel : Panel
    {
        /// <summary>
        /// 面板背景色
        /// </summary>
        [System.ComponentModel.Category("ItemPanel")]
        [System.ComponentModel.Description("面板背景色")]
        public Color PanelBackColor
        {
            get { return BackColorValue; }
            // Redraws at once so the new colour replaces the old one on the canvas without waiting
            // for another change.
            set {
                BackColorValue = value;
                RenderCanvas();
            }
        }
        /// <summary>
        /// RenderCanvas clears each new bitmap with this colour; the constructor starts it at
        /// white.
        /// </summary>
        protected Color BackColorValue;


        /// <summary>
        /// 适应父窗口大小
        /// </summary>
        [System.ComponentModel.Category("adjust")]
        [System.ComponentModel.Description("适应父窗口大小")]
        public bool FitToParent
        {
            get { return fitToParentValue; }
            set
            {
                fitToParentValue = value;
                if (fitToParentValue)
                {
                    // Needs a non-null Parent when set to true, because Parent.Size is read
                    // directly. The size is copied only at this moment, so later changes to the
                    // parent's size are not followed.
                    this.Size = this.Parent.Size;
                }
            }
        }
        private bool fitToParentValue;

        /// <summary>
        /// 显示对象
        /// </summary>
        protected PictureBox ImageBox;

        /// <summary>
        /// 对象集合
        /// </summary>
        protected List<ImageCropping.CropSelection> Items;

        /// <summary>
        /// 最后选择对象
        /// </summary>
        protected ImageCropping.CropSelection ActiveItem;

        /// <summary>
        /// 鼠标指向对象
        /// </summary>
        protected ImageCropping.CropSelection HotItem;

        /// <summary>
        /// 是否拖动
        /// </summary>
        protected bool IsDragging;

        /// <summary>
        /// 当前鼠标点
        /// </summary>
        protected HitInfo CurrentHit;

        /// <summary>
        /// 按下鼠标点
        /// </summary>
        protected HitInfo DragStart;
        /// <summary>
        /// Result of a hit test: the item's index in Items, the handle that was hit and the item
        /// itself. GrabPoint is set only on the copy kept in DragStart.
        /// </summary>
        protected class HitInfo
        {
            public int ItemIndex;
            public ImageCropping.CropSelection.ResizeHandle HitHandle;
            public ImageCropping.CropSelection Item;
            public Point GrabPoint;

            public HitInfo(int index, ImageCropping.CropSelection.ResizeHandle handle, ImageCropping.CropSelection item)
            {
                ItemIndex = -1;
                // Stays empty unless the caller assigns it; HandleMouseDown stores the press
                // location here.
                GrabPoint = Point.Empty;
                ItemIndex = index;
                HitHandle = handle;
                Item = item;
            }
        };

        public AnnotationPanel() {
            BackColorValue = Color.White;
            Items = new List<ImageCropping.CropSelection>();
            // The flags ask for custom, double-buffered painting so that redrawing on every mouse
            // move does not flicker.
            SetStyle(
            ControlStyles.UserPaint |
            ControlStyles.ResizeRedraw |
            ControlStyles.SupportsTransparentBackColor |
            ControlStyles.AllPaintingInWmPaint |
            ControlStyles.DoubleBuffer |
            ControlStyles.OptimizedDoubleBuffer, true);
            this.BorderStyle = BorderStyle.None;

            // With AutoScroll, the panel shows a scroll bar when ResizeCanvas makes the picture
            // box taller than the panel.
            this.AutoScroll = true;
            this.BackColor = Color.White;
            ImageBox = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.ImageBox)).BeginInit();
            this.SuspendLayout();
            ImageBox.Dock = DockStyle.None;
            ImageBox.Location = new System.Drawing.Point(0, 0);
            ImageBox.Margin = new System.Windows.Forms.Padding(0);
            ImageBox.Name = "CanvasShow";
            // Starting size only; ResizeCanvas and HandleSizeChanged later set the box's width and
            // height from the panel.
            ImageBox.Size = new System.Drawing.Size(401, 639);
            ImageBox.TabIndex = 0;
            ImageBox.TabStop = false;
            this.Controls.Add(this.ImageBox);
            this.DoubleBuffered = true;
            ((System.ComponentModel.ISupportInitialize)(this.ImageBox)).EndInit();
            this.ResumeLayout(false);
            this.SizeChanged += new System.EventHandler(this.HandleSizeChanged);
            // Mouse handlers are attached to the picture box, so event locations are in its client
            // coordinates, which match the rendered bitmap the items are drawn on.
            ImageBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HandleMouseDown);
            ImageBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.HandleMouseMove);
            ImageBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.HandleMouseUp);
            ImageBox.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.OnHitSel_MouseScroll);
            ImageBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.HandleMouseDoubleClick);
            // Wheel and key events are hooked on both the panel and the picture box, so they are
            // handled whichever of the two has focus.
            MouseWheel += new MouseEventHandler(OnHitSel_MouseScroll);
            ImageBox.KeyDown += new KeyEventHandler(onKeyDown);
            KeyDown += new KeyEventHandler(onKeyDown);
        }

        public void ClearItems() {
            // Both references are dropped along with the list, so no removed item is drawn or
            // hit-tested again; the redraw leaves a blank canvas.
            ActiveItem = null;
            HotItem = null;
            Items.Clear();
            RenderCanvas();
        }
        /// <summary>
        /// Example: panel Height 500 and a at Top 100 with Height 450 gives 550 &gt;= 500, so the
        /// box becomes 550 high and Width-20 wide, leaving room for the vertical scroll bar. A
        /// rectangle ending above the panel's bottom makes the box fill the panel minus small
        /// margins instead.
        /// </summary>
        public void ResizeCanvas(Rectangle a) {
            if (a.Height + a.Top >= Height)
            {
                ImageBox.Height = a.Height + a.Top;
                ImageBox.Width = Width - 20;
            }
            else
            {
                ImageBox.Height = Height-5;
                ImageBox.Width = Width - 2;
            }
            RenderCanvas();
        }
        public List<ImageCropping.CropSelection> GetItems() {
            // Returns the live list, so changes the caller makes to it affect what is drawn and
            // hit-tested.
            return Items;
        }
        public void AddItem(Bitmap a, Rectangle b, Rectangle c) {
            ImageCropping.CropSelection d = new ImageCropping.CropSelection(a, b, c);
            // The item is appended without a redraw, so it appears only at the next RenderCanvas
            // call. Later items are drawn later, but the hit test finds earlier ones first.
            Items.Add(d);
        }

        protected void HandleSizeChanged(object a, EventArgs b) {
            // Scrolls back to the top and puts the box at the origin; only the width is narrowed,
            // and only when the scroll bar is visible.
            this.VerticalScroll.Value = 0;
            ImageBox.Location = new Point(0, 0);
            if (VerticalScroll.Visible) {
                ImageBox.Width = Width - 20;
            }
            RenderCanvas();
        }
        /// <summary>
        /// Moves the scroll bar 10 pixels per wheel event, whatever the size of Delta. Example:
        /// DisplayRectangle.Height 900 with Height 500 gives maxvalue 400, so at value 400 a
        /// downward turn (Delta &lt; 0) returns. A new value outside Minimum..Maximum is ignored.
        /// </summary>
        protected virtual void OnHitSel_MouseScroll(object a, MouseEventArgs b) {
            if (this.VerticalScroll.Visible)
            {
                int value = this.VerticalScroll.Value;
                int maxvalue = this.DisplayRectangle.Height - Height;
                if (value <= 0 && b.Delta > 0) { return; }
                if(value >= maxvalue && b.Delta < 0) { return; }

                value += b.Delta > 0 ? -10 : 10;
                if (value > VerticalScroll.Maximum || value < VerticalScroll.Minimum) { return; }
                this.VerticalScroll.Value = value;
                // The panel is repainted only when the scroll bar reports a value other than the
                // one just assigned.
                if (value != VerticalScroll.Value)
                {
                    this.Refresh();
                    this.Invalidate();
                    this.Update();
                }
            }
        }
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Returning false for arrow keys, Home and End stops them being used for focus
            // navigation, so they reach the KeyDown handlers instead.
            switch (keyData)
            {
                case Keys.Down:
                case Keys.Up:
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                    return false;
            }
            return base.ProcessDialogKey(keyData);
        }
        protected virtual void onKeyDown(object a,KeyEventArgs b)
        {
            if (b.KeyData == Keys.Up)
            {
                return;
            }
            else if (b.KeyData == Keys.Left)
            {
            }
            else if (b.KeyData == Keys.Right)
            {
            }
            else if (b.KeyData == Keys.Down)
            {
            }
            else if (b.KeyData == Keys.Home)
            {

            }
        }

        protected virtual void HandleMouseDoubleClick(object a, MouseEventArgs b) {
            // Only a hit on an actual handle toggles DrawWholeImage. RenderCanvas draws items with
            // this flag again in its second pass, on top of the others.
            CurrentHit = OnHittest(b.Location);
            if (CurrentHit != null) {
                if (CurrentHit.Item != null)
                {
                    if (CurrentHit.HitHandle != ImageCropping.CropSelection.ResizeHandle.None)
                    {
                        CurrentHit.Item.DrawWholeImage = !CurrentHit.Item.DrawWholeImage;
                        RenderCanvas();
                    }
                }
            }
        }
        /// <summary>
        /// Checks ActiveItem first so that its handles win where items overlap; after that, the
        /// first item in list order whose HitTest is not None wins. Returns null when the list is
        /// empty or no item is hit.
        /// </summary>
        protected virtual HitInfo OnHittest(Point pos) {
            if (Items.Count > 0)
            {
                ImageCropping.CropSelection.ResizeHandle hit;
                if (ActiveItem != null)
                {
                    hit = ActiveItem.HitTest(pos);
                    if (hit != ImageCropping.CropSelection.ResizeHandle.None)
                    {
                        return new HitInfo(Items.IndexOf(ActiveItem), hit, ActiveItem);
                    }
                }
                foreach (ImageCropping.CropSelection data in Items)
                {
                    hit = data.HitTest(pos);
                    if (hit != ImageCropping.CropSelection.ResizeHandle.None)
                    {
                        return new HitInfo(Items.IndexOf(data), hit, data);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Frame handles and the matching Image* handles get the same cursor for each direction,
        /// and Body gets the hand cursor. None and any other value fall back to the arrow.
        /// </summary>
        protected void SetCursorForHandle(ImageCropping.CropSelection.ResizeHandle hit) {
            switch (hit)
            {
                case ImageCropping.CropSelection.ResizeHandle.Body:
                    Cursor = Cursors.Hand;
                    break;
                case ImageCropping.CropSelection.ResizeHandle.TopLeft:
                case ImageCropping.CropSelection.ResizeHandle.ImageTopLeft:
                    Cursor = Cursors.PanNW;
                    break;
                case ImageCropping.CropSelection.ResizeHandle.TopRight:
                case ImageCropping.CropSelection.ResizeHandle.ImageTopRight:
                    Cursor = Cursors.PanNE;
                    break;
                case ImageCropping.CropSelection.ResizeHandle.BottomRight:
                case ImageCropping.CropSelection.ResizeHandle.ImageBottomRight:
                    Cursor = Cursors.PanSE;
                    break;
                case ImageCropping.CropSelection.ResizeHandle.BottomLeft:
                case ImageCropping.CropSelection.ResizeHandle.ImageBottomLeft:
                    Cursor = Cursors.PanSW;
                    break;
                case ImageCropping.CropSelection.ResizeHandle.Top:
                case ImageCropping.CropSelection.ResizeHandle.ImageTop:
                    Cursor = Cursors.NoMoveVert;
                    break;
                case ImageCropping.CropSelection.ResizeHandle.Right:
                case ImageCropping.CropSelection.ResizeHandle.ImageRight:
                    Cursor = Cursors.NoMoveHoriz;
                    break;
                case ImageCropping.CropSelection.ResizeHandle.Bottom:
                case ImageCropping.CropSelection.ResizeHandle.ImageBottom:
                    Cursor = Cursors.NoMoveVert;
                    break;
                case ImageCropping.CropSelection.ResizeHandle.Left:
                case ImageCropping.CropSelection.ResizeHandle.ImageLeft:
                    Cursor = Cursors.NoMoveHoriz;
                    break;
                default:
                    Cursor = Cursors.Arrow;
                    break;
            }
        }
        protected void HandleMouseDown(object a, MouseEventArgs b) {
            CurrentHit = OnHittest(b.Location);
            if (CurrentHit != null)
            {
                if (CurrentHit.Item != null)
                {
                    if (CurrentHit.HitHandle != ImageCropping.CropSelection.ResizeHandle.None)
                    {
                        // Keeps a separate copy of the hit, because CurrentHit is replaced on
                        // every mouse move. The press point is stored so that moves can measure
                        // the total offset from it.
                        DragStart = new HitInfo(CurrentHit.ItemIndex, CurrentHit.HitHandle,
                            CurrentHit.Item);
                        DragStart.GrabPoint = b.Location;
                        IsDragging = true;
                        SetCursorForHandle(CurrentHit.HitHandle);
                        // Handles are hidden on the previous active item before they are shown on
                        // the new one, so only one item shows handles. There is no redraw here;
                        // the next move or release draws the change.
                        if (ActiveItem != null)
                        {
                            ActiveItem.ShowHandles = false;
                        }
                        ActiveItem = CurrentHit.Item;
                        ActiveItem.ShowHandles = true;
                    }
                }
            }
        }
        protected void HandleMouseUp(object a, MouseEventArgs b) {
            // CurrentHit here comes from the last mouse move, not from the press location.
            IsDragging = false;
            if (CurrentHit != null)
            {
                if (HotItem != null)
                {
                    // HotItem is the item that ResizeSelection was called on while dragging.
                    HotItem.SaveOriginalRect();
                }
                RenderCanvas();
                SetCursorForHandle(CurrentHit.HitHandle);
            }
            else {
                SetCursorForHandle(ImageCropping.CropSelection.ResizeHandle.None);
            }
        }
        protected void HandleMouseMove(object a, MouseEventArgs b) {
            // The hit test runs on every move, even during a drag, so CurrentHit always follows
            // the pointer.
            CurrentHit = OnHittest(b.Location);
            if (IsDragging == false && CurrentHit != null) {
                if (CurrentHit.Item != null)
                {
                    if (CurrentHit.HitHandle != ImageCropping.CropSelection.ResizeHandle.None)
                    {
                        SetCursorForHandle(CurrentHit.HitHandle);
                        if (CurrentHit.Item != null)
                        {
                            if (HotItem != null)
                            {
                                // Moves the outline from the previous hovered item to the new one,
                                // so at most one item is outlined through this path.
                                HotItem.ShowOutline = false;
                            }
                            HotItem = CurrentHit.Item;
                            HotItem.ShowOutline = true;
                            RenderCanvas();
                        }
                        return;
                    }
                }
            }
            else {
                // When nothing is hit, the outline flag is cleared without a redraw, so the change
                // appears at the next RenderCanvas call and HotItem keeps its reference.
                if (IsDragging == false)
                {
                    if (HotItem != null)
                    {
                        HotItem.ShowOutline = false;
                    }
                    SetCursorForHandle(ImageCropping.CropSelection.ResizeHandle.None);
                }
                else if (IsDragging == true && DragStart != null &&
                    DragStart.Item == ActiveItem && ActiveItem != null)
                {
                    // The offset is measured from the grab point, not from the previous move.
                    // Example: grab at (100,50) and pointer at (112,45) passes Size(12,-5). The
                    // item resized is HotItem, the one hovered before the press.
                    Point curpos = b.Location;
                    if (HotItem != null)
                    {
                        HotItem.ResizeSelection(DragStart.HitHandle, new Size(curpos.X - DragStart.GrabPoint.X,
                            curpos.Y - DragStart.GrabPoint.Y));
                    }
                    RenderCanvas();
                }
            }
        }

        protected void RenderCanvas()
        {
            // A zero-sized box would make the Bitmap constructor fail, so rendering is skipped
            // until the box has a positive size.
            if (ImageBox.Width <= 0 || ImageBox.Height <= 0)
            {
                return;
            }
            try
            {
                Bitmap bminfo = new Bitmap(ImageBox.Width,ImageBox.Height);
                Graphics a = Graphics.FromImage(bminfo);
                a.Clear(BackColorValue);
                if (Items.Count > 0) {
                    a.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                    a.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    a.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    foreach (ImageCropping.CropSelection data in Items)
                    {
                        // The first pass draws every item except those whose three flags are all
                        // true. The second pass draws each DrawWholeImage item again, and HotItem
                        // and ActiveItem are drawn last so they end up on top. An item can
                        // therefore be drawn more than once.
                        if (data.ShowHandles == false || data.ShowOutline == false ||
                            data.DrawWholeImage == false)
                        {
                            data.Draw(a, 1, true);
                        }
                    }
                    foreach (ImageCropping.CropSelection data in Items)
                    {
                        if (data.DrawWholeImage == true)
                        {
                            data.Draw(a, 1, true);
                        }
                    }
                    if (HotItem != null)
                    {
                        HotItem.Draw(a, 1, true);
                    }
                    if (ActiveItem != null)
                    {
                        ActiveItem.Draw(a, 1, true);
                    }
                }
                // The new bitmap is assigned before the old one is disposed, so the picture box
                // never holds a disposed image.
                Image oldImage = ImageBox.Image;
                ImageBox.Image = bminfo;
                if (oldImage != null)
                {
                    oldImage.Dispose();
                }
                a.Dispose();
                ImageBox.Invalidate();
            }

            catch (SystemException)
            {
            }
            // These run even when an exception from drawing was caught above.
            Invalidate();
            Refresh();
        }
    }
}
