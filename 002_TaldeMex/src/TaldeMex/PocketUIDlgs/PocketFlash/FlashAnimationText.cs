/*
 * Holds the text animation settings for one shape: its index, the run of words it covers, size
 * behaviour, move direction, and how the text block is split or clipped. GetTags and ApplyTags
 * save and restore these through TagsObjectAttribute, with a positional '|'-separated fallback for
 * strings that lack the marker. WordSplitRect only matters while WordSplit is on, and its getter
 * hides the stored rectangle otherwise.
 */
using System;

using System.Xml.Serialization;
using SyvoMex;
using System.Drawing;

namespace TaldeMex.PocketUIDlgs.PocketFlash
{
    [Serializable]
    public class FlashAnimationText
    {
        private int m_index = 0;

        [TagsObject("Index", null)]
        public int Index
        {
            get { return m_index; }
            set { m_index = value; }
        }

        private int m_wordStart = 0;

        [TagsObject("WordStart", 0)]
        public int WordStart
        {
            get { return m_wordStart; }
            set { m_wordStart = value; }
        }

        private int m_wordNum = 0;

		[TagsObject("WordNum", 0)]
        public int WordNum
        {
            get { return m_wordNum; }
            set { m_wordNum = value; }
        }

        private bool m_wordReverse = false;

        [TagsObject("WordReverse", false)]
        public bool WordReverse
        {
            get { return m_wordReverse; }
            set { m_wordReverse = value; }
        }

        private bool m_autoSize = true;

        [TagsObject("AutoSize", true)]
        public bool AutoSize
        {
            get { return m_autoSize; }
            set { m_autoSize = value; }
        }

        private bool m_fixedSize = false;

        [TagsObject("FixedSize", false)]
        public bool FixedSize
        {
            get { return m_fixedSize; }
            set { m_fixedSize = value; }
        }

        private FlashAnimationMoveMode m_wordMoveMode = FlashAnimationMoveMode.NoMove;

        [TagsObject("WordMoveMode", FlashAnimationMoveMode.NoMove)]
        public FlashAnimationMoveMode WordMoveMode
        {
            get { return m_wordMoveMode; }
            set { m_wordMoveMode = value; }
        }

        //是否将文本块按行拆分开来
        private bool m_wordSplit = false;

        [TagsObject("WordSplit", false)]
        public bool WordSplit
        {
            get { return m_wordSplit; }
            set { m_wordSplit = value; }
        }

        //文本块拆分后，每一个子块的矩形
        private Rectangle m_wordSplitRect = Rectangle.Empty;

        [TagsObject("WordSplitRect", "(0,0,0,0)", ConvertType = typeof(TagsObjectSampleConverter))]
        public Rectangle WordSplitRect
        {
            get {
                // With WordSplit off, the getter returns Rectangle.Empty but keeps the stored
                // rectangle, so turning WordSplit back on brings the earlier value back.
                if (!this.m_wordSplit)
                {
                    return Rectangle.Empty;
                }
                return m_wordSplitRect; 
            }
            set { m_wordSplitRect = value; }
        }

        //是否将文本进行平均Clip
        private bool m_isDividedEqually = false;

        [TagsObject("IsDividedEqually", false)]
        public bool IsDividedEqually
        {
            get { return m_isDividedEqually; }
            set { m_isDividedEqually = value; }
        }

        #region 自义定序列化
        internal string GetTags()
        {
            return TagsObjectAttribute.GetTagsString(this);
        }

        internal void ApplyTags(string tagsString)
        {
            // Null or empty input changes nothing. The marker test chooses between the attribute
            // parser and the positional fallback, as in the other tagged classes.
            if (!string.IsNullOrEmpty(tagsString))
            {
                if (tagsString.IndexOf(Resources3.StringTable.GetString2(64540)) > 0)
                {
                    TagsObjectAttribute.SetTagsString(this, tagsString);
                }
                else
                {
                    // Positional order is
                    // Index|WordStart|WordNum|AutoSize|FixedSize|WordReverse|WordMoveMode|WordSplit|rectangle|IsDividedEqually,
                    // which differs from the declaration order because WordReverse comes after the
                    // two size flags. Missing trailing fields keep their current values.
                    // Unparseable ones become 0, false or the enum's zero value, so a bad fourth
                    // field turns AutoSize off.
                    string[] props = tagsString.Split('|');
                    if (props.Length > 0)
                    {
                        int.TryParse(props[0], out m_index);
                    }
                    if (props.Length > 1)
                    {
                        int.TryParse(props[1], out m_wordStart);
                    }
                    if (props.Length > 2)
                    {
                        int.TryParse(props[2], out m_wordNum);
                    }
                    if (props.Length > 3)
                    {
                        bool.TryParse(props[3], out m_autoSize);
                    }
                    if (props.Length > 4)
                    {
                        bool.TryParse(props[4], out m_fixedSize);
                    }
                    if (props.Length > 5)
                    {
                        bool.TryParse(props[5], out m_wordReverse);
                    }
                    if (props.Length > 6)
                    {
                        Enum.TryParse<FlashAnimationMoveMode>(props[6], out m_wordMoveMode);
                    }
                    if (props.Length > 7)
                    {
                        bool.TryParse(props[7], out m_wordSplit);
                    }
                    if (props.Length > 8)
                    {
                        // The rectangle field is x,y,width,height separated by commas; for
                        // example, "10,20,300,40" gives Rectangle(10,20,300,40). Any other number
                        // of parts leaves the rectangle unchanged, and a part that does not parse
                        // becomes 0.
                        string[] rectValues = props[8].Split(',');
                        if (rectValues.Length == 4)
                        {
                            int rectValue1, rectValue2, rectValue3, rectValue4;
                            int.TryParse(rectValues[0], out rectValue1);
                            int.TryParse(rectValues[1], out rectValue2);
                            int.TryParse(rectValues[2], out rectValue3);
                            int.TryParse(rectValues[3], out rectValue4);
                            m_wordSplitRect = new Rectangle(rectValue1, rectValue2, rectValue3, rectValue4);
                        }
                    }
                    if (props.Length > 9)
                    {
                        bool.TryParse(props[9], out m_isDividedEqually);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Restates the AutoSize and split-rectangle defaults; every other field keeps its
        /// initialiser value, which is zero, false or NoMove.
        /// </summary>
        public FlashAnimationText()
        {
            this.m_autoSize = true;
            this.m_wordSplitRect = Rectangle.Empty;
        }
    }
}
