/*
 * Browser page whose only specific behaviour is loading the address from
 * SettingsLoader.GetContactText. Selection sync and library-state reporting are inherited
 * unchanged from BrowserPageBase.
 */
namespace SecondUrlView
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using PowerPointTools2;
    using Newtonsoft.Json.Linq;
    using WebViewBase;
    using LibraryPanels;
    using BaseComponents;
    using RemoteConfig;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// 控件 - 显示第二个远程页面
    /// </summary>
    [ToolboxItem(false)]
    internal class SecondUrlPage : BrowserPageBase
    {
        #region Construct 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SecondUrlPage() : base()
        {
            // Runs after the base constructor, so these assignments are the final values; a false
            // here would switch off that step for this page.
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
            return SettingsLoader.GetContactText();
        }
        #endregion
    }
}
