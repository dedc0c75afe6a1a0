/*
 * Browser library page that loads the conditional-text URL with two empty parts, then on each
 * OnShowLibrary navigates again with the shown argument as the second part.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BaseComponents;
using RemoteConfig;
namespace DefaultLinks
{
    [ToolboxItem(false)]
    internal class DefaultLinkLibrary : BrowserPageBase
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DefaultLinkLibrary()
        {
            libraryNotifyEnabled = true;
            refreshOnShow = true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string GetURL()
        {
            return SettingsLoader.BuildConditionalText("", "");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnShowLibrary(string a)
        {
            base.OnShowLibrary(a);

            // Runs after the base handling and passes the argument unchanged, even when it is
            // empty.
            NavigateTo(SettingsLoader.BuildConditionalText("", a));
        }
    }
}
