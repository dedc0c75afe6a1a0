/*
 * A drop-down control that shows one button per arrangement mode and lets the user preview and
 * apply that arrangement to the current slide's shapes. Hovering a button moves the shapes to the
 * positions that SlideLayout.LayoutEngine.ComputeLayout returns for that mode, leaving the button
 * puts back the positions saved when the drop-down opened, and clicking commits the arrangement
 * inside an undo entry. OnBeforeDropDown must run first: it takes the shapes and options from
 * SlideInspector, snapshots each shape's Left and Top by Id, and lays out only the modes that the
 * options list. The flags isRestored and isApplying keep previewing, restoring and committing from
 * stepping on each other.
 */
namespace ShapeGridPicker {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using Microsoft.Office.Interop.PowerPoint;
    using Point = System.Drawing.Point;
    using ArrangeMode = SlideRendering.ArrangeMode;
    using ButtonControls2;
    using Shared.Ui;
    using Arrangement;
    using Layout;
    using PowerPointInspection;
    using PowerPointTools2;
    using SlideLayout;
    using SlideRendering;
    using ButtonImages;
    using Resources3;
    using Telemetry.Usage;
    using App.Layout;
    
    
    internal class GridLayoutDropDown : BaseControl {
        
        /// <summary>
        /// True only after OnBeforeDropDown found shapes and saved their positions, and every
        /// preview, restore and apply checks it first.
        /// </summary>
        private bool hasShapes;
        
        private bool isLabelled;
        
        private bool isNumbered;
        
        /// <summary>
        /// Set for the length of a click, and the hover handler does nothing while it is true.
        /// </summary>
        private bool isApplying;
        
        /// <summary>
        /// Filled in OnBeforeDropDown from SlideInspector.shapesById, in that dictionary's value
        /// order.
        /// </summary>
        private List<Shape> shapes;
        
        private SlideLayoutExporter layout;
        
        /// <summary>
        /// Left and Top of each shape keyed by Shape.Id, taken when the drop-down opens and again
        /// after each click.
        /// </summary>
        private Dictionary<int, PointF> originalPositions;
        
        /// <summary>
        /// True while shapes sit at their saved positions. It starts true so the first
        /// RestorePositions moves nothing, and ApplyLayout clears it.
        /// </summary>
        private bool isRestored;
        
        private List<LayoutEntry> entries;

        /// <summary>
        /// One button per mode. Add throws if two entries share a mode.
        /// </summary>
        private Dictionary<ArrangeMode, Control> buttons;

        private IContainer components;

        private DesignPanel panel;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GridLayoutDropDown() {
            isRestored = true;
            entries = new List<LayoutEntry>();
            buttons = new Dictionary<ArrangeMode, Control>();
            InitializeComponent();
            LoadEntries();
            CreateButtons();
            BindEvents();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadEntries() {
            entries = new List<LayoutEntry>();
            entries.Add(new LayoutEntry(ArrangeMode.Horizontal, StringTable.GetString2(152508), ButtonImageProvider.GetHorizontalImage()));
            entries.Add(new LayoutEntry(ArrangeMode.Vertical, StringTable.GetString2(152518), ButtonImageProvider.GetVerticalImage()));
            entries.Add(new LayoutEntry(ArrangeMode.HorizontalReverse, StringTable.GetString2(152528), ButtonImageProvider.GetHorizontalReverseImage()));
            entries.Add(new LayoutEntry(ArrangeMode.VerticalReverse, StringTable.GetString2(152540), ButtonImageProvider.GetVerticalReverseImage()));
            entries.Add(new LayoutEntry(ArrangeMode.Circle, StringTable.GetString2(152552), ButtonImageProvider.GetCircleImage()));
            entries.Add(new LayoutEntry(ArrangeMode.CircleReverse, StringTable.GetString2(152564), ButtonImageProvider.GetCircleReverseImage()));
            entries.Add(new LayoutEntry(ArrangeMode.ZigzagReverse, StringTable.GetString2(152588), ButtonImageProvider.GetZigzagReverseImage()));
            entries.Add(new LayoutEntry(ArrangeMode.Zigzag, StringTable.GetString2(152600), ButtonImageProvider.GetZigzagImage()));
            entries.Add(new LayoutEntry(ArrangeMode.Fan, StringTable.GetString2(152576), ButtonImageProvider.GetFanImage()));
            entries.Add(new LayoutEntry(ArrangeMode.Spiral, StringTable.GetString2(155262), ButtonImageProvider.GetSpiralImage()));
            entries.Add(new LayoutEntry(ArrangeMode.Wave, StringTable.GetString2(155274), ButtonImageProvider.GetWaveImage()));
            entries.Add(new LayoutEntry(ArrangeMode.Scatter, StringTable.GetString2(155286), ButtonImageProvider.GetScatterImage()));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateButtons() {
            StatefulButton button;
            foreach (LayoutEntry entry in entries) {
                button = new StatefulButton();
                button.BackgroundImage = entry.GetPreview();
                button.BackgroundImageLayout = ImageLayout.Zoom;
                button.DisabledImage = null;
                button.HoverImage = null;
                // NormalImage gets its own Bitmap copy, while BackgroundImage holds the entry's
                // image itself.
                button.NormalImage = new Bitmap(entry.GetPreview());
                button.PressedImage = null;
                button.DisabledBorderColor = Color.White;
                button.DisabledBackColor = Color.Transparent;
                button.FlatAppearance.BorderColor = Color.LightGray;
                button.FlatAppearance.MouseDownBackColor = Color.FromArgb(248, 197, 189);
                button.FlatAppearance.MouseOverBackColor = Color.FromArgb(252, 228, 220);
                button.FlatStyle = FlatStyle.Flat;
                button.ForeColor = Color.Transparent;
                button.HoverBorderColor = Color.FromArgb(184, 70, 42);
                button.HoverBackColor = Color.Transparent;
                // Location and Size here are replaced in OnBeforeDropDown for every button that
                // gets shown.
                button.Location = new Point(9, 9);
                button.Margin = new Padding(0);
                button.NormalBorderColor = Color.LightGray;
                button.NormalBackColor = Color.Transparent;
                button.PressedBorderColor = Color.FromArgb(184, 70, 42);
                button.PressedBackColor = Color.Transparent;
                button.ShowBorder = true;
                button.ShowBackColor = false;
                button.Size = new Size(81, 50);
                button.UseVisualStyleBackColor = true;
                button.Tag = entry.GetKind();
                panel.Controls.Add(button);
                buttons.Add(entry.GetKind(), button);
                SetHint(button, entry.Name);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BindEvents() {
            foreach (Control button in buttons.Values) {
                button.Click += new EventHandler(Button_Click);
                button.MouseHover += new EventHandler(Button_MouseHover);
                button.MouseLeave += new EventHandler(Button_MouseLeave);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Button_MouseLeave(object sender, EventArgs e) {
            RestorePositions();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Button_MouseHover(object sender, EventArgs e) {
            if (!isApplying && hasShapes) {
                StatefulButton button = sender as StatefulButton;
                if (button != null && button.Tag != null && button.Tag is ArrangeMode) {
                    ArrangeMode mode = (ArrangeMode)button.Tag;
                    ApplyLayout(mode);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnBeforeDropDown() {
            base.OnBeforeDropDown();
            // Any preview still shown is undone first, so the positions saved below are the true
            // ones.
            RestorePositions();
            // If the options are missing or have no label kind, the method returns early. In that
            // case shapes, layout and the saved positions are cleared, and hasShapes is false.
            if (SlideInspector.options == null || !SlideInspector.options.HasLabelKind()) {
                hasShapes = false;
                shapes = null;
                layout = null;
                originalPositions = null;
                return;
            }
            // A fresh list is built each time the drop-down opens, so shapes from an earlier
            // opening are not kept.
            shapes = new List<Shape>();
            hasShapes = false;
            layout = SlideInspector.options;
            isLabelled = SlideInspector.options.GetIsLabelled();
            isNumbered = SlideInspector.options.GetIsNumbered();
            if (layout != null && SlideInspector.shapesById != null && SlideInspector.shapesById.Keys.Count > 0) {
                foreach (Shape shape in SlideInspector.shapesById.Values) {
                    shapes.Add(shape);
                }
                hasShapes = true;
                // The saved positions become the baseline that every later restore returns to.
                SavePositions();
            } else {
                layout = null;
                originalPositions = null;
            }
            if (!hasShapes) {
                return;
            }
            // All buttons are hidden first, so only the modes listed below become visible.
            foreach (Control button in buttons.Values) {
                button.Visible = false;
            }
            // The buttons are placed in the order of this list, left to right and then top to
            // bottom, two per row.
            List<ArrangeMode> modes = layout.GetConnectorPoints();
            int columns = 2;
            int row = 0;
            int column = 0;
            int marginX = GeometryHelper.ScaleIntToDpi(9);
            int marginY = GeometryHelper.ScaleIntToDpi(9);
            int buttonWidth = GeometryHelper.ScaleIntToDpi(83);
            int buttonHeight = GeometryHelper.ScaleIntToDpi(52);
            int spacing = GeometryHelper.ScaleIntToDpi(8);
            for (int index = 0; index < modes.Count; index++) {
                // This throws if the list holds a mode that has no button.
                Control button = buttons[modes[index]];
                button.Size = new Size(buttonWidth, buttonHeight);
                button.Left = marginX + (buttonWidth + spacing) * column;
                button.Top = marginY + (buttonHeight + spacing) * row;
                button.Visible = true;
                column++;
                // A new row starts only if more buttons follow, so a full last row adds no empty
                // row. With five modes and the scaled values 9, 83, 52 and 8, the buttons fill
                // rows 0 to 2 and row ends at 2. With four modes row ends at 1.
                if (column >= columns && index != modes.Count - 1) {
                    column = 0;
                    row++;
                }
            }
            // For the five-mode case, width = 18 + 166 + 8 = 192 and height = 18 + 52·3 + 8·2 =
            // 190. An empty mode list still leaves room for one row.
            this.Width = marginX * 2 + buttonWidth * columns + spacing * (columns - 1);
            this.Height = marginY * 2 + buttonHeight * (row + 1) + spacing * row;
            // The host drop-down is asked to re-measure and re-lay out its items after this
            // control's size changes.
            HostContent.DropDown.Items.RecalculateSize();
            HostContent.DropDown.LayoutChildren();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Button_Click(object sender, EventArgs e) {
            StatefulButton button = sender as StatefulButton;
            if (button != null && button.Tag != null) {
                if (button.Tag is ArrangeMode) {
                    isApplying = true;
                    RestorePositions();
                    PowerPointHelpers.StartUndoEntry();
                    ArrangeMode mode = (ArrangeMode)button.Tag;
                    ApplyLayout(mode);
                    isApplying = false;
                    // Usage is recorded for three groups of modes. Fan, Spiral, Wave and Scatter
                    // record nothing.
                    if (mode == ArrangeMode.Horizontal || mode == ArrangeMode.Vertical || mode == ArrangeMode.HorizontalReverse || mode == ArrangeMode.VerticalReverse) {
                        UsageTracker.GetInstance().Record(StringTable.GetString2(152702), StringTable.GetString2(152710), StringTable.GetString2(72738), StringTable.GetString2(152720));
                    } else if (mode == ArrangeMode.Circle || mode == ArrangeMode.CircleReverse) {
                        UsageTracker.GetInstance().Record(StringTable.GetString2(152702), StringTable.GetString2(152756), StringTable.GetString2(72738), StringTable.GetString2(152766));
                    } else if (mode == ArrangeMode.ZigzagReverse || mode == ArrangeMode.Zigzag) {
                        UsageTracker.GetInstance().Record(StringTable.GetString2(152702), StringTable.GetString2(152802), StringTable.GetString2(72738), StringTable.GetString2(152812));
                    }
                }
                // The positions are saved again after the click, so the next restore, such as on
                // mouse leave, keeps the committed arrangement instead of undoing it.
                SavePositions();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SavePositions() {
            if (shapes != null && layout != null && layout.HasLabelKind()) {
                originalPositions = new Dictionary<int, PointF>();
                foreach (Shape shape in shapes) {
                    originalPositions.Add(shape.Id, new PointF(shape.Left, shape.Top));
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RestorePositions() {
            if (hasShapes && !isRestored) {
                PointF position;
                foreach (Shape shape in shapes) {
                    if (PowerPointHelpers.IsShapeAccessible(shape) && originalPositions.ContainsKey(shape.Id)) {
                        position = originalPositions[shape.Id];
                        shape.Left = position.X;
                        shape.Top = position.Y;
                    }
                }
                isRestored = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ApplyLayout(ArrangeMode mode) {
            if (!hasShapes) {
                return false;
            }
            bool reversed = mode == ArrangeMode.HorizontalReverse || mode == ArrangeMode.VerticalReverse || mode == ArrangeMode.CircleReverse || mode == ArrangeMode.ZigzagReverse;
            bool ready = layout.HasLabelKind();
            if (ready) {
                List<Shape> targets = shapes;
                Dictionary<int, PointF> positions = SlideLayout.LayoutEngine.ComputeLayout(layout, mode, reversed);
                PointF position;
                foreach (Shape shape in targets) {
                    if (positions.ContainsKey(shape.Id)) {
                        position = positions[shape.Id];
                        shape.Left = position.X;
                        shape.Top = position.Y;
                    }
                }
                isRestored = false;
                return true;
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent() {
            panel = new DesignPanel();
            SuspendLayout();
            panel.DrawBottomLine = true;
            panel.BorderColor = Color.FromArgb(216, 216, 216);
            panel.DrawLeftLine = true;
            panel.DrawRightLine = true;
            panel.DrawTopLine = true;
            panel.ShowBorder = false;
            panel.BorderWidth = 2;
            panel.VerticalLines = StringTable.GetString2(63276);
            panel.HorizontalLines = StringTable.GetString2(63276);
            panel.Dock = DockStyle.Fill;
            panel.Location = new Point(0, 0);
            panel.Margin = new Padding(0);
            panel.Name = StringTable.GetString2(144194);
            panel.BottomBorderOffset = 0;
            panel.RightBorderOffset = 0;
            panel.Size = new Size(188, 242);
            panel.TabIndex = 9;
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            Controls.Add(panel);
            Margin = new Padding(0);
            Name = StringTable.GetString2(155298);
            Size = new Size(188, 242);
            ResumeLayout(false);
        }

        /// <summary>
        /// Holds the mode, caption and preview image for one button, read by CreateButtons.
        /// </summary>
        private class LayoutEntry {
            
            private ArrangeMode kind;
            
            private string name;
            
            private Image preview;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public LayoutEntry(ArrangeMode kind, string name, Image preview) {
                SetKind(kind);
                Name = name;
                SetPreview(preview);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ArrangeMode GetKind() {
                return kind;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void SetKind(ArrangeMode value) {
                kind = value;
            }

            public string Name {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return name;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    name = value;
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public Image GetPreview() {
                return preview;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void SetPreview(Image value) {
                preview = value;
            }
        }
    }
}
