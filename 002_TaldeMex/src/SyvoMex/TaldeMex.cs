using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Extensibility;
using Microsoft.Office.Core;
using App.Animation.Shared;
using WindowKind;

namespace SyvoMex
{
    /// <summary>
    /// The add-in object Office connects to (IDTExtensibility2) and asks for its ribbon
    /// (IRibbonExtensibility). On connection it records the host (PowerPoint, Excel or Word, from
    /// Microsoft or WPS), its version and main window, and becomes AnimationStore.CurrentAnimation.
    /// It keeps the task panes of the add-in per host window and carries the ribbon and command
    /// handlers the rest of the add-in calls by name.
    /// </summary>
    [ComVisible(true)]
    public class TaldeMex : IDTExtensibility2, IRibbonExtensibility
    {
        /// <summary>Maker of the host application. Every Microsoft host counts as App_MSO (0).</summary>
        public enum ApplicationType
        {
            App_MSO = 0,
            APP_PPT = 0,
            APP_POWERPOINT = 0,
            APP_PowerPoint = 0,
            PowerPoint = 0,
            APP_WPS = 1,
            AppUnkonwn = 2,
            FreeVersion = 3
        }

        /// <summary>Which program of the suite hosts the add-in.</summary>
        public enum ApplicationSubType
        {
            APP_POWERPOINT,
            APP_EXCEL,
            APP_WORD,
            APP_STANDALONE
        }

        /// <summary>
        /// Version of the host. Microsoft versions count up from 1 (2003) and stay below 10; WPS
        /// versions start at 10, so "(int)appVersion &lt; 10" tells a Microsoft host.
        /// </summary>
        public enum AppVersion
        {
            MSO_UnkownLower = 0,
            MSO_2003 = 1,
            MSO_2007 = 2,
            MSO_2010 = 3,
            MSO_2013 = 4,
            MSO_2016 = 5,
            MSO_UnkownUper = 6,
            WPS_UnkonwLower = 9,
            WPS_2013 = 10,
            WPS_2016 = 11,
            WPS_UnkonwUper = 12,
            Automatic = 99
        }

        /// <summary>Ribbon buttons whose look is refreshed on request (wParam of the ribbon message).</summary>
        public enum AnimRibbonType
        {
            AnimBoxHead,
            AnimBoxTail,
            AnimBoxPage,
            NewpocketanimAnim,
            NewpocketanimHome,
            NewpocketanimInsert,
            AnimationAddText,
            AnimationAddShape,
            AnimationAddMore,
            AnimBoxSplicSim,
            AnimBoxSubject,
            AnimBoxProcess,
            AnimBoxGrain,
            AnimationModel
        }

        /// <summary>The PowerPoint host (null under Excel or Word).</summary>
        public Microsoft.Office.Interop.PowerPoint.Application Application;

        /// <summary>The Excel host (null otherwise).</summary>
        public Microsoft.Office.Interop.Excel.Application ExcelApplication;

        /// <summary>The Word host (null otherwise).</summary>
        public Microsoft.Office.Interop.Word.Application WordApplication;

        public ApplicationType AppType = ApplicationType.AppUnkonwn;

        public ApplicationSubType AppSubType = ApplicationSubType.APP_POWERPOINT;

        public AppVersion appVersion = AppVersion.Automatic;

        /// <summary>Main window of the host.</summary>
        public IntPtr AppHandle = IntPtr.Zero;

        /// <summary>The ribbon, handed over by Office through OnRibbonLoad.</summary>
        public IRibbonUI ribbon;

        /// <summary>When set, the model tips are not shown again in this session.</summary>
        public bool HideModelTipsCurrent;

        /// <summary>The ribbon's message window on the host's main window, from connection to disconnection.</summary>
        private PocketRibbonHooks.RibbonMessageWindow ribbonHooks;

        /// <summary>Task panes by host window.</summary>
        private readonly Dictionary<IntPtr, List<PocketCustomTaskPane>> panes = new Dictionary<IntPtr, List<PocketCustomTaskPane>>();

        public TaldeMex()
        {
        }

        #region IDTExtensibility2

        public void OnConnection(object application, ext_ConnectMode connectMode, object addInInst, ref Array custom)
        {
            this.Application = application as Microsoft.Office.Interop.PowerPoint.Application;
            this.ExcelApplication = application as Microsoft.Office.Interop.Excel.Application;
            this.WordApplication = application as Microsoft.Office.Interop.Word.Application;
            if (this.Application != null)
            {
                this.AppSubType = ApplicationSubType.APP_POWERPOINT;
            }
            else if (this.ExcelApplication != null)
            {
                this.AppSubType = ApplicationSubType.APP_EXCEL;
            }
            else if (this.WordApplication != null)
            {
                this.AppSubType = ApplicationSubType.APP_WORD;
            }
            else
            {
                this.AppSubType = ApplicationSubType.APP_STANDALONE;
            }
            string name = ReadString(application, "Name");
            string version = ReadString(application, "Version");
            this.AppType = application == null ? ApplicationType.AppUnkonwn
                : (name.IndexOf("WPS", StringComparison.OrdinalIgnoreCase) >= 0 ? ApplicationType.APP_WPS : ApplicationType.App_MSO);
            this.appVersion = ToAppVersion(this.AppType, version);
            this.AppHandle = ReadWindowHandle(application);
            this.ribbonHooks = new PocketRibbonHooks.RibbonMessageWindow(this.AppHandle);
            AnimationStore.CurrentAnimation = this;
            if (this.Application != null)
            {
                this.Application.WindowSelectionChange += this.OnWindowSelectionChange;
            }
        }

        /// <summary>A change of PowerPoint's selection shows the float box with the buttons for the new selection.</summary>
        private void OnWindowSelectionChange(Microsoft.Office.Interop.PowerPoint.Selection selection)
        {
            FloatBox.FloatBoxForm.RefreshFloatBox(selection, true);
        }

        public void OnDisconnection(ext_DisconnectMode removeMode, ref Array custom)
        {
            foreach (List<PocketCustomTaskPane> list in this.panes.Values)
            {
                foreach (PocketCustomTaskPane pane in list)
                {
                    pane.Delete();
                }
            }
            this.panes.Clear();
            if (this.ribbonHooks != null)
            {
                this.ribbonHooks.DetachFromHandle();
                this.ribbonHooks = null;
            }
            if (this.Application != null)
            {
                this.Application.WindowSelectionChange -= this.OnWindowSelectionChange;
            }
            if (AnimationStore.CurrentAnimation == this)
            {
                AnimationStore.CurrentAnimation = null;
            }
        }

        public void OnAddInsUpdate(ref Array custom)
        {
        }

        public void OnStartupComplete(ref Array custom)
        {
            BackgroundStartup.StartupRunner.Start();
        }

        public void OnBeginShutdown(ref Array custom)
        {
        }

        #endregion

        #region Ribbon

        /// <summary>Ribbon XML for the host: the add-in's ribbon, shipped in the DLL (Ribbon/TaldeMexRibbon.xml).</summary>
        public string GetCustomUI(string ribbonID)
        {
            using (Stream stream = typeof(TaldeMex).Assembly.GetManifestResourceStream("TaldeMex.Ribbon.xml"))
            using (StreamReader reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>onLoad callback of the ribbon.</summary>
        public void OnRibbonLoad(IRibbonUI ribbonUI)
        {
            this.ribbon = ribbonUI;
        }

        /// <summary>Has the ribbon redraw one control, or the whole ribbon when none is named.</summary>
        public void UpdateRibbon(string controlId = "")
        {
            if (this.ribbon == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(controlId))
            {
                this.ribbon.Invalidate();
            }
            else
            {
                this.ribbon.InvalidateControl(controlId);
            }
        }

        /// <summary>Redraws the whole ribbon, so account-dependent buttons show the current sign-in.</summary>
        public void UpdateCommandAccountStatus()
        {
            if (this.ribbon != null)
            {
                this.ribbon.Invalidate();
            }
        }

        #endregion

        #region Host information

        private static string ReadString(object comObject, string property)
        {
            if (comObject == null)
            {
                return "";
            }
            try
            {
                object value = comObject.GetType().InvokeMember(property, System.Reflection.BindingFlags.GetProperty, null, comObject, null);
                return Convert.ToString(value) ?? "";
            }
            catch
            {
                return "";
            }
        }

        private static IntPtr ReadWindowHandle(object application)
        {
            foreach (string property in new string[] { "HWND", "Hwnd" })
            {
                string text = ReadString(application, property);
                long value;
                if (long.TryParse(text, out value) && value != 0)
                {
                    return new IntPtr(value);
                }
            }
            try
            {
                return Process.GetCurrentProcess().MainWindowHandle;
            }
            catch
            {
                return IntPtr.Zero;
            }
        }

        /// <summary>Maps the host's version text ("16.0" ...) to AppVersion.</summary>
        private static AppVersion ToAppVersion(ApplicationType type, string version)
        {
            int major = 0;
            if (!string.IsNullOrEmpty(version))
            {
                string head = version.Split('.')[0];
                int.TryParse(head, out major);
            }
            if (type == ApplicationType.APP_WPS)
            {
                // WPS reports 9.x for its 2013 edition and 10.x for 2016 and later.
                if (major == 9)
                {
                    return AppVersion.WPS_2013;
                }
                if (major == 10)
                {
                    return AppVersion.WPS_2016;
                }
                return major < 9 ? AppVersion.WPS_UnkonwLower : AppVersion.WPS_UnkonwUper;
            }
            switch (major)
            {
                case 0:
                    return AppVersion.Automatic;
                case 11:
                    return AppVersion.MSO_2003;
                case 12:
                    return AppVersion.MSO_2007;
                case 14:
                    return AppVersion.MSO_2010;
                case 15:
                    return AppVersion.MSO_2013;
                case 16:
                    return AppVersion.MSO_2016;
                default:
                    return major < 11 ? AppVersion.MSO_UnkownLower : AppVersion.MSO_UnkownUper;
            }
        }

        /// <summary>Main window of the active document window, or of the host.</summary>
        private IntPtr ActiveWindowHandle
        {
            get
            {
                object window = null;
                try
                {
                    if (this.Application != null)
                    {
                        window = this.Application.ActiveWindow;
                    }
                }
                catch
                {
                    window = null;
                }
                string text = ReadString(window, "HWND");
                long value;
                if (long.TryParse(text, out value) && value != 0)
                {
                    return new IntPtr(value);
                }
                return this.AppHandle;
            }
        }

        private IWin32Window OwnerWindow
        {
            get { return new NativeWindowOwner(this.AppHandle); }
        }

        private sealed class NativeWindowOwner : IWin32Window
        {
            private readonly IntPtr handle;

            public NativeWindowOwner(IntPtr handle)
            {
                this.handle = handle;
            }

            public IntPtr Handle
            {
                get { return this.handle; }
            }
        }

        #endregion

        #region Task panes

        /// <summary>The pane of the active window whose control is of that type, or null when none was made yet.</summary>
        public PocketCustomTaskPane GetActivePane(Type controlType)
        {
            List<PocketCustomTaskPane> list;
            if (controlType == null || !this.panes.TryGetValue(this.ActiveWindowHandle, out list))
            {
                return null;
            }
            foreach (PocketCustomTaskPane pane in list)
            {
                if (pane.Control != null && controlType.IsInstanceOfType(pane.Control))
                {
                    return pane;
                }
            }
            return null;
        }

        /// <summary>All panes, in every window, whose control is of that type.</summary>
        public List<PocketCustomTaskPane> GetPeansListFromType(Type controlType)
        {
            List<PocketCustomTaskPane> result = new List<PocketCustomTaskPane>();
            foreach (List<PocketCustomTaskPane> list in this.panes.Values)
            {
                foreach (PocketCustomTaskPane pane in list)
                {
                    if (pane.Control != null && controlType != null && controlType.IsInstanceOfType(pane.Control))
                    {
                        result.Add(pane);
                    }
                }
            }
            return result;
        }

        /// <summary>The pane of that type in the active window, made when missing.</summary>
        private PocketCustomTaskPane EnsurePane(Type controlType)
        {
            PocketCustomTaskPane pane = this.GetActivePane(controlType);
            if (pane != null)
            {
                return pane;
            }
            Control control = Activator.CreateInstance(controlType) as Control;
            if (control == null)
            {
                return null;
            }
            IntPtr window = this.ActiveWindowHandle;
            pane = new PocketCustomTaskPane(control, control.Text, window, null);
            List<PocketCustomTaskPane> list;
            if (!this.panes.TryGetValue(window, out list))
            {
                list = new List<PocketCustomTaskPane>();
                this.panes.Add(window, list);
            }
            list.Add(pane);
            return pane;
        }

        /// <summary>Shows the library pane at the page named key, passing it param.</summary>
        public void ShowTaskPane(string key, string param)
        {
            PocketCustomTaskPane pane = this.EnsurePane(typeof(PanelModules.LibraryPane));
            if (pane == null)
            {
                return;
            }
            pane.Visible = true;
            WebPanelModules.ILibraryContainer container = pane.Control as WebPanelModules.ILibraryContainer;
            if (container != null && !string.IsNullOrEmpty(key))
            {
                container.ShowLibrary(key, param ?? "");
            }
        }

        #endregion

        #region Windows and views

        /// <summary>
        /// Brings up what the target names for the presentation: its document window
        /// (Presentation), the library pane (Library, TaldeMex, Pocket_Member) or the smart-layout
        /// pane (the SmartLayout kinds); CLICK_SHOW_PANE only records the click. True when a pane
        /// or window was shown.
        /// </summary>
        public bool ActivePresentation(ActivationTarget target, Microsoft.Office.Interop.PowerPoint.Presentation presentation)
        {
            switch (target)
            {
                case ActivationTarget.Presentation:
                    if (presentation == null)
                    {
                        return false;
                    }
                    presentation.Windows[1].Activate();
                    return true;
                case ActivationTarget.Library:
                case ActivationTarget.TaldeMex:
                case ActivationTarget.Pocket_Member:
                    {
                        PocketCustomTaskPane pane = this.EnsurePane(typeof(PanelModules.LibraryPane));
                        if (pane == null)
                        {
                            return false;
                        }
                        pane.Visible = true;
                        return true;
                    }
                case ActivationTarget.SmartLayout:
                case ActivationTarget.PersonalSmartLayout:
                case ActivationTarget.easSmartLayout:
                    {
                        PocketCustomTaskPane pane = this.EnsurePane(typeof(global::TaldeMex.PersonalSmartLayout.PersonalSmartLayoutLib));
                        if (pane == null)
                        {
                            return false;
                        }
                        pane.Visible = true;
                        return true;
                    }
                case ActivationTarget.CLICK_SHOW_PANE:
                    global::Telemetry.Usage.UsageTracker.GetInstance().Record("TaldeMex", "TrackBtnClick", target.ToString(), presentation == null ? "" : presentation.Name);
                    return false;
                default:
                    return false;
            }
        }

        public void ActivateWindow(ActivationTarget target, Microsoft.Office.Interop.PowerPoint.Presentation presentation)
        {
            this.ActivePresentation(target, presentation);
        }

        public void Activate(ActivationTarget target, Microsoft.Office.Interop.PowerPoint.Presentation presentation)
        {
            this.ActivePresentation(target, presentation);
        }

        public void OpenWindow(ActivationTarget target, Microsoft.Office.Interop.PowerPoint.Presentation presentation)
        {
            this.ActivePresentation(target, presentation);
        }

        public void SetContextViewType(ActivationTarget target, Microsoft.Office.Interop.PowerPoint.Presentation presentation)
        {
            this.ActivePresentation(target, presentation);
        }

        public void TrackBtnClick(ActivationTarget target, Microsoft.Office.Interop.PowerPoint.Presentation presentation)
        {
            this.ActivePresentation(target, presentation);
        }

        public void WTXUwrjxJYI(ActivationTarget target, Microsoft.Office.Interop.PowerPoint.Presentation presentation)
        {
            this.ActivePresentation(target, presentation);
        }

        #endregion

        #region Commands

        private Microsoft.Office.Interop.PowerPoint.Presentation CurrentPresentation
        {
            get
            {
                try
                {
                    return this.Application == null ? null : this.Application.ActivePresentation;
                }
                catch (COMException)
                {
                    return null;
                }
            }
        }

        /// <summary>Saves the active presentation (asks for a file name when it was never saved).</summary>
        public void OnSaveToFile(IRibbonControl control)
        {
            Microsoft.Office.Interop.PowerPoint.Presentation presentation = this.CurrentPresentation;
            if (presentation == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(presentation.Path))
            {
                this.OnReSaveFile(control);
                return;
            }
            presentation.Save();
        }

        /// <summary>Saves the active presentation under a name the user picks.</summary>
        public void OnReSaveFile(IRibbonControl control)
        {
            Microsoft.Office.Interop.PowerPoint.Presentation presentation = this.CurrentPresentation;
            if (presentation == null)
            {
                return;
            }
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "PowerPoint (*.pptx)|*.pptx|PowerPoint 97-2003 (*.ppt)|*.ppt";
                dialog.FileName = presentation.Name;
                if (!string.IsNullOrEmpty(presentation.Path))
                {
                    dialog.InitialDirectory = presentation.Path;
                }
                if (dialog.ShowDialog(this.OwnerWindow) == DialogResult.OK)
                {
                    presentation.SaveAs(dialog.FileName);
                }
            }
        }

        /// <summary>Closes the active presentation and opens it again from its file.</summary>
        public void OnReopenFile(IRibbonControl control)
        {
            Microsoft.Office.Interop.PowerPoint.Presentation presentation = this.CurrentPresentation;
            if (presentation == null || string.IsNullOrEmpty(presentation.Path))
            {
                return;
            }
            string fullName = presentation.FullName;
            presentation.Close();
            this.Application.Presentations.Open(fullName);
        }

        /// <summary>Inserts the slides of a presentation the user picks after the current slide.</summary>
        public void OnLoadToCurFile(IRibbonControl control)
        {
            Microsoft.Office.Interop.PowerPoint.Presentation presentation = this.CurrentPresentation;
            if (presentation == null)
            {
                return;
            }
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "PowerPoint (*.pptx;*.ppt)|*.pptx;*.ppt";
                if (dialog.ShowDialog(this.OwnerWindow) != DialogResult.OK)
                {
                    return;
                }
                int index = presentation.Slides.Count;
                Microsoft.Office.Interop.PowerPoint.SlideRange selected = PowerPointTools2.PowerPointHelpers.GetSelectedSlides();
                if (selected != null && selected.Count > 0)
                {
                    index = selected[selected.Count].SlideIndex;
                }
                presentation.Slides.InsertFromFile(dialog.FileName, index);
            }
        }

        /// <summary>Opens the folder of the active presentation with its file selected.</summary>
        public void OnFileLocation(IRibbonControl control)
        {
            Microsoft.Office.Interop.PowerPoint.Presentation presentation = this.CurrentPresentation;
            if (presentation == null || string.IsNullOrEmpty(presentation.Path))
            {
                return;
            }
            string fullName = presentation.FullName;
            if (File.Exists(fullName))
            {
                Process.Start("explorer.exe", "/select,\"" + fullName + "\"");
            }
            else
            {
                Process.Start("explorer.exe", "\"" + presentation.Path + "\"");
            }
        }

        /// <summary>Shows the smart-layout (template) pane.</summary>
        public void OnMagicMuban(IRibbonControl control)
        {
            this.ActivePresentation(ActivationTarget.SmartLayout, this.CurrentPresentation);
        }

        /// <summary>Shows the library pane (the animation box's "more" button).</summary>
        public void OnAnimBoxHeadMore(IRibbonControl control)
        {
            this.ActivePresentation(ActivationTarget.Library, this.CurrentPresentation);
        }

        /// <summary>
        /// Takes the selected shapes as the reference for "change by reference"; without a
        /// selection the rule settings are shown.
        /// </summary>
        public void OnSetShapeRule(IRibbonControl control)
        {
            if (!PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
            {
                using (RulerSettingsUI.RulerSettingsForm form = new RulerSettingsUI.RulerSettingsForm())
                {
                    form.ShowDialog(this.OwnerWindow);
                }
                return;
            }
            Microsoft.Office.Interop.PowerPoint.ShapeRange range = PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange();
            ShapeArrangement.ShapeArranger.TagShapeRangeNames(range);
            ShapeArrangement.ShapeArranger.GetInstance().ArrangeShapes(ShapeArrangement.ShapeArranger.GetInstance().ListShapes(range), false);
        }

        /// <summary>Applies the reference taken by OnSetShapeRule to the selected shapes, by the rule settings.</summary>
        public void OnMeasureShpeByRule(IRibbonControl control)
        {
            if (!PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
            {
                return;
            }
            Microsoft.Office.Interop.PowerPoint.ShapeRange range = PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange();
            ShapeArrangement.ShapeArranger.GetInstance().TryArrangeShapes(ShapeArrangement.ShapeArranger.GetInstance().ListShapes(range), false, false);
        }

        /// <summary>Opens the shape alignment dialog for the selection.</summary>
        public void OnShapePosition(IRibbonControl control)
        {
            ShapeAlignment.ShapeAlignDialog dialog = new ShapeAlignment.ShapeAlignDialog();
            dialog.Show(this.OwnerWindow);
        }

        /// <summary>Opens the animation settings window.</summary>
        public void OnSetAnimationProperty(IRibbonControl control)
        {
            ShowPanel(AnimationSettingsUi.AnimationSettingsForm.GetInstance());
        }

        /// <summary>Deletes the animation effects of the selected shapes on their slide.</summary>
        public void OnAnimAutoDelete(IRibbonControl control)
        {
            if (!PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
            {
                return;
            }
            PowerPointTools2.PowerPointHelpers.StartUndoEntry();
            Microsoft.Office.Interop.PowerPoint.ShapeRange range = PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange();
            HashSet<string> names = new HashSet<string>();
            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in range)
            {
                names.Add(shape.Name);
            }
            Microsoft.Office.Interop.PowerPoint.Sequence sequence = ((Microsoft.Office.Interop.PowerPoint.Slide)range[1].Parent).TimeLine.MainSequence;
            // Deleting from the end keeps the indexes of the effects still to check.
            for (int i = sequence.Count; i >= 1; i--)
            {
                Microsoft.Office.Interop.PowerPoint.Effect effect = sequence[i];
                if (names.Contains(effect.Shape.Name))
                {
                    effect.Delete();
                }
            }
        }

        /// <summary>Switches between the simple and the full (pro) layout of the add-in.</summary>
        public void OnAnmiMode(IRibbonControl control)
        {
            PowerPointTools2.PowerPointHelpers.AppTag current = PowerPointTools2.PowerPointHelpers.GetModelType();
            PowerPointTools2.PowerPointHelpers.StoreAppTag(current == PowerPointTools2.PowerPointHelpers.AppTag.Model_Simple
                ? PowerPointTools2.PowerPointHelpers.AppTag.Model_Pro
                : PowerPointTools2.PowerPointHelpers.AppTag.Model_Simple);
            if (this.ribbon != null)
            {
                this.ribbon.Invalidate();
            }
        }

        /// <summary>Opens the user centre, where the user signs in, and refreshes the account buttons.</summary>
        public void OnLogin(IRibbonControl control)
        {
            global::HelpViewer.HelpForm.ShowPage(0);
            this.UpdateCommandAccountStatus();
        }

        /// <summary>Forgets the signed-in user name and refreshes the account buttons.</summary>
        public void OnLogout(IRibbonControl control)
        {
            PowerPointTools2.PowerPointHelpers.GetInstance().SetUserName("");
            this.UpdateCommandAccountStatus();
        }

        /// <summary>Opens the user centre, where a permission code is entered and checked.</summary>
        public void OnActivePermission(IRibbonControl control)
        {
            global::HelpViewer.HelpForm.ShowPage(0);
            this.UpdateCommandAccountStatus();
        }

        /// <summary>Opens the shape-sequence animation dialog for the selected shapes.</summary>
        public void OnShapeAnimation(IRibbonControl control)
        {
            new ShapeAnimation.ShapeAnimationDialog().Show(this.OwnerWindow);
        }

        /// <summary>Opens the shape effects window.</summary>
        public void OnShapeEffects(IRibbonControl control)
        {
            ShowPanel(ShapeEffects.ShapeEffectForm.GetInstance());
        }

        /// <summary>Opens the gradient fill editor for the selected shapes.</summary>
        public void OnGradientEditor(IRibbonControl control)
        {
            if (!PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
            {
                return;
            }
            List<Microsoft.Office.Interop.PowerPoint.Shape> shapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange())
            {
                shapes.Add(shape);
            }
            ShapeFillEditor.GradientEditorForm form = ShapeFillEditor.GradientEditorForm.ForShapes(shapes);
            if (form != null)
            {
                form.Show(this.OwnerWindow);
            }
        }

        /// <summary>Opens the shape grid (arrangement presets) panel.</summary>
        public void OnShapeGrid(IRibbonControl control)
        {
            ShowPanel(ShapeGridAddIn.ShapeGridPanel.GetInstance());
        }

        /// <summary>Opens the shape style window.</summary>
        public void OnShapeStyle(IRibbonControl control)
        {
            new ShapeStyleDialogs.ShapeStyleForm().Show(this.OwnerWindow);
        }

        /// <summary>Opens the shape tools window.</summary>
        public void OnShapeTools(IRibbonControl control)
        {
            ShowPanel(ShapeTools.ShapeToolForm.GetInstance());
        }

        /// <summary>Opens the shortcut settings.</summary>
        public void OnShortcutSettings(IRibbonControl control)
        {
            new ShortcutSettings.ShortcutSettingsForm().Show(this.OwnerWindow);
        }

        /// <summary>Opens the animation timer window.</summary>
        public void OnAnimationTimer(IRibbonControl control)
        {
            new SlideAnimation3.AnimationTimerForm().Show(this.OwnerWindow);
        }

        /// <summary>Opens the slide clipper.</summary>
        public void OnSlideClipper(IRibbonControl control)
        {
            new SlideClipper.SlideClipperForm().Show(this.OwnerWindow);
        }

        /// <summary>Opens the slide image (preview and scale) window.</summary>
        public void OnSlidePreview(IRibbonControl control)
        {
            SlideImageTools.SlidePreviewForm form = SlideImageTools.SlidePreviewForm.GetInstance();
            form.ResetState();
            ShowPanel(form);
        }

        /// <summary>Opens the slide layout tool.</summary>
        public void OnSlideLayoutTool(IRibbonControl control)
        {
            new SlideLayoutTool.MainForm().Show(this.OwnerWindow);
        }

        /// <summary>Opens the outline window of the slides and their shapes.</summary>
        public void OnSlideOutline(IRibbonControl control)
        {
            new SlideOutline.OutlineForm().Show(this.OwnerWindow);
        }

        /// <summary>Opens the slide overlay window.</summary>
        public void OnSlideOverlay(IRibbonControl control)
        {
            new SlideOverlay.SlideOverlayForm().Show(this.OwnerWindow);
        }

        /// <summary>Opens the dialog that renames the selected shapes.</summary>
        public void OnShapeRename(IRibbonControl control)
        {
            new SlideRename.ShapeRenameDialog().Show(this.OwnerWindow);
        }

        /// <summary>Opens the slide size dialog.</summary>
        public void OnSlideSize(IRibbonControl control)
        {
            new SlideResize.SlideSizeDialog().Show(this.OwnerWindow);
        }

        /// <summary>Opens the dialog that resizes the slides with their shapes.</summary>
        public void OnSlideResize(IRibbonControl control)
        {
            new SlideResizer.SlideResizeDialog().Show(this.OwnerWindow);
        }

        /// <summary>Opens the shape position and size panel.</summary>
        public void OnShapeAlignPanel(IRibbonControl control)
        {
            ShowPanel(SlideShapeAlignment.ShapeAlignForm.GetInstance());
        }

        /// <summary>Shows a single-instance panel, or brings it forward when it is already shown.</summary>
        private void ShowPanel(Form form)
        {
            if (!form.Visible)
            {
                form.Show(this.OwnerWindow);
            }
            form.Activate();
        }

        /// <summary>Opens the step/random animation window for the selected shapes.</summary>
        public void OnStepAnimation(IRibbonControl control)
        {
            ShowPanel(AnimationTools3.AnimationSettingsForm.GetInstance());
        }

        /// <summary>Opens the editor of the animation library's groups and entries.</summary>
        public void OnAnimationLibraryEditor(IRibbonControl control)
        {
            ShowPanel(AnimationTool2.AnimationForm.GetInstance());
        }

        /// <summary>Opens the formula calculator.</summary>
        public void OnCalculator(IRibbonControl control)
        {
            new App.Calculator.CalculatorForm().Show(this.OwnerWindow);
        }

        /// <summary>Picks colours from an image the user chooses and keeps them as a colour swatch.</summary>
        public void OnColorPicker(IRibbonControl control)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Images (*.png;*.jpg;*.bmp)|*.png;*.jpg;*.jpeg;*.bmp";
                if (dialog.ShowDialog(this.OwnerWindow) != DialogResult.OK)
                {
                    return;
                }
                new App.ColorPicking.ColorPickerDialog(dialog.FileName).Show(this.OwnerWindow);
            }
        }

        /// <summary>Opens the colour settings (theme colours, colour replacement) window.</summary>
        public void OnColorSettings(IRibbonControl control)
        {
            ShowPanel(App.Components.ColorSettingsForm.GetInstance());
        }

        /// <summary>Opens the mosaic grid window for the selected shapes.</summary>
        public void OnShapeGridForm(IRibbonControl control)
        {
            ShowPanel(App.Forms.ShapeGridForm.GetInstance());
        }

        /// <summary>Shows the tip that offers to switch between the simple and the pro mode, unless it was closed in this session.</summary>
        public void OnModelTips(IRibbonControl control)
        {
            if (this.HideModelTipsCurrent)
            {
                return;
            }
            App.ModelTips.ModelTipsDialog.GetInstance().Show(this.OwnerWindow);
        }

        /// <summary>Asks whether to preview the personal smart layouts.</summary>
        public void OnPreviewConfirm(IRibbonControl control)
        {
            App.Preview.PreviewConfirmDialog.GetInstance().Show(this.OwnerWindow);
        }

        /// <summary>Restores the add-in's data from a backup.</summary>
        public void OnRestoreBackup(IRibbonControl control)
        {
            new BackupRestore.RestoreForm().Show(this.OwnerWindow);
        }

        /// <summary>Opens the backup settings.</summary>
        public void OnBackupSettings(IRibbonControl control)
        {
            new BackupTools.BackupSettingsForm().Show(this.OwnerWindow);
        }

        /// <summary>Opens the page that lists the published versions.</summary>
        public void OnWebData(IRibbonControl control)
        {
            new BrowserData.WebDataForm().Show(this.OwnerWindow);
        }

        /// <summary>Opens the settings of "copy after" and makes the copies of the selected shapes.</summary>
        public void OnCopyAfter(IRibbonControl control)
        {
            new CopyAfterSettings.CopyAfterForm().Show(this.OwnerWindow);
        }

        /// <summary>Opens the sign-in verification code window.</summary>
        public void OnFeedback(IRibbonControl control)
        {
            new FeedbackForm.FeedbackForm2().Show(this.OwnerWindow);
        }

        /// <summary>Opens the font checker: the fonts the presentation uses, by slide and shape.</summary>
        public void OnFontChecker(IRibbonControl control)
        {
            FontChecker.FontCheckerForm form = FontChecker.FontCheckerForm.GetInstance();
            if (!form.Visible)
            {
                form.Show(this.OwnerWindow);
            }
            form.ReloadFonts();
            form.Activate();
        }

        /// <summary>Opens the update and repair window.</summary>
        public void OnUpdateCenter(IRibbonControl control)
        {
            new App.Launcher.UpdateForm().Show(this.OwnerWindow);
        }

        /// <summary>Excel: Copies the values of the selected cells.</summary>
        public void OnExcelCopySelectedCellValues(IRibbonControl control)
        {
            ExcelCellFormatting.CellColorFormatter.CopySelectedCellValues();
        }

        /// <summary>Excel: Inserts the pictures of the clipboard into the selected cells.</summary>
        public void OnExcelInsertClipboardPictures(IRibbonControl control)
        {
            ExcelCellFormatting.CellColorFormatter.InsertClipboardPictures();
        }

        /// <summary>Excel: Unmerges the selected cells and fills each with the merged value.</summary>
        public void OnExcelUnmergeAndFillSelection(IRibbonControl control)
        {
            ExcelCellFormatting.CellColorFormatter.UnmergeAndFillSelection();
        }

        /// <summary>Excel: Merges the selected cells of equal value.</summary>
        public void OnExcelMergeSelectedCells(IRibbonControl control)
        {
            ExcelCellFormatting.CellColorFormatter.MergeSelectedCells();
        }

        /// <summary>Excel: Opens the links of the selected cells.</summary>
        public void OnExcelOpenLinksInSelection(IRibbonControl control)
        {
            ExcelCellFormatting.CellColorFormatter.OpenLinksInSelection();
        }

        /// <summary>Excel: Deletes the whole rows of the selection (with Ctrl its columns, with Ctrl and Alt both).</summary>
        public void OnExcelDeleteEmptyRowsAndColumns(IRibbonControl control)
        {
            ExcelCellFormatting.CellColorFormatter.DeleteEmptyRowsAndColumns();
        }

        /// <summary>Excel: Resets the font names of the sheet.</summary>
        public void OnExcelResetFontNames(IRibbonControl control)
        {
            ExcelCellFormatting.CellColorFormatter.ResetFontNames();
        }

        /// <summary>Excel: Colours the cells by their rules.</summary>
        public void OnExcelApplyColorRules(IRibbonControl control)
        {
            ExcelCellFormatting.CellColorFormatter.ApplyColorRules();
        }

        /// <summary>Excel: Writes a report of the workbook's macro components.</summary>
        public void OnExcelWriteComponentReport(IRibbonControl control)
        {
            ExcelCellFormatting.CellColorFormatter.WriteComponentReport();
        }

        /// <summary>Excel: Matches the sizes of the selected rows or columns.</summary>
        public void OnExcelMatchSelectionSizes(IRibbonControl control)
        {
            ExcelCellFormatting.CellColorFormatter.MatchSelectionSizes();
        }

        /// <summary>Excel: Merges the selected ranges.</summary>
        public void OnExcelMergeSelectedRanges(IRibbonControl control)
        {
            ExcelCellFormatting.CellColorFormatter.MergeSelectedRanges();
        }

        /// <summary>Excel: Inserts cells around the selection.</summary>
        public void OnExcelInsertAroundSelection(IRibbonControl control)
        {
            ExcelCellFormatting.CellColorFormatter.InsertAroundSelection();
        }

        /// <summary>Excel: Lists the mail files the user picks in a sheet (date, sender, subject, body).</summary>
        public void OnExcelExportMessagesToWorkbook(IRibbonControl control)
        {
            ExcelCellFormatting.CellColorFormatter.ExportMessagesToWorkbook();
        }

        /// <summary>Excel: Inserts the pictures that the selected cells (or the used range) name as thumbnails.</summary>
        public void OnExcelInsertThumbnails(IRibbonControl control)
        {
            ExcelCellFormatting.CellColorFormatter.InsertThumbnails();
        }

        /// <summary>Downloads the files of a resource and puts them on the selected shapes.</summary>
        public void OnMultiFileDownload(IRibbonControl control)
        {
            List<Microsoft.Office.Interop.PowerPoint.Shape> shapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            if (PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
            {
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange())
                {
                    shapes.Add(shape);
                }
            }
            new FileDownloadUi.MultiFileDownloadForm(new global::TaldeMex.PAHelperTool.download_helper.DownLoadInfo(), shapes).Show(this.OwnerWindow);
        }

        /// <summary>Opens the busy window with the looping animation.</summary>
        public void OnGifPreview(IRibbonControl control)
        {
            new GifPreview.GifPreviewForm().Show(this.OwnerWindow);
        }

        /// <summary>Opens the notice whose OK shows the personal smart-layout pane and previews its layouts.</summary>
        public void OnLayoutPreview(IRibbonControl control)
        {
            LayoutPreview.LayoutPreviewDialog.GetInstance().Show(this.OwnerWindow);
        }

        /// <summary>Opens the text and shape styling window (colours, sizes, rotation, spacing) for the selection.</summary>
        public void OnFontAccessor(IRibbonControl control)
        {
            Office.TextStyling.FontAccessor form = Office.TextStyling.FontAccessor.Instance();
            if (!form.Visible)
            {
                form.Show(this.OwnerWindow);
            }
        }

        /// <summary>Opens the frame recorder that builds a frame-by-frame animation of the selected shape.</summary>
        public void OnPageSelector(IRibbonControl control)
        {
            new PageSelector.PageSelectorForm().Show(this.OwnerWindow);
        }

        /// <summary>Opens the window that turns a picture into shapes.</summary>
        public void OnPhotoToShape(IRibbonControl control)
        {
            new PhotoToShape.PhotoToShapeForm().Show(this.OwnerWindow);
        }

        /// <summary>Opens the settings of the guide points drawn on the selected shapes.</summary>
        public void OnLookSettings(IRibbonControl control)
        {
            new PointLookDialog.LookSettingsForm().Show(this.OwnerWindow);
        }

        /// <summary>Opens the point mesh designer.</summary>
        public void OnMeshDesigner(IRibbonControl control)
        {
            new PointMeshDesigner.MeshDesignerForm().Show(this.OwnerWindow);
        }

        /// <summary>Opens the batch animation window for the selected shapes.</summary>
        public void OnBatchAnimation(IRibbonControl control)
        {
            PowerPointAnimation3.AnimationForm form = PowerPointAnimation3.AnimationForm.GetInstance();
            if (!form.Visible)
            {
                form.Show(this.OwnerWindow);
            }
        }

        /// <summary>Opens the panel listing the slide's animation effects.</summary>
        public void OnAnimationEffectPanel(IRibbonControl control)
        {
            new PowerPointAnimationPanel.AnimationEffectPanel().Show(this.OwnerWindow);
        }

        /// <summary>Opens the step-by-step guide that ends in the text import window.</summary>
        public void OnGuide(IRibbonControl control)
        {
            new GuideWindows.GuideForm().Show(this.OwnerWindow);
        }

        /// <summary>Opens the smart-layout editor, which reads a slide into a layout, edits and saves it.</summary>
        public void OnDocumentPanel(IRibbonControl control)
        {
            GroupManagement.DocumentPanel.ShowForm();
        }

        /// <summary>Opens the list of the motion paths on the slide and their steps.</summary>
        public void OnMotionPathAlign(IRibbonControl control)
        {
            new PowerPointShapeAligner.AlignmentForm().Show(this.OwnerWindow);
        }

        /// <summary>Places a copy of each animated selected shape at the start of its motion path.</summary>
        public void OnCopyToPathStart(IRibbonControl control)
        {
            PowerPointShapeAligner.AlignmentForm.AlignSelectedShapes(false);
        }

        /// <summary>Places a copy of each animated selected shape at the end of its motion path.</summary>
        public void OnCopyToPathEnd(IRibbonControl control)
        {
            PowerPointShapeAligner.AlignmentForm.AlignSelectedShapes(true);
        }

        /// <summary>Opens the editor of the segments of the motion paths on the slide.</summary>
        public void OnMotionPathEditor(IRibbonControl control)
        {
            new PptAnimationTools2.AnimationEditorForm().Show(this.OwnerWindow);
        }

        /// <summary>Splits the motion paths of the selected shapes into one effect per segment.</summary>
        public void OnSplitMotionPath(IRibbonControl control)
        {
            PptAnimationTools2.AnimationEditorForm.ApplyAnimations();
        }

        /// <summary>Opens the timing settings of the effects on the selected slides.</summary>
        public void OnEffectTiming(IRibbonControl control)
        {
            new PptAnimationTools.AnimationEffectsDialog().Show(this.OwnerWindow);
        }

        /// <summary>Groups the effects of the selection (or the current slide) that run together.</summary>
        public void OnGroupEffects(IRibbonControl control)
        {
            PptAnimationTools.AnimationEffectsDialog.ApplyAnimationGrouping(true);
        }

        /// <summary>Opens the recolor window for the selected shapes or slides.</summary>
        public void OnRecolor(IRibbonControl control)
        {
            new PptColorRecolor.RecolorForm().Show(this.OwnerWindow);
        }

        /// <summary>Opens the number list window.</summary>
        public void OnNumberList(IRibbonControl control)
        {
            new PowerPointTextTools2.NumberListForm().Show(this.OwnerWindow);
        }

        /// <summary>Shows the usage report tip once for the active presentation.</summary>
        public void OnLogTip(IRibbonControl control)
        {
            if (PresentationLogTips.LogTipForm.IsPresentationUntracked())
            {
                new PresentationLogTips.LogTipForm().Show(this.OwnerWindow);
            }
        }

        /// <summary>Opens the tool box of slide colours, imports and exports.</summary>
        public void OnSlideColorizer(IRibbonControl control)
        {
            new PowerPointTools3.SlideColorizerForm().Show(this.OwnerWindow);
        }

        /// <summary>Exports the selected shapes (or those of the selected slides) as shape packages.</summary>
        public void OnExportShapeGroups(IRibbonControl control)
        {
            PowerPointTools3.SlideColorizerForm.LaunchExport();
        }

        /// <summary>Opens the spotlight and blur window for the selected picture.</summary>
        public void OnImageSpotlight(IRibbonControl control)
        {
            PptImageSpotlight.SpotlightForm form = PptImageSpotlight.SpotlightForm.GetInstance();
            form.LoadSelectedShape();
            ShowPanel(form);
        }

        /// <summary>Opens the editor of the text and picture items that are published as pages (its publish button downloads and builds them).</summary>
        public void OnPublishPages(IRibbonControl control)
        {
            new SlideTextEditor.ShapeTextEditorForm().Show(this.OwnerWindow);
        }

        /// <summary>Opens the picture tracing window (turns a picture into shapes).</summary>
        public void OnTraceImage(IRibbonControl control)
        {
            new ImageTracing.TraceForm().Show(this.OwnerWindow);
        }

        /// <summary>Opens the numbering window for the selected shapes.</summary>
        public void OnNumberShapes(IRibbonControl control)
        {
            new ShapeNumbering.NumberForm().Show(this.OwnerWindow);
        }

        /// <summary>Opens the smart layout editor.</summary>
        public void OnSmartLayoutEditor(IRibbonControl control)
        {
            SmartLayoutEditor.SmartLayoutForm.CreateForm().Show(this.OwnerWindow);
        }

        /// <summary>Opens the status window of the add-in.</summary>
        public void OnStatusPanel(IRibbonControl control)
        {
            new StatusPanel.StatusForm().Show(this.OwnerWindow);
        }

        /// <summary>Opens the theme colour window.</summary>
        public void OnThemeColor(IRibbonControl control)
        {
            new ThemeColorTool.ThemeColorForm().Show(this.OwnerWindow);
        }

        /// <summary>Opens the update notice.</summary>
        public void OnUpdateNotice(IRibbonControl control)
        {
            new UpdateDialogs.UpdateNoticeForm().Show(this.OwnerWindow);
        }

        /// <summary>Opens the effect preview pane (the drawing effect's, with its apply button).</summary>
        public void OnEffectPreviewPane(IRibbonControl control)
        {
            TaskPaneHost.TaskPaneForm.GetOrCreatePane(TaskPaneHost.AnimationName.Draw).Show(this.OwnerWindow);
        }

        /// <summary>Opens the editor of the add-in's ribbon control tree.</summary>
        public void OnRibbonDesigner(IRibbonControl control)
        {
            global::TaldeMex.RibbonCtrls.CtrlRibbonTree tree = new global::TaldeMex.RibbonCtrls.CtrlRibbonTree();
            Form form = new Form();
            form.Text = "Ribbon";
            form.ClientSize = tree.Size;
            tree.Dock = DockStyle.Fill;
            form.Controls.Add(tree);
            form.Show(this.OwnerWindow);
        }

        /// <summary>Opens the translator of the selected text.</summary>
        public void OnTranslator(IRibbonControl control)
        {
            SlideTranslator.TranslatorForm.GetInstance().Show(this.OwnerWindow);
        }

        /// <summary>Word: opens the batch numbering window for the active document or a folder of documents.</summary>
        public void OnWordBatchNumbering(IRibbonControl control)
        {
            new WordNumbering.BatchNumberingForm().Show();
        }

        /// <summary>Word: converts the documents the user picks to Word's default format.</summary>
        public void OnWordConvertDocuments(IRibbonControl control)
        {
            WordDocumentTools.WordBatchTools.ConvertSelectedDocuments();
        }

        /// <summary>Word: renames the files the user picks with an index.</summary>
        public void OnWordRenameFiles(IRibbonControl control)
        {
            WordDocumentTools.WordBatchTools.RenameFilesWithIndex();
        }

        /// <summary>Word: applies the selection to the attributes of the documents the user picks.</summary>
        public void OnWordApplyToDocuments(IRibbonControl control)
        {
            WordDocumentTools.WordBatchTools.ApplySelectionToDocxAttribute();
        }

        /// <summary>Word: exports the pages of the active document as pictures.</summary>
        public void OnWordPageExport(IRibbonControl control)
        {
            WordDocumentTools.WordBatchTools.RunPageExport();
        }

        /// <summary>Opens the about window (version, update notes, support).</summary>
        public void OnAbout(IRibbonControl control)
        {
            AboutDialogs.AboutForm form = new AboutDialogs.AboutForm();
            form.Show(this.OwnerWindow);
        }

        /// <summary>Opens the motion path editor on the motion paths of the presentation.</summary>
        public void OnPathEditor(IRibbonControl control)
        {
            AnimationPathEditor.PathEditorForm form = new AnimationPathEditor.PathEditorForm();
            form.Show(this.OwnerWindow);
        }

        /// <summary>Opens the window that sets the timing, triggers and presets of the selection's effects.</summary>
        public void OnEffectSettings(IRibbonControl control)
        {
            AnimationDemo.AnimationSettingsForm form = new AnimationDemo.AnimationSettingsForm();
            form.Show(this.OwnerWindow);
        }

        /// <summary>Opens the window that exports slides as images.</summary>
        public void OnExportImages(IRibbonControl control)
        {
            App.Settings.ExportDialog dialog = new App.Settings.ExportDialog();
            dialog.Show(this.OwnerWindow);
        }

        /// <summary>Opens the slide colour window.</summary>
        public void OnSlideColors(IRibbonControl control)
        {
            ShowPanel(SlideTagging.SlideColorForm.GetInstance());
        }

        /// <summary>Opens the path animation tool (colour, rotation and zoom along a motion path) over the window.</summary>
        public void OnAnimationTool(IRibbonControl control)
        {
            ShapeArrangement.ShapeArranger.GetInstance().ShowPanelAtCursor();
        }

        /// <summary>Opens the window that scales the slides' advance times and replaces the background music.</summary>
        public void OnAnimationTiming(IRibbonControl control)
        {
            AnimationTiming.AnimationTimingForm.ShowToolbar();
        }

        /// <summary>Opens the flash animation editor (builds, edits and applies the flash animation of the presentation).</summary>
        public void OnFlashAnimationEditor(IRibbonControl control)
        {
            AnimationEditor2.AnimationEditorForm form = AnimationEditor2.AnimationEditorForm.Create();
            form.Show(this.OwnerWindow);
        }

        /// <summary>Locks the selected shapes: the slide is pasted again with their lock flags set (the protection level of the settings).</summary>
        public void OnLockShapes(IRibbonControl control)
        {
            ShapePasteTools.ShapePastePreferences.GetInstance().PasteSlideShapes();
        }

        /// <summary>Unlocks the selected shapes, asking for their password where they carry one.</summary>
        public void OnUnlockShapes(IRibbonControl control)
        {
            ShapePasteTools.ShapePastePreferences.GetInstance().ApplyToShapes(false);
        }

        /// <summary>Unlocks every shape of the selected slide, asking for their password where they carry one.</summary>
        public void OnUnlockSlide(IRibbonControl control)
        {
            ShapePasteTools.ShapePastePreferences.GetInstance().ApplyToShapes(true);
        }

        /// <summary>Sets one password on the locked shapes of the selection (or of the slide).</summary>
        public void OnShapePassword(IRibbonControl control)
        {
            ShapePasteTools.ShapePastePreferences.GetInstance().ApplyShapeSecurity(true);
        }

        /// <summary>Opens the settings of shape locking: which locks are set, and the password.</summary>
        public void OnShapeLockSettings(IRibbonControl control)
        {
            Settings2.PasswordSettingsForm form = new Settings2.PasswordSettingsForm();
            form.Show(this.OwnerWindow);
        }

        /// <summary>Offers the first waiting download (its preview, version and summary) over the window; its button downloads and applies it.</summary>
        public void OnDownloadOffer(IRibbonControl control)
        {
            foreach (PowerPointTools2.PowerPointHelpers.DownloadTask task in PowerPointTools2.PowerPointHelpers.GetInstance().GetCachedEntries())
            {
                SlidePopup.PopupForm form = new SlidePopup.PopupForm(Overlay.OverlayForm.Instance(), task);
                form.Show(this.OwnerWindow);
                break;
            }
        }

        /// <summary>Opens the point editor on the first selected shape: its anchor points, smoothed into a copy that replaces it.</summary>
        public void OnPointEditor(IRibbonControl control)
        {
            ShapePointEditor.PointEditorForm form = new ShapePointEditor.PointEditorForm();
            form.Show(this.OwnerWindow);
        }

        /// <summary>Opens the animation editor on the selected shapes' effects: the one already registered, or a new one.</summary>
        public void OnAnimationEditor(IRibbonControl control)
        {
            ShowPanel(ControlRegistry.ControlCache.GetInstance().GetControl(ControlRegistry.ControlCache.ControlKey2.AnimationEditor) as AnimationEditor.AnimationEditor4 ?? new AnimationEditor.AnimationEditor4());
        }

        /// <summary>Shows the shape library pane: the document library and the link library, with their groups and items.</summary>
        public void OnShapeLibrary(IRibbonControl control)
        {
            PocketCustomTaskPane pane = this.EnsurePane(typeof(ShapeLibraryForms.ShapeLibraryControl));
            if (pane == null)
            {
                return;
            }
            pane.Visible = true;
            ((LibraryUi.LibraryPanel)pane.Control).ShowLibrary();
        }

        /// <summary>Adds to the library that the shape library pane shows: the current document to the document library, or a new link to the link library.</summary>
        public void OnAddToShapeLibrary(IRibbonControl control)
        {
            this.OnShapeLibrary(control);
            PocketCustomTaskPane pane = this.GetActivePane(typeof(ShapeLibraryForms.ShapeLibraryControl));
            if (pane != null)
            {
                ((LibraryUi.LibraryPanel)pane.Control).AddShapeToLib();
            }
        }

        #endregion
    }
}
