// Stands in for the Office interop type Microsoft.Office.Core.Font2: Office is the host of this add-in and NuGet serves no
// Office interop assembly, so only the members the add-in calls are declared here, with the object model's types.

namespace Microsoft.Office.Core
{
    public interface Font2
    {
        float BaselineOffset { get; set; }
        MsoTriState Bold { get; set; }
        MsoTextCaps Caps { get; set; }
        MsoTriState DoubleStrikeThrough { get; set; }
        MsoTriState Equalize { get; set; }
        FillFormat Fill { get; }
        GlowFormat Glow { get; }
        MsoTriState Italic { get; set; }
        string Name { get; set; }
        ReflectionFormat Reflection { get; }
        ShadowFormat Shadow { get; }
        float Size { get; set; }
        MsoTriState Smallcaps { get; set; }
        float Spacing { get; set; }
        MsoTriState StrikeThrough { get; set; }
        MsoTriState Subscript { get; set; }
        MsoTriState Superscript { get; set; }
        ColorFormat UnderlineColor { get; }
        MsoTextUnderlineType UnderlineStyle { get; set; }
        LineFormat Line { get; }
        string NameAscii { get; set; }
        string NameComplexScript { get; set; }
        string NameFarEast { get; set; }
        string NameOther { get; set; }
        float Kerning { get; set; }
    }
}
