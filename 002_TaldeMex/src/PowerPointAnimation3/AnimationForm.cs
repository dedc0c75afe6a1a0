/*
 * A single shared tool window that adds or edits wipe and motion-path animations on the shapes
 * selected on the selected PowerPoint slide. The static constructor builds the only instance, and
 * GetInstance hands it out. The constructor fills the combo boxes; changing the batch action
 * refills the option list that the Apply handler later reads by index. The Apply handler branches
 * on the active tab page. The chain tab orders shapes by angle and plays their wipes one after
 * another. The batch tab adds wipes or rewrites existing wipe filters. The spread and path tabs
 * measure the other shapes against the last shape in the selection and start them together.
 */
namespace PowerPointAnimation3
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Windows.Forms;
    using App.Animation.Shared;
    using App.Common;
    using App.Controls;
    using App.Controls2;
    using Controls;
    using Controls2;
    using Dialogs3;
    using Labels;
    using Layout;
    using Microsoft.Office.Core;
    using Microsoft.Office.Interop.PowerPoint;
    using MotionPathEditing;
    using OfficeFeatures;
    using PowerPointTools2;
    using SyvoMex;
    using SyvoMex.QuickControl;
    using Resources3;
    using ShapeArrangement;
    using StyledTabControls;
    using TabSlideCore;
    using Shape = Microsoft.Office.Interop.PowerPoint.Shape;

    /// <summary>
    /// The exit button either closes this form or only hides it, depending on CanClose. tabSlide
    /// animates page switches of tabControlMain.
    /// </summary>
    internal class AnimationForm : TitleBarForm
    {
        /// <summary>
        /// Wraps tabControlMain, so it can only be built after InitializeComponent has created that
        /// control.
        /// </summary>
        private TabSlideBase tabSlide;
        /// <summary>
        /// Assigned once by the static constructor and never reassigned, so every GetInstance call
        /// returns the same form object.
        /// </summary>
        private static readonly AnimationForm instance;

        /// <summary>
        /// Returns the shared form. The first touch of the class runs the static constructor, which
        /// builds the form, so the first call also pays for creating all controls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static AnimationForm GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// The order of the steps matters here. Controls must exist before TabSlideBase and the
        /// combo setup use them, and CanClose decides how the exit button behaves.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AnimationForm()
        {
            InitializeComponent();
            // Must follow InitializeComponent; before it runs, tabControlMain is still null.
            tabSlide = new TabSlideBase(tabControlMain);
            // Passes the effect style and two numeric settings to the tab helper as given; their
            // meaning lives in TabSlideBase.
            tabSlide.SetEffect(TabSlideEffectStyle.FLEW_INTO, 200, 60);
            tabSlide.SetAnimating(true);
            // Selecting index 0 in comboBatchAction raises its SelectedIndexChanged handler, which
            // InitializeComponent has already wired, so comboBatchOption is filled here too.
            InitializeComboItems();
            // Keeps the tool window above other windows while the user works in the presentation.
            this.TopMost = true;
            // With CanClose true, the exit button ends and closes the form rather than hiding it.
            CanClose = true;
        }

        /// <summary>
        /// The exit handler tells listeners the form is finished before the base handler runs, or
        /// only hides the window when closing is not allowed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void buttonExit_Click(object sender, EventArgs e)
        {
            if (CanClose)
            {
                // Raised before base.buttonExit_Click so listeners still see a live form.
                RaiseTerminated();
                base.buttonExit_Click(sender, e);
            }
            else
            {
                // Hiding keeps the shared instance and its control state for the next time it is
                // shown.
                HideWindow();
            }
        }

        /// <summary>
        /// Fills both combo boxes in a fixed order. The Apply handler and the batch-action handler
        /// branch on the positions of these items, so reordering them changes behaviour.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComboItems()
        {
            // Cleared first so that a second call does not duplicate the items.
            comboBatchAction.Items.Clear();
            // These six entries are batch actions 0 to 5, matched by index in buttonApply_Click.
            comboBatchAction.Items.Add(StringTable.GetString2(387638));
            comboBatchAction.Items.Add(StringTable.GetString2(387650));
            comboBatchAction.Items.Add(StringTable.GetString2(387666));
            comboBatchAction.Items.Add(StringTable.GetString2(387684));
            comboBatchAction.Items.Add(StringTable.GetString2(387700));
            comboBatchAction.Items.Add(StringTable.GetString2(387716));
            // Moving from -1 to 0 raises SelectedIndexChanged, which fills comboBatchOption for
            // action 0.
            comboBatchAction.SelectedIndex = 0;
            comboPathMode.Items.Clear();
            // The three path modes; SelectedIndex is passed straight to
            // MotionPathEditor.BuildRelativePath as its mode argument.
            comboPathMode.Items.Add(StringTable.GetString2(387732));
            comboPathMode.Items.Add(StringTable.GetString2(387750));
            comboPathMode.Items.Add(StringTable.GetString2(387768));
            comboPathMode.SelectedIndex = 0;
        }

        /// <summary>
        /// Rebuilds comboBatchOption for the chosen batch action and relabels it. Every branch adds
        /// at least one item, so selecting index 0 at the end is always valid.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void comboBatchAction_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cleared each time so options from the previous action never remain.
            comboBatchOption.Items.Clear();
            // Action 0 offers two options. In Apply, option 1 gives random directions, and any
            // other index chooses directions from each shape's orientation.
            if (comboBatchAction.SelectedIndex == 0)
            {
                comboBatchOption.Enabled = true;
                comboBatchOption.Items.Add(StringTable.GetString2(387786));
                comboBatchOption.Items.Add(StringTable.GetString2(387804));
                labelBatchOption.Text = StringTable.GetString2(387816);
            }
            else if (comboBatchAction.SelectedIndex == 2)
            {
                comboBatchOption.Items.Add(StringTable.GetString2(55938));
                comboBatchOption.Enabled = false;
            }
            else if (comboBatchAction.SelectedIndex == 4)
            {
                comboBatchOption.Enabled = true;
                comboBatchOption.Items.Add(StringTable.GetString2(387828));
                comboBatchOption.Items.Add(StringTable.GetString2(387840));
                comboBatchOption.Items.Add(StringTable.GetString2(387856));
                labelBatchOption.Text = StringTable.GetString2(387872);
            }
            else
            {
                comboBatchOption.Enabled = true;
                comboBatchOption.Items.Add(StringTable.GetString2(387884));
                comboBatchOption.Items.Add(StringTable.GetString2(387896));
                comboBatchOption.Items.Add(StringTable.GetString2(387908));
                comboBatchOption.Items.Add(StringTable.GetString2(387920));
                labelBatchOption.Text = StringTable.GetString2(387932);
            }
            // Re-selects the first option after the refill, because Clear leaves no selection.
            comboBatchOption.SelectedIndex = 0;
        }

        /// <summary>
        /// Builds effects on the first selected slide for the shapes in the current selection. It
        /// branches on the active tab page, then runs one shared command at the end. Any exception
        /// ends the run silently through the empty catch, and effects added before the exception
        /// stay on the slide.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void buttonApply_Click(object sender, EventArgs e)
        {
            try
            {
                // Both a slide and a shape selection are required; otherwise the warning message
                // at the bottom is shown instead.
                if (PowerPointHelpers.HasSelectedSlides(null) && PowerPointHelpers.HasSelectedShapes(null))
                {
                    // Where the running PowerPoint supports it, a new undo entry is opened first,
                    // so the effects added below can be undone together.
                    if (FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.StartNewUndoEntry))
                    {
                        PowerPointHelpers.GetPowerPointApp().StartNewUndoEntry();
                    }

                    var shapes = PowerPointHelpers.GetSelectedShapeRange();
                    // Interop collections are 1-based, so [1] is the first selected slide.
                    var slide = PowerPointHelpers.GetSelectedSlides()[1];

                    ShapeArranger.TagShapeRangeNames(shapes);

                    // previousShape and previousDirection carry state from one loop pass to the
                    // next in the chain branch and in the orientation branch of batch action 0.
                    Shape previousShape = null;
                    MsoAnimDirection previousDirection = MsoAnimDirection.msoAnimDirectionTop;
                    // Chain: each shape's angle around the centre of the selection decides the
                    // play order, and each wipe direction follows from where a shape sits relative
                    // to the one before it.
                    if (tabPageChain == tabControlMain.SelectedTab)
                    {
                        // Angles are measured from the centre of the whole range and normalised by
                        // ToStandardAngle before sorting.
                        var center = GeometryHelper.GetShapeRangeCenter(shapes);
                        var angles = new Dictionary<Shape, double>();
                        for (int i = 1; i <= shapes.Count; i++)
                        {
                            angles.Add(shapes[i], GeometryHelper.ToStandardAngle(GeometryHelper.GetAngleToShape(center, shapes[i])));
                        }

                        var ordered = new Dictionary<Shape, double>();
                        // The start angle is parsed from the control's text, not from a numeric
                        // value property.
                        var startAngle = Convert.ToSingle(numericStartAngle.Text);
                        var sorted = default(IOrderedEnumerable<KeyValuePair<Shape, double>>);

                        // Clockwise sorts angles ascending; counter-clockwise sorts them
                        // descending.
                        if (!radioClockwise.Checked)
                        {
                            sorted = angles.OrderByDescending(item => item.Value);
                        }
                        else
                        {
                            sorted = angles.OrderBy(item => item.Value);
                        }

                        // A start angle of 0 or 360 (within 0.00001) takes the angles dictionary
                        // as it is. In that case the sorted sequence is not used, and the effects
                        // follow the order in which shapes were added from the range.
                        if (GeometryHelper.FloatApproxEqual(startAngle, 0f, 0.00001f) || (GeometryHelper.FloatApproxEqual(startAngle, 360f, 0.00001f)))
                        {
                            ordered = angles;
                        }
                        else
                        {
                            // Rotates the sorted list so it begins at the start angle. Clockwise
                            // example: angles 30, 100, 200 and 300 with a start of 150. This first
                            // loop skips 30 and 100, then adds 200 and 300.
                            var started = false;
                            foreach (var pair in sorted)
                            {
                                if (!started)
                                {
                                    if (!(radioClockwise.Checked ? pair.Value >= startAngle : pair.Value <= startAngle))
                                    {
                                        continue;
                                    }
                                }

                                started = true;
                                ordered.Add(pair.Key, pair.Value);
                            }

                            // Adds the entries that lie before the start angle, from the head of
                            // the same sorted order. It stops at the first entry on the start
                            // side. In the example it adds 30 and 100, then breaks at 200, giving
                            // 200, 300, 30, 100.
                            foreach (var remaining in sorted)
                            {
                                if (!(radioClockwise.Checked ? remaining.Value < startAngle : remaining.Value > startAngle))
                                {
                                    break;
                                }

                                ordered.Add(remaining.Key, remaining.Value);
                            }
                        }

                        // The first shape plays on click. Every later one plays after the previous
                        // one and takes its direction from its offset to that shape. Each wipe
                        // lasts 0.2 seconds.
                        foreach (var entry in ordered)
                        {
                            var shape = entry.Key;

                            // Index -1 appends the wipe to the end of the slide's main sequence.
                            var effect = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectWipe, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                            // On the first pass firstShape is this same shape, so both offsets are
                            // 0. The branch then gives Right for a shape wider than it is tall,
                            // and Bottom otherwise.
                            if (previousShape == null)
                            {
                                var points = new List<PointF>();
                                ShapeArranger.GetInstance().Get_Points_StraightAndCurve(shape, 0, 0, ref points, false);

                                var bounds = new RectangleF();
                                GeometryHelper.GetPointsBounds(points, ref bounds);

                                // Each size is passed through a format string from the string
                                // table, parsed back as float and widened to double, so
                                // comparisons use the formatted value.
                                double width = Convert.ToSingle(String.Format(StringTable.GetString2(78186), Math.Abs(bounds.Left - bounds.Right)));
                                double height = Convert.ToSingle(String.Format(StringTable.GetString2(78186), Math.Abs(bounds.Top - bounds.Bottom)));

                                var firstShape = ordered.ElementAt(0).Key;
                                double offsetX = Convert.ToSingle(String.Format(StringTable.GetString2(78186), firstShape.Left - shape.Left));
                                double offsetY = Convert.ToSingle(String.Format(StringTable.GetString2(78186), firstShape.Top - shape.Top));

                                // Comparing the bounds of the shape's outline points picks a
                                // horizontal wipe for wide shapes and a vertical wipe for tall
                                // ones.
                                if (width > height)
                                {
                                    if (offsetX > 1)
                                    {
                                        effect.EffectParameters.Direction = MsoAnimDirection.msoAnimDirectionLeft;
                                    }
                                    else
                                    {
                                        effect.EffectParameters.Direction = MsoAnimDirection.msoAnimDirectionRight;
                                    }
                                }
                                else if (offsetY > 1)
                                {
                                    effect.EffectParameters.Direction = MsoAnimDirection.msoAnimDirectionTop;
                                }
                                else
                                {
                                    effect.EffectParameters.Direction = MsoAnimDirection.msoAnimDirectionBottom;
                                }
                            }
                            else
                            {
                                // Later links wait for the previous effect to finish, so the chain
                                // plays from one click.
                                effect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
                                // Offsets are measured between the top-left corners of this shape
                                // and the previous one, in slide points.
                                double deltaX = Convert.ToSingle(String.Format(StringTable.GetString2(78186), shape.Left - previousShape.Left));
                                double deltaY = Convert.ToSingle(String.Format(StringTable.GetString2(78186), shape.Top - previousShape.Top));

                                // Movement of more than 1 point on only one axis picks the
                                // matching side. Example: previous at (100, 100) and this shape at
                                // (100.5, 150) give deltaX 0.5 and deltaY 50, so the result is
                                // Top.
                                if (Math.Abs(deltaX) < 1 && Math.Abs(deltaY) > 1)
                                {
                                    if (deltaY > 1)
                                    {
                                        effect.EffectParameters.Direction = MsoAnimDirection.msoAnimDirectionTop;
                                    }
                                    else
                                    {
                                        effect.EffectParameters.Direction = MsoAnimDirection.msoAnimDirectionBottom;
                                    }
                                }
                                else if (Math.Abs(deltaX) > 1 && Math.Abs(deltaY) < 1)
                                {
                                    if (deltaX > 1)
                                    {
                                        effect.EffectParameters.Direction = MsoAnimDirection.msoAnimDirectionLeft;
                                    }
                                    else
                                    {
                                        effect.EffectParameters.Direction = MsoAnimDirection.msoAnimDirectionRight;
                                    }
                                }
                                else if (Math.Abs(deltaX) > 1 && Math.Abs(deltaY) > 1)
                                {
                                    var shapePoints = new List<PointF>();
                                    ShapeArranger.GetInstance().Get_Points_StraightAndCurve(shape, 0, 0, ref shapePoints, false);

                                    var shapeBounds = new RectangleF();
                                    GeometryHelper.GetPointsBounds(shapePoints, ref shapeBounds);

                                    double shapeWidth = Convert.ToSingle(String.Format(StringTable.GetString2(78186), Math.Abs(shapeBounds.Left - shapeBounds.Right)));
                                    double shapeHeight = Convert.ToSingle(String.Format(StringTable.GetString2(78186), Math.Abs(shapeBounds.Top - shapeBounds.Bottom)));

                                    if (deltaY < -1)
                                    {
                                        if (shapeWidth > shapeHeight)
                                        {
                                            if (deltaX < -1)
                                            {
                                                effect.EffectParameters.Direction = MsoAnimDirection.msoAnimDirectionRight;
                                            }
                                            else
                                            {
                                                effect.EffectParameters.Direction = MsoAnimDirection.msoAnimDirectionLeft;
                                            }
                                        }
                                        else
                                        {
                                            effect.EffectParameters.Direction = MsoAnimDirection.msoAnimDirectionBottom;
                                        }
                                    }
                                    else
                                    {
                                        if (shapeWidth > shapeHeight)
                                        {
                                            if (deltaX < -1)
                                            {
                                                effect.EffectParameters.Direction = MsoAnimDirection.msoAnimDirectionRight;
                                            }
                                            else
                                            {
                                                effect.EffectParameters.Direction = MsoAnimDirection.msoAnimDirectionLeft;
                                            }
                                        }
                                        else
                                        {
                                            effect.EffectParameters.Direction = MsoAnimDirection.msoAnimDirectionTop;
                                        }
                                    }
                                }
                                else
                                {
                                    effect.EffectParameters.Direction = previousDirection;
                                }
                            }

                            // Read back from the effect so the next pass can fall back to it.
                            previousDirection = effect.EffectParameters.Direction;
                            previousShape = shape;
                            effect.Timing.Duration = 0.2f;
                            // The same loop builds entrance or exit wipes, depending on
                            // radioChainExit.
                            effect.Exit = radioChainExit.Checked ? MsoTriState.msoTrue : MsoTriState.msoFalse;
                        }
                    }
                    else if (tabPageBatch == tabControlMain.SelectedTab)
                    {
                        if (comboBatchAction.SelectedIndex == 0)
                        {
                            if (comboBatchOption.SelectedIndex == 1)
                            {
                                // The seed is the hash code of a new provider object; no random
                                // bytes are read from the provider.
                                int seed = new RNGCryptoServiceProvider().GetHashCode();
                                var random = new Random(seed);

                                foreach (Shape shape in shapes)
                                {
                                    var effect = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectWipe, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                                    // random.Next(4) returns 0 to 3, so each index of this
                                    // four-entry array can be picked.
                                    MsoAnimDirection[] directions = { MsoAnimDirection.msoAnimDirectionRight, MsoAnimDirection.msoAnimDirectionLeft, MsoAnimDirection.msoAnimDirectionUp, MsoAnimDirection.msoAnimDirectionDown };
                                    effect.EffectParameters.Direction = directions[random.Next(4)];
                                    effect.Exit = radioBatchExit.Checked ? MsoTriState.msoTrue : MsoTriState.msoFalse;
                                }
                            }
                            else
                            {
                                // Orientation codes: 0 when width and height are equal within
                                // 0.000001, 1 when wider, -1 when taller. A shape whose outline
                                // yields no points gets no code and therefore no effect.
                                var orientations = new Dictionary<Shape, int>();
                                foreach (Shape shape in shapes)
                                {
                                    var points = new List<PointF>();
                                    ShapeArranger.GetInstance().Get_Points_StraightAndCurve(shape, 0, 0, ref points, false);

                                    if (points.Count != 0)
                                    {
                                        var bounds = new RectangleF();
                                        GeometryHelper.GetPointsBounds(points, ref bounds);

                                        double width = Convert.ToSingle(String.Format(StringTable.GetString2(78186), Math.Abs(bounds.Left - bounds.Right)));
                                        double height = Convert.ToSingle(String.Format(StringTable.GetString2(78186), Math.Abs(bounds.Top - bounds.Bottom)));

                                        if (Math.Abs(width - height) < 0.000001)
                                        {
                                            orientations.Add(shape, 0);
                                        }
                                        else if (width > height)
                                        {
                                            orientations.Add(shape, 1);
                                        }
                                        else
                                        {
                                            orientations.Add(shape, -1);
                                        }
                                    }
                                }

                                foreach (var entry in orientations)
                                {
                                    var effect = slide.TimeLine.MainSequence.AddEffect(entry.Key, MsoAnimEffect.msoAnimEffectWipe, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                                    // Near-square shapes: the first entry wipes Left. Later ones
                                    // use offsets to the previous entry, with the same vertical
                                    // and horizontal rules as the chain tab. A diagonal offset
                                    // gives Top when the shape lies above the previous one and
                                    // Left otherwise.
                                    if (entry.Value == 0)
                                    {
                                        if (previousShape == null)
                                        {
                                            effect.EffectParameters.Direction = MsoAnimDirection.msoAnimDirectionLeft;
                                        }
                                        else
                                        {
                                            double deltaX = Convert.ToSingle(String.Format(StringTable.GetString2(78186), entry.Key.Left - previousShape.Left));
                                            double deltaY = Convert.ToSingle(String.Format(StringTable.GetString2(78186), entry.Key.Top - previousShape.Top));

                                            if (Math.Abs(deltaX) < 1 && Math.Abs(deltaY) > 1)
                                            {
                                                if (deltaY > 1)
                                                {
                                                    effect.EffectParameters.Direction = MsoAnimDirection.msoAnimDirectionTop;
                                                }
                                                else
                                                {
                                                    effect.EffectParameters.Direction = MsoAnimDirection.msoAnimDirectionBottom;
                                                }
                                            }
                                            else if (Math.Abs(deltaX) > 1 && Math.Abs(deltaY) < 1)
                                            {
                                                if (deltaX > 1)
                                                {
                                                    effect.EffectParameters.Direction = MsoAnimDirection.msoAnimDirectionLeft;
                                                }
                                                else
                                                {
                                                    effect.EffectParameters.Direction = MsoAnimDirection.msoAnimDirectionRight;
                                                }
                                            }
                                            else if (Math.Abs(deltaX) > 1 && Math.Abs(deltaY) > 1)
                                            {
                                                if (deltaY < -1)
                                                {
                                                    effect.EffectParameters.Direction = MsoAnimDirection.msoAnimDirectionTop;
                                                }
                                                else
                                                {
                                                    effect.EffectParameters.Direction = MsoAnimDirection.msoAnimDirectionLeft;
                                                }
                                            }
                                            else
                                            {
                                                effect.EffectParameters.Direction = previousDirection;
                                            }
                                        }
                                    }
                                    else if (entry.Value == 1)
                                    {
                                        if (entry.Key.Rotation >= 90 && entry.Key.Rotation <= 270)
                                        {
                                            effect.EffectParameters.Direction = MsoAnimDirection.msoAnimDirectionRight;
                                        }
                                        else
                                        {
                                            effect.EffectParameters.Direction = MsoAnimDirection.msoAnimDirectionLeft;
                                        }
                                    }
                                    else
                                    {
                                        if (entry.Key.Rotation >= 180 && entry.Key.Rotation <= 360)
                                        {
                                            effect.EffectParameters.Direction = MsoAnimDirection.msoAnimDirectionBottom;
                                        }
                                        else
                                        {
                                            effect.EffectParameters.Direction = MsoAnimDirection.msoAnimDirectionTop;
                                        }
                                    }

                                    previousDirection = effect.EffectParameters.Direction;
                                    effect.Exit = radioBatchExit.Checked ? MsoTriState.msoTrue : MsoTriState.msoFalse;
                                    // Updated for every entry, not just near-square ones, so the
                                    // next square shape compares against whichever shape came just
                                    // before it.
                                    previousShape = entry.Key;
                                }
                            }
                        }
                        else if (comboBatchAction.SelectedIndex == 1)
                        {
                            foreach (Shape shape in shapes)
                            {
                                var effect = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectWipe, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                                if (comboBatchOption.SelectedIndex == 0)
                                {
                                    effect.EffectParameters.Direction = MsoAnimDirection.msoAnimDirectionLeft;
                                }
                                else if (comboBatchOption.SelectedIndex == 1)
                                {
                                    effect.EffectParameters.Direction = MsoAnimDirection.msoAnimDirectionRight;
                                }
                                else if (comboBatchOption.SelectedIndex == 2)
                                {
                                    effect.EffectParameters.Direction = MsoAnimDirection.msoAnimDirectionUp;
                                }
                                else if (comboBatchOption.SelectedIndex == 3)
                                {
                                    effect.EffectParameters.Direction = MsoAnimDirection.msoAnimDirectionDown;
                                }

                                effect.Exit = radioBatchExit.Checked ? MsoTriState.msoTrue : MsoTriState.msoFalse;
                            }
                        }
                        else if (comboBatchAction.SelectedIndex == 2)
                        {
                            // Action 2 scans every effect in the slide's main sequence, not only
                            // the selected shapes. It sets Reveal on each wipe filter behaviour
                            // from the entrance radio button.
                            foreach (Effect effect in slide.TimeLine.MainSequence)
                            {
                                foreach (AnimationBehavior behavior in effect.Behaviors)
                                {
                                    if (behavior.Type == MsoAnimType.msoAnimTypeFilter && behavior.FilterEffect.Type == MsoAnimFilterEffectType.msoAnimFilterEffectTypeWipe)
                                    {
                                        behavior.FilterEffect.Reveal = radioBatchEntrance.Checked ? MsoTriState.msoTrue : MsoTriState.msoFalse;
                                    }
                                }
                            }
                        }
                        else if (comboBatchAction.SelectedIndex == 3)
                        {
                            // Action 3 sets the same wipe side on every wipe filter in the main
                            // sequence; other behaviour types are left alone.
                            foreach (Effect effect in slide.TimeLine.MainSequence)
                            {
                                foreach (AnimationBehavior behavior in effect.Behaviors)
                                {
                                    if (behavior.Type == MsoAnimType.msoAnimTypeFilter && behavior.FilterEffect.Type == MsoAnimFilterEffectType.msoAnimFilterEffectTypeWipe)
                                    {
                                        if (comboBatchOption.SelectedIndex == 0)
                                        {
                                            behavior.FilterEffect.Subtype = MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeLeft;
                                        }
                                        else if (comboBatchOption.SelectedIndex == 1)
                                        {
                                            behavior.FilterEffect.Subtype = MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeRight;
                                        }
                                        else if (comboBatchOption.SelectedIndex == 2)
                                        {
                                            behavior.FilterEffect.Subtype = MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeUp;
                                        }
                                        else if (comboBatchOption.SelectedIndex == 3)
                                        {
                                            behavior.FilterEffect.Subtype = MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeDown;
                                        }
                                    }
                                }
                            }
                        }
                        else if (comboBatchAction.SelectedIndex == 4)
                        {
                            // Action 4 derives the new side from each wipe's current side.
                            // Example: with option 1, a wipe from Right becomes Down and one from
                            // Up becomes Right. Subtypes other than the four sides are not
                            // changed.
                            foreach (Effect effect in slide.TimeLine.MainSequence)
                            {
                                foreach (AnimationBehavior behavior in effect.Behaviors)
                                {
                                    if (behavior.Type == MsoAnimType.msoAnimTypeFilter && behavior.FilterEffect.Type == MsoAnimFilterEffectType.msoAnimFilterEffectTypeWipe)
                                    {
                                        if (behavior.FilterEffect.Subtype == MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeRight)
                                        {
                                            if (comboBatchOption.SelectedIndex == 0)
                                            {
                                                behavior.FilterEffect.Subtype = MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeLeft;
                                            }
                                            else if (comboBatchOption.SelectedIndex == 1)
                                            {
                                                behavior.FilterEffect.Subtype = MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeDown;
                                            }
                                            else
                                            {
                                                behavior.FilterEffect.Subtype = MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeUp;
                                            }
                                        }
                                        else if (behavior.FilterEffect.Subtype == MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeLeft)
                                        {
                                            if (comboBatchOption.SelectedIndex == 0)
                                            {
                                                behavior.FilterEffect.Subtype = MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeRight;
                                            }
                                            else if (comboBatchOption.SelectedIndex == 1)
                                            {
                                                behavior.FilterEffect.Subtype = MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeUp;
                                            }
                                            else
                                            {
                                                behavior.FilterEffect.Subtype = MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeDown;
                                            }
                                        }
                                        else if (behavior.FilterEffect.Subtype == MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeDown)
                                        {
                                            if (comboBatchOption.SelectedIndex == 0)
                                            {
                                                behavior.FilterEffect.Subtype = MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeUp;
                                            }
                                            else if (comboBatchOption.SelectedIndex == 1)
                                            {
                                                behavior.FilterEffect.Subtype = MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeLeft;
                                            }
                                            else
                                            {
                                                behavior.FilterEffect.Subtype = MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeRight;
                                            }
                                        }
                                        else if (behavior.FilterEffect.Subtype == MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeUp)
                                        {
                                            if (comboBatchOption.SelectedIndex == 0)
                                            {
                                                behavior.FilterEffect.Subtype = MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeDown;
                                            }
                                            else if (comboBatchOption.SelectedIndex == 1)
                                            {
                                                behavior.FilterEffect.Subtype = MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeRight;
                                            }
                                            else
                                            {
                                                behavior.FilterEffect.Subtype = MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeLeft;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (comboBatchAction.SelectedIndex == 5)
                        {
                            // Action 5 combines actions 2 and 3, setting both Reveal and the side
                            // on each wipe filter.
                            foreach (Effect effect in slide.TimeLine.MainSequence)
                            {
                                foreach (AnimationBehavior behavior in effect.Behaviors)
                                {
                                    if (behavior.Type == MsoAnimType.msoAnimTypeFilter && behavior.FilterEffect.Type == MsoAnimFilterEffectType.msoAnimFilterEffectTypeWipe)
                                    {
                                        behavior.FilterEffect.Reveal = radioBatchEntrance.Checked ? MsoTriState.msoTrue : MsoTriState.msoFalse;
                                        if (comboBatchOption.SelectedIndex == 0)
                                        {
                                            behavior.FilterEffect.Subtype = MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeLeft;
                                        }
                                        else if (comboBatchOption.SelectedIndex == 1)
                                        {
                                            behavior.FilterEffect.Subtype = MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeRight;
                                        }
                                        else if (comboBatchOption.SelectedIndex == 2)
                                        {
                                            behavior.FilterEffect.Subtype = MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeUp;
                                        }
                                        else if (comboBatchOption.SelectedIndex == 3)
                                        {
                                            behavior.FilterEffect.Subtype = MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeDown;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (tabPageSpread == tabControlMain.SelectedTab)
                    {
                        // With a single selected shape the loop below runs zero times, so no
                        // effect is added.
                        var anchor = shapes[shapes.Count];
                        var angles = new Dictionary<Shape, double>();
                        for (int i = 1; i <= shapes.Count - 1; i++)
                        {
                            angles.Add(shapes[i], GeometryHelper.GetAngleBetweenShapes(anchor, shapes[i]));
                        }

                        var ordered = angles.OrderBy(item => item.Value).ToDictionary(item => item.Key, item => item.Value);
                        foreach (var entry in ordered)
                        {
                            var effect = slide.TimeLine.MainSequence.AddEffect(entry.Key, MsoAnimEffect.msoAnimEffectWipe, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                            if (entry.Key != ordered.ElementAt(0).Key)
                            {
                                effect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                            }

                            // Four sectors around the anchor: [-180,-135) with [135,180],
                            // [-135,-45), [-45,45) and [45,135). Outward picks one side and inward
                            // the opposite. Example: an angle of 10 falls in [-45,45) and gives
                            // Left outward, Right inward. An angle outside all sectors keeps the
                            // direction AddEffect chose.
                            if (entry.Value >= -180 && entry.Value < -135 || entry.Value >= 135 && entry.Value <= 180)
                            {
                                effect.EffectParameters.Direction = radioSpreadOutward.Checked ? MsoAnimDirection.msoAnimDirectionRight : MsoAnimDirection.msoAnimDirectionLeft;
                            }
                            else if (entry.Value >= -135 && entry.Value < -45)
                            {
                                effect.EffectParameters.Direction = radioSpreadOutward.Checked ? MsoAnimDirection.msoAnimDirectionDown : MsoAnimDirection.msoAnimDirectionUp;
                            }
                            else if (entry.Value >= -45 && entry.Value < 45)
                            {
                                effect.EffectParameters.Direction = radioSpreadOutward.Checked ? MsoAnimDirection.msoAnimDirectionLeft : MsoAnimDirection.msoAnimDirectionRight;
                            }
                            else if (entry.Value >= 45 && entry.Value < 135)
                            {
                                effect.EffectParameters.Direction = radioSpreadOutward.Checked ? MsoAnimDirection.msoAnimDirectionUp : MsoAnimDirection.msoAnimDirectionDown;
                            }

                            effect.Exit = radioSpreadExit.Checked ? MsoTriState.msoTrue : MsoTriState.msoFalse;
                        }
                    }
                    else if (tabPagePath == tabControlMain.SelectedTab)
                    {
                        var anchor = shapes[shapes.Count];
                        var angles = new Dictionary<Shape, double>();
                        for (int i = 1; i <= shapes.Count - 1; i++)
                        {
                            angles.Add(shapes[i], GeometryHelper.GetAngleBetweenShapes(anchor, shapes[i]));
                        }

                        var ordered = angles.OrderBy(item => item.Value).ToDictionary(item => item.Key, item => item.Value);
                        var anchorCenter = GeometryHelper.GetShapeCenter(anchor);

                        foreach (var entry in ordered)
                        {
                            var shapeCenter = GeometryHelper.GetShapeCenter(entry.Key);
                            var corners = GeometryHelper.GetShapeCorners(entry.Key, 1, 1);
                            var pathPoints = new List<PointF>();
                            foreach (var corner in corners)
                            {
                                var reflected = new PointF();
                                // The reflected corners replace the originals, giving points on
                                // the far side of the centre line.
                                GeometryHelper.ReflectPointAcrossLine(anchorCenter, shapeCenter, corner, ref reflected);
                                pathPoints.Add(reflected);
                            }

                            // Only the first two returned points are used below, as the path's
                            // ends.
                            pathPoints = GeometryHelper.GetExtremePoints(anchorCenter, pathPoints);
                            // Default used when an angle falls outside the four sectors tested
                            // next.
                            var pathEffect = MsoAnimEffect.msoAnimEffectPathLeft;
                            if (entry.Value >= -180 && entry.Value < -135 || entry.Value >= 135 && entry.Value <= 180)
                            {
                                pathEffect = radioPathOutward.Checked ? MsoAnimEffect.msoAnimEffectPathRight : MsoAnimEffect.msoAnimEffectPathLeft;
                            }
                            else if (entry.Value >= -135 && entry.Value < -45)
                            {
                                pathEffect = radioPathOutward.Checked ? MsoAnimEffect.msoAnimEffectPathDown : MsoAnimEffect.msoAnimEffectPathUp;
                            }
                            else if (entry.Value >= -45 && entry.Value < 45)
                            {
                                pathEffect = radioPathOutward.Checked ? MsoAnimEffect.msoAnimEffectPathLeft : MsoAnimEffect.msoAnimEffectPathRight;
                            }
                            else if (entry.Value >= 45 && entry.Value < 135)
                            {
                                pathEffect = radioPathOutward.Checked ? MsoAnimEffect.msoAnimEffectPathUp : MsoAnimEffect.msoAnimEffectPathDown;
                            }

                            var effect = slide.TimeLine.MainSequence.AddEffect(entry.Key, pathEffect, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);

                            if (entry.Key != ordered.ElementAt(0).Key)
                            {
                                effect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                            }

                            // Inward runs from point 0 to point 1; outward swaps the ends. The
                            // path-mode index picks how BuildRelativePath shapes the path.
                            if (radioPathOutward.Checked == false)
                            {
                                // Behaviors is 1-based; [1] is the motion behaviour the path
                                // effect was created with.
                                effect.Behaviors[1].MotionEffect.Path = MotionPathEditor.BuildRelativePath(entry.Key, pathPoints[0], pathPoints[1], comboPathMode.SelectedIndex);
                            }
                            else
                            {
                                effect.Behaviors[1].MotionEffect.Path = MotionPathEditor.BuildRelativePath(entry.Key, pathPoints[1], pathPoints[0], comboPathMode.SelectedIndex);
                            }

                            // The optional wipe is added to the same effect, so it plays with the
                            // motion. Its side follows the same sector mapping as the path
                            // direction.
                            if (checkPathWipe.Checked)
                            {
                                AnimationBehavior wipe = effect.Behaviors.Add(MsoAnimType.msoAnimTypeFilter, -1);
                                wipe.FilterEffect.Type = MsoAnimFilterEffectType.msoAnimFilterEffectTypeWipe;
                                wipe.FilterEffect.Reveal = radioPathEntrance.Checked ? MsoTriState.msoTrue : MsoTriState.msoFalse;
                                if (entry.Value >= -180 && entry.Value < -135 || entry.Value >= 135 && entry.Value <= 180)
                                {
                                    wipe.FilterEffect.Subtype = radioPathOutward.Checked ? MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeRight : MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeLeft;
                                }
                                else if (entry.Value >= -135 && entry.Value < -45)
                                {
                                    wipe.FilterEffect.Subtype = radioPathOutward.Checked ? MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeDown : MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeUp;
                                }
                                else if (entry.Value >= -45 && entry.Value < 45)
                                {
                                    wipe.FilterEffect.Subtype = radioPathOutward.Checked ? MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeLeft : MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeRight;
                                }
                                else if (entry.Value >= 45 && entry.Value < 135)
                                {
                                    wipe.FilterEffect.Subtype = radioPathOutward.Checked ? MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeUp : MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeDown;
                                }
                            }
                        }
                    }

                    // Runs after every tab branch, using the application object from
                    // AnimationStore and a command name from the string table.
                    Microsoft.Office.Interop.PowerPoint.Application application = AnimationStore.CurrentAnimation.Application;
                    SyvoMex.PowerPointHelper.ExcutemCmd(application, StringTable.GetString2(113050));
                }
                else
                {
                    // Warning shown when no slide or no shape is selected; nothing on the slide is
                    // changed.
                    MessageDisplay.Show2(StringTable.GetString2(387944), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Repaints the form once it has loaded.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AnimationForm_Load(object sender, EventArgs e)
        {
            this.Refresh();
        }

        /// <summary>
        /// Disposes the designer component container when there is one, then lets the base form
        /// release its controls.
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

        private System.ComponentModel.IContainer components;
        private RoundedButton buttonApply;
        private AnimRadioButton radioChainExit;
        private AnimRadioButton radioChainEntrance;
        private DefaultLabel labelChainType;
        private DefaultLabel labelSpreadDirection;
        private AnimRadioButton radioSpreadInward;
        private AnimRadioButton radioSpreadOutward;
        private AnimRadioButton radioCounterClockwise;
        private DefaultLabel labelChainOrder;
        private AnimRadioButton radioClockwise;
        private NumericUpDown2 numericStartAngle;
        private DefaultLabel labelStartAngle;
        private StyledTabControl tabControlMain;
        private TabPage tabPageChain;
        private TabPage tabPageBatch;
        private TabPage tabPageSpread;
        private TabPage tabPagePath;
        private FlatComboBox comboBatchOption;
        private FlatComboBox comboBatchAction;
        private DefaultLabel labelBatchAction;
        private DefaultLabel labelBatchOption;
        private AnimRadioButton radioBatchExit;
        private AnimRadioButton radioBatchEntrance;
        private DefaultLabel labelBatchType;
        private AnimRadioButton radioSpreadExit;
        private AnimRadioButton radioSpreadEntrance;
        private DefaultLabel labelSpreadType;
        private DefaultLabel labelPathMode;
        private AnimCheckBox checkPathWipe;
        private AnimRadioButton radioPathExit;
        private FlatComboBox comboPathMode;
        private AnimRadioButton radioPathEntrance;
        private DefaultLabel labelPathType;
        private AnimRadioButton radioPathInward;
        private DefaultLabel labelPathDirection;
        private AnimRadioButton radioPathOutward;
        /// <summary>
        /// Each direction pair sits in its own panel. WinForms makes radio buttons exclusive per
        /// container, so these pairs do not clear the entrance/exit pair on the same tab page.
        /// </summary>
        private Panel panelChainOrder;
        private Panel panelSpreadDirection;
        private Panel panelPathDirection;

        /// <summary>
        /// Runs once, on the thread that first touches the class, and creates the shared form
        /// there.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static AnimationForm()
        {
            instance = new AnimationForm();
        }

        /// <summary>
        /// Creates the controls, suspends layout while setting their properties, then resumes it.
        /// It wires buttonApply.Click, comboBatchAction.SelectedIndexChanged and Load. The pages
        /// are added as chain, batch, spread and path, the pages Apply compares against
        /// SelectedTab. Entrance, clockwise and outward start checked, and the wipe check box
        /// starts unchecked. The start-angle control allows 0 to 360 in steps of 0.5 with two
        /// decimal places.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnimationForm));
            buttonApply = new RoundedButton();
            radioChainExit = new AnimRadioButton();
            radioChainEntrance = new AnimRadioButton();
            labelChainType = new DefaultLabel();
            radioSpreadInward = new AnimRadioButton();
            labelSpreadDirection = new DefaultLabel();
            radioSpreadOutward = new AnimRadioButton();
            radioCounterClockwise = new AnimRadioButton();
            labelChainOrder = new DefaultLabel();
            radioClockwise = new AnimRadioButton();
            numericStartAngle = new NumericUpDown2();
            labelStartAngle = new DefaultLabel();
            tabControlMain = new StyledTabControl();
            tabPageChain = new TabPage();
            panelChainOrder = new Panel();
            tabPageBatch = new TabPage();
            radioBatchExit = new AnimRadioButton();
            radioBatchEntrance = new AnimRadioButton();
            labelBatchType = new DefaultLabel();
            comboBatchOption = new FlatComboBox();
            comboBatchAction = new FlatComboBox();
            labelBatchAction = new DefaultLabel();
            labelBatchOption = new DefaultLabel();
            tabPageSpread = new TabPage();
            panelSpreadDirection = new Panel();
            radioSpreadExit = new AnimRadioButton();
            radioSpreadEntrance = new AnimRadioButton();
            labelSpreadType = new DefaultLabel();
            tabPagePath = new TabPage();
            panelPathDirection = new Panel();
            radioPathOutward = new AnimRadioButton();
            radioPathInward = new AnimRadioButton();
            labelPathMode = new DefaultLabel();
            checkPathWipe = new AnimCheckBox();
            radioPathExit = new AnimRadioButton();
            comboPathMode = new FlatComboBox();
            radioPathEntrance = new AnimRadioButton();
            labelPathType = new DefaultLabel();
            labelPathDirection = new DefaultLabel();
            ((System.ComponentModel.ISupportInitialize)(this.buttonApply)).BeginInit();
            this.tabControlMain.SuspendLayout();
            this.tabPageChain.SuspendLayout();
            this.panelChainOrder.SuspendLayout();
            this.tabPageBatch.SuspendLayout();
            this.tabPageSpread.SuspendLayout();
            this.panelSpreadDirection.SuspendLayout();
            this.tabPagePath.SuspendLayout();
            this.panelPathDirection.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonApply
            // 
            this.buttonApply.AutoSize = false;
            this.buttonApply.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(58)))), ((int)(((byte)(24)))));
            this.buttonApply.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(99)))), ((int)(((byte)(71)))));
            this.buttonApply.PressedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(99)))), ((int)(((byte)(71)))));
            this.buttonApply.BorderWidth = 1;
            this.buttonApply.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(91)))), ((int)(((byte)(71)))));
            this.buttonApply.ButtonFont = new System.Drawing.Font(StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonApply.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonApply.DisabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.buttonApply.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonApply.ForeColor = System.Drawing.Color.White;
            this.buttonApply.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(99)))), ((int)(((byte)(71)))));
            this.buttonApply.Location = new System.Drawing.Point(297, 207);
            this.buttonApply.Margin = new System.Windows.Forms.Padding(0);
            this.buttonApply.Name = StringTable.GetString2(142986);
            this.buttonApply.PressedColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(70)))), ((int)(((byte)(41)))));
            this.buttonApply.Radius = 2;
            this.buttonApply.ShowBorder = false;
            this.buttonApply.Size = new System.Drawing.Size(82, 30);
            this.buttonApply.TabIndex = 82;
            this.buttonApply.TabStop = false;
            this.buttonApply.Text = StringTable.GetString2(387980);
            this.buttonApply.TextColor = System.Drawing.Color.White;
            this.buttonApply.DisabledTextColor = System.Drawing.Color.Gray;
            this.buttonApply.HoverTextColor = System.Drawing.Color.White;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // radioChainExit
            // 
            this.radioChainExit.AutoSize = true;
            this.radioChainExit.BackColor = System.Drawing.Color.Transparent;
            this.radioChainExit.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.radioChainExit.Location = new System.Drawing.Point(173, 12);
            this.radioChainExit.Name = StringTable.GetString2(387990);
            this.radioChainExit.Size = new System.Drawing.Size(74, 21);
            this.radioChainExit.TabIndex = 84;
            this.radioChainExit.Text = StringTable.GetString2(388022);
            this.radioChainExit.UseVisualStyleBackColor = true;
            // 
            // radioChainEntrance
            // 
            this.radioChainEntrance.AutoSize = true;
            this.radioChainEntrance.BackColor = System.Drawing.Color.Transparent;
            this.radioChainEntrance.Checked = true;
            this.radioChainEntrance.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.radioChainEntrance.Location = new System.Drawing.Point(80, 12);
            this.radioChainEntrance.Name = StringTable.GetString2(388034);
            this.radioChainEntrance.Size = new System.Drawing.Size(74, 21);
            this.radioChainEntrance.TabIndex = 84;
            this.radioChainEntrance.TabStop = true;
            this.radioChainEntrance.Text = StringTable.GetString2(388066);
            this.radioChainEntrance.UseVisualStyleBackColor = true;
            // 
            // labelChainType
            // 
            this.labelChainType.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.labelChainType.Location = new System.Drawing.Point(13, 14);
            this.labelChainType.Name = StringTable.GetString2(144640);
            this.labelChainType.Size = new System.Drawing.Size(63, 17);
            this.labelChainType.TabIndex = 79;
            this.labelChainType.Text = StringTable.GetString2(388078);
            // 
            // radioSpreadInward
            // 
            this.radioSpreadInward.AutoSize = true;
            this.radioSpreadInward.BackColor = System.Drawing.Color.Transparent;
            this.radioSpreadInward.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.radioSpreadInward.Location = new System.Drawing.Point(101, 5);
            this.radioSpreadInward.Name = StringTable.GetString2(388094);
            this.radioSpreadInward.Size = new System.Drawing.Size(74, 21);
            this.radioSpreadInward.TabIndex = 84;
            this.radioSpreadInward.Text = StringTable.GetString2(388128);
            this.radioSpreadInward.UseVisualStyleBackColor = true;
            // 
            // labelSpreadDirection
            // 
            this.labelSpreadDirection.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.labelSpreadDirection.Location = new System.Drawing.Point(13, 45);
            this.labelSpreadDirection.Name = StringTable.GetString2(144020);
            this.labelSpreadDirection.Size = new System.Drawing.Size(63, 17);
            this.labelSpreadDirection.TabIndex = 79;
            this.labelSpreadDirection.Text = StringTable.GetString2(388140);
            // 
            // radioSpreadOutward
            // 
            this.radioSpreadOutward.AutoSize = true;
            this.radioSpreadOutward.BackColor = System.Drawing.Color.Transparent;
            this.radioSpreadOutward.Checked = true;
            this.radioSpreadOutward.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.radioSpreadOutward.Location = new System.Drawing.Point(9, 5);
            this.radioSpreadOutward.Name = StringTable.GetString2(388156);
            this.radioSpreadOutward.Size = new System.Drawing.Size(74, 21);
            this.radioSpreadOutward.TabIndex = 84;
            this.radioSpreadOutward.TabStop = true;
            this.radioSpreadOutward.Text = StringTable.GetString2(388184);
            this.radioSpreadOutward.UseVisualStyleBackColor = true;
            // 
            // radioCounterClockwise
            // 
            this.radioCounterClockwise.AutoSize = true;
            this.radioCounterClockwise.BackColor = System.Drawing.Color.Transparent;
            this.radioCounterClockwise.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.radioCounterClockwise.Location = new System.Drawing.Point(95, 5);
            this.radioCounterClockwise.Name = StringTable.GetString2(388196);
            this.radioCounterClockwise.Size = new System.Drawing.Size(62, 21);
            this.radioCounterClockwise.TabIndex = 84;
            this.radioCounterClockwise.Text = StringTable.GetString2(167970);
            this.radioCounterClockwise.UseVisualStyleBackColor = true;
            // 
            // labelChainOrder
            // 
            this.labelChainOrder.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.labelChainOrder.Location = new System.Drawing.Point(13, 45);
            this.labelChainOrder.Name = StringTable.GetString2(142652);
            this.labelChainOrder.Size = new System.Drawing.Size(63, 17);
            this.labelChainOrder.TabIndex = 79;
            this.labelChainOrder.Text = StringTable.GetString2(388230);
            // 
            // radioClockwise
            // 
            this.radioClockwise.AutoSize = true;
            this.radioClockwise.BackColor = System.Drawing.Color.Transparent;
            this.radioClockwise.Checked = true;
            this.radioClockwise.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.radioClockwise.Location = new System.Drawing.Point(3, 5);
            this.radioClockwise.Name = StringTable.GetString2(388246);
            this.radioClockwise.Size = new System.Drawing.Size(62, 21);
            this.radioClockwise.TabIndex = 84;
            this.radioClockwise.TabStop = true;
            this.radioClockwise.Text = StringTable.GetString2(168010);
            this.radioClockwise.UseVisualStyleBackColor = true;
            // 
            // numericStartAngle
            // 
            this.numericStartAngle.BoundControl = null;
            this.numericStartAngle.SetTagValue(null);
            this.numericStartAngle.LayoutType = NumericUpDown2.LayoutKind.Horizontal;
            this.numericStartAngle.DecimalPlaces = 2;
            this.numericStartAngle.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.numericStartAngle.ShowUnit = true;
            this.numericStartAngle.SetHideSelection(true);
            this.numericStartAngle.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.numericStartAngle.StepSize = 0.5f;
            this.numericStartAngle.ValueType = NumericTextBox.InputType.Decimal;
            this.numericStartAngle.Location = new System.Drawing.Point(79, 78);
            this.numericStartAngle.Margin = new System.Windows.Forms.Padding(1);
            this.numericStartAngle.MaximumValue = 360d;
            this.numericStartAngle.SetMaxLength(32767);
            this.numericStartAngle.MinimumValue = 0d;
            this.numericStartAngle.MinimumSize = new System.Drawing.Size(0, 18);
            this.numericStartAngle.MixedState = false;
            this.numericStartAngle.SetMultiline(true);
            this.numericStartAngle.Name = StringTable.GetString2(388272);
            this.numericStartAngle.Size = new System.Drawing.Size(214, 20);
            this.numericStartAngle.UnitSuffix = StringTable.GetString2(172240);
            this.numericStartAngle.TabIndex = 83;
            this.numericStartAngle.Text = StringTable.GetString2(142330);
            this.numericStartAngle.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.numericStartAngle.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // labelStartAngle
            // 
            this.labelStartAngle.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.labelStartAngle.Location = new System.Drawing.Point(13, 79);
            this.labelStartAngle.Name = StringTable.GetString2(145290);
            this.labelStartAngle.Size = new System.Drawing.Size(63, 17);
            this.labelStartAngle.TabIndex = 79;
            this.labelStartAngle.Text = StringTable.GetString2(388308);
            // 
            // tabControlMain
            // 
            this.tabControlMain.AutoAdjustWidth = true;
            this.tabControlMain.Controls.Add(this.tabPageChain);
            this.tabControlMain.Controls.Add(this.tabPageBatch);
            this.tabControlMain.Controls.Add(this.tabPageSpread);
            this.tabControlMain.Controls.Add(this.tabPagePath);
            this.tabControlMain.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabControlMain.ItemSize = new System.Drawing.Size(83, 30);
            this.tabControlMain.SetItemOffset(0);
            this.tabControlMain.SetLeftPadding(13);
            this.tabControlMain.Location = new System.Drawing.Point(0, 30);
            this.tabControlMain.MinItemWidth = 40;
            this.tabControlMain.Name = StringTable.GetString2(388324);
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.SelectedTabFont = new System.Drawing.Font(StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabControlMain.ShowBorder = false;
            this.tabControlMain.Size = new System.Drawing.Size(391, 174);
            this.tabControlMain.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControlMain.BottomBorderColor = System.Drawing.Color.White;
            this.tabControlMain.BottomBorderLeftMargin = 100;
            this.tabControlMain.BottomBorderWidth = 3;
            this.tabControlMain.BottomBorderRightMargin = 1;
            this.tabControlMain.ItemsSelectable = false;
            this.tabControlMain.ControlBackColor = System.Drawing.Color.White;
            this.tabControlMain.SeparatorColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.tabControlMain.TabIndex = 2;
            this.tabControlMain.ItemBorderColor = System.Drawing.Color.Black;
            this.tabControlMain.SelectedItemBorderColor = System.Drawing.Color.Black;
            this.tabControlMain.SeparatorMargin = 0;
            this.tabControlMain.ShowBottomBorder = true;
            this.tabControlMain.ShowItems = true;
            this.tabControlMain.ShowSelectionLine = false;
            this.tabControlMain.SelectionLineColor = System.Drawing.Color.OrangeRed;
            this.tabControlMain.ShowCenterLine = true;
            this.tabControlMain.SeparatorWidth = 0f;
            this.tabControlMain.TagBackColor = System.Drawing.Color.White;
            this.tabControlMain.TagSelectedBackColor = System.Drawing.Color.Transparent;
            this.tabControlMain.TagSelectedTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(94)))), ((int)(((byte)(71)))));
            this.tabControlMain.TagTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.tabControlMain.TabPageLineLeftMargin = 0;
            this.tabControlMain.TabPageLineRightMargin = 0;
            this.tabControlMain.TabPageLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.tabControlMain.TabPageLineWidth = 1;
            this.tabControlMain.TextSpacing = 10;
            // 
            // tabPageChain
            // 
            this.tabPageChain.Controls.Add(this.panelChainOrder);
            this.tabPageChain.Controls.Add(this.radioChainExit);
            this.tabPageChain.Controls.Add(this.radioChainEntrance);
            this.tabPageChain.Controls.Add(this.labelChainOrder);
            this.tabPageChain.Controls.Add(this.labelChainType);
            this.tabPageChain.Controls.Add(this.labelStartAngle);
            this.tabPageChain.Controls.Add(this.numericStartAngle);
            this.tabPageChain.Location = new System.Drawing.Point(4, 34);
            this.tabPageChain.Name = StringTable.GetString2(388356);
            this.tabPageChain.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageChain.Size = new System.Drawing.Size(383, 136);
            this.tabPageChain.TabIndex = 1;
            this.tabPageChain.Text = StringTable.GetString2(388382);
            this.tabPageChain.UseVisualStyleBackColor = true;
            // 
            // panelChainOrder
            // 
            this.panelChainOrder.Controls.Add(this.radioClockwise);
            this.panelChainOrder.Controls.Add(this.radioCounterClockwise);
            this.panelChainOrder.Location = new System.Drawing.Point(78, 39);
            this.panelChainOrder.Name = StringTable.GetString2(146706);
            this.panelChainOrder.Size = new System.Drawing.Size(200, 29);
            this.panelChainOrder.TabIndex = 85;
            // 
            // tabPageBatch
            // 
            this.tabPageBatch.Controls.Add(this.radioBatchExit);
            this.tabPageBatch.Controls.Add(this.radioBatchEntrance);
            this.tabPageBatch.Controls.Add(this.labelBatchType);
            this.tabPageBatch.Controls.Add(this.comboBatchOption);
            this.tabPageBatch.Controls.Add(this.comboBatchAction);
            this.tabPageBatch.Controls.Add(this.labelBatchAction);
            this.tabPageBatch.Controls.Add(this.labelBatchOption);
            this.tabPageBatch.Location = new System.Drawing.Point(4, 34);
            this.tabPageBatch.Name = StringTable.GetString2(388394);
            this.tabPageBatch.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBatch.Size = new System.Drawing.Size(383, 136);
            this.tabPageBatch.TabIndex = 2;
            this.tabPageBatch.Text = StringTable.GetString2(388424);
            this.tabPageBatch.UseVisualStyleBackColor = true;
            // 
            // radioBatchExit
            // 
            this.radioBatchExit.AutoSize = true;
            this.radioBatchExit.BackColor = System.Drawing.Color.Transparent;
            this.radioBatchExit.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.radioBatchExit.Location = new System.Drawing.Point(173, 12);
            this.radioBatchExit.Name = StringTable.GetString2(388436);
            this.radioBatchExit.Size = new System.Drawing.Size(74, 21);
            this.radioBatchExit.TabIndex = 89;
            this.radioBatchExit.Text = StringTable.GetString2(388022);
            this.radioBatchExit.UseVisualStyleBackColor = true;
            // 
            // radioBatchEntrance
            // 
            this.radioBatchEntrance.AutoSize = true;
            this.radioBatchEntrance.BackColor = System.Drawing.Color.Transparent;
            this.radioBatchEntrance.Checked = true;
            this.radioBatchEntrance.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.radioBatchEntrance.Location = new System.Drawing.Point(80, 12);
            this.radioBatchEntrance.Name = StringTable.GetString2(388472);
            this.radioBatchEntrance.Size = new System.Drawing.Size(74, 21);
            this.radioBatchEntrance.TabIndex = 88;
            this.radioBatchEntrance.TabStop = true;
            this.radioBatchEntrance.Text = StringTable.GetString2(388066);
            this.radioBatchEntrance.UseVisualStyleBackColor = true;
            // 
            // labelBatchType
            // 
            this.labelBatchType.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.labelBatchType.Location = new System.Drawing.Point(13, 14);
            this.labelBatchType.Name = StringTable.GetString2(142720);
            this.labelBatchType.Size = new System.Drawing.Size(63, 17);
            this.labelBatchType.TabIndex = 87;
            this.labelBatchType.Text = StringTable.GetString2(388078);
            // 
            // comboBatchOption
            // 
            this.comboBatchOption.BackColor = System.Drawing.Color.White;
            this.comboBatchOption.SetTag(null);
            this.comboBatchOption.HoverBorderColor = System.Drawing.Color.Red;
            this.comboBatchOption.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBatchOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBatchOption.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBatchOption.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBatchOption.ForeColor = System.Drawing.Color.Black;
            this.comboBatchOption.FormattingEnabled = true;
            this.comboBatchOption.SetArrowColor(System.Drawing.Color.Black);
            this.comboBatchOption.SetItemHeight(15);
            this.comboBatchOption.Location = new System.Drawing.Point(78, 77);
            this.comboBatchOption.MaxDropDownItems = 12;
            this.comboBatchOption.Name = StringTable.GetString2(388508);
            this.comboBatchOption.SetHighlightColor(System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234))))));
            this.comboBatchOption.Size = new System.Drawing.Size(190, 21);
            this.comboBatchOption.TabIndex = 86;
            // 
            // comboBatchAction
            // 
            this.comboBatchAction.BackColor = System.Drawing.Color.White;
            this.comboBatchAction.SetTag(null);
            this.comboBatchAction.HoverBorderColor = System.Drawing.Color.Red;
            this.comboBatchAction.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBatchAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBatchAction.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBatchAction.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBatchAction.ForeColor = System.Drawing.Color.Black;
            this.comboBatchAction.FormattingEnabled = true;
            this.comboBatchAction.SetArrowColor(System.Drawing.Color.Black);
            this.comboBatchAction.SetItemHeight(15);
            this.comboBatchAction.Location = new System.Drawing.Point(78, 46);
            this.comboBatchAction.MaxDropDownItems = 12;
            this.comboBatchAction.Name = StringTable.GetString2(388542);
            this.comboBatchAction.SetHighlightColor(System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234))))));
            this.comboBatchAction.Size = new System.Drawing.Size(190, 21);
            this.comboBatchAction.TabIndex = 86;
            this.comboBatchAction.SelectedIndexChanged += new System.EventHandler(this.comboBatchAction_SelectedIndexChanged);
            // 
            // labelBatchAction
            // 
            this.labelBatchAction.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.labelBatchAction.Location = new System.Drawing.Point(13, 45);
            this.labelBatchAction.Name = StringTable.GetString2(142686);
            this.labelBatchAction.Size = new System.Drawing.Size(63, 17);
            this.labelBatchAction.TabIndex = 79;
            this.labelBatchAction.Text = StringTable.GetString2(388566);
            // 
            // labelBatchOption
            // 
            this.labelBatchOption.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.labelBatchOption.Location = new System.Drawing.Point(13, 79);
            this.labelBatchOption.Name = StringTable.GetString2(388582);
            this.labelBatchOption.Size = new System.Drawing.Size(63, 17);
            this.labelBatchOption.TabIndex = 79;
            this.labelBatchOption.Text = StringTable.GetString2(388230);
            // 
            // tabPageSpread
            // 
            this.tabPageSpread.Controls.Add(this.panelSpreadDirection);
            this.tabPageSpread.Controls.Add(this.radioSpreadExit);
            this.tabPageSpread.Controls.Add(this.radioSpreadEntrance);
            this.tabPageSpread.Controls.Add(this.labelSpreadType);
            this.tabPageSpread.Controls.Add(this.labelSpreadDirection);
            this.tabPageSpread.Location = new System.Drawing.Point(4, 34);
            this.tabPageSpread.Name = StringTable.GetString2(388612);
            this.tabPageSpread.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSpread.Size = new System.Drawing.Size(383, 136);
            this.tabPageSpread.TabIndex = 3;
            this.tabPageSpread.Text = StringTable.GetString2(388644);
            this.tabPageSpread.UseVisualStyleBackColor = true;
            // 
            // panelSpreadDirection
            // 
            this.panelSpreadDirection.Controls.Add(this.radioSpreadInward);
            this.panelSpreadDirection.Controls.Add(this.radioSpreadOutward);
            this.panelSpreadDirection.Location = new System.Drawing.Point(72, 39);
            this.panelSpreadDirection.Name = StringTable.GetString2(133030);
            this.panelSpreadDirection.Size = new System.Drawing.Size(200, 33);
            this.panelSpreadDirection.TabIndex = 93;
            // 
            // radioSpreadExit
            // 
            this.radioSpreadExit.AutoSize = true;
            this.radioSpreadExit.BackColor = System.Drawing.Color.Transparent;
            this.radioSpreadExit.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.radioSpreadExit.Location = new System.Drawing.Point(173, 12);
            this.radioSpreadExit.Name = StringTable.GetString2(388660);
            this.radioSpreadExit.Size = new System.Drawing.Size(74, 21);
            this.radioSpreadExit.TabIndex = 92;
            this.radioSpreadExit.Text = StringTable.GetString2(388022);
            this.radioSpreadExit.UseVisualStyleBackColor = true;
            // 
            // radioSpreadEntrance
            // 
            this.radioSpreadEntrance.AutoSize = true;
            this.radioSpreadEntrance.BackColor = System.Drawing.Color.Transparent;
            this.radioSpreadEntrance.Checked = true;
            this.radioSpreadEntrance.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.radioSpreadEntrance.Location = new System.Drawing.Point(80, 12);
            this.radioSpreadEntrance.Name = StringTable.GetString2(388690);
            this.radioSpreadEntrance.Size = new System.Drawing.Size(74, 21);
            this.radioSpreadEntrance.TabIndex = 91;
            this.radioSpreadEntrance.TabStop = true;
            this.radioSpreadEntrance.Text = StringTable.GetString2(388066);
            this.radioSpreadEntrance.UseVisualStyleBackColor = true;
            // 
            // labelSpreadType
            // 
            this.labelSpreadType.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.labelSpreadType.Location = new System.Drawing.Point(13, 14);
            this.labelSpreadType.Name = StringTable.GetString2(132726);
            this.labelSpreadType.Size = new System.Drawing.Size(63, 17);
            this.labelSpreadType.TabIndex = 90;
            this.labelSpreadType.Text = StringTable.GetString2(388078);
            // 
            // tabPagePath
            // 
            this.tabPagePath.Controls.Add(this.panelPathDirection);
            this.tabPagePath.Controls.Add(this.labelPathMode);
            this.tabPagePath.Controls.Add(this.checkPathWipe);
            this.tabPagePath.Controls.Add(this.radioPathExit);
            this.tabPagePath.Controls.Add(this.comboPathMode);
            this.tabPagePath.Controls.Add(this.radioPathEntrance);
            this.tabPagePath.Controls.Add(this.labelPathType);
            this.tabPagePath.Controls.Add(this.labelPathDirection);
            this.tabPagePath.Location = new System.Drawing.Point(4, 34);
            this.tabPagePath.Name = StringTable.GetString2(388720);
            this.tabPagePath.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePath.Size = new System.Drawing.Size(383, 136);
            this.tabPagePath.TabIndex = 4;
            this.tabPagePath.Text = StringTable.GetString2(388746);
            this.tabPagePath.UseVisualStyleBackColor = true;
            // 
            // panelPathDirection
            // 
            this.panelPathDirection.Controls.Add(this.radioPathOutward);
            this.panelPathDirection.Controls.Add(this.radioPathInward);
            this.panelPathDirection.Location = new System.Drawing.Point(78, 41);
            this.panelPathDirection.Name = StringTable.GetString2(146586);
            this.panelPathDirection.Size = new System.Drawing.Size(200, 30);
            this.panelPathDirection.TabIndex = 100;
            // 
            // radioPathOutward
            // 
            this.radioPathOutward.AutoSize = true;
            this.radioPathOutward.BackColor = System.Drawing.Color.Transparent;
            this.radioPathOutward.Checked = true;
            this.radioPathOutward.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.radioPathOutward.Location = new System.Drawing.Point(3, 3);
            this.radioPathOutward.Name = StringTable.GetString2(388762);
            this.radioPathOutward.Size = new System.Drawing.Size(74, 21);
            this.radioPathOutward.TabIndex = 95;
            this.radioPathOutward.TabStop = true;
            this.radioPathOutward.Text = StringTable.GetString2(388184);
            this.radioPathOutward.UseVisualStyleBackColor = true;
            // 
            // radioPathInward
            // 
            this.radioPathInward.AutoSize = true;
            this.radioPathInward.BackColor = System.Drawing.Color.Transparent;
            this.radioPathInward.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.radioPathInward.Location = new System.Drawing.Point(95, 3);
            this.radioPathInward.Name = StringTable.GetString2(388790);
            this.radioPathInward.Size = new System.Drawing.Size(74, 21);
            this.radioPathInward.TabIndex = 94;
            this.radioPathInward.Text = StringTable.GetString2(388128);
            this.radioPathInward.UseVisualStyleBackColor = true;
            // 
            // labelPathMode
            // 
            this.labelPathMode.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.labelPathMode.Location = new System.Drawing.Point(13, 79);
            this.labelPathMode.Name = StringTable.GetString2(144130);
            this.labelPathMode.Size = new System.Drawing.Size(63, 17);
            this.labelPathMode.TabIndex = 79;
            this.labelPathMode.Text = StringTable.GetString2(388824);
            // 
            // checkPathWipe
            // 
            this.checkPathWipe.BackColor = System.Drawing.Color.Transparent;
            this.checkPathWipe.BindData = null;
            this.checkPathWipe.BRectangle = true;
            this.checkPathWipe.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.checkPathWipe.Location = new System.Drawing.Point(77, 106);
            this.checkPathWipe.Name = StringTable.GetString2(388840);
            this.checkPathWipe.Size = new System.Drawing.Size(74, 16);
            this.checkPathWipe.TabIndex = 85;
            this.checkPathWipe.Text = StringTable.GetString2(388866);
            this.checkPathWipe.UseVisualStyleBackColor = true;
            // 
            // radioPathExit
            // 
            this.radioPathExit.AutoSize = true;
            this.radioPathExit.BackColor = System.Drawing.Color.Transparent;
            this.radioPathExit.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.radioPathExit.Location = new System.Drawing.Point(173, 12);
            this.radioPathExit.Name = StringTable.GetString2(388878);
            this.radioPathExit.Size = new System.Drawing.Size(74, 21);
            this.radioPathExit.TabIndex = 99;
            this.radioPathExit.Text = StringTable.GetString2(388022);
            this.radioPathExit.UseVisualStyleBackColor = true;
            // 
            // comboPathMode
            // 
            this.comboPathMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.comboPathMode.SetTag(null);
            this.comboPathMode.HoverBorderColor = System.Drawing.Color.Red;
            this.comboPathMode.BorderColor = System.Drawing.Color.DarkGray;
            this.comboPathMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboPathMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPathMode.DropDownWidth = 150;
            this.comboPathMode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboPathMode.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.comboPathMode.ForeColor = System.Drawing.Color.Black;
            this.comboPathMode.FormattingEnabled = true;
            this.comboPathMode.SetArrowColor(System.Drawing.Color.Black);
            this.comboPathMode.SetItemHeight(15);
            this.comboPathMode.Location = new System.Drawing.Point(78, 77);
            this.comboPathMode.MaxDropDownItems = 12;
            this.comboPathMode.Name = StringTable.GetString2(388908);
            this.comboPathMode.SetHighlightColor(System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234))))));
            this.comboPathMode.Size = new System.Drawing.Size(214, 21);
            this.comboPathMode.TabIndex = 80;
            // 
            // radioPathEntrance
            // 
            this.radioPathEntrance.AutoSize = true;
            this.radioPathEntrance.BackColor = System.Drawing.Color.Transparent;
            this.radioPathEntrance.Checked = true;
            this.radioPathEntrance.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.radioPathEntrance.Location = new System.Drawing.Point(80, 12);
            this.radioPathEntrance.Name = StringTable.GetString2(388942);
            this.radioPathEntrance.Size = new System.Drawing.Size(74, 21);
            this.radioPathEntrance.TabIndex = 98;
            this.radioPathEntrance.TabStop = true;
            this.radioPathEntrance.Text = StringTable.GetString2(388066);
            this.radioPathEntrance.UseVisualStyleBackColor = true;
            // 
            // labelPathType
            // 
            this.labelPathType.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.labelPathType.Location = new System.Drawing.Point(13, 14);
            this.labelPathType.Name = StringTable.GetString2(143750);
            this.labelPathType.Size = new System.Drawing.Size(63, 17);
            this.labelPathType.TabIndex = 97;
            this.labelPathType.Text = StringTable.GetString2(388078);
            // 
            // labelPathDirection
            // 
            this.labelPathDirection.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.labelPathDirection.Location = new System.Drawing.Point(13, 45);
            this.labelPathDirection.Name = StringTable.GetString2(144556);
            this.labelPathDirection.Size = new System.Drawing.Size(63, 17);
            this.labelPathDirection.TabIndex = 93;
            this.labelPathDirection.Text = StringTable.GetString2(388140);
            // 
            // AnimationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString2(182708))));
            this.ButtonTopMargin = 1;
            this.ClientSize = new System.Drawing.Size(391, 248);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.tabControlMain);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = StringTable.GetString2(388972);
            this.ShowTitleDivider = false;
            this.Text = StringTable.GetString2(263214);
            this.Load += new System.EventHandler(this.AnimationForm_Load);
            this.Controls.SetChildIndex(this.tabControlMain, 0);
            this.Controls.SetChildIndex(this.buttonApply, 0);
            ((System.ComponentModel.ISupportInitialize)(this.buttonApply)).EndInit();
            this.tabControlMain.ResumeLayout(false);
            this.tabPageChain.ResumeLayout(false);
            this.tabPageChain.PerformLayout();
            this.panelChainOrder.ResumeLayout(false);
            this.panelChainOrder.PerformLayout();
            this.tabPageBatch.ResumeLayout(false);
            this.tabPageBatch.PerformLayout();
            this.tabPageSpread.ResumeLayout(false);
            this.tabPageSpread.PerformLayout();
            this.panelSpreadDirection.ResumeLayout(false);
            this.panelSpreadDirection.PerformLayout();
            this.tabPagePath.ResumeLayout(false);
            this.tabPagePath.PerformLayout();
            this.panelPathDirection.ResumeLayout(false);
            this.panelPathDirection.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
