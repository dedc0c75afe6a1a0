/*
 * Subclasses a native window so its messages become calls on a MessageHandlerBase view, with
 * optional per-message logging to a file. WndProc reads a registry flag once and caches it in
 * logEnabled, writes a log line through WriteLog when that flag is set, maps each recognised
 * message ID to one view callback, and then passes the message to DefWndProc. The view can be
 * replaced with SetView at any time. The Handle and hook-enabled values are plain fields set by
 * callers and are separate from the base window's own handle. The word and byte helpers split
 * packed message parameters.
 */
using System;
using System.Runtime.CompilerServices;
using MessageHandling;
using Microsoft.Win32;
using System.Windows.Forms;
using System.IO;
using PowerPointTools2;
using WindowMessages;

namespace MessageForwarding
{
    class HandleHolder : NativeWindow
    {
        /// <summary>
        /// WndProc calls into this view for mapped messages without a null check, so a view must be
        /// set before messages arrive.
        /// </summary>
        MessageHandlerBase view;
        string createdTime = "";
        /// <summary>
        /// Counts logged messages; it is incremented after each write, so the first log line
        /// carries 0.
        /// </summary>
        int logCount;
        /// <summary>
        /// Null until the first message arrives, then true or false for the rest of the object's
        /// life, so a registry change made later is not seen.
        /// </summary>
        bool? logEnabled;
        private IntPtr handle;
        private bool messageHookEnabled;
        /// <summary>
        /// Hides NativeWindow.Handle with the value stored by SetHandle; code that reaches this
        /// object through a NativeWindow reference still gets the base handle.
        /// </summary>
        public new IntPtr Handle
        {
            get { return this.handle; }
        }
        public void SetHandle(IntPtr handle)
        {
            this.handle = handle;
        }
        public bool IsMessageHookEnabled()
        {
            return this.messageHookEnabled;
        }
        public void SetMessageHookEnabled(bool enabled)
        {
            this.messageHookEnabled = enabled;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HandleHolder(MessageHandlerBase handler)
        {
            Bootstrap.StartupHelper.EnsureInitialized();
            // Leaving the flag unset defers the registry lookup to the first WndProc call.
            logEnabled = default(bool?);
            view = handler;
            createdTime = DateTime.Now.ToLongTimeString();
        }

        /// <summary>
        /// Overridden with an empty body so the base class's handle-change handling does not run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnHandleChange() { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetView(MessageHandlerBase handler) { view = handler; }

        /// <summary>
        /// Shifting left and then arithmetically right by 48 keeps the low 16 bits, which the
        /// ushort cast keeps too; for 0x12345678 it returns 0x5678.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ushort LowWord(long value) { return (ushort)(value << 48 >> 48); }

        /// <summary>
        /// The cast keeps only bits 16 to 31, so 0x12345678 gives 0x1234 and any bits above 31 are
        /// dropped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ushort HighWord(long value) { return (ushort)(value >> 16); }

        /// <summary>
        /// The ushort is widened to int before shifting, and the byte cast keeps bits 0 to 7:
        /// 0x1234 gives 0x34 here and 0x12 from HighByte.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte LowByte(ushort value) { return (byte)(value << 8 >> 8); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte HighByte(ushort value) { return (byte)(value >> 8); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void WndProc(ref Message m)
        {
            RegistryAccess.RegistryHelper registry;
            // An absent value and a value that converts to false both end in false;
            // Convert.ToBoolean throws if the stored value cannot be converted.
            if (!logEnabled.HasValue)
            {
                registry = RegistryAccess.RegistryHelper.GetInstance();
                if (registry.ValueExists(Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(115372)) && Convert.ToBoolean(registry.GetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(115372))))
                {
                    logEnabled = true;
                }
                else
                {
                    logEnabled = false;
                }
            }

            // The log line is written before dispatch, so a message is recorded even when a view
            // callback later throws.
            if (logEnabled ?? false)
            {
                WriteLog(Resources3.StringTable.GetString2(115392), m);
                logCount++;
            }
            MessageId messageId = (MessageId)m.Msg;
            long lParam = (long)m.LParam;
            long wParam = (long)m.WParam;
            switch (messageId)
            {
                case MessageId.WM_KEYUP:
                    view.OnSizeChanged(lParam, wParam);
                    break;
                case MessageId.WM_LBUTTONDOWN:
                    view.OnMouseUp(Cursor.Position);
                    break;
                case MessageId.WM_LBUTTONDBLCLK:
                    view.OnMouseDown(Cursor.Position);
                    break;
                case MessageId.WM_MOUSEMOVE:
                    view.OnMouseMove(Cursor.Position);
                    break;
                case MessageId.WM_NCACTIVATE:
                    view.OnHandleCreated(m.HWnd);
                    break;
                case MessageId.WM_CHILDACTIVATE:
                    view.OnHandleDestroyed(m.HWnd);
                    break;
                case MessageId.WM_SHOWWINDOW:
                    // The second argument is true when wParam is zero.
                    view.OnFocusChanged(m.HWnd, wParam == 0L);
                    break;
                case MessageId.WM_LBUTTONUP:
                    view.OnMouseClick(Cursor.Position);
                    break;
                case MessageId.WM_SYSCOMMAND:
                    // Only this exact system command value raises OnUpdate; every other system
                    // command is ignored here.
                    if (wParam == 61458L)
                    {
                        view.OnUpdate();
                    }
                    break;
                case MessageId.WM_MOUSEACTIVATE:
                    // The high word of lParam is read only in this desktop mode. Either of the two
                    // listed values raises OnMouseUp at the current cursor position, not at
                    // coordinates taken from the message.
                    if (PowerPointHelpers.GetOfficeVersion() == PowerPointHelpers.DesktopMode.MouseHook)
                    {
                        short mouseMessage = (short)(lParam >> 16);
                        if (mouseMessage == 513 || mouseMessage == 516)
                        {
                            view.OnMouseUp(Cursor.Position);
                        }
                    }
                    break;
                case MessageId.WM_ACTIVATEAPP:
                    // Any nonzero wParam counts as activated.
                    bool activated = (int)m.WParam != 0;
                    view.OnVisibleChanged(activated);
                    break;
                case MessageId.WM_SIZE:
                    view.OnPaint();
                    break;
                case MessageId.WM_MOUSEWHEEL:
                    view.OnMouseWheel();
                    break;
                // IDs 9216 to 9225 and 9232 to 9240 go to the view's own WndProc by reference, so
                // changes it makes to m reach DefWndProc below; 9226 to 9231 fall to the default
                // branch.
                case (MessageId)9216:
                case (MessageId)9217:
                case (MessageId)9218:
                case (MessageId)9219:
                case (MessageId)9220:
                case (MessageId)9221:
                case (MessageId)9222:
                case (MessageId)9223:
                case (MessageId)9224:
                case (MessageId)9225:
                case (MessageId)9232:
                case (MessageId)9233:
                case (MessageId)9234:
                case (MessageId)9235:
                case (MessageId)9236:
                case (MessageId)9237:
                case (MessageId)9238:
                case (MessageId)9239:
                case (MessageId)9240:
                    view.WndProc(ref m);
                    break;
                default:
                    // Only these five named IDs go to the view's DefaultWndProc; any other
                    // unmatched message reaches DefWndProc alone.
                    switch (messageId)
                    {
                        case MessageId.LoadThumbnail:
                        case MessageId.AccountStatusChanged:
                        case MessageId.PanelStateChanged:
                        case MessageId.ActivateWindow:
                        case MessageId.UpdateRibbon:
                            view.DefaultWndProc(ref m);
                            break;
                    }
                    break;
            }
            // Runs after every branch, including those that already passed m to the view, so
            // default processing is never skipped here.
            DefWndProc(ref m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteLog(string path, Message message)
        {
            // The file is opened in append mode and closed after one line, so it is reopened for
            // every logged message.
            StreamWriter writer = new StreamWriter(path, true);
            DateTime now = DateTime.Now;
            // Fills the table's format string with the running count, the time and its
            // milliseconds, the window handle, the message ID and the message's full text.
            string line = string.Format(Resources3.StringTable.GetString2(115426), logCount.ToString(), now.ToLongTimeString(), now.Millisecond.ToString(), message.HWnd, message.Msg, message.ToString());
            writer.WriteLine(line);
            writer.Close();
        }
    }
}
