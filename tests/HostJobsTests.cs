using System;
using System.IO;
using Xunit;

namespace Tests
{
    // Runs ribbon buttons the way PowerPoint does, through the example host on the PowerPoint stand-in.
    public class HostJobsTests
    {
        [Theory]
        [InlineData("btnShapePosition", "ShapeAlignment.ShapeAlignDialog")]
        [InlineData("btnSetAnimationProperty", "AnimationSettingsUi.AnimationSettingsForm")]
        [InlineData("btnLogin", "HelpViewer.HelpForm")]
        [InlineData("btnActivePermission", "HelpViewer.HelpForm")]
        [InlineData("btnReSaveFile", "System.Windows.Forms.CommonDialog+DialogForm")]
        [InlineData("btnLoadToCurFile", "System.Windows.Forms.CommonDialog+DialogForm")]
        public void ButtonOpensItsWindow(string button, string window)
        {
            string output = RunHost(button);
            Assert.Contains("done: " + button, output);
            Assert.Contains("form: " + window, output);
        }

        [Theory]
        [InlineData("btnMagicMuban")]
        [InlineData("btnAnimBoxHeadMore")]
        [InlineData("btnMeasureShpeByRule")]
        [InlineData("btnAnimAutoDelete")]
        [InlineData("btnFileLocation")]
        public void ButtonRunsWithoutFault(string button)
        {
            Assert.Contains("done: " + button, RunHost(button));
        }

        static string RunHost(string button)
        {
            TextWriter console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                Assert.Equal(0, ExampleHost.Program.Main(new[] { button, "1" }));
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }
    }
}
