using Resources3;

namespace ShapeInspection
{
    /// <summary>
    /// Names of the shape tags that the scene tools read.
    /// </summary>
    internal static class ShapeTagNames
    {
        /// <summary>
        /// The placeholder key of a scene shape: the tag that SlideAnimator reads into
        /// ShapeEntry.Tag, shared by every shape that stands for the same placeholder.
        /// </summary>
        public static string PlaceholderTag
        {
            get
            {
                return StringTable.GetString2(71450);
            }
        }
    }
}
