/*
 * Holds a Flash animation template library: the PowerPoint presentation it comes from, its slide
 * size, the styles read from it and the order in which templates are applied. The styles and the
 * apply order sit in private fields that are reached only through the internal get and set
 * methods. The list of styles is created empty in the constructor, and SetStyles replaces it
 * outright rather than merging.
 */
using System;
using System.Collections.Generic;
using Ionic.Zip;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Xml.Serialization;
using SyvoMex;
using System.Xml.XPath;
using System.Xml.Schema;

namespace TaldeMex.PocketUIDlgs.PocketFlash
{
    using PowerPoint = Microsoft.Office.Interop.PowerPoint;
    /// <summary>
    /// Flash动画母板
    /// </summary>
    [Serializable()]
    public class FlashAnimationSource
    {
        #region ** 公开属性 **
        /// <summary>
        /// 当前母板库文件
        /// </summary>
        public PowerPoint.Presentation Presentation { get; set; }
        /// <summary>
        /// 幻灯片大小
        /// </summary>
        public SizeF SlideSize { get; set; }
        #endregion
        /// <summary>
        /// 样式列表
        /// </summary>
        List<FlashAnimationStyle> mStyles;
        /// <summary>
        /// 动画母板应用顺序
        /// </summary>
        FlashAnimationApplyOrder mApplyOrder;
        /// <summary>
        /// 获得样式列表
        /// </summary>
        internal List<FlashAnimationStyle> GetStyles()
        {
            // Returns the stored list, not a copy, so callers that add or remove styles change
            // this source.
            return mStyles;
        }
        /// <summary>
        /// 设置样式列表
        /// </summary>
        internal void SetStyles(List<FlashAnimationStyle> value)
        {
            // Accepts any list, including null, which GetStyles would then return.
            mStyles = value;
        }
        /// <summary>
        /// 获得动画母板应用顺序
        /// </summary>
        internal FlashAnimationApplyOrder GetApplyOrder()
        {
            return mApplyOrder;
        }
        /// <summary>
        /// 设置动画母板应用顺序
        /// </summary>
        internal void SetApplyOrder(FlashAnimationApplyOrder value)
        {
            mApplyOrder = value;
        }
        /// <summary>
        /// 获得标签
        /// </summary>
        internal string GetLabel()
        {
            return "";
        }
        /// <summary>
        /// 设置标签
        /// </summary>
        internal void SetLabel(string label)
        {
        }
        /// <summary>
        /// 实例化Flash动画母板
        /// </summary>
        public FlashAnimationSource()
        {
            // Starting with an empty list lets callers add styles without a null check.
            mStyles = new List<FlashAnimationStyle>();
        }
    }
}
