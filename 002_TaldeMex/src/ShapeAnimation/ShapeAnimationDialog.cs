/*
 * Gathers animation settings from the dialog and passes them to
 * ShapeArranger.ArrangeAlongPathAndRotate for the shapes selected in PowerPoint. Preview and OK
 * capture the selection on first use, which needs more than one shape, and keep it in
 * selectedShapes for later calls. The name the arranger returns is stored in animationName and
 * passed back on each call. Once that name is set, changing the duration reapplies the settings at
 * once. The duration slider and text box mirror each other, with 100 slider units per input unit.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using Application = Microsoft.Office.Interop.PowerPoint.Application;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;


namespace ShapeAnimation
{
    internal partial class ShapeAnimationDialog : App.Common.TitleBarForm
    {
        /// <summary>
        /// Empty until the arranger has returned a name; the duration handler skips reapplying
        /// while it is empty.
        /// </summary>
        private string animationName;
        /// <summary>
        /// Filled from the PowerPoint selection only while empty, so later clicks reuse the shapes
        /// captured first.
        /// </summary>
        private List<Shape> selectedShapes;

        public ShapeAnimationDialog()
        {
            animationName = "";
            selectedShapes = new List<Shape>();
            InitializeComponent();
            // Selects the first speed entry so that SelectedIndex + 1 is 1 if speed mode is not
            // chosen.
            speedComboBox.SelectedIndex = 0;
        }

        private void durationSlider_ValueChanged(object sender, EventArgs e)
        {
            // Slider units are hundredths, so a slider value of 250 shows as 2.5 in the input.
            var duration = Convert.ToDecimal(durationSlider.Value / 100.0);
            this.durationInput.Text = duration.ToString();
        }

        private void durationInput_ValueChanged(object sender, EventArgs e)
        {
            // Reverses the slider scaling, so text 2.5 becomes slider value 250.
            var   sliderValue  = Convert . ToInt32 (Convert . ToSingle (durationInput . Text ) * 100 );
            durationSlider.Value = sliderValue;
            if (animationName != "")
            {
                // The move code is -1 when its box is unchecked, otherwise 0 for left, 1 for right
                // and 2 for pop. The expand code is -1 when unchecked, 0 for the speed radio,
                // otherwise the combo index plus 1. The expand duration is rounded to the nearest
                // integer.
                ShapeArrangement.ShapeArranger.GetInstance().ArrangeAlongPathAndRotate(selectedShapes,
                    Convert.ToSingle(durationInput.Text), !moveCheckBox.Checked ? -1 : fromLeftRadioButton.Checked ? 0 : fromRightRadioButton.Checked ? 1 : 2,
                    !expandCheckBox.Checked ? -1 : speedRadioButton.Checked ? 0 : speedComboBox.SelectedIndex + 1,
                    Convert.ToInt32(Convert.ToDouble(expandDurationInput.Text)), bounceCheckBox.Checked, Convert.ToSingle(bounceInput.Text), animationName);
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (selectedShapes.Count <= 0)
            {
                var shapeRange = PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange();
                // A null range or a range of one shape brings up a warning, and nothing is
                // applied.
                if (shapeRange == null || shapeRange.Count <= 1)
                {
                    Dialogs3.MessageDisplay.Show2("对象或动作设置文本", this, "", Dialogs3.MessageDisplay.MessageButtons.OK, true, true, "确定", "取消", -1, false, "确定", false, Dialogs3.MessageDisplay.MessageIcon.Warning, "", false);
                    return;
                }
                foreach (Shape shape in shapeRange)
                {
                    selectedShapes.Add(shape);
                }
            }
            animationName = ShapeArrangement.ShapeArranger.GetInstance().ArrangeAlongPathAndRotate(selectedShapes,
                Convert.ToSingle(durationInput.Text), !moveCheckBox.Checked ? -1 : fromLeftRadioButton.Checked ? 0 : fromRightRadioButton.Checked ? 1 : 2,
                !expandCheckBox.Checked ? -1 : speedRadioButton.Checked ? 0 : speedComboBox.SelectedIndex + 1,
                Convert.ToInt32(Convert.ToDouble(expandDurationInput.Text)), bounceCheckBox.Checked, Convert.ToSingle(bounceInput.Text), animationName);
            // Disposes the dialog, then brings the PowerPoint application window back to the
            // front.
            Dispose();
            App.Animation.Shared.AnimationStore.CurrentAnimation.Application.Activate();
        }

        private void previewButton_Click(object sender, EventArgs e)
        {
            if (selectedShapes.Count <= 0)
            {
                var shapeRange = PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange();
                if (shapeRange == null || shapeRange.Count <= 1)
                {
                    Dialogs3.MessageDisplay.Show2("对象或动作设置文本", this, "", Dialogs3.MessageDisplay.MessageButtons.OK, true, true, "确定", "取消", -1, false, "确定", false, Dialogs3.MessageDisplay.MessageIcon.Warning, "", false);
                    return;
                }
                foreach (Shape shape in shapeRange)
                {
                    selectedShapes.Add(shape);
                }
            }
            // Makes the same call as OK but leaves the dialog open; the returned name is passed
            // back on the next call.
            animationName = ShapeArrangement.ShapeArranger.GetInstance().ArrangeAlongPathAndRotate(selectedShapes,
                Convert.ToSingle(durationInput.Text), !moveCheckBox.Checked ? -1 : fromLeftRadioButton.Checked ? 0 : fromRightRadioButton.Checked ? 1 : 2,
                !expandCheckBox.Checked ? -1 : speedRadioButton.Checked ? 0 : speedComboBox.SelectedIndex + 1,
                Convert.ToInt32(Convert.ToDouble(expandDurationInput.Text)), bounceCheckBox.Checked, Convert.ToSingle(bounceInput.Text), animationName);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
