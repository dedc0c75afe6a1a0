/*
 * Browser page that loads a configured address and, when a library is shown, navigates to an
 * address built from that library's id.
 */
using System.ComponentModel;

namespace Library.Browsing
{
    [ToolboxItem(false)]
    class LibraryPageView : BaseComponents.BrowserPageBase
    {
        public LibraryPageView() : base()
        {
            Bootstrap.StartupHelper.EnsureInitialized();
            libraryNotifyEnabled = true;
            refreshOnShow = true;
        }

        protected override string GetURL()
        {
            return RemoteConfig.SettingsLoader.BuildFullText("Qq8Niafz0L3p7OB51LM", "aP7koofla7pGvX0zitI", "", "d4amQMu7HWNbDp2KuYO");
        }

        public override void OnShowLibrary(string libraryId)
        {
            base.OnShowLibrary(libraryId);
            // Base handling runs first; the other three pieces are empty, so only the id fills the
            // last one.
            NavigateTo(RemoteConfig.SettingsLoader.BuildFullText("", "", "", libraryId));
        }
    }
}
