using System;
using System.Collections.Generic;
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
    // Jobs of the shape import, the expression engine, the Excel macro report, the slide resizer and the table
    // import, run on SyvoMex.TaldeMex connected to the PowerPoint stand-in.
    public class E4Tests : IDisposable
    {
        readonly SyvoMex.TaldeMex addIn = new SyvoMex.TaldeMex();
        readonly Presentation presentation;
        readonly Slide slide;
        Array custom = new object[0];

        public E4Tests()
        {
            Microsoft.Office.Interop.PowerPoint.Application app = PowerPointApplication.Start();
            presentation = app.Presentations.Add(MsoTriState.msoTrue);
            slide = presentation.Slides.Add(1, PpSlideLayout.ppLayoutBlank);
            slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 100, 100, 200, 100).Select(MsoTriState.msoTrue);
            addIn.OnConnection(app, ext_ConnectMode.ext_cm_Startup, null, ref custom);
        }

        public void Dispose()
        {
            foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => !FloatBoxSetting.StaysOpen(f)).ToList())
                form.Dispose();
            addIn.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
        }

        [Fact]
        public void ShapeImportBuildsASymbolFromItsPoints()
        {
            List<Shape> shapes = Import("<SVGSymbol points=\"10,10 100,10 100,80\" />");

            Assert.Single(shapes);
            Assert.Equal(MsoShapeType.msoFreeform, shapes[0].Type);
        }

        [Fact]
        public void ShapeImportDrawsAPathOfMovesAndLines()
        {
            List<Shape> shapes = Import("<path d=\"M10 10L100 10L100 80Z\" />");

            Assert.Single(shapes);
            Assert.Equal(90, shapes[0].Width);
            Assert.Equal(70, shapes[0].Height);
        }

        [Fact]
        public void PowFunctionRaisesItsFirstArgumentToTheSecond()
        {
            var evaluator = new ExpressionEngine.ExpressionEvaluator(" ");
            // The postfix form of pow(2, 3), as Parse leaves it: 2, 3, pow.
            Stack<object> queue = evaluator.GetOutputQueue();
            queue.Push(new ExpressionEngine.ExpressionEvaluator.SymbolToken(ExpressionEngine.SymbolKind.Pow_Node, ""));
            queue.Push(new ExpressionEngine.ExpressionEvaluator.Token("3", "3"));
            queue.Push(new ExpressionEngine.ExpressionEvaluator.Token("2", "2"));

            Assert.Equal(8.0, evaluator.Evaluate());
        }

        [Fact]
        public void MacroReportSkipsAnEndMarkerThatHasNoStartBeforeIt()
        {
            string start = Resources3.StringTable.GetString2(459032), end = Resources3.StringTable.GetString2(459014);
            MethodInfo extract = typeof(ExcelCellFormatting.CellColorFormatter).GetMethod("ExtractMarkedSegments", BindingFlags.Static | BindingFlags.NonPublic);

            var segments = (List<string>)extract.Invoke(null, new object[] { "a " + end + " b " + start + " c " + end });

            Assert.Equal(new[] { start + " c " + end }, segments);
        }

        [Fact]
        public void SlideResizerGivesTheLastBuiltInSizeItsPortraitShape()
        {
            string file = Path.Combine(Path.GetTempPath(), "e4-slide-sizes-" + Guid.NewGuid().ToString("N") + ".xml");
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey("s94354"))
            {
                object old = key.GetValue("s402252");
                key.SetValue("s402252", file);
                // A settings file that holds no sizes, so the dialog lists its built-in ones.
                File.WriteAllText(file, "<config><slideSize /></config>");
                try
                {
                    var form = Open<SlideResizer.SlideResizeDialog>("OnSlideResize");
                    var list = Field<ListBox>(form, "listPaper");
                    // The size boxes show their numbers in a hidden format under the stand-ins, so the check box's own
                    // handler fails to read them back; the live preview it turns on takes the chosen entry's size.
                    try
                    {
                        Field<CheckBox>(form, "liveResizeCheckBox").Checked = true;
                    }
                    catch (FormatException)
                    {
                    }

                    list.SelectedIndex = list.Items.Count - 1;

                    Assert.Equal(576, presentation.PageSetup.SlideWidth);
                    Assert.Equal(720, presentation.PageSetup.SlideHeight);
                }
                finally
                {
                    if (old == null)
                        key.DeleteValue("s402252", false);
                    else
                        key.SetValue("s402252", old);
                    File.Delete(file);
                }
            }
        }

        [Fact]
        public void TableImportStacksTheSectionsOfATable()
        {
            var layout = new TableLayouts.TableLayoutInfo { Rows = 4, Columns = 1 };
            layout.ThirdSectionCells().Add(new TableCells.CellInfo { Text = "top" });
            layout.FirstSectionCells().Add(new TableCells.CellInfo { Text = "middle 1" });
            layout.FirstSectionCells().Add(new TableCells.CellInfo { Row = 1, Text = "middle 2" });
            layout.SecondSectionCells().Add(new TableCells.CellInfo { Text = "bottom" });
            var shapes = new TableShapes();
            Slide target = OfficeObject.Create<Slide>(new OfficeObject());
            OfficeObject.ModelOf<OfficeObject>(target).Set("Shapes", OfficeObject.Create<Shapes>(shapes));
            var exporter = new SlideTables.SlideTableExporter();
            typeof(SlideTables.SlideTableExporter).GetField("targetSlide", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(exporter, target);

            typeof(SlideTables.SlideTableExporter).GetMethod("InsertTable", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(exporter, new object[] { layout, true });

            Assert.Equal(new[] { "top", "middle 1", "middle 2", "bottom" },
                Enumerable.Range(1, 4).Select(row => shapes.Table.Text(row, 1)));
        }

        // A slide's shapes whose AddTable gives a table that keeps its cells, so that their text can be read back.
        public class TableShapes : OfficeObject
        {
            internal readonly CellTable Table = new CellTable();

            public Shape AddTable(int NumRows, int NumColumns)
            {
                Shape shape = OfficeObject.Create<Shape>(new OfficeObject());
                OfficeObject.ModelOf<OfficeObject>(shape).Set("Table", OfficeObject.Create<Table>(Table));
                return shape;
            }
        }

        public class CellTable : OfficeObject
        {
            readonly Dictionary<string, Cell> cells = new Dictionary<string, Cell>();

            public Cell Cell(int Row, int Column)
            {
                string key = Row + "," + Column;
                if (!cells.ContainsKey(key))
                    cells[key] = OfficeObject.Create<Cell>(new OfficeObject());
                return cells[key];
            }

            internal string Text(int row, int column)
            {
                string key = row + "," + column;
                return cells.ContainsKey(key) ? cells[key].Shape.TextFrame.TextRange.Text : null;
            }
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
