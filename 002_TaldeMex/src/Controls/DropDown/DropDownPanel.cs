/*
 * The panel shows a vertical stack of numeric boxes built from the current analyzer's state, and
 * sends each edited value back to the slide animator. RenewBox only marks the contents stale; the
 * next OnBeforeDropDown calls RefreshControls. That method gathers three sources from
 * SlideInspector.analyzer in order: checked entries, a key-to-float weight map, and selected
 * ShapeNode entries, one per label. Boxes are pooled in numberBoxes and reused by position. The
 * canUpdateUI flag silences ValueChanged while values are being written into a box, so only user
 * edits reach SetPropertyFromUI.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Controls2;
using Controls2;
using Layout;
using PowerPointInspection;
using Resources3;
using Shared.Ui;
using SlideAnimation;
using Telemetry.Usage;

namespace Controls.DropDown
{
    class DropDownPanel : BaseControl
    {
        /// <summary>
        /// Set by RenewBox; while it is true, each OnBeforeDropDown rebuilds every box before the
        /// panel opens.
        /// </summary>
        private bool IsRenewRequired;
        /// <summary>
        /// Pool of boxes indexed by their position in the stack; it only grows, so later refreshes
        /// reuse earlier boxes.
        /// </summary>
        private List<NumericUpDown2> numberBoxes;
        /// <summary>
        /// True only while SetVariableToUI writes limits and text, so ValueChanged ignores the
        /// change events those writes raise.
        /// </summary>
        private bool canUpdateUI;
        private IContainer components = null;

        public DropDownPanel()
        {
            numberBoxes = new List<NumericUpDown2>();

            InitializeComponent();
            BackColor = Color.White;
        }

        /// <summary>
        /// Rebuilding is deferred to the next drop-down, so several renews in a row cost a single
        /// refresh.
        /// </summary>
        public override void RenewBox()
        {
            base.RenewBox();

            IsRenewRequired = true;
        }

        public override void OnBeforeDropDown()
        {
            base.OnBeforeDropDown();

            if (IsRenewRequired)
            {
                RefreshControls();
            }
        }

        /// <summary>
        /// Returns the pooled box for index, creating one when the pool is not yet that long.
        /// Callers number boxes consecutively from 0, so a missing box always has index equal to
        /// Count, and Add puts it exactly at numberBoxes[index].
        /// </summary>
        private NumericUpDown2 CreateNumberBox(int index)
        {
            if (numberBoxes.Count <= index)
            {
                NumericUpDown2 numberBox = new NumericUpDown2();
                numberBox.BoundControl = null;
                numberBox.LayoutType = NumericUpDown2.LayoutKind.BoxAndBar;
                numberBox.DecimalPlaces = 2;
                numberBox.ShowUnit = true;
                numberBox.SetHideSelection(true);
                numberBox.StepSize = 1f;
                numberBox.ValueType = NumericTextBox.InputType.Decimal;
                numberBox.Margin = new Padding(1);
                // These limits are only defaults; SetVariableToUI overwrites them for the entry
                // each box shows.
                numberBox.MaximumValue = int.MaxValue;
                numberBox.SetMaxLength(32767);
                numberBox.MinimumValue = 0d;
                numberBox.MinimumSize = new Size(0, 18);
                numberBox.MixedState = false;
                numberBox.SetMultiline(true);
                numberBox.Name = StringTable.GetString2(153680);
                numberBox.UnitSuffix = "";
                numberBox.SetTextAlign(HorizontalAlignment.Left);
                numberBox.SetTextAlign(HorizontalAlignment.Left);
                // The size is scaled to the display DPI, so the box keeps the same physical size
                // on high-DPI screens.
                numberBox.Size = new Size(GeometryHelper.ScaleIntToDpi(146), GeometryHelper.ScaleIntToDpi(20));
                numberBox.TabStop = false;
                numberBoxes.Add(numberBox);
            }
            else
            {
                // ControlInit attaches ValueChanged again on every refresh, so it is detached here
                // first; otherwise a reused box would raise the handler once for each refresh it
                // had survived.
                numberBoxes[index].RemoveValueChangedHandler(ValueChanged);
            }
            return numberBoxes[index];
        }

        /// <summary>
        /// Stores the entry in Tag so ValueChanged can send it back to the matching animator call.
        /// The range depends on the payload type: ChartShape uses 1 to its ParagraphIndex,
        /// GroupedShape uses 1 to 9999, GridPosition uses 1 to 9999999, and ShapeNode uses its own
        /// StepCount and Opacity. A payload of any other type leaves the box's Tag, limits and text
        /// as they were.
        /// </summary>
        private void SetVariableToUI(NumericUpDown2 numberBox, SlideAnimator.ShapeEntry property)
        {
            canUpdateUI = true;
            if (property.Payload is SlideAnimator.ChartShape)
            {
                numberBox.Tag = property;
                numberBox.MinimumValue = 1d;
                numberBox.MaximumValue = ((SlideAnimator.ChartShape)property.Payload).ParagraphIndex;
                numberBox.Text = ((SlideAnimator.ChartShape)property.Payload).ShapeId2.ToString();
            }
            else if (property.Payload is SlideAnimator.GroupedShape)
            {
                numberBox.Tag = property;
                numberBox.MinimumValue = 1d;
                numberBox.MaximumValue = 9999d;
                numberBox.Text = ((SlideAnimator.GroupedShape)property.Payload).Index.ToString();
            }
            else if (property.Payload is SlideAnimator.GridPosition)
            {
                numberBox.Tag = property;
                numberBox.MinimumValue = 1d;
                numberBox.MaximumValue = 9999999d;
                numberBox.Text = ((SlideAnimator.GridPosition)property.Payload).Row.ToString();
            }
            else if (property.Payload is SlideAnimator.ShapeNode)
            {
                numberBox.Tag = property;
                numberBox.MinimumValue = ((SlideAnimator.ShapeNode)property.Payload).StepCount;
                numberBox.MaximumValue = ((SlideAnimator.ShapeNode)property.Payload).Opacity;
                numberBox.Text = ((SlideAnimator.ShapeNode)property.Payload).SpeedFactor.ToString();
            }
            canUpdateUI = false;
        }

        /// <summary>
        /// Stores the integer key in Tag, which sends later edits to the float overload of
        /// SetPropertyFromUI. Keys 0 and 1 get the range 1 to 99 and all other keys get -9999 to
        /// 9999. For example, the pair (3, 2.5) shows "2.5" with limits -9999 and 9999.
        /// </summary>
        private void SetVariableToUI(NumericUpDown2 numberBox, KeyValuePair<int, float> property)
        {
            canUpdateUI = true;
            numberBox.MinimumValue = (property.Key == 0 || property.Key == 1) ? 1 : -9999;
            numberBox.MaximumValue = (property.Key == 0 || property.Key == 1) ? 99 : 9999;
            numberBox.Text = property.Value.ToString();
            numberBox.Tag = property.Key;
            canUpdateUI = false;
        }

        /// <summary>
        /// Stacks a box below the previous one and advances lastTop by the box height plus marginY.
        /// With unscaled values, lastTop 7, height 20 and gap 6 place the box at 7 and leave
        /// lastTop at 33. The handler is attached last, after SetVariableToUI has filled the box.
        /// </summary>
        private void ControlInit(NumericUpDown2 numberBox, ref int lastTop, int marginY, int marginX)
        {
            numberBox.Top = lastTop;
            numberBox.Left = marginX;
            lastTop += numberBox.Height;
            lastTop += marginY;
            this.Controls.Add(numberBox);
            numberBox.AddValueChangedHandler(ValueChanged);
        }

        /// <summary>
        /// Clearing the children and shrinking to 1x1 first means a null analyzer, or sources with
        /// no entries, leave an empty, tiny panel and return false.
        /// </summary>
        private bool RefreshControls()
        {
            Controls.Clear();
            this.Size = new Size(1, 1);

            if (SlideInspector.analyzer == null)
            {
                return false;
            }
            int numberBoxIndex = 0;

            // markerHeight is the top margin and columnWidth the panel width. valueWidthrow is
            // passed as the vertical gap and labelWidthrow as the left offset.
            int markerHeight = GeometryHelper.ScaleIntToDpi(7);
            int columnWidth = GeometryHelper.ScaleIntToDpi(158);
            int valueWidthrow = GeometryHelper.ScaleIntToDpi(6);
            int labelWidthrow = GeometryHelper.ScaleIntToDpi(6);
            int lastTop = markerHeight;

            List<SlideAnimator.ShapeEntry> propertyBases = new List<SlideAnimator.ShapeEntry>();
            SlideInspector.analyzer.CollectCheckedItems(ref propertyBases);

            Dictionary<int, float> propertiesSingle = new Dictionary<int, float>();
            SlideInspector.analyzer.BuildWeights(ref propertiesSingle);

            List<SlideAnimator.ShapeEntry> propertyBases3 = new List<SlideAnimator.ShapeEntry>();
            SlideInspector.analyzer.CollectSelectedItems(ref propertyBases3);

            List<SlideAnimator.ShapeEntry>.Enumerator eBase = propertyBases.GetEnumerator();
            if (propertyBases.Count > 0)
            {
                while (eBase.MoveNext())
                {
                    NumericUpDown2 numberBox = CreateNumberBox(numberBoxIndex);
                    SetVariableToUI(numberBox, eBase.Current);
                    ControlInit(numberBox, ref lastTop, valueWidthrow, labelWidthrow);
                    numberBoxIndex++;
                }
            }

            Dictionary<int, float>.Enumerator propertiesSingleEnumerator = propertiesSingle.GetEnumerator();
            if (propertiesSingle.Count > 0)
            {
                while (propertiesSingleEnumerator.MoveNext())
                {
                    NumericUpDown2 numberBox = CreateNumberBox(numberBoxIndex);
                    SetVariableToUI(numberBox, propertiesSingleEnumerator.Current);
                    ControlInit(numberBox, ref lastTop, valueWidthrow, labelWidthrow);
                    numberBoxIndex++;
                }
            }

            List<SlideAnimator.ShapeEntry>.Enumerator eBase3 = propertyBases3.GetEnumerator();

            if (propertyBases3.Count > 0)
            {
                // Labels that already have a box, so selected nodes sharing a label produce only
                // the first node's box.
                List<string> writtens = new List<string>();
                while (eBase3.MoveNext())
                {
                    if (eBase3.Current.Payload is SlideAnimator.ShapeNode)
                    {
                        SlideAnimator.ShapeNode shapeNode = (SlideAnimator.ShapeNode)eBase3.Current.Payload;

                        if (writtens.IndexOf(shapeNode.Label) == -1)
                        {
                            writtens.Add(shapeNode.Label);
                            NumericUpDown2 numberBox = CreateNumberBox(numberBoxIndex);
                            SetVariableToUI(numberBox, eBase3.Current);
                            ControlInit(numberBox, ref lastTop, valueWidthrow, labelWidthrow);
                            numberBoxIndex++;
                        }
                    }
                }
            }

            // The host drop-down is laid out again for the new size only when at least one source produced
            // entries.
            bool canUseThisPanel = propertyBases.Count > 0 || propertiesSingle.Count > 0 || propertyBases3.Count > 0;

            if (canUseThisPanel)
            {
                // After the last box, lastTop includes one trailing gap, so that gap is subtracted
                // and a bottom margin added. Unscaled, two boxes of height 20 give lastTop
                // 7+26+26=59, and a height of 59-6+7=60.
                Size = new Size(columnWidth, lastTop - valueWidthrow + GeometryHelper.ScaleIntToDpi(7));
                HostContent.DropDown.LayoutChildren();
                HostContent.DropDown.UpdateLayout();
            }

            return canUseThisPanel;
        }

        /// <summary>
        /// Runs only for user edits. The panel is disabled while the value is applied and is
        /// re-enabled on both the normal and the failure path. If the text does not convert to a
        /// number, the exception is caught and the edit is dropped without reaching the animator.
        /// </summary>
        void ValueChanged(object sender, EventArgs e)
        {
            if (!canUpdateUI)
            {
                try
                {
                    Enabled = false;
                    NumericUpDown2 numberBox = sender as NumericUpDown2;
                    if (numberBox != null)
                    {
                        if (numberBox.Tag is SlideAnimator.ShapeEntry)
                        {
                            // The text may carry a fractional part such as "1.50", so it is
                            // read as a number first and then rounded to an integer.
                            int newValue = Convert.ToInt32(Convert.ToDouble(numberBox.Text));
                            SetPropertyFromUI((SlideAnimator.ShapeEntry)numberBox.Tag, newValue);
                        }
                        else if (numberBox.Tag is int)
                        {
                            int newValue = (int)numberBox.Tag;
                            // Convert.ToSingle parses with the current culture, so the decimal
                            // separator follows the user's locale.
                            float newValueFloat = Convert.ToSingle(numberBox.Text);
                            SetPropertyFromUI(newValue, newValueFloat);
                        }
                        // Called only after a value has been sent to the animator, not when the
                        // sender is not a NumericUpDown2.
                        OnOpened();
                    }
                    Enabled = true;
                }
                catch (Exception)
                {
                    Enabled = true;
                }
            }
        }

        /// <summary>
        /// The usage record is written first, even when propertyBase or the analyzer is null. The
        /// payload type picks the SlideAnimator operation, and only the GroupedShape case also
        /// raises OnPocketFloatsChanged with the BoxText kind.
        /// </summary>
        private void SetPropertyFromUI(SlideAnimator.ShapeEntry propertyBase, int newValue)
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(153452), StringTable.GetString2(153694), StringTable.GetString2(153470), StringTable.GetString2(153704));

            if (propertyBase != null && SlideInspector.analyzer != null)
            {
                if (propertyBase.Payload is SlideAnimator.ChartShape)
                {
                    SlideAnimator.GetInstance().ApplyNumbering(SlideInspector.analyzer, propertyBase, newValue);
                }
                else if (propertyBase.Payload is SlideAnimator.GridPosition)
                {
                    SlideAnimator.GetInstance().ApplyAnimation(SlideInspector.analyzer, propertyBase, newValue);
                }
                else if (propertyBase.Payload is SlideAnimator.GroupedShape)
                {
                    SlideAnimator.GetInstance().ArrangeGroupedShapes(SlideInspector.analyzer, propertyBase, newValue);
                    OnPocketFloatsChanged(TaldeMex.PocketFloats.PocketFloatsType.BoxText);
                }
                else if (propertyBase.Payload is SlideAnimator.ShapeNode)
                {
                    SlideAnimator.GetInstance().ArrangeShapes(SlideInspector.analyzer, propertyBase, newValue);
                }
            }
        }

        /// <summary>
        /// Sends a weight edit, identified by the key from the box's Tag, to the animator together
        /// with its float value.
        /// </summary>
        private void SetPropertyFromUI(int newValue, float newValueFloat)
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(153452), StringTable.GetString2(153694), StringTable.GetString2(153470), StringTable.GetString2(153730));

            if (SlideInspector.analyzer != null)
            {
                SlideAnimator.GetInstance().ApplyAnimation(SlideInspector.analyzer, newValue, newValueFloat);
            }
        }

        /// <summary>
        /// Disposes the component container created in InitializeComponent before the base control
        /// releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
