/*
 * Browser page that differs from BrowserPageBase only in the address it loads, which comes from
 * SettingsLoader.GetFooterNote. Selection sync and library-state reporting are both left on.
 */
namespace FirstUrlView
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using PowerPointTools2;
    using Microsoft.Office.Interop.PowerPoint;
    using WebViewBase;
    using LibraryPanels;
    using BaseComponents;
    using RemoteConfig;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// 控件 - 显示第一个远程页面
    /// </summary>
    [ToolboxItem(false)]
    internal class FirstUrlPage : BrowserPageBase
    {
        #region Construct 构造方法
        /// <summary>
        /// 构造方法
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FirstUrlPage() : base()
        {
            // Runs after the base constructor, so these assignments decide the final flags; both
            // already default to true there.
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
            return SettingsLoader.GetFooterNote();
        }
        #endregion
    }
}
