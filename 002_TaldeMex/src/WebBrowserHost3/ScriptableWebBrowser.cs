/*
 * Hosts the WebBrowser control and adds a COM view of the native browser, a connection-point sink
 * for two native events, and per-document script error handling. The native interface is captured
 * in AttachInterfaces and the sink is connected in CreateSink, overrides that run as the
 * underlying ActiveX object is set up; DetachSink and DetachInterfaces undo them. After
 * navigation, title change and document completion, script errors are suppressed and the page zoom
 * may be adjusted through SetZoom, which needs NativeBrowser to be set. Navigate-error and
 * download-complete notifications pass from the sink to handler lists.
 */
using System;
using System.IO;
using System.Reflection;
using BrowserEvents;
using Layout;
using Resources3;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;
using SyvoMex.PAHelperTool;

namespace WebBrowserHost3
{
    internal partial class ScriptableWebBrowser : WebBrowser
    {
        /// <summary>
        /// Signature for download-complete handlers, which receive no arguments.
        /// </summary>
        public delegate void DownloadCompleteHandler();

        /// <summary>
        /// Being dual, this interface is bound by vtable as well as by DispId, so its member order
        /// and DispIds must match the native interface; moving or removing a member would send
        /// later calls to the wrong slot.
        /// </summary>
        [ComImport]
        [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FOleAutomation)]
        [Guid("D30C1661-CDAF-11d0-8A3E-00C04FC9E26E")]
        public interface INativeWebBrowser
        {
            [DispId(100)]
            void GoBack();

            [DispId(101)]
            void GoForward();

            [DispId(102)]
            void GoHome();

            [DispId(103)]
            void GoSearch();

            /// <summary>
            /// Only the url is a plain string; the other arguments are ref object so they travel as
            /// VARIANTs, and callers must box any value they pass.
            /// </summary>
            [DispId(104)]
            void Navigate([In] string url, [In] ref object flags, [In] ref object targetFrameName, [In] ref object postData, [In] ref object headers);

            [DispId(-550)]
            void Refresh();

            [DispId(105)]
            void RefreshWithLevel([In] ref object level);

            [DispId(106)]
            void Stop();

            [DispId(200)]
            object Application
            {
                [return: MarshalAs(UnmanagedType.IDispatch)]
                get;
            }

            [DispId(201)]
            object Parent
            {
                [return: MarshalAs(UnmanagedType.IDispatch)]
                get;
            }

            [DispId(202)]
            object Container
            {
                [return: MarshalAs(UnmanagedType.IDispatch)]
                get;
            }

            [DispId(203)]
            object Document
            {
                [return: MarshalAs(UnmanagedType.IDispatch)]
                get;
            }

            [DispId(204)]
            bool IsTopLevelContainer
            {
                get;
            }

            [DispId(205)]
            string Type
            {
                get;
            }

            [DispId(206)]
            int Left
            {
                get;
                set;
            }

            [DispId(207)]
            int Top
            {
                get;
                set;
            }

            [DispId(208)]
            int Width
            {
                get;
                set;
            }

            [DispId(209)]
            int Height
            {
                get;
                set;
            }

            [DispId(210)]
            string LocationName
            {
                get;
            }

            [DispId(211)]
            string LocationUrl
            {
                get;
            }

            [DispId(212)]
            bool IsOffline
            {
                get;
            }

            [DispId(300)]
            void Quit();

            [DispId(301)]
            void GetViewSize(out int width, out int height);

            [DispId(302)]
            void PutProperty([In] string property, [In] object value);

            [DispId(303)]
            object GetProperty([In] string property);

            [DispId(0)]
            string Name
            {
                get;
            }

            [DispId(-515)]
            int HWND
            {
                get;
            }

            [DispId(400)]
            string FullName
            {
                get;
            }

            [DispId(401)]
            string Path
            {
                get;
            }

            [DispId(402)]
            bool Visible
            {
                get;
                set;
            }

            [DispId(403)]
            bool FullScreen
            {
                get;
                set;
            }

            [DispId(404)]
            string StatusText
            {
                get;
                set;
            }

            [DispId(405)]
            int ZoomPercent
            {
                get;
                set;
            }

            [DispId(406)]
            bool MenuBarVisible
            {
                get;
                set;
            }

            [DispId(407)]
            bool ToolBarVisible
            {
                get;
                set;
            }

            [DispId(500)]
            void NavigateWithOptions([In] ref object url, [In] ref object flags, [In] ref object targetFrameName, [In] ref object postData, [In] ref object headers);

            [DispId(501)]
            CommandState QueryCommandValue([In] CommandId commandId);

            /// <summary>
            /// SetZoom calls this with a boxed percentage as input and passes IntPtr.Zero as the
            /// unmanaged output pointer because it needs no result.
            /// </summary>
            [DispId(502)]
            void ExecuteCommand([In] CommandId commandId, [In] ExecOption option, ref object input, IntPtr output);

            [DispId(503)]
            void ShowDialog([In] ref object classId, [In] ref object input, [In] ref object output);

            [DispId(-525)]
            WebBrowserReadyState ReadyState
            {
                get;
            }

            [DispId(550)]
            bool RegisterAsBrowser
            {
                get;
                set;
            }

            [DispId(551)]
            bool Silent
            {
                get;
                set;
            }

            [DispId(552)]
            bool TheaterMode
            {
                get;
                set;
            }

            [DispId(553)]
            bool AddressBarVisible
            {
                get;
                set;
            }

            [DispId(554)]
            bool AllowScripts
            {
                get;
                set;
            }

            [DispId(555)]
            bool AllowImages
            {
                get;
                set;
            }

            [DispId(556)]
            bool Resizable
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Declared as pure IDispatch, so the native source invokes these methods by DispId rather
        /// than by vtable position.
        /// </summary>
        [ComImport]
        [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
        [Guid("34A715A0-6587-11D0-924A-0020AFC7AC4D")]
        [TypeLibType(TypeLibTypeFlags.FHidden)]
        public interface IWebBrowserEvents
        {
            /// <summary>
            /// The in-out cancel parameter lets the receiver write a value back to the native
            /// caller.
            /// </summary>
            [DispId(271)]
            void NavigateError([In] [MarshalAs(UnmanagedType.IDispatch)] object browser, [In] ref object url, [In] ref object frame, [In] ref object statusCode, [In] [Out] ref bool cancel);

            [DispId(104)]
            void DownloadComplete();
        }

        /// <summary>
        /// Deriving from StandardOleMarshalObject makes COM reach this sink through the standard
        /// marshaler instead of calling it directly from any thread. Each callback forwards to the
        /// matching On method of the owning browser.
        /// </summary>
        protected class WebBrowserEventSink : StandardOleMarshalObject, IWebBrowserEvents
        {
            private ScriptableWebBrowser owner;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public WebBrowserEventSink(ScriptableWebBrowser owner)
            {
                this.owner = owner;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void NavigateError(object browser, ref object url, ref object frame, ref object statusCode, ref bool cancel)
            {
                // The url and frame are cast to string and the status code is unboxed to int, so a
                // status code boxed as any other type throws InvalidCastException here; the cancel
                // flag is copied into the event arguments by value.
                owner.OnNavigateError(new NavigateErrorEventArgs((string)url, (string)frame, (int)statusCode, cancel));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void DownloadComplete()
            {
                owner.OnDownloadComplete();
            }
        }

        /// <summary>
        /// A single handler slot that SetDocumentReadyHandler replaces rather than combines; null
        /// means no notification.
        /// </summary>
        private EventHandler documentReadyHandler;

        protected ObjectForScripting ScriptObject;

        /// <summary>
        /// Live connection to the native event source, kept from CreateSink until DetachSink
        /// disconnects it.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;

        /// <summary>
        /// Held in a field so the sink stays referenced while its connection exists.
        /// </summary>
        private WebBrowserEventSink eventSink;

        private EventDelegates.ArtPanelEventHandler navigateErrorHandler;

        private DownloadCompleteHandler downloadCompleteHandler;

        /// <summary>
        /// Set by AttachInterfaces and cleared by DetachInterfaces, so it is null whenever no
        /// ActiveX object is attached.
        /// </summary>
        protected INativeWebBrowser NativeBrowser;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ScriptableWebBrowser()
        {
            // All three events call HookDocumentErrors, so the current document's window is hooked
            // again after each navigation, title change and completed load.
            DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(HandleDocumentCompleted);
            DocumentTitleChanged += HandleDocumentTitleChanged;
            Navigated += HandleNavigated;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetDocumentReadyHandler(EventHandler handler)
        {
            documentReadyHandler = handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void HookDocumentErrors()
        {
            // With no document loaded the method returns before touching zoom; when the document
            // has no window, only the zoom step runs.
            HtmlDocument htmlDocument = Document;
            if (htmlDocument == null)
            {
                return;
            }
            if (htmlDocument.Window != null)
            {
                htmlDocument.Window.Error += new HtmlElementErrorEventHandler(HandleScriptError);
            }
            ReportZoomPercent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void HandleDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            HookDocumentErrors();
            if (documentReadyHandler != null)
            {
                // The ready handler receives the original sender but empty arguments, so it does
                // not see which URL completed.
                documentReadyHandler(sender, EventArgs.Empty);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void HandleDocumentTitleChanged(object sender, EventArgs e)
        {
            HookDocumentErrors();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void HandleNavigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            HookDocumentErrors();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void ReportZoomPercent()
        {
            // The 1E-06 tolerance keeps a factor that equals 1 up to float rounding from changing
            // the zoom.
            if (Math.Abs(GeometryHelper.ScaleFloatToDpi(1f) - 1f) > 1E-06)
            {
                // The percentage is the square of the factor times 100, truncated by the cast: a
                // factor of 1.25 gives (int)(1.5625 * 100) = 156, and 1.5 gives 225.
                SetZoom((int)(Math.Pow(GeometryHelper.ScaleFloatToDpi(1f), 2.0) * 100.0));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void HandleScriptError(object sender, HtmlElementErrorEventArgs e)
        {
            // Marking the error handled stops the browser's own handling of it, such as showing a
            // script error dialog.
            e.Handled = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        protected override void CreateSink()
        {
            base.CreateSink();
            eventSink = new WebBrowserEventSink(this);
            // The cookie constructor looks up the IWebBrowserEvents connection point on the native
            // instance created by the base call and advises the sink on it; it throws if the
            // instance offers no such connection point.
            cookie = new AxHost.ConnectionPointCookie(base.ActiveXInstance, eventSink, typeof(IWebBrowserEvents));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        protected override void DetachSink()
        {
            // The cookie is disconnected before the base detaches and is then nulled, so a second
            // DetachSink call, or one with no prior CreateSink, skips the disconnect.
            if (cookie != null)
            {
                cookie.Disconnect();
                cookie = null;
            }
            base.DetachSink();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddNavigateErrorHandler(EventDelegates.ArtPanelEventHandler handler)
        {
            // Lock-free add: the combined list replaces the field only if the field still holds
            // the value it was built from. If another thread changed it in between,
            // CompareExchange returns that newer value and the loop retries with it. Combining
            // with a null field yields the handler itself, and adding the same handler twice makes
            // it run twice.
            EventDelegates.ArtPanelEventHandler current = navigateErrorHandler;
            EventDelegates.ArtPanelEventHandler previous;
            do
            {
                previous = current;
                EventDelegates.ArtPanelEventHandler combined = (EventDelegates.ArtPanelEventHandler)Delegate.Combine(previous, handler);
                current = Interlocked.CompareExchange(ref navigateErrorHandler, combined, previous);
            }
            while (current != previous);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveNavigateErrorHandler(EventDelegates.ArtPanelEventHandler handler)
        {
            // Same retry pattern as the add method: removing a handler that is not present leaves
            // the list unchanged, and removing the last one sets the field back to null.
            EventDelegates.ArtPanelEventHandler current = navigateErrorHandler;
            EventDelegates.ArtPanelEventHandler previous;
            do
            {
                previous = current;
                EventDelegates.ArtPanelEventHandler remaining = (EventDelegates.ArtPanelEventHandler)Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange(ref navigateErrorHandler, remaining, previous);
            }
            while (current != previous);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnNavigateError(NavigateErrorEventArgs e)
        {
            if (navigateErrorHandler != null)
            {
                // Handlers run one after another, in the order they were added, inside the sink
                // callback that delivered the native event.
                navigateErrorHandler(this, e);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddDownloadCompleteHandler(DownloadCompleteHandler handler)
        {
            // Same compare-and-swap loop as AddNavigateErrorHandler, applied to the
            // download-complete list.
            DownloadCompleteHandler current = downloadCompleteHandler;
            DownloadCompleteHandler previous;
            do
            {
                previous = current;
                DownloadCompleteHandler combined = (DownloadCompleteHandler)Delegate.Combine(previous, handler);
                current = Interlocked.CompareExchange(ref downloadCompleteHandler, combined, previous);
            }
            while (current != previous);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveDownloadCompleteHandler(DownloadCompleteHandler handler)
        {
            // Retries until the removal lands on an unchanged field; a handler that was never
            // added leaves the list as it was.
            DownloadCompleteHandler current = downloadCompleteHandler;
            DownloadCompleteHandler previous;
            do
            {
                previous = current;
                DownloadCompleteHandler remaining = (DownloadCompleteHandler)Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange(ref downloadCompleteHandler, remaining, previous);
            }
            while (current != previous);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnDownloadComplete()
        {
            // With no handlers added, the native notification is dropped here.
            if (downloadCompleteHandler != null)
            {
                downloadCompleteHandler();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadEmbeddedPage()
        {
            // The resource name comes from the string table; if no resource has that name, the
            // stream is null and the StreamReader constructor throws ArgumentNullException.
            using (Stream manifestResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(StringTable.GetString2(254862)))
            {
                using (StreamReader streamReader = new StreamReader(manifestResourceStream))
                {
                    string text = streamReader.ReadToEnd();
                    // Assigning DocumentText loads the whole text as a new document, which leads
                    // to the document events handled in this class.
                    DocumentText = text;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void AttachInterfaces(object nativeActiveXObject)
        {
            // The base attaches first; the cast to the dual interface throws InvalidCastException
            // if the native object does not implement it.
            base.AttachInterfaces(nativeActiveXObject);
            NativeBrowser = (INativeWebBrowser)nativeActiveXObject;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void DetachInterfaces()
        {
            // Clearing the field makes SetZoom return without effect until interfaces are attached
            // again.
            base.DetachInterfaces();
            NativeBrowser = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetZoom(int percent)
        {
            if (NativeBrowser == null)
            {
                return;
            }
            // Boxed because ExecuteCommand takes its input as ref object.
            object p = percent;
            try
            {
                // No output is requested, so the output pointer is zero; a COM failure reaches the
                // caller unchanged through the rethrow.
                NativeBrowser.ExecuteCommand(CommandId.OpticalZoom, ExecOption.DoDefault, ref p, IntPtr.Zero);
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
