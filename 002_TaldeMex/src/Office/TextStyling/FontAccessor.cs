/*
 * Dialog form that batch-styles the shapes selected in PowerPoint and their text: it sets rotation
 * angles, shape sizes, font sizes for a whole frame, a word, a character or a group of characters,
 * and graded fill transparency for shapes and fonts. Each time the form activates, it records the
 * bounds of the current selection in selectedBounds. Each apply method reads its range from a pair
 * of numeric boxes and puts the pair in order with Math.Min and Math.Max, so reversed entries
 * still work. It then builds a list of values, sorts or reverses it if the ascending or descending
 * radio buttons ask for that, and writes the values to the shapes in selection order. A COM
 * failure on one shape is caught so the loop goes on to the next. Small event handlers keep
 * dependent controls enabled, visible or cleared in step with the radio buttons and check boxes
 * that govern them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Office.TextStyling
{
    partial class FontAccessor : App.Common.TitleBarForm
    {
        #region 静态单例
        /// <summary>
        /// Static, read-only instance that Instance hands out. Because the constructor is private,
        /// code outside this class cannot create the form and gets the shared one through Instance.
        /// </summary>
        static readonly FontAccessor SharedInstance;

        public static FontAccessor Instance()
        {
            return SharedInstance;
        }
        #endregion

        #region 变量字段
        /// <summary>
        /// 图形原始位置、大小集合
        /// </summary>
        List<System.Drawing.RectangleF> selectedBounds;
        #endregion

        #region 设计器反射访问的变量
        /// <summary>
        /// These controls are used by the handlers and apply methods below only after the
        /// constructor has called InitializeComponent. The constructor itself touches
        /// randomRotationPanel, randomTransparencyPanel and mainTabControl right after that call.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private StyledTabControls.StyledTabControl mainTabControl;
        private System.Windows.Forms.TabPage rotateTab;
        private System.Windows.Forms.TabPage transparencyTab;
        private App.Controls.RoundedButton distributionSelector;
        private System.Windows.Forms.TabPage sizeTab;
        private System.Windows.Forms.TabPage textTab;
        private System.Windows.Forms.TabPage fillTab;
        private SyvoMex.QuickControl.AnimRadioButton lineColorRadio;
        private Labels.DefaultLabel rotationPanelHost;
        private SyvoMex.QuickControl.AnimRadioButton evenSpacingRadio;
        private ColorRangeControls.ColorRangeBar indexPicker;
        private Labels.DefaultLabel fillHost;
        private SyvoMex.QuickControl.AnimRadioButton customSpacingRadio;
        private Controls2.NumericUpDown2 customCountInput;
        private SyvoMex.QuickControl.AnimRadioButton customCountRadio;
        private SyvoMex.QuickControl.AnimRadioButton lastRunRadio;
        private SyvoMex.QuickControl.AnimRadioButton firstRunRadio;
        private SyvoMex.QuickControl.AnimRadioButton fontColorRadio;
        private Labels.DefaultLabel sizeEditorHost;
        private SyvoMex.QuickControl.AnimRadioButton radioFontOne;
        private SyvoMex.QuickControl.AnimRadioButton fillColorRadio;
        private System.Windows.Forms.Panel rotateOptionsPanel;
        private Labels.DefaultLabel rotationEditorHost;
        private SyvoMex.QuickControl.AnimRadioButton radioRotateNone;
        private SyvoMex.QuickControl.AnimRadioButton sortDescendingRadio;
        private SyvoMex.QuickControl.AnimRadioButton sortAscendingRadio;
        private Labels.DefaultLabel sortEditorHost;
        private SyvoMex.QuickControl.AnimRadioButton radioSortNone;
        private System.Windows.Forms.Panel randomRotationPanel;
        private Controls2.NumericUpDown2 countBox;
        private Controls2.NumericUpDown2 sizeMaxBox;
        private Controls2.NumericUpDown2 sizeMinBox;
        private SyvoMex.QuickControl.AnimRadioButton radioTextPerRange;
        private SyvoMex.QuickControl.AnimRadioButton radioTextPerCount;
        private SyvoMex.QuickControl.AnimRadioButton radioTextPerParagraph;
        private Labels.DefaultLabel textSpacingHost;
        private Labels.DefaultLabel textSpacingEditor;
        private SyvoMex.QuickControl.AnimRadioButton radioFontSizeRandom;
        private Labels.DefaultLabel fontSizeEditorHost;
        private SyvoMex.QuickControl.AnimRadioButton alignRadio;
        private System.Windows.Forms.Panel randomTransparencyPanel;
        private Controls2.NumericUpDown2 transparencyMaxBox;
        private Controls2.NumericUpDown2 transparencyMinBox;
        private SyvoMex.AnimCheckBox checkWidth;
        private SyvoMex.AnimCheckBox checkHeight;
        private SyvoMex.AnimCheckBox centerCheck;
        private Labels.DefaultLabel sizeRangeHost;
        private Labels.DefaultLabel sizeFixedHost;
        private Labels.DefaultLabel sizeOptionHost;
        private SyvoMex.QuickControl.AnimRadioButton radioWidthOnly;
        private SyvoMex.QuickControl.AnimRadioButton pairBoundsRadio;
        private SyvoMex.QuickControl.AnimRadioButton gridArrangeRadio;
        private SyvoMex.QuickControl.AnimRadioButton cascadeUpRadio;
        private SyvoMex.QuickControl.AnimRadioButton cascadeDownRadio;
        private SyvoMex.QuickControl.AnimRadioButton radioFillTextured;
        private SyvoMex.QuickControl.AnimRadioButton radioTransparencyRandom;
        private SyvoMex.QuickControl.AnimRadioButton radioTransparencyFixed;
        private SyvoMex.QuickControl.AnimRadioButton radioTransparencyGradient;
        private SyvoMex.QuickControl.AnimRadioButton radioTransparencyNone;
        private System.Windows.Forms.Label fontLabel;
        private Controls2.NumericUpDown2 fontMinBox;
        private Controls2.NumericUpDown2 fontMaxBox;
        private Labels.DefaultLabel fontEditorHost;
        private SyvoMex.QuickControl.AnimRadioButton radioOnlyNonEmpty;
        private System.Windows.Forms.Panel fontOptionsPanel;
        private Controls2.NumericUpDown2 transparencyMaxTextBox;
        private Controls2.NumericUpDown2 transparencyMinTextBox;
        private Labels.DefaultLabel transparencyEditorHost;
        private SyvoMex.AnimCheckBox checkInvertOrder;
        private SyvoMex.QuickControl.AnimRadioButton radioRotateRandom;
        private SyvoMex.QuickControl.AnimRadioButton radioRotateAscending;
        private Labels.DefaultLabel rotationMaxHost;
        private Labels.DefaultLabel rotationMinHost;
        private SyvoMex.QuickControl.AnimRadioButton radioRotateDescending;
        private Labels.DefaultLabel spacingEditorHost;
        private SyvoMex.QuickControl.AnimRadioButton radioRotateSetDirectly;
        private SyvoMex.AnimCheckBox checkEvenSpacing;
        private Controls2.NumericUpDown2 rangeMinInput;
        private Controls2.NumericUpDown2 rangeMaxInput;
        private Labels.DefaultLabel spacingOptionHost;
        private SyvoMex.AnimCheckBox checkReverseTransparency;
        private Labels.DefaultLabel transparencyOptionHost;
        private System.Windows.Forms.Panel fillPanel;
        private SyvoMex.QuickControl.AnimRadioButton radioFillNone;
        private SyvoMex.QuickControl.AnimRadioButton radioFillSet;
        private System.Windows.Forms.Panel fillOptionsPanel;
        private SyvoMex.QuickControl.AnimRadioButton radioTextFillOne;
        private SyvoMex.QuickControl.AnimRadioButton allRunsRadio;
        private SyvoMex.QuickControl.AnimRadioButton paragraphRunsRadio;
        private SyvoMex.QuickControl.AnimRadioButton includeTextFrameRadio;
        private Controls2.NumericUpDown2 spacingInput;
        private Labels.DefaultLabel fillMinHost;
        private Labels.DefaultLabel fillMaxHost;
        private Labels.DefaultLabel fillEditorHost;
        private App.Layout.DesignPanel startColorPicker;
        private Labels.DefaultLabel fillEditorSecondHost;
        private App.Layout.DesignPanel endColorPicker;
        private SyvoMex.QuickControl.AnimRadioButton radioTransparencyNoneAll;
        private SyvoMex.QuickControl.AnimRadioButton radioTransparencyReverse;
        private SyvoMex.QuickControl.AnimRadioButton radioTransparencyStep;
        private SyvoMex.AnimCheckBox checkFillEnabled;
        private System.Windows.Forms.TableLayoutPanel mainLayoutPanel;
        private System.Windows.Forms.Panel previewPanelOne;
        private System.Windows.Forms.Panel previewPanelTwo;
        private System.Windows.Forms.Panel optionsPanel;
        #endregion

        #region 委托对象
        /// <summary>
        /// Static delegate from a TextRange2 to a Font2. Because it is static, one value is shared
        /// by every instance of the form.
        /// </summary>
        static Func<Microsoft.Office.Core.TextRange2, Microsoft.Office.Core.Font2> fontSelector;
        #endregion

        #region 构造函数
        private FontAccessor()
        {
            // Startup initialization runs first, before the designer setup and the string-table
            // lookup further down.
            Bootstrap.StartupHelper.EnsureInitialized();
            //
            // InitializeComponent 执行对 InitializeComponent 的必需调用
            // 用于设计器将组件和控件初始化为自己的位置 ，大小
            // 和字体
            selectedBounds = new List<System.Drawing.RectangleF>();
            // The bounds list already exists at this point, so it is ready before any control is
            // created.
            InitializeComponent();
            // This starting state matches what OnRotationModeChanged sets when its radio is
            // unchecked. That handler always toggles these two panels as opposites.
            randomRotationPanel.Visible = false;
            randomTransparencyPanel.Visible = true;
            // The selected tab's caption uses a font family name looked up from the string table,
            // at 9.5 points, bold.
            mainTabControl.SelectedTabFont =
                    new System.Drawing.Font(
                    Resources3.StringTable.GetString2(65752), 9.5F, System.Drawing.FontStyle.Bold,
                    System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        }
        #endregion

        #region 卸载时
        protected override void afterDeactivate(object sender, EventArgs e)
        {
        }
        #endregion

        #region 激活窗体时
        /// <summary>
        /// 激活
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event data.</param>
        protected override void afterActivated(object sender, EventArgs e)
        {
            // The bounds are rebuilt on every activation, so the list reflects the selection at
            // the moment the form regains focus. With nothing selected, the list stays empty.
            selectedBounds.Clear();
            if (PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
            {
                Microsoft.Office.Interop.PowerPoint.ShapeRange selection =
                    PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange();
                // One rectangle is added per shape, in the order the ShapeRange enumerates them,
                // holding Left, Top, Width and Height as the shape reports them.
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in selection)
                {
                    selectedBounds.Add(
                        new System.Drawing.RectangleF(
                                shape.Left,
                                shape.Top,
                                shape.Width,
                                shape.Height));
                }
            }
        }
        #endregion

        #region 以下是功能实现

        /// <summary>
        /// 随机角度
        /// </summary>
        /// <param name="selection"></param>
        void ApplyRandomRotation(Microsoft.Office.Interop.PowerPoint.ShapeRange selection)
        {
            // 高强度随机
            System.Random rand = new System.Random(new System.Security.Cryptography.RNGCryptoServiceProvider().GetHashCode());
            // 旋转次序
            int order = radioRotateDescending.Checked ? 2 : (radioRotateAscending.Checked ? 1 : 0);
            // 相邻形状角度关系直接按构成等差数列，才顺时针逆时针
            bool evenStep = checkInvertOrder.Checked;
            // 起始角度与结束角度
            float start = System.Convert.ToSingle(transparencyMinTextBox.Text);
            // The angle range is read from the text of transparencyMinTextBox and
            // transparencyMaxTextBox. ToSingle throws on text that is not a number, and nothing
            // here catches that, so a bad entry stops the whole rotation before any shape changes.
            float end = System.Convert.ToSingle(transparencyMaxTextBox.Text);
            // 安全设置
            float first = start;
            float second = end;
            // Ordering through Min and Max lets the user enter the bounds either way round:
            // entering 90 and 0 gives start 0 and end 90.
            start = Math.Min(first, second);
            end = Math.Max(first, second);
            // 旋转角度序列
            List<float> angles = new List<float>();
            // 左右旋转相邻形状的角度差
            float step = (end - start) / (selection.Count);
            int i = 0;
            List<Microsoft.Office.Interop.PowerPoint.Shape> shapes =
                new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            foreach (Microsoft.Office.Interop.PowerPoint.Shape l in selection)
            {
                // When radioOnlyNonEmpty is checked, only shapes that HasTextFrameShape accepts
                // take part. The other shapes keep their rotation and use no angle.
                if (radioOnlyNonEmpty.Checked)
                {
                    if (ShapeArrangement.ShapeArranger.GetInstance().HasTextFrameShape(l))
                        shapes.Add(l);
                }
                else
                {
                    shapes.Add(l);
                }
            } // end foreach
            // Because i is incremented in the test, the body sees i from 1 to shapes.Count. With
            // the numbers above, the even sequence is 30, 60, 90 clockwise, or 60, 30, 0 when
            // order is 2. So the clockwise sequence skips the start angle and the
            // counter-clockwise one skips the end angle.
            while (i++ < shapes.Count)
            {
                // 是否顺逆相接？
                if (evenStep)
                {
                    angles.Add(
                            order == 2 ?
                                        // 逆时针
                                        end - i * step :
                                        // 顺时针
                                        i * step + start
                            );
                }
                else
                {
                    // Without the even-step option, each angle is drawn uniformly from start up
                    // to, but not including, end.
                    angles.Add(
                        (float)(rand.NextDouble() * (end - start) + start));
                }
            } // end while
            // 如果不是随机的，则排序
            angles = Shuffling.ListShuffler.ShuffleAvoidingPairs<float>(angles, null);
            // The list first goes through ListShuffler.ShuffleAvoidingPairs. With order 0, the
            // shapes get the angles in whatever order that call returns. Orders 1 and 2 sort
            // afterwards, so for them the final order does not depend on the shuffle.
            if (order != 0)
                angles.Sort();
            // 逆时针，倒序
            if (order == 2)
                angles.Reverse();
            // Angles are paired with shapes by position, so after an ascending sort the first kept
            // shape in the selection gets the smallest angle.
            for (int index = 0; index < shapes.Count; index++)
            {
                try
                {
                    // With radioRotateSetDirectly checked, the angle is written to the Rotation
                    // property. Otherwise ShapeArranger.RotateShapeAsFreeform is given the shape
                    // and the same angle.
                    if (radioRotateSetDirectly.Checked)
                        shapes[index].Rotation = angles[index];
                    else
                        ShapeArrangement.ShapeArranger.GetInstance().RotateShapeAsFreeform(
                                    shapes[index], angles[index]);
                }
                catch { } // 一个旋转不了不影响其他
            } // end for
        }

        /// <summary>
        /// Shared handler for the rotation-mode radio. Checking it shows randomRotationPanel and
        /// hides randomTransparencyPanel, and unchecking does the opposite. Senders that are not an
        /// AnimRadioButton are ignored.
        /// </summary>
        private void OnRotationModeChanged(object sender, EventArgs e)
        {
            SyvoMex.QuickControl.AnimRadioButton radio = sender as SyvoMex.QuickControl.AnimRadioButton;
            if (radio != null)
            {
                randomRotationPanel.Visible = radio.Checked;
                randomTransparencyPanel.Visible = !radio.Checked;
            }
        }

        /// <summary>
        /// Checking centerCheck forces both the width and height boxes on. Unchecking it leaves
        /// them as they are.
        /// </summary>
        private void SyncCheckBoxes(object sender, EventArgs e)
        {
            if (centerCheck.Checked)
            {
                checkWidth.Checked = checkHeight.Checked = true;
            }
        }

        /// <summary>
        /// centerCheck is usable only while both width and height are checked. As soon as either is
        /// cleared, centerCheck is disabled and also unchecked, so this handler never leaves it
        /// checked while disabled.
        /// </summary>
        private void UpdateKeepRatioEnabled(object sender, EventArgs e)
        {
            centerCheck.Enabled = checkWidth.Checked && checkHeight.Checked;
            if (!centerCheck.Enabled)
                centerCheck.Checked = centerCheck.Enabled;
        }

        /// <summary>
        /// 随机大小变化
        /// </summary>
        /// <param name="shapes"></param>
        /// <param name="adjustWidth"> true 为调宽度</param>
        /// <param name="keepRatio">等比缩放</param>
        /// <param name="byLongerSide">是否外框缩放？</param>
        void ResizeShapes(
                Microsoft.Office.Interop.PowerPoint.ShapeRange shapes,
                bool adjustWidth,
                bool keepRatio,
                bool byLongerSide)
        {
            System.Random rand = new System.Random(new System.Security.Cryptography.RNGCryptoServiceProvider().GetHashCode());
            // 起始大小与结束大小
            float start = System.Convert.ToSingle(transparencyMinBox.Text);
            // The size limits come from transparencyMinBox and transparencyMaxBox and are put in
            // order with Min and Max, as in the rotation code.
            float end = System.Convert.ToSingle(transparencyMaxBox.Text);
            // 安全设置
            float first = start;
            float second = end;
            start = Math.Min(first, second);
            end = Math.Max(first, second);
            float minSize = start;
            // When both limits agree to within 0.000001, every shape gets that one size and no
            // random values are drawn. Otherwise each shape gets its own random size.
            float maxSize = end;
            // 等比处理
            if (Math.Abs(minSize - maxSize) < 0.000001)
            {
                // 各个等比
                foreach (Microsoft.Office.Interop.PowerPoint.Shape l in shapes)
                {
                    try
                    {
                        // The shape's aspect-ratio lock is saved, set from keepRatio for the
                        // resize, and restored at the end, so the user's own lock setting
                        // survives. With the lock on, PowerPoint scales the other side to keep the
                        // shape's proportions.
                        Microsoft.Office.Core.MsoTriState oldLock =
                            l.LockAspectRatio;
                        l.LockAspectRatio = keepRatio ?
                                Microsoft.Office.Core.MsoTriState.msoTrue :
                                Microsoft.Office.Core.MsoTriState.msoFalse;
                        float factor =
                                rand.Next(100) % 2 == 0 ?
                                    1 : -0.8f;
                        // In this equal-limits branch, keepRatio picks the longer side. A 200 by
                        // 100 shape gets its width set to the size, and with the lock on its
                        // height follows. byLongerSide is not consulted here.
                        if (keepRatio)
                        {
                            if (l.Width > l.Height)
                                l.Width = minSize;
                            else
                                l.Height = minSize;
                        }
                        else
                        {
                            // Without keepRatio, adjustWidth picks which single side changes.
                            if (adjustWidth)
                                l.Width = minSize;
                            else
                                l.Height = minSize;
                        }
                        l.LockAspectRatio = oldLock;
                    }
                    catch { } // 一个不行其他继续
                } // end foreach
            }
            else
            {
                // 存储各个数字
                List<float> sizes = new List<float>();
                {
                    int i = 0;
                    // One random size is drawn per shape in the range, from minSize up to but not
                    // including maxSize.
                    while (i++ < shapes.Count)
                    {
                        sizes.Add(
                            (float)(rand.NextDouble() * (maxSize - minSize) + minSize));
                    } // end while
                }
                // 首先把数字排序,先顺次再逆次
                // 只有顺位和逆位操作
                if (sortAscendingRadio.Checked || sortDescendingRadio.Checked)
                {
                    // Ordering applies only when the ascending or descending radio is set;
                    // descending is an ascending sort that is then reversed. For example, draws of
                    // 120, 70 and 95 become 70, 95, 120 ascending or 120, 95, 70 descending, and
                    // are handed to the shapes in selection order.
                    sizes.Sort();
                    if (sortDescendingRadio.Checked)
                        sizes.Reverse();
                }
                {
                    int i = 0;
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape l in shapes)
                    {
                        try
                        {
                            Microsoft.Office.Core.MsoTriState oldLock =
                                l.LockAspectRatio;
                            l.LockAspectRatio = keepRatio ?
                                    Microsoft.Office.Core.MsoTriState.msoTrue :
                                    Microsoft.Office.Core.MsoTriState.msoFalse;
                            // Here byLongerSide, not keepRatio, decides between the longer side
                            // and the adjustWidth choice. The index advances only when a size is
                            // read, so a shape whose lock property throws before that point passes
                            // its value on to the next shape.
                            if (byLongerSide)
                            {
                                if (l.Width > l.Height)
                                    l.Width = sizes[i++];
                                else
                                    l.Height = sizes[i++];
                            }
                            else
                            {
                                if (adjustWidth)
                                    l.Width = sizes[i++];
                                else
                                    l.Height = sizes[i++];
                            }
                            l.LockAspectRatio = oldLock;
                        }
                        catch { } // 一个不行其他继续
                    } // end foreach
                }
            }
        }

        /// <summary>
        /// 随机大小变化_Font
        /// </summary>
        /// <param name="shapes"></param>
        void RandomizeFontSizes(Microsoft.Office.Interop.PowerPoint.ShapeRange shapes)
        {
            System.Random rand = new System.Random(new System.Security.Cryptography.RNGCryptoServiceProvider().GetHashCode());
            // 大小
            // 起始大小与结束大小
            float start = System.Convert.ToSingle(sizeMinBox.Text);
            // The font size limits come from sizeMinBox and sizeMaxBox and are put in order the
            // same way.
            float end = System.Convert.ToSingle(sizeMaxBox.Text);
            // 安全设置
            float first = start;
            float second = end;
            start = Math.Min(first, second);
            end = Math.Max(first, second);
            List<int> sizes = new List<int>();
            // In this mode the sizes are drawn up front, one per shape in the range. Random.Next
            // excludes its upper bound, so limits 12 and 20 give whole sizes 12 to 19, and equal
            // limits give that value every time. ToInt32 rounds each limit to the nearest integer,
            // with halves going to the even number.
            if (radioFontSizeRandom.Checked)
            {
                {
                    int i = 0;
                    while (i++ < shapes.Count)
                    {
                        sizes.Add(
                            rand.Next(
                                    System.Convert.ToInt32(start),
                                    System.Convert.ToInt32(end)));
                    } // end while
                }
                // 如果是顺位或逆位，从大到小分配
                if (sortAscendingRadio.Checked || sortDescendingRadio.Checked)
                {
                    sizes.Sort();
                    if (sortDescendingRadio.Checked)
                        sizes.Reverse();
                }
            }
            int index = 0;
            // Only shapes whose frame holds text are changed. Other shapes are skipped without
            // using up a size.
            foreach (Microsoft.Office.Interop.PowerPoint.Shape l in shapes)
            {
                if (l.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue &&
                            l.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    if (radioFontSizeRandom.Checked)
                    { // 统一
                        // The whole frame takes the next pre-drawn size, and continue skips the
                        // per-word and per-character modes for this shape. Since shapes without
                        // text use up no size, the ordered list is handed out across the text
                        // shapes in selection order.
                        l.TextFrame.TextRange.Font.Size = sizes[index++];
                        continue;
                    }
                    // The remaining modes build a fresh size list for each shape, with one value
                    // per range returned for it. They sort it the same way and apply it range by
                    // range, so ordering runs within a shape rather than across shapes. If none of
                    // these mode radios is checked, the text is left as it is.
                    if (radioTextPerParagraph.Checked)
                    { // 按词
                        List<Microsoft.Office.Interop.PowerPoint.TextRange> ranges =
                        ShapeArrangement.ShapeArranger.GetInstance().GetWordRanges(l);
                        index = 0;
                        sizes.Clear();
                        // This loop only counts up to ranges.Count; index is reset to 0 before the
                        // sizes are applied.
                        while (index++ < ranges.Count)
                        {
                            sizes.Add(
                                rand.Next(
                                        System.Convert.ToInt32(start),
                                        System.Convert.ToInt32(end)));
                        }
                        if (sortAscendingRadio.Checked || sortDescendingRadio.Checked)
                        {
                            sizes.Sort();
                            if (sortDescendingRadio.Checked)
                                sizes.Reverse();
                        }
                        index = 0;
                        foreach (Microsoft.Office.Interop.PowerPoint.TextRange range in ranges)
                        {
                            range.Font.Size = sizes[index++];
                        }
                    }
                    else if (radioTextPerRange.Checked)
                    { // 按字
                        // The steps are the same as in the word mode, but the ranges come from
                        // GetCharacterRanges with a count of 1.
                        List<Microsoft.Office.Interop.PowerPoint.TextRange> ranges =
                                ShapeArrangement.ShapeArranger.GetInstance().GetCharacterRanges(l, 1);
                        index = 0;
                        sizes.Clear();
                        while (index++ < ranges.Count)
                        {
                            sizes.Add(
                                rand.Next(
                                        System.Convert.ToInt32(start),
                                        System.Convert.ToInt32(end)));
                        }
                        if (sortAscendingRadio.Checked || sortDescendingRadio.Checked)
                        {
                            sizes.Sort();
                            if (sortDescendingRadio.Checked)
                                sizes.Reverse();
                        }
                        index = 0;
                        foreach (Microsoft.Office.Interop.PowerPoint.TextRange range in ranges)
                        {
                            range.Font.Size = sizes[index++];
                        }
                    }
                    else if (radioTextPerCount.Checked)
                    { // 按指定字数
                        int charCount =
                                System.Convert.ToInt32(
                                    System.Convert.ToDouble(countBox.Text));
                        List<Microsoft.Office.Interop.PowerPoint.TextRange> ranges =
                                ShapeArrangement.ShapeArranger.GetInstance().GetCharacterRanges(l, charCount);
                        index = 0;
                        sizes.Clear();
                        while (index++ < ranges.Count)
                        {
                            sizes.Add(
                                rand.Next(
                                        System.Convert.ToInt32(start),
                                        System.Convert.ToInt32(end)));
                        }
                        if (sortAscendingRadio.Checked || sortDescendingRadio.Checked)
                        {
                            sizes.Sort();
                            if (sortDescendingRadio.Checked)
                                sizes.Reverse();
                        }
                        index = 0;
                        foreach (Microsoft.Office.Interop.PowerPoint.TextRange range in ranges)
                        {
                            range.Font.Size = sizes[index++];
                        }
                    }
                } // end if
            } // end foreach
        }

        /// <summary>
        /// checkFillEnabled and indexPicker follow customSpacingRadio. When they are disabled,
        /// checkFillEnabled is also cleared, so this handler never leaves it checked while it is
        /// unavailable.
        /// </summary>
        private void UpdateFillEnabled(object sender, EventArgs e)
        {
            checkFillEnabled.Enabled = indexPicker.Enabled = customSpacingRadio.Checked;
            if (!checkFillEnabled.Enabled)
                checkFillEnabled.Checked = false;
        }

        private void UpdateFillOptionsEnabled(object sender, EventArgs e)
        {
            // The fill options panel is usable only while the no-fill radio is not selected.
            fillOptionsPanel.Enabled = !radioFillNone.Checked;
        }

        private void UpdateTextEffectEnabled(object sender, EventArgs e)
        {
            // spacingInput is editable only while checkEvenSpacing is checked. That same box also
            // selects the stepped sequence in ApplyShapeTransparency.
            spacingInput.Enabled = checkEvenSpacing.Checked;
        }

        /// <summary>
        /// 动态全局透明度
        /// </summary>
        /// <param name="shapes">形状列表</param>
        /// <param name="maxValue">最大值</param>
        /// <param name="minValue">最小值</param>
        /// <param name="step">步长</param>
        void ApplyShapeTransparency(List<Microsoft.Office.Interop.PowerPoint.Shape> shapes, float maxValue, float minValue, float step)
        {
            // The values are percentages, and the parameter order is maxValue before minValue. No
            // list is built when radioTransparencyNoneAll is checked, because that mode draws a
            // random value per shape instead.
            List<float> values = new List<float>();
            // 一定为等差
            if (!radioTransparencyNoneAll.Checked)
            {
                // Each value is a percent; with maxValue=80, minValue=20 and four shapes, delta is 15, giving
                // 20, 35, 50, 65, so maxValue itself is never reached.
                float delta = (maxValue - minValue) / shapes.Count;
                for (int i = 0; i < shapes.Count; i++)
                {
                    // checkEvenSpacing chooses between the evenly spread sequence and the stepped,
                    // wrapping one. Stepped example: minValue 20, maxValue 80 and step 25 give
                    // offsets 0, 25, 50 and 75 mod 60 = 15, which is 20, 45, 70, 35.
                    if (!checkEvenSpacing.Checked)
                    { // 正相关
                        values.Add(i * delta + minValue);
                    }
                    else
                    { // 负相关
                        // The step mode wraps with the modulo, so values cycle from minValue up to maxValue;
                        // with the two equal, the modulo by zero gives NaN for the float result.
                        values.Add((i * step % (maxValue - minValue)) + minValue);
                    }
                } // end for
            }
            Random rand = new Random(new System.Security.Cryptography.RNGCryptoServiceProvider().GetHashCode());
            foreach (Microsoft.Office.Interop.PowerPoint.Shape l in shapes)
            {
                try
                {
                    // Only solid, textured and picture fills are changed. Shapes with any other
                    // fill type, such as a gradient or no fill, keep their transparency.
                    if (l.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid ||
                        l.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillTextured ||
                        l.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillPicture)
                    {
                        if (radioTransparencyNoneAll.Checked)
                        {
                            // Transparency runs from 0 to 1, so the percentage is divided by 100.
                            // Limits of 20 and 80 give a value from 0.2 up to just below 0.8.
                            l.Fill.Transparency = (float)((rand.NextDouble() * (maxValue - minValue) + minValue) / 100);
                        }
                        else
                        {
                            // The direction is radioTransparencyReverse flipped by
                            // checkReverseTransparency, so checking both cancels out.
                            bool isZ = radioTransparencyReverse.Checked;
                            // 如果反序，则取反
                            if (checkReverseTransparency.Checked)
                                isZ = !isZ;
                            // The shape's position in the list picks its value. One direction uses
                            // the position as it is and the other counts from the end, so with
                            // values 20, 35, 50, 65 the first shape gets 0.2 in one direction and
                            // 0.65 in the other.
                            int index = ShapeArrangement.ShapeArranger.GetInstance().IndexOfShapeInList(shapes, l, false);
                            if (isZ)
                            {
                                l.Fill.Transparency = (float)(values[index] / 100f);
                            }
                            else
                            {
                                l.Fill.Transparency = (float)(values[values.Count - index - 1] / 100f);
                            }
                        }
                    }
                }
                catch { } // 不行其他继续
            } // end foreach
        }

        /// <summary>
        /// Font counterpart of ApplyShapeTransparency, with the same percentage inputs and
        /// parameter order. Here radioTransparencyReverse chooses the sequence instead of
        /// checkEvenSpacing: evenly spread when checked, stepped otherwise. Values are applied in
        /// list order with no reversing.
        /// </summary>
        void ApplyFontTransparency(List<Microsoft.Office.Core.Font2> fonts, float maxValue, float minValue, float step)
        {
            List<float> values = new List<float>();
            // 一定为等差
            if (!radioTransparencyNoneAll.Checked)
            {
                // With minValue 20, maxValue 80 and four fonts, delta is 15 and the even sequence
                // is 35, 50, 65, 80. So here maxValue is reached and minValue is not.
                float delta = (maxValue - minValue) / fonts.Count;
                int i = 0;
                // Here i runs from 1, so the first font already gets minValue plus one delta, unlike the
                // shape version which starts at minValue.
                while (i++ < fonts.Count)
                {
                    if (radioTransparencyReverse.Checked)
                    { // 正相关
                        values.Add(i * delta + minValue);
                    }
                    else
                    { // 负相关
                        // The stepped sequence likewise starts one step above zero: step 25 with
                        // limits 20 and 80 gives 45, 70, 35, 60.
                        values.Add((i * step % (maxValue - minValue)) + minValue);
                    }
                } // end while
            }
            Random rand = new Random(new System.Security.Cryptography.RNGCryptoServiceProvider().GetHashCode());
            foreach (Microsoft.Office.Core.Font2 l in fonts)
            {
                try
                {
                    // The same fill-type filter as for shapes applies: fonts whose fill is not
                    // solid, textured or picture are left alone.
                    if (l.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid ||
                        l.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillTextured ||
                        l.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillPicture)
                    {
                        if (radioTransparencyNoneAll.Checked)
                        {
                            l.Fill.Transparency = (float)((rand.NextDouble() * (maxValue - minValue) + minValue) / 100);
                        }
                        else
                        {
                            // IndexOf returns the first position whose element equals this font.
                            // If that position is not below the length of the value list, a random
                            // value from the range is used instead.
                            int index = fonts.IndexOf(l);
                            if (index < values.Count)
                                l.Fill.Transparency = (float)(values[index] / 100f);
                            else
                                l.Fill.Transparency = (float)((rand.NextDouble() * (maxValue - minValue) + minValue) / 100);
                        }
                    }
                }
                catch { } // 不行其他继续
            } // end foreach
        }
        #endregion

    } // end class
} // end namespace
