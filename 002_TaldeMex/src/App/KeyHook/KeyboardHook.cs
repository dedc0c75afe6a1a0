using System;
using System.Windows.Forms;
using NativeWindows;

namespace App.KeyHook
{
    /// <summary>
    /// Keyboard hook on the calling thread (WH_KEYBOARD). While enabled, every key press on the
    /// thread is raised through KeyPressed, with the current modifier keys; a handler that sets
    /// Handled swallows the key.
    /// </summary>
    internal class KeyboardHook
    {
        private const int WH_KEYBOARD = 2;

        private int hookHandle;

        // Kept in a field so the delegate stays alive for as long as the hook is installed.
        private NativeMethods.HookProc hookProc;

        public event Action<KeyEventArgs> KeyPressed;

        public bool IsEnabled()
        {
            return hookHandle != 0;
        }

        /// <summary>
        /// Installs the hook on true and removes it on false; setting the current state again does
        /// nothing.
        /// </summary>
        public void SetEnabled(bool enabled)
        {
            if (enabled && hookHandle == 0)
            {
                hookProc = new NativeMethods.HookProc(HookCallback);
                hookHandle = NativeMethods.SetWindowsHookEx(WH_KEYBOARD, hookProc, IntPtr.Zero, AppDomain.GetCurrentThreadId());
            }
            else if (!enabled && hookHandle != 0)
            {
                NativeMethods.UnhookWindowsHookEx(hookHandle);
                hookHandle = 0;
            }
        }

        private int HookCallback(int nCode, IntPtr wParam, IntPtr lParam)
        {
            // For WH_KEYBOARD, wParam is the virtual-key code and bit 31 of lParam is clear while
            // the key goes down; only key-down messages are raised.
            if (nCode >= 0 && KeyPressed != null && (lParam.ToInt64() & 0x80000000L) == 0)
            {
                Keys key = (Keys)(int)wParam.ToInt64();
                KeyEventArgs e = new KeyEventArgs(key | Control.ModifierKeys);
                KeyPressed(e);
                if (e.Handled)
                {
                    return 1;
                }
            }
            return NativeMethods.CallNextHookEx(hookHandle, nCode, wParam, lParam);
        }
    }
}
