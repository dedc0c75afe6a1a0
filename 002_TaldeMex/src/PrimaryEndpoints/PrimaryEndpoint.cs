/*
 * Browser page component: the constructor runs startup initialization and sets two inherited
 * flags, and GetURL returns the main page URL from remote settings.
 */
namespace PrimaryEndpoints
{
  [System.ComponentModel.ToolboxItem(false)]
  internal class PrimaryEndpoint : BaseComponents.BrowserPageBase
  {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public PrimaryEndpoint()
    {
      // Runs before the inherited flags below are assigned.
      Bootstrap.StartupHelper.EnsureInitialized();
      libraryNotifyEnabled = true;
      refreshOnShow = true;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override string GetURL()
    {
      return RemoteConfig.SettingsLoader.GetMainPageUrl();
    }
  }
}
