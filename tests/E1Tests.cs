using System;
using System.Windows.Forms;
using Extensibility;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointStandIn;
using Xunit;

namespace Tests
{
    // Mends of part E1, run on SyvoMex.TaldeMex connected to the PowerPoint stand-in.
    public class E1Tests : IDisposable
    {
        readonly SyvoMex.TaldeMex addIn = new SyvoMex.TaldeMex();
        Array custom = new object[0];

        public E1Tests()
        {
            Microsoft.Office.Interop.PowerPoint.Application app = PowerPointApplication.Start();
            Presentation presentation = app.Presentations.Add(MsoTriState.msoTrue);
            presentation.Slides.Add(1, PpSlideLayout.ppLayoutBlank);
            addIn.OnConnection(app, ext_ConnectMode.ext_cm_Startup, null, ref custom);
        }

        public void Dispose()
        {
            addIn.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
        }

        [Fact]
        public void SplitButtonDropDownShrinksWhenAnItemIsRemoved()
        {
            using (var button = new PocketSplitButton.SplitButton2())
            {
                button.Items.Add(new Label { Size = new System.Drawing.Size(80, 20) });
                button.Items.Add(new Label { Size = new System.Drawing.Size(80, 20) });
                int twoItems = button.ControlPanel.Height;
                button.Items.Add(new Label { Size = new System.Drawing.Size(80, 20) });

                button.Items.RemoveAt(2);

                Assert.Equal(twoItems, button.ControlPanel.Height);
            }
        }

        [Fact]
        public void TransferKeepsItsProgressTextOnAChunkThatDoesNotRaiseThePercent()
        {
            var listener = new Transfers.TransferProgressListener(1000);
            listener.progressChanged(new KS3.Model.ProgressEvent(KS3.Model.ProgressEvent.TRANSFERRED, 500));
            string shown = listener.StatusText;

            listener.progressChanged(new KS3.Model.ProgressEvent(KS3.Model.ProgressEvent.TRANSFERRED, 1));

            Assert.Equal(shown, listener.StatusText);
        }
    }
}
