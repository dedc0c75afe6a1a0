// Stands in for the Office interop type Microsoft.Office.Interop.Word.Find: Office is the host of this add-in and NuGet serves no
// Office interop assembly, so only the members the add-in calls are declared here, with the object model's types.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    public interface Find
    {
        void ClearFormatting();
        string Text { get; set; }
        Replacement Replacement { get; }
        bool Execute([Optional] object FindText, [Optional] object MatchCase, [Optional] object MatchWholeWord, [Optional] object MatchWildcards, [Optional] object MatchSoundsLike, [Optional] object MatchAllWordForms, [Optional] object Forward, [Optional] object Wrap, [Optional] object Format, [Optional] object ReplaceWith, [Optional] object Replace, [Optional] object MatchKashida, [Optional] object MatchDiacritics, [Optional] object MatchAlefHamza, [Optional] object MatchControl);
    }
}
