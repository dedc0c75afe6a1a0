namespace PowerPointCropping
{
    /// <summary>
    /// Quick crop preset, stored as the index of the entry chosen in the preset list.
    /// </summary>
    internal enum CropPreset
    {
    }
}
