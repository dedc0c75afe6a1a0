// Stands in for the Microsoft.Office.Interop.PowerPoint interop type _Presentation: PowerPoint is the host
// and NuGet serves no PowerPoint interop. Only the members the add-in uses are declared.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public interface _Presentation
    {
        Application Application { get; }
        object BuiltInDocumentProperties { get; }
        object CustomDocumentProperties { get; }
        bool Final { get; set; }
        string FullName { get; }
        string Name { get; }
        string Path { get; }
        MsoTriState Saved { get; set; }
        Master SlideMaster { get; }
        Slides Slides { get; }
        PageSetup PageSetup { get; }
        SlideShowSettings SlideShowSettings { get; }
        DocumentWindows Windows { get; }
        Tags Tags { get; }
        Designs Designs { get; }
        ExtraColors ExtraColors { get; }
        Guides Guides { get; }
        PpMediaTaskStatus CreateVideoStatus { get; }
        void ApplyTemplate(string FileName);
        void Close();
        void Save();
        void SaveAs(string FileName, PpSaveAsFileType FileFormat = PpSaveAsFileType.ppSaveAsDefault, MsoTriState EmbedTrueTypeFonts = MsoTriState.msoTriStateMixed);
        void SaveCopyAs(string FileName, PpSaveAsFileType FileFormat = PpSaveAsFileType.ppSaveAsDefault, MsoTriState EmbedTrueTypeFonts = MsoTriState.msoTriStateMixed);
        void CreateVideo(string FileName, bool UseTimingsAndNarrations = true, int DefaultSlideDuration = 5, int VertResolution = 720, int FramesPerSecond = 30, int Quality = 85);
    }
}
