// Stands in for the Office interop type Microsoft.Office.Core.Crop: Office is the host of this add-in and NuGet serves no
// Office interop assembly, so only the members the add-in calls are declared here, with the object model's types.

namespace Microsoft.Office.Core
{
    public interface Crop
    {
        float PictureOffsetX { get; set; }
        float PictureOffsetY { get; set; }
        float PictureHeight { get; set; }
        float PictureWidth { get; set; }
        float ShapeLeft { get; }
        float ShapeTop { get; }
        float ShapeWidth { get; }
        float ShapeHeight { get; }
    }
}
