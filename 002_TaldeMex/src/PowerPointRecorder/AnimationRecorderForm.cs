/*
 * Records a sequence of snapshots of the shapes selected on a PowerPoint or WPS slide, then
 * applies them to the slide as an animation. A single state field (Init, Recording, Pause,
 * Finishing, Finished, Error) decides what each action may do. StartRecord captures the selection
 * and enables two timers. Each NaviUpdateTimer tick checks that the shapes still exist and appends
 * a ShapeSnapshot whenever TryCreate succeeds. FinishRecord and CompleteRecord then apply the
 * whole sequence. Buttons, hotkeys, the previewer control and the internal *External methods all
 * route into these same state methods, which share m_Records and m_nSelectedIndex and redraw
 * through RefreshLayout, RefreshNaviButton and RefreshCurrentInfo.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using App.Animation.Shared;
using Dialogs3;
using Display.Controls;
using Events;
using Layout;
using PowerPointTools2;
using Resources3;
using ShapeAnimation3;
using ShapeSnapshots2;
using Telemetry.Usage;

namespace PowerPointRecorder
{
    internal partial class AnimationRecorderForm : App.Common.TitleBarForm
    {
        /// <summary>
        /// Returns the number of snapshots currently held in m_Records.
        /// </summary>
        public int EffectCount() => this.m_Records.Count;

        /// <summary>
        /// Returns m_nErrorTimes. ReRecordSelected increments it on each successful re-capture
        /// while paused, and ReRecordSelectedIntersect sets it back to zero on every timer tick
        /// outside Pause.
        /// </summary>
        public int EditCount() => this.m_nErrorTimes;

        #region 成员变量

        // 录制窗口是否展开
        private bool m_bIsExpend = false;

        // 录制状态
        private RecorderState m_eRecordState = RecorderState.Init;

        // 录制的片段计时器
        private Stopwatch m_StopWatchCurrentAni = new Stopwatch();

        // 录制总体计时器
        private Stopwatch m_StopWatchAll = new Stopwatch();

        // 当前选中动画的shape
        private List<Shape> m_Shapes = new List<Shape>();

        // 录制的动画记录
        private AnimationSequence m_Records = new AnimationSequence();

        // 当前的选中的动画
        private int m_nSelectedIndex = 0;

        // 是否显示录制者窗口
        private bool m_bShowRecoderWindow = false;

        // 错误尝试次数
        private int m_nErrorTimes = 0;

        #endregion

        #region 初始化
        public AnimationRecorderForm()
        {
            // Holding Ctrl while the form is created starts it with m_bIsExpend set, which
            // RefreshLayout turns into the short layout that shows only panelRecorder.
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                this.m_bIsExpend = true;
            }

            this.InitializeComponent();

            // Both buttons are taken out of their designer container. They stay referenced, get
            // click handlers in SubscribeEvents, and are passed to SetButtonState in
            // RefreshLayout.
            this.btnBack.Parent.Controls.Remove(this.btnBack);
            this.btnExpend.Parent.Controls.Remove(this.btnExpend);
            this.HelpToolTip.SetToolTip(this.btnBack, StringTable.hFZob4K0FQm(232482));
            this.HelpToolTip.SetToolTip(this.btnExpend, StringTable.hFZob4K0FQm(232494));

            // The matching Unregister calls are in BeforeClose and in the finalizer, so the form
            // is not kept registered after it closes.
            PocketRecorder.HotKeyDispatcher.GetInstance().Register(this);

            this.SubscribeEvents();
        }

        ~AnimationRecorderForm()
        {
            // Stops both stopwatches and both timers and resets the sequence, so nothing keeps
            // ticking against a form that is being collected.
            this.m_StopWatchCurrentAni.Stop();
            this.m_StopWatchAll.Stop();
            this.SlideShotTimer.Enabled = false;
            this.NaviUpdateTimer.Enabled = false;
            this.m_Records.ResetAll();
            PocketRecorder.HotKeyDispatcher.GetInstance().Unregister(this);
        }

        protected override void BeforeClose()
        {
            // Unregisters before the base close logic runs, so no hotkey reaches the form while it
            // is closing.
            PocketRecorder.HotKeyDispatcher.GetInstance().Unregister(this);
            base.BeforeClose();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The initial drawing order is layout, then button states, then the counter texts,
            // which matches the order the state methods use after each change.
            this.RefreshLayout();
            this.RefreshNaviButton();
            this.RefreshCurrentInfo();
            try
            {
                // Default hotkey bindings are applied only under WPS with appVersion 10 or later.
                // Any exception here is swallowed so that loading the form still completes.
                if (AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.APP_WPS && (int)AnimationStore.CurrentAnimation.appVersion >= 10)
                {
                    HotkeySettings.HotkeyManager.GetInstance().ApplyDefaultBindings();
                }
            }
            catch
            {
            }
        }

        private void SubscribeEvents()
        {

            // 绑定事件
            this.btnBack.Click += new System.EventHandler(this.btnCollapse_Click);
            this.btnExpend.Click += new System.EventHandler(this.btnExpend_Click);
            this.btnStartPause.Click += new System.EventHandler(this.btnStartPause_Click);
            this.btnPin.Click += new System.EventHandler(this.btnPin_Click);
            this.PlayNext.Click += new System.EventHandler(this.PlayNext_Click);
            this.NaviStart.Click += new System.EventHandler(this.NaviStart_Click);
            this.NaviDown.Click += new System.EventHandler(this.NaviDown_Click);
            this.NaviEnd.Click += new System.EventHandler(this.NaviEnd_Click);
            this.NaviUp.Click += new System.EventHandler(this.NaviUp_Click);
            this.button4.Click += new System.EventHandler(this.button4_Click);
            this.SlideShotTimer.Tick += new System.EventHandler(this.SlideShotTimer_Elapsed);
            this.NaviUpdateTimer.Tick += new System.EventHandler(this.NaviUpdateTimer_Elapsed);
            // Progress events from the sequence drive the progress display during Finishing, and
            // its resetting event makes the previewer clone its background image.
            this.m_Records.AddProgressChanged(new EventHandler(this.ExtendedList_ListItemUpdated2));
            this.m_Records.AddResetting(new EventHandler(this.ExtendedList_ListItemUpdated));
            this.previewer.ActionRequested += new EventHandler<ActionEventArgs>(this.Previewer_ActionRequested);
        }

        #endregion

        #region 描绘当前动画窗口的界面

        // 更换界面元素
        private void RefreshLayout()
        {
            // Sizes are logical pixels scaled to the current DPI: width 0x244 (580), and height 60
            // when m_bIsExpend is set or 0x184 (388) otherwise, plus the title offset. For
            // example, at 100% scaling with a TitleHeight of 30, nRecorderTop is 35 and the height
            // is 95 or 423.
            int nWidth = GeometryHelper.ScaleIntToDpi(0x244);
            int nRecorderTop = this.TitleHeight + GeometryHelper.ScaleIntToDpi(5);
            int nHeight = ((this.m_bIsExpend ? GeometryHelper.ScaleIntToDpi(60) : GeometryHelper.ScaleIntToDpi(0x184))) + nRecorderTop;

            this.Width = nWidth;
            this.Height = nHeight;

            // With m_bIsExpend set, only the recorder panel is shown, placed directly under the
            // title bar.
            if (this.m_bIsExpend)
            {
                this.panelRecords.Visible = false;
                this.panelRecorder.Visible = true;

                this.panelRecorder.Location = new Point(0, nRecorderTop);
                this.panelRecorder.Width = nWidth;
            }
            else
            {
                // In Init, only the records panel is shown, with an empty previewer. In any other
                // state both panels are stacked. panelRecords must be positioned first, because
                // panelRecorder is placed at its Bottom.
                if (this.m_eRecordState == RecorderState.Init)
                {
                    this.panelRecords.Visible = true;
                    this.previewer.SetState(ImageOverlayControl.ViewState.Empty, "");
                    this.panelRecorder.Visible = false;

                    this.panelRecords.Location = new Point(0, nRecorderTop);
                    this.panelRecords.Width = nWidth;
                }
                else
                {
                    this.panelRecords.Visible = true;
                    this.panelRecorder.Visible = true;

                    this.panelRecords.Location = new Point(0, nRecorderTop);
                    this.panelRecorder.Location = new Point(0, this.panelRecords.Bottom);

                    this.panelRecords.Width = nWidth;
                    this.panelRecorder.Width = nWidth;
                }
            }

            // Both branches clear the title-bar buttons, hide RecordIndex and RecordTime, and show
            // RecordList. They differ only in which of btnExpend and btnBack is set active.
            // LayoutButtons must come last so that it places the buttons after these changes.
            if (this.m_bIsExpend)
            {
                this.ClearButtons();

                this.SetButtonVisible(TitleBarButtons.ButtonKind.RecordIndex, false);
                this.SetButtonVisible(TitleBarButtons.ButtonKind.RecordTime, false);

                this.SetButtonState(this.btnExpend, false);
                this.SetButtonState(this.btnBack, true);

                this.SetButtonVisible(TitleBarButtons.ButtonKind.RecordList, true);
                this.LayoutButtons();
                return;
            }

            this.ClearButtons();
            this.SetButtonVisible(TitleBarButtons.ButtonKind.RecordIndex, false);
            this.SetButtonVisible(TitleBarButtons.ButtonKind.RecordTime, false);

            this.SetButtonState(this.btnExpend, true);
            this.SetButtonState(this.btnBack, false);

            this.SetButtonVisible(TitleBarButtons.ButtonKind.RecordList, true);

            this.LayoutButtons();
        }

        // 刷新播放窗口的控件状态
        private void RefreshNaviButton()
        {
            // Picks the start/stop caption from three groups of states: Init; Finished or Error;
            // and every other state.
            RecorderState eState = this.m_eRecordState;
            string sNaviText = StringTable.hFZob4K0FQm(232506);
            if (eState == RecorderState.Init)
            {
                sNaviText = StringTable.hFZob4K0FQm(232506);
            }
            else if (eState == RecorderState.Finished || eState == RecorderState.Error)
            {
                sNaviText = StringTable.hFZob4K0FQm(232518);
            }
            else
            {
                sNaviText = StringTable.hFZob4K0FQm(232530);
            }
            this.btnStartPause.Text = sNaviText;
            // The button is disabled during Finishing, so that neither a click nor a hotkey (which
            // checks Enabled in btnStartPause_Click) can re-enter finishing while ApplyAnimations
            // runs.
            this.btnStartPause.Enabled = eState != RecorderState.Finishing;

            string sToolTip;
            if (eState == RecorderState.Finished)
            {
                sToolTip = StringTable.hFZob4K0FQm(232568);
            }
            else if (eState == RecorderState.Init)
            {
                sToolTip = StringTable.hFZob4K0FQm(232608);
            }
            else
            {
                sToolTip = StringTable.hFZob4K0FQm(232542);
            }
            this.HelpToolTip.SetToolTip(this.btnStartPause, sToolTip);

            // PlayNext is enabled in every state except Init and Finishing. In Finished it shows a
            // different caption.
            this.PlayNext.Enabled = (eState != RecorderState.Init) && (eState != RecorderState.Finishing);
            this.PlayNext.Text = (eState == RecorderState.Finished) ? StringTable.hFZob4K0FQm(232640) : StringTable.hFZob4K0FQm(232628);

            this.tableLayoutPanel15.Enabled = eState == RecorderState.Pause || eState == RecorderState.Recording;

            // Image, text and tooltip flip between the paused form and the recording form. The
            // button is enabled only in Recording or Pause, which btnPin_Click checks before
            // acting.
            this.btnPin.Image = (eState == RecorderState.Pause) ? App.Images.ImageResources2.xfFowekIuv() : App.Images.ImageResources2.jNLoacm1X1();
            this.btnPin.Text = (eState == RecorderState.Pause) ? StringTable.hFZob4K0FQm(232664) : StringTable.hFZob4K0FQm(232652);
            this.HelpToolTip.SetToolTip(this.btnPin,
                 (eState == RecorderState.Pause) ? StringTable.hFZob4K0FQm(232712) : StringTable.hFZob4K0FQm(232676));
            this.btnPin.Enabled = eState == RecorderState.Recording || eState == RecorderState.Pause;
        }

        // 刷新状态
        private void RefreshCurrentInfo()
        {
            // Runs on every SlideShotTimer tick, so any exception while formatting is swallowed
            // rather than escaping the timer handler.
            try
            {
                // The value shown is half the snapshot count. For example, 7 snapshots format as
                // 3.5.
                this.RecordIndex.Text = string.Format(StringTable.hFZob4K0FQm(232738), ((double)(this.m_Records.Count) * 0.5));

                if (!this.m_bIsExpend)
                {
                    if (this.m_Records != null && this.m_Records.Count > 0)
                    {
                        // The previewer title shows the 1-based selected position, or a
                        // placeholder string when there are no snapshots.
                        this.previewer.SetTitle(string.Format(StringTable.hFZob4K0FQm(209342), this.m_nSelectedIndex + 1));
                    }
                    else
                    {
                        this.previewer.SetTitle(string.Format(StringTable.hFZob4K0FQm(209342), StringTable.hFZob4K0FQm(56450)));
                    }
                }

                if (this.m_Records != null && this.m_Records.Count > 0)
                {
                    // Shows the position against the total. For example, m_nSelectedIndex 2 of 5
                    // snapshots formats as 3 and 5.
                    this.RecordTime.Text = string.Format(StringTable.hFZob4K0FQm(232766), this.m_nSelectedIndex + 1,
                                                        this.m_Records.Count);
                }
                else
                {
                    this.RecordTime.Text = string.Format(StringTable.hFZob4K0FQm(232792));
                }
            }
            catch
            {
            }
        }

        #endregion

        #region 录制动画

        // 开始录制动画
        private SyvoMex.BaseResult StartRecord()
        {
            // A recording can only start from Init or Finished. Any other state returns a failed
            // result carrying a message.
            if (this.m_eRecordState == RecorderState.Init || this.m_eRecordState == RecorderState.Finished)
            {
                ShapeRange slideShape = PowerPointHelpers.GetSelectedShapeRange();
                // An empty or missing selection fails before any existing state is cleared.
                if (slideShape == null || slideShape.Count <= 0)
                {
                    return new SyvoMex.BaseResult(false,
                        StringTable.hFZob4K0FQm(232814));
                }
                // Clears the preview, the shape list and the sequence before the new selection is
                // captured, so old snapshots never mix with the new shapes.
                this.previewer.SetBackgroundImage(null);
                this.m_Shapes.Clear();
                this.m_Records.ResetAll();
                // Tables are skipped. If the selection holds only tables, m_Shapes stays empty,
                // and the next NaviUpdateTimer tick resets the state and shows a message.
                foreach (Shape shp in slideShape)
                {
                    if (shp.Type != Microsoft.Office.Core.MsoShapeType.msoTable)
                    {
                        this.m_Shapes.Add(shp);
                    }
                }
                // The timers are enabled and the stopwatches restarted before the state becomes
                // Recording. The next tick then makes RefreshSelectedRecord capture the first
                // snapshot against a null predecessor.
                this.SlideShotTimer.Enabled = true;
                this.NaviUpdateTimer.Enabled = true;
                this.m_StopWatchCurrentAni.Reset();
                this.m_StopWatchAll.Reset();
                this.m_StopWatchCurrentAni.Start();
                this.m_StopWatchAll.Start();
                this.m_eRecordState = RecorderState.Recording;

                this.previewer.SetState(ImageOverlayControl.ViewState.Normal, "");

                this.RefreshLayout();
                this.RefreshNaviButton();
                // The bool converts implicitly to a successful BaseResult.
                return true;
            }
            return new SyvoMex.BaseResult(false,
                            StringTable.hFZob4K0FQm(232842));
        }

        // 录制暂停
        private void PauseRecord()
        {
            // Acts only from Recording. Both timers stay enabled, so while paused the ticks still
            // check the shapes and re-capture the selected snapshot through
            // ReRecordSelectedIntersect.
            if (this.m_eRecordState == RecorderState.Recording)
            {
                // 状态调整为暂停
                this.m_StopWatchCurrentAni.Stop();
                this.m_StopWatchAll.Stop();
                this.m_Records.LayoutItems();
                this.m_eRecordState = RecorderState.Pause;
                this.previewer.SetState(ImageOverlayControl.ViewState.Ready, "");

                this.RefreshNaviButton();
            }
        }

        // 继续录制动画
        private void OnRecordNext()
        {
            // Acts only from Pause. The last snapshot is selected while the state is still Pause,
            // so SelectRecord applies that snapshot to the slide before recording continues from
            // it.
            if (this.m_eRecordState == RecorderState.Pause)
            {
                this.SelectRecord(this.m_Records.Count - 1);
                this.m_Records.LayoutItems();
                this.m_StopWatchCurrentAni.Start();
                this.m_StopWatchAll.Start();
                this.m_eRecordState = RecorderState.Recording;
                this.previewer.SetState(ImageOverlayControl.ViewState.Normal, "");

                this.RefreshNaviButton();
            }
        }

        // 完成录制动画
        private void FinishRecord(bool bAutoPreview = true)
        {
            // Acts only from Pause or Recording. The timers are disabled first, so no snapshot is
            // appended or re-captured while the sequence is being applied.
            if (this.m_eRecordState == RecorderState.Pause || this.m_eRecordState == RecorderState.Recording)
            {
                this.m_eRecordState = RecorderState.Finishing;
                this.previewer.SetProgress(0);
                this.previewer.SetState(ImageOverlayControl.ViewState.Processing, "");
                this.SlideShotTimer.Enabled = false;
                this.NaviUpdateTimer.Enabled = false;
                this.m_StopWatchCurrentAni.Stop();
                this.m_StopWatchAll.Stop();

                // Redrawn before CompleteRecord, so the start/stop button is already disabled
                // during the blocking work.
                this.RefreshNaviButton();

                this.CompleteRecord(bAutoPreview);
            }
        }

        // 完成录制动画 真实操作
        private void CompleteRecord(bool bAutoPreview = true)
        {
            if (this.m_eRecordState == RecorderState.Finishing)
            {
                // Pumps messages so the Processing state and zero progress can paint before
                // ApplyAnimations blocks. The second argument passes the menu-controlled
                // m_bShowRecoderWindow flag.
                System.Windows.Forms.Application.DoEvents();
                SyvoMex.BaseResult result = this.m_Records.ApplyAnimations(true, this.m_bShowRecoderWindow);
                // After the animations are applied, the first snapshot's state is applied to the
                // shapes, regardless of whether the apply succeeded.
                if (this.m_Records.Count > 0)
                {
                    this.m_Records[0].ApplyAll();
                }
                // On success the state becomes Finished. The previewer is only updated when
                // m_bIsExpend is clear, because the records panel is hidden otherwise.
                if (result)
                {
                    this.m_eRecordState = RecorderState.Finished;
                    if (!this.m_bIsExpend)
                    {
                        this.previewer.SetState(ImageOverlayControl.ViewState.Completed, "");
                    }
                }
                else
                {
                    // On failure with m_bIsExpend set, a message box is shown and the recording is
                    // reset. Because the state is Error and not Finished, ResetRecordState then
                    // calls DeleteEffects. Otherwise the previewer shows the error text, and the
                    // Error state allows ReturnToPause.
                    this.m_eRecordState = RecorderState.Error;
                    if (this.m_bIsExpend)
                    {
                        MessageDisplay.Show2(result.Message, this, StringTable.hFZob4K0FQm(232868), MessageDisplay.MessageButtons.SyvoMex_BtnOK, true, true, StringTable.hFZob4K0FQm(55914),
                            StringTable.hFZob4K0FQm(55922), -1, false, StringTable.hFZob4K0FQm(55914), false, MessageDisplay.MessageIcon.SyvoMex_Resolve, "", false);
                        // 重置到初始状态
                        this.ResetRecordState();
                    }
                    else
                    {
                        this.previewer.SetState(ImageOverlayControl.ViewState.Failed, result.Message);
                    }
                    this.RefreshCurrentInfo();
                }
                this.RefreshNaviButton();

                // The auto-preview command runs only after a successful finish and only when the
                // caller asked for it. StopExternal defaults to not asking.
                if (bAutoPreview && this.m_eRecordState == RecorderState.Finished)
                {
                    // Panel随着主窗体一起隐藏的BUG
                    this.Activate();
                    PowerPointHelpers.RunOfficeCommand();
                }
            }
        }

        // 重置录制状态
        private void ResetRecordState()
        {
            // A Finished recording keeps what was applied. In any other state, DeleteEffects is
            // called on the sequence before it is cleared.
            if (this.m_eRecordState != RecorderState.Finished)
            {
                this.m_Records.DeleteEffects();
            }
            this.m_eRecordState = RecorderState.Init;
            this.previewer.SetState(ImageOverlayControl.ViewState.Empty, "");
            this.m_StopWatchCurrentAni.Stop();
            this.m_StopWatchAll.Stop();
            this.SlideShotTimer.Enabled = false;
            this.NaviUpdateTimer.Enabled = false;
            this.previewer.SetBackgroundImage(null);
            this.m_Shapes.Clear();
            // The first snapshot is applied before ResetAll, so the shapes are returned to the
            // state captured when the recording began.
            if (m_Records.Count > 0)
            {
                m_Records[0].ApplyAll();
            }
            this.m_Records.ResetAll();
            this.RefreshLayout();
            this.RefreshNaviButton();
        }

        // 从完成状态返回暂停状态
        private void ReturnToPause()
        {
            // Only Finished or Error with at least one snapshot can go back to Pause; otherwise
            // nothing changes. The timers are re-enabled, but the stopwatches only restart in
            // OnRecordNext.
            if (this.m_eRecordState == RecorderState.Finished || this.m_eRecordState == RecorderState.Error)
            {
                if (this.m_Records != null && this.m_Records.Count > 0)
                {
                    this.m_eRecordState = RecorderState.Pause;
                    this.previewer.SetState(ImageOverlayControl.ViewState.Ready, "");
                    this.m_Records[this.m_Records.Count - 1].ApplyAll();
                    this.SlideShotTimer.Enabled = true;
                    this.NaviUpdateTimer.Enabled = true;
                    this.SelectRecord(this.m_Records.Count - 1);
                    this.RefreshNaviButton();
                }
            }
        }

        #endregion

        #region 其他方法

        // 选择指定动画记录
        private void SelectRecord(int index)
        {
            // With no snapshots, the selection falls back to 0 and the preview is cleared.
            if (this.m_Records == null || this.m_Records.Count <= 0)
            {
                this.m_nSelectedIndex = 0;
                this.previewer.SetBackgroundImage(null);
                return;
            }
            // Out-of-range indices are clamped, so callers can pass ±1 without checking. For
            // example, with 4 snapshots an index of 7 becomes 3 and an index of -1 becomes 0.
            if (index <= 0)
            {
                this.m_nSelectedIndex = 0;
            }
            else if (index >= this.m_Records.Count)
            {
                this.m_nSelectedIndex = this.m_Records.Count - 1;
            }
            else
            {
                this.m_nSelectedIndex = index;
            }
            this.previewer.SetBackgroundImage(this.m_Records[this.m_nSelectedIndex].GetImage());

            // Only in Pause does selecting a snapshot change the slide, by applying that
            // snapshot's shape state.
            if (this.m_eRecordState == RecorderState.Pause)
            {
                // Under WPS, the shapes selected before ApplyAll are collected and selected again
                // afterwards.
                List<Shape> shapesExcludeAnis = AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.APP_WPS
                    ? PowerPointHelpers.CollectSelectedShapes()
                    : new List<Shape>();
                ShapeSnapshot record = this.m_Records[this.m_nSelectedIndex];
                record.ApplyAll();
                if (AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.APP_WPS && shapesExcludeAnis != null && shapesExcludeAnis.Count > 0)
                {
                    ShapeArrangement.ShapeArranger.GetInstance().SelectShapes(shapesExcludeAnis);
                }
            }
        }

        // 重录选定动画
        private void ReRecordSelected(int index, bool bByKey = true)
        {
            // Works on m_nSelectedIndex. The new snapshot is built by TryCreate against the
            // current one and is used only when TryCreate succeeds.
            if (this.m_eRecordState == RecorderState.Pause && this.m_Records.Count > this.m_nSelectedIndex)
            {
                ShapeSnapshot oldRecord = this.m_Records[this.m_nSelectedIndex];
                ShapeSnapshot newRecord = null;
                SyvoMex.BaseResult result = ShapeSnapshot.TryCreate(this.m_Shapes, oldRecord, out newRecord, bByKey);
                if (result)
                {
                    // The replacement keeps the old Duration. The preview is cleared before the
                    // old image is released, and then reloaded (and applied, since the state is
                    // Pause) through SelectRecord.
                    newRecord.Duration = oldRecord.Duration;
                    this.m_Records[this.m_nSelectedIndex] = newRecord;
                    this.previewer.SetBackgroundImage(null);
                    oldRecord.ReleaseImage();
                    this.SelectRecord(this.m_nSelectedIndex);
                    this.m_nErrorTimes++;
                }
            }
        }

        // 删除选定动画，按住Ctrl时与上一个动画合并
        private void DeleteSelectedRecord(int index)
        {
            // Deleting is possible only while paused with at least one snapshot. Callers that are
            // recording pause first.
            if (this.m_eRecordState == RecorderState.Pause && this.m_Records.Count > 0)
            {
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    // With Ctrl held, the selected snapshot copies the one before it and the count
                    // is unchanged. At index 0 nothing happens.
                    if (this.m_nSelectedIndex > 0)
                    {
                        ShapeSnapshot prevRecord = this.m_Records[this.m_nSelectedIndex - 1];
                        ShapeSnapshot record = this.m_Records[this.m_nSelectedIndex];
                        record.CopyFrom(prevRecord);
                        this.SelectRecord(this.m_nSelectedIndex);
                    }
                }
                else
                {
                    // Removing the only snapshot is handled as a full reset instead.
                    if (this.m_Records.Count == 1)
                    {
                        this.ResetRecordState();
                        return;
                    }
                    ShapeSnapshot record = this.m_Records[this.m_nSelectedIndex];
                    this.previewer.SetBackgroundImage(null);
                    record.ReleaseImage();
                    // After the removal the same index is re-selected and clamped by SelectRecord.
                    // For example, deleting position 4 of 5 leaves 4 snapshots and selects index
                    // 3.
                    this.m_Records.Remove(record);
                    this.SelectRecord(this.m_nSelectedIndex);
                }
            }
        }

        // 录制新的动画记录
        private void RefreshSelectedRecord()
        {
            // Runs on every NaviUpdateTimer tick, every 150 ms. A new step is appended only when
            // TryCreate succeeds against the last step, or against null for the first step.
            if (this.m_eRecordState == RecorderState.Recording && this.m_Shapes.Count > 0 && this.m_Records != null)
            {
                // record1 is the last snapshot, or null when the sequence is empty, so TryCreate
                // compares against the most recent capture.
                ShapeSnapshot record1 = null;
                ShapeSnapshot record = null;
                if (this.m_Records.Count > 0)
                {
                    record1 = this.m_Records[this.m_Records.Count - 1];
                }
                SyvoMex.BaseResult result = ShapeSnapshot.TryCreate(this.m_Shapes, record1, out record, false);
                if (result)
                {
                    // Every appended snapshot gets a fixed Duration of 500, and m_StopWatchAll is
                    // restarted at each append.
                    long duration = 500;
                    m_StopWatchAll.Restart();
                    record.Duration = duration;
                    this.m_Records.Add(record);
                    this.SelectRecord(this.m_Records.Count - 1);
                }
            }
        }

        // 暂停时重录选定动画
        private void ReRecordSelectedIntersect()
        {
            // Called on every NaviUpdateTimer tick. While paused, it keeps re-capturing the
            // selected snapshot without key comparison, so changes made to the shapes on the slide
            // are written into that snapshot whenever TryCreate succeeds.
            if (m_eRecordState == RecorderState.Pause)
            {
                this.ReRecordSelected(this.m_nSelectedIndex, false);
            }
            else
            {
                this.m_nErrorTimes = 0;
            }
        }

        // 检查录制的shape是否还存在
        private void CheckShapesExist()
        {
            // Inaccessible shapes are gathered first and removed in a second loop, because
            // m_Shapes cannot be changed while it is being enumerated.
            if (this.m_Shapes.Count > 0)
            {
                // 检查列表中的shape是否还存在
                List<Shape> shapesToRemove = new List<Shape>();
                foreach (Shape shape in this.m_Shapes)
                {
                    if (!PowerPointHelpers.IsShapeAccessible(shape))
                    {
                        shapesToRemove.Add(shape);
                    }
                }
                foreach (Shape shp in shapesToRemove)
                {
                    this.m_Shapes.Remove(shp);
                }
                // When any shape disappeared, the preview image is released, every snapshot drops
                // its inaccessible shapes, and the selected snapshot's image is loaded again.
                if (shapesToRemove.Count > 0)
                {
                    this.previewer.SetBackgroundImage(null);
                    foreach (ShapeSnapshot record in this.m_Records)
                    {
                        record.RemoveInaccessibleShapes();
                    }
                    this.previewer.SetBackgroundImage(this.m_Records[this.m_nSelectedIndex].GetImage());
                }
            }
        }

        #endregion

        #region 定时器

        // 录制记时
        private void NaviUpdateTimer_Elapsed(object sender, EventArgs e)
        {
            // Order matters: the existence check runs first, a reset follows if no shape is left,
            // and only then are new captures and re-captures attempted. After a reset the state is
            // Init, so RefreshSelectedRecord does nothing and ReRecordSelectedIntersect zeroes the
            // counter.
            this.CheckShapesExist();
            if (this.m_Shapes.Count <= 0)
            {
                // ResetRecordState disables both timers before the message box is shown.
                this.ResetRecordState();
                MessageDisplay.Show2(StringTable.hFZob4K0FQm(232880),
                                        this, StringTable.hFZob4K0FQm(58852),
                                        MessageDisplay.MessageButtons.SyvoMex_BtnOK, false, true, StringTable.hFZob4K0FQm(55914), StringTable.hFZob4K0FQm(55922), -1, false, StringTable.hFZob4K0FQm(55914), false, MessageDisplay.MessageIcon.SyvoMex_Resolve, "", false);
            }
            this.RefreshSelectedRecord();
            this.ReRecordSelectedIntersect();
        }

        // 刷新录制信息
        private void SlideShotTimer_Elapsed(object sender, EventArgs e)
        {
            // Redraws the counter and title texts.
            this.RefreshCurrentInfo();
        }

        #endregion

        #region 事件方法
        private void btnCollapse_Click(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.hFZob4K0FQm(230222), StringTable.hFZob4K0FQm(232916), StringTable.hFZob4K0FQm(59078), StringTable.hFZob4K0FQm(232926));

            // Acts only when m_bIsExpend is set; clears it and redraws into the taller two-panel
            // layout.
            if (this.m_bIsExpend)
            {
                this.m_bIsExpend = false;
                this.RefreshLayout();
            }
        }

        private void btnExpend_Click(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.hFZob4K0FQm(230222), StringTable.hFZob4K0FQm(232916), StringTable.hFZob4K0FQm(59078), StringTable.hFZob4K0FQm(232926));

            // Acts only when m_bIsExpend is clear; sets it and redraws into the short
            // recorder-only layout.
            if (!this.m_bIsExpend)
            {
                this.m_bIsExpend = true;
                this.RefreshLayout();
            }
        }

        public void HandleHotKey(SyvoMex.HelperTool.PocketHotKeyId id)
        {
            switch (id)
            {
                // Hotkeys call the click handlers directly, which is why those handlers check
                // their own button's Enabled state.
                case SyvoMex.HelperTool.PocketHotKeyId.Hot_RecordPuasePlay:
                    {
                        this.btnPin_Click(null, EventArgs.Empty);
                        break;
                    }
                case SyvoMex.HelperTool.PocketHotKeyId.Hot_RecordNext:
                    {
                        // ReturnToPause only has an effect from Finished or Error. NaviUp_Click
                        // then pauses a running recording and moves one snapshot forward.
                        if (this.m_eRecordState != RecorderState.Pause)
                        {
                            this.ReturnToPause();
                        }
                        this.NaviUp_Click(null, EventArgs.Empty);
                        break;
                    }
                case SyvoMex.HelperTool.PocketHotKeyId.Hot_RecordPreve:
                    {
                        // Same as the next-step hotkey, but NaviEnd_Click moves one snapshot back.
                        if (this.m_eRecordState != RecorderState.Pause)
                        {
                            this.ReturnToPause();
                        }
                        this.NaviEnd_Click(null, EventArgs.Empty);
                        break;
                    }
                case SyvoMex.HelperTool.PocketHotKeyId.Hot_RecordStartStop:
                    {
                        this.btnStartPause_Click(null, EventArgs.Empty);
                        break;
                    }
                case SyvoMex.HelperTool.PocketHotKeyId.Hot_Preview:
                    {
                        // Panel随着主窗体一起隐藏的BUG
                        this.Activate();
                        PowerPointHelpers.RunOfficeCommand();
                        break;
                    }
            }
        }

        private void btnStartPause_Click(object sender, EventArgs e)
        {
            // The Enabled check stops the hotkey path from acting during Finishing, when the
            // button itself is disabled.
            if (!this.btnStartPause.Enabled)
            {
                return;
            }

            UsageTracker.GetInstance().Record(StringTable.hFZob4K0FQm(230222), StringTable.hFZob4K0FQm(232916), StringTable.hFZob4K0FQm(59078), StringTable.hFZob4K0FQm(232926));

            // Only StartRecord can produce a failure here. The other branches leave the initial
            // true in place.
            SyvoMex.BaseResult result = true;

            if (this.m_eRecordState == RecorderState.Init)
            {
                result = this.StartRecord();
            }
            else if (this.m_eRecordState == RecorderState.Finished || this.m_eRecordState == RecorderState.Error)
            {
                this.ReturnToPause();
            }
            else
            {
                // Reached from Recording or Pause, because Finishing is excluded by the Enabled
                // check.
                this.FinishRecord(true);
            }

            if (!result)
            {
                MessageDisplay.Show2(result.Message,
                                  this, StringTable.hFZob4K0FQm(58852), MessageDisplay.MessageButtons.SyvoMex_BtnOK, false, true, StringTable.hFZob4K0FQm(55914),
                                  StringTable.hFZob4K0FQm(55922), -1, false, StringTable.hFZob4K0FQm(55914), false, MessageDisplay.MessageIcon.SyvoMex_Resolve, "", false);
            }
        }

        // 重新开始录制
        private void PlayNext_Click(object sender, EventArgs e)
        {
            if (!this.PlayNext.Enabled)
            {
                return;
            }

            UsageTracker.GetInstance().Record(StringTable.hFZob4K0FQm(230222), StringTable.hFZob4K0FQm(232916), StringTable.hFZob4K0FQm(59078), StringTable.hFZob4K0FQm(232926));

            // ResetRecordState always leaves the state at Init, so the check that follows always
            // passes. The new recording takes whatever is currently selected in PowerPoint. A
            // Finished recording's effects are kept by the reset.
            this.ResetRecordState();

            SyvoMex.BaseResult result = true;

            if (this.m_eRecordState == RecorderState.Init)
            {
                result = this.StartRecord();
            }

            if (!result)
            {
                MessageDisplay.Show2(result.Message,
                                  this, StringTable.hFZob4K0FQm(58852), MessageDisplay.MessageButtons.SyvoMex_BtnOK, false, true, StringTable.hFZob4K0FQm(55914),
                                  StringTable.hFZob4K0FQm(55922), -1, false, StringTable.hFZob4K0FQm(55914), false, MessageDisplay.MessageIcon.SyvoMex_Resolve, "", false);
            }
        }

        // 暂停/继续
        private void btnPin_Click(object sender, EventArgs e)
        {
            // Guards the hotkey path, since the button is enabled only in Recording or Pause.
            if (!this.btnPin.Enabled)
            {
                return;
            }

            UsageTracker.GetInstance().Record(StringTable.hFZob4K0FQm(230222), StringTable.hFZob4K0FQm(232950), StringTable.hFZob4K0FQm(59078), StringTable.hFZob4K0FQm(232960));

            // From Recording this pauses. Otherwise OnRecordNext resumes, which acts only from
            // Pause.
            if (this.m_eRecordState == RecorderState.Recording)
            {
                this.PauseRecord();
                return;
            }
            this.OnRecordNext();
        }

        // 删除当前动画
        private void button4_Click(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.hFZob4K0FQm(230222), StringTable.hFZob4K0FQm(232980), StringTable.hFZob4K0FQm(59078), StringTable.hFZob4K0FQm(232990));

            // Pausing first lets DeleteSelectedRecord's Pause check pass when the user deletes
            // during recording.
            if (this.m_eRecordState == RecorderState.Recording)
            {
                this.PauseRecord();
            }
            this.DeleteSelectedRecord(this.m_nSelectedIndex);
        }

        // 下一个动画
        private void NaviUp_Click(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.hFZob4K0FQm(230222), StringTable.hFZob4K0FQm(232980), StringTable.hFZob4K0FQm(59078), StringTable.hFZob4K0FQm(232990));

            // Pausing before moving means SelectRecord also applies the chosen snapshot to the
            // slide.
            if (this.m_eRecordState == RecorderState.Recording)
            {
                this.PauseRecord();
            }
            this.SelectRecord(this.m_nSelectedIndex + 1);
        }

        // 上一个动画
        private void NaviEnd_Click(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.hFZob4K0FQm(230222), StringTable.hFZob4K0FQm(232980), StringTable.hFZob4K0FQm(59078), StringTable.hFZob4K0FQm(232990));

            if (this.m_eRecordState == RecorderState.Recording)
            {
                this.PauseRecord();
            }
            // Moves one snapshot back. SelectRecord clamps the result at 0.
            this.SelectRecord(this.m_nSelectedIndex - 1);
        }

        // 最后一个动画
        private void NaviDown_Click(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.hFZob4K0FQm(230222), StringTable.hFZob4K0FQm(232980), StringTable.hFZob4K0FQm(59078), StringTable.hFZob4K0FQm(232990));

            if (this.m_eRecordState == RecorderState.Recording)
            {
                this.PauseRecord();
            }
            // Selects the last snapshot. With an empty sequence SelectRecord falls back to 0.
            this.SelectRecord(this.m_Records.Count - 1);
        }

        // 第一个动画
        private void NaviStart_Click(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.hFZob4K0FQm(230222), StringTable.hFZob4K0FQm(232980), StringTable.hFZob4K0FQm(59078), StringTable.hFZob4K0FQm(232990));

            if (this.m_eRecordState == RecorderState.Recording)
            {
                this.PauseRecord();
            }
            // Selects the first snapshot.
            this.SelectRecord(0);
        }
        #endregion

        #region 预览控件的事件处理

        private void Previewer_ActionRequested(object sender, ActionEventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.hFZob4K0FQm(230222), StringTable.hFZob4K0FQm(233010), StringTable.hFZob4K0FQm(59078), StringTable.hFZob4K0FQm(233020));

            // Import starts a recording from the current selection and reports any failure. Start
            // resumes only from Pause. Preview runs the Office command.
            switch (e.Action)
            {
                case ActionEventArgs.ActionKind.Import:
                    SyvoMex.BaseResult result = this.StartRecord();
                    if (!result)
                    {
                        MessageDisplay.Show2(result.Message,
                          this, StringTable.hFZob4K0FQm(58852), MessageDisplay.MessageButtons.SyvoMex_BtnOK, false, true, StringTable.hFZob4K0FQm(55914),
                          StringTable.hFZob4K0FQm(55922), -1, false, StringTable.hFZob4K0FQm(55914), false, MessageDisplay.MessageIcon.SyvoMex_Resolve, "", false);
                    }
                    break;
                case ActionEventArgs.ActionKind.Start:
                    this.OnRecordNext();
                    break;
                case ActionEventArgs.ActionKind.Preview:
                    PowerPointHelpers.RunOfficeCommand();
                    break;
                default:
                    break;
            }

        }

        private void ExtendedList_ListItemUpdated(object sender, EventArgs e)
        {
            // Called through the resetting handler registered in SubscribeEvents.
            this.previewer.CloneBackgroundImage();
        }

        // 完成录制时的进度
        private void ExtendedList_ListItemUpdated2(object sender, EventArgs e)
        {
            // Progress is shown only during Finishing. DoEvents before and after lets the progress
            // display repaint while ApplyAnimations holds the UI thread.
            if (this.m_eRecordState == RecorderState.Finishing)
            {
                System.Windows.Forms.Application.DoEvents();
                this.previewer.SetProgress(this.m_Records.GetProgress());
                System.Windows.Forms.Application.DoEvents();
            }
        }
        #endregion

        #region 播放窗口子菜单事件

        private void contextMenu_Menu_Click(object sender, EventArgs e)
        {
            // An undo entry is started before the menu opens. The menu is placed 2 pixels below
            // button3 in screen coordinates.
            PowerPointHelpers.StartUndoEntry();
            System.Drawing.Point point = this.button3.Parent.PointToScreen(this.button3.Location);
            point.Y += this.button3.Height + 2;
            this.contextMenu_Menu.Show(point);
        }

        private void MenuMulRecordOn_Click(object sender, EventArgs e)
        {
            // In both menu handlers, m_bShowRecoderWindow ends up equal to
            // MenuMuliRecordOff.Checked, and the two items are kept opposite to each other.
            this.m_bShowRecoderWindow = !this.MenuMultiRecOn.Checked;

            this.MenuMuliRecordOff.Checked = !this.MenuMultiRecOn.Checked;
        }

        private void MenuMulRecordOff_Click(object sender, EventArgs e)
        {
            // The resulting flag is later passed to ApplyAnimations in CompleteRecord.
            this.m_bShowRecoderWindow = this.MenuMuliRecordOff.Checked;

            this.MenuMultiRecOn.Checked = !this.MenuMuliRecordOff.Checked;
        }

        #endregion

        internal void StartFromExternal()
        {
            // Starts only from Init, and the result of StartRecord is discarded, so a failure is
            // not reported to the caller.
            if (this.m_eRecordState == RecorderState.Init)
            {
                this.StartRecord();
            }
        }

        internal void PauseExternal()
        {
            // Acts only when recording; see PauseRecord.
            this.PauseRecord();
        }

        internal void ResumeExternal()
        {
            // Acts only when paused; see OnRecordNext.
            this.OnRecordNext();
        }

        internal void StopExternal(bool bAutoPreview = false)
        {
            // Unlike the button, which passes true, this path skips the auto-preview unless asked.
            this.FinishRecord(bAutoPreview);
        }

        internal void ShowPreview()
        {
            PowerPointHelpers.RunOfficeCommand();
        }

        internal void ContinueExternal()
        {
            this.ReturnToPause();
        }

        internal Image GetPreviewImage()
        {
            // Returns a snapshot produced by the previewer control.
            return this.previewer.CreateSnapshot();
        }

        internal void FinishExternal()
        {
            // ReturnToPause moves Finished or Error to Pause first, so ResetRecordState no longer
            // sees Finished and calls DeleteEffects. With no snapshots the state is unchanged, and
            // a Finished recording keeps its effects.
            this.ReturnToPause();
            this.ResetRecordState();
        }
    }
}
