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
    // The outline and shortcut settings windows, opened from their ribbon callbacks on the PowerPoint stand-in
    // (both used to bring the host down under Mono); their buttons pressed and their results read back.
    public class CrashFixTests : IDisposable
    {
        readonly SyvoMex.TaldeMex addIn = new SyvoMex.TaldeMex();
        readonly Presentation presentation;
        readonly Slide slide;
        Array custom = new object[0];

        public CrashFixTests()
        {
            Microsoft.Office.Interop.PowerPoint.Application app = PowerPointApplication.Start();
            presentation = app.Presentations.Add(MsoTriState.msoTrue);
            slide = presentation.Slides.Add(1, PpSlideLayout.ppLayoutBlank);
            Shape textBox = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 100, 300, 300, 50);
            textBox.TextFrame2.TextRange.Text = "Abc";
            presentation.Slides.Add(2, PpSlideLayout.ppLayoutBlank);
            addIn.OnConnection(app, ext_ConnectMode.ext_cm_Startup, null, ref custom);
            slide.Select();
        }

        public void Dispose()
        {
            foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => !FloatBoxSetting.StaysOpen(f)).ToList())
                form.Dispose();
            addIn.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
        }

        [Fact]
        public void OutlineMakesASlideOfEachPartOfTheText()
        {
            var form = Open<SlideOutline.OutlineForm>("OnSlideOutline");
            Field<TextBox>(form, "txtText").Text = "X|Y";

            Click(form, "cmdClearText");

            Assert.Equal(new[] { "Abc", "", "X", "Y" }, Texts());
        }

        [Fact]
        public void OutlineSplitsTheSlideTextIntoASlideForEachCharacter()
        {
            var form = Open<SlideOutline.OutlineForm>("OnSlideOutline");

            Click(form, "pbOfficeDock8By12");

            Assert.Equal(new[] { "A", "b", "c", "" }, Texts());
        }

        [Fact]
        public void OutlineMakesTwoCopiesOfTheSlide()
        {
            var form = Open<SlideOutline.OutlineForm>("OnSlideOutline");

            Click(form, "cmdSameFontSize");

            Assert.Equal(new[] { "Abc", "Abc", "Abc", "" }, Texts());
        }

        [Fact]
        public void OutlineMovesTheSlideToANewLayoutThatSetsItsTextApart()
        {
            var form = Open<SlideOutline.OutlineForm>("OnSlideOutline");

            Click(form, "cmdFontSmall");

            // Text and background are both black: the new layout's background is their inverse.
            Assert.Equal(0xFFFFFF, slide.CustomLayout.Background.Fill.ForeColor.RGB);
        }

        [Fact]
        public void ShortcutSettingsOpen()
        {
            // Opening it makes the hot key manager's message window, whose caption Mono's X11 driver sets as the title.
            var form = Open<ShortcutSettings.ShortcutSettingsForm>("OnShortcutSettings");

            Assert.True(form.Visible);
        }

        string[] Texts()
        {
            return presentation.Slides.Cast<Slide>().Select(s => string.Concat(s.Shapes.Cast<Shape>().Select(x => x.TextFrame2.TextRange.Text))).ToArray();
        }

        T Open<T>(string callback) where T : Form
        {
            addIn.GetType().GetMethod(callback).Invoke(addIn, new object[] { null });
            return System.Windows.Forms.Application.OpenForms.OfType<T>().Last();
        }

        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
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
