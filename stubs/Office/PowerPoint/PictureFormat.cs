// Stands in for the Microsoft.Office.Interop.PowerPoint interop type PictureFormat: PowerPoint is the host
// and NuGet serves no PowerPoint interop. Only the members the add-in uses are declared.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public interface PictureFormat
    {
        float Brightness { get; set; }
        MsoPictureColorType ColorType { get; set; }
        float Contrast { get; set; }
        Crop Crop { get; }
        float CropBottom { get; set; }
        float CropLeft { get; set; }
        float CropRight { get; set; }
        float CropTop { get; set; }
        int TransparencyColor { get; set; }
        MsoTriState TransparentBackground { get; set; }
    }
}
