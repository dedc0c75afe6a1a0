using System;
using Microsoft.Office.Interop.PowerPoint;
using App.Animation.Shared;
using PowerPointTools2;

namespace z2nxaHyGHW1McJXHUN0
{
    /// <summary>
    /// A windowless work presentation for rendering, so that the user's own presentation stays
    /// untouched. Disposing closes it and gives the focus back to the window that had it when the
    /// session was opened.
    /// </summary>
    internal class PowerPointSession : IDisposable
    {
        private Presentation presentation;

        private DocumentWindow activeWindow;

        public PowerPointSession()
        {
            try
            {
                this.activeWindow = AnimationStore.CurrentAnimation.Application.ActiveWindow;
            }
            catch
            {
                this.activeWindow = null;
            }
        }

        /// <summary>
        /// The work presentation, created on the first call.
        /// </summary>
        public Presentation tbMtAEmTRVS()
        {
            if (this.presentation == null)
            {
                this.presentation = PowerPointHelpers.AddNewPresentation(false);
            }
            return this.presentation;
        }

        public void Dispose()
        {
            if (this.presentation != null)
            {
                try
                {
                    this.presentation.Close();
                }
                catch
                {
                }
                this.presentation = null;
            }
            if (this.activeWindow != null)
            {
                try
                {
                    this.activeWindow.Activate();
                }
                catch
                {
                }
                this.activeWindow = null;
            }
        }
    }
}
