/*
 * Runs a floating, always-on-top PowerPoint panel. The panel reads the current shape selection and
 * lets the user edit its position, size, rotation, aspect lock, flip, z-order, slide placement and
 * grid layout. Each selection, slide, activation or visibility event rebuilds a ShapeGroup
 * snapshot in the selection field, and RefreshSelectionInfo and RefreshValues copy its combined
 * values into the controls. Edits flow the other way: a handler reads its control, converts slide
 * fractions back to points when the percent flags are set, and writes through ShapeGroup or
 * straight to the Office shapes. The updating flag is raised while code fills the boxes, so the
 * box change handlers do not write those values back onto the shapes.
 */
using System;
using System.Linq;
namespace SlideShapeAlignment
{
  class ShapeAlignForm : App.Common.TitleBarForm
  {
    /// <summary>
    /// When true, the centre boxes show and accept positions as a fraction of the slide size rather
    /// than points. RefreshValues divides by the slide width or height and the change handlers
    /// multiply back, so a centre of 480 on a 960-point-wide slide shows as 0.5.
    /// </summary>
    bool positionAsPercent;
    /// <summary>
    /// Works like positionAsPercent but for the width and height boxes. OnUnitModeClick sets both
    /// flags together, while the two caption double-click handlers flip them separately.
    /// </summary>
    bool sizeAsPercent;
    /// <summary>
    /// Snapshot of the shapes that were selected when the last selection, slide, activation or
    /// visibility event ran. It is null when nothing is selected, and the main panel is then
    /// disabled.
    /// </summary>
    private ShapeAlignForm.ShapeGroup selection;
    /// <summary>
    /// Raised while code writes into the numeric boxes. OnCenterXChanged, OnCenterYChanged,
    /// OnWidthChanged and OnHeightChanged return at once while it is set, instead of pushing the
    /// values just displayed back onto the shapes.
    /// </summary>
    bool updating;
    System.ComponentModel.IContainer components;
    Labels.DefaultLabel nameCaptionLabel;
    Labels.DefaultLabel rotationCaptionLabel;
    /// <summary>
    /// Target slide number for the third move option; its value-changed event performs the move.
    /// </summary>
    Controls2.NumericUpDown2 slideNumberBox;
    Controls.FlatComboBox flipComboBox;
    Controls.FlatComboBox moveToComboBox;
    Controls2.NumericUpDown2 widthBox;
    Controls2.NumericUpDown2 centerYBox;
    Controls2.NumericUpDown2 heightBox;
    SyvoMex.AnimCheckBox lockAspectCheckBox;
    SyvoMex.QuickControl.AnimRadioButton absoluteRadioButton;
    SyvoMex.QuickControl.AnimRadioButton percentRadioButton;
    Controls2.NumericUpDown2 centerXBox;
    /// <summary>
    /// Enabled or disabled as a whole by RefreshSelectionInfo, depending on whether a selection
    /// exists.
    /// </summary>
    App.Layout.DesignPanel mainPanel;
    Labels.DefaultLabel positionCaptionLabel;
    Labels.DefaultLabel flipCaptionLabel;
    Labels.DefaultLabel sizeCaptionLabel;
    /// <summary>
    /// Holds rotation in hundredths of a degree. OnRotationChanged divides by 100 and RefreshValues
    /// multiplies by 100, so 4550 means 45.5 degrees.
    /// </summary>
    SliderControls2.TrackSlider rotationSlider;
    Labels.DefaultLabel rotationValueLabel;
    Labels.DefaultLabel moveToCaptionLabel;
    PocketTable.Models.TableModel tableModel;
    Labels.DefaultLabel typeLabel;
    Labels.DefaultLabel shapeNameLabel;
    /// <summary>
    /// Each index selects an action in OnArrangeChanged. The action runs on SelectedIndexChanged,
    /// which fires only when the index changes, and this list is not reset on selection events the
    /// way the move and flip lists are.
    /// </summary>
    Controls.FlatComboBox arrangeComboBox;
    Labels.DefaultLabel arrangeCaptionLabel;
    /// <summary>
    /// Number of rows or columns for the grid arrangements. RefreshSelectionInfo caps its maximum
    /// at the number of selected shapes.
    /// </summary>
    SliderControls2.TrackSlider lineCountSlider;
    /// <summary>
    /// Horizontal spacing for ArrangeShapesInGrid. The value is divided by 100 and added, in
    /// points, between neighbours in a row or between columns.
    /// </summary>
    SliderControls2.TrackSlider intervalSlider;
    Labels.DefaultLabel lineIntervalValueLabel;
    Labels.DefaultLabel intervalValueLabel;
    /// <summary>
    /// Vertical spacing for ArrangeShapesInGrid. Like intervalSlider, it is divided by 100 and
    /// added between rows or between shapes stacked in a column.
    /// </summary>
    SliderControls2.TrackSlider lineIntervalSlider;
    Labels.DefaultLabel lineIntervalCaptionLabel;
    Labels.DefaultLabel intervalCaptionLabel;
    Labels.DefaultLabel lineCountCaptionLabel;
    Labels.DefaultLabel lineCountValueLabel;
    Labels.DefaultLabel titleLabel;
    Labels.DefaultLabel unitCaptionLabel;
    Labels.DefaultLabel arrangeSectionLabel;
    Labels.DefaultLabel transformSectionLabel;

    /// <summary>
    /// Returns the single form kept in the shared control cache. It creates and registers the form
    /// on first use, so later calls reuse the same window and its state.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static ShapeAlignForm GetInstance()
    {
      var cache = ControlRegistry.ControlCache.GetInstance();
      if (cache.ContainsControl(ControlRegistry.ControlCache.ControlKey2.ShapeAlignForm))
      {
        // The as cast yields null if an object of another type is registered under this key.
        return cache.GetControl(ControlRegistry.ControlCache.ControlKey2.ShapeAlignForm) as ShapeAlignForm;
      }
      var form = new ShapeAlignForm();
      // Registering before returning means the next GetInstance call takes the cached branch.
      cache.RegisterControl(form, ControlRegistry.ControlCache.ControlKey2.ShapeAlignForm);
      return form;
    }
    /// <summary>
    /// Builds the controls, fills the drop-downs, applies the skin and makes the form topmost and
    /// not closable through CanClose. The move and flip lists end on their first entry.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    ShapeAlignForm()
    {
      InitializeComponent();
      // Must run before SelectedIndex is assigned below, because setting index 0 on an empty
      // ComboBox throws ArgumentOutOfRangeException.
      FillComboBoxItems();
      CanClose = false;
      OnSkinReserved();
      TopMost = true;
      // Setting index 0 raises SelectedIndexChanged, so OnMoveToChanged and OnFlipChanged already
      // run once during construction. With index 0, neither handler changes any shape.
      moveToComboBox.SelectedIndex = 0;
      flipComboBox.SelectedIndex = 0;
    }
    /// <summary>
    /// Removes the form's cache entry when the object is finalized, so the next GetInstance call
    /// builds a new form.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    ~ShapeAlignForm() => ControlRegistry.ControlCache.GetInstance().UnregisterControl(ControlRegistry.ControlCache.ControlKey2.ShapeAlignForm);
    /// <summary>
    /// Loads the drop-down captions from the string table. The order of the Add calls fixes the
    /// meaning of each SelectedIndex used elsewhere. In the move list, 1 targets the master, 2 the
    /// layout and 3 a slide number. In the flip list, 1 is horizontal and 2 vertical. In the
    /// arrange list, 0 to 11 match the branches in OnArrangeChanged, so inserting an item shifts
    /// every later case.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void FillComboBoxItems()
    {
      moveToComboBox.Items.Clear();
      moveToComboBox.Items.Add(Resources3.StringTable.GetString2(400022));
      moveToComboBox.Items.Add(Resources3.StringTable.GetString2(400040));
      moveToComboBox.Items.Add(Resources3.StringTable.GetString2(400054));
      moveToComboBox.Items.Add(Resources3.StringTable.GetString2(400068));

      flipComboBox.Items.Add(Resources3.StringTable.GetString2(400088));
      flipComboBox.Items.Add(Resources3.StringTable.GetString2(154964));
      flipComboBox.Items.Add(Resources3.StringTable.GetString2(155006));

      arrangeComboBox.Items.Clear();
      arrangeComboBox.Items.Add(Resources3.StringTable.GetString2(348040));
      arrangeComboBox.Items.Add(Resources3.StringTable.GetString2(348076));
      arrangeComboBox.Items.Add(Resources3.StringTable.GetString2(400106));
      arrangeComboBox.Items.Add(Resources3.StringTable.GetString2(400114));
      arrangeComboBox.Items.Add(Resources3.StringTable.GetString2(400132));
      arrangeComboBox.Items.Add(Resources3.StringTable.GetString2(400150));
      arrangeComboBox.Items.Add(Resources3.StringTable.GetString2(400170));
      arrangeComboBox.Items.Add(Resources3.StringTable.GetString2(400190));
      arrangeComboBox.Items.Add(Resources3.StringTable.GetString2(400206));
      arrangeComboBox.Items.Add(Resources3.StringTable.GetString2(400226));
      arrangeComboBox.Items.Add(Resources3.StringTable.GetString2(400246));
      arrangeComboBox.Items.Add(Resources3.StringTable.GetString2(400262));
    }
    /// <summary>
    /// Runs when the form loads. OnMoveToChanged sets whether the slide-number box is enabled, and
    /// OnUnitModeClick applies the box ranges and step sizes for the checked unit button before any
    /// values are shown.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void OnFormLoad(object sender, EventArgs e)
    {
      OnMoveToChanged(null, EventArgs.Empty);
      OnUnitModeClick(null, EventArgs.Empty);
      Refresh();
    }

    /// <summary>
    /// Rebuilds the selection snapshot from PowerPoint's current selection and resets the move and
    /// flip lists to their first entry. The reset matters because SelectedIndexChanged fires only
    /// on a change; a list left on horizontal flip could not flip the new selection the same way by
    /// picking that entry again.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void AfterShapeSelectChanged()
    {
      if (PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
      {
        // ShapeGroup copies the shapes in the range at this moment; later selection changes need
        // another rebuild.
        selection = new ShapeGroup(PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange());
      }
      else
      {
        selection = null;
      }
      // Index 0 performs no move and no flip in the handlers, so the reset leaves the shapes
      // alone.
      moveToComboBox.SelectedIndex = 0;
      flipComboBox.SelectedIndex = 0;
      RefreshSelectionInfo();
    }
    /// <summary>
    /// Performs the same snapshot rebuild and list reset as AfterShapeSelectChanged, so the panel
    /// follows the selection after the slide selection changes.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void AfterSlideSelectChanged()
    {
      if (PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
      {
        selection = new ShapeGroup(PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange());
      }
      else
      {
        selection = null;
      }
      moveToComboBox.SelectedIndex = 0;
      flipComboBox.SelectedIndex = 0;
      RefreshSelectionInfo();
    }

    /// <summary>
    /// Enables the panel only when a selection exists. It then fills the header and the controls
    /// that depend on the number of shapes, before RefreshValues fills the numeric boxes; with no
    /// selection only RefreshValues runs.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void RefreshSelectionInfo()
    {
      mainPanel.Enabled = (selection != null);
      if (selection != null)
      {
        // The MsoTriState value maps onto the three check states: true becomes Checked, mixed
        // (shapes disagree) becomes Indeterminate, and anything else becomes Unchecked.
        lockAspectCheckBox.CheckState = selection.LockAspectRatio == Microsoft.Office.Core.MsoTriState.msoTrue ? System.Windows.Forms.CheckState.Checked : ((selection.LockAspectRatio == Microsoft.Office.Core.MsoTriState.msoTriStateMixed) ? System.Windows.Forms.CheckState.Indeterminate : System.Windows.Forms.CheckState.Unchecked);
        // Capping the line count at the shape count means every line in ArrangeShapesInGrid gets
        // at least one shape. With a single shape the slider is disabled and its minimum drops to
        // 0.
        lineCountSlider.Maximum = selection.shapes.Count;
        lineCountSlider.Enabled = (selection.shapes.Count != 1);
        lineCountSlider.Minimum = selection.shapes.Count == 1 ? 0 : 1;
        shapeNameLabel.Text = selection.GetDisplayName();
        // Places the grey type label right after the measured name text plus a 7-pixel gap and
        // gives it the space freed. Example: name label at left 76, width 81, text 40 wide; 47
        // fits, so the type label moves to 123 and becomes 96 + 34 = 130 wide. If the text does
        // not fit, the type label sits past the name label's full width at the base width of 96.
        var textSize = global::Layout.GeometryHelper.MeasureTextSize(shapeNameLabel.Text, shapeNameLabel.Font);
        if (textSize.Width + 7f < shapeNameLabel.Width)
        {
          typeLabel.Left = shapeNameLabel.Left + Convert.ToInt32(textSize.Width + 7f);
          typeLabel.Width = 96 + (shapeNameLabel.Width - Convert.ToInt32(textSize.Width + 7f));
        }
        else
        {
          typeLabel.Left = shapeNameLabel.Left + Convert.ToInt32(shapeNameLabel.Width + 7);
          typeLabel.Width = 96;
        }
        // The type text is the common shape type, or the mixed value, looked up in the translation
        // table and placed into a format string.
        typeLabel.Text = string.Format(Resources3.StringTable.GetString2(208528), ShapeNameTranslation.Translator.GetInstance().LookupTranslation(Resources3.StringTable.GetString2(400278), selection.Type.ToString(), true));
      }
      RefreshValues();
    }

    /// <summary>
    /// Writes the unit suffixes first. With a selection, it then sets each box's mixed state and
    /// fills the box text only when every shape agrees; a box whose value differs across shapes
    /// keeps its old text and shows as mixed. Fraction mode divides by the slide size, so a
    /// 240-point width on a 960-point slide shows 0.25.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void RefreshValues()
    {
      // Stays raised for the whole refill, so the boxes' change handlers ignore these writes from
      // code.
      updating = true;
      centerXBox.UnitSuffix = positionAsPercent ? Resources3.StringTable.GetString2(400306) : Resources3.StringTable.GetString2(162358);
      centerYBox.UnitSuffix = positionAsPercent ? Resources3.StringTable.GetString2(400306) : Resources3.StringTable.GetString2(162358);
      widthBox.UnitSuffix = sizeAsPercent ? Resources3.StringTable.GetString2(400306) : Resources3.StringTable.GetString2(162358);
      heightBox.UnitSuffix = sizeAsPercent ? Resources3.StringTable.GetString2(400306) : Resources3.StringTable.GetString2(162358);

      // Without a selection, only the unit suffixes change.
      if (selection == null) return;
      System.Drawing.SizeF slideSize = PowerPointTools2.PowerPointHelpers.GetSlideSize();

      // Each mixed flag is the negation of a ShapeGroup agreement check, which compares every
      // shape to the first within 0.00001.
      centerXBox.MixedState = !selection.AllCentersXAligned();
      centerYBox.MixedState = !selection.AllCentersYAligned();
      widthBox.MixedState = !selection.AllWidthsEqual();
      heightBox.MixedState = !selection.AllHeightsEqual();
      if (selection.AllCentersXAligned())
      {
        centerXBox.Text = string.Format(Resources3.StringTable.GetString2(400320), positionAsPercent ? selection.CenterX / slideSize.Width : selection.CenterX);
      }
      if (selection.AllCentersYAligned())
      {
        centerYBox.Text = string.Format(Resources3.StringTable.GetString2(400320), positionAsPercent ? selection.CenterY / slideSize.Height : selection.CenterY);
      }
      if (selection.AllWidthsEqual())
      {
        widthBox.Text = string.Format(Resources3.StringTable.GetString2(400320), sizeAsPercent ? selection.Width / slideSize.Width : selection.Width);
      }
      if (selection.AllHeightsEqual())
      {
        heightBox.Text = string.Format(Resources3.StringTable.GetString2(400320), sizeAsPercent ? selection.Height / slideSize.Height : selection.Height);
      }
      // The rotation slider and label change only when all rotations match; otherwise they keep
      // the previous value.
      if (selection.AllRotationsEqual())
      {
        float rotation = selection.Rotation;
        // The slider works in hundredths of a degree, so 12.5 degrees becomes 1250.
        // Convert.ToInt32 rounds to the nearest integer.
        rotationSlider.Value = Convert.ToInt32(rotation * 100f);
        rotationValueLabel.Text = string.Format(Resources3.StringTable.GetString2(400336), rotation.ToString(Resources3.StringTable.GetString2(59224)));
      }

      // Repeats the lock-state mapping from RefreshSelectionInfo, so callers that only refresh
      // values, such as the unit handlers, also bring the check box back in line.
      lockAspectCheckBox.CheckState = selection.LockAspectRatio == Microsoft.Office.Core.MsoTriState.msoTrue ? System.Windows.Forms.CheckState.Checked : ((selection.LockAspectRatio == Microsoft.Office.Core.MsoTriState.msoTriStateMixed) ? System.Windows.Forms.CheckState.Indeterminate : System.Windows.Forms.CheckState.Unchecked);
      updating = false;
      return;
    }
    /// <summary>
    /// Refills only the two centre boxes and their suffixes, as RefreshValues does. It is called
    /// after a width or height edit, because a centre is computed as Left plus half the Width (or
    /// Top plus half the Height) and can move when the size changes.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void RefreshPositionValues()
    {
      updating = true;

      centerXBox.UnitSuffix = positionAsPercent ? Resources3.StringTable.GetString2(400306) : Resources3.StringTable.GetString2(162358);
      centerYBox.UnitSuffix = positionAsPercent ? Resources3.StringTable.GetString2(400306) : Resources3.StringTable.GetString2(162358);

      if (selection == null) return;
      System.Drawing.SizeF slideSize = PowerPointTools2.PowerPointHelpers.GetSlideSize();

      centerXBox.MixedState = !selection.AllCentersXAligned();
      centerYBox.MixedState = !selection.AllCentersYAligned();

      if (selection.AllCentersXAligned())
      {
        centerXBox.Text = string.Format(Resources3.StringTable.GetString2(400320), positionAsPercent ? selection.CenterX / slideSize.Width : selection.CenterX);
      }
      if (selection.AllCentersYAligned())
      {
        centerYBox.Text = string.Format(Resources3.StringTable.GetString2(400320), positionAsPercent ? selection.CenterY / slideSize.Height : selection.CenterY);
      }

      updating = false;
      return;
    }


    /// <summary>
    /// Performs the same snapshot rebuild as the selection handlers when the base form reports
    /// activation. Values changed in PowerPoint while the panel was inactive are then shown.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void afterActivated(object sender, EventArgs e)
    {
      if (PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
      {
        selection = new ShapeGroup(PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange());
      }
      else
      {
        selection = null;
      }
      moveToComboBox.SelectedIndex = 0;
      flipComboBox.SelectedIndex = 0;
      RefreshSelectionInfo();
    }
    /// <summary>
    /// Refreshes the snapshot before passing the visibility event to the base form, so the panel
    /// shows current values as it appears.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void PocketBaseForm_VisibleChanged(object sender, EventArgs e)
    {
      if (PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
      {
        selection = new ShapeGroup(PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange());
      }
      else
      {
        selection = null;
      }
      moveToComboBox.SelectedIndex = 0;
      flipComboBox.SelectedIndex = 0;

      RefreshSelectionInfo();

      base.PocketBaseForm_VisibleChanged(sender, e);
    }

    /// <summary>
    /// Toggles only the position unit mode and recomputes the centre-box limits. In fraction mode
    /// each limit is 169056 divided by the slide dimension and rounded, so a 960-point-wide slide
    /// gives -176 to 176. In point mode the limits are ±169056. The step becomes 0.1 in fraction
    /// mode and 5 in points.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void OnPositionCaptionDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(263090), Resources3.StringTable.GetString2(143254), Resources3.StringTable.GetString2(60540), Resources3.StringTable.GetString2(400348));
      updating = true;
      positionAsPercent = !positionAsPercent;
      System.Drawing.SizeF slideSize = PowerPointTools2.PowerPointHelpers.GetSlideSize();
      float maxX = 169056f / slideSize.Width;
      float maxY = 169056f / slideSize.Height;
      centerXBox.MinimumValue = positionAsPercent ? Convert.ToInt32(maxX * -1f) : -169056;
      centerXBox.MaximumValue = positionAsPercent ? Convert.ToInt32(maxX) : 169056;
      centerXBox.StepSize = positionAsPercent ? 0.1f : 5f;
      centerYBox.MinimumValue = positionAsPercent ? Convert.ToInt32(maxY * -1f) : -169056;
      centerYBox.MaximumValue = positionAsPercent ? Convert.ToInt32(maxY) : 169056;
      centerYBox.StepSize = positionAsPercent ? 0.1f : 5f;
      RefreshValues();
      // RefreshValues clears updating at its end, but it returns early without a selection; this
      // final reset covers that path.
      updating = false;
    }
    /// <summary>
    /// Size counterpart of OnPositionCaptionDoubleClick. It toggles only sizeAsPercent, and in
    /// fraction mode limits width and height to 0 through 1 of the slide dimension with 0.1 steps.
    /// InitializeComponent also wires several caption labels besides the size caption to this
    /// handler.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void OnSizeCaptionDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(263090), Resources3.StringTable.GetString2(143254), Resources3.StringTable.GetString2(60540), Resources3.StringTable.GetString2(400348));
      updating = true;
      sizeAsPercent = !sizeAsPercent;
      widthBox.MinimumValue = 0;
      widthBox.MaximumValue = sizeAsPercent ? 1 : 169056;
      widthBox.StepSize = sizeAsPercent ? 0.1f : 5f;
      heightBox.MinimumValue = 0;
      heightBox.MaximumValue = sizeAsPercent ? 1 : 169056;
      heightBox.StepSize = sizeAsPercent ? 0.1f : 5f;
      RefreshValues();
      updating = false;
    }

    /// <summary>
    /// Moves the selected shapes to the slide number typed in the box by cutting them and pasting
    /// onto that slide; a number beyond the slide count pastes onto the last slide. If that paste
    /// fails, the shapes are pasted back onto their source slide. Any other exception is swallowed.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void OnSlideNumberChanged(object sender, EventArgs e)
    {
      try
      {
        // If the event arrives off the UI thread, the handler re-invokes itself on the form's
        // thread, because WinForms controls may only be used from the thread that created them.
        if (InvokeRequired)
        {
          var d = new EventHandler(OnSlideNumberChanged);
          Invoke(d, new object[] { sender, e });
          return;
        }

        Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(263090), Resources3.StringTable.GetString2(143254), Resources3.StringTable.GetString2(60540), Resources3.StringTable.GetString2(400366));
        if (selection != null)
        {
          var range = PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange();
          var slides = PowerPointTools2.PowerPointHelpers.GetActivePresentation().Slides;
          // The text is parsed through double, so a value shown with the box's two decimal places
          // still converts; Convert.ToInt32 then rounds it.
          var slideNumber = Convert.ToInt32(Convert.ToDouble(slideNumberBox.Text));
          // Parent is read before Cut, while the range still refers to shapes on the slide; the as
          // cast gives null when the parent is not a Slide.
          var sourceSlide = range.Parent as Microsoft.Office.Interop.PowerPoint.Slide;
          range.Cut();
          try
          {
            // Slides are indexed from 1 in the PowerPoint object model, so slides[slides.Count] is
            // the last slide.
            if (slideNumber > slides.Count)
            {
              slides[slides.Count].Shapes.Paste();
            }
            else
            {
              slides[slideNumber].Shapes.Paste();
            }
          }
          catch
          {
            if (sourceSlide != null)
            {
              sourceSlide.Shapes.Paste();
            }
          }
        }
      }
      catch
      {

      }
    }
    /// <summary>
    /// Applies the chosen flip to each snapshot shape as soon as the list changes: index 1 flips
    /// horizontally, index 2 vertically, and index 0 does nothing. The extra HasSelectedShapes
    /// check skips the work when PowerPoint no longer has a selection, even though the snapshot
    /// remains.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void OnFlipChanged(object sender, EventArgs e)
    {
      Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(263090), Resources3.StringTable.GetString2(143254), Resources3.StringTable.GetString2(60540), Resources3.StringTable.GetString2(400384));
      if (selection != null && PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
      {
        foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in selection.shapes)
        {
          if (flipComboBox.SelectedIndex == 1)
          {
            shape.Flip(Microsoft.Office.Core.MsoFlipCmd.msoFlipHorizontal);
          }
          else if (flipComboBox.SelectedIndex == 2)
          {
            shape.Flip(Microsoft.Office.Core.MsoFlipCmd.msoFlipVertical);
          }
        }
      }
    }

    /// <summary>
    /// Index 3 only enables the slide-number box, limited to 1 through the current slide count, and
    /// leaves the move to OnSlideNumberChanged. Indexes 1 and 2 act at once: the selection is cut
    /// and pasted onto the slide's master or its custom layout. If that paste fails, the shapes are
    /// pasted back onto the slide.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void OnMoveToChanged(object sender, EventArgs e)
    {
      Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(263090), Resources3.StringTable.GetString2(143254), Resources3.StringTable.GetString2(60540), Resources3.StringTable.GetString2(400366));
      if (moveToComboBox.SelectedIndex == 3)
      {
        slideNumberBox.Enabled = true;
        slideNumberBox.MinimumValue = 1;
        slideNumberBox.MaximumValue = PowerPointTools2.PowerPointHelpers.GetActivePresentation().Slides.Count;
      }
      else
      {
        slideNumberBox.Enabled = false;
        if (moveToComboBox.SelectedIndex == 1 && selection != null)
        {
          try
          {
            if (selection != null && PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
            {
              var range = PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange();
              // The direct cast throws InvalidCastException when the range's parent is not a
              // Slide. The surrounding catch absorbs it before Cut runs, so the shapes stay where
              // they are.
              var slide = ((Microsoft.Office.Interop.PowerPoint.Slide)range.Parent);
              range.Cut();
              try
              {
                slide.Master.Shapes.Paste();
              }
              catch
              {
                slide.Shapes.Paste();
              }
            }
          }
          catch
          {
          }
        }
        else if (moveToComboBox.SelectedIndex == 2 && selection != null)
        {
          try
          {
            if (selection != null && PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
            {
              var range = PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange();
              var slide = ((Microsoft.Office.Interop.PowerPoint.Slide)range.Parent);
              range.Cut();
              try
              {
                slide.CustomLayout.Shapes.Paste();
              }
              catch
              {
                slide.Shapes.Paste();
              }
            }
          }
          catch
          {
          }
        }
      }
      // Repaints the form so the slide-number box shows its new enabled state.
      Invalidate();
    }
    /// <summary>
    /// Reads the typed centre, multiplies a fraction by the slide width to get points, and sets
    /// each shape's Left so its own centre lands on that value. Example: 0.5 on a 960-point slide
    /// is 480, so a 100-wide shape gets Left 430. Failures on single shapes are ignored; a
    /// SystemException escaping the loop is logged.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void OnCenterXChanged(object sender, EventArgs e)
    {
      if (updating)
      {
        return;
      }
      Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(263090), Resources3.StringTable.GetString2(143254), Resources3.StringTable.GetString2(60540), Resources3.StringTable.GetString2(400348));
      // Convert.ToSingle parses with the current culture and throws on text it cannot read; this
      // line is outside the try blocks.
      float value = Convert.ToSingle(centerXBox.Text);
      value = positionAsPercent ? PowerPointTools2.PowerPointHelpers.GetSlideSize().Width * value : value;
      if (selection != null)
      {
        try
        {
          foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in selection.shapes)
          {
            try
            {
              shape.Left = value - shape.Width / 2;
            }
            catch
            {
            }
          }
        }
        catch (System.SystemException ex)
        {
          ActivityLogging.XmlActivityLogger.GetInstance().WriteEntry(Resources3.StringTable.GetString2(400402), ex.Message, true);
        }
      }
    }
    /// <summary>
    /// Vertical twin of OnCenterXChanged. Top is set to the value minus half of each shape's
    /// height, so every centre lands on the same y. There is no outer catch that logs.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void OnCenterYChanged(object sender, EventArgs e)
    {
      if (updating)
      {
        return;
      }
      Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(263090), Resources3.StringTable.GetString2(143254), Resources3.StringTable.GetString2(60540), Resources3.StringTable.GetString2(400348));
      float value = Convert.ToSingle(centerYBox.Text);
      value = positionAsPercent ? PowerPointTools2.PowerPointHelpers.GetSlideSize().Height * value : value;
      if (selection != null)
      {
        foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in selection.shapes)
        {
          try
          {
            shape.Top = value - shape.Height / 2;
          }
          catch
          {
          }
        }
      }
    }
    /// <summary>
    /// Sets every shape to the typed width (multiplied by the slide width in fraction mode), then
    /// shows the width PowerPoint reports back. The handler raises updating itself, so its own
    /// writes to widthBox and heightBox do not re-enter the box handlers.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void OnWidthChanged(object sender, EventArgs e)
    {
      if (updating)
      {
        return;
      }
      Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(263090), Resources3.StringTable.GetString2(143254), Resources3.StringTable.GetString2(60540), Resources3.StringTable.GetString2(400348));
      updating = true;
      System.Drawing.SizeF slideSize = PowerPointTools2.PowerPointHelpers.GetSlideSize();
      float value = Convert.ToSingle(widthBox.Text);
      value = sizeAsPercent ? slideSize.Width * value : value;
      if (selection != null)
      {
        selection.Width = value;
        // The width shown is read back from the shapes. It is -1 when the shapes no longer agree,
        // for example when one shape rejected the change.
        widthBox.Text = string.Format(Resources3.StringTable.GetString2(400420), sizeAsPercent ? selection.Width / slideSize.Width : selection.Width);
        // With the aspect ratio locked, a width change also changes height, so the height box is
        // rewritten when all heights still agree.
        if (selection.AllHeightsEqual() && selection.LockAspectRatio == Microsoft.Office.Core.MsoTriState.msoTrue)
        {
          heightBox.Text = string.Format(Resources3.StringTable.GetString2(400420), sizeAsPercent ? selection.Height / slideSize.Height : selection.Height);
        }
      }
      // Lowered before RefreshPositionValues, which raises and lowers the flag again itself.
      updating = false;
      RefreshPositionValues();
    }
    /// <summary>
    /// Height twin of OnWidthChanged. It rewrites the width box when the aspect ratio is locked and
    /// the widths still agree.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void OnHeightChanged(object sender, EventArgs e)
    {
      if (updating)
      {
        return;
      }
      Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(263090), Resources3.StringTable.GetString2(143254), Resources3.StringTable.GetString2(60540), Resources3.StringTable.GetString2(400348));
      updating = true;
      System.Drawing.SizeF slideSize = PowerPointTools2.PowerPointHelpers.GetSlideSize();
      float value = Convert.ToSingle(heightBox.Text);
      value = sizeAsPercent ? slideSize.Height * value : value;
      if (selection != null)
      {
        selection.Height = value;
        heightBox.Text = string.Format(Resources3.StringTable.GetString2(400420), sizeAsPercent ? selection.Height / slideSize.Height : selection.Height);
        if (selection.AllWidthsEqual() && selection.LockAspectRatio == Microsoft.Office.Core.MsoTriState.msoTrue)
        {
          widthBox.Text = string.Format(Resources3.StringTable.GetString2(400420), sizeAsPercent ? selection.Width / slideSize.Width : selection.Width);
        }
      }
      updating = false;
      RefreshPositionValues();
    }


    /// <summary>
    /// Handles both unit buttons: both flags follow the percent button. The centre-box ranges are
    /// recomputed as in OnPositionCaptionDoubleClick, and the size boxes get 0 to 1 in fraction
    /// mode or 0 to 169056 in points. All boxes are then refilled in the new unit.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void OnUnitModeClick(object sender, EventArgs e)
    {
      updating = true;
      positionAsPercent = percentRadioButton.Checked;
      System.Drawing.SizeF slideSize = PowerPointTools2.PowerPointHelpers.GetSlideSize();
      float maxX = 169056f / slideSize.Width;
      float maxY = 169056f / slideSize.Height;
      centerXBox.MinimumValue = positionAsPercent ? Convert.ToInt32(maxX * -1f) : -169056;
      centerXBox.MaximumValue = positionAsPercent ? Convert.ToInt32(maxX) : 169056;
      centerXBox.StepSize = positionAsPercent ? 0.1f : 5f;
      centerYBox.MinimumValue = positionAsPercent ? Convert.ToInt32(maxY * -1f) : -169056;
      centerYBox.MaximumValue = positionAsPercent ? Convert.ToInt32(maxY) : 169056;
      centerYBox.StepSize = positionAsPercent ? 0.1f : 5f;

      sizeAsPercent = percentRadioButton.Checked;
      widthBox.MinimumValue = 0;
      widthBox.MaximumValue = sizeAsPercent ? 1 : 169056;
      widthBox.StepSize = sizeAsPercent ? 0.1f : 5f;
      heightBox.MinimumValue = 0;
      heightBox.MaximumValue = sizeAsPercent ? 1 : 169056;
      heightBox.StepSize = sizeAsPercent ? 0.1f : 5f;
      RefreshValues();
      updating = false;
    }

    /// <summary>
    /// Runs on every slider change, including those made by RefreshValues, because it does not
    /// check updating. The value in hundredths of a degree is applied to each shape's Rotation and
    /// shown in the label. With no selection the slider is disabled but the label still updates.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void OnRotationChanged(object sender, EventArgs e)
    {
      Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(263090), Resources3.StringTable.GetString2(143254), Resources3.StringTable.GetString2(60540), Resources3.StringTable.GetString2(400348));
      rotationSlider.Enabled = (selection != null);
      float rotation = rotationSlider.Value / 100f;
      if (selection != null)
      {
        selection.Rotation = rotation;
      }
      rotationValueLabel.Text = string.Format(Resources3.StringTable.GetString2(400336), rotation.ToString(Resources3.StringTable.GetString2(59224)));
    }

    /// <summary>
    /// Writes a definite Checked or Unchecked state to all shapes. The Indeterminate state that
    /// RefreshValues sets for a mixed selection leaves each shape's lock untouched.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void OnLockAspectChanged(object sender, EventArgs e)
    {
      Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(263090), Resources3.StringTable.GetString2(143254), Resources3.StringTable.GetString2(60540), Resources3.StringTable.GetString2(400348));
      if (selection != null)
      {
        if (lockAspectCheckBox.CheckState == System.Windows.Forms.CheckState.Checked || lockAspectCheckBox.CheckState == System.Windows.Forms.CheckState.Unchecked)
        {
          selection.LockAspectRatio = lockAspectCheckBox.Checked ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse;
        }
      }
    }

    /// <summary>
    /// Dispatches on the arrange list. 0 and 1 bring the selection to the front or send it to the
    /// back, 2 reverses the stacking order, and 3 and 4 run the grid layouts. 5 to 11 shift the
    /// whole selection as a block so its bounds meet the slide's left, right, horizontal centre,
    /// top, bottom, vertical centre, or both centres.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void OnArrangeChanged(object sender, EventArgs e)
    {
      if (!PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null)) return;
      if (arrangeComboBox.SelectedIndex == 0)
      {
        PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange().ZOrder(Microsoft.Office.Core.MsoZOrderCmd.msoBringToFront);
        return;
      }
      if (arrangeComboBox.SelectedIndex == 1)
      {
        PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange().ZOrder(Microsoft.Office.Core.MsoZOrderCmd.msoSendToBack);
        return;
      }
      if (arrangeComboBox.SelectedIndex == 2)
      {
        // When the feature gate reports ReverseZOrder as unavailable, a warning dialog is shown
        // and nothing moves.
        if (!OfficeFeatures.FeatureGate.GetInstance().IsFeatureAvailable(OfficeFeatures.FeatureGate.OfficeFeature.ReverseZOrder))
        {
          Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(400436), this, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Warning, "", false);
          return;
        }
        // A reversal needs at least two shapes.
        if (selection.shapes.Count <= 1)
        {
          return;
        }
        // Entries are sorted by z-position and the sorted positions saved. Walking from the top
        // shape down, each shape moves one step at a time until it takes the next slot from the
        // bottom. Example: A, B and C at 2, 5 and 9. C goes back to 2, pushing A to 3 and B to 6.
        // B goes back to 5, then A forward to 9, giving C 2, B 5, A 9.
        var entries = new System.Collections.Generic.List<ZOrderEntry>();
        foreach (var shape in selection.shapes)
        {
          entries.Add(new ZOrderEntry(shape, shape.ZOrderPosition));
        }
        entries.Sort();
        var positions = new System.Collections.Generic.List<int>();
        foreach (var entry in entries)
        {
          positions.Add(entry.zOrderPosition);
        }
        var positionIndex = 0;
        for (int i = entries.Count - 1; i >= 0; i--)
        {
          var target = positions[positionIndex++];
          // ZOrderPosition is read again on every pass, because each step also shifts the shapes
          // it passes.
          if (entries[i].shape.ZOrderPosition > target)
          {
            while (entries[i].shape.ZOrderPosition > target)
            {
              entries[i].shape.ZOrder(Microsoft.Office.Core.MsoZOrderCmd.msoSendBackward);
            }
          }
          else if (entries[i].shape.ZOrderPosition < target)
          {
            while (entries[i].shape.ZOrderPosition < target)
            {
              entries[i].shape.ZOrder(Microsoft.Office.Core.MsoZOrderCmd.msoBringForward);
            }
          }
        }
        return;
      }

      // The caption and value text of the line-count slider depend on whether index 3 (rows) or
      // index 4 (columns) is chosen. For every other index the value label is reset to a fixed
      // string.
      lineCountCaptionLabel.Text = arrangeComboBox.SelectedIndex == 3 ? Resources3.StringTable.GetString2(400480) : Resources3.StringTable.GetString2(400464);
      if (arrangeComboBox.SelectedIndex == 3 || arrangeComboBox.SelectedIndex == 4)
      {
        lineCountValueLabel.Text = lineCountSlider.Value.ToString() + (arrangeComboBox.SelectedIndex == 3 ? Resources3.StringTable.GetString2(400504) : Resources3.StringTable.GetString2(400496));
        // A grid needs at least two shapes; a single shape returns here, after the labels are
        // updated.
        if (selection.shapes.Count <= 1)
        {
          return;
        }
      }
      else
      {
        lineCountValueLabel.Text = Resources3.StringTable.GetString2(400512);
      }
      if (arrangeComboBox.SelectedIndex == 3 || arrangeComboBox.SelectedIndex == 4)
      {
        ApplyGridArrangement();
        return;
      }
      else
      {
        // The selection's bounding box comes from GeometryHelper. Each branch computes the offset
        // that puts one edge or centre of the box on the matching slide line, and skips the move
        // when it already sits there within 0.00001. Example for index 7: slide width 960, bounds
        // left 100 and width 200 give a centre of 200, so every shape moves 280 to the right.
        var bounds = global::Layout.GeometryHelper.GetBoundsExcluding(selection.shapes, 1f, 1f, null);
        var slideSize = PowerPointTools2.PowerPointHelpers.GetSlideSize();
        if (arrangeComboBox.SelectedIndex == 5)
        {
          if (!global::Layout.GeometryHelper.FloatApproxEqual(bounds.Left, 0f, 0.00001f))
          {
            var offset = 0f - bounds.Left;
            foreach (var shape in selection.shapes)
            {
              try
              {
                shape.Left += offset;
              }
              catch
              {
              }
            }
          }
        }
        else if (arrangeComboBox.SelectedIndex == 6)
        {
          if (!global::Layout.GeometryHelper.FloatApproxEqual(bounds.Left + bounds.Width, slideSize.Width, 0.00001f))
          {
            // The right edge is the bounds' Left plus Width. A group spanning 700 to 900 on a
            // 960-wide slide moves 60 to the right.
            var offset = slideSize.Width - (bounds.Left + bounds.Width);
            foreach (var shape in selection.shapes)
            {
              try
              {
                shape.Left += offset;
              }
              catch
              {
              }
            }
          }
        }
        else if (arrangeComboBox.SelectedIndex == 7)
        {
          if (!global::Layout.GeometryHelper.FloatApproxEqual(bounds.Left + bounds.Width / 2, slideSize.Width / 2, 0.00001f))
          {
            var offset = slideSize.Width / 2 - (bounds.Left + bounds.Width / 2);
            // Every shape gets the same offset, so the shapes keep their layout relative to each
            // other and only the group moves.
            foreach (var shape in selection.shapes)
            {
              shape.Left += offset;
            }
          }
        }
        else if (arrangeComboBox.SelectedIndex == 8)
        {
          if (!global::Layout.GeometryHelper.FloatApproxEqual(bounds.Top, 0f, 0.00001f))
          {
            var offset = 0f - bounds.Top;
            foreach (var shape in selection.shapes)
            {
              try
              {
                shape.Top += offset;
              }
              catch
              {
              }
            }
          }
        }
        else if (arrangeComboBox.SelectedIndex == 9)
        {
          if (!global::Layout.GeometryHelper.FloatApproxEqual(bounds.Top + bounds.Height, slideSize.Height, 0.00001f))
          {
            // The bottom edge is Top plus Height. A group ending at 500 on a 540-high slide moves
            // 40 down.
            var offset = slideSize.Height - (bounds.Top + bounds.Height);
            foreach (var shape in selection.shapes)
            {
              try
              {
                shape.Top += offset;
              }
              catch
              {
              }
            }
          }
        }
        else if (arrangeComboBox.SelectedIndex == 10)
        {
          if (!global::Layout.GeometryHelper.FloatApproxEqual(bounds.Top + bounds.Height / 2, slideSize.Height / 2, 0.00001f))
          {
            var offset = slideSize.Height / 2 - (bounds.Top + bounds.Height / 2);
            foreach (var shape in selection.shapes)
            {
              try
              {
                shape.Top += offset;
              }
              catch
              {
              }
            }
          }
        }
        else if (arrangeComboBox.SelectedIndex == 11)
        {
          // Index 11 runs the vertical centring of index 10 and then the horizontal centring of
          // index 7, both using the bounds measured before either move.
          if (!global::Layout.GeometryHelper.FloatApproxEqual(bounds.Top + bounds.Height / 2, slideSize.Height / 2, 0.00001f))
          {
            var offset = slideSize.Height / 2 - (bounds.Top + bounds.Height / 2);
            foreach (var shape in selection.shapes)
            {
              try
              {
                shape.Top += offset;
              }
              catch
              {
              }
            }
          }
          if (!global::Layout.GeometryHelper.FloatApproxEqual(bounds.Left + bounds.Width / 2, slideSize.Width / 2, 0.00001f))
          {
            var offset = slideSize.Width / 2 - (bounds.Left + bounds.Width / 2);
            foreach (var shape in selection.shapes)
            {
              try
              {
                shape.Left += offset;
              }
              catch
              {
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Lays shapes out in lines: rows when isHorizontal, columns otherwise. The first shape is a
    /// fixed anchor, and the rest are placed relative to it and to each other. Returns the line
    /// count and the number of slots in the first line. lines must be between 1 and shapes.Count: 0
    /// divides by zero, and more lines than shapes leaves empty lines whose first slot is read
    /// later.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static System.Drawing.Size ArrangeShapesInGrid(System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape> shapes, bool isHorizontal, int lines, float lineIntervalPercentage, float intervalPercentage)
    {
      int count = shapes.Count;
      int perLine = count >= lines ? count / lines : 1;
      System.Collections.Generic.List<System.Collections.Generic.List<int>> lineIndexes = new System.Collections.Generic.List<System.Collections.Generic.List<int>>();
      for (int i = 0; i < lines; i++)
      {
        System.Collections.Generic.List<int> indexes = new System.Collections.Generic.List<int>();
        for (int j = 0; j < perLine && i * perLine + j < count; j++)
        {
          indexes.Add(i * perLine + j);
        }
        lineIndexes.Add(indexes);
      }
      if (count >= lines && count % lines != 0)
      {
        int remainder = count % lines;
        int nextIndex = perLine * lines;
        int lineCursor = 0;
        // The nextIndex check keeps the extra indexes within the shape list.
        for (int k = 0; k < remainder && nextIndex < count; k++)
        {
          lineIndexes[lineCursor++ % lineIndexes.Count].Add(nextIndex++);
        }
      }
      // The lists are then renumbered, so each slot holds the index of the shape placed there.
      // Rows fill in reading order: 7 shapes in 3 lines become [0,1,2], [3,4], [5,6]. Columns fill
      // across the lines first: [0,3,6], [1,4], [2,5]. The inner loop can stop at the first short
      // line because extra shapes only go to the earliest lines.
      int order = 0;
      if (isHorizontal)
      {
        for (int l = 0; l < lineIndexes.Count; l++)
        {
          for (int m = 0; m < lineIndexes[l].Count; m++)
          {
            lineIndexes[l][m] = order++;
          }
        }
      }
      else
      {
        for (int n = lineIndexes[0].Count, position = 0; position < n; position++)
        {
          for (int lineNumber = 0; lineNumber < lines; lineNumber++)
          {
            if (position >= lineIndexes[lineNumber].Count)
            {
              break;
            }
            lineIndexes[lineNumber][position] = order++;
          }
        }
      }
      // Row layout: rowCenter starts at the anchor's top and moves by half a reference height
      // before and after each row, plus the line interval divided by 100 between rows. Example:
      // anchor Top 100, Height 40 and line interval 1000 put row 0's centre at 120 and row 1's at
      // 170. No shape is placed left of or above the anchor.
      if (isHorizontal)
      {
        Microsoft.Office.Interop.PowerPoint.Shape previousShape = shapes[0];
        float rowCenter = previousShape.Top;
        for (int rowIndex = 0; rowIndex < lineIndexes.Count; rowIndex++)
        {
          // The half-height for a row comes from the first shape of the previous row, or from the
          // anchor for row 0, not from the tallest shape in the row.
          float previousHeight = rowIndex == 0 ? shapes[0].Height : shapes[lineIndexes[rowIndex - 1][0]].Height;
          rowCenter += previousHeight / 2f;
          if (rowIndex > 0)
          {
            rowCenter += lineIntervalPercentage / 100f;
          }
          for (int itemIndex = 0; itemIndex < lineIndexes[rowIndex].Count; itemIndex++)
          {
            int shapeIndex = lineIndexes[rowIndex][itemIndex];
            // Shape 0 is the anchor and is never moved; while it is skipped, previousShape stays
            // the anchor.
            if (shapeIndex != 0)
            {
              try
              {
                // The first shape of a row is centred horizontally under the first shape of the
                // previous row. Each later shape starts the interval divided by 100 to the right
                // of its left neighbour.
                float left = (itemIndex == 0) ? (previousShape.Left + previousShape.Width / 2f - shapes[shapeIndex].Width / 2f) : (previousShape.Left + previousShape.Width + intervalPercentage / 100f);
                if (left < shapes[0].Left)
                {
                  shapes[shapeIndex].Left = shapes[0].Left;
                }
                else
                {
                  shapes[shapeIndex].Left = left;
                }
                // Each shape is centred vertically on the row centre, so shapes of different
                // heights share a middle line.
                float top = rowCenter - shapes[shapeIndex].Height / 2f;
                if (top < shapes[0].Top)
                {
                  shapes[shapeIndex].Top = shapes[0].Top;
                }
                else
                {
                  shapes[shapeIndex].Top = top;
                }
              }
              catch
              {
              }
              previousShape = shapes[shapeIndex];
            }
          }
          // The second half uses the same reference height as the first, so each row advances
          // rowCenter by that full height.
          rowCenter += previousHeight / 2f;
          // The next row lines its first shape up under this row's first shape.
          previousShape = shapes[lineIndexes[rowIndex][0]];
        }
      }
      else
      {
        // Column layout mirrors the rows. columnCenter moves from the anchor's left by half a
        // reference width on each side, plus the interval divided by 100 between columns. Within a
        // column, each shape sits the line interval divided by 100 below its neighbour. So
        // intervalSlider always spaces horizontally and lineIntervalSlider vertically, in either
        // direction.
        Microsoft.Office.Interop.PowerPoint.Shape previousShape = shapes[0];
        float columnCenter = previousShape.Left;
        for (int columnIndex = 0; columnIndex < lineIndexes.Count; columnIndex++)
        {
          // Unlike the row case, the reference width is that of the current column's first shape
          // (the anchor for column 0).
          float previousWidth = columnIndex == 0 ? shapes[0].Width : shapes[lineIndexes[columnIndex][0]].Width;
          columnCenter += previousWidth / 2f;
          if (columnIndex > 0)
          {
            columnCenter += intervalPercentage / 100f;
          }
          for (int itemIndex = 0; itemIndex < lineIndexes[columnIndex].Count; itemIndex++)
          {
            int shapeIndex = lineIndexes[columnIndex][itemIndex];
            if (shapeIndex != 0)
            {
              // The first shape in a column is centred vertically beside the previous column's
              // first shape; later shapes stack under their neighbour.
              float top = (itemIndex == 0) ? (previousShape.Top + previousShape.Height / 2f - shapes[shapeIndex].Height / 2f) : (previousShape.Top + previousShape.Height + lineIntervalPercentage / 100f);
              try
              {
                if (top < shapes[0].Top)
                {
                  shapes[shapeIndex].Top = shapes[0].Top;
                }
                else
                {
                  shapes[shapeIndex].Top = top;
                }
                // Each shape is centred horizontally on the column centre.
                float left = columnCenter - shapes[shapeIndex].Width / 2f;
                if (left < shapes[0].Left)
                {
                  shapes[shapeIndex].Left = shapes[0].Left;
                }
                else
                {
                  shapes[shapeIndex].Left = left;
                }
              }
              catch
              {
              }
              previousShape = shapes[shapeIndex];
            }
          }
          columnCenter += previousWidth / 2f;
          previousShape = shapes[lineIndexes[columnIndex][0]];
        }
      }
      // Reports lines by slots in the first line: 3 by 3 for the 7-shape example.
      // ApplyGridArrangement ignores this value.
      return new System.Drawing.Size(lineIndexes.Count, lineIndexes[0].Count);
    }

    /// <summary>
    /// Runs the grid layout for arrange index 3 (rows) or 4 (columns) with the current slider
    /// values. Any other index leaves the shapes alone.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void ApplyGridArrangement()
    {
      int lineCount = lineCountSlider.Value;
      if (arrangeComboBox.SelectedIndex == 3)
      {
        ArrangeShapesInGrid(selection.shapes, true, lineCount, lineIntervalSlider.Value, intervalSlider.Value);
        return;
      }
      if (arrangeComboBox.SelectedIndex == 4)
      {
        ArrangeShapesInGrid(selection.shapes, false, lineCount, lineIntervalSlider.Value, intervalSlider.Value);
        return;
      }
    }

    /// <summary>
    /// Reapplies the grid only when the count text would change, so repeated events with the same
    /// slider value do not move the shapes again.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void OnLineCountChanged(object sender, EventArgs e)
    {
      if (lineCountValueLabel.Text != (lineCountSlider.Value.ToString() + (arrangeComboBox.SelectedIndex == 3 ? Resources3.StringTable.GetString2(400504) : Resources3.StringTable.GetString2(400496))))
      {
        lineCountValueLabel.Text = lineCountSlider.Value.ToString() + (arrangeComboBox.SelectedIndex == 3 ? Resources3.StringTable.GetString2(400504) : Resources3.StringTable.GetString2(400496));
        ApplyGridArrangement();
      }
    }
    /// <summary>
    /// Shows the slider value divided by 100 and reapplies the grid only when the formatted text
    /// differs from what the label shows.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void OnIntervalChanged(object sender, EventArgs e)
    {
      if (intervalValueLabel.Text != string.Format(Resources3.StringTable.GetString2(400520), intervalSlider.Value / 100f))
      {
        intervalValueLabel.Text = string.Format(Resources3.StringTable.GetString2(400520), intervalSlider.Value / 100f);
        ApplyGridArrangement();
      }
    }
    /// <summary>
    /// Uses the same compare-then-apply pattern for the vertical spacing label.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void OnLineIntervalChanged(object sender, EventArgs e)
    {
      if (lineIntervalValueLabel.Text != string.Format(Resources3.StringTable.GetString2(400520), lineIntervalSlider.Value / 100f))
      {
        lineIntervalValueLabel.Text = string.Format(Resources3.StringTable.GetString2(400520), lineIntervalSlider.Value / 100f);
        ApplyGridArrangement();
      }
    }
    /// <summary>
    /// Acts only when the centres differ across two or more shapes. The box takes the first shape's
    /// centre, turned into a fraction in fraction mode, and then RefreshValueBox is called on the
    /// box.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void OnCenterXDoubleClick(object sender, EventArgs e)
    {
      if (selection != null && !selection.AllCentersXAligned() && selection.shapes.Count > 1)
      {
        Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(263090), Resources3.StringTable.GetString2(143254), Resources3.StringTable.GetString2(60540), Resources3.StringTable.GetString2(400348));
        float value = selection.shapes[0].Left + selection.shapes[0].Width / 2;
        value = positionAsPercent ? value / PowerPointTools2.PowerPointHelpers.GetSlideSize().Width : value;
        centerXBox.Text = string.Format(Resources3.StringTable.GetString2(400320), value);
        centerXBox.RefreshValueBox();
      }
    }
    /// <summary>
    /// When the centres differ, the up button sets the box to the largest centre instead of
    /// stepping by StepSize.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void OnCenterXUpClick(object sender, EventArgs e)
    {
      if (selection != null && !selection.AllCentersXAligned() && selection.shapes.Count > 1)
      {
        Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(263090), Resources3.StringTable.GetString2(143254), Resources3.StringTable.GetString2(60540), Resources3.StringTable.GetString2(400348));
        float value = selection.MaxCenterX();
        value = positionAsPercent ? value / PowerPointTools2.PowerPointHelpers.GetSlideSize().Width : value;
        centerXBox.Text = string.Format(Resources3.StringTable.GetString2(400320), value);
        centerXBox.RefreshValueBox();
      }
    }
    /// <summary>
    /// Down counterpart of OnCenterXUpClick, using the smallest centre.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void OnCenterXDownClick(object sender, EventArgs e)
    {
      if (selection != null && !selection.AllCentersXAligned() && selection.shapes.Count > 1)
      {
        Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(263090), Resources3.StringTable.GetString2(143254), Resources3.StringTable.GetString2(60540), Resources3.StringTable.GetString2(400348));
        float value = selection.MinCenterX();
        value = positionAsPercent ? value / PowerPointTools2.PowerPointHelpers.GetSlideSize().Width : value;
        centerXBox.Text = string.Format(Resources3.StringTable.GetString2(400320), value);
        centerXBox.RefreshValueBox();
      }
    }
    /// <summary>
    /// Vertical version of OnCenterXDoubleClick, using the first shape's Top plus half its Height.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void OnCenterYDoubleClick(object sender, EventArgs e)
    {
      if (selection != null && !selection.AllCentersYAligned() && selection.shapes.Count > 1)
      {
        Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(263090), Resources3.StringTable.GetString2(143254), Resources3.StringTable.GetString2(60540), Resources3.StringTable.GetString2(400348));

        float value = selection.shapes[0].Top + selection.shapes[0].Height / 2;
        value = positionAsPercent ? value / PowerPointTools2.PowerPointHelpers.GetSlideSize().Height : value;
        centerYBox.Text = string.Format(Resources3.StringTable.GetString2(400320), value);
        centerYBox.RefreshValueBox();
      }
    }
    /// <summary>
    /// Sets the vertical centre box to the largest centre when the centres differ.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void OnCenterYUpClick(object sender, EventArgs e)
    {
      if (selection != null && !selection.AllCentersYAligned() && selection.shapes.Count > 1)
      {
        Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(263090), Resources3.StringTable.GetString2(143254), Resources3.StringTable.GetString2(60540), Resources3.StringTable.GetString2(400348));
        float value = selection.MaxCenterY();
        value = positionAsPercent ? value / PowerPointTools2.PowerPointHelpers.GetSlideSize().Height : value;
        centerYBox.Text = string.Format(Resources3.StringTable.GetString2(400320), value);
        centerYBox.RefreshValueBox();
      }
    }
    /// <summary>
    /// Sets the vertical centre box to the smallest centre when the centres differ.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void OnCenterYDownClick(object sender, EventArgs e)
    {
      if (selection != null && !selection.AllCentersYAligned() && selection.shapes.Count > 1)
      {
        Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(263090), Resources3.StringTable.GetString2(143254), Resources3.StringTable.GetString2(60540), Resources3.StringTable.GetString2(400348));
        float value = selection.MinCenterY();
        value = positionAsPercent ? value / PowerPointTools2.PowerPointHelpers.GetSlideSize().Height : value;
        centerYBox.Text = string.Format(Resources3.StringTable.GetString2(400320), value);
        centerYBox.RefreshValueBox();
      }
    }
    /// <summary>
    /// Puts the first shape's width into the box when the widths differ, then refreshes the centre
    /// boxes, because centres depend on width.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void OnWidthDoubleClick(object sender, EventArgs e)
    {
      if (selection != null && !selection.AllWidthsEqual() && selection.shapes.Count > 1)
      {
        Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(263090), Resources3.StringTable.GetString2(143254), Resources3.StringTable.GetString2(60540), Resources3.StringTable.GetString2(400348));
        float value = selection.shapes[0].Width;
        value = sizeAsPercent ? value / PowerPointTools2.PowerPointHelpers.GetSlideSize().Width : value;
        widthBox.Text = string.Format(Resources3.StringTable.GetString2(400320), value);
        widthBox.RefreshValueBox();
        RefreshPositionValues();
      }
    }
    /// <summary>
    /// Sets the width box to the largest width via MaxWidth and refreshes the centres.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void OnWidthUpClick(object sender, EventArgs e)
    {
      if (selection != null && !selection.AllWidthsEqual() && selection.shapes.Count > 1)
      {
        Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(263090), Resources3.StringTable.GetString2(143254), Resources3.StringTable.GetString2(60540), Resources3.StringTable.GetString2(400348));
        float value = selection.MaxWidth;
        value = sizeAsPercent ? value / PowerPointTools2.PowerPointHelpers.GetSlideSize().Width : value;
        widthBox.Text = string.Format(Resources3.StringTable.GetString2(400320), value);
        widthBox.RefreshValueBox();
        RefreshPositionValues();
      }
    }
    /// <summary>
    /// Sets the width box to the smallest width via MinWidth and refreshes the centres.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void OnWidthDownClick(object sender, EventArgs e)
    {
      if (selection != null && !selection.AllWidthsEqual() && selection.shapes.Count > 1)
      {
        Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(263090), Resources3.StringTable.GetString2(143254), Resources3.StringTable.GetString2(60540), Resources3.StringTable.GetString2(400348));
        float value = selection.MinWidth();
        value = sizeAsPercent ? value / PowerPointTools2.PowerPointHelpers.GetSlideSize().Width : value;
        widthBox.Text = string.Format(Resources3.StringTable.GetString2(400320), value);
        widthBox.RefreshValueBox();
        RefreshPositionValues();
      }
    }
    /// <summary>
    /// Height version of OnWidthDoubleClick, using the first shape's height.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void OnHeightDoubleClick(object sender, EventArgs e)
    {
      if (selection != null && !selection.AllHeightsEqual() && selection.shapes.Count > 1)
      {
        Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(263090), Resources3.StringTable.GetString2(143254), Resources3.StringTable.GetString2(60540), Resources3.StringTable.GetString2(400348));
        float value = selection.shapes[0].Height;
        value = sizeAsPercent ? value / PowerPointTools2.PowerPointHelpers.GetSlideSize().Height : value;
        heightBox.Text = string.Format(Resources3.StringTable.GetString2(400320), value);
        heightBox.RefreshValueBox();
        RefreshPositionValues();
      }
    }
    /// <summary>
    /// Sets the height box to the largest height and refreshes the centres.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void OnHeightUpClick(object sender, EventArgs e)
    {
      if (selection != null && !selection.AllHeightsEqual() && selection.shapes.Count > 1)
      {
        Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(263090), Resources3.StringTable.GetString2(143254), Resources3.StringTable.GetString2(60540), Resources3.StringTable.GetString2(400348));
        float value = selection.MaxHeight;
        value = sizeAsPercent ? value / PowerPointTools2.PowerPointHelpers.GetSlideSize().Height : value;
        heightBox.Text = string.Format(Resources3.StringTable.GetString2(400320), value);
        heightBox.RefreshValueBox();
        RefreshPositionValues();
      }
    }
    /// <summary>
    /// Sets the height box to the smallest height and refreshes the centres.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void OnHeightDownClick(object sender, EventArgs e)
    {
      if (selection != null && !selection.AllHeightsEqual() && selection.shapes.Count > 1)
      {
        Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(263090), Resources3.StringTable.GetString2(143254), Resources3.StringTable.GetString2(60540), Resources3.StringTable.GetString2(400348));
        float value = selection.MinHeight();
        value = sizeAsPercent ? value / PowerPointTools2.PowerPointHelpers.GetSlideSize().Height : value;
        heightBox.Text = string.Format(Resources3.StringTable.GetString2(400320), value);
        heightBox.RefreshValueBox();
        RefreshPositionValues();
      }
    }
    /// <summary>
    /// Releases the designer components only on an explicit dispose, then lets the base form
    /// release its own resources.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Creates and lays out every control, sets ranges, decimal places and step sizes, and wires
    /// the handlers. Layout is suspended while controls are added, so the panel lays out once at
    /// the end.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShapeAlignForm));
      nameCaptionLabel = new Labels.DefaultLabel();
      rotationCaptionLabel = new Labels.DefaultLabel();
      slideNumberBox = new Controls2.NumericUpDown2();
      flipComboBox = new Controls.FlatComboBox();
      moveToComboBox = new Controls.FlatComboBox();
      widthBox = new Controls2.NumericUpDown2();
      centerYBox = new Controls2.NumericUpDown2();
      heightBox = new Controls2.NumericUpDown2();
      lockAspectCheckBox = new SyvoMex.AnimCheckBox();
      absoluteRadioButton = new SyvoMex.QuickControl.AnimRadioButton();
      percentRadioButton = new SyvoMex.QuickControl.AnimRadioButton();
      centerXBox = new Controls2.NumericUpDown2();
      mainPanel = new App.Layout.DesignPanel();
      rotationSlider = new SliderControls2.TrackSlider();
      lineIntervalSlider = new SliderControls2.TrackSlider();
      lineCountSlider = new SliderControls2.TrackSlider();
      intervalSlider = new SliderControls2.TrackSlider();
      arrangeSectionLabel = new Labels.DefaultLabel();
      transformSectionLabel = new Labels.DefaultLabel();
      unitCaptionLabel = new Labels.DefaultLabel();
      titleLabel = new Labels.DefaultLabel();
      typeLabel = new Labels.DefaultLabel();
      shapeNameLabel = new Labels.DefaultLabel();
      lineCountValueLabel = new Labels.DefaultLabel();
      rotationValueLabel = new Labels.DefaultLabel();
      lineIntervalValueLabel = new Labels.DefaultLabel();
      intervalValueLabel = new Labels.DefaultLabel();
      arrangeComboBox = new Controls.FlatComboBox();
      positionCaptionLabel = new Labels.DefaultLabel();
      lineIntervalCaptionLabel = new Labels.DefaultLabel();
      intervalCaptionLabel = new Labels.DefaultLabel();
      lineCountCaptionLabel = new Labels.DefaultLabel();
      arrangeCaptionLabel = new Labels.DefaultLabel();
      moveToCaptionLabel = new Labels.DefaultLabel();
      flipCaptionLabel = new Labels.DefaultLabel();
      sizeCaptionLabel = new Labels.DefaultLabel();
      tableModel = new PocketTable.Models.TableModel();
      mainPanel.SuspendLayout();
      SuspendLayout();
      // 
      // nameCaptionLabel
      // 
      nameCaptionLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)134));
      nameCaptionLabel.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
      nameCaptionLabel.Location = new System.Drawing.Point(29, 39);
      nameCaptionLabel.Name = Resources3.StringTable.GetString2(144130);
      nameCaptionLabel.Size = new System.Drawing.Size(48, 17);
      nameCaptionLabel.TabIndex = 79;
      nameCaptionLabel.Text = Resources3.StringTable.GetString2(400542);
      // 
      // rotationCaptionLabel
      // 
      rotationCaptionLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F);
      rotationCaptionLabel.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
      rotationCaptionLabel.Location = new System.Drawing.Point(30, 222);
      rotationCaptionLabel.Name = Resources3.StringTable.GetString2(132726);
      rotationCaptionLabel.Size = new System.Drawing.Size(48, 17);
      rotationCaptionLabel.TabIndex = 79;
      rotationCaptionLabel.Text = Resources3.StringTable.GetString2(400554);
      rotationCaptionLabel.MouseDoubleClick += OnSizeCaptionDoubleClick;
      // 
      // slideNumberBox
      // 
      slideNumberBox.BoundControl = null;
      slideNumberBox.SetTagValue(null);
      slideNumberBox.LayoutType = Controls2.NumericUpDown2.LayoutKind.Spinner;
      slideNumberBox.DecimalPlaces = 2;
      slideNumberBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)134));
      slideNumberBox.ShowUnit = true;
      slideNumberBox.SetHideSelection(true);
      slideNumberBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
      slideNumberBox.StepSize = 1f;
      slideNumberBox.ValueType = App.Controls2.NumericTextBox.InputType.Integer;
      slideNumberBox.Location = new System.Drawing.Point(77, 311);
      slideNumberBox.Margin = new System.Windows.Forms.Padding(1);
      slideNumberBox.MaximumValue = 9999;
      slideNumberBox.SetMaxLength(32767);
      slideNumberBox.MinimumValue = 1;
      slideNumberBox.MinimumSize = new System.Drawing.Size(0, 18);
      slideNumberBox.MixedState = false;
      slideNumberBox.SetMultiline(true);
      slideNumberBox.Name = Resources3.StringTable.GetString2(400566);
      slideNumberBox.Size = new System.Drawing.Size(117, 20);
      slideNumberBox.UnitSuffix = Resources3.StringTable.GetString2(190756);
      slideNumberBox.TabIndex = 83;
      slideNumberBox.Text = Resources3.StringTable.GetString2(57762);
      slideNumberBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
      slideNumberBox.TextColor = System.Drawing.SystemColors.WindowText;
      slideNumberBox.AddValueChangedHandler(new EventHandler(OnSlideNumberChanged));
      // 
      // flipComboBox
      // 
      flipComboBox.BackColor = System.Drawing.Color.White;
      flipComboBox.SetTag(null);
      flipComboBox.HoverBorderColor = System.Drawing.Color.Red;
      flipComboBox.BorderColor = System.Drawing.Color.LightGray;
      flipComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
      flipComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      flipComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      flipComboBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F);
      flipComboBox.ForeColor = System.Drawing.Color.Black;
      flipComboBox.FormattingEnabled = true;
      flipComboBox.SetArrowColor(System.Drawing.Color.Black);
      flipComboBox.SetItemHeight(15);
      flipComboBox.Location = new System.Drawing.Point(77, 250);
      flipComboBox.MaxDropDownItems = 12;
      flipComboBox.Name = Resources3.StringTable.GetString2(400612);
      flipComboBox.SetHighlightColor(System.Drawing.Color.FromArgb(234, 234, 234));
      flipComboBox.Size = new System.Drawing.Size(239, 21);
      flipComboBox.TabIndex = 80;
      flipComboBox.SelectedIndexChanged += OnFlipChanged;
      // 
      // moveToComboBox
      // 
      moveToComboBox.BackColor = System.Drawing.Color.White;
      moveToComboBox.SetTag(null);
      moveToComboBox.HoverBorderColor = System.Drawing.Color.Red;
      moveToComboBox.BorderColor = System.Drawing.Color.LightGray;
      moveToComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
      moveToComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      moveToComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      moveToComboBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F);
      moveToComboBox.ForeColor = System.Drawing.Color.Black;
      moveToComboBox.FormattingEnabled = true;
      moveToComboBox.SetArrowColor(System.Drawing.Color.Black);
      moveToComboBox.SetItemHeight(15);
      moveToComboBox.Location = new System.Drawing.Point(77, 282);
      moveToComboBox.MaxDropDownItems = 12;
      moveToComboBox.Name = Resources3.StringTable.GetString2(249082);
      moveToComboBox.SetHighlightColor(System.Drawing.Color.FromArgb(234, 234, 234));
      moveToComboBox.Size = new System.Drawing.Size(239, 21);
      moveToComboBox.TabIndex = 80;
      moveToComboBox.SelectedIndexChanged += OnMoveToChanged;
      // 
      // widthBox
      // 
      widthBox.BoundControl = null;
      widthBox.SetTagValue(null);
      widthBox.LayoutType = Controls2.NumericUpDown2.LayoutKind.Spinner;
      widthBox.DecimalPlaces = 4;
      widthBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)134));
      widthBox.ShowUnit = true;
      widthBox.SetHideSelection(true);
      widthBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
      widthBox.StepSize = 0.01f;
      widthBox.ValueType = App.Controls2.NumericTextBox.InputType.Decimal;
      widthBox.Location = new System.Drawing.Point(75, 122);
      widthBox.Margin = new System.Windows.Forms.Padding(1);
      widthBox.MaximumValue = 1000000;
      widthBox.SetMaxLength(32767);
      widthBox.MinimumValue = 0;
      widthBox.MinimumSize = new System.Drawing.Size(2, 18);
      widthBox.MixedState = false;
      widthBox.SetMultiline(true);
      widthBox.Name = Resources3.StringTable.GetString2(400638);
      widthBox.Size = new System.Drawing.Size(120, 20);
      widthBox.UnitSuffix = Resources3.StringTable.GetString2(162358);
      widthBox.TabIndex = 83;
      widthBox.Text = Resources3.StringTable.GetString2(162420);
      widthBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
      widthBox.TextColor = System.Drawing.SystemColors.WindowText;
      widthBox.AddValueChangedHandler(new EventHandler(OnWidthChanged));
      widthBox.AddTextDoubleClickHandler(new EventHandler(OnWidthDoubleClick));
      widthBox.AddUpClickedHandler(new EventHandler(OnWidthUpClick));
      widthBox.AddDownClickedHandler(new EventHandler(OnWidthDownClick));
      // 
      // centerYBox
      // 
      centerYBox.BoundControl = null;
      centerYBox.SetTagValue(null);
      centerYBox.LayoutType = Controls2.NumericUpDown2.LayoutKind.Spinner;
      centerYBox.DecimalPlaces = 4;
      centerYBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)134));
      centerYBox.ShowUnit = true;
      centerYBox.SetHideSelection(true);
      centerYBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
      centerYBox.StepSize = 0.01f;
      centerYBox.ValueType = App.Controls2.NumericTextBox.InputType.Decimal;
      centerYBox.Location = new System.Drawing.Point(204, 92);
      centerYBox.Margin = new System.Windows.Forms.Padding(0);
      centerYBox.MaximumValue = 1316134911;
      centerYBox.SetMaxLength(32767);
      centerYBox.MinimumValue = -9999;
      centerYBox.MinimumSize = new System.Drawing.Size(2, 18);
      centerYBox.MixedState = false;
      centerYBox.SetMultiline(true);
      centerYBox.Name = Resources3.StringTable.GetString2(400674);
      centerYBox.Size = new System.Drawing.Size(120, 20);
      centerYBox.UnitSuffix = Resources3.StringTable.GetString2(162358);
      centerYBox.TabIndex = 83;
      centerYBox.Text = Resources3.StringTable.GetString2(162420);
      centerYBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
      centerYBox.TextColor = System.Drawing.SystemColors.WindowText;
      centerYBox.AddValueChangedHandler(new EventHandler(OnCenterYChanged));
      centerYBox.AddTextDoubleClickHandler(new EventHandler(OnCenterYDoubleClick));
      centerYBox.AddUpClickedHandler(new EventHandler(OnCenterYUpClick));
      centerYBox.AddDownClickedHandler(new EventHandler(OnCenterYDownClick));
      // 
      // heightBox
      // 
      heightBox.BoundControl = null;
      heightBox.SetTagValue(null);
      heightBox.LayoutType = Controls2.NumericUpDown2.LayoutKind.Spinner;
      heightBox.DecimalPlaces = 4;
      heightBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)134));
      heightBox.ShowUnit = true;
      heightBox.SetHideSelection(true);
      heightBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
      heightBox.StepSize = 0.01f;
      heightBox.ValueType = App.Controls2.NumericTextBox.InputType.Decimal;
      heightBox.Location = new System.Drawing.Point(204, 122);
      heightBox.Margin = new System.Windows.Forms.Padding(1);
      heightBox.MaximumValue = 1000000;
      heightBox.SetMaxLength(32767);
      heightBox.MinimumValue = 0;
      heightBox.MinimumSize = new System.Drawing.Size(2, 18);
      heightBox.MixedState = false;
      heightBox.SetMultiline(true);
      heightBox.Name = Resources3.StringTable.GetString2(400700);
      heightBox.Size = new System.Drawing.Size(120, 20);
      heightBox.UnitSuffix = Resources3.StringTable.GetString2(162358);
      heightBox.TabIndex = 83;
      heightBox.Text = Resources3.StringTable.GetString2(162420);
      heightBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
      heightBox.TextColor = System.Drawing.SystemColors.WindowText;
      heightBox.AddValueChangedHandler(new EventHandler(OnHeightChanged));
      heightBox.AddTextDoubleClickHandler(new EventHandler(OnHeightDoubleClick));
      heightBox.AddUpClickedHandler(new EventHandler(OnHeightUpClick));
      heightBox.AddDownClickedHandler(new EventHandler(OnHeightDownClick));
      // 
      // lockAspectCheckBox
      // 
      lockAspectCheckBox.AutoSize = true;
      lockAspectCheckBox.BackColor = System.Drawing.Color.Transparent;
      lockAspectCheckBox.BindData = null;
      lockAspectCheckBox.BRectangle = true;
      lockAspectCheckBox.Checked = true;
      lockAspectCheckBox.CheckState = System.Windows.Forms.CheckState.Indeterminate;
      lockAspectCheckBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)134));
      lockAspectCheckBox.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
      lockAspectCheckBox.Location = new System.Drawing.Point(75, 152);
      lockAspectCheckBox.Name = Resources3.StringTable.GetString2(400738);
      lockAspectCheckBox.Size = new System.Drawing.Size(87, 21);
      lockAspectCheckBox.TabIndex = 84;
      lockAspectCheckBox.Text = Resources3.StringTable.GetString2(397508);
      lockAspectCheckBox.UseVisualStyleBackColor = true;
      lockAspectCheckBox.CheckedChanged += OnLockAspectChanged;
      // 
      // absoluteRadioButton
      // 
      absoluteRadioButton.AutoSize = true;
      absoluteRadioButton.BackColor = System.Drawing.Color.Transparent;
      absoluteRadioButton.Checked = true;
      absoluteRadioButton.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)134));
      absoluteRadioButton.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
      absoluteRadioButton.Location = new System.Drawing.Point(77, 62);
      absoluteRadioButton.Name = Resources3.StringTable.GetString2(400774);
      absoluteRadioButton.Size = new System.Drawing.Size(74, 21);
      absoluteRadioButton.TabIndex = 88;
      absoluteRadioButton.TabStop = true;
      absoluteRadioButton.Text = Resources3.StringTable.GetString2(400804);
      absoluteRadioButton.UseVisualStyleBackColor = true;
      absoluteRadioButton.Click += OnUnitModeClick;
      // 
      // percentRadioButton
      // 
      percentRadioButton.AutoSize = true;
      percentRadioButton.BackColor = System.Drawing.Color.Transparent;
      percentRadioButton.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)134));
      percentRadioButton.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
      percentRadioButton.Location = new System.Drawing.Point(163, 62);
      percentRadioButton.Name = Resources3.StringTable.GetString2(400816);
      percentRadioButton.Size = new System.Drawing.Size(74, 21);
      percentRadioButton.TabIndex = 88;
      percentRadioButton.Text = Resources3.StringTable.GetString2(400842);
      percentRadioButton.UseVisualStyleBackColor = true;
      percentRadioButton.Click += OnUnitModeClick;
      // 
      // centerXBox
      // 
      centerXBox.BoundControl = null;
      centerXBox.SetTagValue(null);
      centerXBox.LayoutType = Controls2.NumericUpDown2.LayoutKind.Spinner;
      centerXBox.DecimalPlaces = 4;
      centerXBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)134));
      centerXBox.ShowUnit = true;
      centerXBox.SetHideSelection(true);
      centerXBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
      centerXBox.StepSize = 5f;
      centerXBox.ValueType = App.Controls2.NumericTextBox.InputType.Decimal;
      centerXBox.Location = new System.Drawing.Point(74, 92);
      centerXBox.Margin = new System.Windows.Forms.Padding(1);
      centerXBox.MaximumValue = 1316134911;
      centerXBox.SetMaxLength(32767);
      centerXBox.MinimumValue = -9999;
      centerXBox.MinimumSize = new System.Drawing.Size(2, 18);
      centerXBox.MixedState = false;
      centerXBox.SetMultiline(true);
      centerXBox.Name = Resources3.StringTable.GetString2(400854);
      centerXBox.Size = new System.Drawing.Size(120, 20);
      centerXBox.UnitSuffix = Resources3.StringTable.GetString2(162358);
      centerXBox.TabIndex = 83;
      centerXBox.Text = Resources3.StringTable.GetString2(162420);
      centerXBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
      centerXBox.TextColor = System.Drawing.SystemColors.WindowText;
      centerXBox.AddValueChangedHandler(new EventHandler(OnCenterXChanged));
      centerXBox.AddTextDoubleClickHandler(new EventHandler(OnCenterXDoubleClick));
      centerXBox.AddUpClickedHandler(new EventHandler(OnCenterXUpClick));
      centerXBox.AddDownClickedHandler(new EventHandler(OnCenterXDownClick));
      // 
      // mainPanel
      // 
      mainPanel.DrawBottomLine = true;
      mainPanel.BorderColor = System.Drawing.Color.FromArgb(216, 216, 216);
      mainPanel.DrawLeftLine = true;
      mainPanel.DrawRightLine = true;
      mainPanel.DrawTopLine = true;
      mainPanel.ShowBorder = false;
      mainPanel.BorderWidth = 2;
      mainPanel.Controls.Add((System.Windows.Forms.Control)centerXBox);
      mainPanel.Controls.Add((System.Windows.Forms.Control)rotationSlider);
      mainPanel.Controls.Add((System.Windows.Forms.Control)lineIntervalSlider);
      mainPanel.Controls.Add((System.Windows.Forms.Control)lineCountSlider);
      mainPanel.Controls.Add((System.Windows.Forms.Control)intervalSlider);
      mainPanel.Controls.Add((System.Windows.Forms.Control)arrangeSectionLabel);
      mainPanel.Controls.Add((System.Windows.Forms.Control)transformSectionLabel);
      mainPanel.Controls.Add((System.Windows.Forms.Control)unitCaptionLabel);
      mainPanel.Controls.Add((System.Windows.Forms.Control)titleLabel);
      mainPanel.Controls.Add((System.Windows.Forms.Control)rotationCaptionLabel);
      mainPanel.Controls.Add((System.Windows.Forms.Control)percentRadioButton);
      mainPanel.Controls.Add((System.Windows.Forms.Control)absoluteRadioButton);
      mainPanel.Controls.Add((System.Windows.Forms.Control)typeLabel);
      mainPanel.Controls.Add((System.Windows.Forms.Control)shapeNameLabel);
      mainPanel.Controls.Add((System.Windows.Forms.Control)nameCaptionLabel);
      mainPanel.Controls.Add((System.Windows.Forms.Control)lockAspectCheckBox);
      mainPanel.Controls.Add((System.Windows.Forms.Control)heightBox);
      mainPanel.Controls.Add((System.Windows.Forms.Control)centerYBox);
      mainPanel.Controls.Add((System.Windows.Forms.Control)widthBox);
      mainPanel.Controls.Add((System.Windows.Forms.Control)lineCountValueLabel);
      mainPanel.Controls.Add((System.Windows.Forms.Control)rotationValueLabel);
      mainPanel.Controls.Add((System.Windows.Forms.Control)lineIntervalValueLabel);
      mainPanel.Controls.Add((System.Windows.Forms.Control)intervalValueLabel);
      mainPanel.Controls.Add((System.Windows.Forms.Control)arrangeComboBox);
      mainPanel.Controls.Add((System.Windows.Forms.Control)moveToComboBox);
      mainPanel.Controls.Add((System.Windows.Forms.Control)positionCaptionLabel);
      mainPanel.Controls.Add((System.Windows.Forms.Control)lineIntervalCaptionLabel);
      mainPanel.Controls.Add((System.Windows.Forms.Control)intervalCaptionLabel);
      mainPanel.Controls.Add((System.Windows.Forms.Control)lineCountCaptionLabel);
      mainPanel.Controls.Add((System.Windows.Forms.Control)arrangeCaptionLabel);
      mainPanel.Controls.Add((System.Windows.Forms.Control)flipComboBox);
      mainPanel.Controls.Add((System.Windows.Forms.Control)moveToCaptionLabel);
      mainPanel.Controls.Add((System.Windows.Forms.Control)flipCaptionLabel);
      mainPanel.Controls.Add((System.Windows.Forms.Control)slideNumberBox);
      mainPanel.Controls.Add((System.Windows.Forms.Control)sizeCaptionLabel);
      mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      mainPanel.Location = new System.Drawing.Point(0, 31);
      mainPanel.Margin = new System.Windows.Forms.Padding(3, 31, 3, 3);
      mainPanel.Name = Resources3.StringTable.GetString2(146706);
      mainPanel.RightBorderOffset = 0;
      mainPanel.Size = new System.Drawing.Size(343, 501);
      mainPanel.TabIndex = 85;
      // 
      // rotationSlider
      // 
      rotationSlider.BackColor = System.Drawing.Color.Transparent;
      rotationSlider.BarCenterColor = System.Drawing.Color.FromArgb(209, 209, 209);
      rotationSlider.BarSurroundColor = System.Drawing.Color.FromArgb(209, 209, 209);
      rotationSlider.ThumbBackColor = System.Drawing.Color.White;
      rotationSlider.CapPosition = null;
      rotationSlider.CapSize = new System.Drawing.Size(8, 8);
      rotationSlider.GradientCenterColor = System.Drawing.Color.FromArgb(219, 92, 70);
      rotationSlider.GradientSurroundColor = System.Drawing.Color.FromArgb(219, 92, 70);
      rotationSlider.LargeChange = 5U;
      rotationSlider.Location = new System.Drawing.Point(75, 222);
      rotationSlider.Maximum = 36000;
      rotationSlider.Name = Resources3.StringTable.GetString2(400880);
      rotationSlider.RightToLeft = System.Windows.Forms.RightToLeft.No;
      rotationSlider.Size = new System.Drawing.Size(207, 17);
      rotationSlider.SmallChange = 1U;
      rotationSlider.TabIndex = 85;
      rotationSlider.ThumbEdgeColor = System.Drawing.Color.FromArgb(164, 164, 164);
      rotationSlider.ThumbOutlineColor = System.Drawing.Color.FromArgb(164, 164, 164);
      rotationSlider.ThumbHoverFillColor = System.Drawing.Color.White;
      rotationSlider.TriSep = new System.Drawing.Size(6, 6);
      rotationSlider.ThumbLength = 8;
      rotationSlider.TrackLineThickness = 6;
      rotationSlider.Value = 100;
      rotationSlider.ValueChanged += OnRotationChanged;
      // 
      // lineIntervalSlider
      // 
      lineIntervalSlider.BackColor = System.Drawing.Color.Transparent;
      lineIntervalSlider.BarCenterColor = System.Drawing.Color.FromArgb(209, 209, 209);
      lineIntervalSlider.BarSurroundColor = System.Drawing.Color.FromArgb(209, 209, 209);
      lineIntervalSlider.ThumbBackColor = System.Drawing.Color.White;
      lineIntervalSlider.CapPosition = null;
      lineIntervalSlider.CapSize = new System.Drawing.Size(8, 8);
      lineIntervalSlider.Style = SliderControls2.TrackSlider.SliderStyle.Flat;
      lineIntervalSlider.GradientCenterColor = System.Drawing.Color.FromArgb(219, 92, 70);
      lineIntervalSlider.GradientSurroundColor = System.Drawing.Color.FromArgb(219, 92, 70);
      lineIntervalSlider.LargeChange = 5U;
      lineIntervalSlider.Location = new System.Drawing.Point(96, 458);
      lineIntervalSlider.Maximum = 20000;
      lineIntervalSlider.Minimum = -20000;
      lineIntervalSlider.Name = Resources3.StringTable.GetString2(400902);
      lineIntervalSlider.RightToLeft = System.Windows.Forms.RightToLeft.No;
      lineIntervalSlider.Size = new System.Drawing.Size(170, 17);
      lineIntervalSlider.SmallChange = 1U;
      lineIntervalSlider.TabIndex = 85;
      lineIntervalSlider.ThumbEdgeColor = System.Drawing.Color.FromArgb(164, 164, 164);
      lineIntervalSlider.ThumbOutlineColor = System.Drawing.Color.FromArgb(164, 164, 164);
      lineIntervalSlider.ThumbHoverFillColor = System.Drawing.Color.White;
      lineIntervalSlider.TriSep = new System.Drawing.Size(6, 6);
      lineIntervalSlider.ThumbLength = 8;
      lineIntervalSlider.TrackLineThickness = 6;
      lineIntervalSlider.Value = 0;
      lineIntervalSlider.ValueChanged += OnLineIntervalChanged;
      // 
      // lineCountSlider
      // 
      lineCountSlider.BackColor = System.Drawing.Color.Transparent;
      lineCountSlider.BarCenterColor = System.Drawing.Color.FromArgb(209, 209, 209);
      lineCountSlider.BarSurroundColor = System.Drawing.Color.FromArgb(209, 209, 209);
      lineCountSlider.ThumbBackColor = System.Drawing.Color.White;
      lineCountSlider.CapPosition = null;
      lineCountSlider.CapSize = new System.Drawing.Size(8, 8);
      lineCountSlider.Style = SliderControls2.TrackSlider.SliderStyle.Flat;
      lineCountSlider.GradientCenterColor = System.Drawing.Color.FromArgb(219, 92, 70);
      lineCountSlider.GradientSurroundColor = System.Drawing.Color.FromArgb(219, 92, 70);
      lineCountSlider.LargeChange = 5U;
      lineCountSlider.Location = new System.Drawing.Point(96, 409);
      lineCountSlider.Maximum = 20;
      lineCountSlider.Name = Resources3.StringTable.GetString2(400920);
      lineCountSlider.RightToLeft = System.Windows.Forms.RightToLeft.No;
      lineCountSlider.Size = new System.Drawing.Size(170, 17);
      lineCountSlider.SmallChange = 1U;
      lineCountSlider.TabIndex = 85;
      lineCountSlider.ThumbEdgeColor = System.Drawing.Color.FromArgb(164, 164, 164);
      lineCountSlider.ThumbOutlineColor = System.Drawing.Color.FromArgb(164, 164, 164);
      lineCountSlider.ThumbHoverFillColor = System.Drawing.Color.White;
      lineCountSlider.TriSep = new System.Drawing.Size(6, 6);
      lineCountSlider.ThumbLength = 8;
      lineCountSlider.TrackLineThickness = 6;
      lineCountSlider.Value = 1;
      lineCountSlider.ValueChanged += OnLineCountChanged;
      // 
      // intervalSlider
      // 
      intervalSlider.BackColor = System.Drawing.Color.Transparent;
      intervalSlider.BarCenterColor = System.Drawing.Color.FromArgb(209, 209, 209);
      intervalSlider.BarSurroundColor = System.Drawing.Color.FromArgb(209, 209, 209);
      intervalSlider.ThumbBackColor = System.Drawing.Color.White;
      intervalSlider.CapPosition = null;
      intervalSlider.CapSize = new System.Drawing.Size(8, 8);
      intervalSlider.Style = SliderControls2.TrackSlider.SliderStyle.Flat;
      intervalSlider.GradientCenterColor = System.Drawing.Color.FromArgb(219, 92, 70);
      intervalSlider.GradientSurroundColor = System.Drawing.Color.FromArgb(219, 92, 70);
      intervalSlider.LargeChange = 5U;
      intervalSlider.Location = new System.Drawing.Point(96, 432);
      intervalSlider.Maximum = 20000;
      intervalSlider.Minimum = -20000;
      intervalSlider.Name = Resources3.StringTable.GetString2(400942);
      intervalSlider.RightToLeft = System.Windows.Forms.RightToLeft.No;
      intervalSlider.Size = new System.Drawing.Size(170, 17);
      intervalSlider.SmallChange = 1U;
      intervalSlider.TabIndex = 85;
      intervalSlider.ThumbEdgeColor = System.Drawing.Color.FromArgb(164, 164, 164);
      intervalSlider.ThumbOutlineColor = System.Drawing.Color.FromArgb(164, 164, 164);
      intervalSlider.ThumbHoverFillColor = System.Drawing.Color.White;
      intervalSlider.TriSep = new System.Drawing.Size(6, 6);
      intervalSlider.ThumbLength = 8;
      intervalSlider.TrackLineThickness = 6;
      intervalSlider.Value = 0;
      intervalSlider.ValueChanged += OnIntervalChanged;
      // 
      // arrangeSectionLabel
      // 
      arrangeSectionLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)134));
      arrangeSectionLabel.Location = new System.Drawing.Point(26, 354);
      arrangeSectionLabel.Name = Resources3.StringTable.GetString2(144270);
      arrangeSectionLabel.Size = new System.Drawing.Size(37, 20);
      arrangeSectionLabel.TabIndex = 95;
      arrangeSectionLabel.Text = Resources3.StringTable.GetString2(400960);
      // 
      // transformSectionLabel
      // 
      transformSectionLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)134));
      transformSectionLabel.Location = new System.Drawing.Point(24, 192);
      transformSectionLabel.Name = Resources3.StringTable.GetString2(144020);
      transformSectionLabel.Size = new System.Drawing.Size(37, 20);
      transformSectionLabel.TabIndex = 94;
      transformSectionLabel.Text = Resources3.StringTable.GetString2(400968);
      // 
      // unitCaptionLabel
      // 
      unitCaptionLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)134));
      unitCaptionLabel.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
      unitCaptionLabel.Location = new System.Drawing.Point(29, 64);
      unitCaptionLabel.Name = Resources3.StringTable.GetString2(144556);
      unitCaptionLabel.Size = new System.Drawing.Size(44, 17);
      unitCaptionLabel.TabIndex = 93;
      unitCaptionLabel.Text = Resources3.StringTable.GetString2(400976);
      // 
      // titleLabel
      // 
      titleLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)134));
      titleLabel.ForeColor = System.Drawing.Color.FromArgb(18, 18, 18);
      titleLabel.Location = new System.Drawing.Point(21, 13);
      titleLabel.Name = Resources3.StringTable.GetString2(145094);
      titleLabel.Size = new System.Drawing.Size(65, 20);
      titleLabel.TabIndex = 92;
      titleLabel.Text = Resources3.StringTable.GetString2(400986);
      // 
      // typeLabel
      // 
      typeLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)134));
      typeLabel.ForeColor = System.Drawing.Color.Gray;
      typeLabel.Location = new System.Drawing.Point(169, 39);
      typeLabel.Name = Resources3.StringTable.GetString2(400998);
      typeLabel.Size = new System.Drawing.Size(82, 19);
      typeLabel.TabIndex = 79;
      typeLabel.Text = Resources3.StringTable.GetString2(401030);
      // 
      // shapeNameLabel
      // 
      shapeNameLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)134));
      shapeNameLabel.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
      shapeNameLabel.Location = new System.Drawing.Point(76, 39);
      shapeNameLabel.Name = Resources3.StringTable.GetString2(401048);
      shapeNameLabel.Size = new System.Drawing.Size(81, 19);
      shapeNameLabel.TabIndex = 79;
      shapeNameLabel.Text = Resources3.StringTable.GetString2(401080);
      // 
      // lineCountValueLabel
      // 
      lineCountValueLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)134));
      lineCountValueLabel.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
      lineCountValueLabel.Location = new System.Drawing.Point(275, 410);
      lineCountValueLabel.Name = Resources3.StringTable.GetString2(401106);
      lineCountValueLabel.Size = new System.Drawing.Size(27, 17);
      lineCountValueLabel.TabIndex = 79;
      lineCountValueLabel.Text = Resources3.StringTable.GetString2(401138);
      // 
      // rotationValueLabel
      // 
      rotationValueLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)134));
      rotationValueLabel.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
      rotationValueLabel.Location = new System.Drawing.Point(291, 223);
      rotationValueLabel.Name = Resources3.StringTable.GetString2(401146);
      rotationValueLabel.Size = new System.Drawing.Size(34, 17);
      rotationValueLabel.TabIndex = 79;
      rotationValueLabel.Text = Resources3.StringTable.GetString2(401172);
      // 
      // lineIntervalValueLabel
      // 
      lineIntervalValueLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)134));
      lineIntervalValueLabel.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
      lineIntervalValueLabel.Location = new System.Drawing.Point(273, 457);
      lineIntervalValueLabel.Name = Resources3.StringTable.GetString2(401184);
      lineIntervalValueLabel.Size = new System.Drawing.Size(34, 17);
      lineIntervalValueLabel.TabIndex = 79;
      lineIntervalValueLabel.Text = Resources3.StringTable.GetString2(401214);
      // 
      // intervalValueLabel
      // 
      intervalValueLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)134));
      intervalValueLabel.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
      intervalValueLabel.Location = new System.Drawing.Point(273, 433);
      intervalValueLabel.Name = Resources3.StringTable.GetString2(401226);
      intervalValueLabel.Size = new System.Drawing.Size(34, 17);
      intervalValueLabel.TabIndex = 79;
      intervalValueLabel.Text = Resources3.StringTable.GetString2(401214);
      // 
      // arrangeComboBox
      // 
      arrangeComboBox.BackColor = System.Drawing.Color.White;
      arrangeComboBox.SetTag(null);
      arrangeComboBox.HoverBorderColor = System.Drawing.Color.Red;
      arrangeComboBox.BorderColor = System.Drawing.Color.LightGray;
      arrangeComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
      arrangeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      arrangeComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      arrangeComboBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F);
      arrangeComboBox.ForeColor = System.Drawing.Color.Black;
      arrangeComboBox.FormattingEnabled = true;
      arrangeComboBox.SetArrowColor(System.Drawing.Color.Black);
      arrangeComboBox.SetItemHeight(15);
      arrangeComboBox.Location = new System.Drawing.Point(77, 380);
      arrangeComboBox.MaxDropDownItems = 12;
      arrangeComboBox.Name = Resources3.StringTable.GetString2(401256);
      arrangeComboBox.SetHighlightColor(System.Drawing.Color.FromArgb(234, 234, 234));
      arrangeComboBox.Size = new System.Drawing.Size(238, 21);
      arrangeComboBox.TabIndex = 80;
      arrangeComboBox.SelectedIndexChanged += OnArrangeChanged;
      // 
      // positionCaptionLabel
      // 
      positionCaptionLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)134));
      positionCaptionLabel.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
      positionCaptionLabel.Location = new System.Drawing.Point(29, 94);
      positionCaptionLabel.Name = Resources3.StringTable.GetString2(142686);
      positionCaptionLabel.Size = new System.Drawing.Size(48, 17);
      positionCaptionLabel.TabIndex = 79;
      positionCaptionLabel.Text = Resources3.StringTable.GetString2(401286);
      positionCaptionLabel.MouseDoubleClick += OnPositionCaptionDoubleClick;
      // 
      // lineIntervalCaptionLabel
      // 
      lineIntervalCaptionLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)134));
      lineIntervalCaptionLabel.ForeColor = System.Drawing.Color.FromArgb(18, 18, 18);
      lineIntervalCaptionLabel.Location = new System.Drawing.Point(29, 458);
      lineIntervalCaptionLabel.Name = Resources3.StringTable.GetString2(401298);
      lineIntervalCaptionLabel.Size = new System.Drawing.Size(72, 17);
      lineIntervalCaptionLabel.TabIndex = 79;
      lineIntervalCaptionLabel.Text = Resources3.StringTable.GetString2(401322);
      lineIntervalCaptionLabel.MouseDoubleClick += OnSizeCaptionDoubleClick;
      // 
      // intervalCaptionLabel
      // 
      intervalCaptionLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)134));
      intervalCaptionLabel.ForeColor = System.Drawing.Color.FromArgb(18, 18, 18);
      intervalCaptionLabel.Location = new System.Drawing.Point(29, 433);
      intervalCaptionLabel.Name = Resources3.StringTable.GetString2(401338);
      intervalCaptionLabel.Size = new System.Drawing.Size(72, 17);
      intervalCaptionLabel.TabIndex = 79;
      intervalCaptionLabel.Text = Resources3.StringTable.GetString2(401362);
      intervalCaptionLabel.MouseDoubleClick += OnSizeCaptionDoubleClick;
      // 
      // lineCountCaptionLabel
      // 
      lineCountCaptionLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)134));
      lineCountCaptionLabel.ForeColor = System.Drawing.Color.FromArgb(18, 18, 18);
      lineCountCaptionLabel.Location = new System.Drawing.Point(29, 408);
      lineCountCaptionLabel.Name = Resources3.StringTable.GetString2(401378);
      lineCountCaptionLabel.Size = new System.Drawing.Size(72, 17);
      lineCountCaptionLabel.TabIndex = 79;
      lineCountCaptionLabel.Text = Resources3.StringTable.GetString2(401406);
      lineCountCaptionLabel.MouseDoubleClick += OnSizeCaptionDoubleClick;
      // 
      // arrangeCaptionLabel
      // 
      arrangeCaptionLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)134));
      arrangeCaptionLabel.ForeColor = System.Drawing.Color.FromArgb(18, 18, 18);
      arrangeCaptionLabel.Location = new System.Drawing.Point(31, 382);
      arrangeCaptionLabel.Name = Resources3.StringTable.GetString2(401422);
      arrangeCaptionLabel.Size = new System.Drawing.Size(48, 17);
      arrangeCaptionLabel.TabIndex = 79;
      arrangeCaptionLabel.Text = Resources3.StringTable.GetString2(401456);
      arrangeCaptionLabel.MouseDoubleClick += OnSizeCaptionDoubleClick;
      // 
      // moveToCaptionLabel
      // 
      moveToCaptionLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F);
      moveToCaptionLabel.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
      moveToCaptionLabel.Location = new System.Drawing.Point(30, 284);
      moveToCaptionLabel.Name = Resources3.StringTable.GetString2(142652);
      moveToCaptionLabel.Size = new System.Drawing.Size(48, 17);
      moveToCaptionLabel.TabIndex = 79;
      moveToCaptionLabel.Text = Resources3.StringTable.GetString2(401468);
      moveToCaptionLabel.MouseDoubleClick += OnSizeCaptionDoubleClick;
      // 
      // flipCaptionLabel
      // 
      flipCaptionLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F);
      flipCaptionLabel.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
      flipCaptionLabel.Location = new System.Drawing.Point(30, 251);
      flipCaptionLabel.Name = Resources3.StringTable.GetString2(143750);
      flipCaptionLabel.Size = new System.Drawing.Size(48, 17);
      flipCaptionLabel.TabIndex = 79;
      flipCaptionLabel.Text = Resources3.StringTable.GetString2(401480);
      flipCaptionLabel.MouseDoubleClick += OnSizeCaptionDoubleClick;
      // 
      // sizeCaptionLabel
      // 
      sizeCaptionLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)134));
      sizeCaptionLabel.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
      sizeCaptionLabel.Location = new System.Drawing.Point(29, 123);
      sizeCaptionLabel.Name = Resources3.StringTable.GetString2(142720);
      sizeCaptionLabel.Size = new System.Drawing.Size(48, 17);
      sizeCaptionLabel.TabIndex = 79;
      sizeCaptionLabel.Text = Resources3.StringTable.GetString2(401492);
      sizeCaptionLabel.MouseDoubleClick += OnSizeCaptionDoubleClick;
      // 
      // ShapeAlignForm
      // 
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      BackgroundImage = (System.Drawing.Image)resources.GetObject(Resources3.StringTable.GetString2(182708));
      ButtonTopMargin = 1;
      ClientSize = new System.Drawing.Size(343, 532);
      Controls.Add(mainPanel);
      Location = new System.Drawing.Point(0, 0);
      Name = Resources3.StringTable.GetString2(401504);
      Text = Resources3.StringTable.GetString2(158396);
      Load += OnFormLoad;
      Controls.SetChildIndex(mainPanel, 0);
      mainPanel.ResumeLayout(false);
      mainPanel.PerformLayout();
      ResumeLayout(false);

    }

    /// <summary>
    /// Keeps its own list of Office shape objects and reports values for the whole group. Getters
    /// that report one value return it only when all shapes agree within 0.00001. Setters write the
    /// same value to every shape, and all but LockAspectRatio ignore shapes that reject it. Every
    /// reader uses shapes[0], so an empty group throws.
    /// </summary>
    private class ShapeGroup
    {
      /// <summary>
      /// Filled once by a constructor. Later changes to PowerPoint's selection show up only in a
      /// new ShapeGroup.
      /// </summary>
      public System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape> shapes;

      /// <summary>
      /// Each constructor copies the source's shapes into a new list in enumeration order. The List
      /// overload copies too, so later changes to the passed list do not affect the group.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public ShapeGroup(Microsoft.Office.Interop.PowerPoint.ShapeRange source)
      {
        shapes = new System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape>();
        foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in source)
        {
          shapes.Add(shape);
        }
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public ShapeGroup(Microsoft.Office.Interop.PowerPoint.Shapes source)
      {
        shapes = new System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape>();
        foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in source)
        {
          shapes.Add(shape);
        }
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public ShapeGroup(System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape> source)
      {
        shapes = new System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape>();
        foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in source)
        {
          shapes.Add(shape);
        }
      }

      /// <summary>
      /// True when every shape's horizontal centre, Left plus half Width, matches the first shape's
      /// within 0.00001.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public bool AllCentersXAligned()
      {
        float first = shapes[0].Left + shapes[0].Width / 2;
        foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes)
        {
          if (!global::Layout.GeometryHelper.FloatApproxEqual(shape.Left + shape.Width / 2, first, 0.00001f))
          {
            return false;
          }
        }
        return true;
      }

      /// <summary>
      /// Returns the shared horizontal centre, or -1 when the centres differ. Since -1 can also be
      /// a real centre, RefreshValues checks AllCentersXAligned before reading it.
      /// </summary>
      public float CenterX
      {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
          float first = shapes[0].Left + shapes[0].Width / 2;
          bool aligned = true;
          foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes)
          {
            if (!global::Layout.GeometryHelper.FloatApproxEqual(shape.Left + shape.Width / 2, first, 0.00001f))
            {
              aligned = false;
              break;
            }
          }
          return !aligned ? -1 : first;
        }
        // Sets each shape's Left so its centre lands on the value; each width stays as it is.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
          foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes)
          {
            try
            {
              shape.Left = value - shape.Width / 2;
            }
            catch
            {
            }
          }
        }
      }

      /// <summary>
      /// Largest Left plus half Width among the shapes, starting from the first shape.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public float MaxCenterX()
      {
        float result = shapes[0].Left + shapes[0].Width / 2;
        foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes)
        {
          if (shape.Left + shape.Width / 2 > result)
          {
            result = shape.Left + shape.Width / 2;
          }
        }
        return result;
      }
      /// <summary>
      /// Smallest Left plus half Width among the shapes.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public float MinCenterX()
      {
        float result = shapes[0].Left + shapes[0].Width / 2;
        foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes)
        {
          if (shape.Left + shape.Width / 2 < result)
          {
            result = shape.Left + shape.Width / 2;
          }
        }
        return result;
      }


      /// <summary>
      /// Vertical form of AllCentersXAligned, using Top plus half Height.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public bool AllCentersYAligned()
      {
        float first = shapes[0].Top + shapes[0].Height / 2;
        foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes)
        {
          if (!global::Layout.GeometryHelper.FloatApproxEqual(shape.Top + shape.Height / 2, first, 0.00001f))
          {
            return false;
          }
        }
        return true;
      }

      /// <summary>
      /// Shared vertical centre, or -1 when the centres differ, as in CenterX.
      /// </summary>
      public float CenterY
      {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
          float first = shapes[0].Top + shapes[0].Height / 2;
          bool aligned = true;
          foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes)
          {
            if (!global::Layout.GeometryHelper.FloatApproxEqual(shape.Top + shape.Height / 2, first, 0.00001f))
            {
              aligned = false;
              break;
            }
          }
          return !aligned ? -1 : first;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
          foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes)
          {
            try
            {
              shape.Top = value - shape.Height / 2;
            }
            catch
            {
            }
          }
        }
      }

      /// <summary>
      /// Largest vertical centre among the shapes.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public float MaxCenterY()
      {
        float result = shapes[0].Top + shapes[0].Height / 2;
        foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes)
        {
          if (shape.Top + shape.Height / 2 > result)
          {
            result = shape.Top + shape.Height / 2;
          }
        }
        return result;
      }
      /// <summary>
      /// Smallest vertical centre among the shapes.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public float MinCenterY()
      {
        float result = shapes[0].Top + shapes[0].Height / 2;
        foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes)
        {
          if (shape.Top + shape.Height / 2 < result)
          {
            result = shape.Top + shape.Height / 2;
          }
        }
        return result;
      }


      /// <summary>
      /// True when every width matches the first within 0.00001.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public bool AllWidthsEqual()
      {
        float first = shapes[0].Width;
        foreach (var shape in shapes)
        {
          if (!global::Layout.GeometryHelper.FloatApproxEqual(shape.Width, first, 0.00001f))
          {
            return false;
          }
        }
        return true;
      }

      /// <summary>
      /// Shared width, or -1 when widths differ. The setter assigns each shape on its own, so
      /// shapes with a locked aspect ratio also change height.
      /// </summary>
      public float Width
      {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
          float first = shapes[0].Width;
          bool equal = true;
          foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes)
          {
            if (!global::Layout.GeometryHelper.FloatApproxEqual(shape.Width, first, 0.00001f))
            {
              equal = false;
              break;
            }
          }
          return !equal ? -1 : first;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {

          foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes)
          {
            try
            {
              shape.Width = value;
            }
            catch
            {
            }
          }
        }
      }
      /// <summary>
      /// Largest width, found by a linear scan that starts from the first shape.
      /// </summary>
      public float MaxWidth
      {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
          float result = shapes[0].Width;
          foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes)
          {
            if (shape.Width > result)
            {
              result = shape.Width;
            }
          }
          return result;
        }
      }

      /// <summary>
      /// Smallest width among the shapes.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public float MinWidth()
      {
        float result = shapes[0].Width;
        foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes)
        {
          if (shape.Width < result)
          {
            result = shape.Width;
          }
        }
        return result;
      }

      /// <summary>
      /// True when every height matches the first within 0.00001.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public bool AllHeightsEqual()
      {
        float first = shapes[0].Height;
        foreach (var shape in shapes)
        {
          if (!global::Layout.GeometryHelper.FloatApproxEqual(shape.Height, first, 0.00001f))
          {
            return false;
          }
        }
        return true;
      }
      /// <summary>
      /// Shared height, or -1 when heights differ, checked here with Enumerable.All.
      /// </summary>
      public float Height
      {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
          var first = shapes[0].Height;
          if (!shapes.All((shape) =>
              global::Layout.GeometryHelper.FloatApproxEqual(shape.Height, first, 0.00001f)))
          {
            return -1;
          }
          return first;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
          foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes)
          {
            try
            {
              shape.Height = value;
            }
            catch
            {
            }
          }
        }
      }
      /// <summary>
      /// Enumerable.Max throws InvalidOperationException on an empty list, like the index-based
      /// members.
      /// </summary>
      public float MaxHeight
      {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
          return shapes.Max(shape => shape.Height);
        }
      }

      /// <summary>
      /// Smallest height, via Enumerable.Min.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public float MinHeight()
      {
        return shapes.Min(shape => shape.Height);
      }

      /// <summary>
      /// True when every rotation matches the first within 0.00001.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public bool AllRotationsEqual()
      {
        var rotate = shapes[0].Rotation;
        var matchesRotation = new System.Func<Microsoft.Office.Interop.PowerPoint.Shape, bool>((sp) => global::Layout.GeometryHelper.FloatApproxEqual(sp.Rotation, rotate, 0.00001f));
        return shapes.All(matchesRotation);
      }
      /// <summary>
      /// Returns 0, not -1, when rotations differ, so a mixed group reads as unrotated. The setter
      /// applies one rotation to every shape.
      /// </summary>
      public float Rotation
      {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
          var rotate = shapes[0].Rotation;
          var matchesRotation = new System.Func<Microsoft.Office.Interop.PowerPoint.Shape, bool>((sp) => global::Layout.GeometryHelper.FloatApproxEqual(sp.Rotation, rotate, 0.00001f));

          if (!shapes.All(matchesRotation))
          {
            return 0;
          }
          return rotate;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
          foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes)
          {
            try
            {
              shape.Rotation = value;
            }
            catch
            {
            }
          }
        }
      }

      /// <summary>
      /// Starts from the first shape's state and becomes msoTriStateMixed at the first shape that
      /// disagrees. The setter writes the value to every shape.
      /// </summary>
      public Microsoft.Office.Core.MsoTriState LockAspectRatio
      {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
          Microsoft.Office.Core.MsoTriState state = shapes[0].LockAspectRatio;
          foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes)
          {
            if (shape.LockAspectRatio != state)
            {
              state = Microsoft.Office.Core.MsoTriState.msoTriStateMixed;
              break;
            }
          }
          return state;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
          foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes)
          {
            shape.LockAspectRatio = value;
          }
        }
      }

      /// <summary>
      /// If any name differs from the first, returns a format string filled with the shape count.
      /// Otherwise the common name is passed through the translator.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public string GetDisplayName()
      {
        string name = shapes[0].Name;
        foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes)
        {
          if (shape.Name != name)
          {
            name = string.Format(Resources3.StringTable.GetString2(401554), shapes.Count);
            return name;
          }
        }
        return ShapeNameTranslation.Translator.GetInstance().TranslateText(Resources3.StringTable.GetString2(64452), name);
      }

      /// <summary>
      /// msoShapeTypeMixed when any shape's type differs from the first shape's type; otherwise the
      /// common type.
      /// </summary>
      public Microsoft.Office.Core.MsoShapeType Type
      {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
          Microsoft.Office.Core.MsoShapeType state = shapes[0].Type;
          if (shapes.Any((shape) => shape.Type != state))
          {
            state = Microsoft.Office.Core.MsoShapeType.msoShapeTypeMixed;
          }
          return state;
        }
      }
    }
    /// <summary>
    /// Pairs a shape with the z-position captured when the reversal started. Sorting uses this
    /// captured value, not the live position.
    /// </summary>
    private class ZOrderEntry : System.IComparable<ZOrderEntry>
    {
      public Microsoft.Office.Interop.PowerPoint.Shape shape;
      public int zOrderPosition;


      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public ZOrderEntry(Microsoft.Office.Interop.PowerPoint.Shape shape, int zOrderPosition)
      {
        this.shape = shape;
        this.zOrderPosition = zOrderPosition;
      }
      /// <summary>
      /// Orders entries by ascending captured position; a null other sorts before any entry.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public int CompareTo(ShapeAlignForm.ZOrderEntry other)
      {
        if (other == null)
        {
          return 1;
        }
        int result = zOrderPosition - other.zOrderPosition;
        if (result == 0)
        {
          result = zOrderPosition - other.zOrderPosition;
        }
        return result;
      }
    }
  }
}
