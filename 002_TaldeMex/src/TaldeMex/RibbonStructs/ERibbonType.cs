using System;

namespace TaldeMex.RibbonStructs
{
    /// <summary>
    /// Ribbon 节点类型
    /// </summary>
    [Serializable]
    public enum ERibbonType
    {
        /// <summary>
        /// 未知类型 
        /// </summary>
        Unknow,
        /// <summary>
        /// 标签 - tabs
        /// </summary>
        tab,
        /// <summary>
        /// 组合 - group
        /// </summary>
        group,
        /// <summary>
        /// 快捷方式菜单(右键菜单) - contextMenu
        /// </summary>
        contextMenu,
        /// <summary>
        /// 菜单 - menu
        /// </summary>
        menu,
        /// <summary>
        /// 按钮 - button
        /// </summary>
        button,
        /// <summary>
        /// 菜单分隔符 - menuSeparator
        /// </summary>
        menuSeparator,
        /// <summary>
        /// 拆分按钮 - splitButton
        /// </summary>
        splitButton,
        /// <summary>
        /// 可选择的复选按钮(勾选框) - checkBox
        /// </summary>
        checkBox,
        /// <summary>
        /// 组合分隔符 - separator
        /// </summary>
        separator,
        /// <summary>
        /// 画廊 - gallery
        /// </summary>
        gallery,
        /// <summary>
        /// 切换按钮 - toggleButton
        /// </summary>
        toggleButton,

        /// <summary>
        /// Values count up from Unknow = 0, which makes control 12. A member inserted above it
        /// would renumber it and every member after it, changing what any stored number maps to.
        /// </summary>
        control,
    }
}
