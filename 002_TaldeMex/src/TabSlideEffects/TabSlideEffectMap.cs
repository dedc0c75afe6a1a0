/*
 * Keeps one slide effect per style, each built over the same slide manager, and republishes their
 * notifications through two events of its own. Construction fills the map and subscribes to each
 * effect's completed and canceled notifications. Completion is forwarded to effectFinished with
 * the effect as sender. Subscribers register through the Add and Remove methods, which update the
 * private event fields without taking locks.
 */
using System;
using System.Collections.Generic;
using Effects;
using DirectSlide;
using BounceSlide;
using SyvoMex;
using TabSlideHost;

namespace TabSlideEffects
{
    internal class TabSlideEffectMap
    {
        private TabSlideManager manager;

        private Dictionary<TabSlideEffectStyle, EffectBase> effects;

        /// <summary>
        /// Only FLEW_INTO and FLEW_LOW_FLEW_HIGH_INTO are present; any other style throws
        /// KeyNotFoundException.
        /// </summary>
        public EffectBase this[TabSlideEffectStyle style]
        {
            get
            {
                return effects[style];
            }
        }

        private event EventHandler effectStarted;

        private event EventHandler effectFinished;

        public TabSlideEffectMap(TabSlideManager slideManager)
        {
            Initialize(slideManager);
        }

        private void Initialize(TabSlideManager slideManager)
        {
            manager = slideManager;
            effects = new Dictionary<TabSlideEffectStyle, EffectBase>();
            // Dictionary.Add throws ArgumentException on a duplicate key, so each style can be
            // registered once.
            effects.Add(TabSlideEffectStyle.FLEW_INTO, new DirectSlideEffect(slideManager));
            effects.Add(TabSlideEffectStyle.FLEW_LOW_FLEW_HIGH_INTO, new BounceSlideEffect(slideManager));
            foreach (EffectBase effect in effects.Values)
            {
                effect.AddCanceled(OnEffectCanceled);
                effect.AddCompleted(OnEffectCompleted);
            }
        }

        private void OnEffectCompleted(object sender, EventArgs e)
        {
            RaiseEffectFinished(sender, e);
        }

        private void OnEffectCanceled(object sender, EventArgs e)
        {
            RaiseEffectStarted(sender, e);
        }

        private void RaiseEffectFinished(object sender, EventArgs e)
        {
            // The field is copied to a local first, so if another thread removes the last handler
            // between the null check and the call, the call still has a delegate to run.
            EventHandler eventHandler = effectFinished;
            if (eventHandler != null)
            {
                eventHandler(sender, e);
            }
        }

        private void RaiseEffectStarted(object sender, EventArgs e)
        {
            EventHandler eventHandler = effectStarted;
            if (eventHandler != null)
            {
                eventHandler(sender, e);
            }
        }

        public void AddEffectStarted(EventHandler handler)
        {
            // Lock-free update: the new list is built from a snapshot, and CompareExchange stores
            // it only if the field still holds that snapshot. It returns whatever value was
            // actually there; a mismatch means another thread changed the field, so the loop
            // retries with that newer value. Combining with a null field yields the handler alone.
            EventHandler eventHandler = effectStarted;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value = (EventHandler)Delegate.Combine(eventHandler2, handler);
                eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref effectStarted, value, eventHandler2);
            } while (eventHandler != eventHandler2);
        }

        public void RemoveEffectStarted(EventHandler handler)
        {
            EventHandler eventHandler = effectStarted;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                // Delegate.Remove takes out the last matching entry. If the handler is not
                // subscribed, the list comes back unchanged and the store changes nothing.
                EventHandler value = (EventHandler)Delegate.Remove(eventHandler2, handler);
                eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref effectStarted, value, eventHandler2);
            } while (eventHandler != eventHandler2);
        }

        public void AddEffectFinished(EventHandler handler)
        {
            // Same compare-and-swap loop as for effectStarted, applied to effectFinished.
            EventHandler eventHandler = effectFinished;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value = (EventHandler)Delegate.Combine(eventHandler2, handler);
                eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref effectFinished, value, eventHandler2);
            } while (eventHandler != eventHandler2);
        }

        public void RemoveEffectFinished(EventHandler handler)
        {
            // Same compare-and-swap loop as RemoveEffectStarted, applied to effectFinished.
            EventHandler eventHandler = effectFinished;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value = (EventHandler)Delegate.Remove(eventHandler2, handler);
                eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref effectFinished, value, eventHandler2);
            } while (eventHandler != eventHandler2);
        }
    }
}
