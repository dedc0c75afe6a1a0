/*
 * Browser page component set up the same way as the primary endpoint, except that GetURL returns
 * the settings loader's warning text instead of a main page URL.
 */
namespace SecondaryEndpoints
{
  [System.ComponentModel.ToolboxItem(false)]
  internal class SecondaryEndpoint : BaseComponents.BrowserPageBase
  {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public SecondaryEndpoint()
    {
      Bootstrap.StartupHelper.EnsureInitialized();
      libraryNotifyEnabled = true;
      refreshOnShow = true;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override string GetURL()
    {
      // The warning-text value is returned directly as this page's URL.
      return RemoteConfig.SettingsLoader.GetWarningText();
    }
  }
}
