/*
 * Holds the form it was built with and forwards blur requests to that form, passing all five
 * values unchanged to SetSpotParameters.
 */
using System.Windows.Forms;
using SyvoMex;
using SyvoMex.PAHelperTool;
using TaldeMex.PocketUIDlgs.PocketDesign;
using PptImageSpotlight;
using System.Resources;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using System.Security;
using System.Security.Cryptography;

namespace TaldeMex.PocketUIDlgs.PocketDesign
{
    public class objectForScript : ObjectForScripting
    {
        Form mainForm;
        public objectForScript(Form form)
            : base()
        {
            mainForm = form;
        }

        public void ApplyPictureBlur(int type, double cx, double cy, int degree, int radius)
        {
            // For a null form or any form that is not a SpotlightForm, the cast yields null and
            // the request is silently ignored.
            SpotlightForm form = mainForm as SpotlightForm;
            if (form != null)
            {
                form.SetSpotParameters(type, cx, cy, degree, radius);
            }
        }
    }
}
