/*
 * Forwards a selection, given as an image ID and URL, to the WordCloudPane held in the inherited
 * _userData field, along with the inherited _webBrowser cast to BrowserControl.
 */
using SyvoMex.PAHelperTool;
using WordCloudUi;
using WebBrowserHost;

namespace TaldeMex.PocketFloats.FloatControls
{
    public class FCWordCloudmObject : ObjectForScripting
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SelectionChanged(string imageID, string imageURL) {
            WordCloudPane _oDataUI = _userData as WordCloudPane;
            BrowserControl _oWebBrowser = _webBrowser as BrowserControl;
            // The call is skipped when _userData is not a WordCloudPane; _oWebBrowser can still be
            // null here and is passed on as is.
            if (_oDataUI != null)
                _oDataUI.OnEffectSelected(_oWebBrowser, imageID, imageURL);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FCWordCloudmObject() { }
    }
}
