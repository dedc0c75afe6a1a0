using System.Collections.Generic;
using System.Drawing;
using Layout2;

namespace WordCloudRequests
{
    /// <summary>
    /// The words a word-cloud layout placed, with the rendered cloud picture and its border
    /// picture. OffsetX is 1 when the cloud goes to a stored place and 0 when it is centred on the
    /// slide; OffsetY and Duration hold the cloud's left and top on the slide.
    /// </summary>
    internal class FrameSequence : List<PlacedText>
    {
        private Image firstImage;

        private Image secondImage;

        public int OffsetX;

        public int OffsetY;

        public int Duration;

        public Image FirstImage()
        {
            return this.firstImage;
        }

        public void FirstImage(Image a)
        {
            this.firstImage = a;
        }

        public Image SecondImage()
        {
            return this.secondImage;
        }

        public void SecondImage(Image a)
        {
            this.secondImage = a;
        }
    }
}
