/*
 * Browser page that loads the address from SettingsLoader.GetSecurityText and otherwise relies
 * entirely on BrowserPageBase for navigation, selection sync and library-state reporting.
 */
namespace ThirdUrlView
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using ShapeArrangement;
    using PowerPointTools2;
    using Newtonsoft.Json.Linq;
    using WebViewBase;
    using LibraryPanels;
    using BaseComponents;
    using System.Management;
    using RemoteConfig;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// 控件 - 显示第三个远程页面
    /// </summary>
    [ToolboxItem(false)]
    internal class ThirdUrlPage : BrowserPageBase
    {
        #region Construct 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ThirdUrlPage()
        {
            // The implicit base constructor has already set both flags to true, so these lines
            // confirm those values for this page.
            this.libraryNotifyEnabled = true;
            this.refreshOnShow = true;
        }
        #endregion

        #region 重述：远程地址
        /// <summary>
        /// 远程地址
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string GetURL()
        {
            // Read again on every reload, so the page follows any change in what SettingsLoader
            // returns.
            return SettingsLoader.GetSecurityText();
        }
        #endregion
    }
}
