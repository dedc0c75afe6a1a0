/*
 * Base for slide animations that move two page snapshots held by the manager. ResetPosition places
 * the current page one client size off the origin on the side given by the slide direction, and it
 * resets the frame counters. The host then calls AdvanceFrame once per timer tick, which throttles
 * to the frame rate and calls ApplyFrame, where subclasses set each page's step before the base
 * advances both pages. After Duration calls it raises completed, and subclasses raise canceled
 * when the page reaches its target. Handlers are attached through the Add and Remove methods,
 * which update the delegate fields without locks.
 */
using System;
using System.Collections.Generic;
using TabSlideHost;
using System.Windows.Forms;
using System.Drawing;

namespace SlideEffects
{
    abstract class SlideEffect : Effects.EffectBase
    {
        /// <summary>
        /// Static, so a change affects every slide effect; remaining offsets at or below this many
        /// pixels count as arrived.
        /// </summary>
        protected static float MinDragDistance = 1.0f;

        /// <summary>
        /// Counts AdvanceFrame calls, including those skipped by throttling, up to totalFrames.
        /// </summary>
        private int frameCounter;
        /// <summary>
        /// Minimum milliseconds between applied frames, derived from frameRate by integer division.
        /// </summary>
        private int frameInterval;
        private double lastFrameTime;

        protected TabSlideManager manager;
        protected int totalFrames;
        protected int frameRate;

        private EventHandler completed;
        private EventHandler canceled;

        protected Rectangle GetClientBounds()
        {
            // ClientRectangle always has its origin at 0,0, so the pages travel toward 0,0.
            return manager.GetCurrentPage().GetControl().ClientRectangle;
        }

        /// <summary>
        /// Measured in AdvanceFrame calls, not time: with the manager's 10 ms timer, 200 calls last
        /// about two seconds.
        /// </summary>
        public int Duration
        {
            get { return totalFrames; }
            set { totalFrames = value; }
        }

        public int GetFrameRate()
        {
            return frameRate;
        }

        public void SetFrameRate(int a)
        {
            frameRate = a;
            // Integer division: 60 gives 16 ms, 0 throws DivideByZeroException, and values above
            // 1000 give 0, so any call with a later time applies a frame.
            frameInterval = 1000 / frameRate;
        }

        protected SlideEffect(TabSlideManager a)
        {
            manager = a;
            frameRate = 60;
            totalFrames = 100;
            frameCounter = 0;
            lastFrameTime = 0;
            frameInterval = 1000 / frameRate;
        }

        public virtual void ResetPosition()
        {
            frameCounter = 0;
            lastFrameTime = 0;
            // UP_TO_DOWN starts at -Height, above the view, and the other directions are offset by
            // a full width or height in the same way; NONE or an unknown value starts at the
            // origin, so the first applied frame cancels.
            switch (manager.GetSlideDirection())
            {
                case SyvoMex.TabSlideEffectDirection.NONE:
                    SetStartPosition(GetClientBounds().X, GetClientBounds().Y);
                    break;
                case SyvoMex.TabSlideEffectDirection.UP_TO_DOWN:
                    SetStartPosition(GetClientBounds().X, GetClientBounds().Height * -1);
                    break;
                case SyvoMex.TabSlideEffectDirection.DOWN_TO_UP:
                    SetStartPosition(GetClientBounds().X, GetClientBounds().Height);
                    break;
                case SyvoMex.TabSlideEffectDirection.LEFT_TO_RIGHT:
                    SetStartPosition(GetClientBounds().Width * -1, GetClientBounds().Y);
                    break;
                case SyvoMex.TabSlideEffectDirection.RIGHT_TO_LEFT:
                    SetStartPosition(GetClientBounds().Width, GetClientBounds().Y);
                    break;
                case SyvoMex.TabSlideEffectDirection.LEFT_UP_TO_RIGHT_DOWN:
                    SetStartPosition(GetClientBounds().Width * -1, GetClientBounds().Height * -1);
                    break;
                case SyvoMex.TabSlideEffectDirection.RIGHT_DOWN_TO_LEFT_UP:
                    SetStartPosition(GetClientBounds().Width, GetClientBounds().Height);
                    break;
                case SyvoMex.TabSlideEffectDirection.LEFT_DOWN_TO_RIGHT_UP:
                    SetStartPosition(GetClientBounds().Width * -1, GetClientBounds().Height);
                    break;
                case SyvoMex.TabSlideEffectDirection.RIGHT_UP_TO_LEFT_DOWN:
                    SetStartPosition(GetClientBounds().Width, GetClientBounds().Height * -1);
                    break;
                default:
                    SetStartPosition(GetClientBounds().X, GetClientBounds().Y);
                    break;
            }
        }

        public void AdvanceFrame(double a, double b)
        {
            // Once the counter reaches totalFrames, every further call raises completed again
            // until the caller stops calling.
            if (frameCounter < totalFrames)
            {
                // a is a millisecond clock, and lastFrameTime starts at 0. Example at 60 fps: a
                // frame needs a time more than 16 ms after the last one, so with 10 ms ticks about
                // every other call applies.
                if (a > lastFrameTime + frameInterval)
                {
                    lastFrameTime = a;
                    ApplyFrame(a, b);
                }
                // Incremented whether or not a frame was applied, which is why Duration counts
                // calls.
                frameCounter++;
            }
            else
            {
                OnCompleted();
            }
        }

        protected virtual void ApplyFrame(double a, double b)
        {
            // Subclasses set each page's Step before calling this; the previous page advances
            // first.
            manager.GetPreviousPage().Advance();
            manager.GetCurrentPage().Advance();
        }

        protected void InvalidateViews()
        {
            manager.GetPreviousPage().Reset();
            manager.GetCurrentPage().Reset();
        }

        protected virtual void OnCompleted(EventArgs a = null)
        {
            EventHandler eventHandler = completed;
            if (eventHandler != null)
            {
                eventHandler(this, a);
            }
        }

        protected virtual void OnCanceled(EventArgs a = null)
        {
            EventHandler eventHandler = canceled;
            if (eventHandler != null)
            {
                // Views are reset only when a canceled handler is attached, and before that
                // handler runs, so it sees the reset pages.
                InvalidateViews();
                eventHandler(this, a);
            }
        }

        private void SetStartPosition(float a, float b)
        {
            // Only the incoming page is given a start position; the outgoing page is reset, not
            // positioned.
            manager.GetPreviousPage().Reset();
            manager.GetCurrentPage().Position = new PointF(a, b);
        }

        public void AddCompleted(EventHandler a)
        {
            EventHandler eventHandler = completed;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value = (EventHandler)Delegate.Combine(eventHandler2, a);
                // Combine on a snapshot, then swap it in only if the field still holds that
                // snapshot; if another thread changed it, retry with the value CompareExchange
                // returned.
                eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref completed, value, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }

        public void RemoveCompleted(EventHandler a)
        {
            EventHandler eventHandler = completed;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value = (EventHandler)Delegate.Remove(eventHandler2, a);
                // Same retry loop as AddCompleted; Delegate.Remove returns null once the last
                // handler is removed, which the raise methods treat as no subscribers.
                eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref completed, value, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }

        public void AddCanceled(EventHandler a)
        {
            EventHandler eventHandler = canceled;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value = (EventHandler)Delegate.Combine(eventHandler2, a);
                eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref canceled, value, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }

        public void RemoveCanceled(EventHandler a)
        {
            EventHandler eventHandler = canceled;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value = (EventHandler)Delegate.Remove(eventHandler2, a);
                eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref canceled, value, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }
    }
}
