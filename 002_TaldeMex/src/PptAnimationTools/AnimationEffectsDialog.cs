/*
 * Lets the user pick PowerPoint animation effects from the selected slides and apply repeat,
 * auto-reverse and delayed-hide timing to them. The timing goes either straight onto each effect
 * or, in the other mode, onto groups of chained effects that are wrapped in EffectTimeline objects
 * and retimed. The constructor fills slideEffects from the selected slides and lists them. When
 * shapes are selected, only their effects start checked. The constructor also restores the last
 * choices from the shared TuningOptions instance, which OkButton_Click writes back on a successful
 * run. The up and down buttons swap list items and the matching effects' order on the slide.
 * ApplyAnimationGrouping is a static entry point that runs the same grouping with fixed values and
 * no dialog.
 */
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SyvoMex;
using App.Common;
using EffectSequencing;
using Resources3;
using Annotations;
using PowerPointTools2;
using Bootstrap;
using App.Animation.Shared;
using ShapeNameTranslation;
using ShapeArrangement;
using Telemetry.Usage;
using Dialogs3;
using Tuning;
using AnimationTools2;

namespace PptAnimationTools
{
    /// <summary>
    /// 自動化效果時間設定窗體
    /// </summary>
    partial class AnimationEffectsDialog : TitleBarForm
    {
        /// <summary>
        /// 動畫FORM
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AnimationEffectsDialog()
        {
            // Runs before any field or control is created, so initialization happens ahead of
            // InitializeComponent.
            StartupHelper.EnsureInitialized();
            slideEffects = new List<Effect>();
            InitializeComponent();
            hideDelayBox.Enabled = repeatPlayRadio.Checked;
            repeatDurationBox.Enabled = hideCustomRadio.Checked;
            //取得投影片上全部動畫
            LoadSlideEffects();
            // FillEffectList reads slideEffects, so LoadSlideEffects must run first; with no slide
            // selection the list ends up empty.
            FillEffectList();

            //讀取設定檔
            TuningOptions set = TuningOptions.GetInstance();

            // MaxJumps stores the mode: 0 selects applying the settings to each existing effect,
            // and any other value selects regrouping. OkButton_Click only ever writes 0 or 1.
            useExistingRadio.Checked = set.MaxJumps==0;
            createNewRadio.Checked = set.MaxJumps != 0;

            // A true AutoRepeat selects playOnceRadio, and false selects repeatPlayRadio;
            // OkButton_Click stores the same mapping back.
            playOnceRadio.Checked = set.AutoRepeat;
            repeatPlayRadio.Checked = !set.AutoRepeat;

            // Numbers are shown with the current culture's ToString and read back with TryParse in
            // the same culture, so a stored value round-trips.
            repeatDurationBox.Text = set.Sensitivity.ToString();
            repeatCountBox.Text = set.ScoreMultiplier.ToString();
            hideNoneRadio.Checked = !set.InvertY;
            hideCustomRadio.Checked = set.InvertY;
            hideDelayBox.Text = set.Friction.ToString();
            autoReverseCheckBox.Checked = set.Vibration;
        }

        /// <summary>
        /// 取得投影片上全部動畫
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadSlideEffects()
        {
            // Without selected slides nothing is added and slideEffects stays empty.
            if (PowerPointHelpers.HasSelectedSlides(null))
            {
                foreach (Slide slide in PowerPointHelpers.GetSelectedSlides())
                {
                    // Effects are appended slide by slide in main-sequence order, so the list can
                    // mix effects from several slides, each with its own index numbering.
                    foreach (Effect effect in slide.TimeLine.MainSequence)
                    {
                        slideEffects.Add(effect);
                    }
                }
            }
        }

        /// <summary>
        /// 將動畫列入清單
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillEffectList()
        {
            //秀出頁面上全部的動畫，來進行效果設定
            effectListBox.Items.Clear();
            foreach (Effect effect in slideEffects)
            {
                // The shape name goes through the translator, so the label shows the translated
                // form rather than the raw name.
                string exm = Translator.GetInstance().TranslateText(StringTable.GetString2(64452), effect.Shape.Name);
                string exmeff = "";
                try
                {
                    // Reading EffectType can throw for some effects; the catch substitutes a fixed
                    // text so the effect is still listed.
                    exmeff = effect.EffectType.ToString();
                }
                catch
                {
                    exmeff = StringTable.GetString2(69198);
                }
                string exmeff2 = Translator.GetInstance().LookupTranslation(StringTable.GetString2(69226), exmeff, true);
                // The effect class from AnimationHelper is translated the same way and only
                // appears in the item's second text.
                string exmeff3 = Translator.GetInstance().LookupTranslation(StringTable.GetString2(178696), AnimationHelper.GetEffectClass(effect).ToString(), true);
                //項目效果設定
                LabeledItem Item_effecthis = new LabeledItem(string.Format(StringTable.GetString2(383970), effect.Index, exm, exmeff2), string.Format(StringTable.GetString2(383996), effect.Index, exmeff3, exm, exmeff2));
                // The Effect rides on the item as its payload; the check pass below,
                // CollectCheckedEffects and SwapItems all read it back from here.
                Item_effecthis.SetPayload(effect);
                //置入動畫
                effectListBox.Items.Add(Item_effecthis);
            }

            //自動打勾選取圖形的動畫
            ShapeRange shapeRange = null;
            if (PowerPointHelpers.HasSelectedShapes(null))
            {
                shapeRange = PowerPointHelpers.GetSelectedShapeRange();
            }
            for (int i = 0; i < effectListBox.Items.Count; i++)
            {
                // With no shape selection every item is checked, so OK applies to all listed
                // effects by default.
                if (shapeRange == null)
                {
                    effectListBox.SetItemChecked(i, true);
                    continue;
                }
                LabeledItem Item_effecthis = effectListBox.Items[i] as LabeledItem;
                if (Item_effecthis == null)
                {
                    continue;
                }
                Effect effect = Item_effecthis.GetPayload() as Effect;
                if (effect == null)
                {
                    continue;
                }
                // With shapes selected, only items whose effect belongs to a selected shape get
                // checked; the rest stay unchecked.
                if (ShapeArranger.GetInstance().RangeContainsShape(shapeRange, effect.Shape, false))
                {
                    effectListBox.SetItemChecked(i, true);
                }
            }
        }

        /// <summary>
        /// 外掛時的動畫
        /// </summary>
        /// <param name="save">是否要保存</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ApplyAnimationGrouping(bool save)
        {
            // Stays null when neither shapes nor slides are selected, which leads to the message
            // below.
            List<Effect> effects = null;

            //有選取圖形時取得其動畫
            if (PowerPointHelpers.HasSelectedShapes(null))
            {
                effects = PowerPointHelpers.GetMainEffectsForRange(PowerPointHelpers.GetSelectedShapeRange());
            }
            //目前頁面
            else if (PowerPointHelpers.HasSelectedSlides(null))
            {
                // Only the entry at position 1 of the selected slides is used, not every selected
                // slide.
                effects = PowerPointHelpers.GetSlideMainEffects(PowerPointHelpers.GetSelectedSlides()[1]);
            }

            //沒有動畫
            if (effects == null || effects.Count == 0)
            {
                //出現錯誤
                MessageDisplay.Show2(StringTable.GetString2(262820), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.Normal, true,
                    true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Normal,
                    "", false);
                // Nothing is retimed or saved when there are no effects.
                return;
            }
            // Sorting by Index makes the "previous index plus one" test below see effects in
            // sequence order.
            effects = effects.OrderBy(a => a.Index).ToList();
            int ExIdx = -1;
            // Groups are runs of consecutive indices whose later members are With Previous or
            // After Previous. Example: indices 1 (On Click), 2 (With Previous), 3 (After
            // Previous), 5 (With Previous), 6 (On Click) give {1,2,3}, {5} and {6}. Index 5 starts
            // a new group despite its trigger, because 4 is missing.
            List<EffectTimeline> optionForm_Effect_new = new List<EffectTimeline>();
            EffectTimeline ex = null;

            //將項目加入optionForm_Effect清單中
            foreach (Effect effect in effects)
            {
                //清單初始化
                if (ExIdx == -1)
                {
                    ex = new EffectTimeline(effect);
                    // ExIdx starts at -1 as the "no group yet" marker; from here on it holds the
                    // index of the last effect taken.
                    ExIdx = effect.Index;
                }
                else
                {
                    //判斷是否為同一個項目
                    //ExIdx== effect.Index - 1 && 是連接動畫
                    if (ExIdx == effect.Index - 1 && (effect.Timing.TriggerType == MsoAnimTriggerType.msoAnimTriggerWithPrevious ||
                                                      effect.Timing.TriggerType == MsoAnimTriggerType.msoAnimTriggerAfterPrevious))
                    {
                        if (ex != null)
                        {
                            ex.AddEffect(effect);
                            ExIdx = effect.Index;
                            continue;
                        }
                    }
                    //前一個項目經過判斷不是連繫動畫
                    optionForm_Effect_new.Add(new EffectTimeline(ex.EffectGroups));
                    ex = new EffectTimeline(effect);
                    ExIdx = effect.Index;
                }
            }
            // The last open group is added as it stands; a single effect yields a list with
            // exactly one group.
            optionForm_Effect_new.Add(ex);

            //動畫設定
            foreach (EffectTimeline optionForm_Effect_this in optionForm_Effect_new)
            {
                // Every group gets the same fixed arguments, and the returned effects are not used
                // here.
                optionForm_Effect_this.GetRetimedEffects(10, 0f, 0f, false, false, false);
            }
            //是否存檔
            if (save)
            {
                // The Office command runs only after every group has been retimed, and only when
                // save is true.
                PowerPointHelpers.RunOfficeCommand();
            }
        }

        /// <summary>
        /// 時間設定視窗關閉函數
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OkButton_Click(object sender, EventArgs e)
        {
            // Stays empty when nothing is checked, which skips all timing work below.
            List<Effect> optionForm_Effect = new List<Effect>();
            if (effectListBox.Items.Count > 0 && effectListBox.CheckedItems.Count > 0)
            {
                CollectCheckedEffects(ref optionForm_Effect);
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            else
            {
                // With no checked items, the No result is set, yet the tagging, usage record and
                // Dispose below still run.
                DialogResult = System.Windows.Forms.DialogResult.No;
            }
            foreach (Effect effect in optionForm_Effect)
            {
                // Tagging happens before the numbers are parsed, so a parse failure leaves these
                // tags in place and a second OK tags again.
                ShapeArranger.TagShapeName(effect.Shape, -1, StringTable.GetString2(60354));
            }
            //新動畫追蹤
            if (useExistingRadio.Checked)
            {
                // The usage record depends only on the mode radio and is written even when no
                // effect is checked.
                UsageTracker.GetInstance().Record(StringTable.GetString2(96434), StringTable.GetString2(329016), StringTable.GetString2(63876), StringTable.GetString2(384034));
            }
            else
            {
                UsageTracker.GetInstance().Record(StringTable.GetString2(96434), StringTable.GetString2(329016), StringTable.GetString2(63876), StringTable.GetString2(384056));
            }
            //開始設定動畫
            if (optionForm_Effect.Count > 0)
            {
                // Text that is not a number leaves the dialog open without applying anything.
                float tempsTimebox; //動畫時間
                float tempdTimebox; //隱藏時間
                double tempRepeatValue;
                if (!float.TryParse(repeatDurationBox.Text, out tempsTimebox) ||
                    !float.TryParse(hideDelayBox.Text, out tempdTimebox) ||
                    !double.TryParse(repeatCountBox.Text, out tempRepeatValue))
                {
                    DialogResult = System.Windows.Forms.DialogResult.None;
                    // Returning here also skips saving the settings and Dispose, so the dialog
                    // stays open with the user's text intact.
                    return;
                }
                // Convert.ToInt32 rounds half to even, so 2.5 becomes 2 and 3.5 becomes 4; a value
                // beyond the Int32 range throws OverflowException.
                int tempRepeat = Convert.ToInt32(tempRepeatValue);  //重複次數

                //存入設定檔
                TuningOptions set = TuningOptions.GetInstance();
                // Settings are stored only after all three boxes parsed, so a failed parse never
                // overwrites the saved values.
                set.MaxJumps = useExistingRadio.Checked ? 0 : 1;
                set.AutoRepeat = playOnceRadio.Checked;
                set.Sensitivity = tempsTimebox;
                set.ScoreMultiplier = tempRepeat;
                set.InvertY = hideCustomRadio.Checked;
                set.Friction = tempdTimebox;
                set.Vibration = autoReverseCheckBox.Checked;

                //設定新動畫
                if (useExistingRadio.Checked)
                {
                    foreach (Effect effect in optionForm_Effect)
                    {
                        // Captured before the repeat settings below change the effect, so the
                        // added behavior is delayed by one plain run of the effect.
                        float col_FiDesign = effect.Timing.Duration;

                        //設定自訂
                        if (hideCustomRadio.Checked)
                        {
                            // Index -1 adds the behavior at the end of the effect's behavior list.
                            AnimationBehavior animationBehavior_Visibility = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty, -1);
                            animationBehavior_Visibility.PropertyEffect.Property = MsoAnimProperty.msoAnimVisibility;
                            // From and To are both 1, so the visibility property holds one value
                            // for tempdTimebox seconds after the original duration has elapsed.
                            animationBehavior_Visibility.PropertyEffect.From = 1;
                            animationBehavior_Visibility.PropertyEffect.To = 1;
                            animationBehavior_Visibility.Timing.TriggerDelayTime = col_FiDesign;
                            animationBehavior_Visibility.Timing.Duration = tempdTimebox;
                        }

                        //重複播放
                        effect.Timing.RepeatCount = tempRepeat;
                        // RepeatCount is set in both play modes, but RepeatDuration only when
                        // repeatPlayRadio is checked.
                        if (repeatPlayRadio.Checked)
                        {
                            effect.Timing.RepeatDuration = tempsTimebox;
                        }
                        // The check box maps to the Office tri-state, since AutoReverse is an
                        // MsoTriState rather than a bool.
                        effect.Timing.AutoReverse = autoReverseCheckBox.Checked ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse;
                    }
                }
                else
                {
                    // Effects can come from several slides, and each slide numbers its own
                    // effects, so sorting by slide first keeps each slide's run in sequence order.
                    optionForm_Effect = optionForm_Effect.OrderBy(a => PowerPointHelpers.GetOwningSlide(a.Shape).SlideIndex).ThenBy(a => a.Index).ToList();
                    int ExIdx = -1;
                    List<EffectTimeline> optionForm_Effect_new = new List<EffectTimeline>();
                    EffectTimeline ex = null;

                    //將項目加入optionForm_Effect清單中
                    foreach (Effect effect in optionForm_Effect)
                    {
                        //清單初始化
                        if (ExIdx == -1)
                        {
                            ex = new EffectTimeline(effect);
                            ExIdx = effect.Index;
                        }
                        else
                        {
                            //判斷是否為同一個項目
                            //ExIdx== effect.Index - 1 && 是連接動畫
                            if (ExIdx == effect.Index - 1 && (effect.Timing.TriggerType == MsoAnimTriggerType.msoAnimTriggerWithPrevious ||
                                                              effect.Timing.TriggerType == MsoAnimTriggerType.msoAnimTriggerAfterPrevious))
                            {
                                if (ex != null)
                                {
                                    ex.AddEffect(effect);
                                    ExIdx = effect.Index;
                                    continue;
                                }
                            }
                            //前一個項目經過判斷不是連繫動畫
                            optionForm_Effect_new.Add(new EffectTimeline(ex.EffectGroups));
                            ex = new EffectTimeline(effect);
                            ExIdx = effect.Index;
                        }
                    }
                    optionForm_Effect_new.Add(ex);

                    //動畫設定
                    foreach (EffectTimeline optionForm_Effect_this in optionForm_Effect_new)
                    {
                        // Unlike ApplyAnimationGrouping, each group here gets the parsed box
                        // values and the current radio and check box states.
                        optionForm_Effect_this.GetRetimedEffects(tempRepeat, tempsTimebox, tempdTimebox, hideCustomRadio.Checked, autoReverseCheckBox.Checked, repeatPlayRadio.Checked);
                    }
                }
            }
            // Dispose is reached on every path except the parse failure above, including the path
            // where nothing was checked.
            Dispose();

            //將焦點還給 PowerPoint
            AnimationStore.CurrentAnimation.Application.Activate();
        }

        /// <summary>
        /// 已勾選的動畫
        /// </summary>
        /// <param name="outs"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CollectCheckedEffects(ref List<Effect> outs)
        {
            // The guard repeats the caller's check, so calling this with nothing checked leaves
            // outs unchanged.
            if (effectListBox.Items.Count > 0 && effectListBox.CheckedItems.Count > 0)
            {
                // Checked items are appended in list order to the caller's existing list; items
                // that are not LabeledItem or carry no Effect are dropped.
                outs.AddRange(effectListBox.CheckedItems.OfType<LabeledItem>().Select(a => a.GetPayload()).OfType<Effect>());
            }
        }

        /// <summary>
        /// 項目上下交換
        /// </summary>
        /// <param name="ga1"></param>
        /// <param name="ga2"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SwapItems(int ga1, int ga2)
        {
            //更換兩個項目
            if (effectListBox.Items.Count > ga1 && ga1 >= 0 &&
               effectListBox.Items.Count > ga2 && ga2 >= 0)
            {
                // The list items are swapped only when both indices are in range.
                var temp = effectListBox.Items[ga1];
                effectListBox.Items[ga1] = effectListBox.Items[ga2];
                effectListBox.Items[ga2] = temp;
            }

            //實際更換動畫順序
            LabeledItem item_new = effectListBox.Items[ga1] as LabeledItem;
            // After a swap, ga1 holds what was at ga2; reading an out-of-range index here throws.
            LabeledItem item_ex = effectListBox.Items[ga2] as LabeledItem;
            if (item_new != null && item_ex != null)
            {
                Effect effect_new = item_new.GetPayload() as Effect;
                Effect effect_ex = item_ex.GetPayload() as Effect;
                // When a payload is missing or both items carry the same effect, only the list
                // changes and the slide order is left alone.
                if (effect_new != null && effect_ex != null && effect_ex != effect_new)
                {
                    SwapEffectOrder(effect_new, effect_ex);
                }
            }
            effectListBox.Refresh();
            effectListBox.Focus();
        }

        /// <summary>
        /// 切換動畫順序
        /// </summary>
        /// <param name="effect1">動畫1</param>
        /// <param name="effect2">動畫2</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private HRESULT SwapEffectOrder(Effect effect1, Effect effect2)
        {
            // Effects are only reordered within one slide; on different slides the list items are
            // still swapped but the effects stay in place.
            Slide slide1 = PowerPointHelpers.GetOwningSlide(effect1.Shape);
            Slide slide2 = PowerPointHelpers.GetOwningSlide(effect2.Shape);
            //判斷兩個動畫是否同一個投影片
            if (slide1 == slide2)
            {
                // Both indices are read before either move, because the first MoveTo shifts the
                // indices of the effects around it.
                int effect1_Index = effect1.Index;
                int effect2_Index = effect2.Index;
                effect2.MoveTo(effect1_Index);
                effect1.MoveTo(effect2_Index);
            }
            // The result is S_FAILED on both paths, and SwapItems does not read it.
            return HRESULT.S_FAILED;
        }

        /// <summary>
        /// 動畫項目向上
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MoveUpButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Moving the top item up swaps it with the bottom one rather than rotating the
                // list: A,B,C,D becomes D,B,C,A, and the moved item stays selected at the bottom.
                if (effectListBox.SelectedIndex == 0)
                {
                    SwapItems(0, effectListBox.Items.Count - 1);
                    effectListBox.SelectedItem = effectListBox.Items[effectListBox.Items.Count - 1];
                }
                else
                {
                    // With nothing selected, SwapItems is called with -1 and throws on its index
                    // read; the empty catch below turns that into a no-op.
                    SwapItems(effectListBox.SelectedIndex, effectListBox.SelectedIndex - 1);
                    effectListBox.SelectedItem = effectListBox.Items[effectListBox.SelectedIndex - 1];
                }
                effectListBox.Refresh();
                effectListBox.Focus();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 動畫項目向下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MoveDownButton_Click(object sender, EventArgs e)
        {
            // With no selection the button does nothing.
            if (effectListBox.SelectedIndex < 0)
            {
                return;
            }
            if (effectListBox.SelectedIndex == effectListBox.Items.Count - 1)
            {
                // The bottom item swaps with the top one, mirroring the wrap in
                // MoveUpButton_Click: A,B,C,D becomes D,B,C,A.
                SwapItems(effectListBox.Items.Count - 1, 0);
                effectListBox.SelectedItem = effectListBox.Items[0];
            }
            else
            {
                SwapItems(effectListBox.SelectedIndex, effectListBox.SelectedIndex + 1);
                effectListBox.SelectedItem = effectListBox.Items[effectListBox.SelectedIndex + 1];
            }

            effectListBox.Refresh();
            effectListBox.Focus();
        }

        /// <summary>
        /// 控制重複播放時間啟用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PlayCountRadio_CheckedChanged(object sender, EventArgs e)
        {
            // The repeat duration box is editable only while repeatPlayRadio is checked, matching
            // the RepeatDuration rule in OkButton_Click.
            repeatDurationBox.Enabled = repeatPlayRadio.Checked;
        }

        /// <summary>
        /// 控制延遲隱藏時間啟用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HideModeRadio_CheckedChanged(object sender, EventArgs e)
        {
            // The hide delay box is editable only while hideCustomRadio is checked, the only case
            // in which OkButton_Click uses its value.
            hideDelayBox.Enabled = hideCustomRadio.Checked;
        }
    }
}
