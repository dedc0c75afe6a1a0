/*
 * Event handlers for a dialog that lists the current motion-path animation entries in a checked
 * list box and applies alignment operations to the checked ones. The list is rebuilt from
 * EffectAligner.CollectAllMotionBehaviors into the shared infos field when the dialog becomes
 * visible, on refresh, or after activation when the collected effects differ. Each entry wraps a
 * MotionPathEditor as its payload, and shapes in the current PowerPoint selection are checked
 * automatically. The action buttons read the checked entries in their on-screen order, which the
 * up and down buttons change, and pass them to EffectAligner. The save button joins their paths
 * into one motion spec and starts a hover highlighter to apply it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Annotations;
using App.Animation.Shared;
using App.Common;
using ButtonControls2;
using Dialogs3;
using MotionPathEditing;
using PowerPointAnimation;
using PowerPointTools2;
using ShapeArrangement;
using SlideAnimationAlignment;
using SlideHighlighter;
using Telemetry.Usage;

namespace ShapeAlignment
{
    /// <summary>
    /// 図形整列ダイアログクラス
    /// </summary>
    internal partial class ShapeAlignDialog : TitleBarForm
    {
        //----------------------------------------------------------------------------------------------------
        //----------------------------------------------------------------------------------------------------
        // メソッド

        /// <summary>
        /// 閉じるボタンクリックイベント
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベントデータを格納しているクラス</param>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            // The close button and the exit button both hide the window and then raise the
            // terminated notification; the exit button additionally activates the application.
            this.HideWindow();
            this.RaiseTerminated();
        }

        /// <summary>
        /// 整列ボタンクリックイベント
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベントデータを格納しているクラス</param>
        private void buttonAlign_Click(object sender, EventArgs e)
        {
            // Every action handler starts with this guard: with zero checked entries it shows an
            // error message box and returns before recording usage or calling the aligner.
            if (this.listBox.CheckedItems.Count <= 0)
            {
                MessageDisplay.Show2("エラー", this, "対象が選択されていません。", MessageDisplay.MessageButtons.OK, true, true,
                                     "OK", "キャンセル", -1, false, "OK", false, MessageDisplay.MessageIcon.Error, "", false);

                return;
            }

            // Usage is recorded only after the guard passes, so rejected clicks are not counted.
            UsageTracker.GetInstance().Record("Tool", "ShapeAlign", "Click", "Align");

            // One handler serves several buttons, and the sender's Name alone chooses the
            // alignment mode.
            StatefulButton button = sender as StatefulButton;

            // This default stays in effect when the button name matches none of the cases; the
            // buttonParameterSlideCenter case assigns the same value explicitly.
            EffectAligner.AlignmentMode mode = EffectAligner.AlignmentMode.右对齐;

            switch (button.Name)
            {
                case "buttonParameterLeft":
                    mode = EffectAligner.AlignmentMode.最左端;
                    break;
                case "buttonParameterRight":
                    mode = EffectAligner.AlignmentMode.最右端;
                    break;
                case "buttonParameterTop":
                    mode = EffectAligner.AlignmentMode.顶端;
                    break;
                case "buttonParameterBottom":
                    mode = EffectAligner.AlignmentMode.底端;
                    break;
                case "buttonParameterVCenter":
                    mode = EffectAligner.AlignmentMode.左对齐;
                    break;
                case "buttonParameterHCenter":
                    mode = EffectAligner.AlignmentMode.垂直居中;
                    break;
                case "buttonParameterSlideCenter":
                    mode = EffectAligner.AlignmentMode.右对齐;
                    break;
            }

            // CheckedItems follows the list's display order, so the order set with the up and down
            // buttons is the order handed to the aligner.
            List<MotionPathEditor> newInfos = this.listBox.CheckedItems.Cast<LabeledItem>()
                                                  .Select(item => item.GetPayload() as MotionPathEditor)
                                                  .ToList();

            // The direction combo box picks the point source: index 1 gives 左右, index 2 gives 终点,
            // and index 0 (set on load) or any other index leaves 不设定.
            EffectAligner.PointSource source = EffectAligner.PointSource.不设定;

            if (this.comboBoxDirection.SelectedIndex == 1)
            {
                source = EffectAligner.PointSource.左右;
            }
            else if (this.comboBoxDirection.SelectedIndex == 2)
            {
                source = EffectAligner.PointSource.终点;
            }

            EffectAligner.GetInstance().AlignShapesByMode(newInfos, mode, source);
        }

        /// <summary>
        /// 横方向位置維持ボタンクリックイベント
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベントデータを格納しているクラス</param>
        private void buttonParameterHPos_Click(object sender, EventArgs e)
        {
            if (this.listBox.CheckedItems.Count <= 0)
            {
                MessageDisplay.Show2("エラー", this, "対象が選択されていません。", MessageDisplay.MessageButtons.OK, true, true,
                                     "OK", "キャンセル", -1, false, "OK", false, MessageDisplay.MessageIcon.Error, "", false);

                return;
            }

            // This handler and the next record usage under different action names, while the
            // center, save and sequence handlers record none.
            UsageTracker.GetInstance().Record("Tool", "ShapeAlign", "Click", "AlignFromFirst");

            List<MotionPathEditor> newInfos = this.listBox.CheckedItems.Cast<LabeledItem>()
                                                  .Select(item => item.GetPayload() as MotionPathEditor)
                                                  .ToList();

            // Unlike buttonAlign_Click, this handler ignores the direction combo box and the
            // clicked button's name.
            EffectAligner.GetInstance().AlignPositionsFromFirst(newInfos, null);
        }

        /// <summary>
        /// 縦方向位置維持ボタンクリックイベント
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベントデータを格納しているクラス</param>
        private void buttonParameterVPos_Click(object sender, EventArgs e)
        {
            if (this.listBox.CheckedItems.Count <= 0)
            {
                MessageDisplay.Show2("エラー", this, "対象が選択されていません。", MessageDisplay.MessageButtons.OK, true, true,
                                     "OK", "キャンセル", -1, false, "OK", false, MessageDisplay.MessageIcon.Error, "", false);

                return;
            }

            UsageTracker.GetInstance().Record("Tool", "ShapeAlign", "Click", "AlignByCenter");

            List<MotionPathEditor> newInfos = this.listBox.CheckedItems.Cast<LabeledItem>()
                                                  .Select(item => item.GetPayload() as MotionPathEditor)
                                                  .ToList();

            EffectAligner.GetInstance().AlignPositionsByCenter(newInfos, null);
        }

        /// <summary>
        /// 中央ボタンクリックイベント
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベントデータを格納しているクラス</param>
        private void buttonParameterCenter_Click(object sender, EventArgs e)
        {
            if (this.listBox.CheckedItems.Count <= 0)
            {
                MessageDisplay.Show2("エラー", this, "対象が選択されていません。", MessageDisplay.MessageButtons.OK, true, true,
                                     "OK", "キャンセル", -1, false, "OK", false, MessageDisplay.MessageIcon.Error, "", false);

                return;
            }

            List<MotionPathEditor> newInfos = this.listBox.CheckedItems.Cast<LabeledItem>()
                                                  .Select(item => item.GetPayload() as MotionPathEditor)
                                                  .ToList();

            EffectAligner.GetInstance().AlignPositionsByLeft(newInfos, null);
        }

        /// <summary>
        /// 保存ボタンクリックイベント
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベントデータを格納しているクラス</param>
        private void buttonParameterSave_Click(object sender, EventArgs e)
        {
            if (this.listBox.CheckedItems.Count <= 0)
            {
                MessageDisplay.Show2("エラー", this, "対象が選択されていません。", MessageDisplay.MessageButtons.OK, true, true,
                                     "OK", "キャンセル", -1, false, "OK", false, MessageDisplay.MessageIcon.Error, "", false);

                return;
            }

            // Each checked entry contributes its path string in display order, for example three
            // checked entries yield three strings that JoinPaths combines into one.
            List<string> paths = this.listBox.CheckedItems.Cast<LabeledItem>()
                                     .Select(item => item.GetPayload() as MotionPathEditor)
                                     .Select(info => info.GetPathData())
                                     .ToList();

            string pathData = EffectAligner.GetInstance().JoinPaths(paths);

            // The spec is built from the joined path whether or not that path is empty.
            AnimationConfig.MotionSpec spec = new AnimationConfig.MotionSpec(pathData, true);

            // An empty joined path means there is nothing to apply, so no highlighter is created.
            if (pathData != "")
            {
                ShapeHoverHighlighter highlighter = new ShapeHoverHighlighter(spec);

                // The highlighter carries the joined spec and is started in ApplyMotionPath mode.
                highlighter.StartHighlighting(ShapeHoverHighlighter.HighlightMode.ApplyMotionPath);
            }
        }

        /// <summary>
        /// "↑"ボタンクリックイベント
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベントデータを格納しているクラス</param>
        private void buttonUp_Click(object sender, EventArgs e)
        {
            int itemsCount = this.listBox.Items.Count;
            int itemsIndex = this.listBox.SelectedIndex;

            // Requiring an index above zero excludes both the top item and no selection (−1); with
            // 3 items and index 2 selected, the item moves to index 1.
            if (itemsCount > itemsIndex && itemsIndex > 0)
            {
                object obj = this.listBox.SelectedItem;

                // The selected object is kept in a local before removal so the same instance can
                // be reinserted one slot higher.
                this.listBox.Items.RemoveAt(itemsIndex);
                this.listBox.Items.Insert((itemsIndex - 1), obj);

                // Reselecting the moved item lets repeated clicks keep moving the same entry
                // upward.
                this.listBox.SelectedIndex = itemsIndex - 1;
            }
        }

        /// <summary>
        /// "↓"ボタンクリックイベント
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベントデータを格納しているクラス</param>
        private void buttonDown_Click(object sender, EventArgs e)
        {
            int itemsCount = this.listBox.Items.Count;
            int itemsIndex = this.listBox.SelectedIndex;

            // Blocks the last item and no selection; −1 passes the first two conditions, so the
            // third excludes it.
            if (itemsCount > itemsIndex && itemsIndex < (itemsCount - 1) && itemsIndex >= 0)
            {
                object obj = this.listBox.SelectedItem;

                this.listBox.Items.RemoveAt(itemsIndex);
                // With 3 items and index 1 selected, the item is reinserted at index 2 and the
                // selection follows it.
                this.listBox.Items.Insert((itemsIndex + 1), obj);

                this.listBox.SelectedIndex = itemsIndex + 1;
            }
        }

        /// <summary>
        /// 表示状態変更イベント(リストを再作成)
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベントデータを格納しているクラス</param>
        private void ShapeAlignDialog_VisibleChanged(object sender, EventArgs e)
        {
            // Only becoming visible triggers the rebuild; hiding the dialog leaves the list and
            // infos untouched.
            if (this.Visible)
            {
                // changingItem stays true for the whole rebuild and is cleared only after the
                // first item is selected.
                this.changingItem = true;

                this.infos.Clear();
                this.checkBoxCheckAll.Checked = false;
                this.listBox.Items.Clear();

                // infos was just cleared, and the aligner refills it through the ref parameter
                // with every motion behavior it finds.
                EffectAligner.GetInstance().CollectAllMotionBehaviors(ref this.infos);

                // The X and Y fields are reset to 0, width and height to 10000, and ratio to 1 on
                // every rebuild.
                this.numericX.Value = 0;
                this.numericY.Value = 0;
                this.numericHeight.Value = 10000;
                this.numericWidth.Value = 10000;
                this.ratio = 1f;

                // The selected shape range is tagged before the loop, which then checks entries
                // against the same selection.
                ShapeArranger.TagShapeRangeNames(PowerPointHelpers.GetSelectedShapeRange());

                foreach (MotionPathEditor info in this.infos)
                {
                    // Refresh runs before GetDetails and GetDescription so the label reflects the
                    // effect's current state.
                    info.Refresh();

                    // The label is the details text, two spaces, then the description, and the
                    // entry keeps its MotionPathEditor as payload for the action handlers.
                    LabeledItem item = new LabeledItem(info.GetDetails(), string.Format("{0}  {1}", info.GetDetails(), info.GetDescription()));
                    item.SetPayload(info);

                    this.listBox.Items.Add(item);

                    // With no shapes selected every entry is checked; otherwise only entries whose
                    // effect's shape is in the selection are checked.
                    if (!PowerPointHelpers.HasSelectedShapes(null) || PowerPointHelpers.ContainsShape(info.GetEffect().Shape))
                    {
                        // IndexOf finds the item just added, which is the last index in the list.
                        this.listBox.SetItemChecked(this.listBox.Items.IndexOf(item), true);
                    }
                }

                if (this.listBox.Items.Count > 0)
                {
                    // Selecting the first entry gives the up and down buttons a target; an empty
                    // list leaves nothing selected.
                    this.listBox.SelectedIndex = 0;
                }

                this.changingItem = false;
            }
        }

        /// <summary>
        /// 終了ボタンクリックイベント
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベントデータを格納しているクラス</param>
        protected override void buttonExit_Click(object sender, EventArgs e)
        {
            this.HideWindow();
            this.RaiseTerminated();

            // After the dialog is hidden, the application of the current animation is activated.
            AnimationStore.CurrentAnimation.Application.Activate();
        }

        /// <summary>
        /// リストを更新
        /// </summary>
        public void RefreshList()
        {
            // Reuses the visibility handler, so the list is rebuilt only while the dialog is
            // visible.
            this.ShapeAlignDialog_VisibleChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// アクティブ化後イベント(変更があればリストを再作成)
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベントデータを格納しているクラス</param>
        protected override void afterActivated(object sender, EventArgs e)
        {
            // A fresh list is collected separately so it can be compared with infos before
            // anything is replaced.
            List<MotionPathEditor> newInfos = new List<MotionPathEditor>();

            EffectAligner.GetInstance().CollectAllMotionBehaviors(ref newInfos);

            // When both lists are empty there is nothing to rebuild, so focus simply returns to
            // the list box.
            if (newInfos.Count == 0 && this.infos.Count == 0)
            {
                this.listBox.Focus();

                return;
            }

            bool changed = false;

            // A count mismatch alone marks the list as changed, without comparing individual
            // effects.
            if (newInfos.Count != this.infos.Count)
            {
                changed = true;
            }
            else if (this.infos.Where((info, index) => !MotionPathEditor.HasSameEffect(this.infos.ElementAt(index), newInfos.ElementAt(index))).Any())
            {
                changed = true;
            }

            // If the dialog is hidden, infos keeps its old contents even when a change was
            // detected; the next visibility change rebuilds from scratch.
            if (changed && this.Visible)
            {
                this.changingItem = true;

                // The new list replaces infos outright rather than being copied into it.
                this.infos = newInfos;

                // These resets, the selection tagging and the loop below repeat the visibility
                // handler's rebuild step by step.
                this.numericX.Value = 0;
                this.numericY.Value = 0;
                this.numericHeight.Value = 10000;
                this.numericWidth.Value = 10000;
                this.ratio = 1f;

                this.checkBoxCheckAll.Checked = false;
                this.listBox.Items.Clear();

                ShapeArranger.TagShapeRangeNames(PowerPointHelpers.GetSelectedShapeRange());

                foreach (MotionPathEditor info in this.infos)
                {
                    info.Refresh();

                    LabeledItem item = new LabeledItem(info.GetDetails(), string.Format("{0}  {1}", info.GetDetails(), info.GetDescription()));
                    item.SetPayload(info);

                    this.listBox.Items.Add(item);

                    // The same auto-check rule as the visibility rebuild applies: no selection
                    // checks everything, otherwise only selected shapes' entries.
                    if (!PowerPointHelpers.HasSelectedShapes(null) || PowerPointHelpers.ContainsShape(info.GetEffect().Shape))
                    {
                        this.listBox.SetItemChecked(this.listBox.Items.IndexOf(item), true);
                    }
                }

                if (this.listBox.Items.Count > 0)
                {
                    this.listBox.SelectedIndex = 0;
                }

                // changingItem is cleared only on this changed path, and it was set only on this
                // path too.
                this.changingItem = false;
            }
        }

        /// <summary>
        /// "リスト更新"ボタンクリックイベント
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベントデータを格納しているクラス</param>
        protected override void buttonRefresh_Click(object sender, EventArgs e)
        {
            // The refresh button rebuilds unconditionally while visible, unlike afterActivated,
            // which rebuilds only when the effects differ.
            this.ShapeAlignDialog_VisibleChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// ロードイベント
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベントデータを格納しているクラス</param>
        private void ShapeAlignDialog_Load(object sender, EventArgs e)
        {
            // Starting at index 0 means the align button uses 不设定 as its point source until the
            // user picks another direction.
            this.comboBoxDirection.SelectedIndex = 0;
        }

        /// <summary>
        /// 先頭基準の連続配置ボタンクリックイベント
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベントデータを格納しているクラス</param>
        private void buttonParameterBrokenUp_Click(object sender, EventArgs e)
        {
            if (this.listBox.CheckedItems.Count <= 0)
            {
                MessageDisplay.Show2("エラー", this, "対象が選択されていません。", MessageDisplay.MessageButtons.OK, true, true,
                                     "OK", "キャンセル", -1, false, "OK", false, MessageDisplay.MessageIcon.Error, "", false);

                return;
            }

            List<MotionPathEditor> newInfos = this.listBox.CheckedItems.Cast<LabeledItem>()
                                                  .Select(item => item.GetPayload() as MotionPathEditor)
                                                  .ToList();

            // Both sequence handlers pass the checked entries in display order and differ only in
            // the anchor: 起点 here, 终点 in the next handler.
            EffectAligner.GetInstance().AlignSequenceToAnchor(newInfos, EffectAligner.AnchorPoint.起点);
        }

        /// <summary>
        /// 末尾基準の連続配置ボタンクリックイベント
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベントデータを格納しているクラス</param>
        private void buttonParameterBrokenDown_Click(object sender, EventArgs e)
        {
            if (this.listBox.CheckedItems.Count <= 0)
            {
                MessageDisplay.Show2("エラー", this, "対象が選択されていません。", MessageDisplay.MessageButtons.OK, true, true,
                                     "OK", "キャンセル", -1, false, "OK", false, MessageDisplay.MessageIcon.Error, "", false);

                return;
            }

            List<MotionPathEditor> newInfos = this.listBox.CheckedItems.Cast<LabeledItem>()
                                                  .Select(item => item.GetPayload() as MotionPathEditor)
                                                  .ToList();

            // The anchor is 终点 here; otherwise this is identical to the 起点 handler above.
            EffectAligner.GetInstance().AlignSequenceToAnchor(newInfos, EffectAligner.AnchorPoint.终点);
        }

        /// <summary>
        /// テキストボックス値変化イベント
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベントデータを格納しているクラス</param>
        private void textBoxX_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// テキストボックス値変化イベント
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベントデータを格納しているクラス</param>
        private void textBoxY_TextChanged(object sender, EventArgs e)
        {
        }
    }
}
