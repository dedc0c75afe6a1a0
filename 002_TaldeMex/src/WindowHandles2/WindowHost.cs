/*
 * Attaches two handle holders to existing windows: one to the application handle stored on the
 * current animation, one to the active PowerPoint document window. Both are released when the
 * object is finalized, and visibility changes reach the float box before the base handler runs.
 */
using System;
using System.Windows.Forms;
using MessageForwarding;
using PowerPointTools2;
using App.Animation.Shared;
namespace WindowHandles2
{
    class WindowHost : MessageHandling.MessageHandlerBase
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public WindowHost() : base()
        {
            Bootstrap.StartupHelper.EnsureInitialized();
            App = new HandleHolder(this);
            MainForm = new HandleHolder(this);
            App.AssignHandle(AnimationStore.CurrentAnimation.AppHandle);
            // The window's HWND number is wrapped in an IntPtr for AssignHandle.
            MainForm.AssignHandle(new IntPtr(PowerPointHelpers.GetActiveDocumentWindow().HWND));
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        ~WindowHost()
        {
            // A constructor that throws early leaves these fields null, and the finalizer still
            // runs on that partly built object.
            if (App != null)
                App.ReleaseHandle();
            if (MainForm != null)
                MainForm.ReleaseHandle();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override SyvoMex.HRESULT OnVisibleChanged(bool visible)
        {
            // Set before the refresh so the refresh sees the new visibility.
            FloatBox.FloatBoxForm.IsFloatEnabled = visible;
            FloatBox.FloatBoxForm.RefreshFloatBox(null, false, false, false);
            return base.OnVisibleChanged(visible);
        }
        private HandleHolder App;
        private HandleHolder MainForm;
    }
}
