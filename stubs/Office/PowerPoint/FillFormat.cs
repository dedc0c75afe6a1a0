// Stands in for the Microsoft.Office.Interop.PowerPoint interop type FillFormat: PowerPoint is the host
// and NuGet serves no PowerPoint interop. Only the members the add-in uses are declared.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public interface FillFormat
    {
        ColorFormat BackColor { get; }
        ColorFormat ForeColor { get; }
        float GradientAngle { get; set; }
        MsoGradientColorType GradientColorType { get; }
        float GradientDegree { get; }
        GradientStops GradientStops { get; }
        MsoGradientStyle GradientStyle { get; }
        int GradientVariant { get; }
        MsoPatternType Pattern { get; }
        MsoPresetGradientType PresetGradientType { get; }
        MsoPresetTexture PresetTexture { get; }
        MsoTriState RotateWithObject { get; set; }
        MsoTextureAlignment TextureAlignment { get; set; }
        float TextureHorizontalScale { get; set; }
        float TextureVerticalScale { get; set; }
        string TextureName { get; }
        float TextureOffsetX { get; set; }
        float TextureOffsetY { get; set; }
        MsoTriState TextureTile { get; set; }
        MsoTextureType TextureType { get; }
        float Transparency { get; set; }
        MsoFillType Type { get; }
        MsoTriState Visible { get; set; }
        void Background();
        void OneColorGradient(MsoGradientStyle Style, int Variant, float Degree);
        void Patterned(MsoPatternType Pattern);
        void PresetGradient(MsoGradientStyle Style, int Variant, MsoPresetGradientType PresetGradientType);
        void PresetTextured(MsoPresetTexture PresetTexture);
        void TwoColorGradient(MsoGradientStyle Style, int Variant);
        void UserPicture(string PictureFile);
        void UserTextured(string TextureFile);
        PictureEffects PictureEffects { get; }
        void Solid();
    }
}
