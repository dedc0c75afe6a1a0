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
    // Windows that only the left-out animation editor opened, reached through their ribbon buttons on the stand-in.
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

        [Fact]
        public void PhrasePickerWritesThePickedPhraseIntoTheSelectedShape()
        {
            PhrasePicker.PhrasePickerForm form = Run<PhrasePicker.PhrasePickerForm>("OnPhrasePicker");
            string phrase = Field<Control>(form, "previewInput").Text;

            Field<IButtonControl>(form, "insertButton").PerformClick();
            Field<IButtonControl>(form, "okButton").PerformClick();

            // The picker hands its text over on a pool thread.
            for (int i = 0; i < 50 && shape.TextFrame.TextRange.Text == "Hello"; i++)
                System.Threading.Thread.Sleep(100);
            Assert.NotEqual("", phrase);
            Assert.Equal("Hello" + phrase, shape.TextFrame.TextRange.Text);
        }

        [Fact]
        public void SliderLookIsSavedWhenItsWindowCloses()
        {
            // The saved look, in the store's own encoding; colours whose channels all have two hex digits.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\SyvoMex"))
            {
                key.SetValue("UserData", Hashing.FileHashHelper.EncodeString("2105376|2105376|2105376|2105376|2105376|2105376|2105376|2105376|0|0|4|False|8,6|12,15|"));
            }
            App.Settings.HintPopup form = Run<App.Settings.HintPopup>("OnSliderLook");
            Field<ColorPickerHost.ColorPicker>(form, "axisColorPicker").Value = Color.FromArgb(0x30, 0x40, 0x50);

            Field<IButtonControl>(form, "ExitButton").PerformClick();

            using (RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\SyvoMex"))
            {
                string data = Hashing.FileHashHelper.DecodeString((string)key.GetValue("UserData"));
                Assert.Equal((0x504030).ToString(), data.Split('|')[0]);
            }
            var slider = new SharedModels.SliderControl();
            AppearanceSettings.AppearanceStore.Instance().ExportTo(slider);
            Assert.Equal(Color.FromArgb(0x30, 0x40, 0x50).ToArgb(), slider.AxisColor.ToArgb());
        }
    }
}
