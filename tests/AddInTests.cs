using System;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Extensibility;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointStandIn;
using Xunit;

namespace Tests
{
    public class AddInTests
    {
        [Fact]
        public void SaveButtonSavesTheActivePresentation()
        {
            Microsoft.Office.Interop.PowerPoint.Application app = PowerPointApplication.Start();
            Presentation presentation = app.Presentations.Open(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "deck.pptx"));
            presentation.Slides.Add(1, PpSlideLayout.ppLayoutBlank);
            var addIn = new SyvoMex.TaldeMex();
            Array custom = new object[0];
            addIn.OnConnection(app, ext_ConnectMode.ext_cm_Startup, null, ref custom);
            try
            {
                Assert.Same(addIn, App.Animation.Shared.AnimationStore.CurrentAnimation);
                XElement button = Buttons(addIn).Single(b => (string)b.Attribute("id") == "btnSaveToFile");
                Assert.Equal(MsoTriState.msoFalse, presentation.Saved);

                addIn.GetType().GetMethod((string)button.Attribute("onAction")).Invoke(addIn, new object[] { new Control("btnSaveToFile") });

                Assert.Equal(MsoTriState.msoTrue, presentation.Saved);
            }
            finally
            {
                addIn.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
            }
            Assert.Null(App.Animation.Shared.AnimationStore.CurrentAnimation);
        }

        [Fact]
        public void EveryRibbonButtonHasItsCallback()
        {
            var addIn = new SyvoMex.TaldeMex();
            var missing = Buttons(addIn).Select(b => (string)b.Attribute("onAction"))
                .Where(name => addIn.GetType().GetMethod(name, new[] { typeof(IRibbonControl) }) == null).ToList();
            Assert.Empty(missing);
        }

        static XElement[] Buttons(SyvoMex.TaldeMex addIn)
        {
            return XDocument.Parse(addIn.GetCustomUI("Microsoft.PowerPoint.Presentation")).Descendants()
                .Where(e => e.Attribute("onAction") != null).ToArray();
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
