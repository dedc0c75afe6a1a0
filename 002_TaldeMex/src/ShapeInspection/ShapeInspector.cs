using System;
using System.Collections.Generic;
using BackgroundModels;
using EffectModels;
using Microsoft.Office.Core;
using Newtonsoft.Json;
using PowerPointTools2;
using SlideModels;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
using Slide = Microsoft.Office.Interop.PowerPoint.Slide;

namespace ShapeInspection
{
    /// <summary>
    /// Reads and writes what a smart layout leaves on the slides it builds, as PowerPoint tags:
    /// on each shape its role (PictureFlags) and, for text and picture slots, the slot's
    /// EmphasisInfo or PictureShapeInfo as JSON; on the slide the BackgroundInfo and the id of
    /// the layout. An export of the slide reads them back to rebuild the layout.
    /// </summary>
    internal static class ShapeInspector
    {
        private const string ItemTypeTag = "SMARTLAYOUT_ITEMTYPE";

        private const string TextInfoTag = "SMARTLAYOUT_TEXTINFO";

        private const string PictureInfoTag = "SMARTLAYOUT_PICTUREINFO";

        private const string BackgroundTag = "SMARTLAYOUT_BACKGROUND";

        private const string LayoutIdTag = "SMARTLAYOUT_ID";

        /// <summary>
        /// Drops the role and slot tags a shape brought from the layout's template, so that only
        /// what the current layout run writes counts; shapes left without a role are then known
        /// as not classified.
        /// </summary>
        public static void PrepareShape(Shape shape)
        {
            PowerPointHelpers.DeleteShapeTag(shape, ItemTypeTag);
            PowerPointHelpers.DeleteShapeTag(shape, TextInfoTag);
            PowerPointHelpers.DeleteShapeTag(shape, PictureInfoTag);
        }

        /// <summary>
        /// The shape's stored role; None when it has none or the stored value is not a number.
        /// </summary>
        public static PictureFlags GetShapeEquipType(Shape shape)
        {
            int value;
            if (PowerPointHelpers.ShapeHasTag(shape, ItemTypeTag) && int.TryParse(PowerPointHelpers.GetShapeTagValue(shape, ItemTypeTag), out value))
            {
                return (PictureFlags)value;
            }
            return PictureFlags.None;
        }

        public static void SetShapeEquipType(Shape shape, PictureFlags flags)
        {
            PowerPointHelpers.SetShapeTag(shape, ItemTypeTag, ((int)flags).ToString());
        }

        /// <summary>
        /// The text slot stored on the shape, with Shape set to it; null when there is none or it
        /// cannot be read.
        /// </summary>
        public static EmphasisInfo GetEmphasisInfo(Shape shape)
        {
            EmphasisInfo info = Read<EmphasisInfo>(shape, TextInfoTag);
            if (info != null)
            {
                info.Shape = shape;
            }
            return info;
        }

        public static void SetDistributeEntity(Shape shape, EmphasisInfo info)
        {
            PowerPointHelpers.SetShapeTag(shape, TextInfoTag, JsonConvert.SerializeObject(info));
        }

        /// <summary>
        /// The picture slot stored on the shape, with Shape set to it; null when there is none or
        /// it cannot be read.
        /// </summary>
        public static PictureShapeInfo GetPictureInfo(Shape shape)
        {
            PictureShapeInfo info = Read<PictureShapeInfo>(shape, PictureInfoTag);
            if (info != null)
            {
                info.Shape = shape;
            }
            return info;
        }

        public static void SetEquipPictureInfo(Shape shape, PictureShapeInfo info)
        {
            PowerPointHelpers.SetShapeTag(shape, PictureInfoTag, JsonConvert.SerializeObject(info));
        }

        /// <summary>
        /// The text slots of every text shape on the slide, shapes inside groups included, in
        /// shape order.
        /// </summary>
        public static List<EmphasisInfo> GetEmphasisInfos(Slide slide)
        {
            List<EmphasisInfo> infos = new List<EmphasisInfo>();
            foreach (Shape shape in slide.Shapes)
            {
                AddEmphasisInfo(shape, infos);
                if (shape.Type == MsoShapeType.msoGroup)
                {
                    foreach (Shape item in shape.GroupItems)
                    {
                        AddEmphasisInfo(item, infos);
                    }
                }
            }
            return infos;
        }

        private static void AddEmphasisInfo(Shape shape, List<EmphasisInfo> infos)
        {
            PictureFlags flags = GetShapeEquipType(shape);
            if (flags.HasFlag(PictureFlags.Text) || flags.HasFlag(PictureFlags.NullText))
            {
                EmphasisInfo info = GetEmphasisInfo(shape);
                if (info != null)
                {
                    infos.Add(info);
                }
            }
        }

        /// <summary>
        /// The background a smart layout gave the slide; null for a slide no layout was applied
        /// to.
        /// </summary>
        public static BackgroundInfo GetBackgroundInfo(Slide slide)
        {
            string json = PowerPointHelpers.GetSlideTagValue(slide, BackgroundTag);
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            try
            {
                return JsonConvert.DeserializeObject<BackgroundInfo>(json);
            }
            catch (JsonException)
            {
                return null;
            }
        }

        public static void SetSlideLayoutTag(Slide slide, BackgroundInfo info)
        {
            PowerPointHelpers.SetSlideTag(slide, BackgroundTag, JsonConvert.SerializeObject(info));
        }

        /// <summary>
        /// Records which layout (its service id, or its own id) the slide was built from.
        /// </summary>
        public static void SetSlideLayoutID(Slide slide, string layoutId)
        {
            PowerPointHelpers.SetSlideTag(slide, LayoutIdTag, layoutId);
        }

        private static T Read<T>(Shape shape, string tagName) where T : class
        {
            string json = PowerPointHelpers.GetShapeTagValue(shape, tagName);
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            try
            {
                return JsonConvert.DeserializeObject<T>(json);
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }
}
