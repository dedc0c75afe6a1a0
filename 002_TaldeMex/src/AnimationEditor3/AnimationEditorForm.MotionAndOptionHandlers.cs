/*
 * Edits the PowerPoint interop animation behind the form's editor: motion paths, trigger and
 * timing settings, per-behavior options, and mouse selection in the behavior and effect lists. The
 * handlers share the form's currentEffect, selectedBehavior, isPlaying and suppressEvents state.
 * Most input controls carry the interop object they edit in their tag or BindData, and a handler
 * writes to that object, falling back to currentEffect or selectedBehavior when it is missing. The
 * effect-level handlers return early while isPlaying is set; the behavior and motion handlers skip
 * their writes while suppressEvents is set, which LoadMotionEffect raises while it fills the
 * fields. Conversion handlers replace currentEffect with the Effect the parent sequence returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PpMsoColorType = Microsoft.Office.Interop.PowerPoint.MsoColorType;
using System.Runtime.CompilerServices;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointTools2;
using AnimationEditor3;
using App.Common;
using Controls;
using Controls2;
using AnimationModels;
using AnimationTools2;
using Conversion;
using OfficeFeatures;
using MotionPathEditing;

namespace AnimationEditor3 {
    partial class AnimationEditorForm : TitleBarForm {
        /// <summary>
        /// Copies the selected behavior's motion values into the editor and picks a mode. A
        /// non-empty Path selects path mode (source index 1), which enables only the path text box.
        /// An empty Path selects from/to mode (index 0), which enables the four From/To boxes. The
        /// By boxes end up disabled in both modes. Any interop failure inside the try is swallowed,
        /// so the fields may be only partly filled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void LoadMotionEffect() {
            // Raised so the text and index changes below are not written back to the motion by
            // OnMotionValueChanged or OnMotionPathChanged.
            suppressEvents = true;
            Microsoft.Office.Interop.PowerPoint.MotionEffect motion = selectedBehavior.MotionEffect;
            try {
                float fromX = motion.FromX;
                float fromY = motion.FromY;
                float toX = motion.ToX;
                float toY = motion.ToY;
                float byX = motion.ByX;
                float byY = motion.ByY;
                string path = motion.Path;
                fromXBox.Text = fromX.ToString();
                fromYBox.Text = fromY.ToString();
                toXBox.Text = toX.ToString();
                toYBox.Text = toY.ToString();
                byXBox.Text = byX.ToString();
                byYBox.Text = byY.ToString();
                inputBox.Text = path;
                // Each box keeps a reference to this MotionEffect, so a later edit in
                // OnMotionValueChanged writes to the same object even if selectedBehavior changes.
                fromXBox.SetTagValue(motion);
                fromYBox.SetTagValue(motion);
                toXBox.SetTagValue(motion);
                toYBox.SetTagValue(motion);
                byXBox.SetTagValue(motion);
                byYBox.SetTagValue(motion);
                // Every box is disabled first, so only the branch below decides which ones the
                // user can edit.
                fromXBox.Enabled = false;
                fromYBox.Enabled = false;
                toXBox.Enabled = false;
                toYBox.Enabled = false;
                byXBox.Enabled = false;
                byYBox.Enabled = false;
                inputBox.Enabled = false;
                if (inputBox.Text != "") {
                    inputBox.Enabled = true;
                    pathSourceBox.SelectedIndex = 1;
                }
                else {
                    // In from/to mode the From/To values just read are written back onto the
                    // motion before their boxes are enabled.
                    motion.FromX = fromX;
                    motion.FromY = fromY;
                    motion.ToX = toX;
                    motion.ToY = toY;
                    fromYBox.Enabled = true;
                    fromXBox.Enabled = true;
                    toXBox.Enabled = true;
                    toYBox.Enabled = true;
                    pathSourceBox.SelectedIndex = 0;
                }
                // Rebuilds the path preview from the current effect and behavior so it matches the
                // values loaded above.
                MotionPathEditor pathEditor = new MotionPathEditor(currentEffect, selectedBehavior);
                if (pathEditor != null) {
                    motionPathEditor.LoadPath(pathEditor);
                }
            }
            catch {
            }
            suppressEvents = false;
        }
        /// <summary>
        /// Switches the enabled fields when the path source changes. Index 1 enables only the path
        /// text. Any other index clears the path text and enables From/To. The preview is always
        /// rebuilt. No suppressEvents check is made here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnEffectSourceChanged(object sender, EventArgs e) {
            fromYBox.Enabled = false;
            fromXBox.Enabled = false;
            toXBox.Enabled = false;
            toYBox.Enabled = false;
            inputBox.Enabled = false;
            if (pathSourceBox.SelectedIndex == 1) {
                inputBox.Enabled = true;
            }
            else {
                inputBox.Text = "";
                fromYBox.Enabled = true;
                fromXBox.Enabled = true;
                toXBox.Enabled = true;
                toYBox.Enabled = true;

            }
            MotionPathEditor pathEditor = new MotionPathEditor(currentEffect, selectedBehavior);
            if (pathEditor != null) {
                motionPathEditor.LoadPath(pathEditor);
            }
        }
        /// <summary>
        /// Writes one numeric box's value to the matching MotionEffect property. The box is found
        /// by reference comparison, so a box that is none of the six changes nothing but still
        /// rebuilds the preview.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnMotionValueChanged(object sender, EventArgs e) {
            if (suppressEvents) {
                return;
            }
            NumericUpDown2 box = sender as NumericUpDown2;
            if (box != null && selectedBehavior != null) {
                Microsoft.Office.Interop.PowerPoint.MotionEffect motion = null;
                // The MotionEffect stored in the tag by LoadMotionEffect takes precedence.
                // selectedBehavior's motion is only the fallback for an untagged box.
                if (box.GetTagValue() != null && box.GetTagValue() is Microsoft.Office.Interop.PowerPoint.MotionEffect) {
                    motion = (Microsoft.Office.Interop.PowerPoint.MotionEffect)box.GetTagValue();
                }
                if(motion == null && selectedBehavior != null) {
                    motion = selectedBehavior.MotionEffect;
                }
                if (motion == null) {
                    return;
                }
                try { 
                    // Parsed with Convert.ToSingle under the current culture. Text that does not
                    // parse throws, and the catch below drops the edit without touching the
                    // motion.
                    float value = System.Convert.ToSingle(box.Text);
                    if (box == fromXBox) {
                        motion.FromX = value;
                    }
                    else if (box == fromYBox) {
                        motion.FromY = value;
                    }
                    else if(box == toXBox) {
                        motion.ToX = value;
                    }
                    else if (box == toYBox) {
                        motion.ToY = value;
                    }
                    else if (box == byXBox) {
                        motion.ByX = value;
                    }
                    else if (box == byYBox) {
                        motion.ByY = value;
                    }
                    MotionPathEditor pathEditor = new MotionPathEditor(currentEffect, selectedBehavior);
                    if (pathEditor != null) {
                        motionPathEditor.LoadPath(pathEditor);
                    }
                }
                catch { 
                }
            }
        }
        /// <summary>
        /// The typed path is stored only outside loading. The preview is rebuilt only when
        /// MotionPathEditor.IsMultiSegmentPath accepts the stored path, so a path it rejects leaves
        /// the old preview in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnMotionPathChanged(object sender, EventArgs e) {
            if (suppressEvents == false) {
                selectedBehavior.MotionEffect.Path = inputBox.Text;
            }
            if (MotionPathEditor.IsMultiSegmentPath(selectedBehavior.MotionEffect.Path))
            {
                MotionPathEditor pathEditor = new MotionPathEditor(currentEffect, selectedBehavior);
                if (pathEditor != null) {
                    motionPathEditor.LoadPath(pathEditor);
                }
            }
        }
        /// <summary>
        /// Finds the sequence that owns an effect, which the Convert* calls need. Effects triggered
        /// by a shape click live in their own interactive sequence, reached through Parent. All
        /// other effects are looked up in the owning slide's main sequence.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Microsoft.Office.Interop.PowerPoint.Sequence GetParentSequence(Microsoft.Office.Interop.PowerPoint.Effect effect) {
            Slide slide = PowerPointHelpers.GetOwningSlide(effect.Shape);
            if (effect.Timing.TriggerType == Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnShapeClick) {
                return (effect.Parent as Microsoft.Office.Interop.PowerPoint.Sequence);
            }
            return slide.TimeLine.MainSequence;
        }
        /// <summary>
        /// Toggles whether the effect animates the shape's background according to backgroundRadio.
        /// The returned Effect replaces currentEffect, so later handlers act on the converted
        /// effect rather than the one it replaced.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnAnimateBackgroundChanged(object sender, EventArgs e) {
            if (currentEffect == null) {
                return;
            }
            if (isPlaying)  {
                return;
            }
            if (backgroundRadio.Checked) {
                Microsoft.Office.Interop.PowerPoint.Sequence sequence = GetParentSequence(currentEffect);
                currentEffect = sequence.ConvertToAnimateBackground(currentEffect, Microsoft.Office.Core.MsoTriState.msoTrue);
            }
            else {
                Microsoft.Office.Interop.PowerPoint.Sequence sequence = GetParentSequence(currentEffect);
                currentEffect = sequence.ConvertToAnimateBackground(currentEffect, Microsoft.Office.Core.MsoTriState.msoFalse);
            }
        }
        /// <summary>
        /// The list index is cast directly to MsoAnimTextUnitEffect, so index N becomes enum value
        /// N. The items in textUnitBox must follow the enum's numeric order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnTextUnitChanged(object sender, EventArgs e) {
            if (currentEffect == null) {
                return;
            }
            if (isPlaying)  {
                return;
            }
            Microsoft.Office.Interop.PowerPoint.Sequence sequence = GetParentSequence(currentEffect);
            currentEffect = sequence.ConvertToTextUnitEffect(currentEffect, (Microsoft.Office.Interop.PowerPoint.MsoAnimTextUnitEffect)textUnitBox.SelectedIndex);
        }
        /// <summary>
        /// Same index-to-enum cast as the text unit handler. Each item position in buildLevelBox
        /// has to equal the MsoAnimateByLevel value it stands for.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnBuildLevelChanged(object sender, EventArgs e) {
            if (currentEffect == null) {
                return;
            }
            if (isPlaying)  {
                return;
            }
            Microsoft.Office.Interop.PowerPoint.Sequence sequence = GetParentSequence(currentEffect);
            currentEffect = sequence.ConvertToBuildLevel(currentEffect, (Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel)buildLevelBox.SelectedIndex);
        }
        /// <summary>
        /// Index 1 is treated as the dim after-effect. It shows the dim color panel and passes the
        /// panel's color, converted by ColorMatcher.ToBgrHex. Any other index hides the panel and
        /// casts the index to MsoAnimAfterEffect with color 0. For example, index 0 passes enum
        /// value 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnAfterEffectChanged(object sender, EventArgs e) {
            if (currentEffect == null) {
                return;
            }
            if (isPlaying)  {
                return;
            }
            Microsoft.Office.Interop.PowerPoint.Sequence sequence = GetParentSequence(currentEffect);
            if (afterEffectBox.SelectedIndex == 1) {
                dimPanel.Visible = true;
                currentEffect = sequence.ConvertToAfterEffect(currentEffect, Microsoft.Office.Interop.PowerPoint.MsoAnimAfterEffect.msoAnimAfterEffectDim, ColorMatcher.ToBgrHex(dimPanel.Value), Microsoft.Office.Interop.PowerPoint.PpColorSchemeIndex.ppNotSchemeColor);
            }
            else {
                dimPanel.Visible = false;
                currentEffect = sequence.ConvertToAfterEffect(currentEffect, (Microsoft.Office.Interop.PowerPoint.MsoAnimAfterEffect)afterEffectBox.SelectedIndex, 0, Microsoft.Office.Interop.PowerPoint.PpColorSchemeIndex.ppNotSchemeColor);
            }
        }
        /// <summary>
        /// Re-applies the dim after-effect with the color currently shown in dimPanel. The value
        /// comes from dimPanel.Value; the dimColor argument is not read. The converted Effect
        /// replaces currentEffect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ApplyDimColor(Color dimColor) {
            if (currentEffect == null) {
                return;
            }
            if (isPlaying)  {
                return;
            }
            Microsoft.Office.Interop.PowerPoint.Sequence sequence = GetParentSequence(currentEffect);
            currentEffect = sequence.ConvertToAfterEffect(currentEffect, Microsoft.Office.Interop.PowerPoint.MsoAnimAfterEffect.msoAnimAfterEffectDim, ColorMatcher.ToBgrHex(dimPanel.Value), Microsoft.Office.Interop.PowerPoint.PpColorSchemeIndex.ppNotSchemeColor);
        }
        /// <summary>
        /// Sets the Exit flag only on effects that AnimationHelper.IsSupportedEffect accepts. For
        /// others the check box change is not applied.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnExitChanged(object sender, System.EventArgs e) {
            if (isPlaying)  {
                return;
            }
            if (currentEffect == null) {
                return;
            }
            if (AnimationHelper.IsSupportedEffect(currentEffect)) {
                currentEffect.Exit =(exitCheckBox.Checked ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse);
            }
        }
        /// <summary>
        /// Applies the trigger type or trigger shape chosen in a combo box. The Timing comes from
        /// the Effect in the combo's tag, else from currentEffect. A null sender makes GetTag
        /// throw, and the catch turns that into the currentEffect fallback. After that fallback,
        /// the comboBox null check stops any write.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnTriggerChanged(object sender, System.EventArgs e) {
            if (isPlaying)  {
                return;
            }
            FlatComboBox comboBox = sender as FlatComboBox;
            Microsoft.Office.Interop.PowerPoint.Timing timing = null;
            try {
                if (comboBox.GetTag()!=null && comboBox.GetTag() is Microsoft.Office.Interop.PowerPoint.Effect) {
                    timing = ((Microsoft.Office.Interop.PowerPoint.Effect)comboBox.GetTag()).Timing;
                }
            }
            catch {
                timing = null;
            }
            if (timing == null) {
                if (currentEffect == null) {
                    return;
                }
                timing = currentEffect.Timing;
                if (timing == null) {
                    return;
                }
            }
            if (comboBox != null) {
                ValueItem item = comboBox.SelectedItem as ValueItem;
                if (comboBox == triggerTypeBox) {
                    // The selected item's ObjValue must already hold an MsoAnimTriggerType. Any
                    // other type makes this cast throw, and nothing here catches it.
                    Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType triggerType = (Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType)item.ObjValue;
                    timing.TriggerType = triggerType;
                }
                else if (comboBox == triggerShapeBox) {
                    // A trigger shape is applied only while currentEffect's trigger type is
                    // on-shape-click. The check reads currentEffect, not the tagged effect whose
                    // timing is written. A failed cast or rejected shape is ignored through
                    // SystemException.
                    if (currentEffect.Timing.TriggerType == Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnShapeClick) {
                        try {
                            Microsoft.Office.Interop.PowerPoint.Shape triggerShape = (Microsoft.Office.Interop.PowerPoint.Shape)item.ObjValue;
                            timing.TriggerShape = triggerShape;
                        }
                        catch (System.SystemException) {
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Maps each effect-level check box to one Timing flag, with Checked becoming msoTrue and
        /// unchecked msoFalse. The Timing is resolved the same way as in OnTriggerChanged: the
        /// box's BindData effect first, then currentEffect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnTimingCheckChanged(System.Object sender, EventArgs e) {
            if (isPlaying)  {
                return;
            }
            Microsoft.Office.Interop.PowerPoint.Timing timing = null;
            SyvoMex.AnimCheckBox checkBox = sender as SyvoMex.AnimCheckBox;
            try {
                if (checkBox.BindData != null && checkBox.BindData is Microsoft.Office.Interop.PowerPoint.Effect) {
                    timing = ((Microsoft.Office.Interop.PowerPoint.Effect)checkBox.BindData).Timing;
                }
            }
            catch {
                timing = null;
            }
            if (timing == null) {
                if (currentEffect == null) {
                    return;
                }
                timing = currentEffect.Timing;
                if (timing == null) {
                    return;
                }
            }
            if (checkBox != null) {
                if (checkBox == autoReverseCheckBox) {
                    timing.AutoReverse = (checkBox.Checked ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse);
                }
                else if (checkBox == rewindCheckBox) {
                    timing.RewindAtEnd = (checkBox.Checked ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse);
                }
                else if (checkBox == bounceEndCheckBox) {
                    // BounceEnd is written only when FeatureGate reports Office2010 available.
                    // Otherwise the check box change is dropped.
                    if (FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.Office2010)) {
                        timing.BounceEnd = (checkBox.Checked ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse);
                    }
                }
                else if (checkBox == smoothStartCheckBox) {
                    timing.SmoothStart = (checkBox.Checked ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse);
                    // Accelerate is read back after SmoothStart is set, so the box shows whatever
                    // value the timing reports after the change. The SmoothEnd branch does the
                    // same with Decelerate.
                    accelerateBox2.Text = timing.Accelerate.ToString();

                }
                else if (checkBox == smoothEndCheckBox) {
                    timing.SmoothEnd = (checkBox.Checked ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse);
                    decelerateBox2.Text = timing.Decelerate.ToString();
                }
            }

        }
        /// <summary>
        /// Writes an effect-level numeric box to the matching Timing property. The Timing comes
        /// from the Effect in the box's tag, else from currentEffect. Only isPlaying is checked
        /// here, not suppressEvents.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnEffectTimingTextChanged(object sender, EventArgs e) {
            if (isPlaying)  {
                return;
            }
            Microsoft.Office.Interop.PowerPoint.Timing timing = null;
            NumericUpDown2 box = sender as NumericUpDown2;
            try { 
                if (box.GetTagValue() != null && box.GetTagValue() is Microsoft.Office.Interop.PowerPoint.Effect) {
                    timing = ((Microsoft.Office.Interop.PowerPoint.Effect)box.GetTagValue()).Timing;
                }
            }
            catch {
                timing = null;
            }
            if (timing == null) {
                if (currentEffect == null) {
                    return;
                }
                timing = currentEffect.Timing;
                if (timing == null) {
                    return;
                }
            }
            if (box != null) {
                // An empty box is rewritten to "0" before parsing, so clearing a field sets the
                // property to zero. This assignment changes the box's text too.
                if (box.Text == "") {
                    box.Text = "0";
                }
                float value = 0;
                // The event trigger box holds a bookmark name rather than a number, so it is not
                // parsed. Its value stays 0 and its text is used directly below.
                if (box != eventTriggerBox) {
                    value = System.Convert.ToSingle(box.Text);
                }
                if (box == durationBox) {
                    timing.Duration = value;
                }
                else if (box == effectDelayBox) {
                    timing.TriggerDelayTime = value;
                }
                else if (box == effectRepeatCountBox) {
                    // Convert.ToInt32 rounds half to even. A value of 2.5 becomes 2 and 3.5
                    // becomes 4; 2.6 becomes 3.
                    timing.RepeatCount = System.Convert.ToInt32(value);
                }
                else if (box == repeatDurationBox2) {
                    timing.RepeatDuration = value;
                    // After RepeatDuration is written, AutoReverse is written again from
                    // autoReverseCheckBox's current state.
                    timing.AutoReverse = (autoReverseCheckBox.Checked ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse);
                }
                else if (box == speedBox) {
                    timing.Speed = value;
                }
                else if (box == accelerateBox2) {
                    timing.Accelerate = value;
                }
                else if (box == decelerateBox2) {
                    timing.Decelerate = value;
                }
                else if (box == eventTriggerBox) {
                    // TriggerBookmark is set only when the Office2010 feature is reported
                    // available. Otherwise the typed bookmark is ignored.
                    if (FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.Office2010)) {
                        timing.TriggerBookmark = box.Text;
                    }
                }
                else if (box == bounceIntensityBox2) {
                    timing.BounceEndIntensity = value;
                }
            }

        }
        /// <summary>
        /// Counterpart of OnEffectTimingTextChanged for the selected behavior's own Timing. The
        /// Timing is resolved from an AnimationBehavior in the box's tag, else from
        /// selectedBehavior. The parse runs before the try, so only failures in the property writes
        /// are swallowed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnBehaviorTimingTextChanged(object sender, EventArgs e) {
            if (suppressEvents) {
                return;
            }
            Microsoft.Office.Interop.PowerPoint.Timing timing = null;
            NumericUpDown2 box = sender as NumericUpDown2;
            try {
                if (box.GetTagValue() != null && box.GetTagValue() is Microsoft.Office.Interop.PowerPoint.AnimationBehavior) {
                    timing = ((Microsoft.Office.Interop.PowerPoint.AnimationBehavior)box.GetTagValue()).Timing;
                }
            }
            catch {
                timing = null;
            }
            if (timing == null) {
                if (selectedBehavior == null) {
                    return ;
                }
                timing = selectedBehavior.Timing;
                if (timing == null) {
                    return;
                }
            }
            if (box != null) {
                if (box.Text == "") {
                    box.Text = "0";
                }
                float value = 0;
                value = System.Convert.ToSingle(box.Text);
                try {
                    if (box == behaviorGapBox) {
                        // Changing a behavior's duration is followed by re-reading currentEffect's
                        // duration into durationBox, so the effect-level field shows the duration
                        // the effect reports afterwards.
                        timing.Duration = value;
                        if (currentEffect != null) {
                            durationBox.Text = currentEffect.Timing.Duration.ToString();
                        }
                    }
                    else if (box == behaviorDelayBox) {
                        timing.TriggerDelayTime = value;
                    }
                    else if (box == repeatCountBox) {
                        timing.RepeatCount = System.Convert.ToInt32(value);
                    }
                    else if (box == repeatDurationBox) {
                        timing.RepeatDuration = value;
                        // Writing RepeatDuration is paired with re-applying RewindAtEnd from
                        // rewindAtEndCheck.
                        timing.RewindAtEnd = (rewindAtEndCheck.Checked ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse);
                    }
                    else if (box == speedBox2) {
                        timing.Speed = value;
                    }
                    else if (box == accelerateBox) {
                        timing.Accelerate = value;
                    }
                    else if (box == decelerateBox) {
                        timing.Decelerate = value;
                    }
                    else if (box == bounceIntensityBox) {
                        timing.BounceEndIntensity = value;
                    }
                }
                catch (System.SystemException) {
                }
            }
        }
        /// <summary>
        /// Maps each behavior-level check box to one Timing flag on the behavior's timing. The
        /// Timing comes from BindData, else from selectedBehavior. The tri-state is computed once
        /// from Checked and shared by every branch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnBehaviorCheckChanged(System.Object sender, EventArgs e) {
            if (suppressEvents) {
                
                return;
            }
            Microsoft.Office.Interop.PowerPoint.Timing timing = null;
            SyvoMex.AnimCheckBox checkBox = sender as SyvoMex.AnimCheckBox;
            try {
                if (checkBox.BindData != null && checkBox.BindData is Microsoft.Office.Interop.PowerPoint.AnimationBehavior) {
                    timing = ((Microsoft.Office.Interop.PowerPoint.AnimationBehavior)checkBox.BindData).Timing;
                }
            }
            catch {
                timing = null;
            }
            if (timing == null) {
                if (selectedBehavior == null) {
                    return ;
                }
                timing = selectedBehavior.Timing;
                if (timing == null) {
                    return;
                }
            }
            if (checkBox != null) {
                Microsoft.Office.Core.MsoTriState state = (checkBox.Checked ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse);
                if (checkBox == smoothStartCheck) {
                    timing.SmoothStart = state;
                }
                else if (checkBox == smoothEndCheck) {
                    timing.SmoothEnd = state;
                }
                else if (checkBox == autoReverseCheck) {
                    timing.AutoReverse = state;
                }
                else if (checkBox == rewindAtEndCheck) {
                    timing.RewindAtEnd = state;
                }
                else if (checkBox == bounceEndCheck) {
                    // As for effects, BounceEnd on a behavior is written only when the Office2010
                    // feature check passes.
                    if (FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.Office2010)) {
                        timing.BounceEnd = state;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the behavior's Accumulate to Always when accumulateCheck is checked, else None. The
        /// target is the sender's BindData behavior, else selectedBehavior. The value comes from
        /// accumulateCheck itself, whichever box raised the event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnAccumulateChanged(object sender, EventArgs e) {
            if (suppressEvents) {
                return;
            }
            Microsoft.Office.Interop.PowerPoint.AnimationBehavior behavior = null;
            SyvoMex.AnimCheckBox checkBox = sender as SyvoMex.AnimCheckBox;
            try {
                if (checkBox.BindData != null && checkBox.BindData is Microsoft.Office.Interop.PowerPoint.AnimationBehavior) {
                    behavior = (Microsoft.Office.Interop.PowerPoint.AnimationBehavior)checkBox.BindData;
                }
            }
            catch {
                behavior = null;
            }
            if (behavior == null) {
                if (selectedBehavior == null) {
                    return;
                }
                behavior = selectedBehavior;
                if (behavior == null) {
                    return;
                }
            }
            behavior.Accumulate = (accumulateCheck.Checked ? Microsoft.Office.Interop.PowerPoint.MsoAnimAccumulate.msoAnimAccumulateAlways : Microsoft.Office.Interop.PowerPoint.MsoAnimAccumulate.msoAnimAccumulateNone);
        }
        /// <summary>
        /// Sets the behavior's Additive to AddSum when additiveCheck is checked, else AddBase. The
        /// target behavior and checked state are found the same way as in OnAccumulateChanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnAdditiveChanged(object sender, EventArgs e) {
            if (suppressEvents) {
                return;
            }
            Microsoft.Office.Interop.PowerPoint.AnimationBehavior behavior = null;
            SyvoMex.AnimCheckBox checkBox = sender as SyvoMex.AnimCheckBox;
            try {
                if (checkBox.BindData != null && checkBox.BindData is Microsoft.Office.Interop.PowerPoint.AnimationBehavior) {
                    behavior = (Microsoft.Office.Interop.PowerPoint.AnimationBehavior)checkBox.BindData;
                }
            }
            catch {
                behavior = null;
            }
            if (behavior == null) {
                if (selectedBehavior == null) {
                    return;
                }
                behavior = selectedBehavior;
                if (behavior == null) {
                    return;
                }
            }
            behavior.Additive = (additiveCheck.Checked ? Microsoft.Office.Interop.PowerPoint.MsoAnimAdditive.msoAnimAdditiveAddSum : Microsoft.Office.Interop.PowerPoint.MsoAnimAdditive.msoAnimAdditiveAddBase);
        }

        /// <summary>
        /// Handles left clicks in the behavior list with its own selection rules. A click on the
        /// item that is already SelectedIndex just reloads its details and stops, before any update
        /// bracket begins. Other clicks rewrite the selection between BeginUpdate and EndUpdate.
        /// Selection-changed notification and button refresh happen only when a branch set
        /// selectionChanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnListMouseDown(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                int index = behaviorList.IndexFromPoint(e.X, e.Y);

                try {
                    if (index == behaviorList.SelectedIndex) {
                        LoadBehaviorDetails();
                        return;
                    }
                }
                catch { }


                behaviorList.BeginUpdate();
                // isLoaded stays raised while the selection is rewritten and is lowered before
                // NotifySelectionChanged is called.
                isLoaded = true;

                bool selectionChanged = false;

                if (Control.ModifierKeys == Keys.Control || Control.ModifierKeys == Keys.Shift) {
                    // Shift extends from the clicked index to the lowest and highest indices
                    // already selected. For example, with 2 and 5 selected, a click on 7 starts
                    // first and last at 7. Index 2 lowers first to 2, and 5 changes neither, so
                    // items 2 through 7 are selected.
                    if (Control.ModifierKeys == Keys.Shift) {
                        if (index != -1) {
                            int last = index;
                            int first = index;
                            foreach (int selected in behaviorList.SelectedIndices) {
                                if (selected > last) {
                                    last = selected;
                                }
                                else if (selected < first) {
                                    first = selected;
                                }
                            }
                            if (first != last) {
                                behaviorList.SelectRange(first, last);
                                selectionChanged = true;
                            }
                            else {
                                // When the span collapses to the clicked index alone, the
                                // selection is reset to that one item. This happens only if the
                                // index is still inside the item count.
                                behaviorList.ClearSelected();
                                if (behaviorList.Items.Count > index) {
                                    behaviorList.SelectedIndex = index;
                                    selectionChanged = true;
                                }
                            }
                        }
                    }
                    else {
                        // With Ctrl held, the clicked index is assigned as SelectedIndex. A click
                        // outside any item (-1) does nothing.
                        if (index != -1) {
                            behaviorList.SelectedIndex = index;
                            selectionChanged = true;
                        }
                    }
                }
                else {
                    // A plain click on empty space clears the list and selectedBehavior and
                    // empties the detail panel. This happens only if something was selected, so
                    // repeated empty clicks raise no notification.
                    if (index == -1) {
                        if (behaviorList.SelectedIndex != -1) {
                            behaviorList.ClearSelected();
                            behaviorList.SelectedIndex = index;
                            selectedBehavior = null;
                            ClearBehaviorDetails();
                            selectionChanged = true;
                        }
                    }
                    else {
                        try {
                            // A plain click on an item collapses the selection to that item when
                            // nothing was selected, when several were, or when the clicked item
                            // differs. If reading the selection throws, the catch does the same
                            // reset.
                            if (behaviorList.SelectedIndices.Count == 0 || behaviorList.SelectedIndices.Count > 1 || index != behaviorList.SelectedIndex) {
                                behaviorList.ClearSelected();
                                behaviorList.SelectedIndex = index;
                                selectionChanged = true;
                            }
                        }
                        catch {
                            behaviorList.ClearSelected();
                            behaviorList.SelectedIndex = index;
                            selectionChanged = true;
                        }
                    }
                }
                isLoaded = false;
                if (selectionChanged) {
                    behaviorList.NotifySelectionChanged();
                    UpdateButtonStates();
                }
                behaviorList.EndUpdate();
            }
        }
        /// <summary>
        /// A left release selects the item under the cursor through SelectItemAtMouse. A right
        /// release records a usage event and opens the behavior context menu for the item under the
        /// cursor. The menu opens only when that item is a ValueItem with a non-null ObjValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnAnimationListMouseUp(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                SelectItemAtMouse(e);
            }
            else if (e.Button == MouseButtons.Right) {
                Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(72318), Resources3.StringTable.GetString2(169572), Resources3.StringTable.GetString2(63876), Resources3.StringTable.GetString2(414970));
                int index = effectList3.IndexFromPoint(e.Location);
                if (index != -1) {
                    ValueItem item = (ValueItem)effectList3.Items[index];
                    if (item != null && item.ObjValue != null) {
                        RectangleF bounds = effectList3.GetItemRectangle(index);
                        // The menu is placed at the click's X and at the bottom edge of the
                        // clicked item's rectangle. The point is converted to screen coordinates
                        // through the list's parent.
                        System.Drawing.Point location = effectList3.Parent.PointToScreen(new System.Drawing.Point(e.Location.X, (int)(bounds.Y + bounds.Height)));
                        behaviorContextMenu.Show(location);
                    }
                }
            }
        }
    }
}
