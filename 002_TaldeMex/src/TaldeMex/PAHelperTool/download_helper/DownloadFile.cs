/*
 * Plain data holders for downloads: DownloadFile carries a URL, an MD5 string, a size and a local
 * path, with the strings starting empty, and DownloadChildFile pairs a resource id with a rule
 * number.
 */
using PowerPointTools2;
using TaldeMex.PAHelperTool;
using System.Windows.Forms;
using TaldeMex.PAHelperTool.download_helper;
using System.Runtime.CompilerServices;

namespace TaldeMex.PAHelperTool.download_helper
{
    public class DownloadFile
    {
        public string StrUrl;
        public string StrMd5;

        public int FileSize;
        public string StrLocalFile;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DownloadFile()
        {
            StrUrl = "";
            StrMd5 = "";
            StrLocalFile = "";
        }
    }

    public class DownloadChildFile
    {
        public int resourceId;
        public int Rule;
    }
}
