using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Extensibility;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointStandIn;
using ShapeAlignment2;
using Xunit;

namespace Tests
{
    // The reference tool (take a reference, apply it) of SyvoMex.TaldeMex on the PowerPoint stand-in.
    public class E2Tests : IDisposable
    {
        readonly SyvoMex.TaldeMex addIn = new SyvoMex.TaldeMex();
        readonly Slide slide;
        readonly Shape rectangle, oval;
        readonly ShapeAligner aligner = ShapeAligner.GetInstance();
        readonly ShapeAligner.RulerTarget scope;
        readonly ShapeAligner.SizeMode2 sizeOption;
        readonly ShapeAligner.PositionMode positionOption;
        readonly bool applyContent;
        readonly object names;
        Array custom = new object[0];

        public E2Tests()
        {
            // The shape-name dictionary is read from a file named under a hidden registry value: give it one.
            string dictionary = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "e2-names.xml");
            System.IO.File.WriteAllText(dictionary, "<d><a/><b/></d>");
            using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("s111520"))
            {
                names = key.GetValue("s111618");
                key.SetValue("s111618", dictionary);
            }
            Microsoft.Office.Interop.PowerPoint.Application app = PowerPointApplication.Start();
            Presentation presentation = app.Presentations.Add(MsoTriState.msoTrue);
            slide = presentation.Slides.Add(1, PpSlideLayout.ppLayoutBlank);
            rectangle = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 100, 100, 200, 100);
            oval = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeOval, 350, 120, 120, 120);
            addIn.OnConnection(app, ext_ConnectMode.ext_cm_Startup, null, ref custom);
            // The aligner's options are kept in memory only; they are put back when the test ends.
            scope = aligner.Scope;
            sizeOption = aligner.SizeOption;
            positionOption = aligner.PositionOption;
            applyContent = aligner.ApplyContent;
        }

        public void Dispose()
        {
            aligner.Scope = scope;
            aligner.SizeOption = sizeOption;
            aligner.PositionOption = positionOption;
            aligner.ApplyContent = applyContent;
            using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("s111520"))
            {
                if (names == null)
                    key.DeleteValue("s111618", false);
                else
                    key.SetValue("s111618", names);
            }
            foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => !FloatBoxSetting.StaysOpen(f)).ToList())
                form.Dispose();
            addIn.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
        }

        // Taking the reference is called as the ribbon's OnSetShapeRule calls it after tagging the names: the
        // stand-in's hidden strings make the name translator fail on any name that is not empty, and tagging
        // would rename an empty one.
        [Fact]
        public void ReferenceByNameGivesSameNamedShapesOneTemplateEach()
        {
            rectangle.Name = "";
            oval.Name = "";
            ShapeArrangement.ShapeArranger.GetInstance().ArrangeShapes(new List<Shape> { rectangle, oval }, false);
            Shape first = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 10, 400, 50, 50);
            Shape second = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 80, 400, 50, 50);
            first.Name = "";
            second.Name = "";
            aligner.Scope = ShapeAligner.RulerTarget.Ruler_Postion;
            aligner.PositionOption = ShapeAligner.PositionMode.Position_TopLeftX | ShapeAligner.PositionMode.Position_TopLeftY;
            aligner.ApplyContent = false;

            bool applied = ShapeArrangement.ShapeArranger.GetInstance().TryArrangeShapes(new List<Shape> { first, second }, false, true);

            Assert.True(applied);
            Assert.Equal(new[] { 100f, 350f }, new[] { first.Left, second.Left });
        }

        [Fact]
        public void ReferenceGroupGivesEachChildItsOwnFont()
        {
            Shape template = Group("Arial", "Courier New");
            Shape target = Group(null, null);
            template.Name = "";
            ShapeArrangement.ShapeArranger.GetInstance().ArrangeShapes(new List<Shape> { template }, false);
            aligner.ApplyContent = true;
            target.Select(MsoTriState.msoTrue);

            Run("OnMeasureShpeByRule");

            Assert.Equal(new[] { "Arial", "Courier New" }, target.GroupItems.Cast<Shape>().Select(s => s.TextFrame2.TextRange.Font.NameAscii));
        }

        // A group of two text boxes with text, in the given fonts (null: none set).
        Shape Group(string firstFont, string secondFont)
        {
            var boxes = new List<Shape>();
            foreach (string font in new[] { firstFont, secondFont })
            {
                Shape box = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 100, 300 + 60 * boxes.Count, 200, 50);
                box.TextFrame2.TextRange.Text = "text";
                if (font != null)
                    box.TextFrame2.TextRange.Font.NameAscii = font;
                boxes.Add(box);
            }
            return slide.Shapes.Range(boxes.Select(b => b.Name).ToArray()).Group();
        }

        void Run(string callback)
        {
            addIn.GetType().GetMethod(callback).Invoke(addIn, new object[] { null });
        }
    }
}
