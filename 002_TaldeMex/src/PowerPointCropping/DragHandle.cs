namespace PowerPointCropping
{
    /// <summary>
    /// Handle of the crop frame under the pointer. The eight handles come first, from the top-left
    /// corner clockwise, because HitTest casts the index of a handle point straight to this type.
    /// </summary>
    internal enum DragHandle
    {
        Left_Top = 0,
        Top = 1,
        Right_Top = 2,
        Right = 3,
        Right_Bottom = 4,
        Bottom = 5,
        Left_Bottom = 6,
        Left = 7,
        Move,
        None
    }
}
