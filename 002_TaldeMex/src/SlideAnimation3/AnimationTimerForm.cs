/*
 * Records frame animations for PowerPoint shapes while the user selects them, shown in a small
 * top-most window. A start click launches a background thread that every 150 ms posts
 * refreshSelection to the form's synchronization context. That callback reads the PowerPoint
 * selection and creates one FrameAnimationBuilder for each newly seen shape. For a shape already
 * seen, it tries to add a frame whose duration is the seconds since the last accepted frame. A 40
 * ms timer raised on the form's thread shows two running second counts built from two stopwatches
 * plus saved totals. CurrentState gates both paths, and stopping turns every builder into an
 * effect and disposes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using SyvoMex;
using SyvoMex.PocketControls;
using System.Threading;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using ShapeSnapshots;
using Labels;
using App.Common;
using App.Animation.Shared;
using PowerPointTools2;

namespace SlideAnimation3
{

    internal class AnimationTimerForm : TitleBarForm
    {

        /// <summary>
        /// sw feeds the slide-seconds label (label5); sw2 feeds the total label (label2) and also
        /// times the gap between accepted frames, because refreshSelection restarts it on each
        /// added frame.
        /// </summary>
        Stopwatch sw = new Stopwatch();
        Stopwatch sw2 = new Stopwatch();

        /// <summary>
        /// Built with a 10 s interval, but StartPreview sets 40 ms before enabling it.
        /// </summary>
        private System.Timers.Timer _sectiontimer = new System.Timers.Timer(10 * 1000);

        bool isPreviewing = false;

        public int CurrentState = 0;//0无,1录制中,2暂停中

        /// <summary>
        /// Seconds folded in from earlier recording stretches when pausing; OnTimerTick adds the
        /// running stopwatch to these.
        /// </summary>
        public double SlideElapsed = 0;

        public double TotalElapsed = 0;

        ShapeSnapshot _previewShape = null;

        /// <summary>
        /// Builder of the most recently handled selected shape; UpdateCounters and
        /// showSelectionEvent read it.
        /// </summary>
        private SlideFrameAnimation.FrameAnimationBuilder currentItem;

        private bool isRunning;
        /// <summary>
        /// volatile so monitorSelection sees a replacement thread and its loop ends when it is no
        /// longer the current worker.
        /// </summary>
        private volatile Thread workerThread;
        private SynchronizationContext synContext;
        private readonly object thisLock = new object();

        /// <summary>
        /// One builder per Shape, keyed by the COM object the selection returns; an entry is added
        /// the first time a shape is seen while recording.
        /// </summary>
        private Dictionary<Shape, SlideFrameAnimation.FrameAnimationBuilder> _shape2Item = new Dictionary<Shape, SlideFrameAnimation.FrameAnimationBuilder>(); 

        private System.ComponentModel.IContainer components;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AnimationTimerForm()
        {
            InitializeComponent();
            // Created on the constructing (UI) thread so callbacks posted from the worker run on
            // the form's thread.
            synContext = new WindowsFormsSynchronizationContext();
        }

        /// <summary>
        /// 开始动画预览
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StartPreview(object sender, EventArgs e)
        {
            // The first start only relabels the button. A later start stops the poll and clears
            // every builder, discarding frames recorded so far.
            if (!isPreviewing)
            {
                stop_preview_button.Text = Resources3.StringTable.GetString2(232628);
            }
            else
            {
                StopWorker();
                _shape2Item.Clear();
            }
            // StopWorker only clears the flag, so StartWorker here always makes a fresh thread;
            // the old loop then exits because workerThread no longer points to it.
            StartWorker();

            isPreviewing = true;
            CurrentState = 1;
            //启动计步
            sw.Start();
            sw2.Start();

            _sectiontimer.Site = this.Site;
            // With the form as SynchronizingObject, Elapsed is raised on the form's thread, which
            // lets OnTimerTick set label text directly.
            _sectiontimer.SynchronizingObject = this;
            _sectiontimer.Interval = 40;
            _sectiontimer.AutoReset = true;
            _sectiontimer.Enabled = true;
            _sectiontimer.Elapsed += new System.Timers.ElapsedEventHandler(OnTimerTick);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateCounters()
        {
            // label7 gets the frame count; label3 is only updated when the preview snapshot is one
            // of this builder's frames, otherwise it keeps its old text.
            if (currentItem != null)
            {
                label7.Text = currentItem.GetFrameCount().ToString();
                if (_previewShape != null && currentItem.IndexOfFrame(_previewShape) != -1)
                {
                    label3.Text = currentItem.IndexOfFrame(_previewShape).ToString();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnTimerTick(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (CurrentState == 0)
            {
                label2.Text = "0";
                label5.Text = "0";
                return;
            }

            // While recording, the shown value is saved total plus live stopwatch, e.g.
            // TotalElapsed 3.5 and sw2 at 1.2 s give "4.7秒".
            if (CurrentState == 1)
            {
                TimeSpan _timer_totalPreview = sw2.Elapsed;

                TimeSpan _timer_singlePreview = sw.Elapsed;

                label2.Text = (TotalElapsed + _timer_totalPreview.TotalSeconds).ToString() + "秒";
                label5.Text = (SlideElapsed + _timer_singlePreview.TotalSeconds).ToString() + "秒";
            }
            else
            {
                // Paused: the stopwatches are stopped and already folded into the totals, so the
                // frozen totals are shown.
                label2.Text = TotalElapsed.ToString() + "秒";
                label5.Text = SlideElapsed.ToString() + "秒";
            }
        }

        /// <summary>
        /// 停止预览
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StopPreview(object sender, EventArgs e)
        {
            // Any exception anywhere in the stop sequence is swallowed, leaving the remaining
            // steps undone and the form open.
            try
            {
                if (isPreviewing)
                {
                    // The poll is stopped before the builders are finalised; callbacks still
                    // queued return early once CurrentState is 0.
                    StopWorker();

                    foreach (var item in _shape2Item)
                    {
                        // Each builder drops its first frame and builds an effect, whose duration
                        // is then set to 2 seconds.
                        item.Value.DetachFirstFrame();
                        var effect = item.Value.BuildEffect(true);
                        effect.Timing.Duration = 2.0f;
                    }

                    isPreviewing = false;
                    CurrentState = 0;
                    sw.Stop();
                    sw2.Stop();

                    _sectiontimer.Enabled = false;

                    Microsoft.Office.Interop.PowerPoint.Application app = AnimationStore.CurrentAnimation.Application;

                    PowerPointHelper.ExcutemCmd(app, "AnimationAppear");

                    // Dispose also stops the worker and disposes the section timer through the
                    // override below.
                    this.Dispose();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 暂停添加动画
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void stoptimer()
        {
            // Only the recording state is acted on; idle and paused clicks do nothing.
            switch (CurrentState)
            {
                //无
                case 0:
                    break;
                //录制中
                case 1:
                    {
                        StopWorker();
                        // Pausing here stops the worker, folds both stopwatches into the saved
                        // totals and moves to the paused state, so OnTimerTick shows the frozen
                        // totals.
                        TotalElapsed = TotalElapsed + sw2.Elapsed.TotalSeconds;
                        SlideElapsed = SlideElapsed + sw.Elapsed.TotalSeconds;
                        sw2.Stop();
                        sw.Stop();
                        CurrentState = 2;
                        break;
                    }
            }
        }

        /// <summary>
        /// 继续录制
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void starttimer(object sender, EventArgs e)
        {
            // Works as a toggle. Recording pauses exactly as stoptimer does, except that the
            // worker keeps running. Paused resumes by restarting both stopwatches from zero, since
            // their earlier time is already in the totals.
            switch (CurrentState)
            {
                case 0:
                    {
                        break;
                    }

                case 1:
                    {
                        TotalElapsed = TotalElapsed + sw2.Elapsed.TotalSeconds;
                        SlideElapsed = SlideElapsed + sw.Elapsed.TotalSeconds;
                        sw2.Stop();
                        sw.Stop();
                        CurrentState = 2;
                        break;
                    }

                case 2:
                    {
                        // Restart rather than Start, so time from before the pause is not counted
                        // twice.
                        sw2.Restart();
                        sw.Restart();
                        CurrentState = 1;
                        break;
                    }
            }
        }

        //暂停录制
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void stop_preview_button_Click(object sender, EventArgs e)
        {
            // Reached from pocketGlassButton3, not from stop_preview_button.
            stoptimer();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void startnext(object sender, EventArgs e)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void galleryPanel2_SelectedButtonClickEvent(object sender, EventArgs e)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Previous_Click(object sender, EventArgs e)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void showSelectionEvent()
        {
            try
            {
                // The picture is replaced only when the preview snapshot belongs to the current
                // builder; the box is redrawn either way.
                if (currentItem != null && _previewShape != null && currentItem.IndexOfFrame(_previewShape) != -1)
                {
                    pictureBox1.Image = _previewShape.Picture;
                }
                pictureBox1.Invalidate();
            }
            catch
            {
            }
        }

        #region 监控
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StartWorker()
        {
            // A no-op while the flag is set, so repeated calls never start a second loop.
            if (!IsWorkerRunning())
            {
                SetWorkerRunning(true);
                var thread = new Thread(monitorSelection);
                // Background, so this thread does not keep the process alive after the UI closes.
                thread.IsBackground = true;
                workerThread = thread;
                thread.Start();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StopWorker()
        {
            // Does not join the thread; the loop notices the cleared flag after its current 150 ms
            // sleep.
            if (IsWorkerRunning())
            {
                SetWorkerRunning(false);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsWorkerRunning()
        {
            return isRunning;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetWorkerRunning(bool state)
        {
            lock(thisLock)
            {
                isRunning = state;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void monitorSelection()
        {
            // Exits when the flag is cleared or a newer worker thread has replaced this one.
            while(IsWorkerRunning() && Thread.CurrentThread == workerThread)
            {
                SendOrPostCallback callback = new SendOrPostCallback(refreshSelection);

                if(synContext == null)
                {
                    // A plain SynchronizationContext would post to the thread pool, not the form's
                    // thread.
                    synContext = new SynchronizationContext();
                }

                // The posted callback runs through the context captured when the form was built,
                // so refreshSelection and the control updates it makes run on the form's thread.
                synContext?.Post(callback, null);
                // Polling period for the PowerPoint selection.
                Thread.Sleep(150);
                System.Windows.Forms.Application.DoEvents();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void refreshSelection(object state)
        {
            // Callbacks still queued after stopping find state 0 and return.
            if (CurrentState == 0 )
            {
                return;
            }
            try
            {
                if(PowerPointHelpers.HasSelectedShapes(null))
                {
                    var shapeRange = PowerPointHelpers.GetSelectedShapeRange();

                    // With several shapes selected, each is handled in turn and currentItem ends
                    // on the last one.
                    foreach (Shape shape in shapeRange)
                    {
                        if (CurrentState == 1)
                        {
                            if (_shape2Item.ContainsKey(shape))
                            {
                                SlideFrameAnimation.FrameAnimationBuilder matchingItem = _shape2Item[shape];
                                // E.g. sw2 at 0.8 s gives TryAddFrame(0.8f). If accepted, sw2
                                // restarts and TotalElapsed is zeroed, so the next frame is timed
                                // from here. If rejected, the clock keeps running and the next try
                                // carries a longer duration.
                                System.TimeSpan ts = sw2.Elapsed;

                                float duration = (float)ts.TotalSeconds;
                                if (matchingItem.TryAddFrame(duration))
                                {
                                    sw2.Restart();
                                    TotalElapsed = 0.0d;
                                }
                                currentItem = matchingItem;
                            }
                            else
                            {
                                try
                                {
                                    // On first sighting only a builder is created and no frame is
                                    // added; the next poll, 150 ms later, tries to add one if the
                                    // shape is still selected.
                                    if (!_shape2Item.ContainsKey(shape))
                                    {
                                        _shape2Item.Add(shape, new SlideFrameAnimation.FrameAnimationBuilder(shape, true));
                                    }

                                }
                                catch
                                {

                                }
                            }

                            try
                            {
                                if (_shape2Item.ContainsKey(shape))
                                {
                                    currentItem = _shape2Item[shape];
                                    // The builder's newest frame becomes the preview snapshot
                                    // shown in pictureBox1.
                                    _previewShape = currentItem.GetLastFrame();

                                    try
                                    {
                                        pictureBox1.Image = _previewShape.Picture;
                                        pictureBox1.Invalidate();
                                    }
                                    catch
                                    {

                                    }
                                }

                                UpdateCounters();
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            // While paused, nothing is recorded; the preview is redrawn only if
                            // the snapshot is in the current builder and its source shape is still
                            // valid.
                            if (currentItem!=null && _previewShape!=null && currentItem.IndexOfFrame(_previewShape) != -1 && _previewShape.Source.IsShapeValid())
                            {
                                showSelectionEvent();
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }


        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // An explicit dispose stops the poll and the timer, so no tick or post touches
            // disposed controls.
            if (disposing)
            {
                StopWorker();
                _sectiontimer.Dispose();
            }
            base.Dispose(disposing);
        }


        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnimationTimerForm));
            this.stop_preview_button = new SyvoMex.PocketControls.PocketGlassButton();
            this.start_preview_button = new SyvoMex.PocketControls.PocketGlassButton();
            this.pocketGlassButton3 = new SyvoMex.PocketControls.PocketGlassButton();
            this.save_button = new SyvoMex.PocketControls.PocketGlassButton();
            this.pocketGlassButton5 = new SyvoMex.PocketControls.PocketGlassButton();
            this.pocketGlassButton4 = new SyvoMex.PocketControls.PocketGlassButton();
            this.pocketGlassButton2 = new SyvoMex.PocketControls.PocketGlassButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label5 = new Labels.DefaultLabel();
            this.label3 = new Labels.DefaultLabel();
            this.label1 = new Labels.DefaultLabel();
            this.label4 = new Labels.DefaultLabel();
            this.label7 = new Labels.DefaultLabel();
            this.labelB31 = new Labels.DefaultLabel();
            this.label10 = new Labels.DefaultLabel();
            this.label2 = new Labels.DefaultLabel();
            ((System.ComponentModel.ISupportInitialize)(this.stop_preview_button)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.start_preview_button)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pocketGlassButton3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.save_button)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pocketGlassButton5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pocketGlassButton4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pocketGlassButton2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // stop_preview_button
            // 
            this.stop_preview_button.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(58)))), ((int)(((byte)(24)))));
            this.stop_preview_button.DialogResult = System.Windows.Forms.DialogResult.None;
            this.stop_preview_button.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.stop_preview_button.FontColor = System.Drawing.Color.White;
            this.stop_preview_button.ForeColor = System.Drawing.Color.White;
            this.stop_preview_button.Image = ((System.Drawing.Image)(resources.GetObject("stop_preview_button.Image")));
            this.stop_preview_button.Location = new System.Drawing.Point(305, 40);
            this.stop_preview_button.Margin = new System.Windows.Forms.Padding(0);
            this.stop_preview_button.Name = "stop_preview_button";
            this.stop_preview_button.Size = new System.Drawing.Size(98, 23);
            this.stop_preview_button.TabIndex = 80;
            this.stop_preview_button.TabStop = false;
            this.stop_preview_button.Text = "开始录制";
            this.stop_preview_button.ToolTipText = null;
            this.stop_preview_button.Click += new System.EventHandler(this.StartPreview);
            // 
            // start_preview_button
            // 
            this.start_preview_button.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(58)))), ((int)(((byte)(24)))));
            this.start_preview_button.DialogResult = System.Windows.Forms.DialogResult.None;
            this.start_preview_button.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.start_preview_button.FontColor = System.Drawing.Color.White;
            this.start_preview_button.ForeColor = System.Drawing.Color.White;
            this.start_preview_button.Image = ((System.Drawing.Image)(resources.GetObject("start_preview_button.Image")));
            this.start_preview_button.Location = new System.Drawing.Point(305, 98);
            this.start_preview_button.Margin = new System.Windows.Forms.Padding(0);
            this.start_preview_button.Name = "start_preview_button";
            this.start_preview_button.Size = new System.Drawing.Size(98, 23);
            this.start_preview_button.TabIndex = 80;
            this.start_preview_button.TabStop = false;
            this.start_preview_button.Text = "暂停录制";
            this.start_preview_button.ToolTipText = null;
            this.start_preview_button.Click += new System.EventHandler(this.starttimer);
            // 
            // pocketGlassButton3
            // 
            this.pocketGlassButton3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(58)))), ((int)(((byte)(24)))));
            this.pocketGlassButton3.DialogResult = System.Windows.Forms.DialogResult.None;
            this.pocketGlassButton3.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.pocketGlassButton3.FontColor = System.Drawing.Color.White;
            this.pocketGlassButton3.ForeColor = System.Drawing.Color.White;
            this.pocketGlassButton3.Image = ((System.Drawing.Image)(resources.GetObject("pocketGlassButton3.Image")));
            this.pocketGlassButton3.Location = new System.Drawing.Point(305, 127);
            this.pocketGlassButton3.Margin = new System.Windows.Forms.Padding(0);
            this.pocketGlassButton3.Name = "pocketGlassButton3";
            this.pocketGlassButton3.Size = new System.Drawing.Size(98, 23);
            this.pocketGlassButton3.TabIndex = 80;
            this.pocketGlassButton3.TabStop = false;
            this.pocketGlassButton3.Text = "下一个";
            this.pocketGlassButton3.ToolTipText = null;
            this.pocketGlassButton3.Click += new System.EventHandler(this.stop_preview_button_Click);
            // 
            // save_button
            // 
            this.save_button.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(58)))), ((int)(((byte)(24)))));
            this.save_button.DialogResult = System.Windows.Forms.DialogResult.None;
            this.save_button.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.save_button.FontColor = System.Drawing.Color.White;
            this.save_button.ForeColor = System.Drawing.Color.White;
            this.save_button.Image = ((System.Drawing.Image)(resources.GetObject("save_button.Image")));
            this.save_button.Location = new System.Drawing.Point(305, 156);
            this.save_button.Margin = new System.Windows.Forms.Padding(0);
            this.save_button.Name = "save_button";
            this.save_button.Size = new System.Drawing.Size(98, 23);
            this.save_button.TabIndex = 80;
            this.save_button.TabStop = false;
            this.save_button.Text = "确定";
            this.save_button.ToolTipText = null;
            this.save_button.Click += new System.EventHandler(this.startnext);
            // 
            // pocketGlassButton5
            // 
            this.pocketGlassButton5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(58)))), ((int)(((byte)(24)))));
            this.pocketGlassButton5.DialogResult = System.Windows.Forms.DialogResult.None;
            this.pocketGlassButton5.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.pocketGlassButton5.FontColor = System.Drawing.Color.White;
            this.pocketGlassButton5.ForeColor = System.Drawing.Color.White;
            this.pocketGlassButton5.Image = ((System.Drawing.Image)(resources.GetObject("pocketGlassButton5.Image")));
            this.pocketGlassButton5.Location = new System.Drawing.Point(305, 214);
            this.pocketGlassButton5.Margin = new System.Windows.Forms.Padding(0);
            this.pocketGlassButton5.Name = "pocketGlassButton5";
            this.pocketGlassButton5.Size = new System.Drawing.Size(98, 23);
            this.pocketGlassButton5.TabIndex = 80;
            this.pocketGlassButton5.TabStop = false;
            this.pocketGlassButton5.Text = "快速移动";
            this.pocketGlassButton5.ToolTipText = null;
            this.pocketGlassButton5.Click += new System.EventHandler(this.galleryPanel2_SelectedButtonClickEvent);
            // 
            // pocketGlassButton4
            // 
            this.pocketGlassButton4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(58)))), ((int)(((byte)(24)))));
            this.pocketGlassButton4.DialogResult = System.Windows.Forms.DialogResult.None;
            this.pocketGlassButton4.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.pocketGlassButton4.FontColor = System.Drawing.Color.White;
            this.pocketGlassButton4.ForeColor = System.Drawing.Color.White;
            this.pocketGlassButton4.Image = ((System.Drawing.Image)(resources.GetObject("pocketGlassButton4.Image")));
            this.pocketGlassButton4.Location = new System.Drawing.Point(305, 185);
            this.pocketGlassButton4.Margin = new System.Windows.Forms.Padding(0);
            this.pocketGlassButton4.Name = "pocketGlassButton4";
            this.pocketGlassButton4.Size = new System.Drawing.Size(98, 23);
            this.pocketGlassButton4.TabIndex = 80;
            this.pocketGlassButton4.TabStop = false;
            this.pocketGlassButton4.Text = "下一个";
            this.pocketGlassButton4.ToolTipText = null;
            this.pocketGlassButton4.Click += new System.EventHandler(this.Previous_Click);
            // 
            // pocketGlassButton2
            // 
            this.pocketGlassButton2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(58)))), ((int)(((byte)(24)))));
            this.pocketGlassButton2.DialogResult = System.Windows.Forms.DialogResult.None;
            this.pocketGlassButton2.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.pocketGlassButton2.FontColor = System.Drawing.Color.White;
            this.pocketGlassButton2.ForeColor = System.Drawing.Color.White;
            this.pocketGlassButton2.Image = ((System.Drawing.Image)(resources.GetObject("pocketGlassButton2.Image")));
            this.pocketGlassButton2.Location = new System.Drawing.Point(305, 69);
            this.pocketGlassButton2.Margin = new System.Windows.Forms.Padding(0);
            this.pocketGlassButton2.Name = "pocketGlassButton2";
            this.pocketGlassButton2.Size = new System.Drawing.Size(98, 23);
            this.pocketGlassButton2.TabIndex = 80;
            this.pocketGlassButton2.TabStop = false;
            this.pocketGlassButton2.Text = "停止录制";
            this.pocketGlassButton2.ToolTipText = null;
            this.pocketGlassButton2.Click += new System.EventHandler(this.StopPreview);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Location = new System.Drawing.Point(4, 42);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(298, 196);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 81;
            this.pictureBox1.TabStop = false;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(346, 241);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(58, 20);
            this.label5.TabIndex = 82;
            this.label5.Text = "label5";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(49, 241);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 20);
            this.label3.TabIndex = 82;
            this.label3.Text = "index";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(3, 241);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 20);
            this.label1.TabIndex = 82;
            this.label1.Text = "页码:";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(108, 241);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 20);
            this.label4.TabIndex = 82;
            this.label4.Text = "index:";
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(155, 241);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(31, 20);
            this.label7.TabIndex = 82;
            this.label7.Text = "0";
            // 
            // labelB31
            // 
            this.labelB31.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelB31.ForeColor = System.Drawing.Color.Black;
            this.labelB31.Location = new System.Drawing.Point(287, 241);
            this.labelB31.Name = "labelB31";
            this.labelB31.Size = new System.Drawing.Size(72, 20);
            this.labelB31.TabIndex = 82;
            this.labelB31.Text = "总计秒数";
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(200, 241);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(72, 20);
            this.label10.TabIndex = 82;
            this.label10.Text = "页码秒数:";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(235, 241);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 20);
            this.label2.TabIndex = 82;
            this.label2.Text = "0秒";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // PreviewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(407, 266);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.labelB31);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.pocketGlassButton4);
            this.Controls.Add(this.save_button);
            this.Controls.Add(this.pocketGlassButton5);
            this.Controls.Add(this.pocketGlassButton3);
            this.Controls.Add(this.pocketGlassButton2);
            this.Controls.Add(this.start_preview_button);
            this.Controls.Add(this.stop_preview_button);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "PreviewForm";
            this.Padding = new System.Windows.Forms.Padding(0);
            this.Text = "PreviewForm";
            this.TitleHeight = 25;
            this.TopMost = true;
            this.Controls.SetChildIndex(this.stop_preview_button, 0);
            this.Controls.SetChildIndex(this.start_preview_button, 0);
            this.Controls.SetChildIndex(this.pocketGlassButton2, 0);
            this.Controls.SetChildIndex(this.pocketGlassButton3, 0);
            this.Controls.SetChildIndex(this.pocketGlassButton5, 0);
            this.Controls.SetChildIndex(this.save_button, 0);
            this.Controls.SetChildIndex(this.pocketGlassButton4, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.labelB31, 0);
            this.Controls.SetChildIndex(this.label10, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.label7, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.label5, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stop_preview_button)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.start_preview_button)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pocketGlassButton3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.save_button)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pocketGlassButton5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pocketGlassButton4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pocketGlassButton2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Despite its name, this button starts recording through StartPreview.
        /// </summary>
        private PocketGlassButton stop_preview_button;
        /// <summary>
        /// Despite its name, this button toggles pause and resume through starttimer.
        /// </summary>
        private PocketGlassButton start_preview_button;
        private PocketGlassButton pocketGlassButton3;
        private PocketGlassButton save_button;
        private PocketGlassButton pocketGlassButton5;
        private PocketGlassButton pocketGlassButton4;
        /// <summary>
        /// Ends recording through StopPreview, which finalises the effects and closes the form.
        /// </summary>
        private PocketGlassButton pocketGlassButton2;
        private PictureBox pictureBox1;
        /// <summary>
        /// Slide seconds; label2 shows the total seconds, label7 the frame count and label3 the
        /// preview frame's index.
        /// </summary>
        private DefaultLabel label5;
        private DefaultLabel label3;
        private DefaultLabel label1;
        private DefaultLabel label4;
        private DefaultLabel label7;
        private DefaultLabel labelB31;
        private DefaultLabel label10;
        private DefaultLabel label2;
    }
}
