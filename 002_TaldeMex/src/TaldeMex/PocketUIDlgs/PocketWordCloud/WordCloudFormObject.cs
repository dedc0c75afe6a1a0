/*
 * Forwards a selection callback's image ID and URL to an ExportForm's LoadSlide, but only when the
 * inherited _userData holds an ExportForm.
 */
using Animation.Playlist;
using SyvoMex.PAHelperTool;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace TaldeMex.PocketUIDlgs.PocketWordCloud
{
    public class WordCloudFormObject : ObjectForScripting
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SelectionChanged(string imageID, string imageURL)
        {
            // The "as" cast yields null for any other type or null user data, so the selection is
            // then ignored instead of throwing.
            ExportForm exportForm = _userData as ExportForm;
            if (exportForm != null)
            {
                exportForm.LoadSlide(imageID, imageURL);
            }
        }
    }
}
