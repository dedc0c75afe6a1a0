using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;
using Castle.DynamicProxy;
using Extensibility;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointStandIn;
using Xunit;

namespace Tests
{
    // The jobs of part D4, run through their ribbon callbacks on SyvoMex.TaldeMex on the PowerPoint stand-in.
    public class D4Tests
    {
        [Fact]
        public void RecolorTurnsTheSourceColorIntoTheTargetColor()
        {
            Run((addIn, slide) =>
            {
                Shape red = Filled(slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 10, 10, 50, 50), 0x0000FF);
                Shape blue = Filled(slide.Shapes.AddShape(MsoAutoShapeType.msoShapeOval, 100, 10, 50, 50), 0xFF0000);
                addIn.OnRecolor(null);
                Form form = Open("PptColorRecolor.RecolorForm");
                Field<RadioButton>(form, "specificColorRadioButton").Checked = true;
                Field<ColorPickerHost.ColorPicker>(form, "sourceColorPicker").Value = System.Drawing.Color.Red;
                Field<ColorPickerHost.ColorPicker>(form, "targetColorPicker").Value = System.Drawing.Color.Lime;
                Field<IButtonControl>(form, "applyButton").PerformClick();
                form.Close();

                Assert.Equal(0x00FF00, red.Fill.ForeColor.RGB);
                Assert.Equal(0xFF0000, blue.Fill.ForeColor.RGB);
            });
        }

        [Fact]
        public void LogTipTurnedOffStaysOffAndShowsOncePerPresentation()
        {
            Run((addIn, slide) =>
            {
                addIn.OnLogTip(null);
                Console.Error.WriteLine("DBG " + PresentationLogTips.LogTipForm.FormsByPresentation.Count + " " + PresentationLogTips.LogTipForm.IsPresentationUntracked() + " " + (PowerPointTools2.PowerPointHelpers.GetActivePresentation() == null) + " " + ReferenceEquals(PresentationLogTips.LogTipForm.FormsByPresentation.Keys.FirstOrDefault(), PowerPointTools2.PowerPointHelpers.GetActivePresentation()));
                addIn.OnLogTip(null);
                Assert.Single(Application.OpenForms.Cast<Form>(), f => f.GetType().FullName == "PresentationLogTips.LogTipForm");
                Form form = Open("PresentationLogTips.LogTipForm");
                Field<CheckBox>(form, "checkBoxDontShow").Checked = true;
                Field<Button>(form, "ExitButton").PerformClick();

                Assert.False(SyvoMex.PAHelperTool.RegistryConfig.GlobleConfig.IsShowLogtips);
            });
        }

        [Fact]
        public void CopyToPathEndWithoutMotionPathOnlyWarns()
        {
            Run((addIn, slide) =>
            {
                slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 10, 10, 50, 50).Select(MsoTriState.msoTrue);
                Messages.Clear();
                addIn.OnCopyToPathEnd(null);

                Assert.Equal(new[] { "Dialogs3.MessageDisplay" }, Messages);
                Assert.Equal(1, slide.Shapes.Count);
            });
        }

        // The modal windows that came up during a job: each is noted and closed, as a user would.
        static readonly System.Collections.Generic.List<string> Messages = new System.Collections.Generic.List<string>();

        static void Run(Action<SyvoMex.TaldeMex, Slide> job)
        {
            var closer = new Timer { Interval = 200 };
            closer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    Messages.Add(f.GetType().FullName);
                    f.Close();
                }
            };
            closer.Start();
            var app = PowerPointApplication.Start();
            Presentation presentation = app.Presentations.Add(MsoTriState.msoTrue);
            Slide slide = presentation.Slides.Add(1, PpSlideLayout.ppLayoutBlank);
            slide.Select();
            var addIn = new SyvoMex.TaldeMex();
            Array custom = new object[0];
            addIn.OnConnection(app, ext_ConnectMode.ext_cm_Startup, null, ref custom);
            try
            {
                job(addIn, slide);
            }
            finally
            {
                closer.Stop();
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    form.Dispose();
                addIn.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
            }
        }

        // A solid fill of the given colour (BGR, as PowerPoint keeps it), set as PowerPoint would report it.
        static Shape Filled(Shape shape, int bgr)
        {
            shape.Fill.Visible = MsoTriState.msoTrue;
            Backing(shape.Fill).Set("Type", MsoFillType.msoFillSolid);
            Backing(shape.Fill.ForeColor).Set("Type", MsoColorType.msoColorTypeRGB);
            shape.Fill.ForeColor.RGB = bgr;
            return shape;
        }

        static OfficeObject Backing(object proxy)
        {
            return (OfficeObject)((IProxyTargetAccessor)proxy).GetInterceptors()[0];
        }

        static Form Open(string type)
        {
            return Application.OpenForms.Cast<Form>().Single(f => f.GetType().FullName == type);
        }

        static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().FullName, name);
        }
    }
}
