using System;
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
    // Jobs mended on issue 45, run on SyvoMex.TaldeMex on the PowerPoint stand-in.
    public class F5Tests : IDisposable
    {
        readonly SyvoMex.TaldeMex addIn = new SyvoMex.TaldeMex();
        readonly Microsoft.Office.Interop.PowerPoint.Application app;
        readonly Presentation presentation;
        readonly Slide slide;
        readonly Timer closer = new Timer { Interval = 200 };
        Array custom = new object[0];

        public F5Tests()
        {
            app = PowerPointApplication.Start();
            presentation = app.Presentations.Add(MsoTriState.msoTrue);
            slide = presentation.Slides.Add(1, PpSlideLayout.ppLayoutBlank);
            addIn.OnConnection(app, ext_ConnectMode.ext_cm_Startup, null, ref custom);
            // Closes the message boxes (they are modal), as the user would.
            closer.Tick += (sender, e) =>
            {
                foreach (Form box in System.Windows.Forms.Application.OpenForms.OfType<Dialogs3.MessageDisplay>().Where(f => f.Visible).ToList())
                    box.Close();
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
        public void FontReplaceWithNoShapeSelectedReplacesTheFontOnTheCurrentSlide()
        {
            Shape box = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 100, 100, 200, 50);
            box.TextFrame2.TextRange.Text = "text";
            // The stand-in keeps a font on the range it is set on: the run, as the replacement reads it.
            TextRange2 run = box.TextFrame2.TextRange.get_Runs(1, -1);
            run.Font.Name = "Arial";
            // Nothing is selected: the selected-shape scope searches the current slide.
            var form = new FontReplacer.FontReplaceForm("");
            form.Show();
            Field<RadioButton>(form, "animSizeRadio").Checked = true;
            ComboBox fonts = Field<ComboBox>(form, "fontFamily");
            string other = fonts.Items.Cast<string>().First(f => f != "Arial");
            Field<ComboBox>(form, "comboBox4").SelectedItem = "Arial";
            fonts.SelectedItem = other;

            Click(form, "quickButton1");

            Assert.Equal(other, run.Font.Name);
        }

        [Fact]
        public void ImportingAFileTheUserHasOpenKeepsItOpen()
        {
            // The file is open with an edit not saved; then the user goes on in a new presentation and imports it.
            Presentation open = app.Presentations.Open("/tmp/f5-open.pptx");
            open.Slides.Add(1, PpSlideLayout.ppLayoutBlank);
            app.Presentations.Add(MsoTriState.msoTrue).Slides.Add(1, PpSlideLayout.ppLayoutBlank);
            OfficeObject.ModelOf<OfficeObject>(app.FileDialog).Set("Item|" + MsoFileDialogType.msoFileDialogFilePicker, OfficeObject.Create<Microsoft.Office.Core.FileDialog>(new PickedFile(open.FullName)));

            FormatCopying.SlideTools3.MergePresentations(true);

            Assert.Contains(app.Presentations.Cast<Presentation>(), p => p.FullName == open.FullName);
        }

        [Fact]
        public void GradientScatterReachesTheLeftAndTopOfTheStoredBounds()
        {
            // The window is made once a session and the clean-up disposes it: this test opens a new one and puts the
            // session's back.
            FieldInfo shared = typeof(Office.TextStyling.FontAccessor).GetField("SharedInstance", BindingFlags.Static | BindingFlags.NonPublic);
            object sessions = shared.GetValue(null);
            shared.SetValue(null, Activator.CreateInstance(typeof(Office.TextStyling.FontAccessor), true));
            try
            {
                // The first shape stored lies right and below the second, whose left and top bound the region.
                Shape right = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 300, 300, 100, 100);
                Shape left = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 0, 0, 100, 100);
                right.Select(MsoTriState.msoTrue);
                left.Select(MsoTriState.msoFalse);
                var form = Open<Office.TextStyling.FontAccessor>("OnFontAccessor");
                form.GetType().GetMethod("afterActivated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
                Field<StyledTabControls.StyledTabControl>(form, "mainTabControl").SelectTabByIndex(2);
                Field<RadioButton>(form, "radioTransparencyGradient").Checked = true;
                float leastLeft = float.MaxValue, leastTop = float.MaxValue;

                // Each scatter is random; over many, a shape lands left of 99 and one above 99 (within the second
                // shape's span) in all but about one run in ten million.
                for (int i = 0; i < 30; i++)
                {
                    Click(form, "distributionSelector");
                    leastLeft = Math.Min(leastLeft, Math.Min(right.Left, left.Left));
                    leastTop = Math.Min(leastTop, Math.Min(right.Top, left.Top));
                }

                Assert.InRange(leastLeft, 0f, 99f);
                Assert.InRange(leastTop, 0f, 99f);
            }
            finally
            {
                shared.SetValue(null, sessions);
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

        // The file picker as the user leaves it: one file picked and confirmed.
        public class PickedFile : OfficeObject
        {
            readonly string path;

            public PickedFile(string path)
            {
                this.path = path;
            }

            public int Show()
            {
                return -1;
            }

            public FileDialogSelectedItems SelectedItems
            {
                get { return Create<FileDialogSelectedItems>(new PickedFiles(path)); }
            }
        }

        public class PickedFiles : OfficeObject
        {
            readonly string path;

            public PickedFiles(string path)
            {
                this.path = path;
            }

            public int Count
            {
                get { return 1; }
            }

            public string Item(int Index)
            {
                return path;
            }
        }
    }
}
