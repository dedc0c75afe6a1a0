using Imaging2;

namespace ArtPicker
{
    /// <summary>
    /// A panel of the art picker that edits one kind of art shape.
    /// </summary>
    internal interface IArtShapeView
    {
        /// <summary>
        /// Loads the settings of the chosen art into the panel.
        /// </summary>
        void SettArtValue(ImageSet art);

        /// <summary>
        /// Builds the art shape from the panel's settings.
        /// </summary>
        void CreateArtShape();
    }
}
