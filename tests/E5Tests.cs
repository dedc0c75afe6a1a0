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
    // Jobs mended on issue 43, run through their ribbon callbacks on SyvoMex.TaldeMex on the PowerPoint stand-in.
    public class E5Tests : IDisposable
    {
        readonly SyvoMex.TaldeMex addIn = new SyvoMex.TaldeMex();
        readonly Slide slide;
        readonly Timer closer = new Timer { Interval = 200 };
        Array custom = new object[0];
        int messages;

        public E5Tests()
        {
            Microsoft.Office.Interop.PowerPoint.Application app = PowerPointApplication.Start();
            Presentation presentation = app.Presentations.Add(MsoTriState.msoTrue);
            slide = presentation.Slides.Add(1, PpSlideLayout.ppLayoutBlank);
            addIn.OnConnection(app, ext_ConnectMode.ext_cm_Startup, null, ref custom);
            // Closes the modal boxes and dialogs, as the user would.
            closer.Tick += (sender, e) =>
            {
                foreach (Form box in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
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
        public void ShapeExportGoesOnWhenTheSizeIsNoWholeNumber()
        {
            slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 100, 100, 200, 100);
            var form = Open<PowerPointTools3.SlideColorizerForm>("OnSlideColorizer");
            Field<TabControl>(form, "TimelineView").SelectedTab = Field<TabPage>(form, "ShadowTab");
            Field<TextBox>(form, "ShadowAngleTextBox").Text = "1.5,2";

            Click(form, "ShadowBlurButton");

            // The export asks for its folder (the dialog is closed, as by the user).
            Assert.Equal(1, messages);
        }

        [Fact]
        public void WordBatchNumberingStopsWhenTheFolderPickIsCancelled()
        {
            string missing = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N")), empty = missing + "e";
            System.IO.Directory.CreateDirectory(empty);
            try
            {
                var form = Open<WordNumbering.BatchNumberingForm>("OnWordBatchNumbering");
                Control folder = Field<Control>(form, "folderTextBox");
                folder.Text = missing;
                // Ends a loop of warnings: after a few, the box is given an (empty) folder that exists.
                closer.Tick += (sender, e) =>
                {
                    if (messages >= 6 && folder.Text == missing)
                        folder.Text = empty;
                };

                Click(form, "batchButton");

                // The warning and the cancelled folder pick, once each.
                Assert.Equal(2, messages);
            }
            finally
            {
                System.IO.Directory.Delete(empty, true);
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
