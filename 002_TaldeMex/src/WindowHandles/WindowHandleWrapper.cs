/*
 * Wraps a raw window handle as an IWin32Window so it can be passed wherever WinForms asks for an
 * owner window.
 */
using System;
using System.Windows.Forms;

namespace WindowHandles
{
    internal class WindowHandleWrapper : IWin32Window
    {
        private IntPtr handle;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public WindowHandleWrapper(IntPtr windowHandle)
        {
            Handle = windowHandle;
        }

        /// <summary>
        /// The setter is private and is only called by the constructor, so the handle never changes
        /// after construction.
        /// </summary>
        public IntPtr Handle
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return handle;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set
            {
                handle = value;
            }
        }
    }
}
