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
    // The jobs of part D2, run through their ribbon callbacks on the PowerPoint stand-in: two shapes selected on
    // the first slide, the window's button pressed, the presentation read afterwards.
    public class D2Tests
    {
        [Fact]
        public void StepAnimationGivesEachSelectedShapeAnEffect()
        {
            using (Host host = new Host())
            {
                host.AddIn.OnStepAnimation(null);
                AnimationTools3.AnimationSettingsForm form = AnimationTools3.AnimationSettingsForm.GetInstance();
                Press(form, "buttonStepAnimation");
                form.Hide();
                Sequence sequence = host.Slide.TimeLine.MainSequence;
                Assert.Equal(2, sequence.Count);
                Assert.Equal(new[] { host.Slide.Shapes[1].Name, host.Slide.Shapes[2].Name }, new[] { sequence[1].Shape.Name, sequence[2].Shape.Name }.OrderBy(n => n));
            }
        }

        [Fact]
        public void MosaicGridFillsTheLastSelectedShapeWithCopiesOfTheFirst()
        {
            using (Host host = new Host())
            {
                host.AddIn.OnShapeGridForm(null);
                App.Forms.ShapeGridForm form = App.Forms.ShapeGridForm.GetInstance();
                Press(form, "applyButton");
                form.Hide();
                // The oval (350, 120, 120 x 120) is the template; its 10 pt cells get copies of the rectangle.
                Shape[] copies = host.Slide.Shapes.Cast<Shape>().Skip(2).ToArray();
                Assert.NotEmpty(copies);
                Assert.All(copies, c => Assert.Equal(MsoAutoShapeType.msoShapeRectangle, c.AutoShapeType));
                Assert.All(copies, c => Assert.InRange(c.Left + c.Width / 2, 340f, 480f));
                Assert.All(copies, c => Assert.InRange(c.Top + c.Height / 2, 110f, 250f));
            }
        }

        [Fact]
        public void ShapeGridNeedsTwoShapesAndLeavesOneAlone()
        {
            using (Host host = new Host())
            {
                host.Slide.Shapes[1].Select(MsoTriState.msoTrue);
                host.AddIn.OnShapeGridForm(null);
                App.Forms.ShapeGridForm form = App.Forms.ShapeGridForm.GetInstance();
                Press(form, "applyButton");
                form.Hide();
                Assert.Single(host.Messages);
                Assert.Equal(100f, host.Slide.Shapes[1].Left);
            }
        }

        [Fact]
        public void FontCheckerListsThePresentationsFontsAndMarksTheMissingOne()
        {
            // The installed fonts are read from HKLM under a hidden key name: give it Arial.
            Microsoft.Win32.Registry.LocalMachine.CreateSubKey("s65274").SetValue("Arial (TrueType)", "/tmp/arial.ttf");
            using (Host host = new Host())
            {
                foreach (string font in new[] { "Arial", "NoSuchFont" })
                {
                    Shape box = host.Slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 100, 300, 300, 50);
                    box.TextFrame.TextRange.Text = "Text";
                    box.TextFrame2.TextRange.get_Runs(1, -1).Font.Name = font;
                }
                host.AddIn.OnFontChecker(null);
                FontChecker.FontCheckerForm form = FontChecker.FontCheckerForm.GetInstance();
                // (The two autoshapes hold no text and no font name of their own.)
                ListItems.TagListItem[] fonts = Field<Galleries.AnimationGallery>(form, "gridFonts").Items.Cast<ListItems.TagListItem>().Where(f => f.Text != "").ToArray();
                form.Hide();
                Assert.Equal(new[] { "Arial", "NoSuchFont" }, fonts.Select(f => f.Text));
                Assert.Equal(new[] { System.Drawing.Color.Black, System.Drawing.Color.Red }, fonts.Select(f => f.ForeColor));
            }
        }

        [Fact]
        public void PreviewConfirmShowsTheSmartLayoutPane()
        {
            using (Host host = new Host())
            {
                host.AddIn.OnPreviewConfirm(null);
                Press(Find<App.Preview.PreviewConfirmDialog>(), "buttonPreview");
                Assert.True(host.AddIn.GetActivePane(typeof(TaldeMex.PersonalSmartLayout.PersonalSmartLayoutLib)).Visible);
            }
        }

        [Fact]
        public void ModelTipSwitchesTheModeAndStaysAwayOnceClosed()
        {
            using (Host host = new Host())
            {
                PowerPointTools2.PowerPointHelpers.AppTag before = PowerPointTools2.PowerPointHelpers.GetModelType();
                host.AddIn.OnModelTips(null);
                App.ModelTips.ModelTipsDialog tip = Find<App.ModelTips.ModelTipsDialog>();
                Press(tip, "buttonSubmit");
                Assert.NotEqual(before, PowerPointTools2.PowerPointHelpers.GetModelType());

                host.AddIn.OnModelTips(null);
                tip.GetType().GetMethod("buttonExit_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tip, new object[] { null, EventArgs.Empty });
                tip.Hide();
                host.AddIn.OnModelTips(null);
                Assert.False(tip.Visible);
                PowerPointTools2.PowerPointHelpers.StoreAppTag(before);
            }
        }

        [Fact]
        public void SlideColorsSetButtonsWriteEachFieldToItsOwnTag()
        {
            using (Host host = new Host())
            {
                host.AddIn.OnSlideColors(null);
                SlideTagging.SlideColorForm form = SlideTagging.SlideColorForm.GetInstance();
                Field<Control>(form, "thirdTextBox").Text = "5";
                Field<Control>(form, "secondTextBox").Text = "2";
                foreach (string button in new[] { "button9", "button8", "contentCheckBox" })
                    Press(form, button);
                form.Hide();
                // The number shape's limit, limit step and animate flag, as SlideAnimator reads them back.
                Assert.Equal(new[] { "5", "2", "True" }, new[] { "s69550", "s69566", "s76772" }.Select(t => PowerPointTools2.PowerPointHelpers.GetShapeTagValue(host.Slide.Shapes[1], t)));
            }
        }

        [Fact]
        public void ExcelMergeJoinsTheSelectedValuesIntoOneMergedCell()
        {
            Microsoft.Office.Interop.Excel.Worksheet sheet = RunOnExcel(addIn => addIn.OnExcelMergeSelectedCells(null), null);
            string merged = Convert.ToString(sheet["A1", Type.Missing].Value2);
            Assert.StartsWith("Name", merged);
            Assert.EndsWith("3", merged);
            Assert.Equal(4, sheet["A1", Type.Missing].MergeArea.Count);
        }

        [Fact]
        public void ExcelUnmergeFillsEachCellOfAMergedArea()
        {
            Microsoft.Office.Interop.Excel.Worksheet sheet = RunOnExcel(addIn => addIn.OnExcelUnmergeAndFillSelection(null), s => s["A1", "A2"].Merge(Type.Missing));
            Assert.Equal("Name", Convert.ToString(sheet["A2", Type.Missing].Value2));
            Assert.False((bool)sheet["A1", Type.Missing].MergeCells);
        }

        [Fact]
        public void ExcelDeleteRowsRemovesTheSelectedRows()
        {
            Microsoft.Office.Interop.Excel.Worksheet sheet = RunOnExcel(addIn => addIn.OnExcelDeleteEmptyRowsAndColumns(null), s => s["A3", Type.Missing].Value2 = "Blue");
            Assert.Equal("Blue", Convert.ToString(sheet["A1", Type.Missing].Value2));
        }

        // Runs an Excel job on the Excel stand-in: A1:B2 of the active sheet hold Name, Count / Red, 3 and are selected.
        static Microsoft.Office.Interop.Excel.Worksheet RunOnExcel(Action<SyvoMex.TaldeMex> job, Action<Microsoft.Office.Interop.Excel.Worksheet> setup)
        {
            Microsoft.Office.Interop.Excel.Application excel = ExcelApplication.Start();
            Microsoft.Office.Interop.Excel.Worksheet sheet = excel.Workbooks.Add().ActiveSheet;
            sheet["A1", "B2"].Value2 = new object[,] { { "Name", "Count" }, { "Red", 3 } };
            if (setup != null)
                setup(sheet);
            ExcelApplication.Select(sheet["A1", "B2"]);
            SyvoMex.TaldeMex addIn = new SyvoMex.TaldeMex();
            Array custom = new object[0];
            addIn.OnConnection(excel, ext_ConnectMode.ext_cm_Startup, null, ref custom);
            try
            {
                job(addIn);
            }
            finally
            {
                addIn.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
            }
            return sheet;
        }

        static T Find<T>() where T : Form
        {
            return System.Windows.Forms.Application.OpenForms.OfType<T>().Single();
        }

        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        // Presses a button of a window: PerformClick where the button has it, else its Click as a mouse click raises it.
        static void Press(Form form, string button)
        {
            Control control = Field<Control>(form, button);
            IButtonControl pressable = control as IButtonControl;
            if (pressable != null)
                pressable.PerformClick();
            else
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        sealed class Host : IDisposable
        {
            public readonly SyvoMex.TaldeMex AddIn = new SyvoMex.TaldeMex();
            public readonly Slide Slide;
            public readonly Microsoft.Office.Interop.PowerPoint.Application App = PowerPointApplication.Start();
            public readonly System.Collections.Generic.List<string> Messages = new System.Collections.Generic.List<string>();
            readonly Timer closer = new Timer { Interval = 300 };
            Array custom = new object[0];

            public Host()
            {
                Presentation presentation = App.Presentations.Add(MsoTriState.msoTrue);
                Slide = presentation.Slides.Add(1, PpSlideLayout.ppLayoutBlank);
                Slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 100, 100, 200, 100).Select(MsoTriState.msoTrue);
                Slide.Shapes.AddShape(MsoAutoShapeType.msoShapeOval, 350, 120, 120, 120).Select(MsoTriState.msoFalse);
                AddIn.OnConnection(App, ext_ConnectMode.ext_cm_Startup, null, ref custom);
                // Message boxes (modal or not) are noted and closed, as a user would.
                closer.Tick += (sender, e) =>
                {
                    foreach (Dialogs3.MessageDisplay box in System.Windows.Forms.Application.OpenForms.OfType<Dialogs3.MessageDisplay>().ToList())
                    {
                        Messages.Add(box.Text);
                        box.Close();
                    }
                };
                closer.Start();
            }

            public void Dispose()
            {
                closer.Dispose();
                AddIn.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
            }
        }
    }
}
