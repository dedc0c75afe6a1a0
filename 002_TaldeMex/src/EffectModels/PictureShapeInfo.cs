using Newtonsoft.Json;
using TaldeMex.PersonalSmartLayout;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;

namespace EffectModels
{
    /// <summary>
    /// What a smart layout remembers about one of its picture slots, stored on each shape that
    /// shows the slot (see ShapeInspector.SetEquipPictureInfo). GroupName is the file name of the
    /// picture placed in the slot, so shapes filled from one picture share it; an empty slot has
    /// none.
    /// </summary>
    internal class PictureShapeInfo
    {
        public PictureShapeInfo()
        {
            this.GroupName = "";
        }

        public PictureShapeInfo(SmartLayoutPicture picture, string groupName)
        {
            this.Id = picture.Index;
            this.KeepMode = picture.KeepMode;
            this.IsPictureGroup = picture.IsPictureGroup;
            this.IsFillRefColor = picture.IsFillRefColor;
            this.PictureType = picture.PictureType;
            this.PictureEffect = picture.PictureEffect;
            this.GroupName = groupName ?? "";
        }

        /// <summary>
        /// The slot's index in the layout's picture list.
        /// </summary>
        public int Id;

        public string GroupName;

        public SmartLayoutKeepMode KeepMode;

        public bool IsPictureGroup;

        public bool IsFillRefColor;

        public SmartLayoutPictureType PictureType;

        public SmartLayoutPictureEffect PictureEffect;

        /// <summary>
        /// The shape the info was read from; not stored.
        /// </summary>
        [JsonIgnore]
        public Shape Shape;
    }
}
