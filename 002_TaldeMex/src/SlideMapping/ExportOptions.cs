using System.Collections.Generic;
using System.IO;
using TaldeMex.PersonalSmartLayout;

namespace SlideMapping
{
    /// <summary>
    /// What was read from one slide for a smart layout: its index, whether it is blank, and its
    /// pictures and texts in reading order.
    /// </summary>
    public class ExportOptions
    {
        private readonly List<SmartLayoutPicture> pictures = new List<SmartLayoutPicture>();
        private readonly List<SmartLayoutText> texts = new List<SmartLayoutText>();
        private int slideIndex = -1;
        private bool isBlank;
        private bool exportMode;

        public List<SmartLayoutPicture> GetPictures()
        {
            return this.pictures;
        }

        public List<SmartLayoutText> GetTexts()
        {
            return this.texts;
        }

        public void SetSlideIndex(int index)
        {
            this.slideIndex = index;
        }

        public int GetSlideIndex()
        {
            return this.slideIndex;
        }

        public void SetIsBlank(bool blank)
        {
            this.isBlank = blank;
        }

        public bool IsBlank()
        {
            return this.isBlank;
        }

        /// <summary>
        /// Marks the options as built for an export rather than read from a slide.
        /// </summary>
        public void SetExportMode(bool export)
        {
            this.exportMode = export;
        }

        /// <summary>
        /// Whether nothing was read: no pictures and no texts.
        /// </summary>
        public bool IsNull()
        {
            return this.pictures.Count == 0 && this.texts.Count == 0;
        }

        /// <summary>
        /// How many pictures and texts the slide brings, as text.
        /// </summary>
        public string NewlyAddedCountAsString()
        {
            return (this.pictures.Count + this.texts.Count).ToString();
        }

        /// <summary>
        /// Whether other holds a different set of pictures or texts: other counts, other text
        /// contents or other picture bounds.
        /// </summary>
        public bool DiffersFrom(ExportOptions other)
        {
            if (other == null || other.pictures.Count != this.pictures.Count || other.texts.Count != this.texts.Count)
            {
                return true;
            }
            for (int i = 0; i < this.texts.Count; i++)
            {
                if (this.texts[i].TextContent != other.texts[i].TextContent || this.texts[i].ShapeBound != other.texts[i].ShapeBound)
                {
                    return true;
                }
            }
            for (int i = 0; i < this.pictures.Count; i++)
            {
                if (this.pictures[i].ShapeBound != other.pictures[i].ShapeBound || this.pictures[i].ImageSize != other.pictures[i].ImageSize)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Deletes the image files the pictures were read into and empties the lists.
        /// </summary>
        public void Release()
        {
            foreach (SmartLayoutPicture picture in this.pictures)
            {
                try
                {
                    if (!string.IsNullOrEmpty(picture.ImageFile) && File.Exists(picture.ImageFile))
                    {
                        File.Delete(picture.ImageFile);
                    }
                }
                catch
                {
                }
            }
            this.pictures.Clear();
            this.texts.Clear();
        }
    }
}
