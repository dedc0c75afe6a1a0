/*
 * Shows a panel for picking and tuning the slide transition on the active PowerPoint selection.
 * The constructor builds the layout, then fills two collapsible groups and the effect combo box
 * from the basic and advanced effect lists in TransitionSettings. Clicking or releasing the mouse
 * on an effect item writes that effect, plus the duration and advance values from the settings
 * controls, to the first selected slide. Edits in the settings controls are then pushed to the
 * same slide, and clicking the settings panel reads the slide's values back into the controls.
 * selectedItem and selectedGroup are shared between the item handlers and the toolbar buttons.
 */
using Microsoft.Office.Interop.PowerPoint;
using SyvoMex;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SlideTransitions2;
using System.Collections.Generic;
using App.Animation.Items;
using App.Controls2;
using App.Layout;
using AnimationLibraryUi;
using AnimationModels;
using ButtonControls;
using Controls;
using Controls2;
using DiagramShapes;
using Enums2;
using ImageResources;
using Labels;
using ShapeNameTranslation;
using App.Animation.Shared;
using PowerPointTools2;
using App.Animation.Items;
using Resources3;
using StackLayout;

namespace SlideTransitions
{
    class TransitionPanel : UserControl
    {
        /// <summary>
        /// Set together with selectedGroup by both effect-item handlers and never cleared, so it is
        /// non-null whenever selectedGroup is non-null.
        /// </summary>
        ShapeItem selectedItem;
        /// <summary>
        /// Either basicGroup or advancedGroup, chosen from the clicked effect's numeric value; the
        /// toolbar buttons do nothing until it is set.
        /// </summary>
        CollapsiblePanel selectedGroup;

        CollapsiblePanel basicGroup;

        CollapsiblePanel advancedGroup;

        IContainer components = null;

        TableLayoutPanel mainTable = new TableLayoutPanel();
        DesignPanel toolbarPanel = new DesignPanel();

        private Button bringToFrontButton = new Button();
        private Button deleteButton = new Button();
        DesignPanel bottomPanel = new DesignPanel();

        SmoothButton previewButtonOff = new SmoothButton();
        SmoothButton previewButton = new SmoothButton();
        TableLayoutPanel contentTable = new TableLayoutPanel();

        DesignPanel effectsBox = new DesignPanel();
        SpacedStackPanel effectsStack = new SpacedStackPanel();

        DesignPanel settingsPanel = new DesignPanel();
        FlatComboBox effectComboBox = new FlatComboBox();
        AnimCheckBox advanceOnTimeCheckBox = new AnimCheckBox();
        AnimCheckBox advanceOnClickCheckBox = new AnimCheckBox();
        DefaultLabel advanceLabel = new DefaultLabel();
        DefaultLabel effectLabel = new DefaultLabel();
        DefaultLabel durationLabel = new DefaultLabel();
        NumericUpDown2 durationBox = new NumericUpDown2();
        NumericUpDown2 minutesBox = new NumericUpDown2();
        NumericUpDown2 secondsBox = new NumericUpDown2();
        AnimCheckBox applyOptionCheckBox = new AnimCheckBox();
        FlatComboBox applyScopeComboBox = new FlatComboBox();
        Button applyButton = new Button();
        DefaultLabel applyLabel = new DefaultLabel();
        /// <summary>
        /// InitializeComponent must run first: it fills effectComboBox with designer items, and
        /// LoadEffects clears those before adding one ValueItem per effect.
        /// </summary>
        public TransitionPanel()
        {
            InitializeComponent();
            LoadEffects();
        }

        /// <summary>
        /// Runs after LoadEffects, so index 0 is the first basic effect. Setting index 0 requires
        /// at least one item, otherwise the ComboBox throws. The stack is re-laid out here because
        /// the groups were added to it before the control was sized.
        /// </summary>
        void TransitionPanel_Load(object sender, EventArgs e)
        {
            effectComboBox.SelectedIndex = 0;
            applyScopeComboBox.SelectedIndex = 0;
            effectsStack.RefreshLayout();
            Refresh();
        }

        protected void OnEffectMouseAction(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Builds one themed group, titles it by translating name, stores name in Tag and appends
        /// it to effectsStack. Call order therefore sets stacking order: LoadEffects adds the basic
        /// group before the advanced one.
        /// </summary>
        protected CollapsiblePanel CreateItemGroup(string name = "newItemGroup")
        {
            var resources = new ComponentResourceManager(typeof(AnimationLibraryPanel));
            CollapsiblePanel group = new CollapsiblePanel();
            group.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                    | AnchorStyles.Right)));
            group.AutoScroll = true;
            group.BackColor = System.Drawing.Color.White;
            group.CollapsedLogo = ((Image)(resources.GetObject(StringTable.GetString2(177052))));
            group.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            group.HoverEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            group.ExpandedLogo = ((Image)(resources.GetObject(StringTable.GetString2(177130))));
            group.TitleIcon = ((Image)(resources.GetObject(StringTable.GetString2(177204))));
            group.Location = new System.Drawing.Point(4, 1);
            group.Name = StringTable.GetString2(177274);
            group.Size = new System.Drawing.Size(211, 151);
            group.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            group.HoverStartColor = System.Drawing.Color.Lime;
            group.TabIndex = 0;
            group.TitleFont = new System.Drawing.Font(StringTable.GetString2(177324), 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            group.TitleForeColor = System.Drawing.Color.Yellow;
            group.TitleText = Translator.GetInstance().LookupTranslation(StringTable.GetString2(177336), name, true);
            group.SetTheme(CollapsiblePanel.PanelTheme.Orange);
            group.ExpandState = ExpandState.Expanded;
            group.Tag = name;
            group.VerticalPadding = 0;
            group.SetItemAlignment(LayoutMode.SCALEDOWN);
            group.ContentSize = new System.Drawing.Size(60, 22);
            group.SetDraggable(false);
            group.VerticalPadding = 3;
            effectsStack.Controls.Add(group);
            return group;
        }

        /// <summary>
        /// Runs the same steps for both effect lists. Each effect becomes a ShapeItem in its group
        /// and a ValueItem in effectComboBox, so the combo holds basic effects first, then
        /// advanced. The handlers depend on every combo entry being a ValueItem, which the initial
        /// Clear makes true.
        /// </summary>
        void LoadEffects()
        {
            effectComboBox.Items.Clear();
            basicGroup = CreateItemGroup(StringTable.GetString2(141938));
            foreach (Microsoft.Office.Interop.PowerPoint.PpEntryEffect effect in TransitionSettings.GetInstance().GetBasicEffects())
            {
                Image icon = null;
                // ppEffectNone gets its own icon in both groups; every other effect gets the
                // group's shared icon.
                if (effect == Microsoft.Office.Interop.PowerPoint.PpEntryEffect.ppEffectNone)
                {
                     icon = ImageResources2.GetBitmap242();
                }
                else
                {
                    icon = ImageResources2.GetBitmap22();
                }
                ShapeItem item = new ShapeItem();
                item.LayoutMode = 1;
                item.SplitRatio = 0.8f;
                string caption = Translator.GetInstance().LookupTranslation(StringTable.GetString2(141950), effect.ToString(), true);
                // The effect's enum name is passed as the first argument, and the click handlers
                // later parse item.Name back into PpEntryEffect.
                item.SetContent(effect.ToString(), caption, basicGroup.GetPalette(), icon, caption, null);
                item.Click += new EventHandler<MouseEventArgs>(OnEffectItemClick);
                // MouseUp also applies the effect and then runs the preview, so a click fires both
                // OnEffectItemClick and OnEffectItemPreview.
                item.MouseUp += new EventHandler<MouseEventArgs>(OnEffectItemPreview);
                item.DoubleClick += new EventHandler<MouseEventArgs>(OnEffectMouseAction);
                basicGroup.AddItem(item);
                effectComboBox.Items.Add(new ValueItem(effect, Translator.GetInstance().LookupTranslation(StringTable.GetString2(141950), effect.ToString(), true), null));
            }
            advancedGroup = CreateItemGroup(StringTable.GetString2(141990));
            foreach (Microsoft.Office.Interop.PowerPoint.PpEntryEffect effect in TransitionSettings.GetInstance().GetAdvancedEffects())
            {
                Image icon = null;
                if (effect == Microsoft.Office.Interop.PowerPoint.PpEntryEffect.ppEffectNone)
                {
                    icon = ImageResources2.GetBitmap242();
                }
                else
                {
                    icon = ImageResources2.GetBitmap232();
                }
                ShapeItem item = new ShapeItem();
                item.LayoutMode = 1;
                item.SplitRatio = 0.8f;
                string caption = Translator.GetInstance().LookupTranslation(StringTable.GetString2(141950), effect.ToString(), true);
                item.SetContent(effect.ToString(), caption, advancedGroup.GetPalette(), icon, caption, null);
                item.Click += new EventHandler<MouseEventArgs>(OnEffectItemClick);
                item.MouseUp += new EventHandler<MouseEventArgs>(OnEffectItemPreview);
                item.DoubleClick += new EventHandler<MouseEventArgs>(OnEffectMouseAction);
                advancedGroup.AddItem(item);
                effectComboBox.Items.Add(new ValueItem(effect, Translator.GetInstance().LookupTranslation(StringTable.GetString2(141950), effect.ToString(), true), null));
            }
            effectComboBox.DisplayMember = StringTable.GetString2(141900);
            effectComboBox.ValueMember = StringTable.GetString2(141918);
        }

        /// <summary>
        /// Re-lays out the groups so they follow the panel's new width.
        /// </summary>
        void TransitionPanel_Resize(object sender, EventArgs e)
        {
            effectsStack.RefreshLayout();
        }

        void ApplyItem(object sender)
        {
            if (sender is ShapeItem item)
            {
                ApplyTransition(item, true);
            }
        }

        /// <summary>
        /// BringItemToFront and DeleteItem act on the group chosen at the last item click, together
        /// with the item clicked in it.
        /// </summary>
        void BringToFrontButton_Click(object sender, EventArgs e)
        {
            if (selectedGroup != null)
            {
                selectedGroup.BringItemToFront(selectedItem);
            }
        }

        void DeleteButton_Click(object sender, EventArgs e)
        {
            if (selectedGroup != null)
            {
                selectedGroup.DeleteItem(selectedItem);
            }
        }

        /// <summary>
        /// previewButtonOff sits almost exactly under previewButton, so hiding previewButton on
        /// hover shows the red variant; leaving that variant restores the normal one.
        /// </summary>
        void PreviewButton_MouseHover(object sender, System.EventArgs e)
        {
            previewButton.Visible = false;
        }
        void PreviewButtonOff_MouseLeave(object sender, System.EventArgs e)
        {
            previewButton.Visible = true;
        }
        /// <summary>
        /// Plays the preview command only when the first selected slide already has a transition
        /// other than ppEffectNone. With no slides selected it does nothing.
        /// </summary>
        void PreviewButton_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.Application app = AnimationStore.CurrentAnimation.Application;
            if (app.ActiveWindow.Selection.SlideRange.Count > 0)
            {
                Microsoft.Office.Interop.PowerPoint.Slide slide = app.ActiveWindow.Selection.SlideRange[1];
                if (slide.SlideShowTransition.EntryEffect != Microsoft.Office.Interop.PowerPoint.PpEntryEffect.ppEffectNone)
                {
                    PowerPointHelper.ExcutemCmd(app, StringTable.GetString2(141812));
                }
            }
        }

        void ApplySelectedItem_Click(object sender, EventArgs e)
        {
            if (selectedItem != null)
            {
                ApplyTransition(selectedItem, true);
            }
        }
        /// <summary>
        /// Writes the item's effect and the current settings to the first selected slide, which is
        /// SlideRange[1] because COM collections start at 1. It returns S_FAILED without touching
        /// anything when no slide is selected. Enum.Parse throws if item.Name is not a
        /// PpEntryEffect member name, and Convert.ToSingle throws on non-numeric box text.
        /// </summary>
        HRESULT ApplyTransition(ShapeItem item, bool playDemo = false)
        {
            PpEntryEffect effect = (PpEntryEffect)System.Enum.Parse(typeof(PpEntryEffect), item.Name);
            Microsoft.Office.Interop.PowerPoint.Application app = AnimationStore.CurrentAnimation.Application;
            if (app.ActiveWindow.Selection.SlideRange.Count > 0)
            {
                Microsoft.Office.Interop.PowerPoint.Slide slide = app.ActiveWindow.Selection.SlideRange[1];
                slide.SlideShowTransition.EntryEffect = effect;
                slide.SlideShowTransition.Duration = System.Convert.ToSingle(durationBox.Text);
                slide.SlideShowTransition.AdvanceOnClick = advanceOnClickCheckBox.Checked ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse;
                slide.SlideShowTransition.AdvanceOnTime = advanceOnTimeCheckBox.Checked ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse;
                // AdvanceTime is written only when timed advance is on, so an earlier time stays
                // on the slide when it is off. Example: minutes "1" and seconds "30.5" give 1 * 60
                // + 30.5 = 90.5 seconds.
                if (advanceOnTimeCheckBox.Checked)
                {
                    slide.SlideShowTransition.AdvanceTime = System.Convert.ToSingle(minutesBox.Text) * 60 + System.Convert.ToSingle(secondsBox.Text);
                }
                if (playDemo)
                {
                    PowerPointHelper.ExcutemCmd(app, StringTable.GetString2(141812));
                }
                return HRESULT.S_OK;
            }
            return HRESULT.S_FAILED;
        }

        /// <summary>
        /// Records the clicked item and its group, then applies the effect without a preview. For
        /// ppEffectNone it stops right after applying, so the combo box and settings are not
        /// synced.
        /// </summary>
        protected void OnEffectItemClick(object sender, MouseEventArgs e)
        {
            if (sender is ShapeItem item)
            {
                selectedItem = item;
                PpEntryEffect effect = (PpEntryEffect)System.Enum.Parse(typeof(PpEntryEffect), item.Name);
                // Effects whose numeric value is 3862 or less count as basic; all higher values
                // count as advanced.
                if ((int)effect <= 3862)
                {
                    selectedGroup = basicGroup;
                }
                else
                {
                    selectedGroup = advancedGroup;
                }
                var hresult = ApplyTransition(selectedItem, false);

                if (effect == PpEntryEffect.ppEffectNone)
                    return;
                if (hresult == HRESULT.S_OK)
                {
                    // Selects the combo entry whose ObjValue equals the effect; if none matches,
                    // the combo selection stays as it was.
                    foreach (ValueItem entry in effectComboBox.Items)
                    {
                        if ((PpEntryEffect)entry.ObjValue == effect)
                        {
                            effectComboBox.SelectedItem = entry;
                            break;
                        }
                    }
                    // ApplyTransition has already written these values; this call writes duration
                    // and advance settings a second time.
                    UpdateTransitionSettings();
                }
            }
        }

        /// <summary>
        /// Follows the same path as OnEffectItemClick. For any effect other than ppEffectNone, it
        /// then runs the preview command without checking that a slide is selected.
        /// </summary>
        protected void OnEffectItemPreview(object sender, MouseEventArgs e)
        {
            if (sender is ShapeItem item)
            {
                selectedItem = item;
                PpEntryEffect effect = (PpEntryEffect)System.Enum.Parse(typeof(PpEntryEffect), item.Name);
                if ((int)effect <= 3862)
                {
                    selectedGroup = basicGroup;
                }
                else
                {
                    selectedGroup = advancedGroup;
                }
                var hresult = ApplyTransition(selectedItem, false);
                if (effect == PpEntryEffect.ppEffectNone)
                    return;
                if (hresult == HRESULT.S_OK)
                {
                    foreach (ValueItem entry in effectComboBox.Items)
                    {
                        if ((PpEntryEffect)entry.ObjValue == effect)
                        {
                            effectComboBox.SelectedItem = entry;
                            break;
                        }
                    }
                    UpdateTransitionSettings();
                }
                {
                    Microsoft.Office.Interop.PowerPoint.Application app = AnimationStore.CurrentAnimation.Application;
                    PowerPointHelper.ExcutemCmd(app, StringTable.GetString2(141812));
                }
            }
        }

        /// <summary>
        /// The minute and second boxes are editable only while timed advance is checked. The change
        /// is pushed to the slide at once.
        /// </summary>
        void AdvanceOnTimeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            minutesBox.Enabled = advanceOnTimeCheckBox.Checked;
            secondsBox.Enabled = advanceOnTimeCheckBox.Checked;
            UpdateTransitionSettings();
        }
        void Setting_Changed(object sender, EventArgs e)
        {
            UpdateTransitionSettings();
        }

        void SettingsPanel_Click(object sender, EventArgs e)
        {
            LoadTransitionSettings();
        }

        void Control_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Pushes duration and advance settings to the first selected slide. It does nothing when
        /// no slide is selected or the slide's effect is ppEffectNone, so editing the numbers never
        /// adds a transition by itself.
        /// </summary>
        void UpdateTransitionSettings()
        {
            if (!PowerPointHelpers.HasSelectedSlides(null))
                return;
            Microsoft.Office.Interop.PowerPoint._Application app = AnimationStore.CurrentAnimation.Application;
            Slide slide = app.ActiveWindow.Selection.SlideRange[1];
            SlideShowTransition sst = slide.SlideShowTransition;
            if (sst.EntryEffect == PpEntryEffect.ppEffectNone)
                return;
            sst.Duration = System.Convert.ToSingle(durationBox.Text);
            sst.AdvanceOnClick = advanceOnClickCheckBox.Checked ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse;
            sst.AdvanceOnTime = advanceOnTimeCheckBox.Checked ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse;
            if (advanceOnTimeCheckBox.Checked)
            {
                sst.AdvanceTime = System.Convert.ToSingle(minutesBox.Text) * 60 + System.Convert.ToSingle(secondsBox.Text);
            }
        }

        /// <summary>
        /// Reverse of UpdateTransitionSettings: reads the first selected slide's transition into
        /// the controls, without changing the effect combo box.
        /// </summary>
        void LoadTransitionSettings()
        {
            if (!PowerPointHelpers.HasSelectedSlides(null))
                return;
            Microsoft.Office.Interop.PowerPoint._Application app = AnimationStore.CurrentAnimation.Application;
            Slide slide = app.ActiveWindow.Selection.SlideRange[1];
            SlideShowTransition sst = slide.SlideShowTransition;
            durationBox.Text = sst.Duration.ToString(StringTable.GetString2(142002));
            advanceOnClickCheckBox.Checked = sst.AdvanceOnClick == Microsoft.Office.Core.MsoTriState.msoTrue;
            advanceOnTimeCheckBox.Checked = sst.AdvanceOnTime == Microsoft.Office.Core.MsoTriState.msoTrue;
            minutesBox.Enabled = advanceOnTimeCheckBox.Checked;
            secondsBox.Enabled = advanceOnTimeCheckBox.Checked;
            // Splits total seconds into whole minutes and the remainder. Example: 90.5 gives
            // AdvanceTimeMM = 1 and AdvanceTimeSS = 90.5 - 60 = 30.5.
            int AdvanceTimeMM = (int)(sst.AdvanceTime / 60);
            float AdvanceTimeSS = sst.AdvanceTime - AdvanceTimeMM * 60;
            minutesBox.Text = AdvanceTimeMM.ToString();
            secondsBox.Text = AdvanceTimeSS.ToString(StringTable.GetString2(56786));
        }

        #region 一键应用
        /// <summary>
        /// Maps scope index 1 to TransApply_Back and index 2 to TransApply_Front. Index 0, or any
        /// other index including -1, keeps TransApply_All. The option checkbox is passed through
        /// unchanged.
        /// </summary>
        void ApplyButton_Click(object sender, EventArgs e)
        {
            TransitionSettings.TransitionApplyScope TransApply_Range = TransitionSettings.TransitionApplyScope.TransApply_All;
            if (applyScopeComboBox.SelectedIndex == 1)
            {
                TransApply_Range = TransitionSettings.TransitionApplyScope.TransApply_Back;
            }
            else if (applyScopeComboBox.SelectedIndex == 2)
            {
                TransApply_Range = TransitionSettings.TransitionApplyScope.TransApply_Front;
            }
            TransitionSettings.GetInstance().ApplySelectedTransition(TransApply_Range, applyOptionCheckBox.Checked);
        }
        #endregion
        /// <summary>
        /// Same check and command as PreviewButton_MouseClick. Both are attached to previewButton,
        /// so one click runs this logic through both events.
        /// </summary>
        void PreviewButton_Click(object sender, System.EventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.Application app = AnimationStore.CurrentAnimation.Application;
            if (app.ActiveWindow.Selection.SlideRange.Count > 0)
            {
                Microsoft.Office.Interop.PowerPoint.Slide slide = app.ActiveWindow.Selection.SlideRange[1];
                if (slide.SlideShowTransition.EntryEffect != Microsoft.Office.Interop.PowerPoint.PpEntryEffect.ppEffectNone)
                {
                    PowerPointHelper.ExcutemCmd(app, StringTable.GetString2(141812));
                }
            }
        }
        /// <summary>
        /// Enter commits a typed value to the slide at once, and leaving the box commits it too,
        /// besides the value-changed handler.
        /// </summary>
        void NumberBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                UpdateTransitionSettings();
            }
        }
        void NumberBox_Leave(object sender, EventArgs e)
        {
            UpdateTransitionSettings();
        }
        /// <summary>
        /// components stays null in the code shown, so only base.Dispose takes effect here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a four-row main table: a 1-pixel spacer, a 32-pixel toolbar, the content that
        /// fills the rest, and a 35-pixel preview bar. The content table stacks the effects list
        /// above a 130-pixel settings panel. Each settings number box is wired to push changes
        /// through Setting_Changed, Enter and Leave. The combo items added here are cleared again
        /// by LoadEffects, and layout is suspended until every child is configured.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TransitionPanel));
            mainTable.SuspendLayout();
            toolbarPanel.SuspendLayout();
            bottomPanel.SuspendLayout();
            contentTable.SuspendLayout();
            effectsBox.SuspendLayout();
            ((ISupportInitialize)(this.effectsStack)).BeginInit();
            settingsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainTable
            // 
            this.mainTable.ColumnCount = 1;
            this.mainTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.mainTable.Controls.Add(this.toolbarPanel, 0, 1);
            this.mainTable.Controls.Add(this.bottomPanel, 0, 3);
            this.mainTable.Controls.Add(this.contentTable, 0, 2);
            this.mainTable.Dock = DockStyle.Fill;
            this.mainTable.Location = new System.Drawing.Point(0, 0);
            this.mainTable.Name = StringTable.GetString2(132414);
            this.mainTable.RowCount = 4;
            this.mainTable.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.mainTable.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.mainTable.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainTable.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.mainTable.Size = new System.Drawing.Size(319, 644);
            this.mainTable.TabIndex = 3;


            // 
            // toolbarPanel
            // 
            this.toolbarPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.toolbarPanel.ShowBorder = false;
            this.toolbarPanel.BorderWidth = 2;
            this.toolbarPanel.Controls.Add(this.bringToFrontButton);
            this.toolbarPanel.Controls.Add(this.deleteButton);
            this.toolbarPanel.Dock = DockStyle.Fill;
            this.toolbarPanel.Location = new System.Drawing.Point(0, 1);
            this.toolbarPanel.Margin = new Padding(0);
            this.toolbarPanel.Name = StringTable.GetString2(146586);
            this.toolbarPanel.Size = new System.Drawing.Size(319, 32);
            this.toolbarPanel.TabIndex = 1;

            // 
            // bringToFrontButton
            // 
            this.bringToFrontButton.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.bringToFrontButton.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bringToFrontButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString2(177406))));
            this.bringToFrontButton.BackgroundImageLayout = ImageLayout.Stretch;
            this.bringToFrontButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.bringToFrontButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(205)))), ((int)(((byte)(182)))));
            this.bringToFrontButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(228)))), ((int)(((byte)(220)))));
            this.bringToFrontButton.FlatStyle = FlatStyle.Flat;
            this.bringToFrontButton.Location = new System.Drawing.Point(258, 5);
            this.bringToFrontButton.Name = StringTable.GetString2(177458);
            this.bringToFrontButton.Size = new System.Drawing.Size(23, 23);
            this.bringToFrontButton.TabIndex = 0;
            this.bringToFrontButton.UseVisualStyleBackColor = false;
            this.bringToFrontButton.Click += new EventHandler(BringToFrontButton_Click);
            // 
            // deleteButton
            // 
            this.deleteButton.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.deleteButton.BackColor = System.Drawing.Color.WhiteSmoke;
            this.deleteButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString2(177478))));
            this.deleteButton.BackgroundImageLayout = ImageLayout.Stretch;
            this.deleteButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.deleteButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(205)))), ((int)(((byte)(182)))));
            this.deleteButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(228)))), ((int)(((byte)(220)))));
            this.deleteButton.FlatStyle = FlatStyle.Flat;
            this.deleteButton.Location = new System.Drawing.Point(286, 5);
            this.deleteButton.Name = StringTable.GetString2(177534);
            this.deleteButton.Size = new System.Drawing.Size(23, 23);
            this.deleteButton.TabIndex = 0;
            this.deleteButton.UseVisualStyleBackColor = false;
            this.deleteButton.Click += new EventHandler(DeleteButton_Click);

            // 
            // bottomPanel
            // 
            this.bottomPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(74)))), ((int)(((byte)(38)))));
            this.bottomPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.bottomPanel.ShowBorder = false;
            this.bottomPanel.BorderWidth = 2;
            this.bottomPanel.Controls.Add(this.previewButton);
            this.bottomPanel.Controls.Add(this.previewButtonOff);
            this.bottomPanel.Dock = DockStyle.Fill;
            this.bottomPanel.Location = new System.Drawing.Point(3, 612);
            this.bottomPanel.Name = StringTable.GetString2(146706);
            this.bottomPanel.Size = new System.Drawing.Size(313, 29);
            this.bottomPanel.TabIndex = 2;
            // 
            // previewButton
            // 
            this.previewButton.BackColor = System.Drawing.Color.White;
            this.previewButton.Location = new System.Drawing.Point(231, 2);
            this.previewButton.Name = StringTable.GetString2(177558);
            this.previewButton.Size = new System.Drawing.Size(77, 25);
            this.previewButton.TabIndex = 2;
            this.previewButton.Text = StringTable.GetString2(142184);
            this.previewButton.UseVisualStyleBackColor = false;
            this.previewButton.Click += new System.EventHandler(PreviewButton_Click);
            this.previewButton.MouseClick += new MouseEventHandler(PreviewButton_MouseClick);
            this.previewButton.MouseHover += new System.EventHandler(PreviewButton_MouseHover);
            // 
            // previewButtonOff
            // 
            this.previewButtonOff.BackColor = System.Drawing.Color.White;
            this.previewButtonOff.ForeColor = System.Drawing.Color.Red;
            this.previewButtonOff.Location = new System.Drawing.Point(234, 3);
            this.previewButtonOff.Name = StringTable.GetString2(177588);
            this.previewButtonOff.Size = new System.Drawing.Size(74, 23);
            this.previewButtonOff.TabIndex = 2;
            this.previewButtonOff.Text = StringTable.GetString2(142184);
            this.previewButtonOff.UseVisualStyleBackColor = false;
            this.previewButtonOff.MouseClick += new MouseEventHandler(PreviewButton_MouseClick);
            this.previewButtonOff.MouseLeave += new System.EventHandler(PreviewButtonOff_MouseLeave);
            // 
            // contentTable
            // 
            this.contentTable.ColumnCount = 1;
            this.contentTable.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.contentTable.Controls.Add(this.effectsBox, 0, 0);
            this.contentTable.Controls.Add(this.settingsPanel, 0, 1);
            this.contentTable.Dock = DockStyle.Fill;
            this.contentTable.Location = new System.Drawing.Point(0, 33);
            this.contentTable.Margin = new Padding(0);
            this.contentTable.Name = StringTable.GetString2(132992);
            this.contentTable.RowCount = 2;
            this.contentTable.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.contentTable.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.contentTable.Size = new System.Drawing.Size(319, 576);
            this.contentTable.TabIndex = 3;
            // 
            // effectsBox
            // 
            this.effectsBox.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.effectsBox.ShowBorder = false;
            this.effectsBox.BorderWidth = 2;
            this.effectsBox.Controls.Add(this.effectsStack);
            this.effectsBox.Dock = DockStyle.Fill;
            this.effectsBox.Location = new System.Drawing.Point(3, 3);
            this.effectsBox.Name = StringTable.GetString2(133030);
            this.effectsBox.Size = new System.Drawing.Size(313, 440);
            this.effectsBox.TabIndex = 4;
            // 
            // effectsStack
            // 
            this.effectsStack.BackColor = System.Drawing.Color.White;
            this.effectsStack.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.effectsStack.ShowBorder = false;
            this.effectsStack.BorderWidth = 2;
            this.effectsStack.BottomSpacing = 0;
            this.effectsStack.Dock = DockStyle.Fill;
            this.effectsStack.LeftSpacing = 0;
            this.effectsStack.Location = new System.Drawing.Point(0, 0);
            this.effectsStack.Margin = new Padding(0);
            this.effectsStack.ExclusiveSelection = false;
            this.effectsStack.Name = StringTable.GetString2(177622);
            this.effectsStack.RightSpacing = 1;
            this.effectsStack.Size = new System.Drawing.Size(313, 440);
            this.effectsStack.TabIndex = 3;
            this.effectsStack.TopSpacing = 3;
            this.effectsStack.Click += new System.EventHandler(Control_Click);

            // 
            // settingsPanel
            // 
            this.settingsPanel.BackColor = System.Drawing.Color.White;
            this.settingsPanel.BackgroundImage = ((System.Drawing.Image)(ImageResources2.LoadBitmap094()));
            this.settingsPanel.BackgroundImageLayout = ImageLayout.Stretch;
            this.settingsPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.settingsPanel.ShowBorder = false;
            this.settingsPanel.BorderWidth = 2;
            this.settingsPanel.Controls.Add(this.applyOptionCheckBox);
            this.settingsPanel.Controls.Add(this.applyScopeComboBox);
            this.settingsPanel.Controls.Add(this.applyButton);
            this.settingsPanel.Controls.Add(this.secondsBox);
            this.settingsPanel.Controls.Add(this.minutesBox);
            this.settingsPanel.Controls.Add(this.durationBox);
            this.settingsPanel.Controls.Add(this.effectComboBox);
            this.settingsPanel.Controls.Add(this.advanceOnTimeCheckBox);
            this.settingsPanel.Controls.Add(this.advanceOnClickCheckBox);
            this.settingsPanel.Controls.Add(this.applyLabel);
            this.settingsPanel.Controls.Add(this.advanceLabel);
            this.settingsPanel.Controls.Add(this.effectLabel);
            this.settingsPanel.Controls.Add(this.durationLabel);
            this.settingsPanel.Dock = DockStyle.Fill;
            this.settingsPanel.Location = new System.Drawing.Point(3, 449);
            this.settingsPanel.Name = StringTable.GetString2(142126);
            this.settingsPanel.Size = new System.Drawing.Size(313, 124);
            this.settingsPanel.TabIndex = 5;
            this.settingsPanel.Click += new System.EventHandler(SettingsPanel_Click);

            // 
            // applyOptionCheckBox
            // 
            this.applyOptionCheckBox.AutoSize = true;
            this.applyOptionCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.applyOptionCheckBox.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.applyOptionCheckBox.Location = new System.Drawing.Point(155, 99);
            this.applyOptionCheckBox.Name = StringTable.GetString2(142196);
            this.applyOptionCheckBox.Size = new System.Drawing.Size(87, 21);
            this.applyOptionCheckBox.TabIndex = 53;
            this.applyOptionCheckBox.Text = StringTable.GetString2(142224);
            this.applyOptionCheckBox.UseVisualStyleBackColor = true;
            // 
            // applyScopeComboBox
            // 
            this.applyScopeComboBox.BackColor = System.Drawing.Color.White;
            this.applyScopeComboBox.HoverBorderColor = System.Drawing.Color.Red;
            this.applyScopeComboBox.BorderColor = System.Drawing.Color.LightGray;
            this.applyScopeComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.applyScopeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.applyScopeComboBox.FlatStyle = FlatStyle.Flat;
            this.applyScopeComboBox.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.applyScopeComboBox.ForeColor = System.Drawing.Color.Black;
            this.applyScopeComboBox.FormattingEnabled = true;
            this.applyScopeComboBox.SetArrowColor(System.Drawing.Color.Black);
            this.applyScopeComboBox.SetItemHeight(15);
            this.applyScopeComboBox.Items.AddRange(new object[] {
            StringTable.GetString2(141864),
            StringTable.GetString2(141876),
            StringTable.GetString2(141888)});
            this.applyScopeComboBox.Location = new System.Drawing.Point(51, 98);
            this.applyScopeComboBox.MaxDropDownItems = 100;
            this.applyScopeComboBox.Name = StringTable.GetString2(142238);
            this.applyScopeComboBox.Size = new System.Drawing.Size(98, 21);
            this.applyScopeComboBox.TabIndex = 52;
            // 
            // applyButton
            // 
            this.applyButton.BackColor = System.Drawing.Color.Gray;
            this.applyButton.BackgroundImageLayout = ImageLayout.Stretch;
            this.applyButton.FlatStyle = FlatStyle.Flat;
            this.applyButton.ForeColor = System.Drawing.Color.White;
            this.applyButton.Location = new System.Drawing.Point(243, 98);
            this.applyButton.Margin = new Padding(0);
            this.applyButton.Name = StringTable.GetString2(177676);
            this.applyButton.Size = new System.Drawing.Size(40, 22);
            this.applyButton.TabIndex = 51;
            this.applyButton.Text = StringTable.GetString2(132610);
            this.applyButton.UseVisualStyleBackColor = false;
            this.applyButton.Click += new EventHandler(ApplyButton_Click);
            // 
            // secondsBox
            // 
            this.secondsBox.LayoutType = NumericUpDown2.LayoutKind.Normal;
            this.secondsBox.DecimalPlaces = 2;
            this.secondsBox.ShowUnit = true;
            this.secondsBox.SetHideSelection(true);
            this.secondsBox.StepSize = 0.5F;
            this.secondsBox.ValueType = NumericTextBox.InputType.Decimal;
            this.secondsBox.Location = new System.Drawing.Point(223, 72);
            this.secondsBox.Margin = new Padding(1);
            this.secondsBox.MaximumValue = 59D;
            this.secondsBox.SetMaxLength(32767);
            this.secondsBox.MinimumValue = 0D;
            this.secondsBox.MinimumSize = new System.Drawing.Size(0, 18);
            this.secondsBox.MixedState = false;
            this.secondsBox.SetMultiline(true);
            this.secondsBox.Name = StringTable.GetString2(177694);
            this.secondsBox.Size = new System.Drawing.Size(83, 21);
            this.secondsBox.UnitSuffix = StringTable.GetString2(142324);
            this.secondsBox.TabIndex = 50;
            this.secondsBox.Text = StringTable.GetString2(142330);
            this.secondsBox.SetTextAlign(HorizontalAlignment.Right);
            this.secondsBox.AddValueChangedHandler(new System.EventHandler(Setting_Changed));
            this.secondsBox.Click += new System.EventHandler(Control_Click);
            this.secondsBox.KeyUp += new KeyEventHandler(NumberBox_KeyUp);
            this.secondsBox.Leave += new System.EventHandler(NumberBox_Leave);
            // 
            // minutesBox
            // 
            this.minutesBox.LayoutType = NumericUpDown2.LayoutKind.Normal;
            this.minutesBox.DecimalPlaces = 2;
            this.minutesBox.ShowUnit = true;
            this.minutesBox.SetHideSelection(true);
            this.minutesBox.StepSize = 1F;
            this.minutesBox.ValueType = NumericTextBox.InputType.Integer;
            this.minutesBox.Location = new System.Drawing.Point(150, 71);
            this.minutesBox.Margin = new Padding(1);
            this.minutesBox.MaximumValue = 59D;
            this.minutesBox.SetMaxLength(32767);
            this.minutesBox.MinimumValue = 0D;
            this.minutesBox.MinimumSize = new System.Drawing.Size(0, 18);
            this.minutesBox.MixedState = false;
            this.minutesBox.SetMultiline(true);
            this.minutesBox.Name = StringTable.GetString2(177726);
            this.minutesBox.Size = new System.Drawing.Size(71, 21);
            this.minutesBox.UnitSuffix = StringTable.GetString2(142378);
            this.minutesBox.TabIndex = 50;
            this.minutesBox.Text = StringTable.GetString2(57768);
            this.minutesBox.SetTextAlign(HorizontalAlignment.Right);
            this.minutesBox.AddValueChangedHandler(new System.EventHandler(Setting_Changed));
            this.minutesBox.Click += new System.EventHandler(Control_Click);
            this.minutesBox.KeyUp += new KeyEventHandler(NumberBox_KeyUp);
            this.minutesBox.Leave += new System.EventHandler(NumberBox_Leave);
            // 
            // durationBox
            // 
            this.durationBox.LayoutType = NumericUpDown2.LayoutKind.Normal;
            this.durationBox.DecimalPlaces = 3;
            this.durationBox.ShowUnit = true;
            this.durationBox.SetHideSelection(true);
            this.durationBox.StepSize = 0.25F;
            this.durationBox.ValueType = NumericTextBox.InputType.Decimal;
            this.durationBox.Location = new System.Drawing.Point(51, 29);
            this.durationBox.Margin = new Padding(1);
            this.durationBox.MaximumValue = 59D;
            this.durationBox.SetMaxLength(32767);
            this.durationBox.MinimumValue = 0.001;
            this.durationBox.MinimumSize = new System.Drawing.Size(0, 18);
            this.durationBox.MixedState = false;
            this.durationBox.SetMultiline(true);
            this.durationBox.Name = StringTable.GetString2(177756);
            this.durationBox.Size = new System.Drawing.Size(257, 21);
            this.durationBox.UnitSuffix = StringTable.GetString2(53558);
            this.durationBox.TabIndex = 50;
            this.durationBox.Text = StringTable.GetString2(142412);
            this.durationBox.SetTextAlign(HorizontalAlignment.Center);
            this.durationBox.AddValueChangedHandler(new System.EventHandler(Setting_Changed));
            this.durationBox.Click += new System.EventHandler(Control_Click);
            this.durationBox.KeyUp += new KeyEventHandler(NumberBox_KeyUp);
            this.durationBox.Leave += new System.EventHandler(NumberBox_Leave);
            // 
            // effectComboBox
            // 
            this.effectComboBox.BackColor = System.Drawing.Color.White;
            this.effectComboBox.HoverBorderColor = System.Drawing.Color.Red;
            this.effectComboBox.BorderColor = System.Drawing.Color.LightGray;
            this.effectComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.effectComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.effectComboBox.Enabled = false;
            this.effectComboBox.FlatStyle = FlatStyle.Flat;
            this.effectComboBox.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.effectComboBox.ForeColor = System.Drawing.Color.Black;
            this.effectComboBox.FormattingEnabled = true;
            this.effectComboBox.SetArrowColor(System.Drawing.Color.Black);
            this.effectComboBox.SetItemHeight(15);
            this.effectComboBox.Items.AddRange(new object[] {
            StringTable.GetString2(142480),
            StringTable.GetString2(142492),
            StringTable.GetString2(142502),
            StringTable.GetString2(142518)});
            this.effectComboBox.Location = new System.Drawing.Point(49, 4);
            this.effectComboBox.MaxDropDownItems = 12;
            this.effectComboBox.Name = StringTable.GetString2(142532);
            this.effectComboBox.Size = new System.Drawing.Size(261, 21);
            this.effectComboBox.TabIndex = 49;
            // 
            // advanceOnTimeCheckBox
            // 
            this.advanceOnTimeCheckBox.AutoSize = true;
            this.advanceOnTimeCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.advanceOnTimeCheckBox.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.advanceOnTimeCheckBox.ForeColor = System.Drawing.Color.Black;
            this.advanceOnTimeCheckBox.Location = new System.Drawing.Point(51, 74);
            this.advanceOnTimeCheckBox.Name = StringTable.GetString2(177786);
            this.advanceOnTimeCheckBox.Size = new System.Drawing.Size(99, 21);
            this.advanceOnTimeCheckBox.TabIndex = 45;
            this.advanceOnTimeCheckBox.Text = StringTable.GetString2(142588);
            this.advanceOnTimeCheckBox.UseVisualStyleBackColor = true;
            this.advanceOnTimeCheckBox.CheckedChanged += new System.EventHandler(AdvanceOnTimeCheckBox_CheckedChanged);
            // 
            // advanceOnClickCheckBox
            // 
            this.advanceOnClickCheckBox.AutoSize = true;
            this.advanceOnClickCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.advanceOnClickCheckBox.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.advanceOnClickCheckBox.ForeColor = System.Drawing.Color.Black;
            this.advanceOnClickCheckBox.Location = new System.Drawing.Point(51, 55);
            this.advanceOnClickCheckBox.Name = StringTable.GetString2(177820);
            this.advanceOnClickCheckBox.Size = new System.Drawing.Size(87, 21);
            this.advanceOnClickCheckBox.TabIndex = 46;
            this.advanceOnClickCheckBox.Text = StringTable.GetString2(142628);
            this.advanceOnClickCheckBox.UseVisualStyleBackColor = true;
            this.advanceOnClickCheckBox.CheckedChanged += new System.EventHandler(Setting_Changed);
            // 
            // applyLabel
            // 
            this.applyLabel.BackColor = System.Drawing.Color.Transparent;
            this.applyLabel.FlatStyle = FlatStyle.Flat;
            this.applyLabel.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.applyLabel.ForeColor = System.Drawing.Color.Black;
            this.applyLabel.Location = new System.Drawing.Point(8, 98);
            this.applyLabel.Margin = new Padding(0);
            this.applyLabel.Name = StringTable.GetString2(132726);
            this.applyLabel.Size = new System.Drawing.Size(39, 17);
            this.applyLabel.TabIndex = 35;
            this.applyLabel.Text = StringTable.GetString2(177854);
            // 
            // advanceLabel
            // 
            this.advanceLabel.BackColor = System.Drawing.Color.Transparent;
            this.advanceLabel.FlatStyle = FlatStyle.Flat;
            this.advanceLabel.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.advanceLabel.ForeColor = System.Drawing.Color.Black;
            this.advanceLabel.Location = new System.Drawing.Point(8, 54);
            this.advanceLabel.Margin = new Padding(0);
            this.advanceLabel.Name = StringTable.GetString2(142652);
            this.advanceLabel.Size = new System.Drawing.Size(39, 17);
            this.advanceLabel.TabIndex = 35;
            this.advanceLabel.Text = StringTable.GetString2(177866);
            // 
            // effectLabel
            // 
            this.effectLabel.BackColor = System.Drawing.Color.Transparent;
            this.effectLabel.FlatStyle = FlatStyle.Flat;
            this.effectLabel.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.effectLabel.ForeColor = System.Drawing.Color.Black;
            this.effectLabel.Location = new System.Drawing.Point(8, 5);
            this.effectLabel.Margin = new Padding(0);
            this.effectLabel.Name = StringTable.GetString2(142686);
            this.effectLabel.Size = new System.Drawing.Size(39, 17);
            this.effectLabel.TabIndex = 35;
            this.effectLabel.Text = StringTable.GetString2(177878);
            // 
            // durationLabel
            // 
            this.durationLabel.BackColor = System.Drawing.Color.Transparent;
            this.durationLabel.FlatStyle = FlatStyle.Flat;
            this.durationLabel.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.durationLabel.ForeColor = System.Drawing.Color.Black;
            this.durationLabel.Location = new System.Drawing.Point(8, 28);
            this.durationLabel.Margin = new Padding(0);
            this.durationLabel.Name = StringTable.GetString2(142720);
            this.durationLabel.Size = new System.Drawing.Size(39, 17);
            this.durationLabel.TabIndex = 35;
            this.durationLabel.Text = StringTable.GetString2(177890);

            // 
            // TransitionPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainTable);
            this.Name = StringTable.GetString2(142754);
            this.Size = new System.Drawing.Size(319, 644);
            this.Load += new System.EventHandler(TransitionPanel_Load);
            this.Resize += new System.EventHandler(TransitionPanel_Resize);
            this.mainTable.ResumeLayout(false);
            this.toolbarPanel.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.contentTable.ResumeLayout(false);
            this.effectsBox.ResumeLayout(false);
            ((ISupportInitialize)(this.effectsStack)).EndInit();
            this.settingsPanel.ResumeLayout(false);
            this.settingsPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
