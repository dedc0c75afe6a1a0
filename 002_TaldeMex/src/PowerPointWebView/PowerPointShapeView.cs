/*
 * Keeps a hosted web page in step with the current PowerPoint shape selection. Browser events
 * arrive in OnReciveEvent and selection checks in webSelectionShape. Both read the first selected
 * shape and test whether it is a picture or carries the "embeded" tag. ShowIndex then runs one
 * page script to start the page, or another with the argument "loadPause" to pause it.
 * webSelectionShape finally sends the page a true/false flag through a third script.
 */
namespace PowerPointWebView
{
    using System.Windows.Forms;
    using LibraryPanels;
    using WebViewBase;
    using PowerPointTools2;
    using Microsoft.Office.Interop.PowerPoint;
    using System.ComponentModel;
    using ShapeArrangement;
    using BaseComponents;
    using RemoteConfig;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// 控件 - 显示网页并同步当前选中的形状
    /// </summary>
    [ToolboxItem(false)]
    internal class PowerPointShapeView : BrowserPageBase
    {
        #region Construct 构造方法
        /// <summary>
        /// 构造方法
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PowerPointShapeView() : base()
        {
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
            return SettingsLoader.GetEmptyText();
        }
        #endregion

        #region 重述：接受事件
        /// <summary>
        /// 收到窗体事件时
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnReciveEvent(BrowserEventKind events, string content)
        {
            // The base handler runs first, so its handling of the event finishes before this class
            // starts or pauses the page.
            base.OnReciveEvent(events, content);
            switch (events)
            {
                case BrowserEventKind.PLAY: this.ShowIndex(true); break;
                case BrowserEventKind.REPR: if (!PowerPointHelpers.HasSelectedShapes(null)) break;
                    // PowerPoint shape ranges are indexed from 1, so this takes the first selected
                    // shape; in a multi-selection the other shapes are never checked.
                    Shape shape = PowerPointHelpers.GetSelectedShapeRange()[1];
                    // Only pictures or shapes tagged "embeded" pause the page; any other
                    // selection leaves it as it is.
                    if (ShapeArranger.GetInstance().IsPictureShape(shape) || PowerPointHelpers.ShapeHasTag(shape,"embeded"))
                    {
                        this.ShowIndex(false);
                    }
                    break;
                default: break;
            }
        }
        #endregion

        #region Show Index 显示索引
        /// <summary>
        /// 如果打开此库就启动当前页面
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowIndex(bool value)
        {
            // Any exception from the script call is swallowed, so a page that is not loaded or
            // lacks the function leaves the control as it was.
            try
            {
                if (value)
                {
                    this.InvokeScript("55405.42034.6376.16378.49227");
                }
                else
                {
                    this.InvokeScript("     55437.30143.32630.12435.9422", "loadPause");
                }
            }
            catch
            { }
        }
        #endregion

        #region 文础成像
        /// <summary>
        /// 把是否选中了可用的形状告诉页面
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void webSelectionShape()
        {
            // hasDio starts as whether anything is selected; with nothing selected, false is sent
            // and ShowIndex is never called.
            bool hasDio = PowerPointHelpers.HasSelectedShapes(null);
            if (hasDio)
            {
                Shape shape = PowerPointHelpers.GetSelectedShapeRange()[1];
                // This test is the negation of the one in the REPR case: ordinary shapes restart
                // the page here, while pictures and tagged shapes leave it untouched.
                if (!ShapeArranger.GetInstance().IsPictureShape(shape) && !PowerPointHelpers.ShapeHasTag(shape, "embeded"))
                {
                    this.ShowIndex(true);
                    // For an ordinary shape, the page is told that no usable shape is selected;
                    // only pictures or tagged shapes are reported as true.
                    hasDio = false;
                }
            }
            // The flag is sent after any ShowIndex call, so the page has already been restarted
            // when it learns that no usable shape is selected.
            this.InvokeScript("26180.04399.56640.5154.18920", hasDio);
        }
        #endregion
    }
}
