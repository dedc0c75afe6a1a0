/*
 * Edits keyframe-point animation presets in one shared settings window and applies them to
 * PowerPoint shapes. Six checkable preset buttons each carry a PresetSettings object in their Tag.
 * Selecting a preset copies its duration, note and points text into the editing controls, and
 * edits in those controls are written back into the Tag of whichever preset is checked. The
 * isUpdating flag stops that write-back while a preset is loading. When shown, the window looks
 * for an editable effect on a single selected shape; OK then updates that effect through
 * ShapeAnimator, or animates the selection or a new text box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using App.Common;
using App.Layout;
using ButtonControls2;
using Controls2;
using Labels;
using Layout;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointTools2;
using SyvoMex;
using SyvoMex.PocketControls.PaButton;
using SyvoMex.QuickControl;
using Resources3;
using SlideAnimation2;

namespace AnimationPresets2
{
    internal partial class AnimationSettingsForm : TitleBarForm
    {
        /// <summary>
        /// Values for one preset, kept in a preset button's Tag and changed in place by the
        /// value-changed handlers. Text holds semicolon-separated time,value pairs in the form
        /// ParsePoints reads. A negative Duration is shown as a string-table entry and sent to
        /// ShapeAnimator as -1.
        /// </summary>
        public class PresetSettings
        {
            public string Text;

            public string Note;

            public float Duration;

            public PresetSettings()
            {
                this.Text = "";
                this.Note = "";
                this.Duration = 1f;
            }
        }

        /// <summary>
        /// Effect type that marks an existing effect as one this window can load and update; main
        /// effects of any other type are ignored when the window opens.
        /// </summary>
        private const MsoAnimEffect EditableEffectType = (MsoAnimEffect)153;

        /// <summary>
        /// Created on the first GetInstance call and returned on every later call, so preset edits
        /// stored in the button tags carry over between showings.
        /// </summary>
        private static AnimationSettingsForm instance;

        /// <summary>
        /// True while PresetButton_CheckedChanged loads a preset. The Checked changes and control
        /// updates it makes then return early in every handler here instead of re-entering or
        /// writing back into the presets.
        /// </summary>
        private bool isUpdating;

        /// <summary>
        /// Effect found on the selected shape when the window was shown. While it is set and its
        /// shape is still accessible, OK updates it instead of creating new animation.
        /// </summary>
        private Effect editingEffect;

        private PaStyleButton okButton;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AnimationSettingsForm GetInstance()
        {
            if (AnimationSettingsForm.instance == null)
            {
                AnimationSettingsForm.instance = new AnimationSettingsForm();
            }
            return AnimationSettingsForm.instance;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private AnimationSettingsForm()
        {
            this.InitializeComponent();
            // Each preset button is made checkable and given its own PresetSettings. Presets 2 and
            // 3 use a negative duration, which the duration box shows as a string-table entry
            // instead of a number.
            this.presetButton1.Checkable = true;
            StatefulButton button = this.presetButton1;
            AnimationSettingsForm.PresetSettings settings = new AnimationSettingsForm.PresetSettings();
            settings.Text = StringTable.GetString2(184832);
            settings.Note = "";
            settings.Duration = 1f;
            button.Tag = settings;
            this.presetButton2.Checkable = true;
            StatefulButton button2 = this.presetButton2;
            AnimationSettingsForm.PresetSettings settings2 = new AnimationSettingsForm.PresetSettings();
            settings2.Text = StringTable.GetString2(184860);
            settings2.Note = "";
            settings2.Duration = -1f;
            button2.Tag = settings2;
            this.presetButton3.Checkable = true;
            StatefulButton button3 = this.presetButton3;
            AnimationSettingsForm.PresetSettings settings3 = new AnimationSettingsForm.PresetSettings();
            settings3.Text = StringTable.GetString2(184832);
            settings3.Note = "";
            settings3.Duration = -1f;
            button3.Tag = settings3;
            this.presetButton5.Checkable = true;
            StatefulButton button4 = this.presetButton5;
            AnimationSettingsForm.PresetSettings settings4 = new AnimationSettingsForm.PresetSettings();
            settings4.Text = StringTable.GetString2(184888);
            settings4.Note = "";
            settings4.Duration = 0.5f;
            button4.Tag = settings4;
            this.presetButton6.Checkable = true;
            StatefulButton button5 = this.presetButton6;
            AnimationSettingsForm.PresetSettings settings5 = new AnimationSettingsForm.PresetSettings();
            settings5.Text = StringTable.GetString2(184934);
            settings5.Note = "";
            settings5.Duration = 0.5f;
            button5.Tag = settings5;
            // Preset 4 is also the slot that AnimationSettingsForm_VisibleChanged overwrites with
            // an existing effect's keyframes when no preset matches them.
            this.presetButton4.Checkable = true;
            StatefulButton button6 = this.presetButton4;
            AnimationSettingsForm.PresetSettings settings6 = new AnimationSettingsForm.PresetSettings();
            settings6.Text = StringTable.GetString2(184980);
            settings6.Note = "";
            settings6.Duration = 0.5f;
            button6.Tag = settings6;
            // All six buttons share one handler, and that handler unchecks the others, so together
            // they act as a single-choice group.
            this.presetButton1.AddCheckedChanged(new EventHandler(this.PresetButton_CheckedChanged));
            this.presetButton5.AddCheckedChanged(new EventHandler(this.PresetButton_CheckedChanged));
            this.presetButton2.AddCheckedChanged(new EventHandler(this.PresetButton_CheckedChanged));
            this.presetButton3.AddCheckedChanged(new EventHandler(this.PresetButton_CheckedChanged));
            this.presetButton4.AddCheckedChanged(new EventHandler(this.PresetButton_CheckedChanged));
            this.presetButton6.AddCheckedChanged(new EventHandler(this.PresetButton_CheckedChanged));
            this.presetButton3.AddCheckedChanged(new EventHandler(this.PresetButton_CheckedChanged));
            // Makes the first preset the starting choice. OkButton_Click casts the duration box
            // Tag to bool, and that Tag is set only by PresetButton_CheckedChanged and
            // DurationBox_ValueChanged, so a preset must be loaded before OK is used.
            this.presetButton1.Checked = true;
            // Set after the first preset is chosen, so the note shown at start is this entry while
            // that preset's stored Note stays empty.
            this.noteBox.Text = StringTable.GetString2(184974);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void buttonExit_Click(object sender, EventArgs e)
        {
            // Calls HideWindow and then RaiseTerminated without disposing the form, so GetInstance
            // keeps returning this same instance.
            HideWindow();
            RaiseTerminated();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PresetButton_CheckedChanged(object sender, EventArgs e)
        {
            if (this.isUpdating)
            {
                return;
            }
            // Set before any control is touched, so handlers raised by unchecking buttons or
            // filling the boxes below return without changing the presets.
            this.isUpdating = true;
            // The button and label lists are paired by index, so presetLabelN is coloured for
            // presetButtonN.
            List<StatefulButton> buttons = new List<StatefulButton> {
                this.presetButton1,
                this.presetButton2,
                this.presetButton3,
                this.presetButton4,
                this.presetButton5,
                this.presetButton6
            };
            List<DefaultLabel> labels = new List<DefaultLabel> {
                this.presetLabel1,
                this.presetLabel2,
                this.presetLabel3,
                this.presetLabel4,
                this.presetLabel5,
                this.presetLabel6
            };
            StatefulButton checkedButton = null;
            foreach (StatefulButton button in buttons)
            {
                if (button == sender)
                {
                    checkedButton = button;
                    // The sender's label takes the sender's hover border colour. A previously
                    // checked button is unchecked and its label turned silver; labels of already
                    // unchecked buttons are left alone.
                    labels[buttons.IndexOf(button)].ForeColor = checkedButton.HoverBorderColor;
                }
                else
                {
                    if (button.Checked)
                    {
                        button.Checked = false;
                        labels[buttons.IndexOf(button)].ForeColor = Color.Silver;
                    }
                }
            }
            PresetSettings settings = checkedButton.Tag as AnimationSettingsForm.PresetSettings;
            if (settings != null)
            {
                int i = 0;
                // For a negative duration, the box shows a string-table entry and its Tag becomes
                // true, so OkButton_Click sends -1 instead of parsing the text. Example: preset 2
                // (-1) gives Tag true; preset 5 (0.5) shows 0.5 formatted in the current culture,
                // with Tag false.
                this.durationBox.Text = ((settings.Duration < 0f) ? StringTable.GetString2(57762) : settings.Duration.ToString());
                this.durationBox.Tag = (settings.Duration < 0f);
                this.noteBox.Text = settings.Note;
                // Text that ParsePoints cannot read gives no points. The point boxes and radios
                // then keep whatever the previous preset left in them.
                List<KeyValuePair<float, string>> points = this.ParsePoints(settings.Text);
                if (points.Count > 0)
                {
                    // With three or more points, the whole text goes into the first box as one
                    // custom value and the second row is hidden, so BuildPointsText later emits
                    // only the first box.
                    if (points.Count > 2)
                    {
                        this.secondCaptionLabel.Visible = false;
                        this.secondPointPanel.Visible = false;
                        this.customCaptionLabel.Text = StringTable.GetString2(185030);
                        this.firstCustomRadio.Checked = true;
                        this.firstDefaultRadio.Checked = false;
                        this.firstPointBox.Text = settings.Text;
                    }
                    else
                    {
                        // One or two points fill one row each. A value whose lower-case form
                        // equals the default string-table entry checks that row's Default radio,
                        // otherwise Custom. With a single point, the second row is shown but keeps
                        // its previous contents.
                        this.customCaptionLabel.Text = StringTable.GetString2(185042);
                        this.secondCaptionLabel.Visible = true;
                        this.secondPointPanel.Visible = true;
                        for (; i < points.Count; i++)
                        {
                            if (i == 0)
                            {
                                this.firstDefaultRadio.Checked = (points[i].Value.ToLower() == StringTable.GetString2(60290));
                                this.firstCustomRadio.Checked = !this.firstDefaultRadio.Checked;
                                this.firstPointBox.Text = points[i].Value;
                            }
                            else
                            {
                                if (i == 1)
                                {
                                    this.secondDefaultRadio.Checked = (points[i].Value.ToLower() == StringTable.GetString2(60290));
                                    this.secondCustomRadio.Checked = !this.secondDefaultRadio.Checked;
                                    this.secondPointBox.Text = points[i].Value;
                                }
                            }
                        }
                    }
                }
            }
            this.isUpdating = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<KeyValuePair<float, string>> ParsePoints(string content)
        {
            List<KeyValuePair<float, string>> points = new List<KeyValuePair<float, string>>();
            string[] pairs = content.Split(new char[] { ';' });
            // Text without a ';' is not split and gives an empty list, so even a single pair needs
            // a separator. The pairs come back in input order, unsorted.
            if (pairs.Length > 1)
            {
                for (int i = 0; i < pairs.Length; i++)
                {
                    string[] parts = pairs[i].Split(new char[] { ',' });
                    float time = 0f;
                    // A segment counts only when it has at least two comma parts and its first
                    // part parses as a float in the current culture. Parts after the second are
                    // dropped, and a time within 1E-05 of an already kept time is skipped, so the
                    // first one wins. Example: "0,a;1,b;1,c;x,d;" gives (0,a) and (1,b).
                    if (parts.Length > 1 && float.TryParse(parts[0], out time) && points.FindIndex((KeyValuePair<float, string> pp) => GeometryHelper.FloatApproxEqual(pp.Key, time, 1E-05f)) == -1)
                    {
                        points.Add(new KeyValuePair<float, string>(time, parts[1]));
                    }
                }
            }
            return points;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private StatefulButton GetCheckedPresetButton()
        {
            List<StatefulButton> buttons = new List<StatefulButton> {
                this.presetButton1,
                this.presetButton2,
                this.presetButton3,
                this.presetButton4,
                this.presetButton5,
                this.presetButton6
            };
            // Returns the first checked button in the order 1 to 6, or null when none is checked.
            // In that case the value-changed handlers below store nothing.
            foreach (StatefulButton button in buttons)
            {
                if (button.Checked)
                {
                    return button;
                }
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DefaultRadio_CheckedChanged(object sender, EventArgs e)
        {
            if (this.isUpdating)
            {
                return;
            }
            // Choosing Default replaces that row's box text with the default string-table entry
            // and refreshes the box. Choosing Custom, or unchecking Default, leaves the text as it
            // is.
            if (sender == this.firstDefaultRadio)
            {
                if (this.firstDefaultRadio.Checked)
                {
                    this.firstPointBox.Text = StringTable.GetString2(60290);
                    this.firstPointBox.RefreshValueBox();
                    return;
                }
            }
            else
            {
                if (sender == this.secondDefaultRadio && this.secondDefaultRadio.Checked)
                {
                    this.secondPointBox.Text = StringTable.GetString2(60290);
                    this.secondPointBox.RefreshValueBox();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DurationBox_ValueChanged(object sender, EventArgs e)
        {
            if (this.isUpdating)
            {
                return;
            }
            StatefulButton button = this.GetCheckedPresetButton();
            if (button != null)
            {
                AnimationSettingsForm.PresetSettings settings = button.Tag as AnimationSettingsForm.PresetSettings;
                if (settings != null)
                {
                    // Stores the typed duration on the checked preset and recomputes the Tag flag,
                    // so a typed negative value behaves like the negative presets when OK is
                    // pressed.
                    settings.Duration = Convert.ToSingle(this.durationBox.Text);
                    this.durationBox.Tag = (settings.Duration < 0f);
                    button.Tag = settings;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FirstPointBox_ValueChanged(object sender, EventArgs e)
        {
            if (this.isUpdating)
            {
                return;
            }
            StatefulButton button = this.GetCheckedPresetButton();
            if (button != null)
            {
                AnimationSettingsForm.PresetSettings settings = button.Tag as AnimationSettingsForm.PresetSettings;
                if (settings != null)
                {
                    // The whole points text is rebuilt from both rows rather than patched, so the
                    // stored Text matches what BuildPointsText would give OK at this moment.
                    settings.Text = this.BuildPointsText();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string BuildPointsText()
        {
            // Joins the rows into the text form ParsePoints reads. A box whose text already
            // contains the marker entry is taken as it is; otherwise a row-specific prefix entry
            // is put before it. The second row is included only while its panel is visible, which
            // is not the case after a preset with three or more points.
            string pointsText = "";
            if (this.firstPointBox.Text.Contains(StringTable.GetString2(57982)))
            {
                pointsText += this.firstPointBox.Text;
            }
            else
            {
                pointsText = pointsText + StringTable.GetString2(185056) + this.firstPointBox.Text;
            }
            if (this.secondPointPanel.Visible)
            {
                // The separator entry goes only between rows, never at the start.
                if (!string.IsNullOrEmpty(pointsText))
                {
                    pointsText += StringTable.GetString2(122678);
                }
                if (this.secondPointBox.Text.Contains(StringTable.GetString2(57982)))
                {
                    pointsText += this.secondPointBox.Text;
                }
                else
                {
                    pointsText = pointsText + StringTable.GetString2(185064) + this.secondPointBox.Text;
                }
            }
            return pointsText;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SecondPointBox_ValueChanged(object sender, EventArgs e)
        {
            if (this.isUpdating)
            {
                return;
            }
            StatefulButton button = this.GetCheckedPresetButton();
            if (button != null)
            {
                AnimationSettingsForm.PresetSettings settings = button.Tag as AnimationSettingsForm.PresetSettings;
                if (settings != null)
                {
                    // Same rebuild as for the first row, so an edit to either row replaces the
                    // checked preset's whole Text.
                    settings.Text = this.BuildPointsText();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NoteBox_ValueChanged(object sender, EventArgs e)
        {
            if (this.isUpdating)
            {
                return;
            }
            StatefulButton button = this.GetCheckedPresetButton();
            if (button != null)
            {
                AnimationSettingsForm.PresetSettings settings = button.Tag as AnimationSettingsForm.PresetSettings;
                if (settings != null)
                {
                    // Stores the note on the checked preset; nothing is stored when no preset is
                    // checked.
                    settings.Note = this.noteBox.Text;
                    button.Tag = settings;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OkButton_Click(object sender, EventArgs e)
        {
            // Both boxes are refreshed first, before BuildPointsText reads their text.
            this.firstPointBox.RefreshValueBox();
            this.secondPointBox.RefreshValueBox();
            // A stored effect whose shape is no longer accessible is treated as absent, so OK
            // creates new animation instead.
            if (this.editingEffect == null || !PowerPointHelpers.IsShapeAccessible(this.editingEffect.Shape))
            {
                List<Shape> targetShapes = new List<Shape>();
                // Selected shapes come first. With none, a text box is added to the first selected
                // slide (Office collections start at 1) and animated alone. With neither,
                // targetShapes stays empty and nothing is animated, though the window still hides.
                if (PowerPointHelpers.HasSelectedShapes(null))
                {
                    targetShapes = PowerPointHelpers.CollectSelectedShapes();
                }
                else
                {
                    if (PowerPointHelpers.HasSelectedSlides(null))
                    {
                        Slide slide = PowerPointHelpers.GetSelectedSlides()[1];
                        // The box sits at left 100 and top 240, is 760 wide and 120 high in
                        // points, and holds a string-table text centred at 96 pt.
                        Shape shape = slide.Shapes.AddTextbox(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal, 100f, 240f, 760f, 120f);
                        shape.TextFrame2.TextRange.Text = StringTable.GetString2(60266);
                        shape.TextFrame2.TextRange.ParagraphFormat.Alignment = Microsoft.Office.Core.MsoParagraphAlignment.msoAlignCenter;
                        shape.TextFrame2.TextRange.Font.Size = 96f;
                        targetShapes.Add(shape);
                    }
                }
                if (targetShapes.Count > 0)
                {
                    // Duration is -1 when the box Tag marks a negative duration; otherwise it is
                    // the box text converted in the current culture. The last argument is the
                    // inverse of the option check box.
                    ShapeAnimator.GetInstance().AnimateShapes(targetShapes, this.ParsePoints(this.BuildPointsText()), ((bool)this.durationBox.Tag) ? -1f : Convert.ToSingle(this.durationBox.Text), this.noteBox.Text, !this.optionCheckBox.Checked);
                }
            }
            else
            {
                // Passed by ref so UpdateEffect can replace the stored effect. The same points,
                // duration, note and option rules apply as for new animation.
                ShapeAnimator.GetInstance().UpdateEffect(ref this.editingEffect, this.ParsePoints(this.BuildPointsText()), ((bool)this.durationBox.Tag) ? -1f : Convert.ToSingle(this.durationBox.Text), this.noteBox.Text, !this.optionCheckBox.Checked);
            }
            this.HideWindow();
            // Cleared so that a later OK without a fresh showing creates new animation.
            this.editingEffect = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AnimationSettingsForm_VisibleChanged(object sender, EventArgs e)
        {
            // Runs on both show and hide. Each run first drops the edited effect and restores the
            // first OK caption entry.
            this.editingEffect = null;
            this.okButton.Text = StringTable.GetString2(185072);
            if (this.Visible)
            {
                ShapeRange shapeRange = PowerPointHelpers.GetSelectedShapeRange();
                // An existing effect is loaded only for exactly one selected shape, and only when
                // PowerPointHelpers.IsControlPressed returns false.
                if (shapeRange != null && shapeRange.Count == 1 && !PowerPointHelpers.IsControlPressed())
                {
                    List<Effect> mainEffects = PowerPointHelpers.GetMainEffects(shapeRange[1]);
                    if (mainEffects != null && mainEffects.Count > 0)
                    {
                        foreach (Effect effect in mainEffects)
                        {
                            // The first main effect of EditableEffectType wins; later ones are
                            // ignored.
                            if (effect.EffectType == EditableEffectType)
                            {
                                this.editingEffect = effect;
                                break;
                            }
                        }
                    }
                }
            }
            if (this.editingEffect != null)
            {
                string keyframeText = "";
                // Rebuilds keyframe text from every property behaviour's points. Each time and
                // value is formatted with a string-table format and joined with the same separator
                // BuildPointsText uses, so the result can be compared with preset Text.
                foreach (AnimationBehavior animationBehavior in this.editingEffect.Behaviors)
                {
                    if (animationBehavior.Type == MsoAnimType.msoAnimTypeProperty && animationBehavior.PropertyEffect.Points.Count > 0)
                    {
                        foreach (AnimationPoint animationPoint in animationBehavior.PropertyEffect.Points)
                        {
                            if (!string.IsNullOrEmpty(keyframeText))
                            {
                                keyframeText += StringTable.GetString2(122678);
                            }
                            keyframeText += string.Format(StringTable.GetString2(61524), animationPoint.Time, animationPoint.Value);
                        }
                    }
                }
                // A second caption entry marks that OK will update the found effect.
                this.okButton.Text = StringTable.GetString2(185084);
                List<StatefulButton> presetButtons = new List<StatefulButton> {
                    this.presetButton1,
                    this.presetButton2,
                    this.presetButton3,
                    this.presetButton4,
                    this.presetButton5,
                    this.presetButton6
                };
                bool matched = false;
                foreach (StatefulButton button in presetButtons)
                {
                    PresetSettings settings = button.Tag as AnimationSettingsForm.PresetSettings;
                    // Exact string comparison: a preset matches only when its Text equals the
                    // rebuilt keyframe text character for character. The first match is checked.
                    if (settings != null && keyframeText == settings.Text)
                    {
                        button.Checked = true;
                        matched = true;
                        break;
                    }
                }
                if (!matched)
                {
                    // With no match, the keyframes replace preset 4's Text and its old text is
                    // discarded. If preset 4 is already checked, the handler is called directly so
                    // the controls reload from the new text.
                    AnimationSettingsForm.PresetSettings settings2 = this.presetButton4.Tag as AnimationSettingsForm.PresetSettings;
                    settings2.Text = keyframeText;
                    if (this.presetButton4.Checked)
                    {
                        this.PresetButton_CheckedChanged(this.presetButton4, EventArgs.Empty);
                    }
                    this.presetButton4.Checked = true;
                }
            }
        }

        /// <summary>
        /// The handlers pair the buttons and labels below by their position in the lists they
        /// build, not by the order of the fields here.
        /// </summary>
        private DesignPanel presetPanel;

        private StatefulButton presetButton1;

        private StatefulButton presetButton5;

        private StatefulButton presetButton2;

        private StatefulButton presetButton3;

        private StatefulButton presetButton4;

        private StatefulButton presetButton6;

        private DefaultLabel presetLabel4;

        private DefaultLabel presetLabel5;

        private DefaultLabel presetLabel6;

        private DefaultLabel presetLabel3;

        private DefaultLabel presetLabel2;

        private DefaultLabel presetLabel1;

        private DefaultLabel presetCaptionLabel;

        private DefaultLabel durationCaptionLabel;

        private DefaultLabel customCaptionLabel;

        /// <summary>
        /// Its Tag holds a bool, set by PresetButton_CheckedChanged and DurationBox_ValueChanged,
        /// that is true when the duration is negative.
        /// </summary>
        private NumericUpDown2 durationBox;

        private DesignPanel firstPointPanel;

        private AnimRadioButton firstCustomRadio;

        private AnimRadioButton firstDefaultRadio;

        private DefaultLabel noteCaptionLabel;

        private NumericUpDown2 firstPointBox;

        /// <summary>
        /// Its text is copied into the checked preset's Note and passed as the note when OK is
        /// pressed.
        /// </summary>
        private NumericUpDown2 noteBox;

        private DefaultLabel secondCaptionLabel;

        private AnimRadioButton secondDefaultRadio;

        private AnimRadioButton secondCustomRadio;

        private NumericUpDown2 secondPointBox;

        /// <summary>
        /// Its visibility decides whether BuildPointsText includes the second row.
        /// </summary>
        private DesignPanel secondPointPanel;

        /// <summary>
        /// Its checked state is passed inverted as the last argument to ShapeAnimator.
        /// </summary>
        private AnimCheckBox optionCheckBox;
    }
}
