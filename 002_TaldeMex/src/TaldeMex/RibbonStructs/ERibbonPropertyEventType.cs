/*
 * Names of Ribbon getter callbacks, one member each, numbered implicitly from getLabel at 0 to
 * getContent at 25. Because the numbers are implicit, inserting or reordering members shifts every
 * later value.
 */
using System;

namespace TaldeMex.RibbonStructs
{
    /// <summary>
    /// 按钮属性事件处理类型 定义
    /// </summary>
    [Serializable]
    public enum ERibbonPropertyEventType
    {
        getLabel,
        getSupertip,
        getKeytip,
        getScreentip,
        getShowLabel,
        getDescription,
        getTitle,
        getSize,
        getImage,
        getShowImage,
        getVisible,
        getEnabled,
        getPressed,
        getItemLabel,
        getItemScreentip,
        getItemSupertip,
        getItemID,
        getSelectedItemID,
        getItemImage,
        getItemWidth,
        getItemCount,
        getItemHeight,
        getSelectedItemIndex,
        getImageMso,
        getText,
        getContent,
    }
}
