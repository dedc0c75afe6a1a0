// The example host: does PowerPoint's part. It makes the stand-in application with a presentation of a few
// shapes, creates the add-in class, connects it, prints the ribbon's buttons, and runs the callback of the
// button whose id is given on the command line. Forms that the callback opens are listed and closed after a
// few seconds (a second argument sets how many). With --excel or --word first, it plays Excel's or Word's part
// instead, on their stand-ins: a workbook with a few cells selected, or a document of a few paragraphs.
// The presentation's first slide has two shapes selected, a text box, and an effect on the rectangle and the text box.
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Extensibility;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointStandIn;

namespace ExampleHost
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            string host = args.Length > 0 && args[0].StartsWith("--") ? args[0] : "--powerpoint";
            args = args.SkipWhile(a => a.StartsWith("--")).ToArray();
            object app = host == "--excel" ? StartExcel() : host == "--word" ? StartWord() : StartPowerPoint();

            var addIn = new SyvoMex.TaldeMex();
            Array custom = new object[0];
            addIn.OnConnection(app, ext_ConnectMode.ext_cm_Startup, null, ref custom);
            addIn.OnStartupComplete(ref custom);
            string ribbonId = host == "--excel" ? "Microsoft.Excel.Workbook" : host == "--word" ? "Microsoft.Word.Document" : "Microsoft.PowerPoint.Presentation";
            XDocument ribbon = XDocument.Parse(addIn.GetCustomUI(ribbonId));
            string onLoad = (string)ribbon.Root.Attribute("onLoad");
            if (onLoad != null)
                Invoke(addIn, onLoad, new RibbonUI());
            var buttons = ribbon.Descendants().Where(e => e.Attribute("id") != null && e.Attribute("onAction") != null).ToList();
            foreach (XElement button in buttons)
                Console.WriteLine((string)button.Attribute("id"));

            int result = 0;
            if (args.Length > 0)
            {
                XElement button = buttons.FirstOrDefault(b => (string)b.Attribute("id") == args[0]);
                if (button == null)
                {
                    Console.Error.WriteLine("no button " + args[0]);
                    result = 2;
                }
                else
                    result = Run(addIn, button, args.Length > 1 ? int.Parse(args[1]) : 3) ? 0 : 1;
            }
            addIn.OnBeginShutdown(ref custom);
            addIn.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
            return result;
        }

        static object StartPowerPoint()
        {
            Microsoft.Office.Interop.PowerPoint.Application app = PowerPointApplication.Start();
            Presentation presentation = app.Presentations.Add(MsoTriState.msoTrue);
            Slide slide = presentation.Slides.Add(1, PpSlideLayout.ppLayoutBlank);
            Shape rectangle = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 100, 100, 200, 100);
            rectangle.Select(MsoTriState.msoTrue);
            slide.Shapes.AddShape(MsoAutoShapeType.msoShapeOval, 350, 120, 120, 120).Select(MsoTriState.msoFalse);
            Shape textBox = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 100, 300, 300, 50);
            textBox.TextFrame.TextRange.Text = "Text";
            slide.TimeLine.MainSequence.AddEffect(rectangle, MsoAnimEffect.msoAnimEffectFade);
            slide.TimeLine.MainSequence.AddEffect(textBox, MsoAnimEffect.msoAnimEffectFly);
            presentation.Slides.Add(2, PpSlideLayout.ppLayoutBlank);
            return app;
        }

        static object StartExcel()
        {
            Microsoft.Office.Interop.Excel.Application app = ExcelApplication.Start();
            Microsoft.Office.Interop.Excel.Worksheet sheet = app.Workbooks.Add().ActiveSheet;
            sheet["A1", "B3"].Value2 = new object[,] { { "Name", "Count" }, { "Red", 3 }, { "Blue", 5 } };
            ExcelApplication.Select(sheet["A1", "B2"]);
            return app;
        }

        static object StartWord()
        {
            Microsoft.Office.Interop.Word.Application app = WordApplication.Start();
            Microsoft.Office.Interop.Word.Document document = WordApplication.AddDocument(app, "Document1.docx", "Title\r1. First\r2. Second\r");
            object start = 0, end = 5;
            WordSelection.Select(document.Range(ref start, ref end));
            return app;
        }

        // PowerPoint reports a callback's error and goes on; so does the host (exit code 1).
        static bool Run(object addIn, XElement button, int seconds)
        {
            var closer = new Timer { Interval = seconds * 1000 };
            closer.Tick += (sender, e) =>
            {
                foreach (Form form in Shown())
                {
                    Console.WriteLine("form: " + form.GetType().FullName + " " + form.Text);
                    form.Close();
                }
                if (!Shown().Any())
                    System.Windows.Forms.Application.ExitThread();
            };
            closer.Start();
            Console.WriteLine("run: " + (string)button.Attribute("id"));
            try
            {
                Invoke(addIn, (string)button.Attribute("onAction"), new RibbonControl((string)button.Attribute("id"), (string)button.Attribute("tag")));
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine("error: " + e.InnerException);
                closer.Stop();
                return false;
            }
            if (Shown().Any())
                System.Windows.Forms.Application.Run();
            closer.Stop();
            Console.WriteLine("done: " + (string)button.Attribute("id"));
            return true;
        }

        static System.Collections.Generic.List<Form> Shown()
        {
            // The float box follows the selection for the whole session; the user does not close it.
            return System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.Visible && !(f is FloatBox.FloatBoxForm)).ToList();
        }

        // PowerPoint calls a ribbon callback by its name: (control) for a button, (control, pressed) for a toggle.
        static void Invoke(object addIn, string callback, object argument)
        {
            MethodInfo method = addIn.GetType().GetMethod(callback, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            object[] arguments = method.GetParameters().Length == 2 ? new object[] { argument, true } : new[] { argument };
            method.Invoke(addIn, arguments);
        }

        class RibbonControl : IRibbonControl
        {
            public RibbonControl(string id, string tag)
            {
                Id = id;
                Tag = tag;
            }

            public string Id { get; private set; }

            public string Tag { get; private set; }

            public object Context
            {
                get { return null; }
            }
        }

        class RibbonUI : IRibbonUI
        {
            public void Invalidate()
            {
            }

            public void InvalidateControl(string ControlID)
            {
            }
        }
    }
}
