using System;

namespace TaldeMex.RibbonStructs
{
    /// <summary>
    /// Ribbon 控件属性(对应回调函数为 get#AttributeType)
    /// </summary>
    [Serializable]
    public enum ERibbonPropertyType
    {
        #region 通用属性

        /// <summary>
        /// 当回调函数getLabel被调用时所触发
        /// </summary>
        label,
        /// <summary>
        /// 当回调函数getSupertip被调用时所触发
        /// </summary>
        supertip,
        /// <summary>
        /// 当回调函数getKeytip被调用时所触发
        /// </summary>
        keytip,
        /// <summary>
        /// 当回调函数getScreentip被调用时所触发
        /// </summary>
        screentip,
        /// <summary>
        /// 当回调函数getDescription被调用时所触发
        /// </summary>
        description,
        /// <summary>
        /// 当回调函数getTitle被调用时所触发
        /// </summary>
        title,

        /// <summary>
        /// 当回调函数getImageMso被调用时所触发
        /// </summary>
        imageMso,
        /// <summary>
        /// 当回调函数getImage被调用时所触发
        /// </summary>
        image,
        /// <summary>
        /// 当回调函数getSize被调用时所触发
        /// </summary>
        size,

        /// <summary>
        /// 通用属性 - 项目大小
        /// </summary>
        itemSize,

        /// <summary>
        /// 通用属性 - 自动伸缩
        /// </summary>
        autoScale,
        /// <summary>
        /// 通用属性 - 垂直方向居中
        /// </summary>
        centerVertically,
        /// <summary>
        /// 当回调函数getShowLabel被调用时所触发的属性
        /// </summary>
        showLabel,
        /// <summary>
        /// 当回调函数getShowImage被调用时所触发
        /// </summary>
        showImage,
        /// <summary>
        /// 当回调函数getVisible被调用时所触发
        /// </summary>
        visible,
        /// <summary>
        /// 当回调函数getEnabled被调用时所触发
        /// </summary>
        enabled,
        /// <summary>
        /// 通用属性 - 列数
        /// </summary>
        columns,
        /// <summary>
        /// 通用属性 - 项高度
        /// </summary>
        itemHeight,
        /// <summary>
        /// 通用属性 - 项宽度
        /// </summary>
        itemWidth,
        /// <summary>
        /// 通用属性 - 最大行数
        /// </summary>
        rows,
        /// <summary>
        /// 当回调函数getSize被调用时所触发
        /// </summary>
        sizeString,
        /// <summary>
        /// 通用属性 - 是否勾选项缩略图
        /// </summary>
        showItemImage,
        /// <summary>
        /// 通用属性 - 是否勾选项标签
        /// </summary>
        showItemLabel,

        #endregion

    }
}
