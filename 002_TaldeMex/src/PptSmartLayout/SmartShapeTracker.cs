/*
 * Keeps one shared tracker that watches the host's selection and keeps shape state current for
 * each feature flag that is switched on. A selection change rebuilds the tracked state under
 * syncRoot. That state is size trackers for locked shapes, a group layout over the selected shapes
 * or a group's items, and, for the smart layout pane, records of the visible shapes on the current
 * slide. A background loop posts a pass every 100 ms to the context created in StartMonitoring.
 * Each pass, also under syncRoot, applies size constraints and rearranges the group layout, and
 * every third pass updates the float box. Flags come from SetEventState, and passes exist only
 * after StartMonitoring.
 */
namespace PptSmartLayout
{
    using App.Animation.Shared;
    using FloatBox;
    using Microsoft.Office.Core;
    using Microsoft.Office.Interop.PowerPoint;
    using TaldeMex.PersonalSmartLayout;
    using PowerPointTools2;
    using SyvoMex;
    using static SyvoMex.TaldeMex;
    using ShapeArrangement;
    using ShapeLayout;
    using ShapeSizing;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Threading;

    internal partial class SmartShapeTracker
    {
        /// <summary>
        /// Feature flags keyed by event type. A missing key counts as off everywhere it is read,
        /// and every read and write is made under syncRoot.
        /// </summary>
        private Dictionary<EventSysType, bool> eventStates;
        private SynchronizationContext syncContext;
        /// <summary>
        /// Rebuilt from scratch on each refresh. It holds only the trackers whose ShapeDimensions
        /// reported Locked, and the shapes behind them are not released while they are tracked.
        /// </summary>
        private List<ShapeDimensions> sizeTrackers;
        /// <summary>
        /// Set by a refresh only while the scale feature is on. It becomes null when a single
        /// non-group shape or an empty group is selected, and passes then skip arranging.
        /// </summary>
        private ShapeGroupLayout groupLayout;
        /// <summary>
        /// Guards the flags, the trackers, the group layout, LayoutRecords and the float counter
        /// across the selection handler, the public methods and the posted passes.
        /// </summary>
        private readonly object syncRoot;
        /// <summary>
        /// Set under syncRoot, so a second StartMonitoring call starts no second loop. The loop
        /// keeps posting for as long as it is true.
        /// </summary>
        private bool isRunning;
        private static SmartShapeTracker instance;
        /// <summary>
        /// Records of the visible shapes on the slide seen at the last smart layout refresh. The
        /// next refresh compares the selection with them to decide whether suggestions are shown
        /// again.
        /// </summary>
        public List<ShapeRecord> LayoutRecords;
        /// <summary>
        /// Counts the passes that run with the float feature on. It is reset to 0 on reaching 3, so
        /// the float box work runs on every third such pass, about every 300 ms.
        /// </summary>
        private int floatUpdateCounter;

        /// <summary>
        /// Creates the tracker on the first call and returns that same instance afterwards. The
        /// constructor is private, so this is the way to obtain one.
        /// </summary>
        public static SmartShapeTracker GetInstance()
        {
            if (instance == null)
            {
                instance = new SmartShapeTracker();
            }
            return instance;
        }

        private SmartShapeTracker()
        {
            this.eventStates = new Dictionary<EventSysType, bool>();
            this.sizeTrackers = new List<ShapeDimensions>();
            this.syncRoot = new object();
            this.LayoutRecords = new List<ShapeRecord>();
        }

        /// <summary>
        /// Subscription happens before the loop exists, so a selection change can rebuild trackers
        /// before the first pass arrives.
        /// </summary>
        public void StartMonitoring()
        {
            lock (this.syncRoot)
            {
                if (!this.isRunning)
                {
                    this.isRunning = true;
                    this.SubscribeEvents();
                    // The passes touch the float box and the host's shapes, which belong to the
                    // thread that starts monitoring: they are posted to it.
                    this.syncContext = new System.Windows.Forms.WindowsFormsSynchronizationContext();
                    // The loop thread does no shape work itself. On each iteration it posts one
                    // pass to syncContext and sleeps, so the passes run where that context
                    // delivers them.
                    Thread thread = new Thread(delegate () {
                        while (this.isRunning)
                        {
                            // Replaced only when the field is null. A plain SynchronizationContext
                            // queues posts to the thread pool rather than to the starting thread.
                            if (this.syncContext == null)
                            {
                                this.syncContext = new SynchronizationContext();
                            }
                            if (this.syncContext != null)
                            {
                                // Each pass takes syncRoot, so it cannot interleave with a refresh
                                // or a flag change. The three features are checked separately,
                                // each with its own empty catch, so an exception in one does not
                                // stop the others in the same pass.
                                this.syncContext.Post(delegate (object state) { lock (this.syncRoot) {
                                    if (this.eventStates.ContainsKey(EventSysType.Event_SmartSize) && this.eventStates[EventSysType.Event_SmartSize])
                                    {
                                        try
                                        {
                                            if (this.sizeTrackers.Count > 0)
                                            {
                                                foreach (ShapeDimensions crr in this.sizeTrackers)
                                                {
                                                    // Re-applied on every pass to each tracker captured
                                                    // at the last refresh, not only once when the
                                                    // selection changes.
                                                    crr.ApplyConstraints();
                                                }
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    if (this.eventStates.ContainsKey(EventSysType.Event_SmartScale) && this.eventStates[EventSysType.Event_SmartScale])
                                    {
                                        try
                                        {
                                            // A false result from Arrange switches the scale
                                            // feature off, so later passes stop arranging until
                                            // SetEventState enables it again. An exception leaves
                                            // the flag on.
                                            if ((this.groupLayout != null) && !this.groupLayout.Arrange())
                                            {
                                                this.eventStates[EventSysType.Event_SmartScale] = false;
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    if (this.eventStates.ContainsKey(EventSysType.Event_UpdateFloat) && this.eventStates[EventSysType.Event_UpdateFloat])
                                    {
                                        try
                                        {
                                            this.floatUpdateCounter++;
                                            if (this.floatUpdateCounter >= 3)
                                            {
                                                this.floatUpdateCounter = 0;
                                                // While the helper reports suspended, the float box
                                                // is only set to show. Otherwise it is refreshed.
                                                if (PowerPointHelpers.GetInstance().IsSuspended())
                                                {
                                                    FloatBoxForm.SetFloatBoxState(FloatBoxForm.FloatBoxState.AF_Show);
                                                }
                                                else
                                                {
                                                    FloatBoxForm.RefreshFloatBox(null, false, true, false);
                                                }
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                } }, null);
                            }
                            // Sets the posting rate: one pass is queued per iteration, so passes
                            // arrive roughly every 100 ms plus the loop's own time.
                            Thread.Sleep(100);
                            System.Windows.Forms.Application.DoEvents();
                        }
                    });
                    // A background thread, so the loop does not keep the process alive once the
                    // foreground threads end.
                    thread.IsBackground = true;
                    thread.Start();
                }
            }
        }

        /// <summary>
        /// Every change of selection in the host rebuilds the trackers for the features that are
        /// switched on.
        /// </summary>
        private void SubscribeEvents()
        {
            AnimationStore.CurrentAnimation.Application.WindowSelectionChange += this.RefreshTrackedShapes;
        }

        /// <summary>
        /// Sets or adds the flag for a feature. Only enabling with refresh left true re-reads the current
        /// selection. Disabling never refreshes, so trackers built earlier remain until the next
        /// refresh.
        /// </summary>
        public void SetEventState(EventSysType eventType, bool enabled, bool refresh = true)
        {
            // The flag is written before the refresh, so the refresh already sees the new value
            // for this feature.
            lock (this.syncRoot)
            {
                if (!this.eventStates.ContainsKey(eventType))
                {
                    this.eventStates.Add(eventType, enabled);
                }
                else
                {
                    this.eventStates[eventType] = enabled;
                }
                if (enabled)
                {
                    if (refresh)
                    {
                        this.RefreshTrackedShapes(PowerPointHelpers.GetCurrentSelection());
                    }
                }
            }
        }

        public bool IsEventEnabled(EventSysType eventType)
        {
            bool enabled;
            lock (this.syncRoot)
            {
                // A missing key reads as false, matching how the passes and the refresh treat a
                // feature that was never set.
                enabled = this.eventStates.ContainsKey(eventType) && this.eventStates[eventType];
            }
            return enabled;
        }

        /// <summary>
        /// Returns true for an empty range, because All is true when there are no elements.
        /// Otherwise it is true only if every shape passes IsLayoutShape.
        /// </summary>
        private bool AllShapesSupportLayout(ShapeRange shapes)
        {
            return shapes.Cast<Shape>().All<Shape>(IsLayoutShape);
        }

        /// <summary>
        /// Runs on each selection change and when a feature is enabled. It works only in view mode
        /// 0 with shapes or text selected; in any other case the size trackers are merely cleared.
        /// Every exception is swallowed, so a failure part way through keeps whatever was built
        /// before it.
        /// </summary>
        private void RefreshTrackedShapes(Selection selection)
        {
            lock (this.syncRoot)
            {
                try
                {
                    // Cleared first and unconditionally, so a selection that fails the checks
                    // below leaves no size trackers from the previous selection.
                    this.sizeTrackers.Clear();
                    if ((PowerPointHelpers.GetCurrentViewMode() == 0) && (selection != null))
                    {
                        if ((selection.Type == PpSelectionType.ppSelectionShapes) || (selection.Type == PpSelectionType.ppSelectionText))
                        {
                            if (this.eventStates.ContainsKey(EventSysType.Event_SmartSize) && this.eventStates[EventSysType.Event_SmartSize])
                            {
                                Presentation presentation = PowerPointHelpers.GetActivePresentation();
                                try
                                {
                                    // Final presentations are skipped, so no size trackers are
                                    // built for them.
                                    if ((presentation != null) && !presentation.Final)
                                    {
                                        // When shapes inside a group are selected, the child range
                                        // is used, so trackers target those inner shapes rather
                                        // than the whole group.
                                        ShapeRange range = selection.HasChildShapeRange ? selection.ChildShapeRange : selection.ShapeRange;
                                        if (range != null)
                                        {
                                            try
                                            {
                                                for (int i = 1; i <= range.Count; i++)
                                                {
                                                    Shape shape = range[i];
                                                    // A shape held by a tracker keeps its reference.
                                                    // Every other shape's COM reference is released in
                                                    // the finally block, including when the
                                                    // ShapeDimensions constructor throws.
                                                    bool releaseShape = true;
                                                    try
                                                    {
                                                        ShapeDimensions dimensions = new ShapeDimensions(shape);
                                                        if (dimensions.Locked)
                                                        {
                                                            this.sizeTrackers.Add(dimensions);
                                                            releaseShape = false;
                                                        }
                                                    }
                                                    finally
                                                    {
                                                        if (releaseShape)
                                                        {
                                                            if (Marshal.IsComObject(shape)) Marshal.ReleaseComObject(shape);
                                                        }
                                                    }
                                                }
                                            }
                                            finally
                                            {
                                                // The range is released once the loop ends, even
                                                // when the loop throws.
                                                if (Marshal.IsComObject(range)) Marshal.ReleaseComObject(range);
                                            }
                                        }
                                    }
                                }
                                finally
                                {
                                    if (presentation != null)
                                    {
                                        if (Marshal.IsComObject(presentation)) Marshal.ReleaseComObject(presentation);
                                    }
                                }
                            }
                            if (this.eventStates.ContainsKey(EventSysType.Event_SmartScale) && this.eventStates[EventSysType.Event_SmartScale])
                            {
                                ShapeRange range2 = PowerPointHelpers.GetSelectedShapeRange();
                                // Several selected shapes form the group layout directly. With one
                                // shape, only the items of a selected group are used: a group of 3
                                // shapes gives a layout over those 3, while a single plain shape
                                // sets groupLayout to null.
                                if (range2.Count > 1)
                                {
                                    this.groupLayout = new ShapeGroupLayout(range2, false);
                                }
                                else
                                {
                                    List<Shape> groupItems = new List<Shape>();
                                    Shape item = range2[1];
                                    if (item.Type == MsoShapeType.msoGroup)
                                    {
                                        groupItems.AddRange(item.GroupItems.Cast<Shape>());
                                    }
                                    this.groupLayout = (groupItems.Count > 0) ? new ShapeGroupLayout(groupItems, false) : null;
                                }
                            }
                            // Smart layout work needs the helper to be enabled, the flag to be on,
                            // an app type other than APP_WPS and the global setting that shows
                            // smart layout.
                            if (PowerPointHelpers.GetInstance().IsEnabled() && (this.eventStates.ContainsKey(EventSysType.Event_SmartLayout) && this.eventStates[EventSysType.Event_SmartLayout]))
                            {
                                if ((AnimationStore.CurrentAnimation.AppType != ApplicationType.APP_WPS) && SyvoMex.PAHelperTool.RegistryConfig.GlobleConfig.IsShowSmartLayout)
                                {
                                    Type paneType = typeof(PersonalSmartLayoutLib);
                                    bool paneOpened = false;
                                    // The pane is created only if missing. paneOpened records that it
                                    // was opened during this refresh, which forces the cache
                                    // submit and the suggestion display below.
                                    if (AnimationStore.CurrentAnimation.GetActivePane(paneType) == null)
                                    {
                                        AnimationStore.CurrentAnimation.WTXUwrjxJYI((WindowKind.ActivationTarget.easSmartLayout), PowerPointHelpers.GetActivePresentation());
                                        paneOpened = true;
                                    }
                                    PocketCustomTaskPane activePane = AnimationStore.CurrentAnimation.GetActivePane(paneType);
                                    ShapeRange range3 = PowerPointHelpers.GetSelectedShapeRange();
                                    // Every selected shape must pass IsLayoutShape. A null range
                                    // skips the pane work.
                                    bool layoutSupported = (range3 != null) && this.AllShapesSupportLayout(range3);
                                    if ((activePane != null) && layoutSupported)
                                    {
                                        PersonalSmartLayoutLib control = activePane.Control as PersonalSmartLayoutLib;
                                        if (control != null)
                                        {
                                            // predicate starts out null, so the branch below
                                            // always builds the match delegate, and func2 ends up
                                            // referring to it.
                                            Func<ShapeRecord, bool> predicate = null;
                                            if (paneOpened)
                                            {
                                                control.SubmitCacheMsg();
                                            }
                                            // The window handle, the slide ID and a shape ID
                                            // together identify a shape in LayoutRecords.
                                            int windowId = PowerPointHelpers.GetActiveDocumentWindow().HWND;
                                            // Index 1 picks the first selected slide, because host
                                            // collections start at 1.
                                            int slideId = PowerPointHelpers.GetSelectedSlides()[1].SlideID;
                                            Slide slide = PowerPointHelpers.GetSelectedSlides()[1];
                                            int visibleCount = 0;
                                            int textCount = 0;
                                            // Every shape on the slide counts once for each test
                                            // it passes, so a visible text shape raises both
                                            // counts.
                                            foreach (Shape shape2 in slide.Shapes)
                                            {
                                                if (ShapeArranger.GetInstance().IsVisibleContentShape(shape2))
                                                {
                                                    visibleCount++;
                                                }
                                                if (ShapeArranger.GetInstance().HasEditableText(shape2))
                                                {
                                                    textCount++;
                                                }
                                            }
                                            // Suggestions are considered only on sparse slides or
                                            // when the pane was just opened. For example, 5
                                            // visible shapes with 4 text shapes qualify, while 6
                                            // visible shapes or 5 text shapes do not unless
                                            // paneOpened is true.
                                            if (((visibleCount <= 5) && (textCount < 5)) || paneOpened)
                                            {
                                                // With no earlier records the suggestions are shown.
                                                // Otherwise they are shown only if no selected shape
                                                // matches a record with the same window and slide,
                                                // so reselecting a shape seen at the last refresh
                                                // does not show them again.
                                                if (this.LayoutRecords.Count == 0)
                                                {
                                                    control.ShowLayoutDatas(slide, true);
                                                }
                                                else if (this.LayoutRecords.Count > 0)
                                                {
                                                    List<ShapeRecord> source = this.LayoutRecords;
                                                    Func<ShapeRecord, bool> func2 = predicate;
                                                    if (predicate == null)
                                                    {
                                                        predicate = delegate (ShapeRecord info) {
                                                            return range3.Cast<Shape>().Any<Shape>(delegate (Shape candidate) {
                                                                return (((info.WindowId == windowId) && (info.SlideId == slideId)) && (info.ShapeId == candidate.Id));
                                                            });
                                                        };
                                                        func2 = predicate;
                                                    }
                                                    if (!source.Any<ShapeRecord>(func2))
                                                    {
                                                        control.ShowLayoutDatas(slide, true);
                                                    }
                                                }
                                            }
                                            // The records are replaced after every refresh that
                                            // reaches this point, whether or not suggestions were
                                            // shown.
                                            this.LayoutRecords.Clear();
                                            foreach (Shape shape3 in PowerPointHelpers.GetSelectedSlides()[1].Shapes)
                                            {
                                                if (ShapeArranger.GetInstance().IsVisibleContentShape(shape3))
                                                {
                                                    // slideId was read from the same first selected
                                                    // slide, so every record in one refresh shares the
                                                    // window and slide values.
                                                    this.LayoutRecords.Add(new ShapeRecord { SlideId = slideId, WindowId = windowId, ShapeId = shape3.Id });
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Used by AllShapesSupportLayout. The same visibility test also decides which shapes are
        /// counted and recorded during a refresh.
        /// </summary>
        private static bool IsLayoutShape(Shape shape)
        {
            return ShapeArranger.GetInstance().IsVisibleContentShape(shape);
        }

        /// <summary>
        /// Identifies one shape by window handle, slide ID and shape ID. The refresh matches
        /// records field by field, never by reference.
        /// </summary>
        public class ShapeRecord
        {
            public int WindowId;
            public int SlideId;
            public int ShapeId;
        }
    }
}
