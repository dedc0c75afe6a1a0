using System;
using System.Collections.Generic;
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
    // The jobs of part E3, run through their ribbon callbacks on SyvoMex.TaldeMex on the PowerPoint stand-in.
    public class E3Tests : IDisposable
    {
        readonly SyvoMex.TaldeMex addIn = new SyvoMex.TaldeMex();
        readonly Slide slide;
        readonly Shape rectangle, oval;
        readonly Timer closer = new Timer { Interval = 200 };
        Array custom = new object[0];

        public E3Tests()
        {
            Microsoft.Office.Interop.PowerPoint.Application app = PowerPointApplication.Start();
            Presentation presentation = app.Presentations.Add(MsoTriState.msoTrue);
            slide = presentation.Slides.Add(1, PpSlideLayout.ppLayoutBlank);
            rectangle = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 100, 100, 200, 100);
            oval = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeOval, 350, 120, 120, 120);
            rectangle.Select(MsoTriState.msoTrue);
            oval.Select(MsoTriState.msoFalse);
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
        public void FrameRecorderKeepsKeyTimesWithinTheEffectWhenAFrameRepeats()
        {
            var form = Open<PageSelector.PageSelectorForm>("OnPageSelector");
            Click(form, "addFrameButton");
            rectangle.Left = 300;
            Click(form, "addFrameButton");
            Click(form, "addFrameButton");
            rectangle.Left = 500;
            Click(form, "addFrameButton");

            Click(form, "finishButton");

            Effect effect = slide.TimeLine.MainSequence.Cast<Effect>().Single(e => e.Shape.Name == rectangle.Name);
            AnimationBehavior x = effect.Behaviors.Cast<AnimationBehavior>().Single(b => b.PropertyEffect.Property == MsoAnimProperty.msoAnimX);
            Assert.Equal(1f, x.PropertyEffect.Points.Cast<AnimationPoint>().Max(p => p.Time), 3);
        }

        [Fact]
        public void EffectSettingsStepDurationsByThePercentTheStartValueGives()
        {
            Effect effect = slide.TimeLine.MainSequence.AddEffect(rectangle, MsoAnimEffect.msoAnimEffectFade, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
            effect.Timing.Duration = 2f;
            // The window keeps its choices in a shared options object: they are put back afterwards.
            object options = typeof(Options.GameOptions).GetMethod("GetInstance").Invoke(null, null);
            FieldInfo[] fields = options.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public);
            object[] saved = fields.Select(f => f.GetValue(options)).ToArray();
            try
            {
                var form = Open<AnimationDemo.AnimationSettingsForm>("OnEffectSettings");
                // The entrance effects of the whole presentation.
                Field<CheckBox>(form, "fadeCheckBox").Checked = true;
                Field<RadioButton>(form, "noSourceRadio").Checked = true;
                Field<TabControl>(form, "settingsTabs").SelectedTab = Field<TabPage>(form, "previewTabPage");
                Field<RadioButton>(form, "resumeRadioButton").Checked = true;
                Field<RadioButton>(form, "forwardRadioButton").Checked = true;
                Field<CheckBox>(form, "autoPlayCheckBox").Checked = true;
                Field<CheckBox>(form, "autoPlayCheckBox2").Checked = false;
                Type(Field<Control>(form, "linkedTextBoxTwo"), "10");
                Type(Field<Control>(form, "linkedTextBoxThree"), "0");

                Click(form, "motionTarget");

                Assert.Equal(2.2f, effect.Timing.Duration, 3);
            }
            finally
            {
                for (int i = 0; i < fields.Length; i++)
                    fields[i].SetValue(options, saved[i]);
            }
        }

        [Fact]
        public void InsertingPicturesAsFillsLeavesTheFilledTargetsSelected()
        {
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            using (var bitmap = new System.Drawing.Bitmap(20, 10))
                bitmap.Save(file, System.Drawing.Imaging.ImageFormat.Png);
            // PowerPoint 2007 takes the picture through AddPicture, which the stand-in places on the slide.
            addIn.appVersion = SyvoMex.TaldeMex.AppVersion.MSO_2007;
            try
            {
                var result = SlideAnimation.SlideAnimator.GetInstance().InsertFiles(new List<string> { file }, 3, false, false, targetShapes: new List<Shape> { rectangle }, fillTargets: true);

                Assert.Equal(SyvoMex.HRESULT.S_OK, result);
                Assert.Equal(new[] { rectangle.Name }, addIn.Application.ActiveWindow.Selection.ShapeRange.Cast<Shape>().Select(s => s.Name));
            }
            finally
            {
                System.IO.File.Delete(file);
            }
        }

        T Open<T>(string callback) where T : Form
        {
            addIn.GetType().GetMethod(callback).Invoke(addIn, new object[] { null });
            return System.Windows.Forms.Application.OpenForms.OfType<T>().Last();
        }

        // Typing puts the text in the box as it is; the box's own Text setter reformats it through a number format
        // that the stand-in's hidden strings turn into no number.
        static void Type(Control box, string text)
        {
            TextBox input = Field<TextBox>(box, "valueBox");
            var typing = new System.Reflection.Emit.DynamicMethod("Type", null, new[] { typeof(TextBox), typeof(string) }, typeof(E3Tests).Module, true);
            System.Reflection.Emit.ILGenerator il = typing.GetILGenerator();
            il.Emit(System.Reflection.Emit.OpCodes.Ldarg_0);
            il.Emit(System.Reflection.Emit.OpCodes.Ldarg_1);
            il.Emit(System.Reflection.Emit.OpCodes.Call, typeof(TextBox).GetProperty("Text").GetSetMethod());
            il.Emit(System.Reflection.Emit.OpCodes.Ret);
            typing.Invoke(null, new object[] { input, text });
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
