using System;
using System.Collections.Generic;
using System.Media;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using App.Common;
using AnimationModels;
using Resources3;

namespace AnimationEditor3
{
    internal partial class AnimationEditorForm : TitleBarForm
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeToolTips()
        {
            HelpToolTip.SetToolTip(addButton, StringTable.GetString2(207558));
            HelpToolTip.SetToolTip(previewButton, StringTable.GetString2(158684));
            HelpToolTip.SetToolTip(stopButton, StringTable.GetString2(207570));
            HelpToolTip.SetToolTip(deleteButton, StringTable.GetString2(207582));
            HelpToolTip.SetToolTip(duplicateButton, StringTable.GetString2(207594));
            HelpToolTip.SetToolTip(alignButton, StringTable.GetString2(178420));
            HelpToolTip.SetToolTip(firstMenuButton, StringTable.GetString2(207606));
            HelpToolTip.SetToolTip(lastMenuButton, StringTable.GetString2(207618));
            HelpToolTip.SetToolTip(startTriggerButton, StringTable.GetString2(207630));
            HelpToolTip.SetToolTip(moveUpButton, StringTable.GetString2(207642));
            HelpToolTip.SetToolTip(moveDownButton, StringTable.GetString2(207654));
            HelpToolTip.SetToolTip(ungroupButton, StringTable.GetString2(207666));
            HelpToolTip.SetToolTip(clearSelectionButton, StringTable.GetString2(207678));
            HelpToolTip.SetToolTip(groupButton, StringTable.GetString2(207690));
            SetButtonTooltip(App.Controls.ButtonKind.Help, StringTable.GetString2(207702));
            HelpToolTip.SetToolTip(shapeSelector, StringTable.GetString2(207718));
            HelpToolTip.SetToolTip(decelerateBox2, StringTable.GetString2(207730));
            HelpToolTip.SetToolTip(accelerateBox2, StringTable.GetString2(207758));
            HelpToolTip.SetToolTip(speedBox, StringTable.GetString2(207786));
            HelpToolTip.SetToolTip(bounceIntensityBox2, StringTable.GetString2(207814));
            HelpToolTip.SetToolTip(smoothEndCheckBox, StringTable.GetString2(207844));
            HelpToolTip.SetToolTip(smoothStartCheckBox, StringTable.GetString2(207876));
            HelpToolTip.SetToolTip(bounceEndCheckBox, StringTable.GetString2(207906));
            HelpToolTip.SetToolTip(rewindCheckBox, StringTable.GetString2(207940));
            HelpToolTip.SetToolTip(autoReverseCheckBox, StringTable.GetString2(207958));
            HelpToolTip.SetToolTip(restartBox, StringTable.GetString2(207970));
            HelpToolTip.SetToolTip(triggerBox, StringTable.GetString2(207990));
            HelpToolTip.SetToolTip(triggerTypeBox, StringTable.GetString2(208002));
            HelpToolTip.SetToolTip(eventTriggerBox, StringTable.GetString2(208014));
            HelpToolTip.SetToolTip(repeatDurationBox2, StringTable.GetString2(208026));
            HelpToolTip.SetToolTip(repeatCountBox2, StringTable.GetString2(208038));
            HelpToolTip.SetToolTip(durationBox, StringTable.GetString2(208066));
            HelpToolTip.SetToolTip(effectDelayBox, StringTable.GetString2(208084));
            HelpToolTip.SetToolTip(decelerateBox, StringTable.GetString2(207730));
            HelpToolTip.SetToolTip(accelerateBox, StringTable.GetString2(207758));
            HelpToolTip.SetToolTip(speedBox2, StringTable.GetString2(207786));
            HelpToolTip.SetToolTip(bounceIntensityBox, StringTable.GetString2(207814));
            HelpToolTip.SetToolTip(smoothEndCheck, StringTable.GetString2(208106));
            HelpToolTip.SetToolTip(smoothStartCheck, StringTable.GetString2(207876));
            HelpToolTip.SetToolTip(bounceEndCheck, StringTable.GetString2(207906));
            HelpToolTip.SetToolTip(rewindAtEndCheck, StringTable.GetString2(207940));
            HelpToolTip.SetToolTip(autoReverseCheck, StringTable.GetString2(207958));
            HelpToolTip.SetToolTip(restartCombo, StringTable.GetString2(207970));
            HelpToolTip.SetToolTip(eventTriggerBox, StringTable.GetString2(208014));
            HelpToolTip.SetToolTip(repeatDurationBox, StringTable.GetString2(208026));
            HelpToolTip.SetToolTip(repeatCountBox, StringTable.GetString2(208038));
            HelpToolTip.SetToolTip(behaviorGapBox, StringTable.GetString2(208066));
            HelpToolTip.SetToolTip(triggerDelayBox, StringTable.GetString2(208084));
            HelpToolTip.SetToolTip(accumulateCheck, StringTable.GetString2(208138));
            HelpToolTip.SetToolTip(additiveCheck, StringTable.GetString2(208154));
            HelpToolTip.SetToolTip(entryCombo, StringTable.GetString2(208170));
            HelpToolTip.SetToolTip(propertyComboBox, StringTable.GetString2(208182));
            HelpToolTip.SetToolTip(reverseCheckBox, StringTable.GetString2(208194));
            HelpToolTip.SetToolTip(pointList, StringTable.GetString2(208264));
            HelpToolTip.SetToolTip(effectCombo2, StringTable.GetString2(208276));
            HelpToolTip.SetToolTip(amountTextBox, StringTable.GetString2(208296));
            HelpToolTip.SetToolTip(durationBox2, StringTable.GetString2(208334));
            HelpToolTip.SetToolTip(nameBinding, StringTable.GetString2(208348));
            HelpToolTip.SetToolTip(effectSource, StringTable.GetString2(208366));
            HelpToolTip.SetToolTip(choiceBox, StringTable.GetString2(208378));
            HelpToolTip.SetToolTip(colorBox, StringTable.GetString2(208388));
            HelpToolTip.SetToolTip(lineColorBox, StringTable.GetString2(208400));
            HelpToolTip.SetToolTip(pathButton, StringTable.GetString2(208418));
            HelpToolTip.SetToolTip(shapeButton, StringTable.GetString2(208434));
            HelpToolTip.SetToolTip(fromTextBox, StringTable.GetString2(208450));
            HelpToolTip.SetToolTip(toTextBox, StringTable.GetString2(208460));
            HelpToolTip.SetToolTip(valueBinding, StringTable.GetString2(208348));
            HelpToolTip.SetToolTip(textBinding, StringTable.GetString2(208348));
            HelpToolTip.SetToolTip(captionBinding, StringTable.GetString2(208348));
            HelpToolTip.SetToolTip(propertyCombo, StringTable.GetString2(208170));
            HelpToolTip.SetToolTip(sourceCombo, StringTable.GetString2(208182));
            HelpToolTip.SetToolTip(effectCombo, StringTable.GetString2(208378));
            HelpToolTip.SetToolTip(delayBox, StringTable.GetString2(208470));
            HelpToolTip.SetToolTip(fromValueBox, StringTable.GetString2(208476));
            HelpToolTip.SetToolTip(toValueBox, StringTable.GetString2(208476));
            HelpToolTip.SetToolTip(byValueBox, StringTable.GetString2(208476));
            HelpToolTip.SetToolTip(fromPointBox, StringTable.GetString2(208498));
            HelpToolTip.SetToolTip(toPointBox, StringTable.GetString2(208498));
            HelpToolTip.SetToolTip(byPointBox, StringTable.GetString2(208498));
            HelpToolTip.SetToolTip(extraBox1, StringTable.GetString2(208520));
            HelpToolTip.SetToolTip(extraBox2, StringTable.GetString2(208520));
            HelpToolTip.SetToolTip(extraBox3, StringTable.GetString2(208520));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private EffectItem FindEffectItem(Microsoft.Office.Interop.PowerPoint.Shape shape)
        {
            var found = default(EffectItem);
            foreach (object item in selectionList)
            {
                var valueItem = item as ValueItem;
                if (valueItem == null)
                    continue;
                var effectItem = (EffectItem)valueItem.ObjValue;
                if (effectItem != null && ShapeArrangement.ShapeArranger.GetInstance().IsSameShape(effectItem.GetTargetShape(), shape, false))
                {
                    found = effectItem;
                    break;
                }
            }

            return found;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshSelectionList()
        {
            try
            {
                selectionList.Clear();
                effectList.Clear();
                var application2 = App.Animation.Shared.AnimationStore.CurrentAnimation.Application;
                if (!PowerPointTools2.PowerPointHelpers.HasSelectedSlides(null))
                {
                    return;
                }

                var list = new List<string>();
                foreach (Slide slide in application2.ActiveWindow.Selection.SlideRange)
                {
                    var val
                        = new EffectItem
                            (
                             StringTable.GetString2(208542),
                             true,
                             null
                            );
                    selectionList.Add(new ValueItem(val, StringTable.GetString2(208588), null));
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in slide.Shapes)
                    {
                        var s = shape.Name;
                        try
                        {
                            s = ShapeNameTranslation.Translator.GetInstance().TranslateText(StringTable.GetString2(64452), shape.Name);
                        }
                        catch
                        {
                            // ignored
                        }

                        if (shape.Visible != MsoTriState.msoFalse)
                        {
                            if (list.IndexOf(s) != -1
                                && ShapeArrangement.ShapeArranger.GetInstance().HasTextFrameShape(shape)
                                && !string.IsNullOrEmpty(shape.TextFrame2.TextRange.Text))
                            {
                                s = StringTable.GetString2(71710) + s + StringTable.GetString2(69270)
                                    + shape.TextFrame2.TextRange.Text;
                                global::Layout.GeometryHelper.TruncateTextToFit(shapeSelector.Width * 0.8f, ref s, shapeSelector.Font, null);
                            }

                            list.Add(s);
                            selectionList.Add(new ValueItem(new EffectItem(s, false, shape), s, null));
                            effectList.Add(new ValueItem(shape, s, null));
                            ShapeArrangement.ShapeArranger.TagShapeName(shape, -1, StringTable.GetString2(60354));
                        }
                    }

                    foreach (Microsoft.Office.Interop.PowerPoint.Effect effect in slide.TimeLine.MainSequence)
                    {
                        if (effect.Shape.Visible == MsoTriState.msoFalse)
                        {
                            continue;
                        }

                        var val2 = FindEffectItem(effect.Shape);
                        if (val2 != null)
                        {
                            val2.AddEffect(effect);
                        }

                        val.AddEffect(effect);                        
                    }

                    foreach (Sequence sequence in slide.TimeLine.InteractiveSequences)
                    {
                        foreach (Microsoft.Office.Interop.PowerPoint.Effect effect2 in sequence)
                        {
                            if (effect2.Shape.Visible == MsoTriState.msoFalse)
                            {
                                continue;
                            }

                            var val3 = FindEffectItem(effect2.Shape);
                            if (val3 != null)
                            {
                                val3.AddEffect(effect2);
                            }

                            val.AddEffect(effect2);                            
                        }
                    }
                }
            }
            catch
            {
                // ignored
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BindEffectList(Microsoft.Office.Interop.PowerPoint.Shape shape = null)
        {
            try
            {
                if (PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null) && !PowerPointTools2.PowerPointHelpers.ContainsShape(shape))
                {
                    shape = PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange()
                    [1];
                }

                shapeSelector.DataSource = null;
                shapeSelector.DataSource = selectionList;
                if (selectionList.Count > 0)
                {
                    shapeSelector.DisplayMember = StringTable.GetString2(141900);
                    shapeSelector.ValueMember = StringTable.GetString2(141918);
                }
                try
                {
                    if (shape != null)
                    {
                        _ = shape.Name;
                    }
                }
                catch
                {
                    shape = null;
                }

                if (shape != null)
                {
                    var num = 0;
                    foreach (object item in shapeSelector.Items)
                    {
                        var valueItem = item as ValueItem;
                        if (valueItem == null)
                            continue;
                        var effectItem = valueItem.ObjValue as EffectItem;
                        if (effectItem == null)
                            continue;
                        if (ShapeArrangement.ShapeArranger.GetInstance().IsSameShape(effectItem.GetTargetShape(), shape, false))
                        {
                            shapeSelector.SelectedIndex = num;
                            break;
                        }

                        num++;
                    }
                }
                else
                {
                    shapeSelector.SelectedIndex = 0;
                }

                shapeSelector.Invalidate();
            }
            catch
            {
                // ignored
            }
        }
    }
}
