using System.ComponentModel;
using BaseComponents;

namespace MenuAnimate
{
    /// <summary>
    /// The animation box page of the design library (group DESIGNTAB_ANIMBOX, page PAGE_AMINBOX):
    /// the web page of the animation box, shown in the library pane.
    /// </summary>
    [ToolboxItem(false)]
    internal class AnimationBoxPage : BrowserPageBase
    {
        public AnimationBoxPage()
            : base()
        {
            Bootstrap.StartupHelper.EnsureInitialized();
            libraryNotifyEnabled = true;
            refreshOnShow = true;
        }

        protected override string GetURL()
        {
            return RemoteConfig.SettingsLoader.GetAnimationBoxUrl();
        }
    }
}
