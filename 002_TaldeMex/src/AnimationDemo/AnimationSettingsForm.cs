/*
 * Declares the state of a PowerPoint animation settings form that is built on TitleBarForm. Some
 * fields hold data the form works on: the selected shapes and slides as PowerPoint interop ranges,
 * a list of preset groups, a list of interop effects, an integer mask and a boolean flag. The
 * remaining fields are typed references to the form's controls, such as panels, radio buttons,
 * check boxes, sliders, numeric boxes, combo boxes, tabs and buttons.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using App.Common;
using App.Controls;
using App.Layout;
using ButtonControls2;
using CheckedListControls;
using ColoredTabs;
using Controls;
using Controls2;
using Labels;
using PresetModels;
using SyvoMex;
using SyvoMex.QuickControl;
using SliderControls2;

namespace AnimationDemo
{
    internal partial class AnimationSettingsForm : TitleBarForm
    {
        #region 属性

        /// <summary>
        /// Starts at zero, so no bit is set until some other code assigns the mask.
        /// </summary>
        private int effectClassMask = 0;
        /// <summary>
        /// Holds an interop ShapeRange, and selectedSlides below holds a SlideRange. Neither has an
        /// initializer, so both are null until assigned, and any code that reads them first must
        /// handle null.
        /// </summary>
        private Microsoft.Office.Interop.PowerPoint.ShapeRange selectedShapes;
        private SlideRange selectedSlides;
        /// <summary>
        /// Unlike effects below, this list has no initializer and stays null until a list is
        /// assigned.
        /// </summary>
        private List<PresetItem> effectGroups;
        /// <summary>
        /// Being readonly, this list reference cannot be replaced after construction, although its
        /// items can still be added or removed. It starts empty, so code that loops over it before
        /// anything is added sees zero items rather than null. The element type is written with its
        /// full namespace, which binds it to the PowerPoint interop Effect.
        /// </summary>
        private readonly List<Microsoft.Office.Interop.PowerPoint.Effect> effects = new List<Microsoft.Office.Interop.PowerPoint.Effect>();
        /// <summary>
        /// Starts false, so any read before an assignment sees false.
        /// </summary>
        private bool initializing = false;
        #endregion 属性

        /// <summary>
        /// Holds a System.ComponentModel container. It has no initializer and is null until
        /// assigned, so code that disposes it has to allow for null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// None of the control fields from here on has an initializer or is readonly. Each stays
        /// null until the form's construction code creates it and can be reassigned later.
        /// </summary>
        private DesignPanel fadeOptionControl;
        private RoundedButton motionTarget;
        private DefaultLabel speedSelector;
        private AnimCheckBox fadeCheckBox;
        private AnimCheckBox flagBit2Box;
        private AnimCheckBox flagBit4Box;
        private AnimCheckBox flagBit16Box;
        private AnimCheckBox flagBit8Box;
        private AnimRadioButton onClickRadioButton;
        private AnimRadioButton afterPreviousRadioButton;
        private AnimRadioButton noSourceRadio;
        private ColoredCheckedListBox effectChecklist;
        private AnimCheckBox bounceCheckBox;
        private DesignPanel durationOptionControl;
        private DefaultLabel startValueBox;
        private DefaultLabel endValueBox;
        private DefaultLabel stepValueBox;
        private TrackSlider musicScaleSlider;
        private NumericUpDown2 musicScaleBox;
        private DesignPanel panelOne;
        private DefaultLabel pathValueBox;
        private NumericUpDown2 nameBox;
        private NumericUpDown2 durationBox;
        private NumericUpDown2 delayBox;
        private DefaultLabel scaleValueBox;
        private DesignPanel colorOptionControl;
        private DefaultLabel colorValueBox;
        private DefaultLabel alphaValueBox;
        private DesignPanel overrideOptionsPanel;
        private DefaultLabel soundValueBox;
        private DefaultLabel soundVolumeBox;
        private TrackSlider repeatSpin;
        private TrackSlider amountSpin;
        private NumericUpDown2 amountText;
        private NumericUpDown2 delayNumericBox;
        private AnimRadioButton loopRadioButton;
        private AnimRadioButton absoluteRadio;
        private NumericUpDown2 durationText;
        private TrackSlider absoluteValueUpDown;
        private AnimRadioButton fitRadioButton;
        private AnimRadioButton optionOneRadio;
        private AnimRadioButton centerRadioButton;
        private TrackSlider anchorListSelector;
        private DefaultLabel anchorValueBox;
        private DefaultLabel alignmentLabel;
        private NumericUpDown2 delaySpinBox;
        private DesignPanel oneOptionsPanel;
        private DesignPanel reverseMirrorControl;
        private AnimRadioButton modeOtherRadio;
        private AnimRadioButton forwardRadioButton;
        private DefaultLabel reverseValueBox;
        private DesignPanel pauseOptionControl;
        private DefaultLabel pauseValueBox;
        private DefaultLabel pauseDurationBox;
        private TrackSlider pauseListSelector;
        private TrackSlider pauseTargetSelector;
        private NumericUpDown2 linkedTextBoxThree;
        private NumericUpDown2 linkedTextBoxTwo;
        private AnimRadioButton resumeRadioButton;
        private NumericUpDown2 linkedTextBoxOne;
        private DefaultLabel resumeValueBox;
        private TrackSlider oneValueUpDown;
        /// <summary>
        /// Three TabPage fields sit beside this tab control: basicTabPage, previewTabPage and
        /// advancedTabPage. These declarations alone do not attach any of them to the control.
        /// </summary>
        private ColoredTabControl settingsTabs;
        private TabPage basicTabPage;
        private AnimRadioButton effectsAllRadioButton;
        private AnimRadioButton effectsSelectedRadioButton;
        private DefaultLabel effectsValueBox;
        private AnimRadioButton previewRadioButton;
        private AnimCheckBox lockCheckBox;
        private TabPage previewTabPage;
        private AnimRadioButton previewPlayRadioButton;
        private AnimRadioButton previewStopRadioButton;
        private DefaultLabel previewValueBox;
        private DesignPanel previewOptionControl;
        private TrackSlider previewListSelector;
        private DefaultLabel previewTargetBox;
        private TrackSlider previewSourceSelector;
        private DefaultLabel previewSpeedBox;
        private DefaultLabel previewDelayBox;
        private NumericUpDown2 linkedTextBoxFive;
        private NumericUpDown2 linkedTextBoxFour;
        private AnimCheckBox autoPlayCheckBox2;
        private AnimCheckBox autoPlayCheckBox;
        private DefaultLabel autoPlayValueBox;
        private TabPage advancedTabPage;
        private AnimRadioButton advancedRadioButton;
        private AnimRadioButton simpleRadioButton;
        private DefaultLabel advancedValueBox;
        private DefaultLabel advancedTargetBox;
        /// <summary>
        /// easingOptionA, easingOptionB and easingOptionC are FlatComboBox fields, and
        /// presetComboBox further down has the same type.
        /// </summary>
        private FlatComboBox easingOptionA;
        private FlatComboBox easingOptionB;
        private FlatComboBox easingOptionC;
        private DefaultLabel easingValueBox;
        private DefaultLabel easingTargetBox;
        private DefaultLabel easingDurationBox;
        private FlatComboBox presetComboBox;
        private DesignPanel absoluteOptionsPanel;
        private AnimRadioButton linearRadioButton;
        private AnimRadioButton radioAutoTiming;
        /// <summary>
        /// helpLinkLabel and resetLinkLabel use the standard WinForms LinkLabel. statusLabel is
        /// written as System.Windows.Forms.Label, and the full name keeps it the WinForms Label
        /// whatever types the imported namespaces contain.
        /// </summary>
        private LinkLabel helpLinkLabel;
        private LinkLabel resetLinkLabel;
        private System.Windows.Forms.Label statusLabel;
        private DesignPanel footerOptionControl;
        /// <summary>
        /// Four StatefulButton fields follow one another here: the from, to, axis and rotation
        /// direction options.
        /// </summary>
        private StatefulButton fromDirectionOption;
        private StatefulButton toDirectionOption;
        private StatefulButton axisDirectionOption;
        private StatefulButton rotationDirectionOption;
        private DesignPanel motionPathOptionControl;
        private DesignPanel previewPanel;
        private DesignPanel motionPathTargetControl;
    }
}
