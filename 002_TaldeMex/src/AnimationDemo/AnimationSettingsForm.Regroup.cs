/*
 * Regroups the selected animation effects into timelines and releases the form's components on
 * disposal. RegroupAnimations sorts the selection, splits it into runs of effects with consecutive
 * indices, then either flattens each run's triggers or, while Control is held, regroups each run
 * by start time.
 */
namespace AnimationDemo
{
    using Microsoft.Office.Interop.PowerPoint;
    using App.Common;
    using SyvoMex;
    using EffectSequencing;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Media;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    internal partial class AnimationSettingsForm : TitleBarForm
    {
        /// <summary>
        /// Sort key delegate created on the first call and reused by later calls.
        /// </summary>
        private static Func<Effect, int> effectSortKey;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static HRESULT RegroupAnimations()
        {
            List<Effect> effects = GetSelectedEffects();
            // A null or empty selection returns S_FAILED and changes nothing.
            if ((effects != null) && (effects.Count > 0))
            {
                List<Effect> selected = effects;
                if (effectSortKey == null)
                {
                    effectSortKey = new Func<Effect, int>(GetEffectOrder);
                }
                effects = Enumerable.ToList<Effect>(Enumerable.OrderBy<Effect, int>(selected, effectSortKey));
                int lastIndex = -1;
                List<EffectTimeline> timelines = new List<EffectTimeline>();
                EffectTimeline current = null;
                foreach (Effect effect in effects)
                {
                    // The first effect opens the first timeline; lastIndex holds the index of the
                    // last effect placed in a timeline.
                    if (lastIndex == -1)
                    {
                        current = new EffectTimeline(effect);
                        lastIndex = effect.Index;
                        continue;
                    }
                    // An effect joins the current run only if its index directly follows the
                    // previous one; with Control held, it must also be triggered with the previous
                    // effect. For indices 3, 4, 6 without Control, 3 and 4 share a timeline and 6
                    // starts a new one.
                    if (lastIndex == (effect.Index - 1))
                    {
                        if (((Control.ModifierKeys & Keys.Control) != Keys.Control) || (((Control.ModifierKeys & Keys.Control) == Keys.Control) && (effect.Timing.TriggerType == MsoAnimTriggerType.msoAnimTriggerWithPrevious)))
                        {
                            if (current != null)
                            {
                                current.AddEffect(effect);
                                lastIndex = effect.Index;
                                continue;
                            }
                        }
                    }
                    // The run that just ended is stored as a new timeline built from its groups
                    // before the next run begins.
                    timelines.Add(new EffectTimeline(current.EffectGroups));
                    current = new EffectTimeline(effect);
                    lastIndex = effect.Index;
                }
                // The last run is never stored inside the loop, so it is added here.
                timelines.Add(current);
                foreach (EffectTimeline timeline in timelines)
                {
                    if ((Control.ModifierKeys & Keys.Control) != Keys.Control)
                    {
                        timeline.FlattenTriggers();
                        continue;
                    }
                    timeline.RegroupByStartTime(true);
                }
                return HRESULT.S_OK;
            }
            return HRESULT.S_FAILED;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if ((disposing && (this.components != null)))
            {
                // Designer components are disposed only when disposing is true, not on a finalizer
                // call.
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
