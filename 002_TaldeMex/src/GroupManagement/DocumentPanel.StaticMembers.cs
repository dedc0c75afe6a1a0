/*
 * Static setup for the panel: it clears the shared instance, creates its lock object, and takes a
 * record's group id from its Key.
 */
using System.Windows.Forms;
using Ionic.Zip;
using App.Common;
using RecordModels;

namespace GroupManagement
{
    internal partial class DocumentPanel : TitleBarForm
    {

        static DocumentPanel()
        {
            instance = null;
            lockObject = new object();
        }

        static string GetGroupId(RecordItem f)
        {
            return f.Key;
        }
    }
}
