using System.Management;
using Microsoft.Office.Interop.PowerPoint;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO.Compression;
using System.Net.Mail;

namespace SlideTagging
{
    internal partial class SlideColorForm : App.Common.TitleBarForm
    {
        /// <summary>
        /// Reads the index live from the interop object, so it follows reordering of the slides and
        /// needs the slide to still be in the presentation.
        /// </summary>
        private static int GetSlideIndex(Slide slide)
        {
            return slide.SlideIndex;
        }

        /// <summary>
        /// 弹窗临时类
        /// </summary>
        public class SlideShapeEntry
        {
            public Slide Slide;
            public Shape Shape;
            public KeyValuePair<string, string> Tag;
        }
        /// <summary>
        /// 弹窗class
        /// </summary>
        public class ColorEntry
        {
            public string Name;
            public int SlideIndex;
            public int ShapeIndex;
            /// <summary>
            /// Name is set to an empty string and then straight to s, so a null s leaves Name null.
            /// </summary>
            public ColorEntry(string s, int i, int si)
            {
                Name = "";
                Name = s;
                SlideIndex = i;
                ShapeIndex = si;
            }
        }
    }
}
