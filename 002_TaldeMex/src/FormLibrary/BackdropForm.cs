using System;
using System.Windows.Forms;

namespace FormLibrary
{
    /// <summary>
    /// Base of the borderless windows laid over the presentation (guide pages, slide overlay).
    /// Subclasses set their own window style and activation; the nested wrapper lets them hand
    /// the host application's window handle to Show() as the owner.
    /// </summary>
    internal class BackdropForm : Form
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BackdropForm()
        {
        }

        /// <summary>
        /// Owner wrapper for a raw window handle (the same wrapper as WindowHandles.WindowHandleWrapper).
        /// </summary>
        internal class WindowHandleWrapper : WindowHandles.WindowHandleWrapper
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public WindowHandleWrapper(IntPtr windowHandle)
                : base(windowHandle)
            {
            }
        }
    }
}
