using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Extensibility;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointStandIn;
using Xunit;

namespace Tests
{
    // Mends of part F1 (frame steps and path import), run on SyvoMex.TaldeMex connected to the PowerPoint stand-in.
    public class F1Tests : IDisposable
    {
        readonly SyvoMex.TaldeMex addIn = new SyvoMex.TaldeMex();
        readonly Slide slide;
        Array custom = new object[0];

        public F1Tests()
        {
            Microsoft.Office.Interop.PowerPoint.Application app = PowerPointApplication.Start();
            Presentation presentation = app.Presentations.Add(MsoTriState.msoTrue);
            slide = presentation.Slides.Add(1, PpSlideLayout.ppLayoutBlank);
            addIn.OnConnection(app, ext_ConnectMode.ext_cm_Startup, null, ref custom);
        }

        public void Dispose()
        {
            addIn.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
        }

        [Fact]
        public void FrameStepAnimatesAFillThatIsHidden()
        {
            Shape shape = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 100, 100, 200, 100);
            var builder = new SlideFrameAnimation.FrameAnimationBuilder(shape, false);
            shape.Fill.Visible = MsoTriState.msoFalse;
            builder.TryAddFrame(1f);

            AnimationBehavior fill = StepBehavior(builder, MsoAnimProperty.msoAnimShapeFillOn);

            Assert.NotNull(fill);
            Assert.Equal(new object[] { 1, 0 }, Values(fill));
        }

        [Fact]
        public void FrameStepFadesFromThePreviousTransparency()
        {
            Shape shape = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 100, 100, 200, 100);
            var builder = new SlideFrameAnimation.FrameAnimationBuilder(shape, false);
            shape.Fill.Transparency = 0.5f;
            builder.TryAddFrame(1f);

            AnimationBehavior opacity = StepBehavior(builder, MsoAnimProperty.msoAnimOpacity);

            Assert.Equal(new object[] { 1f, 0.5f }, Values(opacity));
        }

        [Fact]
        public void PathImportPlacesRelativeMovesFromTheCurrentPoint()
        {
            // A move after Z starts from the closed subpath's start, one after an open subpath from its end.
            List<Shape> shapes = Import("<path d=\"M10 10h10v10Z m50 50h10 m10 10h10\" />");

            Assert.Single(shapes);
            Assert.Equal(10, shapes[0].Left);
            Assert.Equal(80, shapes[0].Width);
            Assert.Equal(60, shapes[0].Height);
        }

        [Fact]
        public void PathImportKeepsTheSubpathsInTheirGroup()
        {
            List<Shape> shapes = Import("<path d=\"M10 10h10v10Z M50 50h10v10Z\" />");

            Assert.Single(shapes);
            Assert.Equal(2, shapes[0].GroupItems.Count);
        }

        static AnimationBehavior StepBehavior(SlideFrameAnimation.FrameAnimationBuilder builder, MsoAnimProperty property)
        {
            Effect step = builder.BuildEffects(false).Single();
            return step.Behaviors.Cast<AnimationBehavior>().FirstOrDefault(b => b.Type == MsoAnimType.msoAnimTypeProperty && b.PropertyEffect.Property == property);
        }

        static object[] Values(AnimationBehavior behavior)
        {
            return behavior.PropertyEffect.Points.Cast<AnimationPoint>().Select(p => p.Value).ToArray();
        }

        List<Shape> Import(string element)
        {
            string file = Path.GetTempFileName();
            // In a group, where a default colour that the stand-ins cannot give is passed over.
            File.WriteAllText(file, "<svg><group_of_blue>" + element + "</group_of_blue></svg>");
            try
            {
                return SlideShapeImport.SlideXmlImporter.LoadSlideShapes(slide, file);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
