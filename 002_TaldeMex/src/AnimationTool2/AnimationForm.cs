/*
 * Provides a single shared dialog for editing the groups of one of several libraries and for
 * adding animations from the selected PowerPoint slides into a chosen group. The constructor fills
 * the library combo and selects its first item, which runs comboLibrary_SelectedIndexChanged. That
 * handler stores the chosen LibType in comboLibrary.Tag, lists the library's groups and selects
 * the first one, which in turn runs comboGroup_SelectedIndexChanged. The group handler fills the
 * name box, the group and shape flag boxes, and the table of entries in that group.
 * buttonSave_Click and buttonAdd_Click later read the same comboLibrary.Tag and selected group, so
 * a library must have been selected before either can work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Drawing;

using Application = Microsoft.Office.Interop.PowerPoint.Application;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;

namespace AnimationTool2
{
    /// <summary>
    /// Derives from TitleBarForm and has a private constructor, so its only instance is the one the
    /// static constructor creates.
    /// </summary>
    internal class AnimationForm : App.Common.TitleBarForm
    {
        /// <summary>
        /// Assigned once, in the static constructor, and returned by GetInstance.
        /// </summary>
        static AnimationForm instance;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private App.Layout.DesignPanel designPanel;
        private Labels.DefaultLabel labelLibrary;
        private Controls.FlatComboBox comboLibrary;
        private System.Windows.Forms.TextBox textGroupName;
        private SyvoMex.AnimCheckBox checkGroupFlag8;
        private SyvoMex.AnimCheckBox checkGroupFlag4;
        private SyvoMex.AnimCheckBox checkGroupFlag2;
        private Controls.FlatComboBox comboGroup;
        /// <summary>
        /// Shows the Icon of the first entry in the selected group; buttonSave_Click writes it back
        /// only when it differs from the copy kept in checkShapeFlag2.Tag.
        /// </summary>
        private System.Windows.Forms.TextBox textShapeExtra;
        private Labels.DefaultLabel labelShapeTiming;
        private Labels.DefaultLabel labelShapeExtra;
        private Labels.DefaultLabel labelGroupTiming;
        private Labels.DefaultLabel labelGroupName;
        private Labels.DefaultLabel labelGroup;
        private App.Controls.RoundedButton buttonSave;
        private SyvoMex.AnimCheckBox checkShapeFlag16;
        private SyvoMex.AnimCheckBox checkShapeFlag8;
        private SyvoMex.AnimCheckBox checkShapeFlag4;
        private SyvoMex.AnimCheckBox checkShapeFlag2;
        /// <summary>
        /// Its four columns are built in the constructor, and its rows are rebuilt on every group
        /// change.
        /// </summary>
        private PocketTable.Models.Table tableShapes;
        private System.Windows.Forms.Button buttonUp;
        private System.Windows.Forms.Button buttonDown;
        private SyvoMex.AnimCheckBox checkGroupFlag16;
        private App.Controls.RoundedButton buttonApplyAttribute;
        private System.Windows.Forms.TextBox textFourthAttribute;
        private System.Windows.Forms.TextBox textThirdAttribute;
        private System.Windows.Forms.TextBox textSecondAttribute;
        private System.Windows.Forms.TextBox textFirstAttribute;
        private Labels.DefaultLabel labelFourthAttribute;
        private Labels.DefaultLabel labelThirdAttribute;
        private Labels.DefaultLabel labelSecondAttribute;
        private Labels.DefaultLabel labelFirstAttribute;
        private Labels.DefaultLabel labelBatch;
        private App.Controls.RoundedButton buttonAdd;
        private Labels.DefaultLabel labelAdd;

        /// <summary>
        /// Any access to the class runs the static constructor first, so this returns the instance
        /// built there; if that constructor threw, the access fails with a
        /// TypeInitializationException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AnimationForm GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static AnimationForm()
        {
            // Startup initialization runs before the instance is built, and the instance
            // constructor calls it again as its first step.
            Bootstrap.StartupHelper.EnsureInitialized();

            instance = new AnimationForm();
        }



        /// <summary>
        /// 构造函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private AnimationForm()
        {
            // This call comes before InitializeComponent, so it runs before any control is
            // created.
            Bootstrap.StartupHelper.EnsureInitialized();

            //使用组件设计的初始化方法
            this.InitializeComponent();

            //设置表格的行列宽度
            PocketTable.Models.TextColumn tcColumn1 =
                new PocketTable.Models.TextColumn(Resources3.StringTable.GetString2(248776),
                (int)(this.tableShapes.Width * 0.15));
            // The first two columns receive Id and Title in comboGroup_SelectedIndexChanged and
            // cannot be edited.
            tcColumn1.Editable = false;

            PocketTable.Models.TextColumn tcColumn2 =
                new PocketTable.Models.TextColumn(Resources3.StringTable.GetString2(248784), 
                (int)(this.tableShapes.Width * 0.25));
            tcColumn2.Editable = false;

            PocketTable.Models.TextColumn tcColumn3 =
                new PocketTable.Models.TextColumn(Resources3.StringTable.GetString2(248794), 
                (int)(this.tableShapes.Width * 0.30));
            // The third and fourth columns receive Description and Comment and can be edited in
            // the table.
            tcColumn3.Editable = true;

            PocketTable.Models.TextColumn tcColumn4 =
                new PocketTable.Models.TextColumn(Resources3.StringTable.GetString2(248806), 
                (int)(this.tableShapes.Width * 0.29));
            tcColumn4.Editable = true;

            this.tableShapes.ColumnModel =
                new PocketTable.Models.ColumnModel(new PocketTable.Models.Column[]
                {tcColumn1, tcColumn2, tcColumn3, tcColumn4});

            //设置表格的初始行
            this.tableShapes.TableModel = new PocketTable.Models.TableModel();
            // This fixes the height of every row added later for library entries.
            this.tableShapes.TableModel.RowHeight = 25;

            // Each option pairs a LibType with display text. comboLibrary_SelectedIndexChanged
            // casts ValueItem.ObjValue back to LibType, so every item added here must carry one.
            this.comboLibrary.Items.Add(
               new AnimationModels.ValueItem(
                SyvoMex.LibType.Lib_ShapeLib,
                Resources3.StringTable.GetString2(248818)));

            this.comboLibrary.Items.Add(
               new AnimationModels.ValueItem(
                SyvoMex.LibType.Lib_ShapeStyleLib,
                Resources3.StringTable.GetString2(248828)));

            this.comboLibrary.Items.Add(
               new AnimationModels.ValueItem(
                SyvoMex.LibType.Lib_ShapeColorLib,
                Resources3.StringTable.GetString2(248838)));

            this.comboLibrary.Items.Add(
               new AnimationModels.ValueItem(
                SyvoMex.LibType.Lib_AnimLib,
                Resources3.StringTable.GetString2(179118)));

            this.comboLibrary.Items.Add(
               new AnimationModels.ValueItem(
                SyvoMex.LibType.Lib_PathLib,
                Resources3.StringTable.GetString2(179260)));

            this.comboLibrary.Items.Add(
               new AnimationModels.ValueItem(
                SyvoMex.LibType.Lib_TextAnimLib,
                Resources3.StringTable.GetString2(248848)));

            this.comboLibrary.Items.Add(
               new AnimationModels.ValueItem(
                SyvoMex.LibType.Lib_AnimSetLib,
                Resources3.StringTable.GetString2(179796)));

            this.comboLibrary.Items.Add(
               new AnimationModels.ValueItem(
                SyvoMex.LibType.Lib_LinkLib,
                Resources3.StringTable.GetString2(248862)));

            // The display and value member names are read from the string table;
            // comboGroup_SelectedIndexChanged sets the same pair.
            this.comboLibrary.DisplayMember = Resources3.StringTable.GetString2(141900);
            this.comboLibrary.ValueMember = Resources3.StringTable.GetString2(141918);
            // The change from no selection to index 0 raises SelectedIndexChanged, which
            // InitializeComponent has wired up. This sets comboLibrary.Tag and loads the first
            // library's groups, so it must come after all items are added.
            this.comboLibrary.SelectedIndex = 0;
        }



        /// <summary>
        /// 相关事件函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void buttonExit_Click(object sender, EventArgs e)
        {
            // The window is hidden first, then the terminated notice is raised, and then the
            // PowerPoint application of the current animation is activated.
            this.HideWindow();

            this.RaiseTerminated();

            App.Animation.Shared.AnimationStore.CurrentAnimation.Application.Activate();
        }

        /// <summary>
        /// 相关事件函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Saving needs a selected group; with none, the method returns without writing
            // anything.
            AnimationModels.ValueItem itemLib = this.comboGroup.SelectedItem 
                as AnimationModels.ValueItem;

            if (itemLib == null)
            {
                return;
            }

            RecordModels.RecordItem groupItem = 
                (RecordModels.RecordItem)itemLib.ObjValue;

            // The manager is found from the LibType that comboLibrary_SelectedIndexChanged stored
            // in comboLibrary.Tag.
            Office.ShapeXml.Base.AnimationStoreBase manLib = 
                LibraryUi.LibraryPanel.GetLibManager((SyvoMex.LibType)this.comboLibrary.Tag);
            {
                // StrText is the group name shown when the group was loaded, so a rename is sent
                // only if the text box was edited.
                if (this.textGroupName.Text != itemLib.StrText)
                {
                    manLib.RenameGroup(groupItem.Key, this.textGroupName.Text);
                }

                // Each checked group box sets its bit. For example, boxes 2 and 8 checked give 2 |
                // 8 = 10. Bit 1 is never set here.
                int iShowStyle = 0;
                if (this.checkGroupFlag2.Checked)
                {
                    iShowStyle |= 2;
                }
                if (this.checkGroupFlag4.Checked)
                {
                    iShowStyle |= 4;
                }
                if (this.checkGroupFlag8.Checked)
                {
                    iShowStyle |= 8;
                }
                if (this.checkGroupFlag16.Checked)
                {
                    iShowStyle |= 16;
                }

                // The group timing is written on every save, whether or not the boxes changed.
                manLib.SetGroupTiming(groupItem.Key, iShowStyle);

                // The shape boxes form their own mask the same way. For example, 4 and 16 checked
                // give 20.
                int eShowStyle = 0;
                if (this.checkShapeFlag2.Checked)
                {
                    eShowStyle |= 2;
                }
                if (this.checkShapeFlag4.Checked)
                {
                    eShowStyle |= 4;
                }
                if (this.checkShapeFlag8.Checked)
                {
                    eShowStyle |= 8;
                }
                if (this.checkShapeFlag16.Checked)
                {
                    eShowStyle |= 16;
                }

                manLib.SetShapeTiming(groupItem.Key, eShowStyle);

                // checkShapeFlag2.Tag holds the Icon value loaded for the group's first entry, so
                // the extra attribute is written only when the text box differs from it.
                if ((string)this.checkShapeFlag2.Tag != this.textShapeExtra.Text)
                {
                    manLib.SetShapeExtraAttribute(groupItem.Key, this.textShapeExtra.Text);
                }

                // The second and third attribute boxes are written only when their text differs
                // from string-table id 34431. The same id is passed as the last
                // AnimationEffectInfo argument in buttonAdd_Click.
                if (this.textSecondAttribute.Text != Resources3.StringTable.GetString2(34431))
                {
                    manLib.SetShapeSecondAttribute(groupItem.Key, this.textSecondAttribute.Text);
                }

                if (this.textThirdAttribute.Text != Resources3.StringTable.GetString2(34431))
                {
                    manLib.SetShapeThirdAttribute(groupItem.Key, this.textThirdAttribute.Text);
                }
            }
        }

        /// <summary>
        /// 相关事件函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void comboLibrary_SelectedIndexChanged(object sender, EventArgs e)
        {
            AnimationModels.ValueItem itemLib = this.comboLibrary.SelectedItem 
                as AnimationModels.ValueItem;

            // ObjValue holds the LibType that the constructor paired with this item.
            SyvoMex.LibType libType = (SyvoMex.LibType)itemLib.ObjValue;

            // This must be set before the group selection below, because
            // comboGroup_SelectedIndexChanged reads the library type from this Tag.
            this.comboLibrary.Tag = libType;

            Office.ShapeXml.Base.AnimationStoreBase manLib = 
                LibraryUi.LibraryPanel.GetLibManager(libType);
            {
                int iManCnt = manLib.GetGroupCount();

                // The group list is replaced rather than extended, and comboGroup.Tag keeps the
                // current library manager.
                this.comboGroup.Items.Clear();
                this.comboGroup.Tag = manLib;

                for (int i = 0; i < iManCnt; i++)
                {
                    RecordModels.RecordItem manItem = manLib.GetGroupAt(i);

                    // Each item wraps the group's RecordItem with its Value as display text; that
                    // text later fills the name box and is compared on save.
                    this.comboGroup.Items.Add(
                     new AnimationModels.ValueItem(manItem, manItem.Value));
                }

                this.comboGroup.DisplayMember = Resources3.StringTable.GetString2(141900);
                this.comboGroup.ValueMember = Resources3.StringTable.GetString2(141918);

                // Selecting index 0 runs comboGroup_SelectedIndexChanged for the first group; a
                // library with no groups gets no selection here.
                if (this.comboGroup.Items.Count > 0)
                {
                    this.comboGroup.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// 相关事件函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void comboGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            AnimationModels.ValueItem itemLib = this.comboGroup.SelectedItem
                as AnimationModels.ValueItem;

            // ObjValue is the RecordItem stored by comboLibrary_SelectedIndexChanged, and its Key
            // links library entries to this group.
            RecordModels.RecordItem groupItem =
                (RecordModels.RecordItem)itemLib.ObjValue;

            this.textGroupName.Text = itemLib.StrText;

            // With no Range every box is checked; otherwise each box shows one bit. For example,
            // Flags 6 checks boxes 2 and 4 and clears 8 and 16.
            this.checkGroupFlag2.Checked = groupItem.Range == null || (groupItem.Range.Flags & 2) != 0;
            this.checkGroupFlag4.Checked = groupItem.Range == null || (groupItem.Range.Flags & 4) != 0;
            this.checkGroupFlag8.Checked = groupItem.Range == null || (groupItem.Range.Flags & 8) != 0;
            this.checkGroupFlag16.Checked = groupItem.Range == null || (groupItem.Range.Flags & 16) != 0;

            // BeginUpdate pairs with EndUpdate at the end of the method and brackets the full
            // rebuild of the rows.
            this.tableShapes.BeginUpdate();
            this.tableShapes.TableModel.Rows.Clear();

            Office.ShapeXml.Base.AnimationStoreBase manLib =
                LibraryUi.LibraryPanel.GetLibManager((SyvoMex.LibType)this.comboLibrary.Tag);
            {
                // Every entry in the library is scanned, and only entries whose Category equals
                // the group Key become rows.
                int iEffectCnt = manLib.GetShapeCount();

                ItemModels.PageEntry effectKit = null;

                for (int i = 0; i < iEffectCnt; i++)
                {
                    ItemModels.PageEntry tmpKit = manLib.GetShapeAt(i);
                    if (tmpKit.Category == groupItem.Key)
                    {
                        // The first matching entry, in library order, supplies the shape extra
                        // text and shape flags below.
                        if (effectKit == null)
                        {
                            effectKit = tmpKit;
                        }

                        PocketTable.Models.Cell c1 = new PocketTable.Models.Cell(tmpKit.Id);
                        PocketTable.Models.Cell c2 = new PocketTable.Models.Cell(tmpKit.Title);
                        PocketTable.Models.Cell c3 = new PocketTable.Models.Cell(tmpKit.Description);
                        PocketTable.Models.Cell c4 = new PocketTable.Models.Cell(tmpKit.Comment);

                        // The cell order Id, Title, Description, Comment matches the four columns
                        // built in the constructor.
                        PocketTable.Models.Row r1 = new PocketTable.Models.Row(new PocketTable.Models.Cell[] { c1, c2, c3, c4 });
                        this.tableShapes.TableModel.Rows.Add(r1);
                    }
                }

                // When the group has no entries, the shape extra box, its Tag copy and the shape
                // flag boxes keep their earlier values.
                if (effectKit != null)
                {
                    ItemModels.PageEntry dominKit = effectKit;
                    {
                        // The loaded Icon is kept here so buttonSave_Click can tell whether the
                        // extra text was edited.
                        this.checkShapeFlag2.Tag = dominKit.Icon;

                        this.textShapeExtra.Text = dominKit.Icon;

                        // Schedule follows the same rule as the group Range: with null every box
                        // is checked, otherwise each box shows its bit.
                        this.checkShapeFlag2.Checked = dominKit.Schedule == null || (dominKit.Schedule.Flags & 2) != 0;
                        this.checkShapeFlag4.Checked = dominKit.Schedule == null || (dominKit.Schedule.Flags & 4) != 0;
                        this.checkShapeFlag8.Checked = dominKit.Schedule == null || (dominKit.Schedule.Flags & 8) != 0;
                        this.checkShapeFlag16.Checked = dominKit.Schedule == null || (dominKit.Schedule.Flags & 16) != 0;
                    }
                }
            }

            this.tableShapes.EndUpdate();
        }

        /// <summary>
        /// 相关事件函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void buttonUp_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// 相关事件函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void buttonDown_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// 相关事件函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // Adding needs a selected group, whose Key becomes the destination of the new items.
            AnimationModels.ValueItem itemLib = this.comboGroup.SelectedItem
                as AnimationModels.ValueItem;

            if (itemLib == null)
            {
                return;
            }

            RecordModels.RecordItem groupItem =
                (RecordModels.RecordItem)itemLib.ObjValue;

            // Only the animation-set, animation and text-animation library types have a branch;
            // any other type does nothing.
            SyvoMex.LibType libType = (SyvoMex.LibType)this.comboLibrary.Tag;

            if (libType == SyvoMex.LibType.Lib_AnimSetLib)
            {
                #region 添加动画集库条目
                {
                    Microsoft.Office.Interop.PowerPoint.SlideRange slides = PowerPointTools2.PowerPointHelpers.GetSelectedSlides();

                    int cnt = 0;

                    foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in slides)
                    {
                        // A slide is used only if it has at least two shapes and at least one
                        // effect in its main sequence.
                        if (slide.Shapes.Count < 2 || slide.TimeLine.MainSequence.Count < 1)
                        {
                            continue;
                        }

                        // The key is the current tick count followed by the counter, which counts
                        // used slides. For example, ticks 500 and counter 3 give "5003". The
                        // counter separates slides handled within the same tick.
                        string f1 = System.DateTime.Now.Ticks.ToString() + (cnt++).ToString();

                        //获取幻灯片中的首个带文本的形状
                        Microsoft.Office.Interop.PowerPoint.Shape aokThere = null;
                        // MainSequence is indexed from 1, so this is the shape that the slide's
                        // first effect animates.
                        Microsoft.Office.Interop.PowerPoint.Shape shapeEfft1 = slide.TimeLine.MainSequence[1].Shape;

                        // The caption comes from the first other shape whose text frame holds
                        // text; the animated shape itself is skipped.
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in slide.Shapes)
                        {
                            if (shape == shapeEfft1 || shape.HasTextFrame != Microsoft.Office.Core.MsoTriState.msoTrue ||
                                shape.TextFrame2.HasText != Microsoft.Office.Core.MsoTriState.msoTrue)
                            {
                                continue;
                            }
                            else
                            {
                                aokThere = shape; break;
                            }
                        }

                        // cnt has already been incremented, so the first used slide's default
                        // caption ends in 1.
                        string f2 = Resources3.StringTable.GetString2(248872) + cnt.ToString();

                        if (aokThere != null)
                        {
                            f2 = aokThere.TextFrame2.TextRange.Text;
                        }

                        // The animated shape is registered under key f1 in the chosen group, with
                        // f2 as its caption.
                        SlideAnimation.SlideAnimator.GetInstance().ApplyRegisteredAnimation
                            (shapeEfft1, f1, groupItem.Key, f2);
                    }

                    // The notice appears only if at least one slide was used.
                    if (cnt > 0)
                    {
                        Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(248904),
                         this, Resources3.StringTable.GetString2(55902),
                         Dialogs3.MessageDisplay.MessageButtons.OK, true,
                         true, Resources3.StringTable.GetString2(55914),
                         Resources3.StringTable.GetString2(55922), -1,
                         false, Resources3.StringTable.GetString2(55914),
                         false,
                         Dialogs3.MessageDisplay.MessageIcon.Information, string.Empty,
                         false);
                    }
                }
                #endregion
            }
            else if (libType == SyvoMex.LibType.Lib_AnimLib || libType == SyvoMex.LibType.Lib_TextAnimLib)
            {
                #region 添加动画库条目
                {
                    // Every collected effect maps to its description; the whole map is handed to
                    // one store in a single call at the end.
                    Dictionary<Microsoft.Office.Interop.PowerPoint.Effect, Animation.Effects.AnimationEffectInfo>
                        aokDicts = new Dictionary<Microsoft.Office.Interop.PowerPoint.Effect, Animation.Effects.AnimationEffectInfo>();

                    Microsoft.Office.Interop.PowerPoint.SlideRange slides = PowerPointTools2.PowerPointHelpers.GetSelectedSlides();

                    int cnt = 0;

                    foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in slides)
                    {
                        // A slide with at least two shapes and exactly one effect yields that
                        // effect, captioned with text from another shape. Every other slide adds
                        // all of its main-sequence effects, captioned with their DisplayName. A
                        // slide with no effects adds nothing.
                        if (slide.Shapes.Count >= 2 && slide.TimeLine.MainSequence.Count == 1)
                        {
                            string f1 = System.DateTime.Now.Ticks.ToString() + (cnt++).ToString();

                            Microsoft.Office.Interop.PowerPoint.Shape aokThere = null;
                            Microsoft.Office.Interop.PowerPoint.Shape shapeEfft1 = slide.TimeLine.MainSequence[1].Shape;

                            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in slide.Shapes)
                            {
                                if (shape == shapeEfft1 || shape.HasTextFrame != Microsoft.Office.Core.MsoTriState.msoTrue ||
                                    shape.TextFrame2.HasText != Microsoft.Office.Core.MsoTriState.msoTrue)
                                {
                                    continue;
                                }
                                else
                                {
                                    aokThere = shape; break;
                                }
                            }

                            // cnt was incremented above, so the first qualifying slide's default
                            // caption ends in 1.
                            string f2 = Resources3.StringTable.GetString2(248916) + cnt.ToString();

                            if (aokThere != null)
                            {
                                f2 = aokThere.TextFrame2.TextRange.Text;
                            }

                            Microsoft.Office.Interop.PowerPoint.Effect aokEfftxx = slide.TimeLine.MainSequence[1];

                            // The description is built from the effect's type and the class that
                            // AnimationHelper.GetEffectClass reports for it.
                            Animation.Effects.AnimationEffectInfo saxAdditional =
                                new Animation.Effects.AnimationEffectInfo(aokEfftxx.EffectType,
                                AnimationTools2.AnimationHelper.GetEffectClass(aokEfftxx), false, true, Resources3.StringTable.GetString2(34431));

                            saxAdditional.Caption = f2;

                            aokDicts.Add(aokEfftxx, saxAdditional);
                        }
                        else
                        {
                            // This branch also covers slides with fewer than two shapes, so any
                            // effect on any selected slide can be collected.
                            foreach (Microsoft.Office.Interop.PowerPoint.Effect aokEfftxx in slide.TimeLine.MainSequence)
                            {
                                Animation.Effects.AnimationEffectInfo saxAdditional =
                                    new Animation.Effects.AnimationEffectInfo(aokEfftxx.EffectType,
                                    AnimationTools2.AnimationHelper.GetEffectClass(aokEfftxx), false, true, Resources3.StringTable.GetString2(34431));

                                saxAdditional.Caption = aokEfftxx.DisplayName;

                                aokDicts.Add(aokEfftxx, saxAdditional);
                            }
                        }
                    }

                    // When no effect was collected, no store is called and no notice appears.
                    if (aokDicts.Count > 0)
                    {
                        // Effects go to AnimationXmlStore for the animation library and to
                        // EffectPresetStore for the text-animation library.
                        if (libType == SyvoMex.LibType.Lib_AnimLib)
                        {
                            App.Animations.AnimationXmlStore.Instance().ApplyAnimationEffects(aokDicts, groupItem.Key);
                        }
                        else
                        {
                            AnimationPresets.EffectPresetStore.GetInstance().ApplyAnimationEffects(aokDicts, groupItem.Key);
                        }

                        Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(248904),
                         this, Resources3.StringTable.GetString2(55902),
                         Dialogs3.MessageDisplay.MessageButtons.OK, true,
                         true, Resources3.StringTable.GetString2(55914),
                         Resources3.StringTable.GetString2(55922), -1,
                         false, Resources3.StringTable.GetString2(55914),
                         false,
                         Dialogs3.MessageDisplay.MessageIcon.Information, string.Empty,
                         false);
                    }
                }
                #endregion
            }
        }



        /// <summary>
        /// 析构或部分相关处理函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Components in the container are released only on an explicit dispose, and only if a
            // container exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // The base form releases its own resources on both the disposing and finalizing paths.
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器生成的初始化方法
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.designPanel = new App.Layout.DesignPanel();

            this.buttonUp = new System.Windows.Forms.Button();
            this.buttonAdd = new App.Controls.RoundedButton();
            this.buttonApplyAttribute = new App.Controls.RoundedButton();
            this.tableShapes = new PocketTable.Models.Table();
            this.buttonDown = new System.Windows.Forms.Button();
            this.checkShapeFlag16 = new SyvoMex.AnimCheckBox();
            this.checkGroupFlag16 = new SyvoMex.AnimCheckBox();
            this.checkGroupFlag8 = new SyvoMex.AnimCheckBox();
            this.checkShapeFlag8 = new SyvoMex.AnimCheckBox();
            this.checkShapeFlag4 = new SyvoMex.AnimCheckBox();
            this.checkGroupFlag4 = new SyvoMex.AnimCheckBox();
            this.checkShapeFlag2 = new SyvoMex.AnimCheckBox();
            this.checkGroupFlag2 = new SyvoMex.AnimCheckBox();
            this.comboGroup = new Controls.FlatComboBox();
            this.comboLibrary = new Controls.FlatComboBox();
            this.textFourthAttribute = new System.Windows.Forms.TextBox();
            this.textThirdAttribute = new System.Windows.Forms.TextBox();
            this.textSecondAttribute = new System.Windows.Forms.TextBox();
            this.textFirstAttribute = new System.Windows.Forms.TextBox();
            this.textShapeExtra = new System.Windows.Forms.TextBox();
            this.textGroupName = new System.Windows.Forms.TextBox();
            this.labelAdd = new Labels.DefaultLabel();
            this.labelFourthAttribute = new Labels.DefaultLabel();
            this.labelThirdAttribute = new Labels.DefaultLabel();
            this.labelSecondAttribute = new Labels.DefaultLabel();
            this.labelFirstAttribute = new Labels.DefaultLabel();
            this.labelBatch = new Labels.DefaultLabel();
            this.labelShapeTiming = new Labels.DefaultLabel();
            this.labelShapeExtra = new Labels.DefaultLabel();
            this.labelGroupTiming = new Labels.DefaultLabel();
            this.labelGroupName = new Labels.DefaultLabel();
            this.labelGroup = new Labels.DefaultLabel();
            this.labelLibrary = new Labels.DefaultLabel();

            this.buttonSave = new App.Controls.RoundedButton();

            this.designPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableShapes)).BeginInit();
            this.SuspendLayout();
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = Resources3.StringTable.GetString2(183620);
            // 
            // designPanel
            // 
            this.designPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.designPanel.ShowBorder = true;
            this.designPanel.BorderWidth = 2;
            this.designPanel.Controls.Add(this.buttonUp);
            this.designPanel.Controls.Add(this.buttonAdd);
            this.designPanel.Controls.Add(this.buttonApplyAttribute);
            this.designPanel.Controls.Add(this.tableShapes);
            this.designPanel.Controls.Add(this.buttonDown);
            this.designPanel.Controls.Add(this.checkShapeFlag16);
            this.designPanel.Controls.Add(this.checkGroupFlag16);
            this.designPanel.Controls.Add(this.checkGroupFlag8);
            this.designPanel.Controls.Add(this.checkShapeFlag8);
            this.designPanel.Controls.Add(this.checkShapeFlag4);
            this.designPanel.Controls.Add(this.checkGroupFlag4);
            this.designPanel.Controls.Add(this.checkShapeFlag2);
            this.designPanel.Controls.Add(this.checkGroupFlag2);
            this.designPanel.Controls.Add(this.comboGroup);
            this.designPanel.Controls.Add(this.comboLibrary);
            this.designPanel.Controls.Add(this.textFourthAttribute);
            this.designPanel.Controls.Add(this.textThirdAttribute);
            this.designPanel.Controls.Add(this.textSecondAttribute);
            this.designPanel.Controls.Add(this.textFirstAttribute);
            this.designPanel.Controls.Add(this.textShapeExtra);
            this.designPanel.Controls.Add(this.textGroupName);
            this.designPanel.Controls.Add(this.labelAdd);
            this.designPanel.Controls.Add(this.labelFourthAttribute);
            this.designPanel.Controls.Add(this.labelThirdAttribute);
            this.designPanel.Controls.Add(this.labelSecondAttribute);
            this.designPanel.Controls.Add(this.labelFirstAttribute);
            this.designPanel.Controls.Add(this.labelBatch);
            this.designPanel.Controls.Add(this.labelShapeTiming);
            this.designPanel.Controls.Add(this.labelShapeExtra);
            this.designPanel.Controls.Add(this.labelGroupTiming);
            this.designPanel.Controls.Add(this.labelGroupName);
            this.designPanel.Controls.Add(this.labelGroup);
            this.designPanel.Controls.Add(this.labelLibrary);

            this.designPanel.Location = new System.Drawing.Point(5, 38);
            this.designPanel.Name = Resources3.StringTable.GetString2(144194);
            this.designPanel.Size = new System.Drawing.Size(624, 363);
            this.designPanel.TabIndex = 32;
            // 
            // buttonUp
            // 
            this.buttonUp.BackColor = System.Drawing.Color.Transparent;
            this.buttonUp.BackgroundImage = global::ImageResources.ImageResources2.LoadBitmap133();
            this.buttonUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonUp.FlatAppearance.BorderSize = 0;
            this.buttonUp.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.buttonUp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Black;
            this.buttonUp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Black;
            this.buttonUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonUp.Location = new System.Drawing.Point(604, 324);
            this.buttonUp.Margin = new System.Windows.Forms.Padding(0);
            this.buttonUp.Name = Resources3.StringTable.GetString2(177458);
            this.buttonUp.Size = new System.Drawing.Size(18, 14);
            this.buttonUp.TabIndex = 67;
            this.buttonUp.UseVisualStyleBackColor = false;
            this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(58)))), ((int)(((byte)(24)))));
            this.buttonAdd.ForeColor = System.Drawing.Color.White;
            this.buttonAdd.Location = new System.Drawing.Point(93, 336);
            this.buttonAdd.Name = Resources3.StringTable.GetString2(248942);
            this.buttonAdd.Size = new System.Drawing.Size(58, 23);
            this.buttonAdd.TabIndex = 28;
            this.buttonAdd.Text = Resources3.StringTable.GetString2(248968);
            this.buttonAdd.TextColor = System.Drawing.Color.White;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonApplyAttribute
            // 
            this.buttonApplyAttribute.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(58)))), ((int)(((byte)(24)))));
            this.buttonApplyAttribute.Location = new System.Drawing.Point(191, 311);
            this.buttonApplyAttribute.Name = Resources3.StringTable.GetString2(186628);
            this.buttonApplyAttribute.Size = new System.Drawing.Size(25, 20);
            this.buttonApplyAttribute.TabIndex = 28;
            this.buttonApplyAttribute.Text = Resources3.StringTable.GetString2(248976);
            this.buttonApplyAttribute.TextColor = System.Drawing.Color.White;
            this.buttonApplyAttribute.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // tableShapes
            // 
            this.tableShapes.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tableShapes.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.tableShapes.FullRowSelect = true;
            this.tableShapes.GridLines = PocketTable.Models.GridLines.Rows;
            this.tableShapes.HeaderFont = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tableShapes.Location = new System.Drawing.Point(224, 6);
            this.tableShapes.Name = Resources3.StringTable.GetString2(182400);
            this.tableShapes.ShowHScroll = false;
            this.tableShapes.Size = new System.Drawing.Size(378, 354);
            this.tableShapes.SupportKeyFocus = false;
            this.tableShapes.TabIndex = 35;
            this.tableShapes.Text = Resources3.StringTable.GetString2(182400);
            // 
            // buttonDown
            // 
            this.buttonDown.BackColor = System.Drawing.Color.Transparent;
            this.buttonDown.BackgroundImage = global::ImageResources.ImageResources2.LoadBitmap103();
            this.buttonDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonDown.FlatAppearance.BorderSize = 0;
            this.buttonDown.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.buttonDown.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Black;
            this.buttonDown.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Black;
            this.buttonDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDown.Location = new System.Drawing.Point(604, 342);
            this.buttonDown.Margin = new System.Windows.Forms.Padding(0);
            this.buttonDown.Name = Resources3.StringTable.GetString2(177534);
            this.buttonDown.Size = new System.Drawing.Size(18, 14);
            this.buttonDown.TabIndex = 68;
            this.buttonDown.UseVisualStyleBackColor = false;
            this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
            // 
            // checkShapeFlag16
            // 
            this.checkShapeFlag16.AutoSize = true;
            this.checkShapeFlag16.BackColor = System.Drawing.Color.Transparent;
            this.checkShapeFlag16.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            this.checkShapeFlag16.Location = new System.Drawing.Point(152, 191);
            this.checkShapeFlag16.Name = Resources3.StringTable.GetString2(248986);
            this.checkShapeFlag16.Size = new System.Drawing.Size(51, 21);
            this.checkShapeFlag16.TabIndex = 34;
            this.checkShapeFlag16.Text = Resources3.StringTable.GetString2(243782);
            this.checkShapeFlag16.UseVisualStyleBackColor = true;
            // 
            // checkGroupFlag16
            // 
            this.checkGroupFlag16.AutoSize = true;
            this.checkGroupFlag16.BackColor = System.Drawing.Color.Transparent;
            this.checkGroupFlag16.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            this.checkGroupFlag16.Location = new System.Drawing.Point(152, 111);
            this.checkGroupFlag16.Name = Resources3.StringTable.GetString2(249014);
            this.checkGroupFlag16.Size = new System.Drawing.Size(51, 21);
            this.checkGroupFlag16.TabIndex = 34;
            this.checkGroupFlag16.Text = Resources3.StringTable.GetString2(243782);
            this.checkGroupFlag16.UseVisualStyleBackColor = true;
            // 
            // checkGroupFlag8
            // 
            this.checkGroupFlag8.AutoSize = true;
            this.checkGroupFlag8.BackColor = System.Drawing.Color.Transparent;
            this.checkGroupFlag8.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            this.checkGroupFlag8.Location = new System.Drawing.Point(76, 111);
            this.checkGroupFlag8.Name = Resources3.StringTable.GetString2(249042);
            this.checkGroupFlag8.Size = new System.Drawing.Size(63, 21);
            this.checkGroupFlag8.TabIndex = 34;
            this.checkGroupFlag8.Text = Resources3.StringTable.GetString2(249072);
            this.checkGroupFlag8.UseVisualStyleBackColor = true;
            // 
            // checkShapeFlag8
            // 
            this.checkShapeFlag8.AutoSize = true;
            this.checkShapeFlag8.BackColor = System.Drawing.Color.Transparent;
            this.checkShapeFlag8.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            this.checkShapeFlag8.Location = new System.Drawing.Point(76, 191);
            this.checkShapeFlag8.Name = Resources3.StringTable.GetString2(249082);
            this.checkShapeFlag8.Size = new System.Drawing.Size(75, 21);
            this.checkShapeFlag8.TabIndex = 34;
            this.checkShapeFlag8.Text = Resources3.StringTable.GetString2(249108);
            this.checkShapeFlag8.UseVisualStyleBackColor = true;
            // 
            // checkShapeFlag4
            // 
            this.checkShapeFlag4.AutoSize = true;
            this.checkShapeFlag4.BackColor = System.Drawing.Color.Transparent;
            this.checkShapeFlag4.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            this.checkShapeFlag4.Location = new System.Drawing.Point(152, 170);
            this.checkShapeFlag4.Name = Resources3.StringTable.GetString2(249120);
            this.checkShapeFlag4.Size = new System.Drawing.Size(75, 21);
            this.checkShapeFlag4.TabIndex = 34;
            this.checkShapeFlag4.Text = Resources3.StringTable.GetString2(200470);
            this.checkShapeFlag4.UseVisualStyleBackColor = true;
            // 
            // checkGroupFlag4
            // 
            this.checkGroupFlag4.AutoSize = true;
            this.checkGroupFlag4.BackColor = System.Drawing.Color.Transparent;
            this.checkGroupFlag4.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            this.checkGroupFlag4.Location = new System.Drawing.Point(152, 87);
            this.checkGroupFlag4.Name = Resources3.StringTable.GetString2(249144);
            this.checkGroupFlag4.Size = new System.Drawing.Size(63, 21);
            this.checkGroupFlag4.TabIndex = 34;
            this.checkGroupFlag4.Text = Resources3.StringTable.GetString2(249168);
            this.checkGroupFlag4.UseVisualStyleBackColor = true;
            // 
            // checkShapeFlag2
            // 
            this.checkShapeFlag2.AutoSize = true;
            this.checkShapeFlag2.BackColor = System.Drawing.Color.Transparent;
            this.checkShapeFlag2.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            this.checkShapeFlag2.Location = new System.Drawing.Point(76, 169);
            this.checkShapeFlag2.Name = Resources3.StringTable.GetString2(249178);
            this.checkShapeFlag2.Size = new System.Drawing.Size(75, 21);
            this.checkShapeFlag2.TabIndex = 34;
            this.checkShapeFlag2.Text = Resources3.StringTable.GetString2(249204);
            this.checkShapeFlag2.UseVisualStyleBackColor = true;
            // 
            // checkGroupFlag2
            // 
            this.checkGroupFlag2.AutoSize = true;
            this.checkGroupFlag2.BackColor = System.Drawing.Color.Transparent;
            this.checkGroupFlag2.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            this.checkGroupFlag2.Location = new System.Drawing.Point(76, 85);
            this.checkGroupFlag2.Name = Resources3.StringTable.GetString2(249216);
            this.checkGroupFlag2.Size = new System.Drawing.Size(63, 21);
            this.checkGroupFlag2.TabIndex = 34;
            this.checkGroupFlag2.Text = Resources3.StringTable.GetString2(249242);
            this.checkGroupFlag2.UseVisualStyleBackColor = true;
            // 
            // comboGroup
            // 
            this.comboGroup.BackColor = System.Drawing.Color.White;
            this.comboGroup.HoverBorderColor = System.Drawing.Color.Red;
            this.comboGroup.BorderColor = System.Drawing.Color.DarkGray;
            this.comboGroup.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboGroup.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboGroup.ForeColor = System.Drawing.Color.Black;
            this.comboGroup.FormattingEnabled = true;
            this.comboGroup.SetArrowColor(System.Drawing.Color.Black);
            this.comboGroup.SetItemHeight(15);
            this.comboGroup.Location = new System.Drawing.Point(76, 30);
            this.comboGroup.MaxDropDownItems = 12;
            this.comboGroup.Name = Resources3.StringTable.GetString2(249252);
            this.comboGroup.Size = new System.Drawing.Size(139, 21);
            this.comboGroup.TabIndex = 29;
            this.comboGroup.SelectedIndexChanged += new System.EventHandler(this.comboGroup_SelectedIndexChanged);
            // 
            // comboLibrary
            // 
            this.comboLibrary.BackColor = System.Drawing.Color.White;
            this.comboLibrary.HoverBorderColor = System.Drawing.Color.Red;
            this.comboLibrary.BorderColor = System.Drawing.Color.DarkGray;
            this.comboLibrary.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboLibrary.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLibrary.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboLibrary.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboLibrary.ForeColor = System.Drawing.Color.Black;
            this.comboLibrary.FormattingEnabled = true;
            this.comboLibrary.SetArrowColor(System.Drawing.Color.Black);
            this.comboLibrary.SetItemHeight(15);
            this.comboLibrary.Location = new System.Drawing.Point(76, 7);
            this.comboLibrary.MaxDropDownItems = 12;
            this.comboLibrary.Name = Resources3.StringTable.GetString2(249278);
            this.comboLibrary.Size = new System.Drawing.Size(139, 21);
            this.comboLibrary.TabIndex = 29;
            this.comboLibrary.SelectedIndexChanged += new System.EventHandler(this.comboLibrary_SelectedIndexChanged);
            // 
            // textFourthAttribute
            // 
            this.textFourthAttribute.Location = new System.Drawing.Point(93, 310);
            this.textFourthAttribute.Name = Resources3.StringTable.GetString2(249302);
            this.textFourthAttribute.ReadOnly = true;
            this.textFourthAttribute.Size = new System.Drawing.Size(92, 21);
            this.textFourthAttribute.TabIndex = 32;
            // 
            // textThirdAttribute
            // 
            this.textThirdAttribute.Location = new System.Drawing.Point(93, 287);
            this.textThirdAttribute.Name = Resources3.StringTable.GetString2(249328);
            this.textThirdAttribute.Size = new System.Drawing.Size(122, 21);
            this.textThirdAttribute.TabIndex = 32;
            // 
            // textSecondAttribute
            // 
            this.textSecondAttribute.Location = new System.Drawing.Point(93, 263);
            this.textSecondAttribute.Name = Resources3.StringTable.GetString2(249354);
            this.textSecondAttribute.Size = new System.Drawing.Size(122, 21);
            this.textSecondAttribute.TabIndex = 32;
            // 
            // textFirstAttribute
            // 
            this.textFirstAttribute.Location = new System.Drawing.Point(93, 239);
            this.textFirstAttribute.Name = Resources3.StringTable.GetString2(249378);
            this.textFirstAttribute.Size = new System.Drawing.Size(122, 21);
            this.textFirstAttribute.TabIndex = 32;
            // 
            // textShapeExtra
            // 
            this.textShapeExtra.Location = new System.Drawing.Point(76, 138);
            this.textShapeExtra.Name = Resources3.StringTable.GetString2(249402);
            this.textShapeExtra.Size = new System.Drawing.Size(139, 21);
            this.textShapeExtra.TabIndex = 32;
            // 
            // textGroupName
            // 
            this.textGroupName.Location = new System.Drawing.Point(76, 57);
            this.textGroupName.Name = Resources3.StringTable.GetString2(249442);
            this.textGroupName.Size = new System.Drawing.Size(139, 21);
            this.textGroupName.TabIndex = 32;
            // 
            // labelAdd
            // 
            this.labelAdd.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelAdd.ForeColor = System.Drawing.Color.Black;
            this.labelAdd.Location = new System.Drawing.Point(21, 338);
            this.labelAdd.Name = Resources3.StringTable.GetString2(145290);
            this.labelAdd.Size = new System.Drawing.Size(78, 21);
            this.labelAdd.TabIndex = 31;
            this.labelAdd.Text = Resources3.StringTable.GetString2(249468);
            this.labelAdd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelFourthAttribute
            // 
            this.labelFourthAttribute.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelFourthAttribute.ForeColor = System.Drawing.Color.Black;
            this.labelFourthAttribute.Location = new System.Drawing.Point(21, 311);
            this.labelFourthAttribute.Name = Resources3.StringTable.GetString2(145188);
            this.labelFourthAttribute.Size = new System.Drawing.Size(78, 21);
            this.labelFourthAttribute.TabIndex = 31;
            this.labelFourthAttribute.Text = Resources3.StringTable.GetString2(249482);
            this.labelFourthAttribute.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelThirdAttribute
            // 
            this.labelThirdAttribute.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelThirdAttribute.ForeColor = System.Drawing.Color.Black;
            this.labelThirdAttribute.Location = new System.Drawing.Point(21, 285);
            this.labelThirdAttribute.Name = Resources3.StringTable.GetString2(144270);
            this.labelThirdAttribute.Size = new System.Drawing.Size(78, 21);
            this.labelThirdAttribute.TabIndex = 31;
            this.labelThirdAttribute.Text = Resources3.StringTable.GetString2(249496);
            this.labelThirdAttribute.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSecondAttribute
            // 
            this.labelSecondAttribute.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelSecondAttribute.ForeColor = System.Drawing.Color.Black;
            this.labelSecondAttribute.Location = new System.Drawing.Point(21, 262);
            this.labelSecondAttribute.Name = Resources3.StringTable.GetString2(144130);
            this.labelSecondAttribute.Size = new System.Drawing.Size(78, 21);
            this.labelSecondAttribute.TabIndex = 31;
            this.labelSecondAttribute.Text = Resources3.StringTable.GetString2(249510);
            this.labelSecondAttribute.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelFirstAttribute
            // 
            this.labelFirstAttribute.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelFirstAttribute.ForeColor = System.Drawing.Color.Black;
            this.labelFirstAttribute.Location = new System.Drawing.Point(21, 240);
            this.labelFirstAttribute.Name = Resources3.StringTable.GetString2(144020);
            this.labelFirstAttribute.Size = new System.Drawing.Size(78, 21);
            this.labelFirstAttribute.TabIndex = 31;
            this.labelFirstAttribute.Text = Resources3.StringTable.GetString2(249524);
            this.labelFirstAttribute.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelBatch
            // 
            this.labelBatch.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelBatch.ForeColor = System.Drawing.Color.Black;
            this.labelBatch.Location = new System.Drawing.Point(3, 215);
            this.labelBatch.Name = Resources3.StringTable.GetString2(144556);
            this.labelBatch.Size = new System.Drawing.Size(166, 21);
            this.labelBatch.TabIndex = 31;
            this.labelBatch.Text = Resources3.StringTable.GetString2(249538);
            this.labelBatch.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelShapeTiming
            // 
            this.labelShapeTiming.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelShapeTiming.ForeColor = System.Drawing.Color.Black;
            this.labelShapeTiming.Location = new System.Drawing.Point(5, 168);
            this.labelShapeTiming.Name = Resources3.StringTable.GetString2(145094);
            this.labelShapeTiming.Size = new System.Drawing.Size(78, 21);
            this.labelShapeTiming.TabIndex = 31;
            this.labelShapeTiming.Text = Resources3.StringTable.GetString2(249552);
            this.labelShapeTiming.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelShapeExtra
            // 
            this.labelShapeExtra.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelShapeExtra.ForeColor = System.Drawing.Color.Black;
            this.labelShapeExtra.Location = new System.Drawing.Point(5, 136);
            this.labelShapeExtra.Name = Resources3.StringTable.GetString2(143750);
            this.labelShapeExtra.Size = new System.Drawing.Size(78, 21);
            this.labelShapeExtra.TabIndex = 31;
            this.labelShapeExtra.Text = Resources3.StringTable.GetString2(249566);
            this.labelShapeExtra.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelGroupTiming
            // 
            this.labelGroupTiming.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelGroupTiming.ForeColor = System.Drawing.Color.Black;
            this.labelGroupTiming.Location = new System.Drawing.Point(8, 85);
            this.labelGroupTiming.Name = Resources3.StringTable.GetString2(132726);
            this.labelGroupTiming.Size = new System.Drawing.Size(63, 21);
            this.labelGroupTiming.TabIndex = 31;
            this.labelGroupTiming.Text = Resources3.StringTable.GetString2(249580);
            this.labelGroupTiming.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelGroupName
            // 
            this.labelGroupName.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelGroupName.ForeColor = System.Drawing.Color.Black;
            this.labelGroupName.Location = new System.Drawing.Point(8, 57);
            this.labelGroupName.Name = Resources3.StringTable.GetString2(142652);
            this.labelGroupName.Size = new System.Drawing.Size(63, 21);
            this.labelGroupName.TabIndex = 31;
            this.labelGroupName.Text = Resources3.StringTable.GetString2(249592);
            this.labelGroupName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelGroup
            // 
            this.labelGroup.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelGroup.ForeColor = System.Drawing.Color.Black;
            this.labelGroup.Location = new System.Drawing.Point(8, 30);
            this.labelGroup.Name = Resources3.StringTable.GetString2(142720);
            this.labelGroup.Size = new System.Drawing.Size(63, 21);
            this.labelGroup.TabIndex = 31;
            this.labelGroup.Text = Resources3.StringTable.GetString2(249604);
            this.labelGroup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelLibrary
            // 
            this.labelLibrary.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelLibrary.ForeColor = System.Drawing.Color.Black;
            this.labelLibrary.Location = new System.Drawing.Point(8, 7);
            this.labelLibrary.Name = Resources3.StringTable.GetString2(142686);
            this.labelLibrary.Size = new System.Drawing.Size(63, 21);
            this.labelLibrary.TabIndex = 31;
            this.labelLibrary.Text = Resources3.StringTable.GetString2(249616);
            this.labelLibrary.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonSave
            // 
            this.buttonSave.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(58)))), ((int)(((byte)(24)))));
            this.buttonSave.ForeColor = System.Drawing.Color.White;
            this.buttonSave.Location = new System.Drawing.Point(539, 405);
            this.buttonSave.Name = Resources3.StringTable.GetString2(142986);
            this.buttonSave.Size = new System.Drawing.Size(90, 29);
            this.buttonSave.TabIndex = 28;
            this.buttonSave.Text = Resources3.StringTable.GetString2(176204);
            this.buttonSave.TextColor = System.Drawing.Color.White;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // AnimationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(635, 438);
            this.Controls.Add(this.designPanel);
            this.Controls.Add(this.buttonSave);

            this.Location = new System.Drawing.Point(0, 0);
            this.Name = Resources3.StringTable.GetString2(249628);
            this.Padding = new System.Windows.Forms.Padding(0);

            this.ShowRefreshButton = true;

            this.Text = Resources3.StringTable.GetString2(249664);
            this.TopMost = true;

            this.Controls.SetChildIndex(this.buttonSave, 0);
            this.Controls.SetChildIndex(this.designPanel, 0);

            this.designPanel.ResumeLayout(false);
            this.designPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableShapes)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
