/*
 * Runs queued load requests one at a time on a background thread, while the stage control's
 * children are disabled and a busy overlay covers them. EnqueueLoad raises BeforeLoad on the
 * caller's thread, queues the request and starts ProcessQueue if no worker is running.
 * ProcessQueue takes requests in arrival order. For each one it marshals LockControls and
 * ShowOverlay onto the stage's UI thread, runs the AfterLoad handlers on the worker, then marshals
 * RestoreControls, RemoveOverlay and the LoadFinished handlers back to the UI thread.
 * ShutdownLoading, AbortLoading, Stop, the overlay's cancel button and Dispose all go through
 * FinishLoading, which undoes the UI changes, can raise LoadCompleted with a StopReason, and ends
 * the worker thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO.Compression;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Security.Cryptography;

namespace AsyncStage
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [DesignerCategory("ExAsyncLoader")]
    internal partial class StageLoader : IComponent, IDisposable
    {
        /// <summary>
        /// Carries one unit of work through the handlers: arguments the handlers read or fill, an
        /// id and a key, and a success flag with an error message that RaiseBeforeLoad and
        /// RaiseAfterLoad set when a handler throws. The id has no setter, so it stays the value
        /// made at construction.
        /// </summary>
        [Serializable]
        public class LoadRequest
        {
            private string _id;
            private object[] _arguments;
            private string _key;
            private bool  _isSuccessful;
            private string _errorMessage;
            public LoadRequest()
            {
                // The id and the key each start as a new GUID string, formatted with a string from
                // the resource table, so each request gets its own values. The request starts out
                // successful with an empty message, and its arguments stay null until SetArguments
                // is called.
                _id = System.Guid.NewGuid().ToString(Resources3.StringTable.GetString2(64534));
                _key = System.Guid.NewGuid().ToString(Resources3.StringTable.GetString2(64534));
                _isSuccessful = true;
                _errorMessage = "";
            }
            public string GetId()
            {
                return _id;
            }
            public object[] GetArguments()
            {
                return this._arguments;
            }
            public void SetArguments(object[] value)
            {
                this._arguments = value;
            }
            public string GetKey()
            {
                return this._key;
            }
            public void SetKey(string value)
            {
                this._key = value;
            }
            public bool GetIsSuccessful()
            {
                return this._isSuccessful;
            }
            public void SetIsSuccessful(bool value)
            {
                this._isSuccessful = value;
            }
            public string GetErrorMessage()
            {
                return this._errorMessage;
            }
            public void SetErrorMessage(string value)
            {
                this._errorMessage = value;
            }
        }

        /// <summary>
        /// Event data for LoadCompleted, holding the StopReason that the caller of FinishLoading
        /// chose.
        /// </summary>
        public class LoadCompletedEventArgs : EventArgs
        {
            private StopReason _reason;
            public LoadCompletedEventArgs(StopReason loadStatus)
            {
                _reason = loadStatus;
            }
            public StopReason GetReason()
            {
                return this._reason;
            }
        }
        public delegate void LoadCompletedHandler(LoadCompletedEventArgs e);
        /// <summary>
        /// Request handlers take the request by ref so a handler can swap in another LoadRequest.
        /// When the chain is called directly, the replacement reaches the loader's local variable.
        /// When it is marshalled through BeginInvoke, the new reference only lands in the argument
        /// array.
        /// </summary>
        public delegate void LoadRequestHandler(ref LoadRequest loaderObject);
        /// <summary>
        /// Parameterless callback used to marshal the loader's own UI steps onto the stage's
        /// thread.
        /// </summary>
        private delegate void SimpleAction();
        /// <summary>
        /// Busy panel placed over the stage: a rounded, translucent control with a status label, a
        /// progress bar stepped from a separate thread, and a cancel button whose click is reported
        /// through the Cancel event.
        /// </summary>
        private class LoadingOverlay : Control
        {
            private System.Threading.Thread _animationThread;
            private System.Windows.Forms.ProgressBar _progressBar;
            private System.Windows.Forms.Button _cancelButton;
            private System.Windows.Forms.Label _label;
            public LoadingOverlay()
            {
                // User painting with double buffering and transparent back-colour support lets
                // DrawBackground paint the translucent fill and halo rings itself without flicker.
                // Opaque is cleared so the parent's background shows through the alpha fill.
                SetStyle(ControlStyles.UserPaint |
                        ControlStyles.ResizeRedraw |
                        ControlStyles.SupportsTransparentBackColor |
                        ControlStyles.AllPaintingInWmPaint |
                        ControlStyles.OptimizedDoubleBuffer
                        , true);
                SetStyle(ControlStyles.Opaque, false);

                this.BackColor = Color.Transparent;
                // Default size; ShowOverlay replaces it with the loader's Size. The child
                // positions below are laid out for 200x100, and their anchors stretch or shift
                // them when the size changes.
                this.Size = new Size(200, 100);

                this._label = new Label();
                this._label.AutoSize = false;
                this._label.Text = Resources3.StringTable.GetString2(152052);
                this._label.TextAlign = ContentAlignment.MiddleCenter;
                this._label.BackColor = Color.Transparent;
                this._label.Size = new System.Drawing.Size(150, 40);
                this._label.Location = new System.Drawing.Point(25, 11);
                // Anchored to all four sides, so the label grows with the overlay and keeps a 25
                // px margin on the left and right.
                this._label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                            | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right));

                this._progressBar = new System.Windows.Forms.ProgressBar();
                this._progressBar.Name = System.Guid.NewGuid().ToString();
                this._progressBar.Minimum = 0;
                this._progressBar.Maximum = 100;
                this._progressBar.Size = new System.Drawing.Size(140, 20);
                this._progressBar.Location = new System.Drawing.Point(30, 53);
                // Anchored bottom, left and right, so the bar keeps its gap to the bottom edge and
                // widens with the overlay.
                this._progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom)
                            | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right));

                this._cancelButton = new System.Windows.Forms.Button();
                this._cancelButton.Text = Resources3.StringTable.GetString2(152070);
                this._cancelButton.Size = new System.Drawing.Size(40, 20);
                this._cancelButton.Location = new System.Drawing.Point(80, 75);
                // Anchored only to the bottom, so the button keeps its distance from the bottom
                // edge without stretching.
                this._cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
                // The click is only forwarded as the overlay's Cancel event; the loader subscribes
                // to that event in ShowOverlay.
                this._cancelButton.Click += new EventHandler(OnCancelButtonClick);

                this.Controls.Add(this._label);
                this.Controls.Add(this._progressBar);
                this.Controls.Add(this._cancelButton);

            }
            
            private void OnCancelButtonClick(object sender, EventArgs e)
            {
                this.OnCancel();
            }
            /// <summary>
            /// Declared without override, so this hides Control.Text. Assignments through a
            /// LoadingOverlay reference, as in ApplyStatusText, change the label; code that holds
            /// the overlay as a plain Control reaches the base Text instead.
            /// </summary>
            public virtual string Text
            {
                get
                {
                    return this._label.Text;
                }
                set
                {
                    this._label.Text = value;
                }
            }
            
            /// <summary>
            /// ShowOverlay sets this from the loader's Cancelable setting each time it builds an
            /// overlay.
            /// </summary>
            [DefaultValue(false)]
            public bool CancelButtonVisible
            {
                get
                {
                    return this._cancelButton.Visible;
                }
                set
                {
                    this._cancelButton.Visible = value;
                }
            }
            public event EventHandler Cancel;
            /// <summary>
            /// Raises Cancel, and does nothing when no handler is attached.
            /// </summary>
            protected void OnCancel()
            {
                if (Cancel != null)
                    Cancel(this, EventArgs.Empty);
            }

            
            /// <summary>
            /// Rebuilds the clipping region on every resize, so the control's visible shape and hit
            /// area follow the outline with 20 px corners.
            /// </summary>
            protected override void OnSizeChanged(EventArgs e)
            {
                base.OnSizeChanged(e);
                this.Region = new Region(CreateRoundedPath(ClientRectangle, 20));
            }
            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                DrawBackground(e.Graphics);
            }
            /// <summary>
            /// Calls StopAnimation first, so a repeated call replaces the earlier thread instead of
            /// adding a second one.
            /// </summary>
            public void StartAnimation()
            {
                this.StopAnimation();
                this._animationThread = new Thread(new ThreadStart(this.AnimationLoop));
                this._animationThread.Start();
            }
            /// <summary>
            /// Runs on the animation thread. Every 500 ms it posts StepProgress to the control's UI
            /// thread through BeginInvoke. The loop has no exit test of its own: it ends when
            /// BeginInvoke throws, for example once the control's handle is gone, or when
            /// StopAnimation aborts the thread.
            /// </summary>
            private void AnimationLoop()
            {
                while (true)
                {
                    try
                    {
                        this.BeginInvoke(new MethodInvoker(this.StepProgress));
                    }
                    catch
                    {
                        break;
                    }
                    Thread.Sleep(500);
                    Application.DoEvents();
                }
            }
            /// <summary>
            /// Advances the bar by 10 and wraps. At 100 it resets to 0 and then adds 10, so the
            /// values cycle 10, 20, ..., 100, 10, and 0 is shown only before the first step.
            /// </summary>
            private void StepProgress()
            {
                if (this._progressBar.Value == this._progressBar.Maximum)
                    this._progressBar.Value = this._progressBar.Minimum;
                this._progressBar.Value += 10;
            }
            /// <summary>
            /// Aborts the animation thread. The empty catch also absorbs the exception raised when
            /// no thread was ever started and the field is still null.
            /// </summary>
            public void StopAnimation()
            {
                try
                {
                    this._animationThread.Abort();
                }
                catch
                { }
            }
            
            /// <summary>
            /// Stops the animation before releasing the child controls, so the loop is ended before
            /// the bar it steps is disposed.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                this.StopAnimation();

                this._progressBar.Dispose();
                this._label.Dispose();
                this._cancelButton.Dispose();
                base.Dispose(disposing);
            }
            /// <summary>
            /// Builds a closed outline of Rect with rounded corners. Each corner is a 90-degree arc
            /// drawn in a Corner-by-Corner box, going clockwise from the top-left, and straight
            /// edges join the arcs. A negative Corner is clamped to 0, and 0 gives a
            /// square-cornered path. Example: for a 200x100 rectangle at the origin with Corner 20,
            /// the top-left arc sits in the box (0,0,20,20) and the top edge runs from x=20 to
            /// x=180.
            /// </summary>
            private static GraphicsPath CreateRoundedPath(RectangleF Rect, float Corner)
            {
                GraphicsPath roundRect = new GraphicsPath();
                float left = Rect.Left;
                float top = Rect.Top;
                float width = Rect.Width;
                float height = Rect.Height;
                float offset = Corner < 0 ? 0 : Corner;
                if (offset != 0)
                {
                    roundRect.AddArc(left, top, offset, offset, 180, 90);
                    roundRect.AddLine(left + Corner, top, left + width - Corner, top);
                    roundRect.AddArc(left + width - offset, top, offset, offset, 270, 90);
                    roundRect.AddLine(left + width, top + Corner, left + width, top + height - Corner);
                    roundRect.AddArc(left + width - offset, top + height - offset, offset, offset, 0.0F, 90);
                    roundRect.AddLine(left + width - Corner, top + height, left + Corner, top + height);
                    roundRect.AddArc(left, top + height - offset, offset, offset, 90, 90);
                    roundRect.AddLine(left, top + height - Corner, left, top + Corner);
                    roundRect.CloseFigure();
                }
                else
                {
                    roundRect.AddLine(left, top, width, top);
                    roundRect.AddLine(width, top, width, height);
                    roundRect.AddLine(width, height, left, height);
                    roundRect.AddLine(left, top, left, height);
                    roundRect.CloseFigure();
                }
                return roundRect;
            }
            /// <summary>
            /// Paints the translucent fill and a soft blue halo: nine rounded outlines 4 px wide,
            /// each inset one more pixel and fading as it moves inward, then a solid light-blue
            /// outline with a white one just inside it. subHeight is 0, so it leaves every
            /// rectangle's height unchanged.
            /// </summary>
            private void DrawBackground(Graphics g)
            {
                int angle = 20;
                int height = Height;
                int width = Width;
                int subHeight = 0;
                Color color = Color.LightBlue;
                Color white = Color.White;
                Color background = Color.FromArgb(150, Color.GhostWhite);
                Brush brush = new Pen(background).Brush;
                g.FillRectangle(brush, this.ClientRectangle);
                int ring, alpha;
                Pen pen; Rectangle rect;
                for (ring = 1; ring < 10; ring++)
                {
                    // alpha = 80 - 8*ring: ring 1 gives 72, ring 5 gives 40 and ring 9 gives 8, so
                    // the outermost ring is the strongest.
                    alpha = 80 - (ring * 8);
                    pen = new Pen(Color.FromArgb(alpha, color));
                    pen.Width = 4;
                    // Each ring starts ring px in from the top-left and is 3*ring px narrower and
                    // shorter. For a 200x100 overlay, ring 1 is (1,1,197,97) and ring 9 is
                    // (9,9,173,73).
                    rect = new Rectangle(ring, ring, width - (3 * ring), (height - (3 * ring) - subHeight));
                    g.DrawPath(pen, CreateRoundedPath(rect, 20));
                }
                // A 1 px outline in full light blue, then a white outline one pixel inside it,
                // both with 20 px corners.
                Rectangle rectangle2 = new Rectangle(0, 0, width - 2, (height - 2) - subHeight);
                g.DrawPath(new Pen(color), CreateRoundedPath(rectangle2, (float)angle));
                Rectangle rect2 = new Rectangle(1, 1, width - 4, (height - 4) - subHeight);
                g.DrawPath(new Pen(white), CreateRoundedPath(rect2, (float)angle));
            }
        }

        /// <summary>
        /// Pending requests. EnqueueLoad inserts at index 0 and ProcessQueue takes the last item,
        /// so requests run in arrival order. The list is also the lock object that guards queue
        /// changes and thread start-up.
        /// </summary>
        List<LoadRequest> _queue;
        /// <summary>
        /// True while a worker is processing. EnqueueLoad and ProcessQueue set it under the queue
        /// lock; ProcessQueue and FinishLoading clear it.
        /// </summary>
        bool _isLoading;
        /// <summary>
        /// The worker running ProcessQueue, or null when idle. ProcessQueue clears it when the
        /// queue runs dry, and FinishLoading clears it after ending the thread.
        /// </summary>
        Thread _loadThread;
        /// <summary>The native id of the load thread, which TerminateThread needs; 0 until the thread has started.</summary>
        int _loadThreadId;
        /// <summary>
        /// Request handler chains: BeforeLoad runs on the caller's thread inside EnqueueLoad,
        /// AfterLoad runs on the worker while the stage is locked, and LoadFinished runs on the
        /// stage's UI thread after the stage is unlocked.
        /// </summary>
        LoadRequestHandler _beforeLoad;
        LoadRequestHandler _afterLoad;
        LoadRequestHandler _loadFinished;
        /// <summary>
        /// Raised only through FinishLoading, with the reason loading stopped; it is not raised
        /// when the queue simply runs dry.
        /// </summary>
        LoadCompletedHandler _loadCompleted;
        /// <summary>
        /// Control whose UI thread receives the marshalled UI steps and whose children are locked
        /// and covered by the overlay. When it is null, no UI steps run and the marshalled
        /// LoadFinished and LoadCompleted chains are skipped.
        /// </summary>
        Control _stage;

        /// <summary>
        /// Designer-set options: whether the overlay is shown, its size, whether the stage's
        /// children are disabled during a load, and whether the overlay offers a cancel button.
        /// </summary>
        bool _showControl;
        Size _size;
        bool _lockStage;
        bool _cancelable;
        /// <summary>
        /// The current overlay, or null when none is shown.
        /// </summary>
        LoadingOverlay _overlay;
        /// <summary>
        /// The Enabled flag each stage child had before LockControls disabled it; null when nothing
        /// is locked.
        /// </summary>
        Dictionary<Control, bool> _enabledStates;
        /// <summary>
        /// The last text passed to SetStatusText, applied to the overlay's label by
        /// ApplyStatusText.
        /// </summary>
        string _statusText;

        /// <summary>
        /// Native calls FinishLoading uses to end the worker by its OS thread id when the caller
        /// asks not to use Thread.Abort.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "TerminateThread", CharSet = CharSet.Auto)]
        private static extern int TerminateThread(IntPtr thandle, uint exitCode);
        [DllImport("kernel32.dll")]
        private static extern IntPtr OpenThread(int access, bool inheritHandle, int threadId);
        [DllImport("kernel32.dll")]
        private static extern bool CloseHandle(IntPtr handle);

        /// <summary>
        /// Both constructors set the same defaults: overlay shown at 200x100, stage locked, no
        /// cancel button, and empty status text.
        /// </summary>
        public StageLoader()
        {
            _queue = new List<LoadRequest>();
            _showControl = true;
            _size = new Size(200, 100);
            _lockStage = true;
            _statusText = string.Empty;
        }
        /// <summary>
        /// Also registers with the container, so disposing the container disposes this loader.
        /// </summary>
        public StageLoader(IContainer container)
        {
            _queue = new List<LoadRequest>();
            _showControl = true;
            _size = new Size(200, 100);
            _lockStage = true;
            _statusText = string.Empty;
            container.Add(this);
        }
        /// <summary>
        /// The finalizer takes only the Dispose(false) path: it ends any load through FinishLoading
        /// but skips container removal and the Disposed event.
        /// </summary>
        ~StageLoader()
        {
            this.Dispose(false);
        }
        [Browsable(false)]
        public bool IsLoading
        {
            get
            {
                return this._isLoading;
            }
        }
        /// <summary>
        /// Adds a handler without a lock. It reads the current chain, builds the combined delegate,
        /// and swaps it in with CompareExchange only if the field still holds the chain it read. If
        /// another thread changed the field in between, the loop retries with the newer chain, so
        /// no concurrent change is lost. The other Add and Remove methods follow the same pattern.
        /// </summary>
        public void AddBeforeLoad(LoadRequestHandler value)
        {
            LoadRequestHandler handler2;
            LoadRequestHandler oldandler = this._beforeLoad;
            do
            {
                handler2 = oldandler;
                LoadRequestHandler handler3 = (LoadRequestHandler)System.Delegate.Combine(handler2, value);
                oldandler = System.Threading.Interlocked.CompareExchange(ref this._beforeLoad, handler3, handler2);
            }
            while (oldandler != handler2);
        }
        /// <summary>
        /// Uses the same compare-and-swap loop with Delegate.Remove; removing a handler that is not
        /// attached leaves the chain unchanged.
        /// </summary>
        public void RemoveBeforeLoad(LoadRequestHandler value)
        {
            LoadRequestHandler handler2;
            LoadRequestHandler oldandler = this._beforeLoad;
            do
            {
                handler2 = oldandler;
                LoadRequestHandler handler3 = (LoadRequestHandler)System.Delegate.Remove(handler2, value);
                oldandler = System.Threading.Interlocked.CompareExchange(ref this._beforeLoad, handler3, handler2);
            }
            while (oldandler != handler2);
        }
        /// <summary>
        /// Invokes the BeforeLoad chain directly on the calling thread. A handler exception is not
        /// rethrown: the request is marked unsuccessful with the exception's message, and handlers
        /// later in the chain do not run for that request.
        /// </summary>
        protected void RaiseBeforeLoad(ref LoadRequest loaderObject)
        {
            if (this._beforeLoad != null)
                try
                {
                    _beforeLoad(ref loaderObject);
                }
                catch (System.Exception ex)
                {
                    loaderObject.SetIsSuccessful(false);
                    loaderObject.SetErrorMessage(ex.Message);
                }
        }
        public void AddAfterLoad(LoadRequestHandler value)
        {
            LoadRequestHandler handler2;
            LoadRequestHandler oldandler = this._afterLoad;
            do
            {
                handler2 = oldandler;
                LoadRequestHandler handler3 = (LoadRequestHandler)System.Delegate.Combine(handler2, value);
                oldandler = System.Threading.Interlocked.CompareExchange(ref this._afterLoad, handler3, handler2);
            }
            while (oldandler != handler2);
        }
        public void RemoveAfterLoad(LoadRequestHandler value)
        {
            LoadRequestHandler handler2;
            LoadRequestHandler oldandler = this._afterLoad;
            do
            {
                handler2 = oldandler;
                LoadRequestHandler handler3 = (LoadRequestHandler)System.Delegate.Remove(handler2, value);
                oldandler = System.Threading.Interlocked.CompareExchange(ref this._afterLoad, handler3, handler2);
            }
            while (oldandler != handler2);
        }
        /// <summary>
        /// Runs the AfterLoad chain on the worker, the only handlers called while the stage is
        /// locked and the overlay is shown. Failures are recorded on the request as in
        /// RaiseBeforeLoad, so ProcessQueue moves on to the next request.
        /// </summary>
        protected void RaiseAfterLoad(ref LoadRequest loaderObject)
        {
            if (this._afterLoad != null)
                try
                {
                    this._afterLoad(ref loaderObject);
                }
                catch (System.Exception ex)
                {
                    loaderObject.SetIsSuccessful(false);
                    loaderObject.SetErrorMessage(ex.Message);
                }
        }

        public void AddLoadFinished(LoadRequestHandler value)
        {
            LoadRequestHandler handler2;
            LoadRequestHandler oldandler = this._loadFinished;
            do
            {
                handler2 = oldandler;
                LoadRequestHandler handler3 = (LoadRequestHandler)System.Delegate.Combine(handler2, value);
                oldandler = System.Threading.Interlocked.CompareExchange(ref this._loadFinished, handler3, handler2);
            }
            while (oldandler != handler2);
        }
        public void RemoveLoadFinished(LoadRequestHandler value)
        {
            LoadRequestHandler handler2;
            LoadRequestHandler oldandler = this._loadFinished;
            do
            {
                handler2 = oldandler;
                LoadRequestHandler handler3 = (LoadRequestHandler)System.Delegate.Remove(handler2, value);
                oldandler = System.Threading.Interlocked.CompareExchange(ref this._loadFinished, handler3, handler2);
            }
            while (oldandler != handler2);

        }
        /// <summary>
        /// With UseCtrlInvoke, the chain runs on the stage's UI thread and the caller blocks in
        /// EndInvoke until it returns; with no stage, nothing is raised. Through BeginInvoke, the
        /// ref argument travels in an object array. Unlike the Before and After raisers, this
        /// method lets handler exceptions reach its caller.
        /// </summary>
        protected void RaiseLoadFinished(ref LoadRequest loaderObject, bool UseCtrlInvoke)
        {
            if (this._loadFinished != null)
                if (UseCtrlInvoke)
                {
                    if (this._stage != null)
                    {
                        IAsyncResult ar = this._stage.BeginInvoke(new LoadRequestHandler(_loadFinished), new object[] { loaderObject });
                        this._stage.EndInvoke(ar);
                    }
                }
                else
                    _loadFinished(ref loaderObject);
        }

        public void AddLoadCompleted(LoadCompletedHandler value)
        {
            LoadCompletedHandler handler2;
            LoadCompletedHandler oldandler = this._loadCompleted;
            do
            {
                handler2 = oldandler;
                LoadCompletedHandler handler3 = (LoadCompletedHandler)System.Delegate.Combine(handler2, value);
                oldandler = System.Threading.Interlocked.CompareExchange(ref this._loadCompleted, handler3, handler2);
            }
            while (oldandler != handler2);
        }
        public void RemoveLoadCompleted(LoadCompletedHandler value)
        {
            LoadCompletedHandler handler2;
            LoadCompletedHandler oldandler = this._loadCompleted;
            do
            {
                handler2 = oldandler;
                LoadCompletedHandler handler3 = (LoadCompletedHandler)System.Delegate.Remove(handler2, value);
                oldandler = System.Threading.Interlocked.CompareExchange(ref this._loadCompleted, handler3, handler2);
            }
            while (oldandler != handler2);
        }
        /// <summary>
        /// Follows the same rule as RaiseLoadFinished: UseCtrlInvoke sends the chain to the stage's
        /// UI thread and waits, skipping it when there is no stage; otherwise the chain runs on the
        /// current thread.
        /// </summary>
        protected void RaiseLoadCompleted(LoadCompletedEventArgs loadComplete, bool UseCtrlInvoke)
        {
            if (this._loadCompleted != null)
                if (UseCtrlInvoke)
                {
                    if (this._stage != null)
                    {
                        IAsyncResult ar = this._stage.BeginInvoke(new LoadCompletedHandler(_loadCompleted), new object[] { loadComplete });
                        this._stage.EndInvoke(ar);
                    }
                }
                else
                    _loadCompleted(loadComplete);
        }

        /// <summary>
        /// 异步舞台；AsynStage
        /// </summary>
        [Description("异步舞台")]
        [DisplayName("AsynStage")]
        [DefaultValue(null)]
        public Control Stage
        {
            get
            {
                return this._stage;
            }
            // The value is stored as given. Every later UI step reads this field again, so
            // changing it during a load sends the remaining steps to the new control.
            set
            {
                this._stage = value;
            }
        }
        [DefaultValue(true)]
        [DisplayName("ShowControl")]
        [Description("运行时加载控件")]
        public bool ShowControl
        {
            get
            {
                return this._showControl;
            }
            set
            {
                this._showControl = value;
            }
        }
        [DisplayName("Size")]
        [Description("加载控件的尺寸")]
        [DefaultValue(typeof(Size), "200, 100")]
        public Size Size
        {
            get
            {
                return this._size;
            }
            set
            {
                this._size = value;
            }
        }
        [Description("锁定舞台")]
        [DisplayName("LockStage")]
        [DefaultValue(true)]
        public bool LockStage
        {
            get
            {
                return this._lockStage;
            }
            set
            {
                this._lockStage = value;
            }
        }
        [Description("可否终止线程")]
        [DisplayName("CancleAble")]
        [DefaultValue(false)]
        public bool Cancelable
        {
            get
            {
                return this._cancelable;
            }
            set
            {
                this._cancelable = value;
            }
        }
        /// <summary>
        /// Worker-thread body. It first records its OS thread id for the TerminateThread path in
        /// FinishLoading. Each pass takes the oldest request under the lock. When none is left, it
        /// clears the loading flag and the thread field and exits while still holding the lock. An
        /// EnqueueLoad racing with that exit either adds its request before the count check, so
        /// this loop takes it, or sees the flag cleared and starts a new worker.
        /// </summary>
        private void ProcessQueue()
        {
            this._loadThreadId = AppDomain.GetCurrentThreadId();
            while (true)
            {
                LoadRequest loaderObject;
                lock (this._queue)
                {
                    if (this._queue.Count == 0)
                    {
                        this._isLoading = false;
                        this._loadThread = null;
                        break;
                    }
                    this._isLoading = true;
                    // Insertion is at index 0, so the last element is the oldest request: after
                    // enqueueing A and then B, the list is [B, A] and A is taken first.
                    loaderObject = this._queue[this._queue.Count - 1];
                    this._queue.Remove(loaderObject);
                }
                try
                {
                    //锁定控件
                    if (this._stage != null)
                    {
                        // Each UI step is marshalled to the stage's thread and awaited with
                        // EndInvoke, so the children are disabled and the overlay is up before
                        // AfterLoad starts. LockControls runs before ShowOverlay, so the new
                        // overlay is not among the controls it disables. Failures in these steps
                        // are swallowed, and the request is still processed.
                        IAsyncResult ar = this._stage.BeginInvoke(new SimpleAction(this.LockControls));
                        this._stage.EndInvoke(ar);
                        IAsyncResult ar2 = this._stage.BeginInvoke(new SimpleAction(this.ShowOverlay));
                        this._stage.EndInvoke(ar2);
                    }
                }
                catch
                { }
                // Runs the request's work on this worker thread. A handler exception is recorded
                // on the request instead of ending the loop.
                this.RaiseAfterLoad(ref loaderObject);
                try
                {
                    if (this._stage != null)
                    {
                        // The UI changes are undone before LoadFinished, so LoadFinished handlers
                        // see the stage enabled and the overlay gone.
                        IAsyncResult ar = this._stage.BeginInvoke(new SimpleAction(this.RestoreControls));
                        this._stage.EndInvoke(ar);
                        IAsyncResult ar2 = this._stage.BeginInvoke(new SimpleAction(this.RemoveOverlay));
                        this._stage.EndInvoke(ar2);
                    }
                }
                catch
                { }
                try
                {
                    // Exceptions from LoadFinished handlers are swallowed, so one failing request
                    // does not stop the queue.
                    RaiseLoadFinished(ref loaderObject, true);//在舞台中加载窗体
                }
                catch { }
                loaderObject = null;
            }
        }
        /// <summary>
        /// Runs on the stage's UI thread and replaces any overlay still on the stage with a new one
        /// sized to Size and centred. For an 800x600 stage and a 200x100 overlay, it lands at Left
        /// 300, Top 250. BringToFront keeps it above the other children. The new overlay starts
        /// with its built-in label text; text from earlier SetStatusText calls is not reapplied to
        /// it.
        /// </summary>
        private void ShowOverlay()
        {
            if (this._stage != null && this._showControl)
            {
                if (this._overlay != null &&
                        this._stage.Controls.Contains(_overlay))
                {
                    this.RemoveOverlay();
                }
                _overlay = new LoadingOverlay();
                _overlay.Name = System.Guid.NewGuid().ToString();
                _overlay.Size = _size;
                _overlay.CancelButtonVisible = this._cancelable;
                _overlay.Cancel += OnOverlayCancel;
                this._stage.Controls.Add(_overlay);
                _overlay.Left = (this._stage.Width - _overlay.Width) / 2;
                _overlay.Top = (this._stage.Height - _overlay.Height) / 2;
                _overlay.BringToFront();
                _overlay.StartAnimation();
            }
            Application.DoEvents();
        }
        /// <summary>
        /// Detaches the overlay if it is still a child of the stage, stops its animation thread and
        /// disposes it. The null field then tells ShowOverlay, LockControls and ApplyStatusText
        /// that no overlay exists.
        /// </summary>
        private void RemoveOverlay()
        {
            if (this._stage != null &&
                _overlay != null)
            {
                if (this._stage.Controls.Contains(_overlay))
                {
                    this._stage.Controls.Remove(_overlay);
                }
                _overlay.StopAnimation();
                _overlay.Dispose();
                _overlay = null;
            }
            Application.DoEvents();
        }
        /// <summary>
        /// Disables each direct child of the stage except the overlay, saving its Enabled flag
        /// first. RestoreControls runs first so any leftover dictionary is applied and dropped;
        /// otherwise Dictionary.Add would throw on a control already recorded. The overlay is
        /// recognised by Name, so when no overlay exists the name to skip is empty and children
        /// with an empty Name stay enabled.
        /// </summary>
        private void LockControls()
        {
            if (this._stage == null ||
                !this._lockStage)
                return;
            this.RestoreControls();
            string al = string.Empty;
            if (_overlay != null)
                al = _overlay.Name;
            foreach (Control ctrl in this._stage.Controls)
            {
                if (ctrl.Name != al)
                {
                    if (this._enabledStates == null)
                        this._enabledStates = new Dictionary<Control, bool>();
                    _enabledStates.Add(ctrl, ctrl.Enabled);
                    ctrl.Enabled = false;
                }
            }
        }
        /// <summary>
        /// Puts back the saved Enabled flags, skipping controls disposed in the meantime, then
        /// drops the dictionary so the next LockControls starts fresh. It returns at once when
        /// nothing was locked, so repeated calls have no effect.
        /// </summary>
        private void RestoreControls()
        {
            if (this._enabledStates == null)
                return;
            foreach (Control ctrl in _enabledStates.Keys)
            {
                if (ctrl != null && !ctrl.IsDisposed)
                {
                    ctrl.Enabled = this._enabledStates[ctrl];
                }
            }
            _enabledStates.Clear();
            _enabledStates = null;
        }
        /// <summary>
        /// Pushes the stored text to the label through the overlay's own Text. With no overlay, the
        /// text is only kept in the field.
        /// </summary>
        private void ApplyStatusText()
        {
            if (_overlay != null)
                _overlay.Text = this._statusText;//更改文字
        }
        /// <summary>
        /// Common exit for every way loading stops. When ischange is true, the UI cleanup and
        /// LoadCompleted are marshalled to the stage and awaited; otherwise both run on the current
        /// thread, which should be the stage's UI thread. isInvoke decides whether LoadCompleted is
        /// raised with reason st. The queue is left untouched, so remaining requests run on the
        /// worker the next EnqueueLoad starts.
        /// </summary>
        private void FinishLoading(bool ischange, StopReason st, bool isInvoke, bool isAbortThread)
        {
            if (ischange)
            {
                if (this._stage != null)
                {
                    IAsyncResult ar = this._stage.BeginInvoke(new SimpleAction(this.RestoreControls));
                    this._stage.EndInvoke(ar);
                    IAsyncResult ar2 = this._stage.BeginInvoke(new SimpleAction(this.RemoveOverlay));
                    this._stage.EndInvoke(ar2);
                }
            }
            else
            {
                this.RestoreControls();
                this.RemoveOverlay();
            }
            if (isInvoke)
                this.RaiseLoadCompleted(new LoadCompletedEventArgs(st), ischange);
            // Cleared before the worker is ended. The thread field is set to null in the finally
            // block whether or not ending the thread threw.
            this._isLoading = false;
            if (this._loadThread != null)
                try
                {
                    // Thread.Abort raises ThreadAbortException in the worker, which the worker's
                    // empty catch blocks cannot absorb. TerminateThread ends the thread at once,
                    // without running its catch or finally blocks.
                    if (isAbortThread)
                        _loadThread.Abort();
                    else
                    {
                        // 1 is THREAD_TERMINATE, the access TerminateThread needs on the handle.
                        IntPtr handle = StageLoader.OpenThread(1, false, _loadThreadId);
                        StageLoader.TerminateThread(handle, 0);
                        StageLoader.CloseHandle(handle);
                    }
                }
                catch
                { }
                finally
                {
                    _loadThread = null;
                }
        }
        /// <summary>
        /// 用添加之-后添加队列，所加载的东西能得到修正
        /// </summary>
        /// <param name="value"></param>
        public void EnqueueLoad(LoadRequest value)
        {
            // BeforeLoad runs on the caller's thread, outside the lock, before the request is
            // queued. Because the request is passed by ref, a handler may replace it, and the
            // replacement is what gets queued. A request whose BeforeLoad failed is still queued,
            // carrying its failure flag.
            this.RaiseBeforeLoad(ref value);
            lock (this._queue)
            {
                this._queue.Insert(0, value);
                if (!this._isLoading)
                {//在开始启动刚才的线程之间，把跳出线程停止所作的更改效果除去；更改panel；
                    // Before a new worker starts, any UI lock or overlay left by a stopped run is
                    // undone and any recorded thread is aborted, without raising LoadCompleted.
                    FinishLoading(false, StopReason.None, false, true);
                    // Set under the lock before the thread starts, so a concurrent EnqueueLoad
                    // only queues its request instead of starting a second worker. The thread id
                    // stays 0 until the new worker records its own in ProcessQueue.
                    this._isLoading = true;
                    this._loadThreadId = 0;
                    this._loadThread = new Thread(new ThreadStart(ProcessQueue));//开启线程加载
                    this._loadThread.Start();
                }
            }
        }
        /// <summary>
        /// 加载队列加载完毕了
        /// </summary>
        public void ShutdownLoading()
        {
            // Marshals the cleanup and a LoadCompleted with reason Stopped to the stage and waits
            // for them, so it can be called from a thread other than the stage's, then aborts the
            // worker.
            FinishLoading(true, StopReason.Stopped, true, true);
        }
        /// <summary>
        /// 队列加载暂停
        /// </summary>
        public void AbortLoading()
        {
            // Does the same as ShutdownLoading, but runs the cleanup and LoadCompleted on the
            // current thread, so it belongs on the stage's UI thread.
            FinishLoading(false, StopReason.Stopped, true, true);
        }
        /// <summary>
        /// Stores the text and shows it on the current overlay. With isInvoke, the update is
        /// marshalled to the stage and awaited, which suits callers on the worker, and failures
        /// there are swallowed. Without it, the label is changed on the current thread.
        /// </summary>
        public void SetStatusText(bool isInvoke, string text)
        {
            _statusText = text;
            //更改文字
            if (isInvoke)
            {
                try
                {
                    if (this._stage != null)
                    {
                        IAsyncResult ar = this._stage.BeginInvoke(new SimpleAction(ApplyStatusText));
                        this._stage.EndInvoke(ar);
                    }
                }
                catch { }
            }
            else
                ApplyStatusText();
        }
        /// <summary>
        /// 停止
        /// </summary>
        public void Stop()
        {
            //停止
            FinishLoading(false, StopReason.Stopped, true, false);
        }

        /// <summary>
        /// This property is required by the .NET framework in order to
        /// host this component on the designer surface.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [Browsable(false)]
        public ISite Site
        {
            get
            {
                return this._site;
            }
            // Reacts only when the site actually changes. When the loader is placed on a design
            // surface, the setter asks IReferenceService for Control references and takes the
            // first one as the stage, replacing any stage set before. With no service or no
            // references, the stage is left as it was.
            set
            {
                if (this._site != value)
                {
                    this._site = value;
                    if (this._site != null)
                    {
                        IReferenceService r = (IReferenceService)this._site.GetService(typeof(IReferenceService));
                        if (r != null)
                        {
                            object[] services = r.GetReferences(typeof(Control));
                            if (services != null && services.Length > 0)
                            {
                                _stage = services[0] as Control;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Private state data for this component.
        /// </summary>
        ISite _site;
        /// <summary>
        /// This delegate instance is invoked by our <see cref="Dispose()"/>
        /// method.</summary>
        EventHandlerList _events;
        /// <summary>
        /// Protected accessor for <see cref="_events"/>.  Returns a
        /// members existing <see cref="EventHandlerList"/> object.
        /// </summary>
        protected EventHandlerList GetEventHandlers()
        {
            // The list is created on first use, so a loader with no Disposed handlers never
            // allocates it.
            if (_events == null)
                _events = new EventHandlerList();
            return _events;
        }
        /// <summary>
        /// Attach this delegate to events to release resources when the
        /// component is disposed.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [Browsable(false)]
        public event System.EventHandler Disposed
        {
            add
            {
                GetEventHandlers().AddHandler(DisposedEventKey, value);
            }
            remove
            {
                GetEventHandlers().RemoveHandler(DisposedEventKey, value);
            }
        }
        /// <summary>
        /// Shared key that identifies the Disposed handlers inside each instance's
        /// EventHandlerList.
        /// </summary>
        private static readonly object DisposedEventKey = new object();
        /// <summary>
        /// Call this method to dispose this class explicitly.
        /// </summary>
        /// <remarks>
        /// Notice that this method is not declared to be virtual.  This is the
        /// correct implementation to allow System.ComponentModel.Component
        /// derived types to be re-disposed.</remarks>
        public void Dispose()
        {
            // SuppressFinalize keeps the finalizer from running the cleanup a second time.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Every call, from Dispose or from the finalizer, first ends loading on the current thread
        /// without raising LoadCompleted and aborts the worker. Only the explicit path then removes
        /// the loader from its container and raises Disposed, while holding a lock on the instance.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            this.FinishLoading(false, StopReason.None, false, true);
            if (disposing)
                lock (this)
                {
                    if (this._site != null && this._site.Container != null)
                    {
                        this._site.Container.Remove(this);
                    }
                    if (this._events != null)
                    {
                        // The handlers are looked up by the shared key, and the combined delegate
                        // runs only if at least one handler is attached.
                        EventHandler DisposeEvent = (EventHandler)_events[DisposedEventKey];
                        if (DisposeEvent != null)
                            DisposeEvent(this, EventArgs.Empty);
                    }
                }
        }

        /// <summary>
        /// Runs on the stage's UI thread from the overlay's button click, so the cleanup and a
        /// LoadCompleted with reason Canceled are done directly before the worker is aborted.
        /// </summary>
        private void OnOverlayCancel(object sender, EventArgs e)
        {
            FinishLoading(false, StopReason.Canceled, true, true);
        }
    }
}
