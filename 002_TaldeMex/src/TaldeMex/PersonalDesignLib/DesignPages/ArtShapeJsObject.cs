/*
 * Passes strings sent by page script to the ArtPickerPanel kept in the inherited user data.
 */
using ArtPicker;
using TaldeMex.PersonalDesignLib.DesignPages;
using SyvoMex.PAHelperTool;
using System.Windows.Forms;

namespace TaldeMex.PersonalDesignLib.DesignPages
{
    public class ArtShapeJsObject : ObjectForScripting
    {
        public void SelectArt(string data)
        {
            // Other or absent user data makes this a no-op.
            var panel = _userData as ArtPickerPanel;
            if (panel != null)
                panel.ApplyJsonUpdate(data);
        }
    }
}
