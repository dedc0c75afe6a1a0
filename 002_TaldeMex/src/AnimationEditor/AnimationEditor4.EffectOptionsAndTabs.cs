using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TaldeMex.Properties;
using Microsoft.Office.Interop.PowerPoint;
using MsoAnimType = Microsoft.Office.Interop.PowerPoint.MsoAnimType;
using MsoAnimEffect = Microsoft.Office.Interop.PowerPoint.MsoAnimEffect;
using MsoAnimTextUnitEffect = Microsoft.Office.Interop.PowerPoint.MsoAnimTextUnitEffect;
using MsoAnimateByLevel = Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel;
using SyvoMex;
using App.Common;
using AnimationModels;
using AnimationTools2;
using App.Images;
using ItemStrip2;
using ShapeNameTranslation;
using Resources3;

namespace AnimationEditor
{
    internal partial class AnimationEditor4 : TitleBarForm
    {
        private const MsoAnimProperty DegreeProperty = (MsoAnimProperty)1098;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadEffectOptions()
        {
            try
            {
                IsLoadingOptions = true;
                ParameterChoiceBox.Items.Clear();
                ParameterValueBox.Text = "";

                if (currentEffect == null)
                {
                    IsLoadingOptions = false;
                    return;
                }

                MsoAnimEffect effect;
                try { effect = currentEffect.EffectType; }
                catch { effect = MsoAnimEffect.msoAnimEffectCustom; }

                ParameterChoiceBox.Tag = effect;
                ParameterValueBox.Tag = effect;
                ParameterColorPicker.Tag = effect;

                var pt = ParamType.Param_None;
                var parms = new List<ValueItem>();
                AnimationHelper.FillEffectParams(effect, currentEffect.Exit == Microsoft.Office.Core.MsoTriState.msoTrue, ref pt, ref parms);
                ShowParameterEditor(pt);
                if (pt == ParamType.Param_Direction || pt == ParamType.Param_Wheel || pt == ParamType.Param_HidePoint
                    || pt == ParamType.Param_FontName || pt == ParamType.Param_FontStyle || pt == ParamType.Param_Path)
                {
                    ParameterChoiceBox.Items.Clear();
                    foreach(var pp in parms)
                    {
                        ParameterChoiceBox.Items.Add(pp);
                    }
                    if (pt == ParamType.Param_Path && ParameterChoiceBox.Items.Count > 1)
                    {
                        ParameterChoiceBox.SelectedIndex = currentEffect.EffectParameters.Relative == Microsoft.Office.Core.MsoTriState.msoTrue ? 0 : 1;
                    }
                }

                var sp = currentEffect.Shape;

                if (currentEffect.EffectInformation.AnimateBackground == Microsoft.Office.Core.MsoTriState.msoTrue)
                    RadioButtonB.Checked = true;
                else
                    RadioButtonA.Checked = true;

                if (sp.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    TextUnitBox.Enabled = true;
                    TextUnitBox.Items.Clear();
                    TextUnitBox.Items.Add(new ValueItem(MsoAnimTextUnitEffect.msoAnimTextUnitEffectByParagraph, 
                        StringTable.GetString2(208734), null));
                    TextUnitBox.Items.Add(new ValueItem(MsoAnimTextUnitEffect.msoAnimTextUnitEffectByCharacter, 
                        StringTable.GetString2(208744), null));
                    TextUnitBox.Items.Add(new ValueItem(MsoAnimTextUnitEffect.msoAnimTextUnitEffectByWord, 
                        StringTable.GetString2(208754), null));

                    TextUnitBox.DisplayMember = "DisplayValue";
                    TextUnitBox.ValueMember = "ObjValue";

                    var tue = currentEffect.EffectInformation.TextUnitEffect;
                    if (tue == MsoAnimTextUnitEffect.msoAnimTextUnitEffectMixed ||
                        tue == MsoAnimTextUnitEffect.msoAnimTextUnitEffectByParagraph)
                        TextUnitBox.SelectedIndex = 0;
                    else if (tue == MsoAnimTextUnitEffect.msoAnimTextUnitEffectByCharacter)
                        TextUnitBox.SelectedIndex = 1;
                    else
                        TextUnitBox.SelectedIndex = 2;

                    BuildLevelBox.Enabled = true;
                    BuildLevelBox.Items.Clear();
                    BuildLevelBox.Items.Add(new ValueItem(MsoAnimateByLevel.msoAnimateLevelNone, 
                        StringTable.GetString2(208764), null));
                    BuildLevelBox.Items.Add(new ValueItem(MsoAnimateByLevel.msoAnimateTextByAllLevels, 
                        StringTable.GetString2(208780), null));
                    BuildLevelBox.Items.Add(new ValueItem(MsoAnimateByLevel.msoAnimateTextByFirstLevel, 
                        StringTable.GetString2(208796), null));
                    BuildLevelBox.Items.Add(new ValueItem(MsoAnimateByLevel.msoAnimateTextBySecondLevel, 
                        StringTable.GetString2(208812), null));
                    BuildLevelBox.Items.Add(new ValueItem(MsoAnimateByLevel.msoAnimateTextByThirdLevel, 
                        StringTable.GetString2(208828), null));
                    BuildLevelBox.Items.Add(new ValueItem(MsoAnimateByLevel.msoAnimateTextByFourthLevel, 
                        StringTable.GetString2(208844), null));
                    BuildLevelBox.Items.Add(new ValueItem(MsoAnimateByLevel.msoAnimateTextByFifthLevel,
                        StringTable.GetString2(208860), null));

                    BuildLevelBox.DisplayMember = "DisplayValue";
                    BuildLevelBox.ValueMember = "ObjValue";

                    var bble = currentEffect.EffectInformation.BuildByLevelEffect;
                    foreach(var o in BuildLevelBox.Items)
                    {
                        var li = (MsoAnimateByLevel)((ValueItem)o).ObjValue;
                        if (li == bble)
                        {
                            BuildLevelBox.SelectedItem = o;
                            break;
                        }
                    }
                }
                else
                {
                    BuildLevelBox.Enabled = false;
                    TextUnitBox.Enabled = true;
                }

                DimColorPicker.Visible = false;

                var aty = currentEffect.EffectInformation.AfterEffect;
                AfterEffectBox.Items.Clear();
                AfterEffectBox.Items.Add(new ValueItem(MsoAnimAfterEffect.msoAnimAfterEffectNone, 
                    StringTable.GetString2(68512), null));
                AfterEffectBox.Items.Add(new ValueItem(MsoAnimAfterEffect.msoAnimAfterEffectDim, 
                    StringTable.GetString2(208876), null));
                AfterEffectBox.Items.Add(new ValueItem(MsoAnimAfterEffect.msoAnimAfterEffectHide, 
                    StringTable.GetString2(208890), null));
                AfterEffectBox.Items.Add(new ValueItem(MsoAnimAfterEffect.msoAnimAfterEffectHideOnNextClick, 
                    StringTable.GetString2(208904), null));

                AfterEffectBox.DisplayMember = "DisplayValue";
                AfterEffectBox.ValueMember = "ObjValue";

                foreach(var o in AfterEffectBox.Items)
                {
                    var ty2 = (MsoAnimAfterEffect)((ValueItem)o).ObjValue;
                    if (ty2 == aty)
                    {
                        AfterEffectBox.SelectedItem = o;
                        break;
                    }
                }

                if (aty == MsoAnimAfterEffect.msoAnimAfterEffectDim)
                {
                    DimColorPicker.Visible = true;
                    var cdd = currentEffect.EffectInformation.Dim;
                }

                if (AnimationHelper.IsSupportedEffect(currentEffect))
                {
                    ExitCheck.Checked = currentEffect.Exit == Microsoft.Office.Core.MsoTriState.msoTrue;
                    ExitCheck.Enabled = true;
                }
                else
                {
                    ExitCheck.Checked = false;
                    ExitCheck.Enabled = false;
                }

                IsLoadingOptions = false;
            }
            catch (System.Runtime.InteropServices.SEHException) { }

            catch (System.AccessViolationException) { }

            catch (System.Runtime.InteropServices.COMException) { }

            catch (System.Runtime.InteropServices.ExternalException) { }

            catch (System.StackOverflowException) { }

            catch (System.OutOfMemoryException) { }

            catch (System.BadImageFormatException) { }

            catch (System.ExecutionEngineException) { }

            catch (System.SystemException) { }
            finally
            {
                IsLoadingOptions = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadBehaviorGallery(MsoAnimType ty = MsoAnimType.msoAnimTypeMixed)
        {
            try
            {
                if (currentEffect == null)
                {
                    TextFormatB.RemoveAllItems();
                    return;
                }

                try
                {
                    var duration = currentEffect.Timing.Duration;
                }
                catch
                {
                    TextFormatB.RemoveAllItems();
                    currentEffect = null;
                    currentBehavior = null;
                    RefreshAnimationGroups();
                    LoadShapeEffects(selectedShape, false);
                    TextFormatB.ResumeLayout();
                    return;
                }

                TextFormatB.Enabled = true;
                TextFormatB.RemoveAllItems();

                var lst = new List<ItemStripPanel.StripItem>();
                for (var index = 1; index <= currentEffect.Behaviors.Count; index++)
                {
                    var b = currentEffect.Behaviors[index];
                    var ds = "";
                    var img = ImageResources2.BehaviorDefault();
                    try
                    {
                        var title = ShapeNameTranslation.Translator.GetInstance().LookupTranslation(
                            StringTable.GetString2(208922), b.Type.ToString(), true);
                        var extra = "";
                        switch (b.Type)
                        {
                            case MsoAnimType.msoAnimTypeMotion:
                                try
                                {
                                    extra += b.MotionEffect.Path;
                                }
                                catch { }
                                img = ImageResources2.MotionBehavior();
                                break;
                            case MsoAnimType.msoAnimTypeColor:
                                img = ImageResources2.ColorBehavior();
                                break;
                            case MsoAnimType.msoAnimTypeScale:
                                img = ImageResources2.ScaleBehavior();
                                break;
                            case MsoAnimType.msoAnimTypeRotation:
                                img = ImageResources2.RotationBehavior();
                                break;
                            case MsoAnimType.msoAnimTypeProperty:
                                try
                                {
                                    if (b.PropertyEffect.Property == DegreeProperty)
                                    {
                                        extra += StringTable.GetString2(131350);
                                    }
                                    else
                                    {
                                        extra += ShapeNameTranslation.Translator.GetInstance().LookupTranslation(
                                            StringTable.GetString2(207530), b.PropertyEffect.Property.ToString(), true);
                                    }
                                } catch
                                {
                                    extra += ShapeNameTranslation.Translator.GetInstance().LookupTranslation(
                                        StringTable.GetString2(207530), StringTable.GetString2(208942), true);
                                }
                                
                                img = ImageResources2.PropertyBehavior();
                                break;
                            case MsoAnimType.msoAnimTypeCommand:
                                img = ImageResources2.CommandBehavior();
                                break;
                            case MsoAnimType.msoAnimTypeFilter:
                                try
                                {
                                    extra += ShapeNameTranslation.Translator.GetInstance().LookupTranslation(
                                        StringTable.GetString2(208972), b.FilterEffect.Type.ToString(), true);
                                    if (b.FilterEffect.Type == Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectType.msoAnimFilterEffectTypeDissolve
                                        || b.FilterEffect.Type == Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectType.msoAnimFilterEffectTypeFade
                                        || b.FilterEffect.Type == Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectType.msoAnimFilterEffectTypeImage
                                        || b.FilterEffect.Type == Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectType.msoAnimFilterEffectTypePixelate
                                        || b.FilterEffect.Type == Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectType.msoAnimFilterEffectTypeWedge
                                        || b.FilterEffect.Type == Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectType.msoAnimFilterEffectTypeStretch
                                        )
                                    {
                                        extra += StringTable.GetString2(209016);
                                    }
                                    else
                                    {
                                        try
                                        {
                                            extra += StringTable.GetString2(60816);
                                            extra += ShapeNameTranslation.Translator.GetInstance().LookupTranslation(
                                                StringTable.GetString2(209036), b.FilterEffect.Subtype.ToString(), true);
                                        }
                                        catch { }
                                    }
                                }
                                catch { }
                                img = ImageResources2.FilterBehavior();
                                break;
                            case MsoAnimType.msoAnimTypeSet:
                                try
                                {
                                    if (b.SetEffect.Property == DegreeProperty)
                                    {
                                        extra += StringTable.GetString2(131350);
                                    }
                                    else
                                    {
                                        extra += ShapeNameTranslation.Translator.GetInstance().LookupTranslation(
                                            StringTable.GetString2(207530), b.SetEffect.Property.ToString(), true);
                                    }
                                }
                                catch
                                {
                                    if (b.SetEffect.Property == DegreeProperty)
                                    {
                                        extra += StringTable.GetString2(131350);
                                    }
                                    else
                                    {
                                        extra += ShapeNameTranslation.Translator.GetInstance().LookupTranslation(
                                            StringTable.GetString2(207530), StringTable.GetString2(208942), true);
                                    }
                                }
                                img = Resources.SetBehavior();
                                break;
                        }

                        ds = title + (extra != "" ? extra : "");
                    }
                    catch
                    {
                        if (ty != MsoAnimType.msoAnimTypeMixed)
                        {
                            ShapeNameTranslation.Translator.GetInstance().LookupTranslation(StringTable.GetString2(208922), ty.ToString(), true);
                            ds = string.Concat(ty, StringTable.GetString2(209086));
                        }
                    }

                    var addpair = new ItemStripPanel.StripItem
                        (ds, img, b, ds);

                    lst.Add(addpair);
                }

                TextFormatB.AddItems(lst);
                currentBehavior = null;
                TextFormatB.ResetSelection();
            }
            catch (System.Runtime.InteropServices.SEHException) { }

            catch (System.AccessViolationException) { }

            catch (System.Runtime.InteropServices.COMException) { }

            catch (System.Runtime.InteropServices.ExternalException) { }

            catch (System.StackOverflowException) { }

            catch (System.OutOfMemoryException) { }

            catch (System.BadImageFormatException) { }

            catch (System.ExecutionEngineException) { }

            catch (System.SystemException) { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowTab(TabPage c, bool selected = true)
        {
            var ind = EditorTabs.SelectedIndex;

            var lst = new List<TabPage>();
            lst.Add(PropertyTab);
            lst.Add(ColorTab);
            lst.Add(ScaleTab);
            lst.Add(RotationTab);
            lst.Add(FilterTab);
            lst.Add(MotionTab);
            lst.Add(SetTab);
            lst.Add(CommandTab);
            var tgs = lst;

            foreach (var tab in tgs)
            {
                if (tab == c && tab.Parent != EditorTabs)
                {
                    tab.Parent = EditorTabs;
                    break;
                }
            }

            foreach (var tg in tgs)
            {
                if (tg != c && tg.Parent != null)
                {
                    tg.Parent = null;
                }
            }

            if (selected && ind != -1)
            {
                if (ind < EditorTabs.TabCount)
                    EditorTabs.SelectedIndex = ind;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateTabVisibility()
        {
            NoteBoxAB.SuspendLayout();
            EditorTabs.SuspendLayout();

            try
            {
                var org = EditorTabs.SelectedIndex;

                if (EffectOptionsTab.Parent != null)
                {
                    if (currentBehavior != null || currentEffect == null)
                    {
                        EffectOptionsTab.Parent = null;
                    }
                }

                if (EffectTimingTab.Parent != null)
                {
                    if (currentBehavior != null || currentEffect == null)
                    {
                        EffectTimingTab.Parent = null;
                    }
                }

                if (NoEffectTab.Parent != null)
                {
                    if (currentBehavior != null || currentEffect != null)
                    {
                        NoEffectTab.Parent = null;
                    }
                }

                if (currentEffect == null)
                {
                    if (BehaviorTimingTab.Parent != null)
                    {
                        BehaviorTimingTab.Parent = null;
                    }

                    ShowTab(null, false);
                    if (NoEffectTab.Parent != EditorTabs)
                    {
                        NoEffectTab.Parent = EditorTabs;
                    }
                }
                else
                {
                    if (currentBehavior == null)
                    {
                        ShowTab(null, false);

                        if (BehaviorTimingTab.Parent != null)
                        {
                            BehaviorTimingTab.Parent = null;
                        }

                        if (EffectTimingTab.Parent != EditorTabs)
                        {
                            EffectTimingTab.Parent = EditorTabs;
                        }

                        if (EffectOptionsTab.Parent != EditorTabs)
                        {
                            EffectOptionsTab.Parent = EditorTabs;
                        }
                    }
                    else
                    {
                        if (BehaviorTimingTab.Parent != EditorTabs)
                        {
                            BehaviorTimingTab.Parent = EditorTabs;
                        }
                        switch (currentBehavior.Type)
                        {
                            case Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeMotion:
                                ShowTab(MotionTab);
                                LoadMotionEffect();
                                break;
                            case Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeColor:
                                ShowTab(ColorTab);
                                LoadColorEffect();
                                break;
                            case Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeScale:
                                ShowTab(ScaleTab);
                                LoadScaleEffect();
                                break;
                            case Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeRotation:
                                ShowTab(RotationTab);
                                LoadRotationEffect();
                                break;
                            case Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty:
                                ShowTab(PropertyTab);
                                RefreshPropertyEffect();
                                break;
                            case Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeCommand:
                                ShowTab(CommandTab);
                                LoadCommandEffect();
                                break;
                            case Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeFilter:
                                ShowTab(FilterTab);
                                LoadFilterEffect();
                                break;
                            case Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeSet:
                                ShowTab(SetTab);
                                LoadEffect();
                                break;
                        }
                    }
                }

                if (org != -1)
                {
                    if (org < EditorTabs.TabCount)
                        EditorTabs.SelectedIndex = org;
                }
            }
            catch (System.SystemException)
            {
                EditorTabs.ResumeLayout();
            }

            EditorTabs.ResumeLayout();
            NoteBoxAB.ResumeLayout();
        }
    }
}
