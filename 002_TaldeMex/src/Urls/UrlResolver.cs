using System.ComponentModel;
using BaseComponents;

namespace Urls
{
    [ToolboxItem(false)]
    internal class UrlResolver : BrowserPageBase
    {
        public UrlResolver()
            : base()
        {
            // Runs before the flags are set so startup setup is complete before the page is used.
            Bootstrap.StartupHelper.EnsureInitialized();
            libraryNotifyEnabled = true;
            refreshOnShow = true;
        }

        protected override string GetURL()
        {
            // The page address is taken from remotely loaded settings.
            return RemoteConfig.SettingsLoader.GetCaptionText();
        }

    }
}
