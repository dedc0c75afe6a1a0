/*
 * Hosts one borderless, topmost preview window per animation name, each showing an embedded
 * browser page with a title strip, an optional action row and a drag grip for resizing.
 * GetOrCreatePane builds a pane on first request, picking its page address, title, size and extras
 * by name, caches it in the static PaneInstances map, records a usage event on every call and
 * marks the pane as current. HideCurrentPane and GetCurrentPane then work through that current
 * key. Hiding a pane, whether on losing focus or by clicking the title, always hands activation
 * back to the current animation's application.
 */
using App.Animation.Shared;
using App.Layout;
using ButtonControls2;
using Layout;
using NativeAccessibility;
using PowerPointTools2;
using SyvoMex;
using SyvoMex.PAHelperTool;
using RemoteConfig;
using Resources3;
using SlideAnimation;
using Telemetry.Usage;
using WebBrowserHost;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TaskPaneHost
{
    internal class TaskPaneForm : Form
    {
        /// <summary>
        /// Cache of panes keyed by the exact name passed to GetOrCreatePane. The dictionary uses
        /// the default case-sensitive comparer, while the name checks in GetOrCreatePane ignore
        /// case, so names that differ only in case get separate entries.
        /// </summary>
        public static Dictionary<string, TaskPaneForm> PaneInstances = new Dictionary<string, TaskPaneForm>();

        /// <summary>
        /// The key this instance was stored under; the click handlers compare it with animation
        /// names to decide what to do.
        /// </summary>
        private string paneKey;
        /// <summary>
        /// Shared by all panes: the name from the latest GetOrCreatePane call. It is never cleared,
        /// not even on hide.
        /// </summary>
        private static string currentKey;

        public string GetPaneKey()
        {
            return paneKey;
        }

        public void SetPaneKey(string value)
        {
            paneKey = value;
        }

        public static string GetCurrentKey()
        {
            return currentKey;
        }

        public static void SetCurrentKey(string value)
        {
            currentKey = value;
        }

        /// <summary>
        /// Hides the pane for the current key, if one exists, and reactivates the application. The
        /// current key stays set, so GetCurrentPane still returns the hidden pane afterwards.
        /// </summary>
        public static void HideCurrentPane()
        {
            if (GetCurrentPane() != null)
            {
                GetCurrentPane().Hide();
                AnimationStore.CurrentAnimation.Application.Activate();
            }
        }
        /// <summary>
        /// Returning true lets the pane appear without taking focus from the window behind it.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get
            {
                return true;
            }
        }
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                // Composited painting draws all child controls in one double-buffered pass, which
                // reduces flicker when the browser and layout panels repaint together.
                createParams.ExStyle |= 0x02000000; // WS_EX_COMPOSITED
                return createParams;
            }
        }
        /// <summary>
        /// Returns null when no key has been set yet or the key has no cached pane; callers must
        /// check for null.
        /// </summary>
        public static TaskPaneForm GetCurrentPane()
        {
            if (!string.IsNullOrEmpty(GetCurrentKey()) && PaneInstances.ContainsKey(GetCurrentKey()))
            {
                return PaneInstances[GetCurrentKey()];
            }

            return null;
        }

        /// <summary>
        /// Returns null for a null or empty name without touching the cache or the current key.
        /// Names that match no branch still get a pane with the default page, default title, a
        /// 700x308 size and no action row.
        /// </summary>
        public static TaskPaneForm GetOrCreatePane(string strAnimName)
        {
            if (string.IsNullOrEmpty(strAnimName))
            {
                return null;
            }
            if (!PaneInstances.ContainsKey(strAnimName))
            {
                string url = SettingsLoader.GetSuffixLabel();
                string title = StringTable.GetString2(253986);
                Bitmap bgimg = null;
                // Size and minimum size default to 700x308 logical pixels, scaled for DPI; several
                // branches below replace both.
                Size size = GeometryHelper.ScaleSizeToDpi(new Size(700, 308));
                Size minSize = GeometryHelper.ScaleSizeToDpi(new Size(700, 308));

                // Only the Draw branch sets this; the constructor removes the action row for every
                // other pane.
                bool hasBtn = false;
                if (string.Compare(strAnimName, AnimationName.FromToWheel, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    url = SettingsLoader.HtmlPathSVGTemplate(StringTable.GetString2(57762), StringTable.GetString2(128018), "");
                    title = StringTable.GetString2(254002);
                }
                else if (string.Compare(strAnimName, AnimationName.FromToWheelHorz, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    url = SettingsLoader.HtmlPathSVGTemplate(StringTable.GetString2(153470), StringTable.GetString2(128018), "");
                    title = StringTable.GetString2(254018);
                }
                else if (string.Compare(strAnimName, AnimationName.FromToWheel2, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    url = SettingsLoader.HtmlPathSVGTemplate(StringTable.GetString2(242180), StringTable.GetString2(128018), "");
                    title = StringTable.GetString2(254034);
                }
                else if (string.Compare(strAnimName, AnimationName.FromToWheelHorz2, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    url = SettingsLoader.HtmlPathSVGTemplate("", StringTable.GetString2(128018), "");
                }
                else if (string.Compare(strAnimName, AnimationName.FromToWip, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    url = SettingsLoader.HtmlPathSVGTemplate("", StringTable.GetString2(128018), "");
                }

                else if (string.Compare(strAnimName, AnimationName.FromToWipe, StringComparison.OrdinalIgnoreCase) == 0 ||
                    string.Compare(strAnimName, AnimationName.FromToWipe2, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    url = SettingsLoader.HtmlPathSVGTemplate("", StringTable.GetString2(165820), StringTable.GetString2(57756));
                    title = StringTable.GetString2(254050);
                    size = GeometryHelper.ScaleSizeToDpi(new Size(396, 763));
                    minSize = GeometryHelper.ScaleSizeToDpi(new Size(size.Width, 308));
                }
                else if (string.Compare(strAnimName, AnimationName.BlindsHorizontal, StringComparison.OrdinalIgnoreCase) == 0 ||
                    string.Compare(strAnimName, AnimationName.BlindsVertical, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    url = SettingsLoader.HtmlBaseEffectTemplate(StringTable.GetString2(95536), StringTable.GetString2(57762), StringTable.GetString2(57756));
                    title = StringTable.GetString2(254184);
                    size = GeometryHelper.ScaleSizeToDpi(new Size(396, 763));
                    minSize = GeometryHelper.ScaleSizeToDpi(new Size(size.Width, 308));
                }
                else if (string.Compare(strAnimName, AnimationName.BarnDoorLeft, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    url = SettingsLoader.BuildFullText(StringTable.GetString2(57762), StringTable.GetString2(57762), "", "");
                    title = StringTable.GetString2(254210);
                    size = GeometryHelper.ScaleSizeToDpi(new Size(380, 563));
                    minSize = GeometryHelper.ScaleSizeToDpi(new Size(size.Width, 208));
                }
                else if (string.Compare(strAnimName, AppearName.RotateCenterZoom, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    url = SettingsLoader.BuildConditionalText(StringTable.GetString2(57762), "");
                    title = StringTable.GetString2(254232);
                    size = GeometryHelper.ScaleSizeToDpi(new Size(380, 763));
                    minSize = GeometryHelper.ScaleSizeToDpi(new Size(size.Width, 208));
                }
                else if (string.Compare(strAnimName, AnimationName.Line, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    url = SettingsLoader.GetEmptyText();
                    title = StringTable.GetString2(145512);
                    size = GeometryHelper.ScaleSizeToDpi(new Size(700, 308));
                    minSize = GeometryHelper.ScaleSizeToDpi(new Size(size.Width, 308));
                }
                else if (string.Compare(strAnimName, AnimationName.Draw, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    url = SettingsLoader.GetDefaultText();
                    title = StringTable.GetString2(254254);
                    size = GeometryHelper.ScaleSizeToDpi(new Size(700, 342));
                    minSize = GeometryHelper.ScaleSizeToDpi(new Size(size.Width, 342));
                    // Draw is the only branch that loads a replacement image, which is later
                    // placed on the title strip's left icon.
                    bgimg = global::ImageResources.ImageResources2.LoadBitmap22();
                    hasBtn = true;
                }
                // The constructor applies its own 700x308 sizes; MinimumSize and Size are set
                // after construction so the per-name values win. MinimumSize is set first so the
                // following Size assignment is not clamped by the constructor's larger minimum,
                // e.g. the 380x563 BarnDoorLeft size against the 700x308 default.
                TaskPaneForm previewForm = new TaskPaneForm(url, hasBtn);
                previewForm.SetPaneKey(strAnimName);
                previewForm.MinimumSize = minSize;
                previewForm.Size = size;
                previewForm.linkLabel.Text = title;
                if (bgimg != null)
                {
                    previewForm.pictureBoxClose.BackgroundImage = bgimg;
                }

                PaneInstances.Add(strAnimName, previewForm);
            }

            // Usage is recorded on every call, including ones that return a cached pane, so each
            // request counts once. Names without a branch here record nothing.
            if (string.Compare(strAnimName, AnimationName.FromToWheel, StringComparison.OrdinalIgnoreCase) == 0)
            {
                UsageTracker.GetInstance().Record(StringTable.GetString2(169580), StringTable.GetString2(254268), StringTable.GetString2(57756), StringTable.GetString2(254278));
            }
            else if (string.Compare(strAnimName, AnimationName.FromToWheelHorz, StringComparison.OrdinalIgnoreCase) == 0)
            {
                UsageTracker.GetInstance().Record(StringTable.GetString2(169580), StringTable.GetString2(254268), StringTable.GetString2(57756), StringTable.GetString2(254300));
            }
            else if (string.Compare(strAnimName, AnimationName.FromToWheel2, StringComparison.OrdinalIgnoreCase) == 0)
            {
                UsageTracker.GetInstance().Record(StringTable.GetString2(169580), StringTable.GetString2(254268), StringTable.GetString2(57756), StringTable.GetString2(254322));
            }
            else if (string.Compare(strAnimName, AnimationName.FromToWheelHorz2, StringComparison.OrdinalIgnoreCase) == 0)
            {
                UsageTracker.GetInstance().Record(StringTable.GetString2(169580), StringTable.GetString2(254344), StringTable.GetString2(57756), StringTable.GetString2(254354));
            }
            else if (string.Compare(strAnimName, AnimationName.FromToWip, StringComparison.OrdinalIgnoreCase) == 0)
            {
                UsageTracker.GetInstance().Record(StringTable.GetString2(169580), StringTable.GetString2(254372), StringTable.GetString2(57756), StringTable.GetString2(254382));
            }
            else if (string.Compare(strAnimName, AnimationName.FromToWipe, StringComparison.OrdinalIgnoreCase) == 0 || string.Compare(strAnimName, AnimationName.FromToWipe2, StringComparison.OrdinalIgnoreCase) == 0)
            {
                UsageTracker.GetInstance().Record(StringTable.GetString2(169580), StringTable.GetString2(254404), StringTable.GetString2(57756), StringTable.GetString2(254414));
            }
            else if (string.Compare(strAnimName, AnimationName.BlindsHorizontal, StringComparison.OrdinalIgnoreCase) == 0)
            {
                UsageTracker.GetInstance().Record(StringTable.GetString2(169580), StringTable.GetString2(254428), StringTable.GetString2(57756), StringTable.GetString2(254438));
            }
            else if (string.Compare(strAnimName, AnimationName.BlindsVertical, StringComparison.OrdinalIgnoreCase) == 0)
            {
                UsageTracker.GetInstance().Record(StringTable.GetString2(169580), StringTable.GetString2(254462), StringTable.GetString2(57756), StringTable.GetString2(254472));
            }
            else if (string.Compare(strAnimName, AnimationName.BarnDoorLeft, StringComparison.OrdinalIgnoreCase) == 0)
            {
                UsageTracker.GetInstance().Record(StringTable.GetString2(169580), StringTable.GetString2(254500), StringTable.GetString2(57756), StringTable.GetString2(254510));
            }
            else if (string.Compare(strAnimName, AppearName.RotateCenterZoom, StringComparison.OrdinalIgnoreCase) == 0)
            {
                UsageTracker.GetInstance().Record(StringTable.GetString2(254536), StringTable.GetString2(254544), StringTable.GetString2(57756), StringTable.GetString2(254554));
            }
            else if (string.Compare(strAnimName, AnimationName.Line, StringComparison.OrdinalIgnoreCase) == 0)
            {
                UsageTracker.GetInstance().Record(StringTable.GetString2(63692), StringTable.GetString2(254580), StringTable.GetString2(60540), StringTable.GetString2(254590));
            }
            else if (string.Compare(strAnimName, AnimationName.Draw, StringComparison.OrdinalIgnoreCase) == 0)
            {
                UsageTracker.GetInstance().Record(StringTable.GetString2(63724), StringTable.GetString2(254608), StringTable.GetString2(60540), StringTable.GetString2(254618));
            }

            // Marking the key current after the cache step means HideCurrentPane and
            // GetCurrentPane act on the pane just returned.
            SetCurrentKey(strAnimName);
            return PaneInstances[strAnimName];
        }

        /// <summary>
        /// Private so panes are only made through GetOrCreatePane, which sets the key, sizes and
        /// title and stores the pane in the cache. The url must be absolute or the Uri constructor
        /// throws.
        /// </summary>
        private TaskPaneForm(String url, bool addmoreBtn = false)
        {
            this.Icon = global::ImageResources.ImageResources2.LoadIconResource();

            InitializeComponent();
            // Without the button flag the action row is removed from the layout and hidden, so its
            // auto-sized row collapses and the browser row takes the space.
            if (!addmoreBtn)
            {
                tlpMain.Controls.Remove(pnlBottom);
                pnlBottom.Visible = false;
            }
            TopMost = true;
            loadScreenr.Url = new Uri(url, UriKind.Absolute);

            ObjectForScripting scriptObj = new ObjectForScripting();
            // The browser page gets an ObjectForScripting instance as its script object.
            loadScreenr.ScriptingObject = scriptObj;

            this.MinimumSize = GeometryHelper.ScaleSizeToDpi(new Size(700, 308));
            this.ClientSize = GeometryHelper.ScaleSizeToDpi(new Size(700, 308));
            pnlTitle.Size = GeometryHelper.ScaleSizeToDpi(new Size(700, 30));

            // Reading this.Handle forces the native window to be created here in the constructor.
            // The value at index -26 is read, bit 0x20000 is ORed in, and the result is written
            // back.
            NativeMethods.SetWindowLong(this.Handle, -26,
                NativeMethods.GetWindowLong(this.Handle, -26) | 0x20000);
            this.Load += PreviewForm_Load;


            // StartPosition is Manual, so this far-off location is used as is until a caller moves
            // the pane.
            Location = new Point(10000, 10000);
        }

        void PreviewForm_Load(object sender, EventArgs e)
        {
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

        }
        /// <summary>
        /// Any loss of focus hides the pane, which makes it behave like a popup. Clearing
        /// stopMoveSize ends a resize drag that was in progress, so the grip does not keep resizing
        /// once the pane is shown again.
        /// </summary>
        protected override void OnDeactivate(EventArgs e)
        {
            stopMoveSize = false;
            this.Hide();
            base.OnDeactivate(e);
            AnimationStore.CurrentAnimation.Application.Activate();
        }
        /// <summary>
        /// Clicking the title hides the preview and asks the current animation to show its task
        /// pane for this pane's key, with an empty second argument.
        /// </summary>
        private void linkLabel_Click(object sender, EventArgs e)
        {
            this.Hide();
            AnimationStore.CurrentAnimation.Application.Activate();
            AnimationStore.CurrentAnimation.ShowTaskPane(GetPaneKey(), "");
        }
        /// <summary>
        /// Passes the string unchanged to the browser's NavigateTo.
        /// </summary>
        public void AutoPlay(string strPlay)
        {
            loadScreenr.NavigateTo(strPlay);
        }
        private void pnlBottom_MouseEnter(object sender, EventArgs e)
        {
            pnlBottom.BackColor = Color.FromArgb(0xFC, 0xE4, 0xDC);

        }

        private void pnlBottom_MouseLeave(object sender, EventArgs e)
        {
            pnlBottom.BackColor = Color.White;
        }

        /// <summary>
        /// True between a mouse-down and mouse-up on the resize grip; mouse moves resize the form
        /// only while it is set.
        /// </summary>
        private bool stopMoveSize = false;
        /// <summary>
        /// Screen position the next drag delta is measured from, taken from Cursor.Position rather
        /// than from the control-relative event arguments.
        /// </summary>
        private Point lastMousePoint = Point.Empty;
        private void pictureBoxResize_MouseDown(object sender, MouseEventArgs e)
        {
            stopMoveSize = true;
            lastMousePoint = Cursor.Position;

            lastMousePoint = Cursor.Position;
        }

        /// <summary>
        /// Resizing waits until the cursor has moved at least 5 pixels on one axis from the anchor.
        /// The anchor only moves when a resize is applied, so small moves add up: 3 px and then 3
        /// more gives a 6-pixel delta that widens the form by 6. The new size is applied only if
        /// the check against MinimumSize passes.
        /// </summary>
        private void pictureBoxResize_MouseMove(object sender, MouseEventArgs e)
        {
            if (stopMoveSize)
            {
                Point currentPos = Cursor.Position;
                Size sz = new Size(currentPos.X - lastMousePoint.X, Cursor.Position.Y - lastMousePoint.Y);
                if (Math.Abs(sz.Width) >= 5 || Math.Abs(sz.Height) >= 5)
                {
                    int nWidth = this.Width + sz.Width;
                    int nHeight = this.Height + sz.Height;

                    if (nWidth >= this.MinimumSize.Height || nHeight >= this.MinimumSize.Width)
                    {
                        this.Width = nWidth;
                        this.Height = nHeight;
                        lastMousePoint = Cursor.Position;
                    }
                }
            }
        }

        private void pictureBoxResize_MouseUp(object sender, MouseEventArgs e)
        {
            stopMoveSize = false;
        }

        /// <summary>
        /// Acts only for the Draw pane when shapes are selected, and always on the first selected
        /// shape. It saves the shape's embedded bitmap and its effect string, removes the bitmap,
        /// then refills the shape with a picture using that effect. The button is then disabled;
        /// pnlBottom_VisibleChanged is what enables it again.
        /// </summary>
        private void buttonfrm_Click(object sender, EventArgs e)
        {
            if (GetPaneKey().Equals(AnimationName.Draw, StringComparison.OrdinalIgnoreCase) && PowerPointHelpers.HasSelectedShapes(null))
            {
                UsageTracker.GetInstance().Record(StringTable.GetString2(63724), StringTable.GetString2(254636), StringTable.GetString2(60540), StringTable.GetString2(254646));
                string effect = "";
                Microsoft.Office.Interop.PowerPoint.Shape shape = PowerPointHelpers.CollectSelectedShapes()[0];
                SlideAnimator.GetInstance().TrySaveEmbeddedBitmap(shape, out effect);
                SlideAnimator.GetInstance().RemoveEmbeddedBitmap(shape);
                SlideAnimator.GetInstance().FillShapeWithPicture(shape, false, null, effect, false, false);
                buttonfrm.Enabled = false;
            }
        }

        /// <summary>
        /// Wired to MouseHover in InitializeComponent, so the highlight appears after the hover
        /// delay rather than as soon as the pointer enters.
        /// </summary>
        private void pnlMain_MouseEnter(object sender, EventArgs e)
        {
            pnlMain.BackColor = Color.FromArgb(0xFC, 0xE4, 0xDC);
        }

        private void pnlMain_MouseLeave(object sender, EventArgs e)
        {
            pnlMain.BackColor = Color.White;
        }

        /// <summary>
        /// Wired to the browser's VisibleChanged event, not the bottom panel's, so it runs whenever
        /// the pane is shown or hidden. For Draw it enables the action button only if the first
        /// selected shape has an embedded bitmap. For Line it enables the title link only if that
        /// shape carries the tag. With no selection, both controls keep their previous state.
        /// </summary>
        private void pnlBottom_VisibleChanged(object sender, EventArgs e)
        {
            if (GetPaneKey().Equals(AnimationName.Draw, StringComparison.OrdinalIgnoreCase) && PowerPointHelpers.HasSelectedShapes(null))
            {
                Microsoft.Office.Interop.PowerPoint.Shape shape = PowerPointHelpers.CollectSelectedShapes()[0];
                buttonfrm.Enabled = SlideAnimator.GetInstance().HasEmbeddedBitmap(shape);
            }
            if (GetPaneKey().Equals(AnimationName.Line, StringComparison.OrdinalIgnoreCase) && PowerPointHelpers.HasSelectedShapes(null))
            {
                Microsoft.Office.Interop.PowerPoint.Shape shape = PowerPointHelpers.CollectSelectedShapes()[0];
                linkLabel.Enabled = PowerPointHelpers.ShapeHasTag(shape, StringTable.GetString2(123948));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components = null;
        private BrowserControl loadScreenr;
        private TableLayoutPanel tlpMain;
        private DesignPanel pnlTitle;
        private StatefulButton linkLabel;
        private PictureBox pictureBoxClose;
        private TableLayoutPanel pnlMain;
        private DesignPanel baseUCShadow;
        private TableLayoutPanel tableLayoutPanel4;
        private Panel panelResize;
        private PictureBox pictureBoxResize;
        private TableLayoutPanel pnlBottom;
        private StatefulButton buttonfrm;
        private PictureBox pictureBoxDot;

        /// <summary>
        /// Builds the layout: a bordered panel fills the form and holds a one-column table. Its
        /// rows are the browser, which takes the remaining height, the title strip (icon, title
        /// link and a fixed 30 px column), the auto-sized action row (icon and button), and a fixed
        /// 10-pixel strip whose last 13-pixel column holds the resize grip.
        /// </summary>
        private void InitializeComponent()
        {
            this.baseUCShadow = new App.Layout.DesignPanel();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.loadScreenr = new WebBrowserHost.BrowserControl();
            this.pnlTitle = new App.Layout.DesignPanel();
            this.pnlMain = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBoxClose = new System.Windows.Forms.PictureBox();
            this.linkLabel = new ButtonControls2.StatefulButton();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.panelResize = new System.Windows.Forms.Panel();
            this.pictureBoxResize = new System.Windows.Forms.PictureBox();
            this.pnlBottom = new System.Windows.Forms.TableLayoutPanel();
            this.buttonfrm = new ButtonControls2.StatefulButton();
            this.pictureBoxDot = new System.Windows.Forms.PictureBox();
            this.baseUCShadow.SuspendLayout();
            this.tlpMain.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxClose)).BeginInit();
            this.tableLayoutPanel4.SuspendLayout();
            this.panelResize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxResize)).BeginInit();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDot)).BeginInit();
            this.SuspendLayout();
            // 
            // baseUCShadow
            // 
            this.baseUCShadow.DrawBottomLine = true;
            this.baseUCShadow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(198)))), ((int)(((byte)(198)))));
            this.baseUCShadow.DrawLeftLine = true;
            this.baseUCShadow.DrawRightLine = true;
            this.baseUCShadow.DrawTopLine = true;
            this.baseUCShadow.ShowBorder = true;
            this.baseUCShadow.BorderWidth = 2;
            this.baseUCShadow.Controls.Add(this.tlpMain);
            this.baseUCShadow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.baseUCShadow.Location = new System.Drawing.Point(0, 0);
            this.baseUCShadow.Name = "baseUCShadow";
            this.baseUCShadow.BottomBorderOffset = 0;
            this.baseUCShadow.RightBorderOffset = 0;
            this.baseUCShadow.Padding = new System.Windows.Forms.Padding(1);
            this.baseUCShadow.Size = new System.Drawing.Size(529, 322);
            this.baseUCShadow.TabIndex = 2;
            // 
            // tlpMain
            // 
            this.tlpMain.BackColor = System.Drawing.Color.White;
            this.tlpMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.loadScreenr, 0, 0);
            this.tlpMain.Controls.Add(this.pnlTitle, 0, 1);
            this.tlpMain.Controls.Add(this.tableLayoutPanel4, 0, 3);
            this.tlpMain.Controls.Add(this.pnlBottom, 0, 2);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(1, 1);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(1);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 4;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tlpMain.Size = new System.Drawing.Size(527, 320);
            this.tlpMain.TabIndex = 1;
            // 
            // loadScreenr
            // 
            this.loadScreenr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loadScreenr.Location = new System.Drawing.Point(1, 1);
            this.loadScreenr.Margin = new System.Windows.Forms.Padding(1);
            this.loadScreenr.MinimumSize = new System.Drawing.Size(10, 10);
            this.loadScreenr.Name = "loadScreenr";
            this.loadScreenr.ScriptErrorsSuppressed = true;
            this.loadScreenr.ScrollBarsEnabled = false;
            this.loadScreenr.Size = new System.Drawing.Size(525, 246);
            this.loadScreenr.TabIndex = 0;
            this.loadScreenr.VisibleChanged += new System.EventHandler(this.pnlBottom_VisibleChanged);
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.Color.White;
            this.pnlTitle.DrawBottomLine = false;
            this.pnlTitle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(228)))), ((int)(((byte)(231)))));
            this.pnlTitle.DrawLeftLine = false;
            this.pnlTitle.DrawRightLine = false;
            this.pnlTitle.DrawTopLine = true;
            this.pnlTitle.ShowBorder = true;
            this.pnlTitle.BorderWidth = 2;
            this.pnlTitle.Controls.Add(this.pnlMain);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTitle.Location = new System.Drawing.Point(1, 249);
            this.pnlTitle.Margin = new System.Windows.Forms.Padding(1);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.BottomBorderOffset = 0;
            this.pnlTitle.RightBorderOffset = 0;
            this.pnlTitle.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.pnlTitle.Size = new System.Drawing.Size(525, 30);
            this.pnlTitle.TabIndex = 1;
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.White;
            this.pnlMain.ColumnCount = 3;
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.pnlMain.Controls.Add(this.pictureBoxClose, 0, 0);
            this.pnlMain.Controls.Add(this.linkLabel, 1, 0);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 2);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.RowCount = 1;
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlMain.Size = new System.Drawing.Size(525, 28);
            this.pnlMain.TabIndex = 2;
            this.pnlMain.MouseLeave += new System.EventHandler(this.pnlMain_MouseLeave);
            this.pnlMain.MouseHover += new System.EventHandler(this.pnlMain_MouseEnter);
            // 
            // pictureBoxClose
            // 
            this.pictureBoxClose.BackgroundImage = global::App.Images.ImageResources2.GetBitmap53();
            this.pictureBoxClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBoxClose.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxClose.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxClose.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxClose.Name = "pictureBoxClose";
            this.pictureBoxClose.Size = new System.Drawing.Size(30, 28);
            this.pictureBoxClose.TabIndex = 1;
            this.pictureBoxClose.TabStop = false;
            this.pictureBoxClose.MouseLeave += new System.EventHandler(this.pnlMain_MouseLeave);
            this.pictureBoxClose.MouseHover += new System.EventHandler(this.pnlMain_MouseEnter);
            // 
            // linkLabel
            // 
            this.linkLabel.AutoSize = true;
            this.linkLabel.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.linkLabel.DisabledImage = null;
            this.linkLabel.HoverImage = null;
            this.linkLabel.NormalImage = null;
            this.linkLabel.PressedImage = null;
            this.linkLabel.DisabledBorderColor = System.Drawing.Color.White;
            this.linkLabel.DisabledBackColor = System.Drawing.Color.Transparent;
            this.linkLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.linkLabel.FlatAppearance.BorderSize = 0;
            this.linkLabel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.linkLabel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.linkLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.linkLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.linkLabel.HoverBorderColor = System.Drawing.Color.White;
            this.linkLabel.HoverBackColor = System.Drawing.Color.Transparent;
            this.linkLabel.Location = new System.Drawing.Point(30, 0);
            this.linkLabel.Margin = new System.Windows.Forms.Padding(0);
            this.linkLabel.Name = "linkLabel";
            this.linkLabel.NormalBorderColor = System.Drawing.Color.White;
            this.linkLabel.NormalBackColor = System.Drawing.Color.Transparent;
            this.linkLabel.PressedBorderColor = System.Drawing.Color.White;
            this.linkLabel.PressedBackColor = System.Drawing.Color.Transparent;
            this.linkLabel.ShowBorder = false;
            this.linkLabel.ShowBackColor = false;
            this.linkLabel.Size = new System.Drawing.Size(465, 28);
            this.linkLabel.TabIndex = 0;
            this.linkLabel.Text = "Zoom";
            this.linkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkLabel.UseVisualStyleBackColor = false;
            this.linkLabel.Click += new System.EventHandler(this.linkLabel_Click);
            this.linkLabel.MouseLeave += new System.EventHandler(this.pnlMain_MouseLeave);
            this.linkLabel.MouseHover += new System.EventHandler(this.pnlMain_MouseEnter);
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 3;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 13F));
            this.tableLayoutPanel4.Controls.Add(this.panelResize, 2, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 310);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(527, 10);
            this.tableLayoutPanel4.TabIndex = 2;
            // 
            // panelResize
            // 
            this.panelResize.BackColor = System.Drawing.Color.Transparent;
            this.panelResize.Controls.Add(this.pictureBoxResize);
            this.panelResize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelResize.Location = new System.Drawing.Point(514, 0);
            this.panelResize.Margin = new System.Windows.Forms.Padding(0);
            this.panelResize.Name = StringTable.GetString2(133030);
            this.panelResize.Size = new System.Drawing.Size(13, 10);
            this.panelResize.TabIndex = 3;
            // 
            // pictureBoxResize
            // 
            this.pictureBoxResize.BackgroundImage = global::App.Images.ImageResources2.ImageResource51();
            this.pictureBoxResize.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBoxResize.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
            this.pictureBoxResize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxResize.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxResize.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxResize.Name = "pictureBoxResize";
            this.pictureBoxResize.Size = new System.Drawing.Size(13, 10);
            this.pictureBoxResize.TabIndex = 4;
            this.pictureBoxResize.TabStop = false;
            this.pictureBoxResize.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxResize_MouseDown);
            this.pictureBoxResize.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxResize_MouseMove);
            this.pictureBoxResize.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxResize_MouseUp);
            // 
            // pnlBottom
            // 
            this.pnlBottom.ColumnCount = 3;
            this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.pnlBottom.Controls.Add(this.buttonfrm, 1, 0);
            this.pnlBottom.Controls.Add(this.pictureBoxDot, 0, 0);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBottom.Location = new System.Drawing.Point(1, 281);
            this.pnlBottom.Margin = new System.Windows.Forms.Padding(1);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.RowCount = 1;
            this.pnlBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.pnlBottom.Size = new System.Drawing.Size(525, 28);
            this.pnlBottom.TabIndex = 3;
            // 
            // buttonfrm
            // 
            this.buttonfrm.AutoSize = true;
            this.buttonfrm.BackColor = System.Drawing.Color.Transparent;
            this.buttonfrm.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.buttonfrm.DisabledImage = null;
            this.buttonfrm.HoverImage = null;
            this.buttonfrm.NormalImage = null;
            this.buttonfrm.PressedImage = null;
            this.buttonfrm.DisabledBorderColor = System.Drawing.Color.White;
            this.buttonfrm.DisabledBackColor = System.Drawing.Color.Transparent;
            this.buttonfrm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonfrm.FlatAppearance.BorderSize = 0;
            this.buttonfrm.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.buttonfrm.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.buttonfrm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonfrm.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonfrm.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.buttonfrm.HoverBorderColor = System.Drawing.Color.White;
            this.buttonfrm.HoverBackColor = System.Drawing.Color.Transparent;
            this.buttonfrm.Location = new System.Drawing.Point(30, 0);
            this.buttonfrm.Margin = new System.Windows.Forms.Padding(0);
            this.buttonfrm.Name = "buttonfrm";
            this.buttonfrm.NormalBorderColor = System.Drawing.Color.White;
            this.buttonfrm.NormalBackColor = System.Drawing.Color.Transparent;
            this.buttonfrm.PressedBorderColor = System.Drawing.Color.White;
            this.buttonfrm.PressedBackColor = System.Drawing.Color.Transparent;
            this.buttonfrm.ShowBorder = false;
            this.buttonfrm.ShowBackColor = false;
            this.buttonfrm.Size = new System.Drawing.Size(465, 28);
            this.buttonfrm.TabIndex = 1;
            this.buttonfrm.Text = "Apply to selected shape";
            this.buttonfrm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonfrm.UseVisualStyleBackColor = false;
            this.buttonfrm.Click += new System.EventHandler(this.buttonfrm_Click);
            this.buttonfrm.MouseLeave += new System.EventHandler(this.pnlBottom_MouseLeave);
            this.buttonfrm.MouseHover += new System.EventHandler(this.pnlBottom_MouseEnter);
            // 
            // pictureBoxDot
            // 
            this.pictureBoxDot.BackgroundImage = global::ImageResources.ImageResources2.noBlurBtn;
            this.pictureBoxDot.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBoxDot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxDot.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxDot.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxDot.Name = "pictureBoxDot";
            this.pictureBoxDot.Size = new System.Drawing.Size(30, 28);
            this.pictureBoxDot.TabIndex = 2;
            this.pictureBoxDot.TabStop = false;
            // 
            // TaskPaneForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(529, 322);
            this.Controls.Add(this.baseUCShadow);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimumSize = new System.Drawing.Size(524, 238);
            this.Name = "PreviewForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "PreviewForm";
            this.baseUCShadow.ResumeLayout(false);
            this.tlpMain.ResumeLayout(false);
            this.pnlTitle.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxClose)).EndInit();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.panelResize.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxResize)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDot)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
