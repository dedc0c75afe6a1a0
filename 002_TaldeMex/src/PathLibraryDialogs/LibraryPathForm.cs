/*
 * Lists motion-path editors gathered from the effect aligner in a two-column gallery and previews
 * the selected one in a curve box. On Apply, each selected path is saved as an image and added to
 * the library chosen in the combo box. The constructor order matters: the list is created, the
 * controls are built, the list is filled, and only then is the gallery populated from it.
 * Form_Load fills the library combo box from the AnimationConfig groups. Both the exit route and
 * the Apply route dispose the form and then activate the current animation's application.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace PathLibraryDialogs
{
    internal class LibraryPathForm : App.Common.TitleBarForm
    {
        /// <summary>
        /// Each editor in this list becomes one gallery row and is stored as that row's Tag, so
        /// selection and Apply can reach it.
        /// </summary>
        private System.Collections.Generic.List<MotionPathEditing.MotionPathEditor> motionPaths;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip;
        private Galleries.AnimationGallery effectGallery;
        private CurveDrawing.CurvePreviewBox curvePreview;
        private System.Windows.Forms.ContextMenuStrip previewMenu;
        private App.Controls.RoundedButton applyButton;
        private Labels.DefaultLabel animationLabel;
        private Controls2.NumericUpDown2 slideInput;
        private App.Layout.DesignPanel basePanel;
        private Controls.FlatComboBox libraryComboBox;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LibraryPathForm()
        {
            // Created before CollectAllMotionBehaviors receives it by ref, so the callee gets a
            // non-null list to fill or replace.
            motionPaths = new System.Collections.Generic.List<MotionPathEditing.MotionPathEditor>();
            InitializeComponent();
            // Must run after InitializeComponent creates the gallery and before InitializeGallery,
            // which reads this list through LoadEffects.
            SlideAnimationAlignment.EffectAligner.GetInstance().CollectAllMotionBehaviors(ref motionPaths);
            InitializeGallery();
            InitializePreviewButton();
            // Replaces the "Slide" text that InitializeComponent assigned.
            slideInput.Text = "Animation";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializePreviewButton()
        {
            // The title bar's OK button is restyled as the preview button, and only if GetButton
            // returns one.
            System.Windows.Forms.Button button = GetButton(TitleBarButtons.ButtonKind.OkButton);
            if (button != null)
            {
                button.BackColor = System.Drawing.Color.White;
                button.BackgroundImage = (System.Drawing.Image)ImageResources.ImageResources2.GetIconImage05();
                button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
                button.FlatAppearance.BorderSize = 0;
                button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                button.Location = new System.Drawing.Point(644, 302);
                button.Margin = new System.Windows.Forms.Padding(0);
                button.Name = "Preview";
                button.Size = new System.Drawing.Size(26, 26);
                button.TabIndex = 2;
                button.UseVisualStyleBackColor = false;
                // Clicking it rebuilds the gallery rows from the current motionPaths list.
                button.Click += new System.EventHandler(PreviewButton_Click);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void buttonExit_Click(object sender, System.EventArgs e)
        {
            // The form is disposed before the host application is activated, so focus returns
            // there.
            Dispose();
            App.Animation.Shared.AnimationStore.CurrentAnimation.Application.Activate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeGallery()
        {
            effectGallery.SuspendLayout();
            // Overrides the CheckBoxes = true set in InitializeComponent.
            effectGallery.CheckBoxes = false;
            effectGallery.FullRowSelect = true;
            GridColumns.GridColumn nameColumn = new GridColumns.GridColumn();
            nameColumn.Text = "Name";
            // At the designer width of 323, the name column gets (int)107.67 = 107 and the value
            // column gets (int)(215.33 - 5) = 210, leaving a few pixels of slack.
            nameColumn.Width = (int)(effectGallery.Width / 3f);
            effectGallery.Columns.Add(nameColumn);
            GridColumns.GridColumn valueColumn = new GridColumns.GridColumn();
            valueColumn.Text = "Value";
            valueColumn.Width = (int)(effectGallery.Width * 0.6666667f - 5f);
            effectGallery.Columns.Add(valueColumn);
            LoadEffects();
            effectGallery.ResumeLayout();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadEffects()
        {
            // Clearing first lets the preview button call this again without duplicating rows. If
            // the list is empty, the gallery is left blank and no update batch is opened.
            effectGallery.Items.Clear();
            if (motionPaths.Count <= 0)
            {
                return;
            }
            effectGallery.BeginUpdate();
            foreach (MotionPathEditing.MotionPathEditor motionPath in motionPaths)
            {
                ListItems.TagListItem item = new ListItems.TagListItem();
                // The row text comes from GetDetails and the second column from GetDescription.
                item.Text = motionPath.GetDetails();
                item.Tag = motionPath;
                item.SubItems.Add(motionPath.GetDescription());
                effectGallery.Items.AddItem(item);
            }
            effectGallery.EndUpdate();
            if (effectGallery.Items.Count > 0)
            {
                effectGallery.Items[0].Selected = true;
            }
            effectGallery.Refresh();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Form_Load(object sender, System.EventArgs e)
        {
            libraryComboBox.Items.Clear();
            PowerPointAnimation.AnimationConfig config = PowerPointAnimation.AnimationConfig.GetInstance();
            // The group count is read once into i, and j walks indices 0 to count - 1.
            for (int i = config.GetGroupCount(), j = 0; j < i; j++)
            {
                RecordModels.RecordItem record = config.GetGroupAt(j);
                libraryComboBox.Items.Add(new TextItems.TextItem(record.Key, record.Value));
            }
            libraryComboBox.ValueMember = "AnimationPath";
            libraryComboBox.DisplayMember = "AnimationName";
            if (libraryComboBox.Items.Count > 0)
            {
                // Preselecting the first library means Apply's null check passes whenever at least
                // one group exists.
                libraryComboBox.SelectedIndex = 0;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EffectGallery_SelectionChanged(object sender, System.EventArgs e)
        {
            if (effectGallery.SelectedItems.Count > 0)
            {
                // Tags that are not editors are ignored, and the preview keeps its last path.
                MotionPathEditing.MotionPathEditor motionPath = effectGallery.SelectedItems[0].Tag as MotionPathEditing.MotionPathEditor;
                if (motionPath != null)
                {
                    curvePreview.LoadPath(motionPath);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PreviewButton_Click(object sender, System.EventArgs e)
        {
            LoadEffects();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyButton_Click(object sender, System.EventArgs e)
        {
            // Validation runs in this order: an effect must be selected, then a library, and each
            // failure shows an error and keeps the form open.
            if (effectGallery.SelectedItems.Count <= 0)
            {
                Dialogs3.MessageDisplay.Show2("Please add at least one effect of animation.", this, "Error", Dialogs3.MessageDisplay.MessageButtons.OkOnlyButton, true, true, "", "", -1, false, "", false, Dialogs3.MessageDisplay.MessageIcon.Error, "", false);
                return;
            }
            if (libraryComboBox.SelectedItem == null)
            {
                Dialogs3.MessageDisplay.Show2("Please select a path library.", this, "Error", Dialogs3.MessageDisplay.MessageButtons.OkOnlyButton, true, true, "", "", -1, false, "", false, Dialogs3.MessageDisplay.MessageIcon.Error, "", false);
                return;
            }
            bool anyAdded = false;
            foreach (ListItems.TagListItem item in effectGallery.SelectedItems)
            {
                var tag = item.Tag as MotionPathEditing.MotionPathEditor;
                RegistryAccess.RegistryHelper registryHelper = RegistryAccess.RegistryHelper.GetInstance();
                string userPath = registryHelper.GetValue(Microsoft.Win32.Registry.CurrentUser, "Software\\KingsoftOffice\\PowerPoint", "UserPath");
                // The tick count and the item's selection index are concatenated with no
                // separator. For example, ticks "123" with index 0 give "1230.cad".
                string fileName = DateTime.Now.Ticks.ToString() + effectGallery.SelectedItems.IndexOf(item).ToString() + ".cad";
                string effect = "";
                // A translated effect name is looked up only when several items are selected. Any
                // exception from the lookup is swallowed, which leaves effect empty.
                if (effectGallery.SelectedItems.Count > 1)
                {
                    try
                    {
                        effect = ShapeNameTranslation.Translator.GetInstance().LookupTranslation("MotionLastEffect", (tag.GetEffect().EffectType).ToString(), true);
                    }
                    catch
                    {
                    }
                }
                string imagePath = userPath + "\\Anim\\" + fileName;
                if (effectGallery.SelectedItems.Count > 1 && tag != null)
                {
                    // With one selection, the preview already shows that path from the selection
                    // handler. With several, each path is loaded in turn so its own image is
                    // saved.
                    curvePreview.LoadPath(tag);
                }
                curvePreview.SaveHighlightedImage(imagePath);
                var selectedItem = (TextItems.TextItem)libraryComboBox.SelectedItem;
                string strName = "";
                // The input text only decides whether a name is set; the name itself is built from
                // effect alone. For example, with an empty effect the name is "effect:animation".
                if (slideInput.Text + effect != "")
                {
                    strName = "effect:animation" + effect;
                }
                // The path-library title is inserted or overwritten with the selected library's
                // StrValue on every iteration.
                if (!LibraryUi.LibraryPanel.LibTitles.ContainsKey(SyvoMex.LibType.Lib_PathLib))
                {
                    LibraryUi.LibraryPanel.LibTitles.Add(SyvoMex.LibType.Lib_PathLib, selectedItem.StrValue);
                }
                else
                {
                    LibraryUi.LibraryPanel.LibTitles[SyvoMex.LibType.Lib_PathLib] = selectedItem.StrValue;
                }
                // The entry links the library value, the saved image's file name, the editor's
                // path data and the built name. Only S_OK counts as a success.
                SyvoMex.HRESULT hRESULT = PowerPointAnimation.AnimationConfig.GetInstance().AddEntry(selectedItem.StrValue, fileName, tag.GetPathData(), strName);
                if (hRESULT == SyvoMex.HRESULT.S_OK)
                {
                    anyAdded = true;
                }
            }
            // DialogResult becomes OK only if at least one AddEntry returned S_OK. The form is
            // disposed either way.
            if (anyAdded)
            {
                DialogResult = DialogResult.OK;
            }
            Dispose();
            App.Animation.Shared.AnimationStore.CurrentAnimation.Application.Activate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // The components container owns the tooltip and the context menu created with it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls and wires three handlers: the gallery item click to
        /// EffectGallery_SelectionChanged, the Apply button to ApplyButton_Click, and Load to
        /// Form_Load. The constructor and InitializeGallery later override some of these values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            toolTip = new System.Windows.Forms.ToolTip(components);
            effectGallery = new Galleries.AnimationGallery();
            previewMenu = new System.Windows.Forms.ContextMenuStrip(components);
            curvePreview = new CurveDrawing.CurvePreviewBox();
            applyButton = new App.Controls.RoundedButton();
            animationLabel = new Labels.DefaultLabel();
            basePanel = new App.Layout.DesignPanel();
            slideInput = new Controls2.NumericUpDown2();
            libraryComboBox = new Controls.FlatComboBox();
            ((System.ComponentModel.ISupportInitialize)curvePreview).BeginInit();
            basePanel.SuspendLayout();
            SuspendLayout();
            effectGallery.AllowColumnResize = true;
            effectGallery.AllowMultiselect = false;
            effectGallery.AlternateBackground = Color.DarkGreen;
            effectGallery.AlternatingColors = false;
            effectGallery.AutoHeight = true;
            effectGallery.BackColor = Color.White;
            effectGallery.BackgroundStretchToFit = true;
            effectGallery.CheckBoxes = true;
            effectGallery.ControlStyle = SyvoMex.PocketGLControlStyles.Normal;
            effectGallery.FullRowSelect = true;
            effectGallery.GridColor = Color.Silver;
            effectGallery.GridLines = SyvoMex.PocketGLGridLines.gridBoth;
            effectGallery.GridLineStyle = SyvoMex.PocketGLGridLineStyles.gridDashed;
            effectGallery.GridTypes = SyvoMex.PocketGLGridTypes.gridOnExists;
            effectGallery.HeaderHeight = 0;
            effectGallery.HeaderVisible = false;
            effectGallery.HeaderWordWrap = false;
            effectGallery.HotColumnTracking = false;
            effectGallery.HotItemTracking = false;
            effectGallery.HotTrackingColor = Color.LightGray;
            effectGallery.HoverEvents = false;
            effectGallery.HoverTime = 1;
            effectGallery.ImageList = null;
            effectGallery.ItemHeight = 18;
            effectGallery.ItemWordWrap = false;
            effectGallery.Location = new Point(6, 32);
            effectGallery.Name = "listView1";
            effectGallery.Selectable = true;
            effectGallery.SelectedTextColor = Color.White;
            effectGallery.SelectionColor = Color.DarkGray;
            effectGallery.ShowBorder = true;
            effectGallery.ShowFocusRect = true;
            effectGallery.Size = new Size(323, 122);
            effectGallery.SortType = SyvoMex.SortTypes.InsertionSort;
            effectGallery.SuperFlatHeaderColor = Color.White;
            effectGallery.TabIndex = 0;
            effectGallery.AddItemClickHandler(new Galleries.AnimationGallery.RowSource(EffectGallery_SelectionChanged));
            previewMenu.Name = "PreviewMenu";
            previewMenu.Size = new Size(61, 4);
            curvePreview.BackColor = Color.White;
            curvePreview.ShowBorder = true;
            curvePreview.BorderColor = Color.Silver;
            curvePreview.LeftPadding = 1;
            curvePreview.Location = new Point(332, 7);
            curvePreview.Name = "axAniPlayer1";
            curvePreview.CanvasColor = Color.White;
            curvePreview.ShowPoints = true;
            curvePreview.Size = new Size(190, 147);
            curvePreview.TabIndex = 0;
            curvePreview.TabStop = false;
            curvePreview.BottomPadding = 1;
            applyButton.FillColor = Color.FromArgb(255, 58, 24);
            applyButton.ForeColor = Color.White;
            applyButton.Location = new Point(434, 195);
            applyButton.Name = "button12";
            applyButton.Size = new Size(94, 26);
            applyButton.TabIndex = 19;
            applyButton.Text = "Apply";
            applyButton.TextColor = Color.White;
            applyButton.Click += new EventHandler(ApplyButton_Click);
            animationLabel.BackColor = Color.White;
            animationLabel.FlatStyle = FlatStyle.Flat;
            animationLabel.Font = new Font("Microsoft YaHei", 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
            animationLabel.ForeColor = SystemColors.ActiveCaptionText;
            animationLabel.Location = new Point(5, 9);
            animationLabel.Margin = new Padding(0);
            animationLabel.Name = "label6";
            animationLabel.Size = new Size(68, 17);
            animationLabel.TabIndex = 36;
            animationLabel.Text = "Animation:";
            basePanel.BackColor = Color.White;
            basePanel.BackgroundImageLayout = ImageLayout.Stretch;
            basePanel.BorderColor = Color.FromArgb(216, 216, 216);
            basePanel.ShowBorder = true;
            basePanel.BorderWidth = 2;
            basePanel.Controls.Add(curvePreview);
            basePanel.Controls.Add(slideInput);
            basePanel.Controls.Add(libraryComboBox);
            basePanel.Controls.Add(animationLabel);
            basePanel.Controls.Add(effectGallery);
            basePanel.Location = new Point(4, 38);
            basePanel.Name = "BasePanel";
            basePanel.Size = new Size(525, 156);
            basePanel.TabIndex = 39;
            slideInput.BoundControl = null;
            slideInput.LayoutType = Controls2.NumericUpDown2.LayoutKind.None;
            slideInput.DecimalPlaces = 2;
            slideInput.Font = new Font("Microsoft YaHei", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            slideInput.ShowUnit = false;
            slideInput.SetHideSelection(true);
            slideInput.StepSize = 0.01f;
            slideInput.ValueType = App.Controls2.NumericTextBox.InputType.Numeric;
            slideInput.Location = new Point(69, 8);
            slideInput.Margin = new Padding(1);
            slideInput.MaximumValue = 2147483647.0;
            slideInput.SetMaxLength(32767);
            slideInput.MinimumValue = 0.0;
            slideInput.MinimumSize = new Size(0, 18);
            slideInput.MixedState = false;
            slideInput.SetMultiline(true);
            slideInput.Name = "Optimization";
            slideInput.Size = new Size(108, 20);
            slideInput.UnitSuffix = "";
            slideInput.TabIndex = 40;
            slideInput.Text = "Slide";
            slideInput.SetTextAlign(HorizontalAlignment.Left);
            libraryComboBox.BackColor = Color.White;
            libraryComboBox.HoverBorderColor = Color.Red;
            libraryComboBox.BorderColor = Color.LightGray;
            libraryComboBox.DrawMode = DrawMode.OwnerDrawVariable;
            libraryComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            libraryComboBox.FlatStyle = FlatStyle.Popup;
            libraryComboBox.Font = new Font("Microsoft YaHei", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            libraryComboBox.ForeColor = Color.Black;
            libraryComboBox.FormattingEnabled = true;
            libraryComboBox.SetArrowColor(Color.Black);
            libraryComboBox.SetItemHeight(15);
            libraryComboBox.Location = new Point(181, 7);
            libraryComboBox.MaxDropDownItems = 100;
            libraryComboBox.Name = "Optimization";
            libraryComboBox.Size = new Size(148, 21);
            libraryComboBox.TabIndex = 39;
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(533, 224);
            Controls.Add(basePanel);
            Controls.Add(applyButton);
            Location = new Point(0, 0);
            Name = "AddQuickEffect";
            Text = "Previewing";
            Load += new EventHandler(Form_Load);
            Controls.SetChildIndex(applyButton, 0);
            Controls.SetChildIndex(basePanel, 0);
            ((System.ComponentModel.ISupportInitialize)curvePreview).EndInit();
            basePanel.ResumeLayout(false);
            basePanel.PerformLayout();
            ResumeLayout(false);
        }
    }
}
