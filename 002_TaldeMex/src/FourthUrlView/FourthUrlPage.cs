/*
 * Browser page that loads the address returned by SettingsLoader.GetCopyrightText and otherwise
 * behaves exactly like BrowserPageBase, with both of its flags on.
 */
namespace FourthUrlView
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using Ionic.Zip;
    using Newtonsoft.Json.Linq;
    using WebViewBase;
    using LibraryPanels;
    using BaseComponents;
    using RemoteConfig;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// 控件 - 显示第四个远程页面
    /// </summary>
    [ToolboxItem(false)]
    internal class FourthUrlPage : BrowserPageBase
    {
        #region Construct 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FourthUrlPage()
        {
            // The base constructor runs implicitly before this body, so these values override its
            // defaults, which are the same.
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
            return SettingsLoader.GetCopyrightText();
        }
        #endregion
    }
}
