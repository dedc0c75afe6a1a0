/*
 * Holds a list of page snapshots and runs slide transitions between them on a UI timer. SelectPage
 * or ShowSecondPage records the previous and current indexes, moves the shared preview control
 * onto the current page, resets the current effect's start position and starts the timer. Each
 * tick then advances the effect with the tick clock and repaints the preview, and the effect map's
 * finished event stops the timer and hides the preview. The slide effects read the speed factor
 * and slide direction every frame, so changing either one takes effect in the middle of an
 * animation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using SyvoMex;
using TabSlideEffects;
using TabSlidePreviewing;
using ControlSnapshots;

namespace TabSlideHost
{
    class TabSlideManager
    {
        /// <summary>
        /// Fraction of the remaining offset moved per frame, kept in (0, 1].
        /// </summary>
        private float speedFactor;

        /// <summary>
        /// Environment.TickCount at the previous tick; it is 0 until the first tick.
        /// </summary>
        private double lastTickCount;

        private Timer timer;
        protected List<ControlSnapshot> tabPanels;
        protected int currentIndex;
        private int previousIndex;

        private TabSlidePreview preview;
        private TabSlideEffectMap effectMap;
        /// <summary>
        /// Set by SetEffect, which Initialize calls, so it exists before any page can be selected.
        /// </summary>
        private Effects.EffectBase currentEffect;

        private EventHandler pageChanged;

        private bool animating;
        public float GetSpeedFactor()
        {
            return speedFactor;
        }

        public void SetSpeedFactor(float a)
        {
            // With the shown slide effects, 0 gives a zero step so the page never arrives, a
            // negative value moves it away, and above 1 it passes the target; 1 covers the whole
            // remaining offset in one frame.
            if (a <= 0 || a > 1)
            {
                throw new ArgumentOutOfRangeException();
            }
            speedFactor = a;
        }

        public bool IsAnimating()
        {
            return animating;
        }

        public void SetAnimating(bool a)
        {
            animating = a;
        }

        private TabSlideEffectDirection slideDirection;

        public TabSlideEffectDirection GetSlideDirection()
        {
            return slideDirection;
        }

        public void SetSlideDirection(TabSlideEffectDirection a)
        {
            slideDirection = a;
        }

        internal ControlSnapshot GetCurrentPage()
        {
            // An out-of-range index is reset to 0 and page 0 is returned; with no pages,
            // tabPanels[0] throws ArgumentOutOfRangeException.
            if (currentIndex >= 0 && currentIndex < tabPanels.Count)
            {
                return tabPanels[currentIndex];
            }
            else
            {
                currentIndex = 0;
                return tabPanels[0];
            }
        }

        internal ControlSnapshot GetPreviousPage()
        {
            if (previousIndex >= 0 && previousIndex < tabPanels.Count)
            {
                return tabPanels[previousIndex];
            }
            else
            {
                previousIndex = 0;
                return tabPanels[0];
            }
        }

        public bool Enabled
        {
            get
            {
                // True from the start of a transition until the effect finishes and stops the
                // timer.
                return timer.Enabled;
            }
        }

        public int GetPageCount()
        {
            return tabPanels.Count;
        }

        public TabSlideManager()
        {
            speedFactor = 0.16f;
            Initialize();
        }

        private void Initialize()
        {
            tabPanels = new List<ControlSnapshot>();

            preview = new TabSlidePreview(this);
            // Created hidden, and attached to a page only by ShowPreview.
            preview.Visible = false;

            previousIndex = 0;
            SetAnimating(false);
            SetSlideDirection(TabSlideEffectDirection.RIGHT_TO_LEFT);

            timer = new Timer();
            timer.Interval = 10;
            timer.Tick += new EventHandler(OnTimerTick);

            effectMap = new TabSlideEffectMap(this);
            effectMap.AddEffectStarted(new EventHandler(OnEffectStarted));
            effectMap.AddEffectFinished(new EventHandler(OnEffectFinished));

            // Must come after the effect map exists, and it sets currentEffect so that SelectPage
            // can call ResetPosition.
            SetEffect(TabSlideEffectStyle.FLEW_INTO, 200, 60);
        }

        private void ShowPreview()
        {
            // The preview covers the current page's whole client area and is stacked above that
            // page's child controls.
            Rectangle c = GetCurrentPage().GetControl().ClientRectangle;
            preview.Location = new Point(c.X, c.Y);
            preview.Size = new Size(c.Width, c.Height);
            preview.Visible = true;
            GetCurrentPage().GetControl().Controls.Add(preview);
            preview.BringToFront();
        }

        public void AddPage(Control a)
        {
            ControlSnapshot b = new ControlSnapshot(a);
            tabPanels.Add(b);
        }

        public void SelectPage(int a)
        {
            if (tabPanels.Count == 0)
            {
                return;
            }
            // Out-of-range indexes are ignored; selecting the current index still replays the
            // slide, with the previous and current page being the same.
            if (a < 0 || a > tabPanels.Count - 1)
            {
                return;
            }
            previousIndex = currentIndex;
            currentIndex = a;
            // The preview is detached from the outgoing page before ShowPreview adds it to the
            // incoming one.
            GetPreviousPage().GetControl().Controls.Remove(preview);
            OnPageChanged();

            ShowPreview();
            // The reset must come before Start so that the first tick sees the start position and
            // a fresh frame counter.
            currentEffect.ResetPosition();
            timer.Start();
        }

        public void ShowSecondPage()
        {
            if (tabPanels.Count == 0)
            {
                return;
            }
            // Always goes from page 0 to page 1; with a single page, index 1 falls back to page 0
            // in GetCurrentPage. Unlike SelectPage, it refreshes the preview and raises no page
            // changed event.
            previousIndex = 0;
            currentIndex = 1;
            GetPreviousPage().GetControl().Controls.Remove(preview);
            preview.RefreshPreview();

            ShowPreview();
            currentEffect.ResetPosition();
            timer.Start();
        }

        public void SetEffect(TabSlideEffectStyle a, int b = 200, int c = 60)
        {
            currentEffect = effectMap[a];
            currentEffect.Duration = b;
            currentEffect.SetFrameRate(c);
        }

        private void OnTimerTick(object a, EventArgs b)
        {
            // TickCount is in milliseconds; d is the time since the previous tick, and on the
            // first tick it equals the whole clock value.
            double c = Environment.TickCount;
            double d = c - lastTickCount;
            lastTickCount = c;

            currentEffect.AdvanceFrame(c, d);
            preview.Invalidate();
        }

        private void OnEffectFinished(object a, EventArgs b)
        {
            timer.Stop();
            preview.Visible = false;
            preview.CloneCurrentBitmap();
        }

        private void OnEffectStarted(object a, EventArgs b)
        {
            preview.Visible = false;
            preview.CloneCurrentBitmap();
        }

        private void OnPageChanged(EventArgs a = null)
        {
            EventHandler eventHandler = pageChanged;
            // Not raised when there are fewer than two pages, even if handlers are attached.
            if (eventHandler != null && tabPanels.Count > 1)
            {
                eventHandler(this, a);
            }
        }

        public void AddPageChanged(EventHandler a)
        {
            EventHandler eventHandler = pageChanged;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value = (EventHandler)Delegate.Combine(eventHandler2, a);
                // Same lock-free retry as the handler methods of SlideEffect.
                eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref pageChanged, value, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }

        public void RemovePageChanged(EventHandler a)
        {
            EventHandler eventHandler = pageChanged;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value = (EventHandler)Delegate.Remove(eventHandler2, a);
                eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref pageChanged, value, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }
    }
}
