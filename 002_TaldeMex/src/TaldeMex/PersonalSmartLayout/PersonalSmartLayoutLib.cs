using System;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointTools2;
using Telemetry.Usage;
using WebBrowserHost;

namespace TaldeMex.PersonalSmartLayout
{
    /// <summary>
    /// The smart layout task pane: a web page that shows layout suggestions for the current
    /// slide, driven through a SmartLayoutScripting object. The pane last created is the one
    /// GetSmartLayoutLib answers.
    /// </summary>
    internal class PersonalSmartLayoutLib : UserControl
    {
        private static PersonalSmartLayoutLib current;

        private readonly BrowserControl browser;

        private readonly SmartLayoutScripting scripting;

        public PersonalSmartLayoutLib()
        {
            this.scripting = new SmartLayoutScripting();
            this.scripting.SetUserData(this);
            this.browser = new BrowserControl();
            this.browser.Dock = DockStyle.Fill;
            this.browser.ScriptingObject = this.scripting;
            this.Controls.Add(this.browser);
            this.browser.NavigateTo(RemoteConfig.SettingsLoader.GetMainPageUrl());
            current = this;
        }

        /// <summary>
        /// The smart layout pane created last, or null.
        /// </summary>
        public static PersonalSmartLayoutLib GetSmartLayoutLib()
        {
            return current;
        }

        /// <summary>
        /// Shows the suggestions for a slide, the first selected one when slide is null.
        /// </summary>
        public void ShowLayoutDatas(Slide slide, bool reviewTipsShow)
        {
            if (slide == null && PowerPointHelpers.HasSelectedSlides(null))
            {
                slide = PowerPointHelpers.GetSelectedSlides()[1];
            }
            this.scripting.ActivateSlide(slide, reviewTipsShow, false);
        }

        /// <summary>
        /// Generates the previews of the current slide again.
        /// </summary>
        public void PreviewAll()
        {
            this.scripting.ReloadCurrentSlide();
        }

        /// <summary>
        /// Drops what was read from the current slide, after its shapes changed, and reads it
        /// again.
        /// </summary>
        public void SubmitCacheMsg()
        {
            this.scripting.ResetAndRegenerate();
        }

        /// <summary>
        /// Shows the page's review form.
        /// </summary>
        public void ShowReivewTips()
        {
            this.scripting.SetWebFlag(true);
        }

        /// <summary>
        /// Counts one generated design in the usage statistics.
        /// </summary>
        public void ReportDesignCount()
        {
            UsageTracker.GetInstance().Record("PersonalSmartLayout", "DesignCount", "", "");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (current == this)
                {
                    current = null;
                }
                this.scripting.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
