using System;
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
    // The jobs of part D3, run through their ribbon callbacks on SyvoMex.TaldeMex on the PowerPoint stand-in.
    public class D3Tests : IDisposable
    {
        readonly SyvoMex.TaldeMex addIn = new SyvoMex.TaldeMex();
        readonly Slide slide;
        readonly Shape rectangle, oval;
        readonly Timer closer = new Timer { Interval = 200 };
        Array custom = new object[0];
        int messages;

        public D3Tests()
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
                {
                    box.Close();
                    messages++;
                }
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
        public void FrameRecorderBuildsAnAnimationFromTheRecordedFrames()
        {
            var form = Open<PageSelector.PageSelectorForm>("OnPageSelector");
            Click(form, "addFrameButton");
            rectangle.Left = 300;
            Click(form, "addFrameButton");

            Click(form, "finishButton");

            Assert.Contains(slide.TimeLine.MainSequence.Cast<Effect>(), e => e.Shape.Name == rectangle.Name);
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void FrameRecorderKeepsTheFillColourOfAShapeThatStartsHidden()
        {
            OfficeObject.ModelOf<OfficeObject>(rectangle.Fill.ForeColor).Set("Type", MsoColorType.msoColorTypeRGB);
            rectangle.Fill.ForeColor.RGB = 0x0000FF;
            rectangle.Visible = MsoTriState.msoFalse;
            var form = Open<PageSelector.PageSelectorForm>("OnPageSelector");
            Click(form, "addFrameButton");
            rectangle.Visible = MsoTriState.msoTrue;
            Click(form, "addFrameButton");

            Click(form, "finishButton");

            Assert.Equal(0x0000FF, rectangle.Fill.ForeColor.RGB);
        }

        [Fact]
        public void LayoutNoticeOpensTheSmartLayoutPane()
        {
            var form = Open<LayoutPreview.LayoutPreviewDialog>("OnLayoutPreview");

            Click(form, "buttonOk");

            Assert.True(addIn.GetActivePane(typeof(TaldeMex.PersonalSmartLayout.PersonalSmartLayoutLib)).Visible);
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void FrameRecorderNeedsASelectedShape()
        {
            addIn.Application.ActiveWindow.Selection.Unselect();
            var form = Open<PageSelector.PageSelectorForm>("OnPageSelector");

            Click(form, "addFrameButton");

            Assert.Null(Field<SlideFrameAnimation.FrameAnimationBuilder>(form, "animationBuilder"));
        }

        [Fact]
        public void GuideStepsThroughItsPagesToTheTextImport()
        {
            var guide = Open<GuideWindows.GuideForm>("OnGuide");
            foreach (string next in new[] { "webButton", "browserButton", "docsButton", "tutorialButton" })
                Click(guide, next);
            Assert.Same(Field<TabPage>(guide, "returnPage"), Field<TabControl>(guide, "guideTabs").SelectedTab);

            Click(guide, "returnButton");

            Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<SlideTextImporter.TextImportForm>());
        }

        [Fact]
        public void TextImportKeepsAnEditedItemWhenItsInputBoxIsEmpty()
        {
            var guide = Open<GuideWindows.GuideForm>("OnGuide");
            Field<TabControl>(guide, "guideTabs").SelectedTab = Field<TabPage>(guide, "returnPage");
            Click(guide, "returnButton");
            var form = System.Windows.Forms.Application.OpenForms.OfType<SlideTextImporter.TextImportForm>().Single();
            Field<TextBox>(form, "inputTextBox").Text = "first";
            Click(form, "addButton");
            var items = Field<App.ItemPanels.ItemPanel>(form, "itemPanel");
            // The item's edit button hands the item to the form; the text is changed in place.
            form.ItemEdited(items.GetItems().Single());
            Field<TextBox>(form, "editTextBox").Text = "second";

            Click(form, "addButton");

            Assert.Equal(new[] { "second" }, items.GetItems().Select(i => i.Text));
        }

        [Fact]
        public void StyleWindowScattersTheSelectedShapesOverTheSlide()
        {
            var form = Open<Office.TextStyling.FontAccessor>("OnFontAccessor");
            Field<StyledTabControls.StyledTabControl>(form, "mainTabControl").SelectTabByIndex(2);
            Field<RadioButton>(form, "radioTransparencyNone").Checked = true;

            Click(form, "distributionSelector");

            Assert.NotEqual(new[] { 100f, 350f }, new[] { rectangle.Left, oval.Left });
            float width = ((Presentation)slide.Parent).PageSetup.SlideWidth;
            Assert.All(new[] { rectangle, oval }, s => Assert.InRange(s.Left + s.Width, 0f, width));
        }

        [Fact]
        public void StyleWindowGridLeavesTheShapesWhereTheyAreWhenTheOutlineHasNoFill()
        {
            // The window is made once a session and the clean-up disposes it: this test opens a new one and puts the
            // session's back.
            FieldInfo shared = typeof(Office.TextStyling.FontAccessor).GetField("SharedInstance", BindingFlags.Static | BindingFlags.NonPublic);
            object sessions = shared.GetValue(null);
            shared.SetValue(null, Activator.CreateInstance(typeof(Office.TextStyling.FontAccessor), true));
            try
            {
                // The last selected shape is the outline whose points the grid takes; without a fill it has none.
                oval.Fill.Visible = MsoTriState.msoFalse;
                var form = Open<Office.TextStyling.FontAccessor>("OnFontAccessor");
                Field<StyledTabControls.StyledTabControl>(form, "mainTabControl").SelectTabByIndex(2);
                Field<RadioButton>(form, "gridArrangeRadio").Checked = true;

                Click(form, "distributionSelector");

                Assert.Equal(new[] { 100f, 350f }, new[] { rectangle.Left, oval.Left });
            }
            finally
            {
                shared.SetValue(null, sessions);
            }
        }

        [Fact]
        public void MeshDesignerPlacesItsTrianglesOnTheSlide()
        {
            // The names translator reads its dictionary from the file that this setting names.
            string dictionary = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "d3-translations.xml");
            System.IO.File.WriteAllText(dictionary, "<root/>");
            using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("s111520"))
                key.SetValue("s111618", dictionary);
            var form = Open<PointMeshDesigner.MeshDesignerForm>("OnMeshDesigner");
            var canvas = Field<PictureBox>(form, "canvasPictureBox");
            foreach (var point in new[] { new System.Drawing.Point(10, 10), new System.Drawing.Point(90, 10), new System.Drawing.Point(50, 80), new System.Drawing.Point(90, 90) })
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(canvas, new object[] { new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0) });
            Field<RadioButton>(form, "noFillRadioButton").Checked = true;
            Field<RadioButton>(form, "noLineRadioButton").Checked = true;

            Click(form, "createButton");

            Assert.Equal(2, slide.Shapes.Cast<Shape>().Count(s => s.Type == MsoShapeType.msoFreeform));
        }

        [Fact]
        public void LayoutEditorReadsTheSlideIntoItsShapeTree()
        {
            GroupManagement.DocumentPanel form = Open<GroupManagement.DocumentPanel>("OnDocumentPanel");

            Click(form, "addShapeButton");

            Assert.Equal(2, Field<TreeView>(form, "shapeTree").Nodes.Count);
        }

        [Fact]
        public void LayoutEditorRecountsNothingBeforeALayoutIsRead()
        {
            // The editor is made once a session and the clean-up disposes it: this test opens a new one and leaves none.
            FieldInfo instance = typeof(GroupManagement.DocumentPanel).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic);
            instance.SetValue(null, null);
            GroupManagement.DocumentPanel form = Open<GroupManagement.DocumentPanel>("OnDocumentPanel");
            instance.SetValue(null, null);
            string count = Field<Control>(form, "nameField").Text;

            Field<CheckBox>(form, "autoFitCheckBox").Checked ^= true;
            Click(form, "resetButton");

            Assert.Equal(count, Field<Control>(form, "nameField").Text);
        }

        [Fact]
        public void BusyWindowOpens()
        {
            Assert.True(Open<GifPreview.GifPreviewForm>("OnGifPreview").Visible);
        }

        [Fact]
        public void TransitionSettingsReadBackTheSavedOverrideChoice()
        {
            // A new instance reads the settings as the next start of the add-in does.
            var settings = (SlideTransitions2.TransitionSettings)Activator.CreateInstance(typeof(SlideTransitions2.TransitionSettings), true);
            settings.IsNeedOverTrans = !settings.IsNeedOverTrans;
            settings.SaveSettingsToRegistry();

            Assert.Equal(settings.IsNeedOverTrans, ((SlideTransitions2.TransitionSettings)Activator.CreateInstance(typeof(SlideTransitions2.TransitionSettings), true)).IsNeedOverTrans);
        }

        [Fact]
        public void ScrollSliderReachesItsMaximumAtTheBottom()
        {
            var slider = new SliderControls.SkinnedSlider { Size = new System.Drawing.Size(15, 150) };

            typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(slider, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 150, 0) });

            Assert.Equal(slider.Maximum, slider.Value);
        }

        [Fact]
        public void WordBatchNumberingMakesTheCopyFolder()
        {
            // The stand-in's path separator is the token s64546.
            string parent = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N")), folder = parent + "/ds64546book";
            System.IO.Directory.CreateDirectory(folder);
            System.IO.File.WriteAllText(folder + "/a.docx", "");
            var word = new SyvoMex.TaldeMex();
            word.OnConnection(WordApplication.Start(), ext_ConnectMode.ext_cm_Startup, null, ref custom);
            try
            {
                var form = Open<WordNumbering.BatchNumberingForm>("OnWordBatchNumbering");
                Field<Control>(form, "folderTextBox").Text = folder;
                Field<CheckBox>(form, "saveCopyCheckBox").Checked = true;

                Click(form, "batchButton");

                Assert.Equal(2, System.IO.Directory.GetDirectories(parent).Length);
            }
            finally
            {
                word.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
                App.Animation.Shared.AnimationStore.CurrentAnimation = addIn;
                System.IO.Directory.Delete(parent, true);
            }
        }

        [Fact]
        public void SpotlightButtonsComeBackWhenTheStrengthIsNoNumber()
        {
            // The stand-in's number format leaves the strength box with a text that is no number.
            var form = Open<PptImageSpotlight.SpotlightForm>("OnImageSpotlight");

            Click(form, "previewButton");

            Assert.True(Field<Control>(form, "previewButton").Enabled);
        }

        [Fact]
        public void SlideClipperTellsTheUserWhenTheSplitFails()
        {
            var form = Open<SlideClipper.SlideClipperForm>("OnSlideClipper");
            Field<Control>(form, "lineWidthBox").Text = "";

            Click(form, "splitButton");

            Assert.Equal(1, messages);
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
