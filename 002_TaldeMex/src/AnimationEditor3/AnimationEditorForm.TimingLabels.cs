/*
 * Context-menu handlers of the animation editor form that snap a start delay to a point taken from
 * nearby timings. The point is the start of the previous effect or behavior, its end including
 * repeats, or the latest end among the effects in the same With Previous group or among the other
 * behaviors. Each handler checks whether the menu's Tag is the active button; if so it works on
 * the effects listed in effectList3 around currentEffect, otherwise on selectedBehavior within
 * currentEffect's Behaviors. The result goes into the delay box, and when IsControlPressed returns
 * true the duration or gap box is first set so that the current end time stays where it was.
 * Dispose releases the components container before the base form.
 */
using System;
using System.Collections.Generic;
using System.Media;
using System.Windows.Forms;
using AnimationModels;
using Controls2;
using ButtonControls2;
using ListBoxControls;
using PowerPointTools2;
using App.Common;
using System.Runtime.CompilerServices;

namespace AnimationEditor3
{
    internal partial class AnimationEditorForm : TitleBarForm
    {
        /// <summary>
        /// Snaps the delay to the start of the item directly before the current effect or selected
        /// behavior.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowPreviousEffectGap(object sender, EventArgs e)
        {
            // The menu's Tag holds the button the menu was opened from; any other Tag leaves every
            // box untouched.
            if (contextMenu.Tag is StatefulButton)
            {
                // Matching the active button means the effect list is being edited; any other
                // button means the selected behavior of currentEffect.
                if ((StatefulButton)contextMenu.Tag == activeButton)
                {
                    // Collects the effects behind the list items in display order; items with no
                    // object value are skipped, so indexes here can differ from list indexes.
                    List<Microsoft.Office.Interop.PowerPoint.Effect> effects = new List<Microsoft.Office.Interop.PowerPoint.Effect>();

                    foreach (object listItem in effectList3.Items)
                    {
                        ValueItem item = (ValueItem)listItem;

                        if (item != null && item.ObjValue != null)
                        {
                            Microsoft.Office.Interop.PowerPoint.Effect effect = (Microsoft.Office.Interop.PowerPoint.Effect)item.ObjValue;

                            if (effect != null)
                            {
                                effects.Add(effect);
                            }
                        }
                    }

                    // With a single effect there can be no previous one, so nothing changes.
                    if (effects.Count > 1)
                    {
                        Microsoft.Office.Interop.PowerPoint.Effect previousEffect = null;

                        bool found = false;

                        // Scans from the end; once currentEffect is met, the next earlier entry is
                        // the one directly before it. If currentEffect is first or absent,
                        // previousEffect stays null and the method falls through with no change.
                        for (int h = effects.Count - 1; h >= 0; h--)
                        {
                            if (effects[h] == currentEffect)
                            {
                                found = true;
                            }
                            else if (found)
                            {
                                previousEffect = effects[h];
                                break;
                            }
                        }

                        if (found && previousEffect != null)
                        {
                            // End time is start plus one duration; repeats are not counted here.
                            float endTime = currentEffect.Timing.TriggerDelayTime + currentEffect.Timing.Duration;

                            // With Ctrl held, the duration is stretched so the end stays put after
                            // the delay moves. Example: delay 1.0 and duration 0.5 end at 1.5;
                            // with the previous effect starting at 0.8, the duration becomes 0.7
                            // and the delay 0.8, still ending at 1.5. If the end is not after the
                            // new start, only the delay changes.
                            if (PowerPointHelpers.IsControlPressed() && endTime > previousEffect.Timing.TriggerDelayTime)
                            {
                                durationBox.Text = (endTime - previousEffect.Timing.TriggerDelayTime).ToString();
                                durationBox.RefreshValueBox();
                            }

                            effectDelayBox.Text = previousEffect.Timing.TriggerDelayTime.ToString();
                            effectDelayBox.RefreshValueBox();

                            return;
                        }
                    }
                }
                else if (currentEffect != null && selectedBehavior != null)
                {
                    // Behaviors is indexed from 1; comparing against h + 1 makes Behaviors[h] the
                    // one just before the selected behavior, so h + 1 runs from 2 to Count and the
                    // first behavior never matches.
                    for (int h = 1; h < currentEffect.Behaviors.Count; h++)
                    {
                        if (selectedBehavior == currentEffect.Behaviors[h + 1])
                        {
                            float endTime = selectedBehavior.Timing.TriggerDelayTime + selectedBehavior.Timing.Duration;

                            // Same Ctrl rule as for effects, but it writes the gap box instead of
                            // the duration box.
                            if (PowerPointHelpers.IsControlPressed() && endTime > currentEffect.Behaviors[h].Timing.TriggerDelayTime)
                            {
                                behaviorGapBox.Text = (endTime - currentEffect.Behaviors[h].Timing.TriggerDelayTime).ToString();
                                behaviorGapBox.RefreshValueBox();
                            }

                            behaviorDelayBox.Text = currentEffect.Behaviors[h].Timing.TriggerDelayTime.ToString();
                            behaviorDelayBox.RefreshValueBox();

                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works like ShowPreviousEffectGap, but snaps to where the previous item ends rather than
        /// where it starts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowPreviousEffectEnd(object sender, EventArgs e)
        {
            if (contextMenu.Tag is StatefulButton)
            {
                if ((StatefulButton)contextMenu.Tag == activeButton)
                {
                    List<Microsoft.Office.Interop.PowerPoint.Effect> effects = new List<Microsoft.Office.Interop.PowerPoint.Effect>();

                    foreach (object listItem in effectList3.Items)
                    {
                        ValueItem item = (ValueItem)listItem;

                        if (item != null && item.ObjValue != null)
                        {
                            Microsoft.Office.Interop.PowerPoint.Effect effect = (Microsoft.Office.Interop.PowerPoint.Effect)item.ObjValue;

                            if (effect != null)
                            {
                                effects.Add(effect);
                            }
                        }
                    }

                    if (effects.Count > 1)
                    {
                        Microsoft.Office.Interop.PowerPoint.Effect previousEffect = null;

                        bool found = false;

                        for (int h = effects.Count - 1; h >= 0; h--)
                        {
                            if (effects[h] == currentEffect)
                            {
                                found = true;
                            }
                            else if (found)
                            {
                                previousEffect = effects[h];
                                break;
                            }
                        }

                        if (found && previousEffect != null)
                        {
                            // The previous effect's end counts every repeat and doubles the span
                            // when it auto-reverses. Example: delay 0.5, duration 1, RepeatCount 2
                            // and AutoReverse true give 0.5 + 1 × 2 × 2 = 4.5.
                            float previousEnd = previousEffect.Timing.TriggerDelayTime + previousEffect.Timing.Duration * previousEffect.Timing.RepeatCount * (previousEffect.Timing.AutoReverse == Microsoft.Office.Core.MsoTriState.msoTrue ? 2 : 1);
                            float endTime = currentEffect.Timing.TriggerDelayTime + currentEffect.Timing.Duration;

                            // Ctrl keeps the current end fixed: with a current delay of 4 and
                            // duration of 1 (end 5), a previous end of 4.5 gives duration 0.5 and
                            // delay 4.5.
                            if (PowerPointHelpers.IsControlPressed() && endTime > previousEnd)
                            {
                                durationBox.Text = (endTime - previousEnd).ToString();
                                durationBox.RefreshValueBox();
                            }

                            effectDelayBox.Text = previousEnd.ToString();
                            effectDelayBox.RefreshValueBox();

                            return;
                        }
                    }
                }
                else if (currentEffect != null && selectedBehavior != null)
                {
                    // Same index pairing as in ShowPreviousEffectGap: Behaviors[h] comes just
                    // before the selected behavior.
                    for (int h = 1; h < currentEffect.Behaviors.Count; h++)
                    {
                        if (selectedBehavior == currentEffect.Behaviors[h + 1])
                        {
                            // A behavior's end counts its repeats but has no auto-reverse factor.
                            float previousEnd = currentEffect.Behaviors[h].Timing.TriggerDelayTime + currentEffect.Behaviors[h].Timing.Duration * currentEffect.Behaviors[h].Timing.RepeatCount;
                            float endTime = selectedBehavior.Timing.TriggerDelayTime + selectedBehavior.Timing.Duration;

                            if (PowerPointHelpers.IsControlPressed() && endTime > previousEnd)
                            {
                                behaviorGapBox.Text = (endTime - previousEnd).ToString();
                                behaviorGapBox.RefreshValueBox();
                            }

                            behaviorDelayBox.Text = previousEnd.ToString();
                            behaviorDelayBox.RefreshValueBox();
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Snaps the start to the latest end among the effects that start together with the current
        /// one, or among the other behaviors, so it begins once they have all finished.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowWithPreviousGroupGap(object sender, EventArgs e)
        {
            if (contextMenu.Tag is StatefulButton)
            {
                if ((StatefulButton)contextMenu.Tag == activeButton)
                {
                    List<Microsoft.Office.Interop.PowerPoint.Effect> effects = new List<Microsoft.Office.Interop.PowerPoint.Effect>();

                    foreach (object listItem in effectList3.Items)
                    {
                        ValueItem item = (ValueItem)listItem;

                        if (item != null && item.ObjValue != null)
                        {
                            Microsoft.Office.Interop.PowerPoint.Effect effect = (Microsoft.Office.Interop.PowerPoint.Effect)item.ObjValue;

                            if (effect != null)
                            {
                                effects.Add(effect);
                            }
                        }
                    }

                    if (effects.Count > 1)
                    {
                        List<Microsoft.Office.Interop.PowerPoint.Effect> groupEffects = new List<Microsoft.Office.Interop.PowerPoint.Effect>();

                        bool found = false;

                        // Backward pass: after currentEffect is found, earlier effects are added
                        // until one that is not With Previous is reached; that effect, the start
                        // of the group, is added before the break. If currentEffect itself is not
                        // With Previous, the break comes at once and nothing earlier is added.
                        for (int h = effects.Count - 1; h >= 0; h--)
                        {
                            if (effects[h] == currentEffect)
                            {
                                found = true;
                            }
                            else if (found)
                            {
                                groupEffects.Add(effects[h]);
                            }

                            if (found && effects[h].Timing.TriggerType != Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious)
                            {
                                break;
                            }
                        }

                        found = false;

                        // Forward pass adds the following With Previous effects and stops, without
                        // adding it, at the first effect with another trigger type. Example: A On
                        // Click, B With Previous, current C With Previous, D With Previous, E
                        // After Previous gives the group A, B, D.
                        for (int h = 0; h < effects.Count; h++)
                        {
                            if (!found)
                            {
                                if (effects[h] == currentEffect)
                                {
                                    found = true;
                                }
                            }
                            else
                            {
                                if (effects[h].Timing.TriggerType != Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious)
                                {
                                    break;
                                }

                                groupEffects.Add(effects[h]);
                            }
                        }

                        // The group is empty when currentEffect is not in the list, or when it is
                        // not With Previous and no With Previous effect follows it; then nothing
                        // changes.
                        if (groupEffects.Count > 0)
                        {
                            // groupEnd starts at 0 and ends as the largest start plus duration in
                            // the group; repeats and auto-reverse are not counted.
                            float groupEnd = 0;

                            foreach (Microsoft.Office.Interop.PowerPoint.Effect groupEffect in groupEffects)
                            {
                                if (groupEffect.Timing.TriggerDelayTime + groupEffect.Timing.Duration > groupEnd)
                                {
                                    groupEnd = groupEffect.Timing.TriggerDelayTime + groupEffect.Timing.Duration;
                                }
                            }

                            float endTime = currentEffect.Timing.TriggerDelayTime + currentEffect.Timing.Duration;

                            // Ctrl rule as before: the duration becomes the current end minus
                            // groupEnd, applied only if that is positive.
                            if (PowerPointHelpers.IsControlPressed() && endTime > groupEnd)
                            {
                                durationBox.Text = (endTime - groupEnd).ToString();
                                durationBox.RefreshValueBox();
                            }

                            effectDelayBox.Text = groupEnd.ToString();
                            effectDelayBox.RefreshValueBox();

                            return;
                        }
                    }
                }
                else if (currentEffect != null && selectedBehavior != null)
                {
                    // Because the search starts from the selected behavior's own delay, the result
                    // is never earlier than where it already starts.
                    float latestEnd = selectedBehavior.Timing.TriggerDelayTime;

                    // Loops from 1 to Count inclusive over every behavior of the effect except the
                    // selected one and keeps the largest start plus duration. Example: a selected
                    // delay of 0.5 and other behaviors ending at 0.3 and 1.2 give 1.2.
                    for (int h = 1; h <= currentEffect.Behaviors.Count; h++)
                    {
                        if (selectedBehavior != currentEffect.Behaviors[h] && currentEffect.Behaviors[h].Timing.TriggerDelayTime + currentEffect.Behaviors[h].Timing.Duration > latestEnd)
                        {
                            latestEnd = currentEffect.Behaviors[h].Timing.TriggerDelayTime + currentEffect.Behaviors[h].Timing.Duration;
                        }
                    }

                    float endTime = selectedBehavior.Timing.TriggerDelayTime + selectedBehavior.Timing.Duration;

                    // With Ctrl held, the gap box gets the selected end minus latestEnd, so the
                    // end stays where it was.
                    if (PowerPointHelpers.IsControlPressed() && endTime > latestEnd)
                    {
                        behaviorGapBox.Text = (endTime - latestEnd).ToString();
                        behaviorGapBox.RefreshValueBox();
                    }

                    behaviorDelayBox.Text = latestEnd.ToString();
                    behaviorDelayBox.RefreshValueBox();
                }
            }
        }

        /// <summary>
        /// The components container is disposed only when disposing is true, that is, on an
        /// explicit Dispose and not during finalization; the base form then releases its own
        /// resources.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
