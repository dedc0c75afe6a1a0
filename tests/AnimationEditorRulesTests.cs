using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AnimationModels;
using Extensibility;
using ItemStrip2;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointStandIn;
using Xunit;
using Application = System.Windows.Forms.Application;

namespace Tests
{
    // The rules the editor's jobs on a picked effect rest on. Its effect list stays empty here (PopulateEffectList's row
    // labels stop at a hidden string in the translator), so each test puts in the rows it would have made and picks as
    // the user would; the editor's handlers do the rest, read back on the stand-in's timeline.
    [Collection("Reach")]
    public class AnimationEditorRulesTests : IDisposable
    {
        readonly Microsoft.Office.Interop.PowerPoint.Application app = PowerPointApplication.Start();
        readonly SyvoMex.TaldeMex addIn = new SyvoMex.TaldeMex();
        readonly Timer closer = new Timer { Interval = 100 };
        readonly List<string> messages = new List<string>();
        readonly Slide slide;
        readonly Shape shape, other;
        Array custom = new object[0];
        AnimationEditor.AnimationEditor4 editor;

        public AnimationEditorRulesTests()
        {
            slide = app.Presentations.Add(MsoTriState.msoTrue).Slides.Add(1, PpSlideLayout.ppLayoutBlank);
            shape = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 10, 20, 100, 50);
            other = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeOval, 200, 20, 80, 80);
            foreach (MsoAnimEffect kind in new[] { MsoAnimEffect.msoAnimEffectFade, MsoAnimEffect.msoAnimEffectSpin, MsoAnimEffect.msoAnimEffectFly })
                slide.TimeLine.MainSequence.AddEffect(shape, kind);
            addIn.OnConnection(app, ext_ConnectMode.ext_cm_Startup, null, ref custom);
            closer.Tick += (sender, e) =>
            {
                foreach (Dialogs3.MessageDisplay box in Application.OpenForms.OfType<Dialogs3.MessageDisplay>().Where(f => f.Visible).ToList())
                {
                    messages.Add(Field<Label>(box, "messageLabel").Text);
                    ((Button)box.AcceptButton).PerformClick();
                }
            };
            closer.Start();
            shape.Select(MsoTriState.msoTrue);
            addIn.OnAnimationEditor(null);
            editor = Application.OpenForms.OfType<AnimationEditor.AnimationEditor4>().Single();
        }

        public void Dispose()
        {
            // Only the editor is closed: the other collections' windows stay open while their tests run.
            closer.Dispose();
            editor.Dispose();
            addIn.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
        }

        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        T Control<T>(string name)
        {
            return Field<T>(editor, name);
        }

        Effect[] Effects()
        {
            return slide.TimeLine.MainSequence.Cast<Effect>().ToArray();
        }

        static AnimationBehavior[] Steps(Effect effect)
        {
            return effect.Behaviors.Cast<AnimationBehavior>().ToArray();
        }

        // The effects' rows, as PopulateEffectList makes them, then the given rows picked (the first one as a click does).
        void Pick(params int[] rows)
        {
            ItemStripPanel list = Control<ItemStripPanel>("effectList");
            list.AddItems(Effects().Select(e => new ItemStripPanel.StripItem(e.EffectType.ToString(), null, e, e.Shape.Name)).ToList());
            Select(list, true, rows);
        }

        // More rows join the selection as a Ctrl+click puts them (first) or a Shift+click (after), then the list reports it.
        static void Select(ItemStripPanel list, bool ctrl, params int[] rows)
        {
            list.SetSelectedIndex(rows[0]);
            foreach (int row in rows.Skip(1))
            {
                list.GetSelectedItems().Insert(ctrl ? 0 : list.GetSelectedItems().Count, list.GetItems()[row]);
                typeof(ItemStripPanel).GetMethod("RaiseSelectionChanged", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, null);
            }
        }

        void Step(params int[] rows)
        {
            Select(Control<ItemStripPanel>("TextFormatB"), false, rows);
        }

        // A typed value is confirmed as Enter does; the box hands it to the editor on a pool thread.
        void Type(string box, string text, Func<bool> done)
        {
            Controls2.NumericUpDown2 input = Control<Controls2.NumericUpDown2>(box);
            input.Text = text;
            input.CommitText();
            Until(done);
        }

        static void Until(Func<bool> done)
        {
            for (int i = 0; i < 50 && !done(); i++)
                System.Threading.Thread.Sleep(100);
        }

        // A menu item is clicked and its menu closes, as a click does.
        void Choose(string menu, string item)
        {
            Control<ToolStripItem>(item).PerformClick();
            Control<ContextMenuStrip>(menu).Close();
        }

        void Press(string button)
        {
            Control<IButtonControl>(button).PerformClick();
        }

        // The add-behaviour button (enabled once a behaviour is picked) opens the behaviour menu.
        void AddBehavior(string item)
        {
            Step(0);
            Press("AddBehaviorButton");
            Choose("BehaviorTypeMenu", item);
        }

        [Fact]
        public void TimingBoxesWriteThePickedEffectsTiming()
        {
            Pick(1);
            Timing timing = Effects()[1].Timing;

            Type("EffectDurationBox", "2.5", () => timing.Duration == 2.5f);
            Type("EffectDelayBox", "1.5", () => timing.TriggerDelayTime == 1.5f);
            Type("EffectRepeatCountBox", "3", () => timing.RepeatCount == 3);
            ComboBox trigger = Control<ComboBox>("TriggerTypeBox");
            trigger.SelectedItem = trigger.Items.Cast<ValueItem>().First(i => Equals(i.ObjValue, MsoAnimTriggerType.msoAnimTriggerAfterPrevious));

            Assert.Equal(new object[] { 2.5f, 1.5f, 3, MsoAnimTriggerType.msoAnimTriggerAfterPrevious },
                new object[] { timing.Duration, timing.TriggerDelayTime, timing.RepeatCount, timing.TriggerType });
            Assert.Equal(0.5f, Effects()[0].Timing.Duration);
        }

        // A picked motion path's options show its two path choices, the stored one selected.
        [Fact]
        public void PickedMotionPathShowsItsPathChoice()
        {
            slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectPathDown);
            Pick(3);

            ComboBox choice = Control<ComboBox>("ParameterChoiceBox");
            Assert.Equal(new[] { 2, 1 }, new[] { choice.Items.Count, choice.SelectedIndex });
        }

        // Up and down swap the picked effect with its neighbour; up on the first sends it last, down on the last sends it first.
        [Theory]
        [InlineData(1, "MoveUpButton", new[] { 1, 0, 2 })]
        [InlineData(0, "MoveUpButton", new[] { 1, 2, 0 })]
        [InlineData(1, "MoveDownButton", new[] { 0, 2, 1 })]
        [InlineData(2, "MoveDownButton", new[] { 2, 0, 1 })]
        public void MovingThePickedEffectReordersTheSequence(int row, string button, int[] order)
        {
            Effect[] before = Effects();
            Pick(row);

            Press(button);

            Assert.Equal(order.Select(i => before[i]).ToArray(), Effects());
        }

        [Fact]
        public void MovingSeveralEffectsIsRefused()
        {
            Effect[] before = Effects();
            Pick(0, 1);

            Press("MoveUpButton");

            Assert.Equal(new[] { "s211852" }, messages);
            Assert.Equal(before, Effects());
        }

        // The picked effect's menu sets its delay, through its delay box, to the previous effect's delay or end.
        [Theory]
        [InlineData("WithPreviousMenuItem", 1f)]
        [InlineData("AfterPreviousMenuItem", 3f)]
        public void PickedEffectStartsWithOrAfterThePreviousOne(string item, float delay)
        {
            Effects()[0].Timing.TriggerDelayTime = 1f;
            Effects()[0].Timing.Duration = 2f;
            Timing timing = Effects()[1].Timing;
            Pick(1);

            Press("EffectTimingButton");
            Choose("TimingMenu", item);

            Until(() => timing.TriggerDelayTime == delay);
            Assert.Equal(delay, timing.TriggerDelayTime);
        }

        // The picked With Previous effect's menu starts it at the end of its group, which begins at the last effect before it
        // that is not With Previous; effects after it that start on a click are not part of it.
        [Fact]
        public void PickedWithPreviousEffectStartsAtTheEndOfItsGroup()
        {
            Effects()[0].Timing.TriggerDelayTime = 1f;
            Effects()[0].Timing.Duration = 2f;
            Effects()[1].Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
            Effects()[2].Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerOnPageClick;
            Timing timing = Effects()[1].Timing;
            Pick(1);

            Press("EffectTimingButton");
            Choose("TimingMenu", "GroupEndMenuItem");

            Until(() => timing.TriggerDelayTime == 3f);
            Assert.Equal(3f, timing.TriggerDelayTime);
        }

        // The behaviour menu's items, in the order the layout gives them, each add their behaviour after the picked
        // effect's own, set as the code sets it.
        [Theory]
        [InlineData("PropertyBehaviorMenuItem", MsoAnimType.msoAnimTypeProperty)]
        [InlineData("SetBehaviorMenuItem", MsoAnimType.msoAnimTypeSet)]
        [InlineData("ColorBehaviorMenuItem", MsoAnimType.msoAnimTypeColor)]
        [InlineData("ScaleBehaviorMenuItem", MsoAnimType.msoAnimTypeScale)]
        [InlineData("RotationBehaviorMenuItem", MsoAnimType.msoAnimTypeRotation)]
        [InlineData("FilterBehaviorMenuItem", MsoAnimType.msoAnimTypeFilter)]
        [InlineData("MotionBehaviorMenuItem", MsoAnimType.msoAnimTypeMotion)]
        [InlineData("CommandBehaviorMenuItem", MsoAnimType.msoAnimTypeCommand)]
        public void BehaviourMenuAddsItsBehaviourToThePickedEffect(string item, MsoAnimType type)
        {
            Pick(0);

            AddBehavior(item);

            AnimationBehavior added = Effects()[0].Behaviors[2];
            Assert.Equal(new[] { MsoAnimType.msoAnimTypeSet, type }, Steps(Effects()[0]).Select(b => b.Type).ToArray());
            if (type == MsoAnimType.msoAnimTypeScale)
                Assert.Equal(new[] { 100f, 150f }, new[] { added.ScaleEffect.FromY, added.ScaleEffect.ToX });
            if (type == MsoAnimType.msoAnimTypeRotation)
                Assert.Equal(360f, added.RotationEffect.To);
            if (type == MsoAnimType.msoAnimTypeColor)
                Assert.Equal(255, added.ColorEffect.By.RGB);
            if (type == MsoAnimType.msoAnimTypeProperty)
                Assert.Equal(1f, added.PropertyEffect.Points[2].Time);
        }

        // Behaviours the menu adds are not listed (the list, reloaded for their type, stops at the translator's hidden XML
        // version), so the behaviours the next tests pick are put on the stand-in first.
        AnimationBehavior Behavior(MsoAnimType type)
        {
            return Effects()[0].Behaviors.Add(type, -1);
        }

        [Fact]
        public void RotationMenuItemAddsARotationToEachPickedEffect()
        {
            Pick(0, 1);
            AddBehavior("RotationBehaviorMenuItem");

            Assert.Equal(new[] { 1, 1, 0 }, Effects().Select(e => Steps(e).Count(b => b.RotationEffect.To == 360f)).ToArray());
        }

        [Fact]
        public void RotationByBoxSetsThePickedRotation()
        {
            RotationEffect rotation = Behavior(MsoAnimType.msoAnimTypeRotation).RotationEffect;
            Pick(0);
            Step(1);

            Type("RotationByBox", "90", () => rotation.By == 90f);

            Assert.Equal(90f, rotation.By);
        }

        // Chaining starts each selected behaviour where the one before ends; matching gives them the first one's delay or duration.
        [Theory]
        [InlineData("ChainDelaysButton", new[] { 1f, 3f, 3.5f }, new[] { 2f, 0.5f, 1f })]
        [InlineData("MatchDelayButton", new[] { 1f, 1f, 1f }, new[] { 2f, 0.5f, 1f })]
        [InlineData("MatchDurationButton", new[] { 1f, 0f, 0f }, new[] { 2f, 2f, 2f })]
        public void SelectedBehavioursDelaysAreChainedOrMatched(string button, float[] delays, float[] durations)
        {
            AnimationBehavior[] steps = { Effects()[0].Behaviors[1], Behavior(MsoAnimType.msoAnimTypeRotation), Behavior(MsoAnimType.msoAnimTypeScale) };
            steps[0].Timing.TriggerDelayTime = 1f;
            steps[0].Timing.Duration = 2f;
            steps[1].Timing.Duration = 0.5f;
            steps[2].Timing.Duration = 1f;
            Pick(0);
            Step(0, 1, 2);

            Press(button);

            Assert.Equal(delays, steps.Select(s => s.Timing.TriggerDelayTime).ToArray());
            Assert.Equal(durations, steps.Select(s => s.Timing.Duration).ToArray());
        }

        // PowerPoint cannot read the property of some property behaviours; such a step is listed under its type and the label
        // for an unknown property, also when the list is reloaded after the menu adds a step.
        [Fact]
        public void PropertyBehaviourWhosePropertyCannotBeReadIsListedUnderItsType()
        {
            // The names translator reads its dictionary from the file that this setting names.
            string folder = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            string dictionary = System.IO.Path.Combine(folder, "names.xml");
            System.IO.File.WriteAllText(dictionary, "<d/>");
            Microsoft.Win32.Registry.CurrentUser.CreateSubKey("s111520").SetValue("s111618", dictionary);
            FieldInfo translator = typeof(ShapeNameTranslation.Translator).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic);
            object shared = translator.GetValue(null);
            translator.SetValue(null, null);
            try
            {
                AnimationBehavior unreadable = Behavior(MsoAnimType.msoAnimTypeProperty);
                typeof(BehaviorModel).GetProperty("PropertyEffect").SetValue(OfficeObject.ModelOf<BehaviorModel>(unreadable), OfficeObject.Create<PropertyEffect>(new UnreadableProperty()));
                Pick(0);

                AddBehavior("PropertyBehaviorMenuItem");

                ShapeNameTranslation.Translator names = ShapeNameTranslation.Translator.GetInstance();
                Assert.Equal(names.LookupTranslation(Resources3.StringTable.GetString2(208922), "msoAnimTypeProperty") + names.LookupTranslation(Resources3.StringTable.GetString2(207530), Resources3.StringTable.GetString2(208942)),
                    Control<ItemStripPanel>("TextFormatB").GetItems().Single(r => r.Tag == unreadable).Text);
            }
            finally
            {
                translator.SetValue(null, shared);
                System.IO.Directory.Delete(folder, true);
            }
        }

        class UnreadableProperty : OfficeObject
        {
            public MsoAnimProperty Property
            {
                get { throw new System.Runtime.InteropServices.COMException(); }
            }
        }

        [Fact]
        public void CopiedBehavioursArePastedIntoAnotherShapesEffect()
        {
            Behavior(MsoAnimType.msoAnimTypeRotation).RotationEffect.To = 270f;
            slide.TimeLine.MainSequence.AddEffect(other, MsoAnimEffect.msoAnimEffectFade);
            Pick(0);
            Step(1);
            Press("CopyBehaviorsButton");

            Select(Control<ItemStripPanel>("effectList"), true, 3);
            Press("PasteBehaviorsButton");

            Assert.Equal(new[] { 0f, 270f }, Steps(Effects()[3]).Select(b => b.RotationEffect.To).ToArray());
        }
    }
}
