/*
 * Shows a floating, always-on-top panel of arrangement buttons for the PowerPoint shape selection,
 * and moves the selected shapes when a button is hovered or clicked. RefreshLayout runs on
 * activation and on selection changes. It analyses a selection of 2 to 99 shapes through
 * LayoutEngine and publishes the result and an id-to-shape map in SlideInspector's static fields.
 * It then snapshots shape positions and lays out only the buttons for the modes the analysis
 * returns. Hovering a button applies that mode as a preview, and leaving the button restores the
 * snapshot; clicking restores, opens an undo entry, applies the mode, records usage and makes the
 * new positions the snapshot. The positionsRestored flag links these steps so that a restore only
 * writes positions back after an arrangement has moved shapes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using App.Common;
using App.Layout;
using Arrangement;
using ButtonControls2;
using ButtonImages;
using Labels;
using Layout;
using PowerPointInspection;
using PowerPointTools2;
using Resources3;
using SlideLayout;
using SlideRendering;
using ArrangeMode = SlideRendering.ArrangeMode;
using Telemetry.Usage;

namespace ShapeGridAddIn
{
    internal class ShapeGridPanel : TitleBarForm
    {
        #region 面板内置的物件
        /// <summary>
        /// The single panel shared by all callers; GetInstance creates it on first use and returns
        /// the same object afterwards.
        /// </summary>
        private static ShapeGridPanel instance;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ShapeGridPanel GetInstance()
        {
            if (instance == null)
            {
                instance = new ShapeGridPanel();
            }

            return instance;
        }
        /// <summary>
        /// 面板加载
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ShapeGridPanel()
        {
            Bootstrap.StartupHelper.EnsureInitialized();

            // Starts as true so that the RestoreOriginalPositions call at the top of the first
            // RefreshLayout does nothing before any snapshot exists.
            positionsRestored = true;
            buttonEntries = new List<ShapeButtonEntry>();
            buttonsByMode = new Dictionary<ArrangeMode, Control>();
            // The order matters: InitializeComponent creates buttonPanel, CreateButtons then fills
            // it from the entries built next, and AttachButtonEvents walks the buttonsByMode map
            // that CreateButtons populates.
            InitializeComponent();
            InitializeButtonEntries();
            CreateButtons();
            AttachButtonEvents();
            CanClose = false;
            TopMost = true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeButtonEntries()
        {
            // Each of the twelve entries pairs an arrangement mode with its tooltip text and
            // image, and the list order is the order in which buttons are added to buttonPanel.
            // Each mode must appear only once, because CreateButtons adds every mode as a
            // dictionary key.
            buttonEntries = new List<ShapeButtonEntry>();

            buttonEntries.Add(new ShapeButtonEntry(ArrangeMode.smallerSparkle, StringTable.GetString2(152508), ButtonImageProvider.smallerSparkle));
            buttonEntries.Add(new ShapeButtonEntry(ArrangeMode.dotsparkle, StringTable.GetString2(152518), ButtonImageProvider.dotsparkle));
            buttonEntries.Add(new ShapeButtonEntry(ArrangeMode.biggerSparkle, StringTable.GetString2(152528), ButtonImageProvider.biggerSparkle));
            buttonEntries.Add(new ShapeButtonEntry(ArrangeMode.unevenSparkle, StringTable.GetString2(152540), ButtonImageProvider.unevenSparkle));
            buttonEntries.Add(new ShapeButtonEntry(ArrangeMode.RainDiagonal, StringTable.GetString2(152552), ButtonImageProvider.raindiagonal));
            buttonEntries.Add(new ShapeButtonEntry(ArrangeMode.ReverseString, StringTable.GetString2(152564), ButtonImageProvider.reverseString));
            buttonEntries.Add(new ShapeButtonEntry(ArrangeMode.RainDrop, StringTable.GetString2(152588), ButtonImageProvider.raindrop));
            buttonEntries.Add(new ShapeButtonEntry(ArrangeMode.ReverseRain, StringTable.GetString2(152600), ButtonImageProvider.reverseRain));
            buttonEntries.Add(new ShapeButtonEntry(ArrangeMode.minorSparkle, StringTable.GetString2(152576), ButtonImageProvider.minorsparkle));
            buttonEntries.Add(new ShapeButtonEntry(ArrangeMode.unevenbothsparkle, StringTable.GetString2(155262), ButtonImageProvider.unevenbothsparkle));
            buttonEntries.Add(new ShapeButtonEntry(ArrangeMode.Verticalsimple, StringTable.GetString2(155274), ButtonImageProvider.verticalsimple));
            buttonEntries.Add(new ShapeButtonEntry(ArrangeMode.BottomandTopsimple, StringTable.GetString2(155286), ButtonImageProvider.bottomandtopsimple));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateButtons()
        {
            // Each entry yields one button. Its Tag carries the mode so the event handlers can
            // read it back, and buttonsByMode lets RefreshLayout find the button for a mode.
            foreach (ShapeButtonEntry kvp in buttonEntries)
            {
                StatefulButton btn = new StatefulButton();
                btn.BackgroundImage = kvp.GetImage();
                btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
                btn.DisabledImage = null;
                btn.HoverImage = null;
                // NormalImage gets a separate Bitmap copy, while BackgroundImage uses the entry's
                // image object itself.
                btn.NormalImage = new Bitmap(kvp.GetImage());
                btn.PressedImage = null;
                btn.DisabledBorderColor = System.Drawing.Color.White;
                btn.DisabledBackColor = System.Drawing.Color.Transparent;
                btn.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
                btn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(248, 197, 189);
                btn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(252, 228, 220);
                btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                btn.ForeColor = System.Drawing.Color.Transparent;
                btn.HoverBorderColor = System.Drawing.Color.FromArgb(184, 70, 42);
                btn.HoverBackColor = System.Drawing.Color.Transparent;
                // Location and Size here are placeholders; RefreshLayout sets a DPI-scaled size
                // and a grid position for each button it shows.
                btn.Location = new System.Drawing.Point(9, 9);
                btn.Margin = new System.Windows.Forms.Padding(0);
                btn.NormalBorderColor = System.Drawing.Color.LightGray;
                btn.NormalBackColor = System.Drawing.Color.Transparent;
                btn.PressedBorderColor = System.Drawing.Color.FromArgb(184, 70, 42);
                btn.PressedBackColor = System.Drawing.Color.Transparent;
                btn.ShowBorder = true;
                btn.ShowBackColor = false;
                btn.Size = new System.Drawing.Size(81, 50);
                btn.UseVisualStyleBackColor = true;
                btn.Tag = kvp.GetShapeKind();
                buttonPanel.Controls.Add(btn);
                // Add throws if two entries share a mode.
                buttonsByMode.Add(kvp.GetShapeKind(), btn);
                HelpToolTip.SetToolTip(btn, kvp.Name);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AttachButtonEvents()
        {
            // Hover previews an arrangement, leave undoes the preview, and click commits the
            // arrangement; see the handlers below.
            foreach (Control btn in buttonsByMode.Values)
            {
                btn.Click += Button_Click;
                btn.MouseHover += Button_MouseHover;
                btn.MouseLeave += Button_MouseLeave;
            }
            OnSkinReserved();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Button_MouseLeave(object sender, EventArgs e)
        {
            // Undoes any hover preview. After a click the snapshot already holds the new
            // positions, so this leaves the committed arrangement in place.
            RestoreOriginalPositions();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Button_MouseHover(object sender, EventArgs e)
        {
            // isClicking is true only while Button_Click is applying a mode, so a hover event in
            // that window doesn't start a second arrangement. Without isLinked there are no
            // analysed shapes to move.
            if (!isClicking)
            {
                StatefulButton btn = sender as StatefulButton;

                if (isLinked)
                {
                    if (btn != null && btn.Tag != null && btn.Tag is ArrangeMode)
                    {
                        ArrangeMode tag = (ArrangeMode)btn.Tag;
                        ApplyArrangement(tag);
                    }
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void afterActivated(
object sender,
EventArgs e)
        {
            // Re-reads the selection whenever the panel gains or loses focus, which also reverts
            // any preview left on the slide.
            RefreshLayout();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void afterDeactivate(
object sender,
EventArgs e)
        {
            RefreshLayout();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void AfterShapeSelectChanged()
        {
            // Skips the analysis while the panel is hidden; it runs again when the panel is
            // activated.
            if (this.Visible)
            {
                RefreshLayout();
            }

            base.AfterShapeSelectChanged();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void AfterSlideSelectChanged()
        {
            if (this.Visible)
            {
                RefreshLayout();
            }

            base.AfterShapeSelectChanged();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshLayout()
        {
            // Any active preview is undone first, so the snapshot below holds the true positions.
            RestoreOriginalPositions();

            // Every early return below shows the same empty-state view: the hint panel instead of
            // the buttons, with the height reset to 281 units scaled to the screen DPI.
            if (!PowerPointHelpers.HasSelectedShapes(null))
            {
                emptyPanel.Visible = true;
                buttonPanel.Visible = false;
                Height = GeometryHelper.ScaleIntToDpi(281);
                return;
            }
            ShapeRange sh = PowerPointHelpers.GetSelectedShapeRange();

            // Only selections of 2 to 99 shapes are analysed; a single shape, or 100 or more, gets
            // the empty state.
            if ((sh.Count >= 2) && (sh.Count < 100))
            {
                // Builds state from the selected shapes, then AnalyzeLayout refines it against the
                // slide that owns the first shape. ShapeRange indexing starts at 1.
                SlideLayoutExporter psdHelper = SlideLayout.LayoutEngine.LoadSlideState(sh);

                if ((psdHelper != null) & (sh.Count > 0))
                {
                    SlideLayout.LayoutEngine.AnalyzeLayout(ref psdHelper, PowerPointHelpers.GetOwningSlide(sh[1]));
                }

                if ((psdHelper != null) && psdHelper.HasLabelKind())
                {
                    // The analysis result and an id-to-shape map go into SlideInspector's static
                    // fields, which are shared beyond this panel. They are replaced on every
                    // refresh that reaches this point and left as they were when the selection is
                    // rejected.
                    SlideInspector.options = psdHelper;
                    SlideInspector.shapesById = new Dictionary<int, Shape>();

                    foreach (Shape s in sh)
                    {
                        SlideInspector.shapesById.Add(s.Id, s);
                    }
                }
                else
                {
                    emptyPanel.Visible = true;
                    buttonPanel.Visible = false;
                    Height = GeometryHelper.ScaleIntToDpi(281);
                    return;
                }
            }
            else
            {
                emptyPanel.Visible = true;
                buttonPanel.Visible = false;
                Height = GeometryHelper.ScaleIntToDpi(281);
                return;
            }

            if ((SlideInspector.options == null || SlideInspector.options.HasLabelKind() == false))
            {
                emptyPanel.Visible = true;
                buttonPanel.Visible = false;
                Height = GeometryHelper.ScaleIntToDpi(281);
                return;
            }

            // Rebuilds the list of shapes to move from the shared map. When the map has entries,
            // it takes the position snapshot that previews and RestoreOriginalPositions return to.
            linkedShapes = new List<Shape>();

            isLinked = false;
            exporter = SlideInspector.options;
            isLabelled = SlideInspector.options.GetIsLabelled();
            isNumbered = SlideInspector.options.GetIsNumbered();

            if ((exporter != null) && SlideInspector.shapesById != null && (SlideInspector.shapesById.Keys.Count > 0))
            {
                foreach (Shape s in SlideInspector.shapesById.Values)
                {
                    linkedShapes.Add(s);
                }
                isLinked = true; //判断为形状间 已经同步
                SaveOriginalPositions();
            }
            else
            {
                exporter = null;
                originalPositions = null;
            }

            if (isLinked == false)
            {
                emptyPanel.Visible = true;
                buttonPanel.Visible = false;
                Height = GeometryHelper.ScaleIntToDpi(281);
                return;
            }

            // All buttons are hidden first, so only the modes returned by GetConnectorPoints end
            // up visible. Each returned mode must have a button in buttonsByMode, or the lookup
            // below throws.
            foreach (Control btn in buttonsByMode.Values)
            {
                btn.Visible = false;
            }


            List<ArrangeMode> animatedArray = exporter.GetConnectorPoints();
            bool isanimated = animatedArray.Count > 0;


            int startleft = GeometryHelper.ScaleIntToDpi(9);
            int starttop = GeometryHelper.ScaleIntToDpi(9);

            int width = GeometryHelper.ScaleIntToDpi(83);
            int height = GeometryHelper.ScaleIntToDpi(52);
            int xgap = GeometryHelper.ScaleIntToDpi(8);

            // Buttons fill a grid two columns wide, left to right and then down.
            int columnCount = 2;

            int left = 0;
            int lineIndex = 0;
            for (int i = 0; i < animatedArray.Count; i++)
            {
                ArrangeMode tag = animatedArray[i];
                Control btn = buttonsByMode[tag];

                int postionLeft = startleft + (width + xgap) * left;
                int postionTop = starttop + (height + xgap) * lineIndex;

                btn.Size = new System.Drawing.Size(width, height);

                btn.Left = postionLeft;
                btn.Top = postionTop;
                btn.Visible = true;

                left++;
                // The row only advances when another button follows, so lineIndex ends as the
                // index of the last used row. Example at 100% scaling with three modes: the
                // buttons land at (9,9), (100,9) and (9,69), and after the third, left is 1 and
                // lineIndex stays 1. With four modes, left reaches 2 on the last button but
                // lineIndex still stays 1, so no empty row is counted.
                if ((left >= columnCount) && (i != animatedArray.Count - 1))
                {
                    left = 0;
                    lineIndex++;
                }
            }

            // Sizes the form to the grid. At 100% scaling Width is 9*2 + 83*2 + 8 = 192, and two
            // rows give Height = buttonPanel.Top + 18 + 104 + 8, that is buttonPanel.Top + 130.
            Width = startleft * 2 + width * columnCount + xgap * (columnCount - 1);
            Height = buttonPanel.Top + starttop * 2 + height * (lineIndex + 1) + xgap * (lineIndex);

            // With no modes returned the grid is empty, so the empty state is shown and the height
            // computed above is replaced.
            emptyPanel.Visible = !isanimated;
            buttonPanel.Visible = isanimated;
            if (!isanimated)
            {
                Height = GeometryHelper.ScaleIntToDpi(281);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Button_Click(object sender, EventArgs e)
        {
            StatefulButton btn = sender as StatefulButton;
            if (btn != null && btn.Tag != null)
            {
                if (btn.Tag is ArrangeMode)
                {
                    // Restoring before StartUndoEntry puts the shapes back at their snapshot
                    // positions before the undo entry begins and the arrangement is applied.
                    isClicking = true; //去点击，先释放hover效果
                    RestoreOriginalPositions();   //先释放hover效果
                    PowerPointHelpers.StartUndoEntry();
                    ArrangeMode tag = (ArrangeMode)btn.Tag;
                    ApplyArrangement(tag);
                    isClicking = false;

                    // Usage is recorded for eight modes in three groups; the other four modes
                    // record nothing.
                    switch (tag)
                    {
                        case ArrangeMode.smallerSparkle:
                        case ArrangeMode.dotsparkle:
                        case ArrangeMode.biggerSparkle:
                        case ArrangeMode.unevenSparkle:
                            UsageTracker.GetInstance().Record(StringTable.GetString2(152702), StringTable.GetString2(152710), StringTable.GetString2(72738), StringTable.GetString2(152720));
                            break;
                        case ArrangeMode.RainDiagonal:
                        case ArrangeMode.ReverseString:
                            UsageTracker.GetInstance().Record(StringTable.GetString2(152702), StringTable.GetString2(152756), StringTable.GetString2(72738), StringTable.GetString2(152766));
                            break;
                        case ArrangeMode.RainDrop:
                        case ArrangeMode.ReverseRain:
                            UsageTracker.GetInstance().Record(StringTable.GetString2(152702), StringTable.GetString2(152802), StringTable.GetString2(72738), StringTable.GetString2(152812));
                            break;
                        default:
                            break;
                    }
                }
                // The applied positions become the new snapshot, so the MouseLeave restore that
                // follows keeps them in place. This runs for any non-null Tag, even when the Tag
                // is not a mode.
                SaveOriginalPositions();
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveOriginalPositions()
        {
            // Snapshots each linked shape's Left and Top by shape id. When the condition fails,
            // the previous snapshot stays in place.
            if ((linkedShapes != null) && (exporter != null) && exporter.HasLabelKind())
            {
                originalPositions = new Dictionary<int, PointF>();
                foreach (Shape s in linkedShapes)
                {
                    originalPositions.Add(s.Id, new PointF(s.Left, s.Top));
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RestoreOriginalPositions()
        {
            // Only writes positions back after ApplyArrangement has moved shapes. Setting
            // positionsRestored afterwards makes repeated calls do nothing, such as a
            // RefreshLayout that follows a MouseLeave.
            if (isLinked && (positionsRestored == false))
            {
                foreach (Shape s in linkedShapes)
                {
                    // Shapes that are no longer accessible, or that were not in the snapshot, keep
                    // their current position.
                    if (PowerPointHelpers.IsShapeAccessible(s) && (originalPositions.ContainsKey(s.Id)))
                    {
                        var p = originalPositions[s.Id];
                        s.Left = p.X;
                        s.Top = p.Y;
                    }
                }
                positionsRestored = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ApplyArrangement(ArrangeMode tag)
        {
            // Returns false without moving anything when the panel isn't linked or when the
            // analysis has no label kind.
            if (isLinked == false)
            {
                return false;
            }

            // Four modes pass true as ComputeLayout's third argument; the others pass false.
            bool slow = (tag == ArrangeMode.biggerSparkle ||
                tag == ArrangeMode.unevenSparkle ||
                tag == ArrangeMode.RainDrop ||
                tag == ArrangeMode.ReverseString);

            bool suc = exporter.HasLabelKind();
            if (suc)
            {
                List<Shape> ShapeList = linkedShapes;

                //获得指定效果的位置
                Dictionary<int, PointF> ShapeNewPosition = SlideLayout.LayoutEngine.ComputeLayout(exporter, tag, slow);

                // Only shapes whose id appears in the computed layout are moved. positionsRestored
                // then goes false, so the next restore puts them back.
                foreach (Shape s in ShapeList)
                {
                    if (ShapeNewPosition.ContainsKey(s.Id))
                    {
                        var p = ShapeNewPosition[s.Id];
                        s.Left = p.X;
                        s.Top = p.Y;
                    }
                }
                positionsRestored = false;
                return true;
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(
bool disposing)
        {
            // Frees designer-created components before the base form is disposed.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer-style setup. emptyPanel and buttonPanel share the same location and size inside
        /// the title-bar form, and RefreshLayout shows one of them at a time. The empty view places
        /// a hint image and text in a table whose two middle rows split the space evenly between
        /// 10-unit margins.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ShapeGridPanel));
            this.emptyPanel = new DesignPanel();
            this.emptyTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.imagePanel = new System.Windows.Forms.Panel();
            this.hintPictureBox = new System.Windows.Forms.PictureBox();
            this.textPanel = new System.Windows.Forms.Panel();
            this.hintLabel = new DefaultLabel();
            this.buttonPanel = new DesignPanel();
            emptyPanel.SuspendLayout();
            emptyTableLayout.SuspendLayout();
            imagePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)hintPictureBox).BeginInit();
            textPanel.SuspendLayout();
            SuspendLayout();
            // 
            // ExitButton
            // 
            this.ExitButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.ExitButton.FlatAppearance.BorderSize = 0;
            this.ExitButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ExitButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            // 
            // emptyPanel
            // 
            this.emptyPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.emptyPanel.DrawBottomLine = true;
            this.emptyPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.emptyPanel.DrawLeftLine = true;
            this.emptyPanel.DrawRightLine = true;
            this.emptyPanel.DrawTopLine = true;
            this.emptyPanel.ShowBorder = false;
            this.emptyPanel.BorderWidth = 2;
            this.emptyPanel.Controls.Add(this.emptyTableLayout);
            this.emptyPanel.ShowLabels = false;
            this.emptyPanel.Location = new System.Drawing.Point(5, 33);
            this.emptyPanel.Margin = new System.Windows.Forms.Padding(0);
            this.emptyPanel.Name = StringTable.GetString2(188508);
            this.emptyPanel.BottomBorderOffset = 0;
            this.emptyPanel.RightBorderOffset = 0;
            this.emptyPanel.Size = new System.Drawing.Size(188, 242);
            this.emptyPanel.TabIndex = 87;
            // 
            // emptyTableLayout
            // 
            this.emptyTableLayout.ColumnCount = 3;
            this.emptyTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.emptyTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.emptyTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.emptyTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.emptyTableLayout.Controls.Add(this.imagePanel, 1, 1);
            this.emptyTableLayout.Controls.Add(this.textPanel, 1, 2);
            this.emptyTableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.emptyTableLayout.Location = new System.Drawing.Point(0, 0);
            this.emptyTableLayout.Name = StringTable.GetString2(132414);
            this.emptyTableLayout.RowCount = 4;
            this.emptyTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.emptyTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.emptyTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.emptyTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.emptyTableLayout.Size = new System.Drawing.Size(188, 242);
            this.emptyTableLayout.TabIndex = 0;
            // 
            // imagePanel
            // 
            this.imagePanel.Controls.Add(this.hintPictureBox);
            this.imagePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imagePanel.Location = new System.Drawing.Point(10, 10);
            this.imagePanel.Margin = new System.Windows.Forms.Padding(0);
            this.imagePanel.Name = StringTable.GetString2(146706);
            this.imagePanel.Size = new System.Drawing.Size(168, 111);
            this.imagePanel.TabIndex = 0;
            // 
            // hintPictureBox
            // 
            this.hintPictureBox.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString2(188530))));
            this.hintPictureBox.Location = new System.Drawing.Point(23, 43);
            this.hintPictureBox.Name = StringTable.GetString2(169204);
            this.hintPictureBox.Size = new System.Drawing.Size(115, 62);
            this.hintPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.hintPictureBox.TabIndex = 0;
            this.hintPictureBox.TabStop = false;
            // 
            // textPanel
            // 
            this.textPanel.Controls.Add(this.hintLabel);
            this.textPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textPanel.Location = new System.Drawing.Point(10, 121);
            this.textPanel.Margin = new System.Windows.Forms.Padding(0);
            this.textPanel.Name = StringTable.GetString2(133030);
            this.textPanel.Size = new System.Drawing.Size(168, 111);
            this.textPanel.TabIndex = 1;
            // 
            // hintLabel
            // 
            this.hintLabel.AutoSize = false;
            this.hintLabel.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F);
            this.hintLabel.ForeColor = System.Drawing.Color.DarkGray;
            this.hintLabel.Location = new System.Drawing.Point(3, 8);
            this.hintLabel.Name = StringTable.GetString2(143750);
            this.hintLabel.Size = new System.Drawing.Size(158, 34);
            this.hintLabel.TabIndex = 88;
            this.hintLabel.Text = StringTable.GetString2(188568);
            this.hintLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonPanel
            // 
            this.buttonPanel.DrawBottomLine = true;
            this.buttonPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.buttonPanel.DrawLeftLine = true;
            this.buttonPanel.DrawRightLine = true;
            this.buttonPanel.DrawTopLine = true;
            this.buttonPanel.ShowBorder = false;
            this.buttonPanel.BorderWidth = 2;
            this.buttonPanel.VerticalLines = StringTable.GetString2(63276);
            this.buttonPanel.HorizontalLines = StringTable.GetString2(63276);
            this.buttonPanel.Location = new System.Drawing.Point(5, 33);
            this.buttonPanel.Margin = new System.Windows.Forms.Padding(0);
            this.buttonPanel.Name = StringTable.GetString2(188620);
            this.buttonPanel.BottomBorderOffset = 0;
            this.buttonPanel.RightBorderOffset = 0;
            this.buttonPanel.Size = new System.Drawing.Size(188, 242);
            this.buttonPanel.TabIndex = 88;
            // 
            // ShapeGridPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString2(182708))));
            this.ButtonTopMargin = 1;
            this.ClientSize = new System.Drawing.Size(200, 281);
            this.Controls.Add(this.emptyPanel);
            this.Controls.Add(this.buttonPanel);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = StringTable.GetString2(188644);
            this.Text = StringTable.GetString2(188680);
            this.TitleFont = new System.Drawing.Font(StringTable.GetString2(65752), 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.Controls.SetChildIndex(this.buttonPanel, 0);
            this.Controls.SetChildIndex(this.emptyPanel, 0);
            emptyPanel.ResumeLayout(false);
            emptyTableLayout.ResumeLayout(false);
            imagePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)hintPictureBox).EndInit();
            textPanel.ResumeLayout(false);
            ResumeLayout(false);

        }
        #endregion

        #region 数据结构
        /// <summary>
        /// Set by RefreshLayout when analysed shapes are available; hover previews and
        /// ApplyArrangement do nothing while it is false.
        /// </summary>
        private bool isLinked;
        private bool isLabelled;
        private bool isNumbered;
        /// <summary>
        /// True only during the apply step of Button_Click.
        /// </summary>
        private bool isClicking;

        /// <summary>
        /// The shapes that previews and clicks move, filled from SlideInspector.shapesById on each
        /// refresh.
        /// </summary>
        private List<Shape> linkedShapes;
        private SlideLayoutExporter exporter;
        /// <summary>
        /// Left and Top per shape id, taken on refresh and after each click;
        /// RestoreOriginalPositions writes these back.
        /// </summary>
        private Dictionary<int, PointF> originalPositions;
        /// <summary>
        /// False after ApplyArrangement moves shapes, and true after RestoreOriginalPositions
        /// writes the snapshot back.
        /// </summary>
        private bool positionsRestored;
        private List<ShapeButtonEntry> buttonEntries;
        /// <summary>
        /// One button per mode, keyed by the mode stored in its Tag.
        /// </summary>
        private Dictionary<ArrangeMode, Control
            > buttonsByMode;

        private IContainer components;
        private DesignPanel emptyPanel;
        private DesignPanel buttonPanel;
        private System.Windows.Forms.TableLayoutPanel emptyTableLayout;
        private System.Windows.Forms.Panel imagePanel;
        private System.Windows.Forms.Panel textPanel;
        private System.Windows.Forms.PictureBox hintPictureBox;
        private DefaultLabel hintLabel;

        #endregion
        #region 数据结构材料
        /// <summary>
        /// Holds the mode, tooltip text and image for one button; CreateButtons reads each entry
        /// when building the buttons.
        /// </summary>
        private class ShapeButtonEntry
        {
            private ArrangeMode shapeKind;
            private string name;
            private Image image;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ShapeButtonEntry(ArrangeMode mode, string entryName, Image entryImage)
            {
                Bootstrap.StartupHelper.EnsureInitialized();
                SetShapeKind(mode);
                Name = entryName;
                SetImage(entryImage);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ArrangeMode GetShapeKind()
            {
                return shapeKind;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void SetShapeKind(ArrangeMode value)
            {
                shapeKind = value;
            }
            public string Name
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return name;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set
                {
                    name = value;
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public Image GetImage()
            {
                return image;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void SetImage(Image value)
            {
                image = value;
            }
        }
        #endregion
    }
}
