using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Extensibility;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointStandIn;
using Xunit;
using Application = System.Windows.Forms.Application;

namespace Tests
{
    // The jobs of part D1, run through their ribbon callbacks on SyvoMex.TaldeMex, on the PowerPoint stand-in.
    public class D1Tests
    {
        [Fact]
        public void AboutShowsTheInstalledVersion()
        {
            Run(addIn =>
            {
                addIn.OnAbout(null);
                var form = Open<AboutDialogs.AboutForm>();
                var manifest = UpdateService.UpdateManager.GetInstance().GetManifest();
                string text = Field<Label>(form, "versionInfoLabel").Text;
                Assert.StartsWith(UpdateService.UpdateManager.GetInstance().GetManifestVersion() + "：", text);
                Assert.EndsWith("  " + manifest.displayName, text);
            });
        }

        [Fact]
        public void PathEditorListsNoPathWhenNoShapeHasAMotionPath()
        {
            Run(addIn =>
            {
                addIn.OnPathEditor(null);
                var form = Open<AnimationPathEditor.PathEditorForm>();
                Assert.Empty(Field<ListBox>(form, "shapesList").Items);
                Assert.Equal("", Field<RichTextBox>(form, "richTextPath").Text);
            });
        }

        [Fact]
        public void ReplacingAShapeInATaggedGroupKeepsTheGroupTags()
        {
            Run(addIn =>
            {
                Shapes shapes = addIn.Application.ActivePresentation.Slides[1].Shapes;
                shapes.AddShape(MsoAutoShapeType.msoShapeOval, 350, 120, 120, 120);
                Shape group = shapes.Range(new[] { 1, 2 }).Group();
                group.Tags.Add("KIND", "card");
                Shape replacement = shapes.AddShape(MsoAutoShapeType.msoShapeOval, 0, 0, 50, 50);

                Shape newGroup = ShapeArrangement.ShapeArranger.GetInstance().ReplaceShape(group.GroupItems[1], replacement);

                Assert.Equal("card", newGroup.Tags["KIND"]);
            });
        }

        [Fact]
        public void CloudSettingsReadBackAPicturePathWithACommaInIt()
        {
            var config = new WordCloudRequests.OverlayConfig { Title = "D:\\a,b.png" };
            var read = new WordCloudRequests.OverlayConfig();
            read.ParseConfigString(config.ToConfigString());
            Assert.Equal(config.Title, read.Title);
            var settings = new PresentationSettings.ShapeSettings();
            settings.Deserialize("True,D:\\a&#44;b.png,,200,10,10,0.9,1,0,100,100,200,1,0,360,30,,");
            Assert.Equal(config.Title, settings.Title);
        }

        [Fact]
        public void WidthLockButtonClearsTheWidthLimitBesideAHeightLimit()
        {
            Run(addIn =>
            {
                Shape shape = addIn.Application.ActivePresentation.Slides[1].Shapes[1];
                shape.Select();
                var limits = new ShapeSizing.ShapeDimensions(shape);
                limits.SetFixedWidth();
                limits.SetFixedHeight();
                shape.Tags.Add(Resources3.StringTable.GetString2(255712), Resources3.StringTable.GetString2(57888));
                var dropDown = new ShapeAlignment3.ShapeAlignDropDown();
                dropDown.OnBeforeDropDown();

                try
                {
                    dropDown.GetType().GetMethod("emToggleBtnStyle1CheckedChanged", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dropDown, new[] { Field<object>(dropDown, "emToggleBtnStyle1"), EventArgs.Empty });
                }
                finally
                {
                    // The button restarts the selection tracker, which polls (and pumps messages on its own thread)
                    // until the session ends; the test's session ends here, so that no other test runs beside it.
                    typeof(PptSmartLayout.SmartShapeTracker).GetField("isRunning", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(PptSmartLayout.SmartShapeTracker.GetInstance(), false);
                }

                Assert.Equal(new[] { false, true }, new[] { limits.HasFixedWidth(), limits.HasFixedHeight() });
            });
        }

        static void Run(Action<SyvoMex.TaldeMex> job)
        {
            var app = PowerPointApplication.Start();
            Presentation presentation = app.Presentations.Add(MsoTriState.msoTrue);
            Slide slide = presentation.Slides.Add(1, PpSlideLayout.ppLayoutBlank);
            slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 100, 100, 200, 100);
            var addIn = new SyvoMex.TaldeMex();
            Array custom = new object[0];
            // Connected without the start-up work, whose background thread can show a message box (off the UI thread).
            addIn.OnConnection(app, ext_ConnectMode.ext_cm_Startup, null, ref custom);
            try
            {
                job(addIn);
            }
            finally
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    form.Hide();
                addIn.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
            }
        }

        static T Open<T>() where T : Form
        {
            Application.DoEvents();
            return Application.OpenForms.OfType<T>().Single(f => f.Visible);
        }

        static T Field<T>(object owner, string name) where T : class
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }
    }
}
