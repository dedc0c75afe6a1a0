using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Extensibility;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointStandIn;
using Xunit;

namespace Tests
{
    // The jobs of the folders that waited on ShapeDownloads and ShapePasteTools, on the PowerPoint stand-in:
    // one slide with a rectangle, connected as PowerPoint connects the add-in.
    public class ChainTests : IDisposable
    {
        readonly Presentation presentation;
        readonly Slide slide;
        readonly SyvoMex.TaldeMex addIn = new SyvoMex.TaldeMex();
        Array custom = new object[0];

        public ChainTests()
        {
            Microsoft.Office.Interop.PowerPoint.Application app = PowerPointApplication.Start();
            presentation = app.Presentations.Add(MsoTriState.msoTrue);
            slide = presentation.Slides.Add(1, PpSlideLayout.ppLayoutBlank);
            slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 100, 100, 200, 100);
            addIn.OnConnection(app, ext_ConnectMode.ext_cm_Startup, null, ref custom);
        }

        public void Dispose()
        {
            foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => !FloatBoxSetting.StaysOpen(f)).ToList())
                form.Dispose();
            addIn.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
        }

        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        static SyvoMex.HRESULT Dispatch(string fileText)
        {
            string file = Path.Combine(Path.GetTempPath(), "chain-scheme.xml");
            File.WriteAllText(file, fileText);
            var info = new TaldeMex.PAHelperTool.download_helper.DownLoadInfo { Type = "s72384", ResourceId = 42 };
            info.StrLocalFile = file;
            return ShapeDownloads.DownloadDispatcher.ProcessDownloadRequest(true, info);
        }

        [Fact]
        public void DownloadedAnimationSchemeIsAppliedToTheSlides()
        {
            // A scheme with a rule for head pages and a media node giving every slide 3 seconds.
            Assert.Equal(SyvoMex.HRESULT.S_OK, Dispatch("<r><s79196><s79220 s79240=\"Page_Head\"><s79288 s79312=\"Shape_Title\" /></s79220></s79196><s79054 s79136=\"-1,3\" /></r>"));
            Assert.Equal(3f, slide.SlideShowTransition.AdvanceTime);
            Assert.Equal("42", slide.Tags["s79928"]);
            Assert.Equal("42", presentation.Tags["s78736"]);
        }

        [Fact]
        public void DownloadedSchemeCyclesItsSlideTimingsAndAdvancesOnThem()
        {
            // With -2 the timings of slides 0 and 1 (2 and 4 seconds) repeat over the three slides.
            presentation.Slides.Add(2, PpSlideLayout.ppLayoutBlank);
            presentation.Slides.Add(3, PpSlideLayout.ppLayoutBlank);
            Assert.Equal(SyvoMex.HRESULT.S_OK, Dispatch("<r><s79054 s79136=\"-2,0;0,2;1,4\" /></r>"));
            Assert.Equal(new[] { 2f, 4f, 2f }, presentation.Slides.Cast<Slide>().Select(s => s.SlideShowTransition.AdvanceTime));
            Assert.All(presentation.Slides.Cast<Slide>(), s => Assert.Equal(MsoTriState.msoTrue, s.SlideShowTransition.AdvanceOnTime));
        }

        [Fact]
        public void UnreadableSchemeFailsAndLeavesTheSlides()
        {
            Assert.Equal(SyvoMex.HRESULT.S_FAILED, Dispatch("not xml"));
            Assert.Equal("", slide.Tags["s79928"]);
        }

        [Fact]
        public void LockSettingsAreStoredAndLockTheShapesOfTheSlidePart()
        {
            var preferences = ShapePasteTools.ShapePastePreferences.GetInstance();
            int before = preferences.GetProtectionLevel();
            addIn.OnShapeLockSettings(null);
            var form = System.Windows.Forms.Application.OpenForms.OfType<Settings2.PasswordSettingsForm>().Last();
            foreach (int bit in new[] { 1, 2, 4, 8, 16, 32, 64, 128, 256 })
                Field<CheckBox>(form, "protectionFlag" + bit + "CheckBox").Checked = bit == 1 || bit == 16;
            Field<CheckBox>(form, "saveSettingsCheckBox").Checked = false;
            Field<Control>(form, "okButton").GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Field<Control>(form, "okButton"), new object[] { EventArgs.Empty });
            int level = preferences.GetProtectionLevel();
            preferences.SetProtectionLevel(before);
            Assert.Equal(17, level);

            // The slide part of a copied slide, as the lock job edits it: shape 2 gets the stored locks, shape 3 none.
            const string p = "http://schemas.openxmlformats.org/presentationml/2006/main";
            string xml = "<p:sld xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" xmlns:p=\"" + p + "\"><p:cSld><p:spTree>"
                + "<p:sp><p:nvSpPr><p:cNvPr id=\"2\" name=\"a\" /><p:cNvSpPr /><p:nvPr /></p:nvSpPr></p:sp>"
                + "<p:sp><p:nvSpPr><p:cNvPr id=\"3\" name=\"b\" /><p:cNvSpPr /><p:nvPr /></p:nvSpPr></p:sp>"
                + "</p:spTree></p:cSld></p:sld>";
            var document = new ShapeStyles.StyleDocument(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(xml)), null);
            document.ApplyFlagsByIds(new List<int> { 2 }, level);
            XmlElement[] locks = Saved(document).GetElementsByTagName("*").Cast<XmlElement>().Where(e => e.LocalName == "spLocks").ToArray();
            Assert.Single(locks);
            Assert.Equal(new[] { "noGrp", "noMove" }, locks[0].Attributes.Cast<XmlAttribute>().Select(a => a.Name));
            Assert.Equal("2", ((XmlElement)locks[0].ParentNode.PreviousSibling).GetAttribute("id"));

            Assert.True(document.TryClearFlagsByIds(new List<int> { 2 }, true));
            Assert.Equal(0, Saved(document).GetElementsByTagName("*").Cast<XmlElement>().Single(e => e.LocalName == "spLocks").Attributes.Count);
        }

        static XmlDocument Saved(ShapeStyles.StyleDocument document)
        {
            var stream = new MemoryStream();
            document.SaveToStream(ref stream);
            var saved = new XmlDocument();
            saved.Load(stream);
            return saved;
        }
    }
}
