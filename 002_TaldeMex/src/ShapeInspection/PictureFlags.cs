using System;

namespace ShapeInspection
{
    /// <summary>
    /// The role a shape plays in a smart layout, as ShapeInspector stores it on the shape. None
    /// means the shape was never classified; Unknow is the "no role" answer of a classification
    /// and is never stored. A picture slot may add PictureArt (a picture-filled art shape) or
    /// PictureGroup (a group of pictures); NullText and NullPicture are slots left without
    /// content; Ornament marks the remaining design shapes.
    /// </summary>
    [Flags]
    internal enum PictureFlags
    {
        None = 0,
        Unknow = 1,
        Text = 2,
        NullText = 4,
        Picture = 8,
        PictureArt = 16,
        PictureGroup = 32,
        NullPicture = 64,
        Ornament = 128
    }
}
