using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Extensibility;
using Geometry.Delaunay;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointStandIn;
using ShapeAlignment2;
using Xunit;

namespace Tests
{
    // The reference tool (take a reference, apply it) and the point mesh of SyvoMex.TaldeMex on the PowerPoint stand-in.
    public class F2Tests : IDisposable
    {
        readonly SyvoMex.TaldeMex addIn = new SyvoMex.TaldeMex();
        readonly Presentation presentation;
        readonly Slide slide;
        readonly Shape rectangle, oval;
        readonly ShapeAligner aligner = ShapeAligner.GetInstance();
        readonly ShapeAligner.RulerTarget scope;
        readonly ShapeAligner.SizeMode2 sizeOption;
        readonly ShapeAligner.PositionMode positionOption;
        readonly bool applyContent;
        readonly object names;
        Array custom = new object[0];

        public F2Tests()
        {
            // The shape-name dictionary is read from a file named under a hidden registry value: give it one.
            string dictionary = Path.Combine(Path.GetTempPath(), "f2-names.xml");
            File.WriteAllText(dictionary, "<d><a/><b/></d>");
            using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("s111520"))
            {
                names = key.GetValue("s111618");
                key.SetValue("s111618", dictionary);
            }
            Microsoft.Office.Interop.PowerPoint.Application app = PowerPointApplication.Start();
            presentation = app.Presentations.Add(MsoTriState.msoTrue);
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

        // The translation service's reply is JSON in UTF-8. The request goes through a proxy on this machine that
        // answers it, so no outside server is called.
        [Fact]
        public void WordListIsReadFromUtf8Reply()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var server = new Thread(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (NetworkStream stream = client.GetStream())
                {
                    var reader = new StreamReader(stream, Encoding.ASCII);
                    int length = 0;
                    bool expect = false;
                    for (string line = reader.ReadLine(); !string.IsNullOrEmpty(line); line = reader.ReadLine())
                    {
                        if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                            length = int.Parse(line.Substring(15).Trim());
                        expect |= line.StartsWith("Expect:", StringComparison.OrdinalIgnoreCase);
                    }
                    if (expect)
                        stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n"), 0, 25);
                    for (int read = 0; read < length; )
                        read += reader.Read(new char[length], 0, length - read);
                    byte[] body = Encoding.UTF8.GetBytes("{\"s106862\":[{\"key\":\"图形\"},{\"key\":\"shape\"}]}");
                    byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: application/json; charset=utf-8\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                    stream.Write(head, 0, head.Length);
                    stream.Write(body, 0, body.Length);
                }
            });
            server.IsBackground = true;
            server.Start();
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            try
            {
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/");

                List<string> words = aligner.FetchChineseWords("图形");

                Assert.Equal(new[] { "图形" }, words);
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
                listener.Stop();
            }
        }

        [Fact]
        public void SizeOnlyScopeLeavesPosition()
        {
            rectangle.Name = "";
            ShapeArrangement.ShapeArranger.GetInstance().ArrangeShapes(new List<Shape> { rectangle }, false);
            Shape target = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 10, 400, 50, 50);
            aligner.Scope = ShapeAligner.RulerTarget.Ruler_Size;
            aligner.SizeOption = ShapeAligner.SizeMode2.Size_FixedWidth | ShapeAligner.SizeMode2.Size_FixedHight;
            aligner.PositionOption = ShapeAligner.PositionMode.Position_TopLeftX | ShapeAligner.PositionMode.Position_TopLeftY;
            aligner.ApplyContent = false;

            Assert.True(ShapeArrangement.ShapeArranger.GetInstance().TryArrangeShapes(new List<Shape> { target }, false, false));

            Assert.Equal(new[] { 200f, 100f, 10f, 400f }, new[] { target.Width, target.Height, target.Left, target.Top });
        }

        [Fact]
        public void BackgroundSyncGivesMasterTheTemplateMastersColour()
        {
            rectangle.Name = "";
            oval.Name = "";
            ShapeArrangement.ShapeArranger.GetInstance().ArrangeShapes(new List<Shape> { rectangle, oval }, true);
            Solid(slide.Background.Fill, 0x0000FF);
            Solid(slide.Master.Background.Fill, 0xFF0000);
            Slide other = presentation.Slides.Add(2, PpSlideLayout.ppLayoutBlank);
            Shape first = other.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 100, 100, 200, 100);
            Shape second = other.Shapes.AddShape(MsoAutoShapeType.msoShapeOval, 350, 120, 120, 120);
            aligner.Scope = 0;
            aligner.ApplyContent = true;

            ShapeArrangement.ShapeArranger.GetInstance().TryArrangeShapes(new List<Shape> { first, second }, true, false);

            Assert.Equal(new[] { 0x0000FF, 0xFF0000 }, new[] { other.Background.Fill.ForeColor.RGB, other.Master.Background.Fill.ForeColor.RGB });
        }

        // A 40 x 40 square is refined into a grid of midpoints; many of its cells have four corners on one circle.
        [Fact]
        public void BruteForceMeshLeavesNoHoleInRefinedSquare()
        {
            var geometry = new PointGeometry(new List<PointF> { new PointF(0, 0), new PointF(40, 0), new PointF(40, 40), new PointF(0, 40) });
            var triangles = new List<PointGeometry.PointQuad>();

            geometry.TriangulateBruteForce(ref triangles);

            for (float x = 1; x < 40; x += 2)
                for (float y = 1; y < 40; y += 2)
                    Assert.True(triangles.Any(t => Inside(t, new PointF(x + 0.3f, y + 0.1f))), "hole at " + x + ", " + y);
        }

        static bool Inside(PointGeometry.PointQuad t, PointF p)
        {
            double a = Cross(t.FirstCorner, t.SecondCorner, p), b = Cross(t.SecondCorner, t.ThirdCorner, p), c = Cross(t.ThirdCorner, t.FirstCorner, p);
            return (a >= 0 && b >= 0 && c >= 0) || (a <= 0 && b <= 0 && c <= 0);
        }

        static double Cross(PointF o, PointF q, PointF p)
        {
            return (q.X - o.X) * (p.Y - o.Y) - (q.Y - o.Y) * (p.X - o.X);
        }

        static void Solid(Microsoft.Office.Interop.PowerPoint.FillFormat fill, int rgb)
        {
            OfficeObject.ModelOf<OfficeObject>(fill).Set("Type", MsoFillType.msoFillSolid);
            OfficeObject.ModelOf<OfficeObject>(fill.ForeColor).Set("Type", MsoColorType.msoColorTypeRGB);
            fill.ForeColor.RGB = rgb;
        }
    }
}
