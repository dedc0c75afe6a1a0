using Newtonsoft.Json;
using TaldeMex.PersonalSmartLayout;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;

namespace SlideModels
{
    /// <summary>
    /// What a smart layout remembers about one of its text slots, stored on each shape that shows
    /// the slot (see ShapeInspector.SetDistributeEntity). Shapes that share a slot carry the same
    /// non-empty GroupName; a slot shown by one shape has an empty one.
    /// </summary>
    internal class EmphasisInfo
    {
        public EmphasisInfo()
        {
            this.GroupName = "";
        }

        public EmphasisInfo(SmartLayoutText text, string groupName)
        {
            this.Id = text.Index;
            this.AutoSize = text.AutoSize;
            this.TextType = text.TextType;
            this.KeepMode = text.KeepMode;
            this.TextEffect = text.TextEffect;
            this.GroupName = groupName ?? "";
        }

        /// <summary>
        /// The slot's index in the layout's text list.
        /// </summary>
        public int Id;

        public string GroupName;

        public bool AutoSize;

        public SmartLayoutTextType TextType;

        public SmartLayoutKeepMode KeepMode;

        public SmartLayoutTextEffect TextEffect;

        /// <summary>
        /// The shape the info was read from; not stored.
        /// </summary>
        [JsonIgnore]
        public Shape Shape;
    }
}
