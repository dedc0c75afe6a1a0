/*
 * Fills the editor's choice lists and combo boxes and sets hover help for its controls. All shown
 * text comes from Resources3.StringTable by numeric id. SlideInfos is shared state: three small
 * helpers search it by property id, and PopulateEffectItems lists the entries whose Trigger
 * matches a chosen category. If SlideInfos is empty, that method first calls BuildRules. Value
 * lists are stored in ShapeKeyLists keyed by PointValueKind.ValueKind, and in EffectList,
 * BehaviorList and restartItems. Each ValueItem pairs the first argument with the text shown for
 * it.
 */
using System;
using System.Collections;
using System.Drawing.Text;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using System.Runtime.CompilerServices;
using AnimationModels;
using App.Common;
using Controls;
using ShapeNameTranslation;
using TitleBarButtons;

namespace AnimationEditor
{
    internal partial class AnimationEditor4 : TitleBarForm
    {
        /// <summary>
        /// Looks up the SlideInfos entry whose PropertyId equals the enum's integer value. result
        /// starts as null and is returned unchanged if the search throws, because the empty catch
        /// swallows the exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private PointValueKind FindEntryByProperty(MsoAnimProperty a)
        {
            PointValueKind result = null;
            try
            {
                // The enum is cast to int because PropertyId is compared as an integer. This is
                // the same key that PopulateEffectItems stores as each item's first argument.
                result = SlideInfos.Find(entry => entry.PropertyId == (int)a);
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Same search as FindEntryByProperty, but keyed by the Property of a PropertyEffect. Any
        /// exception is swallowed and leaves null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private PointValueKind FindEntryByEffect(PropertyEffect a)
        {
            PointValueKind result = null;
            try
            {
                result = SlideInfos.Find(entry => entry.PropertyId == (int)a.Property);
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Same search, keyed by the Property of a SetEffect. Any exception is swallowed and leaves
        /// null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private PointValueKind FindEntryBySet(SetEffect a)
        {
            PointValueKind result = null;
            try
            {
                result = SlideInfos.Find(entry => entry.PropertyId == (int)a.Property);
            }
            catch
            {
            }
            return result;
        }

        //动画列表
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadAnimationGroups()
        {
            // Clearing first lets a repeated call rebuild the three lists. Without it, Add would
            // meet keys that are already present.
            ShapeKeyLists.Clear();
            ArrayList arrayList = new ArrayList();
            // Two entries for the Toggle kind, with first arguments 1 and 0 in that order. That
            // order is the order in which they are added.
            arrayList.Add(new ValueItem(1, Resources3.StringTable.GetString2(164608), null));
            arrayList.Add(new ValueItem(0, Resources3.StringTable.GetString2(207420), null));
            ShapeKeyLists.Add(PointValueKind.ValueKind.Toggle, arrayList);
            ArrayList arrayList2 = new ArrayList();
            // The Option kind gets the first arguments 0, 1, 4 and 5. The numbers are not
            // contiguous, so code that reads these items must use that stored number and not the
            // item's position.
            arrayList2.Add(new ValueItem(0, Resources3.StringTable.GetString2(207428), null));
            arrayList2.Add(new ValueItem(1, Resources3.StringTable.GetString2(207438), null));
            arrayList2.Add(new ValueItem(4, Resources3.StringTable.GetString2(207448), null));
            arrayList2.Add(new ValueItem(5, Resources3.StringTable.GetString2(207460), null));
            ShapeKeyLists.Add(PointValueKind.ValueKind.Option, arrayList2);

            // Reads the font families installed on this machine, so the FontName list differs
            // between machines.
            InstalledFontCollection instalFont = new InstalledFontCollection();
            var fonts = instalFont.Families;

            ArrayList arrayList3 = new ArrayList();
            foreach (var item in fonts)
            {
                string fontname = item.Name;
                // Families with an empty name are skipped. Every other name is used both as the
                // item's first argument and as its shown text.
                if (fontname != "")
                {
                    arrayList3.Add(new ValueItem(fontname, fontname, null));
                }
            }

            ShapeKeyLists.Add(PointValueKind.ValueKind.FontName, arrayList3);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadTriggerAndRestartOptions()
        {
            // Text order matters. The index into each array decides which enum value a text is
            // paired with below.
            string[] arr = { Resources3.StringTable.GetString2(142492), Resources3.StringTable.GetString2(142502), Resources3.StringTable.GetString2(142518) };
            string[] arr2 = { Resources3.StringTable.GetString2(71670), Resources3.StringTable.GetString2(207472) };
            string[] arr3 = { Resources3.StringTable.GetString2(207478), Resources3.StringTable.GetString2(207486), Resources3.StringTable.GetString2(207496) };

            //开始动画
            for (int tmp = 0; tmp < arr.Length; tmp++)
            {
                // tmp + 1 maps indexes 0..2 to MsoAnimTriggerType values 1..3. For example, arr[2]
                // is paired with value 3. Items are appended to EffectList, so each call adds
                // another three.
                EffectList.Add(new ValueItem((MsoAnimTriggerType)(tmp + 1), arr[tmp], null));
            }

            //开关
            BehaviorList.Add(new ValueItem(MsoTriState.msoTrue, arr2[0], null));
            BehaviorList.Add(new ValueItem(MsoTriState.msoFalse, arr2[1], null));

            // The bound 3 is hard-coded and matches arr3's length. Shrinking arr3 without changing
            // it would index past the array. Index 0 becomes MsoAnimEffectRestart value 1.
            for (int tmp = 0; tmp < 3; tmp++)
            {
                restartItems.Add(new ValueItem((MsoAnimEffectRestart)(tmp + 1), arr3[tmp], null));
            }
        }

        //mode
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillEffectOptions(FlatComboBox comboBox)
        {
            // Appends three fixed categories without clearing, so the combo box should be filled
            // only once. The first argument is the PointValueKind.ChoiceValue that
            // PopulateEffectItems later filters on.
            comboBox.Items.Add(new ValueItem(PointValueKind.ChoiceValue.Entrance, Resources3.StringTable.GetString2(191984), null));
            comboBox.Items.Add(new ValueItem(PointValueKind.ChoiceValue.Emphasis, Resources3.StringTable.GetString2(207504), null));
            comboBox.Items.Add(new ValueItem(PointValueKind.ChoiceValue.Exit, Resources3.StringTable.GetString2(207516), null));
            // DisplayMember and ValueMember are property names taken from the string table.
            // WinForms uses them to pick which ValueItem property is shown and which one is the
            // selected value.
            comboBox.DisplayMember = Resources3.StringTable.GetString2(141900);
            comboBox.ValueMember = Resources3.StringTable.GetString2(141918);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PopulateEffectItems(FlatComboBox comboBox, PointValueKind.ChoiceValue a, int property = 0)
        {
            // BuildRules runs only while SlideInfos is empty. If it leaves the list empty, it will
            // run again on every call.
            if (SlideInfos.Count <= 0)
            {//直增一次
                BuildRules();
            }

            // Items are cleared on every call, so switching category replaces the list instead of
            // adding to it. The members are set again after the clear so items still bind the same
            // way.
            comboBox.Items.Clear();
            comboBox.DisplayMember = Resources3.StringTable.GetString2(141900);
            comboBox.ValueMember = Resources3.StringTable.GetString2(141918);

            // Holds the item to preselect. It stays null unless a nonzero property matches an
            // entry.
            ValueItem selIndex = null;

            foreach (var o in SlideInfos)
            {
                // Only entries whose Trigger equals the requested category are listed. For
                // example, passing Exit shows only entries tagged Exit.
                if (o.Trigger == a)
                {//筛选动画属性

                    //只返回动画属性名称
                    var tempProper = new ValueItem(o.PropertyId, ShapeNameTranslation.Translator.GetInstance().LookupTranslation(Resources3.StringTable.GetString2(207530), ((MsoAnimProperty)o.PropertyId).ToString(), true), null);
                    // The item's first argument is PropertyId, and its text is the translator's
                    // result for the MsoAnimProperty enum name. For an id with no enum member,
                    // ToString gives the digits instead.
                    comboBox.Items.Add(tempProper);

                    // property 0 means "no preselection". If several entries share the id, the
                    // last one listed wins, because each match overwrites selIndex.
                    if (property != 0)
                    {//如果保留属性设置不为空
                        if (property == o.PropertyId)
                        {
                            selIndex = tempProper;
                        }
                    }
                }
            }

            // When nothing matched, SelectedItem is not touched. After the Clear above, this
            // leaves no selection.
            if (selIndex != null)
            {
                comboBox.SelectedItem = selIndex;
            }
        }

        /// <summary>
        /// Assigns hover help to the toolbar buttons, effect fields, behavior fields, point editor
        /// and set/scale/rotation boxes. Several controls deliberately share one string id.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetControlToolTips()
        {
            HelpToolTip.SetToolTip(AddEffectButton, Resources3.StringTable.GetString2(207558));
            HelpToolTip.SetToolTip(PasteBehaviorsButton, Resources3.StringTable.GetString2(158684));
            HelpToolTip.SetToolTip(CopyBehaviorsButton, Resources3.StringTable.GetString2(207570));
            HelpToolTip.SetToolTip(RemoveEffectsButton, Resources3.StringTable.GetString2(207582));
            HelpToolTip.SetToolTip(DuplicateEffectsButton, Resources3.StringTable.GetString2(207594));
            HelpToolTip.SetToolTip(GroupEffectsButton, Resources3.StringTable.GetString2(178420));
            HelpToolTip.SetToolTip(AddBehaviorButton, Resources3.StringTable.GetString2(207606));
            HelpToolTip.SetToolTip(ChangeBehaviorTypeButton, Resources3.StringTable.GetString2(207618));
            HelpToolTip.SetToolTip(DeleteBehaviorsButton, Resources3.StringTable.GetString2(207630));
            HelpToolTip.SetToolTip(MoveUpButton, Resources3.StringTable.GetString2(207642));
            HelpToolTip.SetToolTip(MoveDownButton, Resources3.StringTable.GetString2(207654));
            HelpToolTip.SetToolTip(ChainDelaysButton, Resources3.StringTable.GetString2(207666));
            HelpToolTip.SetToolTip(MatchDelayButton, Resources3.StringTable.GetString2(207678));
            HelpToolTip.SetToolTip(MatchDurationButton, Resources3.StringTable.GetString2(207690));
            // The Help button belongs to the title bar and is not a plain control, so its tooltip
            // goes through SetButtonTooltip instead of HelpToolTip.
            SetButtonTooltip(ButtonKind.Help, Resources3.StringTable.GetString2(207702));

            HelpToolTip.SetToolTip(ShapeCombo, Resources3.StringTable.GetString2(207718));
            // Each Effect timing control uses the same string id as its Behavior counterpart
            // further down. Changing one text therefore changes both.
            HelpToolTip.SetToolTip(EffectDecelerateBox, Resources3.StringTable.GetString2(207730));
            HelpToolTip.SetToolTip(EffectAccelerateBox, Resources3.StringTable.GetString2(207758));
            HelpToolTip.SetToolTip(EffectSpeedBox, Resources3.StringTable.GetString2(207786));
            HelpToolTip.SetToolTip(EffectBounceIntensityBox, Resources3.StringTable.GetString2(207814));
            HelpToolTip.SetToolTip(EffectSmoothEndCheck, Resources3.StringTable.GetString2(207844));
            HelpToolTip.SetToolTip(EffectSmoothStartCheck, Resources3.StringTable.GetString2(207876));
            HelpToolTip.SetToolTip(EffectBounceEndCheck, Resources3.StringTable.GetString2(207906));
            HelpToolTip.SetToolTip(EffectRewindCheck, Resources3.StringTable.GetString2(207940));
            HelpToolTip.SetToolTip(EffectAutoReverseCheck, Resources3.StringTable.GetString2(207958));
            HelpToolTip.SetToolTip(RestartBox, Resources3.StringTable.GetString2(207970));
            HelpToolTip.SetToolTip(TriggerShapeBox, Resources3.StringTable.GetString2(207990));
            HelpToolTip.SetToolTip(TriggerTypeBox, Resources3.StringTable.GetString2(208002));
            HelpToolTip.SetToolTip(BookmarkBox, Resources3.StringTable.GetString2(208014));
            HelpToolTip.SetToolTip(EffectRepeatDurationBox, Resources3.StringTable.GetString2(208026));
            HelpToolTip.SetToolTip(EffectRepeatCountBox, Resources3.StringTable.GetString2(208038));
            HelpToolTip.SetToolTip(EffectDurationBox, Resources3.StringTable.GetString2(208066));
            HelpToolTip.SetToolTip(EffectDelayBox, Resources3.StringTable.GetString2(208084));

            // The Behavior controls reuse the Effect texts, except BehaviorSmoothEndCheck. That
            // control uses 208106, where EffectSmoothEndCheck uses 207844.
            HelpToolTip.SetToolTip(BehaviorDecelerateBox, Resources3.StringTable.GetString2(207730));
            HelpToolTip.SetToolTip(BehaviorAccelerateBox, Resources3.StringTable.GetString2(207758));
            HelpToolTip.SetToolTip(BehaviorSpeedBox, Resources3.StringTable.GetString2(207786));
            HelpToolTip.SetToolTip(BehaviorBounceIntensityBox, Resources3.StringTable.GetString2(207814));
            HelpToolTip.SetToolTip(BehaviorSmoothEndCheck, Resources3.StringTable.GetString2(208106));
            HelpToolTip.SetToolTip(BehaviorSmoothStartCheck, Resources3.StringTable.GetString2(207876));
            HelpToolTip.SetToolTip(BehaviorBounceEndCheck, Resources3.StringTable.GetString2(207906));
            HelpToolTip.SetToolTip(BehaviorRewindCheck, Resources3.StringTable.GetString2(207940));
            HelpToolTip.SetToolTip(BehaviorAutoReverseCheck, Resources3.StringTable.GetString2(207958));
            // restartCombo shows the same help as RestartBox (207970).
            HelpToolTip.SetToolTip(restartCombo, Resources3.StringTable.GetString2(207970));
            // BookmarkBox is assigned again with the same text as earlier; the second call just
            // replaces the first and has no further effect.
            HelpToolTip.SetToolTip(BookmarkBox, Resources3.StringTable.GetString2(208014));
            HelpToolTip.SetToolTip(BehaviorRepeatDurationBox, Resources3.StringTable.GetString2(208026));
            HelpToolTip.SetToolTip(BehaviorRepeatCountBox, Resources3.StringTable.GetString2(208038));
            HelpToolTip.SetToolTip(BehaviorDurationBox, Resources3.StringTable.GetString2(208066));
            HelpToolTip.SetToolTip(BehaviorDelayBox, Resources3.StringTable.GetString2(208084));
            HelpToolTip.SetToolTip(AccumulateCheck, Resources3.StringTable.GetString2(208138));
            HelpToolTip.SetToolTip(AdditiveCheck, Resources3.StringTable.GetString2(208154));
            HelpToolTip.SetToolTip(PropertyCategoryBox, Resources3.StringTable.GetString2(208170));
            HelpToolTip.SetToolTip(PropertyBox, Resources3.StringTable.GetString2(208182));
            HelpToolTip.SetToolTip(PropertyColorLinkCheck, Resources3.StringTable.GetString2(208194));

            // Help for the keyframe point list and the fields that edit one point.
            HelpToolTip.SetToolTip(pointList, Resources3.StringTable.GetString2(208264));
            HelpToolTip.SetToolTip(PointOperationBox, Resources3.StringTable.GetString2(208276));
            HelpToolTip.SetToolTip(PointTimeBox, Resources3.StringTable.GetString2(208296));

            HelpToolTip.SetToolTip(PointFormulaBox, Resources3.StringTable.GetString2(208334));
            HelpToolTip.SetToolTip(DelayPhraseButton, Resources3.StringTable.GetString2(208348));
            HelpToolTip.SetToolTip(PointValueBox, Resources3.StringTable.GetString2(208366));
            HelpToolTip.SetToolTip(PointChoiceBox, Resources3.StringTable.GetString2(208378));
            HelpToolTip.SetToolTip(DeletePointButton, Resources3.StringTable.GetString2(208388));
            HelpToolTip.SetToolTip(AddPointButton, Resources3.StringTable.GetString2(208400));
            HelpToolTip.SetToolTip(ConfirmInputButton, Resources3.StringTable.GetString2(208418));
            HelpToolTip.SetToolTip(HintPopupButton, Resources3.StringTable.GetString2(208434));
            HelpToolTip.SetToolTip(fromTextBox, Resources3.StringTable.GetString2(208450));
            HelpToolTip.SetToolTip(toTextBox, Resources3.StringTable.GetString2(208460));

            // All four phrase buttons, including DelayPhraseButton, share text 208348.
            // SetCategoryBox, SetPropertyBox and SetChoiceBox reuse the ids of
            // PropertyCategoryBox, PropertyBox and PointChoiceBox.
            HelpToolTip.SetToolTip(ToPhraseButton, Resources3.StringTable.GetString2(208348));
            HelpToolTip.SetToolTip(StartPhraseButton, Resources3.StringTable.GetString2(208348));
            HelpToolTip.SetToolTip(FromPhraseButton, Resources3.StringTable.GetString2(208348));
            HelpToolTip.SetToolTip(SetCategoryBox, Resources3.StringTable.GetString2(208170));
            HelpToolTip.SetToolTip(SetPropertyBox, Resources3.StringTable.GetString2(208182));
            HelpToolTip.SetToolTip(SetChoiceBox, Resources3.StringTable.GetString2(208378));

            HelpToolTip.SetToolTip(SetValueBox, Resources3.StringTable.GetString2(208470));
            // The From, To and By boxes share one text per axis: 208476 for Y and 208498 for X.
            // The three rotation boxes share 208520.
            HelpToolTip.SetToolTip(ScaleFromYBox, Resources3.StringTable.GetString2(208476));
            HelpToolTip.SetToolTip(ScaleToYBox, Resources3.StringTable.GetString2(208476));
            HelpToolTip.SetToolTip(ScaleByYBox, Resources3.StringTable.GetString2(208476));

            HelpToolTip.SetToolTip(ScaleFromXBox, Resources3.StringTable.GetString2(208498));
            HelpToolTip.SetToolTip(ScaleToXBox, Resources3.StringTable.GetString2(208498));
            HelpToolTip.SetToolTip(ScaleByXBox, Resources3.StringTable.GetString2(208498));

            HelpToolTip.SetToolTip(RotationFromBox, Resources3.StringTable.GetString2(208520));
            HelpToolTip.SetToolTip(RotationToBox, Resources3.StringTable.GetString2(208520));
            HelpToolTip.SetToolTip(RotationByBox, Resources3.StringTable.GetString2(208520));
        }
    }
}
