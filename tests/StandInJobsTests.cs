using System;
using System.Linq;
using Extensibility;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointStandIn;
using Xunit;

namespace Tests
{
    // Ribbon jobs run as PowerPoint runs them (the add-in connected to the stand-in), read back on the stand-in's slide.
    public class StandInJobsTests
    {
        [Fact]
        public void DeleteAnimationsRemovesOnlyTheSelectedShapesEffects()
        {
            Microsoft.Office.Interop.PowerPoint.Application app = PowerPointApplication.Start();
            Slide slide = app.Presentations.Add(MsoTriState.msoTrue).Slides.Add(1, PpSlideLayout.ppLayoutBlank);
            Shape selected = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 100, 100, 200, 100);
            Shape other = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeOval, 350, 120, 120, 120);
            Sequence sequence = slide.TimeLine.MainSequence;
            sequence.AddEffect(selected, MsoAnimEffect.msoAnimEffectFade);
            sequence.AddEffect(other, MsoAnimEffect.msoAnimEffectFly);
            sequence.AddEffect(selected, MsoAnimEffect.msoAnimEffectSpin);
            selected.Select();

            RunJob(app, "OnAnimAutoDelete");

            Assert.Equal(new[] { other.Name }, sequence.Cast<Effect>().Select(e => e.Shape.Name).ToArray());
        }

        [Fact]
        public void RepeatGroupingTakesAnAfterPreviousEffectBehindAZeroLengthOne()
        {
            // The rule the repeat jobs rest on (ShapeAnimator.GroupConsecutiveEffects): an instant effect, then one after it.
            Microsoft.Office.Interop.PowerPoint.Application app = PowerPointApplication.Start();
            Slide slide = app.Presentations.Add(MsoTriState.msoTrue).Slides.Add(1, PpSlideLayout.ppLayoutBlank);
            Shape shape = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 100, 100, 200, 100);
            Effect appear = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectAppear);
            appear.Timing.Duration = 0f;
            Effect fade = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectFade, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerAfterPrevious, -1);

            var timeline = new EffectSequencing.EffectTimeline(appear);
            timeline.AddEffect(fade);

            Assert.Equal(2, timeline.EffectGroups.Values.Sum(g => g.Count));
        }

        [Fact]
        public void NumberCounterGoesOnPastADigitRunTooLongToCount()
        {
            // The counter job of a preset (Solution_Num) on a text with a room number and a phone number.
            Microsoft.Office.Interop.PowerPoint.Application app = PowerPointApplication.Start();
            Slide slide = app.Presentations.Add(MsoTriState.msoTrue).Slides.Add(1, PpSlideLayout.ppLayoutBlank);
            Shape text = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 100, 100, 300, 50);
            text.TextFrame.TextRange.Text = "Room 3, call 13812345678";

            PowerPointAnimation2.SlideAnimator.DispatchSolution(SlideAnimation.SlideAnimator.AnimationSolution.Solution_Num, PowerPointTools2.PowerPointHelpers.ToShapeRange(new System.Collections.Generic.List<Shape> { text }));

            string separator = Resources3.StringTable.GetString2(56770);
            Assert.Equal(new[] { string.Join(separator, "0", "1", "2", "3") }, slide.TimeLine.MainSequence.Cast<Effect>().Select(e => e.Shape.TextFrame.TextRange.Text).ToArray());
        }

        [Fact]
        public void PictureGridPutsTheFirstPictureOfTheSecondRowInTheFirstColumn()
        {
            // 120-point cells on a 960-point slide give 16 pictures a row, so the 17th opens row 2.
            Microsoft.Office.Interop.PowerPoint.Application app = PowerPointApplication.Start();
            Slide slide = app.Presentations.Add(MsoTriState.msoTrue).Slides.Add(1, PpSlideLayout.ppLayoutBlank);

            ShapeArrangement.ShapeArranger.GetInstance().InsertPictureAtGrid(slide, "picture17.png", 17, new System.Drawing.SizeF(960, 540), new System.Drawing.SizeF(120, 120), true, false, false);

            Shape picture = slide.Shapes[slide.Shapes.Count];
            Assert.Equal(new[] { 60f, 180f }, new[] { picture.Left + picture.Width / 2, picture.Top + picture.Height / 2 });
        }

        [Fact]
        public void TemplatePathWithAShortCurveLoads()
        {
            // A template path whose curve holds only its two end points, as the task pane loads it (LoadPaths).
            var curve = new ShapeArrangement.ShapeArranger.PathSection(ShapeArrangement.ShapeArranger.PathSection.SectionKind.Section_Curve,
                new System.Collections.Generic.List<System.Drawing.PointF> { new System.Drawing.PointF(10, 20), new System.Drawing.PointF(30, 40) });
            var paths = new System.Collections.Generic.List<System.Collections.Generic.List<ShapeArrangement.ShapeArranger.PathSection>> { new System.Collections.Generic.List<ShapeArrangement.ShapeArranger.PathSection> { curve } };

            Assert.Null(Record.Exception(() => ShapeArrangement.ShapeArranger.GetInstance().LoadPaths(paths)));
        }

        [Fact]
        public void AnEarlierCopyLeavesTheHelperOfALaterOneOpen()
        {
            // The copier's helper presentation, as the export of animated shapes uses it (ExtractEmbeddedMedia), then a later copy on it.
            Microsoft.Office.Interop.PowerPoint.Application app = PowerPointApplication.Start();
            Slide slide = app.Presentations.Add(MsoTriState.msoTrue).Slides.Add(1, PpSlideLayout.ppLayoutBlank);
            Shape shape = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 100, 100, 200, 100);
            var addIn = new SyvoMex.TaldeMex();
            Array custom = new object[0];
            addIn.OnConnection(app, ext_ConnectMode.ext_cm_Startup, null, ref custom);
            var copier = Animation2.AnimationCopier.GetInstance();
            try
            {
                ExtractMedia(copier, shape);
                // The later copy opens a helper of its own (PowerPoint's closed one can't be read), and the collector runs meanwhile.
                copier.SetIsOpening(false);
                copier.GetType().GetMethod("EnsureWorkingPresentation", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(copier, null);
                GC.Collect();
                GC.WaitForPendingFinalizers();

                Assert.Contains(copier.GetType().GetField("workingPresentation", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(copier), app.Presentations.Cast<object>());
            }
            finally
            {
                copier.CloseWorkingPresentation();
                addIn.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void ExtractMedia(Animation2.AnimationCopier copier, Shape shape)
        {
            var media = new System.Collections.Generic.Dictionary<Shape, string>();
            copier.ExtractEmbeddedMedia(new System.Collections.Generic.List<Shape> { shape }, ref media);
        }

        [Fact]
        public void AnEmptySettingsFileCanBeWrittenAfterItsEncryptionCheck()
        {
            // The encrypted XML stores ask DesCrypto.IsEncryptedFile before loading a file, and save to it afterwards.
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString());
            string file = System.IO.Path.Combine(System.IO.Directory.CreateDirectory(dir).FullName, "settings.xml");
            System.IO.File.WriteAllText(file, "");
            try
            {
                Assert.False(FileCryptography.DesCrypto.IsEncryptedFile(file));
                System.IO.File.WriteAllText(file, "<settings />");
            }
            finally
            {
                System.IO.Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void GalleryDrawsTheDropDownArrowOnActiveStateTilesAndNotOnFriendTiles()
        {
            // An active tile whose content is 100 x 30: the state layout puts its arrow square at the right end and
            // notes it in TextBounds; the friend layout (icon and caption) has no arrow.
            Func<Enums2.LayoutMode, System.Drawing.Rectangle> arrowOf = mode =>
            {
                var item = new DiagramShapes.ShapeItem { Bounds = new System.Drawing.Rectangle(0, 0, 104, 34), IsActive = true };
                item.SetContent("tile", "Tile", new App.Themes.ColorTheme2(), new System.Drawing.Bitmap(16, 16));
                using (var bitmap = new System.Drawing.Bitmap(120, 40))
                using (var graphics = System.Drawing.Graphics.FromImage(bitmap))
                    item.DrawItem(graphics, mode);
                return item.TextBounds;
            };

            Assert.Equal(new System.Drawing.Rectangle(72, 2, 30, 30), arrowOf(Enums2.LayoutMode.ButtonState));
            Assert.Equal(System.Drawing.Rectangle.Empty, arrowOf(Enums2.LayoutMode.Friend));
        }

        static void RunJob(Microsoft.Office.Interop.PowerPoint.Application app, string callback)
        {
            var addIn = new SyvoMex.TaldeMex();
            Array custom = new object[0];
            addIn.OnConnection(app, ext_ConnectMode.ext_cm_Startup, null, ref custom);
            try
            {
                addIn.GetType().GetMethod(callback).Invoke(addIn, new object[] { new Control(callback) });
            }
            finally
            {
                addIn.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
            }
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
