namespace SyvoMex
{
    /// <summary>
    /// Features that react to selection and size events; SmartShapeTracker keeps an on/off flag for
    /// each.
    /// </summary>
    public enum EventSysType
    {
        /// <summary>Keeps tracked shapes' size limits in force while they are resized.</summary>
        Event_SmartSize,

        /// <summary>Scales tracked shapes' contents along with the shape.</summary>
        Event_SmartScale,

        /// <summary>Refreshes the float box after a selection change.</summary>
        Event_UpdateFloat,

        /// <summary>Offers the smart layout pane for the selected shapes.</summary>
        Event_SmartLayout
    }
}
