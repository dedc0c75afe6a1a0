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
    // Jobs whose windows act on the slides' effects and timings, run through their ribbon callbacks on the stand-in;
    // the modal message boxes they show are closed and their texts kept.
    public class FollowTests
    {
        // The dialog's items are the slide's motion paths; with none on the slide nothing is checked and a button
        // only warns. (With paths, under the stand-in's tokens no path command parses: no result to read.)
        [Fact]
        public void AlignmentWithoutMotionPathsOnlyWarns()
        {
            Run(slide =>
            {
                Shape shape = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 100, 100, 200, 100);
                slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectFade, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);

                AddIn.OnShapePosition(null);
                Click(Field<Control>(Open<ShapeAlignment.ShapeAlignDialog>(), "buttonParameterCenter"));

                Assert.Contains("対象が選択されていません。", Messages.Single());
                Assert.Equal(100f, shape.Left);
            });
        }

        [Fact]
        public void TimingApplyScalesTheAdvanceTimes()
        {
            Run(slide =>
            {
                slide.Tags.Add(Resources3.StringTable.GetString2(196554), "1");
                slide.SlideShowTransition.AdvanceOnTime = MsoTriState.msoTrue;
                slide.SlideShowTransition.AdvanceTime = 2;

                AddIn.OnAnimationTiming(null);
                Form form = Open<AnimationTiming.AnimationTimingForm>();
                Field<SliderControls2.TrackSlider>(form, "speedSlider").Value = 150;
                Click(Field<Control>(form, "applyButton"));

                Assert.Equal(3f, slide.SlideShowTransition.AdvanceTime);
            });
        }

        [Fact]
        public void TimingOnASlideWithoutFlashTagsOpensTheTextEditorInstead()
        {
            Run(slide =>
            {
                AddIn.OnAnimationTiming(null);

                Assert.NotNull(Open<SlideTextEditor2.AnimationTextForm>());
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is AnimationTiming.AnimationTimingForm && f.Visible);
            });
        }

        static SyvoMex.TaldeMex AddIn;
        static readonly List<string> Messages = new List<string>();

        static T Field<T>(object owner, string name) where T : class
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        static void Run(Action<Slide> job)
        {
            var app = PowerPointApplication.Start();
            Slide slide = app.Presentations.Add(MsoTriState.msoTrue).Slides.Add(1, PpSlideLayout.ppLayoutBlank);
            AddIn = new SyvoMex.TaldeMex();
            Array custom = new object[0];
            AddIn.OnConnection(app, ext_ConnectMode.ext_cm_Startup, null, ref custom);
            Messages.Clear();
            var timer = new Timer { Interval = 300 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                {
                    Messages.Add(form.Text + " " + string.Join(" ", form.Controls.Cast<Control>().Select(c => c.Text)));
                    form.Close();
                }
            };
            timer.Start();
            try
            {
                job(slide);
            }
            finally
            {
                timer.Stop();
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    form.Hide();
                AddIn.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
            }
        }

        static T Open<T>() where T : Form
        {
            Application.DoEvents();
            return Application.OpenForms.OfType<T>().Single(f => f.Visible);
        }
    }
}
