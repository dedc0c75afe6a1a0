/*
 * Turns global hotkey presses into editing actions on the open presentation. The constructor
 * builds a HotKeyManager, attaches a HandleHolder to the host application's main window, and makes
 * the holder the manager's message target. The window, visibility and focus callbacks then switch
 * the manager between RegisterHotKeyRecords and RebuildHotKeyRecords, depending on which
 * presentation window is visible. OnProcessHotKey reads the id of each key that fires and, in one
 * switch, records a usage entry and then toggles a pane, opens a floating form, runs a host
 * command or edits the selected shapes, text or slides. Several actions change what they do
 * according to which mouse button is held when the key arrives.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using SyvoMex;
using SyvoMex.HelperTool;
using System.Runtime.InteropServices;
using stdole;
using ActivityLogging;
using AnimationCopyTool;
using App.Animation.Shared;
using ControlRegistry;
using Conversion;
using HotKeyEvents;
using HotKeys;
using Events2;
using MessageForwarding;
using HotKeyModifiers;
using MessageHandling;
using PictureCropping;
using PocketRecorder;
using PowerPointTools2;
using ShapeArrangement;
using ShapeRotation;
using Telemetry.Usage;
using StringTable = Resources3.StringTable;

namespace PowerPointAnimationHelper
{
    /// <summary>
    /// Receives window, focus and visibility callbacks through the MessageHandlerBase overrides and
    /// owns the hotkey table for the add-in's lifetime; Release must be called to unregister keys
    /// and detach from the host window.
    /// </summary>
    class HotKeyController : MessageHandlerBase
    {
        /// <summary>
        /// Wraps the host application's window handle so that hotkey messages posted to that window
        /// reach the manager; it is attached in the constructor and reattached by
        /// EnsureWindowHandle when the handle stops being a window.
        /// </summary>
        HandleHolder hotkeyCommandHandler;
        /// <summary>
        /// Holds the hotkey records and raises the pressed events handled below; every Show, Hide
        /// and focus change ends in one of its two record calls.
        /// </summary>
        HotKeyManager viewHotKeyHandler;
        /// <summary>
        /// The handlers are attached before the holder becomes the manager's target, so a key that
        /// fires right after attachment already has a handler to reach.
        /// </summary>
        public HotKeyController()
        {
            //instance HotKeyHandler and register hotkey
            viewHotKeyHandler = new HotKeyManager();
            // Single-key presses go to OnProcessHotKey, which does all the dispatching; the
            // combination and status-message handlers attached next have empty bodies.
            viewHotKeyHandler.AddHotKeyPressedHandler(new HotKeyEventHandler(OnProcessHotKey));
            viewHotKeyHandler.AddCombinationPressedHandler(new HotKeyEventHandler(OnProcessSpecialHotKey));
            viewHotKeyHandler.AddStatusMessageHandler(new Action<HotKeyManager, string>(viewHotKeyHandler_Event_SpecialAnimationHotKey));
            if (hotkeyCommandHandler == null)
            {
                hotkeyCommandHandler = new HandleHolder(this);
            }
            IntPtr handle = AnimationStore.CurrentAnimation.AppHandle;
            // The message hook is switched on before AssignHandle, and the holder becomes the
            // manager's target, so hotkey messages arrive through the host application's window
            // handle.
            hotkeyCommandHandler.SetMessageHookEnabled(true);
            hotkeyCommandHandler.AssignHandle(AnimationStore.CurrentAnimation.AppHandle);
            viewHotKeyHandler.SetTargetWindow(hotkeyCommandHandler);
        }
        /// <summary>
        /// Win32 call used by the two SendKeys helpers to bring a window to the front, so that the
        /// keystrokes sent afterwards go to it.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);
        /// <summary>
        /// Visible true registers the records and false rebuilds them, the same pair that Show and
        /// Hide use.
        /// </summary>
        public override SyvoMex.HRESULT OnVisibleChanged(bool paramNotify)
        {
            if (paramNotify)
            {
                viewHotKeyHandler.RegisterHotKeyRecords();
            }
            else
            {
                viewHotKeyHandler.RebuildHotKeyRecords();
            }
            return SyvoMex.HRESULT.S_OK;
        }
        /// <summary>
        /// With one presentation or fewer, a focus gain rebuilds the records and a focus loss
        /// registers them, which is the reverse of OnVisibleChanged. With several presentations,
        /// only PowerPoint 2013 or later is handled here; other hosts pass straight to the base
        /// call with the records untouched.
        /// </summary>
        public override SyvoMex.HRESULT OnFocusChanged(IntPtr paramPresentation, bool paramNotify)
        {
            var presentations = PowerPointHelpers.GetPowerPointApp().Presentations;
            if (presentations.Count <= 1)
            {
                if (paramNotify)
                {
                    viewHotKeyHandler.RebuildHotKeyRecords();
                }
                else
                {
                    viewHotKeyHandler.RegisterHotKeyRecords();
                }
            }
            else
            {
                // From this version on each presentation has its own top-level window, so the code
                // checks whether any window other than the one given is visible before it touches
                // the hotkeys.
                if (AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.APP_PowerPoint
                    && AnimationStore.CurrentAnimation.appVersion >= SyvoMex.TaldeMex.AppVersion.MSO_2013)
                {
                    // For each presentation, the parent of its first document window is compared
                    // with paramPresentation. For example, with two presentations open and the
                    // second one's frame visible but not the one given, the method returns
                    // S_FAILED at once, without changing the records or calling the base method.
                    foreach (Microsoft.Office.Interop.PowerPoint.Presentation presentation in presentations)
                    {
                        var actualwndHandle = PowerPointHelpers.GetFirstWindowHandle(presentation);
                        var appHandle = NativeAccessibility.NativeMethods.GetAncestor(actualwndHandle, NativeAccessibility.NativeMethods.WindowLongIndex.Parent);
                        if (appHandle != paramPresentation && NativeAccessibility.NativeMethods.IsWindowVisible(appHandle))
                        {
                            return SyvoMex.HRESULT.S_FAILED;
                        }
                    }
                    // Reached only when no other presentation frame is visible, and then it uses
                    // the same polarity as the single-presentation branch above.
                    if (paramNotify)
                    {
                        viewHotKeyHandler.RebuildHotKeyRecords();
                    }
                    else
                    {
                        viewHotKeyHandler.RegisterHotKeyRecords();
                    }
                }
            }
            // Every path that does not return S_FAILED ends here, so the base class sees each
            // focus change whether or not the records were changed.
            return base.OnFocusChanged(paramPresentation, paramNotify);
        }
        /// <summary>
        /// Walks two parent levels up from paramHWND and returns the grandparent. If either level
        /// is zero, or the native calls throw, the original handle is returned, so callers always
        /// get a usable handle to test for visibility.
        /// </summary>
        IntPtr GetPresentationWindow(IntPtr paramHWND)
        {
            try
            {
                IntPtr pwnd1 = NativeAccessibility.NativeMethods.GetAncestor(paramHWND, NativeAccessibility.NativeMethods.WindowLongIndex.Parent);
                if (pwnd1 != IntPtr.Zero)
                {
                    IntPtr pwnd2 = NativeAccessibility.NativeMethods.GetAncestor(pwnd1, NativeAccessibility.NativeMethods.WindowLongIndex.Parent);
                    if (pwnd2 != IntPtr.Zero)
                    {
                        return pwnd2;
                    }
                }
            }
            catch { }
            // Fallback for a window with no grandparent, or for a failed lookup; callers then test
            // the visibility of the given window itself.
            return paramHWND;
        }
        /// <summary>
        /// Acts only for WPS 2013 or later and only after the holder has a handle; every other host
        /// returns S_OK without changing anything. Any exception is swallowed and S_OK is still
        /// returned.
        /// </summary>
        public override SyvoMex.HRESULT OnHandleCreated(IntPtr paramHWND)
        {
            try
            {
                // Same host and handle guard as OnHandleDestroyed and OnProcessHotKey; all three
                // react only to windows whose class name contains the same marker text.
                if (AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.APP_WPS
                  && AnimationStore.CurrentAnimation.appVersion >= SyvoMex.TaldeMex.AppVersion.WPS_2013 && hotkeyCommandHandler.Handle != IntPtr.Zero)
                {
                    string clsName = NativeAccessibility.NativeMethods.GetWindowClassName(paramHWND);
                    // ToUpper makes the class-name match case-insensitive, so a class name written
                    // in lower case still matches the upper-case marker.
                    if (clsName.ToUpper().Contains("IMMERSIVE SHELL"))
                    {
                        // Hotkeys are active while the window two levels above the new one is
                        // visible and are rebuilt while it is hidden.
                        IntPtr CoreWindow = GetPresentationWindow(paramHWND);
                        if (NativeAccessibility.NativeMethods.IsWindowVisible(CoreWindow))
                        {
                            viewHotKeyHandler.RegisterHotKeyRecords();
                        }
                        else
                        {
                            viewHotKeyHandler.RebuildHotKeyRecords();
                        }
                    }
                }
            }
            catch
            {
            }
            return SyvoMex.HRESULT.S_OK;
        }
        /// <summary>
        /// Same body as OnHandleCreated: on WPS 2013 or later, a matching window that is created or
        /// destroyed both lead to a fresh check of the grandparent's visibility.
        /// </summary>
        public override SyvoMex.HRESULT OnHandleDestroyed(IntPtr paramHWND)
        {
            try
            {
                if (AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.APP_WPS
                  && AnimationStore.CurrentAnimation.appVersion >= SyvoMex.TaldeMex.AppVersion.WPS_2013 && hotkeyCommandHandler.Handle != IntPtr.Zero)
                {
                    string clsName = NativeAccessibility.NativeMethods.GetWindowClassName(paramHWND);
                    if (clsName.ToUpper().Contains("IMMERSIVE SHELL"))
                    {
                        IntPtr CoreWindow = GetPresentationWindow(paramHWND);
                        if (NativeAccessibility.NativeMethods.IsWindowVisible(CoreWindow))
                        {
                            viewHotKeyHandler.RegisterHotKeyRecords();
                        }
                        else
                        {
                            viewHotKeyHandler.RebuildHotKeyRecords();
                        }
                    }
                }
            }
            catch
            {
            }
            return SyvoMex.HRESULT.S_OK;
        }
        /// <summary>
        /// Unregisters the keys before detaching the handle; after this call no hotkey message
        /// reaches OnProcessHotKey until a handle is assigned again.
        /// </summary>
        public void Release()
        {
            viewHotKeyHandler.UnregisterAllHotKeys();
            hotkeyCommandHandler.ReleaseHandle();
        }
        /// <summary>
        /// Can be called at any time to resynchronise: it registers the records again when the
        /// manager holds any, then replaces the holder's handle if the host window behind it has
        /// been destroyed.
        /// </summary>
        public void EnsureWindowHandle()
        {
            if (viewHotKeyHandler.HasHotKeys())
            {
                viewHotKeyHandler.RegisterHotKeyRecords();
            }
            // IsWindow fails once the host has destroyed or recreated its main window. The old
            // handle is released first and then the current AppHandle is assigned, and any failure
            // is swallowed so the caller is not interrupted.
            if (!NativeAccessibility.NativeMethods.IsWindow(hotkeyCommandHandler.Handle))
            {
                try
                {
                    hotkeyCommandHandler.ReleaseHandle();
                    hotkeyCommandHandler.AssignHandle(AnimationStore.CurrentAnimation.AppHandle);
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Hiding calls RebuildHotKeyRecords, the same call the visibility and window callbacks
        /// make when the relevant window is hidden.
        /// </summary>
        public void Hide()
        {
            viewHotKeyHandler.RebuildHotKeyRecords();
        }
        /// <summary>
        /// The counterpart of Hide, matching OnVisibleChanged(true).
        /// </summary>
        public void Show()
        {
            viewHotKeyHandler.RegisterHotKeyRecords();
        }
        /// <summary>
        /// paramKey is cast straight to ModifierKeys2 as the modifier mask and paramMappingKey is
        /// the key. The second key of a chord is set to None, so each hotkey added here is a single
        /// combination. The return value is whatever TryAddHotKey reports.
        /// </summary>
        public bool RegisterHotKey(SyvoMex.HelperTool.PocketHotKeyId paramKeyId, string paramName, int paramKey, Keys paramMappingKey)
        {
            return viewHotKeyHandler.TryAddHotKey(new HotKeys2.HotKey(paramKeyId, paramName, (ModifierKeys2)paramKey, paramMappingKey, ModifierKeys2.None, Keys.None));
        }
        /// <summary>
        /// Removes by id only; the result from RemoveHotKeyById is passed back unchanged.
        /// </summary>
        public bool UnregisterHotKey(SyvoMex.HelperTool.PocketHotKeyId paramKeyId)
        {
            return viewHotKeyHandler.RemoveHotKeyById(paramKeyId);
        }
        /// <summary>
        /// Attached to the manager's status messages in the constructor; its body is empty, so
        /// those messages have no effect here.
        /// </summary>
        void viewHotKeyHandler_Event_SpecialAnimationHotKey(HotKeyManager arg1, string arg2)
        {
        }
        /// <summary>
        /// Brings handle to the front, then SendWait types the keys into whichever window is active
        /// and waits for them to be processed. Any failure, including a window that cannot be
        /// raised, is swallowed.
        /// </summary>
        public static void SendKeysToWindow(IntPtr handle, string keys)
        {
            try
            {
                SetForegroundWindow(handle);
                System.Windows.Forms.SendKeys.SendWait(keys);
            }
            catch { }
        }
        /// <summary>
        /// Same as SendKeysToWindow, but the target is always the host application's main window
        /// taken from AnimationStore.
        /// </summary>
        public static void SendKeysToActiveWindow(string keys)
        {
            try
            {
                SetForegroundWindow(AnimationStore.CurrentAnimation.AppHandle);
                System.Windows.Forms.SendKeys.SendWait(keys);
            }
            catch { }
        }
        /// <summary>
        /// Dispatches one hotkey press. The WPS guard first drops the press, and rebuilds the
        /// records, when the presentation window is hidden. The switch then runs the action for the
        /// id. A SystemException from any case is logged and swallowed, and unknown ids fall to
        /// default and do nothing.
        /// </summary>
        void OnProcessHotKey(object sender, HotKeyEventArgs e)
        {
            try
            {
                if (AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.APP_WPS
                      && AnimationStore.CurrentAnimation.appVersion >= SyvoMex.TaldeMex.AppVersion.WPS_2013 && hotkeyCommandHandler.Handle != IntPtr.Zero)
                {
                    string clsName = NativeAccessibility.NativeMethods.GetWindowClassName(hotkeyCommandHandler.Handle);
                    if (clsName.ToUpper().Contains("IMMERSIVE SHELL"))
                    {
                        IntPtr CoreWindow = GetPresentationWindow(hotkeyCommandHandler.Handle);
                        // On WPS 2013 or later, a press that arrives while the presentation window
                        // above the holder is hidden is not acted on; the records are rebuilt and
                        // the handler returns before any action runs.
                        if (!NativeAccessibility.NativeMethods.IsWindowVisible(CoreWindow))
                        {
                            viewHotKeyHandler.RebuildHotKeyRecords();
                            return;
                        }
                    }
                }
                // Most cases below first record a usage entry made of four string-table texts and
                // then act; the preview, recording and reference-rule cases act without recording.
                SyvoMex.HelperTool.PocketHotKeyId hotKeyId = e.KeyId();
                switch (hotKeyId)
                {
                    // Toggles the library pane. The library is loaded only when the pane has just
                    // become visible and ActivePresentation returned true; hiding the pane does
                    // nothing further.
                    case SyvoMex.HelperTool.PocketHotKeyId.Hot_ShowDesignPane:
                        {
                            UsageTracker.GetInstance().Record(StringTable.GetString2(157184), StringTable.GetString2(157192),
                                StringTable.GetString2(72612), StringTable.GetString2(157202));
                        }
                        {
                            // Evaluated before the pane is toggled, so the activation call runs on
                            // every press, including the one that hides the pane.
                            bool bshowGallery = AnimationStore.CurrentAnimation.ActivePresentation(WindowKind.ActivationTarget.TaldeMex, AnimationStore.CurrentAnimation.Application.ActivePresentation);
                            Type designPaneType = typeof(PanelModules.LibraryPane);
                            var paneDesign = AnimationStore.CurrentAnimation.GetActivePane(designPaneType);
                            paneDesign.Visible = !paneDesign.Visible;
                            if (paneDesign.Visible)
                            {
                                if (bshowGallery)
                                {
                                    var galler = paneDesign.Control as WebPanelModules.ILibraryContainer;
                                    galler.ShowLibrary("TaldeMex", "");
                                }
                            }
                        }
                        break;
                    // Activates the presentation for the member target and then flips the
                    // transition panel's visibility, so each press alternately shows and hides it.
                    case SyvoMex.HelperTool.PocketHotKeyId.Hot_ShowPersonalTrans:
                        {
                            UsageTracker.GetInstance().Record(StringTable.GetString2(157184), StringTable.GetString2(157226),
                                StringTable.GetString2(72612), StringTable.GetString2(157236));
                        }
                        AnimationStore.CurrentAnimation.ActivePresentation(WindowKind.ActivationTarget.Pocket_Member, AnimationStore.CurrentAnimation.Application.ActivePresentation);
                        var pDesignPaneType = typeof(SlideTransitions.TransitionPanel);
                        var pShareDesignPane = AnimationStore.CurrentAnimation.GetActivePane(pDesignPaneType);
                        pShareDesignPane.Visible = !pShareDesignPane.Visible;
                        break;
                    // Needs at least one selected shape. Without one, a message box is shown and
                    // the handler returns before any form is touched.
                    case SyvoMex.HelperTool.PocketHotKeyId.Hot_AddNewAnim:
                        {
                            UsageTracker.GetInstance().Record(StringTable.GetString2(157184), StringTable.GetString2(157258),
                                StringTable.GetString2(72612), StringTable.GetString2(157268));
                        }
                        if (!PowerPointHelpers.HasSelectedShapes(null))
                        {
                            Dialogs3.MessageDisplay.Show2("TaldeMex",
                                null, "ctl0", Dialogs3.MessageDisplay.MessageButtons.ADD_ANIMATION, true, true,
                                "TaldeMex", "", -1, false, "TaldeMex", false,
                                Dialogs3.MessageDisplay.MessageIcon.TARGET_PARAGARPOINT, "", false);
                            return;
                        }
                        Microsoft.Office.Interop.PowerPoint._Application paragarpoint = AnimationStore.CurrentAnimation.Application;
                        // With no slide in the selection nothing more happens, because the form is
                        // bound to the selected shapes and to the first selected slide.
                        if (PowerPointHelpers.HasSelectedSlides(null))
                        {
                            ControlCache controlRef = ControlCache.GetInstance();
                            SyvoMexUi.AnimationPanelForm recRef = null;
                            // A new form is constructed only when the cache has no entry under
                            // this key. The form used below is always the one read back from the
                            // cache, and if that lookup gives null the press ends without further
                            // action.
                            if (!controlRef.ContainsControl(ControlCache.ControlKey2.NAVIGATIONDRAW_WHITEBOARD))
                            {
                                recRef = new SyvoMexUi.AnimationPanelForm(PowerPointHelpers.GetSelectedShapeRange(), paragarpoint.ActiveWindow.Selection.SlideRange[1]);
                            }
                            recRef = controlRef.GetControl(ControlCache.ControlKey2.NAVIGATIONDRAW_WHITEBOARD) as SyvoMexUi.AnimationPanelForm;
                            if (recRef != null)
                            {
                                // An open form is retargeted to the current selection instead of
                                // being moved; a hidden form is centred on the active window and
                                // restored.
                                if (recRef.Visible)
                                {
                                    recRef.SetTarget(PowerPointHelpers.GetSelectedShapeRange(), paragarpoint.ActiveWindow.Selection.SlideRange[1]);
                                }
                                else
                                {
                                    var point = PowerPointHelpers.GetActiveWindowCenter();
                                    // Centres the form on the active window; for example, a centre
                                    // of (800, 450) and a 400 by 300 form give a location of (600,
                                    // 300). The integer division rounds an odd width or height
                                    // down.
                                    recRef.Location = new System.Drawing.Point(point.X - recRef.Width / 2, point.Y - recRef.Height / 2);
                                    recRef.RestoreWindow();
                                }
                            }
                        }
                        break;
                    // Copy and paste share one AnimationCopier instance, so a later paste works on
                    // whatever this copy call has stored.
                    case SyvoMex.HelperTool.PocketHotKeyId.Hot_CopyAnim:
                        {
                            UsageTracker.GetInstance().Record(StringTable.GetString2(157184), StringTable.GetString2(157290),
                                StringTable.GetString2(72612), StringTable.GetString2(157300));
                        }
                        AnimationCopier.GetInstance().CopyAnimation();
                        break;
                    case SyvoMex.HelperTool.PocketHotKeyId.Hot_PasteAnim:
                        {
                            UsageTracker.GetInstance().Record(StringTable.GetString2(157184), StringTable.GetString2(157290),
                                StringTable.GetString2(72612), StringTable.GetString2(157300));
                        }
                        AnimationCopier.GetInstance().PasteAnimation();
                        break;
                    // Passes false to ClearPresentation, and writes the usage entry before the
                    // call so that the entry is kept even if the clearing throws.
                    case SyvoMex.HelperTool.PocketHotKeyId.Hot_DelSlideShape:
                        {
                            UsageTracker.GetInstance().Record(StringTable.GetString2(157184), StringTable.GetString2(157322),
                                StringTable.GetString2(72612), StringTable.GetString2(157332));
                        }
                        FormatCopying.SlideTools3.ClearPresentation(false);
                        break;
                    case SyvoMex.HelperTool.PocketHotKeyId.Hot_DelAnim:
                        {
                            UsageTracker.GetInstance().Record(StringTable.GetString2(157184), StringTable.GetString2(157354),
                                StringTable.GetString2(72612), StringTable.GetString2(157364));
                        }
                        AnimationStore.CurrentAnimation.OnAnimAutoDelete(null);
                        break;
                    // Opens a directory by running a host command whose name is taken from the
                    // string table.
                    case SyvoMex.HelperTool.PocketHotKeyId.Hot_OpenDir:
                        {
                            UsageTracker.GetInstance().Record(StringTable.GetString2(157184), StringTable.GetString2(157354),
                                StringTable.GetString2(72612), StringTable.GetString2(157386));
                        }
                        SyvoMex.PowerPointHelper.ExcutemCmd(AnimationStore.CurrentAnimation.Application, StringTable.GetString2(157408));
                        break;
                    // Runs only when the selection holds at least one embedded or linked picture.
                    // Other shape types are ignored, and an empty selection does nothing.
                    case SyvoMex.HelperTool.PocketHotKeyId.Hot_ClipTool:
                        {
                            UsageTracker.GetInstance().Record(StringTable.GetString2(157184), StringTable.GetString2(157354),
                                StringTable.GetString2(72612), StringTable.GetString2(157428));
                        }
                        if (PowerPointHelpers.HasSelectedShapes(null))
                        {
                            ShapeRange selRangeRef = PowerPointHelpers.GetSelectedShapeRange();
                            bool bfind = false;
                            // Stops at the first picture found, because a single picture is enough
                            // to enable cropping.
                            foreach (Microsoft.Office.Interop.PowerPoint.Shape mshp in selRangeRef)
                            {
                                if (mshp.Type == Microsoft.Office.Core.MsoShapeType.msoPicture
                                    || mshp.Type == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture)
                                {
                                    bfind = true;
                                    break;
                                }
                            }
                            // The host command runs before the crop panel is created, and the
                            // panel is then centred on the active window in the same way as the
                            // other floating forms.
                            if (bfind)
                            {
                                SyvoMex.PowerPointHelper.ExcutemCmd(AnimationStore.CurrentAnimation.Application, StringTable.GetString2(157452));
                                CropPanel mChild = new CropPanel();
                                var point = PowerPointHelpers.GetActiveWindowCenter();
                                mChild.Location = new System.Drawing.Point(point.X - mChild.Width / 2, point.Y - mChild.Height / 2);
                                mChild.RestoreWindow();
                            }
                        }
                        break;
                    // Preview and the four recording keys are passed on to the shared dispatcher
                    // with their id unchanged and are not recorded here.
                    case SyvoMex.HelperTool.PocketHotKeyId.Hot_Preview:
                        HotKeyDispatcher.GetInstance().HandleHotKey(hotKeyId);
                        break;
                    case SyvoMex.HelperTool.PocketHotKeyId.Hot_ChangeByRef:
                        AnimationStore.CurrentAnimation.OnMeasureShpeByRule(null);
                        break;
                    case SyvoMex.HelperTool.PocketHotKeyId.Hot_SetAsReferObj:
                        AnimationStore.CurrentAnimation.OnSetShapeRule(null);
                        break;
                    case SyvoMex.HelperTool.PocketHotKeyId.Hot_RecordPreve:
                    case SyvoMex.HelperTool.PocketHotKeyId.Hot_RecordNext:
                    case SyvoMex.HelperTool.PocketHotKeyId.Hot_RecordPuasePlay:
                    case SyvoMex.HelperTool.PocketHotKeyId.Hot_RecordStartStop:
                        HotKeyDispatcher.GetInstance().HandleHotKey(hotKeyId);
                        break;
                    // The three format and animation pane keys record usage under a different
                    // first string from the other cases and then run a named host command.
                    case SyvoMex.HelperTool.PocketHotKeyId.Hot_ShwoAnimPane:
                        {
                            UsageTracker.GetInstance().Record(StringTable.GetString2(157478), StringTable.GetString2(157486),
                                StringTable.GetString2(72612), StringTable.GetString2(157496));
                        }
                        {
                            var appRef = AnimationStore.CurrentAnimation.Application;
                            string excuteCmd = StringTable.GetString2(157518);
                            SyvoMex.PowerPointHelper.ExcutemCmd(appRef, excuteCmd);
                        }
                        break;
                    case SyvoMex.HelperTool.PocketHotKeyId.Hot_ShwoBackFormatPane:
                        {
                            UsageTracker.GetInstance().Record(StringTable.GetString2(157478), StringTable.GetString2(157552),
                                StringTable.GetString2(72612), StringTable.GetString2(157562));
                        }
                        {
                            var appRef = AnimationStore.CurrentAnimation.Application;
                            string excuteCmd = StringTable.GetString2(156948);
                            SyvoMex.PowerPointHelper.ExcutemCmd(appRef, excuteCmd);
                        }
                        break;
                    // The shape format pane command is the default. When the selection holds no
                    // shapes, the background pane command is used instead, so an empty selection
                    // opens the background pane.
                    case SyvoMex.HelperTool.PocketHotKeyId.Hot_ShwoShapeFormatPane:
                        {
                            UsageTracker.GetInstance().Record(StringTable.GetString2(157478), StringTable.GetString2(157586),
                                StringTable.GetString2(72612), StringTable.GetString2(157596));
                        }
                        {
                            var appRef = AnimationStore.CurrentAnimation.Application;
                            var excuteCmd = StringTable.GetString2(156866);

                            try
                            {
                                // If reading the selection throws, the catch below skips the
                                // command, so no pane opens.
                                if (PowerPointHelpers.GetSelectedShapeRange().Count <= 0)
                                {
                                    excuteCmd = StringTable.GetString2(156948);
                                }
                                SyvoMex.PowerPointHelper.ExcutemCmd(appRef, excuteCmd);
                            }
                            catch { }
                        }
                        break;
                    case SyvoMex.HelperTool.PocketHotKeyId.Hot_SelectInverse:
                        {
                            UsageTracker.GetInstance().Record(StringTable.GetString2(157184), StringTable.GetString2(95612),
                                StringTable.GetString2(72612), StringTable.GetString2(157618));
                        }
                        FormatCopying.SlideTools3.SelectInvertedItems();
                        break;
                    // Requires a selection, as adding an animation does. The mouse button held
                    // when the key fires then chooses among random fill (left), random placement
                    // (right), even rotation (middle) and the rotation form (no button).
                    case SyvoMex.HelperTool.PocketHotKeyId.Hot_ShapeRoate:
                        {
                            if (!PowerPointHelpers.HasSelectedShapes(null))
                            {
                                Dialogs3.MessageDisplay.Show2("TaldeMex",
                                   null, "ctl0", Dialogs3.MessageDisplay.MessageButtons.ADD_ANIMATION, true, true,
                                   "TaldeMex", "", -1, false, "TaldeMex", false,
                                   Dialogs3.MessageDisplay.MessageIcon.TARGET_PARAGARPOINT, "", false);
                                return;
                            }
                            // The seed comes from the hash code of a new provider object; the
                            // generator is only used by the right-button placement below.
                            Random random = new Random(new System.Security.Cryptography.RNGCryptoServiceProvider().GetHashCode());
                            // Control.MouseButtons is compared for equality, so holding two
                            // buttons together matches none of the three branches and falls
                            // through to the rotation form.
                            if (Control.MouseButtons == System.Windows.Forms.MouseButtons.Left)
                            {
                                UsageTracker.GetInstance().Record(StringTable.GetString2(157184), StringTable.GetString2(157636),
                                    StringTable.GetString2(72612), "随机填充当前形状");
                                var shapeList = PowerPointHelpers.GetSelectedShapeRange();
                                foreach (Microsoft.Office.Interop.PowerPoint.Shape item in shapeList)
                                {
                                    try
                                    {
                                        // Only shapes whose fill is visible are recoloured. A
                                        // shape that throws, such as one without a fill, is
                                        // skipped and the loop goes on.
                                        if (item.Fill.Visible == MsoTriState.msoTrue)
                                        {
                                            // ColorMatcher converts the random colour to the
                                            // blue-green-red order that the host's RGB property
                                            // expects.
                                            item.Fill.ForeColor.RGB = ColorMatcher.ToBgrHex(ColorMatcher.RandomColor());
                                        }
                                    }
                                    catch { }

                                }
                            }
                            else if (Control.MouseButtons == System.Windows.Forms.MouseButtons.Right)
                            {
                                UsageTracker.GetInstance().Record(StringTable.GetString2(157184), StringTable.GetString2(157668),
                                    StringTable.GetString2(72612), "右键点击随机排列选择形状");
                                // Scatters each selected shape to a random position within the
                                // slide size; each shape is moved on its own, so shapes may
                                // overlap.
                                var shapeList = PowerPointHelpers.GetSelectedShapeRange();
                                var renageRect = PowerPointHelpers.GetSlideSize();
                                foreach (Microsoft.Office.Interop.PowerPoint.Shape item in shapeList)
                                {
                                    // The first draw can run past the right or bottom edge; the
                                    // two checks below pull such a shape back inside.
                                    item.Left = (float)(random.NextDouble() * renageRect.Width);
                                    item.Top = (float)(random.NextDouble() * renageRect.Height);
                                    // Example: slide width 960, shape width 200 and a draw of 0.9
                                    // give a left of 864. As 864 + 200 exceeds 960, the left
                                    // becomes 760 minus 0 to 9, that is 751 to 760. A shape wider
                                    // than the slide ends up with a negative left.
                                    if (item.Left + item.Width > renageRect.Width)
                                    {
                                        item.Left = renageRect.Width - item.Width - random.Next(10);
                                    }
                                    if (item.Top + item.Height > renageRect.Height)
                                    {
                                        item.Top = renageRect.Height - item.Height - random.Next(10);
                                    }
                                }
                            }
                            else if (Control.MouseButtons == System.Windows.Forms.MouseButtons.Middle)
                            {
                                UsageTracker.GetInstance().Record(StringTable.GetString2(157184), StringTable.GetString2(157700),
                                    StringTable.GetString2(72612), "中间点击均分排列选择形状");
                                var shapeList = PowerPointHelpers.GetSelectedShapeRange();
                                // ShapeArranger turns the COM range into a list, so that IndexOf
                                // can give each shape its position.
                                var shapeArray = ShapeArranger.GetInstance().ListShapes(shapeList);
                                var renageRect = PowerPointHelpers.GetSlideSize();
                                foreach (Microsoft.Office.Interop.PowerPoint.Shape item in shapeArray)
                                {
                                    // Spreads the rotations evenly over a full turn: four shapes
                                    // get 0, 90, 180 and 270 degrees. If the list holds the same
                                    // shape twice, IndexOf gives the first position both times.
                                    item.Rotation = (float)(shapeArray.IndexOf(item) * (360f / shapeArray.Count));
                                }
                            }
                            else
                            {
                                UsageTracker.GetInstance().Record(StringTable.GetString2(157184), StringTable.GetString2(95622),
                                    StringTable.GetString2(72612), StringTable.GetString2(157732));

                                // No button held: the rotation form is toggled. A new form is
                                // constructed only when the cache has no entry, and the form used
                                // is always the one read back from the cache.
                                var pDragRatatePanel = ControlCache.GetInstance();
                                RotationForm documentRef = null;
                                if (!pDragRatatePanel.ContainsControl(ControlCache.ControlKey2.NAVIGATIONDRAW_NORMAL))
                                {
                                    documentRef = new RotationForm();
                                    documentRef.SetFrameRotationEnabled(RotationForm.HasTextShapes());
                                }
                                documentRef = pDragRatatePanel.GetControl(ControlCache.ControlKey2.NAVIGATIONDRAW_NORMAL) as RotationForm;
                                if (documentRef != null)
                                {
                                    // The text-frame option is set again on every press so that it
                                    // matches the current selection, even for a cached form made
                                    // for an earlier one.
                                    documentRef.SetFrameRotationEnabled(RotationForm.HasTextShapes());
                                    // A visible form is hidden and a hidden one is centred on the
                                    // active window and restored, so repeated presses alternate
                                    // between the two.
                                    if (documentRef.Visible)
                                    {
                                        documentRef.HideWindow();
                                    }
                                    else
                                    {
                                        var point = PowerPointHelpers.GetActiveWindowCenter();
                                        documentRef.Location = new System.Drawing.Point(point.X - documentRef.Width / 2, point.Y - documentRef.Height / 2);
                                        documentRef.RestoreWindow();
                                    }
                                }
                            }
                        }
                        break;
                    // The four z-order keys share one block. The inner switch picks the command
                    // for each shape, and a usage entry is written once per shape, not once per
                    // press.
                    case SyvoMex.HelperTool.PocketHotKeyId.Hot_ShapeZOrderUp:
                    case SyvoMex.HelperTool.PocketHotKeyId.Hot_ShapeZOrderDown:
                    case SyvoMex.HelperTool.PocketHotKeyId.Hot_ShapeZOrderTop:
                    case SyvoMex.HelperTool.PocketHotKeyId.Hot_ShapeZOrderBottom:
                        {
                            var appRef = AnimationStore.CurrentAnimation.Application;
                            try
                            {
                                // An empty selection does nothing. An exception on any shape ends
                                // the loop, so the shapes after it keep their order.
                                if (PowerPointHelpers.GetSelectedShapeRange().Count > 0)
                                {
                                    foreach (Microsoft.Office.Interop.PowerPoint.Shape item in PowerPointHelpers.GetSelectedShapeRange())
                                    {
                                        // Each shape is moved one step or to an end of the stack
                                        // in selection order. For the one-step moves, shapes that
                                        // are next to each other can change places again as later
                                        // shapes move.
                                        switch (hotKeyId)
                                        {
                                            case SyvoMex.HelperTool.PocketHotKeyId.Hot_ShapeZOrderUp:
                                                {
                                                    UsageTracker.GetInstance().Record(StringTable.GetString2(157478), StringTable.GetString2(157754),
                                                        StringTable.GetString2(72612), "命令前移选择形状");
                                                }
                                                item.ZOrder(MsoZOrderCmd.msoBringForward);
                                                break;
                                            case SyvoMex.HelperTool.PocketHotKeyId.Hot_ShapeZOrderDown:
                                                UsageTracker.GetInstance().Record(StringTable.GetString2(157478), StringTable.GetString2(157786),
                                                    StringTable.GetString2(72612), "命令后移选择形状");
                                                item.ZOrder(MsoZOrderCmd.msoSendBackward);
                                                break;
                                            case SyvoMex.HelperTool.PocketHotKeyId.Hot_ShapeZOrderTop:
                                                UsageTracker.GetInstance().Record(StringTable.GetString2(157478), StringTable.GetString2(157818),
                                                    StringTable.GetString2(72612), "命令前置选择形状");
                                                item.ZOrder(MsoZOrderCmd.msoBringToFront);
                                                break;
                                            case SyvoMex.HelperTool.PocketHotKeyId.Hot_ShapeZOrderBottom:
                                                UsageTracker.GetInstance().Record(StringTable.GetString2(157478), StringTable.GetString2(157850),
                                                    StringTable.GetString2(72612), "命令至底选择形状");
                                                item.ZOrder(MsoZOrderCmd.msoSendToBack);
                                                break;
                                        }
                                    }
                                }
                            }
                            catch { }
                        }
                        break;
                    // Hiding works on the selection, while the show key below makes all shapes
                    // visible, not just the ones hidden last.
                    case SyvoMex.HelperTool.PocketHotKeyId.Hot_ShapeHide:
                        {
                            UsageTracker.GetInstance().Record(StringTable.GetString2(157184), StringTable.GetString2(157882),
                                StringTable.GetString2(72612), StringTable.GetString2(157892));

                            ShapeArranger.GetInstance().HideSelectedShapes();

                        }
                        break;
                    case SyvoMex.HelperTool.PocketHotKeyId.Hot_ShapeShow:
                        {
                            UsageTracker.GetInstance().Record(StringTable.GetString2(157184), StringTable.GetString2(95536),
                                StringTable.GetString2(72612), StringTable.GetString2(157914));
                        }
                        ShapeArranger.GetInstance().ShowAllShapes();
                        break;
                    // Runs the current animation's property handler with a null argument, as the
                    // other AnimationStore actions here do.
                    case SyvoMex.HelperTool.PocketHotKeyId.Hot_ThunderStrom:
                        {
                            UsageTracker.GetInstance().Record(StringTable.GetString2(157184), StringTable.GetString2(95632),
                                StringTable.GetString2(72612), StringTable.GetString2(157936));
                        }
                        AnimationStore.CurrentAnimation.OnSetAnimationProperty(null);
                        break;
                    // Picks a font pair from the mouse button held: left sets both names to one
                    // alternative font, right changes only the main and East Asian name, middle
                    // changes only the Latin name, and no button applies the default pair.
                    case SyvoMex.HelperTool.PocketHotKeyId.Hot_SetTextFont1:
                        {
                            UsageTracker.GetInstance().Record(StringTable.GetString2(157184), StringTable.GetString2(157958),
                                StringTable.GetString2(72612), StringTable.GetString2(157968));
                        }
                        PowerPointHelpers.IsControlPressed();
                        // Both names start from the same default entry, so each branch below
                        // overrides only the name or names it needs.
                        var ndefaultFontName = StringTable.GetString2(56636);
                        var ndefaultFontNameAscii = StringTable.GetString2(56636);
                        if (Control.MouseButtons == System.Windows.Forms.MouseButtons.Left)
                        {
                            ndefaultFontName = StringTable.GetString2(157990);
                            ndefaultFontNameAscii = ndefaultFontName;
                        }
                        else if (Control.MouseButtons == System.Windows.Forms.MouseButtons.Right)
                        {
                            ndefaultFontName = StringTable.GetString2(158000);
                        }
                        else if (Control.MouseButtons == System.Windows.Forms.MouseButtons.Middle)
                        {
                            ndefaultFontNameAscii = StringTable.GetString2(158018);
                        }
                        // Selected text takes priority and gets the fonts directly. Otherwise each
                        // shape in the selection, or on the selected slides, is passed to
                        // ApplyFontToShape with false.
                        if (PowerPointHelpers.HasSelectedText())
                        {
                            TextRange textrange = PowerPointHelpers.GetSelectedTextRange();
                            textrange.Font.Name = ndefaultFontName;
                            textrange.Font.NameAscii = ndefaultFontNameAscii;
                            // The East Asian name follows the main name, so a right-button press
                            // sets both to the same font.
                            textrange.Font.NameFarEast = ndefaultFontName;
                        }
                        else if (PowerPointHelpers.HasSelectedShapes(null) || PowerPointHelpers.HasSelectedSlides(null))
                        {
                            var selRangeRef = PowerPointHelpers.GetShapesOfSelection();
                            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in selRangeRef)
                            {
                                ShapeArranger.GetInstance().ApplyFontToShape(shape, ndefaultFontName, ndefaultFontNameAscii, false);
                            }
                        }
                        break;
                    // Gives each selected shape, or each shape on the selected slides, a soft
                    // centred black shadow. The transparency steps to the next level on each
                    // press, and a shape that throws is skipped.
                    case SyvoMex.HelperTool.PocketHotKeyId.Hot_SetShapeShadow:
                        {
                            UsageTracker.GetInstance().Record(StringTable.GetString2(157184), StringTable.GetString2(157958),
                                StringTable.GetString2(72612), StringTable.GetString2(157968));
                        }
                        if (PowerPointHelpers.HasSelectedShapes(null) || PowerPointHelpers.HasSelectedSlides(null))
                        {
                            var selRangeRef = PowerPointHelpers.GetShapesOfSelection();
                            foreach (Microsoft.Office.Interop.PowerPoint.Shape item in selRangeRef)
                            {
                                try
                                {
                                    item.Shadow.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                                    // Only WPS gets an explicit shadow preset; on PowerPoint the
                                    // existing shadow type is kept.
                                    if (AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.APP_WPS)
                                    {
                                        item.Shadow.Type = MsoShadowType.msoShadow25;
                                    }
                                    item.Shadow.ForeColor.RGB = 0x00;
                                    // The transparency moves up one step per press: for example
                                    // 0.5 becomes 0.75, 0.8 becomes 0.85, 0.9 becomes 0.95, and a
                                    // value at the top step or above goes back to 0.60.
                                    if (item.Shadow.Transparency * 100 < 75)
                                    {
                                        item.Shadow.Transparency = (float)0.75;
                                    }
                                    else if (item.Shadow.Transparency * 100 < 85)
                                    {
                                        item.Shadow.Transparency = (float)0.85;
                                    }
                                    else if (item.Shadow.Transparency * 100 < 95)
                                    {
                                        item.Shadow.Transparency = (float)0.95;
                                    }
                                    else
                                    {
                                        item.Shadow.Transparency = (float)0.60;
                                    }
                                    // Blur 20, size 100 percent and a zero offset place the shadow
                                    // directly behind the shape as an even glow.
                                    item.Shadow.Blur = 20;
                                    item.Shadow.Size = 100;
                                    item.Shadow.OffsetX = 0;
                                    item.Shadow.OffsetY = 0;
                                }
                                catch { }
                            }
                        }
                        break;
                    // Adds one preset text box to each selected slide and does nothing when no
                    // slide is selected.
                    case SyvoMex.HelperTool.PocketHotKeyId.Hot_InsertText1:
                        {
                            UsageTracker.GetInstance().Record(StringTable.GetString2(157184), StringTable.GetString2(157958),
                                StringTable.GetString2(72612), StringTable.GetString2(158034));
                        }
                        if (PowerPointHelpers.HasSelectedSlides(null))
                        {
                            SlideRange slideRefer = PowerPointHelpers.GetSelectedSlides();
                            Random random = new Random(new System.Security.Cryptography.RNGCryptoServiceProvider().GetHashCode());
                            Microsoft.Office.Interop.PowerPoint.Shape referTextBox = null;
                            foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in slideRefer)
                            {
                                try
                                {
                                    // The box starts at 480, 350 with a size of 600 by 100 points
                                    // and is then resized by FitShapeToSlide below, so these
                                    // numbers are only a starting frame.
                                    var textBox = slide.Shapes.AddTextbox(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal,
                                       480, 350, 600, 100);
                                    // Holding the middle button gives each new box its own random
                                    // rotation between 0 and 360 degrees.
                                    if (Control.MouseButtons == System.Windows.Forms.MouseButtons.Middle)
                                    {
                                        textBox.Rotation = (float)(random.NextDouble() * 360.0);
                                    }
                                    textBox.TextFrame2.TextRange.Font.Name = StringTable.GetString2(56636);
                                    textBox.TextFrame2.TextRange.Font.NameFarEast = StringTable.GetString2(56636);
                                    textBox.TextFrame2.TextRange.Text = "文字内容测试段落，请更新文字信息，美化您的作品！";
                                    textBox.TextFrame2.TextRange.Font.Size = 48;
                                    textBox.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = 0;
                                    textBox.TextFrame2.TextRange.Font.Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                                    textBox.TextFrame2.TextRange.Font.Shadow.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                                    textBox.TextFrame2.TextRange.ParagraphFormat.Alignment = Microsoft.Office.Core.MsoParagraphAlignment.msoAlignCenter;
                                    textBox.TextFrame2.VerticalAnchor = Microsoft.Office.Core.MsoVerticalAnchor.msoAnchorMiddle;
                                    // referTextBox is set only after the box has been fully
                                    // styled, so a slide that throws part-way through is not
                                    // chosen for the selection below.
                                    ShapeArranger.GetInstance().FitShapeToSlide(textBox, false);
                                    referTextBox = textBox;
                                }
                                catch { }
                            }
                            // The last box created is selected and its text is selected inside it,
                            // ready to be typed over; if every slide failed, the selection is left
                            // as it was.
                            if (referTextBox != null)
                            {
                                referTextBox.Select(MsoTriState.msoTrue);
                                referTextBox.TextFrame2.TextRange.Select();
                            }
                        }
                        break;
                    // The ten shape keys share one handler and differ only in the index passed on.
                    // This relies on the ten ids being consecutive in the enum.
                    case SyvoMex.HelperTool.PocketHotKeyId.Hot_RandShape0:
                    case SyvoMex.HelperTool.PocketHotKeyId.Hot_RandShape1:
                    case SyvoMex.HelperTool.PocketHotKeyId.Hot_RandShape2:
                    case SyvoMex.HelperTool.PocketHotKeyId.Hot_RandShape3:
                    case SyvoMex.HelperTool.PocketHotKeyId.Hot_RandShape4:
                    case SyvoMex.HelperTool.PocketHotKeyId.Hot_RandShape5:
                    case SyvoMex.HelperTool.PocketHotKeyId.Hot_RandShape6:
                    case SyvoMex.HelperTool.PocketHotKeyId.Hot_RandShape7:
                    case SyvoMex.HelperTool.PocketHotKeyId.Hot_RandShape8:
                    case SyvoMex.HelperTool.PocketHotKeyId.Hot_RandShape9:
                        {
                            UsageTracker.GetInstance().Record(StringTable.GetString2(157184), StringTable.GetString2(158078),
                                StringTable.GetString2(72612), StringTable.GetString2(158088));
                        }
                        // The value passed on is the id's offset from Hot_RandShape0, so the ten keys
                        // pass 0 to 9.
                        ShapeArranger.GetInstance().AddAutoShapeAtSelection((int)hotKeyId - (int)SyvoMex.HelperTool.PocketHotKeyId.Hot_RandShape0);
                        break;
                    // Hands positioning of the selected shape to the current animation's handler
                    // with a null argument.
                    case SyvoMex.HelperTool.PocketHotKeyId.Hot_ShapePosition:
                        {
                            UsageTracker.GetInstance().Record(StringTable.GetString2(157184), StringTable.GetString2(158110),
                                StringTable.GetString2(72612), StringTable.GetString2(158120));
                        }
                        AnimationStore.CurrentAnimation.OnShapePosition(null);
                        break;
                    // Ids with no case, including ones handled elsewhere, are ignored without any
                    // usage entry.
                    default: break;
                }
            }
            catch (SystemException oe)
            {
                // Only SystemException is caught and logged; an exception of any other type still
                // leaves this handler.
                XmlActivityLogger.GetInstance().WriteEntry(StringTable.GetString2(75298), oe.Message, true);
            }
        }
        /// <summary>
        /// Attached to the manager's combination events in the constructor; its body is empty, so
        /// combination presses have no effect here.
        /// </summary>
        void OnProcessSpecialHotKey(object sender, HotKeyEventArgs e)
        {
        }
    }
}
