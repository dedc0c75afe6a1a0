/*
 * Wraps a ScriptableWebBrowser that is only created in OnLoad. Before that, the URL, scripting
 * object, three flags and a document-ready handler are kept in fields and replayed onto the new
 * browser. Property getters read from the browser once it exists and from the cached fields
 * otherwise. Setters update both. Document-completed, title-changed and navigate-error
 * notifications from the inner browser are forwarded to handler lists kept in fields. Callers add
 * and remove handlers through lock-free compare-and-swap methods. Methods that need the browser do
 * nothing, or return an empty value, while it is still null.
 */
namespace WebBrowserHost
{
    using SyvoMex.PAHelperTool;
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using System.Windows.Forms;

    internal class BrowserControl : UserControl
    {
        /// <summary>
        /// Null until OnLoad. Every member checks this before touching it.
        /// </summary>
        private WebBrowserHost3.ScriptableWebBrowser browser;
        private WebBrowserDocumentCompletedEventHandler documentCompleted;
        private EventHandler documentTitleChanged;
        private EventDelegates.ArtPanelEventHandler scriptNotify;
        private SyvoMex.PAHelperTool.ObjectForScripting scriptingObject;
        /// <summary>
        /// Holds the URL set before load, and the last value given to Url afterwards. NavigateTo
        /// after load does not update it.
        /// </summary>
        private System.Uri pendingUrl;
        private bool scriptErrorsSuppressed;
        private bool scrollBarsEnabled;
        private bool contextMenuEnabled;
        /// <summary>
        /// Stored only while no browser exists. SetDocumentReadyHandler clears it once it has been
        /// handed on.
        /// </summary>
        private EventHandler pendingDocumentReadyHandler;

        public BrowserControl()
        {
            // scrollBarsEnabled starts true to match the DefaultValue(true) its property
            // declares; OnLoad pushes the cached value onto the new browser.
            this.scriptErrorsSuppressed = true;
            this.scrollBarsEnabled = true;
            this.contextMenuEnabled = true;
            // Created up front so SetDownloadMark and the ScriptingObject getter have an instance
            // before OnLoad runs.
            this.scriptingObject = new SyvoMex.PAHelperTool.ObjectForScripting();
        }

        protected override void OnLoad(EventArgs a)
        {
            base.OnLoad(a);
            this.browser = new WebBrowserHost3.ScriptableWebBrowser();
            this.browser.Dock = DockStyle.Fill;
            this.Controls.Add(this.browser);
            // The forwarders are attached before the pending URL is assigned at the end, so the
            // first navigation's events reach subscribers.
            this.browser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.OnBrowserDocumentCompleted);
            // Navigate-error notifications from the browser are routed to the scriptNotify handler
            // list.
            this.browser.AddNavigateErrorHandler(new EventDelegates.ArtPanelEventHandler(this.OnBrowserScriptNotify));
            this.browser.DocumentTitleChanged += new EventHandler(this.OnBrowserDocumentTitleChanged);
            if (this.pendingDocumentReadyHandler != null)
            {
                this.SetDocumentReadyHandler(this.pendingDocumentReadyHandler);
            }
            if (this.browser.ScriptErrorsSuppressed != this.scriptErrorsSuppressed)
            {
                // Going through the property writes the cached value back to the field and applies
                // it to the new browser.
                this.ScriptErrorsSuppressed = this.scriptErrorsSuppressed;
            }
            if (this.browser.ScrollBarsEnabled != this.scrollBarsEnabled)
            {
                this.ScrollBarsEnabled = this.scrollBarsEnabled;
            }
            if (this.browser.IsWebBrowserContextMenuEnabled != this.contextMenuEnabled)
            {
                this.ContextMenuEnabled = this.contextMenuEnabled;
            }
            // Setting ScriptingObject to null before load leaves the field null, so a fresh
            // instance is made here.
            if (this.scriptingObject == null)
            {
                this.scriptingObject = new SyvoMex.PAHelperTool.ObjectForScripting();
            }
            // The setter attaches the object to the browser before assigning it as
            // ObjectForScripting.
            this.ScriptingObject = this.scriptingObject;
            if (this.pendingUrl != null)
            {
                // Assigned last, once handlers, flags and the scripting object are in place.
                this.browser.Url = this.pendingUrl;
            }
        }

        /// <summary>
        /// Reads the current list and combines in the new handler. The swap happens only if the
        /// field still holds the list that was read. Otherwise the loop retries with the value
        /// CompareExchange returned, so concurrent adds are not lost.
        /// </summary>
        public void AddDocumentCompleted(WebBrowserDocumentCompletedEventHandler value)
        {
            WebBrowserDocumentCompletedEventHandler current = this.documentCompleted;
            WebBrowserDocumentCompletedEventHandler handler;
            do
            {
                handler = current;
                WebBrowserDocumentCompletedEventHandler combined = (WebBrowserDocumentCompletedEventHandler) Delegate.Combine(
                    (Delegate) handler, (Delegate) value);
                current = System.Threading.Interlocked.CompareExchange<WebBrowserDocumentCompletedEventHandler>(
                    ref this.documentCompleted, combined, handler);
            }
            while (current != handler);
        }

        /// <summary>
        /// Same retry loop as the add, using Delegate.Remove. That call drops the last matching
        /// occurrence and leaves the list unchanged when the handler is absent.
        /// </summary>
        public void RemoveDocumentCompleted(WebBrowserDocumentCompletedEventHandler value)
        {
            WebBrowserDocumentCompletedEventHandler current = this.documentCompleted;
            WebBrowserDocumentCompletedEventHandler handler;
            do
            {
                handler = current;
                WebBrowserDocumentCompletedEventHandler combined = (WebBrowserDocumentCompletedEventHandler) Delegate.Remove(
                    (Delegate) handler, (Delegate) value);
                current = System.Threading.Interlocked.CompareExchange<WebBrowserDocumentCompletedEventHandler>(
                    ref this.documentCompleted, combined, handler);
            }
            while (current != handler);
        }

        /// <summary>
        /// Same compare-and-swap retry pattern as AddDocumentCompleted, for the title-changed list.
        /// </summary>
        public void AddDocumentTitleChanged(EventHandler value)
        {
            EventHandler current = this.documentTitleChanged;
            EventHandler handler;
            do
            {
                handler = current;
                EventHandler combined = (EventHandler) Delegate.Combine(
                    (Delegate) handler, (Delegate) value);
                current = System.Threading.Interlocked.CompareExchange<EventHandler>(
                    ref this.documentTitleChanged, combined, handler);
            }
            while (current != handler);
        }

        /// <summary>
        /// Same compare-and-swap removal pattern, for the title-changed list.
        /// </summary>
        public void RemoveDocumentTitleChanged(EventHandler value)
        {
            EventHandler current = this.documentTitleChanged;
            EventHandler handler;
            do
            {
                handler = current;
                EventHandler combined = (EventHandler) Delegate.Remove(
                    (Delegate) handler, (Delegate) value);
                current = System.Threading.Interlocked.CompareExchange<EventHandler>(
                    ref this.documentTitleChanged, combined, handler);
            }
            while (current != handler);
        }

        /// <summary>
        /// Same compare-and-swap add pattern. This list receives the browser's navigate-error
        /// notifications.
        /// </summary>
        public void AddScriptNotify(EventDelegates.ArtPanelEventHandler value)
        {
            EventDelegates.ArtPanelEventHandler current = this.scriptNotify;
            EventDelegates.ArtPanelEventHandler handler;
            do
            {
                handler = current;
                EventDelegates.ArtPanelEventHandler combined = (EventDelegates.ArtPanelEventHandler) Delegate.Combine(
                    (Delegate) handler, (Delegate) value);
                current = System.Threading.Interlocked.CompareExchange<EventDelegates.ArtPanelEventHandler>(
                    ref this.scriptNotify, combined, handler);
            }
            while (current != handler);
        }

        /// <summary>
        /// Same compare-and-swap removal pattern, for the navigate-error list.
        /// </summary>
        public void RemoveScriptNotify(EventDelegates.ArtPanelEventHandler value)
        {
            EventDelegates.ArtPanelEventHandler current = this.scriptNotify;
            EventDelegates.ArtPanelEventHandler handler;
            do
            {
                handler = current;
                EventDelegates.ArtPanelEventHandler combined = (EventDelegates.ArtPanelEventHandler) Delegate.Remove(
                    (Delegate) handler, (Delegate) value);
                current = System.Threading.Interlocked.CompareExchange<EventDelegates.ArtPanelEventHandler>(
                    ref this.scriptNotify, combined, handler);
            }
            while (current != handler);
        }

        private void OnBrowserDocumentTitleChanged(object a, EventArgs b)
        {
            if (this.documentTitleChanged != null)
            {
                // The sender passed on is the inner browser's sender, not this control.
                this.documentTitleChanged(a, b);
            }
        }

        private void OnBrowserScriptNotify(object a, BrowserEvents.NavigateErrorEventArgs b)
        {
            if (this.scriptNotify != null)
            {
                this.scriptNotify(a, b);
            }
        }

        private void OnBrowserDocumentCompleted(object a, WebBrowserDocumentCompletedEventArgs b)
        {
            if (this.documentCompleted != null)
            {
                this.documentCompleted(a, b);
            }
        }

        internal void InvokeScript(string a, params object[] parms)
        {
            if ((this.browser != null) && (this.browser.Document != null))
            {
                object[] objArray = parms;
                // A null or empty parms array uses the overload that takes only the script name.
                if ((objArray == null) || (objArray.Length == 0))
                {
                    this.browser.Document.InvokeScript(a);
                }
                else
                {
                    this.browser.Document.InvokeScript(a, objArray);
                }
            }
        }

        internal void LoadEmbeddedPage()
        {
            if (this.browser != null)
            {
                Assembly target = Assembly.GetExecutingAssembly();
                // The page comes from a manifest resource in this assembly, named by a
                // string-table entry, and is loaded as DocumentText. Before load the call does
                // nothing.
                using (System.IO.Stream stream = target.GetManifestResourceStream(Resources3.StringTable.GetString2(254862)))
                {
                    using (System.IO.StreamReader reader = new System.IO.StreamReader(stream))
                    {
                        string text = reader.ReadToEnd();
                        this.browser.DocumentText = text;
                    }
                }
            }
        }

        public override void Refresh()
        {
            // Repaints this control first, then reloads the browser's document if one exists.
            base.Refresh();
            if (this.browser != null)
            {
                this.browser.Refresh();
            }
        }

        internal void NavigateTo(string a)
        {
            if (this.browser != null)
            {
                this.browser.Navigate(a);
            }
            else
            {
                // Before load the string is parsed and stored for OnLoad, and a null or empty
                // string clears it. new Uri throws UriFormatException for strings it cannot parse
                // as an absolute URI.
                this.pendingUrl = string.IsNullOrEmpty(a) ? null : new System.Uri(a);
            }
        }

        internal void RefreshWithOption(WebBrowserRefreshOption a)
        {
            if (this.browser != null)
            {
                // Before load this does nothing, and no refresh is queued.
                this.browser.Refresh(a);
            }
        }

        public string GetDocumentTitle()
        {
            if (this.browser != null)
            {
                return this.browser.DocumentTitle;
            }
            // An empty string rather than null is returned while no browser exists.
            return "";
        }

        [Bindable(true), DefaultValue((string) null), Description("WebBrowserUrlDescr"), Category("CatBehavior")]
        public System.Uri Url
        {
            get
            {
                if (this.browser != null)
                {
                    return this.browser.Url;
                }
                return this.pendingUrl;
            }
            set
            {
                // Cached even after load, so the getter's fallback and OnLoad stay consistent.
                this.pendingUrl = value;
                if (this.browser != null)
                {
                    this.browser.Url = value;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public SyvoMex.PAHelperTool.ObjectForScripting ScriptingObject
        {
            get
            {
                if (this.browser != null)
                {
                    // After load this returns the browser's own object, cast with as, so it is
                    // null if that object is of another type.
                    return (this.browser.ObjectForScripting as SyvoMex.PAHelperTool.ObjectForScripting);
                }
                return this.scriptingObject;
            }
            set
            {
                this.scriptingObject = value;
                if (this.browser != null)
                {
                    if (this.scriptingObject != null)
                    {
                        this.scriptingObject.AttachBrowser(this.browser);
                    }
                    this.browser.ObjectForScripting = this.scriptingObject;
                }
            }
        }

        internal void SetDownloadMark(string a)
        {
            if (this.scriptingObject != null)
            {
                // Writes to the cached instance. After OnLoad this is the same object given to the
                // browser, unless ScriptingObject was set to another one.
                this.scriptingObject.DownloadMark = a;
            }
        }

        [DefaultValue(true)]
        public bool ScriptErrorsSuppressed
        {
            get
            {
                if (this.browser != null)
                {
                    return this.browser.ScriptErrorsSuppressed;
                }
                return this.scriptErrorsSuppressed;
            }
            set
            {
                // The cache is updated even after load, and the getter then prefers the browser's
                // value.
                this.scriptErrorsSuppressed = value;
                if (this.browser != null)
                {
                    this.browser.ScriptErrorsSuppressed = value;
                }
            }
        }

        [DefaultValue(true)]
        public bool ScrollBarsEnabled
        {
            get
            {
                if (this.browser != null)
                {
                    return this.browser.ScrollBarsEnabled;
                }
                return this.scrollBarsEnabled;
            }
            set
            {
                // Same cache-then-apply pattern as ScriptErrorsSuppressed.
                this.scrollBarsEnabled = value;
                if (this.browser != null)
                {
                    this.browser.ScrollBarsEnabled = value;
                }
            }
        }

        [DefaultValue(true)]
        public bool ContextMenuEnabled
        {
            get
            {
                if (this.browser != null)
                {
                    return this.browser.IsWebBrowserContextMenuEnabled;
                }
                return this.contextMenuEnabled;
            }
            set
            {
                // Maps to the browser's IsWebBrowserContextMenuEnabled, using the same
                // cache-then-apply pattern.
                this.contextMenuEnabled = value;
                if (this.browser != null)
                {
                    this.browser.IsWebBrowserContextMenuEnabled = value;
                }
            }
        }

        internal void SetDocumentReadyHandler(EventHandler a)
        {
            if (this.browser != null)
            {
                this.browser.SetDocumentReadyHandler(a);
                this.pendingDocumentReadyHandler = null;
            }
            else
            {
                // Only one handler is kept before load. A later call replaces an earlier one, and
                // OnLoad passes on whichever is stored.
                this.pendingDocumentReadyHandler = a;
            }
        }
    }
}
