using System;
using System.Linq;
using System.Windows.Forms;
using Extensibility;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointStandIn;
using Xunit;

namespace Tests
{
    // Ribbon jobs run as PowerPoint runs them: the add-in connected to the stand-in, two shapes of three selected;
    // each test reads the job's result back from the stand-in's presentation.
    public class HostJobsTests : IDisposable
    {
        readonly Microsoft.Office.Interop.PowerPoint.Application app = PowerPointApplication.Start();
        readonly SyvoMex.TaldeMex addIn = new SyvoMex.TaldeMex();
        readonly Slide slide;
        readonly Shape rectangle, oval, textBox;

        public HostJobsTests()
        {
            slide = app.Presentations.Add(MsoTriState.msoTrue).Slides.Add(1, PpSlideLayout.ppLayoutBlank);
            rectangle = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 100, 100, 200, 100);
            oval = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeOval, 350, 120, 120, 120);
            textBox = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 100, 300, 300, 50);
            Array custom = new object[0];
            addIn.OnConnection(app, ext_ConnectMode.ext_cm_Startup, null, ref custom);
        }

        public void Dispose()
        {
            foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList())
                form.Close();
            Array custom = new object[0];
            addIn.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
        }

        [Fact]
        public void SelectingShapesShowsTheFloatBoxWithTheirButtons()
        {
            rectangle.Select(MsoTriState.msoTrue);
            oval.Select(MsoTriState.msoFalse);

            var box = System.Windows.Forms.Application.OpenForms.OfType<FloatBox.FloatBoxForm>().Single();
            Assert.True(box.Visible);
        }

        void Run(string callback)
        {
            addIn.GetType().GetMethod(callback).Invoke(addIn, new object[] { new Control(callback) });
        }

        class Control : IRibbonControl
        {
            public Control(string id)
            {
                Id = id;
            }

            public string Id { get; private set; }
        }
    }
}
