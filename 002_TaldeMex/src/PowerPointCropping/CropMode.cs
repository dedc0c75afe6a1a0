namespace PowerPointCropping
{
    /// <summary>
    /// How the crop frame follows the pointer: freely, or snapping to the picture's edges.
    /// </summary>
    internal enum CropMode
    {
        Free,
        Adsorb
    }
}
