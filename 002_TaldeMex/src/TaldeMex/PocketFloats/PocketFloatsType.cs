/*
 * Defines a bit-flag set of the floating-window functions, where each named member holds a
 * distinct power of two from 1 to 65536, so several can be combined and tested with bitwise
 * operators. For example, Alignment | Text gives 5, and None (0) means no function is on. Each
 * member except None carries a PocketFloatsAttribute with a sort number, a title, a tooltip, an
 * icon key and a button type. Every split-button member also names a control type, and the three
 * normal-button members name none. The sort number is set apart from the bit value: SmartLock is
 * 4096 but has sort number 1.
 */
using System;

namespace TaldeMex.PocketFloats
{
    /// <summary>
    /// 【功能悬浮窗类型】
    /// 【命名规范:功能名FloatName】
    /// </summary>
    [Flags]
    public enum PocketFloatsType
    {
        /// <summary>
        /// 无、未知、代表功能悬浮窗未开启
        /// </summary>
        None = 0,

        #region 智能编辑
        /// <summary>
        /// 智能编辑-对齐
        /// </summary>
        [PocketFloatsAttribute(SortNum = 0, Title = "对齐", Tips = "对齐", Icon = "fb_function_Alignment", ButtonType = PocketFloatsAttribute.FloatButtonType.SplitButton, ControlType = typeof(global::RibbonActions.QuickActionBar))]
        Alignment = 1,

        /// <summary>
        /// The page-centre alignment entry is a normal button, so unlike Alignment beside it, it
        /// names no ControlType. Its value of 2 is the second bit and does not overlap Alignment's
        /// 1. Its sort number of 2 has nothing to do with declaration order or bit value, because
        /// SmartLock, declared much later, takes sort number 1. Any code that lays these functions
        /// out by SortNum therefore cannot rely on the enum's order or numeric values. A new member
        /// needs an unused power of two, and it needs a ControlType only if it is a split button.
        /// </summary>
        [PocketFloatsAttribute(SortNum = 2, Title = "页面中心", Tips = "页面中心", Icon = "fb_function_CenterPage", ButtonType = PocketFloatsAttribute.FloatButtonType.NormalButton)]
        AlignmentPageCenter = 2,
        #endregion 智能编辑

        /// <summary>
        /// 文字
        /// </summary>
        [PocketFloatsAttribute(SortNum = 3, Title = "文字", Tips = "文字", Icon = "fb_function_Text", ButtonType = PocketFloatsAttribute.FloatButtonType.SplitButton, ControlType = typeof(global::ToolbarControls.DropDownButtonPanel))]
        Text = 4,

        /// <summary>
        /// 翻转
        /// </summary>
        [PocketFloatsAttribute(SortNum = 4, Title = "翻转", Tips = "翻转", Icon = "fb_function_Reversal", ButtonType = PocketFloatsAttribute.FloatButtonType.SplitButton, ControlType = typeof(global::ButtonPanel.NavigationPanel))]
        Reversal = 8,

        /// <summary>
        /// 替换图片
        /// </summary>
        [PocketFloatsAttribute(SortNum = 5, Title = "替换图片", Tips = "替换图片", Icon = "fb_function_BoxImport", ButtonType = PocketFloatsAttribute.FloatButtonType.SplitButton, ControlType = typeof(global::Browser.Shell.WebPanelControl))]
        ImageImport = 16,

        /// <summary>
        /// 盒子颜色
        /// </summary>
        [PocketFloatsAttribute(SortNum = 6, Title = "盒子颜色", Tips = "盒子颜色", Icon = "fb_function_BoxColor", ButtonType = PocketFloatsAttribute.FloatButtonType.SplitButton, ControlType = typeof(global::ColorPalette2.ColorPaletteDropDown))]
        BoxColor = 32,
        /// <summary>
        /// 盒子换图
        /// </summary>
        [PocketFloatsAttribute(SortNum = 7, Title = "盒子换图", Tips = "盒子换图", Icon = "fb_function_BoxReplace", ButtonType = PocketFloatsAttribute.FloatButtonType.SplitButton, ControlType = typeof(global::ShapeSelector.ShapeSelectorDropDown))]
        BoxReplace = 64,
        /// <summary>
        /// 盒子文本
        /// </summary>
        [PocketFloatsAttribute(SortNum = 8, Title = "盒子文本", Tips = "盒子文本", Icon = "fb_function_BoxText", ButtonType = PocketFloatsAttribute.FloatButtonType.SplitButton, ControlType = typeof(global::SuggestionMenu.SuggestionDropDown))]
        BoxText = 128,
        /// <summary>
        /// 盒子数字
        /// </summary>
        [PocketFloatsAttribute(SortNum = 9, Title = "盒子数字", Tips = "盒子数字", Icon = "fb_function_BoxNum", ButtonType = PocketFloatsAttribute.FloatButtonType.SplitButton, ControlType = typeof(global::Controls.DropDown.DropDownPanel))]
        BoxNum = 256,
        /// <summary>
        /// 盒子媒体
        /// </summary>
        [PocketFloatsAttribute(SortNum = 10, Title = "盒子媒体", Tips = "盒子媒体", Icon = "fb_function_BoxMedia", ButtonType = PocketFloatsAttribute.FloatButtonType.SplitButton, ControlType = typeof(global::SlideGallery.Controls.ShapeGalleryDropDown))]
        BoxMedia = 512,
        /// <summary>
        /// 盒子搜索
        /// </summary>
        [PocketFloatsAttribute(SortNum = 11, Title = "盒子搜索", Tips = "盒子搜索", Icon = "fb_function_BoxSearch", ButtonType = PocketFloatsAttribute.FloatButtonType.SplitButton, ControlType = typeof(global::SearchPanel.SearchControl))]
        BoxSearch = 1024,
        /// <summary>
        /// 盒子编辑器
        /// </summary>
        [PocketFloatsAttribute(SortNum = 12, Title = "盒子编辑器", Tips = "盒子编辑器", Icon = "fb_function_BoxEditor", ButtonType = PocketFloatsAttribute.FloatButtonType.NormalButton)]
        BoxEditor = 2048,


        #region 智能锁
        /// <summary>
        /// 智能锁
        /// </summary>
        [PocketFloatsAttribute(SortNum = 1, Title = "智能锁", Tips = "智能锁", Icon = "fb_function_shangsuo", ButtonType = PocketFloatsAttribute.FloatButtonType.SplitButton, ControlType = typeof(global::ShapeAlignment3.ShapeAlignDropDown))]
        SmartLock = 4096,
        #endregion 智能锁

        /// <summary>
        /// 替换图标
        /// </summary>
        [PocketFloatsAttribute(SortNum = 13, Title = "替换图标", Tips = "在线图标库", Icon = "fb_function_BoxImport", ButtonType = PocketFloatsAttribute.FloatButtonType.SplitButton, ControlType = typeof(global::Browser.Host.WebBrowserPanel))]
        ReplaceIncon = 8192,

        /// <summary>
        /// 文字云
        /// </summary>
        [PocketFloatsAttribute(SortNum = 14, Title = "文字云", Tips = "文字云", Icon = "fb_function_wordcloud", ButtonType = PocketFloatsAttribute.FloatButtonType.SplitButton, ControlType = typeof(global::WordCloudUi.WordCloudPane))]
        WordCloud = 16384,

        /// <summary>
        /// 对象格式
        /// </summary>
        [PocketFloatsAttribute(SortNum = 15, Title = "格式", Tips = "对象格式", Icon = "fb_function_format", ButtonType = PocketFloatsAttribute.FloatButtonType.NormalButton)]
        FormatPanel = 32768,

        /// <summary>
        /// 智能对齐
        /// </summary>
        [PocketFloatsAttribute(SortNum = 0, Title = "智能对齐", Tips = "智能对齐", Icon = "fb_function_SmartAlignment", ButtonType = PocketFloatsAttribute.FloatButtonType.SplitButton, ControlType = typeof(global::ShapeGridPicker.GridLayoutDropDown))]
        SmartAlignment = 65536,
    }
}
