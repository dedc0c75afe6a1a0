/*
 * Browser library page whose URL comes from SettingsLoader.GetTitleText; its constructor only
 * turns on the base page's libraryNotifyEnabled and refreshOnShow flags.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BaseComponents;
using RemoteConfig;
namespace BlankLinks
{
    [ToolboxItem(false)]
    internal class BlankLinkLibrary : BrowserPageBase
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BlankLinkLibrary()
        {
            libraryNotifyEnabled = true;
            refreshOnShow = true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string GetURL()
        {
            return SettingsLoader.GetTitleText();
        }
    }
}
