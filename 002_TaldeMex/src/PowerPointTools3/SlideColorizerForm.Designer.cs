using AnimationModels;
using App.Animation.Shared;
using App.Common;
using App.Controls2;
using App.Layout;
using ColoredTabs;
using ColorPickerHost;
using Controls;
using Galleries;
using Labels;
using Microsoft.Office.Interop.PowerPoint;
using SyvoMex;
using SyvoMex.QuickControl;
using Resources3;
using SlideAnimation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PowerPointTools3
{
  internal partial class SlideColorizerForm : TitleBarForm
  {
    public ShapeRange SelectedShapes;
    public Slide CurrentSlide;
    public Dictionary<string, string> CopiedShapeProperties;
    public List<Dictionary<string, string>> ShapePropertyList;
    private List<string> shapeNames;
    private List<Shape> selectedShapes;
    public Dictionary<string, string> ShapeLookup;
    private IContainer components;
    private DefaultLabel ScopeLabel;
    private DefaultLabel OffsetControl;
    private NumericTextBox ScaleTimer;
    private DefaultLabel RotationControl;
    private DesignPanel StartPointBox;
    private DesignPanel EndPointBox;
    private DefaultLabel DurationControl;
    private Button AddEffectButton;
    private AnimationGallery PreviewHost;
    private TextBox NameTextBox;
    private FlatComboBox ScopeCombo;
    private FlatComboBox ItemCombo;
    private AnimRadioButton FadeRadio;
    private AnimRadioButton WipeRadio;
    private TextBox DelayTextBox;
    private Button ClearButton;
    private Button MoveUpButton;
    private Button MoveDownButton;
    private ColoredTabControl TimelineView;
    private TabPage GeneralTab;
    private TabPage EffectsTab;
    private Button PlayButton;
    private Button StopButton;
    private TabPage MotionTab;
    private Button PathUpButton;
    private Button PathDownButton;
    private Button PathResetButton;
    private TextBox PathTextBox;
    private Button PathSelectButton;
    private PocketTextCombobox PresetCombo;
    private Button SpeedUpButton;
    private Button SpeedDownButton;
    private Button SpeedResetButton;
    private Button ApplyPropertiesButton;
    private Button ReverseButton;
    private Button BounceButton;
    private Button AutoReverseButton;
    private Button TriggerButton;
    private Button RepeatButton;
    private Button HoldButton;
    private Button ReleaseButton;
    private Button SyncButton;
    private TabPage TimingTab;
    private TextBox DurationTextBox;
    private Button DelayButton;
    private TextBox RepeatCountTextBox;
    private Button RepeatCountButton;
    private TextBox StartValueTextBox;
    private TextBox EndValueTextBox;
    private Button ApplyTimingButton;
    private AnimCheckBox SmoothCheck;
    private Button ResetTimingButton;
    private DefaultLabel OpacityControl;
    private DefaultLabel SizeControl;
    private TextBox HueTextBox;
    private DefaultLabel HueControl;
    private Button PickColorButton;
    private AnimRadioButton SolidFillRadio;
    private AnimRadioButton GradientFillRadio;
    private AnimRadioButton PatternFillRadio;
    private TextBox RedTextBox;
    private TextBox GreenTextBox;
    private TextBox BlueTextBox;
    private TextBox AlphaTextBox;
    private TabPage ColorTab;
    private Button ColorSwatchButton1;
    private Button ColorSwatchButton2;
    private Button ColorSwatchButton3;
    private Button ColorSwatchButton4;
    private TextBox HexTextBox;
    private Button ApplyHexButton;
    private Button PickFromSlideButton;
    private TextBox TransparencyTextBox;
    private TextBox BrightnessTextBox;
    private TextBox ContrastTextBox;
    private Button ResetColorButton;
    private AnimCheckBox InvertCheck;
    private Button ClearColorButton;
    private TabPage ShadowTab;
    private AnimCheckBox ApplyCheckBox;
    private Button ShadowOffsetUpButton;
    private Button ShadowOffsetDownButton;
    private Button ShadowBlurUpButton;
    private Button ShadowBlurDownButton;
    private Button ShadowResetButton;
    private Button ShadowAngleButton;
    private TextBox ShadowAngleTextBox;
    private Button RunButton;
    private Button ShadowOpacityButton;
    private Button ShadowSizeButton;
    private Button ShadowBlurButton;
    private Button ShadowApplyButton;
    private Button ShadowCopyButton;
    private Button ShadowPasteButton;
    private Button ShadowPreviewButton;
    private Button ShadowDefaultsButton;
    private GroupBox EffectOptionsGroup;
    private Button ReflectionButton;
    private Button GlowButton;
    private Button SoftEdgeButton;
    private ColorPicker PreviewPanel;
    private AnimCheckBox FillCheckBox;
    private AnimCheckBox LineCheckBox;
    private AnimRadioButton PreviewAllRadio;
    private AnimCheckBox AutoPlayCheck;
    private AnimRadioButton PreviewSelectedRadio;
    private AnimCheckBox BackgroundCheckBox;
    private TabPage ExportTab;
    private Button ExportButton;
    private Button ExportAllButton;
    private AnimationGallery ColorGrid;
    private ColorPicker ColorValueInput;
    private ColorPicker ColorValuePicker;
    private FlatComboBox ThemeCombo;
    private FlatComboBox ColorModeCombo;
    private DefaultLabel ExportWidthControl;
    private DefaultLabel ExportHeightControl;
    private DefaultLabel ExportQualityControl;
    private Button ExportFolderButton;
    private Button ExportSelectedButton;
    private Button ExportSlideButton;
    private Button ExportShapeButton;
    private Button ExportCancelButton;
    private Button ExportOpenButton;
    private Button ExportHelpButton;

    public SlideColorizerForm(bool useDefaults = true)
    {
      this.CopiedShapeProperties = new Dictionary<string, string>();
      this.ShapePropertyList = new List<Dictionary<string, string>>();
      this.shapeNames = new List<string>();
      this.selectedShapes = new List<Shape>();
      this.ShapeLookup = new Dictionary<string, string>();
      this.InitializeComponent();
      this.ColorModeCombo.Items.Add(new ValueItem(SlideAnimator.ColorChoice.ColorKind.Color_Mixed, StringTable.GetString2(68512), null));
      this.ColorModeCombo.Items.Add(new ValueItem(SlideAnimator.ColorChoice.ColorKind.Color_Theme, StringTable.GetString2(358844), null));
      this.ColorModeCombo.Items.Add(new ValueItem(SlideAnimator.ColorChoice.ColorKind.Color_Rand, StringTable.GetString2(153514), null));
      this.ColorModeCombo.Items.Add(new ValueItem(SlideAnimator.ColorChoice.ColorKind.Color_RGB, StringTable.GetString2(361038), null));
      if (this.PresetCombo != null)
        this.PresetCombo.PutStrings(new List<string>
        {
          StringTable.GetString2(361050),
          StringTable.GetString2(361060),
          StringTable.GetString2(361070)
        });
      this.InitializeState();
    }

    protected override void buttonExit_Click(object sender, EventArgs e)
    {
      this.DialogResult = DialogResult.Cancel;
      this.HideWindow();
      this.RaiseTerminated();
      AnimationStore.CurrentAnimation.Application.Activate();
    }

    protected override void buttonRefresh_Click(object sender, EventArgs e)
    {
      this.RefreshTagList();
    }

    private void PopulateScopeCombo(object sender, EventArgs e)
    {
      this.ScopeCombo.Items.Add(new ValueItem(null, StringTable.GetString2(361080), null));
      this.ScopeCombo.Items.Add(new ValueItem(SlideAnimator.FillScope.SceneText, StringTable.GetString2(361094), null));
      this.ScopeCombo.Items.Add(new ValueItem(SlideAnimator.FillScope.SceneNumber, StringTable.GetString2(361106), null));
      this.ScopeCombo.Items.Add(new ValueItem(SlideAnimator.FillScope.SceneShape, StringTable.GetString2(361118), null));
      this.ScopeCombo.Items.Add(new ValueItem(StringTable.GetString2(361130), StringTable.GetString2(361142), null));
      this.ScopeCombo.Items.Add(new ValueItem(StringTable.GetString2(361154), StringTable.GetString2(361166), null));
      this.ScopeCombo.Items.Add(new ValueItem(StringTable.GetString2(361178), StringTable.GetString2(361178), null));
      this.ScopeCombo.Items.Add(new ValueItem(StringTable.GetString2(361190), StringTable.GetString2(361190), null));
      this.ScopeCombo.Items.Add(new ValueItem(StringTable.GetString2(361202), StringTable.GetString2(361202), null));
      this.ScopeCombo.SelectedIndex = 0;
    }

    private void InitializeState()
    {
      this.RefreshTagList();
    }

    protected override void AfterShapeSelectChanged()
    {
      this.RefreshTagList();
    }

    protected override void AfterSlideSelectChanged()
    {
      this.RefreshTagList();
    }

    protected override void afterActivated(object sender, EventArgs e)
    {
      if (this.ColorModeCombo.Items.Count <= 0)
        return;
      this.RefreshTagList();
    }

    private void RefreshIfVisible(object sender, EventArgs e)
    {
      if (!this.Visible)
        return;
      this.RefreshTagList();
    }
  }
}
