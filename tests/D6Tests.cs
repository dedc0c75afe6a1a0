using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Extensibility;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Win32;
using PowerPointStandIn;
using Xunit;

namespace Tests
{
    // Part D6's jobs, run through the add-in's ribbon callbacks on the PowerPoint stand-in.
    [Collection("D6")]
    public class D6Tests : IDisposable
    {
        readonly Microsoft.Office.Interop.PowerPoint.Application app;
        readonly Presentation presentation;
        readonly Shape first, second;
        readonly SyvoMex.TaldeMex addIn = new SyvoMex.TaldeMex();
        readonly Timer closer = new Timer { Interval = 200 };
        Array custom = new object[0];

        public D6Tests()
        {
            app = PowerPointApplication.Start();
            presentation = app.Presentations.Add(MsoTriState.msoTrue);
            Slide slide = presentation.Slides.Add(1, PpSlideLayout.ppLayoutBlank);
            first = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 10, 20, 100, 50);
            second = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeOval, 200, 20, 80, 80);
            first.Select(MsoTriState.msoTrue);
            second.Select(MsoTriState.msoFalse);
            addIn.OnConnection(app, ext_ConnectMode.ext_cm_Startup, null, ref custom);
            // Closes the (modal) message boxes, as the user would.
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
            {
                form.Dispose();
            }
            addIn.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
        }

        T Run<T>(string callback) where T : Form
        {
            addIn.GetType().GetMethod(callback).Invoke(addIn, new object[] { null });
            return System.Windows.Forms.Application.OpenForms.OfType<T>().Last();
        }

        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        [Theory]
        [InlineData("btnNumberShapes", "ShapeNumbering.NumberForm")]
        [InlineData("btnSmartLayoutEditor", "SmartLayoutEditor.SmartLayoutForm")]
        [InlineData("btnStatusPanel", "StatusPanel.StatusForm")]
        [InlineData("btnThemeColor", "ThemeColorTool.ThemeColorForm")]
        [InlineData("btnUpdateNotice", "UpdateDialogs.UpdateNoticeForm")]
        [InlineData("btnRibbonDesigner", "System.Windows.Forms.Form Ribbon")]
        [InlineData("btnTranslator", "SlideTranslator.TranslatorForm")]
        public void HostButtonOpensItsWindow(string button, string window)
        {
            TextWriter console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                Assert.Equal(0, ExampleHost.Program.Main(new[] { button, "1" }));
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.Contains("done: " + button, output.ToString());
            Assert.Contains("form: " + window, output.ToString());
        }

        [Fact]
        public void NumberingSettingsAreSavedByOk()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey("s102326"))
            {
                foreach (var value in new[] { "s102462", "s102492", "s102604" })
                {
                    key.SetValue(value, "0");
                }
                key.SetValue("s102530", "");
                key.SetValue("s102560", "True");
            }
            ShapeNumbering.NumberForm form = Run<ShapeNumbering.NumberForm>("OnNumberShapes");
            Field<ComboBox>(form, "levelComboBox").SelectedIndex = 2;
            Field<ComboBox>(form, "limitComboBox").SelectedIndex = 5;
            Field<RadioButton>(form, "enabledRadioButton").Checked = false;

            Field<IButtonControl>(form, "okButton").PerformClick();

            using (RegistryKey key = Registry.CurrentUser.OpenSubKey("s102326"))
            {
                Assert.Equal("2", key.GetValue("s102462"));
                Assert.Equal("5", key.GetValue("s102604"));
                Assert.Equal("False", key.GetValue("s102560"));
            }
        }

        [Fact]
        public void TracingWithNoShapeSelectedOpensAndMakesNoShapes()
        {
            app.ActiveWindow.Selection.Unselect();
            var form = Run<ImageTracing.TraceForm>("OnTraceImage");

            Field<IButtonControl>(form, "createButton").PerformClick();

            Assert.Equal(2, presentation.Slides[1].Shapes.Count);
        }

        [Fact]
        public void SlideShowEndsWithATimingReportSlide()
        {
            new SlideTimingExport.SlideTimingRecorder().Start();
            OfficeObject host = PowerPointApplication.Of(app);
            host.Raise("SlideShowBegin", new object[] { null });
            host.Raise("SlideShowNextClick", null, null);
            host.Raise("SlideShowNextBuild", new object[] { null });
            host.Raise("SlideShowNextClick", null, null);
            host.Raise("SlideShowEnd", presentation);

            Assert.Equal(2, presentation.Slides.Count);
            string report = presentation.Slides[2].Shapes[1].TextFrame.TextRange.Text;
            Assert.Contains("Type_Start", report);
            Assert.Contains("Type_NextBuild", report);
            Assert.Contains("Type_End", report);

            // The recorder has let go of the show: a second show adds no report.
            host.Raise("SlideShowBegin", new object[] { null });
            host.Raise("SlideShowEnd", presentation);
            Assert.Equal(2, presentation.Slides.Count);
        }

        [Fact]
        public void TimingReportCountsTheBuildsAfterTheLastClick()
        {
            new SlideTimingExport.SlideTimingRecorder().Start();
            OfficeObject host = PowerPointApplication.Of(app);
            host.Raise("SlideShowBegin", new object[] { null });
            host.Raise("SlideShowNextClick", null, null);
            host.Raise("SlideShowNextBuild", new object[] { null });
            host.Raise("SlideShowEnd", presentation);

            // One group of one build (the summary's texts are hidden strings), not the no-groups line.
            string report = presentation.Slides[2].Shapes[1].TextFrame.TextRange.Text;
            Assert.Contains("s82556" + "1" + "s82574", report);
            Assert.DoesNotContain("s82670", report);
        }
    }
}
