/*
 * Shows a background image under one of several visual states: a plain view with a title pill, an
 * empty placeholder with a button, and dimmed overlays for ready, processing with a progress bar,
 * failed and completed. Callers push data through SetBackgroundImage, SetState, SetProgress and
 * SetTitle. Each stores its value and invalidates either the whole control or only the affected
 * rectangle, and OnPaint then draws according to the current state. UpdateLayout computes
 * DPI-scaled, horizontally centred rectangles at construction and on every resize, and both
 * painting and the mouse handlers read those same rectangles, so hit-testing matches what is
 * drawn. Left clicks on a state's active region raise ActionRequested, and CreateSnapshot renders
 * background, image and state into a new bitmap.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Images;
using App.Layout;
using Events;
using Layout;
using ShapeArrangement;
namespace Display.Controls
{
    internal partial class ImageOverlayControl : DesignPanel
    {
        /// <summary>
        /// The image given to SetBackgroundImage, possibly replaced by a copy in
        /// CloneBackgroundImage; CreateSnapshot draws this field rather than BackgroundImage.
        /// </summary>
        private Image image;
        /// <summary>
        /// Selects both what DrawState paints and which rectangle OnMouseUp and OnMouseMove treat
        /// as clickable; it is changed through SetState.
        /// </summary>
        private ImageOverlayControl.ViewState state;
        /// <summary>
        /// Detail shown under the failure text in the Failed state; an empty value suppresses that
        /// line.
        /// </summary>
        private string errorMessage;
        private string title;
        /// <summary>
        /// Raw value from SetProgress, stored unclamped; DrawProgress limits it to 0..100 only when
        /// drawing.
        /// </summary>
        private int progress;
        /// <summary>
        /// Anchored to the right edge rather than centred, unlike the per-state rectangles below.
        /// </summary>
        private Rectangle titleRect;
        /// <summary>
        /// Per-state layout rectangles, all built by CenteredRect in UpdateLayout from unscaled
        /// top, width and height values, so they are only correct for the size at the last resize.
        /// </summary>
        private Rectangle emptyImageRect;
        private Rectangle emptyTitleRect;
        private Rectangle emptyHintRect;
        private Rectangle emptyButtonRect;
        private Rectangle readyImageRect;
        private Rectangle readyTextRect;
        private Rectangle readyHintRect;
        private Rectangle processingImageRect;
        private Rectangle processingTextRect;
        private Rectangle progressRect;
        private Rectangle failedImageRect;
        private Rectangle failedTextRect;
        private Rectangle failedDetailRect;
        private Rectangle completedImageRect;
        private Rectangle completedTextRect;
        /// <summary>
        /// Taken around the drawing in OnPaint so two paint passes on this instance do not draw at
        /// the same time.
        /// </summary>
        private object paintLock;
        private Font largeFont;
        private Font smallFont;
        private Brush blackBrush;
        private Brush whiteBrush;
        private Brush lightGrayBrush;
        private Brush grayBrush;
        /// <summary>
        /// Black at alpha 130 of 255, so the background image stays visible but dimmed in the
        /// overlay states.
        /// </summary>
        private Brush overlayBrush;
        private Brush buttonBrush;
        private Brush buttonHoverBrush;
        /// <summary>
        /// Width and caps are reassigned on every DrawTitle call, so only the colour set here
        /// persists.
        /// </summary>
        private Pen titlePen;
        private Pen progressPen;
        private Pen progressTrackPen;
        /// <summary>
        /// Last hover result over emptyButtonRect, kept so OnMouseMove invalidates the button only
        /// when hover changes, not on every move.
        /// </summary>
        private bool buttonHovered;
        public event EventHandler<ActionEventArgs> ActionRequested;
        /// <summary>
        /// Creates the fonts, brushes and pens once so every paint pass reuses them, switches on
        /// owner-drawn double buffering and computes an initial layout.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] public ImageOverlayControl()
        {
            errorMessage = "";
            title = Resources3.StringTable.GetString2(235780);
            paintLock = new object();
            largeFont = new Font( Resources3.StringTable.GetString2(65752), 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134 );
            smallFont = new Font( Resources3.StringTable.GetString2(65752), 9, FontStyle.Regular, GraphicsUnit.Point, 134 );
            blackBrush = new SolidBrush(Color.Black);
            whiteBrush = new SolidBrush(Color.White);
            lightGrayBrush = new SolidBrush(Color.FromArgb(200, 200, 200));
            grayBrush = new SolidBrush(Color.FromArgb(139, 139, 139));
            overlayBrush = new SolidBrush(Color.FromArgb(130, 0, 0, 0));
            buttonBrush = new SolidBrush(Color.FromArgb(235, 94, 71));
            buttonHoverBrush = new SolidBrush(Color.FromArgb(245, 112, 96));
            titlePen = new Pen(Color.FromArgb(150, 150, 150));
            progressPen = new Pen(Color.FromArgb(235, 94, 71));
            progressTrackPen = new Pen(Color.White);
            // Together these styles make the whole control paint in the WM_PAINT pass into an
            // off-screen buffer, avoiding flicker from a separate background erase.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            // Uses the size the control has at construction; OnSizeChanged recomputes everything
            // once the real size is set.
            UpdateLayout();
        }
        /// <summary>
        /// Every rectangle depends on Width, so the layout is rebuilt before the full repaint.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            UpdateLayout();
            Invalidate();
        }
        [MethodImplAttribute(MethodImplOptions.NoInlining)] private void UpdateLayout()
        {
            int width = Width;
            // Example with ScaleIntToDpi returning its input and Width 400: titleRect is (340, 9,
            // 56, 18).
            titleRect = new Rectangle(Width - GeometryHelper.ScaleIntToDpi(60), GeometryHelper.ScaleIntToDpi(9), GeometryHelper.ScaleIntToDpi(56), GeometryHelper.ScaleIntToDpi(18));
            emptyImageRect = CenteredRect(54, 157, 126);
            // Text rows pass the control's Width as the width argument so their text is centred
            // across the whole control.
            emptyTitleRect = CenteredRect(192, width, 20);
            emptyHintRect = CenteredRect(223, width, 20);
            emptyButtonRect = CenteredRect(283, 83, 30);
            readyImageRect = CenteredRect(70, 132, 105);
            readyTextRect = CenteredRect(186, width, 20);
            readyHintRect = CenteredRect(206, width, 20);
            processingImageRect = CenteredRect(66, 114, 105);
            processingTextRect = CenteredRect(182, width, 20);
            progressRect = CenteredRect(222, 270, 18);
            completedImageRect = CenteredRect(102, 69, 69);
            completedTextRect = CenteredRect(186, width, 20);
            failedImageRect = CenteredRect(81, 114, 105);
            failedTextRect = CenteredRect(195, width, 20);
            failedDetailRect = CenteredRect(217, width, 20);
        }
        /// <summary>
        /// Scales the given top, width and height, then sets X so the scaled width sits centred;
        /// with Width 400 and scale 1, (283, 83, 30) gives X = (400 - 83) / 2 = 158 by integer
        /// division.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] private Rectangle CenteredRect(int top, int width, int height)
        {
            return new Rectangle((Width - GeometryHelper.ScaleIntToDpi(width)) / 2, GeometryHelper.ScaleIntToDpi(top), GeometryHelper.ScaleIntToDpi(width), GeometryHelper.ScaleIntToDpi(height));
        }
        /// <summary>
        /// Zoom makes the base panel paint the image scaled to fit behind whatever OnPaint draws on
        /// top.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] public void SetBackgroundImage(Image value)
        {
            image = value;
            BackgroundImage = image;
            BackgroundImageLayout = ImageLayout.Zoom;
            Invalidate();
        }
        /// <summary>
        /// Only the field is replaced; BackgroundImage still refers to the object passed in, so the
        /// copy is used only by CreateSnapshot. With no image set nothing happens.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] internal void CloneBackgroundImage()
        {
            if (image != null)
            {
                Image copy = image.Clone() as Image;
                image = copy;
            }
        }
        /// <summary>
        /// The whole control is invalidated because states differ across the full client area;
        /// omitting message clears any earlier detail text.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] public void SetState(ImageOverlayControl.ViewState value, string message = "")
        {
            state = value;
            errorMessage = message;
            Invalidate();
        }
        /// <summary>
        /// The value is stored in every state, but a repaint of progressRect is requested only
        /// while Processing; a value set earlier appears once SetState switches to Processing and
        /// repaints everything.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] public void SetProgress(int value)
        {
            progress = value;
            ImageOverlayControl.ViewState current = state;
            if (current != ImageOverlayControl.ViewState.Processing)
            {
                return;
            }
            Invalidate(progressRect);
        }
        /// <summary>
        /// Only titleRect is repainted; the title is drawn in the Normal and Ready states.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] public void SetTitle(string value)
        {
            title = value;
            Invalidate(titleRect);
        }
        /// <summary>
        /// The base call paints the background, including the zoomed image, before the state is
        /// drawn over it. Any exception from drawing is caught and discarded, so a failing frame
        /// stays partly drawn instead of escaping the paint handler.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            lock (paintLock)
            {
                try
                {
                    DrawState(e.Graphics);
                    if (DesignMode)
                    {
                        DrawDesignFrame(e.Graphics);
                    }
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Within each branch later calls paint over earlier ones: border, then the dimming
        /// overlay, then icon and text. Normal leaves the image undimmed, and a value not listed
        /// draws nothing.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] private void DrawState(Graphics graphics)
        {
            switch (state)
            {
                case ImageOverlayControl.ViewState.Normal:
                    DrawBorder(graphics);
                    DrawTitle(graphics, titleRect, title);
                    return;
                case ImageOverlayControl.ViewState.Empty:
                    // An opaque white fill over the whole client area, so any background image is
                    // hidden in this state.
                    graphics.FillRectangle(Brushes.White, ClientRectangle);
                    DrawImage(graphics, emptyImageRect, ImageResources2.EmptyImage);
                    DrawText(graphics, emptyTitleRect, largeFont, blackBrush, Resources3.StringTable.GetString2(235768));
                    DrawText(graphics, emptyHintRect, smallFont, grayBrush, Resources3.StringTable.GetString2(235790));
                    DrawButton(graphics, emptyButtonRect, Resources3.StringTable.GetString2(232506));
                    return;
                case ImageOverlayControl.ViewState.Ready:
                    DrawBorder(graphics);
                    DrawOverlay(graphics);
                    DrawImage(graphics, readyImageRect, ImageResources2.StartImage);
                    DrawText(graphics, readyTextRect, smallFont, whiteBrush, Resources3.StringTable.GetString2(235862));
                    DrawText(graphics, readyHintRect, smallFont, whiteBrush, Resources3.StringTable.GetString2(235896));
                    // Drawn after the overlay so the title pill is not dimmed.
                    DrawTitle(graphics, titleRect, title);
                    return;
                case ImageOverlayControl.ViewState.Processing:
                    DrawBorder(graphics);
                    DrawOverlay(graphics);
                    DrawImage(graphics, processingImageRect, ImageResources2.ProcessingImage);
                    DrawText(graphics, processingTextRect, smallFont, whiteBrush, Resources3.StringTable.GetString2(235934));
                    DrawProgress(graphics, progressRect, progress);
                    return;
                case ImageOverlayControl.ViewState.Failed:
                    DrawBorder(graphics);
                    DrawOverlay(graphics);
                    DrawImage(graphics, failedImageRect, ImageResources2.FailedImage);
                    DrawText(graphics, failedTextRect, smallFont, whiteBrush, Resources3.StringTable.GetString2(235958));
                    // The detail line appears only with a non-empty message, which is inserted
                    // into a format string from the string table.
                    if (!string.IsNullOrEmpty( errorMessage ))
                    {
                        DrawText(graphics, failedDetailRect, smallFont, lightGrayBrush, string.Format( Resources3.StringTable.GetString2(235988), errorMessage ));
                    }
                    return;
                case ImageOverlayControl.ViewState.Completed:
                    DrawBorder(graphics);
                    DrawOverlay(graphics);
                    DrawImage(graphics, completedImageRect, ImageResources2.PlayImage);
                    DrawText(graphics, completedTextRect, smallFont, whiteBrush, Resources3.StringTable.GetString2(236012));
                    return;
                default:
                    return;
            }
        }
        [MethodImplAttribute(MethodImplOptions.NoInlining)] private void DrawImage(Graphics graphics, Rectangle bounds, Image picture)
        {
            graphics.DrawImage(picture, bounds);
        }
        /// <summary>
        /// Null or empty text draws nothing; otherwise the text is centred both ways, so each
        /// bounds rectangle acts as a centred box.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] private void DrawText(Graphics graphics, Rectangle bounds, Font font, Brush brush, string text)
        {
            if (string.IsNullOrEmpty( text ))
            {
                return;
            }
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            graphics.DrawString(text, font, brush, bounds, format);
        }
        [MethodImplAttribute(MethodImplOptions.NoInlining)] private void DrawOverlay(Graphics graphics)
        {
            graphics.FillRectangle(overlayBrush, ClientRectangle);
        }
        /// <summary>
        /// Draws a pill: one thick line with round caps, its ends inset by half the thickness so
        /// the caps finish at the rectangle's edges. At scale 1 with bounds (340, 9, 56, 18), the
        /// line runs from (349, 18) to (387, 18) and the 9-pixel caps reach 340 and 396.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] private void DrawTitle(Graphics graphics, Rectangle bounds, string text)
        {
            int thickness = GeometryHelper.ScaleIntToDpi(18);
            titlePen.EndCap = System.Drawing.Drawing2D.LineCap.Round;
            titlePen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            titlePen.Width = (float)thickness;
            Point start = new Point(bounds.X + thickness / 2, bounds.Y + thickness / 2);
            Point end = new Point(bounds.Right - thickness / 2, bounds.Y + thickness / 2);
            graphics.DrawLine(titlePen, start, end);
            DrawText(graphics, bounds, smallFont, whiteBrush, text);
        }
        /// <summary>
        /// Hover is read from the live cursor position at paint time, not from buttonHovered, so
        /// the repaint OnMouseMove triggers shows the current state.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] private void DrawButton(Graphics graphics, Rectangle bounds, string text)
        {
            Point cursor = PointToClient(Cursor.Position);
            if (bounds.Contains(cursor))
            {
                GeometryHelper.FillRoundedRectangle(graphics, buttonHoverBrush, bounds, 3);
            }
            else
            {
                GeometryHelper.FillRoundedRectangle(graphics, buttonBrush, bounds, 3);
            }
            DrawText(graphics, bounds, smallFont, whiteBrush, text);
        }
        /// <summary>
        /// The track uses the bounds width minus a 40-unit label area on the right, and the filled
        /// length is proportional to the clamped percent. At scale 1 with width 270, the track is
        /// 230, and 50 percent fills 115.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] private void DrawProgress(Graphics graphics, Rectangle bounds, int percent)
        {
            if (percent < 0)
            {
                percent = 0;
            }
            if (percent > 100)
            {
                percent = 100;
            }
            int thickness = GeometryHelper.ScaleIntToDpi(6);
            int labelWidth = GeometryHelper.ScaleIntToDpi(40);
            int trackWidth = bounds.Width - labelWidth;
            int centerY = bounds.Y + bounds.Height / 2;
            // The cast truncates, for example 230 * 33 / 100.0 = 75.9 becomes 75.
            int filled = (int)(trackWidth * percent / 100.0);
            progressPen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            // The fill end stays flat while more than one thickness of track is unfilled and turns
            // round near the end, so a nearly full bar matches the track's rounded end.
            progressPen.EndCap = trackWidth - filled > thickness ? System.Drawing.Drawing2D.LineCap.NoAnchor : System.Drawing.Drawing2D.LineCap.Round;
            progressPen.Width = (float)thickness;
            progressTrackPen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            progressTrackPen.EndCap = System.Drawing.Drawing2D.LineCap.Round;
            progressTrackPen.Width = (float)thickness;
            Point trackStart = new Point(bounds.X + thickness / 2, centerY);
            Point trackEnd = new Point(bounds.X + trackWidth - thickness / 2, centerY);
            Point fillStart = new Point(bounds.X + thickness / 2, centerY);
            Point fillEnd = new Point(bounds.X + filled - thickness / 2, centerY);
            Rectangle labelRect = new Rectangle(bounds.Right - labelWidth, bounds.Y, labelWidth, bounds.Height);
            graphics.DrawLine(progressTrackPen, trackStart, trackEnd);
            // Fill is drawn only beyond one thickness, which keeps fillEnd after fillStart; at 2
            // percent of 230, filled is 4 and only the track shows.
            if (filled > thickness)
            {
                graphics.DrawLine(progressPen, fillStart, fillEnd);
            }
            // The label shows the clamped percent, not the raw stored value.
            DrawText(graphics, labelRect, smallFont, whiteBrush, string.Format( Resources3.StringTable.GetString2(184454), percent ));
        }
        /// <summary>
        /// Width - 1 and Height - 1 are used because a one-pixel DrawRectangle covers x + width,
        /// which would otherwise fall just outside the client area.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] private void DrawBorder(Graphics graphics)
        {
            Pen pen = new Pen(Color.FromArgb(230, 230, 230));
            Rectangle bounds = new Rectangle(0, 0, Width - 1, Height - 1);
            graphics.DrawRectangle(pen, bounds);
        }
        /// <summary>
        /// A dotted grey frame, one unit drawn and two skipped, shown only in the designer so the
        /// otherwise borderless control can be located.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] private void DrawDesignFrame(Graphics graphics)
        {
            Pen pen = new Pen(Color.Gray);
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
            pen.DashPattern = new float[]
            {
				1f,
				2f
			};
            Rectangle bounds = new Rectangle(0, 0, Width - 1, Height - 1);
            graphics.DrawRectangle(pen, bounds);
        }
        public Image Backdrop
        {
            // Returns the base control's BackgroundImage rather than the image field, so after
            // CloneBackgroundImage the two refer to different objects.
            [MethodImplAttribute(MethodImplOptions.NoInlining)] get
            {
                return BackgroundImage;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)] set
            {
            }
        }
        /// <summary>
        /// With no subscribers nothing happens; otherwise handlers receive this control as sender.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] protected void RaiseAction(ActionEventArgs.ActionKind action)
        {
            if (ActionRequested != null)
            {
                ActionRequested(this, new ActionEventArgs(action));
            }
        }
        /// <summary>
        /// Only left clicks count, and each state has at most one hit region matching what it
        /// draws: the Empty button raises Import, the Ready icon Start and the Completed icon
        /// Preview. Processing and Failed raise nothing.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left)
            {
                Point location = e.Location;
                switch (state)
                {
                    case ImageOverlayControl.ViewState.Empty:
                        if (emptyButtonRect.Contains( location ))
                        {
                            RaiseAction(ActionEventArgs.ActionKind.Import);
                            return;
                        }
                        break;
                    case ImageOverlayControl.ViewState.Ready:
                        if (readyImageRect.Contains( location ))
                        {
                            RaiseAction(ActionEventArgs.ActionKind.Start);
                            return;
                        }
                        break;
                    case ImageOverlayControl.ViewState.Processing:
                    case ImageOverlayControl.ViewState.Failed:
                        break;
                    case ImageOverlayControl.ViewState.Completed:
                        if (completedImageRect.Contains( location ))
                        {
                            RaiseAction(ActionEventArgs.ActionKind.Preview);
                            return;
                        }
                        break;
                    default:
                        return;
                }
            }
        }
        /// <summary>
        /// The hover check on emptyButtonRect runs in every state, while the hand cursor is shown
        /// only over the active region of the current state.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Point location = e.Location;
            bool overButton = emptyButtonRect.Contains( location );
            if (buttonHovered != overButton)
            {
                buttonHovered = overButton;
                Invalidate( emptyButtonRect );
            }
            bool clickable = false;
            switch (state)
            {
                case ImageOverlayControl.ViewState.Empty:
                    if (emptyButtonRect.Contains( location ))
                    {
                        clickable = true;
                    }
                    break;
                case ImageOverlayControl.ViewState.Ready:
                    if (readyImageRect.Contains( location ))
                    {
                        clickable = true;
                    }
                    break;
                case ImageOverlayControl.ViewState.Completed:
                    if (completedImageRect.Contains( location ))
                    {
                        clickable = true;
                    }
                    break;
            }
            if (clickable)
            {
                // Cursor.Current lasts only until the next mouse message resets it, so it is
                // reassigned on each move over a clickable region.
                Cursor.Current = Cursors.Hand;
                return;
            }
            if (Cursor.Current != Cursors.Default)
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Restores the default cursor in case the pointer left while over a clickable region.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Returns a new bitmap the size of the control, owned by the caller. It is filled with
        /// BackColor, the image field is drawn in a fit rectangle from ShapeArranger, and then the
        /// current state is drawn on top as OnPaint would, without the design frame.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] internal Image CreateSnapshot()
        {
            Image snapshot = new Bitmap(Width, Height);
            using (Graphics graphics = Graphics.FromImage(snapshot))
            {
                RectangleF bounds = new RectangleF(0f, 0f, (float)Width, (float)Height);
                graphics.FillRectangle(new SolidBrush(BackColor), 0, 0, Width, Height);
                if (image != null)
                {
                    // The fit rectangle is relative to bounds, so it is shifted by the bounds
                    // origin, which here is (0, 0).
                    RectangleF fitRect = ShapeArranger.GetInstance().ComputeFitRectangle(bounds.Size, image.Size, false);
                    fitRect.X += bounds.X;
                    fitRect.Y += bounds.Y;
                    graphics.DrawImage(image, fitRect);
                }
                // Drawn last so overlays, text and title cover the image exactly as on screen.
                DrawState(graphics);
            }
            return snapshot;
        }
    }
}
