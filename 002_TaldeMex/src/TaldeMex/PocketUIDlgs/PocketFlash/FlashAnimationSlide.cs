/*
 * Models one slide of a Flash animation template: it takes its identity from a PowerPoint slide,
 * keeps a slide type that is read from and written to a tag string, and holds a list of shapes.
 * The constructor that takes a slide copies its ID, index and name only when PowerPointHelpers
 * reports the slide as accessible, so an inaccessible slide leaves them at their defaults. The
 * thumbnail, the live slide reference and SlideIndex are left out of binary and SOAP
 * serialization, so they must be set again after a copy is loaded.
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
    /// Flash动画母板－幻灯片
    /// </summary>
    [Serializable]
    public class FlashAnimationSlide
    {
        /// <summary>
        /// 实例化Flash动画母板－幻灯片
        /// </summary>
        public FlashAnimationSlide()
        {
            // The shape list starts empty, so GetShapes does not return null unless SetShapes is
            // given null.
            mShapes = new List<FlashAnimationShape>();
        }
        /// <summary>
        /// 实例化Flash动画母板－幻灯片
        /// </summary>
        /// <param name="slide"></param>
        public FlashAnimationSlide(PowerPoint.Slide slide)
        {
            mShapes = new List<FlashAnimationShape>();
            // Without this check, an inaccessible slide leaves Slide null, SlideID and SlideIndex
            // at 0 and Name null.
            if (PowerPointTools2.PowerPointHelpers.IsSlideAccessible(slide))
            {
                Slide = slide;
                SlideID = slide.SlideID;
                SlideIndex = slide.SlideIndex;
                Name = slide.Name;
            }
        }
        /// <summary>
        /// 幻灯片ID
        /// </summary>
        public int SlideID { get; set; }
        /// <summary>
        /// 页面名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 幻灯片类型
        /// </summary>
        [TagsObject("SlideType", null)]
        public FlashAnimationSlideType SlideType { get; set; }
        /// <summary>
        /// 形状集合
        /// </summary>
        List<FlashAnimationShape> mShapes;
        /// <summary>
        /// 获得形状集合
        /// </summary>
        internal List<FlashAnimationShape> GetShapes()
        {
            // Returns the list itself, so changes a caller makes are seen by this slide.
            return mShapes;
        }
        /// <summary>
        /// 设置形状集合
        /// </summary>
        internal void SetShapes(List<FlashAnimationShape> value)
        {
            mShapes = value;
        }
        /// <summary>
        /// 缩略图 
        /// </summary>
        [SoapIgnore]
        [field: NonSerialized]
        public Image Thumbnail { get; set; }
        /// <summary>
        /// 对应的幻灯片
        /// </summary>
        [SoapIgnore]
        [field: NonSerialized]
        public PowerPoint.Slide Slide { get; set; }
        /// <summary>
        /// 幻灯片序号
        /// </summary>
        [SoapIgnore]
        [field: NonSerialized]
        public int SlideIndex { get; set; }
        /// <summary>
        /// 获得标签字符串
        /// </summary>
        /// <returns></returns>
        internal string GetTagsString()
        {
            return TagsObjectAttribute.GetTagsString(this);
        }
        /// <summary>
        /// 设置标签字符串
        /// </summary>
        internal void ParseTags(string tags)
        {
            // A null or empty tag string leaves SlideType unchanged.
            if (!string.IsNullOrEmpty(tags))
            {
                // A pipe at position 1 or later goes to the attribute-based parser. A string with
                // no pipe, or one that starts with a pipe, falls through to the split below.
                if (tags.IndexOf("|") > 0)
                {
                    TagsObjectAttribute.SetTagsString(this, tags);
                }
                else
                {
                    // With no pipe this yields one element. For example, "Ignore" gives values[0]
                    // = "Ignore", which parses to that slide type.
                    string[] values = tags.Split(('|'));
                    if (values.Length > 0)
                    {
                        // If parsing fails, for example "|x" gives values[0] = "", TryParse sets
                        // the enum's zero value, and that value overwrites SlideType.
                        Enum.TryParse(values[0], out FlashAnimationSlideType slideType);
                        SlideType = slideType;
                    }
                }
            }
        }
    }
}
