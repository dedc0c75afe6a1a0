using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Extensibility;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointStandIn;
using PowerPointTools2;
using Xunit;

namespace Tests
{
    // Ribbon jobs run as PowerPoint runs them: the add-in connected to the stand-in with a slide of three shapes;
    // each test reads the job's result back (the stand-in's shapes, the stored settings, the add-in's windows).
    public class HostJobsTests : IDisposable
    {
        readonly Microsoft.Office.Interop.PowerPoint.Application app = PowerPointApplication.Start();
        readonly SyvoMex.TaldeMex addIn = new SyvoMex.TaldeMex();
        readonly Shape rectangle, oval;

        public HostJobsTests()
        {
            Slide slide = app.Presentations.Add(MsoTriState.msoTrue).Slides.Add(1, PpSlideLayout.ppLayoutBlank);
            rectangle = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 100, 100, 200, 100);
            oval = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeOval, 350, 120, 120, 120);
            slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 100, 300, 300, 50);
            Array custom = new object[0];
            addIn.OnConnection(app, ext_ConnectMode.ext_cm_Startup, null, ref custom);
        }

        public void Dispose()
        {
            Array custom = new object[0];
            addIn.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
        }

        [Fact]
        public void WordCloudColorSchemesComeBackAsSaved()
        {
            SyvoMex.PAHelperTool.RegistryConfig.GlobleConfig.IsInitWordColor = true;
            var red = System.Drawing.Color.FromArgb(255, 0, 0);
            var blue = System.Drawing.Color.FromArgb(0, 0, 255);
            // The user's saved schemes are put back after the test.
            string file = (string)typeof(PowerPointWordCloud.WordCloudHelper).GetMethod("GetWordColorsFilePath", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, null);
            byte[] saved = System.IO.File.Exists(file) ? System.IO.File.ReadAllBytes(file) : null;
            try
            {
                PowerPointWordCloud.WordCloudHelper.SaveColorScheme(new List<List<System.Drawing.Color>> { new List<System.Drawing.Color> { red, blue }, new List<System.Drawing.Color> { blue } });

                List<List<System.Drawing.Color>> loaded = PowerPointWordCloud.WordCloudHelper.LoadColorScheme();

                Assert.Equal(new[] { 2, 1 }, loaded.Select(scheme => scheme.Count).ToArray());
                Assert.Equal(red.ToArgb(), loaded[0][0].ToArgb());
                Assert.Equal(blue.ToArgb(), loaded[1][0].ToArgb());
            }
            finally
            {
                if (saved != null) System.IO.File.WriteAllBytes(file, saved); else System.IO.File.Delete(file);
            }
        }

        // A word cloud over an opaque mask of the given size in pixels (two by two pixels a cell), and a word's board.
        static Spiral.WordCloud2 Cloud(int width, int height)
        {
            var mask = new System.Drawing.Bitmap(width, height);
            using (var graphics = System.Drawing.Graphics.FromImage(mask))
                graphics.Clear(System.Drawing.Color.Black);
            return new Spiral.WordCloud2(20, 10, System.Drawing.SystemFonts.DefaultFont, new List<Labels2.Label2> { new Labels2.Label2 { Text = "word" } }, null, new List<System.Drawing.Color> { System.Drawing.Color.Red }, mask, 0);
        }

        static Boards.Board WordBoard(int width, int height)
        {
            List<Cells.Cell2> cells;
            int columns, rows;
            Helpers.Geometry.CreateBoard(width, height, out cells, out columns, out rows);
            return new Boards.Board { Columns = columns, Rows = rows, Cells = cells };
        }

        [Fact]
        public void WordCloudPlacesTheSecondWordBesideTheFirst()
        {
            Spiral.WordCloud2 cloud = Cloud(40, 20);
            Boards.Board board = WordBoard(8, 4);
            var first = new Placements.Placement();
            var second = new Placements.Placement();

            Assert.True(cloud.TryFit(0, board, first, new List<int> { 0 }));
            Assert.True(cloud.TryFit(0, board, second, new List<int> { 0 }));

            // The word is 8 pixels wide and 4 high.
            Assert.True(Math.Abs(second.OffsetX - first.OffsetX) >= 8 || Math.Abs(second.OffsetY - first.OffsetY) >= 4);
        }

        [Fact]
        public void WordCloudPlacesAWordUprightWhenTurnedItLeavesTheGrid()
        {
            var placement = new Placements.Placement();

            Assert.True(Cloud(40, 8).TryFit(0, WordBoard(16, 2), placement, new List<int> { 90, 0 }));
            Assert.Equal(0, placement.Rotation);
        }

        [Fact]
        public void SelectingAShapeShowsTheFloatBoxWhoseFlipDropDownFlipsIt()
        {
            SyvoMex.PAHelperTool.RegistryConfig.IsShowFloat = true;
            try
            {
                rectangle.Select(MsoTriState.msoTrue);
            }
            finally
            {
                SyvoMex.PAHelperTool.RegistryConfig.IsShowFloat = false;
                // The selection tracker that the box starts polls (and pumps messages on its own thread) until the
                // session ends; the test's session ends here, so that no other test runs beside it.
                typeof(PptSmartLayout.SmartShapeTracker).GetField("isRunning", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(PptSmartLayout.SmartShapeTracker.GetInstance(), false);
            }

            FieldInfo instance = typeof(FloatBox.FloatBoxForm).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static);
            object box = instance.GetValue(null);
            Assert.NotNull(box);
            Assert.Equal(TaldeMex.PocketFloats.PocketFloatsType.AlignmentPageCenter | TaldeMex.PocketFloats.PocketFloatsType.Reversal | TaldeMex.PocketFloats.PocketFloatsType.FormatPanel,
                typeof(FloatBox.FloatBoxForm).GetField("currentFloatsType", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
            Assert.True(((Form)box).Visible);
            var buttons = (Dictionary<TaldeMex.PocketFloats.PocketFloatsType, FloatButtons.FloatButtonPanel>)typeof(FloatBox.FloatBoxForm)
                .GetField("floatButtons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            FloatButtons.FloatButtonPanel reversal = buttons[TaldeMex.PocketFloats.PocketFloatsType.Reversal];
            typeof(System.Windows.Forms.Control).GetMethod("OnMouseEnter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(reversal.MainButton, new object[] { EventArgs.Empty });
            Assert.True(reversal.HasDroppedDown());
            var flips = reversal.DropDown.Items.OfType<ButtonPanel.NavigationPanel>().Single();
            ((Button)typeof(ButtonPanel.NavigationPanel).GetField("one_to_one_btn", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(flips)).PerformClick();
            Assert.Equal(MsoTriState.msoTrue, rectangle.HorizontalFlip);
        }

        [Fact]
        public void TheFloatBoxShowsAgainWhenARefreshWhileSuspendedIsOver()
        {
            SyvoMex.PAHelperTool.RegistryConfig.IsShowFloat = true;
            bool shown;
            try
            {
                rectangle.Select(MsoTriState.msoTrue);
                // A drop-down suspends the box; a refresh while suspended is dropped, and the next one shows it again.
                FloatBox.FloatBoxForm.SetFloatBoxState(FloatBox.FloatBoxForm.FloatBoxState.Suspended);
                FloatBox.FloatBoxForm.RefreshFloatBox();
                FloatBox.FloatBoxForm.SetFloatBoxState(FloatBox.FloatBoxForm.FloatBoxState.Normal);
                shown = FloatBox.FloatBoxForm.RefreshFloatBox();
            }
            finally
            {
                SyvoMex.PAHelperTool.RegistryConfig.IsShowFloat = false;
                typeof(PptSmartLayout.SmartShapeTracker).GetField("isRunning", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(PptSmartLayout.SmartShapeTracker.GetInstance(), false);
            }

            Assert.True(shown);
        }

        [Fact]
        public void SimpleProSwitchesTheStoredMode()
        {
            PowerPointHelpers.AppTag before = PowerPointHelpers.GetModelType();

            Run("OnAnmiMode");

            Assert.NotEqual(before, PowerPointHelpers.GetModelType());
            Run("OnAnmiMode");
            Assert.Equal(before, PowerPointHelpers.GetModelType());
        }

        [Fact]
        public void SmartLayoutShowsItsPane()
        {
            Run("OnMagicMuban");

            Assert.True(addIn.GetActivePane(typeof(TaldeMex.PersonalSmartLayout.PersonalSmartLayoutLib)).Visible);
        }

        [Fact]
        public void SmartLayoutBatchWithNoSlideEndsItsLoading()
        {
            Run("OnMagicMuban");
            var scripting = (TaldeMex.PersonalSmartLayout.SmartLayoutScripting)typeof(TaldeMex.PersonalSmartLayout.PersonalSmartLayoutLib).GetField("scripting", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(addIn.GetActivePane(typeof(TaldeMex.PersonalSmartLayout.PersonalSmartLayoutLib)).Control);
            app.ActivePresentation.Slides[1].Delete();

            scripting.SmartLayoutApply2("");

            Assert.False(scripting.IsLoading);
        }

        [Fact]
        public void LogoutForgetsTheUser()
        {
            PowerPointHelpers.GetInstance().SetUserName("someone");

            Run("OnLogout");

            Assert.Equal("", PowerPointHelpers.GetInstance().GetUserName());
        }

        [Fact]
        public void TakeReferenceWithNothingSelectedOpensTheRuleSettingsAndRenamesNothing()
        {
            List<string> windows = ClosingModalWindows(() => Run("OnSetShapeRule"));

            Assert.Equal(new[] { "RulerSettingsUI.RulerSettingsForm" }, windows);
            Assert.Equal(new[] { "Shape 1", "Shape 2" }, new[] { rectangle.Name, oval.Name });
        }

        [Fact]
        public void EffectPreviewPaneOpensWithNothingSelected()
        {
            Run("OnEffectPreviewPane");

            TaskPaneHost.TaskPaneForm pane = TaskPaneHost.TaskPaneForm.PaneInstances[TaskPaneHost.AnimationName.Draw];
            Assert.True(pane.Visible);
            pane.Hide();
        }

        // The arrange window (ShapeArranger.ShowArrangeForm) loads its search tab's suggestions in the background; the links
        // that show them are set on the window's own thread.
        [Fact]
        public void SearchTabSetsItsSuggestionLinksOnTheWindowsThread()
        {
            var form = new App.Presentation.MainForm();
            try
            {
                form.Show();
                int thread = 0;
                Field<LinkLabel>(form, "suggestionLinkFirst").TextChanged += (sender, e) => thread = System.Threading.Thread.CurrentThread.ManagedThreadId;

                // With nothing selected the panel reads the selection again and turns to its search tab, as on activation.
                typeof(App.Presentation.MainForm).GetMethod("RefreshView", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { 0, false });

                for (int i = 0; i < 100 && thread == 0; i++)
                {
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
                Assert.Equal(System.Threading.Thread.CurrentThread.ManagedThreadId, thread);
            }
            finally
            {
                form.Dispose();
            }
        }

        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        [Fact]
        public void SplitButtonArrowShowsItsHoverImageOnHoverAndItsPressedImageOnPress()
        {
            using (var split = new PocketSplitButton.SplitButton2())
            {
                var hover = new System.Drawing.Bitmap(1, 1);
                var pressed = new System.Drawing.Bitmap(1, 1);
                split.DropDownButtonHoverImage = hover;
                split.DropDownButtonPressedImage = pressed;
                BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;

                typeof(System.Windows.Forms.Control).GetMethod("OnMouseHover", flags).Invoke(split.DropDownButton, new object[] { EventArgs.Empty });
                Assert.Same(hover, split.DropDownButton.BackgroundImage);
                typeof(System.Windows.Forms.Control).GetMethod("OnMouseDown", flags).Invoke(split.DropDownButton, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
                Assert.Same(pressed, split.DropDownButton.BackgroundImage);
            }
        }

        void Run(string callback)
        {
            addIn.GetType().GetMethod(callback).Invoke(addIn, new object[] { new Control(callback) });
        }

        // Runs a job that opens modal windows, closing each one it opens; answers the windows' types.
        static List<string> ClosingModalWindows(Action job)
        {
            var seen = new List<string>();
            var timer = new Timer { Interval = 300 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                {
                    seen.Add(form.GetType().FullName);
                    form.Close();
                }
            };
            timer.Start();
            try
            {
                job();
            }
            finally
            {
                timer.Stop();
            }
            return seen;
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
