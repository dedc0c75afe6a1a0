using System;
using System.IO;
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
    // The jobs of part D5, each run from its ribbon callback on SyvoMex.TaldeMex on the PowerPoint stand-in:
    // a rectangle and an oval selected on the first slide, a text box beside them.
    public class D5Tests : IDisposable
    {
        readonly Presentation presentation;
        readonly Slide slide;
        readonly Microsoft.Office.Interop.PowerPoint.Shape rectangle, oval;
        readonly SyvoMex.TaldeMex addIn = new SyvoMex.TaldeMex();
        Array custom = new object[0];
        readonly Timer closer = new Timer { Interval = 300 };
        readonly System.Collections.Generic.List<string> messages = new System.Collections.Generic.List<string>();

        public D5Tests()
        {
            // The shape-name dictionary is read from a file named under a hidden registry value: give it one.
            string dictionary = Path.Combine(Path.GetTempPath(), "d5-names.xml");
            File.WriteAllText(dictionary, "<d><a/><b/></d>");
            Microsoft.Win32.Registry.CurrentUser.CreateSubKey("s111520").SetValue("s111618", dictionary);
            Microsoft.Office.Interop.PowerPoint.Application app = PowerPointApplication.Start();
            presentation = app.Presentations.Add(MsoTriState.msoTrue);
            slide = presentation.Slides.Add(1, PpSlideLayout.ppLayoutBlank);
            rectangle = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 100, 100, 200, 100);
            oval = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeOval, 350, 120, 120, 120);
            slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 100, 300, 300, 50);
            rectangle.Select(MsoTriState.msoTrue);
            oval.Select(MsoTriState.msoFalse);
            addIn.OnConnection(app, ext_ConnectMode.ext_cm_Startup, null, ref custom);
            // A message box the job shows is noted and closed, as the user would.
            closer.Tick += (sender, e) =>
            {
                foreach (Form box in System.Windows.Forms.Application.OpenForms.OfType<Dialogs3.MessageDisplay>().ToList())
                {
                    messages.Add(box.Text);
                    box.Close();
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

        // Runs the ribbon callback and answers the window it opened.
        T Open<T>(string callback) where T : Form
        {
            addIn.GetType().GetMethod(callback).Invoke(addIn, new object[] { null });
            return System.Windows.Forms.Application.OpenForms.OfType<T>().Last();
        }

        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        // Presses a button of the window as the user does.
        static void Click(object owner, string button)
        {
            Click(Field<Control>(owner, button));
        }

        static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void RenameNumbersTheSelectedShapes()
        {
            var dialog = Open<SlideRename.ShapeRenameDialog>("OnShapeRename");
            Field<TextBox>(dialog, "nameTextBox").Text = "Box";
            Click(dialog, "renameButton");
            Assert.Equal("Box1", rectangle.Name);
            Assert.Equal("Box2", oval.Name);
        }

        [Fact]
        public void PositionPanelRotatesTheSelectedShapes()
        {
            var panel = Open<SlideShapeAlignment.ShapeAlignForm>("OnShapeAlignPanel");
            Field<SliderControls2.TrackSlider>(panel, "rotationSlider").Value = 4500;
            Assert.Equal(45f, rectangle.Rotation);
            Assert.Equal(45f, oval.Rotation);
            // The rotation box raises its change on a thread-pool thread; let it end before the window goes.
            System.Threading.Thread.Sleep(500);
        }

        [Fact]
        public void PageEditorKeepsAnEditedTextItemWhenItsInputBoxIsEmpty()
        {
            var form = Open<SlideTextEditor.ShapeTextEditorForm>("OnPublishPages");
            Field<TextBox>(form, "inputText").Text = "first";
            Click(form, "picImageAdd");
            var items = Field<App.ItemPanels.ItemPanel>(form, "contentPanel");
            // The item's edit button hands the item to the form; the text is changed in place.
            form.ItemEdited(items.GetItems().Single());
            Field<TextBox>(form, "editText").Text = "second";

            Click(form, "picImageAdd");

            Assert.Equal(new[] { "second" }, items.GetItems().Select(i => i.Text));
        }

        [Fact]
        public void LayoutToolLinesTheSelectedShapesUp()
        {
            var form = Open<SlideLayoutTool.MainForm>("OnSlideLayoutTool");
            Click(form, "arrangeSelectedButton");
            Assert.Equal(new[] { 220f, 220f }, new[] { rectangle.Top, oval.Top });
            Assert.True(oval.Left > rectangle.Left);
        }

        [Fact]
        public void ShapeGridLinesUpTheColumnsOfASelectedGrid()
        {
            var panel = Open<ShapeGridAddIn.ShapeGridPanel>("OnShapeGrid");
            // Four boxes in two rows, the lower row shifted right; selected while the panel is open.
            Microsoft.Office.Interop.PowerPoint.Shape[] boxes = Enumerable.Range(0, 4).Select(i =>
                slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 100 + (i % 2) * 127 + (i / 2) * 14, 300 + (i / 2) * 95 + (i % 2) * 5, 100, 60)).ToArray();
            for (int i = 0; i < 4; i++)
                boxes[i].Select(i == 0 ? MsoTriState.msoTrue : MsoTriState.msoFalse);
            Click((Control)Field<System.Collections.IDictionary>(panel, "buttonsByMode")[SlideRendering.ArrangeMode.AlignLeft]);
            Assert.Equal(new[] { 100f, 227f, 100f, 227f }, boxes.Select(b => b.Left));
        }

        [Fact]
        public void ShapeGridPreviewIsUndoneAfterTheSelectionIsTakenAgain()
        {
            // The panel is made once a session and the clean-up disposes it: this test opens a new one and leaves none.
            FieldInfo instance = typeof(ShapeGridAddIn.ShapeGridPanel).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic);
            instance.SetValue(null, null);
            var panel = Open<ShapeGridAddIn.ShapeGridPanel>("OnShapeGrid");
            instance.SetValue(null, null);
            Microsoft.Office.Interop.PowerPoint.Shape[] boxes = Enumerable.Range(0, 4).Select(i =>
                slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 100 + (i % 2) * 127 + (i / 2) * 14, 300 + (i / 2) * 95 + (i % 2) * 5, 100, 60)).ToArray();
            for (int i = 0; i < 4; i++)
                boxes[i].Select(i == 0 ? MsoTriState.msoTrue : MsoTriState.msoFalse);
            var button = (Control)Field<System.Collections.IDictionary>(panel, "buttonsByMode")[SlideRendering.ArrangeMode.AlignLeft];
            // The pointer rests on the button (a preview), the same shapes are selected again, then the pointer leaves.
            typeof(Control).GetMethod("OnMouseHover", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, new object[] { EventArgs.Empty });
            for (int i = 0; i < 4; i++)
                boxes[i].Select(i == 0 ? MsoTriState.msoTrue : MsoTriState.msoFalse);
            typeof(Control).GetMethod("OnMouseLeave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, new object[] { EventArgs.Empty });
            Assert.Equal(new[] { 100f, 227f, 114f, 241f }, boxes.Select(b => b.Left));
        }

        [Fact]
        public void RenameWithABlankNameWarnsAndRenamesNothing()
        {
            var dialog = Open<SlideRename.ShapeRenameDialog>("OnShapeRename");
            string name = rectangle.Name;
            int shown = messages.Count;
            Field<TextBox>(dialog, "nameTextBox").Text = "  ";
            Click(dialog, "renameButton");
            Assert.Equal(name, rectangle.Name);
            Assert.Equal(shown + 1, messages.Count);
        }
    }
}
