/*
 * Holds the dialog's shared state: the collected motion-path editors, two re-entrancy flags and
 * the width/height ratio. Its constructor wires the tooltips, pairs the offset sliders with their
 * text boxes and registers the form in ControlCache. The offset and size sliders and text boxes
 * all feed replaceShapeParam, which applies the offset and the scale to every checked item. The
 * width and height handlers also keep the two sizes in step when the aspect lock is on. Selecting
 * a list item loads its path into the preview, and the anchor buttons shift paths or align shapes
 * depending on the mouse button.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Annotations;
using App.Common;
using ControlRegistry;
using Controls2;
using Dialogs3;
using MotionPathEditing;

namespace ShapeAlignment
{
    /// <summary>
    /// 図形整列ダイアログクラス
    /// </summary>
    internal partial class ShapeAlignDialog : TitleBarForm
    {
        //----------------------------------------------------------------------------------------------------
        // 変数

        private List<MotionPathEditor> infos = new List<MotionPathEditor>();

        /// <summary>
        /// Set while the list is rebuilt and briefly inside replaceShapeParam; while true,
        /// replaceShapeParam returns without touching shapes.
        /// </summary>
        private bool changingItem = false;

        /// <summary>
        /// Set while listBox_SelectedIndexChanged updates select-all, so that update does not
        /// re-check every item.
        /// </summary>
        private bool changingCheckAll = false;

        /// <summary>
        /// Width slider value divided by height slider value, used by the aspect lock; the
        /// constructor replaces the 0 start value.
        /// </summary>
        private float ratio = 0f;

        //----------------------------------------------------------------------------------------------------
        //----------------------------------------------------------------------------------------------------
        // 初期化(公開)

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ShapeAlignDialog()
        {
            // Must run first, because every following line uses controls the designer creates.
            InitializeComponent();

            //----------
            // 初期化

            this.toolTip.SetToolTip(this.buttonParameterCenter, "中央に配置");
            this.toolTip.SetToolTip(this.buttonParameterTop, "上部に配置");
            this.toolTip.SetToolTip(this.buttonParameterRight, "右揃えで配置");
            this.toolTip.SetToolTip(this.buttonParameterBottom, "下部に配置");
            this.toolTip.SetToolTip(this.buttonParameterLeft, "左揃えで配置");
            this.toolTip.SetToolTip(this.buttonParameterHCenter, "横方向中央で配置");
            this.toolTip.SetToolTip(this.buttonParameterVCenter, "縦方向中央で配置");
            this.toolTip.SetToolTip(this.buttonParameterHPos, "横方向中央からの距離を維持して配置");
            this.toolTip.SetToolTip(this.buttonParameterVPos, "縦方向中央からの距離を維持して配置");
            this.toolTip.SetToolTip(this.buttonParameterSave, "ファイルとして保存");
            this.toolTip.SetToolTip(this.buttonParameterSlideCenter, "呼び出し位置から表示");
            this.toolTip.SetToolTip(this.buttonParameterBrokenUp, "下側に破綻するパターン");
            this.toolTip.SetToolTip(this.buttonParameterBrokenDown, "上側に破綻するパターン");
            this.toolTip.SetToolTip(this.buttonParameterBrokenLeft, "左側に破綻するパターン");
            this.toolTip.SetToolTip(this.buttonParameterBrokenRight, "右側に破綻するパターン");

            // Pairs each offset slider with its text box; the empty text-changed handlers for X
            // and Y leave syncing to this binding.
            NumericUpDown2.BindControl(this.numericX, this.textBoxX);
            NumericUpDown2.BindControl(this.numericY, this.textBoxY);

            // The finalizer removes this ShapeAlign registration.
            ControlCache.GetInstance().RegisterControl(this, ControlCache.ControlKey2.ShapeAlign);

            // With the designer values 10000 and 10000 this gives 1.0.
            this.ratio = (float)this.numericWidth.Value / (float)this.numericHeight.Value;
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~ShapeAlignDialog()
        {
            // Runs only when the garbage collector finalizes the form, not when it is hidden or
            // closed.
            ControlCache.GetInstance().UnregisterControl(ControlCache.ControlKey2.ShapeAlign);
        }

        //----------------------------------------------------------------------------------------------------
        //----------------------------------------------------------------------------------------------------
        // メソッド(非公開)

        /// <summary>
        /// リストアイテム選択イベント
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベントデータを格納しているクラス</param>
        private void listBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps the select-all assignment below from firing checkBoxCheckAll_CheckedChanged
            // and checking every item.
            this.changingCheckAll = true;

            if (this.listBox.SelectedItems.Count > 0)
            {
                LabeledItem item = this.listBox.SelectedItems[0] as LabeledItem;

                if (item != null)
                {
                    MotionPathEditor info = item.GetPayload() as MotionPathEditor;

                    if (info != null)
                    {
                        // Only the first selected item is previewed; a payload that is not a
                        // MotionPathEditor is skipped.
                        this.curvePreview.LoadPath(info);
                    }
                }
            }

            // Select-all is ticked when the selected count equals the item count, e.g. one
            // selected row in a one-item list; with three items and one selected it is cleared.
            this.checkBoxCheckAll.Checked = this.listBox.Items.Count == this.listBox.SelectedItems.Count;

            this.changingCheckAll = false;
        }

        /// <summary>
        /// マウスダウンイベント(右ボタンで図形をパスに合わせる)
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベントデータを格納しているクラス</param>
        private void buttonParameterBrokenRight_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.listBox.CheckedItems.Count <= 0)
            {
                MessageDisplay.Show2("エラー", this, "対象が選択されていません。", MessageDisplay.MessageButtons.OK, true, true,
                                     "OK", "キャンセル", -1, false, "OK", false, MessageDisplay.MessageIcon.Error, "", false);

                return;
            }

            // On the right button this acts at press time; the MouseClick handler below applies
            // AlignShapeToPath(true) for a right click as well.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                foreach (LabeledItem item in this.listBox.CheckedItems)
                {
                    MotionPathEditor info = item.GetPayload() as MotionPathEditor;

                    // True for the right-hand button; the left-hand handlers pass false.
                    info.AlignShapeToPath(true);
                }
            }
        }

        /// <summary>
        /// マウスダウンイベント(右ボタンで図形をパスに合わせる)
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベントデータを格納しているクラス</param>
        private void buttonParameterBrokenLeft_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.listBox.CheckedItems.Count <= 0)
            {
                MessageDisplay.Show2("エラー", this, "対象が選択されていません。", MessageDisplay.MessageButtons.OK, true, true,
                                     "OK", "キャンセル", -1, false, "OK", false, MessageDisplay.MessageIcon.Error, "", false);

                return;
            }

            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                foreach (LabeledItem item in this.listBox.CheckedItems)
                {
                    MotionPathEditor info = item.GetPayload() as MotionPathEditor;

                    // The same as the right-button handler above, with the flag false.
                    info.AlignShapeToPath(false);
                }
            }
        }

        /// <summary>
        /// マウスクリックイベント
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベントデータを格納しているクラス</param>
        private void buttonParameterBrokenRight_MouseClick(object sender, MouseEventArgs e)
        {
            if (this.listBox.CheckedItems.Count <= 0)
            {
                MessageDisplay.Show2("エラー", this, "対象が選択されていません。", MessageDisplay.MessageButtons.OK, true, true,
                                     "OK", "キャンセル", -1, false, "OK", false, MessageDisplay.MessageIcon.Error, "", false);

                return;
            }

            foreach (LabeledItem item in this.listBox.CheckedItems)
            {
                MotionPathEditor info = item.GetPayload() as MotionPathEditor;

                // A right click aligns the shape to its path; any other button shifts the path to
                // its anchor instead.
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    info.AlignShapeToPath(true);
                }
                else
                {
                    // Each checked editor is shifted in the order CheckedItems yields them.
                    info.ShiftPathToAnchor(true);
                }
            }
        }

        /// <summary>
        /// マウスクリックイベント
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベントデータを格納しているクラス</param>
        private void buttonParameterBrokenLeft_MouseClick(object sender, MouseEventArgs e)
        {
            if (this.listBox.CheckedItems.Count <= 0)
            {
                MessageDisplay.Show2("エラー", this, "対象が選択されていません。", MessageDisplay.MessageButtons.OK, true, true,
                                     "OK", "キャンセル", -1, false, "OK", false, MessageDisplay.MessageIcon.Error, "", false);

                return;
            }

            foreach (LabeledItem item in this.listBox.CheckedItems)
            {
                MotionPathEditor info = item.GetPayload() as MotionPathEditor;

                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    info.AlignShapeToPath(false);
                }
                else
                {
                    info.ShiftPathToAnchor(false);
                }
            }
        }

        /// <summary>
        /// 図形を更新
        /// </summary>
        private void replaceShapeParam()
        {
            // Returns while the list is rebuilt or while a previous call is inside its guard, so
            // slider events fired during resets do not change shapes.
            if (this.changingItem)
            {
                return;
            }

            // The flag stays set while the error box is open, blocking re-entry from slider
            // events, and is cleared on both paths.
            this.changingItem = true;

            if (this.listBox.CheckedItems.Count <= 0)
            {
                MessageDisplay.Show2("エラー", this, "対象が選択されていません。", MessageDisplay.MessageButtons.OK, true, true,
                                     "OK", "キャンセル", -1, false, "OK", false, MessageDisplay.MessageIcon.Error, "", false);

                this.changingItem = false;

                return;
            }

            this.changingItem = false;

            //----------
            // リストを更新

            float newX = (float)this.numericX.Value;
            float newY = (float)this.numericY.Value;
            // Text boxes hold percentages, so "150.00" becomes a scale of 1.5; the X and Y offsets
            // come straight from the slider integers.
            float newWidth = System.Convert.ToSingle(this.textBoxWidth.Text) / 100f;
            float newHeight = System.Convert.ToSingle(this.textBoxHeight.Text) / 100f;

            foreach (LabeledItem item in this.listBox.CheckedItems)
            {
                MotionPathEditor info = item.GetPayload() as MotionPathEditor;

                // Every checked editor gets the same offset and scale, so one slider move updates
                // all checked items together.
                info.ResizeElements(newX, newY, newWidth, newHeight);
            }
        }

        /// <summary>
        /// X値変更イベント
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベントデータを格納しているクラス</param>
        private void numericX_ValueChanged(object sender, EventArgs e)
        {
            // Moving either offset slider reapplies the offset and the current scale to all
            // checked items.
            this.replaceShapeParam();
        }

        /// <summary>
        /// Y値変更イベント
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベントデータを格納しているクラス</param>
        private void numericY_ValueChanged(object sender, EventArgs e)
        {
            this.replaceShapeParam();
        }

        /// <summary>
        /// 図形を更新
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベントデータを格納しているクラス</param>
        private void numericWidth_ValueChanged(object sender, EventArgs e)
        {
            // The slider counts hundredths of a percent: 12500 is shown as "125.00".
            this.textBoxWidth.Text = System.Convert.ToSingle(this.numericWidth.Value / 100f).ToString("F2");

            // The height needed to keep the ratio is computed from the displayed width, e.g.
            // 125.00 / 1.25 * 100 = 10000.
            int newHeight = System.Convert.ToInt32((System.Convert.ToSingle(this.textBoxWidth.Text) / this.ratio * 100f));

            // The value is clamped to the height slider's range, 1 to 100000 from the designer.
            newHeight = newHeight < this.numericHeight.Minimum ? (int)this.numericHeight.Minimum : (newHeight > this.numericHeight.Maximum ? (int)this.numericHeight.Maximum : newHeight);
            
            // The height is set only when locked and different. The height handler then computes
            // back the width it already has, e.g. ratio 1 with width 12000 gives height 12000 and
            // then width 12000, so the exchange stops after one round.
            if (this.checkBoxWHRatio.Checked && this.numericHeight.Value != newHeight)
            {
                this.numericHeight.Value = newHeight;
            }

            // When the height also changed, shapes are updated twice, once from each handler.
            this.replaceShapeParam();
        }

        /// <summary>
        /// 図形を更新
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベントデータを格納しているクラス</param>
        private void numericHeight_ValueChanged(object sender, EventArgs e)
        {
            // The height text shows the slider value in percent, as with width.
            this.textBoxHeight.Text = System.Convert.ToSingle(this.numericHeight.Value / 100f).ToString("F2");

            // The width is computed from the height times the ratio, e.g. 80.00 * 1.5 * 100 =
            // 12000.
            int newWidth = System.Convert.ToInt32((System.Convert.ToSingle(this.textBoxHeight.Text) * this.ratio * 100f));

            newWidth = newWidth < this.numericWidth.Minimum ? (int)this.numericWidth.Minimum : (newWidth > this.numericWidth.Maximum ? (int)this.numericWidth.Maximum : newWidth);

            // Same stop condition as in the width handler: the width is written only when it
            // differs.
            if (this.checkBoxWHRatio.Checked && newWidth != (int)this.numericWidth.Value)
            {
                this.numericWidth.Value = newWidth;
            }

            this.replaceShapeParam();
        }

        /// <summary>
        /// 図形を更新
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベントデータを格納しているクラス</param>
        private void textBoxWidth_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Typed percent is scaled back to slider units, e.g. "110.50" becomes 11050. Any
                // exception from parsing or assigning is swallowed, leaving the slider as it was.
                this.numericWidth.Value = System.Convert.ToInt32(System.Convert.ToSingle(this.textBoxWidth.Text) * 100f);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 図形を更新
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベントデータを格納しているクラス</param>
        private void textBoxHeight_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Same as the width text handler, e.g. "75.00" becomes 7500.
                this.numericHeight.Value = System.Convert.ToInt32(System.Convert.ToSingle(this.textBoxHeight.Text) * 100f);
            }
            catch
            {
            }
        }

        /// <summary>
        /// チェックボックス値変更イベント
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベントデータを格納しているクラス</param>
        private void checkBoxWHRatio_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxWHRatio.Checked)
            {
                // The ratio is captured only when the lock is turned on, e.g. 15000 / 10000 gives
                // 1.5. Turning it off keeps the old value.
                this.ratio = (float)this.numericWidth.Value / (float)this.numericHeight.Value;
            }
        }

        /// <summary>
        /// 未使用
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベントデータを格納しているクラス</param>
        private void curvePreview_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 全項目チェック
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベントデータを格納しているクラス</param>
        private void checkBoxCheckAll_CheckedChanged(object sender, EventArgs e)
        {
            // Skipped when listBox_SelectedIndexChanged is only mirroring the list state into this
            // box.
            if (this.changingCheckAll)
            {
                return;
            }

            for (int i = 0; i < this.listBox.Items.Count; i++)
            {
                // Every item takes the box's state, so clearing select-all unchecks the whole
                // list.
                this.listBox.SetItemChecked(i, this.checkBoxCheckAll.Checked);
            }
        }
    }
}
