/*
 * Lists the motion-path effects found in the presentation, previews a chosen path and its
 * segments, and turns that path into a chain of per-segment motion effects on one or more shapes.
 * The constructor and the refresh button fill m_lstAnimations through EffectAligner and pass it to
 * LoadAnimationList. Picking an entry loads the preview and the segment list, whose Tag keeps the
 * MotionPathEditor that the OK button later reads. The OK handler and the static ApplyAnimations
 * follow the same steps: split the path into segment strings, share the original duration among
 * them, compute an anchor point, then spread the segments over the target shapes.
 */
using App.Animation.Shared;
using App.Common;
using App.Controls;
using App.Images;
using App.Layout;
using AnimationModels;
using Controls;
using CurveDrawing;
using Dialogs3;
using Labels;
using ListBoxControls;
using ShapeNameTranslation;
using MotionPathEditing;
using PowerPointAnimation;
using PowerPointTools2;
using SyvoMex;
using SyvoMex.QuickControl;
using Resources3;
using ShapeArrangement;
using Sketching;
using SlideAnimationAlignment;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace PptAnimationTools2
{
    using PowerPoint = Microsoft.Office.Interop.PowerPoint;

    /// <summary>
    /// Dialog for splitting one motion path into several chained effects. The form's state lives in
    /// m_lstAnimations and in AniParams.Tag, and the radio buttons choose how the segments are
    /// spread over the shapes.
    /// </summary>
    internal class AnimationEditorForm : TitleBarForm
    {
        #region 属性获取

        /// <summary>
        /// Editors collected from the presentation's motion effects. The combo box items wrap these
        /// same instances, so clearing and refilling this list must be followed by
        /// LoadAnimationList to keep the two in step.
        /// </summary>
        private List<MotionPathEditor> m_lstAnimations = new List<MotionPathEditor>();

        private IContainer components = null;

        private CurvePreviewBox ctl_AnimationPreview;
        /// <summary>
        /// Segment list of the selected path. Its Tag holds the MotionPathEditor being shown, and
        /// each item's value is a StrokeRecorder whose Tag and IsComplete flags are set by the
        /// selection handler.
        /// </summary>
        private ColoredListBox AniParams;
        private RoundedButton m_btnOK;
        /// <summary>
        /// When checked, the OK handler asks for absolute segment strings instead of relative ones.
        /// </summary>
        private AnimRadioButton radSerialShape;
        /// <summary>
        /// Drop-down of the collected motion paths. Each item's ObjValue is a MotionPathEditor and
        /// its tag is a tooltip item.
        /// </summary>
        private FlatComboBox PageHeaderMapper;
        /// <summary>
        /// When checked, the OK handler takes the non-merging branch even when there are fewer
        /// shapes than segments.
        /// </summary>
        private AnimRadioButton radChangeIdx;
        /// <summary>
        /// When checked, the original effect is deleted after the new effects have been added.
        /// </summary>
        private AnimCheckBox chkCloneShape;
        private DefaultLabel radYesCopyShape;
        private DefaultLabel txt_C;
        private DefaultLabel radNoCopyShape;
        /// <summary>
        /// Checked by default. It selects absolute segments and, like radChangeIdx, forces the
        /// non-merging branch.
        /// </summary>
        private AnimRadioButton radSetPos;
        private DesignPanel itemsGroup;
        /// <summary>
        /// Checked by default. With at least as many shapes as segments it selects the stride
        /// distribution; otherwise each shape takes segment index modulo the segment count.
        /// </summary>
        private AnimRadioButton IsSpecialAnimate;
        private AnimRadioButton radChgAni;
        private DefaultLabel radRepeatShape;
        private DesignPanel aniParamsPanel;

        #endregion 属性获取

        #region 构造及析构函数

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AnimationEditorForm()
        {
            // Controls must exist before the lists are filled, because LoadAnimationList writes
            // straight into PageHeaderMapper.
            this.InitializeComponent();

            this.m_lstAnimations.Clear();
            // The list is passed by ref, so EffectAligner can replace it as well as add to it; the
            // Clear just before guarantees no entries are left from earlier.
            EffectAligner.GetInstance().CollectAllMotionBehaviors(ref this.m_lstAnimations);
            this.LoadAnimationList();

            // Calls the handler directly so the preview and segment list match whatever entry is
            // selected once loading ends. With no animations, SelectedItem is null and nothing is
            // loaded.
            PageHeaderMapper_SelectedIndexChanged(null, EventArgs.Empty);
        }

        #endregion 构造及析构函数

        #region 接口方法

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PageHeaderMapper_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each of the three checks stops quietly, so a missing selection or an item of another
            // type leaves the preview and segment list as they were.
            if (this.PageHeaderMapper.SelectedItem != null)
            {
                ValueItem item = this.PageHeaderMapper.SelectedItem as ValueItem;
                if (item != null)
                {
                    MotionPathEditor tag = item.ObjValue as MotionPathEditor;
                    if (tag != null)
                    {
                        // The preview is loaded before the segment list, and both receive the same
                        // editor instance.
                        this.ctl_AnimationPreview.LoadPath(tag);
                        this.ctl_AnimationPreview_LoadEffectParams(tag);
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ctl_AnimationPreview_LoadEffectParams(MotionPathEditor a_IQAni = null)
        {
            // Items are cleared first, so even a null editor leaves an empty list and not the
            // previous path's segments.
            this.AniParams.Items.Clear();
            if (a_IQAni == null)
            {
                this.AniParams.Invalidate();
                return;
            }

            // Stored so the selection handler and the OK button can find the current path without
            // consulting the combo box.
            this.AniParams.Tag = a_IQAni;

            List<StrokeRecorder> lstPairs = a_IQAni.GetElements();
            foreach (StrokeRecorder pQuickPair in lstPairs)
            {
                // Indexed by the numeric value of Style, so the order must match the PathCommand
                // members MoveTo, LineTo, Curve, Close and End.
                string[] _IconArray = new String[] {
                    "previewicon_down",
                    "previewicon_up",
                    "previewicon_menu",
                    "previewicon_file",
                    "previewicon_custom"
                };

                // Segments whose Style is None keep an empty display name and skip the icon-array
                // lookup.
                string icoName = "";
                if (pQuickPair.Style != MotionPathEditor.PathCommand.None)
                {
                    // The key is looked up under the "menu/" prefix, and the resulting translated
                    // text becomes the item's display name.
                    icoName = ShapeNameTranslation.Translator.GetInstance().LookupTranslation("menu/", _IconArray[(int)pQuickPair.Style], true);
                }

                Bitmap icon = null;
                string tip = "";
                // Close and End segments carry no points to list, so they get a fixed icon and the
                // picture tooltip in place of coordinates.
                if (pQuickPair.Style == MotionPathEditor.PathCommand.Close
                    || pQuickPair.Style == MotionPathEditor.PathCommand.End)
                {
                    icon = ImageResources2.GetBitmap42();
                    tip = "鼠标左键单击，选择图片。";
                }
                else
                {
                    switch (pQuickPair.Style)
                    {
                        case MotionPathEditor.PathCommand.MoveTo:
                            icon = ImageResources2.ImageResource25();
                            break;

                        case MotionPathEditor.PathCommand.LineTo:
                            icon = ImageResources2.GetBitmap55();
                            break;

                        case MotionPathEditor.PathCommand.Curve:
                            icon = ImageResources2.GetBitmap34();
                            break;
                    }

                    PointF[] _pointfs = pQuickPair.Points.ToArray();
                    // Flattens the points into "x,y," pairs; for example (10,20) and (30,40) give
                    // "10,20,30,40,", trailing comma included.
                    string tmpPointfs = _pointfs.Aggregate("", (text, point) => text + point.X + "," + point.Y + ",");
                    tip = string.Format("鼠标左键单击，设置如下数据：\n{0}", tmpPointfs);
                }

                ColoredListBox.TooltipItem deParam = new ColoredListBox.TooltipItem(icon, tip);

                // Resets the per-segment selection flag, so a freshly loaded path starts with
                // nothing marked as selected.
                pQuickPair.Tag = false;

                ValueItem item = new ValueItem(pQuickPair, icoName, deParam);
                this.AniParams.Items.Add(item);
            }

            // Display and value member names are set after the items are added; ValueItem is
            // expected to expose Name and Value.
            this.AniParams.DisplayMember = "Name";
            this.AniParams.ValueMember = "Value";

            this.AniParams.Refresh();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadAnimationList()
        {
            // Rebuilds the drop-down from m_lstAnimations, so any call must come after that list
            // has been refilled.
            this.PageHeaderMapper.Items.Clear();
            foreach (MotionPathEditor animation in this.m_lstAnimations)
            {
                // The tooltip text comes from a string-table format filled with the path's details
                // and description; the details string is also the item's visible name.
                ColoredListBox.TooltipItem tooltip = new ColoredListBox.TooltipItem(null, string.Format(StringTable.GetString2(380244), animation.GetDetails(), animation.GetDescription()));
                this.PageHeaderMapper.Items.Add(new ValueItem(animation, animation.GetDetails(), tooltip));
                try
                {
                    // Renames the effect's shape using a string-table name. Any failure is
                    // swallowed, so one shape that cannot be renamed does not stop the rest of the
                    // list.
                    ShapeArranger.TagShapeName(animation.GetEffect().Shape, -1, StringTable.GetString2(60354));
                }
                catch
                {
                }
            }

            this.PageHeaderMapper.DisplayMember = "Name";
            this.PageHeaderMapper.ValueMember = "Value";
            // Only a non-empty list gets a selection; an empty one leaves the index at its
            // default.
            if (this.PageHeaderMapper.Items.Count > 0)
            {
                this.PageHeaderMapper.SelectedIndex = 0;
            }
            this.PageHeaderMapper.Refresh();
        }

        #endregion 接口方法

        #region 批量动画

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void buttonRefresh_Click(object sender, EventArgs e)
        {
            // The segment list is cleared along with the collection, so it cannot hold
            // StrokeRecorders from a path that is no longer listed.
            m_lstAnimations.Clear();
            this.AniParams.Items.Clear();
            EffectAligner.GetInstance().CollectAllMotionBehaviors(ref this.m_lstAnimations);

            this.LoadAnimationList();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AniParams_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // With nothing selected the handler does nothing, so the flags and icons keep
                // their last state.
                if (this.AniParams.SelectedItems.Count > 0)
                {
                    // 先清除所有
                    foreach (var item in AniParams.Items)
                    {
                        ValueItem _itemCur = item as ValueItem;
                        if (_itemCur != null)
                        {
                            StrokeRecorder pair = _itemCur.ObjValue as StrokeRecorder;
                            if (pair != null)
                            {
                                // First pass: every item returns to its unselected state, with
                                // IsComplete and Tag false and the icon matching its Style, the
                                // same mapping the list loader uses.
                                pair.IsComplete = false;
                            }
                            Bitmap icoCur = null;
                            if (pair != null)
                            {
                                switch (pair.Style)
                                {
                                    case MotionPathEditor.PathCommand.MoveTo:
                                        icoCur = ImageResources2.ImageResource25();
                                        break;
                                    case MotionPathEditor.PathCommand.LineTo:
                                        icoCur = ImageResources2.GetBitmap55();
                                        break;
                                    case MotionPathEditor.PathCommand.Curve:
                                        icoCur = ImageResources2.GetBitmap34();
                                        break;
                                    case MotionPathEditor.PathCommand.Close:
                                    case MotionPathEditor.PathCommand.End:
                                        icoCur = ImageResources2.GetBitmap42();
                                        break;
                                }
                                ((ColoredListBox.TooltipItem)_itemCur.GetTag()).Icon = icoCur;
                                pair.Tag = false;
                            }
                        }
                    }

                    // Second pass over the selection only. A segment is marked complete only if it
                    // has at least one point, yet Tag and the selected icon are set for every
                    // selected item.
                    foreach (var item in this.AniParams.SelectedItems)
                    {
                        ValueItem _item = item as ValueItem;
                        if (_item != null)
                        {
                            StrokeRecorder pair = _item.ObjValue as StrokeRecorder;
                            if (pair != null && pair.Points != null && pair.Points.Count > 0)
                            {
                                pair.IsComplete = true;
                            }
                            if (pair != null)
                            {
                                pair.Tag = true;
                            }
                            ((ColoredListBox.TooltipItem)_item.GetTag()).Icon = ImageResources2.GetSelectedBitmap();
                        }
                    }

                    // 刷新显示
                    this.AniParams.Invalidate();

                    // 当前正在选中的
                    MotionPathEditor _tag = this.AniParams.Tag as MotionPathEditor;
                    if (_tag != null)
                    {
                        // Reloads the current path into the preview after the flags change. Any
                        // exception in this handler is swallowed, so a bad item leaves the list as
                        // far as it was updated.
                        this.ctl_AnimationPreview.LoadPath(_tag);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Applies the repeat-style split without the dialog. For every motion effect found on the
        /// selected shapes, its segments are spread over all selected shapes. Returns S_OK if at
        /// least one effect was added, and S_FAILED if none was added or no effect was found.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static HRESULT ApplyAnimations()
        {
            PowerPoint.ShapeRange ctlRange = PowerPointHelpers.GetSelectedShapeRange();

            List<MotionPathEditor> lstAnimations = new List<MotionPathEditor>();
            // Only effects on the selected shapes are gathered, unlike the constructor, which
            // collects from the whole presentation.
            EffectAligner.GetInstance().CollectMotionBehaviors(ShapeArranger.GetInstance().ListShapes(ctlRange), ref lstAnimations);

            if (lstAnimations.Count == 0)
            {
                MessageDisplay.Show2("请说明需要为哪个元素添加动画。", null, "", MessageDisplay.MessageButtons.OK, true, true, "确定", "", -1, false, "确定", false, MessageDisplay.MessageIcon.Error, "", false);
                return HRESULT.S_FAILED;
            }
            else
            {
                bool isSuccess = false;
                foreach (MotionPathEditor animation in lstAnimations)
                {
                    PowerPoint.Shape shape = animation.GetEffect().Shape;

                    // Starting anchor is the shape's centre; for example Left 100 and Width 50
                    // give X 125.
                    PointF pointF = new PointF(shape.Left + shape.Width / 2f, shape.Top + shape.Height / 2f);

                    List<string> strs = null;
                    // This path always uses absolute segment strings, matching the OK handler when
                    // radSetPos or radSerialShape is checked.
                    strs = animation.GetAbsoluteSegmentStrings();

                    PowerPoint.Effect shapeCurrent = animation.GetEffect();

                    float segmentDuration = shapeCurrent.Timing.Duration;
                    // The original duration is shared evenly among the segments; for example 2
                    // seconds over 4 segments gives 0.5 seconds each.
                    segmentDuration = segmentDuration / strs.Count;
                    RectangleF PathRect = animation.GetBounds();

                    PowerPoint.PageSetup slideSetup = PowerPointHelpers.GetActivePresentation().PageSetup;
                    float slideHeight = slideSetup.SlideHeight;
                    float slideWidth = slideSetup.SlideWidth;

                    // The path bounds are scaled by the slide size, so they are treated as
                    // fractions of the slide. Example: a centre of 0.2 on a 960-wide slide adds
                    // 192, moving X from 125 to 317.
                    pointF = new PointF(pointF.X + (PathRect.Left + PathRect.Width / 2f) * slideWidth, pointF.Y + (PathRect.Top + PathRect.Height / 2f) * slideHeight);

                    List<PowerPoint.Shape> lstShapes = new List<PowerPoint.Shape>
                        {
                            shape
                        };

                    // With a selection present, every selected shape becomes a target and the
                    // effect's own shape is no longer the only one.
                    if (PowerPointHelpers.HasSelectedShapes(null))
                    {
                        lstShapes = ShapeArranger.GetInstance().ListShapes(ctlRange);
                    }

                    if (strs != null && strs.Count > 0)
                    {
                        if (lstShapes.Count >= strs.Count)
                        {
                            // Stride distribution: segment i goes to shapes i, i+n, i+2n. With 3
                            // segments and 7 shapes, segment 0 lands on shapes 0, 3 and 6, segment
                            // 1 on 1 and 4, and segment 2 on 2 and 5.
                            for (int i = 0; i < strs.Count; i++)
                            {
                                for (int j = i; j < lstShapes.Count; j += strs.Count)
                                {
                                    PowerPoint.Shape shape1 = lstShapes[j];
                                    PowerPoint.Effect shapeNew = AnimationConfig.GetInstance().AddMotionEffect(shape1, strs[i], pointF, PathRect);
                                    shapeNew.Timing.Duration = segmentDuration;
                                    isSuccess = true;

                                    // Every segment after the first starts after the previous
                                    // effect, so a shape's segments play one after another.
                                    if (i != 0)
                                    {
                                        shapeNew.Timing.TriggerType = PowerPoint.MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Fewer shapes than segments: consecutive segments are merged so each
                            // shape receives one combined path. The first remainder shapes take
                            // one extra segment each.
                            int perShape = strs.Count / lstShapes.Count;
                            List<string> lstNewStrs = new List<string>();

                            Dictionary<int, int> dictShapes = new Dictionary<int, int>();
                            for (int i = 0; i < lstShapes.Count; i++)
                            {
                                dictShapes.Add(i, perShape);
                            }

                            if (strs.Count % lstShapes.Count != 0)
                            {
                                int remainder = strs.Count % lstShapes.Count;
                                for (int i = 0; i < remainder; i++)
                                {
                                    dictShapes[i] = dictShapes[i] + 1;
                                }
                            }

                            // Turns the counts into start and end ranges. With 7 segments and 3
                            // shapes the counts are 3, 2 and 2, giving ranges 0 to 3, 3 to 5 and 5
                            // to 7.
                            Dictionary<int, int> dictResult = new Dictionary<int, int>();
                            int idxStart = 0;
                            foreach (var item in dictShapes)
                            {
                                dictResult.Add(idxStart, item.Value + idxStart);
                                idxStart += item.Value;
                            }

                            foreach (var item in dictResult)
                            {
                                MotionPathEditor mergedPath = null;
                                for (int i = item.Key; i < item.Value; i++)
                                {
                                    if (mergedPath == null)
                                    {
                                        mergedPath = new MotionPathEditor(strs[i]);
                                    }
                                    else
                                    {
                                        // Each further segment is rebased onto the path built so
                                        // far and appended after its trailing closes are removed,
                                        // so the merged string stays a single continuous path.
                                        string rebased = mergedPath.RebasePath(strs[i]);
                                        string combined = mergedPath.RemoveTrailingCloses() + "," + rebased;
                                        mergedPath = new MotionPathEditor(combined);
                                    }
                                }
                                lstNewStrs.Add(mergedPath.BuildPathString(false));
                            }

                            // One merged path per shape, in range order, so shape i moves through
                            // the i-th block of segments.
                            for (int i = 0; i < lstShapes.Count
                                && i < lstNewStrs.Count; i++)
                            {
                                PowerPoint.Shape shape2 = lstShapes[i];
                                PowerPoint.Effect effect = AnimationConfig.GetInstance().AddMotionEffect(shape2, lstNewStrs[i], pointF, PathRect);
                                effect.Timing.Duration = segmentDuration;
                                isSuccess = true;
                                if (i != 0)
                                {
                                    effect.Timing.TriggerType = PowerPoint.MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
                                }
                            }
                        }
                    }
                }
                if (isSuccess)
                {
                    return HRESULT.S_OK;
                }
                return HRESULT.S_FAILED;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void m_btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                MotionPathEditor tag = this.AniParams.Tag as MotionPathEditor;
                if (tag != null)
                {
                    // Paths with two elements or fewer are refused with the same message the
                    // static method shows when no effect is found, and nothing is changed.
                    if (tag.GetElementCount() <= 2)
                    {
                        MessageDisplay.Show2("请说明需要为哪个元素添加动画。", this, "", MessageDisplay.MessageButtons.OK, true, true, "确定", "", -1, false, "确定", false, MessageDisplay.MessageIcon.Error, "", false);
                        return;
                    }
                    PowerPoint.Shape shape = tag.GetEffect().Shape;
                    PointF FloatPos = new PointF(shape.Left + shape.Width / 2f, shape.Top + shape.Height / 2f);

                    List<string> strs = null;

                    // radSetPos and radSerialShape both select absolute segment strings;
                    // radChangeIdx leads to the relative ones.
                    if (this.radSerialShape.Checked || this.radSetPos.Checked)
                    {
                        strs = tag.GetAbsoluteSegmentStrings();
                    }
                    else
                    {
                        strs = tag.GetSegmentStrings();
                    }

                    PowerPoint.Effect shapeCurrent = tag.GetEffect();

                    float segmentDuration = shapeCurrent.Timing.Duration;
                    segmentDuration = segmentDuration / strs.Count;
                    RectangleF PathRect = tag.GetBounds();

                    PowerPoint.PageSetup slideSetup = PowerPointHelpers.GetActivePresentation().PageSetup;
                    float slideHeight = slideSetup.SlideHeight;
                    float slideWidth = slideSetup.SlideWidth;
                    FloatPos = new PointF(FloatPos.X + (PathRect.Left + PathRect.Width / 2f) * slideWidth, FloatPos.Y + (PathRect.Top + PathRect.Height / 2f) * slideHeight);

                    List<PowerPoint.Shape> lstShapes = new List<PowerPoint.Shape>
                    {
                        shape
                    };

                    // Targets become every selected shape when a selection exists; otherwise only
                    // the effect's own shape is animated.
                    if (PowerPointHelpers.HasSelectedShapes(null))
                    {
                        lstShapes = ShapeArranger.GetInstance().ListShapes(PowerPointHelpers.GetSelectedShapeRange());
                    }

                    if (strs != null && strs.Count > 0)
                    {
                        // Non-merging branch: taken for set-order or mixed-order mode, for a
                        // single target, or when the shapes are enough to hold every segment. Only
                        // the remaining case merges segments.
                        if (this.radSetPos.Checked
                            || this.radChangeIdx.Checked
                            || lstShapes.Count == 1
                            || lstShapes.Count >= strs.Count)
                        {
                            if (lstShapes.Count >= strs.Count)
                            {
                                if (this.IsSpecialAnimate.Checked)
                                {
                                    for (int i = 0; i < strs.Count; i++)
                                    {
                                        for (int j = i; j < lstShapes.Count; j += strs.Count)
                                        {
                                            PowerPoint.Shape shape1 = lstShapes[j];
                                            PowerPoint.Effect shapeNew = AnimationConfig.GetInstance().AddMotionEffect(shape1, strs[i], FloatPos, PathRect);
                                            shapeNew.Timing.Duration = segmentDuration;

                                            if (i != 0)
                                            {
                                                shapeNew.Timing.TriggerType = PowerPoint.MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Modulo distribution: shape k takes segment k mod n. With 3
                                    // segments and 5 shapes the shapes get 0, 1, 2, 0, 1, and only
                                    // segment 0 keeps its default trigger.
                                    for (int i2 = 0; i2 < lstShapes.Count; i2++)
                                    {
                                        PowerPoint.Shape shape2 = lstShapes[i2];
                                        int segmentIndex = i2 % strs.Count;
                                        PowerPoint.Effect shapeNew = AnimationConfig.GetInstance().AddMotionEffect(shape2, strs[segmentIndex], FloatPos, PathRect);
                                        shapeNew.Timing.Duration = segmentDuration;

                                        if (segmentIndex != 0)
                                        {
                                            shapeNew.Timing.TriggerType = PowerPoint.MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Fewer shapes than segments without merging: segments go round
                                // the shapes in turn, so with 2 shapes and 5 segments the shapes
                                // are 0, 1, 0, 1, 0, and one shape can receive several effects.
                                for (int i = 0; i < strs.Count; i++)
                                {
                                    PowerPoint.Shape shape2 = lstShapes[i % lstShapes.Count];
                                    PowerPoint.Effect shapeNew = AnimationConfig.GetInstance().AddMotionEffect(shape2, strs[i], FloatPos, PathRect);
                                    shapeNew.Timing.Duration = segmentDuration;

                                    if (i != 0)
                                    {
                                        shapeNew.Timing.TriggerType = PowerPoint.MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Reached only when neither order option is checked, more than one
                            // shape is targeted and there are fewer shapes than segments, so this
                            // condition holds whenever control gets here.
                            if (lstShapes.Count < strs.Count)
                            {
                                int perShape = strs.Count / lstShapes.Count;
                                List<string> lstNewStrs = new List<string>();

                                Dictionary<int, int> dictShapes = new Dictionary<int, int>();
                                for (int i = 0; i < lstShapes.Count; i++)
                                {
                                    dictShapes.Add(i, perShape);
                                }

                                if (strs.Count % lstShapes.Count != 0)
                                {
                                    int remainder = strs.Count % lstShapes.Count;
                                    for (int i = 0; i < remainder; i++)
                                    {
                                        dictShapes[i] = dictShapes[i] + 1;
                                    }
                                }

                                Dictionary<int, int> dictResult = new Dictionary<int, int>();
                                int idxStart = 0;
                                foreach (var item in dictShapes)
                                {
                                    dictResult.Add(idxStart, item.Value + idxStart);
                                    idxStart += item.Value;
                                }

                                foreach (var item in dictResult)
                                {
                                    MotionPathEditor mergedPath = null;
                                    for (int i = item.Key; i < item.Value; i++)
                                    {
                                        if (mergedPath == null)
                                        {
                                            mergedPath = new MotionPathEditor(strs[i]);
                                        }
                                        else
                                        {
                                            string rebased = mergedPath.RebasePath(strs[i]);
                                            string combined = mergedPath.RemoveTrailingCloses() + "," + rebased;
                                            mergedPath = new MotionPathEditor(combined);
                                        }
                                    }
                                    lstNewStrs.Add(mergedPath.BuildPathString(false));
                                }

                                for (int i = 0; i < lstShapes.Count
                                    && i < lstNewStrs.Count; i++)
                                {
                                    PowerPoint.Shape shape1 = lstShapes[i];
                                    PowerPoint.Effect shapeNew = AnimationConfig.GetInstance().AddMotionEffect(shape1, lstNewStrs[i], FloatPos, PathRect);
                                    shapeNew.Timing.Duration = segmentDuration;
                                    if (i != 0)
                                    {
                                        shapeNew.Timing.TriggerType = PowerPoint.MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
                                    }
                                }
                            }
                        }

                        // The original effect is deleted only when the checkbox is ticked. The
                        // new effects are already added at this point, so they stay even if the
                        // delete throws.
                        if (this.chkCloneShape.Checked)
                        {
                            PowerPoint.Effect shapeDel = tag.GetEffect();
                            shapeDel.Delete();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from any step are shown to the user, and effects added before the failure
                // stay in place.
                MessageDisplay.Show2(ex.Message, this, "", MessageDisplay.MessageButtons.OK, true, true, "确定", "", -1, false, "确定", false, MessageDisplay.MessageIcon.Error, "", false);
            }
            // Runs after both success and failure, closing the form and then returning focus to
            // the PowerPoint application.
            base.Dispose();
            AnimationStore.CurrentAnimation.Application.Activate();
        }

        #endregion 接口方法

        #region 资源释放

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Disposes only the designer container when disposing is true; the base class disposes
            // the child controls.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places every control and wires the three event handlers. The defaults set
        /// here are radSetPos and IsSpecialAnimate checked, and multi-extended selection on the
        /// segment list, so several segments can be selected together.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AnimationEditorForm));
            ctl_AnimationPreview = new CurvePreviewBox();
            radSetPos = new AnimRadioButton();
            itemsGroup = new DesignPanel();
            IsSpecialAnimate = new AnimRadioButton();
            radChgAni = new AnimRadioButton();
            radSerialShape = new AnimRadioButton();
            radChangeIdx = new AnimRadioButton();
            radRepeatShape = new DefaultLabel();
            radNoCopyShape = new DefaultLabel();
            radYesCopyShape = new DefaultLabel();
            txt_C = new DefaultLabel();
            PageHeaderMapper = new FlatComboBox();
            AniParams = new ColoredListBox();
            chkCloneShape = new AnimCheckBox();
            m_btnOK = new RoundedButton();
            aniParamsPanel = new DesignPanel();
            ((ISupportInitialize)ctl_AnimationPreview).BeginInit();
            itemsGroup.SuspendLayout();
            ((ISupportInitialize)m_btnOK).BeginInit();
            aniParamsPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // ctl_AnimationPreview
            //
            ctl_AnimationPreview.BackColor = Color.White;
            ctl_AnimationPreview.ShowBorder = true;
            ctl_AnimationPreview.BorderColor = Color.FromArgb(213, 213, 213);
            ctl_AnimationPreview.LeftPadding = 1;
            ctl_AnimationPreview.Location = new Point(275, 50);
            ctl_AnimationPreview.Name = "ctl_AnimationPreview";
            ctl_AnimationPreview.CanvasColor = Color.White;
            ctl_AnimationPreview.ShowPoints = true;
            ctl_AnimationPreview.Size = new Size(194, 197);
            ctl_AnimationPreview.TabIndex = 0;
            ctl_AnimationPreview.TabStop = false;
            ctl_AnimationPreview.BottomPadding = 1;
            //
            // radSetPos
            //
            radSetPos.BackColor = Color.Transparent;
            radSetPos.Checked = true;
            radSetPos.Font = new Font("微软雅黑", 9f);
            radSetPos.ForeColor = Color.FromArgb(66, 66, 66);
            radSetPos.Location = new Point(90, 256);
            radSetPos.Name = "radSetPos";
            radSetPos.Size = new Size(88, 16);
            radSetPos.TabIndex = 43;
            radSetPos.TabStop = true;
            radSetPos.Text = "设置顺序";
            radSetPos.UseVisualStyleBackColor = false;
            //
            // itemsGroup
            //
            itemsGroup.BackColor = Color.White;
            itemsGroup.BackgroundImageLayout = ImageLayout.Stretch;
            itemsGroup.DrawBottomLine = true;
            itemsGroup.BorderColor = Color.FromArgb(216, 216, 216);
            itemsGroup.DrawLeftLine = true;
            itemsGroup.DrawRightLine = true;
            itemsGroup.DrawTopLine = true;
            itemsGroup.ShowBorder = false;
            itemsGroup.BorderWidth = 2;
            itemsGroup.Controls.Add(IsSpecialAnimate);
            itemsGroup.Controls.Add(radChgAni);
            itemsGroup.Location = new Point(88, 280);
            itemsGroup.Name = "itemsGroup";
            itemsGroup.BottomBorderOffset = 0;
            itemsGroup.RightBorderOffset = 0;
            itemsGroup.Size = new Size(201, 21);
            itemsGroup.TabIndex = 41;
            //
            // IsSpecialAnimate
            //
            IsSpecialAnimate.BackColor = Color.Transparent;
            IsSpecialAnimate.Checked = true;
            IsSpecialAnimate.Font = new Font("微软雅黑", 9f);
            IsSpecialAnimate.Location = new Point(2, 3);
            IsSpecialAnimate.Name = "IsSpecialAnimate";
            IsSpecialAnimate.Size = new Size(86, 16);
            IsSpecialAnimate.TabIndex = 44;
            IsSpecialAnimate.TabStop = true;
            IsSpecialAnimate.Text = "重复动画";
            IsSpecialAnimate.UseVisualStyleBackColor = false;
            //
            // radChgAni
            //
            radChgAni.BackColor = Color.Transparent;
            radChgAni.Font = new Font("微软雅黑", 9f);
            radChgAni.Location = new Point(94, 3);
            radChgAni.Name = "radChgAni";
            radChgAni.Size = new Size(84, 16);
            radChgAni.TabIndex = 43;
            radChgAni.Text = "循环动画";
            radChgAni.UseVisualStyleBackColor = false;
            //
            // radSerialShape
            //
            radSerialShape.BackColor = Color.Transparent;
            radSerialShape.Font = new Font("微软雅黑", 9f);
            radSerialShape.ForeColor = Color.FromArgb(66, 66, 66);
            radSerialShape.Location = new Point(300, 256);
            radSerialShape.Name = "radSerialShape";
            radSerialShape.Size = new Size(116, 16);
            radSerialShape.TabIndex = 43;
            radSerialShape.Text = "序列顺序应用";
            radSerialShape.UseVisualStyleBackColor = false;
            //
            // radChangeIdx
            //
            radChangeIdx.BackColor = Color.Transparent;
            radChangeIdx.Font = new Font("微软雅黑", 9f);
            radChangeIdx.ForeColor = Color.FromArgb(66, 66, 66);
            radChangeIdx.Location = new Point(185, 256);
            radChangeIdx.Name = "radChangeIdx";
            radChangeIdx.Size = new Size(107, 16);
            radChangeIdx.TabIndex = 44;
            radChangeIdx.Text = "顺逆混合顺序";
            radChangeIdx.UseVisualStyleBackColor = false;
            //
            // radRepeatShape
            //
            radRepeatShape.Font = new Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            radRepeatShape.ForeColor = Color.FromArgb(66, 66, 66);
            radRepeatShape.Location = new Point(24, 282);
            radRepeatShape.Name = "radRepeatShape";
            radRepeatShape.Size = new Size(59, 17);
            radRepeatShape.TabIndex = 56;
            radRepeatShape.Text = "重複說明";
            radRepeatShape.TextAlign = ContentAlignment.MiddleLeft;
            //
            // radNoCopyShape
            //
            radNoCopyShape.Font = new Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            radNoCopyShape.ForeColor = Color.FromArgb(66, 66, 66);
            radNoCopyShape.Location = new Point(24, 255);
            radNoCopyShape.Name = "radNoCopyShape";
            radNoCopyShape.Size = new Size(59, 17);
            radNoCopyShape.TabIndex = 56;
            radNoCopyShape.Text = "不复制";
            radNoCopyShape.TextAlign = ContentAlignment.MiddleLeft;
            //
            // radYesCopyShape
            //
            radYesCopyShape.Font = new Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            radYesCopyShape.ForeColor = Color.FromArgb(66, 66, 66);
            radYesCopyShape.Location = new Point(24, 76);
            radYesCopyShape.Name = "radYesCopyShape";
            radYesCopyShape.Size = new Size(59, 17);
            radYesCopyShape.TabIndex = 56;
            radYesCopyShape.Text = "复制图形";
            radYesCopyShape.TextAlign = ContentAlignment.MiddleLeft;
            //
            // txt_C
            //
            txt_C.Font = new Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            txt_C.ForeColor = Color.FromArgb(66, 66, 66);
            txt_C.Location = new Point(24, 49);
            txt_C.Name = "txt_C";
            txt_C.Size = new Size(59, 17);
            txt_C.TabIndex = 56;
            txt_C.Text = "模板图形";
            txt_C.TextAlign = ContentAlignment.MiddleLeft;
            //
            // PageHeaderMapper
            //
            PageHeaderMapper.BackColor = Color.White;
            PageHeaderMapper.SetTag(null);
            PageHeaderMapper.HoverBorderColor = Color.Red;
            PageHeaderMapper.DrawMode = DrawMode.OwnerDrawVariable;
            PageHeaderMapper.DropDownStyle = ComboBoxStyle.DropDownList;
            PageHeaderMapper.FlatStyle = FlatStyle.Flat;
            PageHeaderMapper.Font = new Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            PageHeaderMapper.ForeColor = Color.Black;
            PageHeaderMapper.FormattingEnabled = true;
            PageHeaderMapper.SetArrowColor(Color.Black);
            PageHeaderMapper.SetItemHeight(15);
            PageHeaderMapper.Location = new Point(89, 49);
            PageHeaderMapper.MaxDropDownItems = 12;
            PageHeaderMapper.Name = "PageHeaderMapper";
            PageHeaderMapper.SetHighlightColor(Color.FromArgb(234, 234, 234));
            PageHeaderMapper.Size = new Size(178, 21);
            PageHeaderMapper.TabIndex = 46;
            PageHeaderMapper.SelectedIndexChanged += new EventHandler(PageHeaderMapper_SelectedIndexChanged);
            //
            // AniParams
            //
            AniParams.BackgroundImage = (Image)resources.GetObject("AniParams.BackgroundImage");
            AniParams.BackgroundImageLayout = ImageLayout.Zoom;
            AniParams.BorderColor = Color.Silver;
            AniParams.BorderStyle = BorderStyle.None;
            AniParams.EnableComplexItems = true;
            AniParams.Dock = DockStyle.Fill;
            AniParams.DrawMode = DrawMode.OwnerDrawFixed;
            AniParams.Font = new Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            AniParams.FormattingEnabled = true;
            AniParams.IconOffset = 2;
            AniParams.ItemBackColor = Color.White;
            AniParams.ItemHeight = 15;
            AniParams.SelectedBackColor = Color.FromArgb(251, 211, 205);
            AniParams.Location = new Point(3, 3);
            AniParams.Margin = new Padding(0);
            AniParams.Name = "AniParams";
            AniParams.SelectionMode = SelectionMode.MultiExtended;
            AniParams.SelectedBorderColor = Color.FromArgb(242, 192, 180);
            AniParams.ShowNewIcon = true;
            AniParams.TooltipsEnabled = true;
            AniParams.Size = new Size(171, 166);
            AniParams.TabIndex = 45;
            AniParams.ItemTextColor = Color.FromArgb(123, 123, 123);
            AniParams.SelectedTextColor = Color.FromArgb(66, 66, 66);
            AniParams.TextOffset = new Size(0, 0);
            AniParams.SelectedIndexChanged += new EventHandler(AniParams_SelectedIndexChanged);
            //
            // chkCloneShape
            //
            chkCloneShape.AutoSize = true;
            chkCloneShape.BackColor = Color.Transparent;
            chkCloneShape.BindData = null;
            chkCloneShape.BRectangle = true;
            chkCloneShape.Font = new Font("微软雅黑", 9f);
            chkCloneShape.ForeColor = Color.FromArgb(66, 66, 66);
            chkCloneShape.Location = new Point(246, 323);
            chkCloneShape.Name = "chkCloneShape";
            chkCloneShape.Size = new Size(111, 21);
            chkCloneShape.TabIndex = 47;
            chkCloneShape.Text = "完成之后要删除原来的动画";
            chkCloneShape.UseVisualStyleBackColor = true;
            //
            // m_btnOK
            //
            m_btnOK.AutoSize = false;
            m_btnOK.BackgroundImageLayout = ImageLayout.Center;
            m_btnOK.BorderColor = Color.FromArgb(235, 94, 71);
            m_btnOK.HoverBorderColor = Color.FromArgb(255, 99, 71);
            m_btnOK.PressedBorderColor = Color.FromArgb(222, 84, 61);
            m_btnOK.BorderWidth = 1;
            m_btnOK.FillColor = Color.FromArgb(235, 94, 71);
            m_btnOK.ButtonFont = new Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            m_btnOK.DialogResult = DialogResult.None;
            m_btnOK.DisabledColor = Color.FromArgb(204, 204, 204);
            m_btnOK.Font = new Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            m_btnOK.ForeColor = Color.White;
            m_btnOK.HoverColor = Color.FromArgb(255, 99, 71);
            m_btnOK.Location = new Point(366, 312);
            m_btnOK.Name = "m_btnOK";
            m_btnOK.PressedColor = Color.FromArgb(222, 84, 61);
            m_btnOK.Radius = 2;
            m_btnOK.ShowBorder = false;
            m_btnOK.Size = new Size(94, 32);
            m_btnOK.TabIndex = 42;
            m_btnOK.TabStop = false;
            m_btnOK.Text = "添加动画";
            m_btnOK.TextColor = Color.White;
            m_btnOK.DisabledTextColor = Color.Gray;
            m_btnOK.HoverTextColor = Color.White;
            m_btnOK.Click += new EventHandler(m_btnOK_Click);
            //
            // aniParamsPanel
            //
            aniParamsPanel.DrawBottomLine = true;
            aniParamsPanel.BorderColor = Color.FromArgb(213, 213, 213);
            aniParamsPanel.DrawLeftLine = true;
            aniParamsPanel.DrawRightLine = true;
            aniParamsPanel.DrawTopLine = true;
            aniParamsPanel.ShowBorder = true;
            aniParamsPanel.BorderWidth = 2;
            aniParamsPanel.Controls.Add(AniParams);
            aniParamsPanel.Location = new Point(92, 77);
            aniParamsPanel.Name = "aniParamsPanel";
            aniParamsPanel.BottomBorderOffset = 0;
            aniParamsPanel.RightBorderOffset = 0;
            aniParamsPanel.Padding = new Padding(3);
            aniParamsPanel.Size = new Size(177, 172);
            aniParamsPanel.TabIndex = 100;
            //
            // AnimationEditorForm
            //
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            BackgroundImage = (Image)resources.GetObject("$this.BackgroundImage");
            ClientSize = new Size(491, 369);
            Controls.Add(itemsGroup);
            Controls.Add(radRepeatShape);
            Controls.Add(radSetPos);
            Controls.Add(ctl_AnimationPreview);
            Controls.Add(aniParamsPanel);
            Controls.Add(radSerialShape);
            Controls.Add(radChangeIdx);
            Controls.Add(m_btnOK);
            Controls.Add(radNoCopyShape);
            Controls.Add(chkCloneShape);
            Controls.Add(txt_C);
            Controls.Add(PageHeaderMapper);
            Controls.Add(radYesCopyShape);
            Location = new Point(0, 0);
            Name = "开场动画形状越来越多";
            ShowRefreshButton = true;
            Text = "批量动画";
            Controls.SetChildIndex(radYesCopyShape, 0);
            Controls.SetChildIndex(PageHeaderMapper, 0);
            Controls.SetChildIndex(txt_C, 0);
            Controls.SetChildIndex(chkCloneShape, 0);
            Controls.SetChildIndex(radNoCopyShape, 0);
            Controls.SetChildIndex(m_btnOK, 0);
            Controls.SetChildIndex(radChangeIdx, 0);
            Controls.SetChildIndex(radSerialShape, 0);
            Controls.SetChildIndex(aniParamsPanel, 0);
            Controls.SetChildIndex(ctl_AnimationPreview, 0);
            Controls.SetChildIndex(radSetPos, 0);
            Controls.SetChildIndex(radRepeatShape, 0);
            Controls.SetChildIndex(itemsGroup, 0);
            ((System.ComponentModel.ISupportInitialize)ctl_AnimationPreview).EndInit();
            itemsGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)m_btnOK).EndInit();
            aniParamsPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion 资源释放
    }
}
