using System;
using System.Collections.Generic;
using System.Drawing;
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
    // Mends of part F3, run on SyvoMex.TaldeMex connected to the PowerPoint stand-in.
    public class F3Tests : IDisposable
    {
        readonly SyvoMex.TaldeMex addIn = new SyvoMex.TaldeMex();
        readonly Slide slide;
        readonly Timer closer = new Timer { Interval = 200 };
        Array custom = new object[0];
        int messages;

        public F3Tests()
        {
            Microsoft.Office.Interop.PowerPoint.Application app = PowerPointApplication.Start();
            Presentation presentation = app.Presentations.Add(MsoTriState.msoTrue);
            slide = presentation.Slides.Add(1, PpSlideLayout.ppLayoutBlank);
            addIn.OnConnection(app, ext_ConnectMode.ext_cm_Startup, null, ref custom);
            // Closes the message boxes (they are modal), as the user would.
            closer.Tick += (sender, e) =>
            {
                foreach (Form box in System.Windows.Forms.Application.OpenForms.OfType<Dialogs3.MessageDisplay>().Where(f => f.Visible).ToList())
                {
                    box.Close();
                    messages++;
                }
            };
            closer.Start();
        }

        public void Dispose()
        {
            closer.Dispose();
            foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => !FloatBoxSetting.StaysOpen(f)).ToList())
                form.Dispose();
            addIn.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
        }

        [Fact]
        public void MotionPathSplitTellsTheUserWhenAddingTheEffectsFails()
        {
            var form = Open<PptAnimationTools2.AnimationEditorForm>("OnMotionPathEditor");
            // A path of three segments whose effect can no longer be read, so building the new effects fails.
            var path = new MotionPathEditing.MotionPathEditor((string)null);
            for (int i = 0; i < 3; i++)
                path.GetElements().Add(new Sketching.StrokeRecorder(MotionPathEditing.MotionPathEditor.PathCommand.LineTo, new List<PointF> { new PointF(i, i) }));
            Field<Control>(form, "AniParams").Tag = path;
            int before = messages;

            Click(form, "m_btnOK");
            System.Windows.Forms.Application.DoEvents();

            Assert.Equal(before + 1, messages);
        }

        [Fact]
        public void RingRebuildReportsAFailedInteropCall()
        {
            Shape group = OfficeObject.Create<Shape>(new LostShape());
            OfficeObject.ModelOf<OfficeObject>(group).Set("Type", MsoShapeType.msoGroup);
            var entry = new SlideAnimation.SlideAnimator.ShapeEntry(group, new SlideAnimation.SlideAnimator.GroupedShape());

            SyvoMex.HRESULT result = SlideAnimation.SlideAnimator.GetInstance().ArrangeGroupedShapes(new SlideAnimation.SlideAnimator.SlideContext(), entry, 3);

            Assert.Equal(SyvoMex.HRESULT.S_FAILED, result);
        }

        // A shape whose size PowerPoint can no longer give.
        public class LostShape : OfficeObject
        {
            public float Width
            {
                get { throw new System.Runtime.InteropServices.COMException("The object does not exist."); }
            }
        }

        [Fact]
        public void SlideExportTellsTheUserWhenTheArchiveCannotBeWritten()
        {
            string file = Path.Combine(Path.GetTempPath(), "f3-missing-" + Guid.NewGuid().ToString("N"), "slide.pa");

            SlideAnimation.SlideAnimator.GetInstance().ExportSlide(slide, file, true);
            System.Windows.Forms.Application.DoEvents();

            Assert.False(File.Exists(file));
            Assert.Equal(1, messages);
        }

        [Fact]
        public void NumberSplitKeepsTheTextAroundEachOfTwoNumbers()
        {
            Shape text = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 100, 100, 300, 40);
            text.TextFrame.TextRange.Text = "from 3 to 5 days";

            PowerPointAnimation2.SlideAnimator.SplitNumberedText(SlideAnimation.SlideAnimator.AnimationDirection.Direction_Incrase, text, text.TextFrame.TextRange);

            var texts = slide.Shapes.Cast<Shape>().Select(s => s.TextFrame2.TextRange.Text).ToList();
            Assert.Contains("from ", texts);
            Assert.Contains(" to ", texts);
            Assert.Contains(" days", texts);
        }

        [Fact]
        public void EmbeddedPathWritesItsCoordinatesWithADecimalPointUnderACommaLocale()
        {
            Services2.ShapeLibrary library = Services2.ShapeLibrary.GetInstance();
            string entryName = library.DataShapePath;
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            library.DataShapePath = "f3-shape.xml";
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                // The drawing of a shape as PowerPoint copies it: one line to (100.5, 50.25) points, in EMUs.
                string xml = "<a><b><c><d><s88692><s75106><s75146 s75160='1' s75168='1' /></s75106><s75122><s75176>"
                    + "<path s75198='1' s53528='1'><s75224><pt s75286='1276350' s75292='638175' /></s75224></path>"
                    + "</s75176></s75122></s88692></d></c></b></a>";
                var zip = new MemoryStream();
                using (var package = new Ionic.Zip.ZipFile())
                {
                    package.AddEntry("f3-shape.xml", xml);
                    package.Save(zip);
                }
                Shape shape = OfficeObject.Create<Shape>(new ClipboardShape(zip.ToArray()));
                string path;

                SyvoMex.HRESULT result = SlideAnimation.SlideAnimator.GetInstance().ReadEmbeddedPath(ref shape, out path, false, false, 0f);

                Assert.Equal(SyvoMex.HRESULT.S_OK, result);
                Assert.Contains("100.5", path);
                Assert.Contains("50.25", path);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                library.DataShapePath = entryName;
            }
        }

        // A shape whose copy puts its drawing on the clipboard, as PowerPoint does.
        public class ClipboardShape : OfficeObject
        {
            readonly byte[] drawing;

            public ClipboardShape(byte[] drawing)
            {
                this.drawing = drawing;
            }

            public void Copy()
            {
                var data = new DataObject();
                data.SetData("s62772", new MemoryStream(drawing));
                Clipboard.SetDataObject(data);
            }
        }

        T Open<T>(string callback) where T : Form
        {
            addIn.GetType().GetMethod(callback).Invoke(addIn, new object[] { null });
            return System.Windows.Forms.Application.OpenForms.OfType<T>().Last();
        }

        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        static void Click(object form, string button)
        {
            object control = Field<object>(form, button);
            if (control is IButtonControl)
                ((IButtonControl)control).PerformClick();
            else
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }
    }
}
