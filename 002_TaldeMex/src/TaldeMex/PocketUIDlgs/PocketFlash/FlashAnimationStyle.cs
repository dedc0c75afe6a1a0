/*
 * Holds a Flash animation template style: its identity, text and picture counts, its slide list
 * and a page type. Id, Name and Type carry TagsObject attributes, so ToTagsString and ParseTags
 * convert them to and from a tag string through TagsObjectAttribute. The constructor starts an
 * empty slide list, which SlidesWorking scans for slides to process.
 */
using System;
using System.Collections.Generic;
using Ionic.Zip;
using System.Windows.Forms;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Xml.Serialization;
using SyvoMex;
using System.Xml.XPath;
using System.Xml.Schema;

namespace TaldeMex.PocketUIDlgs.PocketFlash
{
    /// <summary>
    /// Flash动画母板样式 
    /// </summary>
    [Serializable()]
    public class FlashAnimationStyle
    {
        /// <summary>
        /// 母板Id
        /// </summary>
        [TagsObject("Id", null)]
        public string Id { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        [TagsObject("Name", null)]
        public string Name { get; set; }
        /// <summary>
        /// 文本数量
        /// </summary>
        public int TextQty { get; set; }
        /// <summary>
        /// 图片数量
        /// </summary> 
        public int PictureQty { get; set; }
        /// <summary>
        /// 幻灯片列表
        /// </summary>
        internal List<FlashAnimationSlide> Slides { get; set; }
        /// <summary>
        /// 页面类型
        /// </summary> 
        [TagsObject("Type", FlashAnimationStyleType.Normal)]
        internal FlashAnimationStyleType Type { get; set; }
        /// <summary>
        /// 默认数量
        /// </summary>
        internal int GetDefaultCount()
        {
            // Returns 0 whatever the style's state.
            return 0;
        }
        /// <summary>
        /// 获得标签字符串
        /// </summary>
        /// <returns></returns>
        internal string ToTagsString()
        {
            // Builds the string from the TagsObject-marked members (Id, Name, Type).
            return TagsObjectAttribute.GetTagsString(this);
        }
        /// <summary>
        /// 设置标签字符串
        /// </summary>
        internal void ParseTags(string tags)
        {
            // Null or empty input leaves every property unchanged.
            if (!string.IsNullOrEmpty(tags))
            {
                // Only a '|' after the first character goes to the attribute-based parser; input
                // with no '|' or a leading '|' falls through to the positional split below.
                if (tags.IndexOf("|") > 0)
                {
                    TagsObjectAttribute.SetTagsString(this, tags);
                }
                else
                {
                    // Fields are positional (Id, Name, Type), so "abc" sets Id to "abc" and leaves
                    // Name and Type as they were.
                    string[] values = tags.Split(('|'));
                    if (values.Length > 0)
                    {
                        Id = values[0];
                    }
                    if (values.Length > 1)
                    {
                        Name = values[1];
                    }
                    if (values.Length > 2)
                    {
                        // If parsing fails, style holds the enum's zero value and Type is still
                        // overwritten with it.
                        Enum.TryParse(values[2], out FlashAnimationStyleType style);
                        Type = style;
                    }
                }
            }
        }
        /// <summary>
        /// 统计文本和图片数量
        /// </summary>
        internal void ApplyStyle()
        {
            // Hands this whole style to the exporter's counting routine.
            PresentationFlashExport.FlashExporter.CountTextAndPictures(this);
        }
        /// <summary>
        /// 是否有需要处理的页面
        /// </summary>
        /// <returns></returns> 
        internal bool SlidesWorking()
        {
            // An empty list skips the loop and returns false.
            if (Slides.Count > 0)
            {
                foreach (var item in Slides)
                {

                    // The first slide not marked Ignore is enough to return true.
                    if (item.SlideType != FlashAnimationSlideType.Ignore)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 实例化Flash动画母板样式
        /// </summary>
        public FlashAnimationStyle()
        {
            // The list is created here so that SlidesWorking can read Slides.Count on a new
            // instance.
            Slides = new List<FlashAnimationSlide>();
        }
    }
}
