/*
 * Lets COM callers raise GoUploadEvent through GoUploadPage; nothing happens without subscribers.
 */
using SyvoMex.PAHelperTool;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TaldeMex.PersonalDesignLib.DesignPages.ColundResourceUpload
{
    [ComVisible(true)]
    public class ColundResourceScripting : ObjectForScripting
    {
        public event EventHandler GoUploadEvent;

        public void GoUploadPage()
        {
            // A local copy keeps the null check and the call on the same delegate, even if
            // subscribers detach meanwhile.
            var handler = GoUploadEvent;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
