// Stands in for the Office interop type Microsoft.Office.Core.FillFormat: Office is the host of this add-in and NuGet serves no
// Office interop assembly, so only the members the add-in calls are declared here, with the object model's types.

namespace Microsoft.Office.Core
{
    public interface FillFormat
    {
        ColorFormat BackColor { get; }
        ColorFormat ForeColor { get; }
        void Background();
        float GradientAngle { get; }
        MsoGradientColorType GradientColorType { get; }
        float GradientDegree { get; }
        GradientStops GradientStops { get; }
        MsoGradientStyle GradientStyle { get; }
        int GradientVariant { get; }
        void OneColorGradient(MsoGradientStyle Style, int Variant, float Degree);
        MsoPatternType Pattern { get; }
        void Patterned(MsoPatternType Pattern);
        void PresetGradient(MsoGradientStyle Style, int Variant, MsoPresetGradientType PresetGradientType);
        MsoPresetGradientType PresetGradientType { get; }
        MsoPresetTexture PresetTexture { get; }
        void PresetTextured(MsoPresetTexture PresetTexture);
        MsoTriState RotateWithObject { get; set; }
        MsoTextureAlignment TextureAlignment { get; set; }
        float TextureHorizontalScale { get; set; }
        string TextureName { get; }
        float TextureOffsetX { get; set; }
        float TextureOffsetY { get; set; }
        MsoTriState TextureTile { get; set; }
        MsoTextureType TextureType { get; }
        float TextureVerticalScale { get; set; }
        float Transparency { get; set; }
        void TwoColorGradient(MsoGradientStyle Style, int Variant);
        MsoFillType Type { get; }
        void UserTextured(string TextureFile);
        MsoTriState Visible { get; set; }
        void UserPicture(string PictureFile);
        void Solid();
    }
}
