using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Extensibility;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointStandIn;
using ShapeLibraryForms;
using Xunit;

namespace Tests
{
    // The shape library pane, shown from its ribbon callbacks on SyvoMex.TaldeMex on the PowerPoint stand-in, with no
    // library store set up: its tabs load their libraries, and adding to a library that has no group warns.
    public class LibraryPaneTests : IDisposable
    {
        readonly SyvoMex.TaldeMex addIn = new SyvoMex.TaldeMex();
        Array custom = new object[0];
        readonly Timer closer = new Timer { Interval = 300 };
        readonly List<string> messages = new List<string>();
        // What to do with a window of the job when it opens, as the user would; others are closed.
        Action<Form> answer;

        public LibraryPaneTests()
        {
            Microsoft.Office.Interop.PowerPoint.Application app = PowerPointApplication.Start();
            app.Presentations.Add(MsoTriState.msoTrue).Slides.Add(1, PpSlideLayout.ppLayoutBlank);
            addIn.OnConnection(app, ext_ConnectMode.ext_cm_Startup, null, ref custom);
            closer.Tick += (sender, e) =>
            {
                foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.Visible && (f.Modal || f is Dialogs3.MessageDisplay)).ToList())
                {
                    if (form is Dialogs3.MessageDisplay)
                        messages.Add(form.Text);
                    else if (answer != null)
                    {
                        Action<Form> once = answer;
                        answer = null;
                        // Outside the tick: a window the answer opens needs the timer's next ticks.
                        form.BeginInvoke((Action)(() => once(form)));
                        continue;
                    }
                    form.Close();
                }
            };
            closer.Start();
        }

        public void Dispose()
        {
            closer.Dispose();
            addIn.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
        }

        ShapeLibraryControl Pane()
        {
            return (ShapeLibraryControl)addIn.GetActivePane(typeof(ShapeLibraryControl)).Control;
        }

        static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(name);
        }

        static void Click(object owner, string button)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Field<Control>(owner, button), new object[] { EventArgs.Empty });
        }

        [Fact]
        public void ShapeLibraryShowsItsPaneAndEachTabLoadsItsLibrary()
        {
            addIn.OnShapeLibrary(null);
            // The tab strip paints (under Mono its size change repaints at once).
            System.Windows.Forms.Application.DoEvents();
            TabControl tabs = Field<TabControl>(Pane(), "libraryTabControl");
            tabs.SelectedTab = Field<TabPage>(Pane(), "linkLibTabPage");

            Assert.True(addIn.GetActivePane(typeof(ShapeLibraryControl)).Visible);
            var loaded = Field<Dictionary<SyvoMex.LibType, bool>>(Pane(), "libEnabled");
            Assert.True(loaded[SyvoMex.LibType.Lib_DocLib]);
            Assert.True(loaded[SyvoMex.LibType.Lib_LinkLib]);
        }

        [Fact]
        public void AddingTheDocumentToALibraryWithoutGroupsWarnsAndAddsNothing()
        {
            string opened = null;
            answer = dialog =>
            {
                opened = dialog.GetType().FullName;
                Click(dialog, "okButton");
                dialog.Close();
            };

            addIn.OnAddToShapeLibrary(null);

            Assert.Equal("LibraryExport.Forms.LibraryInsertDialog", opened);
            Assert.Single(messages);
            Assert.Equal(0, Settings3.CacheSettings.GetInstance().GetShapeCount());
        }

        [Fact]
        public void AddingALinkToALibraryWithoutGroupsWarnsAndAddsNothing()
        {
            addIn.OnShapeLibrary(null);
            Pane().ShowLibrary(LibraryUi.LibraryGroupId.LINK_SHAPE_LIB);
            string opened = null;
            answer = dialog =>
            {
                opened = dialog.GetType().FullName;
                Field<Control>(dialog, "txt_Link").Text = "http://example.com/";
                Click(dialog, "NextButton");
                dialog.Close();
            };

            addIn.OnAddToShapeLibrary(null);

            Assert.Equal("LibraryLinkDialogs.LibraryItemDialog", opened);
            Assert.Single(messages);
            Assert.Equal(0, PageStore.ResourceCatalog.GetInstance().GetShapeCount());
        }

        [Fact]
        public void ThePickerOfTheShapeLibraryListsItsGroups()
        {
            using (var picker = new LibraryDialogs.LibraryPickerForm())
                Assert.Equal(Services2.ShapeLibrary.GetInstance().GetGroupCount(), Field<ComboBox>(picker, "subShapeComboBox").Items.Count);
        }
    }
}
