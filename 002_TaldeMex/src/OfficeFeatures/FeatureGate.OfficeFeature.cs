namespace OfficeFeatures
{
    internal partial class FeatureGate
    {
        /// <summary>
        /// A transition or editing feature whose availability depends on the edition and on the
        /// host's Office version.
        /// </summary>
        public enum OfficeFeature
        {
            OpenGate,
            ZoomUltra,
            Prismatic,
            VortexForward,
            SlideHorizontal,
            CastAway,
            MotionBlur,
            DropDown,
            VortexUltra,
            Basic,
            BetaEnterprise,
            BounceEnd,
            Brightness,
            ColorBrightness,
            Dim,
            FileOwnership,
            GlowTransparency,
            GradientStopInsert2,
            GroupZOrder,
            GuideAlignment,
            Guides,
            MergeShapes,
            Office2010,
            PowerPoint2007,
            PowerPoint2010,
            PowerPoint_2010,
            PowerPoint_2011,
            PowerPoint_2012,
            PowerPoint_2013,
            Pptver14,
            ReflectionDetails,
            ReverseZOrder,
            SoftEdgeRadius,
            StartNewUndoEntry,
            ZOrder,
            ZOrderBehindLastShape,
            ZOrderPosition
        }
    }
}
