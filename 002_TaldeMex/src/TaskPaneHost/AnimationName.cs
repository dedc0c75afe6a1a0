namespace TaskPaneHost
{
    /// <summary>
    /// Effect names that open a preview pane (keys of TaskPaneForm.PaneInstances).
    /// </summary>
    internal static class AnimationName
    {
        public const string BarnDoorLeft = "BarnDoorLeft";
        public const string BlindsHorizontal = "BlindsHorizontal";
        public const string BlindsVertical = "BlindsVertical";
        public const string Draw = "Draw";
        public const string FromToWheel = "FromToWheel";
        public const string FromToWheel2 = "FromToWheel2";
        public const string FromToWheelHorz = "FromToWheelHorz";
        public const string FromToWheelHorz2 = "FromToWheelHorz2";
        public const string FromToWip = "FromToWip";
        public const string FromToWipe = "FromToWipe";
        public const string FromToWipe2 = "FromToWipe2";
        public const string Line = "Line";
    }
}
