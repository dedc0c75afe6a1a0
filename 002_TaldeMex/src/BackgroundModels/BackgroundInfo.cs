using System.Drawing;
using TaldeMex.PersonalSmartLayout;

namespace BackgroundModels
{
    /// <summary>
    /// The background a smart layout gave a slide, stored on the slide (see
    /// ShapeInspector.SetSlideLayoutTag) so that a later export or refill can rebuild it:
    /// the fill mode and colour, whether the colour is to be taken from the placed picture, and,
    /// when the background was replaced by one of the layout's pictures, that picture's file name.
    /// </summary>
    internal class BackgroundInfo
    {
        public BackgroundInfo()
        {
            this.PictureFileName = "";
        }

        public BackgroundInfo(SmartLayoutSource source, string pictureFileName)
        {
            this.FillMode = source.FillMode;
            this.FillColor = source.FillSlideColor;
            this.UseImageColor = source.FillAutoColor;
            this.HasPictureFile = source.FillBackReplaced;
            this.PictureFileName = pictureFileName ?? "";
        }

        public SmartLayoutFillMode FillMode;

        public Color FillColor;

        public bool UseImageColor;

        public bool HasPictureFile;

        public string PictureFileName;
    }
}
