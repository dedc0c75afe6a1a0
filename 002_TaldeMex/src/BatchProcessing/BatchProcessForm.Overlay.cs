/*
 * Shows a full-panel loading overlay and routes several host events into one edit-applying step.
 * The six numbered host-event handlers all call ApplyEdits, and OnProgressCleared sets logger's
 * caption to an empty string. The nested LoadingOverlay panel draws its whole face into a bitmap
 * that it sets as its BackgroundImage: a dimmed copy of a source image, or black, then a logo, a
 * title, the current caption and a white cancel box. A progress bar child control sits on top and
 * is positioned by OnSizeChanged. Left clicks inside the drawn cancel box call the handlers
 * registered through AddClickHandler.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using WebViewBase;
using ProgressIndicator;
using Layout;
using ShapeArrangement;
using App.Images;
using Resources3;
namespace BatchProcessing
{

    internal partial class BatchProcessForm: BrowserHostControl
    {
        /// <summary>
        /// The six handlers differ only in name, so whichever host event they are wired to, the
        /// result is the same call to ApplyEdits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnHostEventOne(object sender, EventArgs e)
        {
            ApplyEdits();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnHostEventTwo(object sender, EventArgs e)
        {
            ApplyEdits();
        }




        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnHostEventThree(object sender, EventArgs e)
        {
            ApplyEdits();
        }




        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnHostEventFour(object sender, EventArgs e)
        {
            ApplyEdits();
        }




        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnHostEventFive(object sender, EventArgs e)
        {
            ApplyEdits();
        }




        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnHostEventSix(object sender, EventArgs e)
        {
            ApplyEdits();
        }




        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnProgressCleared(object sender, EventArgs e)
        {
            logger.SetCaption("");
        }


        /// <summary>
        /// Nothing on the panel is drawn live except the progress bar. Everything else is a bitmap
        /// that RenderPanel rebuilds whenever the caption or source image changes.
        /// </summary>
        class LoadingOverlay: Panel
        {
            GradientProgressBar progressBar;
            string caption;
            Image sourceImage;
            /// <summary>
            /// The cancel box's rectangle is saved on each render so clicks are tested against the
            /// area actually drawn. Until the first render it is an empty rectangle, so no click
            /// can hit it.
            /// </summary>
            Rectangle cancelBounds;
            /// <summary>
            /// Multicast delegate built up by AddClickHandler and RemoveClickHandler through
            /// Delegate.Combine and Delegate.Remove. It is null when no handler is registered.
            /// </summary>
            EventHandler clickHandlers;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public LoadingOverlay()
            {
                caption = "";
                cancelBounds = default(Rectangle);
                // These styles double-buffer the control, so swapping the background bitmap does
                // not flicker.
                this.SetStyle(ControlStyles.UserPaint, true);
                this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                this.SetStyle(ControlStyles.DoubleBuffer, true);
                progressBar = new GradientProgressBar();
                // The bar is 6 by 209 logical pixels, scaled for the current DPI.
                progressBar.Height = GeometryHelper.ScaleIntToDpi(6);
                progressBar.Width = GeometryHelper.ScaleIntToDpi(209);
                progressBar.ShowBorder = false;
                progressBar.BorderColor = Color.Transparent;
                progressBar.BackColor = Color.White;
                progressBar.BorderColor = Color.Transparent;
                progressBar.BarColor = Color.FromArgb(235, 94, 71);
                progressBar.CornerRadius = 0;
                progressBar.UseRoundedCorners = false;
                progressBar.Width = GeometryHelper.ScaleIntToDpi(209);
                Controls.Add(progressBar);
            }
            /// <summary>
            /// The overlay keeps a clone of the image, so the caller stays the owner of the image
            /// it passed in. A non-null image disposes the previous clone before replacing it. Null
            /// just clears the stored image. Either way the panel is redrawn.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void SetSourceImage(Image image)
            {
                if (image == null)
                {
                    sourceImage = null;
                }
                else
                {
                    if (sourceImage != null)
                    {
                        sourceImage.Dispose();
                    }
                    sourceImage = (Image)image.Clone();
                }
                RenderPanel();
            }



            /// <summary>
            /// Each call allocates a bitmap at the panel's current size, so the panel needs a
            /// positive Width and Height. The Bitmap constructor rejects zero.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            void RenderPanel()
            {
                Image logo = ImageResources2.ImageResource47();
                Bitmap bitmap = new Bitmap(this.Width, this.Height);
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    Font font = new Font(Resources3.StringTable.GetString2(65752), 9f);
                    Pen pen = new Pen(Color.White);
                    StringFormat sf = new StringFormat();
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Center;
                    if (sourceImage != null)
                    {
                        // The source image is drawn at its own size from the top-left corner,
                        // without scaling. A black fill with alpha 150 out of 255 then darkens it.
                        graphics.DrawImage(sourceImage, new Point(0, 0));
                        Pen dimPen = new Pen(Color.FromArgb(150, 0, 0, 0));
                        graphics.FillRectangle(dimPen.Brush, new Rectangle(0, 0, base.Width, base.Height));
                    }
                    else
                    {
                        graphics.FillRectangle(Brushes.Black, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                    }
                    // Everything is placed relative to the vertical centre. For example, with
                    // Height 400 the centre is 200, giving logo 140, title 180, caption 200 and
                    // cancel box 315. OnSizeChanged puts the progress bar at 250, between the
                    // caption and the cancel box.
                    int logoTop = (int)((double)base.Height * 0.5 - 60.0);
                    int titleTop = (int)((double)base.Height * 0.5 - 20.0);
                    int captionTop = (int)((double)base.Height * 0.5 - 0.0);
                    int cancelTop = (int)((double)base.Height * 0.5 + 115.0);
                    // The logo is fitted into a full-width strip 27 pixels high, then moved down
                    // to logoTop.
                    RectangleF rectangleF = ShapeArranger.GetInstance().ComputeFitRectangle(new Size(this.Width, 27), logo.Size, false);
                    rectangleF.Y += (float)logoTop;
                    graphics.DrawImage(logo, rectangleF);
                    RectangleF titleRectangle = new RectangleF(0, titleTop, this.Width, 30);
                    graphics.DrawString(Resources3.StringTable.GetString2(175102), font, pen.Brush, titleRectangle, sf);
                    RectangleF captionRectangle = new RectangleF(0f,
                        (float)captionTop,
                          (float)this.Width,
                        30f);
                    graphics.DrawString(caption, font, pen.Brush, captionRectangle, sf);
                    // The 102 by 27 box is centred horizontally. For example, Width 500 gives Left
                    // (500-102)/2 = 199.
                    cancelBounds = new Rectangle((this.Width - 102) / 2, cancelTop, 102, 27);
                    graphics.FillRectangle(Brushes.White, cancelBounds);
                    graphics.DrawString(Resources3.StringTable.GetString2(152070), font, Brushes.Black, cancelBounds, sf);
                }
                {
                    // The new bitmap is assigned before the old one is disposed, so the control
                    // never holds a disposed background.
                    Image backgroundImage = this.BackgroundImage;
                    this.BackgroundImage = bitmap;
                    if (backgroundImage != null)
                    {
                        backgroundImage.Dispose();
                    }
                }
            }
            /// <summary>
            /// Redraws only when the text really changes, so repeated identical captions don't
            /// rebuild the bitmap.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void SetCaption(string text)
            {
                if (caption != text)
                {
                    caption = text;
                    RenderPanel();
                }
            }
            /// <summary>
            /// Only a left click inside the most recently drawn cancel box reaches the handlers.
            /// </summary>
            protected override void OnMouseClick(MouseEventArgs e)
            {
                base.OnMouseClick(e);
                if (e.Button == MouseButtons.Left && cancelBounds.Contains(e.Location) && clickHandlers != null)
                {
                    clickHandlers(this, EventArgs.Empty);
                }

            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void AddClickHandler(EventHandler handler)
            {
                clickHandlers = (EventHandler)Delegate.Combine(clickHandlers, handler);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void RemoveClickHandler(EventHandler handler)
            {
                clickHandlers = (EventHandler)Delegate.Remove(clickHandlers, handler);
            }

            /// <summary>
            /// Only the progress bar is moved here. The background bitmap keeps its old size until
            /// the next RenderPanel call.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected override void OnSizeChanged(EventArgs e)
            {
                base.OnSizeChanged(e);
                int progressTop = (int)((double)Height * 0.5 + 50.0);
                progressBar.Top = progressTop;
                progressBar.Left = (Width - progressBar.Width) / 2;
            }
            delegate void ProgressSetter(int percent);

            /// <summary>
            /// Can be called from any thread. Off the UI thread it re-enters itself through a
            /// blocking Invoke, so progressBar.Value is set only on the thread that owns the
            /// control.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void SetProgress(int percent)
            {
                if (InvokeRequired)
                {
                    ProgressSetter progressSetter = new ProgressSetter(SetProgress);
                    Invoke(progressSetter, new object[] { percent });
                }
                else
                {
                    progressBar.Value = percent;
                }
            }
        }
    }
}
