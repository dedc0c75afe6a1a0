/*
 * Holds one row of the strip: display text, an optional icon, a tooltip text and a tag the caller
 * owns. GetTooltipText falls back to Text whenever the tooltip text is null or empty, so a row
 * with no tip shows its own text as the tooltip.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace ItemStrip2
{
    internal partial class ItemStripPanel
    {
        /* 用于被添加到列表ItemStripPanel中的Item*/
        internal class StripItem
        {
            String text;

            String tipText = "";
            Image img;
            object tag;

            public StripItem()
            {

            }

            public StripItem(String text, Image img, object tag, String tipText = "")
            {
                this.text = text;
                this.img = img;
                this.tag = tag;
                this.tipText = tipText;
            }

            public String Text
            {
                get { return text; }
                set { text = value; }
            }

            public String GetTooltipText()
            {
                return String.IsNullOrEmpty(tipText) ? text : tipText;
            }

            public void SetTooltipText(String value)
            {
                tipText = value;
            }

            /// <summary>
            /// A null icon is allowed; paintItem then draws no image in the icon column.
            /// </summary>
            public Image GetIcon()
            {
                return img;
            }

            public void SetIcon(Image value)
            {
                img = value;
            }

            public object Tag
            {
                get { return tag; }
                set { tag = value; }
            }
        }
    }
}
