using System;
using System.Drawing;
using Microsoft.Office.Interop.PowerPoint;
using App.Animation.Shared;
using PowerPointTools2;

namespace PowerPointAutomation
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

        private SizeF slideSize = SizeF.Empty;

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
        /// A session whose work presentation gets the given slide size.
        /// </summary>
        public PowerPointSession(SizeF slideSize) : this()
        {
            this.slideSize = slideSize;
        }

        /// <summary>
        /// The work presentation, created on the first call.
        /// </summary>
        public Presentation GetPresentation()
        {
            if (this.presentation == null)
            {
                this.presentation = PowerPointHelpers.AddNewPresentation(false);
                if (!this.slideSize.IsEmpty)
                {
                    PowerPointHelpers.SetPresentationSlideSize(this.presentation, this.slideSize);
                }
            }
            return this.presentation;
        }

        /// <summary>
        /// Closes the work presentation; the next GetPresentation makes a new one.
        /// </summary>
        public void ClosePresentation()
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
        }

        public void Dispose()
        {
            this.ClosePresentation();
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
