/*
 * Event handlers and helpers of the animation editor form that push edits from its controls into
 * the current behaviour's PowerPoint PropertyEffect or SetEffect. The From and To handlers look up
 * the attribute entry that matches the effect's property, then write either an integer or text
 * depending on that entry's kinds. Editing a key point's time clamps the value, writes it to the
 * point, and calls RebuildPoints. RebuildPoints reorders the effect's points by time and realigns
 * the slider and point list with them. LoadEffect and UpdateControls configure the set-effect
 * controls, sharing the isUpdating flag so that default values are not written into the effect
 * while it is loading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Drawing;

using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

using SyvoMex;
using static SyvoMex.TaldeMex;
using App.Common;
using App.Animation.Shared;
using AnimationModels;
using Controls;
using Conversion;
using Dialogs3;
using Resources3;

namespace AnimationEditor
{
    partial class AnimationEditor4 : TitleBarForm
    {
        #region Event Functions
        
        /// <summary>
        /// Runs under syncLock so that a selection change does not interleave with other handlers
        /// locking the same object; the PointValueBox formula and value handlers run before the new
        /// list selection is read.
        /// </summary>
        private void OnPointSelected(object sender, EventArgs e)
        {
            lock (syncLock)
            {
                OnFormulaChanged(this.PointValueBox, EventArgs.Empty);
                
                OnValueChanged(this.PointValueBox, EventArgs.Empty);
                object item = this.pointList.SelectedItem;
                ValueItem keyPointItem
                    = item as ValueItem;
                if (keyPointItem != null)
                {
                    Microsoft.Office.Interop.PowerPoint.AnimationPoint key
                        = keyPointItem.ObjValue as Microsoft.Office.Interop.PowerPoint.AnimationPoint;
                    // The slider is addressed by the list's SelectedIndex, so the list and the
                    // slider must be in the same order. The check on the selected tag keeps the
                    // slider from reselecting a point it already has selected.
                    if (key != null && key != this.PointSlider.GetSelectedTag())
                        this.PointSlider.SelectPoint(this.pointList.SelectedIndex, true);
                }
            }
        }

        /// <summary>
        /// Writes FromChoiceBox's selection into the effect's From value. Integer or Numeric
        /// pacing, or Boolean kind, parse the item as an int, so "1" stores 1, while "0.5" fails
        /// the parse, shows a warning and leaves From unchanged. Text pacing stores the string as
        /// is, and any other pacing writes nothing.
        /// </summary>
        private void OnFromValueChanged(object sender, EventArgs e)
        {
            if (this.currentBehavior == null)
                return;


            Microsoft.Office.Interop.PowerPoint.PropertyEffect effect
                = this.currentBehavior.PropertyEffect;

            if (effect == null)
                return;

            object item = this.FromChoiceBox.SelectedItem;
            ValueItem attributeItem
                = item as ValueItem;
            if (attributeItem != null)
            {
                PointValueKind attribute = null;
                
                // A null result means no attribute entry describes this effect's property, and
                // then the selection is ignored.
                attribute = this.FindEntryByEffect(effect);

                if (attribute != null)
                {
                    if (attribute.Pacing == PointValueKind.ValueKind.Integer
                        || attribute.Kind == PointValueKind.ActionKind.Boolean
                        || attribute.Pacing == PointValueKind.ValueKind.Numeric)
                    {
                        int value;
                        if (int.TryParse(attributeItem.ObjValue.ToString(), out value))
                        {
                            effect.From = value;
                        }
                        else
                        {
                            MessageDisplay.Show2("Attribute's Value allows integer only!", this, StringTable.GetString2(55902),
                                MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922),
                                -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                        }
                    }
                    else if (attribute.Pacing == PointValueKind.ValueKind.Text)
                    {
                        effect.From 
                            = attributeItem.ObjValue.ToString();
                    }
                }

            }
        }

        /// <summary>
        /// Mirrors OnFromValueChanged for the To value, but finds the attribute entry inline
        /// instead of through FindEntryByEffect.
        /// </summary>
        private void OnToValueChanged(object sender, EventArgs e)
        {
            

            if (this.currentBehavior == null)
                return;


            Microsoft.Office.Interop.PowerPoint.PropertyEffect effect
                = this.currentBehavior.PropertyEffect;

            if (effect == null)
                return;


            object item = this.ToChoiceBox.SelectedItem;
            ValueItem attributeItem
                = item as ValueItem;
           
            if (attributeItem != null)
            {
                PointValueKind attribute = null;
                List<PointValueKind> supportValueList = this.SlideInfos;
                // Takes the first SlideInfos entry whose PropertyId, cast to MsoAnimProperty,
                // equals the effect's Property; null entries are skipped.
                attribute = supportValueList.Find((PointValueKind obj)
                    => {
                        if (obj != null && effect.Property == (MsoAnimProperty)obj.PropertyId )
                            return true;
                        else
                            return false;
                    });
                if (attribute != null)
                {
                    if (attribute.Pacing == PointValueKind.ValueKind.Integer
                        || attribute.Kind == PointValueKind.ActionKind.Boolean
                        || attribute.Pacing == PointValueKind.ValueKind.Numeric)
                    {
                        int value;
                        if (int.TryParse(attributeItem.ObjValue.ToString(), out value))
                        {
                            effect.To = value;
                        }
                        else
                        {

                            MessageDisplay.Show2("Attribute's Value allows integer only!", this, StringTable.GetString2(55902),
                                MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922),
                                -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                        }
                    }
                    else if (attribute.Pacing == PointValueKind.ValueKind.Text)
                    {
                        effect.To 
                            = attributeItem.ObjValue.ToString();
                    }
                }

            }
        }

        /// <summary>
        /// Prefers a PropertyEffect stored as the text box's tag and falls back to the current
        /// behaviour's effect, so the box can edit an effect other than the current one.
        /// </summary>
        private void OnFromTextChanged(object sender, EventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.PropertyEffect effect = null;
            if (this.fromTextBox.GetTagValue() != null 
                && this.fromTextBox.GetTagValue() is Microsoft.Office.Interop.PowerPoint.PropertyEffect)
                effect = (Microsoft.Office.Interop.PowerPoint.PropertyEffect)this.fromTextBox.GetTagValue();

            if (effect == null && this.currentBehavior != null)
                effect = this.currentBehavior.PropertyEffect;

            if (effect == null)
                return;

            // Any exception thrown by the assignment is swallowed, so text the effect rejects
            // while the user is still typing does not interrupt editing.
            try
            {
                effect.From = this.fromTextBox.Text;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same lookup as OnFromTextChanged, but with no null check. If no effect is found, the
        /// assignment throws inside the try, the exception is swallowed, and the handler does
        /// nothing.
        /// </summary>
        private void OnToTextChanged(object sender, EventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.PropertyEffect effect = null;
            if (this.toTextBox.GetTagValue() != null
                && this.toTextBox.GetTagValue() is Microsoft.Office.Interop.PowerPoint.PropertyEffect)
                effect = (Microsoft.Office.Interop.PowerPoint.PropertyEffect)this.toTextBox.GetTagValue();

            if (effect == null && this.currentBehavior != null)
                effect = this.currentBehavior.PropertyEffect;

            try
            {
                effect.To = this.toTextBox.Text;
            }
            catch
            {
            }
        }


        private void OnFromColorChanged(Color obj)
        {
            if (this.currentBehavior == null)
                return;


            Microsoft.Office.Interop.PowerPoint.PropertyEffect effect
                = this.currentBehavior.PropertyEffect;

            if (effect == null)
                return;




            // The From value is taken from FromColorPicker, not from the colour passed in, and is written
            // as a BGR hex value.
            effect.From = ColorMatcher.ToBgrHex(this.FromColorPicker.Value); 
        }

        private void OnToColorChanged(Color obj)
        {
            if (this.currentBehavior == null)
                return;


            Microsoft.Office.Interop.PowerPoint.PropertyEffect effect
                = this.currentBehavior.PropertyEffect;

            if (effect == null)
                return;

            // The To value is taken from ToColorPicker and written as a BGR hex value.
            effect.To = ColorMatcher.ToBgrHex(this.ToColorPicker.Value);
        }

        /// <summary>
        /// Called by the slider with the index of the moved point and its new time.
        /// </summary>
        void OnPointTimeChanged(int index, float timevalue)
        {

            //limit time value within 0 and 1
            timevalue
                = timevalue > 1 ? 1 : timevalue < 0 ? 0 : timevalue;
            
            // After clamping, a dragged time of 1.3 shows as 1 and -0.2 shows as 0, both in the
            // box and on the point.
            this.PointTimeBox.Text 
                = timevalue.ToString();

            Object ap 
                = this.PointSlider.GetPointTagAt(index) ;

            AnimationPoint point
                = ap as Microsoft.Office.Interop.PowerPoint.AnimationPoint;

            // The slider tag at the index is the PowerPoint AnimationPoint itself; a tag of any
            // other type is left untouched, but the points are still rebuilt.
            if (point != null)
                point.Time = timevalue;

            RebuildPoints();
        }

        /// <summary>
        /// Reorders the effect's points by time when the slider or the list no longer matches that
        /// order. Precondition: currentBehavior and its PropertyEffect are set.
        /// </summary>
        void RebuildPoints()
        {
            this.LoadPoints(this.currentBehavior.PropertyEffect);

            Dictionary<AnimationPoint, float> dicAnimation = new Dictionary<AnimationPoint, float>();
            Dictionary<AnimationPoint, float> orderAnimationDic = new Dictionary<AnimationPoint, float>();

            foreach (AnimationPoint ap in this.points)
            {
                dicAnimation.Add(ap, ap.Time);
            }

            // OrderBy is a stable sort, so points with equal times keep the order in which
            // LoadPoints produced them.
            foreach (var entry in dicAnimation.OrderBy(r => r.Value))
            {
                orderAnimationDic.Add(entry.Key, entry.Value);
            }

            bool bItemAttributeValueChanged = false;

            this.PointSlider.SortPointsByHandleX();

            int itemCount = dicAnimation.Count;

            // Bounded by both the point count and the slider count, so a slider with fewer handles
            // than points is compared only over its own handles.
            for (int i = 0; i < itemCount && i < this.PointSlider.GetPointCount(); i++)
            {
                ValueItem it =
                    (ValueItem)this.pointList.Items[i];

                var keypair = orderAnimationDic.ElementAt(i);

                // Both tests are reference comparisons. A single position whose slider tag or list
                // item differs from the time-sorted point triggers the full rebuild.
                if (keypair.Key != PointSlider.GetPointTagAt(i)
                    || it.ObjValue != orderAnimationDic.ElementAt(i).Key)
                {
                    bItemAttributeValueChanged = true;
                    break;
                }

            }
            

            if (bItemAttributeValueChanged)
            {
                // PowerPoint point collections are indexed from 1, so copies are inserted from
                // index 1; the WPS application type uses 0 instead.
                int startIndex 
                    = AnimationStore.CurrentAnimation.AppType
                        == SyvoMex.TaldeMex.ApplicationType.APP_WPS ? 0 : 1;

                // Inserts a copy of each point in time order ahead of the originals. For example,
                // with two points at 0.8 and 0.2 the collection becomes [copy 0.2, copy 0.8, 0.8,
                // 0.2].
                foreach (var keyAnimation in orderAnimationDic)
                {
                    AnimationPoint copy 
                        = this.currentBehavior.PropertyEffect.Points.Add(startIndex++);

                    BehaviorCopying
                        .BehaviorCopier.GetInstance().CopyAnimationPoint(
                            copy,
                            keyAnimation.Key);
                }


                // Runs itemCount times and deletes the last point each time, which removes exactly
                // the originals that sit after the copies. Continuing the example, only [copy 0.2,
                // copy 0.8] remain.
                for (int i = itemCount; i-- > 0; )
                {
                    this.currentBehavior.PropertyEffect.Points[this.currentBehavior.PropertyEffect.Points.Count]
                        .Delete();
                }

                startIndex = 0;
                // The old tags refer to deleted points, so every slider slot is retagged with the
                // new point objects in collection order, starting at slot 0.
                foreach (Microsoft.Office.Interop.PowerPoint.AnimationPoint ap in this.currentBehavior.PropertyEffect.Points)
                {
                    this.PointSlider.SetPointTagAt(ap, startIndex++);
                }

                RefreshPointList();

                this.SyncAnimationView();
            }

            // Sorts again so that handle order matches on-screen position after retagging, whether
            // or not a rebuild happened.
            this.PointSlider.SortPointsByHandleX();



        }

        #endregion

        #region Ribbon Functions

        /// <summary>
        /// isUpdating stays true while the controls are filled, and UpdateControls checks it to
        /// skip writing default values into the SetEffect during the load.
        /// </summary>
        private void LoadEffect()
        {
            this.isUpdating = true;

            // The rule list and the category options are built on first use only.
            if (this.SlideInfos.Count <= 0)
                this.BuildRules();

            if (this.SetCategoryBox.Items.Count <= 0)
                this.FillEffectOptions(SetCategoryBox);

            try
            {
                // Finds the attribute entry for the current SetEffect, selects the category whose
                // value equals the entry's Trigger, and fills the property box for that category
                // and property.
                PointValueKind attributeObj = this.FindEntryBySet(currentBehavior.SetEffect);
                if (attributeObj != null)
                {
                    foreach (object item in SetCategoryBox.Items)
                    {
                        if (attributeObj.Trigger
                            == (PointValueKind.ChoiceValue)((ValueItem)item).ObjValue)
                        {
                            SetCategoryBox.SelectedItem = item;
                            break;
                        }
                    }

                    this.PopulateEffectItems(this.SetPropertyBox,
                        attributeObj.Trigger,
                        attributeObj.PropertyId);

                }
                else
                {
                    //add '(None)'
                    ValueItem itemNone = new ValueItem(null,
                        ShapeNameTranslation.Translator.GetInstance().LookupTranslation("(None)", "⤌", true), null);

                    this.SetPropertyBox.Items.Clear();
                    this.SetPropertyBox.DisplayMember = "Cptn";
                    this.SetPropertyBox.ValueMember = "ObjValue";
                    this.SetPropertyBox.Items.Add(itemNone);
                    this.SetPropertyBox.SelectedIndex = 0;
                    this.SetCategoryBox.SelectedIndex = 0;
                }

                this.RefreshEffectControls2();

                this.isUpdating = false;
            }
            catch (System.SystemException)
            {
                this.isUpdating = false;
            }

        }

        /// <summary>
        /// Fills a combo box with the stored choice list for a value kind and reports whether that
        /// list exists. Boolean attributes always use the Integer list, so Boolean with Text pacing
        /// still reads the Integer entry. On S_FAILED the box is left untouched.
        /// </summary>
        private HRESULT PopulateChoices(
            FlatComboBox box, 
            PointValueKind.ActionKind type, 
            PointValueKind.ValueKind valueType)
        {
            // Choice lists are loaded on first use only.
            if (this.ShapeKeyLists.Count <= 0)
                LoadAnimationGroups();


            PointValueKind.ValueKind key 
                = type == PointValueKind.ActionKind.Boolean ?
                    PointValueKind.ValueKind.Integer : valueType;


            if (this.ShapeKeyLists.ContainsKey(key))
            {
                ArrayList content = this.ShapeKeyLists[key];

                box.Items.Clear();
                box.DisplayMember = "Cptn";
                box.ValueMember = "ObjValue";

                foreach (object obj in content)
                {
                    box.Items.Add(obj);
                }
                return HRESULT.S_OK;
            }
            else
            {
                return HRESULT.S_FAILED;
            }
        }

        /// <summary>
        /// Enables and shows the set-value control that matches the attribute kind. When not
        /// loading, it also writes a default into the SetEffect's To value so that the effect and
        /// the control agree.
        /// </summary>
        private void UpdateControls(PointValueKind.ActionKind aType,
            Microsoft.Office.Interop.PowerPoint.MsoAnimProperty valueType)
        {

            if (this.currentBehavior == null)
                return;

            SetEffect effect
                = this.currentBehavior.SetEffect;

            if (effect == null)
                return;

            if (this.SlideInfos.Count <= 0)
                this.BuildRules();

            PointValueKind attrib 
                = this.FindEntryBySet(effect);

            // With no attribute entry, or with a property value of 0, all three value controls are
            // disabled and the visible ones stay as they were.
            if (attrib == null)
            {
                this.SetColorPicker.Enabled = false;
                this.SetValueBox.Enabled = false;
                this.SetChoiceBox.Enabled = false;
                return;
            }

            if ((int)valueType == 0)
            {
                this.SetColorPicker.Enabled = false;
                this.SetValueBox.Enabled = false;
                this.SetChoiceBox.Enabled = false;
                return;
            }
            else
            {
                this.SetColorPicker.Enabled = true;
                this.SetValueBox.Enabled = true;
                this.SetChoiceBox.Enabled = true;
            }

            //hide all
            this.SetColorPicker.Visible = false;
            this.SetValueBox.Visible = false;
            this.SetChoiceBox.Visible = false;
            this.FormulaPhraseButton.Visible = false;

            // Colour kinds show the picker and, outside a load, set both the picker and To to the
            // value 255, the picker through the BGR hex conversion.
            if (aType == PointValueKind.ActionKind.Color)
            {
                this.SetColorPicker.Visible = true;

                if (!this.isUpdating)
                {
                    this.SetColorPicker.Value = ColorMatcher.FromBgrHex(255);
                    effect.To = 255;
                }
            }
            else if (aType == PointValueKind.ActionKind.List
                || aType == PointValueKind.ActionKind.Boolean)
            {
                this.SetChoiceBox.Visible = true;

                if (!this.isUpdating)
                {
                    // Choosing index 0 and calling OnChoiceChanged directly writes the first
                    // choice into the effect as if the user had picked it.
                    if (this.PopulateChoices(this.SetChoiceBox,
                        attrib.Kind,
                        attrib.Pacing)
                        == HRESULT.S_OK)
                    {
                        this.SetChoiceBox.SelectedIndex = 0;
                        this.OnChoiceChanged(this.SetChoiceBox, new EventArgs());
                    }
                    else
                    {
                        // If no choice list exists for the kind, a warning is shown and the method
                        // returns, leaving SetChoiceBox visible with its previous items.
                        MessageDisplay.Show2("Error initializing attribute value (ComboBox Type)", this, StringTable.GetString2(55902),
                            MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922),
                            -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                        return;
                    }

                }
            }
            else {
                // Every other kind uses the text box with the formula button, seeded with "Test"
                // in both the box and To when not loading.
                this.SetValueBox.Visible = true;
                this.FormulaPhraseButton.Visible = true;

                if (!this.isUpdating)
                {
                    this.SetValueBox.Text = "Test";
                    effect.To = "Test";
                }
            }


            
        }
        #endregion
    }
}
