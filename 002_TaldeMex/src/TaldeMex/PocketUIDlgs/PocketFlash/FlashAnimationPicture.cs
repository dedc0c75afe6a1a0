/*
 * Holds the per-picture animation settings for a flash animation: its index, repeat behaviour,
 * move direction, transition effect and group membership. GetTags turns the tagged properties into
 * a string through TagsObjectAttribute. ApplyTags restores them, either through the same attribute
 * parser or, for strings without the marker, from a positional '|'-separated list. The constructor
 * sets the same defaults as the field initialisers, so a fresh object and one read from a short
 * legacy string start from the same values.
 */
using System;
using System.Collections.Generic;

using System.Xml.Serialization;
using SyvoMex;

namespace TaldeMex.PocketUIDlgs.PocketFlash
{
    [Serializable]
    public class FlashAnimationPicture
    {
        private int m_index = 0;

        [TagsObject("Index", null)]
        public int Index
        {
            get { return m_index; }
            set { m_index = value; }
        }

        private bool m_isRepeat = false; //是否循环

        [TagsObject("IsRepeat", false)]
        public bool IsRepeat
        {
            get { return m_isRepeat; }
            set { m_isRepeat = value; }
        }

        private int m_repeatMaxTimes = 1; //循环最大次数

        [TagsObject("RepeatMaxTimes", 1)]
        public int RepeatMaxTimes
        {
            get { return m_repeatMaxTimes; }
            set { m_repeatMaxTimes = value; }
        }

        private FlashAnimationMoveMode m_repeatMove = FlashAnimationMoveMode.NoMove; //循环的动作方向

        [TagsObject("RepeatMove", FlashAnimationMoveMode.NoMove)]
        public FlashAnimationMoveMode RepeatMove
        {
            get { return m_repeatMove; }
            set { m_repeatMove = value; }
        }

        private FlashAnimationPictureEffect m_effect = FlashAnimationPictureEffect.None; //轮播的特效动画

        [TagsObject("Effect", FlashAnimationPictureEffect.None)]
        public FlashAnimationPictureEffect Effect
        {
            get { return m_effect; }
            set { m_effect = value; }
        }

        //分组的ID
        private string m_groupID = "";

        [TagsObject("GroupID", "")]
        public string GroupID
        {
            get { return m_groupID; }
            // Null or empty becomes "", and anything else is stored trimmed, so "  g1 " and "g1"
            // compare equal afterwards.
            set { m_groupID = string.IsNullOrEmpty(value) ? "" : value.Trim(); }
        }

        //是否随机分配动画
        private bool m_randomPic = true;

        [TagsObject("RandomPic", true)]
        public bool RandomPic
        {
            get { return m_randomPic; }
            set { m_randomPic = value; }
        }

        private bool m_isFirstGroup = false; //该分组是否为第一个分组

        /// <summary>
        /// IsFirstGroup and GroupShapeIds carry no TagsObject attribute, unlike the properties
        /// above.
        /// </summary>
        public bool IsFirstGroup
        {
            get { return m_isFirstGroup; }
            set { m_isFirstGroup = value; }
        }

        private List<int> m_groupShapeIds = new List<int>();

        public List<int> GroupShapeIds
        {
            get { return m_groupShapeIds; }
            set { m_groupShapeIds = value; }
        }

        #region 自义定序列化
        internal string GetTags()
        {
            return TagsObjectAttribute.GetTagsString(this);
        }

        /// <summary>
        /// A null or empty string leaves every field unchanged. When the string-table marker occurs
        /// past the first character, the attribute parser handles the whole string; otherwise the
        /// string is read as positional fields.
        /// </summary>
        internal void ApplyTags(string tagsString)
        {
            if (!string.IsNullOrEmpty(tagsString))
            {
                if (tagsString.IndexOf(Resources3.StringTable.GetString2(64540)) > 0)
                {
                    TagsObjectAttribute.SetTagsString(this, tagsString);
                }
                else
                {
                    // Legacy order is Index|IsRepeat|RepeatMaxTimes|RepeatMove|Effect. Missing
                    // trailing fields keep their current values, so "3|True" sets only the first
                    // two. A field that fails to parse is overwritten with 0, false or the enum's
                    // zero value; for example, "3|True|x" leaves RepeatMaxTimes at 0 rather than
                    // 1. GroupID and RandomPic have no legacy position.
                    string[] props = tagsString.Split('|');
                    if (props.Length > 0)
                    {
                        int.TryParse(props[0], out m_index);
                    }
                    if (props.Length > 1)
                    {
                        bool.TryParse(props[1], out m_isRepeat);
                    }
                    if (props.Length > 2)
                    {
                        int.TryParse(props[2], out m_repeatMaxTimes);
                    }
                    if (props.Length > 3)
                    {
                        Enum.TryParse<FlashAnimationMoveMode>(props[3], out m_repeatMove);
                    }
                    if (props.Length > 4)
                    {
                        Enum.TryParse<FlashAnimationPictureEffect>(props[4], out m_effect);
                    }
                }
            }
        }
        #endregion

        public FlashAnimationPicture()
        {
            this.m_repeatMaxTimes = 1;
            this.m_groupID = "";
            this.m_randomPic = true;
            this.m_groupShapeIds = new List<int>();
        }
    }
}
