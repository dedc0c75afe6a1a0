using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Animation.Shared;
using App.Common;
using ControlRegistry;
using Layout;
using PowerPointTools2;
using ShapeArrangement;
using SlideAnimation;

namespace App.Presentation
{
    internal partial class MainForm : TitleBarForm
    {
        /// <summary>
        /// The state read from the current selection; null while nothing usable is selected.
        /// </summary>
        private SlideAnimator.SlideContext currentDocument;

        /// <summary>
        /// The selected shapes with their text at the time currentDocument was read, so a later
        /// refresh can tell whether the same selection is still in place.
        /// </summary>
        private Dictionary<Microsoft.Office.Interop.PowerPoint.Shape, string> shapeTexts;

        /// <summary>
        /// The shapes selected when PrepareForChange last ran.
        /// </summary>
        private List<Microsoft.Office.Interop.PowerPoint.Shape> capturedShapes;

        private bool isBusy;

        private bool isArranging;

        private List<string> suggestions = new List<string>();

        private bool suggestionsLoaded;

        /// <summary>
        /// Size of one line of link text, used to space the suggestion row.
        /// </summary>
        private SizeF rowSize;

        /// <summary>
        /// Set while the custom scroll bar and the list panel are being brought in step, so the
        /// change one makes to the other is not sent back.
        /// </summary>
        private bool isSyncingScroll;

        /// <summary>
        /// The panel registered in the control cache; a missing or disposed one is replaced by a
        /// new panel, which registers itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MainForm GetInstance()
        {
            ControlCache cache = ControlCache.GetInstance();
            MainForm form = cache.GetControl(ControlCache.ControlKey2.MainForm) as MainForm;
            if (form == null || form.IsDisposed)
            {
                form = new MainForm();
            }
            return form;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MainForm()
        {
            InitializeComponent();
            rowSize = GeometryHelper.MeasureTextSize("A", suggestionLinkFirst.Font);
            ControlCache cache = ControlCache.GetInstance();
            if (cache.ContainsControl(ControlCache.ControlKey2.MainForm))
            {
                cache.UnregisterControl(ControlCache.ControlKey2.MainForm);
            }
            cache.RegisterControl(this, ControlCache.ControlKey2.MainForm);
        }

        /// <summary>
        /// Reads the panel again when the form is activated or the selection changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void afterActivated(object sender, EventArgs e)
        {
            RefreshView(0, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void AfterShapeSelectChanged()
        {
            RefreshView(0, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void AfterSlideSelectChanged()
        {
            RefreshView(0, false);
        }

        /// <summary>
        /// Gives the keyboard back to the document window after an edit in the panel.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FocusDocumentWindow()
        {
            try
            {
                if (AnimationStore.CurrentAnimation.Application != null)
                {
                    AnimationStore.CurrentAnimation.Application.Activate();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Remembers the selected shapes before a change to the slide, so RefreshView can select
        /// them again when the change has moved the selection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PrepareForChange()
        {
            capturedShapes = null;
            try
            {
                if (PowerPointHelpers.HasSelectedShapes(null))
                {
                    capturedShapes = ShapeArranger.GetInstance().ListShapes(PowerPointHelpers.GetSelectedShapeRange());
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads the selection again and rebuilds the sections from it. A non-zero
        /// restoreSelection first selects the shapes captured by PrepareForChange; forceRebuild
        /// drops the cached state, so it is read anew even when the same shapes are selected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshView(int restoreSelection, bool forceRebuild)
        {
            if (restoreSelection != 0 && capturedShapes != null && capturedShapes.Count > 0)
            {
                try
                {
                    ShapeArranger.GetInstance().SelectShapes(capturedShapes);
                }
                catch
                {
                }
            }
            bool changed = false;
            currentDocument = SlideAnimator.GetInstance().ReuseMatchingState(forceRebuild ? null : currentDocument, ref shapeTexts, ref changed);
            RebuildPanels(currentDocument);
        }

        /// <summary>
        /// Fits the list panel to contentHeight pixels of sections, at most the height of the area
        /// that holds it; the custom scroll bar is shown only when the sections are taller than
        /// that area, and starts at the top.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResizeToContent(int contentHeight)
        {
            int areaHeight = listHostPanel.ClientSize.Height;
            scrollPanel.Height = Math.Min(contentHeight, areaHeight);
            scrollBarPanel.Visible = contentHeight > areaHeight;
            isSyncingScroll = true;
            scrollBar.Value = scrollBar.Minimum;
            isSyncingScroll = false;
        }

        /// <summary>
        /// Double-clicking any part of the panel acts as a double-click on the form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPanelDoubleClick(object sender, MouseEventArgs e)
        {
            OnAfterFormDoubleClick();
        }

        /// <summary>
        /// Maps the custom scroll bar's position, from Minimum to Maximum, onto the list panel's
        /// own scroll range.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnScrollBarScroll(object sender, EventArgs e)
        {
            if (isSyncingScroll)
            {
                return;
            }
            int range = scrollPanel.VerticalScroll.Maximum - scrollPanel.VerticalScroll.LargeChange + 1;
            int span = scrollBar.Maximum - scrollBar.Minimum;
            if (range <= 0 || span <= 0)
            {
                return;
            }
            isSyncingScroll = true;
            scrollPanel.AutoScrollPosition = new Point(0, (scrollBar.Value - scrollBar.Minimum) * range / span);
            isSyncingScroll = false;
        }

        /// <summary>
        /// One notch of the wheel moves the custom bar by SmallChange, up for a forward turn.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnScrollBarMouseWheel(object sender, MouseEventArgs e)
        {
            int value = scrollBar.Value - Math.Sign(e.Delta) * scrollBar.SmallChange;
            scrollBar.Value = Math.Max(scrollBar.Minimum, Math.Min(scrollBar.Maximum, value));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnListPanelScroll(object sender, ScrollEventArgs e)
        {
            SyncScrollBar();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnListPanelMouseWheel(object sender, MouseEventArgs e)
        {
            SyncScrollBar();
        }

        /// <summary>
        /// Moves the custom scroll bar to where the list panel has scrolled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SyncScrollBar()
        {
            if (isSyncingScroll)
            {
                return;
            }
            int range = scrollPanel.VerticalScroll.Maximum - scrollPanel.VerticalScroll.LargeChange + 1;
            if (range <= 0)
            {
                return;
            }
            int value = scrollBar.Minimum + scrollPanel.VerticalScroll.Value * (scrollBar.Maximum - scrollBar.Minimum) / range;
            isSyncingScroll = true;
            scrollBar.Value = Math.Max(scrollBar.Minimum, Math.Min(scrollBar.Maximum, value));
            isSyncingScroll = false;
        }
    }
}
