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
                Shape red = Filled(slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 10, 10, 50, 50), 0x3C28C8);
                Shape blue = Filled(slide.Shapes.AddShape(MsoAutoShapeType.msoShapeOval, 100, 10, 50, 50), 0xC83C28);
                addIn.OnRecolor(null);
                Form form = Open("PptColorRecolor.RecolorForm");
                Field<RadioButton>(form, "selectedSlidesRadioButton").Checked = true;
                Field<RadioButton>(form, "specificColorRadioButton").Checked = true;
                Field<ColorPickerHost.ColorPicker>(form, "sourceColorPicker").Value = System.Drawing.Color.FromArgb(200, 40, 60);
                Field<ColorPickerHost.ColorPicker>(form, "targetColorPicker").Value = System.Drawing.Color.FromArgb(30, 160, 90);
                Field<IButtonControl>(form, "applyButton").PerformClick();
                form.Close();

                Assert.Equal(0x5AA01E, red.Fill.ForeColor.RGB);
                Assert.Equal(0xC83C28, blue.Fill.ForeColor.RGB);
            });
        }

        [Fact]
        public void RecolorWithoutSelectedShapesWorksOnTheSlide()
        {
            Run((addIn, slide) =>
            {
                Shape red = Filled(slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 10, 10, 50, 50), 0x3C28C8);
                addIn.OnRecolor(null);
                Form form = Open("PptColorRecolor.RecolorForm");
                Field<RadioButton>(form, "specificColorRadioButton").Checked = true;
                Field<ColorPickerHost.ColorPicker>(form, "sourceColorPicker").Value = System.Drawing.Color.FromArgb(200, 40, 60);
                Field<ColorPickerHost.ColorPicker>(form, "targetColorPicker").Value = System.Drawing.Color.FromArgb(30, 160, 90);
                Field<IButtonControl>(form, "applyButton").PerformClick();
                form.Close();

                Assert.Equal(0x5AA01E, red.Fill.ForeColor.RGB);
            });
        }

        [Fact]
        public void GroupEffectsRepeatsTheSelectionsEffects()
        {
            Run((addIn, slide) =>
            {
                Shape shape = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 10, 10, 50, 50);
                Effect effect = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectFade, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                shape.Select(MsoTriState.msoTrue);
                addIn.OnGroupEffects(null);

                Assert.Equal(10, effect.Timing.RepeatCount);
                Assert.Empty(Messages);
            });
        }

        [Fact]
        public void SlideToolBoxNumbersTheSelectedShapes()
        {
            Run((addIn, slide) =>
            {
                Shape first = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 10, 10, 50, 50);
                Shape second = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeOval, 100, 10, 50, 50);
                first.Select(MsoTriState.msoTrue);
                second.Select(MsoTriState.msoFalse);
                addIn.OnSlideColorizer(null);
                Form form = Open("PowerPointTools3.SlideColorizerForm");
                Field<TabControl>(form, "TimelineView").SelectedTab = Field<TabPage>(form, "TimingTab");
                Field<Button>(form, "RepeatCountButton").PerformClick();

                string number = Resources3.StringTable.GetString2(76638);
                Assert.Equal("1", PowerPointTools2.PowerPointHelpers.GetShapeTagValue(first, number));
                Assert.Equal("2", PowerPointTools2.PowerPointHelpers.GetShapeTagValue(second, number));
            });
        }

        [Fact]
        public void PastedShapeTextGoesBackToItsOwnShapes()
        {
            Run((addIn, slide) =>
            {
                Shape first = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 100, 100, 300, 50);
                first.TextFrame2.TextRange.Text = "one";
                Shape second = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 100, 300, 300, 50);
                second.TextFrame2.TextRange.Text = "two";
                addIn.OnSlideColorizer(null);
                Form form = Open("PowerPointTools3.SlideColorizerForm");
                Field<TabControl>(form, "TimelineView").SelectedTab = Field<TabPage>(form, "ShadowTab");
                // The text as the copy button leaves it: each shape's text after a '+'.
                Clipboard.SetText("+one+two");
                Field<Button>(form, "ExportOpenButton").PerformClick();

                Assert.Equal("one", first.TextFrame2.TextRange.Text);
                Assert.Equal("two", second.TextFrame2.TextRange.Text);
            });
        }

        [Fact]
        public void LogTipShowsOncePerPresentationAndTurnedOffStaysOff()
        {
            Run((addIn, slide) =>
            {
                SyvoMex.PAHelperTool.RegistryConfig.GlobleConfig.IsShowLogtips = true;
                addIn.OnLogTip(null);
                addIn.OnLogTip(null);
                // Once per presentation: the second call finds the presentation registered (Open wants a single tip).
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
                addIn.OnCopyToPathEnd(null);

                Assert.Equal(new[] { "Dialogs3.MessageDisplay" }, Messages);
                Assert.Equal(1, slide.Shapes.Count);
            });
        }

        [Fact]
        public void PublishingAPictureThatDoesNotLoadFailsInsteadOfThrowing()
        {
            // The Slide Tool Box's publish step (AnimationPublisher.PublishAnimation) handed a file that is no picture.
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString());
            string work = System.IO.Path.GetTempPath() + "eXobXXjiMlOf9KlVYMl\\";
            bool hadWork = System.IO.Directory.Exists(work);
            System.IO.Directory.CreateDirectory(dir);
            try
            {
                var request = new Animation.Publishing.AnimationPublisher.AnimationRequest();
                request.SetFilePath(System.IO.Path.Combine(dir, "picture.png"));
                System.IO.File.WriteAllText(request.GetFilePath(), "not a picture");

                Assert.False(Animation.Publishing.AnimationPublisher.PublishAnimation(request));
            }
            finally
            {
                System.IO.Directory.Delete(dir, true);
                if (!hadWork && System.IO.Directory.Exists(work))
                    System.IO.Directory.Delete(work, true);
            }
        }

        [Fact]
        public void ExportingGroupsTicksEveryRowAndTheBoxUnticksThem()
        {
            // A group of the shape library, held in memory only (here it has no file to read).
            var library = Services2.ShapeLibrary.GetInstance();
            library.GetGroupCount();
            library.SectionLoaded[Office.ShapeXml.Base.AnimationStoreBase.StoreSection.Shapes] = true;
            library.Groups.Add(new RecordModels.RecordItem { Key = "g", Value = "g" });
            try
            {
                using (var form = new App.AnimationLibraryUi.AnimationLibraryForm())
                {
                    var rows = Field<Galleries.AnimationGallery>(form, "pictureGrid1").Items;
                    Assert.Contains(rows.CheckedItems, row => (string)row.Tag == "g");
                    Field<CheckBox>(form, "chbAll").Checked = false;
                    Assert.Empty(rows.CheckedItems);
                }
            }
            finally
            {
                library.InvalidateSection(Office.ShapeXml.Base.AnimationStoreBase.StoreSection.All);
            }
        }

        [Fact]
        public void PickingColoursFillsTheSwatchesFromTheBackgroundScan()
        {
            string file = System.IO.Path.GetTempFileName();
            using (var image = new System.Drawing.Bitmap(1000, 1000))
            {
                System.Drawing.Graphics.FromImage(image).Clear(System.Drawing.Color.Red);
                image.Save(file, System.Drawing.Imaging.ImageFormat.Png);
            }
            bool check = Control.CheckForIllegalCrossThreadCalls;
            try
            {
                using (var form = new App.ColorPicking.ColorPickerDialog(file))
                {
                    // The dialog turns the check off; on, a control touched off its own thread throws.
                    Control.CheckForIllegalCrossThreadCalls = true;
                    form.Show();
                    for (int i = 0; i < 300 && !Field<bool>(form, "colorsLoaded"); i++)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(20);
                    }
                    Assert.NotEmpty(Field<ThumbnailGrid.ThumbnailGridPanel>(form, "pnlCustomColor").GetItems());
                }
            }
            finally
            {
                Control.CheckForIllegalCrossThreadCalls = check;
                System.IO.File.Delete(file);
            }
        }

        // The modal windows that came up during a job: each is noted and closed, as a user would.
        static readonly System.Collections.Generic.List<string> Messages = new System.Collections.Generic.List<string>();

        static void Run(Action<SyvoMex.TaldeMex, Slide> job)
        {
            Messages.Clear();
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
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => !FloatBoxSetting.StaysOpen(f)).ToList())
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
