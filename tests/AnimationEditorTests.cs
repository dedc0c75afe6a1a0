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
using Application = System.Windows.Forms.Application;

namespace Tests
{
    // The animation editor's jobs, opened through its ribbon callback on the stand-in and read back on the slide's timeline.
    // Its effect list stays empty here (each row's shape name goes through the shape-name dictionary, which stops at a
    // hidden encoding name), so the jobs on a picked effect (timing, behaviours, moving, grouping...) are not reached.
    [Collection("Reach")]
    public class AnimationEditorTests : IDisposable
    {
        readonly Microsoft.Office.Interop.PowerPoint.Application app = PowerPointApplication.Start();
        readonly SyvoMex.TaldeMex addIn = new SyvoMex.TaldeMex();
        readonly Timer closer = new Timer { Interval = 100 };
        readonly List<string> messages = new List<string>();
        readonly Slide slide;
        readonly Shape shape;
        Array custom = new object[0];
        AnimationEditor.AnimationEditor4 editor;

        public AnimationEditorTests()
        {
            slide = app.Presentations.Add(MsoTriState.msoTrue).Slides.Add(1, PpSlideLayout.ppLayoutBlank);
            shape = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 10, 20, 100, 50);
            addIn.OnConnection(app, ext_ConnectMode.ext_cm_Startup, null, ref custom);
            // A message box the editor shows is noted and answered OK, as the user would.
            closer.Tick += (sender, e) =>
            {
                foreach (Dialogs3.MessageDisplay box in Application.OpenForms.OfType<Dialogs3.MessageDisplay>().Where(f => f.Visible).ToList())
                {
                    messages.Add(Field<Label>(box, "messageLabel").Text);
                    ((Button)box.AcceptButton).PerformClick();
                }
            };
            closer.Start();
        }

        public void Dispose()
        {
            closer.Dispose();
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => !FloatBoxSetting.StaysOpen(f)).ToList())
                form.Dispose();
            addIn.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
        }

        void Open()
        {
            addIn.OnAnimationEditor(null);
            editor = Application.OpenForms.OfType<AnimationEditor.AnimationEditor4>().Single();
        }

        void Click(string item)
        {
            Field<ToolStripItem>(editor, item).PerformClick();
        }

        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        Effect[] Effects()
        {
            return slide.TimeLine.MainSequence.Cast<Effect>().ToArray();
        }

        // The effect menu's Add and its entrance, exit, emphasis and motion-path items. The last four then turn the new
        // effect into their class through the slide's XML, which stops at hidden strings (the activity log's XML version,
        // the clipboard format): only the added effect is checked.
        [Theory]
        [InlineData("CustomEffectMenuItem")]
        [InlineData("EntranceMenuItem")]
        [InlineData("ExitMenuItem")]
        [InlineData("EmphasisMenuItem")]
        [InlineData("MotionPathMenuItem")]
        public void AddingAnEffectAnimatesTheSelectedShape(string item)
        {
            shape.Select(MsoTriState.msoTrue);
            Open();

            Click(item);

            Assert.Equal(new[] { shape.Name }, Effects().Select(e => e.Shape.Name).ToArray());
        }

        [Fact]
        public void AddingWithNoShapeSelectedIsRefused()
        {
            Open();

            Click("CustomEffectMenuItem");

            Assert.Equal(new[] { "s211528" }, messages);
            Assert.Empty(Effects());
        }

        [Fact]
        public void DeletingTheShapesEffectsKeepsTheOtherShapes()
        {
            Shape other = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeOval, 200, 20, 80, 80);
            slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectFade);
            slide.TimeLine.MainSequence.AddEffect(other, MsoAnimEffect.msoAnimEffectFly);
            slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectSpin);
            shape.Select(MsoTriState.msoTrue);
            Open();

            Click("DeleteShapeEffectsMenuItem");

            Assert.Equal(new[] { "s211818" }, messages);
            Assert.Equal(new[] { other.Name }, Effects().Select(e => e.Shape.Name).ToArray());
        }
    }
}
