using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Extensibility;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointStandIn;
using Xunit;

namespace Tests
{
    // Mends of part F4, run on SyvoMex.TaldeMex connected to the PowerPoint stand-in.
    public class F4Tests : IDisposable
    {
        readonly SyvoMex.TaldeMex addIn = new SyvoMex.TaldeMex();
        Array custom = new object[0];

        public F4Tests()
        {
            Microsoft.Office.Interop.PowerPoint.Application app = PowerPointApplication.Start();
            Presentation presentation = app.Presentations.Add(MsoTriState.msoTrue);
            presentation.Slides.Add(1, PpSlideLayout.ppLayoutBlank);
            addIn.OnConnection(app, ext_ConnectMode.ext_cm_Startup, null, ref custom);
        }

        public void Dispose()
        {
            addIn.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
        }

        [Fact]
        public void ReloadingTheGroupAnimationLibraryShowsAGroupAddedSinceItsLoad()
        {
            var store = AnimationPersistence.XmlAnimationStore.GetInstance();
            string oldPath = store.FilePath;
            string file = Path.GetTempFileName();
            // The group names are translated through a dictionary file named under a hidden registry value: give it one.
            string dictionary = Path.GetTempFileName();
            File.WriteAllText(dictionary, "<d><a/><b/></d>");
            object names;
            using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("s111520"))
            {
                names = key.GetValue("s111618");
                key.SetValue("s111618", dictionary);
            }
            store.FilePath = file;
            try
            {
                using (var panel = new AnimationLibraryUi.AnimationLibraryPanel())
                {
                    // A group added to the store's file after the panel has loaded; under the stand-ins the store's
                    // groups path names the document's root element.
                    string groupId = Guid.NewGuid().ToString("N");
                    File.WriteAllText(file, "<" + store.GroupsXPath + "><group " + StoreName("IdAttribute") + "=\"" + groupId + "\" " + StoreName("NameAttribute") + "=\"group\" /></" + store.GroupsXPath + ">");

                    panel.ReloadLibData(SyvoMex.LibType.Lib_GroupAnimLib);

                    Assert.Contains(Field<Control>(panel, "animationPanel").Controls.Cast<Control>(), c => c.Tag as string == groupId);
                }
            }
            finally
            {
                store.FilePath = oldPath;
                store.InvalidateSection(Office.ShapeXml.Base.AnimationStoreBase.StoreSection.All);
                using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("s111520"))
                {
                    if (names == null)
                        key.DeleteValue("s111618", false);
                    else
                        key.SetValue("s111618", names);
                }
                File.Delete(file);
            }
        }

        static string StoreName(string field)
        {
            return (string)typeof(Office.ShapeXml.Base.AnimationStoreBase).GetField(field, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        }

        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }
    }
}
