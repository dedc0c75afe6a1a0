using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Extensibility;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Win32;
using PowerPointStandIn;
using Xunit;

namespace Tests
{
    // Windows that the animation editor opens (the phrase picker, the slider look), reached through its ribbon button on the stand-in.
    [Collection("Reach")]
    public class ReachTests : IDisposable
    {
        readonly Microsoft.Office.Interop.PowerPoint.Application app;
        readonly Shape shape;
        readonly SyvoMex.TaldeMex addIn = new SyvoMex.TaldeMex();
        Array custom = new object[0];

        public ReachTests()
        {
            app = PowerPointApplication.Start();
            Presentation presentation = app.Presentations.Add(MsoTriState.msoTrue);
            shape = presentation.Slides.Add(1, PpSlideLayout.ppLayoutBlank).Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 10, 20, 100, 50);
            shape.TextFrame.TextRange.Text = "Hello";
            shape.Select(MsoTriState.msoTrue);
            addIn.OnConnection(app, ext_ConnectMode.ext_cm_Startup, null, ref custom);
        }

        public void Dispose()
        {
            foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => !FloatBoxSetting.StaysOpen(f)).ToList())
            {
                form.Dispose();
            }
            addIn.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
        }

        T Run<T>(string callback) where T : Form
        {
            addIn.GetType().GetMethod(callback).Invoke(addIn, new object[] { null });
            return System.Windows.Forms.Application.OpenForms.OfType<T>().Last();
        }

        static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(name);
        }

        // The editor's buttons that open these windows stand on its effect and behaviour pages, which show once an effect
        // is picked in its list (see AnimationEditorTests): their handlers are called as the buttons call them.
        void Call(AnimationEditor.AnimationEditor4 editor, string handler)
        {
            editor.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(editor, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void PhrasePickerWritesThePickedPhraseIntoTheEditorsFormulaInput()
        {
            AnimationEditor.AnimationEditor4 editor = Run<AnimationEditor.AnimationEditor4>("OnAnimationEditor");
            Control formula = Field<Control>(editor, "SetValueBox");
            string before = formula.Text;
            Call(editor, "ShowFormulaPopup");
            PhrasePicker.PhrasePickerForm form = System.Windows.Forms.Application.OpenForms.OfType<PhrasePicker.PhrasePickerForm>().Single();
            string phrase = Field<Control>(form, "previewInput").Text;

            Field<IButtonControl>(form, "insertButton").PerformClick();
            Field<IButtonControl>(form, "okButton").PerformClick();

            // The picker hands its text over on a pool thread.
            for (int i = 0; i < 50 && formula.Text == before; i++)
                System.Threading.Thread.Sleep(100);
            Assert.NotEqual("", phrase);
            Assert.Equal("(" + before + phrase + ")", formula.Text);
        }

        [Fact]
        public void SliderLookIsSavedWhenItsWindowCloses()
        {
            // The user saved a look before, in the form the look's store reads: colours whose channels all have two hex digits
            // (on a machine with no saved look the store's defaults hold black, whose saved text stops at a hidden string).
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\SyvoMex"))
                key.SetValue("UserData", Hashing.FileHashHelper.EncodeString(string.Concat(Enumerable.Repeat((0x203040).ToString() + "|", 8)) + "0|0|4|False|8,6|12,15|"));
            AnimationEditor.AnimationEditor4 editor = Run<AnimationEditor.AnimationEditor4>("OnAnimationEditor");
            // The look window is modal: while it shows, the user gives every colour one whose channels all have two hex
            // digits (the saved colour text pads a one-digit channel with a hidden string) and closes it.
            using (var user = new Timer { Interval = 100 })
            {
                user.Tick += (sender, e) =>
                {
                    foreach (App.Settings.HintPopup form in System.Windows.Forms.Application.OpenForms.OfType<App.Settings.HintPopup>().Where(f => f.Visible).ToList())
                    {
                        foreach (FieldInfo picker in form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(ColorPickerHost.ColorPicker)))
                            ((ColorPickerHost.ColorPicker)picker.GetValue(form)).Value = Color.FromArgb(0x30, 0x40, 0x50);
                        Field<IButtonControl>(form, "ExitButton").PerformClick();
                    }
                };
                user.Start();
                Field<Button>(editor, "HintPopupButton").PerformClick();
            }

            using (RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\SyvoMex"))
            {
                string data = Hashing.FileHashHelper.DecodeString((string)key.GetValue("UserData"));
                Assert.Equal((0x504030).ToString(), data.Split('|')[0]);
            }
            Assert.Equal(Color.FromArgb(0x30, 0x40, 0x50).ToArgb(), Field<SharedModels.SliderControl>(editor, "PointSlider").AxisColor.ToArgb());
        }
    }
}
