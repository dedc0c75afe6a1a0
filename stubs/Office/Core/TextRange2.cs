// Stands in for the Office interop type Microsoft.Office.Core.TextRange2: Office is the host of this add-in and NuGet serves no
// Office interop assembly, so only the members the add-in calls are declared here, with the object model's types.

namespace Microsoft.Office.Core
{
    public interface TextRange2
    {
        float BoundHeight { get; }
        float BoundLeft { get; }
        float BoundTop { get; }
        float BoundWidth { get; }
        void Copy();
        int Count { get; }
        void Delete();
        Font2 Font { get; }
        int Length { get; }
        object Parent { get; }
        TextRange2 Paste();
        void Select();
        int Start { get; }
        string Text { get; set; }
        TextRange2 TrimText();
        TextRange2 this[object Index] { get; }
        TextRange2 get_Characters(int Start = -1, int Length = -1);
        TextRange2 get_Lines(int Start = -1, int Length = -1);
        TextRange2 get_Runs(int Start = -1, int Length = -1);
        TextRange2 get_Words(int Start = -1, int Length = -1);
        ParagraphFormat2 ParagraphFormat { get; }
        MsoLanguageID LanguageID { get; set; }
        TextRange2 get_Paragraphs(int Start = -1, int Length = -1);
    }
}
