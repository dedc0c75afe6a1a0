/*
 * Registers global hotkeys on a hidden message window and turns the resulting window messages into
 * handler calls, including two-step sequences in which a first chord must be followed by a second
 * one. Hotkeys get ids from one increasing counter and are kept in hotKeysById; WM_HOTKEY messages
 * reach ProcessWindowMessage through MessageWindow.WndProc. When a first chord has follow-up
 * chords, the manager remembers it in currentMainHotKey, sets hotKeyOnce and temporarily registers
 * those second chords; the next hotkey message is matched against them and the temporary
 * registrations are dropped again. RebuildHotKeyRecords and RegisterHotKeyRecords are a pair that
 * suspends and later restores every registration. Status text goes to listeners added through
 * AddStatusMessageHandler.
 */
using App.Animation.Shared;
using HotKeyEvents;
using HotKeys.Chords;
using MessageForwarding;
using Events2;
using HotKeyModifiers;
using EldaNix.JsonRpc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using HotKey = HotKeys2.HotKey;
namespace HotKeys
{
    /// <summary>
    /// Owns the hidden window, so every RegisterHotKey and UnregisterHotKey call here uses
    /// messageWindow.Handle, and an id is only meaningful together with that handle.
    /// </summary>
    internal class HotKeyManager : IDisposable
    {
        /// <summary>
        /// Window checked by DispatchHotKey; while it is null, hotkeys always go straight to
        /// HotKey1Pressed.
        /// </summary>
        private HandleHolder posPPT;

        /// <summary>
        /// True between the first chord of a sequence and the next key event; it selects the
        /// second-step branch in ProcessWindowMessage.
        /// </summary>
        private bool hotKeyOnce;

        /// <summary>
        /// Second chords of the sequence in progress. Some are registered with the OS by
        /// addWPSHotKey and carry their RegisteredId; others only match through the lParam.
        /// </summary>
        private ICollection<HotKeyChord> wpsHotKeysTest;

        /// <summary>
        /// Snapshot of suspended registrations, filled by RebuildHotKeyRecords and emptied by
        /// RegisterHotKeyRecords.
        /// </summary>
        private List<HotKeyRecord> hotKeys;

        /// <summary>
        /// Registered first-chord hotkeys keyed by the id passed to RegisterHotKey, which comes
        /// back as wParam of WM_HOTKEY.
        /// </summary>
        internal Dictionary<int, HotKey> hotKeysById;

        private MessageWindow messageWindow;

        /// <summary>
        /// Next id to register. It only increases and is shared with temporary second chords, so an
        /// id is never reused and a chord id cannot collide with a key in hotKeysById.
        /// </summary>
        private int _hotKeyIndex = 100;

        /// <summary>
        /// First chord of the pending sequence; it is read by the second step and by the status
        /// text, so it must be set whenever hotKeyOnce is true.
        /// </summary>
        protected HotKey currentMainHotKey;

        protected DateTime lastUpdated = DateTime.MinValue;

        /// <summary>
        /// Status listeners called by raiseLogListChanged with the manager and a text.
        /// </summary>
        private Action<HotKeyManager, string> wpsEtRibbonListener;

        private HotKeyEventHandler HotKey1Pressed;

        private HotKeyEventHandler HotKey2Pressed;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HotKeyManager()
        {
            wpsHotKeysTest = new List<HotKeyChord>();
            hotKeys = new List<HotKeyRecord>();
            hotKeysById = new Dictionary<int, HotKey>();
            // The window handle must exist before any registration, because each RegisterHotKey
            // call binds the id to it.
            messageWindow = new MessageWindow(this);
        }

        #region 设置需要监听的ppt
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetTargetWindow(HandleHolder pp)
        {
            // Passing null turns off the title and owner check in DispatchHotKey.
            posPPT = pp;
        }
        #endregion

        #region 是否按过热键

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool HasHotKeys()
        {
            // True only between RebuildHotKeyRecords and RegisterHotKeyRecords, while
            // registrations are suspended and recorded in the snapshot.
            return hotKeys.Count > 0;
        }

        #endregion

        #region 触发热键事件

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddHotKeyPressedHandler(HotKeyEventHandler value)
        {
            // Lock-free subscribe: the new invocation list is only stored if the field still holds
            // the list it was built from; otherwise the loop retries with the value another thread
            // wrote.
            HotKeyEventHandler current = HotKey1Pressed;
            HotKeyEventHandler original;
            do
            {
                original = current;

                HotKeyEventHandler combined = (HotKeyEventHandler)Delegate.Combine(original, value);

                current =
                    Interlocked.CompareExchange(ref HotKey1Pressed, combined, original);
            }
            while (current != original);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveHotKeyPressedHandler(HotKeyEventHandler value)
        {
            // Same retry loop as the add method; Delegate.Remove returns the list unchanged if
            // value is not in it and null once the last handler is gone.
            HotKeyEventHandler current = HotKey1Pressed;
            HotKeyEventHandler original;
            do
            {
                original = current;

                HotKeyEventHandler combined = (HotKeyEventHandler)Delegate.Remove(original, value);

                current =
                    Interlocked.CompareExchange(ref HotKey1Pressed, combined, original);
            }
            while (current != original);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddCombinationPressedHandler(HotKeyEventHandler value)
        {
            // Subscribes to HotKey2Pressed with the same compare-and-swap retry as the first-chord
            // handlers.
            HotKeyEventHandler current = HotKey2Pressed;
            HotKeyEventHandler original;
            do
            {
                original = current;

                HotKeyEventHandler combined = (HotKeyEventHandler)Delegate.Combine(original, value);

                current =
                    Interlocked.CompareExchange(ref HotKey2Pressed, combined, original);
            }
            while (current != original);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveCombinationPressedHandler(HotKeyEventHandler value)
        {
            HotKeyEventHandler current = HotKey2Pressed;
            HotKeyEventHandler original;
            do
            {
                original = current;

                HotKeyEventHandler combined = (HotKeyEventHandler)Delegate.Remove(original, value);

                current =
                    Interlocked.CompareExchange(ref HotKey2Pressed, combined, original);
            }
            while (current != original);
        }

        #endregion

        #region 触发热键事件产生的委托事件

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddStatusMessageHandler(Action<HotKeyManager, string> value)
        {
            // Subscribes a status listener with the same compare-and-swap loop, so concurrent
            // subscribers cannot overwrite each other.
            Action<HotKeyManager, string> current = wpsEtRibbonListener;
            Action<HotKeyManager, string> original;
            do
            {
                original = current;
                Action<HotKeyManager, string> combined = (Action<HotKeyManager, string>)Delegate.Combine(original, (Delegate)value);
                current = Interlocked.CompareExchange(ref wpsEtRibbonListener, combined, original);
            }
            while ((object)current != original);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveStatusMessageHandler(Action<HotKeyManager, string> value)
        {
            Action<HotKeyManager, string> current = wpsEtRibbonListener;
            Action<HotKeyManager, string> original;
            do
            {
                original = current;
                Action<HotKeyManager, string> combined = (Action<HotKeyManager, string>)Delegate.Remove(original, (Delegate)value);
                current = Interlocked.CompareExchange(ref wpsEtRibbonListener, combined, original);
            }
            while ((object)current != original);
        }

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ICollection<HotKey> GetHotKeys()
        {
            // Returns the live Values view, not a copy: later adds and removals show through it,
            // and changing the dictionary while a caller enumerates it throws.
            return hotKeysById.Values;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ICollection<HotKeyChord> get_WpsAvaliableKeys()
        {
            return wpsHotKeysTest;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void set_WpsAvaliableKeys(ICollection<HotKeyChord> value)
        {
            wpsHotKeysTest = value;
        }

        #region 更新快捷键

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RebuildHotKeyRecords()
        {
            // Records every active registration, both first chords and registered second chords,
            // and then unregisters them, so the key combinations stop reaching this window until
            // RegisterHotKeyRecords runs.
            try
            {
                this.hotKeys.Clear();
                foreach (HotKey hotKeyArgs1 in this.GetHotKeys())
                {
                    // An Id of 0 or less means the hotkey never got an id from TryAddHotKey.
                    if (hotKeyArgs1.Id > 0)
                    {
                        this.hotKeys.Add(new HotKeyRecord()
                        {
                            Id = hotKeyArgs1.Id,
                            Key = hotKeyArgs1.Key,
                            Modifiers = hotKeyArgs1.Modifiers
                        });
                    }
                }
                foreach (HotKeyChord wpS2019HotKey in this.get_WpsAvaliableKeys())
                {
                    if (wpS2019HotKey.RegisteredId > 0)
                    {
                        this.hotKeys.Add(new HotKeyRecord()
                        {
                            Id = wpS2019HotKey.RegisteredId,
                            Key = wpS2019HotKey.Key,
                            Modifiers = wpS2019HotKey.Modifiers
                        });
                    }
                }
                // Unregistering comes after the snapshot is complete, so each id that is released
                // is also recorded for later restoration.
                this.hotKeys.ForEach((f) =>
                {
                    Interop.NativeMethods.UnregisterHotKey(this.messageWindow.Handle, f.Id);
                });
                this.raiseLogListChanged("更新快捷键成功");
            }
            catch
            {

            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RegisterHotKeyRecords()
        {
            try
            {
                // Each record that is still tracked is registered again under its old id, so the ids
                // in hotKeysById stay valid. The snapshot is then emptied, which makes HasHotKeys
                // false until the next release.
                this.hotKeys.ForEach((Action<HotKeyRecord>)(f =>
                {
                    // A record is only restored if its owner is still tracked, so a hotkey removed
                    // during the suspension stays unregistered.
                    if (this.hotKeysById.ContainsKey(f.Id) || this.get_WpsAvaliableKeys().Any(c => c.GetRegistered() && c.RegisteredId == f.Id))
                        Interop.NativeMethods.RegisterHotKey(this.messageWindow.Handle, f.Id, (uint)f.Modifiers, f.Key);
                }));
                this.hotKeys.Clear();
                this.raiseLogListChanged("清空快捷键成功");
            }
            catch
            {

            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TryAddHotKey(HotKey key)
        {
            // Rejects a duplicate name, or a first chord already in use unless both hotkeys have
            // second chords and those differ. Example: with Ctrl+K then C stored, Ctrl+K then D is
            // accepted, while Ctrl+K alone or Ctrl+K then C again is rejected.
            foreach (HotKey hotKeyArgs in this.hotKeysById.Values)
            {
                if (hotKeyArgs.Name == key.Name)
                    return false;
                if (hotKeyArgs.Key == key.Key && hotKeyArgs.Modifiers == key.Modifiers)
                {
                    if (hotKeyArgs.GetSecondaryChord() == null || key.GetSecondaryChord() == null)
                        return false;
                    if (hotKeyArgs.GetSecondaryChord().Key == key.GetSecondaryChord().Key && hotKeyArgs.GetSecondaryChord().Modifiers == key.GetSecondaryChord().Modifiers)
                        return false;
                }
            }
            // The id is stored on the hotkey and used as the dictionary key, so RemoveHotKey can
            // later find the registration from the hotkey alone.
            key.Id = this._hotKeyIndex;
            this.hotKeysById.Add(this._hotKeyIndex, key);
            Interop.NativeMethods.RegisterHotKey(this.messageWindow.Handle, this._hotKeyIndex, (uint)key.Modifiers, key.Key);
            this._hotKeyIndex++;
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<HotKeyChord> GetWPSCombinations(HotKey key)
        {
            // Collects the second chords of every hotkey sharing this first chord. Example: with
            // Ctrl+K then C and Ctrl+K then D stored, pressing Ctrl+K yields both chords, C and D.
            return this.GetHotKeys().Where((_hotKey => _hotKey.Modifiers == key.Modifiers && _hotKey.Key == key.Key && _hotKey.GetSecondaryChord() != null)).Select((_hotKey => _hotKey.GetSecondaryChord())).ToList();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyWPSHotKeys_FromRpc(List<HotKeyChord> combinations)
        {
            // The pending list is replaced, not extended, so only the second chords of the current
            // first chord are matched.
            this.wpsHotKeysTest.Clear();
            combinations.ForEach(new Action<HotKeyChord>(this.addWPSHotKey));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool RemoveHotKey(HotKey key)
        {
            // Unregisters before removing the entry, while the id is still known; a hotkey without
            // a stored id returns false.
            if (hotKeysById.ContainsKey(key.Id))
            {
                Interop.NativeMethods.UnregisterHotKey(this.messageWindow.Handle, key.Id);
                this.hotKeysById.Remove(key.Id);
                return true;
            }
            else
                return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearWPSHotKeys()
        {
            // A copy of the list is walked because the list is cleared right after; chords that
            // addWPSHotKey did not register are skipped, so a first-chord registration for the
            // same keys survives.
            this.get_WpsAvaliableKeys().ToList<HotKeyChord>().ForEach(new Action<HotKeyChord>(this._ClearWPSHotKey));
            this.get_WpsAvaliableKeys().Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UnregisterAllHotKeys()
        {
            try
            {
                // The keys are copied first because removing entries while enumerating the
                // dictionary's Keys would throw.
                int[] keys = new int[this.hotKeysById.Count];
                this.hotKeysById.Keys.CopyTo(keys, 0);
                for (int i = 0; i < keys.Length; i++)
                {
                    int key = keys[i];
                    Interop.NativeMethods.UnregisterHotKey(this.messageWindow.Handle, key);
                    this.hotKeysById.Remove(key);
                }
                // Temporary second chords are released too, which also covers a sequence left
                // unfinished.
                this.ClearWPSHotKeys();
                this.raiseLogListChanged("清除旧键盘快捷键成功");
            }
            catch
            {

            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool RemoveHotKeyById(SyvoMex.HelperTool.PocketHotKeyId key)
        {
            // Removing inside the foreach is allowed only because the method returns right away,
            // before the enumerator moves on; only the first match is removed.
            foreach (KeyValuePair<int, HotKey> value in this.hotKeysById)
            {
                if (value.Value.GetHotKeyId() == key)
                {
                    Interop.NativeMethods.UnregisterHotKey(this.messageWindow.Handle, value.Key);
                    this.hotKeysById.Remove(value.Key);
                    return true;
                }
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool HandleRunRibbonCommandHotKey(HotKey key, bool showWPSKeys = false)
        {
            List<HotKeyChord> combKeys = null;
            if (showWPSKeys)
                combKeys = this.GetWPSCombinations(key);
            if (combKeys == null || combKeys.Count == 0)
            {
                raiseLogListChanged("");
                HotKeyEventArgs args = new HotKeyEventArgs(key);
                // Clearing the main chord shows that no sequence is pending after a direct
                // dispatch.
                this.currentMainHotKey = null;
                return this.DispatchHotKey(args);
            }
            else
            {
                this.currentMainHotKey = key;
                this.hotKeyOnce = true;
                // Registers the candidate second chords so their key presses arrive as WM_HOTKEY
                // messages.
                this.ApplyWPSHotKeys_FromRpc(combKeys);
                raiseLogListChanged(string.Format("正在等待输入{0}", this.currentMainHotKey.DescribeBinding()));
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void HandleCombinationHotKey(HotKeyChord combinationHotKey)
        {
            // Finds the full hotkey made of currentMainHotKey and the given second chord;
            // currentMainHotKey must not be null here, and with no match the event carries a null
            // hotkey.
            IEnumerable<HotKey> list = (from key in this.GetHotKeys()
                                        where key.Modifiers == this.currentMainHotKey.Modifiers && key.Key == this.currentMainHotKey.Key && key.GetSecondaryChord() != null && key.GetSecondaryChord().Key == combinationHotKey.Key && key.GetSecondaryChord().Modifiers == combinationHotKey.Modifiers
                                        select key);
            this.DispatchHotKey(new HotKeyEventArgs(list.FirstOrDefault<HotKey>()));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private IntPtr GetTopLevelWindow(IntPtr rpcHandle)
        {
            try
            {
                // Follows the owner link stored at GWL_HWNDPARENT twice. Example: window A owned
                // by B, which is owned by C, returns C; if B has no owner, or any call throws, A
                // itself is returned.
                IntPtr handle = NativeAccessibility.NativeMethods.GetWindowLongPtr(rpcHandle, NativeAccessibility.NativeMethods.WindowLongIndex.GWL_HWNDPARENT);
                if (handle != IntPtr.Zero)
                {
                    IntPtr oopshandle = NativeAccessibility.NativeMethods.GetWindowLongPtr(handle, NativeAccessibility.NativeMethods.WindowLongIndex.GWL_HWNDPARENT);
                    if (oopshandle != IntPtr.Zero)
                    {
                        return oopshandle;
                    }
                }
            }
            catch { }
            return rpcHandle;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool DispatchHotKey(HotKeyEventArgs e)
        {
            // Without a HotKey1Pressed subscriber nothing happens and false is returned.
            if (this.HotKey1Pressed != null)
            {
                // Only for an APP_WPS animation with appVersion 10 or higher, and only when the
                // target window's upper-cased title contains RpcManager.ProcessName, are all
                // registrations suspended instead of raising the event; true then marks the
                // message handled.
                if (this.posPPT != null && AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.APP_WPS && (int)AnimationStore.CurrentAnimation.appVersion >= 10)
                {
                    if (this.posPPT.Handle != IntPtr.Zero)
                    {
                        var title = NativeAccessibility.NativeMethods.GetWindowText(this.posPPT.Handle);
                        if (title.ToUpper().Contains(RpcManager.ProcessName))
                        {
                            var handle = this.GetTopLevelWindow(this.posPPT.Handle);
                            if (!NativeAccessibility.NativeMethods.IsZero(handle))
                            {
                                this.RebuildHotKeyRecords();
                                return true;
                            }
                        }
                    }
                }
                // The field is read into a local again before the call, and that copy is the one
                // invoked.
                HotKeyEventHandler hotKey1Pressed = this.HotKey1Pressed;
                hotKey1Pressed((object)this, e);
                return false;
            }
            else
                return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnCombinationPressed(HotKeyEventArgs e)
        {
            if (this.HotKey2Pressed != null)
            {
                // Raises HotKey2Pressed with the same event arguments; nothing happens without
                // subscribers.
                HotKeyEventHandler hotKey2Pressed = this.HotKey2Pressed;
                hotKey2Pressed((object)this, e);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool ProcessWindowMessage(ref Message m)
        {
            bool handled = false;
            // 786 is WM_HOTKEY: wParam carries the registration id, the low word of lParam the
            // modifier flags and the high word the virtual key.
            if (m.Msg == 786)
            {
                ModifierKeys2 modifiers = this.WindowProc(m.LParam);
                Keys key1 = this.GetKeyFromLParam(m.LParam);
                int wparam = m.WParam.ToInt32();
                // This handled splits the handling into two steps. When it is false, the message is
                // looked up as a first chord by id. When it is true, the chord just pressed is
                // matched as the second chord of the sequence started by currentMainHotKey.
                if (!this.hotKeyOnce)
                {
                    // An id missing from hotKeysById, such as one left from an earlier temporary
                    // chord, only clears the status text.
                    if (hotKeysById.ContainsKey(wparam))
                    {
                        HotKey key = this.hotKeysById[wparam];
                        if (this.HandleRunRibbonCommandHotKey(key, true))
                        {
                            m.Result = new IntPtr(1);
                            handled = true;
                        }
                    }
                    else
                        this.raiseLogListChanged("");
                }
                else
                {
                    // The flag is reset before matching, so the sequence ends after this one
                    // attempt whether or not the chord fits.
                    this.hotKeyOnce = false;
                    ICollection<HotKeyChord> keys = this.get_WpsAvaliableKeys();
                    // Matches by key and modifiers from lParam, not by id, so a second chord that
                    // is also a first-chord hotkey, and so was never registered separately, still
                    // matches.
                    HotKeyChord wpS2019HotKey = keys.FirstOrDefault<HotKeyChord>((combinationKey => combinationKey.Key == key1 && combinationKey.Modifiers == modifiers));
                    if (wpS2019HotKey != null)
                    {
                        // Looks up the full hotkey again from the main chord and this chord; a
                        // null result skips dispatching.
                        HotKey key = this.combineHotKey(this.currentMainHotKey, wpS2019HotKey);
                        if (key != null && this.HandleRunRibbonCommandHotKey(key, false))
                        {
                            m.Result = new IntPtr(1);
                            handled = true;
                        }
                    }
                    else
                    {
                        HotKeyChord hotKey = new HotKeyChord(modifiers, key1);
                        this.raiseLogListChanged(string.Format("没有在热键列表中发现热键组合{0}", (this.currentMainHotKey.DescribeBinding() + "," + hotKey.ToString())));
                    }
                    // The temporary registrations are released on both the match and the no-match
                    // path.
                    this.ClearWPSHotKeys();
                }
            }
            else if (m.Msg == 256)
            {
                Keys key = (Keys)(int)m.WParam;
                if (this.hotKeyOnce && key != Keys.ControlKey && key != Keys.ShiftKey && key != Keys.Alt)
                {
                    // The status text is built with inline span markup around the first chord
                    // description and the key name.
                    string txt = $"{currentMainHotKey.DescribeBinding()}</span>,<span style=\"color:black;\"></span>{key.ToString()}</span><span style=\"color:black;\">不是有效的组合快捷键</span>";
                    this.raiseLogListChanged(txt);
                    this.hotKeyOnce = false;
                    this.ClearWPSHotKeys();
                }
            }
            return handled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private HotKey combineHotKey(HotKey key, HotKeyChord combinationHotKey)
        {
            // Requires a second chord on the candidate before reading its fields; the first
            // matching hotkey is returned, or null.
            IEnumerable<HotKey> source = this.GetHotKeys().Where((key_ => key_.GetSecondaryChord() != null && key_.Key == key.Key && key_.Modifiers == key.Modifiers && key_.GetSecondaryChord().Key == combinationHotKey.Key && key_.GetSecondaryChord().Modifiers == combinationHotKey.Modifiers));
            return source.FirstOrDefault();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Keys GetKeyFromLParam(IntPtr lparam)
        {
            // Takes the high word. Example: lParam 0x00430002 gives 0x43, which is Keys.C.
            return (Keys)((int)lparam >> 16 & ushort.MaxValue);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ModifierKeys2 WindowProc(IntPtr lparam)
        {
            // Takes the low word, which holds the modifier flags; with lParam 0x00430002 that is
            // 0x0002.
            return (ModifierKeys2)((int)(lparam) & ushort.MaxValue);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void raiseLogListChanged(string msg)
        {
            // Copying the field to a local means a listener removed on another thread after the
            // null check cannot cause a null call.
            Action<HotKeyManager, string> listener = this.wpsEtRibbonListener;
            if (listener != null)
            {
                listener(this, msg);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // Hotkeys are unregistered before the window handle is destroyed, because every
            // unregister call uses that handle.
            this.UnregisterAllHotKeys();
            this.messageWindow.Dispose();
        }

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void addWPSHotKey(HotKeyChord _hotKey)
        {
            // Every chord joins the pending list, even if it is not registered below.
            this.wpsHotKeysTest.Add(_hotKey);
            HotKey existing = this.GetHotKeys().AsQueryable().FirstOrDefault(hotKey => hotKey.Key == _hotKey.Key && hotKey.Modifiers == _hotKey.Modifiers);
            // A chord that already belongs to a first-chord hotkey is not registered a second
            // time; its press arrives under that hotkey's id and is matched by lParam.
            if (existing == null)
            {
                _hotKey.SetRegistered(true);
                _hotKey.RegisteredId = this._hotKeyIndex;
                Interop.NativeMethods.RegisterHotKey(this.messageWindow.Handle, this._hotKeyIndex, (uint)_hotKey.Modifiers, _hotKey.Key);
                this._hotKeyIndex++;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _ClearWPSHotKey(HotKeyChord _hotKey)
        {
            // Only chords marked by addWPSHotKey own a registration under RegisteredId.
            if (_hotKey.GetRegistered())
            {
                Interop.NativeMethods.UnregisterHotKey(this.messageWindow.Handle, _hotKey.RegisteredId);
            }
        }

        /// <summary>
        /// Hidden window that receives the hotkey messages registered against its handle and passes
        /// them to the owning manager.
        /// </summary>
        private class MessageWindow : NativeWindow, IDisposable
        {

            private HotKeyManager owner;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public MessageWindow(HotKeyManager owner)
            {
                // The default CreateParams create a window with no parent, style or size. It
                // exists only to receive hotkey messages for this manager. Its caption is empty
                // rather than null: Mono's X11 driver sets the window title from it and throws
                // on null.
                var createParams = new CreateParams();
                createParams.Caption = string.Empty;
                this.CreateHandle(createParams);
                // owner is set only after CreateHandle, so messages sent during window creation
                // find it null; WndProc checks for that.
                this.owner = owner;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Dispose()
            {
                // Destroying the handle ends message delivery; registrations still bound to it
                // should be released before this, as HotKeyManager.Dispose does.
                this.DestroyHandle();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            protected override void WndProc(ref Message m)
            {
                if (this.owner != null)
                {
                    // A message the manager reports as handled skips default processing and keeps
                    // the Result it set.
                    if (this.owner.ProcessWindowMessage(ref m))
                    {
                        return;
                    }
                }
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// One suspended registration, holding what RegisterHotKey needs to restore it under the
        /// same id.
        /// </summary>
        private struct HotKeyRecord
        {
            public ModifierKeys2 Modifiers;

            public Keys Key;

            public int Id;
        }
    }
}
